namespace OWLManager.GUIDOC
{
    /// <summary>
    /// 子ノードダイアログのリソース（文字列）
    /// </summary>
    internal class rChildNodeDialog
    {
        /// <summary>選択リスト（樹種）の項目の書式名（OWLManagerItems.xml の controlType）</summary>
        internal static string StringSelect
        {
            get { return "JyushuList"; }
        }

        /// <summary>項目が選択されていないときのメッセージ（項目名の後）</summary>
        internal static string PropetyName
        {
            get { return "が選択されていません。"; }
        }

        /// <summary>項目が選択されていないときのメッセージ（2つめの項目名の後）</summary>
        internal static string Input
        {
            get { return "を選択してください。"; }
        }

        /// <summary>ノード名が長すぎるときのメッセージ</summary>
        internal static string MaxTextLength
        {
            get { return "名前が長すぎます。"; }
        }

        /// <summary>ノードの作成・名前の変更に失敗したときのメッセージ（例外のメッセージの前）</summary>
        internal static string FailureToCreateNodes
        {
            get { return "ノードの作成に失敗しました。\n"; }
        }
    }
}
