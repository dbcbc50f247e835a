/*
 * Opens the generated file of the one selected result in the local browser over IPC, joining the
 * task's save folder with that result's file name, and throws if the selection is empty or holds
 * several rows.
 */
using System;
using BELLERO;

namespace HTMLGenerator
{
    class ChangeResultCommand : ListViewCommand
    {
        protected FormResult form;
        protected bool openByExplorer;

        public ChangeResultCommand(FormResult form, bool openByExplorer)
            : base(form, form.ListView, form.Results)
        {
            this.form = form;
            this.openByExplorer = openByExplorer;
        }

        public override void DoImpl(bool exec)
        {
            // With the local browser turned off, the command does nothing and the selection is not
            // checked.
            if (!Settings.Get.UseLocalBrowser)
                return;

            int n = listView.SelectedIndices.Count;

            if (n <= 0)
                throw new Exception(HTMLGenerator.Properties.Resources.StringErrOpenResultNoSelection);
            else if (n != 1)
                throw new Exception(HTMLGenerator.Properties.Resources.StringErrOpenResultMultiple);

            // The list view's selected index is also used as the index into form.Results, so rows
            // must stay in the same order as Results.
            int index = listView.SelectedIndices[0];
            Result result = form.Results[index];
            string fullPath = PathUtil.Append(form.Task.SavePath, result.Fname);

            new LocalBrowserIpcClient().Open(fullPath, 1);
        }
    }
}
