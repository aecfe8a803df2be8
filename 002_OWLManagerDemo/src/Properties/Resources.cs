namespace OWLManager.Properties {

    /// <summary>
    /// リソース（文字列）
    /// </summary>
    internal partial class Resources {

        /// <summary>デフォルトの都道府県（調査地情報エディタ用）: 未指定</summary>
        internal static string Setting_DefaultPrefecture {
            get { return string.Empty; }
        }

        // ツリーのアイコン: 空白の画像（元の画像はない）
        internal static System.Drawing.Bitmap RootNode { get { return new System.Drawing.Bitmap(16, 16); } }
        internal static System.Drawing.Bitmap ParentNode { get { return new System.Drawing.Bitmap(16, 16); } }
        internal static System.Drawing.Bitmap ParentNodeOpen { get { return new System.Drawing.Bitmap(16, 16); } }
        internal static System.Drawing.Bitmap ChildNode { get { return new System.Drawing.Bitmap(16, 16); } }
        internal static System.Drawing.Bitmap ChildNodeOpen { get { return new System.Drawing.Bitmap(16, 16); } }
        internal static System.Drawing.Bitmap ChosaNode { get { return new System.Drawing.Bitmap(16, 16); } }
        internal static System.Drawing.Bitmap ChosaNodeModified { get { return new System.Drawing.Bitmap(16, 16); } }

        // バージョン情報のロゴ（表示画像と読み込み中の画像）: 空白の画像（元の画像はない）
        internal static System.Drawing.Bitmap Logo { get { return new System.Drawing.Bitmap(420, 112); } }
        internal static System.Drawing.Bitmap LogoInitial { get { return new System.Drawing.Bitmap(420, 112); } }

        // 野帳CSVのサンプル画像（YachoCSVSampleDialog）: 空白の画像（元の画像はない）
        internal static System.Drawing.Bitmap YachoCSVSample { get { return new System.Drawing.Bitmap(560, 253); } }
    }
}
