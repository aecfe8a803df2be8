using System;
using System.Windows.Forms;

namespace OWLManager.OWLControl
{
    /// <summary>
    /// Range BarのDoubleClickイベントハンドラ
    /// </summary>
    [Serializable()]
    public delegate void RangeBarDoubleClickEventHandler(object sender, MouseEventArgs e);
}
