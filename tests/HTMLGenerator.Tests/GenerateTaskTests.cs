/*
 * These xUnit tests drive GenerateTask through the Run and TempDir helpers and FormError's text
 * builder. Each test writes a template and a data file into a temporary directory and runs a task.
 * It then checks the written pages, Results, UpdateCount, Result and Exception. Together they
 * cover CSV, TSV and separator-line data, index pages, rewrites of changed pages only,
 * termination, the record cap and the errors a job is refused with.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using BELLERO;
using Xunit;

namespace HTMLGenerator.Tests
{
	public class GenerateTaskTests
	{
		[Fact]
		public void GeneratesOnePagePerRowAndRewritesOnlyChangedPages()
		{
			using (var dir = new TempDir())
			{
				// Each 【column】 mark is replaced by that row's value. The Name value plus ".html"
				// names the page, as the asserts on a.html and b.html show.
				string template = dir.Write("t.html", "<h1>【Title】</h1>\r\n<p>【Body】</p>\r\n");
				string data = dir.Write("data.csv", "Name,Title,Body\r\na,Alpha,first\r\nb,Beta,second\r\n");
				string save = dir.File("out");

				var task = Run.Task(Run.NewTask(template, data, save));

				Assert.Null(task.Exception);
				Assert.True(task.Result);
				Assert.Equal(2, task.UpdateCount);
				Assert.Equal("<h1>Alpha</h1>\r\n<p>first</p>\r\n", dir.Read("out/a.html"));
				Assert.Equal("<h1>Beta</h1>\r\n<p>second</p>\r\n", dir.Read("out/b.html"));

				// The same inputs produce identical pages, so a second run reports zero updates.
				Assert.Equal(0, Run.Task(Run.NewTask(template, data, save)).UpdateCount);

				dir.Write("data.csv", "Name,Title,Body\r\na,Alpha,first\r\nb,Beta,changed\r\n");
				task = Run.Task(Run.NewTask(template, data, save));
				// Only row b changed, so only its page counts as updated. Results keeps row order.
				Assert.Equal(1, task.UpdateCount);
				Assert.True(task.Results[1].Updated);
				Assert.False(task.Results[0].Updated);
			}
		}

		[Fact]
		public void GeneratesAnIndexWithALinePerRowOrFromTheFirstRow()
		{
			using (var dir = new TempDir())
			{
				string data = dir.Write("data.csv", "Name,Title\r\na,Alpha\r\nb,Beta\r\n");
				var task = Run.NewTask(null, data, dir.File("out"));
				// Sections between "--" lines form the prefix, the line repeated per row and the
				// suffix. Each section drops its final line break: "<ul>\r\n\r\n" yields
				// "<ul>\r\n", and "</ul>\r\n" yields "</ul>".
				task.IndexTemplatePath = dir.Write("i.txt", "--\r\n<ul>\r\n\r\n--\r\n<li>【Title】</li>\r\n\r\n--\r\n</ul>\r\n--\r\n");
				task.IndexFname = "list.html";
				Run.Task(task);
				Assert.Null(task.Exception);
				Assert.Equal("<ul>\r\n<li>Alpha</li>\r\n<li>Beta</li>\r\n</ul>", dir.Read("out/list.html"));
				// With a null template, no page is written for a row, and only the index appears
				// in Results.
				Assert.Equal(new[] { "list.html" }, task.Results.Select(r => r.Fname));

				// The first data row names the index and fills its prefix; it gets no page. Two fields: no postfix.
				dir.Write("data.csv", "Name,Title\r\nfruits,Fruits\r\na,Apple\r\nb,Banana\r\n");
				task = Run.NewTask(dir.Write("t.html", "【Title】\r\n"), data, dir.File("out2"));
				task.IndexTemplatePath = dir.Write("i.txt", "--\r\n<h1>【Title】</h1>\r\n\r\n--\r\n<li>【Title】</li>\r\n\r\n--\r\n");
				task.UseFirstRowAsIndex = true;
				Run.Task(task);
				Assert.Null(task.Exception);
				// The index file takes its name, fruits, from the first row, and its prefix is
				// filled from that row's Title.
				Assert.Equal("<h1>Fruits</h1>\r\n<li>Apple</li>\r\n<li>Banana</li>\r\n", dir.Read("out2/fruits.html"));
				Assert.Equal(new[] { "fruits.html", "a.html", "b.html" }, task.Results.Select(r => r.Fname));
				Assert.Equal("Banana\r\n", dir.Read("out2/b.html"));

				// A first record with no values still opens the index, and the page after it keeps its own file.
				data = dir.Write("data.txt", "--\r\nName\r\n--\r\nTitle\r\n--\r\n--\r\n--\r\na\r\n--\r\nApple\r\n--\r\n--\r\n");
				// dir.File reuses the t.html written for the previous case, so a.html contains
				// "Apple\r\n".
				task = Run.NewTask(dir.File("t.html"), data, dir.File("out3"));
				task.IndexTemplatePath = dir.Write("i.txt", "--\r\n<ul>\r\n\r\n--\r\n<li>【Title】</li>\r\n\r\n--\r\n</ul>\r\n--\r\n");
				task.IndexFname = "list.html";
				Run.Task(task);
				Assert.Null(task.Exception);
				Assert.Equal(new[] { "list.html", "a.html" }, task.Results.Select(r => r.Fname));
				Assert.Equal("<ul>\r\n<li>Apple</li>\r\n</ul>", dir.Read("out3/list.html"));
				Assert.Equal("Apple\r\n", dir.Read("out3/a.html"));
			}
		}

		[Fact]
		public void TsvAndSeparatorLineDataGiveTheSamePagesAsCsv()
		{
			using (var dir = new TempDir())
			{
				string template = dir.Write("t.html", "<p>【Title】</p>\r\n");
				// The same two rows are written in three formats. The quoted CSV field keeps its
				// comma, and the upper-case .TSV extension is still read as tab-separated.
				var files = new[]
				{
					"data.csv", "Name,Title\r\na,\"x, y\"\r\nb,B\r\n",
					"data.TSV", "Name\tTitle\r\na\tx, y\r\nb\tB\r\n",
					"data.txt", "--\r\nName\r\n--\r\nTitle\r\n--\r\n--\r\na\r\n--\r\nx, y\r\n--\r\n--\r\nb\r\n--\r\nB\r\n",
				};
				for (int i = 0; i < files.Length; i += 2)
				{
					var task = Run.Task(Run.NewTask(template, dir.Write(files[i], files[i + 1]), dir.File("out" + i)));
					Assert.Null(task.Exception);
					Assert.Equal("<p>x, y</p>\r\n", dir.Read("out" + i + "/a.html"));
					Assert.Equal("<p>B</p>\r\n", dir.Read("out" + i + "/b.html"));
				}
			}
		}

		[Fact]
		public void TerminatedRunEndsFalseWithoutFurtherPages()
		{
			using (var dir = new TempDir())
			{
				var task = Run.NewTask(dir.Write("t.html", "【Title】"), dir.Write("data.csv", "Name,Title\r\na,A\r\nb,B\r\nc,C\r\n"), dir.File("out"));
				// The folder is created in advance, so GetFiles works even if no page is written.
				Directory.CreateDirectory(task.SavePath);
				// PushResult takes this lock, so the worker stops at the first page until Terminate has run.
				lock (task.Results)
				{
					task.Start();
					// Waits up to about five seconds for the worker to begin reading the data,
					// then a little longer, before asking it to stop.
					for (int i = 0; i < 5000 && task.StreamPos == 0; i++)
					{
						Thread.Sleep(1);
					}
					Thread.Sleep(100);
					task.Terminate();
				}
				task.Join();
				Assert.Null(task.Exception);
				Assert.False(task.Result);
				// The stop comes while the worker waits on the first page, so at most one page is
				// listed, and each listed page exists on disk.
				Assert.InRange(task.Results.Count, 0, 1);
				Assert.Equal(task.Results.Count, Directory.GetFiles(task.SavePath).Length);
			}
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void MaxRecordCapsPagesAtTen(bool firstRowAsIndex)
		{
			using (var dir = new TempDir())
			{
				// There are twelve rows, p1 to p12, plus an index row when firstRowAsIndex is set.
				var data = new StringBuilder("Name\r\n" + (firstRowAsIndex ? "index\r\n" : ""));
				for (int i = 1; i <= 12; i++)
				{
					data.Append("p" + i + "\r\n");
				}
				var task = Run.NewTask(dir.Write("t.html", "【Name】"), dir.Write("data.csv", data.ToString()), dir.File("out"));
				if (firstRowAsIndex)
				{
					task.IndexTemplatePath = dir.Write("i.txt", "--\r\n<ul>\r\n--\r\n【Name】\r\n--\r\n");
					task.UseFirstRowAsIndex = true;
				}
				task.MaxRecord = 10;
				Run.Task(task);
				// Reaching the cap is not a failure, so Result stays true.
				Assert.True(task.Result);
				var pages = Enumerable.Range(1, 10).Select(i => "p" + i + ".html");
				// Ten pages are listed, p1 to p10. The index row is listed ahead of them and is
				// not counted toward the ten.
				Assert.Equal(firstRowAsIndex ? new[] { "index.html" }.Concat(pages) : pages, task.Results.Select(r => r.Fname));
				Assert.Equal(task.Results.Count, Directory.GetFiles(task.SavePath).Length);
			}
		}

		[Theory]
		[InlineData("no template", "StringErrNoTemplate")]
		[InlineData("index newline", "StringErrInconsistentNewLine")]
		[InlineData("extra value", "StringErrTooManyCols")]
		[InlineData("name column", "StringErrTooFewNames")]
		[InlineData("same file", "StringErrSameFname")]
		[InlineData("index file", "StringErrSameAsIndexFname")]
		[InlineData("no record", "StringErrNoRecord")]
		public void RefusesBrokenJobs(string fault, string resource)
		{
			using (var dir = new TempDir())
			{
				string data = "Name,Title\r\na,A\r\nb,B\r\n";
				var task = Run.NewTask(dir.Write("t.html", "【Title】\r\n"), null, dir.File("out"));
				switch (fault)
				{
				case "no template": task.TemplatePath = null; break;
				case "index newline": task.IndexTemplatePath = dir.Write("i.txt", "--\n<ul>\n--\n【Title】\n--\n"); break;
				case "extra value": data += "c,C,extra\r\n"; break;
				case "name column": task.FnameCol = 2; break;
				// The row "A" clashes with the existing page a.html, so file names are compared
				// without regard to case.
				case "same file": data += "A,again\r\n"; break;
				case "index file":
					task.IndexTemplatePath = dir.Write("i.txt", "--\r\n<ul>\r\n--\r\n【Title】\r\n--\r\n");
					// B.html is also the page name of row b, so the index name clashes with it.
					task.IndexFname = "B.html";
					break;
				case "no record": data = "Name,Title\r\n"; break;
				}
				task.DataPath = dir.Write("data.csv", data);
				Run.Task(task);
				Assert.False(task.Result);
				string message = HTMLGenerator.Properties.Resources.ResourceManager.GetString(resource);
				// The expected text is the resource message formatted with 1, and it is compared
				// with the inner exception's message.
				Assert.Equal(string.Format(message, 1), task.Exception.InnerException.Message);
			}
		}

		[Fact]
		public void ErrorTextShowsEachCauseOnce()
		{
			// MakeText is private and static, so it is reached through reflection.
			var makeText = typeof(FormError).GetMethod("MakeText", BindingFlags.NonPublic | BindingFlags.Static);
			using (var dir = new TempDir())
			{
				dir.Write("t.html", "<h1>\r\n《header.inc》【Name】\r\n");
				var task = Run.NewTask(dir.WinFile("t.html"), dir.Write("data.csv", "Name\r\na\r\n"), dir.File("out"));
				Run.Task(task);
				string text = (string)makeText.Invoke(null, new object[] { "", task.Exception });
				// The include failure's text is already part of the message, so MakeText adds
				// nothing to it.
				Assert.Equal(task.Exception.Message, text);
				Assert.Contains("Failed to load the include file", text);
			}
			// A wrapper whose text lacks its cause still shows the cause.
			var open = new Exception("開けませんでした。\r\nx.html", new Exception("Access denied"));
			// The cause is appended after a blank line.
			Assert.Equal("開けませんでした。\r\nx.html\r\n\r\nAccess denied", (string)makeText.Invoke(null, new object[] { "", open }));
		}
	}
}
