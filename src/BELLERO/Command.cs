/*
 * Base for UI commands: DoImpl(false) checks whether the command can run, and DoImpl(true) runs
 * it. Event handlers store the sender and event args before calling Do, so DoImpl and IsRClicked
 * can see which input triggered it. Do reports failures in FormError, SilentDo swallows them, and
 * Can turns any exception into false.
 */
using System;
using System.Windows.Forms;

namespace BELLERO
{
    public abstract class Command
    {
        protected Control parent;

        public Command(Control parent)
        {
            this.parent = parent;
        }

        public abstract void DoImpl(bool exec);

        #region virtual
        public virtual void ConnectMenu(ToolStripMenuItem item)
        {
            ConnectMenuL(item);
        } 
        #endregion

        /// <summary>
        /// Any exception from the dry run counts as not available, so DoImpl(false) signals that by
        /// throwing rather than by returning.
        /// </summary>
        public bool Can()
        {
            try
            {
                DoImpl(false);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void Do()
        {
            try
            {
                DoImpl(true);
            }
            catch (Exception e)
            {
                new FormError().ShowDialog(parent, "", e);
            }
        }

        public void SilentDo()
        {
            try
            {
                DoImpl(true);
            }
            catch
            {
            }
        }

        protected EventArgs e;
        protected object sender;

        /// <summary>
        /// True only for a right-button mouse event; a plain Click from a menu carries EventArgs
        /// and gives false.
        /// </summary>
        public bool IsRClicked
        {
            get
            {
                var a = e as MouseEventArgs;
                return a != null && a.Button == MouseButtons.Right;
            }
        }

        /// <summary>
        /// Storing sender and e before Do lets DoImpl inspect them, and they stay set until the
        /// next event.
        /// </summary>
        public void Click(object sender, EventArgs e)
        {
            this.e = e;
            this.sender = sender;
            Do();
        }
        public void MouseDownL(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) { return; }
            Click(sender, e);
        }
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public void MouseDownR(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) { return; }
            Click(sender, e);
        }
        public void MenuMouseDownR(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) { return; }
            // Closes the menu through MenuUtil first, so the command runs with the menu dismissed.
            MenuUtil.Close(sender as ToolStripMenuItem);
            Click(sender, e);
        }

        public void ConnectMenuL(ToolStripMenuItem item)
        {
            item.Click += Click;
        }

        /// <summary>
        /// Left clicks arrive through Click and right presses through MenuMouseDownR, so the
        /// command runs for either button and can tell them apart with IsRClicked.
        /// </summary>
        public void ConnectMenuLR(ToolStripMenuItem item)
        {
            item.Click += Click;
            item.MouseDown += MenuMouseDownR;
        }
    }
}
