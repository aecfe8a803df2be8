using System;
using System.Windows.Forms;

namespace OWLManager.TreeNodeItem
{
    /// <summary>
    /// OWLChosaNode PCLOpenイベントハンドラ
    /// </summary>
    [Serializable()]
    public delegate void OWLOpenPCLViewerEventhandler(object sender, OWLOpenPCLViewerEventArgs e);
}
