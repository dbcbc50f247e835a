/*
 * Drives the licence and trial logic from outside. Product keys are checked against a public key,
 * sign-in runs without stored activation, and trial marks that PeriodManager writes into Settings
 * are read back by a second manager. Tests that touch AppInfo run inside an AppInfoScope, so the
 * data folder and names point at a fresh temp folder and are restored afterwards. Mark reaches the
 * private encoder through reflection so tests can forge properly hashed marks for chosen times.
 */
using System;
using System.IO;
using System.Reflection;
using BELLERO;
using Xunit;

namespace HTMLGenerator.Tests
{
	/// <summary>
	/// The xUnit collection keeps these tests from running in parallel with other classes in the
	/// same collection, because they change static AppInfo and Settings state.
	/// </summary>
	[Collection("Global state")]
	public class LicenceTests
	{
		/// <summary>
		/// The trial mark PeriodManager would write for time t.
		/// </summary>
		static string Mark(DateTime t, out string hash)
		{
			// The null slot receives the out hash: reflection writes out arguments back into the
			// array during Invoke, so args[0] is read only afterwards.
			var args = new object[] { null, t };
			var encode = typeof(PeriodManager).GetMethod("EncodeSetting", BindingFlags.NonPublic | BindingFlags.Static);
			string mark = (string)encode.Invoke(null, args);
			hash = (string)args[0];
			return mark;
		}

		[Theory]
		[InlineData("not a key!")]
		// Base64 of 128 zero bytes: a signature of the right length that does not verify.
		[InlineData("AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==")]
		public void WrongProductKeyIsRefused(string key)
		{
			using (var scope = new AppInfoScope())
			{
				AppInfo.PublicKey = "<RSAKeyValue><Modulus>uxifm+iB1PcTQAGrPmXHtIuKNiluKd2MTriTpeFxe9LLh4dLMK0ZuNt6OXLeVDVqQ1MrBcnlX8JKJWGMygDrLBNZbIHP3P2Jvswu8afZvSBK+wxSRbQOnjBdeBfQLDvBDkTs3gOKVsiuMG3F2QYC4eWOqABtFRyAu/zc4kHuNiE=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
				AppInfo.Hash = "D0zFnnVlzYqlkzrRkPWnGMgy/Jo=";
				// Neither an unparsable key nor a well-formed signature that fails verification
				// may register the program or leave a Regist.config in the scope's folder.
				Assert.False(RegistManager.Get.SetPassword(key, null));
				Assert.False(RegistManager.Get.Registered);
				Assert.False(File.Exists(scope.Dir.File("Regist.config")));
			}
		}

		[Fact]
		public void SignInWithoutActivationInfoLeavesTheProgramUnregistered()
		{
			var member = ActivateManager_Member.Get;
			var settingPath = typeof(ActivateManager).GetMethod("CalcSettingPath", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(string) }, null);
			Assert.False(File.Exists((string)settingPath.Invoke(member, new object[] { ActivateManager_Member.PRODUCT_NAME })));

			// A missing setting file still counts as a successful load; only the level 0 and the
			// cleared flags show that nothing was activated.
			Assert.True(member.LoadAndReactivate(null));
			Assert.Equal(0, member.Info.Level);
			Assert.False(member.IsSign);
			Assert.False(member.RegistOrSatisfyAppLevel);
		}

		/// <summary>
		/// Init on empty Settings writes first-start marks into M0 and M1, and a second manager
		/// then reads them after one change. The last-start cases store a correctly hashed M2/M3
		/// pair in the future. Thirty minutes ahead is tolerated while two hours ahead ends the
		/// trial, so the allowed clock skew lies between the two.
		/// </summary>
		[Theory]
		[InlineData("none", false)]
		[InlineData("hash", true)]
		[InlineData("not hex", true)]
		[InlineData("short", true)]
		[InlineData("last start in 2 hours", true)]
		[InlineData("last start in 30 minutes", false)]
		public void TamperedOrTurnedBackMarksEndTheTrial(string change, bool over)
		{
			using (new AppInfoScope())
			{
				var setting = new Settings();
				new PeriodManager().Init(setting);
				string hash;
				switch (change)
				{
				case "hash": setting.M1 = "AAAAAAAAAAAAAAAAAAAAAA=="; break;
				case "not hex": setting.M0 = "zz-zz-zz-zz-zz-zz-zz-zz"; break;
				case "short": setting.M0 = setting.M0.Substring(3); break;
				case "last start in 2 hours": setting.M2 = Mark(DateTime.UtcNow.AddHours(2), out hash); setting.M3 = hash; break;
				case "last start in 30 minutes": setting.M2 = Mark(DateTime.UtcNow.AddMinutes(30), out hash); setting.M3 = hash; break;
				}
				var period = new PeriodManager();
				period.Init(setting);
				Assert.Equal(over, period.IsCrack);
				Assert.Equal(over, period.IsElapsed);
			}
		}

		/// <summary>
		/// With days = 2, 2880 − 1318.5 = 1561.5 minutes remain: one day, two hours and 1.5
		/// minutes, shown truncated as 1分. With one day, 60.5 minutes left shows 1時間0分 with no day
		/// part, and 0.5 shows 0分. Past the limit, the trial is elapsed and the text is null.
		/// </summary>
		[Theory]
		[InlineData(2, 1318.5, "1日2時間1分")]
		[InlineData(1, 1379.5, "1時間0分")]
		[InlineData(1, 1439.5, "0分")]
		[InlineData(1, 1441, null)]
		public void RemainTextShowsDaysHoursAndMinutesLeft(int days, double minutesUsed, string expected)
		{
			using (new AppInfoScope())
			{
				AppInfo.TestDays = days;
				string hash;
				// Backdating the start by minutesUsed and pairing it with its own hash keeps the
				// mark valid, so only the time left varies.
				var setting = new Settings { M0 = Mark(DateTime.UtcNow.AddMinutes(-minutesUsed), out hash) };
				setting.M1 = hash;
				var period = new PeriodManager();
				period.Init(setting);
				Assert.False(period.IsCrack);
				Assert.Equal(expected == null, period.IsElapsed);
				Assert.Equal(expected, period.CalcRemainText());
			}
		}
	}
}
