using System;

namespace OWLManager.OWLControl
{
    /// <summary>
    /// Chosa Manager NodeCopyイベント引数
    /// </summary>
    public class OWLChosaDataCopyEventArgs : EventArgs
    {
    }
}
