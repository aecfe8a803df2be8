/*
 * Fills and maintains the Ryuboku grid of the chart control, and loads and saves its chosa data.
 * PlotRyubokus turns each given Kui into a new Ryuboku, moves it from the chosa data's Kui list
 * into its Ryuboku list and hands it to RefreshGridRow. RefreshGridRow adds a grid row tagged with
 * that Ryuboku, sets its drawn and out-of-range flags from the plot and the filter controls,
 * styles the row and re-sorts the grid unless the chart is still being filled. RebuildGrid later
 * finds rows by that Tag to copy changed values back, re-registers the chosa data lists with the
 * plot and deselects every Kui in the chosa data. The static save and load methods stamp the data
 * version on save and, on load, convert the point list of version 0 files into vertex lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using NetTopologySuite.Geometries;
using OWLManager.UT;
using OWLManager.Acquisition;
using Point = NetTopologySuite.Geometries.Point;


namespace OWLManager.OWLControl
{
    /// <summary>
    /// Owl-Ryuboku Chart with Ryuboko List
    /// </summary>
    public partial class OWLRyubokuChart : UserControl
    {
        #region Methods

        /// <summary>
        /// Plot Ryubokus generated from Kuis
        /// </summary>
        /// <param name="kuiList">kui list</param>
        private void PlotRyubokus(List<Kui> kuiList)
        {
            GeometryFactory geoFactory = null;
            Point nextKuiPoint = null;
            bool isDrawEnable = false;

            int mbCounter = 0;
            // Walks the given Kuis by index and creates one generated middle Ryuboku per Kui,
            // placed at the Kui's X, Y and Z.
            while (mbCounter < kuiList.Count)
            {
                Ryuboku mbRyuboku = new Ryuboku();
                mbRyuboku.distance = 1;

                // The new distance is one above the largest distance already in the list, or 1
                // when the list is empty. Each new Ryuboku is added before the next pass, so
                // distances keep climbing: with existing distances 3 and 5, two Kuis get 6 and 7.
                if (this.ChosaData.RyubokuList.Count > 0)
                {
                    mbRyuboku.distance = this.ChosaData.RyubokuList.Max(r => r.distance) + 1;
                }

                mbRyuboku.PosX = kuiList[mbCounter].X;
                mbRyuboku.PosY = kuiList[mbCounter].Y;
                mbRyuboku.GroundZ = kuiList[mbCounter].Z;
                mbRyuboku.MinScale = chartScaleMin;
                mbRyuboku.MaxScale = chartScaleMax;
                mbRyuboku.SetStatusFlag(Ryuboku.Flag.GeneratedMidleRyuboku, true);

                // Removes every entry equal to this Kui from the chosa data's Kui list before the
                // Ryuboku created from it joins the Ryuboku list.
                this.chosaData.KuiList.RemoveAll(k => k == kuiList[mbCounter]);

                this.ChosaData.RyubokuList.Add(mbRyuboku);

                geoFactory = new GeometryFactory();
                nextKuiPoint =
                        (Point)geoFactory.CreatePoint
                        (new Coordinate(mbRyuboku.PosX, mbRyuboku.PosY));

                isDrawEnable = false;
                // The Ryuboku counts as drawn only when the plot has a reference polygon and the
                // point lies within the resource-table distance of it. With no polygon the flag
                // stays false.
                if (this.RyubokuPlot.ReferencePolygon != null
                    && this.RyubokuPlot.ReferencePolygon.IsWithinDistance(nextKuiPoint, ResourceTables.GetDouble(15)))
                {
                    isDrawEnable = true;
                }

                // Adds the grid row and stores the drawn state as the SODLineDrawn flag.
                this.RefreshGridRow(mbRyuboku, isDrawEnable);

                mbCounter += 1;
            }
        }

        /// <summary>
        /// Add Ryuboku to Grid and refresh its flags
        /// </summary>
        /// <param name="ryuboku">edited ryuboku</param>
        /// <param name="isDrawn">if drawn on the map</param>
        private void RefreshGridRow(Ryuboku ryuboku, bool isDrawn)
        {
            // Scales the diameter by a resource-table factor and rounds it for the scaled diameter
            // column, which is the third-to-last value in the row.
            float scaledChokei = OwlUtility.Round((float)(ryuboku.Chokei * ResourceTables.GetDouble(13)), 1);

            // Rows.Add returns the new row's index, used below to reach the row and its NoColumn
            // cell.
            int index = ryubokuGrid.Rows.Add(ryuboku.RyubokuId,
                                             ryuboku.No.ToString(),
                                             ryuboku.GetFloorChokeiString(),
                                             ryuboku.GetKatuyakuText((OwlUtility.KatuyakuType)this.ChosaData.UseKatuyakuType),
                                             ryuboku.GetFloorMeasuredChokeiString(),
                                             ryuboku.YachoRyubokuNo.ToString(),
                                             ryuboku.GetFloorJyukoString(),
                                             ryuboku.GetFloorEdashitakoString(),
                                             ryuboku.Zaiseki,
                                             ryuboku.KatuyakuZaiseki,
                                             ryuboku.ColorIndex,
                                             ryuboku.ExemptType,
                                             ryuboku.Biomass,
                                             ryuboku.KatuyakuBiomass,
                                             ryuboku.Remarks,
                                             ryuboku.Memo,
                                             ryuboku.BaseFlag,
                                             ryuboku.Depth,
                                             ryuboku.Width,
                                             ryuboku.AreaKey,
                                             ryuboku.Modified,
                                             ryuboku.Comment,
                                             scaledChokei.ToString(),
                                             ryuboku.PosX.ToString(""),
                                             ryuboku.PosY.ToString(""),
                                             ryuboku.Z.ToString(""),
                                             ryuboku.Visible);

            ryuboku.SetStatusFlag(Ryuboku.Flag.SODLineDrawn, isDrawn);

            // In class mode the diameter class is checked against the range bar; otherwise the raw
            // diameter is. With the first box unchecked the flag is cleared. Example: bar range 10
            // to 40, diameter 45, box checked gives the flag set.
            if (this.RyubokuPlot.IsClassMode)
            {
                int chokeiClass = ryuboku.GetChokeiClass((OwlUtility.KatuyakuType)this.ChosaData.UseKatuyakuType);
                ryuboku.SetStatusFlag(Ryuboku.Flag.ChokeiOutOfRange,
                    firstFlagBox.Checked
                    && ((float)chokeiClass < (float)SecondRangeBar.Minimum
                        || (float)chokeiClass > (float)SecondRangeBar.Maximum));
            }
            else
            {
                float chokei = ryuboku.Chokei;
                ryuboku.SetStatusFlag(Ryuboku.Flag.ChokeiOutOfRange,
                    firstFlagBox.Checked
                    && (chokei < SecondRangeBar.Minimum
                        || chokei > SecondRangeBar.Maximum));
            }

            float jyuko = ryuboku.Jyuko;
            // The height bar's bounds are multiplied by its ValueRatio before comparing. Example:
            // Minimum 5, Maximum 30, ratio 0.5 flags heights below 2.5 or above 15, but only while
            // the second box is checked.
            ryuboku.SetStatusFlag(Ryuboku.Flag.JyukoOutOfRange,
                secondFlagBox.Checked
                && (jyuko < (float)heightRangeBar.Minimum * heightRangeBar.ValueRatio
                    || jyuko > (float)heightRangeBar.Maximum * heightRangeBar.ValueRatio));

            DataGridViewRow row = ryubokuGrid.Rows[index];
            // The Tag holds the Ryuboku itself; RebuildGrid relies on it to find this row by
            // reference.
            row.Tag = ryuboku;
            row.Selected = true;

            //for view
            ApplyRowStyle(row);

            ryubokuGrid[NoColumn, index].Value = ryuboku.RyubokuId;

            // while the chart is being filled (ShowChart), it sorts once at the end
            if (isInitialized) return;

            // Re-applies the grid's current sort column and direction so the new row lands in
            // sorted position.
            string sortedColumnName = ryubokuGrid.SortedColumn.Name;
            ListSortDirection direction =
                ryubokuGrid.SortOrder == SortOrder.Ascending
                    ? ListSortDirection.Ascending
                    : ListSortDirection.Descending;

            ryubokuGrid.Sort(ryubokuGrid.Columns[sortedColumnName], direction);
            ryubokuGrid.Refresh();
        }

        /// <summary>
        /// Update Kui Selection State
        /// </summary>
        /// <param name="value">value</param>
        private void UpdateSelectionState(bool value)
        {
            // ToList forces the Select to run, so the assignment reaches every Kui. The plot is
            // then refreshed to show the new selection.
            this.chosaData.KuiList.Select(kui => kui.Selected = value).ToList();

            this.ryubokuPlot.Refresh();
        }

        /// <summary>
        /// Register the points of the chosa data (scan points, Ryubokus, Kuis) to the plot
        /// </summary>
        private void RegisterRyubokuChartPoints()
        {
            // Hands the chosa data's scan points, Ryuboku and Kui lists and the OWL file name to
            // the plot. RebuildGrid calls this after updating rows.
            this.ryubokuPlot.ChosaXYPoints = this.chosaData.XyList;
            this.ryubokuPlot.RyubokuList = this.chosaData.RyubokuList;
            this.ryubokuPlot.KuiList = this.chosaData.KuiList;
            this.ryubokuPlot.ryubokuNames = this.chosaData.GetOwlFileName();
        }

        /// <summary>
        /// Rebuild Ryuboku Grid
        /// </summary>
        /// <param name="ryubokuList">changed ryuboku list</param>
        /// <param name="isUpdating">if the caller already suspended layout</param>
        internal void RebuildGrid(List<Ryuboku> ryubokuList, bool isUpdating = false)
        {
            // Unless the caller already did so, turns off column auto-sizing and suspends list
            // view updates for the duration of the rebuild, restoring both at the end.
            if (!isUpdating)
            {
                this.SetColumnAutoSize(DataGridViewAutoSizeColumnsMode.None);
                chosaInfoListView.BeginUpdate();
            }

            for (int counter = 0; counter < ryubokuList.Count; counter++)
            {
                // The quick change panel is updated for every Ryuboku passed in, even one with no
                // grid row.
                quickChangePanel.ChangeRyubokuStatus(ryubokuList[counter]);

                // Linear search matching the row Tag by reference; a Ryuboku with no matching row
                // is skipped.
                DataGridViewRow row = ryubokuGrid.Rows.Cast<DataGridViewRow>()
                    .FirstOrDefault(r => r.Tag == ryubokuList[counter]);

                if (row != null)
                {
                    // Copies the six editable values back into their columns, then restyles the
                    // row so its appearance follows the new values.
                    row.Cells[KanbatuColumn].Value = ryubokuList[counter].BaseFlag;
                    row.Cells[DeleteColumn].Value = ryubokuList[counter].AreaKey;
                    row.Cells[PendingColumn].Value = ryubokuList[counter].Depth;
                    row.Cells[KyokaiColumn].Value = ryubokuList[counter].Width;
                    row.Cells[JyushuColumn].Value = ryubokuList[counter].ColorIndex;
                    row.Cells[StatusColumn].Value = ryubokuList[counter].ExemptType;

                    ApplyRowStyle(row);
                }
            }

            ryubokuGrid.Refresh();

            this.RegisterRyubokuChartPoints();
            // Rebuilding clears the selection of every Kui in the chosa data.
            this.UpdateSelectionState(false);

            if (!isUpdating)
            {
                chosaInfoListView.EndUpdate();
                this.SetColumnAutoSize(DataGridViewAutoSizeColumnsMode.AllCells);
            }
        }

        #endregion // Methods

        #region Properties

        /// <summary>
        /// Gets or Sets if File-Dialog is Opened
        /// </summary>
        public bool IsFileDialogOpen
        {
            get
            {
                return fileDialogOpen;
            }

            set
            {
                fileDialogOpen = value;
            }
        }

        /// <summary>
        /// Gets or Sets if Ryuboku-Property-Dialog is Opened
        /// </summary>
        public bool IsRyubokuPropertyDialogOpen
        {
            get
            {
                return isSorted;
            }

            set
            {
                isSorted = value;
            }
        }

        /// <summary>
        /// Gets or Sets if Ryuboku Flag is Changed
        /// </summary>
        public bool IsRyubokuFlagChanged
        {
            get
            {
                return flagChanged;
            }

            set
            {
                flagChanged = value;
            }
        }

        /// <summary>
        /// Gets or Sets Edited Ryuboku ID
        /// </summary>
        public int editedRyubokuId
        {
            get
            {
                return editedId;
            }

            set
            {
                editedId = value;
            }
        }

        /// <summary>
        /// Gets or Sets Edited Ryuboku Flag
        /// </summary>
        public uint editedRyubokuFlag
        {
            get
            {
                return editedFlag;
            }

            set
            {
                editedFlag = value;
            }
        }

        /// <summary>
        /// Gets OWLGeo-Map
        /// </summary>
        public OWLRyubokuPlot RyubokuPlot
        {
            // Used above for the reference polygon and the class mode switch.
            get
            {
                return ryubokuPlot;
            }
        }

        #endregion // Properties

        #region Other APIs

        /// <summary>
        /// IDisposable Interface : Dispose
        /// </summary>
        /// <param name="disposing">disposing</param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose; the base class is
            // disposed in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Save chosa data
        /// </summary>
        /// <param name="savePath">save path</param>
        /// <param name="chosaData">chosa data</param>
        public static void SaveChosaData(string savePath, ChosaData chosaData)
        {
            // update file version
            chosaData.DataVersion = Const.CHOSA_DATA_VERSION;

            // The passed object is changed in place, so the caller's data carries the current
            // version after saving.
            ConfigSaver.Serialize(savePath, typeof(ChosaData), chosaData);
        }

        /// <summary>
        /// Load chosa data
        /// </summary>
        /// <param name="loadPath">load path</param>
        /// <returns>chosa data</returns>
        public static ChosaData LoadChosaData(string loadPath)
        {
            ChosaData data = ConfigLoader.Deserialize(loadPath, typeof(ChosaData)) as ChosaData;

            // Returns the data unchanged when loading yields nothing of type ChosaData, when the
            // version is not 0, or when there is no old point list to convert.
            if (data == null || data.DataVersion != 0 || data.RyubokuSelectVertexList == null)
            {
                return data;
            }

            // convert points of older files to vertex list
            data.RyubokuSelectVertexListEx = new List<VertexList>();

            int counter = 0;
            // Builds one VertexList per old point from its X and Y, keeping the original order.
            while (counter < data.RyubokuSelectVertexList.Count)
            {
                data.RyubokuSelectVertexListEx.Add(new VertexList(data.RyubokuSelectVertexList[counter].X, data.RyubokuSelectVertexList[counter].Y));

                counter += 1;
            }

            return data;
        }

        #endregion // Other APIs
    }
}
