/*
 * Reports the Ryuboku whose move has finished; the property stays null until a sender sets it.
 */
using System;

namespace OWLManager.OWLControl
{
    /// <summary>
    /// 立木移動完了イベントの引数
    /// </summary>
    public class RyubokuMoveEndEventArgs : EventArgs
    {
        private Acquisition.Ryuboku _ryuboku;
        /// <summary>
        /// 移動させた立木
        /// </summary>
        public Acquisition.Ryuboku Ryuboku
        {
            get { return _ryuboku; }
            set { _ryuboku = value; }
        }
    }
}
