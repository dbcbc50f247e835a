using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using BELLERO;

namespace HTMLGenerator.Tests
{
	/// <summary>
	/// A temporary folder for one test's input and output files.
	/// </summary>
	internal sealed class TempDir : IDisposable
	{
		public readonly string Path;

		public TempDir()
		{
			Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "htmlgen-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path);
		}

		/// <summary>
		/// Writes text as UTF-8 without a BOM and returns the file's path.
		/// </summary>
		public string Write(string name, string text)
		{
			string path = File(name);
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
			System.IO.File.WriteAllText(path, text, new UTF8Encoding(false));
			return path;
		}

		public string File(string name)
		{
			return System.IO.Path.Combine(Path, name);
		}

		/// <summary>
		/// The file's path with backslashes, as the program builds paths (Mono maps them back).
		/// </summary>
		public string WinFile(string name)
		{
			return File(name).Replace('/', '\\');
		}

		public string Read(string name)
		{
			return System.IO.File.ReadAllText(File(name), Encoding.UTF8);
		}

		public void Dispose()
		{
			try { Directory.Delete(Path, true); } catch (IOException) { }
		}
	}

	internal static class Run
	{
		/// <summary>
		/// Runs the task on its worker thread, as FormMain does, and waits for it.
		/// </summary>
		public static GenerateTask Task(GenerateTask task)
		{
			task.Start();
			task.Join();
			return task;
		}

		/// <summary>
		/// A task over UTF-8 files, the way FormMain fills one in.
		/// </summary>
		public static GenerateTask NewTask(string template, string data, string save)
		{
			return new GenerateTask
			{
				TemplatePath = template,
				DataPath = data,
				SavePath = save,
				FnameCol = 0,
				FnamePostfix = ".html",
				TemplateCodePage = 65001,
				IndexTemplateCodePage = 65001,
				DataCodePage = 65001,
			};
		}
	}

	/// <summary>
	/// Points AppInfo's data folder and names at a TempDir and puts every AppInfo value tests
	/// change back on Dispose, removing the trial's temp record.
	/// </summary>
	internal sealed class AppInfoScope : IDisposable
	{
		public readonly TempDir Dir = new TempDir();
		readonly string dataPath = AppInfo.DataPath, configName = AppInfo.ConfigName, unique = AppInfo.UniqueText;
		readonly string publicKey = AppInfo.PublicKey, hash = AppInfo.Hash;
		readonly int testDays = AppInfo.TestDays;

		public AppInfoScope()
		{
			AppInfo.DataPath = Dir.Path;
			AppInfo.ConfigName = "test.config";
			AppInfo.UniqueText = "test-" + Guid.NewGuid().ToString("N");
		}

		public void Dispose()
		{
			System.IO.File.Delete(Path.Combine(Path.GetTempPath(), "_tmp_" + AppInfo.UniqueText));
			AppInfo.DataPath = dataPath;
			AppInfo.ConfigName = configName;
			AppInfo.UniqueText = unique;
			AppInfo.PublicKey = publicKey;
			AppInfo.Hash = hash;
			AppInfo.TestDays = testDays;
			Dir.Dispose();
		}
	}
}
