/*
 * Loads scan positions from a chart's survey data into an editable grid, one row per GPS entry,
 * with a number, a file name, rounded latitude and longitude, rounded plane coordinates, a
 * comment, flags and installation values. The constructor runs designer setup and then
 * BuildDataGridColumns, so every column exists before rows are added. GoScanPos is the entry
 * point. It builds a fresh RyubokuChartGeoInfo from the chart, collects file names, calls
 * RefreshGridRows to fill the grid, then highlights the row named by the selection list.
 * RefreshGridRows also picks the Kei entry in the combo box, sets tooltips and caches column
 * indexes. The small static classes below each wrap one property access or call used by the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OWLManager.OWLControl;
using OwlMessaging;
using OWLManager.UT;

namespace OWLManager.Acquisition
{
    public partial class ScanPosProperty : System.Windows.Forms.Form
    {
        #region DataGridViewカラム名定義
        /// <summary>[地点設定DataGridViewカラム]走査No</summary>
        public const string DATAGRID_COLUMN_SCAN_NO = "scanNo";
        /// <summary>[地点設定DataGridViewカラム]OWLNo</summary>
        public const string DATAGRID_COLUMN_OWL_NO = "owlNo";
        /// <summary>[地点設定DataGridViewカラム]経度</summary>
        public const string DATAGRID_COLUMN_LON = "lon";
        /// <summary>[地点設定DataGridViewカラム]緯度</summary>
        public const string DATAGRID_COLUMN_LAT = "lat";
        /// <summary>[地点設定DataGridViewカラム]平面直角座標X</summary>
        public const string DATAGRID_COLUMN_MX = "mx";
        /// <summary>[地点設定DataGridViewカラム]平面直角座標Y</summary>
        public const string DATAGRID_COLUMN_MY = "my";
        /// <summary>[地点設定DataGridViewカラム]コメント</summary>
        public const string DATAGRID_COLUMN_COMMENT = "comment";
        /// <summary>[地点設定DataGridViewカラム]始点</summary>
        public const string DATAGRID_COLUMN_SHINPOKU = "shinpoku";
        /// <summary>[地点設定DataGridViewカラム]OWL設置X</summary>
        public const string DATAGRID_COLUMN_OWLX = "owlx";
        /// <summary>[地点設定DataGridViewカラム]OWL設置Y</summary>
        public const string DATAGRID_COLUMN_OWLY = "owly";
        /// <summary>[地点設定DataGridViewカラム]OWL設置Z</summary>
        public const string DATAGRID_COLUMN_OWLZ = "owlz";
        #endregion

        #region 色・書式
        /// <summary>
        /// These colors are applied to cells and buttons. SelectedBackColor marks the chosen scan
        /// row, HighlightBackColor marks the check cell in RefreshGridRows, and ButtonBackColor is
        /// used for cancelButton and applyButton2.
        /// </summary>
        private static readonly System.Drawing.Color SelectedBackColor;
        private static readonly System.Drawing.Color CellBackColor;
        private static readonly System.Drawing.Color HighlightBackColor;
        private static readonly System.Drawing.Color ButtonBackColor;
        /// <summary>
        /// NumberFormat is the display format of the latitude and longitude columns and is also
        /// used to turn the rounded values into text, so typed and loaded values look alike;
        /// CoordinateFormat plays the same role for the plane-coordinate columns.
        /// </summary>
        private static readonly string NumberFormat;
        private static readonly string CoordinateFormat;
        #endregion

        /// <summary>
        /// Read by index alongside the GPS list in RefreshGridRows, so it must hold at least as
        /// many entries as that list, or the List indexer throws ArgumentOutOfRangeException.
        /// </summary>
        private List<string> FileNames;
        private String OutputFolder = String.Empty;
        /// <summary>
        /// Taken from the chart in GoScanPos. It must be set before RefreshGridRows runs, because
        /// ContainsScanName reads its SelectedScanPosNameList for every row.
        /// </summary>
        private ChosaData SurveyData;

        #region 地点設定
        private ToolTip ValueToolTip;
        /// <summary>
        /// RefreshGridRows replaces rowTip, cellTip, headerTip and columnTip with newly configured
        /// instances bound to nextButton, prevButton, sourceComboBox and cancelButton.
        /// </summary>
        private ToolTip rowTip = new ToolTip();
        private ToolTip cellTip = new ToolTip();
        private ToolTip headerTip = new ToolTip();
        private ToolTip footerTip = new ToolTip();
        private ToolTip columnTip = new ToolTip();
        #endregion
        //マウスの位置
        private System.Drawing.Point ToolTipPosition = new System.Drawing.Point(ResourceTables.GetInt(210), ResourceTables.GetInt(210));

        /// <summary>
        /// The chart passed to GoScanPos, kept so the form can refer back to the source of
        /// SurveyData and ChartGeoInfo.
        /// </summary>
        private OWLRyubokuChart ryubokuChart;
        private bool IsModified;
        private bool AllowNegative;
        /// <summary>
        /// These start with table defaults and are overwritten in RefreshGridRows by looking each
        /// column up by name. They therefore match the grid only after rows have loaded. CountKind
        /// receives the index of the column that carries myColumn's name.
        /// </summary>
        private int LatColumnIndex = ResourceTables.GetInt(4);
        private int LonColumnIndex = ResourceTables.GetInt(14);
        private int MxColumnIndex = ResourceTables.GetInt(17);
        private int CountKind = ResourceTables.GetInt(20);
        private object CachedValue = "";
        private int ColumnIndex;
        private int RowIndex;
        private object PrimaryValue = ResourceTables.GetInt(1);
        private object SecondaryValue = ResourceTables.GetInt(1);
        private object TertiaryValue = ResourceTables.GetInt(1);
        private object QuaternaryValue = ResourceTables.GetInt(1);
        /// <summary>
        /// Created anew on every GoScanPos call. It holds the GPS list, the OWL XY list, the
        /// prefecture code and name, the city, the map angle and Kei, which RefreshGridRows reads.
        /// </summary>
        private RyubokuChartGeoInfo ChartGeoInfo;

        #region デザイナで使用するもの
        private IContainer components;
        private ToolStripMenuItem contextMenuFirstItem;
        private ToolStripSeparator contextMenuSeparatorOne;
        private ToolStripMenuItem contextMenuSecondItem;
        private ToolStripMenuItem contextMenuThirdItem;
        private ToolStripMenuItem contextMenuFourthItem;
        private ToolStripSeparator contextMenuSeparatorTwo;
        private ToolStripMenuItem contextMenuFifthItem;
        private ToolStripMenuItem contextMenuSixthItem;
        private ToolStripMenuItem contextMenuSeventhItem;
        private ToolStripSeparator contextMenuSeparatorThree;
        private ToolStripMenuItem contextMenuEighthItem;
        private ToolStripMenuItem contextMenuNinthItem;
        private ToolStripMenuItem contextMenuTenthItem;
        /// <summary>
        /// Attached in BuildDataGridColumns only to the four coordinate columns. The visibility of
        /// three of its items is also set there.
        /// </summary>
        private ContextMenuStrip contextMenu;
        private Label statusLabel;
        private Button applyButton;
        private Button cancelButton;
        private Label titleLabel;
        private GroupBox optionsGroup;
        private Label infoLabel;
        private GroupBox displayGroup;
        private Label filterLabel;
        private ComboBox sourceComboBox;
        private Label countLabel;
        private Button prevButton;
        private Button nextButton;
        private GroupBox gridGroup;
        private OWLDataGridView dataGrid;
        private Label footerLabel;
        private Button exportButton;
        /// <summary>
        /// RefreshGridRows either recolors this button or disables it, depending on how many
        /// entries the geo info's GPS list holds.
        /// </summary>
        private Button applyButton2;
        private CheckBox allCheckBox;
        #endregion

        /// <summary>コンストラクタ</summary>
        public ScanPosProperty() : base()
        {
            // Designer initialization must come first. BuildDataGridColumns uses dataGrid,
            // contextMenu and its items, which exist only after InitializeComponent has run.
            InstanceHolder306.jlw(this);
            InstanceHolder307.jly(this);
        }

        /// <summary>
        /// 地点設定DataGridViewの列を生成
        /// </summary>
        internal void BuildDataGridColumns()
        {
            // The clipboard mode is an enum value cast from a table integer.
            this.dataGrid.ClipboardCopyMode = (DataGridViewClipboardCopyMode)ResourceTables.GetInt(4);
            // Used symmetrically: the mx and my columns get MinValue of -coordinateRange and
            // MaxValue of +coordinateRange.
            float coordinateRange = ResourceTables.GetFloat(21);
            int columnIndex = ResourceTables.GetInt(1);
            DataGridViewColumnCollection columns = this.dataGrid.Columns;

            // DataGridViewColumnCollection.Add(name, header) creates a plain text column and
            // returns its index, which is used to style the column just added. These two column
            // names are looked up later for fonts and selection highlighting.
            columnIndex = columns.Add(StringResources.gju(31845), StringResources.gju(31852));
            columns[columnIndex].ReadOnly = ResourceTables.GetInt(0) != 0;
            columns[columnIndex].SortMode = (DataGridViewColumnSortMode)ResourceTables.GetInt(1);
            columns[columnIndex].DefaultCellStyle.Alignment = (DataGridViewContentAlignment)ResourceTables.GetInt(19);
            columns[columnIndex].Width = ResourceTables.GetInt(99);

            columnIndex = columns.Add(StringResources.gju(31928), StringResources.gju(31906));
            columns[columnIndex].ReadOnly = ResourceTables.GetInt(0) != 0;
            columns[columnIndex].SortMode = (DataGridViewColumnSortMode)ResourceTables.GetInt(1);
            columns[columnIndex].DefaultCellStyle.Alignment = (DataGridViewContentAlignment)ResourceTables.GetInt(19);
            columns[columnIndex].Width = ResourceTables.GetInt(135);

            // Float column configured through the helper classes: MinValue, MaxValue, MaxDigit and
            // CanMinus. MaxInputLength uses the same table entry as MaxDigit, so the typed-length
            // limit and the digit limit change together. This column's name is the one
            // LatColumnIndex is later resolved from.
            OWLDataGridViewFloatTextBoxColumn latColumn = new OWLDataGridViewFloatTextBoxColumn();
            latColumn.SortMode = (DataGridViewColumnSortMode)ResourceTables.GetInt(1);
            latColumn.HeaderText = StringResources.gju(31744);
            latColumn.Name = StringResources.gju(31755);
            InstanceHolder310.jme(latColumn, ResourceTables.GetFloat(11));
            InstanceHolder311.jmg(latColumn, ResourceTables.GetFloat(22));
            InstanceHolder312.jmi(latColumn, ResourceTables.GetInt(31));
            InstanceHolder313.jmk(latColumn, ResourceTables.GetInt(1) != 0);
            latColumn.Width = ResourceTables.GetInt(152);
            latColumn.Visible = ResourceTables.GetInt(0) != 0;
            latColumn.DefaultCellStyle.Format = NumberFormat;
            latColumn.MaxInputLength = ResourceTables.GetInt(31);
            columns.Add(latColumn);

            // Same pattern as the previous column, with its own table-supplied minimum and
            // maximum. Its name is the one LonColumnIndex is resolved from.
            OWLDataGridViewFloatTextBoxColumn lonColumn = new OWLDataGridViewFloatTextBoxColumn();
            lonColumn.SortMode = (DataGridViewColumnSortMode)ResourceTables.GetInt(1);
            lonColumn.HeaderText = StringResources.gju(31912);
            lonColumn.Name = StringResources.gju(31891);
            InstanceHolder310.jme(lonColumn, ResourceTables.GetFloat(23));
            InstanceHolder311.jmg(lonColumn, ResourceTables.GetFloat(24));
            InstanceHolder312.jmi(lonColumn, ResourceTables.GetInt(31));
            InstanceHolder313.jmk(lonColumn, ResourceTables.GetInt(1) != 0);
            lonColumn.Width = ResourceTables.GetInt(152);
            lonColumn.Visible = ResourceTables.GetInt(0) != 0;
            lonColumn.DefaultCellStyle.Format = NumberFormat;
            lonColumn.MaxInputLength = ResourceTables.GetInt(31);
            columns.Add(lonColumn);

            // Plane-coordinate column with the symmetric range. Its CanMinus flag and digit limit
            // come from different table entries than the latitude and longitude columns use, and
            // it displays with CoordinateFormat.
            OWLDataGridViewFloatTextBoxColumn mxColumn = new OWLDataGridViewFloatTextBoxColumn();
            mxColumn.SortMode = (DataGridViewColumnSortMode)ResourceTables.GetInt(1);
            mxColumn.HeaderText = StringResources.gju(31885);
            mxColumn.Name = StringResources.gju(31997);
            InstanceHolder310.jme(mxColumn, -coordinateRange);
            InstanceHolder311.jmg(mxColumn, coordinateRange);
            InstanceHolder312.jmi(mxColumn, ResourceTables.GetInt(48));
            InstanceHolder313.jmk(mxColumn, ResourceTables.GetInt(0) != 0);
            mxColumn.Width = ResourceTables.GetInt(217);
            mxColumn.Visible = ResourceTables.GetInt(0) != 0;
            mxColumn.DefaultCellStyle.Format = CoordinateFormat;
            mxColumn.MaxInputLength = ResourceTables.GetInt(48);
            columns.Add(mxColumn);

            // Second plane-coordinate column, built exactly like the previous one. Its name is the
            // one CountKind is later resolved from.
            OWLDataGridViewFloatTextBoxColumn myColumn = new OWLDataGridViewFloatTextBoxColumn();
            myColumn.SortMode = (DataGridViewColumnSortMode)ResourceTables.GetInt(1);
            myColumn.HeaderText = StringResources.gju(31760);
            myColumn.Name = StringResources.gju(31933);
            InstanceHolder310.jme(myColumn, -coordinateRange);
            InstanceHolder311.jmg(myColumn, coordinateRange);
            InstanceHolder312.jmi(myColumn, ResourceTables.GetInt(48));
            InstanceHolder313.jmk(myColumn, ResourceTables.GetInt(0) != 0);
            myColumn.Width = ResourceTables.GetInt(217);
            myColumn.Visible = ResourceTables.GetInt(0) != 0;
            myColumn.DefaultCellStyle.Format = CoordinateFormat;
            myColumn.MaxInputLength = ResourceTables.GetInt(48);
            columns.Add(myColumn);

            // Free-text column whose typed length is capped by MaxInputLength.
            DataGridViewTextBoxColumn textColumn = new DataGridViewTextBoxColumn();
            textColumn.SortMode = (DataGridViewColumnSortMode)ResourceTables.GetInt(1);
            textColumn.HeaderText = StringResources.gju(20306);
            textColumn.Name = StringResources.gju(31835);
            textColumn.MaxInputLength = ResourceTables.GetInt(43);
            textColumn.Visible = ResourceTables.GetInt(0) != 0;
            textColumn.Width = ResourceTables.GetInt(239);
            columns.Add(textColumn);

            // Check-box column. Its name is reused in RefreshGridRows to address the check cell of
            // a fixed row, and its Resizable setting goes through InstanceHolder318.
            DataGridViewCheckBoxColumn checkColumn = new DataGridViewCheckBoxColumn();
            checkColumn.SortMode = (DataGridViewColumnSortMode)ResourceTables.GetInt(1);
            checkColumn.HeaderText = StringResources.gju(31811);
            checkColumn.Name = StringResources.gju(31924);
            checkColumn.Visible = ResourceTables.GetInt(0) != 0;
            checkColumn.Width = ResourceTables.GetInt(209);
            checkColumn.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)ResourceTables.GetInt(37);
            columns.Add(checkColumn);

            // These three float columns take their visibility from a different table entry than
            // the other columns. Unlike the coordinate columns, they have no range, digit or
            // format settings.
            OWLDataGridViewFloatTextBoxColumn extraColumn1 = new OWLDataGridViewFloatTextBoxColumn();
            extraColumn1.SortMode = (DataGridViewColumnSortMode)ResourceTables.GetInt(1);
            extraColumn1.HeaderText = StringResources.gju(31863);
            extraColumn1.Name = StringResources.gju(31864);
            extraColumn1.Width = ResourceTables.GetInt(60);
            extraColumn1.Visible = ResourceTables.GetInt(1) != 0;
            columns.Add(extraColumn1);

            OWLDataGridViewFloatTextBoxColumn extraColumn2 = new OWLDataGridViewFloatTextBoxColumn();
            extraColumn2.SortMode = (DataGridViewColumnSortMode)ResourceTables.GetInt(1);
            extraColumn2.HeaderText = StringResources.gju(31903);
            extraColumn2.Name = StringResources.gju(31872);
            extraColumn2.Width = ResourceTables.GetInt(60);
            extraColumn2.Visible = ResourceTables.GetInt(1) != 0;
            columns.Add(extraColumn2);

            OWLDataGridViewFloatTextBoxColumn extraColumn3 = new OWLDataGridViewFloatTextBoxColumn();
            extraColumn3.SortMode = (DataGridViewColumnSortMode)ResourceTables.GetInt(1);
            extraColumn3.HeaderText = StringResources.gju(31992);
            extraColumn3.Name = StringResources.gju(31981);
            extraColumn3.Width = ResourceTables.GetInt(60);
            extraColumn3.Visible = ResourceTables.GetInt(1) != 0;
            columns.Add(extraColumn3);

            //列のサイズ変更設定
            this.dataGrid.Columns[StringResources.gju(31755)].Resizable = (DataGridViewTriState)ResourceTables.GetInt(0);
            // Each Resizable value is a DataGridViewTriState cast from a table integer. Columns
            // are addressed by name, so the names must match those given above.
            this.dataGrid.Columns[StringResources.gju(31891)].Resizable = (DataGridViewTriState)ResourceTables.GetInt(0);
            this.dataGrid.Columns[StringResources.gju(31835)].Resizable = (DataGridViewTriState)ResourceTables.GetInt(0);
            this.dataGrid.Columns[StringResources.gju(31997)].Resizable = (DataGridViewTriState)ResourceTables.GetInt(0);
            this.dataGrid.Columns[StringResources.gju(31933)].Resizable = (DataGridViewTriState)ResourceTables.GetInt(0);
            InstanceHolder318.jmu(this.dataGrid.Columns[StringResources.gju(31924)], ResourceTables.GetInt(1));

            //コンテキストメニュー設定
            this.dataGrid.Columns[StringResources.gju(31755)].ContextMenuStrip = this.contextMenu;
            // Only these four columns receive contextMenu here, so only their cells open it
            // through this assignment.
            this.dataGrid.Columns[StringResources.gju(31891)].ContextMenuStrip = this.contextMenu;
            this.dataGrid.Columns[StringResources.gju(31997)].ContextMenuStrip = this.contextMenu;
            this.dataGrid.Columns[StringResources.gju(31933)].ContextMenuStrip = this.contextMenu;
            // InstanceHolder320 sets Visible on each of these three menu items.
            InstanceHolder320.jmy(this.contextMenuSecondItem, ResourceTables.GetInt(0) != 0);
            InstanceHolder320.jmy(this.contextMenuThirdItem, ResourceTables.GetInt(0) != 0);
            InstanceHolder320.jmy(this.contextMenuFourthItem, ResourceTables.GetInt(0) != 0);
        }

        /// <summary>
        /// 地点名が登録済みか判定
        /// </summary>
        internal bool ContainsScanName(int scanIndex, string scanName)
        {
            // Walks SelectedScanPosNameList with a table-supplied start and step. It returns one
            // table-derived boolean on the first entry equal to scanName and the other if none
            // matches. Duplicate names in the list do not change the result.
            for (int index = ResourceTables.GetInt(1); index < InstanceHolder321.jna(this.SurveyData).Count; index += ResourceTables.GetInt(0))
            {
                // Static string.Equals compares ordinally and is case-sensitive, so names that
                // differ only in case count as different, and two nulls count as equal.
                if (StringMatcher.hbd(InstanceHolder321.jna(this.SurveyData)[index], scanName))
                {
                    return ResourceTables.GetInt(0) != 0;
                }
            }
            return ResourceTables.GetInt(1) != 0;
        }

        /// <summary>
        /// 地点設定DataGridViewの行を再表示
        /// </summary>
        internal bool RefreshGridRows()
        {
            // When this list is too short, the method returns before adding rows, tooltips or
            // column indexes. The index fields then keep their defaults, and the grid stays empty.
            List<GpsData> gpsDataList = InstanceHolder322.jnc(this.ChartGeoInfo);
            if (gpsDataList.Count <= ResourceTables.GetInt(1))
            {
                return ResourceTables.GetInt(1) != 0;
            }

            for (int index = ResourceTables.GetInt(1); index < gpsDataList.Count; index += ResourceTables.GetInt(0))
            {
                // Math.Round with a digit count uses the default MidpointRounding.ToEven. Latitude
                // and longitude round to Const.LONLAT_ROUND_DIGIT digits, plane coordinates to
                // Const.MXMY_ROUND_DIGIT.
                double latValue = Math.Round(InstanceHolder324.jng(gpsDataList[index]), Const.LONLAT_ROUND_DIGIT);
                double lonValue = Math.Round(InstanceHolder326.jnk(gpsDataList[index]), Const.LONLAT_ROUND_DIGIT);
                double mxValue = Math.Round(InstanceHolder327.jnm(gpsDataList[index]), Const.MXMY_ROUND_DIGIT);
                double myValue = Math.Round(InstanceHolder328.jno(gpsDataList[index]), Const.MXMY_ROUND_DIGIT);

                // Rows.Add(object[]) assigns values to columns by position. Each slot index below
                // must therefore match the column order built in BuildDataGridColumns, and any
                // slot left unset shows an empty cell.
                object[] rowValues = new object[ResourceTables.GetInt(48)];
                rowValues[ResourceTables.GetInt(1)] = index + ResourceTables.GetInt(0);
                // The file name at the same index as the GPS entry. Both lists are assumed to run
                // in the same order.
                rowValues[ResourceTables.GetInt(0)] = this.FileNames[index];
                rowValues[ResourceTables.GetInt(4)] = latValue.ToString(NumberFormat);
                rowValues[ResourceTables.GetInt(14)] = lonValue.ToString(NumberFormat);
                rowValues[ResourceTables.GetInt(17)] = mxValue.ToString(CoordinateFormat);
                rowValues[ResourceTables.GetInt(20)] = myValue.ToString(CoordinateFormat);
                rowValues[ResourceTables.GetInt(23)] = InstanceHolder329.jnq(gpsDataList[index]);
                // The row's flag is the result of ContainsScanName for this row's file name.
                rowValues[ResourceTables.GetInt(26)] = InstanceHolder330.jns(this, index, this.FileNames[index]);
                // Reads OriginalOwlXYList at the same index, so that list must be at least as long
                // as the GPS list.
                rowValues[ResourceTables.GetInt(10)] = InstanceHolder331.jnu(this.ChartGeoInfo)[index].X;
                rowValues[ResourceTables.GetInt(5)] = InstanceHolder331.jnu(this.ChartGeoInfo)[index].Y;
                rowValues[ResourceTables.GetInt(28)] = ResourceTables.GetInt(1) != 0;
                this.dataGrid.Rows.Add(rowValues);
            }

            //入力値の確認
            double latInput = ResourceTables.GetDouble(0);
            double lonInput = ResourceTables.GetDouble(0);
            for (int rowIndex = ResourceTables.GetInt(1); rowIndex < this.dataGrid.RowCount; rowIndex += ResourceTables.GetInt(0))
            {
                DataGridViewCell latCell = this.dataGrid[StringResources.gju(31755), rowIndex];
                string latText = StringConverter.gqd(latCell.Value);
                DataGridViewCell lonCell = this.dataGrid[StringResources.gju(31891), rowIndex];
                string lonText = StringConverter.gqd(lonCell.Value);
                if ((int)InstanceHolder334.joa(this, latCell, ResourceTables.GetInt(0) != 0, ResourceTables.GetInt(1) != 0) == 0
                    && (int)InstanceHolder334.joa(this, lonCell, ResourceTables.GetInt(0) != 0, ResourceTables.GetInt(1) != 0) == 0)
                {
                    latInput = Convert.ToDouble(latText);
                    lonInput = Convert.ToDouble(lonText);
                }
            }

            // Kei is computed only when it still holds -1. The prefecture code and the chosen
            // latitude and longitude are passed in, and Kei goes by ref so the call can write it.
            if (this.ChartGeoInfo.Kei == -1)
            {
                InstanceHolder336.joe(InstanceHolder335.joc(this.ChartGeoInfo), latInput, lonInput, ref this.ChartGeoInfo.Kei);
            }
            // FindStringExact matches the whole item text without regard to case and returns -1
            // when nothing matches. Setting SelectedIndex to -1 clears the combo box selection.
            this.sourceComboBox.SelectedIndex = InstanceHolder337.jog(this.sourceComboBox, this.ChartGeoInfo.Kei.ToString());

            //ツールチップ設定
            this.rowTip = new ToolTip();
            this.rowTip.IsBalloon = ResourceTables.GetInt(0) != 0;
            this.rowTip.ToolTipTitle = StringResources.gju(31958);
            this.rowTip.ToolTipIcon = (ToolTipIcon)ResourceTables.GetInt(0);
            this.rowTip.InitialDelay = ResourceTables.GetInt(60);
            this.rowTip.AutoPopDelay = ResourceTables.GetInt(240);
            this.rowTip.SetToolTip(this.nextButton, StringResources.gju(31681));

            this.cellTip = new ToolTip();
            this.cellTip.IsBalloon = ResourceTables.GetInt(0) != 0;
            this.cellTip.ToolTipTitle = StringResources.gju(31958);
            this.cellTip.ToolTipIcon = (ToolTipIcon)ResourceTables.GetInt(0);
            this.cellTip.InitialDelay = ResourceTables.GetInt(60);
            this.cellTip.AutoPopDelay = ResourceTables.GetInt(240);
            this.cellTip.SetToolTip(this.prevButton, StringResources.gju(31673));

            this.headerTip = new ToolTip();
            this.headerTip.IsBalloon = ResourceTables.GetInt(0) != 0;
            this.headerTip.ToolTipTitle = StringResources.gju(31367);
            this.headerTip.ToolTipIcon = (ToolTipIcon)ResourceTables.GetInt(0);
            this.headerTip.InitialDelay = ResourceTables.GetInt(60);
            this.headerTip.AutoPopDelay = ResourceTables.GetInt(240);
            this.headerTip.SetToolTip(this.sourceComboBox, StringResources.gju(31546));

            this.columnTip = new ToolTip();
            this.columnTip.IsBalloon = ResourceTables.GetInt(0) != 0;
            this.columnTip.ToolTipTitle = StringResources.gju(31963);
            this.columnTip.ToolTipIcon = (ToolTipIcon)ResourceTables.GetInt(0);
            this.columnTip.InitialDelay = ResourceTables.GetInt(60);
            this.columnTip.AutoPopDelay = ResourceTables.GetInt(240);
            this.columnTip.SetToolTip(this.cancelButton, StringResources.gju(31373));

            // GoScanPos overwrites this caption and cancelButton's color right after this method
            // returns, so these values last only while the form is used without GoScanPos.
            this.Text = StringResources.gju(31609);
            ControlVisibilityHelper.gur(this.cancelButton, ButtonBackColor);

            //列インデックス取得
            this.LatColumnIndex = InstanceHolder338.joi(this, StringResources.gju(31755));
            this.LonColumnIndex = InstanceHolder338.joi(this, StringResources.gju(31891));
            this.MxColumnIndex = InstanceHolder338.joi(this, StringResources.gju(31997));
            this.CountKind = InstanceHolder338.joi(this, StringResources.gju(31933));

            // Both text columns use Control.DefaultFont instead of any font the grid inherits.
            this.dataGrid.Columns[StringResources.gju(31845)].DefaultCellStyle.Font = InstanceHolder339.jok();
            this.dataGrid.Columns[StringResources.gju(31928)].DefaultCellStyle.Font = InstanceHolder339.jok();

            // With enough GPS entries, only applyButton2's color changes. Otherwise the button is
            // disabled, the info text is set, the check cell of a fixed row is forced to a value
            // and made read-only or editable, and columnTip's text on cancelButton is replaced.
            if (InstanceHolder340.jom(this.ChartGeoInfo).Count > ResourceTables.GetInt(0))
            {
                ControlVisibilityHelper.gur(this.applyButton2, ButtonBackColor);
                return ResourceTables.GetInt(1) != 0;
            }

            // CheckBoxCheckedSetter.guz sets the control's Enabled property.
            CheckBoxCheckedSetter.guz(this.applyButton2, ResourceTables.GetInt(1) != 0);
            this.infoLabel.Text = StringResources.gju(31315);
            this.dataGrid[StringResources.gju(31924), ResourceTables.GetInt(1)].Value = ResourceTables.GetInt(1) != 0;
            InstanceHolder341.joo(this.dataGrid[StringResources.gju(31924), ResourceTables.GetInt(1)], ResourceTables.GetInt(0) != 0);
            this.dataGrid[StringResources.gju(31924), ResourceTables.GetInt(1)].Style.BackColor = HighlightBackColor;
            this.columnTip.SetToolTip(this.cancelButton, StringResources.gju(31026));
            // Both exits of this branch return the same expression, so a caller cannot tell them
            // apart by the result.
            return ResourceTables.GetInt(1) != 0;
        }

        /// <summary>
        /// 地点設定画面の初期化
        /// </summary>
        public bool GoScanPos(OWLRyubokuChart owlRyubokuChart, System.Collections.Generic.List<int> selectedScanPosList, String folderPath)
        {
            // Each call replaces the stored chart, survey data and geo info, so nothing carries
            // over from an earlier call. The geo info is initialized from the survey data before
            // the prefecture code, name, city and map angle are assigned.
            this.ryubokuChart = owlRyubokuChart;
            this.SurveyData = InstanceHolder343.jos(owlRyubokuChart);
            this.ChartGeoInfo = InstanceHolder344.jou();
            InstanceHolder345.jow(this.ChartGeoInfo, this.SurveyData);
            // The prefecture name goes through InstanceHolder347.jpa, and the returned integer
            // becomes PrefectureCode, which RefreshGridRows later uses when Kei is -1.
            InstanceHolder348.jpc(this.ChartGeoInfo, InstanceHolder347.jpa(InstanceHolder346.joy(owlRyubokuChart)));
            InstanceHolder349.jpe(this.ChartGeoInfo, InstanceHolder346.joy(owlRyubokuChart));
            InstanceHolder351.jpi(this.ChartGeoInfo, InstanceHolder350.jpg(owlRyubokuChart));
            InstanceHolder353.jpm(this.ChartGeoInfo, InstanceHolder352.jpk(this.SurveyData));
            this.OutputFolder = folderPath;
            // Must be filled before RefreshGridRows, which reads one file name per GPS entry.
            this.FileNames = SurveyDataReader.GetFileNames(this.SurveyData);

            // Returns before any rows load when the GPS list is at or below the table threshold,
            // so the grid stays empty.
            if (InstanceHolder340.jom(this.ChartGeoInfo).Count <= ResourceTables.GetInt(1))
            {
                return ResourceTables.GetInt(1) != 0;
            }

            // The return value of RefreshGridRows is discarded. The caption and button color set
            // next override those it assigned.
            InstanceHolder354.jpo(this);
            this.Text = StringResources.gju(30980);
            ControlVisibilityHelper.gur(this.cancelButton, InstanceHolder355.jpq());

            // The selected scan index comes from a table-chosen slot of selectedScanPosList and
            // must be below the OWL XY count. A list without that slot makes the indexer throw
            // ArgumentOutOfRangeException.
            if (selectedScanPosList[ResourceTables.GetInt(1)] >= InstanceHolder356.jps(InstanceHolder331.jnu(this.ChartGeoInfo)))
            {
                return ResourceTables.GetInt(1) != 0;
            }

            //選択地点の強調表示
            this.dataGrid[StringResources.gju(31845), selectedScanPosList[ResourceTables.GetInt(1)]].Style.BackColor = SelectedBackColor;
            this.dataGrid[StringResources.gju(31928), selectedScanPosList[ResourceTables.GetInt(1)]].Style.BackColor = SelectedBackColor;
            InstanceHolder357.jpu(this.dataGrid[StringResources.gju(31845), selectedScanPosList[ResourceTables.GetInt(1)]], ResourceTables.GetInt(0) != 0);
            this.statusLabel.Visible = ResourceTables.GetInt(0) != 0;
            // This success path builds its result from a different table entry than the early
            // returns, which is how a caller tells a loaded grid from an early exit.
            return ResourceTables.GetInt(0) != 0;
        }
    }

    /// <summary>
    /// Forwards to the form's InitializeComponent.
    /// </summary>
    internal static class InstanceHolder306 { internal static void jlw(ScanPosProperty form) { form.InitializeComponent(); } }
    /// <summary>
    /// Forwards to BuildDataGridColumns.
    /// </summary>
    internal static class InstanceHolder307 { internal static void jly(ScanPosProperty form) { form.BuildDataGridColumns(); } }
    /// <summary>
    /// These four helpers set MinValue, MaxValue, MaxDigit and CanMinus on a float column.
    /// </summary>
    internal static class InstanceHolder310 { internal static void jme(OWLDataGridViewFloatTextBoxColumn column, float value) { column.MinValue = value; } }
    internal static class InstanceHolder311 { internal static void jmg(OWLDataGridViewFloatTextBoxColumn column, float value) { column.MaxValue = value; } }
    internal static class InstanceHolder312 { internal static void jmi(OWLDataGridViewFloatTextBoxColumn column, int value) { column.MaxDigit = value; } }
    internal static class InstanceHolder313 { internal static void jmk(OWLDataGridViewFloatTextBoxColumn column, bool value) { column.CanMinus = value; } }
    /// <summary>
    /// Casts the integer to DataGridViewTriState and assigns it to Resizable.
    /// </summary>
    internal static class InstanceHolder318 { internal static void jmu(DataGridViewColumn column, int value) { column.Resizable = (DataGridViewTriState)value; } }
    internal static class InstanceHolder320 { internal static void jmy(ToolStripMenuItem item, bool value) { item.Visible = value; } }
    /// <summary>
    /// Returns the survey data's SelectedScanPosNameList, the list ContainsScanName searches.
    /// </summary>
    internal static class InstanceHolder321 { internal static List<string> jna(ChosaData data) { return data.SelectedScanPosNameList; } }
    /// <summary>
    /// Ordinal, case-sensitive equality.
    /// </summary>
    internal static class StringMatcher { internal static bool hbd(string a, string b) { return string.Equals(a, b); } }
    /// <summary>
    /// Forwards to ContainsScanName and supplies the per-row flag used in RefreshGridRows.
    /// </summary>
    internal static class InstanceHolder330 { internal static bool jns(ScanPosProperty form, int scanIndex, string scanName) { return form.ContainsScanName(scanIndex, scanName); } }
    /// <summary>
    /// Returns OriginalOwlXYList, read by index for the X and Y slots and counted for the selection
    /// check.
    /// </summary>
    internal static class InstanceHolder331 { internal static List<PointF> jnu(RyubokuChartGeoInfo geoInfo) { return geoInfo.OriginalOwlXYList; } }
    internal static class InstanceHolder335 { internal static int joc(RyubokuChartGeoInfo geoInfo) { return geoInfo.PrefectureCode; } }
    /// <summary>
    /// Returns the FindStringExact result: the first exact, case-insensitive match, or -1.
    /// </summary>
    internal static class InstanceHolder337 { internal static int jog(ComboBox comboBox, string text) { return comboBox.FindStringExact(text); } }
    /// <summary>
    /// Sets the control's BackColor.
    /// </summary>
    internal static class ControlVisibilityHelper { internal static void gur(Control control, Color color) { control.BackColor = color; } }
    /// <summary>
    /// Returns OriginalGpsDataList. Its count decides the early return in GoScanPos and the final
    /// branch of RefreshGridRows.
    /// </summary>
    internal static class InstanceHolder340 { internal static List<GpsData> jom(RyubokuChartGeoInfo geoInfo) { return geoInfo.OriginalGpsDataList; } }
    /// <summary>
    /// Sets the control's Enabled property.
    /// </summary>
    internal static class CheckBoxCheckedSetter { internal static void guz(Control control, bool value) { control.Enabled = value; } }
    /// <summary>
    /// Sets ReadOnly on a single cell.
    /// </summary>
    internal static class InstanceHolder341 { internal static void joo(DataGridViewCell cell, bool value) { cell.ReadOnly = value; } }
    internal static class InstanceHolder343 { internal static ChosaData jos(OWLRyubokuChart chart) { return chart.ChosaData; } }
    /// <summary>
    /// Returns a new geo info on every call, so repeated GoScanPos calls never share one.
    /// </summary>
    internal static class InstanceHolder344 { internal static RyubokuChartGeoInfo jou() { return new RyubokuChartGeoInfo(); } }
    /// <summary>
    /// Initializes the geo info from the survey data. GoScanPos runs this before the other geo info
    /// setters.
    /// </summary>
    internal static class InstanceHolder345 { internal static void jow(RyubokuChartGeoInfo geoInfo, ChosaData data) { geoInfo.Initialize(data); } }
    internal static class InstanceHolder346 { internal static string joy(OWLRyubokuChart chart) { return chart.Prefecture; } }
    internal static class InstanceHolder348 { internal static void jpc(RyubokuChartGeoInfo geoInfo, int value) { geoInfo.PrefectureCode = value; } }
    internal static class InstanceHolder349 { internal static void jpe(RyubokuChartGeoInfo geoInfo, string value) { geoInfo.PrefectureName = value; } }
    internal static class InstanceHolder350 { internal static string jpg(OWLRyubokuChart chart) { return chart.City; } }
    internal static class InstanceHolder351 { internal static void jpi(RyubokuChartGeoInfo geoInfo, string value) { geoInfo.City = value; } }
    internal static class InstanceHolder353 { internal static void jpm(RyubokuChartGeoInfo geoInfo, double value) { geoInfo.MapAngle = value; } }
    /// <summary>
    /// Returns the survey data's OWL file names, which RefreshGridRows reads by row index.
    /// </summary>
    internal static class SurveyDataReader { internal static List<string> GetFileNames(ChosaData data) { return data.GetOwlFileName(); } }
    /// <summary>
    /// Forwards to RefreshGridRows and passes its result back.
    /// </summary>
    internal static class InstanceHolder354 { internal static bool jpo(ScanPosProperty form) { return form.RefreshGridRows(); } }
    /// <summary>
    /// Returns SystemColors.Control, the color GoScanPos gives cancelButton.
    /// </summary>
    internal static class InstanceHolder355 { internal static Color jpq() { return SystemColors.Control; } }
    /// <summary>
    /// Returns the list's Count and throws NullReferenceException when the list is null.
    /// </summary>
    internal static class InstanceHolder356 { internal static int jps(List<PointF> list) { return list.Count; } }
    /// <summary>
    /// Sets the cell's Selected state.
    /// </summary>
    internal static class InstanceHolder357 { internal static void jpu(DataGridViewCell cell, bool value) { cell.Selected = value; } }
    /// <summary>
    /// Returns Control.DefaultFont for the two text columns.
    /// </summary>
    internal static class InstanceHolder339 { internal static Font jok() { return Control.DefaultFont; } }
}
