/*
 * Helpers for dialogs. They preset a file dialog from a path, close a form with a result, run a
 * form's data-update step with error reporting, and read required text from a control. GetText
 * throws ControlException for the offending control when required text is empty. UpdateData and
 * UpdateDataTab catch that exception, report it, and move focus there.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace BELLERO
{
    public static class DlgUtil
    {
        #region SetFilepath

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void SetFilepath(FileDialog dlg, string path)
        {
            // An existing file presets both the folder and the file name; otherwise only the
            // folder from PathUtil.ExistFolderPath is set.
            if (File.Exists(path))
            {
                string name;
                dlg.InitialDirectory = PathUtil.FolderPath(path, out name);
                dlg.FileName = name;
            }
            else
            {
                dlg.InitialDirectory = PathUtil.ExistFolderPath(path);
            }
        }
        #endregion
        #region Close
        public static void Close(Form form, DialogResult result)
        {
            // DialogResult is set before Close, so ShowDialog returns it to the caller.
            form.DialogResult = result;
            form.Close();
        }
        public static void CloseOK(Form form)
        {
            Close(form, DialogResult.OK);
        }
        public static void CloseCancel(Form form)
        {
            Close(form, DialogResult.Cancel);
        }
        #endregion // Close
        #region UpdateData
        public delegate void UpdateDataImpl();
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static bool UpdateData(Form form, UpdateDataImpl updateDataImpl)
        {
            try
            {
                updateDataImpl();
                return true;
            }
            catch (ControlException e2)
            {
                // The error is shown first and focus then moves to the control that failed.
                new FormError().ShowDialog(form, "", e2);
                e2.Control.Focus();
                return false;
            }
            catch (Exception e)
            {
                new FormError().ShowDialog(form, "", e);
                return false;
            }
        }

        /// <summary>
        /// Works like UpdateData for controls on tab pages. The tab holding the failed control is
        /// selected first, so that the control is visible before it takes focus. Focus then moves
        /// and the error is shown.
        /// </summary>
        public static bool UpdateDataTab(Form form, UpdateDataImpl updateDataImpl)
        {
            try
            {
                updateDataImpl();
                return true;
            }
            catch (ControlException e2)
            {
                var tab = FormUtil.ParentTab(e2.Control);
                if (tab != null)
                {
                    TabControl ctrl = tab.Parent as TabControl;
                    if (ctrl != null)
                    {
                        if (ctrl.SelectedTab != tab)
                        {
                            ctrl.SelectedTab = tab;
                        }
                    }
                }
                e2.Control.Focus();
                new FormError().ShowDialog(form, "", e2);
                return false;
            }
            catch (Exception e)
            {
                new FormError().ShowDialog(form, "", e);
                return false;
            }
        }
        #endregion
        #region GetText
        public static string GetText(Control ctrl, string emptyErr, bool trim = true)
        {
            var text = ctrl.Text;
            if (trim) { text = text.Trim(); }
            // An empty emptyErr disables the check; with trimming, whitespace-only text such as '
            // ' becomes empty and throws ControlException for ctrl.
            if (!string.IsNullOrEmpty(emptyErr) && string.IsNullOrEmpty(text))
            {
                throw new ControlException(ctrl, emptyErr);
            }
            return text;
        }
        #endregion // GetText
    }
}
