/*
 * Exception carrying the control whose input failed, so DlgUtil.UpdateData can focus it and
 * UpdateDataTab can bring its tab forward.
 */
using System;
using System.Windows.Forms;

namespace BELLERO
{
    public class ControlException : Exception
    {
        public Control Control = null;

        public ControlException(Control control, string message) : base(message)
        {
            Control = control;
        }

        public ControlException(Control control, string message, Exception innerException) : base(message, innerException)
        {
            Control = control;
        }

        /// <summary>
        /// Throws ControlException only when a control is given; with null it throws a plain
        /// Exception, so a ControlException raised here always has a Control.
        /// </summary>
        public static void Throw(Control control, string message)
        {
            if (control != null)
            {
                throw new ControlException(control, message);
            }
            else
            {
                throw new Exception(message);
            }
        }

        public static void Throw(Control control, string message, Exception innerException)
        {
            if (control != null)
            {
                throw new ControlException(control, message, innerException);
            }
            else
            {
                throw new Exception(message, innerException);
            }
        }
    }
}
