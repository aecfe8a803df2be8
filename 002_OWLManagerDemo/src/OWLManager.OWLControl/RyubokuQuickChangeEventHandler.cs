using System;

namespace OWLManager.OWLControl
{
    /// <summary>
    /// 立木高速変更ハンドラ
    /// </summary>
    [Serializable()]
    public delegate void RyubokuQuickChangeEventHandler(object sender,RyubokuQuickChangeEventArgs e);

    /// <summary>
    /// 立木高速変更位置タイプ
    /// </summary>
    public enum RyubokuQuickChangeType
    {
        /// <summary>
        /// すべての立木
        /// </summary>
        ALL,
        /// <summary>
        /// 調査エリア内の立木
        /// </summary>
        INSIDE_CHOSA_AREA,
        /// <summary>
        /// 調査エリア外の立木
        /// </summary>
        OUTSIDE_CHOSA_AREA,
        /// <summary>
        /// フィルター内の立木
        /// </summary>
        FILTER,
        /// <summary>
        /// フィルター外の立木
        /// </summary>
        OUTOF_FILTER
    }
}
