namespace BELLERO.Properties {
    /// <summary>
    ///   クラスの厳密に型指定されたリソース検索など。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("HTMLGenerator.BELLERO.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap MarkFreeTrial {
            get {
                object obj = ResourceManager.GetObject("MarkFreeTrial", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap MarkMember0 {
            get {
                object obj = ResourceManager.GetObject("MarkMember0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap MarkMember1 {
            get {
                object obj = ResourceManager.GetObject("MarkMember1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap MarkMember2 {
            get {
                object obj = ResourceManager.GetObject("MarkMember2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap MarkMember3 {
            get {
                object obj = ResourceManager.GetObject("MarkMember3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap MarkMember4 {
            get {
                object obj = ResourceManager.GetObject("MarkMember4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap MarkRegistered {
            get {
                object obj = ResourceManager.GetObject("MarkRegistered", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string StringCaptionCreateFolder {
            get {
                return ResourceManager.GetString("StringCaptionCreateFolder", resourceCulture);
            }
        }
        
        public static string StringClose {
            get {
                return ResourceManager.GetString("StringClose", resourceCulture);
            }
        }
        
        public static string StringDefaultLanguage {
            get {
                return ResourceManager.GetString("StringDefaultLanguage", resourceCulture);
            }
        }
        
        public static string StringErrActivate {
            get {
                return ResourceManager.GetString("StringErrActivate", resourceCulture);
            }
        }
        
        public static string StringErrAppAssoc {
            get {
                return ResourceManager.GetString("StringErrAppAssoc", resourceCulture);
            }
        }
        
        public static string StringErrAppAssocCapFileAssoc {
            get {
                return ResourceManager.GetString("StringErrAppAssocCapFileAssoc", resourceCulture);
            }
        }
        
        public static string StringErrAppAssocCapPath {
            get {
                return ResourceManager.GetString("StringErrAppAssocCapPath", resourceCulture);
            }
        }
        
        public static string StringErrAppAssocWin10 {
            get {
                return ResourceManager.GetString("StringErrAppAssocWin10", resourceCulture);
            }
        }
        
        public static string StringErrAppAssocWin8 {
            get {
                return ResourceManager.GetString("StringErrAppAssocWin8", resourceCulture);
            }
        }
        
        public static string StringErrAppDissoc7 {
            get {
                return ResourceManager.GetString("StringErrAppDissoc7", resourceCulture);
            }
        }
        
        public static string StringErrAppDissocVista {
            get {
                return ResourceManager.GetString("StringErrAppDissocVista", resourceCulture);
            }
        }
        
        public static string StringErrBothRowColSelection {
            get {
                return ResourceManager.GetString("StringErrBothRowColSelection", resourceCulture);
            }
        }
        
        public static string StringErrCancelValue {
            get {
                return ResourceManager.GetString("StringErrCancelValue", resourceCulture);
            }
        }
        
        public static string StringErrCantOpenDirectory {
            get {
                return ResourceManager.GetString("StringErrCantOpenDirectory", resourceCulture);
            }
        }
        
        public static string StringErrCastInt {
            get {
                return ResourceManager.GetString("StringErrCastInt", resourceCulture);
            }
        }
        
        public static string StringErrCreateAppAssocRegistration {
            get {
                return ResourceManager.GetString("StringErrCreateAppAssocRegistration", resourceCulture);
            }
        }
        
        public static string StringErrCreateAppAssocRegistrationUI {
            get {
                return ResourceManager.GetString("StringErrCreateAppAssocRegistrationUI", resourceCulture);
            }
        }
        
        public static string StringErrCreateInternetShortcutObj {
            get {
                return ResourceManager.GetString("StringErrCreateInternetShortcutObj", resourceCulture);
            }
        }
        
        public static string StringErrCreateLinks {
            get {
                return ResourceManager.GetString("StringErrCreateLinks", resourceCulture);
            }
        }
        
        public static string StringErrCreateShellLinkObj {
            get {
                return ResourceManager.GetString("StringErrCreateShellLinkObj", resourceCulture);
            }
        }
        
        public static string StringErrCutNone {
            get {
                return ResourceManager.GetString("StringErrCutNone", resourceCulture);
            }
        }
        
        public static string StringErrDeleteNone {
            get {
                return ResourceManager.GetString("StringErrDeleteNone", resourceCulture);
            }
        }
        
        public static string StringErrDeselectedAll {
            get {
                return ResourceManager.GetString("StringErrDeselectedAll", resourceCulture);
            }
        }
        
        public static string StringErrDifferentHeight {
            get {
                return ResourceManager.GetString("StringErrDifferentHeight", resourceCulture);
            }
        }
        
        public static string StringErrEditMultiple {
            get {
                return ResourceManager.GetString("StringErrEditMultiple", resourceCulture);
            }
        }
        
        public static string StringErrEditNoSelection {
            get {
                return ResourceManager.GetString("StringErrEditNoSelection", resourceCulture);
            }
        }
        
        public static string StringErrEmptyName {
            get {
                return ResourceManager.GetString("StringErrEmptyName", resourceCulture);
            }
        }
        
        public static string StringErrEmptyPassword {
            get {
                return ResourceManager.GetString("StringErrEmptyPassword", resourceCulture);
            }
        }
        
        public static string StringErrEmptyPath {
            get {
                return ResourceManager.GetString("StringErrEmptyPath", resourceCulture);
            }
        }
        
        public static string StringErrEmptyUrl {
            get {
                return ResourceManager.GetString("StringErrEmptyUrl", resourceCulture);
            }
        }
        
        public static string StringErrEmptyUsername {
            get {
                return ResourceManager.GetString("StringErrEmptyUsername", resourceCulture);
            }
        }
        
        public static string StringErrFailedToAssocs {
            get {
                return ResourceManager.GetString("StringErrFailedToAssocs", resourceCulture);
            }
        }
        
        public static string StringErrFailedToDissocs {
            get {
                return ResourceManager.GetString("StringErrFailedToDissocs", resourceCulture);
            }
        }
        
        public static string StringErrFileNotFound {
            get {
                return ResourceManager.GetString("StringErrFileNotFound", resourceCulture);
            }
        }
        
        public static string StringErrFileNotFoundOpenParent {
            get {
                return ResourceManager.GetString("StringErrFileNotFoundOpenParent", resourceCulture);
            }
        }
        
        public static string StringErrFindDisplayName {
            get {
                return ResourceManager.GetString("StringErrFindDisplayName", resourceCulture);
            }
        }
        
        public static string StringErrGetDisplayNameOf {
            get {
                return ResourceManager.GetString("StringErrGetDisplayNameOf", resourceCulture);
            }
        }
        
        public static string StringErrGetIDataObject {
            get {
                return ResourceManager.GetString("StringErrGetIDataObject", resourceCulture);
            }
        }
        
        public static string StringErrGetProcAddress {
            get {
                return ResourceManager.GetString("StringErrGetProcAddress", resourceCulture);
            }
        }
        
        public static string StringErrIndexOutOfRange {
            get {
                return ResourceManager.GetString("StringErrIndexOutOfRange", resourceCulture);
            }
        }
        
        public static string StringErrInsertCutNone {
            get {
                return ResourceManager.GetString("StringErrInsertCutNone", resourceCulture);
            }
        }
        
        public static string StringErrInsertMultiPos {
            get {
                return ResourceManager.GetString("StringErrInsertMultiPos", resourceCulture);
            }
        }
        
        public static string StringErrInternetLinkGetUrl {
            get {
                return ResourceManager.GetString("StringErrInternetLinkGetUrl", resourceCulture);
            }
        }
        
        public static string StringErrInvalidChar {
            get {
                return ResourceManager.GetString("StringErrInvalidChar", resourceCulture);
            }
        }
        
        public static string StringErrInvalidCharFname {
            get {
                return ResourceManager.GetString("StringErrInvalidCharFname", resourceCulture);
            }
        }
        
        public static string StringErrLcsSolveNotCalled {
            get {
                return ResourceManager.GetString("StringErrLcsSolveNotCalled", resourceCulture);
            }
        }
        
        public static string StringErrLcsTooLongString {
            get {
                return ResourceManager.GetString("StringErrLcsTooLongString", resourceCulture);
            }
        }
        
        public static string StringErrLinkArchiverEntryNotFound {
            get {
                return ResourceManager.GetString("StringErrLinkArchiverEntryNotFound", resourceCulture);
            }
        }
        
        public static string StringErrLinkArchiverNotFound {
            get {
                return ResourceManager.GetString("StringErrLinkArchiverNotFound", resourceCulture);
            }
        }
        
        public static string StringErrLinkEmptyTarget {
            get {
                return ResourceManager.GetString("StringErrLinkEmptyTarget", resourceCulture);
            }
        }
        
        public static string StringErrLinkNotFound {
            get {
                return ResourceManager.GetString("StringErrLinkNotFound", resourceCulture);
            }
        }
        
        public static string StringErrMemoryStreamFromFileTooHuge {
            get {
                return ResourceManager.GetString("StringErrMemoryStreamFromFileTooHuge", resourceCulture);
            }
        }
        
        public static string StringErrNotRootPath {
            get {
                return ResourceManager.GetString("StringErrNotRootPath", resourceCulture);
            }
        }
        
        public static string StringErrNoUrl {
            get {
                return ResourceManager.GetString("StringErrNoUrl", resourceCulture);
            }
        }
        
        public static string StringErrOpenLink {
            get {
                return ResourceManager.GetString("StringErrOpenLink", resourceCulture);
            }
        }
        
        public static string StringErrOpenPath {
            get {
                return ResourceManager.GetString("StringErrOpenPath", resourceCulture);
            }
        }
        
        public static string StringErrorInstallState {
            get {
                return ResourceManager.GetString("StringErrorInstallState", resourceCulture);
            }
        }
        
        public static string StringErrParseDisplayName {
            get {
                return ResourceManager.GetString("StringErrParseDisplayName", resourceCulture);
            }
        }
        
        public static string StringErrPathEmpty {
            get {
                return ResourceManager.GetString("StringErrPathEmpty", resourceCulture);
            }
        }
        
        public static string StringErrPathInvalid {
            get {
                return ResourceManager.GetString("StringErrPathInvalid", resourceCulture);
            }
        }
        
        public static string StringErrPrepareFolder {
            get {
                return ResourceManager.GetString("StringErrPrepareFolder", resourceCulture);
            }
        }
        
        public static string StringErrPropertyNotFound {
            get {
                return ResourceManager.GetString("StringErrPropertyNotFound", resourceCulture);
            }
        }
        
        public static string StringErrReactivateSign {
            get {
                return ResourceManager.GetString("StringErrReactivateSign", resourceCulture);
            }
        }
        
        public static string StringErrReadBytesNoRemain {
            get {
                return ResourceManager.GetString("StringErrReadBytesNoRemain", resourceCulture);
            }
        }
        
        public static string StringErrReadBytesTooMatch {
            get {
                return ResourceManager.GetString("StringErrReadBytesTooMatch", resourceCulture);
            }
        }
        
        public static string StringErrReadStream {
            get {
                return ResourceManager.GetString("StringErrReadStream", resourceCulture);
            }
        }
        
        public static string StringErrSelectedAll {
            get {
                return ResourceManager.GetString("StringErrSelectedAll", resourceCulture);
            }
        }
        
        public static string StringErrSHCopy {
            get {
                return ResourceManager.GetString("StringErrSHCopy", resourceCulture);
            }
        }
        
        public static string StringErrSHDelete {
            get {
                return ResourceManager.GetString("StringErrSHDelete", resourceCulture);
            }
        }
        
        public static string StringErrShellExecute {
            get {
                return ResourceManager.GetString("StringErrShellExecute", resourceCulture);
            }
        }
        
        public static string StringErrShellLinkLoad {
            get {
                return ResourceManager.GetString("StringErrShellLinkLoad", resourceCulture);
            }
        }
        
        public static string StringErrShellLinkSave {
            get {
                return ResourceManager.GetString("StringErrShellLinkSave", resourceCulture);
            }
        }
        
        public static string StringErrShellLinkToPersistFile {
            get {
                return ResourceManager.GetString("StringErrShellLinkToPersistFile", resourceCulture);
            }
        }
        
        public static string StringErrSHLink {
            get {
                return ResourceManager.GetString("StringErrSHLink", resourceCulture);
            }
        }
        
        public static string StringErrSHMove {
            get {
                return ResourceManager.GetString("StringErrSHMove", resourceCulture);
            }
        }
        
        public static string StringErrSHRename {
            get {
                return ResourceManager.GetString("StringErrSHRename", resourceCulture);
            }
        }
        
        public static string StringErrTerminated {
            get {
                return ResourceManager.GetString("StringErrTerminated", resourceCulture);
            }
        }
        
        public static string StringErrTimeout {
            get {
                return ResourceManager.GetString("StringErrTimeout", resourceCulture);
            }
        }
        
        public static string StringErrTooLargeStream {
            get {
                return ResourceManager.GetString("StringErrTooLargeStream", resourceCulture);
            }
        }
        
        public static string StringErrUnknownActivate {
            get {
                return ResourceManager.GetString("StringErrUnknownActivate", resourceCulture);
            }
        }
        
        public static string StringErrVerifySign {
            get {
                return ResourceManager.GetString("StringErrVerifySign", resourceCulture);
            }
        }
        
        public static string StringErrWrongPassword {
            get {
                return ResourceManager.GetString("StringErrWrongPassword", resourceCulture);
            }
        }
        
        public static string StringErrWrongProductKey {
            get {
                return ResourceManager.GetString("StringErrWrongProductKey", resourceCulture);
            }
        }
        
        public static string StringFileTypeAll {
            get {
                return ResourceManager.GetString("StringFileTypeAll", resourceCulture);
            }
        }
        
        public static string StringFileTypeAllType {
            get {
                return ResourceManager.GetString("StringFileTypeAllType", resourceCulture);
            }
        }
        
        public static string StringMember1 {
            get {
                return ResourceManager.GetString("StringMember1", resourceCulture);
            }
        }
        
        public static string StringMember2 {
            get {
                return ResourceManager.GetString("StringMember2", resourceCulture);
            }
        }
        
        public static string StringMember3 {
            get {
                return ResourceManager.GetString("StringMember3", resourceCulture);
            }
        }
        
        public static string StringMember4 {
            get {
                return ResourceManager.GetString("StringMember4", resourceCulture);
            }
        }
        
        public static string StringMember5 {
            get {
                return ResourceManager.GetString("StringMember5", resourceCulture);
            }
        }
        
        public static string StringMember6 {
            get {
                return ResourceManager.GetString("StringMember6", resourceCulture);
            }
        }
        
        public static string StringMember7 {
            get {
                return ResourceManager.GetString("StringMember7", resourceCulture);
            }
        }
        
        public static string StringMember8 {
            get {
                return ResourceManager.GetString("StringMember8", resourceCulture);
            }
        }
        
        public static string StringMember9 {
            get {
                return ResourceManager.GetString("StringMember9", resourceCulture);
            }
        }
        
        public static string StringMemberRegistered {
            get {
                return ResourceManager.GetString("StringMemberRegistered", resourceCulture);
            }
        }
        
        public static string StringMemberRegisteredLow {
            get {
                return ResourceManager.GetString("StringMemberRegisteredLow", resourceCulture);
            }
        }
        
        public static string StringMemberRegisteredLowButProduct {
            get {
                return ResourceManager.GetString("StringMemberRegisteredLowButProduct", resourceCulture);
            }
        }
        
        public static string StringMenuAddBookmark {
            get {
                return ResourceManager.GetString("StringMenuAddBookmark", resourceCulture);
            }
        }
        
        public static string StringModuleHandleIsNull {
            get {
                return ResourceManager.GetString("StringModuleHandleIsNull", resourceCulture);
            }
        }
        
        public static string StringMultimediaTimerDisposed {
            get {
                return ResourceManager.GetString("StringMultimediaTimerDisposed", resourceCulture);
            }
        }
        
        public static string StringMultimediaTimerIntervalOutOfRange {
            get {
                return ResourceManager.GetString("StringMultimediaTimerIntervalOutOfRange", resourceCulture);
            }
        }
        
        public static string StringMultimediaTimerSetFailed {
            get {
                return ResourceManager.GetString("StringMultimediaTimerSetFailed", resourceCulture);
            }
        }
        
        public static string StringNewBookmark {
            get {
                return ResourceManager.GetString("StringNewBookmark", resourceCulture);
            }
        }
        
        public static string StringNoNextFolder {
            get {
                return ResourceManager.GetString("StringNoNextFolder", resourceCulture);
            }
        }
        
        public static string StringNoPrevFolder {
            get {
                return ResourceManager.GetString("StringNoPrevFolder", resourceCulture);
            }
        }
        
        public static string StringNumberTooLarge {
            get {
                return ResourceManager.GetString("StringNumberTooLarge", resourceCulture);
            }
        }
        
        public static string StringNumberTooSmall {
            get {
                return ResourceManager.GetString("StringNumberTooSmall", resourceCulture);
            }
        }
        
        public static string StringQueryDeleteAll {
            get {
                return ResourceManager.GetString("StringQueryDeleteAll", resourceCulture);
            }
        }
        
        public static string StringQueryDeleteSelected {
            get {
                return ResourceManager.GetString("StringQueryDeleteSelected", resourceCulture);
            }
        }
        
        public static string StringQueryYesNoOverwrite {
            get {
                return ResourceManager.GetString("StringQueryYesNoOverwrite", resourceCulture);
            }
        }
        
        public static string StringRegistered {
            get {
                return ResourceManager.GetString("StringRegistered", resourceCulture);
            }
        }
        
        public static string StringRegistExpired {
            get {
                return ResourceManager.GetString("StringRegistExpired", resourceCulture);
            }
        }
        
        public static string StringRegistMemberInfoNone {
            get {
                return ResourceManager.GetString("StringRegistMemberInfoNone", resourceCulture);
            }
        }
        
        public static string StringRemainDays {
            get {
                return ResourceManager.GetString("StringRemainDays", resourceCulture);
            }
        }
        
        public static string StringRemainHours {
            get {
                return ResourceManager.GetString("StringRemainHours", resourceCulture);
            }
        }
        
        public static string StringRemainMinutes {
            get {
                return ResourceManager.GetString("StringRemainMinutes", resourceCulture);
            }
        }
        
        public static string StringRemainSeconds {
            get {
                return ResourceManager.GetString("StringRemainSeconds", resourceCulture);
            }
        }
        
        public static string StrngErrXmlTagNotFound {
            get {
                return ResourceManager.GetString("StrngErrXmlTagNotFound", resourceCulture);
            }
        }
    }
}
