/*
 * Lets the user pick driftwood items (Ryuboku) on a plot control by drawing a polygon or circle,
 * or by clicking items to add, toggle or remove them. It shows length, area, count, count density,
 * volume and volume density in a six-row info list. Initialize must run before the dialog is
 * shown: it stores the view settings, fills the rows, loads width and length input, and subscribes
 * to the plot control's four selection events. Those events and the width and length boxes feed
 * UpdateArea and UpdateDensity, which read their inputs back from the list's text, so the list
 * also serves as shared state. OK checks the selection and area, then raises
 * RyubokuFeatureSelectEndHandler; any other close asks for confirmation and resets the selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OWLManager.OWLControl;
using OWLManager.UT;


namespace OWLManager.Acquisition
{
    /// <summary>
    /// 流木調査調査地概要ダイアログクラス
    /// </summary>
    public class ChosaAreaDialog : Form
    {
        #region 情報リスト上の行番号

        /// <summary>
        /// Row positions in listViewInfo. They must match the order of the six rows added in
        /// Initialize, because every cell read and write in this class goes through these indices.
        /// </summary>
        private static int rowIndexLength = 0;
        private static int rowIndexArea = 1;
        private static int rowIndexCount = 2;
        private static int rowIndexCountDensity = 3;
        private static int rowIndexVolume = 4;
        private static int rowIndexVolumeDensity = 5;

        #endregion

        #region イベントリスナー

        /// <summary>
        /// Raised only from buttonOk_Click, just before the dialog sets DialogResult.OK and closes.
        /// It carries the area, the input flag, the dimensions and, when a reference polygon
        /// exists, the item list and polygon.
        /// </summary>
        public event EventHandler RyubokuFeatureSelectEndHandler;

        #endregion

        #region ユーザコントロールの操作定数

        /// <summary>
        /// Each KEY_ value is compared with a radio button's Tag in radioButtonMode_CheckedChanged.
        /// InitializeComponent sets those Tags from the same resource ids, so the two must stay
        /// identical or a mode change matches nothing.
        /// </summary>
        private static readonly string applicationName = StringResources.GetString(24041);
        private readonly static string KEY_POLYGON = StringResources.GetString(24136);
        private readonly static string KEY_CIRCLE = StringResources.GetString(24189);
        private readonly static string KEY_SELECT = StringResources.GetString(20658);
        private readonly static string KEY_ADD = StringResources.GetString(24434);
        private readonly static string KEY_REMOVE = StringResources.GetString(24527);

        #endregion

        #region クラス内変数

        /// <summary>
        /// Survey data set by Initialize. Its Ryubokus list is read here, and its selection and
        /// target flags are changed in place.
        /// </summary>
        private ChosaData chosa;
        private bool isEdited = false;
        /// <summary>
        /// View mode applied to the plot on Load and restored by buttonResetView. It is public so a
        /// caller can set it before the one-argument Initialize.
        /// </summary>
        public OWLRyubokuPlot.RyubokuView initViewState;
        private OWLRyubokuPlot.OWLNO_SHOW_TYPE owlNoShowType;
        /// <summary>
        /// Copied to the plot's ShowTagNo on Load.
        /// </summary>
        public bool initIsShowYachoRyubokuNo = true;

        #endregion

        #region コントロール

        private IContainer components;
        private Button buttonClearSelection;
        private Button buttonCancel;
        private Button buttonOk;
        private OWLRyubokuPlot controlRyuboku;
        private Button buttonZoomFull;
        private Button buttonMoveOrigin;
        private CheckBox checkBoxShowRyubokuNo;
        private CheckBox checkBoxShowRyubokuLabel;
        private Button buttonZoomOut;
        private Button buttonZoomIn;
        private Button buttonResetView;
        private TextBox textBoxWidth;
        private TextBox textBoxLength;
        private Label labelWidth;
        private CheckBox checkBoxInputArea;
        private Label labelLength;
        private CheckBox checkBoxShowYachoRyubokuNo;
        private SplitContainer splitContainer;
        private GroupBox groupBoxArea;
        private GroupBox groupBoxView;
        private GroupBox groupBoxDisplay;
        private GroupBox groupBoxSelect;
        private Label labelGuide;
        private ListView listViewInfo;
        private ColumnHeader columnHeaderItem;
        private ColumnHeader columnHeaderValue;
        private Label labelAreaInput;
        private RadioButton radioButtonAdd;
        private RadioButton radioButtonSelect;
        private RadioButton radioButtonCircle;
        private RadioButton radioButtonPolygon;
        private RadioButton radioButtonRemove;
        private CheckBox checkBoxShowBackground;

        #endregion

        #region 調査地データの編集状態

        /// <summary>
        /// 調査地の編集状態取得プロパティ
        /// </summary>
        public bool IsEnableEdited
        {
            get { return isEdited; }
        }
        #endregion
        #region コンストラクタ

        /// <summary>
        /// 流木調査調査地概要ダイアログクラスのコンストラクタ
        /// </summary>
        public ChosaAreaDialog()
        {
            // Only builds the controls. The info list has no rows until Initialize runs, which is
            // why UpdateArea and UpdateDensity return early on an empty list.
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Stored in owlNoShowType and pushed to the plot's owlNoShowMode on Load.
        /// </summary>
        public OWLRyubokuPlot.OWLNO_SHOW_TYPE InitOWLNoShowType
        {
            get { return this.owlNoShowType; }
            set { this.owlNoShowType = value; }
        }

        /// <summary>
        /// Sets up the plot, the info list, the area input and the display options, then hooks the
        /// plot's events. It must run before the form loads, because ChosaAreaDialog_Load uses the
        /// values stored here.
        /// </summary>
        public void Initialize(ChosaData chosaData, OWLRyubokuPlot.RyubokuView viewState, OWLRyubokuPlot.OWLNO_SHOW_TYPE owlNoShowType, bool isShowYachoRyubokuNo)
        {
            this.initViewState = viewState;
            this.owlNoShowType = owlNoShowType;
            this.initIsShowYachoRyubokuNo = isShowYachoRyubokuNo;

            // Both a null list and an empty list give false; the result is passed on to the plot's
            // Initialize.
            bool hasVertex = chosaData.VertexLists != null && chosaData.VertexLists.Count > 0;

            chosa = chosaData;

            // The view is forced to Normal while the plot initializes; ChosaAreaDialog_Load later
            // replaces it with initViewState.
            controlRyuboku.ryubokuView = OWLRyubokuPlot.RyubokuView.Normal;
            controlRyuboku.Initialize(chosa, OWLRyubokuPlot.ControlMode.AreaSelect, null, hasVertex);

            this.WindowState = FormWindowState.Maximized;

            #region 情報リストの行
            // Value cells start empty. Each call adds six more rows, so the rowIndex fields stay
            // valid only if Initialize runs once per instance.
            ListView.ListViewItemCollection items = listViewInfo.Items;
            items.Add(new ListViewItem(new string[] { StringResources.GetString(22202), string.Empty }));
            items.Add(new ListViewItem(new string[] { StringResources.GetString(22184), string.Empty }));
            items.Add(new ListViewItem(new string[] { StringResources.GetString(22108), string.Empty }));
            items.Add(new ListViewItem(new string[] { StringResources.GetString(22081), string.Empty }));
            items.Add(new ListViewItem(new string[] { StringResources.GetString(22138), string.Empty }));
            items.Add(new ListViewItem(new string[] { StringResources.GetString(22124), string.Empty }));
            listViewInfo.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            listViewInfo.BackColor = SystemColors.Window;
            #endregion

            #region 面積入力
            // Setting Checked can raise checkBoxInputArea_CheckedChanged, which runs UpdateArea on
            // the rows just added and enables OK. The later line that disables OK undoes that.
            checkBoxInputArea.Checked = chosa.IsInputArea;
            textBoxWidth.Enabled = checkBoxInputArea.Checked;
            textBoxLength.Enabled = checkBoxInputArea.Checked;
            // The text is filled before the TextChanged handlers are attached, so loading the
            // stored width and length does not trigger a recalculation or enable OK.
            textBoxWidth.Text = chosa.ChosaWidth.ToString(StringResources.GetString(22142));
            textBoxLength.Text = chosa.ChosaLength.ToString(StringResources.GetString(22142));
            OwlUtility.SetNumericTextBox(textBoxLength, 4, false, true, false);
            textBoxLength.TextChanged += new EventHandler(textBoxLength_TextChanged);
            OwlUtility.SetNumericTextBox(textBoxWidth, 4, false, true, false);
            textBoxWidth.TextChanged += new EventHandler(textBoxWidth_TextChanged);
            #endregion

            // The guide text, the area cell and the clear button are set from the plot's state
            // after its Initialize has run.
            UpdateGuideLabel();
            UpdateArea();
            buttonClearSelection.Enabled = controlRyuboku.ReferencePolygon != null;
            // OK stays disabled until a selection event or an input edit enables it.
            buttonOk.Enabled = false;

            #region 表示オプション
            // Changing Checked from the designer's unchecked state raises
            // checkBoxShowRyubokuNo_CheckedChanged, which turns on the plot's ShowRyubokuNo; the
            // designer left it false.
            checkBoxShowRyubokuNo.Checked = true;
            checkBoxShowRyubokuLabel.Checked = true;
            checkBoxShowRyubokuLabel.Enabled = checkBoxShowRyubokuNo.Checked;
            // The background option starts from the saved setting; its CheckedChanged handler
            // copies the value into the plot's settings.
            OWLSetting setting = OWLSetting.LoadSetting();
            checkBoxShowBackground.Checked = setting.IsShowBackgroundImage;
            #endregion

            // The handlers are added on every call, so calling Initialize twice would run each
            // handler twice per event.
            controlRyuboku.featureSelectingDelegate += new EventHandler<RyubokuFeatureSelectingEventArgs>(controlRyuboku_RyubokuFeatureSelecting);
            controlRyuboku.featureSelectEndDelegate += new EventHandler<RyubokuFeatureSelectEndEventArgs>(controlRyuboku_RyubokuFeatureSelectEnd);
            controlRyuboku.featureSelectInvalidEndDelegate += new EventHandler(controlRyuboku_RyubokuFeatureSelectClear);
            controlRyuboku.hitTestDelegate += new EventHandler(controlRyuboku_RyubokuHitTest);
        }

        /// <summary>
        /// （外部実行用）調査地概要ダイアログ初期化
        /// </summary>
        /// <param name="chosaData"></param>
        public void Initialize(ChosaData chosaData)
        {
            // Reuses the current field values, so a caller can set initViewState,
            // InitOWLNoShowType and initIsShowYachoRyubokuNo before calling this overload.
            Initialize(chosaData, this.initViewState, this.owlNoShowType, this.initIsShowYachoRyubokuNo);
        }

        /// <summary>
        /// Runs after Initialize has set the plot to Normal view. It applies the stored view,
        /// number mode and tag display, disables OK again, and asks the plot to rebuild its
        /// selecting polygon and calculation.
        /// </summary>
        private void ChosaAreaDialog_Load(object sender, EventArgs e)
        {
            controlRyuboku.ryubokuView = initViewState;
            controlRyuboku.owlNoShowMode = owlNoShowType;
            controlRyuboku.ShowTagNo = initIsShowYachoRyubokuNo;
            buttonOk.Enabled = false;
            controlRyuboku.CreateRyubokuSelectingPolygonAndCalc();
        }

        #region ＯＫ・キャンセル

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // A linear scan stops at the first selected item. With no selection, a warning is
            // shown and the dialog stays open.
            bool hasSelected = false;
            List<Ryuboku> ryubokus = chosa.Ryubokus;
            for (int i = 0; i < ryubokus.Count; i++)
            {
                if (ryubokus[i].IsSelected)
                {
                    hasSelected = true;
                    break;
                }
            }
            if (!hasSelected)
            {
                MessageBox.Show(StringResources.GetString(22172), applicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            float area;
            // The area is read back from the displayed cell. Empty or unparsable text leaves area
            // at 0, which fails the checks below.
            float.TryParse(listViewInfo.Items[rowIndexArea].SubItems[1].Text, out area);
            // With manual input on, a non-positive area gets its own message and returns. The next
            // check is only reached by a drawn area, or by manual input whose area is already
            // positive.
            if (checkBoxInputArea.Checked)
            {
                if (area <= 0f)
                {
                    MessageBox.Show(StringResources.GetString(21803), applicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            if (area <= 0f)
            {
                MessageBox.Show(StringResources.GetString(21938), applicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            RyubokuFeatureSelectEndEventArgs args = new RyubokuFeatureSelectEndEventArgs();
            // Flags are rewritten only when a reference polygon exists. Target is first cleared on
            // every item, then selected items get Exclude cleared and Target set. For example, a
            // previously excluded item that is now selected ends with Exclude false and Target
            // true, while an unselected former target loses Target.
            if (controlRyuboku.ReferencePolygon != null)
            {
                for (int i = 0; i < ryubokus.Count; i++)
                {
                    if (ryubokus[i].IsTarget)
                    {
                        ryubokus[i].SetFlag(Ryuboku.Flag.Target, false);
                    }
                    if (ryubokus[i].IsSelected)
                    {
                        ryubokus[i].SetFlag(Ryuboku.Flag.Exclude, false);
                        ryubokus[i].SetFlag(Ryuboku.Flag.Target, true);
                    }
                }
                args.Ryubokus = ryubokus;
                args.Polygon = controlRyuboku.ReferencePolygon;
            }
            // Without a polygon, args.Ryubokus and args.Polygon keep their defaults; only area and
            // the input flag are always set.
            args.Area = area;
            args.IsInputArea = checkBoxInputArea.Checked;

            string widthText = textBoxWidth.Text;
            string lengthText = textBoxLength.Text;
            float width;
            float length;
            // Width and length are copied only when they parse and are positive; otherwise the
            // args keep their default values.
            if (float.TryParse(widthText, out width) && width > 0f)
            {
                args.Width = width;
            }
            if (float.TryParse(lengthText, out length) && length > 0f)
            {
                args.Length = length;
            }

            // Raised before DialogResult is set, so subscribers run while the dialog is still
            // open.
            RyubokuFeatureSelectEndHandler(this, args);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// An OK close skips the prompt. Any other close, from the Cancel button or the title bar,
        /// asks Yes or No. Yes resets the plot's selection and marks the dialog Cancel; No sets
        /// e.Cancel and keeps the dialog open.
        /// </summary>
        private void ChosaAreaDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                if (MessageBox.Show(StringResources.GetString(20770), applicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    controlRyuboku.ResetRyubokuSelect();
                    DialogResult = DialogResult.Cancel;
                }
                else
                {
                    e.Cancel = true;
                }
            }
            // Runs even when the close was cancelled above, so the setting file is written again
            // on every close attempt.
            OWLSetting setting = OWLSetting.LoadSetting();
            ConfigSaver.Serialize(setting.FilePath, typeof(OWLSetting), setting);
        }

        #endregion

        #region 流木ビューコントロール操作系

        private void buttonZoomFull_Click(object sender, EventArgs e)
        {
            controlRyuboku.SetExtent();
        }

        private void buttonMoveOrigin_Click(object sender, EventArgs e)
        {
            // Centers the plot on coordinate (0, 0).
            controlRyuboku.SetCenterM(0f, 0f, true);
        }

        private void buttonZoomIn_Click(object sender, EventArgs e)
        {
            // Zooms one step in; buttonZoomOut passes -1 for one step out.
            controlRyuboku.ZoomUpDown(1);
        }

        private void buttonZoomOut_Click(object sender, EventArgs e)
        {
            controlRyuboku.ZoomUpDown(-1);
        }

        private void buttonResetView_Click(object sender, EventArgs e)
        {
            // Restores the view mode given to Initialize; zoom and center are left as they are.
            controlRyuboku.ryubokuView = initViewState;
            controlRyuboku.Refresh();
        }

        /// <summary>
        /// 選択解除
        /// </summary>
        private void buttonClearSelection_Click(object sender, EventArgs e)
        {
            // After clearing, the checked mode is applied again by calling the mode handler
            // directly. That handler does not use its EventArgs, so null is passed. It calls
            // ClearSelection a second time and then returns. Only when no radio button is checked
            // does the plot fall back to Move mode.
            ClearSelection();
            RadioButton[] radioButtons = new RadioButton[] {
                this.radioButtonAdd, this.radioButtonPolygon, this.radioButtonCircle,
                this.radioButtonSelect, this.radioButtonRemove };
            for (int i = 0; i < radioButtons.Length; i++)
            {
                if (radioButtons[i].Checked)
                {
                    radioButtonMode_CheckedChanged(radioButtons[i], null);
                    return;
                }
            }
            controlRyuboku.SetMouseMode(OWLRyubokuPlot.MouseMode.Move, false);
        }

        // 流木選択のモード変更
        private void radioButtonMode_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for the button being unchecked as well as the one being
            // checked. The early return means only the newly checked button sets the mode.
            RadioButton radioButton = (RadioButton)sender;
            string tag = radioButton.Tag as string;
            if (!radioButton.Checked)
            {
                return;
            }

            // The Tag is matched against the KEY_ strings. A Tag matching none leaves the mouse
            // mode unchanged, but the selection is still cleared.
            if (string.Equals(tag, KEY_ADD))
            {
                controlRyuboku.SetMouseMode(OWLRyubokuPlot.MouseMode.Add, true);
            }
            else if (string.Equals(tag, KEY_POLYGON))
            {
                controlRyuboku.SetMouseMode(OWLRyubokuPlot.MouseMode.Polygon, true);
            }
            else if (string.Equals(tag, KEY_CIRCLE))
            {
                controlRyuboku.SetMouseMode(OWLRyubokuPlot.MouseMode.Circle, true);
            }
            else if (string.Equals(tag, KEY_SELECT))
            {
                controlRyuboku.SetMouseMode(OWLRyubokuPlot.MouseMode.Select, true);
            }
            else if (string.Equals(tag, KEY_REMOVE))
            {
                controlRyuboku.SetMouseMode(OWLRyubokuPlot.MouseMode.Remove, true);
            }
            // Switching modes always discards the current selection and resets the info values.
            ClearSelection();
            UpdateGuideLabel();
        }

        #endregion

        #region 流木ビューコントロール表示系

        /// <summary>
        /// Resets the plot's selection and refreshes the clear button, the area and the guide text.
        /// It then blanks every value cell except the area when manual input is on, because that
        /// value comes from width times length, not from the selection.
        /// </summary>
        private void ClearSelection()
        {
            controlRyuboku.ResetRyubokuSelect();
            buttonClearSelection.Enabled = controlRyuboku.ReferencePolygon != null;
            UpdateArea();
            UpdateGuideLabel();
            listViewInfo.Items[rowIndexLength].SubItems[1].Text = string.Empty;
            if (!checkBoxInputArea.Checked)
            {
                listViewInfo.Items[rowIndexArea].SubItems[1].Text = string.Empty;
            }
            listViewInfo.Items[rowIndexCount].SubItems[1].Text = string.Empty;
            listViewInfo.Items[rowIndexCountDensity].SubItems[1].Text = string.Empty;
            listViewInfo.Items[rowIndexVolumeDensity].SubItems[1].Text = string.Empty;
            listViewInfo.Items[rowIndexVolume].SubItems[1].Text = string.Empty;
        }

        /// <summary>
        /// 操作ガイド表示
        /// </summary>
        private void UpdateGuideLabel()
        {
            // With no reference polygon, the text and color follow the checked mode; polygon and
            // circle share one text but differ in color. Once a polygon exists, one message on
            // orange is shown whatever the mode.
            Color backColor;
            string text;
            if (controlRyuboku.ReferencePolygon == null)
            {
                if (radioButtonAdd.Checked)
                {
                    text = StringResources.GetString(21993);
                    backColor = Color.LightSkyBlue;
                }
                else if (radioButtonPolygon.Checked)
                {
                    text = StringResources.GetString(21677);
                    backColor = Color.LightPink;
                }
                else if (radioButtonCircle.Checked)
                {
                    text = StringResources.GetString(21677);
                    backColor = Color.LightGreen;
                }
                else if (radioButtonSelect.Checked)
                {
                    text = StringResources.GetString(21248);
                    backColor = Color.Khaki;
                }
                else if (radioButtonRemove.Checked)
                {
                    text = StringResources.GetString(21397);
                    backColor = Color.Plum;
                }
                else
                {
                    text = StringResources.GetString(21030);
                    backColor = Color.LightSkyBlue;
                }
            }
            else
            {
                text = StringResources.GetString(21093);
                backColor = Color.Orange;
            }
            labelGuide.BackColor = backColor;
            labelGuide.Text = text;
        }

        /// <summary>
        /// Handles the plot's selecting event. It fills length, area, count, volume and both
        /// densities from the event args and enables OK.
        /// </summary>
        private void controlRyuboku_RyubokuFeatureSelecting(object sender, EventArgs e)
        {
            RyubokuFeatureSelectingEventArgs args = e as RyubokuFeatureSelectingEventArgs;
            double area = 0.0;
            // With manual input, the area is width times length only when both parse as positive
            // numbers; otherwise it stays 0. Without manual input, the area comes from the event.
            if (checkBoxInputArea.Checked)
            {
                string widthText = textBoxWidth.Text;
                string lengthText = textBoxLength.Text;
                float width;
                float length;
                if (float.TryParse(widthText, out width) && width > 0f
                    && float.TryParse(lengthText, out length) && length > 0f)
                {
                    area = width * length;
                }
            }
            else
            {
                area = args.Area;
            }
            // Rounds the area by adding an offset, scaling, truncating to int and dividing, with
            // the constants taken from ResourceTables. UpdateArea applies the same rounding, so
            // both paths display matching precision.
            area = (int)((area + ResourceTables.GetDouble(2)) * ResourceTables.GetDouble(3)) / ResourceTables.GetFloat(4);

            listViewInfo.Items[rowIndexLength].SubItems[1].Text = args.Perimeter.ToString(StringResources.GetString(22142));
            listViewInfo.Items[rowIndexArea].SubItems[1].Text = area.ToString(StringResources.GetString(22142));
            listViewInfo.Items[rowIndexCount].SubItems[1].Text = args.Count.ToString();

            // Densities need both a positive area and at least one item. Otherwise each density
            // cell gets the same resource text that is used elsewhere as its number format.
            if (area > 0.0 && args.Count > 0)
            {
                // unitArea is the area divided by the table unit. For example, were the unit 100,
                // an area of 250 would give unitArea 2.5, and 5 items would give a count density
                // of 2.
                int unit = ResourceTables.GetInt(102);
                double unitArea = area / unit;
                double countDensity = args.Count / unitArea;
                listViewInfo.Items[rowIndexCountDensity].SubItems[1].Text = countDensity.ToString(StringResources.GetString(20797));
                // The volume is rounded to steps of 1/unit and written back into args.Volume. The
                // volume row and a later UpdateDensity therefore both use the rounded value.
                args.Volume = (double)(int)((args.Volume + ResourceTables.GetDouble(5)) * unit) / (double)unit;
                double volumeDensity = (float)args.Volume / unitArea;
                listViewInfo.Items[rowIndexVolumeDensity].SubItems[1].Text = volumeDensity.ToString(StringResources.GetString(20795));
            }
            else
            {
                listViewInfo.Items[rowIndexCountDensity].SubItems[1].Text = StringResources.GetString(20797);
                listViewInfo.Items[rowIndexVolumeDensity].SubItems[1].Text = StringResources.GetString(20795);
            }
            listViewInfo.Items[rowIndexVolume].SubItems[1].Text = args.Volume.ToString(StringResources.GetString(20795));
            listViewInfo.Refresh();
            buttonOk.Enabled = true;
        }

        /// <summary>
        /// Recenters the plot on the selection's centroid unless the event asks to suppress
        /// scrolling. It then re-enables the area input controls, refreshes the area and guide
        /// text, and enables OK.
        /// </summary>
        private void controlRyuboku_RyubokuFeatureSelectEnd(object sender, EventArgs e)
        {
            RyubokuFeatureSelectEndEventArgs args = e as RyubokuFeatureSelectEndEventArgs;
            if (!args.SuppressScroll)
            {
                NetTopologySuite.Geometries.Point center = (NetTopologySuite.Geometries.Point)args.Geometry.Centroid;
                controlRyuboku.SetCenterM((float)center.X, (float)center.Y, true);
            }

            UpdateArea();
            checkBoxInputArea.Enabled = true;
            labelWidth.Enabled = true;
            labelLength.Enabled = true;
            // The text boxes follow the checkbox, while the checkbox and labels are always enabled
            // here.
            textBoxWidth.Enabled = checkBoxInputArea.Checked;
            textBoxLength.Enabled = checkBoxInputArea.Checked;
            buttonClearSelection.Enabled = controlRyuboku.ReferencePolygon != null;
            buttonOk.Enabled = true;
            UpdateGuideLabel();
        }

        /// <summary>
        /// Called when a selection ends without a valid result. Only the area, the clear button,
        /// the guide text and OK are refreshed; the other cells keep their previous text.
        /// </summary>
        private void controlRyuboku_RyubokuFeatureSelectClear(object sender, EventArgs e)
        {
            UpdateArea();
            buttonClearSelection.Enabled = controlRyuboku.ReferencePolygon != null;
            buttonOk.Enabled = true;
            UpdateGuideLabel();
        }

        /// <summary>
        /// 立木のクリック：加えるなら選択に加え、除くなら選択から外し、選択なら切り替える
        /// </summary>
        private void controlRyuboku_RyubokuHitTest(object sender, EventArgs e)
        {
            // For each item whose id is in the hit list, Add mode sets Selected, Select mode
            // toggles it, and any other checked mode clears it. For example, in Select mode a hit
            // on an already selected item leaves it unselected. The count covers every selected
            // item, not only the hits.
            List<int> hits = ((RyubokuHitTestEventArgs)e).SelectedRyubokuList;
            int count = 0;
            foreach (Ryuboku ryuboku in chosa.Ryubokus)
            {
                if (hits.Contains(ryuboku.RyubokuId))
                {
                    ryuboku.SetFlag(Ryuboku.Flag.Selected, radioButtonAdd.Checked || (radioButtonSelect.Checked && !ryuboku.IsSelected));
                }
                count += ryuboku.IsSelected ? 1 : 0;
            }
            // UpdateDensity reads the count back from this cell. The volume cell is not recomputed
            // here, so the volume density uses whatever volume text is already shown.
            listViewInfo.Items[rowIndexCount].SubItems[1].Text = count.ToString();
            UpdateDensity();
            buttonOk.Enabled = true;
            controlRyuboku.Invalidate();
        }

        #endregion

        #region 面積・密度

        /// <summary>
        /// 面積の表示更新
        /// </summary>
        private void UpdateArea()
        {
            // Returns before Initialize has added the rows.
            if (listViewInfo.Items.Count <= 0)
            {
                return;
            }

            // Manual mode shows 0 unless both width and length parse and are positive; the product
            // is then rounded the same way as in the selecting handler.
            if (checkBoxInputArea.Checked)
            {
                string widthText = textBoxWidth.Text;
                string lengthText = textBoxLength.Text;
                double area = 0.0;
                float width;
                float length;
                if (float.TryParse(lengthText, out length))
                {
                    if (float.TryParse(widthText, out width) && !(width <= 0f))
                    {
                        if (!(length <= 0f))
                        {
                            area = width * length;
                            area = (int)((area + ResourceTables.GetDouble(2)) * ResourceTables.GetDouble(3)) / ResourceTables.GetFloat(4);
                        }
                    }
                }
                listViewInfo.Items[rowIndexArea].SubItems[1].Text = area.ToString(StringResources.GetString(22142));
                return;
            }

            // Drawn mode uses the reference polygon's area, or a ResourceTables value when there
            // is no polygon. A negative value leaves the cell empty, which buttonOk_Click then
            // reads as 0.
            double selectedArea = 0.0;
            if (controlRyuboku.ReferencePolygon != null)
            {
                selectedArea = controlRyuboku.ReferencePolygon.Area;
            }
            else
            {
                selectedArea = ResourceTables.GetDouble(4);
            }

            string text = string.Empty;
            if (selectedArea >= 0.0)
            {
                selectedArea = (int)((selectedArea + ResourceTables.GetDouble(2)) * ResourceTables.GetDouble(3)) / ResourceTables.GetFloat(4);
                text = selectedArea.ToString(StringResources.GetString(22142));
            }
            listViewInfo.Items[rowIndexArea].SubItems[1].Text = text;
        }

        /// <summary>
        /// 本数密度・材積密度の表示更新
        /// </summary>
        private void UpdateDensity()
        {
            // Recomputes both densities from the area, count and volume cells. The divisor here
            // comes from ResourceTables.GetDouble(1).
            if (listViewInfo.Items.Count == 0)
            {
                return;
            }

            double area;
            // A failed parse gives 0, so an empty area or count cell returns early and leaves the
            // earlier density text in place.
            double.TryParse(listViewInfo.Items[rowIndexArea].SubItems[1].Text, out area);
            if (area == 0.0)
            {
                return;
            }
            double unitArea = area / ResourceTables.GetDouble(1);

            int count;
            int.TryParse(listViewInfo.Items[rowIndexCount].SubItems[1].Text, out count);
            if (count == 0)
            {
                return;
            }
            double countDensity = count / unitArea;
            listViewInfo.Items[rowIndexCountDensity].SubItems[1].Text = countDensity.ToString(StringResources.GetString(20797));

            double volume;
            // An empty or unparsable volume cell gives 0, which shows a volume density of 0.
            double.TryParse(listViewInfo.Items[rowIndexVolume].SubItems[1].Text, out volume);
            double volumeDensity = volume / unitArea;
            listViewInfo.Items[rowIndexVolumeDensity].SubItems[1].Text = volumeDensity.ToString(StringResources.GetString(20795));
            listViewInfo.Refresh();
        }

        /// <summary>
        /// Toggling manual input enables the width and length boxes, highlights the area row in
        /// light yellow while manual input is on, and recomputes the area and densities.
        /// </summary>
        private void checkBoxInputArea_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            textBoxWidth.Enabled = checkBox.Checked;
            textBoxLength.Enabled = checkBox.Checked;
            buttonOk.Enabled = true;
            textBoxWidth.Enabled = checkBox.Checked;
            textBoxLength.Enabled = checkBox.Checked;
            if (listViewInfo.Items.Count > 0)
            {
                listViewInfo.Items[rowIndexArea].BackColor = checkBox.Checked ? Color.LightYellow : SystemColors.Window;
            }
            UpdateArea();
            UpdateDensity();
        }

        /// <summary>
        /// Each edit recomputes the area and densities and enables OK; the width box behaves the
        /// same way.
        /// </summary>
        private void textBoxLength_TextChanged(object sender, EventArgs e)
        {
            UpdateArea();
            UpdateDensity();
            buttonOk.Enabled = true;
        }

        private void textBoxWidth_TextChanged(object sender, EventArgs e)
        {
            UpdateArea();
            UpdateDensity();
            buttonOk.Enabled = true;
        }

        #endregion

        #region 表示オプション

        /// <summary>
        /// The label checkbox is usable only while numbers are shown.
        /// </summary>
        private void checkBoxShowRyubokuNo_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            controlRyuboku.ShowRyubokuNo = checkBox.Checked;
            checkBoxShowRyubokuLabel.Enabled = checkBox.Checked;
        }

        private void checkBoxShowRyubokuLabel_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            controlRyuboku.ShowRyubokuLabel = checkBox.Checked;
        }

        /// <summary>
        /// This checkbox is drawn as a button and is tinted blue while pressed. The plot is
        /// refreshed so the tag numbers redraw at once.
        /// </summary>
        private void checkBoxShowYachoRyubokuNo_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            checkBox.BackColor = checkBox.Checked ? Color.LightSkyBlue : SystemColors.Control;
            controlRyuboku.ShowTagNo = ((CheckBox)sender).Checked;
            controlRyuboku.Refresh();
        }

        /// <summary>
        /// The flag is written to the plot's settings and to a newly loaded OWLSetting instance.
        /// </summary>
        private void checkBoxShowBackground_CheckedChanged(object sender, EventArgs e)
        {
            controlRyuboku.settings.IsShowBackgroundImage = ((CheckBox)sender).Checked;
            OWLSetting setting = OWLSetting.LoadSetting();
            setting.IsShowBackgroundImage = controlRyuboku.settings.IsShowBackgroundImage;
        }

        #endregion

        /// <summary>
        /// The components container is disposed only on an explicit Dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region デザイナ

        /// <summary>
        /// Builds the layout: the plot and guide label on the left, and the option groups, info
        /// list and OK/Cancel buttons in a fixed right panel. Sizes, positions and fonts come from
        /// ResourceTables, and names and texts from StringResources. The plot starts in Detail view
        /// and Move mode with numbers and labels hidden; Initialize and Load then override these
        /// settings.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer = new SplitContainer();
            this.labelGuide = new Label();
            this.checkBoxShowBackground = new CheckBox();
            this.listViewInfo = new ListView();
            this.columnHeaderItem = new ColumnHeader();
            this.columnHeaderValue = new ColumnHeader();
            this.groupBoxArea = new GroupBox();
            this.checkBoxInputArea = new CheckBox();
            this.textBoxWidth = new TextBox();
            this.textBoxLength = new TextBox();
            this.labelWidth = new Label();
            this.labelAreaInput = new Label();
            this.labelLength = new Label();
            this.groupBoxView = new GroupBox();
            this.buttonZoomIn = new Button();
            this.buttonZoomOut = new Button();
            this.buttonMoveOrigin = new Button();
            this.buttonZoomFull = new Button();
            this.groupBoxDisplay = new GroupBox();
            this.buttonResetView = new Button();
            this.checkBoxShowRyubokuNo = new CheckBox();
            this.checkBoxShowRyubokuLabel = new CheckBox();
            this.checkBoxShowYachoRyubokuNo = new CheckBox();
            this.buttonClearSelection = new Button();
            this.groupBoxSelect = new GroupBox();
            this.radioButtonAdd = new RadioButton();
            this.radioButtonSelect = new RadioButton();
            this.radioButtonCircle = new RadioButton();
            this.radioButtonPolygon = new RadioButton();
            this.radioButtonRemove = new RadioButton();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.controlRyuboku = new OWLRyubokuPlot();
            ((ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.groupBoxArea.SuspendLayout();
            this.groupBoxView.SuspendLayout();
            this.groupBoxDisplay.SuspendLayout();
            this.groupBoxSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.BorderStyle = BorderStyle.Fixed3D;
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.FixedPanel = FixedPanel.Panel2;
            this.splitContainer.Location = new Point(0, 0);
            this.splitContainer.Name = StringResources.GetString(20851);
            this.splitContainer.Panel1.Controls.Add(this.labelGuide);
            this.splitContainer.Panel1.Controls.Add(this.controlRyuboku);
            this.splitContainer.Panel2.BackColor = Color.FromArgb(ResourceTables.GetInt(38), ResourceTables.GetInt(38), ResourceTables.GetInt(39));
            this.splitContainer.Panel2.Controls.Add(this.listViewInfo);
            this.splitContainer.Panel2.Controls.Add(this.groupBoxArea);
            this.splitContainer.Panel2.Controls.Add(this.groupBoxView);
            this.splitContainer.Panel2.Controls.Add(this.groupBoxDisplay);
            this.splitContainer.Panel2.Controls.Add(this.groupBoxSelect);
            this.splitContainer.Panel2.Controls.Add(this.buttonOk);
            this.splitContainer.Panel2.Controls.Add(this.buttonCancel);
            this.splitContainer.Size = new Size(ResourceTables.GetInt(40), ResourceTables.GetInt(41));
            this.splitContainer.SplitterDistance = ResourceTables.GetInt(42);
            this.splitContainer.TabIndex = 0;
            // 
            // labelGuide
            // 
            this.labelGuide.BorderStyle = BorderStyle.Fixed3D;
            this.labelGuide.Dock = DockStyle.Bottom;
            this.labelGuide.Font = new Font(StringResources.GetString(20875), ResourceTables.GetFloat(5), FontStyle.Bold, GraphicsUnit.Point, (byte)ResourceTables.GetInt(43));
            this.labelGuide.Location = new Point(0, ResourceTables.GetInt(44));
            this.labelGuide.Name = StringResources.GetString(24551);
            this.labelGuide.Size = new Size(ResourceTables.GetInt(45), ResourceTables.GetInt(46));
            this.labelGuide.TabIndex = 1;
            this.labelGuide.Text = StringResources.GetString(22456);
            this.labelGuide.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // checkBoxShowBackground
            // 
            this.checkBoxShowBackground.AutoSize = true;
            this.checkBoxShowBackground.Font = new Font(StringResources.GetString(20875), ResourceTables.GetFloat(6), FontStyle.Regular, GraphicsUnit.Point, (byte)ResourceTables.GetInt(43));
            this.checkBoxShowBackground.Location = new Point(ResourceTables.GetInt(48), ResourceTables.GetInt(49));
            this.checkBoxShowBackground.Name = StringResources.GetString(20813);
            this.checkBoxShowBackground.Size = new Size(ResourceTables.GetInt(50), 16);
            this.checkBoxShowBackground.TabIndex = ResourceTables.GetInt(51);
            this.checkBoxShowBackground.Text = StringResources.GetString(20922);
            this.checkBoxShowBackground.UseVisualStyleBackColor = true;
            this.checkBoxShowBackground.CheckedChanged += new EventHandler(this.checkBoxShowBackground_CheckedChanged);
            // 
            // listViewInfo
            // 
            this.listViewInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.listViewInfo.Columns.AddRange(new ColumnHeader[] {
                this.columnHeaderItem,
                this.columnHeaderValue});
            this.listViewInfo.Font = new Font(StringResources.GetString(20875), ResourceTables.GetFloat(7), FontStyle.Bold, GraphicsUnit.Point, (byte)ResourceTables.GetInt(43));
            this.listViewInfo.FullRowSelect = true;
            this.listViewInfo.GridLines = true;
            this.listViewInfo.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listViewInfo.Location = new Point(6, ResourceTables.GetInt(52));
            this.listViewInfo.MinimumSize = new Size(ResourceTables.GetInt(53), ResourceTables.GetInt(54));
            this.listViewInfo.MultiSelect = false;
            this.listViewInfo.Name = StringResources.GetString(23875);
            this.listViewInfo.Size = new Size(ResourceTables.GetInt(53), ResourceTables.GetInt(55));
            this.listViewInfo.TabIndex = 2;
            this.listViewInfo.UseCompatibleStateImageBehavior = false;
            this.listViewInfo.View = View.Details;
            // 
            // columnHeaderItem
            // 
            this.columnHeaderItem.Text = StringResources.GetString(23984);
            // 
            // columnHeaderValue
            // 
            this.columnHeaderValue.Text = StringResources.GetString(23995);
            // 
            // groupBoxArea
            // 
            this.groupBoxArea.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxArea.Controls.Add(this.checkBoxInputArea);
            this.groupBoxArea.Controls.Add(this.textBoxWidth);
            this.groupBoxArea.Controls.Add(this.textBoxLength);
            this.groupBoxArea.Controls.Add(this.labelWidth);
            this.groupBoxArea.Controls.Add(this.labelAreaInput);
            this.groupBoxArea.Controls.Add(this.labelLength);
            this.groupBoxArea.Font = new Font(StringResources.GetString(20875), ResourceTables.GetFloat(6), FontStyle.Bold, GraphicsUnit.Point, (byte)ResourceTables.GetInt(43));
            this.groupBoxArea.Location = new Point(3, ResourceTables.GetInt(57));
            this.groupBoxArea.Name = StringResources.GetString(20721);
            this.groupBoxArea.Size = new Size(ResourceTables.GetInt(58), ResourceTables.GetInt(19));
            this.groupBoxArea.TabIndex = 1;
            this.groupBoxArea.TabStop = false;
            this.groupBoxArea.Text = StringResources.GetString(20711);
            // 
            // checkBoxInputArea
            // 
            this.checkBoxInputArea.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxInputArea.AutoSize = true;
            this.checkBoxInputArea.Font = new Font(StringResources.GetString(20875), ResourceTables.GetFloat(6));
            this.checkBoxInputArea.Location = new Point(14, ResourceTables.GetInt(59));
            this.checkBoxInputArea.Name = StringResources.GetString(20700);
            this.checkBoxInputArea.Size = new Size(ResourceTables.GetInt(60), 16);
            this.checkBoxInputArea.TabIndex = 7;
            this.checkBoxInputArea.Text = StringResources.GetString(20682);
            this.checkBoxInputArea.UseVisualStyleBackColor = true;
            this.checkBoxInputArea.CheckedChanged += new EventHandler(this.checkBoxInputArea_CheckedChanged);
            // 
            // textBoxWidth
            // 
            this.textBoxWidth.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.textBoxWidth.Location = new Point(ResourceTables.GetInt(61), ResourceTables.GetInt(62));
            this.textBoxWidth.Name = StringResources.GetString(24219);
            this.textBoxWidth.Size = new Size(ResourceTables.GetInt(63), ResourceTables.GetInt(64));
            this.textBoxWidth.TabIndex = 9;
            this.textBoxWidth.TextAlign = HorizontalAlignment.Right;
            // 
            // textBoxLength
            // 
            this.textBoxLength.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.textBoxLength.Location = new Point(ResourceTables.GetInt(65), ResourceTables.GetInt(62));
            this.textBoxLength.Name = StringResources.GetString(24309);
            this.textBoxLength.Size = new Size(ResourceTables.GetInt(63), ResourceTables.GetInt(64));
            this.textBoxLength.TabIndex = ResourceTables.GetInt(10);
            this.textBoxLength.TextAlign = HorizontalAlignment.Right;
            // 
            // labelWidth
            // 
            this.labelWidth.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.labelWidth.AutoSize = true;
            this.labelWidth.Font = new Font(StringResources.GetString(20875), ResourceTables.GetFloat(6));
            this.labelWidth.Location = new Point(ResourceTables.GetInt(66), ResourceTables.GetInt(67));
            this.labelWidth.Name = StringResources.GetString(24300);
            this.labelWidth.Size = new Size(ResourceTables.GetInt(68), ResourceTables.GetInt(13));
            this.labelWidth.TabIndex = 3;
            this.labelWidth.Text = StringResources.GetString(24387);
            this.labelWidth.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelAreaInput
            // 
            this.labelAreaInput.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.labelAreaInput.AutoSize = true;
            this.labelAreaInput.Font = new Font(StringResources.GetString(20875), ResourceTables.GetFloat(6));
            this.labelAreaInput.Location = new Point(ResourceTables.GetInt(51), ResourceTables.GetInt(67));
            this.labelAreaInput.Name = StringResources.GetString(22456);
            this.labelAreaInput.Size = new Size(ResourceTables.GetInt(69), ResourceTables.GetInt(13));
            this.labelAreaInput.TabIndex = 1;
            this.labelAreaInput.Text = StringResources.GetString(24502);
            this.labelAreaInput.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelLength
            // 
            this.labelLength.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.labelLength.AutoSize = true;
            this.labelLength.Font = new Font(StringResources.GetString(20875), ResourceTables.GetFloat(6));
            this.labelLength.Location = new Point(ResourceTables.GetInt(70), ResourceTables.GetInt(67));
            this.labelLength.Name = StringResources.GetString(24498);
            this.labelLength.Size = new Size(ResourceTables.GetInt(71), ResourceTables.GetInt(13));
            this.labelLength.TabIndex = 5;
            this.labelLength.Text = StringResources.GetString(20988);
            this.labelLength.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // groupBoxView
            // 
            this.groupBoxView.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxView.Controls.Add(this.buttonZoomIn);
            this.groupBoxView.Controls.Add(this.buttonZoomOut);
            this.groupBoxView.Controls.Add(this.buttonMoveOrigin);
            this.groupBoxView.Controls.Add(this.buttonZoomFull);
            this.groupBoxView.Font = new Font(StringResources.GetString(20875), ResourceTables.GetFloat(6), FontStyle.Bold, GraphicsUnit.Point, (byte)ResourceTables.GetInt(43));
            this.groupBoxView.Location = new Point(4, ResourceTables.GetInt(72));
            this.groupBoxView.Name = StringResources.GetString(20984);
            this.groupBoxView.Size = new Size(ResourceTables.GetInt(58), ResourceTables.GetInt(73));
            this.groupBoxView.TabIndex = 4;
            this.groupBoxView.TabStop = false;
            this.groupBoxView.Text = StringResources.GetString(20974);
            // 
            // buttonZoomIn
            // 
            this.buttonZoomIn.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonZoomIn.Font = new Font(StringResources.GetString(20875), ResourceTables.GetFloat(6));
            this.buttonZoomIn.Location = new Point(ResourceTables.GetInt(28), ResourceTables.GetInt(51));
            this.buttonZoomIn.Name = StringResources.GetString(23839);
            this.buttonZoomIn.Size = new Size(ResourceTables.GetInt(74), ResourceTables.GetInt(75));
            this.buttonZoomIn.TabIndex = 14;
            this.buttonZoomIn.Text = StringResources.GetString(23808);
            this.buttonZoomIn.UseVisualStyleBackColor = true;
            this.buttonZoomIn.Click += new EventHandler(this.buttonZoomIn_Click);
            // 
            // buttonZoomOut
            // 
            this.buttonZoomOut.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonZoomOut.Font = new Font(StringResources.GetString(20875), ResourceTables.GetFloat(6));
            this.buttonZoomOut.Location = new Point(ResourceTables.GetInt(28), ResourceTables.GetInt(76));
            this.buttonZoomOut.Name = StringResources.GetString(23928);
            this.buttonZoomOut.Size = new Size(ResourceTables.GetInt(74), ResourceTables.GetInt(75));
            this.buttonZoomOut.TabIndex = ResourceTables.GetInt(77);
            this.buttonZoomOut.Text = StringResources.GetString(23915);
            this.buttonZoomOut.UseVisualStyleBackColor = true;
            this.buttonZoomOut.Click += new EventHandler(this.buttonZoomOut_Click);
            // 
            // buttonMoveOrigin
            // 
            this.buttonMoveOrigin.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonMoveOrigin.Font = new Font(StringResources.GetString(20875), ResourceTables.GetFloat(6));
            this.buttonMoveOrigin.Location = new Point(ResourceTables.GetInt(78), ResourceTables.GetInt(51));
            this.buttonMoveOrigin.Name = StringResources.GetString(24482);
            this.buttonMoveOrigin.Size = new Size(ResourceTables.GetInt(74), ResourceTables.GetInt(75));
            this.buttonMoveOrigin.TabIndex = 16;
            this.buttonMoveOrigin.Text = StringResources.GetString(24466);
            this.buttonMoveOrigin.UseVisualStyleBackColor = true;
            this.buttonMoveOrigin.Click += new EventHandler(this.buttonMoveOrigin_Click);
            // 
            // buttonZoomFull
            // 
            this.buttonZoomFull.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonZoomFull.Font = new Font(StringResources.GetString(20875), ResourceTables.GetFloat(6));
            this.buttonZoomFull.Location = new Point(ResourceTables.GetInt(78), ResourceTables.GetInt(79));
            this.buttonZoomFull.Name = StringResources.GetString(24450);
            this.buttonZoomFull.Size = new Size(ResourceTables.GetInt(74), ResourceTables.GetInt(80));
            this.buttonZoomFull.TabIndex = ResourceTables.GetInt(69);
            this.buttonZoomFull.Text = StringResources.GetString(24562);
            this.buttonZoomFull.UseVisualStyleBackColor = true;
            this.buttonZoomFull.Click += new EventHandler(this.buttonZoomFull_Click);
            // 
            // groupBoxDisplay
            // 
            this.groupBoxDisplay.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxDisplay.Controls.Add(this.buttonResetView);
            this.groupBoxDisplay.Controls.Add(this.checkBoxShowRyubokuNo);
            this.groupBoxDisplay.Controls.Add(this.checkBoxShowRyubokuLabel);
            this.groupBoxDisplay.Controls.Add(this.checkBoxShowYachoRyubokuNo);
            this.groupBoxDisplay.Font = new Font(StringResources.GetString(20875), ResourceTables.GetFloat(6), FontStyle.Bold, GraphicsUnit.Point, (byte)ResourceTables.GetInt(43));
            this.groupBoxDisplay.Location = new Point(4, ResourceTables.GetInt(81));
            this.groupBoxDisplay.Name = StringResources.GetString(20957);
            this.groupBoxDisplay.Size = new Size(ResourceTables.GetInt(58), ResourceTables.GetInt(82));
            this.groupBoxDisplay.TabIndex = 3;
            this.groupBoxDisplay.TabStop = false;
            this.groupBoxDisplay.Text = StringResources.GetString(20931);
            // 
            // buttonResetView
            // 
            this.buttonResetView.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonResetView.Font = new Font(StringResources.GetString(20875), ResourceTables.GetFloat(6));
            this.buttonResetView.Location = new Point(ResourceTables.GetInt(28), ResourceTables.GetInt(75));
            this.buttonResetView.Name = StringResources.GetString(20532);
            this.buttonResetView.Size = new Size(ResourceTables.GetInt(74), ResourceTables.GetInt(75));
            this.buttonResetView.TabIndex = ResourceTables.GetInt(13);
            this.buttonResetView.Text = StringResources.GetString(24284);
            this.buttonResetView.UseVisualStyleBackColor = true;
            this.buttonResetView.Click += new EventHandler(this.buttonResetView_Click);
            // 
            // checkBoxShowRyubokuNo
            // 
            this.checkBoxShowRyubokuNo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.checkBoxShowRyubokuNo.AutoSize = true;
            this.checkBoxShowRyubokuNo.Font = new Font(StringResources.GetString(20875), ResourceTables.GetFloat(6));
            this.checkBoxShowRyubokuNo.Location = new Point(ResourceTables.GetInt(13), 16);
            this.checkBoxShowRyubokuNo.Name = StringResources.GetString(24257);
            this.checkBoxShowRyubokuNo.Size = new Size(ResourceTables.GetInt(83), 16);
            this.checkBoxShowRyubokuNo.TabIndex = ResourceTables.GetInt(28);
            this.checkBoxShowRyubokuNo.Text = StringResources.GetString(23865);
            this.checkBoxShowRyubokuNo.UseVisualStyleBackColor = true;
            this.checkBoxShowRyubokuNo.CheckedChanged += new EventHandler(this.checkBoxShowRyubokuNo_CheckedChanged);
            // 
            // checkBoxShowRyubokuLabel
            // 
            this.checkBoxShowRyubokuLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.checkBoxShowRyubokuLabel.AutoSize = true;
            this.checkBoxShowRyubokuLabel.Font = new Font(StringResources.GetString(20875), ResourceTables.GetFloat(6));
            this.checkBoxShowRyubokuLabel.Location = new Point(ResourceTables.GetInt(84), 16);
            this.checkBoxShowRyubokuLabel.Name = StringResources.GetString(23975);
            this.checkBoxShowRyubokuLabel.Size = new Size(ResourceTables.GetInt(65), 16);
            this.checkBoxShowRyubokuLabel.TabIndex = ResourceTables.GetInt(48);
            this.checkBoxShowRyubokuLabel.Text = StringResources.GetString(23964);
            this.checkBoxShowRyubokuLabel.UseVisualStyleBackColor = true;
            this.checkBoxShowRyubokuLabel.CheckedChanged += new EventHandler(this.checkBoxShowRyubokuLabel_CheckedChanged);
            // 
            // checkBoxShowYachoRyubokuNo
            // 
            this.checkBoxShowYachoRyubokuNo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxShowYachoRyubokuNo.Appearance = Appearance.Button;
            this.checkBoxShowYachoRyubokuNo.Font = new Font(StringResources.GetString(20875), ResourceTables.GetFloat(6));
            this.checkBoxShowYachoRyubokuNo.Location = new Point(ResourceTables.GetInt(15), ResourceTables.GetInt(75));
            this.checkBoxShowYachoRyubokuNo.Name = StringResources.GetString(23961);
            this.checkBoxShowYachoRyubokuNo.Size = new Size(ResourceTables.GetInt(74), ResourceTables.GetInt(75));
            this.checkBoxShowYachoRyubokuNo.TabIndex = 13;
            this.checkBoxShowYachoRyubokuNo.Text = StringResources.GetString(24060);
            this.checkBoxShowYachoRyubokuNo.TextAlign = ContentAlignment.MiddleCenter;
            this.checkBoxShowYachoRyubokuNo.UseVisualStyleBackColor = true;
            this.checkBoxShowYachoRyubokuNo.CheckedChanged += new EventHandler(this.checkBoxShowYachoRyubokuNo_CheckedChanged);
            // 
            // buttonClearSelection
            // 
            this.buttonClearSelection.Anchor = AnchorStyles.Top;
            this.buttonClearSelection.Font = new Font(StringResources.GetString(20875), ResourceTables.GetFloat(6), FontStyle.Regular, GraphicsUnit.Point, (byte)ResourceTables.GetInt(43));
            this.buttonClearSelection.Location = new Point(ResourceTables.GetInt(48), ResourceTables.GetInt(85));
            this.buttonClearSelection.Name = StringResources.GetString(20491);
            this.buttonClearSelection.Size = new Size(ResourceTables.GetInt(86), 32);
            this.buttonClearSelection.TabIndex = 6;
            this.buttonClearSelection.Text = StringResources.GetString(20607);
            this.buttonClearSelection.UseVisualStyleBackColor = true;
            this.buttonClearSelection.Click += new EventHandler(this.buttonClearSelection_Click);
            // 
            // groupBoxSelect
            // 
            this.groupBoxSelect.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxSelect.Controls.Add(this.checkBoxShowBackground);
            this.groupBoxSelect.Controls.Add(this.radioButtonAdd);
            this.groupBoxSelect.Controls.Add(this.radioButtonSelect);
            this.groupBoxSelect.Controls.Add(this.radioButtonCircle);
            this.groupBoxSelect.Controls.Add(this.buttonClearSelection);
            this.groupBoxSelect.Controls.Add(this.radioButtonPolygon);
            this.groupBoxSelect.Controls.Add(this.radioButtonRemove);
            this.groupBoxSelect.Font = new Font(StringResources.GetString(20875), ResourceTables.GetFloat(6), FontStyle.Bold, GraphicsUnit.Point, (byte)ResourceTables.GetInt(43));
            this.groupBoxSelect.Location = new Point(4, 5);
            this.groupBoxSelect.Name = StringResources.GetString(24332);
            this.groupBoxSelect.Size = new Size(ResourceTables.GetInt(58), ResourceTables.GetInt(87));
            this.groupBoxSelect.TabIndex = 0;
            this.groupBoxSelect.TabStop = false;
            this.groupBoxSelect.Text = StringResources.GetString(24442);
            // 
            // radioButtonAdd
            // 
            this.radioButtonAdd.AutoSize = true;
            this.radioButtonAdd.Font = new Font(StringResources.GetString(20875), ResourceTables.GetFloat(6), FontStyle.Regular, GraphicsUnit.Point, (byte)ResourceTables.GetInt(43));
            this.radioButtonAdd.Location = new Point(ResourceTables.GetInt(28), ResourceTables.GetInt(59));
            this.radioButtonAdd.Name = StringResources.GetString(24404);
            this.radioButtonAdd.Size = new Size(ResourceTables.GetInt(88), 16);
            this.radioButtonAdd.TabIndex = 0;
            this.radioButtonAdd.TabStop = true;
            this.radioButtonAdd.Tag = StringResources.GetString(24434);
            this.radioButtonAdd.Text = StringResources.GetString(24343);
            this.radioButtonAdd.UseVisualStyleBackColor = true;
            this.radioButtonAdd.CheckedChanged += new EventHandler(this.radioButtonMode_CheckedChanged);
            // 
            // radioButtonSelect
            // 
            this.radioButtonSelect.AutoSize = true;
            this.radioButtonSelect.Font = new Font(StringResources.GetString(20875), ResourceTables.GetFloat(6), FontStyle.Regular, GraphicsUnit.Point, (byte)ResourceTables.GetInt(43));
            this.radioButtonSelect.Location = new Point(ResourceTables.GetInt(28), ResourceTables.GetInt(89));
            this.radioButtonSelect.Name = StringResources.GetString(20573);
            this.radioButtonSelect.Size = new Size(ResourceTables.GetInt(90), 16);
            this.radioButtonSelect.TabIndex = 4;
            this.radioButtonSelect.TabStop = true;
            this.radioButtonSelect.Tag = StringResources.GetString(20658);
            this.radioButtonSelect.Text = StringResources.GetString(20667);
            this.radioButtonSelect.UseVisualStyleBackColor = true;
            this.radioButtonSelect.CheckedChanged += new EventHandler(this.radioButtonMode_CheckedChanged);
            // 
            // radioButtonCircle
            // 
            this.radioButtonCircle.AutoSize = true;
            this.radioButtonCircle.Font = new Font(StringResources.GetString(20875), ResourceTables.GetFloat(6), FontStyle.Regular, GraphicsUnit.Point, (byte)ResourceTables.GetInt(43));
            this.radioButtonCircle.Location = new Point(ResourceTables.GetInt(28), ResourceTables.GetInt(91));
            this.radioButtonCircle.Name = StringResources.GetString(20611);
            this.radioButtonCircle.Size = new Size(ResourceTables.GetInt(92), 16);
            this.radioButtonCircle.TabIndex = 3;
            this.radioButtonCircle.TabStop = true;
            this.radioButtonCircle.Tag = StringResources.GetString(24189);
            this.radioButtonCircle.Text = StringResources.GetString(24164);
            this.radioButtonCircle.UseVisualStyleBackColor = true;
            this.radioButtonCircle.CheckedChanged += new EventHandler(this.radioButtonMode_CheckedChanged);
            // 
            // radioButtonPolygon
            // 
            this.radioButtonPolygon.AutoSize = true;
            this.radioButtonPolygon.Font = new Font(StringResources.GetString(20875), ResourceTables.GetFloat(6), FontStyle.Regular, GraphicsUnit.Point, (byte)ResourceTables.GetInt(43));
            this.radioButtonPolygon.Location = new Point(ResourceTables.GetInt(28), ResourceTables.GetInt(62));
            this.radioButtonPolygon.Name = StringResources.GetString(24152);
            this.radioButtonPolygon.Size = new Size(ResourceTables.GetInt(93), 16);
            this.radioButtonPolygon.TabIndex = 2;
            this.radioButtonPolygon.TabStop = true;
            this.radioButtonPolygon.Tag = StringResources.GetString(24136);
            this.radioButtonPolygon.Text = StringResources.GetString(24254);
            this.radioButtonPolygon.UseVisualStyleBackColor = true;
            this.radioButtonPolygon.CheckedChanged += new EventHandler(this.radioButtonMode_CheckedChanged);
            // 
            // radioButtonRemove
            // 
            this.radioButtonRemove.AutoSize = true;
            this.radioButtonRemove.Font = new Font(StringResources.GetString(20875), ResourceTables.GetFloat(6), FontStyle.Regular, GraphicsUnit.Point, (byte)ResourceTables.GetInt(43));
            this.radioButtonRemove.Location = new Point(ResourceTables.GetInt(28), ResourceTables.GetInt(94));
            this.radioButtonRemove.Name = StringResources.GetString(24555);
            this.radioButtonRemove.Size = new Size(ResourceTables.GetInt(95), 16);
            this.radioButtonRemove.TabIndex = 5;
            this.radioButtonRemove.TabStop = true;
            this.radioButtonRemove.Tag = StringResources.GetString(24527);
            this.radioButtonRemove.Text = StringResources.GetString(24120);
            this.radioButtonRemove.UseVisualStyleBackColor = true;
            this.radioButtonRemove.CheckedChanged += new EventHandler(this.radioButtonMode_CheckedChanged);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOk.Font = new Font(StringResources.GetString(20875), ResourceTables.GetFloat(8), FontStyle.Bold, GraphicsUnit.Point, (byte)ResourceTables.GetInt(43));
            this.buttonOk.Location = new Point(13, ResourceTables.GetInt(96));
            this.buttonOk.Name = StringResources.GetString(24115);
            this.buttonOk.Size = new Size(ResourceTables.GetInt(97), ResourceTables.GetInt(98));
            this.buttonOk.TabIndex = ResourceTables.GetInt(59);
            this.buttonOk.Text = StringResources.GetString(20524);
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.Font = new Font(StringResources.GetString(20875), ResourceTables.GetFloat(6), FontStyle.Bold, GraphicsUnit.Point, (byte)ResourceTables.GetInt(43));
            this.buttonCancel.Location = new Point(ResourceTables.GetInt(85), ResourceTables.GetInt(96));
            this.buttonCancel.Name = StringResources.GetString(20503);
            this.buttonCancel.Size = new Size(ResourceTables.GetInt(99), ResourceTables.GetInt(98));
            this.buttonCancel.TabIndex = ResourceTables.GetInt(64);
            this.buttonCancel.Text = StringResources.GetString(20507);
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // controlRyuboku
            // 
            this.controlRyuboku.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.controlRyuboku.BackColor = Color.White;
            this.controlRyuboku.ShowTagNo = false;
            this.controlRyuboku.ChokeiType = OwlUtility.KatuyakuType.Normal;
            this.controlRyuboku.Location = new Point(0, 0);
            this.controlRyuboku.Name = StringResources.GetString(24356);
            this.controlRyuboku.CurrentMouseMode = OWLRyubokuPlot.MouseMode.Move;
            this.controlRyuboku.owlNoShowMode = OWLRyubokuPlot.OWLNO_SHOW_TYPE.NONE;
            this.controlRyuboku.lastMouseMode = OWLRyubokuPlot.MouseMode.None;
            this.controlRyuboku.ReferencePolygon = null;
            this.controlRyuboku.ryubokuView = OWLRyubokuPlot.RyubokuView.Detail;
            this.controlRyuboku.ShowRyubokuLabel = false;
            this.controlRyuboku.ShowRyubokuNo = false;
            this.controlRyuboku.Size = new Size(ResourceTables.GetInt(42), ResourceTables.GetInt(100));
            this.controlRyuboku.TabIndex = 0;
            this.controlRyuboku.Text = StringResources.GetString(24356);
            // 
            // ChosaAreaDialog
            // 
            this.AutoScaleDimensions = new SizeF(ResourceTables.GetFloat(0), ResourceTables.GetFloat(1));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(ResourceTables.GetInt(40), ResourceTables.GetInt(41));
            this.Controls.Add(this.splitContainer);
            this.MinimumSize = new Size(ResourceTables.GetInt(101), ResourceTables.GetInt(2));
            this.Name = StringResources.GetString(20835);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringResources.GetString(20819);
            this.FormClosing += new FormClosingEventHandler(this.ChosaAreaDialog_FormClosing);
            this.Load += new EventHandler(this.ChosaAreaDialog_Load);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.groupBoxArea.ResumeLayout(false);
            this.groupBoxArea.PerformLayout();
            this.groupBoxView.ResumeLayout(false);
            this.groupBoxDisplay.ResumeLayout(false);
            this.groupBoxDisplay.PerformLayout();
            this.groupBoxSelect.ResumeLayout(false);
            this.groupBoxSelect.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
