/*
 * Carries a node's state from before a property change: CreateNodePropertyMenuItem fills in the
 * old name, the old full path and the node itself before its dialog opens, so subscribers can
 * compare them with the node's current values.
 */
namespace OWLManager.TreeNodeItem
{
    using System;

    /// <summary>
    /// ファイル名変更が完了した際に使用するイベントデータを表すクラスです
    /// </summary>
    public class OWLNodePropertyChangeEventArgs : System.EventArgs
    {
        /// <summary>
        /// 設定、取得変更前のノード名を設定、取得
        /// </summary>
        private string OldNodeNameValue = string.Empty;

        /// <summary>
        /// 設定、取得変更前のフルパスを設定、取得
        /// </summary>
        private string OldNodeFullPathValue = string.Empty;

        /// <summary>
        /// 設定、取得変更対象ノードのノード名変更前のOWLNode対象を設定、取得
        /// </summary>
        private OWLNode ChangedNodeValue;

        /// <summary>
        /// 設定、取得変更前のノード名を取得、設定をします
        /// </summary>
        public string OldNodeName
        {
            // Starts as an empty string, so it is not null unless a caller assigns null.
            get { return OldNodeNameValue; }
            set { OldNodeNameValue = value; }
        }

        /// <summary>
        /// 設定、取得変更前のフルパスを取得、設定をします
        /// </summary>
        public string OldNodeFullPath
        {
            get { return OldNodeFullPathValue; }
            set { OldNodeFullPathValue = value; }
        }

        /// <summary>
        /// 設定、取得変更対象ノードのノード名変更前のOWLNode対象を取得、設定します
        /// </summary>
        public OWLNode ChangedNode
        {
            // This is the live node, so its current Name and Text reflect any change, while the
            // two strings keep the earlier values.
            get { return ChangedNodeValue; }
            set { ChangedNodeValue = value; }
        }
    }
}
