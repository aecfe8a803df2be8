using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace OWLManager.Acquisition
{
    /// <summary>
    /// 解析で領域が複数に分かれたとき、作成する調査データ(領域ごとのフォルダ)を選ぶダイアログ
    /// </summary>
    public class SelectCreateChosaData : Form
    {
        private CheckedListBox regionListBox;
        private List<string> dataFolders = new List<string>();

        /// <summary>選ばれた領域の番号</summary>
        public List<int> SelectedIndexList { get; } = new List<int>();

        /// <summary>選ばれた領域の調査データフォルダ</summary>
        public List<string> SelectedPathList { get; } = new List<string>();

        public SelectCreateChosaData()
        {
            this.Text = "作成する調査データの選択";
            this.ClientSize = new Size(520, 300);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            Label label = new Label { Text = "データが複数の領域に分かれました。作成する調査データを選択してください。", Location = new Point(12, 12), Size = new Size(496, 20) };
            regionListBox = new CheckedListBox { Location = new Point(12, 36), Size = new Size(496, 210), CheckOnClick = true };
            Button okButton = new Button { Text = "OK", Location = new Point(340, 258), Size = new Size(80, 28), DialogResult = DialogResult.OK };
            Button cancelButton = new Button { Text = "キャンセル", Location = new Point(428, 258), Size = new Size(80, 28), DialogResult = DialogResult.Cancel };
            okButton.Click += (sender, e) =>
            {
                foreach (int index in regionListBox.CheckedIndices)
                {
                    SelectedIndexList.Add(index);
                    SelectedPathList.Add(dataFolders[index]);
                }
            };
            this.Controls.AddRange(new Control[] { label, regionListBox, okButton, cancelButton });
            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;
        }

        /// <summary>
        /// 領域ごとの調査データフォルダと、その領域のデータファイル名(カンマ区切り)を並べる。はじめはすべて選択
        /// </summary>
        public void SetData(List<string> dataFolders, Dictionary<int, string> regionFiles)
        {
            this.dataFolders = dataFolders;
            regionListBox.Items.Clear();
            for (int i = 0; i < dataFolders.Count; ++i)
            {
                regionListBox.Items.Add(Path.GetFileName(dataFolders[i]) + " : " + regionFiles[i], true);
            }
        }
    }
}
