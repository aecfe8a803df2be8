using System;
using System.Windows.Forms;

namespace OWLManager.TreeNodeItem
{
    /// <summary>
    /// OWLNodeCopyイベントハンドラ
    /// </summary>
    [Serializable()]
    public delegate void OWLNodeCopyEventHandler(object sender, OWLNodeCopyEventArgs e);
}
