/*
 * Holds process-wide application settings as static members: paths, display texts, icons, keys and
 * the membership level the app requires. SetDefault fills several of them from the entry assembly
 * and Application, and the rest stay null until the host assigns them. BaseSettings builds its
 * default file path from DataPath and ConfigName, so those must be set before settings are saved
 * or loaded. ActivateManager_Member compares Info.Level against MemberLevel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BELLERO
{
    public static class AppInfo
    {
        /// <summary>
        /// Maps levels 1 to 9 to resource strings; 0, negative and larger values produce text such
        /// as 'UnknownMember(0)'.
        /// </summary>
        public static string MemberLevelToString(int level)
        {
            switch (level)
            {
                case 1: return Properties.Resources.StringMember1;
                case 2: return Properties.Resources.StringMember2;
                case 3: return Properties.Resources.StringMember3;
                case 4: return Properties.Resources.StringMember4;
                case 5: return Properties.Resources.StringMember5;
                case 6: return Properties.Resources.StringMember6;
                case 7: return Properties.Resources.StringMember7;
                case 8: return Properties.Resources.StringMember8;
                case 9: return Properties.Resources.StringMember9;
                default: return "UnknownMember(" + level.ToString() + ")";
            }
        }

        /// <summary>
        /// Follows MemberLevel, so it changes whenever MemberLevel is reassigned.
        /// </summary>
        public static string MemberLevelName
        {
            get { return MemberLevelToString(MemberLevel); }
        }



        public static string DataPath
        {
            get { return dataPath; }
            set { dataPath = value; }
        }

        public static string ConfigName
        {
            get { return configName; }
            set { configName = value; }
        }

        public static Icon FormIcon = null;

        public static Image Image32 = null;

        public static Image Image48 = null;

        /// <summary>
        /// Falls back to Image32 while no specific image is set; assigning null restores the
        /// fallback.
        /// </summary>
        public static Image RegisteredImage
        {
            get
            {
                if (registeredImage != null) { return registeredImage; }
                return Image32;
            }
            set { registeredImage = value; }
        }

        public static string UniqueText
        {
            get { return uniqueText; }
            set { uniqueText = value; }
        }

        public static int TestDays = 10;


        /// <summary>
        /// ActivateManager_Member.SatisfyAppLevel compares Info.Level with this value, and its
        /// MemberMark dims levels below it.
        /// </summary>
        public static int MemberLevel = 1;


        public static string PublicKey
        {
            get { return publicKey; }
            set { publicKey = value; }
        }

        public static string Hash
        {
            get { return hash; }
            set { hash = value; }
        }

        public static string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        public static string HomepageUrl
        {
            get { return homepageUrl; }
            set { homepageUrl = value; }
        }

        public static string RegistUrl
        {
            get { return registUrl; }
            set { registUrl = value; }
        }

        public static string DisplayVersion
        {
            get { return displayVersion; }
            set { displayVersion = value; }
        }

        /// <summary>
        /// Uses the icon associated with the executable file, so forms show the same icon as the
        /// program.
        /// </summary>
        public static void SetFormIconFromAssemblyPath()
        {
            FormIcon = ShellApi.ExtractAssociatedIcon(System.Reflection.Assembly.GetEntryAssembly().Location);
        }

        public static string ProgramPath
        {
            get { return System.Reflection.Assembly.GetEntryAssembly().Location; }
        }

        public static string ProgramFolderPath
        {
            get { return PathUtil.FolderPath(System.Reflection.Assembly.GetEntryAssembly().Location); }
        }

        /// <summary>
        /// Strips a trailing separator and takes the folder part once, dropping the version segment
        /// of Application.UserAppDataPath and leaving &lt;company&gt;/&lt;product&gt;.
        /// </summary>
        public static string UserAppDataPath()
        {
            string path = Application.UserAppDataPath;
            PathUtil.CutLastSlash(ref path);
            return PathUtil.FolderPath(path);
        }

        public static void DataPathFromUserAppDataPath()
        {
            dataPath = UserAppDataPath();
        }

        public static void ConfigNameFromProductName()
        {
            configName = Application.ProductName + ".config";
        }

        public static void DisplayNameFromProductName()
        {
            displayName = Application.ProductName;
        }

        /// <summary>
        /// All four version parts are joined with a dot and a space; parts 1, 2, 3 and 4 give the
        /// text '1. 2. 3. 4'.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static void DisplayVersionFromAssembly()
        {
            var version = ReflectionUtil.AssemblyVersion();
            displayVersion = string.Format("{0}. {1}. {2}. {3}", version.Major, version.Minor, version.Build, version.Revision);
        }

        /// <summary>
        /// The unique text comes from the assembly GUID, and the data path, config name and display
        /// name come from Application, so a host wanting other values must set them after this
        /// call.
        /// </summary>
        public static void SetDefault()
        {
            uniqueText = ReflectionUtil.AssemblyGuid();

            SetFormIconFromAssemblyPath();
            DataPathFromUserAppDataPath();
            ConfigNameFromProductName();
            DisplayNameFromProductName();
            DisplayVersionFromAssembly();
        }

        /// <summary>
        /// The backing fields are public as well, so the properties above and direct field access
        /// share the same values.
        /// </summary>
        public static string dataPath = null;
        public static string configName = null;

        public static string uniqueText = null;
        public static string publicKey = null;
        public static string hash = null;

        public static string displayName = null;
        public static string displayVersion = null;

        public static string homepageUrl = null;
        public static string registUrl = null;
        public static string TitleText = null;
        public static Image registeredImage = null;
        public static string MemberInfoText = null;
        public static string PeriodText = null;
        public static string ExpiredText = null;
        public static string RemainText = null;
    }
}
