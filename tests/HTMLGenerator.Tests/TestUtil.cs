using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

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
}
