/*
 * Keeps one SandBox flag, which is reset to false, saved to and loaded from XML under an
 * ActivateInfoAdmin root, and compared by value.
 */
using System;
using System.Windows.Forms;
using System.Net.Http;
using BELLERO;

namespace BELLERO
{
	internal class ActivateInfoAdmin
	{
		public ActivateInfoAdmin()
		{
			this.Reset();
		}

		public void Reset()
		{
			this.SandBox = false;
		}

		public void SaveXml(string path)
		{
			using (SimpleXmlWriter simpleXmlWriter = new SimpleXmlWriter())
			{
				simpleXmlWriter.Open(path, "ActivateInfoAdmin");
				simpleXmlWriter.Write("SandBox", this.SandBox);
			}
		}

		public void LoadXml(string path)
		{
			using (SimpleXmlReader simpleXmlReader = new SimpleXmlReader())
			{
				simpleXmlReader.Open(path, "ActivateInfoAdmin");
				simpleXmlReader.Read("SandBox", ref this.SandBox);
			}
		}

		public override bool Equals(object obj)
		{
			return this.Equals(obj as ActivateInfoAdmin);
		}

		public bool Equals(ActivateInfoAdmin p)
		{
			return p != null && EqualsUtil.Eq<bool>(this.SandBox, p.SandBox);
		}

		/// <summary>
		/// Maps the flag to 0 or 1, so equal instances always get the same hash.
		/// </summary>
		public override int GetHashCode()
		{
			if (!this.SandBox)
			{
				return 0;
			}
			return 1;
		}

		public bool SandBox;
	}
}
