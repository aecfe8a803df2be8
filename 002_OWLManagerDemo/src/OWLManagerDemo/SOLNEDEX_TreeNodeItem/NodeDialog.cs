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

        #endregion

        #region "プロパティ"

        /// <summary>
        /// 機能名　　　：追加用OWLエンティティするか判定を設定する<br/>
        /// 処理内容　　：追加用OWLエンティティするか判定を設定する<br/>
        /// 注意・補足　：
        /// </summary>
        public bool IsCreate
        {
            set { this._isCreate = value; }
            get { return this._isCreate; }
        }


        /// <summary>
        /// 機能名　　　：既定のノード名を取得する<br/>
        /// 処理内容　　：既定のノード名を取得する<br/>
        /// 注意・補足　：
        /// </summary>
        public string DefaultNodeName
        {
            set { this._defaultNodeName = value; }
            get { return this._defaultNodeName; }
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
