/*
 * Application-wide settings singleton holding histories, code pages, window state, local browser
 * options and four opaque strings that M0 to M3 expose for the period interface. LoadSettings
 * reads through BaseSettings, then pads or resizes some lists against the defaults even when
 * loading failed. SaveSettings trims each history to its default maximum before writing. SetValues
 * copies every field from another instance, assigning History and List fields by reference so that
 * both instances then share them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELLERO;
using BELLERO.Text;

namespace HTMLGenerator
{
	public partial class Settings : BaseSettings, IPeriodSetting
	{
		public static Settings Get
		{
			get
			{
				return Settings.singleton;
			}
		}

		/// <summary>
		/// Every field is listed here; a field that is left out is not copied.
		/// </summary>
		public void SetValues(Settings x)
		{
			this.LastSettingPath = x.LastSettingPath;
			this.MruHistory = x.MruHistory;
			this.TemplateHistory = x.TemplateHistory;
			this.IndexTemplateHistory = x.IndexTemplateHistory;
			this.DataHistory = x.DataHistory;
			this.SaveHistory = x.SaveHistory;
			this.FnamePostfixHistory = x.FnamePostfixHistory;
			this.IndexFnameHistory = x.IndexFnameHistory;
			this.TemplateCodePage = x.TemplateCodePage;
			this.IndexTemplateCodePage = x.IndexTemplateCodePage;
			this.DataCodePage = x.DataCodePage;
			this.UseTemplate = x.UseTemplate;
			this.UseIndex = x.UseIndex;
			this.UseFirstRowAsIndex = x.UseFirstRowAsIndex;
			this.FnameCol = x.FnameCol;
			this.WindowLocation = x.WindowLocation;
			this.TopMost = x.TopMost;
			this.ResultWindowSetting = x.ResultWindowSetting;
			this.ResultColumnWidthes = x.ResultColumnWidthes;
			this.ShowOnlyUpdatedResult = x.ShowOnlyUpdatedResult;
			this.ResultTopMost = x.ResultTopMost;
			this.UseLocalBrowser = x.UseLocalBrowser;
			this.LocalBrowserPath = x.LocalBrowserPath;
			this.Magic0 = x.Magic0;
			this.Magic1 = x.Magic1;
			this.Magic2 = x.Magic2;
			this.Magic3 = x.Magic3;
		}

		/// <summary>
		/// M0 to M3 pass straight through to Magic0 to Magic3 without any checks.
		/// </summary>
		public string M0
		{
			get
			{
				return this.Magic0;
			}
			set
			{
				this.Magic0 = value;
			}
		}

		public string M1
		{
			get
			{
				return this.Magic1;
			}
			set
			{
				this.Magic1 = value;
			}
		}

		public string M2
		{
			get
			{
				return this.Magic2;
			}
			set
			{
				this.Magic2 = value;
			}
		}

		public string M3
		{
			get
			{
				return this.Magic3;
			}
			set
			{
				this.Magic3 = value;
			}
		}

		/// <summary>
		/// The cast throws InvalidCastException if x is some other BaseSettings subtype.
		/// </summary>
		public override void SetValues(BaseSettings x)
		{
			this.SetValues((Settings)x);
		}

		public void SaveSettings(IWin32Window owner)
		{
			try
			{
				// The MRU list is capped with MaxMruHistory, and every other history with
				// MaxHistory.
				ListUtil.Truncate<string>(this.MruHistory, Default.MaxMruHistory);
				ListUtil.Truncate<string>(this.TemplateHistory, Default.MaxHistory);
				ListUtil.Truncate<string>(this.IndexTemplateHistory, Default.MaxHistory);
				ListUtil.Truncate<string>(this.DataHistory, Default.MaxHistory);
				ListUtil.Truncate<string>(this.SaveHistory, Default.MaxHistory);
				ListUtil.Truncate<string>(this.FnamePostfixHistory, Default.MaxHistory);
				ListUtil.Truncate<string>(this.IndexFnameHistory, Default.MaxHistory);
				BaseSettings.SaveSettings<Settings>(this);
			}
			catch (Exception ex)
			{
				// Errors are shown to the user instead of being rethrown, so callers cannot tell
				// whether the save succeeded.
				new FormError().ShowDialog(owner, "", ex);
			}
		}

		public bool LoadSettings(IWin32Window owner)
		{
			// Stays false when BaseSettings.LoadSettings throws.
			bool result = false;
			try
			{
				result = BaseSettings.LoadSettings<Settings>(this);
			}
			catch (Exception ex)
			{
				new FormError().ShowDialog(owner, "", ex);
			}
			// These run after the try block, so the lists are filled from the defaults even after
			// a failed load.
			ListUtil.Pad<string>(this.FnamePostfixHistory, Default.FnamePostfixHistory);
			ListUtil.Pad<string>(this.IndexFnameHistory, Default.IndexFnameHistory);
			ListUtil.AdjustSize<int>(this.ResultColumnWidthes, Default.ResultColumnWidthes);
			return result;
		}

		public string LastSettingPath;

		public bool UseIndex;

		public bool UseFirstRowAsIndex;

		public int FnameCol;

		public bool UseLocalBrowser;

		public string LocalBrowserPath;

		public History<string> MruHistory = new History<string>();

		public History<string> TemplateHistory = new History<string>();

		public History<string> IndexTemplateHistory = new History<string>();

		public History<string> DataHistory = new History<string>();

		public History<string> SaveHistory = new History<string>();

		public History<string> FnamePostfixHistory = new History<string>();

		public History<string> IndexFnameHistory = new History<string>();

		/// <summary>
		/// Initial values come from Default, and a successful load may overwrite them.
		/// </summary>
		public int TemplateCodePage = Default.TemplateCodePage;

		public int IndexTemplateCodePage = Default.IndexTemplateCodePage;

		public int DataCodePage = Default.DataCodePage;

		public bool UseTemplate = Default.UseTemplate;

		public WindowLocation WindowLocation = Default.WindowLocation;

		public bool TopMost = Default.TopMost;

		public WindowSetting ResultWindowSetting = Default.ResultWindowSetting;

		public List<int> ResultColumnWidthes = new List<int>();

		public bool ShowOnlyUpdatedResult = Default.ShowOnlyUpdatedResult;

		public bool ResultTopMost = Default.ResultTopMost;

		public string Magic0 = "";

		public string Magic1 = "";

		public string Magic2 = "";

		public string Magic3 = "";

		/// <summary>
		/// Created when the type is initialised; Get always returns this one instance.
		/// </summary>
		private static Settings singleton = new Settings();
	}
}
