namespace OWLManager.TreeNodeItem
{
    using System;

    /// <summary>
    /// 点群ビューア起動が完了した際に使用するイベントデータを表すクラスです
    /// </summary>
    public class OWLOpenPCLViewerEventArgs : System.EventArgs
    {
        /// <summary>
        /// 設定、取得 点群データファイル格納パス
        /// </summary>
        private string PcdFilePathValue;

        /// <summary>
        /// 設定、取得 OWLNo有無
        /// </summary>
        private bool ShowOWLNoValue;

        /// <summary>
        /// 設定、取得　立木ID有無
        /// </summary>
        private bool ShowRyubokuIDValue;

        /// <summary>
        /// 設定、取得　ウォーカーモード有無
        /// </summary>
        private bool IsWalkerModeValue;

        /// <summary>
        /// 設定、取得 点群データファイル格納パスを取得、設定します
        /// </summary>
        public string PcdFilePath
        {
            // Unlike the string fields in the other event args here, this has no initializer and
            // reads null until set.
            get { return PcdFilePathValue; }
            set { PcdFilePathValue = value; }
        }

        /// <summary>
        /// 設定、取得 OWLNo有無を取得、設定をします
        /// </summary>
        public bool ShowOWLNo
        {
            // Defaults to false until a caller sets it.
            get { return ShowOWLNoValue; }
            set { ShowOWLNoValue = value; }
        }

        /// <summary>
        /// 設定、取得　立木ID有無を取得、設定をします
        /// </summary>
        public bool ShowRyubokuID
        {
            get { return ShowRyubokuIDValue; }
            set { ShowRyubokuIDValue = value; }
        }

        /// <summary>
        /// 設定、取得　ウォーカーモード有無を取得、設定をします
        /// </summary>
        public bool IsWalkerMode
        {
            // Defaults to false; setting it only stores the value.
            get { return IsWalkerModeValue; }
            set { IsWalkerModeValue = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OWLOpenPCLViewerEventArgs"/> class.
        /// </summary>
        public OWLOpenPCLViewerEventArgs()
        {
            // Only this flag starts true; ShowOWLNo and IsWalkerMode stay false unless a caller
            // sets them.
            ShowRyubokuIDValue = true;
        }
    }
}
