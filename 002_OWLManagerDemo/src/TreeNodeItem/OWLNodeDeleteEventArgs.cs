/*
 * Event data for node deletion: a single caller node slot, stored as given and null until the code
 * raising the event sets it.
 */
namespace OWLManager.TreeNodeItem
{
    using System;

    /// <summary>
    /// ファイル削除が完了した際に使用するイベントデータを表すクラスです
    /// </summary>
    public class OWLNodeDeleteEventArgs : System.EventArgs
    {
        /// <summary>
        /// 設定、取得呼出し元ノードのインスタンスを設定、取得
        /// </summary>
        private OWLNode CallerNodeValue;

        /// <summary>
        /// 呼出し元ノードのインスタンスを取得、設定します
        /// </summary>
        public OWLNode CallerNode
        {
            get { return CallerNodeValue; }
            set { CallerNodeValue = value; }
        }
    }
}
