using System;
using System.Xml;

namespace BELLERO
{
	/// <summary>
	/// Writes one flat XML file: a root element holding one element per value. The file is written
	/// on Dispose.
	/// </summary>
	public class SimpleXmlWriter : IDisposable
	{
		protected XmlDocument document;
		protected XmlElement root;
		protected string path;

		public void Open(string path, string rootName)
		{
			this.path = path;
			document = new XmlDocument();
			document.AppendChild(document.CreateXmlDeclaration("1.0", "utf-8", null));
			root = document.CreateElement(rootName);
			document.AppendChild(root);
		}

		public void Write(string name, string value)
		{
			XmlElement e = document.CreateElement(name);
			e.InnerText = value ?? "";
			root.AppendChild(e);
		}

		public void Write(string name, bool value)
		{
			Write(name, XmlConvert.ToString(value));
		}

		public void Dispose()
		{
			// Nothing is written when Open never ran.
			if (document == null) { return; }
			document.Save(path);
			document = null;
		}
	}
}
