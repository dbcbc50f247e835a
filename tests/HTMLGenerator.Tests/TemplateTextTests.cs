/*
 * Tests the template language by rendering short bodies against one fixed table. 【】 inserts a
 * field with options, 《》 includes a file, 〔〕 picks a branch, and faults surface as exceptions.
 * xUnit builds a new instance for each test and disposes it, so every test gets its own TempDir of
 * include files. The last test covers the record and field counts IndexTemplateText accepts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BELLERO.Text;
using Xunit;

namespace HTMLGenerator.Tests
{
	public class TemplateTextTests : IDisposable
	{
		readonly TempDir dir = new TempDir();
		static readonly List<string> Names = new List<string> { "Name", "Text", "Tab", "Lines", "Self", "Loop", "Empty" };
		/// <summary>
		/// Three records give the middle one neighbours for the - and + offsets. Its fields hold
		/// markup characters, a tab, a CRLF, text shaped like a variable, a self-reference through
		/// Loop and an empty value.
		/// </summary>
		static readonly List<List<string>> Records = new List<List<string>>
		{
			new List<string> { "p" },
			new List<string> { "c", "a<b>&\"", "x\ty", "l1\r\nl2", "【Name】!", "【x:Loop】", "" },
			new List<string> { "n" },
		};

		public TemplateTextTests()
		{
			// c.html is the file the middle record's Name c selects, and self.html includes itself
			// so the cyclic include can be detected.
			dir.Write("inc/c.html", "[《x:leaf.html》]");
			dir.Write("inc/leaf.html", "<i>【Name】</i>");
			dir.Write("self.html", "《x:self.html》");
		}

		public void Dispose()
		{
			dir.Dispose();
		}

		/// <summary>
		/// Renders body as the template t.html in the temp folder, for the middle record.
		/// </summary>
		string Render(string body)
		{
			// Includes are looked up beside RootPath, which is given with backslashes as the
			// program builds paths.
			var t = new TemplateText { RootPath = dir.WinFile("t.html"), FileFormat = new TextFileFormat { CodePage = 65001 } };
			t.FromReader(new StringReader(body));
			return t.MakeString(Names, Records, 1);
		}

		/// <summary>
		/// A t option widens the tab to four spaces, t2 to two, and t0 drops it. 【Self】 leaves the
		/// inner marker as text while x: expands it. 【+Text】 is empty because the next record has
		/// only a Name.
		/// </summary>
		[Theory]
		[InlineData("【-Name】【Name】【+:Name】", "pcn")]
		[InlineData("【<:Text】|【>:Text】|【<>:Text】", "a&lt;b>&\"|a<b&gt;&\"|a&lt;b&gt;&\"")]
		[InlineData("【*:Text】", "a&lt;b&gt;&amp;&quot;")]
		[InlineData("【t:Tab】|【t2:Tab】|【t0:Tab】", "x    y|x  y|xy")]
		[InlineData("【b:Lines】", "l1<br>\r\nl2")]
		[InlineData("【Self】|【x:Self】", "【Name】!|c!")]
		[InlineData("【Nothing】【+Text】", "")]
		public void VariableOptionsShapeTheValue(string body, string expected)
		{
			Assert.Equal(expected, Render(body));
		}

		[Fact]
		public void NeighbourOffsetsStopAtTheFirstAndLastRecord()
		{
			// With a single record there are no neighbours, so - and + render as empty rather than
			// failing.
			var t = new TemplateText();
			t.FromReader(new StringReader("【-Name】<【Name】>【+Name】"));
			Assert.Equal("<c>", t.MakeString(Names, new List<string> { "c" }));
		}

		/// <summary>
		/// Without x: the included file is copied as it is. With x: it is expanded too, and its own
		/// include resolves beside it in inc, not beside t.html. With ? a missing file gives
		/// nothing.
		/// </summary>
		[Theory]
		[InlineData("《inc\\【Name】.html》", "[《x:leaf.html》]")]
		[InlineData("《x:inc\\【Name】.html》", "[<i>c</i>]")]
		[InlineData("《<:inc/leaf.html》", "&lt;i>【Name】&lt;/i>")]
		[InlineData("《?:none.html》", "")]
		public void IncludesReadFilesBesideTheIncludingFile(string body, string expected)
		{
			Assert.Equal(expected, Render(body));
		}

		/// <summary>
		/// A single = or ~ ignores case, while == or ~= needs exact case, ~ being a pattern match.
		/// A leading | or ： sets the separator, and full-width ｜ separates too, so colons inside
		/// those branches stay text. With ?, the branch depends on whether the file exists.
		/// </summary>
		[Theory]
		[InlineData("〔Text:yes:no〕", "yes")]
		[InlineData("〔Empty:yes:no〕", "no")]
		[InlineData("〔Name=C:yes:no〕", "yes")]
		[InlineData("〔Name==C:yes:no〕", "no")]
		[InlineData("〔Text~A<:yes:no〕", "yes")]
		[InlineData("〔Text~=A<:yes:no〕", "no")]
		[InlineData("〔-Name=p｜yes:1｜no〕", "yes:1")]
		[InlineData("〔+Name==n:【Text】:no:more〕", "a<b>&\"")]
		[InlineData("〔|Name~^c$|a:b|c〕", "a:b")]
		[InlineData("〔：Name：yes：no〕", "yes")]
		[InlineData("〔?inc\\【Name】.html:yes:no〕|〔?none.html:yes:no〕", "yes|no")]
		public void ConditionalsPickABranch(string body, string expected)
		{
			Assert.Equal(expected, Render(body));
		}

		/// <summary>
		/// A | or full-width ： separates only after a matching leading sign, and a leading | with
		/// no branches finds no separator at all. Loop expands to itself and self.html includes
		/// itself, so both stop at the cycle check.
		/// </summary>
		[Theory]
		[InlineData("【++Name】", "out of range")]
		[InlineData("【z:Name】", "Unknown Option :z")]
		[InlineData("《z:self.html》", "Unknown option (include directive): z")]
		[InlineData("〔Name|yes|no〕", "':' is not found")]
		[InlineData("〔Name：yes：no〕", "':' is not found")]
		[InlineData("〔|Name〕", "':' is not found")]
		[InlineData("【x:Loop】", "Cyclic Reference Detected")]
		[InlineData("《none.html》", "Failed to load the include file")]
		[InlineData("《x:self.html》", "Cyclic reference detected")]
		public void BrokenTemplatesAreRefused(string body, string message)
		{
			var e = Assert.Throws<Exception>(() => Render(body));
			Assert.Contains(message, e.Message);
		}

		/// <summary>
		/// Index templates use the separator-line format. Exactly one record of two or three fields
		/// is accepted; no record, one field, four fields or a second record each raise its own
		/// resource message.
		/// </summary>
		[Theory]
		[InlineData("--\r\n", "StringErrIndexTemplateNoRecord")]
		[InlineData("--\r\nonly\r\n--\r\n", "StringErrIndexTooFewField")]
		[InlineData("--\r\n1\r\n--\r\n2\r\n--\r\n3\r\n--\r\n4\r\n--\r\n", "StringErrIndexTooMatchField")]
		[InlineData("--\r\n1\r\n--\r\n2\r\n--\r\n--\r\n1\r\n--\r\n2\r\n", "StringErrIndexTooMatchRecord")]
		public void IndexTemplateNeedsOneRecordOfTwoOrThreeFields(string text, string resource)
		{
			var t = new IndexTemplateText();
			var e = Assert.Throws<Exception>(() => t.FromFile(dir.Write("i.txt", text), 65001, "\r\n"));
			Assert.Equal(Properties.Resources.ResourceManager.GetString(resource), e.Message);
		}
	}
}
