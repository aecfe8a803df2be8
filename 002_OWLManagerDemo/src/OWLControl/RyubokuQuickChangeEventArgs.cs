/*
 * Event arguments that carry a single RyubokuQuickChangeType value, set by the raiser and read by
 * handlers.
 */
using System;

namespace OWLManager.OWLControl
{
    public class RyubokuQuickChangeEventArgs : EventArgs
    {
        /// <summary>
        /// タイプ（編集済みになっているか）
        /// </summary>
        public RyubokuQuickChangeType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }
        private RyubokuQuickChangeType m_type;
    }
}
