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
        OUTOF_FILTER,
        /// <summary>
        /// 高速変更パネル: 設定
        /// </summary>
        OWL_RYU_PARAM_QUICK_CHANGE_TYPE_SET,
        /// <summary>
        /// 高速変更パネル: リセット
        /// </summary>
        OWL_RYU_PARAM_QUICK_CHANGE_TYPE_RESET,
        /// <summary>
        /// 高速変更パネル: 再接続
        /// </summary>
        OWL_RYU_PARAM_QUICK_CHANGE_TYPE_RECONNECT,
        /// <summary>
        /// 高速変更パネル: 切断
        /// </summary>
        OWL_RYU_PARAM_QUICK_CHANGE_TYPE_DISCONNECT,
        /// <summary>
        /// 高速変更パネル: リモコン連携
        /// </summary>
        OWL_REM_PARAM_LINK
    }
}
