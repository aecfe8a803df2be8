using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using OWLManager.Acquisition;
using OWLManager.TreeNodeItem;
using OWLManager.UT;

using GeoAPI.Geometries;
using NetTopologySuite.Geometries;

namespace OWLManager.OWLControl
{
    public partial class OWLRyubokuChart : UserControl
    {
        private void OnNodeSettingsClicked(object sender, EventArgs e)
        {
            ModeChange.ToChosaWork(this.selectedNode.Text, 0, true);
        }

        private void OnChartImageSaveClicked(object sender, EventArgs e)
        {
            Bitmap bms = TitleImagePrint.Kara(this);
            TitleImagePrint.print_ImageOLD(bms);
            TitleImagePrint.print_ImageNew(bms);
        }

        private void OnChartImageCopyClicked(object sender, EventArgs e)
        {
            Bitmap bms = TitleImagePrint.Jumin(this);
            TitleImagePrint.print_ImageOLD(bms);
            TitleImagePrint.print_ImageNew(bms);
        }

        private void OnChartImageExportClicked(object sender, EventArgs e)
        {
            Bitmap bms = TitleImagePrint.Owl(this);
            TitleImagePrint.print_ImageOLD(bms);
            TitleImagePrint.print_ImageNew(bms);
        }

        private void OnGridCheckChanged(object sender, EventArgs e)
        {
            this.gridCheckBox.AutoCheck = this.gridCheckBox.Checked == false;
        }

        private void OnAxisCheckChanged(object sender, EventArgs e)
        {
            this.showAxisCheckBox.AutoCheck = this.showAxisCheckBox.Checked == false;
        }

        private void OnLabelCheckChanged(object sender, EventArgs e)
        {
            this.firstCheckBox.AutoCheck = this.firstCheckBox.Checked == false;
        }

        private void OnMenuItemCheckedChanged(object sender, EventArgs e)
        {
            ToolStripMenuItem t = (ToolStripMenuItem)sender;
            t.Checked = t.Checked == true ? false : true;

            this.useDirectionSingle = t.Checked;

        }

        private void OnLineCheckChanged(object sender, EventArgs e)
        {
            this.histgramCheckBox.AutoCheck = this.histgramCheckBox.Checked == false;
        }

        private void OnPlotVisibleChanged(object sender, EventArgs e)
        {
            this.ryubokuPlot.PlotVisible = this.ryubokuPlot.PlotVisible == false;
            this.CurrentChosaData.PlotVisible = this.ryubokuPlot.PlotVisible;
        }

        private void OnResetClicked(object sender, EventArgs e)
        {
            this.resetButton.PerformClick();
        }

        private void OnTreeViewRefresh(object sender, EventArgs e)
        {
            TreeView treeView = this.selectedNode.TreeView;
            if (treeView == null)
            {
                MessageBox.Show(StringResources.GetString(6434), StringResources.GetString(6587), MessageBoxButtons.OK, (MessageBoxIcon)ResourceTables.GetInt(33));
                return;
            }

            treeView.Focus();
            treeView.SelectedNode = this.selectedNode;
        }

        private void OnApplyClicked(object sender, EventArgs e)
        {
            this.applyButton.PerformClick();
        }

        private void OnCloseClicked(object sender, EventArgs e)
        {
            this.addButton.PerformClick();
        }

        private void OnTypeSelectionChanged(object sender, EventArgs e)
        {
            this.chosaData.KatuyakuType = (int)((DataRowView)this.filterComboBox.SelectedItem).Row[1];
            this.Plot.KatuyakuType = (OwlUtility.KatuyakuType)this.chosaData.KatuyakuType;
            this.ApplyRangeFilter(this.SecondRangeBar.SelectedMinimum, this.SecondRangeBar.SelectedMaximum, this.heightRangeBar.SelectedMinimum, this.heightRangeBar.SelectedMaximum, this.end.SelectedMinimum, this.end.SelectedMaximum, this.histgramCheckBox.Checked, true);
            this.AutoRefresh = false;
            this.GridAutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            DataGridView grid = this.ryubokuGrid;
            for (int row = 0; row < grid.RowCount; row++)
            {
                float area = ResourceTables.GetFloat(3);
                float.TryParse((string)grid[ChosaSortColumn, row].Value, out area);
                int areaValue = OwlUtility.GetKatuyakuValue(area, (OwlUtility.KatuyakuType)this.chosaData.KatuyakuType);
                grid[AreaColumn, row].Value = areaValue;
            }

            this.GridAutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.Plot.Refresh();
            this.UpdateView(false);
        }

        private void OnScanPosHitTest(object sender, EventArgs e)
        {
            if (this.locked) return;

            ScanPosHitTestEventArgs args = (ScanPosHitTestEventArgs)(object)e;
            ScanPosProperty dlg = new ScanPosProperty();
            if (false == dlg.GoScanPos(this, args.Coordinate, this.selectedNode.Text))
            {
                MessageBox.Show(StringResources.GetString(6571), StringResources.GetString(6166), MessageBoxButtons.OK, (MessageBoxIcon)ResourceTables.GetInt(47));
                return;
            }

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.UpdateView(false);
            }
        }

        private void OnKuiHitTestDialog(object sender, EventArgs e)
        {
            if (this.locked) return;

            DialogResult result = MessageBox.Show(StringResources.GetString(6159), StringResources.GetString(6248), MessageBoxButtons.YesNo, (MessageBoxIcon)ResourceTables.GetInt(37));
            if (result != DialogResult.Yes) return;

            KuiHitTestEventArgs args = (KuiHitTestEventArgs)(object)e;
            this.ProcessKui(args.Kui);
            this.RefreshGrid();
            this.ryubokuPlot.Invalidate();
            this.UpdateView(false);
        }

        private void OnRyubokuShokurin(object sender, EventArgs e)
        {
            RyubokuShokurinEventArgs args = (RyubokuShokurinEventArgs)(object)e;

            int number = 1;
            if (this.CurrentChosaData.Ryubokus.Count > 0)
            {
                number = this.CurrentChosaData.Ryubokus.Select<Ryuboku, int>(GetRyubokuValue).Max() + 1;
            }

            RyubokuPropertyDialog dlg = new RyubokuPropertyDialog();
            dlg.Initialize(number, args.Coordinate, this.RyubokuItems);
            dlg.Text = this.selectedNode.Text + StringResources.GetString(23013);
            this.Enabled = false;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Ryuboku ryuboku = dlg.Ryubokus[0];
                double volume = ResourceTables.GetDouble(0);
                double usableVolume = ResourceTables.GetDouble(0);
                double weight = ResourceTables.GetDouble(0);
                double usableWeight = ResourceTables.GetDouble(0);
                ZaisekiCalcManager calcManager = ZaisekiCalcManager.GetInstance();

                if (ryuboku.Jyushu != Const.RYUBOKU_JYUSHU_FUMEI)
                {
                    string jyushu = Convert.ToString(this.RyubokuItems[ryuboku.Jyushu - 1]);
                    calcManager.CalcZaiseki(this.ReportTitle, this.ReportSubtitle, jyushu, ryuboku.Chokei, ryuboku.Jyuko, ref volume);
                    calcManager.CalcZaiseki(this.ReportTitle, this.ReportSubtitle, jyushu, ryuboku.GetChokei((OwlUtility.KatuyakuType)this.CurrentChosaData.KatuyakuType), ryuboku.Jyuko, ref usableVolume);
                    calcManager.CalcTanso(volume, 0, jyushu, ref weight);
                    calcManager.CalcTanso(usableVolume, 0, jyushu, ref usableWeight);
                }

                ryuboku.Volume = (float)volume;
                ryuboku.UsableVolume = (float)usableVolume;
                ryuboku.Weight = (float)weight;
                ryuboku.UsableWeight = (float)usableWeight;

                GeometryFactory factory = new GeometryFactory();
                Point point = (Point)factory.CreatePoint(new Coordinate(ryuboku.X, ryuboku.Y));
                List<ChartRow> rows = new List<ChartRow>();
                for (int i = 0; i < this.CurrentChosaData.Ryubokus.Count; i++)
                {
                    Ryuboku other = this.CurrentChosaData.Ryubokus[i];
                    Point otherPoint = (Point)factory.CreatePoint(new Coordinate(other.X, other.Y));
                    ChartRow row = new ChartRow();
                    row.Distance = point.Distance(otherPoint);
                    row.Ryuboku = other;
                    rows.Add(row);
                }

                if (rows.Count > 0)
                {
                    IEnumerable<ChartRow> visibleRows = rows.Where(IsPlotEntryVisible);
                    if (visibleRows.Any())
                    {
                        NearestPointFinder finder = new NearestPointFinder();
                        finder.Value = visibleRows.Min(ComputeSortValue);
                        ChartRow nearest = rows.First(finder.MatchesValue);
                        ryuboku.BelongChosaUnit = nearest.Ryuboku.BelongChosaUnit;
                    }
                }

                ryuboku.SetFlag((Ryuboku.Flag)ResourceTables.GetInt(220), true);
                this.CurrentChosaData.Ryubokus.Add(ryuboku);

                bool inArea = false;
                if (this.ryubokuPlot.Area != null && this.ryubokuPlot.Area.IsWithinDistance(point, ResourceTables.GetDouble(15)))
                {
                    inArea = true;
                }

                this.AddRyuboku(ryuboku, inArea);
                this.ReloadData();
                this.ryubokuPlot.Invalidate();
                this.UpdateView(false);
            }

            this.Enabled = true;
        }

        private void OnRyubokuMoveEnd(object sender, RyubokuMoveEndEventArgs e)
        {
            Ryuboku ryuboku = e.Ryuboku;
            bool outOfArea = ryuboku.IsOutOfArea;
            GeometryFactory factory = new GeometryFactory();
            Point point = (Point)factory.CreatePoint(new Coordinate(ryuboku.X, ryuboku.Y));

            bool outside = true;
            if (this.ryubokuPlot.Area != null && this.ryubokuPlot.Area.IsWithinDistance(point, ResourceTables.GetDouble(15)))
            {
                outside = false;
            }

            if (outOfArea != outside)
            {
                ryuboku.SetFlag((Ryuboku.Flag)ResourceTables.GetInt(4), outside);
                this.RefreshGrid();
            }

            this.ryubokuPlot.Invalidate();
            this.UpdateView(false);
        }

        private void OnRyubokuQuickChange(object sender, RyubokuQuickChangeEventArgs e)
        {
            string text = string.Empty;

            List<Ryuboku> rs = new List<Ryuboku>();
            RyubokuQuickChangeType type = e.Type;
            if (type == RyubokuQuickChangeType.All)
            {
                text = StringResources.GetString(6238);
                rs = this.CurrentChosaData.Ryubokus;
            }
            else if (type == RyubokuQuickChangeType.Selected)
            {
                text = StringResources.GetString(6212);
                rs = this.CurrentChosaData.Ryubokus.Where(IsSelectedRyuboku).ToList();
            }
            else if (type == RyubokuQuickChangeType.Filtered && this.chosaData.Ryubokus.Any(IsFilteredRyuboku))
            {
                text = StringResources.GetString(6334);
                rs = this.CurrentChosaData.Ryubokus.Where(MatchesFilterState).ToList();
            }
            else if (type == RyubokuQuickChangeType.InArea && this.ryubokuPlot.Area != null)
            {
                text = StringResources.GetString(6289);
                rs = this.CurrentChosaData.Ryubokus.Where(IsTargetRyuboku).ToList();
            }
            else if ((int)type == ResourceTables.GetInt(4) && this.ryubokuPlot.Area != null)
            {
                text = StringResources.GetString(6389);
                rs = this.CurrentChosaData.Ryubokus.Where(MatchesTargetState).ToList();
            }

            if (Enumerable.Any(rs) == false || MessageBox.Show(text + StringResources.GetString(6377), StringResources.GetString(1833), MessageBoxButtons.YesNo, (MessageBoxIcon)ResourceTables.GetInt(37)) != DialogResult.Yes) return;

            this.ApplyQuickChange(rs, false);
        }

        private static int GetRyubokuValue(Ryuboku ryuboku)
        {
            return ryuboku.Number;
        }

        private static bool IsPlotEntryVisible(ChartRow row)
        {
            return row.Ryuboku.IsExcluded == false;
        }
    }
}
