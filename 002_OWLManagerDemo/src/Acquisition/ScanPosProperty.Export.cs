/*
 * Exports the survey points edited in this form as GIS files and writes the form's grid edits back
 * to the survey data, along with the grid's cell-editing key filters. The export handler runs a
 * chain of checks and aborts at the first failure. It empties the two GIS output folders, writes a
 * point shapefile into each from a fresh copy of the chart data, confirms the lon/lat CSV exists
 * and then offers to open the output folder. The apply handler copies coordinates back index by
 * index, rebuilds the selection from the grid's check column and closes the dialog with OK. The
 * editing-control handler attaches one of the two key filters according to the column being
 * edited.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using OWLManager.OWLControl;
using OWLManager.UT;

namespace OWLManager.Acquisition
{
    public partial class ScanPosProperty : Form
    {
        [STAThread]
        private void OnExportClick(object e, EventArgs x)
        {
            // One title is shared by every message box the export shows.
            string messageTitle = "DataExport Confirm";
            // When jpw returns false the export stops before any file is deleted or written.
            if (!InstanceHolder358.jpw(this))
            {
                MessageBox.Show("File Out Error : TranCoordinates Error", messageTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // Reprocessing is considered only when there are at least two sensor points and the
            // form is flagged modified. With zero or one point it is skipped even if modified. A
            // false result from ProcessChosaData aborts the export.
            if (this.ChartGeoInfo.SensorjData.Count > 1 && this.IsModified && !this.ProcessChosaData(messageTitle))
            {
                return;
            }
            try
            {
                // Concat puts no separator between OutputFolder and the folder name, so
                // OutputFolder must already end with one for the path to fall inside it.
                string shapeDirWGS = string.Concat(this.OutputFolder, OutputGeoData.GIS_FOLDERNAME_W, Path.DirectorySeparatorChar.ToString());
                if (Directory.Exists(shapeDirWGS))
                {
                    // Files in every subdirectory are deleted but the directories themselves
                    // remain, so no file from an earlier export sits beside the new output.
                    foreach (string str2 in Directory.GetFiles(shapeDirWGS, "*.*", SearchOption.AllDirectories))
                    {
                        File.Delete(str2);
                    }
                }
                string shapeDirJGD = string.Concat(this.OutputFolder, OutputGeoData.GIS_FOLDERNAME_J, Path.DirectorySeparatorChar.ToString());
                if (Directory.Exists(shapeDirJGD))
                {
                    foreach (string str3 in Directory.GetFiles(shapeDirJGD, "*.*", SearchOption.AllDirectories))
                    {
                        File.Delete(str3);
                    }
                }
            }
            catch (Exception exception)
            {
                // Any I/O error while emptying either folder aborts before anything new is
                // written.
                MessageBox.Show("File Out Error : " + exception.Message, messageTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // Starts as None so that an exception in the block below leaves it not Yes, and
            // Explorer is never opened after a failed export.
            DialogResult fileOut_ok = DialogResult.None;
            try
            {
                // Both shapefiles use the same file name and differ only by folder.
                string shpWGS = string.Concat(this.OutputFolder, OutputGeoData.GIS_FOLDERNAME_W, Path.DirectorySeparatorChar.ToString(), OutputGeoData.TMP_SHAPE_FILENAME);
                string shp_jgd2011 = string.Concat(this.OutputFolder, OutputGeoData.GIS_FOLDERNAME_J, Path.DirectorySeparatorChar.ToString(), OutputGeoData.TMP_SHAPE_FILENAME);
                // One copy feeds both shapefile writes, so both are built from identical data.
                ChosaData setdata = this.CreateSurveyCopy();

                // The last argument is false for the W folder and true for the J folder. A failure
                // here returns before the J file is attempted.
                if (!OutputGeoData.CreatePointShapefile(setdata, this.ChartGeoInfo, shpWGS, false))
                {
                    MessageBox.Show("File Out Error : TranCoordinates Error", messageTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (!OutputGeoData.CreatePointShapefile(setdata, this.ChartGeoInfo, shp_jgd2011, true))
                {
                    MessageBox.Show("File Out Error : TranCoordinates Error", messageTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // UpdateCsv(0) writes nothing; it only checks that the lon/lat CSV exists in the W
                // folder. If it is missing, both shapefiles are already on disk but the
                // open-folder prompt is skipped.
                if (!this.UpdateCsv(0))
                {
                    MessageBox.Show("Cannot find Temporary Csv", messageTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                fileOut_ok = MessageBox.Show("OWLShape data has been exported.\nDo you want to open the folder?", messageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            catch (Exception exception2)
            {
                MessageBox.Show("File Out Error : " + exception2.Message, messageTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            if (fileOut_ok != DialogResult.Yes)
            {
                return;
            }
            // The folder argument is the command-line prefix followed by OutputFolder, with the
            // same resource string placed on both sides of it.
            Process.Start("EXPLORER.EXE", string.Concat(Const.EXPLORER_OPEN_COMMANDLINE, StringResources.gju(30808), this.OutputFolder, StringResources.gju(30808)));
        }

        private void ApplyGridEdits(object e, EventArgs x)
        {
            if (!InstanceHolder358.jpw(this))
            {
                MessageBox.Show("Unsaved Data", "Caution", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // Copying is by index and driven only by the target list's count. Each edit list
            // therefore needs at least as many entries as its target, or the indexer throws.
            for (int y = 0; y < this.SurveyData.Gpss.Count; y += 1)
            {
                this.SurveyData.Gpss[y].Latitude = this.ChartGeoInfo.SensorjData[y].Latitude;
                this.SurveyData.Gpss[y].Longitude = this.ChartGeoInfo.SensorjData[y].Longitude;
                this.SurveyData.Gpss[y].MercatorX = this.ChartGeoInfo.SensorjData[y].MercatorX;
                this.SurveyData.Gpss[y].MercatorY = this.ChartGeoInfo.SensorjData[y].MercatorY;
                this.SurveyData.Gpss[y].Kei = this.ChartGeoInfo.SensorjData[y].Kei;
            }

            for (int z = 0; z < this.SurveyData.Ryubokus.Count; z += 1)
            {
                this.SurveyData.Ryubokus[z].Lon = this.ChartGeoInfo.EditRyubokuList[z].Lon;
                this.SurveyData.Ryubokus[z].Lat = this.ChartGeoInfo.EditRyubokuList[z].Lat;
                this.SurveyData.Ryubokus[z].Mx = this.ChartGeoInfo.EditRyubokuList[z].Mx;
                this.SurveyData.Ryubokus[z].My = this.ChartGeoInfo.EditRyubokuList[z].My;
            }

            for (int w = 0; w < this.SurveyData.Kuis.Count; w += 1)
            {
                this.SurveyData.Kuis[w].Lon = this.ChartGeoInfo.EditKuiList[w].Lon;
                this.SurveyData.Kuis[w].Lat = this.ChartGeoInfo.EditKuiList[w].Lat;
                this.SurveyData.Kuis[w].MercatorX = this.ChartGeoInfo.EditKuiList[w].MercatorX;
                this.SurveyData.Kuis[w].MercatorY = this.ChartGeoInfo.EditKuiList[w].MercatorY;
            }

            // The selection is rebuilt from scratch, so rows unchecked in the grid drop out of it.
            this.SurveyData.SelectedItems.Clear();
            for (int row = 0; row < this.dataGrid.Rows.Count; row += 1)
            {
                // The check column's value is cast straight to bool, so every row must hold a bool
                // there.
                if ((bool)this.dataGrid[StringResources.gju(31924), row].Value)
                {
                    this.SurveyData.SelectedItems.Add(Convert.ToString(this.dataGrid[StringResources.gju(31928), row].Value));
                }
            }

            // Setting DialogResult before Close lets the caller read OK after the form closes.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void OnCancelClick(object e, EventArgs x)
        {
            DialogResult cancel = DialogResult.Cancel;
            this.DialogResult = cancel;
            this.Close();
        }

        private void OnFormClosed(object e, FormClosedEventArgs x)
        {
            // The form disposes itself once closed, so callers must read any results before then.
            this.Dispose();
        }

        private void EmptyHandler() { }

        /// <summary>
        /// Builds a new ChosaData from the chart's edited lists through CopyList. FileNames and
        /// MapAngle are assigned directly rather than passed through CopyList.
        /// </summary>
        internal ChosaData CreateSurveyCopy()
        {
            ChosaData copy = new ChosaData();
            CollectionUtil.CopyList(this.ChartGeoInfo.SensorjData, copy.Gpss);
            CollectionUtil.CopyList(this.ChartGeoInfo.EditRyubokuList, copy.Ryubokus);
            CollectionUtil.CopyList(this.ChartGeoInfo.EditOwlXYList, copy.ScanPoints);
            CollectionUtil.CopyList(this.ChartGeoInfo.VertexList, copy.VertexList);
            CollectionUtil.CopyList(this.ChartGeoInfo.EditKuiList, copy.Kuis);
            copy.FileNames = this.FileNames;
            copy.MapAngle = this.ChartGeoInfo.MapAngle;
            return copy;
        }

        /// <summary>
        /// 出力したスキャン位置のテキスト（CSV形式、kind 0:経緯度 それ以外:平面直角座標）がGISデータフォルダにあるか確認します
        /// </summary>
        private bool UpdateCsv(int kind)
        {
            // Kind 0 selects the lon/lat folder and file, and any other value selects the MxMy
            // pair. Both are looked up under the W GIS folder.
            string csvName = kind == 0
                ? string.Concat(OutputGeoData.FOLDERNAME_WKT_LONLAT, OutputGeoData.FILENAME_SCAN_WKT_LONLAT)
                : string.Concat(OutputGeoData.FOLDERNAME_WKT_MXMY, OutputGeoData.FILENAME_SCAN_WKT_MXMY);
            return File.Exists(string.Concat(this.OutputFolder, OutputGeoData.GIS_FOLDERNAME_W, Path.DirectorySeparatorChar.ToString(), csvName));
        }

        /// <summary>
        /// Calls ValidateCell with both flags true on the four named columns of every row.
        /// </summary>
        private void InitializeColumns(object e, EventArgs x)
        {
            string[] columnNames = new string[4];
            columnNames[0] = StringResources.gju(31755);
            columnNames[1] = StringResources.gju(31891);
            columnNames[2] = StringResources.gju(31997);
            columnNames[3] = StringResources.gju(31933);
            for (int row = 0; row < this.dataGrid.Rows.Count; row += 1)
            {
                for (int i = 0; i < columnNames.Length; i += 1)
                {
                    this.ValidateCell(this.dataGrid[columnNames[i], row], true, true);
                }
            }
        }

        private void OnCellContentClick(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            // Stores the cell's value as it was when this event fired in the cell's Tag.
            grid[e.ColumnIndex, e.RowIndex].Tag = grid[e.ColumnIndex, e.RowIndex].Value;
        }

        private void OnEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridViewTextBoxEditingControl textBox = e.Control as DataGridViewTextBoxEditingControl;
            // Editing controls other than a text box get no key filter.
            if (textBox == null)
            {
                return;
            }
            DataGridView grid = (DataGridView)sender;
            OWLDataGridViewFloatTextBoxColumn floatColumn = grid.CurrentCell.OwningColumn as OWLDataGridViewFloatTextBoxColumn;
            int columnIndex = grid.CurrentCell.ColumnIndex;
            if (floatColumn != null)
            {
                if (columnIndex == this.LatColumnIndex || columnIndex == this.LonColumnIndex)
                {
                    // The grid can reuse the editing control across cells. Removing both handlers
                    // before adding one leaves exactly one filter attached, and removing a handler
                    // that was never attached does nothing.
                    textBox.KeyPress -= new KeyPressEventHandler(this.FloatTextBoxColumn_KeyPress);
                    textBox.KeyPress -= new KeyPressEventHandler(this.FloatTextBoxColumn_KeyPressM);
                    textBox.KeyPress += new KeyPressEventHandler(this.FloatTextBoxColumn_KeyPress);
                }
                else if (columnIndex == this.MxColumnIndex || columnIndex == this.CountKind)
                {
                    // MxColumnIndex and CountKind columns get the M variant, which accepts one
                    // extra character.
                    textBox.KeyPress -= new KeyPressEventHandler(this.FloatTextBoxColumn_KeyPress);
                    textBox.KeyPress -= new KeyPressEventHandler(this.FloatTextBoxColumn_KeyPressM);
                    textBox.KeyPress += new KeyPressEventHandler(this.FloatTextBoxColumn_KeyPressM);
                }
            }
            else if (grid.CurrentCell.OwningColumn is DataGridViewTextBoxColumn && columnIndex == ResourceTables.GetInt(23))
            {
                // A plain text column at this index is left with no filter, so every key is
                // accepted. A float column matching none of the indices above keeps whatever
                // filter was already attached.
                textBox.KeyPress -= new KeyPressEventHandler(this.FloatTextBoxColumn_KeyPress);
                textBox.KeyPress -= new KeyPressEventHandler(this.FloatTextBoxColumn_KeyPressM);
            }
        }

        public void FloatTextBoxColumn_KeyPress(object sender, KeyPressEventArgs e)
        {
            // For the configured key with AllowNegative set, the four named columns and the
            // current cell are restored from cached fields. RefreshRowValues is then called with 0
            // and then 1, and the method returns without setting Handled. For any other key,
            // characters inside the GetInt(33) to GetInt(172) range or equal to GetInt(175) or
            // GetInt(10) pass, and everything else is suppressed by setting Handled.
            char num = e.KeyChar;
            if (num == ResourceTables.GetInt(241) && this.AllowNegative)
            {
                this.dataGrid[StringResources.gju(31755), this.RowIndex].Value = this.PrimaryValue;
                this.dataGrid[StringResources.gju(31891), this.RowIndex].Value = this.SecondaryValue;
                this.dataGrid[StringResources.gju(31997), this.RowIndex].Value = this.TertiaryValue;
                this.dataGrid[StringResources.gju(31933), this.RowIndex].Value = this.QuaternaryValue;
                this.dataGrid[this.ColumnIndex, this.RowIndex].Value = this.CachedValue;
                this.RefreshRowValues(0, true);
                this.RefreshRowValues(1, true);
                return;
            }
            bool isDigit = num >= ResourceTables.GetInt(33) && num <= ResourceTables.GetInt(172);
            if (!isDigit && num != ResourceTables.GetInt(175) && num != ResourceTables.GetInt(10))
            {
                e.Handled = true;
            }
        }

        public void FloatTextBoxColumn_KeyPressM(object sender, KeyPressEventArgs e)
        {
            // Behaves the same as FloatTextBoxColumn_KeyPress, except the filter also lets
            // GetInt(63) through.
            char num = e.KeyChar;
            if (num == ResourceTables.GetInt(241) && this.AllowNegative)
            {
                this.dataGrid[StringResources.gju(31755), this.RowIndex].Value = this.PrimaryValue;
                this.dataGrid[StringResources.gju(31891), this.RowIndex].Value = this.SecondaryValue;
                this.dataGrid[StringResources.gju(31997), this.RowIndex].Value = this.TertiaryValue;
                this.dataGrid[StringResources.gju(31933), this.RowIndex].Value = this.QuaternaryValue;
                this.dataGrid[this.ColumnIndex, this.RowIndex].Value = this.CachedValue;
                this.RefreshRowValues(0, true);
                this.RefreshRowValues(1, true);
                return;
            }
            bool isDigit = num >= ResourceTables.GetInt(33) && num <= ResourceTables.GetInt(172);
            if (!isDigit && num != ResourceTables.GetInt(175) && num != ResourceTables.GetInt(10) && num != ResourceTables.GetInt(63))
            {
                e.Handled = true;
            }
        }
    }
}
