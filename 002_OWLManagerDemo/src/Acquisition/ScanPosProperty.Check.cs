/*
 * Validates and transfers the scan-position grid of the ScanPosProperty form. ValidateCell runs
 * CheckInputValue on one cell's text, maps the returned ERROR_KIND to a Japanese message, and
 * switches the cell's style and the shared ValueToolTip field between the error and the normal
 * state. FillGrid writes acquisition data into the grid and validates four cells per row, while
 * LoadChartData reads the grid back into ChartGeoInfo, taking the calculation origin from the
 * first row whose flag cell is true. ValidateRows and CountUncheckedRows scan every row for zero
 * values and set flags. Small static helpers at the end wrap single assignments, copies and list
 * operations.
 */
using System;
using System.Collections.Generic;
using OWLManager.OWLControl;
using OWLManager.UT;
using System.Drawing;
using System.Windows.Forms;

namespace OWLManager.Acquisition
{
    /// <summary>
    /// ScanPosProperty フォームの入力チェックを実装しています。
    /// </summary>
    public partial class ScanPosProperty : Form
    {
        /// <summary>
        /// DataGridViewに入力された値に対する属性及び範囲チェックをします
        /// </summary>
        internal ERROR_KIND ValidateCell(DataGridViewCell e, bool fromValue, bool showError = true)
        {
            #region 経緯度セルの場合の属性・範囲チェック

            ERROR_KIND err = default(ERROR_KIND);

            // MinValue, MaxValue and MaxDigit of this column feed the range and digit messages
            // below; the `as` cast yields null when the column is of another type.
            OWLDataGridViewFloatTextBoxColumn LonLatColumn = dataGrid.Columns[e.ColumnIndex] as OWLDataGridViewFloatTextBoxColumn;

            // fromValue chooses the committed Value, as FillGrid passes, or the text still being
            // edited.
            string str = Convert.ToString(fromValue ? e.Value : e.EditedFormattedValue);

            // An emptied cell resets its partner to 0. Lat and Mx clear the column to their right,
            // and Lon and CountKind clear the one to their left, so each pair must sit side by
            // side. The empty text still goes on to CheckInputValue, where TryParse fails and
            // ERROR_ABNORMAL results.
            if (str == "")
            {
                if ((e.ColumnIndex == LatColumnIndex) || (e.ColumnIndex == MxColumnIndex))
                {
                    dataGrid[e.ColumnIndex + 1, e.RowIndex].Value = 0;
                }
                else
                {
                    if ((e.ColumnIndex == LonColumnIndex) || (e.ColumnIndex == CountKind))
                    {
                        dataGrid[e.ColumnIndex - 1, e.RowIndex].Value = 0;
                    }
                }
            }

            err = CheckInputValue(str, e.ColumnIndex);

            #region 属性・範囲エラー時

            switch (err)
            {
                // Zero passes, but it keeps its own kind, so callers can tell it apart from NONE.
                case ERROR_KIND.ERROR_ZEROVALUE: //0はOKとする
                    {
                        break;
                    }
                case ERROR_KIND.ERROR_DIGIT: //桁数エラー検出
                    {
                        if (showError)
                        {
                            e.ErrorText = "小数点以下 " + LonLatColumn.MaxDigit + " 桁までです。";
                        }

                        break;
                    }
                case ERROR_KIND.ERROR_RANGE: //数値の範囲外検出
                    {
                        if (showError)
                        {
                            // The unit follows the column pair: degrees for Lat/Lon and metres for
                            // Mx/CountKind. Any other column gets no range message.
                            if ((e.ColumnIndex == LatColumnIndex) ||
                                (e.ColumnIndex == LonColumnIndex))
                            {
                                e.ErrorText = "値の範囲は " + LonLatColumn.MinValue + " ～ " +
                                              LonLatColumn.MaxValue + "° です。";
                            }
                            else
                            {
                                if ((e.ColumnIndex == MxColumnIndex) ||
                                    (e.ColumnIndex == CountKind))
                                {
                                    e.ErrorText = "値の範囲は " + LonLatColumn.MinValue + " ～ " +
                                                  LonLatColumn.MaxValue + "m です。";
                                }
                            }
                        }

                        break;
                    }
                case ERROR_KIND.ERROR_DECIMAL: //小数点以下の桁数エラー検出
                    {
                        if (showError)
                        {
                            // Stays 0 for columns outside the two pairs, giving a "0 digits"
                            // message.
                            int decimalCounter = 0;

                            if (e.ColumnIndex == LatColumnIndex ||
                                e.ColumnIndex == LonColumnIndex)
                            {
                                decimalCounter = Const.LONLAT_ROUND_DIGIT;
                            }
                            else
                            {
                                if (e.ColumnIndex == MxColumnIndex ||
                                    e.ColumnIndex == CountKind)
                                {
                                    decimalCounter = Const.MXMY_ROUND_DIGIT;
                                }
                            }

                            e.ErrorText = "小数点は " + decimalCounter + " 桁までです。";
                        }

                        break;
                    }
                case ERROR_KIND.ERROR_ABNORMAL: //属性エラー時
                    {
                        if (showError)
                        {
                            e.ErrorText = "数値を入力してください";
                        }

                        break;
                    }
                case ERROR_KIND.NONE:
                default:
                    {
                        // Any kind not listed above is reported as NONE, so callers only see the
                        // kinds handled here.
                        err = ERROR_KIND.NONE;

                        break;
                    }
            }

            // With showError false, the cell's look and the tooltip are untouched; only the
            // partner reset above can change the grid.
            if (showError)
            {
                if (err == ERROR_KIND.ERROR_ZEROVALUE ||
                    err == ERROR_KIND.NONE)
                {
                    ToolTipPosition = new Point(ResourceTables.GetInt(210), ResourceTables.GetInt(210));

                    #region Tooltipのダメ表示を初期化する。

                    // Clearing ErrorText removes the error mark. The cell's style is then replaced
                    // by a copy of itself (InstanceHolder451 uses the DataGridViewCellStyle copy
                    // constructor), so padding and colour are reset on the cell's own style
                    // object.
                    e.ErrorText = string.Empty;
                    InstanceHolder404.jtk(e, InstanceHolder451.jxa(e.Style));
                    e.Style.Padding = new Padding(0, 0, 0, 0);

                    Point current = this.dataGrid.CurrentCellAddress;
                    // The normal colour is taken from the gju(31864) column cell in the row of the
                    // grid's current cell, not from the validated cell's row.
                    e.Style.BackColor = this.dataGrid[StringResources.gju(31864), current.Y].Style.BackColor;

                    // The tooltip is hidden, disposed and nulled, so only an error state holds
                    // one; the next error creates a fresh instance.
                    if (ValueToolTip != null)
                    {
                        this.ValueToolTip.Hide(this.dataGrid);
                        this.ValueToolTip.Dispose();
                        this.ValueToolTip = null;
                    }

                    #endregion Tooltipのダメ表示を初期化する。
                }
                else
                {
                    // Records the failing cell's column and row.
                    ToolTipPosition = new Point(e.ColumnIndex, e.RowIndex);

                    // Zero delays and ShowAlways make the tooltip appear at once, even when the
                    // form is not active.
                    this.ValueToolTip = new ToolTip();
                    this.ValueToolTip.InitialDelay = 0;
                    this.ValueToolTip.ReshowDelay = 0;
                    this.ValueToolTip.AutoPopDelay = ResourceTables.GetInt(240);
                    this.ValueToolTip.ShowAlways = true;

                    // CellBackColor marks the cell as being in error.
                    e.Style.BackColor = CellBackColor;
                }
            }

            #endregion 属性・範囲エラー時

            #endregion 経緯度セルの場合の属性・範囲チェック

            return err; // OK:エラー表示無し OK以外:エラーNG時表示有り
        }

        /// <summary>
        /// DataGridViewに入力された経緯値度を判定します
        /// </summary>
        public ERROR_KIND CheckInputValue(string target, int columnIndex)
        {
            OWLDataGridViewFloatTextBoxColumn LonLatColumn = dataGrid.Columns[columnIndex] as OWLDataGridViewFloatTextBoxColumn;

            double x;

            // Text that fails to parse, including empty text, ends the check here as
            // ERROR_ABNORMAL, so the later checks only see numeric text.
            bool bb = Double.TryParse(target, out x);

            if (!bb)
            {
                return ERROR_KIND.ERROR_ABNORMAL;
            }

            string tk = target;

            // Example: for "12.345" the dot is at 2, Remove(0, 3) leaves "345", and three decimals
            // are counted. For "123" IndexOf gives -1, Remove(0, 0) keeps "123", and the decimal
            // count is 0.
            int decimalCounter = tk.IndexOf(".");

            target = tk.Remove(0, decimalCounter + 1);

            int eigyousuCounter = (decimalCounter != -1) ? target.Length : 0;

            int xx = 0;

            // xx is the allowed number of decimals for the column; it stays 0 for other columns.
            if (columnIndex == LatColumnIndex ||
                columnIndex == LonColumnIndex)
            {
                xx = Const.LONLAT_ROUND_DIGIT;
            }
            else
            {
                if (columnIndex == MxColumnIndex ||
                    columnIndex == CountKind)
                {
                    xx = Const.MXMY_ROUND_DIGIT;
                }
            }

            // target here holds the text after the dot, or the whole text when there is no dot.
            // Checks run in a fixed order (digit count, range, decimal places, zero), and the
            // first failure is returned.
            if (string.IsNullOrEmpty(tk) || target.Length > LonLatColumn.MaxDigit)
            {
                return ERROR_KIND.ERROR_DIGIT;
            }

            // Zero skips the range check, so 0 is accepted even when MinValue is above it.
            if (x != 0)
            {
                if ((x < LonLatColumn.MinValue) || (x > LonLatColumn.MaxValue))
                {
                    return ERROR_KIND.ERROR_RANGE;
                }
            }

            // Example: with xx = 2, "1.234" fails here as ERROR_DECIMAL, as long as MaxDigit
            // allows three digits and 1.234 is in range.
            if (eigyousuCounter > xx)
            {
                return ERROR_KIND.ERROR_DECIMAL;
            }

            // Zero is reported only after the digit and decimal checks pass, so "0.000" with xx =
            // 2 gives ERROR_DECIMAL, not ERROR_ZEROVALUE.
            if (x == 0)
            {
                return ERROR_KIND.ERROR_ZEROVALUE;
            }

            return ERROR_KIND.NONE;
        }

        /// <summary>
        /// チェックされた行の件数を返します。
        /// </summary>
        internal int CountUncheckedRows()
        {
            // Counts rows whose gju(31924) cell is true. The unboxing cast throws when a cell's
            // Value is null or not a bool.
            int count = 0;

            for (int i = 0; i < dataGrid.RowCount; i++)
            {
                if ((bool)dataGrid[StringResources.gju(31924), i].Value)
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// グリッドデータより座標 (x, y) を実行順序を保持して、地理情報へセットします。
        /// </summary>
        internal bool LoadChartData()
        {
            try
            {
                // rcg refers to the same object as ChartGeoInfo, so every write below changes the
                // form's geo info directly.
                RyubokuChartGeoInfo rcg = this.ChartGeoInfo;

                // New lists replace the three on rcg, so a repeated call starts empty. If a row
                // throws later, the lists stay filled only up to that row.
                InstanceHolder436.jvw(rcg, new List<GpsData>());

                InstanceHolder438.jwa(rcg, new List<PointF>());

                InstanceHolder433.jvq(rcg, InstanceHolder432.jvo());

                double x = 0;

                double y = 0;

                int checkedRow = -1;

                // Only the first row whose flag cell is true supplies the origin.
                for (int i = 0; i < dataGrid.RowCount; i++)
                {
                    if ((bool)dataGrid[StringResources.gju(31924), i].Value)
                    {
                        checkedRow = i;
                        break;
                    }
                }

                // With no flagged row, Kei and the CalcOrigin values keep whatever rcg held
                // before.
                if (checkedRow >= 0)
                {
                    x = Convert.ToDouble(Convert.ToString(dataGrid[StringResources.gju(31864), checkedRow].Value));

                    y = Convert.ToDouble(Convert.ToString(dataGrid[StringResources.gju(31872), checkedRow].Value));

                    // The selected combo item is parsed with Convert.ToInt32 through
                    // InstanceHolder113. Non-integer text throws, and so does SelectedIndex -1;
                    // the catch turns either into false.
                    rcg.Kei = InstanceHolder113.ixa(Convert.ToString(sourceComboBox.Items[sourceComboBox.SelectedIndex]));

                    InstanceHolder458.jxo(rcg, Convert.ToDouble(Convert.ToString(dataGrid[StringResources.gju(31755), checkedRow].Value)));

                    InstanceHolder459.jxq(rcg, Convert.ToDouble(Convert.ToString(dataGrid[StringResources.gju(31891), checkedRow].Value)));

                    InstanceHolder460.jxs(rcg, Convert.ToDouble(Convert.ToString(dataGrid[StringResources.gju(31997), checkedRow].Value)));

                    InstanceHolder461.jxu(rcg, Convert.ToDouble(Convert.ToString(dataGrid[StringResources.gju(31933), checkedRow].Value)));

                    // The relative origin uses the same row's x and y, narrowed to float.
                    InstanceHolder462.jxw(rcg, new PointF((float)x, (float)y));
                }

                // Rows are read in grid order, and the flag list gets one entry per row in that
                // order through InstanceHolder435.
                for (int i = 0; i < dataGrid.RowCount; i++)
                {
                    GpsData gps = new GpsData();

                    InstanceHolder366.jqm(gps, Convert.ToDouble(Convert.ToString(dataGrid[StringResources.gju(31755), i].Value)));

                    InstanceHolder367.jqo(gps, Convert.ToDouble(Convert.ToString(dataGrid[StringResources.gju(31891), i].Value)));

                    InstanceHolder369.jqs(gps, Convert.ToDouble(Convert.ToString(dataGrid[StringResources.gju(31997), i].Value)));

                    InstanceHolder370.jqu(gps, Convert.ToDouble(Convert.ToString(dataGrid[StringResources.gju(31933), i].Value)));

                    InstanceHolder368.jqq(gps, Convert.ToString(dataGrid.Rows[i].Cells[StringResources.gju(31835)].Value));

                    InstanceHolder211.jeo(InstanceHolder322.jnc(rcg), gps);

                    double px = Convert.ToDouble(Convert.ToString(dataGrid[StringResources.gju(31864), i].Value));

                    double py = Convert.ToDouble(Convert.ToString(dataGrid[StringResources.gju(31872), i].Value));

                    PointF point = new PointF((float)px, (float)py);

                    InstanceHolder208.jei(InstanceHolder395.jss(rcg), point);

                    InstanceHolder435.jvu(InstanceHolder434.jvs(rcg), (bool)dataGrid[StringResources.gju(31924), i].Value);
                }
            }
            catch (Exception ex)
            {
                // The full exception text is shown, and false tells the caller that rcg may be
                // only partly filled.
                MessageBox.Show("座標セットでエラーが発生しました。" + ex.ToString(), "備考", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                return false;
            }

            return true;
        }

        /// <summary>
        /// 取得データから各セルに表示を行います。
        /// </summary>
        internal bool FillGrid(ChosaData t_acqution)
        {
            try
            {
                int i;

                // The loop bound is the grid's row count, so the data must hold at least as many
                // entries as the grid has rows. An index past its end raises an exception that the
                // catch turns into false.
                for (i = 0; i < dataGrid.RowCount; i++)
                {
                    // Values are rounded with the same constants that CheckInputValue uses as
                    // decimal limits: LONLAT for the first two cells and MXMY for the next two.
                    dataGrid[StringResources.gju(31755), i].Value = Math.Round(InstanceHolder324.jng(InstanceHolder171.jbm(t_acqution)[i]), Const.LONLAT_ROUND_DIGIT);

                    dataGrid[StringResources.gju(31891), i].Value = Math.Round(InstanceHolder326.jnk(InstanceHolder171.jbm(t_acqution)[i]), Const.LONLAT_ROUND_DIGIT);

                    dataGrid[StringResources.gju(31997), i].Value = Math.Round(InstanceHolder327.jnm(InstanceHolder171.jbm(t_acqution)[i]), Const.MXMY_ROUND_DIGIT);

                    dataGrid[StringResources.gju(31933), i].Value = Math.Round(InstanceHolder328.jno(InstanceHolder171.jbm(t_acqution)[i]), Const.MXMY_ROUND_DIGIT);

                    dataGrid[StringResources.gju(31835), i].Value = InstanceHolder329.jnq(InstanceHolder171.jbm(t_acqution)[i]);

                    PointF point = InstanceHolder167.jbe(t_acqution)[i];

                    // X and Y are stored unrounded and are not validated.
                    dataGrid[StringResources.gju(31864), i].Value = point.X;

                    dataGrid[StringResources.gju(31872), i].Value = point.Y;

                    // fromValue true makes ValidateCell check the values just written rather than
                    // any edit text, and showError true marks any failing cell at once.
                    ValidateCell(dataGrid[StringResources.gju(31755), i], true, true);

                    ValidateCell(dataGrid[StringResources.gju(31891), i], true, true);

                    ValidateCell(dataGrid[StringResources.gju(31997), i], true, true);

                    ValidateCell(dataGrid[StringResources.gju(31933), i], true, true);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("取得データの表示でエラーが発生しました。" + ex.ToString(), "備考", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                return false;
            }

            return true;
        }

        /// <summary>
        /// 入力チェックします。
        /// </summary>
        internal bool ValidateRows(int mode = 0)
        {
            try
            {
                double d1 = 0, d2 = 0, d3 = 0, d4 = 0;

                int mDataGridCount = dataGrid.RowCount;

                for (int i = 0; i < mDataGridCount; i++)
                {
                    // Reset for each row. TryParse also writes 0 when it fails, so blank or
                    // non-numeric cells count as zero.
                    d1 = 0;
                    d2 = 0;
                    d3 = 0;
                    d4 = 0;

                    Double.TryParse(Convert.ToString(dataGrid[StringResources.gju(31755), i].Value), out d1);

                    Double.TryParse(Convert.ToString(dataGrid[StringResources.gju(31891), i].Value), out d2);

                    Double.TryParse(Convert.ToString(dataGrid[StringResources.gju(31997), i].Value), out d3);

                    Double.TryParse(Convert.ToString(dataGrid[StringResources.gju(31933), i].Value), out d4);

                    // mode 1 checks the first two cells, mode 2 the last two, and any other value
                    // checks all four. The method returns true only when every row has zero in the
                    // checked cells. Example: in mode 2, a row with d3 = 0 and d4 = 12.5 returns
                    // false at once.
                    switch (mode)
                    {
                        case 1:
                            {
                                if ((d1 != 0) || (d2 != 0))
                                {
                                    return false;
                                }

                                break;
                            }
                        case 2:
                            {
                                if ((d3 != 0) || (d4 != 0))
                                {
                                    return false;
                                }

                                break;
                            }
                        default:
                            {
                                if ((d1 != 0) || (d2 != 0) || (d3 != 0) || (d4 != 0))
                                {
                                    return false;
                                }

                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("取得データの表示でエラーが発生しました。" + ex.ToString(), "備考", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Each helper below does one assignment, copy, conversion, read or list add on its arguments.
    /// InstanceHolder404 and 451 together give a cell its own copy of its style.
    /// </summary>
    internal static class InstanceHolder404 { internal static void jtk(DataGridViewCell cell, DataGridViewCellStyle style) { cell.Style = style; } }
    internal static class InstanceHolder451 { internal static DataGridViewCellStyle jxa(DataGridViewCellStyle style) { return new DataGridViewCellStyle(style); } }
    internal static class InstanceHolder436 { internal static void jvw(RyubokuChartGeoInfo geoInfo, List<GpsData> list) { geoInfo.EditGpsDataList = list; } }
    internal static class InstanceHolder438 { internal static void jwa(RyubokuChartGeoInfo geoInfo, List<PointF> list) { geoInfo.EditOwlXYList = list; } }
    internal static class InstanceHolder432 { internal static List<bool> jvo() { return new List<bool>(); } }
    internal static class InstanceHolder433 { internal static void jvq(RyubokuChartGeoInfo geoInfo, List<bool> list) { geoInfo.ShinpokuList = list; } }
    /// <summary>
    /// Convert.ToInt32 throws on text that is not an integer; LoadChartData relies on its catch for
    /// that case.
    /// </summary>
    internal static class InstanceHolder113 { internal static int ixa(string value) { return Convert.ToInt32(value); } }
    internal static class InstanceHolder458 { internal static void jxo(RyubokuChartGeoInfo geoInfo, double value) { geoInfo.CalcOriginLon = value; } }
    internal static class InstanceHolder459 { internal static void jxq(RyubokuChartGeoInfo geoInfo, double value) { geoInfo.CalcOriginLat = value; } }
    internal static class InstanceHolder460 { internal static void jxs(RyubokuChartGeoInfo geoInfo, double value) { geoInfo.CalcOriginMx = value; } }
    internal static class InstanceHolder461 { internal static void jxu(RyubokuChartGeoInfo geoInfo, double value) { geoInfo.CalcOriginMy = value; } }
    internal static class InstanceHolder462 { internal static void jxw(RyubokuChartGeoInfo geoInfo, PointF value) { geoInfo.CalcOriginRelativePos = value; } }
    internal static class InstanceHolder368 { internal static void jqq(GpsData gps, string value) { gps.Kei = value; } }
    internal static class InstanceHolder395 { internal static List<PointF> jss(RyubokuChartGeoInfo geoInfo) { return geoInfo.EditOwlXYList; } }
    internal static class InstanceHolder434 { internal static List<bool> jvs(RyubokuChartGeoInfo geoInfo) { return geoInfo.ShinpokuList; } }
    /// <summary>
    /// Appends one flag per call, so ShinpokuList ends with one entry per grid row.
    /// </summary>
    internal static class InstanceHolder435 { internal static void jvu(List<bool> list, bool item) { list.Add(item); } }
    internal static class InstanceHolder329 { internal static string jnq(GpsData gps) { return gps.Kei; } }
}
