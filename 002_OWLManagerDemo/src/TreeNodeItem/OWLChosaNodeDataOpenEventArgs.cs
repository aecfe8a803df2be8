/*
 * Carries event data for the point cloud creation request; its only content is the caller node
 * slot, which is stored and returned as given and stays null until set.
 */
namespace OWLManager.TreeNodeItem
{
    using System;

    /// <summary>
    /// 調査データファイル読込み実施が完了した際に使用するイベントデータを表すクラスです
    /// </summary>
    public class OWLChosaNodeDataOpenEventArgs : System.EventArgs
    {
        /// <summary>
        /// 設定、取得呼出し元ノードのインスタンスを設定、取得
        /// </summary>
        private OWLChosaNode CallerNodeValue;

        /// <summary>
        /// 呼出し元ノードのインスタンスを取得、設定します
        /// </summary>
        public OWLChosaNode CallerNode
        {
            get { return CallerNodeValue; }
            set { CallerNodeValue = value; }
        }
    }
}
