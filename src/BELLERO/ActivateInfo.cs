/*
 * Holds an activation record that is parsed from a pipe-separated string and stored in XML.
 * LoadXml reads the raw Data and Sign elements, then FromString splits Data into the numeric
 * fields and three timestamps. SaveXml writes back only Data and Sign, so the parsed fields are
 * never stored and are rebuilt from Data on every load. Equality compares every field, while the
 * hash uses Data alone.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Net.Http;
using BELLERO;

namespace BELLERO
{
	internal class ActivateInfo
	{
		public ActivateInfo()
		{
			this.Reset();
		}

		/// <summary>
		/// Sets every field back to zero, an empty string or the default DateTime; the constructor
		/// calls it so the string fields start non-null.
		/// </summary>
		public void Reset()
		{
			this.UserId = 0;
			this.MachineCode = "";
			this.ProductId = 0;
			this.Level = 0;
			this.StartTime = default(DateTime);
			this.EndTime = default(DateTime);
			this.ActivateTime = default(DateTime);
			this.Data = "";
			this.Sign = "";
		}

		/// <summary>
		/// Only the exact "yyyy-MM-dd HH:mm:ss" shape parses, read with the invariant culture; any
		/// other text throws, and FromString turns that into its own error.
		/// </summary>
		public static DateTime ParseDate(string str)
		{
			return DateTime.ParseExact(str, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Data is assigned before any check, so it keeps the rejected text even when parsing
		/// throws; parts after index 6 are ignored, and fewer than seven parts fail.
		/// </summary>
		public void FromString(string str)
		{
			this.Data = str;
			string[] array = str.Split(new char[]
			{
				'|'
			});
			if (array.Length < 7)
			{
				throw new Exception(string.Format(Properties.Resources.StringErrUnknownActivate, str));
			}
			// Any parse failure, including an int overflow, is rethrown with the same message;
			// fields assigned before the failing part keep their new values.
			try
			{
				this.UserId = int.Parse(array[0]);
				this.MachineCode = array[1];
				this.ProductId = int.Parse(array[2]);
				this.Level = int.Parse(array[3]);
				this.StartTime = ActivateInfo.ParseDate(array[4]);
				this.EndTime = ActivateInfo.ParseDate(array[5]);
				this.ActivateTime = ActivateInfo.ParseDate(array[6]);
			}
			catch
			{
				throw new Exception(string.Format(Properties.Resources.StringErrUnknownActivate, str));
			}
		}

		public void SaveXml(string path)
		{
			using (SimpleXmlWriter simpleXmlWriter = new SimpleXmlWriter())
			{
				simpleXmlWriter.Open(path, "ActivateInfo");
				simpleXmlWriter.Write("Comment", "You must not distribute this file !!");
				simpleXmlWriter.Write("Data", this.Data);
				simpleXmlWriter.Write("Sign", this.Sign);
			}
		}

		public void LoadXml(string path)
		{
			string text = "";
			using (SimpleXmlReader simpleXmlReader = new SimpleXmlReader())
			{
				simpleXmlReader.Open(path, "ActivateInfo");
				simpleXmlReader.Read("Data", ref text);
				// Sign is read straight into its field, while Data goes through a local so that
				// FromString parses it only after the reader is closed.
				simpleXmlReader.Read("Sign", ref this.Sign);
			}
			this.FromString(text);
		}

		public override bool Equals(object obj)
		{
			return this.Equals(obj as ActivateInfo);
		}

		public bool Equals(ActivateInfo p)
		{
			return p != null && (EqualsUtil.Eq<int>(this.UserId, p.UserId) && EqualsUtil.ClsEq<string>(this.MachineCode, p.MachineCode) && EqualsUtil.Eq<int>(this.ProductId, p.ProductId) && EqualsUtil.Eq<int>(this.Level, p.Level) && EqualsUtil.Eq<DateTime>(this.StartTime, p.StartTime) && EqualsUtil.Eq<DateTime>(this.EndTime, p.EndTime) && EqualsUtil.Eq<DateTime>(this.ActivateTime, p.ActivateTime) && EqualsUtil.ClsEq<string>(this.Data, p.Data) && EqualsUtil.ClsEq<string>(this.Sign, p.Sign));
		}

		/// <summary>
		/// Hashing Data alone agrees with Equals, because objects that compare equal also have
		/// equal Data.
		/// </summary>
		public override int GetHashCode()
		{
			return this.Data.GetHashCode();
		}

		public int UserId;

		public string MachineCode;

		public int ProductId;

		public int Level;

		public DateTime StartTime;

		public DateTime EndTime;

		public DateTime ActivateTime;

		public string Data;

		public string Sign;
	}
}
