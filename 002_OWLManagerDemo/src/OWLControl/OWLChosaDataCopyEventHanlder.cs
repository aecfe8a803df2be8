using System;
using System.Windows.Forms;

namespace OWLManager.OWLControl
{
    /// <summary>
    /// Choas Manager NodeCopyイベントハンドラ
    /// </summary>
    [Serializable()]
    public delegate void OWLChosaDataCopyEventHanlder(object sender, OWLChosaDataCopyEventArgs e);
}
