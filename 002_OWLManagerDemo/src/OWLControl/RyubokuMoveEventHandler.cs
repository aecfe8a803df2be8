using System;

namespace OWLManager.OWLControl
{
    /// <summary>
    /// 立木移動イベントハンドラ
    /// </summary>
    [Serializable()]
    public delegate void RyubokuMoveEventHandler(object sender, RyubokuMoveEndEventArgs e);
}
