using System.IO;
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
				string template = dir.Write("t.html", "<h1>【Title】</h1>\r\n<p>【Body】</p>\r\n");
				string data = dir.Write("data.csv", "Name,Title,Body\r\na,Alpha,first\r\nb,Beta,second\r\n");
				string save = dir.File("out");

				var task = Run.Task(Run.NewTask(template, data, save));

				Assert.Null(task.Exception);
				Assert.True(task.Result);
				Assert.Equal(2, task.UpdateCount);
				Assert.Equal("<h1>Alpha</h1>\r\n<p>first</p>\r\n", dir.Read("out/a.html"));
				Assert.Equal("<h1>Beta</h1>\r\n<p>second</p>\r\n", dir.Read("out/b.html"));

				Assert.Equal(0, Run.Task(Run.NewTask(template, data, save)).UpdateCount);

				dir.Write("data.csv", "Name,Title,Body\r\na,Alpha,first\r\nb,Beta,changed\r\n");
				task = Run.Task(Run.NewTask(template, data, save));
				Assert.Equal(1, task.UpdateCount);
				Assert.True(task.Results[1].Updated);
				Assert.False(task.Results[0].Updated);
			}
		}
	}
}
