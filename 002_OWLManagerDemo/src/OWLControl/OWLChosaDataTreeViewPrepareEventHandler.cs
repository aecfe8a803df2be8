using System;

namespace OWLManager.OWLControl
{
    /// <summary>
    /// Chose Data Tree View　Prepareイベントハンドラ
    /// </summary>
    [Serializable()]
    public delegate void OWLChosaDataTreeViewPrepareEventHandler(object sender, EventArgs e);
}
