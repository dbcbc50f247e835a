/*
 * Singleton that decides whether output is capped. When the activation manager reports
 * registration, a satisfied app level or a valid period, it returns false with maxRecord at -1.
 * Otherwise it shows a notice and returns true with a limit of 10 records.
 */
using System.Windows.Forms;

namespace HTMLGenerator
{
	internal class ProductManager
	{
		public static ProductManager Get
		{
			get
			{
				return ProductManager.singleton;
			}
		}

		public bool HasMaxRecord(out int maxRecord, IWin32Window owner)
		{
			maxRecord = -1;
			if (BELLERO.ActivateManager_Member.Get.RegistOrSatisfyAppLevelOrPeriod)
			{
				return false;
			}
			string text = string.Format(Properties.Resources.StringMsgUseMaxRecordForTest, 10);
			new BELLERO.FormQuery().QueryOK(owner, text);
			maxRecord = 10;
			return true;
		}

		public static ProductManager singleton = new ProductManager();
	}
}
