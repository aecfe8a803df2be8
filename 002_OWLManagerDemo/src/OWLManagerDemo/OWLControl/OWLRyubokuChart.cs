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
        private static string CellNameKey;
        private static string CityLabel;
        private static string ChosaSortColumn;
        private static string AreaColumn;
        private static string ExportFileName;
        private static string NumericSortKey;
        private static string StatusText;
        private static string DepthLabel;
        private static string DiameterLabel;
        private static string HeightLabel;
        private static string GirthLabel;
        private static string AgeLabel;
        private static string DetailFileName;
        private static string ColorName;
        private static string ExemptColumnAlt;
        private static string AxisTitle;
        private static string AreaColumnKey;
        private static string ColumnTitleDepth;
        private static string ColumnTitleWidth;
        private static string BaseFlagColumn;
        private static string ButtonTextCancel;
        private static string DialogCaption;
        private static string ErrorMessageText;
        private static string InfoText;
        private static string ConfirmText;
        private static string EmptyListText;
        private static string DefaultLabel;
        public static readonly string WALKTHROUGH_TMP_FILENAME;
        public static readonly string CSV_FILE_SCAN_POS;
        public static readonly string CSV_FILE_RYUBOKU;
        public static readonly string CSV_FILE_CALC;
        public static readonly string CSV_FILE_KUI;
        public static readonly string CSV_FILE_TAKASA_CHOKEI;
        private TabPage chartTabPage;
        private int selectedRowIndex = -1;
        private string currentColumnKey = string.Empty;
        private ChosaData chosaData;
        private ChosaData masterMeasureChosaData;
        private int pendingChangeCount;
        private bool isEdited;
        private string ReportTitle;
        private string ReportSubtitle;
        private object chartAnalysisResult;
        private object chartHistoryResult;
        private float chartScaleMin = ResourceTables.GetFloat(18);
        private float chartScaleMax = ResourceTables.GetFloat(19);
        private double chartRatio;
        private ArrayList RyubokuItems;
        private OWLChosaNode selectedNode;
        private ChokeiHistgramDialog histogramDialog;
        private bool isInitialized;
        private bool isBusy;
        private bool isCycleEditing;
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
        public OWLRyubokuChart()
        {
            InitializeComponent();
        }
        public OWLRyubokuChart(TabPage tabPage, ChosaData chosaData)
        {
            isInitialized = true;
            InitializeComponent();
            chartTabPage = tabPage;
            this.chosaData = chosaData;
            SingletonHolder114.kqg(this, false);
            SingletonHolder115.kqi(this);
            isInitialized = false;
        }
        public OWLRyubokuChart(TabPage tabPage, OWLChosaNode chosaNode)
        {
            ContextMenuHandler menuHandler = new ContextMenuHandler();
            menuHandler.Chart = this;
            isInitialized = true;
            InitializeComponent();
            chartTabPage = tabPage;
            selectedNode = chosaNode;
            Type infoType = null;
            Type historyType = null;
            pk.hkr(ref infoType, ref historyType);
            chosaData = qi.hmn(qh.hml(chosaNode, MessageFormatter2.gql(qg.hmj(qf.hmh(chosaNode)), StringResources.gju(22984))));
            string walkthroughPath = StringFormatter.gpt(pj.hkp(selectedNode), StringResources.gju(23013), WALKTHROUGH_TMP_FILENAME);
            if (ts.hth(walkthroughPath))
            {
                InstanceHolder361.jqc(walkthroughPath);
            }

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
            menuHandler.ShowPlotMenuItem = new ToolStripMenuItem(StringResources.gju(4142), null, OnPlotVisibleChanged);
            contextMenu.Items.Add(menuHandler.ShowPlotMenuItem);
            contextMenu.Items.Add(new ToolStripSeparator());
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
            ryubokuPlot.ContextMenuStrip = contextMenu;
            AutoCheckSetter.guv(gridCheckBox, true);
            AutoCheckSetter.guv(gridCheckBox2, true);
            SingletonHolder114.kqg(this, false);

            string infoPath = StringFormatter.gpt(ph.hkl(chosaNode), StringResources.gju(23013), Const.OWL_INFO_FILENAME);
            chartAnalysisResult = ConfigLoader.Deserialize(infoPath, infoType);
            ReportTitle = GetDynamicString(chartAnalysisResult, StringResources.gju(23011));
            ReportSubtitle = GetDynamicString(chartAnalysisResult, StringResources.gju(22998));
            RyubokuItems = RecordListBuilder.hzf(RecordContext.hzd(), ReportTitle, ReportSubtitle);
            string historyPath = StringFormatter.gpt(pi.hkn(chosaNode), StringResources.gju(23013), Const.OWL_INFO_FILENAME);
            chartHistoryResult = ConfigLoader.Deserialize(historyPath, historyType);
            SingletonHolder115.kqi(this);
            isInitialized = false;
        }
        public void RefreshListView()
        {
            SingletonHolder123.kqy(this, true);
        }
        private void PopulateRyubokuList(bool isDisplayCheckChanged = false)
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
                        currentListItem = new ListViewItem(new[] { displayName, string.Empty });
                        sf.hqh(currentListItem, optionItem);
                        listItems.Add(currentListItem);
                    }
                    if (qn.hmx(SurveyDataMapper.hmv(chosaData), key))
                    {
                        currentListItem.SubItems[1].Text = qo.hmz(SurveyDataMapper.hmv(chosaData), key);
                        if (isDisplayCheckChanged)
                        {
                            chosaInfoListView.Items[index].SubItems[1].Text = qo.hmz(SurveyDataMapper.hmv(chosaData), key);
                        }
                    }
                }
            }
            chosaInfoListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            if (topItem != null)
            {
                ListViewItem foundItem = SingletonHolder127.krg(chosaInfoListView, topItem.SubItems[0].Text);
                SingletonHolder128.kri(chosaInfoListView, foundItem);
            }
        }
        private void ApplyRowStyle(DataGridViewRow row)
        {
            Color flagColor = Color.White;

            Ryuboku ryuboku = (Ryuboku)row.DataBoundItem;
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
                if (pos > 0)
                {
                    pos -= 1;
                }
                //　取得した position を持つ TabPage を選択 状態にする (タブを切り替える)
                tabControl.SelectedIndex = pos;
            }
            tabControl.Controls.Remove(chartTabPage); // 親 TabControl に含まれる TabPage を削除
            chosaData = null;
            SingletonHolder193.kwi(this);
        }
        public void PlotSetExtent()
        {
            iz.gyf(ryubokuPlot);
        }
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
            Ryuboku ryuboku = (Ryuboku)ryubokuGrid.Rows[hitTestInfo.RowIndex].DataBoundItem;
            SingletonHolder196.kwo(this, ryuboku, true);
            if (((int)Control.ModifierKeys & ResourceTables.GetInt(310)) == ResourceTables.GetInt(310)
                && ((int)Control.ModifierKeys & ResourceTables.GetInt(242)) == ResourceTables.GetInt(242))
            {
                ja.gyh(ryubokuPlot, InstanceHolder279.jju(ryuboku), InstanceHolder275.jjm(ryuboku), false);
            }
            ju.gzv(ryubokuPlot);
            selectedRowIndex = hitTestInfo.RowIndex;
        }
        private void SetRyubokuFlag(Ryuboku ryuboku, bool value)
        {
            RyubokuFlags.gxl(ryuboku, Ryuboku.Flag.OWL_SORT_RYUBOKU, value);
        }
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
}
