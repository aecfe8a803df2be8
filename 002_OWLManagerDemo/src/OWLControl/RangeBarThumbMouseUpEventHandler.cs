using System;

namespace OWLManager.OWLControl
{
    /// <summary>
    /// Range bar 左右スライダのマウスアップイベントハンドラ
    /// </summary>
    [Serializable()]
    public delegate void RangeBarThumbMouseUpEventHandler(object sender, RangeBarThumbMouseUpEventArgs e);
}
