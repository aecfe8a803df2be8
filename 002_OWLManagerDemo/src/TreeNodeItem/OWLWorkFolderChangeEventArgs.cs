/*
 * Event data naming the work folder to switch to; the path starts as an empty string rather than
 * null and is stored exactly as assigned.
 */
namespace OWLManager.TreeNodeItem
{
    using System;

    /// <summary>
    /// 作業フォルダ変更イベント
    /// </summary>
    public class OWLWorkFolderChangeEventArgs : System.EventArgs
    {
        /// <summary>
        /// 変更先の作業フォルダのパスを取得、設定します
        /// </summary>
        public string ChangeWorkForderPath
        {
            get { return ChangeWorkForderPathValue; }
            set { ChangeWorkForderPathValue = value; }
        }

        /// <summary>
        /// 変更先の作業フォルダのパスを設定、取得
        /// </summary>
        private string ChangeWorkForderPathValue = string.Empty;
    }
}
