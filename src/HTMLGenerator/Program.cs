/*
 * Entry point. It configures the shared application info, opens the log, loads registration and
 * settings, initialises the period manager from the settings and tries reactivation when
 * unregistered, then runs the main form. Any exception from these steps or from the form loop is
 * shown in an error dialog, and the log is closed in finally on every path.
 */
using System;
using System.Windows.Forms;

namespace HTMLGenerator
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			try
			{
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				// SetDefault runs first so that the assignments below replace its defaults.
				BELLERO.AppInfo.SetDefault();
				BELLERO.AppInfo.UniqueText = "F3966DFC_9552_4ef2_8D01_ECD148C0F1F6";
				BELLERO.AppInfo.PublicKey = "<RSAKeyValue><Modulus>uxifm+iB1PcTQAGrPmXHtIuKNiluKd2MTriTpeFxe9LLh4dLMK0ZuNt6OXLeVDVqQ1MrBcnlX8JKJWGMygDrLBNZbIHP3P2Jvswu8afZvSBK+wxSRbQOnjBdeBfQLDvBDkTs3gOKVsiuMG3F2QYC4eWOqABtFRyAu/zc4kHuNiE=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
				BELLERO.AppInfo.Hash = "D0zFnnVlzYqlkzrRkPWnGMgy/Jo=";
				BELLERO.AppInfo.Image32 = Properties.Resources.icon_32;
				BELLERO.AppInfo.Image48 = Properties.Resources.icon_48;
				BELLERO.AppInfo.DisplayName = Properties.Resources.StringDisplayName;
				BELLERO.AppInfo.HomepageUrl = Properties.Resources.StringUrlHomepage;
				BELLERO.AppInfo.RegistUrl = Properties.Resources.StringUrlRegist;
				BELLERO.AppInfo.MemberLevel = 3;
				BELLERO.AppInfo.ExpiredText = string.Format(Properties.Resources.StringRegistExpired, 10);
				// Passing "{0}" as the first argument puts the placeholder back into the text for
				// a later Format call, while 10 fills the second slot.
				BELLERO.AppInfo.RemainText = string.Format(Properties.Resources.StringRegistRemain, "{0}", 10);
				BELLERO.Log.OpenInApplicationData("log.txt");
				BELLERO.RegistManager.Get.LoadSettings(null);
				Settings.Get.LoadSettings(null);
				// Settings implements IPeriodSetting, so the period manager is given it only after
				// LoadSettings has filled its values.
				BELLERO.PeriodManager.Get.Init(Settings.Get);
				if (!BELLERO.RegistManager.Get.Registered)
				{
					BELLERO.ActivateManager_Member.Get.LoadAndReactivate(null);
				}
				Application.Run(new FormMain());
			}
			catch (Exception ex)
			{
				new BELLERO.FormError().ShowDialog(null, "", ex);
			}
			finally
			{
				BELLERO.Log.Close();
			}
		}
	}
}
