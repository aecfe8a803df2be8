using System;


namespace OWLManager.TreeNodeItem
{
    /// <summary>
    /// OWLNodeCreateイベントハンドラ
    /// </summary>
    [Serializable()]
    public delegate void OWLNodeCreateEventHandler(object sender, OWLNodeCreateEventArgs e);
}
