/*
 * Opens the folder holding the output file of the selected result, after checking that exactly one
 * row is selected and that the file exists.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using BELLERO;

namespace HTMLGenerator
{
	class OpenFolderCommand : ListViewCommand
	{
		protected FormResult form;

		public OpenFolderCommand(FormResult form)
			: base(form, form.ListView, form.Results)
		{
			this.form = form;
		}

		public override void DoImpl(bool exec)
		{
			int selCount = listView.SelectedIndices.Count;
			if (selCount <= 0)
			{
				throw new Exception(Properties.Resources.StringErrOpenResultNoSelection);
			}
			else if (selCount != 1)
			{
				throw new Exception(Properties.Resources.StringErrOpenResultMultiple);
			}
			// With exec false, only the selection checks run and nothing is opened.
			if (!exec)
			{
				return;
			}

			int	index = listView.SelectedIndices[0];
			// Row indices map straight into form.Results, the list the virtual view is built from.
			Result	r = form.Results[index];

			string	path = BELLERO.PathUtil.Append(form.Task.SavePath, r.Fname);

			if (!File.Exists(path))
			{
				throw new FileNotFoundException(
					string.Format(BELLERO.Properties.Resources.StringErrFileNotFound),
					path
				);
			}
			Process.Start(BELLERO.PathUtil.FolderPath(path));
		}
	}
}
