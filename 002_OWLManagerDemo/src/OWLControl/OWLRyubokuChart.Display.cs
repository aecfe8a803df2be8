/*
 * Drives the survey-data tab of the chart control. ShowChart wires the map hit test, the buttons
 * and the histogram toggle, fills the tree grid, sizes the map to the stored selection area and
 * builds the summary. Later calls from the tree or Walker reselect trees, restyle rows, redraw and
 * save. Grid rows carry their Ryuboku in Tag, which SetRyubokuStatus relies on. Export reads back
 * the grid cells and summary items as displayed, and takes the position, Kui and diameter lists
 * straight from the survey data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using OWLManager.Acquisition;
using OWLManager.Common;
using OWLManager.TreeNodeItem;
using OWLManager.UT;

namespace OWLManager.OWLControl
{
    public partial class OWLRyubokuChart : UserControl
    {
        /// <summary>調査データのフォルダ</summary>
        public string FolderPath { get { return selectedNode.GetPhysicalPath(); } }

        /// <summary>調査データのノード（ツリーの更新で作り直されたノードに付け直す）</summary>
        internal OWLChosaNode ChosaNode { set { selectedNode = value; } }

        /// <summary>調査データのファイル（編集の保存先）</summary>
        private string ChosaDataFilePath { get { return selectedNode.GetChildNodePath(chosaData.DataName + StringResources.gju(22984)); } }

        /// <summary>
        /// 調査データを地図、立木の一覧、集計に表示する
        /// </summary>
        public void ShowChart()
        {
            // Held true for the whole setup and cleared at the end, so code that checks
            // isInitialized can tell initial filling from later edits.
            isInitialized = true;
            // 地図で立木をクリックしたとき（Walker からの選択も）
            RyubokuSelection selection = new RyubokuSelection();
            // Items is given chosaData.RyubokuList, the same list the grid rows are built from
            // below, so map hits resolve against those trees.
            selection.Owner = this;
            selection.Items = chosaData.RyubokuList;
            ryubokuPlot.hitTestDelegate += selection.HandleHitTest;
            // 閉じるボタン（地図のメニューの「閉じる」が押す）でタブを閉じ、編集ボタンで地図の立木の移動（EditStep 2）を始める
            addButton.Click += (s, e) => Remove(true);
            editButton.Click += (s, e) => ryubokuPlot.StartEdit(2);
            // 括約のチェック（直径を括約直径で数えるか）を変えると、その直径のヒストグラムを開く
            histgramCheckBox.CheckedChanged += (s, e) =>
            {
                // Closes any histogram still open from an earlier toggle so only one follows the
                // checkbox; on the first toggle histogramDialog is null and nothing is closed.
                histogramDialog?.Close();
                histogramDialog = new ChokeiHistgramDialog();
                histogramDialog.Initialize(chosaData, histgramCheckBox.Checked);
                histogramDialog.Show(this);
            };

            // Auto-sizing is off while rows are added so column widths are not recomputed per row;
            // AllCells below sizes them once at the end.
            SetColumnAutoSize(DataGridViewAutoSizeColumnsMode.None);
            foreach (Ryuboku ryuboku in chosaData.RyubokuList)
            {
                // The second argument is true when GetFlag returns nonzero for the SODLineDrawn
                // bit.
                RefreshGridRow(ryuboku, ryuboku.GetFlag(Ryuboku.Flag.SODLineDrawn) != 0);
            }
            // 初期化中の RefreshGridRow は並べ替えないので、ここで一度だけ並べ替える
            ryubokuGrid.Sort(ryubokuGrid.Columns[IdColumn], ListSortDirection.Ascending);
            ryubokuGrid.ClearSelection();
            SetColumnAutoSize(DataGridViewAutoSizeColumnsMode.AllCells);

            RegisterRyubokuChartPoints();
            // 調査面積（集計の ha 当たりの値）: 調査データに保存された立木選択の範囲（コンストラクタが地図に置いた範囲）の面積
            if (ryubokuPlot.ReferencePolygon != null)
            {
                // Without a reference polygon, chartRatio keeps whatever value it had before.
                chartRatio = ryubokuPlot.ReferencePolygon.Area;
            }
            PlotSetExtent();
            // 括約の種類（選ばれた行の値を OnTypeSelectionChanged が調査データに設定する）
            DataTable katuyakuTypes = new DataTable();
            katuyakuTypes.Columns.Add(Const.COLUMN_TYPE_DISPLAY, typeof(string));
            katuyakuTypes.Columns.Add(Const.COLUMN_TYPE_VALUE, typeof(int));
            katuyakuTypes.Rows.Add("1cm括約", (int)OwlUtility.KatuyakuType.Normal);
            katuyakuTypes.Rows.Add("2cm括約", (int)OwlUtility.KatuyakuType.TwoCentimeter);
            // Read before DataSource is set, because binding selects the first row and, if
            // OnTypeSelectionChanged runs on that, the stored type would be overwritten before it
            // is restored below.
            int katuyakuType = chosaData.UseKatuyakuType;
            filterComboBox.DisplayMember = Const.COLUMN_TYPE_DISPLAY;
            filterComboBox.ValueMember = Const.COLUMN_TYPE_VALUE;
            filterComboBox.DataSource = katuyakuTypes;
            filterComboBox.SelectedValue = katuyakuType;
            PopulateRyubokuList();
            BuildSummaryItems();
            SetControlsEnabled(true);
            isInitialized = false;
        }

        /// <summary>
        /// 立木を一覧と地図で選択する（Walker で選ばれた立木）
        /// </summary>
        public void SelectRyuboku(int id)
        {
            // After SetSelection(false), every tree whose id matches is checked, so duplicate ids
            // are all selected and an unknown id leaves nothing selected.
            SetSelection(false);
            foreach (Ryuboku ryuboku in chosaData.RyubokuList)
            {
                if (ryuboku.RyubokuId == id)
                {
                    SetCheckBoxForDatagrid(ryuboku, true);
                }
            }
            // The map is redrawn once after the loop rather than once per match.
            ryubokuPlot.Refresh();
        }

        /// <summary>
        /// OWL設定の変更を地図と一覧に反映する
        /// </summary>
        public void UpdatePreference()
        {
            ryubokuPlot.settings = OWLSetting.LoadSetting();
            UpdateHighlightColor();
            UpdatePlotView(false, true);
        }

        /// <summary>
        /// 調査データの名前を変更する（ノードの名前の変更）
        /// </summary>
        public void UpdateTitle(string name)
        {
            chosaData.DataName = name;
        }

        /// <summary>
        /// 地図と集計を表示し直す
        /// </summary>
        public void UpdateChart()
        {
            UpdatePlotView(false, true);
            BuildSummaryItems();
        }

        /// <summary>
        /// Walker で変更された立木の状態を一覧と地図に反映し、調査データを保存する
        /// </summary>
        public void SetRyubokuStatus(int id, int flag, bool isState)
        {
            // Every row's Tag must hold a Ryuboku, as the cast assumes. All rows with the id are
            // restyled, then the map and summary are redrawn before the whole survey data is
            // written to its file.
            foreach (DataGridViewRow row in ryubokuGrid.Rows)
            {
                if (((Ryuboku)row.Tag).RyubokuId == id)
                {
                    ApplyRowStyle(row);
                }
            }
            ryubokuPlot.Refresh();
            BuildSummaryItems();
            SaveChosaData(ChosaDataFilePath, chosaData);
        }

        /// <summary>
        /// 出力ボタン: 出力する CSV と出力先を選び、調査データを CSV に出力する
        /// </summary>
        private void OnExportButtonClicked(object sender, EventArgs e)
        {
            SelectOutputCSVFileDialog dialog = new SelectOutputCSVFileDialog();
            dialog.OutputPath = FolderPath;
            // The flag is set only while the modal dialog is shown.
            IsFileDialogOpen = true;
            DialogResult result = dialog.ShowDialog(this);
            IsFileDialogOpen = false;
            if (result == DialogResult.OK)
            {
                OutputCSVFiles(dialog);
            }
        }

        /// <summary>
        /// 選ばれた CSV（CSV_FILE_*）を出力先のフォルダに書く（Shift_JIS）
        /// </summary>
        private void OutputCSVFiles(SelectOutputCSVFileDialog dialog)
        {
            // One encoding is shared by all files below. Each checked file is written
            // independently, and File.WriteAllLines replaces any existing file of that name.
            Encoding encoding = Encoding.GetEncoding(Constants.DEFAULT_CHARTACTER_CODE);
            if (dialog.IsRyubokuFileChecked)
            {
                // 立木: 一覧の列と行
                List<string> lines = new List<string>();
                // Rows follow the grid's current display order, so a user sort changes the file
                // order; Convert.ToString turns a null cell into an empty field.
                lines.Add(string.Join(",", ryubokuGrid.Columns.Cast<DataGridViewColumn>().Select(column => column.HeaderText)));
                foreach (DataGridViewRow row in ryubokuGrid.Rows)
                {
                    lines.Add(string.Join(",", row.Cells.Cast<DataGridViewCell>().Select(cell => Convert.ToString(cell.Value))));
                }
                File.WriteAllLines(Path.Combine(dialog.OutputPath, CSV_FILE_RYUBOKU), lines, encoding);
            }
            if (dialog.IsChosaAreaFileChecked)
            {
                // 調査エリア: 集計の項目と値
                List<string> lines = new List<string>();
                lines.Add("項目,値");
                foreach (ListViewItem item in chosaInfoListView.Items)
                {
                    // Takes the first two columns of each summary item: SubItems[0] is the item
                    // text and SubItems[1] its value.
                    lines.Add(item.SubItems[0].Text + "," + item.SubItems[1].Text);
                }
                File.WriteAllLines(Path.Combine(dialog.OutputPath, CSV_FILE_CALC), lines, encoding);
            }
            if (dialog.IsScanPosFileChecked)
            {
                // スキャン位置: 計測ファイル名と位置
                List<string> lines = new List<string>();
                lines.Add("ファイル名,X,Y");
                for (int index = 0; index < chosaData.XyList.Count; index++)
                {
                    // XyList sets the row count, and a position without a matching filename gets
                    // an empty name; for example, three positions and two names give a third row
                    // of ",X,Y".
                    string name = index < chosaData.UseMeasureFilename.Count ? chosaData.UseMeasureFilename[index] : string.Empty;
                    lines.Add(name + "," + chosaData.XyList[index].X + "," + chosaData.XyList[index].Y);
                }
                File.WriteAllLines(Path.Combine(dialog.OutputPath, CSV_FILE_SCAN_POS), lines, encoding);
            }
            if (dialog.IsKuiFileChecked)
            {
                // 杭: 番号と位置
                List<string> lines = new List<string>();
                lines.Add("杭ID,X,Y,Z");
                foreach (Kui kui in chosaData.KuiList)
                {
                    lines.Add(kui.Id + "," + kui.X + "," + kui.Y + "," + kui.Z);
                }
                File.WriteAllLines(Path.Combine(dialog.OutputPath, CSV_FILE_KUI), lines, encoding);
            }
            if (dialog.IsTakasaChokeiFileChecked)
            {
                // 樹高長径: 立木ごとの直径と樹高
                List<string> lines = new List<string>();
                lines.Add("立木ID,直径,樹高");
                foreach (Ryuboku ryuboku in chosaData.RyubokuList)
                {
                    // Taken from RyubokuList in list order rather than from the grid, so the
                    // grid's sort does not affect this file.
                    lines.Add(ryuboku.RyubokuId + "," + ryuboku.Chokei + "," + ryuboku.Jyuko);
                }
                File.WriteAllLines(Path.Combine(dialog.OutputPath, CSV_FILE_TAKASA_CHOKEI), lines, encoding);
            }
        }
    }
}
