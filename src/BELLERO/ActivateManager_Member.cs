/*
 * Binds ActivateManager to one product. It fixes the product name, id and key blob, and it owns
 * the ActivateInfo that the inherited methods fill. When its singleton is built, it picks the
 * sandbox or the regular activation script from an optional admin file. Its public methods wrap
 * activation and reactivation so that failures show in FormError and come back as false. Its
 * properties turn Info.Level, the registration state and the trial period into checks and a level
 * badge for the UI.
 */
using System;
using System.Drawing;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;


namespace BELLERO
{
    class ActivateManager_Member : ActivateManager
    {
        public static ActivateManager_Member singleton = new ActivateManager_Member();
        public static ActivateManager_Member Get { get { return singleton; } }

        /// <summary>
        /// The constructor is private, so the static singleton is the only instance. AdminInfo is
        /// already created by its field initializer when the body runs, and a missing or unreadable
        /// admin file is ignored, leaving ActivateInfoAdmin's defaults to decide SandBox.
        /// </summary>
        private ActivateManager_Member()
        {
            // SandBoxを使うかどうかは ActivateInfoAdminを介して切り替えることとする。

            string urlPrefix = "https://activation.example/";           // 本番用

            var adminPath = CalcSettingPath(PRODUCT_NAME, "ActivateInfoAdmin.config");
            try { AdminInfo.LoadXml(adminPath); } catch { }
            // SandBox adds a leading underscore to the script name, selecting a second activation
            // script under the same prefix.
            var s = AdminInfo.SandBox ? "_" : "";

            ActivateUrl = urlPrefix + "code/" + s + "activate.php";
        }

        #region info
        public static string PRODUCT_NAME = "Member";
        public static int PRODUCT_ID = 1;
        public static string PK_BLOB_64 = "BgIAAACkAABSU0ExAAQAAAEAAQANMLlFEXqz7WmVv9wGzrwKHXJcU9YvBVMcqUtOobeAVOBAzINUgvdrXM+vWCDFwuM/Rw7vEvLGlL/iYJny+1KndK9C2s6ubPU+lOX4/H7WpwB4juVfXZ/iAXvoJUk1kkae1i8z9nDBqXsx1G9QxYMunsven+wismoLgFjbimZT7g==";

        /// <summary>
        /// Filled by Activate and LoadAndReactivate and read by the properties below; the same
        /// instance is reused, so each call overwrites it.
        /// </summary>
        public ActivateInfo Info = new ActivateInfo();
        public ActivateInfoAdmin AdminInfo = new ActivateInfoAdmin();
        #endregion

        #region Activate

        /// <summary>
        /// Errors of any kind are shown to the user in FormError over owner and turned into false,
        /// so callers only branch on the result.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public bool Activate(IWin32Window owner, string username, string password)
        {
            try
            {
                Activate(Info, PRODUCT_NAME, PRODUCT_ID, PK_BLOB_64, username, password);
                return true;
            }
            catch (Exception e)
            {
                new FormError().ShowDialog(owner, "", e);
                return false;
            }
        }
        #endregion

        #region IsValid, LoadAndReActivate

        /// <summary>
        /// Also returns true when no activation file exists, because the base method returns
        /// quietly in that case.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public bool LoadAndReactivate(IWin32Window owner)
        {
            try
            {
                LoadAndReactivate(Info, PRODUCT_NAME, PRODUCT_ID, PK_BLOB_64);
                return true;
            }
            catch (Exception e)
            {
                new FormError().ShowDialog(owner, "", e);
                return false;
            }
        }

        #endregion
        #region region


        public bool IsSign
        {
            get { return !string.IsNullOrEmpty(Info.Sign); }
        }
        public bool SatisfyAppLevel
        {
            get { return Info.Level >= AppInfo.MemberLevel; }
        }

        /// <summary>
        /// Either a registration through RegistManager or a membership level at or above
        /// AppInfo.MemberLevel is enough.
        /// </summary>
        public bool RegistOrSatisfyAppLevel
        {
            get
            {
                if (RegistManager.Get.Registered) { return true; }
                if (SatisfyAppLevel) { return true; }
                return false;
            }
        }

        /// <summary>
        /// Adds the trial period as a last resort: with neither registration nor a sufficient
        /// level, the result stays true until PeriodManager reports the period elapsed.
        /// </summary>
        public bool RegistOrSatisfyAppLevelOrPeriod
        {
            get
            {
                if (RegistManager.Get.Registered) { return true; }
                if (SatisfyAppLevel) { return true; }
                return !PeriodManager.Get.IsElapsed;
            }
        }


        public Image MemberMark
        {
            get
            {
                int valued = Info.Level;
                int thresh = AppInfo.MemberLevel;
                // Level 0 and levels reaching the threshold are drawn at full opacity, others at
                // half; with MemberLevel 3, level 2 gives 0.5 and levels 0 and 3 give 1.
                float ratio = valued == 0 || valued >= thresh ? 1 : 0.5F;
                return ImageUtil.Alpha(GetMemberMark(valued), ratio);
            }
        }

        /// <summary>
        /// Only levels 0 to 4 have their own mark; anything else, negative levels included, falls
        /// back to the level-0 mark.
        /// </summary>
        public static Image GetMemberMark(int level)
        {
            switch (level)
            {
                case 0: return Properties.Resources.MarkMember0;
                case 1: return Properties.Resources.MarkMember1;
                case 2: return Properties.Resources.MarkMember2;
                case 3: return Properties.Resources.MarkMember3;
                case 4: return Properties.Resources.MarkMember4;
                default: return Properties.Resources.MarkMember0;
            }
        }

        #endregion
    }
}
