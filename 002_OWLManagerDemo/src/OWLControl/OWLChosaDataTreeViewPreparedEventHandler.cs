using System;

namespace OWLManager.OWLControl
{
    /// <summary>
    /// Chosa Data Tree View　Preparedイベントハンドラ
    /// </summary>
    [Serializable()]
    public delegate void OWLChosaDataTreeViewPreparedEventHandler(object sender, EventArgs e);
}
