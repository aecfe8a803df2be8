using System;

namespace OWLManager.OWLControl
{
    /// <summary>
    /// Range Bar Value Changedイベントハンドラ
    /// </summary>
    [Serializable()]
    public delegate void RangeBarValueChangedEventHandler(object sender, EventArgs e);
}
