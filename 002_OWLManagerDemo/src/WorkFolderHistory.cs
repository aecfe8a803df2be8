using System.Collections.Generic;

namespace OWLManager
{
    /// <summary>
    /// ワークフォルダの履歴（新しいものが先頭）
    /// </summary>
    public class WorkFolderHistory
    {
        private static WorkFolderHistory instance = new WorkFolderHistory();

        private List<string> histories = new List<string>();

        /// <summary>履歴の一覧（OWLSetting.WorkFolderHistories と同じリストを設定する）</summary>
        public List<string> Histories
        {
            get { return this.histories; }
            set { this.histories = value; }
        }

        private WorkFolderHistory()
        {
        }

        public static WorkFolderHistory GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// フォルダを履歴の先頭に追加する（既にあれば先頭に移す）。
        /// </summary>
        public void Add(string path)
        {
            this.histories.Remove(path);
            this.histories.Insert(0, path);
        }

        /// <summary>
        /// フォルダを履歴から削除する。
        /// </summary>
        public void Remove(string path)
        {
            this.histories.Remove(path);
        }
    }
}
