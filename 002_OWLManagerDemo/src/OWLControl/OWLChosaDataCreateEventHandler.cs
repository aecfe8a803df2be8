using System;
using System.Windows.Forms;


namespace OWLManager.OWLControl
{
    /// <summary>
    /// Choas Manager NodeCreateイベントハンドラ
    /// </summary>
    [Serializable()]
    public delegate void OWLChosaDataCreateEventHandler(object sender, OWLChosaDataCreateEventArgs e);
}
