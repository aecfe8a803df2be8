using System;
using System.Windows.Forms;

namespace OWLManager.OWLControl
{
    /// <summary>
    /// Chosa Manager ノードダブルクリックイベントハンドラ
    /// </summary>
    [Serializable()]
    public delegate void OWLChosaDataTreeViewDoubleClickEventHandler(object sender, OWLChosaDataTreeViewDoubleClickEventArgs e);
}
