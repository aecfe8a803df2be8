/*
 * Holds event data for a copy event: a caller node that is stored and returned unchanged and is
 * null until a caller sets it.
 */
namespace OWLManager.TreeNodeItem
{
    using System;

    /// <summary>
    /// 複製處理が完了した際に使用するイベントデータを表すクラスです
    /// </summary>
    public class OWLNodeCopyEventArgs : System.EventArgs
    {
        /// <summary>
        /// 設定、取得呼出し元ノードのインスタンスを設定、取得します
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
