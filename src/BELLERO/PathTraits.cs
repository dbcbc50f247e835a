/*
 * String rules for paths, built on one separator character and one case rule: backslash and
 * case-insensitive by default, slash and case-sensitive in PathTraitsUri. Most methods are string
 * operations that test for roots, add or strip one trailing separator, split off segments, and
 * join or relativize paths. The Exist and GetExistAncestor methods also query the file system,
 * walking up with FolderPath until something exists.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;

namespace BELLERO
{
	public class PathTraits
	{
		protected char slash = '\\';
		protected bool ignoreCase = true;
		
		public PathTraits(char slash, bool ignoreCase) {
			this.slash = slash;
			this.ignoreCase = ignoreCase;
		}
		
		public StringComparison SC { 
			get {
				return ignoreCase ? 
					StringComparison.InvariantCultureIgnoreCase : 
					StringComparison.InvariantCulture;
			}
		}
		
		public bool StartsWith(string longer, string shorter) {
			return longer.StartsWith(shorter, SC);
		}

		public bool EndsWith(string longer, string shorter) {
			return longer.EndsWith(shorter, SC);
		}

		public bool Equals(string x, string y) {
			// Unlike SC, which uses the invariant culture, String.Compare here uses the current
			// culture; only case follows ignoreCase.
			return String.Compare(x, y, ignoreCase) == 0;
		}

		/// <summary>
		/// Two paths are equal when they match or differ by one trailing separator: C:\a and C:\a\
		/// match, but C:\a and C:\ab do not, because the extra character must be the separator.
		/// </summary>
		public bool EqualPath(string x, string y) {
			int xl = x.Length;
			int yl = y.Length;
			
			if (xl == yl) {
				return Equals(x, y);
			}
			
			string l, s;
			int ll, sl;
			if (yl > xl) {
				l = y;
				ll = yl;
				s = x;
				sl = xl;
			} else {
				l = x;
				ll = xl;
				s = y;
				sl = yl;
			}
			
			// Detect one '/' case.
			return ll == sl + 1 && l[sl] == slash && StartsWith(l, s);
		}

		// Specify the path is root.
		public bool IsRoot(string path) {
			// Strings of two characters or fewer count as roots. A network path is a root when no
			// separator, or only a final one, follows the server name, as in \\srv. A local path
			// is a root when its only separator is the last character, as in C:\.
			int l = path.Length;
			if (l <= 2) {
				return true;
			} else if (path[0] == slash && path[1] == slash) {
				// Network root
				int index = path.IndexOf(slash, 2);
				return index == l - 1 || index < 0;
			} else {
				// Local root
				int index = path.IndexOf(slash);
				return index == l - 1 || index < 0;
			}
		}

		public bool IsDriveRoot(string path) {
			// Matches any three-character string with a colon second and the separator third, such
			// as C:\.
			if (path.Length != 3) return false;
			return path[1] == ':' && path[2] == slash;
		}

		public bool IsNetworkRoot(string path) {
			int l = path.Length;
			// Needs a server name of at least two characters and then a share: \\srv\share and
			// \\srv\share\ pass, while \\srv and \\srv\share\x fail.
			if (l < 5) return false;
			if (path[0] != slash || path[1] != slash) return false;
			int index1 = path.IndexOf(slash, 2);
			if (index1 <= 3) return false;
			int index2 = path.IndexOf(slash, index1 + 1);
			return (index2 < 0 || index2 == l - 1);
		}

		public bool IsDriveRootNoSlash(string path) {
			if (path == null) return false;
			int l = path.Length;
			if (l == 0) return false;
			return path[l-1] == ':';
		}

		public bool IsAncestor(string parent, string child) 
		{
			if (String.IsNullOrEmpty(parent)) return false;
			if (String.IsNullOrEmpty(child)) return false;
			
			CutLastSlash(ref parent);
			
			if (! StartsWith(child , parent)) {
				return false;
			}
			
			// A path counts as its own ancestor; otherwise the next character of child must be the
			// separator, so C:\a is not an ancestor of C:\ab.
			if (child.Length == parent.Length) return true;
			return child[parent.Length] == slash;
		}

		public bool IsLastSlash(string path) {
			if (path == null) return false;
			int l = path.Length;
			return l > 0 && path[l-1] == slash;
		}
				
		public bool CutLastSlash(ref string path) {
			return CutLastSlash(out path, path);
		}

		public string CutLastSlash(string path) {
			string dst;
			CutLastSlash(out dst, path);
			return dst;
		}

		/// <summary>
		/// Removes at most one trailing separator and reports whether it did; null gives null and
		/// false.
		/// </summary>
		public bool CutLastSlash(out string dst, string src) {
			if (src == null) {
				dst = null;
				return false;
			}
			int l = src.Length;
			if (l > 0 && src[l-1] == slash) {
				dst = src.Substring(0, l-1);
				return true;
			} else {
				dst = src;
				return false;
			}
		}

		public void AddLastSlash (ref string path) {
			path = AddLastSlash(path);
		}
		
		public string AddLastSlash (string path) {
			if (path == null) return slash.ToString();
			int l = path.Length;
			if (l > 0 && path[l-1] == slash) {
				return path;
			} else {
				return path + slash.ToString();
			}
		}

		public void AddLastSlash (StringBuilder sb) {
			int l = sb.Length;
			if (l == 0) {
				sb.Append(slash);
			} else if (sb[l-1] != slash) {
				sb.Append(slash);
			}
		}

		public string Filename (string path) {
			if (path == null) return null;
			int index = path.LastIndexOf(slash);
			if (index >= 0) {
				return path.Substring(index + 1);
			}
			return path;
		}

		public string FolderPath (string path) {
			string dummy;
			return FolderPath(path, out dummy);
		}
		
		public string FolderPath (string path, out string filename) {
			if (path == null) {
				filename = null;
				return path;
			}
			
			// Splits at the last separator, so C:\a\b.txt gives C:\a and b.txt; with no separator
			// the folder is empty and the whole path is the file name.
			int index = path.LastIndexOf(slash);
			if (index >= 0) {
				filename = path.Substring(index + 1);
				return path.Substring(0, index);
			} else {
				filename = path;
				return "";
			}
		}
		
		public string FolderPath (string path, out Filename filename) {
			filename = new Filename();
			return FolderPath(path, filename);
		}
		
		public string FolderPath (string path, Filename filename) {
			int index = path.LastIndexOf(slash);
			if (index >= 0) {
				filename.SetString(path.Substring(index + 1));
				return path.Substring(0, index);
			} else {
				filename.SetString(path);
				return "";
			}
		}

		public string ExistFolderPath (string path) {
			// Walks up one segment at a time until a directory exists or the path runs out; for
			// C:\a\b\ with only C:\a present the result is C:\a.
			path = CutLastSlash(path);
			
			while (!String.IsNullOrEmpty(path)) {
				if (Directory.Exists(path)) break;
				path = FolderPath(path);
			}
			
			return NormalizedPath(path);
		}

		public string ExistFileOrFolderPath (string path, out bool isFolder) {
			isFolder = false;
			path = CutLastSlash(path);

			// The same walk, but an existing file also stops it; isFolder tells which one was
			// found and stays false when nothing exists.
			for (;!String.IsNullOrEmpty(path); path = FolderPath(path)) {
				isFolder = Directory.Exists(path);
				if (isFolder) break;
				if (File.Exists(path)) { isFolder = false; break; }
			}
			
			return NormalizedPath(path);
		}

		public string GetExistAncestor (string path, List<string> entries)
		{
			bool lastSlash;
			return GetExistAncestor(path, entries, out lastSlash);
		}

		public string GetExistAncestor (string path, List<string> entries, out bool lastSlash)
		{
			string cur = path;
			lastSlash = CutLastSlash(ref cur);
			
			int count = 0;

			while (true) {
				if (String.IsNullOrEmpty(cur)) break;
				
				if (File.Exists(cur) || Directory.Exists(cur)) break;
						
				string entry;
				cur = FolderPath(cur, out entry);
				
				// Each removed segment is prepended, so entries read top-down; for C:\a\b\c with
				// only C:\a present, b and c are added to whatever the list already held.
				entries.Insert(0, entry);
				
				++count;
			}
			
			// A path that already exists is returned unchanged, trailing separator included.
			if (count == 0) {
				return path;
			} else {
				return cur;
			}
		}

		public string GetExistAncestor (string path, out string remain)
		{
			bool lastSlash;
			List<string> entries = new List<string>();
			string cur = GetExistAncestor (path, entries, out lastSlash);
			
			if (entries.Count <= 0) {
				remain = "";
				return path;
			} else {
				remain = StrUtil.Cat(entries, slash.ToString(), lastSlash);
				return cur;
			}
		}

		public void Append (ref string x, string y) {
			x = Append(x, y);
		}
		
		public string Append(string x, string y) {
			// Joins with exactly one separator unless x already ends in one, and a leading
			// separator in y is kept. A null y returns x, and a null or empty x returns y.
			if (y == null) return x;
			if (x == null) return y;
			
			int l = x.Length;
			if (l == 0) return y;
		
			if (x[l-1] != slash) {
				return x + slash.ToString() + y;
			} else {
				return x + y;
			}
		}

		public void Append(StringBuilder sb, string str) {
			int l = sb.Length;
			if (l == 0) {
				sb.Append(str);
			} else if (sb[l-1] != slash) {
				sb.Append(slash);
				sb.Append(str);
			} else {
				sb.Append(str);
			}
		}

		public string Car (out string cdr, string path) {
			// Splits at the first separator: a\b\c gives a, with cdr b\c.
			int index = path.IndexOf(slash);
			if (index < 0) {
				cdr = String.Empty;
				return path;
			} else {
				cdr = path.Substring(index + 1);
				return path.Substring(0, index);
			}
		}

		public string Relative (string path, string root) {
			if (String.IsNullOrEmpty(path)) return path;
			if (String.IsNullOrEmpty(root)) return path;
			
			// Root plus a separator must prefix path, so root C:\a turns C:\a\b\c into b\c;
			// otherwise, including when path equals root, path comes back unchanged.
			string r = AddLastSlash(root);
			
			if (path.Length < r.Length) return path;
			if (! StartsWith(path, r)) return path;
			
			return path.Substring(r.Length);
		}
		
		public string Resolve (string path, string root) {
			if (path == null) return null;
			// Whether a path is rooted is judged by Path.IsPathRooted with the platform's
			// separators, not by slash.
			if (Path.IsPathRooted(path)) return path;
			return Append(root, path);
		}

		public string NormalizedFolderPath(string path) {
			// FolderPath of C:\x is C:, which is turned back into the drive root C:\.
			string f = FolderPath(path);
			if (IsDriveRootNoSlash(f)) f += slash;
			return f;
		}

		public string NormalizedPath(string path) {
			if (IsDriveRootNoSlash(path)) path += slash;
			return path;
		}
	}

	
	public class PathTraitsUri : PathTraits
	{
		public PathTraitsUri() : base('/', false) {}
	}
}
