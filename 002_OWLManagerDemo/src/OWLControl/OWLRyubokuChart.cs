/*
 * Hosts a tab page for one survey's tree data: a plot on the left, and on the right a list of
 * option values, display toggles, range filters and an editable grid of trees. The node-based
 * constructor loads the survey data from a child path of the node and deletes any leftover
 * walkthrough temp file. It then builds the plot's context menu from the current checkbox states
 * and deserializes two info files into dynamically typed objects, whose title fields feed the
 * record list. Clicking a grid row marks the matching tree selected, restyles its row and updates
 * the plot, and cell edits go through a CellEditHandler guarded against re-entry. Remove detaches
 * the tab, saves if edited and disposes the control, and the small static classes at the end each
 * wrap a single member access or call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using Microsoft.CSharp.RuntimeBinder;
using OWLManager.Acquisition;
using OWLManager.TreeNodeItem;
using OWLManager.UT;
using OWLManager.OptionItem;

namespace OWLManager.OWLControl
{
    public partial class OWLRyubokuChart : UserControl
    {
        private readonly string chartKeyName = StringResources.gju(4803);
        /// <summary>
        /// Grid column names, also used as header texts. InitializeComponent adds one text column
        /// per name in a fixed order. CellBeginEdit stores the edited column's name in
        /// currentColumnKey, so these names also identify which value an edit targets.
        /// </summary>
        private static string IdColumn;
        private static string NoColumn;
        private static string ChokeiColumn;
        private static string KatuyakuChokeiColumn;
        private static string JissokuChokeiColumn;
        private static string YachoNoColumn;
        private static string XColumn;
        private static string YColumn;
        private static string JyukoColumn;
        private static string TakasaColumn;
        private static string KyokoShuiColumn;
        private static string ZaisekiColumn;
        private static string KatuyakuZaisekiColumn;
        private static string JyushuColumn;
        private static string StatusColumn;
        private static string EdashitakoColumn;
        private static string DeleteColumn;
        private static string PendingColumn;
        private static string KyokaiColumn;
        private static string KanbatuColumn;
        private static string ChushiColumn;
        private static string CommentColumn;
        private static string TansoColumn;
        private static string KatuyakuTansoColumn;
        private static string KakuninColumn;
        private static string VisibleColumn;
        private static string ShuiColumn;
        /// <summary>
        /// The node constructor joins WALKTHROUGH_TMP_FILENAME to a folder taken from the node and
        /// deletes that file if it exists.
        /// </summary>
        public static readonly string WALKTHROUGH_TMP_FILENAME;
        public static readonly string CSV_FILE_SCAN_POS;
        public static readonly string CSV_FILE_RYUBOKU;
        public static readonly string CSV_FILE_CALC;
        public static readonly string CSV_FILE_KUI;
        public static readonly string CSV_FILE_TAKASA_CHOKEI;
        private TabPage chartTabPage;
        /// <summary>
        /// Row index of the last tree picked by mouse, or -1 when none. HandleGridMouseDown
        /// compares against it so a second click on the same row does nothing.
        /// </summary>
        private int selectedRowIndex = -1;
        /// <summary>
        /// Set from the column name in CellBeginEdit, before any edit of that cell is handled.
        /// </summary>
        private string currentColumnKey = string.Empty;
        private ChosaData chosaData;
        private ChosaData masterMeasureChosaData;
        private int pendingChangeCount;
        /// <summary>
        /// When true at Remove, the survey data is written to ChosaDataFilePath before the
        /// reference is dropped.
        /// </summary>
        private bool isEdited;
        /// <summary>
        /// Filled by dynamic member lookup on the deserialized info object and exposed read-only as
        /// Prefecture and City.
        /// </summary>
        private string ReportTitle;
        private string ReportSubtitle;
        /// <summary>
        /// Object deserialized with the model type loaded at run time, so its members are read only
        /// through GetDynamicString.
        /// </summary>
        private object chartAnalysisResult;
        private object chartHistoryResult;
        /// <summary>
        /// Scale bounds come from ResourceTables when the control is built, not from the survey
        /// data.
        /// </summary>
        private float chartScaleMin = ResourceTables.GetFloat(18);
        private float chartScaleMax = ResourceTables.GetFloat(19);
        private double chartRatio;
        /// <summary>
        /// Built from the record context together with the report title and subtitle, so it depends
        /// on those two being read first.
        /// </summary>
        private ArrayList RyubokuItems;
        private OWLChosaNode selectedNode;
        private ChokeiHistgramDialog histogramDialog;
        /// <summary>
        /// True only while a constructor runs and cleared as its last step.
        /// </summary>
        private bool isInitialized;
        private bool isBusy;
        private bool isCycleEditing;
        private bool locked;
        private bool useDirectionSingle;
        private IContainer components;
        private Button addButton;
        private CheckBox gridCheckBox;
        private Button exportButton;
        private OWLRyubokuPlot ryubokuPlot;
        private Button editButton;
        private Button resetButton;
        private ListView chosaInfoListView;
        private ColumnHeader nameColumnHeader;
        private ColumnHeader valueColumnHeader;
        private DataGridViewColumnCollection columnCollection;
        private ListViewItem currentListItem;
        private CheckBox gridCheckBox2;
        private Button moveUpButton;
        private Button moveDownButton;
        private Button deleteButton;
        private SplitContainer mainSplitContainer;
        private OWLDataGridView ryubokuGrid;
        private CheckBox firstCheckBox;
        private CheckBox histgramCheckBox;
        private Button applyButton;
        private CheckBox showAxisCheckBox;
        private Panel filterPanel;
        private CheckBox firstFlagBox;
        private CheckBox secondFlagBox;
        private Label statusLabel;
        private Button refreshButton;
        private CheckBox highlightBox;
        private RangeBar heightRangeBar;
        private RangeBar SecondRangeBar;
        private Button applyButton2;
        private SplitContainer detailSplitContainer;
        private ComboBox filterComboBox;
        private RangeBar rgWidth;
        private CheckBox showEmptyCheckBox;
        private RyubokuQuickChangePanel quickChangePanel;
        private bool fileDialogOpen;
        private bool isSorted;
        private bool flagChanged;
        private int editedId;
        private uint editedFlag;
        public ChosaData ChosaData { get { return chosaData; } }
        public ChosaData MasterMeasureChosaData
        {
            get { return masterMeasureChosaData; }
            set { masterMeasureChosaData = value; }
        }
        public bool IsEdited { get { return isEdited; } set { isEdited = value; } }
        public string Prefecture { get { return ReportTitle; } }
        public string City { get { return ReportSubtitle; } }
        /// <summary>
        /// Builds only the controls. No tab page, node or survey data is attached.
        /// </summary>
        public OWLRyubokuChart()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Takes already loaded survey data. No context menu is built and no info files are read;
        /// controls are disabled and the range bars refreshed inside the isInitialized window.
        /// </summary>
        public OWLRyubokuChart(TabPage tabPage, ChosaData chosaData)
        {
            isInitialized = true;
            InitializeComponent();
            chartTabPage = tabPage;
            this.chosaData = chosaData;
            // Calls SetControlsEnabled(false) through the wrapper class.
            SingletonHolder114.kqg(this, false);
            SingletonHolder115.kqi(this);
            isInitialized = false;
        }
        public OWLRyubokuChart(TabPage tabPage, OWLChosaNode chosaNode)
        {
            // The handler is created first and receives references to several menu items below;
            // its OnMenuOpening runs each time the plot menu opens.
            ContextMenuHandler menuHandler = new ContextMenuHandler();
            menuHandler.Chart = this;
            isInitialized = true;
            InitializeComponent();
            chartTabPage = tabPage;
            selectedNode = chosaNode;
            Type infoType = null;
            Type historyType = null;
            // Loads the info and history model types by reflection; both must be set before the
            // two Deserialize calls further down.
            pk.hkr(ref infoType, ref historyType);
            // The node's current ChosaData supplies DataName, which MessageFormatter2.gql combines
            // with a string resource. GetChildNodePath turns the result into a path under the
            // node, and LoadChosaData reads the survey data from it.
            chosaData = qi.hmn(qh.hml(chosaNode, MessageFormatter2.gql(qg.hmj(qf.hmh(chosaNode)), StringResources.gju(22984))));
            string walkthroughPath = StringFormatter.gpt(pj.hkp(selectedNode), System.IO.Path.DirectorySeparatorChar.ToString(), WALKTHROUGH_TMP_FILENAME);
            // A walkthrough temp file left in the node's folder is removed with File.Exists and
            // File.Delete before the chart uses that folder.
            if (ts.hth(walkthroughPath))
            {
                InstanceHolder361.jqc(walkthroughPath);
            }

            // Menu items call the same handlers as the panel controls. For checkable items, lz.hef
            // copies the paired checkbox's Checked value once here; nothing in this constructor
            // keeps the two in sync afterwards.
            ContextMenuStrip contextMenu = new ContextMenuStrip();
            ToolStripMenuItem nodeSettingsItem = new ToolStripMenuItem(StringResources.gju(4402), null, OnNodeSettingsClicked);
            contextMenu.Items.Add(nodeSettingsItem);
            contextMenu.Items.Add(new ToolStripSeparator());
            ToolStripMenuItem saveImageItem = new ToolStripMenuItem(StringResources.gju(4379), null, OnChartImageSaveClicked);
            contextMenu.Items.Add(saveImageItem);
            ToolStripMenuItem copyImageItem = new ToolStripMenuItem(StringResources.gju(4475), null, OnChartImageCopyClicked);
            contextMenu.Items.Add(copyImageItem);
            ToolStripMenuItem exportImageItem = new ToolStripMenuItem(StringResources.gju(4431), null, OnChartImageExportClicked);
            contextMenu.Items.Add(exportImageItem);
            contextMenu.Items.Add(new ToolStripSeparator());
            ToolStripMenuItem gridItem = new ToolStripMenuItem(StringResources.gju(4521), null, OnGridCheckChanged);
            contextMenu.Items.Add(gridItem);
            lz.hef(gridCheckBox, gridItem);
            ToolStripMenuItem axisItem = new ToolStripMenuItem(StringResources.gju(4489), null, OnAxisCheckChanged);
            contextMenu.Items.Add(axisItem);
            lz.hef(showAxisCheckBox, axisItem);
            ToolStripMenuItem labelItem = new ToolStripMenuItem(StringResources.gju(4581), null, OnLabelCheckChanged);
            contextMenu.Items.Add(labelItem);
            lz.hef(firstCheckBox, labelItem);
            ToolStripMenuItem checkedItem = new ToolStripMenuItem(StringResources.gju(4571), null, OnMenuItemCheckedChanged);
            SingletonHolder120.kqs(checkedItem, true);
            contextMenu.Items.Add(checkedItem);
            ToolStripMenuItem lineItem = new ToolStripMenuItem(StringResources.gju(4146), null, OnLineCheckChanged);
            contextMenu.Items.Add(lineItem);
            lz.hef(histgramCheckBox, lineItem);
            // The handler keeps this item, the one labelled by resource 4100 and the last item, so
            // its Opening handler can reach them.
            menuHandler.ShowPlotMenuItem = new ToolStripMenuItem(StringResources.gju(4142), null, OnPlotVisibleChanged);
            contextMenu.Items.Add(menuHandler.ShowPlotMenuItem);
            contextMenu.Items.Add(new ToolStripSeparator());
            // InitializeAreaSelection adds its items at this point, so they appear between the two
            // separators around it.
            InitializeAreaSelection(contextMenu);
            menuHandler.ExportMenuItem = new ToolStripMenuItem(StringResources.gju(4100), null, OnResetClicked);
            contextMenu.Items.Add(menuHandler.ExportMenuItem);
            contextMenu.Items.Add(new ToolStripSeparator());
            ToolStripMenuItem refreshItem = new ToolStripMenuItem(StringResources.gju(4208), null, OnTreeViewRefresh);
            contextMenu.Items.Add(refreshItem);
            ToolStripMenuItem applyItem = new ToolStripMenuItem(StringResources.gju(4181), null, OnApplyClicked);
            contextMenu.Items.Add(applyItem);
            contextMenu.Items.Add(new ToolStripSeparator());
            menuHandler.AutoScaleMenuItem = new ToolStripMenuItem(StringResources.gju(4259), null, OnCloseClicked);
            contextMenu.Items.Add(menuHandler.AutoScaleMenuItem);
            contextMenu.Opening += menuHandler.OnMenuOpening;
            // The menu is attached only to the plot, not to the grid or the list.
            ryubokuPlot.ContextMenuStrip = contextMenu;
            AutoCheckSetter.guv(gridCheckBox, true);
            AutoCheckSetter.guv(gridCheckBox2, true);
            SingletonHolder114.kqg(this, false);

            // The info file sits in the node's grandparent folder and the history file in its
            // parent folder. Both use OWL_INFO_FILENAME but deserialize to different model types.
            string infoPath = StringFormatter.gpt(ph.hkl(chosaNode), System.IO.Path.DirectorySeparatorChar.ToString(), Const.OWL_INFO_FILENAME);
            chartAnalysisResult = ConfigLoader.Deserialize(infoPath, infoType);
            // Member names come from the string table. If the object lacks such a member, or its
            // value does not convert to string, the runtime binder throws.
            ReportTitle = GetDynamicString(chartAnalysisResult, StringResources.gju(23011));
            ReportSubtitle = GetDynamicString(chartAnalysisResult, StringResources.gju(22998));
            RyubokuItems = RecordListBuilder.hzf(RecordContext.hzd(), ReportTitle, ReportSubtitle);
            string historyPath = StringFormatter.gpt(pi.hkn(chosaNode), System.IO.Path.DirectorySeparatorChar.ToString(), Const.OWL_INFO_FILENAME);
            chartHistoryResult = ConfigLoader.Deserialize(historyPath, historyType);
            // Range bars are refreshed only after the data and info objects are in place; clearing
            // isInitialized is the last step.
            SingletonHolder115.kqi(this);
            isInitialized = false;
        }
        /// <summary>
        /// Builds the control tree with fixed positions. The six side buttons sit 22 px apart from
        /// y=106, so index 3, resetButton, lands at y=172. The three filter rows sit 38 px apart,
        /// each pairing a checkbox with a range bar whose Maximum and MaxValue are 100, 50 and 60.
        /// Grid columns are added in the static name order. The CellValueChanged handler uses a
        /// local captured flag so values written while handling an edit do not start another edit.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.mainSplitContainer = new SplitContainer();
            this.ryubokuPlot = new OWLRyubokuPlot();
            this.detailSplitContainer = new SplitContainer();
            this.chosaInfoListView = new ListView();
            this.nameColumnHeader = new ColumnHeader();
            this.valueColumnHeader = new ColumnHeader();
            this.gridCheckBox = new CheckBox();
            this.gridCheckBox2 = new CheckBox();
            this.showAxisCheckBox = new CheckBox();
            this.firstCheckBox = new CheckBox();
            this.histgramCheckBox = new CheckBox();
            this.addButton = new Button();
            this.exportButton = new Button();
            this.editButton = new Button();
            this.resetButton = new Button();
            this.applyButton = new Button();
            this.refreshButton = new Button();
            this.moveUpButton = new Button();
            this.moveDownButton = new Button();
            this.deleteButton = new Button();
            this.filterPanel = new Panel();
            this.firstFlagBox = new CheckBox();
            this.SecondRangeBar = new RangeBar();
            this.secondFlagBox = new CheckBox();
            this.heightRangeBar = new RangeBar();
            this.showEmptyCheckBox = new CheckBox();
            this.rgWidth = new RangeBar();
            this.highlightBox = new CheckBox();
            this.filterComboBox = new ComboBox();
            this.applyButton2 = new Button();
            this.statusLabel = new Label();
            this.ryubokuGrid = new OWLDataGridView();
            this.quickChangePanel = new RyubokuQuickChangePanel();
            ((ISupportInitialize)this.mainSplitContainer).BeginInit();
            this.mainSplitContainer.Panel1.SuspendLayout();
            this.mainSplitContainer.Panel2.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            ((ISupportInitialize)this.detailSplitContainer).BeginInit();
            this.detailSplitContainer.Panel1.SuspendLayout();
            this.detailSplitContainer.Panel2.SuspendLayout();
            this.detailSplitContainer.SuspendLayout();
            this.filterPanel.SuspendLayout();
            ((ISupportInitialize)this.ryubokuGrid).BeginInit();
            this.SuspendLayout();
            // mainSplitContainer: 左に地図、右に調査データの一覧
            this.mainSplitContainer.Dock = DockStyle.Fill;
            this.mainSplitContainer.Name = "mainSplitContainer";
            this.mainSplitContainer.Panel1.Controls.Add(this.ryubokuPlot);
            this.mainSplitContainer.Panel2.Controls.Add(this.detailSplitContainer);
            this.mainSplitContainer.Size = new Size(1000, 600);
            this.mainSplitContainer.SplitterDistance = 500;
            this.mainSplitContainer.TabIndex = 0;
            // ryubokuPlot
            this.ryubokuPlot.Dock = DockStyle.Fill;
            this.ryubokuPlot.Name = "ryubokuPlot";
            this.ryubokuPlot.TabIndex = 0;
            this.ryubokuPlot.kuiHitTestDelegate += new EventHandler(this.OnKuiHitTestDialog);
            this.ryubokuPlot.scanPosHitTestDelegate += new EventHandler(this.OnScanPosHitTest);
            this.ryubokuPlot.moveEndDelegate += new RyubokuMoveEventHandler(this.OnRyubokuMoveEnd);
            this.ryubokuPlot.ShokurinChanged += new EventHandler(this.OnRyubokuShokurin);
            // detailSplitContainer: 上に調査データの項目と表示の設定、下に立木の一覧
            this.detailSplitContainer.Dock = DockStyle.Fill;
            this.detailSplitContainer.Name = "detailSplitContainer";
            this.detailSplitContainer.Orientation = Orientation.Horizontal;
            this.detailSplitContainer.Panel1.Controls.Add(this.chosaInfoListView);
            this.detailSplitContainer.Panel1.Controls.Add(this.gridCheckBox);
            this.detailSplitContainer.Panel1.Controls.Add(this.gridCheckBox2);
            this.detailSplitContainer.Panel1.Controls.Add(this.showAxisCheckBox);
            this.detailSplitContainer.Panel1.Controls.Add(this.firstCheckBox);
            this.detailSplitContainer.Panel1.Controls.Add(this.histgramCheckBox);
            this.detailSplitContainer.Panel1.Controls.Add(this.addButton);
            this.detailSplitContainer.Panel1.Controls.Add(this.exportButton);
            this.detailSplitContainer.Panel1.Controls.Add(this.editButton);
            this.detailSplitContainer.Panel1.Controls.Add(this.resetButton);
            this.detailSplitContainer.Panel1.Controls.Add(this.applyButton);
            this.detailSplitContainer.Panel1.Controls.Add(this.refreshButton);
            this.detailSplitContainer.Panel2.Controls.Add(this.ryubokuGrid);
            this.detailSplitContainer.Panel2.Controls.Add(this.filterPanel);
            this.detailSplitContainer.Panel2.Controls.Add(this.quickChangePanel);
            this.detailSplitContainer.Size = new Size(496, 600);
            this.detailSplitContainer.SplitterDistance = 240;
            this.detailSplitContainer.TabIndex = 0;
            // chosaInfoListView
            this.chosaInfoListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.chosaInfoListView.Columns.AddRange(new ColumnHeader[] { this.nameColumnHeader, this.valueColumnHeader });
            this.chosaInfoListView.FullRowSelect = true;
            this.chosaInfoListView.GridLines = true;
            this.chosaInfoListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.chosaInfoListView.Location = new Point(3, 3);
            this.chosaInfoListView.Name = "chosaInfoListView";
            this.chosaInfoListView.Size = new Size(380, 234);
            this.chosaInfoListView.TabIndex = 0;
            this.chosaInfoListView.View = View.Details;
            this.nameColumnHeader.Text = "項目";
            this.nameColumnHeader.Width = 180;
            this.valueColumnHeader.Text = "値";
            this.valueColumnHeader.Width = 180;
            // 表示の設定
            this.gridCheckBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.gridCheckBox.Location = new Point(390, 3);
            this.gridCheckBox.Name = "gridCheckBox";
            this.gridCheckBox.Size = new Size(100, 20);
            this.gridCheckBox.TabIndex = 1;
            this.gridCheckBox.Text = "グリッド";
            this.gridCheckBox2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.gridCheckBox2.Location = new Point(390, 23);
            this.gridCheckBox2.Name = "gridCheckBox2";
            this.gridCheckBox2.Size = new Size(100, 20);
            this.gridCheckBox2.TabIndex = 2;
            this.gridCheckBox2.Text = "フィルター";
            this.gridCheckBox2.CheckedChanged += new EventHandler(this.OnFilterPanelToggled);
            this.showAxisCheckBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.showAxisCheckBox.Location = new Point(390, 43);
            this.showAxisCheckBox.Name = "showAxisCheckBox";
            this.showAxisCheckBox.Size = new Size(100, 20);
            this.showAxisCheckBox.TabIndex = 3;
            this.showAxisCheckBox.Text = "軸";
            this.firstCheckBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.firstCheckBox.Location = new Point(390, 63);
            this.firstCheckBox.Name = "firstCheckBox";
            this.firstCheckBox.Size = new Size(100, 20);
            this.firstCheckBox.TabIndex = 4;
            this.firstCheckBox.Text = "ラベル";
            this.histgramCheckBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.histgramCheckBox.Location = new Point(390, 83);
            this.histgramCheckBox.Name = "histgramCheckBox";
            this.histgramCheckBox.Size = new Size(100, 20);
            this.histgramCheckBox.TabIndex = 5;
            this.histgramCheckBox.Text = "括約";
            // ボタン
            Button[] buttons = new Button[] { this.addButton, this.exportButton, this.editButton, this.resetButton, this.applyButton, this.refreshButton };
            string[] buttonNames = new string[] { "addButton", "exportButton", "editButton", "resetButton", "applyButton", "refreshButton" };
            string[] buttonTexts = new string[] { "閉じる", "出力", "編集", "リセット", "適用", "更新" };
            for (int index = 0; index < buttons.Length; index++)
            {
                buttons[index].Anchor = AnchorStyles.Top | AnchorStyles.Right;
                buttons[index].Location = new Point(390, 106 + index * 22);
                buttons[index].Name = buttonNames[index];
                buttons[index].Size = new Size(100, 22);
                buttons[index].TabIndex = 6 + index;
                buttons[index].Text = buttonTexts[index];
                buttons[index].UseVisualStyleBackColor = true;
            }
            this.exportButton.Click += new EventHandler(this.OnExportButtonClicked);
            // filterPanel: 直径・樹高・矢高の範囲のフィルター
            this.filterPanel.Controls.Add(this.firstFlagBox);
            this.filterPanel.Controls.Add(this.SecondRangeBar);
            this.filterPanel.Controls.Add(this.secondFlagBox);
            this.filterPanel.Controls.Add(this.heightRangeBar);
            this.filterPanel.Controls.Add(this.showEmptyCheckBox);
            this.filterPanel.Controls.Add(this.rgWidth);
            this.filterPanel.Controls.Add(this.highlightBox);
            this.filterPanel.Controls.Add(this.filterComboBox);
            this.filterPanel.Controls.Add(this.applyButton2);
            this.filterPanel.Controls.Add(this.moveUpButton);
            this.filterPanel.Controls.Add(this.moveDownButton);
            this.filterPanel.Controls.Add(this.deleteButton);
            this.filterPanel.Controls.Add(this.statusLabel);
            this.filterPanel.Dock = DockStyle.Top;
            this.filterPanel.Name = "filterPanel";
            this.filterPanel.Size = new Size(496, 150);
            this.filterPanel.TabIndex = 1;
            CheckBox[] flagBoxes = new CheckBox[] { this.firstFlagBox, this.secondFlagBox, this.showEmptyCheckBox };
            RangeBar[] rangeBars = new RangeBar[] { this.SecondRangeBar, this.heightRangeBar, this.rgWidth };
            string[] flagTexts = new string[] { "直径", "樹高", "矢高" };
            // 範囲の文字（白）が読めるように、帯は高く内側は濃い色に（単位は直径 cm、樹高 m、矢高 cm）
            int[] rangeMaximums = new int[] { 100, 50, 60 };
            string[] rangeUnits = new string[] { "cm", "m", "cm" };
            for (int index = 0; index < flagBoxes.Length; index++)
            {
                flagBoxes[index].Location = new Point(3, 12 + index * 38);
                flagBoxes[index].Size = new Size(60, 20);
                flagBoxes[index].TabIndex = index * 2;
                flagBoxes[index].Text = flagTexts[index];
                rangeBars[index].Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                rangeBars[index].Location = new Point(66, 3 + index * 38);
                rangeBars[index].Size = new Size(300, 38);
                rangeBars[index].TabIndex = index * 2 + 1;
                rangeBars[index].Maximum = rangeMaximums[index];
                rangeBars[index].MaxValue = rangeMaximums[index];
                rangeBars[index].InsideColor = Color.SteelBlue;
                rangeBars[index].OutsideColor = Color.DimGray;
                rangeBars[index].ToolTipFormat = "0";
                rangeBars[index].ToolTipUnit = rangeUnits[index];
            }
            this.firstFlagBox.Name = "firstFlagBox";
            this.firstFlagBox.CheckedChanged += new EventHandler(this.OnFirstFlagChanged);
            this.secondFlagBox.Name = "secondFlagBox";
            this.secondFlagBox.CheckedChanged += new EventHandler(this.OnSecondFlagChanged);
            this.showEmptyCheckBox.Name = "showEmptyCheckBox";
            this.showEmptyCheckBox.CheckedChanged += new EventHandler(this.OnThirdFlagChanged);
            this.SecondRangeBar.Name = "SecondRangeBar";
            this.heightRangeBar.Name = "heightRangeBar";
            this.rgWidth.Name = "rgWidth";
            this.highlightBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.highlightBox.Location = new Point(372, 6);
            this.highlightBox.Name = "highlightBox";
            this.highlightBox.Size = new Size(120, 20);
            this.highlightBox.TabIndex = 6;
            this.highlightBox.Text = "強調表示";
            this.highlightBox.CheckedChanged += new EventHandler(this.OnHighlightCheckChanged);
            this.filterComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.filterComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.filterComboBox.Location = new Point(372, 33);
            this.filterComboBox.Name = "filterComboBox";
            this.filterComboBox.Size = new Size(120, 20);
            this.filterComboBox.TabIndex = 7;
            this.filterComboBox.SelectedIndexChanged += new EventHandler(this.OnTypeSelectionChanged);
            Button[] panelButtons = new Button[] { this.applyButton2, this.moveUpButton, this.moveDownButton, this.deleteButton };
            string[] panelButtonNames = new string[] { "applyButton2", "moveUpButton", "moveDownButton", "deleteButton" };
            string[] panelButtonTexts = new string[] { "適用", "上へ", "下へ", "削除" };
            for (int index = 0; index < panelButtons.Length; index++)
            {
                panelButtons[index].Location = new Point(3 + index * 64, 122);
                panelButtons[index].Name = panelButtonNames[index];
                panelButtons[index].Size = new Size(60, 22);
                panelButtons[index].TabIndex = 8 + index;
                panelButtons[index].Text = panelButtonTexts[index];
                panelButtons[index].UseVisualStyleBackColor = true;
            }
            this.statusLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.statusLabel.Location = new Point(372, 125);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new Size(120, 20);
            this.statusLabel.TabIndex = 12;
            // ryubokuGrid: 立木の一覧（列名は静的コンストラクタで設定、並びは RefreshGridRow の値の順）
            this.ryubokuGrid.AllowUserToAddRows = false;
            this.ryubokuGrid.AllowUserToDeleteRows = false;
            this.ryubokuGrid.Dock = DockStyle.Fill;
            this.ryubokuGrid.Name = "ryubokuGrid";
            this.ryubokuGrid.RowHeadersVisible = false;
            this.ryubokuGrid.TabIndex = 0;
            foreach (string columnName in new string[] { IdColumn, NoColumn, ChokeiColumn, KatuyakuChokeiColumn, JissokuChokeiColumn, YachoNoColumn, JyukoColumn, EdashitakoColumn, ZaisekiColumn, KatuyakuZaisekiColumn, JyushuColumn, StatusColumn, TansoColumn, KatuyakuTansoColumn, KyokoShuiColumn, ChushiColumn, KanbatuColumn, PendingColumn, KyokaiColumn, DeleteColumn, KakuninColumn, CommentColumn, ShuiColumn, XColumn, YColumn, TakasaColumn, VisibleColumn })
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.HeaderText = columnName;
                column.Name = columnName;
                this.ryubokuGrid.Columns.Add(column);
            }
            this.columnCollection = this.ryubokuGrid.Columns;
            this.ryubokuGrid.CellClick += new DataGridViewCellEventHandler(HandleComboCellClick);
            CellEditHandler cellEditHandler = new CellEditHandler();
            cellEditHandler.Owner = this;
            cellEditHandler.CalcManager = ZaisekiCalcManager.GetInstance();
            // Mono raises CellValueChanged for every value set (.NET only for a changed value): the handler's own writes are not edited again
            bool isCellEditHandling = false;
            this.ryubokuGrid.CellValueChanged += delegate(object sender, DataGridViewCellEventArgs e)
            {
                if (isCellEditHandling) return;
                isCellEditHandling = true;
                try { cellEditHandler.HandleCellEdit(sender, e); }
                finally { isCellEditHandling = false; }
            };
            this.ryubokuGrid.CellBeginEdit += delegate(object sender, DataGridViewCellCancelEventArgs e)
            {
                this.currentColumnKey = this.ryubokuGrid.Columns[e.ColumnIndex].Name;
                this.isCycleDGVEditedStart();
            };
            this.ryubokuGrid.CellEndEdit += delegate(object sender, DataGridViewCellEventArgs e) { this.isCycleDGVEditedEnd(); };
            this.ryubokuGrid.MouseDown += delegate(object sender, MouseEventArgs e)
            {
                this.HandleGridMouseDown(this.ryubokuGrid.HitTest(e.X, e.Y));
            };
            // quickChangePanel
            this.quickChangePanel.Dock = DockStyle.Bottom;
            this.quickChangePanel.Name = "quickChangePanel";
            this.quickChangePanel.TabIndex = 2;
            this.quickChangePanel.Visible = false;
            this.quickChangePanel.RyubokuQuickChangeEventHandler += new RyubokuQuickChangeEventHandler(this.OnRyubokuQuickChange);
            // OWLRyubokuChart
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mainSplitContainer);
            this.Name = "OWLRyubokuChart";
            this.Size = new Size(1000, 600);
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.mainSplitContainer).EndInit();
            this.mainSplitContainer.ResumeLayout(false);
            this.detailSplitContainer.Panel1.ResumeLayout(false);
            this.detailSplitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.detailSplitContainer).EndInit();
            this.detailSplitContainer.ResumeLayout(false);
            this.filterPanel.ResumeLayout(false);
            ((ISupportInitialize)this.ryubokuGrid).EndInit();
            this.ResumeLayout(false);
        }
        public void RefreshListView()
        {
            SingletonHolder123.kqy(this, true);
        }
        /// <summary>
        /// With false, the list is cleared and rebuilt with one row per visible option, each tagged
        /// with its OptionItemModel. With true, existing rows are looked up by option name and only
        /// their value text is updated. In both modes the old top row is remembered so scrolling
        /// can be restored.
        /// </summary>
        internal void PopulateRyubokuList(bool isDisplayCheckChanged = false)
        {
            OptionsModel optionsModel = ry.hpt(rx.hpr(), Const.OPTION_DATA_MODEL_CHOSA_DATA);
            OptionItemsModel defaultItemsModel = rz.hpv(optionsModel, Const.OPTION_DATA_ITEM_MODEL_DEFAULT_ITEM_LIST);
            List<OptionItemModel> optionItems = sa.hpx(defaultItemsModel);
            ListViewItem topItem = SingletonHolder124.kra(chosaInfoListView);
            if (!isDisplayCheckChanged)
            {
                topItem = SingletonHolder124.kra(chosaInfoListView);
                chosaInfoListView.Items.Clear();
            }

            RoleManager roleManager = acg.ikj();
            ListView.ListViewItemCollection listItems = chosaInfoListView.Items;
            for (int index = 0; index < optionItems.Count; index++)
            {
                OptionItemModel optionItem = optionItems[index];
                string key = OptionKeyProvider.hqj(optionItem);
                bool visible = false;
                // Visibility rules: holders of ROLE_ENABLE_VERIFY see every option, and an option
                // with null ForKatuyakuMode is always shown. Otherwise the condition must match
                // resource 4245 while histgramCheckBox is checked, or resource 4254 while it is
                // unchecked.
                if (aci.ikn(roleManager, RoleManager.ROLE_ENABLE_VERIFY))
                {
                    visible = true;
                }
                else if (SingletonHolder126.kre(optionItem) == null)
                {
                    visible = true;
                }
                else
                {
                    string condition = SingletonHolder126.kre(optionItem);
                    if (histgramCheckBox.Checked && StringMatcher.hbd(condition, StringResources.gju(4245)))
                    {
                        visible = true;
                    }
                    else if (!histgramCheckBox.Checked && StringMatcher.hbd(condition, StringResources.gju(4254)))
                    {
                        visible = true;
                    }
                }

                if (visible)
                {
                    string displayName = se.hqf(optionItem);
                    if (!isDisplayCheckChanged)
                    {
                        // The value column starts empty and is filled below only if OptionData
                        // holds the option's name as a key.
                        currentListItem = new ListViewItem(new[] { displayName, string.Empty });
                        sf.hqh(currentListItem, optionItem);
                        listItems.Add(currentListItem);
                    }
                    ListViewItem rowItem = currentListItem;
                    if (isDisplayCheckChanged)
                    {
                        // An option that had no row at the last rebuild is not found here and gets
                        // no row until the list is rebuilt.
                        rowItem = null;
                        foreach (ListViewItem listItem in listItems)
                        {
                            if (listItem.Tag is OptionItemModel && OptionKeyProvider.hqj((OptionItemModel)listItem.Tag) == key)
                            {
                                rowItem = listItem;
                                break;
                            }
                        }
                    }
                    if (rowItem != null && qn.hmx(SurveyDataMapper.hmv(chosaData), key))
                    {
                        rowItem.SubItems[1].Text = qo.hmz(SurveyDataMapper.hmv(chosaData), key);
                    }
                }
            }
            chosaInfoListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            if (topItem != null)
            {
                // FindItemWithText returns the first item whose text starts with the old top row's
                // first-column text, so a row sharing that prefix may be chosen instead.
                ListViewItem foundItem = SingletonHolder127.krg(chosaInfoListView, topItem.SubItems[0].Text);
                SingletonHolder128.kri(chosaInfoListView, foundItem);
            }
        }
        /// <summary>
        /// Row.Tag must hold a Ryuboku, or the cast throws. Back colour follows a priority order:
        /// red if FlagCheckerD.hgl, else orange if RyubokuValidator.hgn, else cadet blue if
        /// SingletonHolder085.koa, else white.
        /// </summary>
        internal void ApplyRowStyle(DataGridViewRow row)
        {
            Color flagColor = Color.White;

            Ryuboku ryuboku = (Ryuboku)row.Tag;
            if (FlagCheckerD.hgl(ryuboku))
            {
                flagColor = Color.Red;
            }
            else if (RyubokuValidator.hgn(ryuboku))
            {
                flagColor = Color.Orange;
            }
            else if (SingletonHolder085.koa(ryuboku))
            {
                flagColor = Color.CadetBlue;
            }

            ze.ief(ou.hjn(row), flagColor);
            Color rowColor = Color.LightGray;
            // Selection colour is light gray unless Predicates.gxj holds; then it is violet, or
            // translucent tints for the same two checks. For example, a tree passing both hgl and
            // gxj gets a red back colour and selection ARGB (145,255,145,145).
            if (Predicates.gxj(ryuboku))
            {
                rowColor = Color.Violet;
                if (FlagCheckerD.hgl(ryuboku))
                {
                    rowColor = Color.FromArgb(145, 255, 145, 145);
                }
                else if (RyubokuValidator.hgn(ryuboku))
                {
                    rowColor = Color.FromArgb(145, 145, 255, 255);
                }
            }
            ox.hjt(ou.hjn(row), rowColor);
        }
        public void Remove(bool isPrevTabActive)
        {
            int pos;
            TabControl tabControl = (TabControl)chartTabPage.Parent; // TabPage の親コントロールを TabControl にキャストしている。
            if (isPrevTabActive)
            {
                // TabPage の position を取得して、position に1 を引く (1つ前の TabPage を表す position を取得する) 
                pos = tabControl.SelectedIndex;
                // At index 0 the position stays 0, so the first tab remains selected.
                if (pos > 0)
                {
                    pos -= 1;
                }
                //　取得した position を持つ TabPage を選択 状態にする (タブを切り替える)
                tabControl.SelectedIndex = pos;
            }
            tabControl.Focus(); // Mono: ページの中にフォーカスがあると、最後のページを外すときに例外になる
            tabControl.Controls.Remove(chartTabPage); // 親 TabControl に含まれる TabPage を削除
            // The null-conditional call makes Remove work when no histogram dialog was opened.
            histogramDialog?.Close();
            // Saving happens after the tab is removed but before chosaData is cleared, since
            // SaveChosaData needs the data.
            if (isEdited)
            {
                // 編集した調査データを保存する
                SaveChosaData(ChosaDataFilePath, chosaData);
            }
            chosaData = null;
            // Dispose runs last, so the chart must not be used after Remove returns.
            SingletonHolder193.kwi(this);
        }
        public void PlotSetExtent()
        {
            iz.gyf(ryubokuPlot);
        }
        /// <summary>
        /// Ignores clicks outside rows, a repeat click on the last row, and any click while
        /// SingletonHolder194.kwk returns non-null. Otherwise it clears the selection, marks the
        /// clicked tree and its rows selected, and may recentre the plot. selectedRowIndex is
        /// updated only at the end, so early returns keep the previous value.
        /// </summary>
        private void HandleGridMouseDown(DataGridView.HitTestInfo hitTestInfo)
        {
            if (hitTestInfo.RowIndex < 0)
            {
                return;
            }
            if (selectedRowIndex == hitTestInfo.RowIndex)
            {
                // last-viewd Ryuboku index is equal to current Ryuboku index, ignore.
                return;
            }
            if (SingletonHolder194.kwk(ryubokuGrid) != null)
            {
                return;
            }
            SingletonHolder195.kwm(this, false);
            Ryuboku ryuboku = (Ryuboku)ryubokuGrid.Rows[hitTestInfo.RowIndex].Tag;
            SingletonHolder196.kwo(this, ryuboku, true);
            // Every bit of both masks read from ResourceTables must be set in the current modifier
            // keys. Only then does SetCenterM receive the two values from InstanceHolder279 and
            // InstanceHolder275 as posX and posY, without invalidating.
            if (((int)Control.ModifierKeys & ResourceTables.GetInt(310)) == ResourceTables.GetInt(310)
                && ((int)Control.ModifierKeys & ResourceTables.GetInt(242)) == ResourceTables.GetInt(242))
            {
                ja.gyh(ryubokuPlot, InstanceHolder279.jju(ryuboku), InstanceHolder275.jjm(ryuboku), false);
            }
            ju.gzv(ryubokuPlot);
            selectedRowIndex = hitTestInfo.RowIndex;
        }
        /// <summary>
        /// Passes the OWL_SORT_RYUBOKU flag and the value to RyubokuFlags.gxl.
        /// </summary>
        private void SetRyubokuFlag(Ryuboku ryuboku, bool value)
        {
            RyubokuFlags.gxl(ryuboku, Ryuboku.Flag.OWL_SORT_RYUBOKU, value);
        }
        /// <summary>
        /// Sets the tree's SELECTED flag, then scans every grid row. Each row the filter matches
        /// for this tree gets Selected set to the value and is restyled, so the scan costs time
        /// proportional to the row count.
        /// </summary>
        internal void SetCheckBoxForDatagrid(Ryuboku ryuboku, bool value)
        {
            RyubokuFlags.gxl(ryuboku, Ryuboku.Flag.SELECTED, value);
            RyubokuRowFilter rowFilter = new RyubokuRowFilter();
            rowFilter.Target = ryuboku;
            for (int index = 0; index < ryubokuGrid.Rows.Count; index++)
            {
                DataGridViewRow row = ryubokuGrid.Rows[index];
                if (rowFilter.MatchesRow(row))
                {
                    row.Selected = value;
                    ApplyRowStyle(row);
                }
            }
        }
        /// <summary>
        /// Does by hand what (string)((dynamic)target).memberName would do, resolving the member
        /// with OWLRyubokuChart as the access context. New call sites are created on every call.
        /// </summary>
        private static string GetDynamicString(object target, string memberName)
        {
            CallSite<Func<CallSite, object, object>> getMemberSite = CallSite<Func<CallSite, object, object>>.Create(
                Microsoft.CSharp.RuntimeBinder.Binder.GetMember(CSharpBinderFlags.None, memberName, typeof(OWLRyubokuChart),
                    new[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) }));
            CallSite<Func<CallSite, object, string>> convertSite = CallSite<Func<CallSite, object, string>>.Create(
                Microsoft.CSharp.RuntimeBinder.Binder.Convert(CSharpBinderFlags.None, typeof(string), typeof(OWLRyubokuChart)));
            return convertSite.Target(convertSite, getMemberSite.Target(getMemberSite, target));
        }
    }

    /// <summary>
    /// Each wrapper forwards to exactly one member; this one calls SetControlsEnabled.
    /// </summary>
    internal static class SingletonHolder114 { internal static void kqg(OWLRyubokuChart chart, bool value) { chart.SetControlsEnabled(value); } }
    internal static class SingletonHolder115 { internal static void kqi(OWLRyubokuChart chart) { chart.RefreshRangeBars(); } }
    internal static class pk { internal static void hkr(ref Type infoType, ref Type historyType) { ReflectionUtil.LoadModel(ref infoType, ref historyType); } }
    internal static class qf { internal static ChosaData hmh(OWLChosaNode node) { return node.ChosaData; } }
    internal static class qg { internal static string hmj(ChosaData data) { return data.DataName; } }
    internal static class qh { internal static string hml(OWLChosaNode node, string fileName) { return node.GetChildNodePath(fileName); } }
    internal static class qi { internal static ChosaData hmn(string path) { return OWLRyubokuChart.LoadChosaData(path); } }
    /// <summary>
    /// Used before InstanceHolder361.jqc, so File.Delete is called only on an existing path.
    /// </summary>
    internal static class ts { internal static bool hth(string path) { return System.IO.File.Exists(path); } }
    internal static class InstanceHolder361 { internal static void jqc(string path) { System.IO.File.Delete(path); } }
    /// <summary>
    /// A one-time copy of the checkbox state to the menu item.
    /// </summary>
    internal static class lz { internal static void hef(CheckBox checkBox, ToolStripMenuItem item) { item.Checked = checkBox.Checked; } }
    internal static class ph { internal static string hkl(OWLChosaNode node) { return node.GetGrandParentPhysicalPath(); } }
    internal static class pi { internal static string hkn(OWLChosaNode node) { return node.GetParentPhysicalPath(); } }
    internal static class rx { internal static OptionModelManager hpr() { return OptionModelManager.GetInstance(); } }
    internal static class ry { internal static OptionsModel hpt(OptionModelManager manager, string optionName) { return manager.GetOptionsModel(optionName); } }
    internal static class rz { internal static OptionItemsModel hpv(OptionsModel optionsModel, string listName) { return optionsModel.GetItemsModel(listName); } }
    internal static class sa { internal static List<OptionItemModel> hpx(OptionItemsModel itemsModel) { return itemsModel.OptionItems; } }
    /// <summary>
    /// Reads the ListView's TopItem; SingletonHolder128 sets it back after a list refresh.
    /// </summary>
    internal static class SingletonHolder124 { internal static ListViewItem kra(ListView listView) { return listView.TopItem; } }
    internal static class acg { internal static RoleManager ikj() { return RoleManager.GetInstance(); } }
    internal static class aci { internal static bool ikn(RoleManager roleManager, int roleId) { return roleManager.HasRole(roleId); } }
    internal static class OptionKeyProvider { internal static string hqj(OptionItemModel item) { return item.Name; } }
    internal static class SingletonHolder126 { internal static string kre(OptionItemModel item) { return item.ForKatuyakuMode; } }
    internal static class se { internal static string hqf(OptionItemModel item) { return item.Description; } }
    internal static class sf { internal static void hqh(ListViewItem listItem, OptionItemModel item) { listItem.Tag = item; } }
    /// <summary>
    /// Returns the survey's option dictionary; qn checks a key and qo reads its value.
    /// </summary>
    internal static class SurveyDataMapper { internal static SerializableDictionary<string, string> hmv(ChosaData data) { return data.OptionData; } }
    internal static class qn { internal static bool hmx(SerializableDictionary<string, string> optionData, string key) { return optionData.ContainsKey(key); } }
    internal static class qo { internal static string hmz(SerializableDictionary<string, string> optionData, string key) { return optionData[key]; } }
    /// <summary>
    /// Wraps ListView.FindItemWithText, which matches items by text prefix.
    /// </summary>
    internal static class SingletonHolder127 { internal static ListViewItem krg(ListView listView, string text) { return listView.FindItemWithText(text); } }
    internal static class SingletonHolder128 { internal static void kri(ListView listView, ListViewItem item) { listView.TopItem = item; } }
    internal static class ou { internal static DataGridViewCellStyle hjn(DataGridViewRow row) { return row.DefaultCellStyle; } }
    internal static class ze { internal static void ief(DataGridViewCellStyle style, Color color) { style.BackColor = color; } }
    internal static class ox { internal static void hjt(DataGridViewCellStyle style, Color color) { style.SelectionBackColor = color; } }
    /// <summary>
    /// Disposes the chart; Remove calls it last.
    /// </summary>
    internal static class SingletonHolder193 { internal static void kwi(OWLRyubokuChart chart) { chart.Dispose(); } }
    internal static class iz { internal static void gyf(OWLRyubokuPlot plot) { plot.SetExtent(); } }
    internal static class SingletonHolder195 { internal static void kwm(OWLRyubokuChart chart, bool value) { chart.SetSelection(value); } }
    internal static class SingletonHolder196 { internal static void kwo(OWLRyubokuChart chart, Ryuboku ryuboku, bool value) { chart.SetCheckBoxForDatagrid(ryuboku, value); } }
    /// <summary>
    /// Passes the isInvalidate flag through unchanged to the plot's SetCenterM.
    /// </summary>
    internal static class ja { internal static void gyh(OWLRyubokuPlot plot, float posX, float posY, bool isInvalidate) { plot.SetCenterM(posX, posY, isInvalidate); } }
}
