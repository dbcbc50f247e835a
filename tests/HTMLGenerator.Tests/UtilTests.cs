/*
 * Tests the file and path helpers, the History list, ActivateInfo's record parsing, and the small
 * XML writer and reader. Path cases pass Windows-style strings straight to PathUtil, and the file
 * cases work inside a TempDir.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BELLERO;
using Xunit;

namespace HTMLGenerator.Tests
{
	public class UtilTests
	{
		[Fact]
		public void CopyIfNotEqCopiesOnlyChangedBytes()
		{
			// The backdated stamp shows that an equal file is not rewritten at all. A changed last
			// byte and a shorter source both count as different and are copied.
			using (var dir = new TempDir())
			{
				string src = dir.Write("src.txt", "abc"), dst = dir.File("dst.txt");
				Assert.True(FileUtil.CopyIfNotEq(src, dst));
				var stamp = new DateTime(2001, 1, 1);
				File.SetLastWriteTime(dst, stamp);
				Assert.False(FileUtil.CopyIfNotEq(src, dst));
				Assert.Equal(stamp, File.GetLastWriteTime(dst));
				dir.Write("src.txt", "abd");
				Assert.True(FileUtil.CopyIfNotEq(src, dst));
				dir.Write("src.txt", "ab");
				Assert.True(FileUtil.CopyIfNotEq(src, dst));
				Assert.Equal("ab", dir.Read("dst.txt"));
			}
		}

		/// <summary>
		/// Case and a trailing backslash on the root are ignored, but the root must end at a folder
		/// boundary. C:\a is no prefix of C:\ab\c, and a path shorter than the root comes back
		/// unchanged.
		/// </summary>
		[Theory]
		[InlineData(@"C:\a\b\c.txt", @"C:\a", @"b\c.txt")]
		[InlineData(@"c:\A\b", @"C:\a\", "b")]
		[InlineData(@"C:\ab\c", @"C:\a", @"C:\ab\c")]
		[InlineData(@"C:\a", @"C:\a\b", @"C:\a")]
		public void RelativeCutsOnlyAFolderPrefix(string path, string root, string expected)
		{
			Assert.Equal(expected, PathUtil.Relative(path, root));
		}

		/// <summary>
		/// Rooted paths, including ones starting with /, come back as given, and null passes
		/// through.
		/// </summary>
		[Theory]
		[InlineData(@"b\c", @"C:\a", @"C:\a\b\c")]
		[InlineData(@"b", @"C:\a\", @"C:\a\b")]
		[InlineData("/x/y", @"C:\a", "/x/y")]
		[InlineData(null, @"C:\a", null)]
		public void ResolveAppendsOnlyUnrootedPaths(string path, string root, string expected)
		{
			Assert.Equal(expected, PathUtil.Resolve(path, root));
		}

		/// <summary>
		/// IsAncestor also holds for the same folder. C:\a\\ counts as inside C:\a but not equal to
		/// it, and an empty parent is neither.
		/// </summary>
		[Theory]
		[InlineData(@"C:\a", @"C:\a\b", true, false)]
		[InlineData(@"C:\a\", @"c:\A", true, true)]
		[InlineData(@"C:\a", @"C:\ab", false, false)]
		[InlineData(@"C:\a", @"C:\a\\", true, false)]
		[InlineData("", @"C:\a", false, false)]
		public void AncestorAndEqualPathCompareWholeSegments(string parent, string child, bool ancestor, bool equal)
		{
			Assert.Equal(ancestor, PathUtil.IsAncestor(parent, child));
			Assert.Equal(equal, PathUtil.EqualPath(parent, child));
		}

		[Fact]
		public void GetExistAncestorListsTheMissingTail()
		{
			using (var dir = new TempDir())
			{
				Directory.CreateDirectory(dir.File("sub"));
				var entries = new List<string>();
				// sub exists, so it is returned and the two missing folders below it are listed
				// from the top down. A path that already exists comes back whole with its trailing
				// backslash and nothing left over.
				Assert.Equal(dir.WinFile("sub"), PathUtil.GetExistAncestor(dir.WinFile(@"sub\x\y\"), entries));
				Assert.Equal(new[] { "x", "y" }, entries);
				string remain;
				Assert.Equal(dir.WinFile(@"sub\"), PathUtil.GetExistAncestor(dir.WinFile(@"sub\"), out remain));
				Assert.Equal("", remain);
			}
		}

		[Fact]
		public void HistoryPushMovesDuplicatesToTheFrontAndKeepsTheLimit()
		{
			// The initializer adds b then a. Pushing a moves it to the front instead of adding a
			// copy, and a limit of 2 then drops the oldest, b.
			var history = new History<string> { "b", "a" };
			history.Push("a");
			Assert.Equal(new[] { "a", "b" }, history);
			history.Push("c", 2);
			Assert.Equal(new[] { "c", "a" }, history);
			history.PushNotNull(null, 2);
			Assert.Equal(new[] { "c", "a" }, history);
		}

		/// <summary>
		/// A record with six fields, a non-numeric first field, or a date written with slashes is
		/// refused, and each message includes the whole record.
		/// </summary>
		[Theory]
		[InlineData("1|m|1|3|2020-01-01 00:00:00|2020-01-02 00:00:00")]
		[InlineData("x|m|1|3|2020-01-01 00:00:00|2020-01-02 00:00:00|2020-01-01 00:00:00")]
		[InlineData("1|m|1|3|2020/01/01 00:00:00|2020-01-02 00:00:00|2020-01-01 00:00:00")]
		public void ActivateInfoRefusesShortOrMalformedRecords(string record)
		{
			var info = new ActivateInfo();
			var e = Assert.Throws<Exception>(() => info.FromString(record));
			Assert.Equal(string.Format(BELLERO.Properties.Resources.StringErrUnknownActivate, record), e.Message);
		}

		[Fact]
		public void SimpleXmlReaderRefusesMissingFilesAndKeepsMissingValues()
		{
			using (var dir = new TempDir())
			{
				string path = dir.File("a.xml");
				// The using block closes the writer so the file is complete before the reader
				// opens it.
				using (var writer = new SimpleXmlWriter())
				{
					writer.Open(path, "Root");
					writer.Write("Data", "d");
				}
				using (var reader = new SimpleXmlReader())
				{
					// A missing file throws FileNotFoundException and a wrong root element throws
					// a plain Exception. Read returns false for an absent element and leaves the
					// ref value as it was.
					Assert.Throws<FileNotFoundException>(() => reader.Open(dir.File("none/a.xml"), "Root"));
					Assert.Throws<Exception>(() => reader.Open(path, "Other"));
					reader.Open(path, "Root");
					string data = null, sign = "kept";
					Assert.True(reader.Read("Data", ref data));
					Assert.False(reader.Read("Sign", ref sign));
					Assert.Equal(new[] { "d", "kept" }, new[] { data, sign });
				}
			}
		}
	}
}
