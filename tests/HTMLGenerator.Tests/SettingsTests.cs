/*
 * Checks that job and program settings survive a save and reload, and tests two windows that read
 * the shared Settings.Get. FileSetting stores a job as XML with paths relative to the job file,
 * and Restore resolves them against wherever that file now lies. The window tests change
 * Settings.Get and put it back in finally blocks, since other tests read the same instance.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using BELLERO;
using Xunit;

namespace HTMLGenerator.Tests
{
	public class FileSettingTests
	{
		[Fact]
		public void SettingFileKeepsTheJobWithPathsRelativeToItsFolder()
		{
			var s = new Settings { FnameCol = 2, TemplateCodePage = 65001, IndexTemplateCodePage = 1200, DataCodePage = 20932, UseTemplate = false, UseIndex = true, UseFirstRowAsIndex = true };
			s.TemplateHistory.Push(@"C:\jobs\site\t.html");
			s.IndexTemplateHistory.Push(@"C:\jobs\site\i.txt");
			s.DataHistory.Push(@"c:\JOBS\data.csv");
			s.SaveHistory.Push(@"D:\out");
			s.FnamePostfixHistory.Push(".htm");
			s.IndexFnameHistory.Push("list.html");
			var stored = new FileSetting();
			// Store cuts the job folder C:\jobs off each path. The template becomes site\t.html,
			// and c:\JOBS\data.csv becomes data.csv despite its case. D:\out lies outside the
			// folder and stays absolute.
			stored.Store(s, @"C:\jobs\job.xml");

			var xml = new XmlSerializer(typeof(FileSetting));
			var writer = new StringWriter();
			xml.Serialize(writer, stored);
			var loaded = (FileSetting)xml.Deserialize(new StringReader(writer.ToString()));
			Assert.Equal(new[] { @"site\t.html", @"site\i.txt", "data.csv", @"D:\out" }, new[] { loaded.TemplatePath, loaded.IndexTemplatePath, loaded.DataPath, loaded.SavePath });

			var r = new Settings();
			// Restoring beside a job file in E:\moved resolves every relative path against that
			// folder, so a job moved together with its files keeps working.
			loaded.Restore(r, @"E:\moved\job.xml");
			Assert.Equal(@"E:\moved\site\t.html", r.TemplateHistory.Head);
			Assert.Equal(@"E:\moved\site\i.txt", r.IndexTemplateHistory.Head);
			Assert.Equal(@"E:\moved\data.csv", r.DataHistory.Head);
			Assert.Equal(".htm", r.FnamePostfixHistory.Head);
			Assert.Equal("list.html", r.IndexFnameHistory.Head);
			Assert.Equal(new object[] { 2, 65001, 1200, 20932, false, true, true },
				new object[] { r.FnameCol, r.TemplateCodePage, r.IndexTemplateCodePage, r.DataCodePage, r.UseTemplate, r.UseIndex, r.UseFirstRowAsIndex });
		}
	}

	[Collection("Global state")]
	public class SettingsTests
	{
		[Fact]
		public void SettingsKeepHistoriesAndTrialMarks()
		{
			using (new AppInfoScope())
			{
				var s = new Settings { M0 = "m0", M1 = "m1", M2 = "m2", M3 = "m3" };
				// After the save and reload, only ten of the twelve pushes remain, newest first:
				// d11 down to d2, which is what Range(2, 10).Reverse() builds.
				for (int i = 0; i < 12; i++)
				{
					s.DataHistory.Push("d" + i);
				}
				s.SaveHistory.Push(@"C:\out");
				// With null, the default location is used; inside the scope that is decided by the
				// temp DataPath and ConfigName.
				s.SaveSettings(null);

				var t = new Settings();
				Assert.True(t.LoadSettings(null));
				Assert.Equal(Enumerable.Range(2, 10).Reverse().Select(i => "d" + i), t.DataHistory);
				Assert.Equal(new[] { @"C:\out" }, t.SaveHistory);
				Assert.Equal(new[] { "m0", "m1", "m2", "m3" }, new[] { t.M0, t.M1, t.M2, t.M3 });
			}
		}

		[Fact]
		public void ResultWindowListsResultsAndTheUpdateCount()
		{
			// Keeps the three global values this test changes so the finally block can restore
			// them.
			bool onlyUpdated = Settings.Get.ShowOnlyUpdatedResult, useLocalBrowser = Settings.Get.UseLocalBrowser;
			string localBrowserPath = Settings.Get.LocalBrowserPath;
			using (var dir = new TempDir())
			using (var form = new FormResult())
			{
				string template = dir.Write("t.html", "【Title】");
				string data = dir.Write("data.csv", "Name,Title\r\na,A\r\nb,B\r\n");
				// The first run writes a.html and b.html. After b's Title changes, the second run
				// rewrites only b, so the task reports one update.
				Run.Task(Run.NewTask(template, data, dir.File("out")));
				dir.Write("data.csv", "Name,Title\r\na,A\r\nb,changed\r\n");
				var task = Run.Task(Run.NewTask(template, data, dir.File("out")));
				try
				{
					Settings.Get.ShowOnlyUpdatedResult = false;
					form.Task = task;
					Assert.Equal(2, form.ListView.VirtualListSize);
					Assert.Equal(new[] { "a.html", "b.html" }, form.Results.Select(r => r.Fname));
					Assert.Equal("終了しました。(1 件更新)", form.Text);

					// Changing the flag alone does not refresh the window; assigning Task again
					// rebuilds the list with only the updated b.html.
					Settings.Get.ShowOnlyUpdatedResult = true;
					form.Task = task;
					Assert.Equal(1, form.ListView.VirtualListSize);
					Assert.Equal("b.html", form.Results.Single().Fname);

					// Checking that the selected page can be opened starts no browser: this page cannot run.
					var open = (OpenResultCommand)typeof(FormResult).GetField("openResultCommand", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
					Assert.False(open.Can());
					// Pointing the local browser at an existing file and selecting a row is what
					// lets Can return true.
					Settings.Get.UseLocalBrowser = true;
					Settings.Get.LocalBrowserPath = dir.File("out/b.html");
					// Under Mono a list view keeps a selection only once its window exists.
					Assert.NotEqual(IntPtr.Zero, form.ListView.Handle);
					form.ListView.SelectedIndices.Add(0);
					Assert.True(open.Can());
				}
				finally
				{
					Settings.Get.ShowOnlyUpdatedResult = onlyUpdated;
					Settings.Get.UseLocalBrowser = useLocalBrowser;
					Settings.Get.LocalBrowserPath = localBrowserPath;
				}
			}
		}

		[Fact]
		public void MainWindowKeepsPathsTypedWithSlashesInTheProgramsForm()
		{
			// Copies the global settings aside and resets them to defaults, so the form starts
			// from a known state and every value can be restored.
			var old = new Settings();
			old.SetValues(Settings.Get);
			Settings.Get.SetValues(new Settings());
			try
			{
				using (var form = new FormMain())
				{
					Func<string, ComboBox> box = name => (ComboBox)typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
					box("comboBoxTemplate").Text = "/jobs/site/t.html";
					box("comboBoxSave").Text = "/jobs/site/out";
					// StoreCtrl turns the typed slashes into backslashes. Store then cuts
					// \jobs\site off both paths, leaving t.html and out.
					typeof(FormMain).GetMethod("StoreCtrl", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
					Assert.Equal(@"\jobs\site\t.html", box("comboBoxTemplate").Text);
					var stored = new FileSetting();
					stored.Store(Settings.Get, @"\jobs\site\job.xml");
					Assert.Equal(new[] { "t.html", "out" }, new[] { stored.TemplatePath, stored.SavePath });
				}
			}
			finally
			{
				Settings.Get.SetValues(old);
			}
		}
	}
}
