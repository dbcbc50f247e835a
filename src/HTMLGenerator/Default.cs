/*
 * Holds the fallback values for window placement, result display, file code pages and generation
 * options, file name histories, result column widths and history limits. FileSetting takes its
 * initial code pages and template option from here, and its Restore limits each history with
 * MaxHistory. The history and width properties build a new collection on each read, so a caller
 * can change what it gets without changing later defaults.
 */
using System.Collections.Generic;
using BELLERO;

namespace HTMLGenerator
{
    class Default
    {
        public const string LastSettingPath = null;
        //
        // Default values for TaskForm
        //
        public static readonly WindowLocation WindowLocation = new WindowLocation(WindowLocationType.Custom);
        public static bool TopMost = false;
        //
        // TaskModel
        //
        public static readonly WindowSetting ResultWindowSetting = new WindowSetting();
        public static bool ShowOnlyUpdatedResult = true;
        public static bool ResultTopMost = false;
        //
        // FileSetting
        //
        public const int TemplateCodePage = 932;
        public const int IndexTemplateCodePage = 932;
        public const int DataCodePage = 932;
        public const bool UseTemplate = true;
        public const bool UseIndex = false;
        public const bool UseFirstRowAsIndex = false;
        //
        // Settings
        //
        public static History<string> FnamePostfixHistory
        {
            get
            {
                // The empty entry comes first, so leaving out the file name postfix is the first
                // choice.
                return new History<string>() { "", ".html", ".htm", ".php" };
            }
        }
        public static History<string> IndexFnameHistory
        {
            get
            {
                return new History<string>() { "index.html" };
            }
        }
        public const int FnameCol = 0;
        //
        // ResultForm;
        //
        public static List<int> ResultColumnWidthes
        {
            get
            {
                // One width for each result list column, in column order.
                return new List<int>() { 32, 220 };
            }
        }

        // Settings
        public const bool UseLocalBrowser = false;
        public const string LocalBrowserPath = null;
        public const int TestDays = 10;
        public const int MaxRecordForTest = 10;
        /// <summary>
        /// FileSetting.Restore passes this as the limit for every history it pushes into.
        /// </summary>
        public const int MaxHistory = 10;
        public const int MaxMruHistory = 10;
    }
}
