namespace HTMLGenerator.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("HTMLGenerator.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての資源検索に対し現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap icon_32 {
            get {
                object obj = ResourceManager.GetObject("icon_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_48 {
            get {
                object obj = ResourceManager.GetObject("icon_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OpenFile {
            get {
                object obj = ResourceManager.GetObject("OpenFile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OpenFolder {
            get {
                object obj = ResourceManager.GetObject("OpenFolder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   &quot;ファイル名&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringColFname {
            get {
                return ResourceManager.GetString("StringColFname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;レコード番号&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringColRecordNo {
            get {
                return ResourceManager.GetString("StringColRecordNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;CSV テンプレート&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringDisplayName {
            get {
                return ResourceManager.GetString("StringDisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;作業フォルダからのコピーに失敗しました。&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringErrCopyFromTemp {
            get {
                return ResourceManager.GetString("StringErrCopyFromTemp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;コードページが の項目が空です。\n読み込みを中止しました。&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringErrEmptyCodePage {
            get {
                return ResourceManager.GetString("StringErrEmptyCodePage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;パス の項目が空です。\n読み込みを中止しました。&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringErrEmptyPath {
            get {
                return ResourceManager.GetString("StringErrEmptyPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;ファイル：\n %s\n が存在しません。\n親フォルダを開こうとしました。&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringErrFileNotFoundOpenParent {
            get {
                return ResourceManager.GetString("StringErrFileNotFoundOpenParent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;フォルダ：\n %s\n が存在しません。\n親フォルダを開こうとしました。&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringErrFolderNotFoundOpenParent {
            get {
                return ResourceManager.GetString("StringErrFolderNotFoundOpenParent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;ヘッダーに改行を入れる事は出来ません&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringErrHeaderMultipleLines {
            get {
                return ResourceManager.GetString("StringErrHeaderMultipleLines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;データ名が指定されていません&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringErrHeaderNoName {
            get {
                return ResourceManager.GetString("StringErrHeaderNoName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;ヘッダーに : がありません。\nテンプレートを無視します:\n%s&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringErrIfColonNotFound {
            get {
                return ResourceManager.GetString("StringErrIfColonNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;行終端文字の扱いに対する矛盾を検出しました：\n%s&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringErrInconsistentNewLine {
            get {
                return ResourceManager.GetString("StringErrInconsistentNewLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;インデックステンプレートにレコードが一つもありません&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringErrIndexTemplateNoRecord {
            get {
                return ResourceManager.GetString("StringErrIndexTemplateNoRecord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;インデックスデータのレコードの項目数が 名前リストの項目数より少ないです\n%sfile&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringErrIndexTooFewField {
            get {
                return ResourceManager.GetString("StringErrIndexTooFewField", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;インデックスデータのレコードの項目数が 名前リストの項目数より多いです\n%sfile&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringErrIndexTooMatchField {
            get {
                return ResourceManager.GetString("StringErrIndexTooMatchField", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;インデックスファイルのレコードが 指定された範囲を越えています&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringErrIndexTooMatchRecord {
            get {
                return ResourceManager.GetString("StringErrIndexTooMatchRecord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;ルートパスが指定されていません&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringErrNeedRootPath {
            get {
                return ResourceManager.GetString("StringErrNeedRootPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;出力対象がありません。&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringErrNoRecord {
            get {
                return ResourceManager.GetString("StringErrNoRecord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;保存先のパスを指定してください。&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringErrNoSavePath {
            get {
                return ResourceManager.GetString("StringErrNoSavePath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;テンプレートが指定されていません&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringErrNoTemplate {
            get {
                return ResourceManager.GetString("StringErrNoTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;複数のページが選択されています。\n一つだけを選択して下さい。&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringErrOpenResultMultiple {
            get {
                return ResourceManager.GetString("StringErrOpenResultMultiple", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;ページが選択されていません。&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringErrOpenResultNoSelection {
            get {
                return ResourceManager.GetString("StringErrOpenResultNoSelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;インデックステンプレートの読み込みに失敗しました。&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringErrReadIndexTemplate {
            get {
                return ResourceManager.GetString("StringErrReadIndexTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;テンプレートの読み込みに失敗しました。&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringErrReadTemplate {
            get {
                return ResourceManager.GetString("StringErrReadTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;ファイル名[ ]がインデックスのファイル名と同じです。&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringErrSameAsIndexFname {
            get {
                return ResourceManager.GetString("StringErrSameAsIndexFname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;同じファイル名[ ]が既にあります。&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringErrSameFname {
            get {
                return ResourceManager.GetString("StringErrSameFname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;テンプレート\n%s\nが見つからないので空にして動作するか、それとも作成を中止しましょうか？&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringErrTemplateNotFound {
            get {
                return ResourceManager.GetString("StringErrTemplateNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;レコードの欄数が多い側のレコードに満たないレコードがあります&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringErrTooFewCols {
            get {
                return ResourceManager.GetString("StringErrTooFewCols", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;名前リストの項目数が実データの項目数より少ないです&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringErrTooFewNames {
            get {
                return ResourceManager.GetString("StringErrTooFewNames", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;レコードに出現する欄数が名前の数を越えます&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringErrTooManyCols {
            get {
                return ResourceManager.GetString("StringErrTooManyCols", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;終了しました。&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringMsgFinished {
            get {
                return ResourceManager.GetString("StringMsgFinished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;作業が中断しました。&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringMsgTerminated {
            get {
                return ResourceManager.GetString("StringMsgTerminated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;本製品 %d レコードまで使用出来ます\n%d レコードを超えるデータは無視されます&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringMsgUseMaxRecordForTest {
            get {
                return ResourceManager.GetString("StringMsgUseMaxRecordForTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;作業中です。\n終了してしまいますか？&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringQueryTerminateExit {
            get {
                return ResourceManager.GetString("StringQueryTerminateExit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;評価期間 %d 日の期限が切れました。\nこのソフトは使用出来ません。&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringRegistExpired {
            get {
                return ResourceManager.GetString("StringRegistExpired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;評価期間は、あと %d 日です。&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringRegistRemain {
            get {
                return ResourceManager.GetString("StringRegistRemain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;保存先のフォルダを選択して下さい。&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringSelectSavePath {
            get {
                return ResourceManager.GetString("StringSelectSavePath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;中断&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringTerminateButton {
            get {
                return ResourceManager.GetString("StringTerminateButton", resourceCulture);
            }
        }
        
        internal static string StringUrlBuy {
            get {
                return ResourceManager.GetString("StringUrlBuy", resourceCulture);
            }
        }
        
        internal static string StringUrlData {
            get {
                return ResourceManager.GetString("StringUrlData", resourceCulture);
            }
        }
        
        internal static string StringUrlHomepage {
            get {
                return ResourceManager.GetString("StringUrlHomepage", resourceCulture);
            }
        }
        
        internal static string StringUrlIndexTemplate {
            get {
                return ResourceManager.GetString("StringUrlIndexTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot;https://www.paypal.com/jp/webapps/mpp/account-selection&quot; に類似しているローカリズムされた文字列を検索します。
        /// </summary>
        internal static string StringUrlRegist {
            get {
                return ResourceManager.GetString("StringUrlRegist", resourceCulture);
            }
        }
        
        internal static string StringUrlSave {
            get {
                return ResourceManager.GetString("StringUrlSave", resourceCulture);
            }
        }
        
        internal static string StringUrlTemplate {
            get {
                return ResourceManager.GetString("StringUrlTemplate", resourceCulture);
            }
        }
        
        internal static string StringUrlUsage {
            get {
                return ResourceManager.GetString("StringUrlUsage", resourceCulture);
            }
        }
    }
}
