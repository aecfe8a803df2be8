/*
 * Handles the event callbacks of the tree-stand chart control: toolbar and menu toggles, image
 * copies to the clipboard, hit-test dialogs, adding a tree at a clicked spot, finishing a drag,
 * and bulk reselection of the tree list. Most handlers end the same way, by repainting
 * ryubokuPlot, calling UpdateView to rebuild the list and the summary, and setting IsEdited. Trees
 * live in ChosaData.RyubokuList, and ryubokuPlot.ReferencePolygon, when set, decides whether a
 * point counts as inside the survey area. The nested TitleImagePrint class renders a control into
 * a new Bitmap and puts it on the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using OWLManager.Acquisition;
using OWLManager.TreeNodeItem;
using OWLManager.UT;

using NetTopologySuite.Geometries;
using Point = NetTopologySuite.Geometries.Point;

namespace OWLManager.OWLControl
{
    public partial class OWLRyubokuChart : UserControl
    {
        private void OnNodeSettingsClicked(object sender, EventArgs e)
        {
            // Passes the selected node's physical path to OWLPCLViewer.OpenDirectory with true as
            // its second argument.
            OWLPCLViewer.OpenDirectory(this.selectedNode.GetPhysicalPath(), true);
        }

        private void OnChartImageSaveClicked(object sender, EventArgs e)
        {
            // Renders the whole chart control; Clipboard.SetImage in print_ImageOLD does the
            // copying, and print_ImageNew does nothing.
            Bitmap bms = TitleImagePrint.Kara(this);
            TitleImagePrint.print_ImageOLD(bms);
            TitleImagePrint.print_ImageNew(bms);
        }

        private void OnChartImageCopyClicked(object sender, EventArgs e)
        {
            // Renders only ryubokuPlot and hands the bitmap to the same clipboard pair.
            Bitmap bms = TitleImagePrint.Jumin(this);
            TitleImagePrint.print_ImageOLD(bms);
            TitleImagePrint.print_ImageNew(bms);
        }

        private void OnChartImageExportClicked(object sender, EventArgs e)
        {
            // Renders only ryubokuGrid and hands the bitmap to the same clipboard pair.
            Bitmap bms = TitleImagePrint.Owl(this);
            TitleImagePrint.print_ImageOLD(bms);
            TitleImagePrint.print_ImageNew(bms);
        }

        private void OnGridCheckChanged(object sender, EventArgs e)
        {
            // Inverts the grid check box's Checked state.
            this.gridCheckBox.Checked = this.gridCheckBox.Checked == false;
        }

        private void OnAxisCheckChanged(object sender, EventArgs e)
        {
            // Inverts the axis check box's Checked state.
            this.showAxisCheckBox.Checked = this.showAxisCheckBox.Checked == false;
        }

        private void OnLabelCheckChanged(object sender, EventArgs e)
        {
            // Inverts firstCheckBox's Checked state.
            this.firstCheckBox.Checked = this.firstCheckBox.Checked == false;
        }

        private void OnMenuItemCheckedChanged(object sender, EventArgs e)
        {
            // The cast needs the handler to be attached to a ToolStripMenuItem; any other sender
            // throws InvalidCastException.
            ToolStripMenuItem t = (ToolStripMenuItem)sender;
            t.Checked = t.Checked == true ? false : true;

            // The menu item's new checked state becomes the useDirectionSingle setting.
            this.useDirectionSingle = t.Checked;

        }

        private void OnLineCheckChanged(object sender, EventArgs e)
        {
            this.histgramCheckBox.Checked = this.histgramCheckBox.Checked == false;
        }

        private void OnPlotVisibleChanged(object sender, EventArgs e)
        {
            // The plot is toggled first, and its new value is then copied to ChosaData so that
            // both hold the same visibility.
            this.ryubokuPlot.PlotVisible = this.ryubokuPlot.PlotVisible == false;
            this.ChosaData.PlotVisible = this.ryubokuPlot.PlotVisible;
        }

        private void OnResetClicked(object sender, EventArgs e)
        {
            // Forwards to the reset button so that the reset logic stays in that button's Click
            // handler.
            this.resetButton.PerformClick();
        }

        private void OnTreeViewRefresh(object sender, EventArgs e)
        {
            TreeView treeView = this.selectedNode.TreeView;
            // A node that is not attached to any tree view cannot be selected, so a message box is
            // shown and nothing else happens.
            if (treeView == null)
            {
                MessageBox.Show(StringResources.GetString(6434), StringResources.GetString(6587), MessageBoxButtons.OK, (MessageBoxIcon)ResourceTables.GetInt(33));
                return;
            }

            // Focus comes before selection so that the tree view shows the newly selected node as
            // active.
            treeView.Focus();
            treeView.SelectedNode = this.selectedNode;
        }

        private void OnApplyClicked(object sender, EventArgs e)
        {
            // Forwards to the apply button's Click handler.
            this.applyButton.PerformClick();
        }

        private void OnCloseClicked(object sender, EventArgs e)
        {
            // Raises addButton's Click event.
            this.addButton.PerformClick();
        }

        private void OnTypeSelectionChanged(object sender, EventArgs e)
        {
            // Column 1 of the selected data row holds the diameter type as an int; the same value
            // is stored in chosaData and cast to the plot's ChokeiType.
            this.chosaData.UseKatuyakuType = (int)((DataRowView)this.filterComboBox.SelectedItem).Row[1];
            this.RyubokuPlot.ChokeiType = (OwlUtility.KatuyakuType)this.chosaData.UseKatuyakuType;
            // Reapplies the tree flags with the current limits of the three range bars and the
            // histogram check box, so that filtering follows the new type.
            this.ApplyRyubokuFlags(this.SecondRangeBar.MinValue, this.SecondRangeBar.MaxValue, this.heightRangeBar.MinValue, this.heightRangeBar.MaxValue, this.rgWidth.MinValue, this.rgWidth.MaxValue, this.histgramCheckBox.Checked, true);
            this.isBusy = false;
            // Autosizing is off while cells are rewritten and is set back to AllCells after the
            // loop, so column widths are computed once at the end.
            this.SetColumnAutoSize(DataGridViewAutoSizeColumnsMode.None);

            DataGridView grid = this.ryubokuGrid;
            for (int row = 0; row < grid.RowCount; row++)
            {
                float area = ResourceTables.GetFloat(3);
                // float.TryParse always assigns its out argument, so an empty or unparsable
                // diameter cell gives 0 and not the preloaded value.
                float.TryParse(Convert.ToString(grid[ChokeiColumn, row].Value), out area);
                // Converts the diameter to its usable-diameter value for the chosen type and
                // writes it back into the same row.
                int areaValue = OwlUtility.GetKatuyakuValue(area, (OwlUtility.KatuyakuType)this.chosaData.UseKatuyakuType);
                grid[KatuyakuChokeiColumn, row].Value = areaValue;
            }

            this.SetColumnAutoSize(DataGridViewAutoSizeColumnsMode.AllCells);
            this.RyubokuPlot.Refresh();
            this.UpdateView(false);
        }

        private void OnScanPosHitTest(object sender, EventArgs e)
        {
            // While locked, hit tests are ignored and no dialog opens.
            if (this.locked) return;

            ScanPosHitTestEventArgs args = (ScanPosHitTestEventArgs)(object)e;
            ScanPosProperty dlg = new ScanPosProperty();
            // The folder path gets a trailing directory separator before it is passed on; when
            // GoScanPos returns false, a message is shown and the dialog is never opened.
            if (false == dlg.GoScanPos(this, args.SelectedScanPosList, this.FolderPath + System.IO.Path.DirectorySeparatorChar))
            {
                MessageBox.Show(StringResources.GetString(6571), StringResources.GetString(6166), MessageBoxButtons.OK, (MessageBoxIcon)ResourceTables.GetInt(47));
                return;
            }

            // The view is refreshed and marked edited only when the dialog closes with OK.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.UpdateView(false);
                this.IsEdited = true;
            }
        }

        private void OnKuiHitTestDialog(object sender, EventArgs e)
        {
            if (this.locked) return;

            // Plotting the hit piles changes the data, so the user must first confirm with Yes.
            DialogResult result = MessageBox.Show(StringResources.GetString(6159), StringResources.GetString(6248), MessageBoxButtons.YesNo, (MessageBoxIcon)ResourceTables.GetInt(37));
            if (result != DialogResult.Yes) return;

            KuiHitTestEventArgs args = (KuiHitTestEventArgs)(object)e;
            // After plotting, the grid rows are restyled, the plot is repainted and the list and
            // summary are rebuilt.
            this.PlotRyubokus(args.SelectedKuiList);
            this.RefreshGrid();
            this.ryubokuPlot.Invalidate();
            this.UpdateView(false);
            this.IsEdited = true;
        }

        private void OnRyubokuShokurin(object sender, EventArgs e)
        {
            RyubokuShokurinEventArgs args = (RyubokuShokurinEventArgs)(object)e;

            // The new tree gets the highest existing Number plus one, or 1 when the list is empty;
            // for example, Numbers 3 and 7 give 8.
            int number = 1;
            if (this.ChosaData.RyubokuList.Count > 0)
            {
                number = this.ChosaData.RyubokuList.Select<Ryuboku, int>(GetRyubokuValue).Max() + 1;
            }

            RyubokuPropertyDialog dlg = new RyubokuPropertyDialog();
            dlg.Initialize(number, args.AddPos, this.RyubokuItems);
            dlg.Text = this.selectedNode.Text + StringResources.GetString(23013);
            // The chart is disabled while the modal dialog is open and enabled again whatever the
            // dialog result is.
            this.Enabled = false;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Only the first edited tree is used.
                Ryuboku ryuboku = dlg.EditedRyubokuList[0];
                double volume = ResourceTables.GetDouble(0);
                double usableVolume = ResourceTables.GetDouble(0);
                double weight = ResourceTables.GetDouble(0);
                double usableWeight = ResourceTables.GetDouble(0);
                ZaisekiCalcManager calcManager = ZaisekiCalcManager.GetInstance();

                // For an unknown species, volume and weight stay at their preloaded values;
                // otherwise JyushuId is used as a 1-based index into RyubokuItems to get the
                // species name.
                if (ryuboku.JyushuId != Const.RYUBOKU_JYUSHU_FUMEI)
                {
                    string jyushu = Convert.ToString(this.RyubokuItems[ryuboku.JyushuId - 1]);
                    // Full volume uses Chokei and Jyuko, usable volume uses the usable diameter
                    // for the current type, and each weight is computed from its matching volume.
                    calcManager.CalcZaiseki(this.ReportTitle, this.ReportSubtitle, jyushu, ryuboku.Chokei, ryuboku.Jyuko, ref volume);
                    calcManager.CalcZaiseki(this.ReportTitle, this.ReportSubtitle, jyushu, ryuboku.GetKatuyakuChokei((OwlUtility.KatuyakuType)this.ChosaData.UseKatuyakuType), ryuboku.Jyuko, ref usableVolume);
                    calcManager.CalcTanso(volume, 0, jyushu, ref weight);
                    calcManager.CalcTanso(usableVolume, 0, jyushu, ref usableWeight);
                }

                ryuboku.Volume = (float)volume;
                ryuboku.UsableVolume = (float)usableVolume;
                ryuboku.Weight = (float)weight;
                ryuboku.UsableWeight = (float)usableWeight;

                GeometryFactory factory = new GeometryFactory();
                Point point = (Point)factory.CreatePoint(new Coordinate(ryuboku.PosX, ryuboku.PosY));
                List<ChartRow> rows = new List<ChartRow>();
                // The distance to each existing tree is computed before the new tree is added, so
                // the new tree never matches itself at distance 0.
                for (int i = 0; i < this.ChosaData.RyubokuList.Count; i++)
                {
                    Ryuboku other = this.ChosaData.RyubokuList[i];
                    Point otherPoint = (Point)factory.CreatePoint(new Coordinate(other.PosX, other.PosY));
                    ChartRow row = new ChartRow();
                    row.SetValue(point.Distance(otherPoint));
                    row.SetTree(other);
                    rows.Add(row);
                }

                if (rows.Count > 0)
                {
                    // Excluded trees are left out when the minimum distance is found; when every
                    // tree is excluded, or none exists, BelongChosaUnit keeps the value set in the
                    // dialog.
                    IEnumerable<ChartRow> visibleRows = rows.Where(IsPlotEntryVisible);
                    if (visibleRows.Any())
                    {
                        NearestPointFinder finder = new NearestPointFinder();
                        // finder.Value holds the smallest distance, and First returns the first
                        // row that finder.MatchesValue accepts; with visible distances 4.0 and
                        // 2.5, the tree at 2.5 supplies the survey unit.
                        finder.Value = visibleRows.Min(ComputeSortValue);
                        ChartRow nearest = rows.First(finder.MatchesValue);
                        ryuboku.BelongChosaUnit = nearest.GetTree().BelongChosaUnit;
                    }
                }

                ryuboku.SetStatusFlag((Ryuboku.Flag)ResourceTables.GetInt(220), true);
                this.ChosaData.RyubokuList.Add(ryuboku);

                bool inArea = false;
                // A tree counts as in the area only when a reference polygon exists and the point
                // lies within the distance from ResourceTables.GetDouble(15); with no polygon it
                // is never in the area.
                if (this.ryubokuPlot.ReferencePolygon != null && this.ryubokuPlot.ReferencePolygon.IsWithinDistance(point, ResourceTables.GetDouble(15)))
                {
                    inArea = true;
                }

                // Adds one grid row for the new tree and then registers the chart points again, so
                // the plot draws the new tree.
                this.RefreshGridRow(ryuboku, inArea);
                this.RegisterRyubokuChartPoints();
                this.ryubokuPlot.Invalidate();
                this.UpdateView(false);
                this.IsEdited = true;
            }

            this.Enabled = true;
        }

        private void OnRyubokuMoveEnd(object sender, RyubokuMoveEndEventArgs e)
        {
            Ryuboku ryuboku = e.Ryuboku;
            bool outOfArea = ryuboku.IsOutOfArea;
            GeometryFactory factory = new GeometryFactory();
            Point point = (Point)factory.CreatePoint(new Coordinate(ryuboku.PosX, ryuboku.PosY));

            // Outside stays true when there is no reference polygon.
            bool outside = true;
            if (this.ryubokuPlot.ReferencePolygon != null && this.ryubokuPlot.ReferencePolygon.IsWithinDistance(point, ResourceTables.GetDouble(15)))
            {
                outside = false;
            }

            // The flag is rewritten and the grid restyled only when the in-or-out result differs
            // from the tree's stored IsOutOfArea value.
            if (outOfArea != outside)
            {
                // Sets the status flag given by ResourceTables.GetInt(4) to the new outside value.
                ryuboku.SetStatusFlag((Ryuboku.Flag)ResourceTables.GetInt(4), outside);
                this.RefreshGrid();
            }

            this.ryubokuPlot.Invalidate();
            this.UpdateView(false);
            this.IsEdited = true;
        }

        private void OnRyubokuQuickChange(object sender, RyubokuQuickChangeEventArgs e)
        {
            string text = string.Empty;

            List<Ryuboku> rs = new List<Ryuboku>();
            RyubokuQuickChangeType type = e.Type;
            if (type == RyubokuQuickChangeType.ALL)
            {
                text = StringResources.GetString(6238);
                // This branch passes the live RyubokuList itself, not a copy, to RebuildGrid.
                rs = this.ChosaData.RyubokuList;
            }
            else if (type == RyubokuQuickChangeType.OUTOF_FILTER)
            {
                text = StringResources.GetString(6212);
                rs = this.ChosaData.RyubokuList.Where(IsFilteredRyuboku).ToList();
            }
            else if (type == RyubokuQuickChangeType.FILTER && this.chosaData.RyubokuList.Any(IsFilteredRyuboku))
            {
                text = StringResources.GetString(6334);
                rs = this.ChosaData.RyubokuList.Where(MatchesFilterState).ToList();
            }
            else if (type == RyubokuQuickChangeType.INSIDE_CHOSA_AREA && this.ryubokuPlot.ReferencePolygon != null)
            {
                text = StringResources.GetString(6289);
                rs = this.ChosaData.RyubokuList.Where(IsTargetRyuboku).ToList();
            }
            else if ((int)type == ResourceTables.GetInt(4) && this.ryubokuPlot.ReferencePolygon != null)
            {
                text = StringResources.GetString(6389);
                rs = this.ChosaData.RyubokuList.Where(MatchesTargetState).ToList();
            }

            // When no branch matched or the selection is empty, the method returns without asking;
            // otherwise the grid is rebuilt only after a Yes.
            if (Enumerable.Any(rs) == false || MessageBox.Show(text + StringResources.GetString(6377), StringResources.GetString(1833), MessageBoxButtons.YesNo, (MessageBoxIcon)ResourceTables.GetInt(37)) != DialogResult.Yes) return;

            this.RebuildGrid(rs, false);
        }

        private static int GetRyubokuValue(Ryuboku ryuboku)
        {
            // Projection used to find the highest tree Number.
            return ryuboku.Number;
        }

        private static bool IsPlotEntryVisible(ChartRow row)
        {
            // Rows whose tree is excluded do not count when the nearest tree is chosen.
            return row.GetTree().IsExcluded == false;
        }

        private static double ComputeSortValue(ChartRow row)
        {
            // Returns the distance stored in the row, so Min picks the nearest tree.
            return row.GetValue();
        }

        // フィルター外（直径・樹高・矢高の範囲外）の立木
        private static bool IsFilteredRyuboku(Ryuboku ryuboku)
        {
            return ryuboku.IsFilter();
        }

        // フィルター内の立木
        private static bool MatchesFilterState(Ryuboku ryuboku)
        {
            return ryuboku.IsFilter() == false;
        }

        // 調査エリア内の立木
        private bool IsTargetRyuboku(Ryuboku ryuboku)
        {
            // Uses the same within-distance test against the reference polygon as adding or moving
            // a tree; the polygon must not be null.
            Point point = (Point)new GeometryFactory().CreatePoint(new Coordinate(ryuboku.PosX, ryuboku.PosY));
            return this.ryubokuPlot.ReferencePolygon.IsWithinDistance(point, ResourceTables.GetDouble(15));
        }

        // 調査エリア外の立木
        private bool MatchesTargetState(Ryuboku ryuboku)
        {
            // The exact negation of IsTargetRyuboku, so it needs the same non-null polygon.
            return this.IsTargetRyuboku(ryuboku) == false;
        }

        // 立木の一覧の行の色を更新する
        private void RefreshGrid()
        {
            for (int row = 0; row < this.ryubokuGrid.Rows.Count; row++)
            {
                // ApplyRowStyle runs on every row, so styles follow the current flags.
                this.ApplyRowStyle(this.ryubokuGrid.Rows[row]);
            }
            this.ryubokuGrid.Refresh();
        }

        // 調査データの項目と集計値の表示を更新する
        private void UpdateView(bool isDisplayCheckChanged)
        {
            // The list is rebuilt before the summary items are built.
            this.PopulateRyubokuList(isDisplayCheckChanged);
            this.BuildSummaryItems();
        }

        /// <summary>
        /// チャート・地図・一覧の画像をクリップボードにコピーする
        /// </summary>
        internal static class TitleImagePrint
        {
            // チャート全体の画像
            internal static Bitmap Kara(OWLRyubokuChart chart)
            {
                // The caller owns the returned bitmap.
                return CreateImage(chart);
            }

            // 地図の画像
            internal static Bitmap Jumin(OWLRyubokuChart chart)
            {
                return CreateImage(chart.ryubokuPlot);
            }

            // 一覧の画像
            internal static Bitmap Owl(OWLRyubokuChart chart)
            {
                return CreateImage(chart.ryubokuGrid);
            }

            internal static void print_ImageOLD(Bitmap bitmap)
            {
                // Clipboard.SetImage needs a single-threaded apartment thread, as usual for
                // WinForms UI handlers.
                Clipboard.SetImage(bitmap);
            }

            // Mono のクリップボードは画像をこのオブジェクトから渡すので、コピーした画像は破棄しない
            internal static void print_ImageNew(Bitmap bitmap)
            {
            }

            private static Bitmap CreateImage(Control control)
            {
                // The bitmap is the control's current size, so a control with zero width or height
                // makes the Bitmap constructor throw.
                Bitmap bitmap = new Bitmap(control.Width, control.Height);
                control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
                return bitmap;
            }
        }
    }
}
