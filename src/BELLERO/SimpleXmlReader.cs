using System;
using System.IO;
using System.Xml;

namespace BELLERO
{
	/// <summary>
	/// Reads a file written by SimpleXmlWriter. A value whose element is missing is left as it
	/// was.
	/// </summary>
	public class SimpleXmlReader : IDisposable
	{
		protected XmlElement root;

		/// <summary>
		/// A missing file throws FileNotFoundException, also when its folder is missing, so callers
		/// can tell "never saved" from a broken file.
		/// </summary>
		public void Open(string path, string rootName)
		{
			if (!File.Exists(path))
			{
				throw new FileNotFoundException(string.Format(Properties.Resources.StringErrFileNotFound, path), path);
			}
			XmlDocument document = new XmlDocument();
			document.Load(path);
			root = document.DocumentElement;
			if (root == null || root.Name != rootName)
			{
				throw new Exception(string.Format(Properties.Resources.StrngErrXmlTagNotFound, rootName, path));
			}
		}

		public bool Read(string name, ref string value)
		{
			XmlElement e = root[name];
			if (e == null) { return false; }
			value = e.InnerText;
			return true;
		}

		public bool Read(string name, ref bool value)
		{
			string text = null;
			if (!Read(name, ref text)) { return false; }
			value = XmlConvert.ToBoolean(text);
			return true;
		}

		public void Dispose()
		{
			root = null;
		}
	}
}
