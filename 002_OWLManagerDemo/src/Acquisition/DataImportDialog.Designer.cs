namespace OWLManager.Acquisition
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using OWLManager.TreeNodeItem;

    /// <summary>
    /// データ取込ダイアログの画面部品（InitializeComponent はどの部品にも無かった）と、取込の実行
    /// </summary>
    public partial class DataImportDialog : Form
    {
        /// <summary>一覧の並べ替え（Initialize で作る）</summary>
        private static DataGridViewSortCompareEventHandler SortCompareHandler;

        /// <summary>ファイル名の比較（ImportDirectory で作る）</summary>
        private static Comparison<FileInfo> FileComparer;

        // 一覧は ImportDataGridView ひとつ。部品によって別の名前で呼ばれている
        private DataGridView div { get { return ImportDataGridView; } }
        private DataGridView ImportGrid { get { return ImportDataGridView; } }
        private DataGridView gridViewConns { get { return ImportDataGridView; } }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.FirstGroupBox = new GroupBox();
            this.ThirdLabel = new Label();
            this.PathBox = new TextBox();
            this.ThirdButton = new Button();
            this.FirstCheckBox = new CheckBox();
            this.FourthLabel = new Label();
            this.ImportDataGridView = new DataGridView();
            this.FifthLabel = new Label();
            this.HintLabel = new Label();
            this.ClearButton = new Button();
            this.BrowseButton = new Button();
            this.LoadButton = new Button();
            this.CountLabel = new Label();
            this.FourthTextBox = new TextBox();
            this.ReadButton = new Button();
            this.EighthButton = new Button();
            this.DetailGroup = new GroupBox();
            this.FirstLabel = new Label();
            this.NameTextBox = new TextBox();
            this.SecondLabel = new Label();
            this.FileListView = new ListView();
            this.FirstColumnHeader = new ColumnHeader();
            this.SecondColumnHeader = new ColumnHeader();
            this.CopyTextBox = new TextBox();
            this.FilterGroup = new GroupBox();
            this.EighthLabel = new Label();
            this.FifthTextBox = new TextBox();
            this.NinthLabel = new Label();
            this.SecondCheckBox = new CheckBox();
            this.AutoScanCheck = new CheckBox();
            this.FourthGroupBox = new GroupBox();
            this.FourthRadioButton = new RadioButton();
            this.ModeRadioC = new RadioButton();
            this.ModeRadioB = new RadioButton();
            this.FirstRadioButton = new RadioButton();
            this.FifthGroupBox = new GroupBox();
            this.TenthLabel = new Label();
            this.FirstComboBox = new ComboBox();
            this.EleventhLabel = new Label();
            this.FirstValueBox = new TextBox();
            this.TwelfthLabel = new Label();
            this.SecondComboBox = new ComboBox();
            this.ThirteenthLabel = new Label();
            this.SecondValueBox = new TextBox();
            this.FifteenthLabel = new Label();
            this.ThirdComboBox = new ComboBox();
            this.FourteenthLabel = new Label();
            this.EighthTextBox = new TextBox();
            this.SixthGroupBox = new GroupBox();
            this.ExcludeCheck = new CheckBox();
            this.ModeButton = new Button();
            this.FirstButton = new Button();
            this.SuspendLayout();

            // データファイル
            this.FirstGroupBox.Text = "データファイル";
            this.FirstGroupBox.SetBounds(8, 8, 520, 520);
            this.ThirdLabel.Text = DefaultImportFolder;
            this.ThirdLabel.SetBounds(10, 24, 90, 18);
            this.PathBox.ReadOnly = true;
            this.PathBox.Text = EmptyPathText;
            this.PathBox.SetBounds(100, 20, 310, 22);
            this.ThirdButton.Text = "参照...";
            this.ThirdButton.SetBounds(415, 19, 95, 24);
            this.ThirdButton.Click += new EventHandler(this.OnBrowseClick);
            this.FirstCheckBox.Text = "単木解析済みのデータを使う";
            this.FirstCheckBox.SetBounds(10, 48, 400, 22);
            this.FirstCheckBox.CheckedChanged += new EventHandler(this.RefreshOptionState);
            this.FourthLabel.Text = "取り込むファイル（チェックした行を上から順に取り込みます。行はドラッグで並べ替えられます）";
            this.FourthLabel.SetBounds(10, 76, 500, 18);
            this.ImportDataGridView.AllowUserToAddRows = false;
            this.ImportDataGridView.AllowUserToDeleteRows = false;
            this.ImportDataGridView.RowHeadersVisible = false;
            this.ImportDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.ImportDataGridView.MultiSelect = false;
            this.ImportDataGridView.SetBounds(10, 96, 500, 300);
            this.FifthLabel.SetBounds(10, 402, 200, 18);
            this.HintLabel.SetBounds(215, 402, 295, 18);
            this.ClearButton.Text = "すべて選択";
            this.ClearButton.SetBounds(10, 424, 100, 24);
            this.ClearButton.Click += new EventHandler(this.ClearRowSelection);
            this.BrowseButton.Text = "すべて解除";
            this.BrowseButton.SetBounds(115, 424, 100, 24);
            this.BrowseButton.Click += new EventHandler(this.SelectAllRows);
            this.LoadButton.Text = "逆順";
            this.LoadButton.SetBounds(220, 424, 100, 24);
            this.LoadButton.Click += new EventHandler(this.MoveSelectedRows);
            this.CountLabel.Text = "取込順";
            this.CountLabel.SetBounds(10, 462, 60, 18);
            this.FourthTextBox.SetBounds(72, 458, 238, 22);
            this.ReadButton.Text = "並べ替え";
            this.ReadButton.SetBounds(315, 457, 95, 24);
            this.ReadButton.Click += new EventHandler(this.ApplySearchFilter);
            this.EighthButton.Text = "チェック順";
            this.EighthButton.SetBounds(415, 457, 95, 24);
            this.EighthButton.Click += new EventHandler(this.SyncSearchBox);
            this.FirstGroupBox.Controls.AddRange(new Control[] { this.ThirdLabel, this.PathBox, this.ThirdButton, this.FirstCheckBox, this.FourthLabel,
                this.ImportDataGridView, this.FifthLabel, this.HintLabel, this.ClearButton, this.BrowseButton, this.LoadButton,
                this.CountLabel, this.FourthTextBox, this.ReadButton, this.EighthButton });

            // 調査データ
            this.DetailGroup.Text = "調査データ";
            this.DetailGroup.SetBounds(536, 8, 356, 200);
            this.FirstLabel.Text = "名前";
            this.FirstLabel.SetBounds(10, 24, 50, 18);
            this.NameTextBox.SetBounds(62, 20, 284, 22);
            this.SecondLabel.Text = "項目（ダブルクリックで入力）";
            this.SecondLabel.SetBounds(10, 50, 330, 18);
            this.FirstColumnHeader.Text = ColumnHeaderName;
            this.SecondColumnHeader.Text = "値";
            this.FileListView.View = View.Details;
            this.FileListView.FullRowSelect = true;
            this.FileListView.Columns.AddRange(new ColumnHeader[] { this.FirstColumnHeader, this.SecondColumnHeader });
            this.FileListView.SetBounds(10, 70, 336, 120);
            this.FileListView.MouseDoubleClick += new MouseEventHandler(this.OnOptionItemDoubleClick);
            this.FileListView.MouseDown += new MouseEventHandler(this.OnPickerMouseDown);
            this.CopyTextBox.Leave += new EventHandler(this.OnOptionEditLeave);
            this.CopyTextBox.KeyDown += new KeyEventHandler(this.OnOptionEditKeyDown);
            this.DetailGroup.Controls.AddRange(new Control[] { this.CopyTextBox, this.FirstLabel, this.NameTextBox, this.SecondLabel, this.FileListView });

            // 間引き
            this.SecondCheckBox.Text = "点群を間引く";
            this.SecondCheckBox.SetBounds(540, 214, 150, 22);
            this.SecondCheckBox.CheckedChanged += new EventHandler(this.OnFilterToggled);
            this.AutoScanCheck.Text = "単木解析のみ";
            this.AutoScanCheck.SetBounds(720, 214, 170, 22);
            this.AutoScanCheck.CheckedChanged += new EventHandler(this.UpdateModeState);
            this.FilterGroup.Text = "間引き";
            this.FilterGroup.SetBounds(536, 238, 356, 50);
            this.EighthLabel.Text = "間隔";
            this.EighthLabel.SetBounds(10, 22, 50, 18);
            this.FifthTextBox.SetBounds(62, 18, 80, 22);
            this.NinthLabel.Text = "点に1点";
            this.NinthLabel.SetBounds(147, 22, 100, 18);
            this.FilterGroup.Controls.AddRange(new Control[] { this.EighthLabel, this.FifthTextBox, this.NinthLabel });

            // 統合の方式（OWLSetting.ImportMode 0～3）
            this.FourthGroupBox.Text = "統合の方式";
            this.FourthGroupBox.SetBounds(536, 292, 356, 70);
            this.FourthRadioButton.Text = "点群の形状";
            this.FourthRadioButton.SetBounds(10, 18, 165, 22);
            this.ModeRadioC.Text = "立木の配置";
            this.ModeRadioC.SetBounds(180, 18, 165, 22);
            this.ModeRadioB.Text = "反射材";
            this.ModeRadioB.SetBounds(10, 42, 165, 22);
            this.FirstRadioButton.Text = "反射材と立木の配置";
            this.FirstRadioButton.SetBounds(180, 42, 165, 22);
            this.FourthGroupBox.Controls.AddRange(new Control[] { this.FourthRadioButton, this.ModeRadioC, this.ModeRadioB, this.FirstRadioButton });

            // 反射材ごとの処理（反射材1～3）
            this.FifthGroupBox.Text = "反射材の立木の扱い";
            this.FifthGroupBox.SetBounds(536, 366, 356, 110);
            this.TenthLabel.Text = "反射材1";
            this.TenthLabel.SetBounds(10, 24, 58, 18);
            this.FirstComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FirstComboBox.SetBounds(70, 20, 130, 22);
            this.EleventhLabel.Text = "コメント";
            this.EleventhLabel.SetBounds(206, 24, 55, 18);
            this.FirstValueBox.SetBounds(262, 20, 84, 22);
            this.TwelfthLabel.Text = "反射材2";
            this.TwelfthLabel.SetBounds(10, 52, 58, 18);
            this.SecondComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.SecondComboBox.SetBounds(70, 48, 130, 22);
            this.ThirteenthLabel.Text = "コメント";
            this.ThirteenthLabel.SetBounds(206, 52, 55, 18);
            this.SecondValueBox.SetBounds(262, 48, 84, 22);
            this.FifteenthLabel.Text = "反射材3";
            this.FifteenthLabel.SetBounds(10, 80, 58, 18);
            this.ThirdComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ThirdComboBox.SetBounds(70, 76, 130, 22);
            this.FourteenthLabel.Text = "コメント";
            this.FourteenthLabel.SetBounds(206, 80, 55, 18);
            this.EighthTextBox.SetBounds(262, 76, 84, 22);
            this.FifthGroupBox.Controls.AddRange(new Control[] { this.TenthLabel, this.FirstComboBox, this.EleventhLabel, this.FirstValueBox,
                this.TwelfthLabel, this.SecondComboBox, this.ThirteenthLabel, this.SecondValueBox,
                this.FifteenthLabel, this.ThirdComboBox, this.FourteenthLabel, this.EighthTextBox });

            // 杭
            this.SixthGroupBox.Text = "杭";
            this.SixthGroupBox.SetBounds(536, 480, 356, 48);
            this.ExcludeCheck.Text = "杭を立木として取り込む";
            this.ExcludeCheck.SetBounds(10, 18, 330, 22);
            this.SixthGroupBox.Controls.Add(this.ExcludeCheck);

            this.ModeButton.Text = "取込";
            this.ModeButton.SetBounds(696, 540, 95, 28);
            this.ModeButton.Click += new EventHandler(this.OnImportClick);
            this.FirstButton.Text = "キャンセル";
            this.FirstButton.SetBounds(797, 540, 95, 28);
            this.FirstButton.Click += new EventHandler(this.OnRefreshClicked);

            this.ClientSize = new Size(900, 578);
            this.Controls.AddRange(new Control[] { this.FirstGroupBox, this.DetailGroup, this.SecondCheckBox, this.AutoScanCheck, this.FilterGroup,
                this.FourthGroupBox, this.FifthGroupBox, this.SixthGroupBox, this.ModeButton, this.FirstButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.KeyPreview = true;
            this.Text = DefaultImportTitle;
            this.KeyDown += new KeyEventHandler(this.OnFormKeyDown);
            this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 項目の値を入力する：項目の値の位置に入力欄を出す（ApplyOptionSelection は FocusedControl の Tag の項目に値を入れる）
        /// </summary>
        private void OnOptionItemDoubleClick(object sender, MouseEventArgs e)
        {
            ListViewItem item = FileListView.GetItemAt(e.X, e.Y);
            if (item == null || !IsEditMode)
            {
                return;
            }
            Rectangle bounds = item.SubItems[1].Bounds;
            CopyTextBox.SetBounds(FileListView.Left + bounds.Left + 2, FileListView.Top + bounds.Top + 2, Math.Max(bounds.Width, 80), bounds.Height);
            CopyTextBox.Tag = item.Tag;
            CopyTextBox.Text = item.SubItems[1].Text;
            FocusedControl = CopyTextBox;
            CopyTextBox.Show();
            CopyTextBox.BringToFront();
            CopyTextBox.Focus();
        }

        private void OnOptionEditLeave(object sender, EventArgs e)
        {
            ApplyOptionSelection();
            FocusedControl = null;
            CopyTextBox.Hide();
        }

        private void OnOptionEditKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                FileListView.Focus();
            }
        }
    }

    /// <summary>
    /// 数字の部分を数として比べる文字列の比較（Windows の StrCmpLogicalW の並び）
    /// </summary>
    internal class LogicalStringComparer : IComparer<string>
    {
        public static readonly LogicalStringComparer Instance = new LogicalStringComparer();

        public int Compare(string x, string y)
        {
            x = x ?? string.Empty;
            y = y ?? string.Empty;
            int i = 0, j = 0;
            while (i < x.Length && j < y.Length)
            {
                if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
                {
                    int si = i, sj = j;
                    while (i < x.Length && char.IsDigit(x[i])) i++;
                    while (j < y.Length && char.IsDigit(y[j])) j++;
                    string nx = x.Substring(si, i - si).TrimStart('0'), ny = y.Substring(sj, j - sj).TrimStart('0');
                    int c = nx.Length != ny.Length ? nx.Length.CompareTo(ny.Length) : string.CompareOrdinal(nx, ny);
                    if (c != 0) return c;
                }
                else
                {
                    int c = string.Compare(x[i].ToString(), y[j].ToString(), StringComparison.OrdinalIgnoreCase);
                    if (c != 0) return c;
                    i++;
                    j++;
                }
            }
            return (x.Length - i).CompareTo(y.Length - j);
        }
    }
}
