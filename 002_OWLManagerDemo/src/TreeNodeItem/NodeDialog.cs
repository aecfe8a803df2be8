using System.Windows.Forms;

namespace OWLManager.TreeNodeItem
{
    /// <summary>
    /// 機能名　　　：ノード属性ダイアログ<br/>
    /// 処理内容　　：ノード属性ダイアログ<br/>
    /// 注意・補足　：
    /// </summary>
    public class NodeDialog : System.Windows.Forms.Form
    {
        #region "フィールド"

        /// <summary>
        /// ユーザー操作コントロール
        /// </summary>
        protected Control optionControl;

        /// <summary>
        /// "追加用OWLエンティティするか判定
        /// </summary>
        private bool _isCreate;

        /// <summary>
        /// 呼び出しもとのノード
        /// </summary>
        protected OWLNode callerNode;

        /// <summary>
        /// 既定のノード名
        /// </summary>
        private string _defaultNodeName;

        /// <summary>
        /// 作成したノード名
        /// </summary>
        private string _nodeName = string.Empty;

        #endregion

        #region "プロパティ"

        /// <summary>
        /// 機能名　　　：追加用OWLエンティティするか判定を設定する<br/>
        /// 処理内容　　：追加用OWLエンティティするか判定を設定する<br/>
        /// 注意・補足　：
        /// </summary>
        public bool IsCreateMode
        {
            set { this._isCreate = value; }
            get { return this._isCreate; }
        }


        /// <summary>
        /// 機能名　　　：既定のノード名を取得する<br/>
        /// 処理内容　　：既定のノード名を取得する<br/>
        /// 注意・補足　：
        /// </summary>
        public string NodeTypeName
        {
            set { this._defaultNodeName = value; }
            get { return this._defaultNodeName; }
        }

        /// <summary>
        /// 機能名　　　：作成したノード名を取得する<br/>
        /// 処理内容　　：作成したノード名を取得する<br/>
        /// 注意・補足　：
        /// </summary>
        public string NodeName
        {
            set { this._nodeName = value; }
            get { return this._nodeName; }
        }

        #endregion

        #region "メソッド"

        /// <summary>
        /// 機能名　　　：コンストラクタ<br/>
        /// 処理内容　　：コンストラクタ<br/>
        /// 結　　　　　：
        /// </summary>
        public NodeDialog()
            : base()
        {
            _isCreate = false;
            this.callerNode = null;
            this._defaultNodeName = string.Empty;
        }
        #endregion
    }
}
