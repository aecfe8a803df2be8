/*
 * Keeps the scan-position list in ChartGeoInfo and the dialog's grid in step while the user edits
 * the two degree columns and the two X/Y columns. OnCellValidating and pEditScanPos each check the
 * touched cell with ValidateCell and store the value in the matching ScanPosList entry. When the
 * cell has no error, they convert the pair into the other coordinate system through GeoConverter
 * and round the result. Both then call RefreshRowValues for kind 0 and kind 1, which writes every
 * row's model values back into the four columns and validates them again. AllowNegative lets a
 * single validation pass run on unedited cells and is then cleared, and IsModified records that
 * the dialog has changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using OWLManager.UT;
using OWLManager.OWLControl;
using OWLManager.Acquisition;

namespace OWLManager.Acquisition
{
    /// <summary>
    /// スキャンポジション編集ダイアログ（スキャンポジションプロパティ変更ダイアログ）
    /// </summary>
    public partial class ScanPosProperty : Form
    {
        #region [セルバリデート処理時の定義]
        /// <summary>
        /// セルバリデート処理時の列更新用定義
        /// </summary>
        private void OnCellValidating(object sender,
                                      DataGridViewCellValidatingEventArgs e)
        {
            DataGridViewCell cell;              // セル
            ERROR_KIND Error;                   // エラー
            string str;                         // セル内容
            double ntValue;                     // 入力値
            int iUnit;                          // 単位
            double targLat;                     // 計算対象Lat
            double targLon;                     // 計算対象Lon
            double X;                           // X
            double Y;                           // Y
            double dZero;                       // ゼロ値

            // The cast throws InvalidCastException if this handler is ever wired to a sender that
            // is not a DataGridView.
            DataGridView targetGrd = (DataGridView)sender;

            #region [除外処理]
            // Form.Focus returns false when focus cannot move to the form, so a pass forced
            // through AllowNegative is dropped in that case.
            if (this.AllowNegative && !this.Focus())
            {
                return;
            }
            this.Focus();

            // 新規行・未編集セル判定
            if ((e.RowIndex == targetGrd.NewRowIndex || !targetGrd.IsCurrentCellDirty) &&
                !this.AllowNegative)
            {
                // A normal pass stops here for the new-row placeholder or a cell the user has not
                // changed; a pass forced by AllowNegative goes on to validate anyway.
                return;
            }

            // 経緯度XY列以外は対象外
            if (e.ColumnIndex != LatColumnIndex &&
                e.ColumnIndex != LonColumnIndex &&
                e.ColumnIndex != MxColumnIndex &&
                e.ColumnIndex != CountKind)
            {
                // Only the two degree columns, MxColumnIndex and CountKind (which is used as the
                // My column throughout this file), lead to a model update and conversion.
                return;
            }
            #endregion

            // Setting ValueType to double makes the grid treat the cell's value as a double.
            targetGrd.CurrentCell.ValueType = typeof(double);

            // cell取得
            cell = targetGrd[e.ColumnIndex, e.RowIndex];
            // 入力制限処理
            Error = ValidateCell(cell, true, true);
            // 値の取得
            str = Convert.ToString(e.FormattedValue);
            // For this particular error kind, ValidateCell is run again with its first flag
            // cleared.
            if (Error == (ERROR_KIND)ResourceTables.GetInt(14))
            {
                ValidateCell(cell, false, true);
            }

            // TryParse leaves ntValue at 0 when the text is not a number, so text that does not
            // parse reaches the model as 0.
            double.TryParse(str, out ntValue);
            // dZero acts as the "no value" marker: a coordinate equal to it is never sent to the
            // converter, and it is written back whenever a conversion fails.
            dZero = ResourceTables.GetDouble(0);

            #region [入力値の格納]
            // The parsed value is written into the field paired with the edited column before the
            // error kind is checked, so the model follows whatever was typed even when validation
            // reports an error.
            var scanPos = this.ChartGeoInfo.ScanPosList[e.RowIndex];
            if (e.ColumnIndex == LatColumnIndex)
            {
                scanPos.Lon = ntValue;
            }
            else if (e.ColumnIndex == LonColumnIndex)
            {
                scanPos.Lat = ntValue;
            }
            else if (e.ColumnIndex == MxColumnIndex)
            {
                scanPos.Mx = ntValue;
            }
            else if (e.ColumnIndex == CountKind)
            {
                scanPos.My = ntValue;
            }

            // For a clean value or a zero-value error, the field is written again. In the
            // zero-value case the other field of the same pair is also reset to dZero, so no
            // half-filled pair is left for conversion.
            if (Error == ERROR_KIND.NONE ||
                // 求値エラー（ゼロ値エラー）
                Error == ERROR_KIND.ERROR_ZEROVALUE)
            {
                if (e.ColumnIndex == LatColumnIndex)
                {
                    scanPos.Lon = ntValue;
                    if (Error == ERROR_KIND.ERROR_ZEROVALUE)
                    {
                        scanPos.Lat = dZero;
                    }
                }
                else if (e.ColumnIndex == LonColumnIndex)
                {
                    scanPos.Lat = ntValue;
                    if (Error == ERROR_KIND.ERROR_ZEROVALUE)
                    {
                        scanPos.Lon = dZero;
                    }
                }
                else if (e.ColumnIndex == MxColumnIndex)
                {
                    scanPos.Mx = ntValue;
                    if (Error == ERROR_KIND.ERROR_ZEROVALUE)
                    {
                        scanPos.My = dZero;
                    }
                }
                else if (e.ColumnIndex == CountKind)
                {
                    scanPos.My = ntValue;
                    if (Error == ERROR_KIND.ERROR_ZEROVALUE)
                    {
                        scanPos.Mx = dZero;
                    }
                }
            }
            #endregion

            #region [求値処理]
            // Conversion runs only for a clean value, which keeps a rejected entry from
            // overwriting the other coordinate system.
            if (Error == ERROR_KIND.NONE)
            {
                // 単位取得
                iUnit = ResourceTables.GetInt(5);
                // The unit defaults to a resource value. If an item is selected, its text is
                // parsed as an int instead, and int.Parse throws FormatException if that text is
                // not an integer.
                if (this.sourceComboBox.SelectedIndex != -1)
                {
                    iUnit = int.Parse(Convert.ToString(this.sourceComboBox.Items[this.sourceComboBox.SelectedIndex]));
                }

                if (e.ColumnIndex == LatColumnIndex ||
                    e.ColumnIndex == LonColumnIndex)
                {
                    // 経緯度からXYを求値
                    targLat = scanPos.Lat;
                    targLon = scanPos.Lon;
                    // X and Y are preset only because ref arguments must be assigned. GeoConverter
                    // forwards them as out parameters, so the results always replace these values.
                    X = dZero;
                    Y = dZero;
                    // Conversion needs both degree fields set (not equal to dZero), and both
                    // degree cells, found by column name, must carry no error text.
                    if (targLat != dZero &&
                        targLon != dZero &&
                        this.dataGrid.Rows[e.RowIndex].Cells[StringResources.GetString(31755)].ErrorText == "" &&
                        this.dataGrid.Rows[e.RowIndex].Cells[StringResources.GetString(31891)].ErrorText == "")
                    {
                        if (GeoConverter.LatLonToXY(targLat, targLon, iUnit, ref X, ref Y, false))
                        {
                            // Math.Round rounds half to even by default. With a digit count of 3,
                            // for example, 123.45678 becomes 123.457 and 0.0025 becomes 0.002.
                            X = Math.Round(X, Const.MXMY_ROUND_DIGIT);
                            Y = Math.Round(Y, Const.MXMY_ROUND_DIGIT);
                            scanPos.Mx = X;
                            scanPos.My = Y;
                        }
                        else
                        {
                            // When the conversion reports failure, both X/Y fields are cleared, so
                            // old X/Y values cannot stay next to new degree values.
                            scanPos.Mx = dZero;
                            scanPos.My = dZero;
                        }
                    }
                }
                else if (e.ColumnIndex == MxColumnIndex ||
                         e.ColumnIndex == CountKind)
                {
                    // XYから経緯度を求値
                    targLat = dZero;
                    targLon = dZero;
                    X = scanPos.Mx;
                    Y = scanPos.My;
                    // This mirrors the degree-to-X/Y branch. Both X/Y fields must be set and
                    // error-free, and the result is rounded with LONLAT_ROUND_DIGIT instead.
                    if (X != dZero &&
                        Y != dZero &&
                        this.dataGrid.Rows[e.RowIndex].Cells[StringResources.GetString(31997)].ErrorText == "" &&
                        this.dataGrid.Rows[e.RowIndex].Cells[StringResources.GetString(31933)].ErrorText == "")
                    {
                        if (GeoConverter.XYToLatLon(X, Y, iUnit, ref targLat, ref targLon, false))
                        {
                            targLat = Math.Round(targLat, Const.LONLAT_ROUND_DIGIT);
                            targLon = Math.Round(targLon, Const.LONLAT_ROUND_DIGIT);
                            scanPos.Lat = targLat;
                            scanPos.Lon = targLon;
                        }
                        else
                        {
                            scanPos.Lat = dZero;
                            scanPos.Lon = dZero;
                        }
                    }
                }
            }
            #endregion

            if (Error == (ERROR_KIND)ResourceTables.GetInt(17))
            {
                // Cancelling the validating event keeps the user in the cell until the error kind
                // changes. The model writes above have already happened by then.
                e.Cancel = true;
            }

            // 表示再描画
            RefreshRowValues(0, true);
            RefreshRowValues(1, true);

            // 変更フラグ
            this.IsModified = true;
            // AllowNegative works as a one-shot flag: it forces a single validation pass and is
            // cleared on every path that gets this far.
            this.AllowNegative = false;
        }
        #endregion

        #region [グリッドレイアウト変更処理]
        /// <summary>
        /// グリッドレイアウト変更時の変更フラグ設定
        /// </summary>
        private void OnGridLayoutChanged(object sender, EventArgs e)
        {
            // Only a pending edit in the column named by this resource string marks the dialog
            // modified; layout changes elsewhere are ignored.
            Point ptCell = this.dataGrid.CurrentCellAddress;
            if (ptCell.X == GetColumnIndex(StringResources.GetString(31924)) &&
                this.dataGrid.IsCurrentCellDirty)
            {
                this.IsModified = true;
            }
        }
        #endregion

        #region [セルクリック処理時の定義]
        /// <summary>
        /// セルクリック処理
        /// </summary>
        private void OnCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }
        #endregion

        #region [便利メソッド]
        /// <summary>
        /// 列名から列インデックスを取得する
        /// </summary>
        internal int GetColumnIndex(string name)
        {
            // DataGridViewColumnCollection returns null for an unknown name, so a missing column
            // makes this line throw NullReferenceException instead of returning -1.
            return this.dataGrid.Columns[name].Index;
        }
        #endregion

        #region [グリッドビューキーダウン処理]
        /// <summary>
        /// グリッドビューキーダウン処理
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Either of two resource-defined keys deletes the selected cells and ends handling, so
            // the paste check below is skipped.
            if (e.KeyCode == (Keys)ResourceTables.GetInt(175) ||
                e.KeyCode == (Keys)ResourceTables.GetInt(10))
            {
                pDeleteSelectedCells();
                return;
            }

            // Paste runs only when every bit of the required modifier mask is held together with
            // the resource-defined key.
            if ((e.Modifiers & (Keys)ResourceTables.GetInt(242)) == (Keys)ResourceTables.GetInt(242) &&
                e.KeyCode == (Keys)ResourceTables.GetInt(243))
            {
                pPasteDateFromClipBoard();
            }
        }
        #endregion

        #region [セルダブルクリック処理]
        /// <summary>
        /// セルダブルクリック処理
        /// </summary>
        private void OnCellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click runs the same validate-and-convert path as cell validation, for the
            // current cell rather than the clicked one.
            pEditScanPos();
        }
        #endregion

        #region [マウス処理終了時の求値処理]
        /// <summary>
        /// マウス処理終了時に選択セルの値を検証し、経緯度・XYを求値する
        /// </summary>
        private void pEditScanPos()
        {
            int iRow;                   // 行
            int iCol;                   // 列
            int iUnit;                  // 単位
            ERROR_KIND Error;           // エラー
            double targLat;             // 計算対象Lat
            double targLon;             // 計算対象Lon
            double X;                   // X
            double Y;                   // Y
            double dZero;               // ゼロ値

            try
            {
                // Control.MouseButtons reports the buttons held at this moment, so the recompute
                // waits until every mouse button has been released.
                if (Control.MouseButtons != MouseButtons.None)
                {
                    return;
                }
                this.Focus();

                Point ptCell = this.dataGrid.CurrentCellAddress;
                iCol = ptCell.X;
                // With no current cell the address is (-1, -1), which then has to fail the column
                // filter below.
                iRow = this.dataGrid.CurrentCellAddress.Y;

                // 経緯度XY列以外は対象外
                if (iCol != LatColumnIndex &&
                    iCol != LonColumnIndex &&
                    iCol != MxColumnIndex &&
                    iCol != CountKind)
                {
                    return;
                }

                // 入力制限処理
                Error = ValidateCell(this.dataGrid[iCol, iRow], true, true);
                dZero = ResourceTables.GetDouble(0);

                if (Error == ERROR_KIND.NONE)
                {
                    // 単位取得
                    iUnit = ResourceTables.GetInt(5);
                    if (this.sourceComboBox.SelectedIndex != -1)
                    {
                        iUnit = int.Parse(Convert.ToString(this.sourceComboBox.Items[this.sourceComboBox.SelectedIndex]));
                    }

                    if (iCol == LatColumnIndex || iCol == LonColumnIndex)
                    {
                        // 経緯度からXYを求値
                        var scanPos = this.ChartGeoInfo.ScanPosList[iRow];
                        targLat = scanPos.Lat;
                        targLon = scanPos.Lon;
                        X = dZero;
                        Y = dZero;
                        // The stored values are checked again as text through CheckInputValue,
                        // instead of reading grid error texts as OnCellValidating does, before
                        // they are converted.
                        if (targLat != dZero &&
                            targLon != dZero &&
                            CheckInputValue(scanPos.Lat.ToString(), LonColumnIndex) == ERROR_KIND.NONE &&
                            CheckInputValue(scanPos.Lon.ToString(), LatColumnIndex) == ERROR_KIND.NONE)
                        {
                            if (GeoConverter.LatLonToXY(targLat, targLon, iUnit, ref X, ref Y, false))
                            {
                                X = Math.Round(X, Const.MXMY_ROUND_DIGIT);
                                Y = Math.Round(Y, Const.MXMY_ROUND_DIGIT);
                                scanPos.Mx = X;
                                scanPos.My = Y;
                            }
                            else
                            {
                                scanPos.Mx = dZero;
                                scanPos.My = dZero;
                            }
                        }
                    }
                    else if (iCol == MxColumnIndex || iCol == CountKind)
                    {
                        // XYから経緯度を求値
                        var scanPos = this.ChartGeoInfo.ScanPosList[iRow];
                        targLat = dZero;
                        targLon = dZero;
                        X = scanPos.Mx;
                        Y = scanPos.My;
                        if (X != dZero &&
                            Y != dZero &&
                            CheckInputValue(scanPos.Mx.ToString(), MxColumnIndex) == ERROR_KIND.NONE &&
                            CheckInputValue(scanPos.My.ToString(), CountKind) == ERROR_KIND.NONE)
                        {
                            if (GeoConverter.XYToLatLon(X, Y, iUnit, ref targLat, ref targLon, false))
                            {
                                targLat = Math.Round(targLat, Const.LONLAT_ROUND_DIGIT);
                                targLon = Math.Round(targLon, Const.LONLAT_ROUND_DIGIT);
                                scanPos.Lat = targLat;
                                scanPos.Lon = targLon;
                            }
                            else
                            {
                                scanPos.Lat = dZero;
                                scanPos.Lon = dZero;
                            }
                        }
                    }
                }
                else if (Error == ERROR_KIND.ERROR_ZEROVALUE)
                {
                    // 求値エラー（ゼロ値エラー）
                    if (iCol == LatColumnIndex || iCol == LonColumnIndex)
                    {
                        this.ChartGeoInfo.ScanPosList[iRow].Lat = dZero;
                        this.ChartGeoInfo.ScanPosList[iRow].Lon = dZero;
                    }
                    else if (iCol == MxColumnIndex || iCol == CountKind)
                    {
                        this.ChartGeoInfo.ScanPosList[iRow].Mx = dZero;
                        this.ChartGeoInfo.ScanPosList[iRow].My = dZero;
                    }
                }

                // 表示再描画
                RefreshRowValues(0, true);
                // Any exception from validation, conversion or redraw is caught and discarded, so
                // a double-click never raises an error to the user.
                RefreshRowValues(1, true);
            }
            catch (Exception) { }
        }
        #endregion

        #region [グリッド値の再表示処理]
        /// <summary>
        /// スキャンポジションの値をグリッドに再表示する
        /// </summary>
        /// <param name="kind">1:Lon・X列、それ以外:Lat・Y列</param>
        /// <param name="force">エラー表示中のセルも更新するフラグ</param>
        internal void RefreshRowValues(int kind, bool force = false)
        {
            int degreeColumn;       // 経緯度列
            int metricColumn;       // XY列
            double degreeValue;     // 経緯度値
            double metricValue;     // XY値

            // Kind 1 pairs LonColumnIndex with MxColumnIndex, and any other kind pairs
            // LatColumnIndex with CountKind. Calling with 0 and 1 therefore covers all four
            // columns.
            if (kind == 1)
            {
                degreeColumn = this.LonColumnIndex;
                metricColumn = this.MxColumnIndex;
            }
            else
            {
                degreeColumn = this.LatColumnIndex;
                metricColumn = this.CountKind;
            }

            for (int iRow = 0; iRow < this.ChartGeoInfo.ScanPosList.Count; iRow++)
            {
                // Without force, a row whose degree or X/Y cell shows an error is skipped, so the
                // user's entry stays on screen for correction.
                if ((this.dataGrid[degreeColumn, iRow].ErrorText != "" ||
                     this.dataGrid[metricColumn, iRow].ErrorText != "") &&
                    !force)
                {
                    continue;
                }

                var scanPos = this.ChartGeoInfo.ScanPosList[iRow];
                if (kind != 1)
                {
                    degreeValue = scanPos.Lon;
                    metricValue = scanPos.My;
                }
                else
                {
                    degreeValue = scanPos.Lat;
                    metricValue = scanPos.Mx;
                }

                // Displayed values are rounded with the same digit counts used after conversion,
                // so the grid and a freshly converted value agree.
                this.dataGrid[degreeColumn, iRow].Value = Math.Round(degreeValue, Const.LONLAT_ROUND_DIGIT);
                this.dataGrid[metricColumn, iRow].Value = Math.Round(metricValue, Const.MXMY_ROUND_DIGIT);
                // Each redrawn cell is validated again, so error texts are set or cleared to match
                // the value now shown.
                ValidateCell(this.dataGrid[degreeColumn, iRow], true, true);
                ValidateCell(this.dataGrid[metricColumn, iRow], true, true);
            }
        }
        #endregion
    }

    /// <summary>
    /// Wraps GeoOwl's out-parameter methods in a ref-parameter form. It passes longitude before
    /// latitude in both directions and forwards isJapan unchanged; every call in this file passes
    /// false.
    /// </summary>
    internal static class GeoConverter
    {
        internal static bool LatLonToXY(double lat, double lon, int kei, ref double x, ref double y, bool isJapan) { return GeoOwl.CalcMXMY(lon, lat, kei, out x, out y, isJapan); }
        internal static bool XYToLatLon(double x, double y, int kei, ref double lat, ref double lon, bool isJapan) { return GeoOwl.CalcLatLon(x, y, kei, out lon, out lat, isJapan); }
    }
}
