namespace OWLManager.Properties {

    /// <summary>
    /// リソース（文字列）
    /// </summary>
    internal partial class Resources {

        /// <summary>デフォルトの都道府県（調査地情報エディタ用）: 未指定</summary>
        internal static string Setting_DefaultPrefecture {
            get { return string.Empty; }
        }
    }
}
