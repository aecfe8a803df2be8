/*
 * Lets the user edit an OWLSetting object on two tabs, one general and one for colors, and saves
 * it. Both the OK and Apply buttons run btnOK_Click. That handler checks the text boxes in a fixed
 * order and stops at the first bad value: it switches to that value's tab and shows a warning.
 * When every check passes, it copies every control into _OWLSetting, serializes the object with
 * ConfigSaver, raises OWLSettingChanged and closes the form only when OK was pressed. FormClosing
 * asks for confirmation whenever the form closes without an OK result. The checkbox handlers
 * enable or disable the controls that depend on each box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OWLManager
{
    public partial class OWLSettingDialog : Form
    {
        /// <summary>OWL設定が変更された際に発生するイベント</summary>
        public event EventHandler OWLSettingChanged;

        /// <summary>
        /// The settings object that btnOK_Click writes into and then serializes. It is used without
        /// a null check, so it must refer to an object before either button is clicked.
        /// </summary>
        private OWLSetting _OWLSetting;
        /// <summary>
        /// Holds the last value given to IsApplyButtonHide; only that setter reads it.
        /// </summary>
        private bool _IsApplyHide;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Button btnCancel;
        private Button btnOK;
        private TabControl tabControlOption;
        private TabPage tabPageAllKidouSettting;
        private GroupBox groupBoxKidouSetting;
        private Label labelHosei;
        private CheckBox checkBoxBootOnStart;
        private CheckBox checkBoxAutoLogin;
        private TextBox textBoxKidouPass;
        private TextBox textBoxKidouUser;
        private Label labelLongAddress;
        private GroupBox groupBoxInitSetting;
        private CheckBox checkBoxIsJushinKitouStart;
        private Label labelJushinKitouStart;
        private CheckBox checkBoxIsSsimulation;
        private Label labelSaisinJikokuView;
        private RadioButton radioButtonLeft;
        private RadioButton radioButtonCenter;
        private RadioButton radioButtonRight;
        private GroupBox groupBoxOtherSetting;
        private Label labelOtherKidouSetting1;
        private Label labelOtherKidouSetting2;
        /// <summary>
        /// Like textBoxSaidaiCount, this box is only checked to parse as a double. Its raw text,
        /// not the parsed number, is what gets stored.
        /// </summary>
        private TextBox textBoxSaidaiCount;
        private TextBox textBoxRightCount;

        private TabPage tabPageDraw;
        private OWLControl.OWLColorProperty colorKitousaiShop;
        private OWLControl.OWLColorProperty colorKitouMoyori;
        private OWLControl.OWLColorProperty colorJyushinsumi;
        private OWLControl.OWLColorProperty colorJyushin;
        private OWLControl.OWLColorProperty colorMukokuIri;
        private OWLControl.OWLColorProperty colorMukokuOver;
        private OWLControl.OWLColorProperty colorMukoku;
        private OWLControl.OWLColorProperty colorPSakiMiCharge;
        private OWLControl.OWLColorProperty colorPSakiCharge;
        private OWLControl.OWLColorProperty colorPSakiYobi;
        private CheckBox checkBoxIsPreVisible;
        private CheckBox checkBoxIsTenpoCharge;
        private OWLControl.OWLColorProperty colorKitouzumi;
        private OWLControl.OWLColorProperty colorKitousaiColor;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private OWLControl.OWLColorProperty colorHattyu;
        private OWLControl.OWLColorProperty colorTyuji;
        private OWLControl.OWLColorProperty colorJunbi;
        private OWLControl.OWLColorProperty colorKyoka;
        private Label labelColor17;
        private Label labelColor22;
        private TextBox textBoxColor17;
        private Label labelColor15;
        private TextBox textBoxColor15;
        private Label labelColor18;
        private Label labelColor19;
        private TextBox textBoxColor18;
        private Label labelColor20;
        private Label labelColor21;
        private TextBox textBoxColor19;
        private Label labelColor16;
        private Label labelColor23;
        private TextBox textBoxColor23;
        private Label labelColor24;
        private GroupBox groupBoxKitouStatus;
        private OWLControl.OWLColorProperty colorDefTekkinMigaku;
        private OWLControl.OWLColorProperty colorDefTekkinMiKenpin;
        private OWLControl.OWLColorProperty colorDefYakinDummy;
        private CheckBox checkBoxIsTekkinView;
        private CheckBox checkBoxIsKitouView;
        private OWLControl.OWLColorProperty colorKitouJunbi;
        private OWLControl.OWLColorProperty colorKitouHoshu;
        private OWLControl.OWLColorProperty colorFumei;
        private OWLControl.OWLColorProperty colorKitouTyuji;
        private OWLControl.OWLColorProperty colorTekkinShuhou;
        /// <summary>
        /// Wired to btnOK_Click, the same handler as btnOK. The handler compares the sender's Name
        /// to decide whether to close afterwards.
        /// </summary>
        private Button btnApply;
        private GroupBox groupBoxKoujiSetting;
        private Label labelColor45;
        private Label labelColor46;
        private Label labelColor47;
        private TextBox textBoxMaxKoujiCount;
        private Label labelColor48;
        private TextBox textBoxInputKoujiControlDate;
        private Label labelColor49;
        private TextBox textBoxInitializeInputDate;
        private Label labelColor50;
        private OWLControl.OWLColorProperty colorDefTekkinKenpin;
        /// <summary>
        /// The Enabled state of this group decides whether textBoxTihouSetSuikyu is validated and
        /// whether the five values inside it are written back to _OWLSetting.
        /// </summary>
        private GroupBox groupBoxKoujiControl;
        private CheckBox checkBoxHinshuSet;
        private Label labelColor25;
        private Label labelColor13;
        private ComboBox comboBoxSetSuikyuHinshu;
        private OWLControl.OWLColorProperty colorSetSuikyu;
        private CheckBox checkBoxIsPlatformCompanyColor;
        private CheckBox checkBoxKoujiControlLock;
        private Label labelColor26;
        private TextBox textBoxTihouSetSuikyu;
        private Label labelColor27;
        private Label labelColor28;
        private CheckBox checkBoxUseKoujiControl;
        private Label labelColor51;
        private ComboBox comboBoxHanteiIndex;
        private Label labelHinshu;
        private OWLControl.OWLColorProperty colorSetDefaultColor;
        private CheckBox checkBoxContinueKoujiControlInput;
        private CheckBox checkBoxKoujiControl;

        /// <summary>適用ボタン非表示判定</summary>
        public bool IsApplyButtonHide
        {
            // The property is write-only. Setting it to true hides btnApply, but setting it to
            // false does not show the button again, so a hidden Apply button stays hidden for the
            // life of the form.
            set
            {
                _IsApplyHide = value;
                if (_IsApplyHide)
                {
                    btnApply.Hide();
                }
            }
        }

        /// <summary>コンストラクタ</summary>
        public OWLSettingDialog()
        {
            // InitializeComponent creates every control, so anything that reads or fills the
            // controls has to run after it.
            InitializeComponent();
            InitializeSetting();
        }

        /// <summary>
        /// Runs for every close, whether from the Cancel button, the Esc key through CancelButton,
        /// or the title bar. Only a close that btnOK_Click has already marked as OK skips the
        /// discard question.
        /// </summary>
        private void OWLSettingDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
            {
                if (MessageBox.Show("編集中のものを破棄してもよろしいでしょうか？", "OWLオプション",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Answering Yes lets the close go ahead, with Cancel as the result the caller
                    // gets back from the dialog.
                    this.DialogResult = DialogResult.Cancel;
                }
                else
                {
                    // Answering No cancels the close, so the form stays open and the unsaved edits
                    // stay in the controls.
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Every check returns before any field of _OWLSetting is assigned. A failed check
        /// therefore leaves the settings object and the saved configuration untouched, with no
        /// partial update.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only parseability is tested, and the result is discarded. For example, "12.5" passes
            // while "abc" or an empty box fails.
            if (!double.TryParse(this.textBoxSaidaiCount.Text, out _))
            {
                // Switches to the first tab so the box that is about to get focus can be seen.
                tabControlOption.SelectedTab = tabControlOption.TabPages[0];
                MessageBox.Show(StringResources.GetString(2092), StringResources.GetString(2120),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                textBoxSaidaiCount.Focus();
                textBoxSaidaiCount.SelectAll();
                return;
            }

            if (!double.TryParse(this.textBoxRightCount.Text, out _))
            {
                tabControlOption.SelectedTab = tabControlOption.TabPages[0];
                MessageBox.Show(StringResources.GetString(2210), StringResources.GetString(2254),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                textBoxRightCount.Focus();
                textBoxRightCount.SelectAll();
                return;
            }

            // The lower and upper bounds come from ResourceTables. The number in fKidouUser after
            // ConvertToDecimal returns is what later becomes KidouUser, and a false return aborts
            // the whole save.
            float min = ResourceTables.GetFloat(39);
            float max = ResourceTables.GetFloat(4);
            float fKidouUser = ResourceTables.GetFloat(10);
            if (!ConvertToDecimal(textBoxKidouUser, min, max, ref fKidouUser))
            {
                tabControlOption.SelectedTab = tabControlOption.TabPages[0];

                // The warning is built from five pieces: a prefix, min formatted with a resource
                // format string, a wave dash, max in the same format, and a request to enter a
                // value in that range.
                string[] message = new string[5];
                message[0] = StringResources.GetString(14136);
                message[1] = min.ToString(StringResources.GetString(22142));
                message[2] = "～";
                message[3] = max.ToString(StringResources.GetString(22142));
                message[4] = "の値を入力してください。";
                MessageBox.Show(string.Concat(message),
                    StringResources.GetString(14200),
                    MessageBoxButtons.OK,
                  MessageBoxIcon.Warning);
                return;
            }

            // The same pattern repeats for each numeric box: load the bounds, load a default,
            // convert, and on failure show the range message and return.
            min = ResourceTables.GetFloat(39);
            max = ResourceTables.GetFloat(4);
            float fKidouPass = ResourceTables.GetFloat(10);
            if (!ConvertToDecimal(textBoxKidouPass, min, max, ref fKidouPass))
            {
                tabControlOption.SelectedTab = tabControlOption.TabPages[0];

                string[] message = new string[5];
                message[0] = StringResources.GetString(14162);
                message[1] = min.ToString(StringResources.GetString(22142));
                message[2] = "～";
                message[3] = max.ToString(StringResources.GetString(22142));
                message[4] = "の値を入力してください。";
                MessageBox.Show(string.Concat(message),
                    StringResources.GetString(14152),
                    MessageBoxButtons.OK,
                  MessageBoxIcon.Warning);
                return;
            }

            // This box takes its lower bound from a different table entry than the two boxes
            // above, and formats its bounds with another format string.
            min = ResourceTables.GetFloat(31);
            max = ResourceTables.GetFloat(4);
            float fInitializeInputDate = ResourceTables.GetFloat(10);
            if (!ConvertToDecimal(textBoxInitializeInputDate, min, max, ref fInitializeInputDate))
            {
                tabControlOption.SelectedTab = tabControlOption.TabPages[0];

                string[] message = new string[5];
                message[0] = "起動時入力日付の値が不正です。";
                message[1] = min.ToString(StringResources.GetString(20797));
                message[2] = "～";
                message[3] = max.ToString(StringResources.GetString(20797));
                message[4] = "の値を入力してください。";
                MessageBox.Show(string.Concat(message),
                    StringResources.GetString(14227),
                    MessageBoxButtons.OK,
                  MessageBoxIcon.Warning);
                return;
            }

            // The bounds here come from their own pair of entries, so this range can differ from
            // the one for the start-up input date.
            min = ResourceTables.GetFloat(16);
            max = ResourceTables.GetFloat(23);
            float fKoujiControlDate = ResourceTables.GetFloat(10);
            if (!ConvertToDecimal(textBoxInputKoujiControlDate, min, max, ref fKoujiControlDate))
            {
                tabControlOption.SelectedTab = tabControlOption.TabPages[0];

                string[] message = new string[5];
                message[0] = "工事調書入力日付の値が不正です。";
                message[1] = min.ToString(StringResources.GetString(20797));
                message[2] = "～";
                message[3] = max.ToString(StringResources.GetString(20797));
                message[4] = "の値を入力してください。";
                MessageBox.Show(string.Concat(message),
                    StringResources.GetString(14227),
                    MessageBoxButtons.OK,
                  MessageBoxIcon.Warning);
                return;
            }

            min = ResourceTables.GetFloat(12);
            max = ResourceTables.GetFloat(27);
            float fMaxKoujiCount = ResourceTables.GetFloat(10);
            if (!ConvertToDecimal(textBoxMaxKoujiCount, min, max, ref fMaxKoujiCount))
            {
                tabControlOption.SelectedTab = tabControlOption.TabPages[0];

                string[] message = new string[5];
                message[0] = "最大工事表示件数の値が不正です。";
                message[1] = min.ToString(StringResources.GetString(20797));
                message[2] = "～";
                message[3] = max.ToString(StringResources.GetString(20797));
                message[4] = "の値を入力してください。";
                MessageBox.Show(string.Concat(message),
                    StringResources.GetString(14227),
                    MessageBoxButtons.OK,
                  MessageBoxIcon.Warning);
                return;
            }

            // The size boxes are on the color tab, so a failure switches to TabPages[1] and puts
            // focus on the box that failed.
            min = ResourceTables.GetFloat(0);
            max = ResourceTables.GetFloat(40);
            float fColor17 = ResourceTables.GetFloat(10);
            if (!ConvertToDecimal(textBoxColor17, min, max, ref fColor17))
            {
                tabControlOption.SelectedTab = tabControlOption.TabPages[1];

                string[] message = new string[5];
                message[0] = StringResources.GetString(13876);
                message[1] = min.ToString(StringResources.GetString(22142));
                message[2] = "～";
                message[3] = max.ToString(StringResources.GetString(22142));
                message[4] = "の値を入力してください。";
                MessageBox.Show(string.Concat(message),
                    StringResources.GetString(14288),
                    MessageBoxButtons.OK,
                  MessageBoxIcon.Warning);

                textBoxColor17.Focus();
                return;
            }

            min = ResourceTables.GetFloat(0);
            max = ResourceTables.GetFloat(40);
            float fColor19 = ResourceTables.GetFloat(10);
            if (!ConvertToDecimal(textBoxColor19, min, max, ref fColor19))
            {
                tabControlOption.SelectedTab = tabControlOption.TabPages[1];

                string[] message = new string[5];
                message[0] = StringResources.GetString(13837);
                message[1] = min.ToString(StringResources.GetString(22142));
                message[2] = "～";
                message[3] = max.ToString(StringResources.GetString(22142));
                message[4] = "の値を入力してください。";
                MessageBox.Show(string.Concat(message),
                    StringResources.GetString(13844),
                    MessageBoxButtons.OK,
                  MessageBoxIcon.Warning);

                textBoxColor19.Focus();
                return;
            }

            min = ResourceTables.GetFloat(0);
            max = ResourceTables.GetFloat(40);
            float fColor18 = ResourceTables.GetFloat(10);
            if (!ConvertToDecimal(textBoxColor18, min, max, ref fColor18))
            {
                tabControlOption.SelectedTab = tabControlOption.TabPages[1];

                string[] message = new string[5];
                message[0] = StringResources.GetString(14006);
                message[1] = min.ToString(StringResources.GetString(22142));
                message[2] = "～";
                message[3] = max.ToString(StringResources.GetString(22142));
                message[4] = "の値を入力してください。";
                MessageBox.Show(string.Concat(message),
                    StringResources.GetString(13934),
                    MessageBoxButtons.OK,
                  MessageBoxIcon.Warning);

                textBoxColor18.Focus();
                return;
            }

            // This box has a different lower bound from the other size boxes, though it shares
            // their upper bound.
            min = ResourceTables.GetFloat(16);
            max = ResourceTables.GetFloat(40);
            float fColor23 = ResourceTables.GetFloat(10);
            if (!ConvertToDecimal(textBoxColor23, min, max, ref fColor23))
            {
                tabControlOption.SelectedTab = tabControlOption.TabPages[1];

                string[] message = new string[5];
                message[0] = StringResources.GetString(13978);
                message[1] = min.ToString(StringResources.GetString(22142));
                message[2] = "～";
                message[3] = max.ToString(StringResources.GetString(22142));
                message[4] = "の値を入力してください。";
                MessageBox.Show(string.Concat(message),
                    StringResources.GetString(14051),
                    MessageBoxButtons.OK,
                  MessageBoxIcon.Warning);

                textBoxColor23.Focus();
                return;
            }

            min = ResourceTables.GetFloat(0);
            max = ResourceTables.GetFloat(40);
            float fColor15 = ResourceTables.GetFloat(10);
            if (!ConvertToDecimal(textBoxColor15, min, max, ref fColor15))
            {
                tabControlOption.SelectedTab = tabControlOption.TabPages[1];

                string[] message = new string[5];
                message[0] = StringResources.GetString(14028);
                message[1] = min.ToString(StringResources.GetString(22142));
                message[2] = "～";
                message[3] = max.ToString(StringResources.GetString(22142));
                message[4] = "の値を入力してください。";
                MessageBox.Show(string.Concat(message),
                    StringResources.GetString(13612),
                    MessageBoxButtons.OK,
                  MessageBoxIcon.Warning);

                textBoxColor15.Focus();
                return;
            }

            // The bounds and default are loaded in every case. When the group is disabled, the
            // value is neither checked nor stored.
            min = ResourceTables.GetFloat(24);
            max = ResourceTables.GetFloat(41);
            float fTihouSetSuikyu = ResourceTables.GetFloat(10);
            // This Enabled flag is set by checkBoxUseKoujiControl_CheckedChanged, so the checkbox
            // decides whether this box is validated.
            if (this.groupBoxKoujiControl.Enabled)
            {
                if (!ConvertToDecimal(textBoxTihouSetSuikyu, min, max, ref fTihouSetSuikyu))
                {
                    tabControlOption.SelectedTab = tabControlOption.TabPages[0];

                    string[] message = new string[5];
                    message[0] = StringResources.GetString(13568);
                    message[1] = min.ToString(StringResources.GetString(20797));
                    message[2] = "～";
                    message[3] = max.ToString(StringResources.GetString(20797));
                    // Unlike the other messages, the suffix here comes from StringResources rather
                    // than a literal.
                    message[4] = StringResources.GetString(13664);
                    MessageBox.Show(string.Concat(message),
                        StringResources.GetString(13750),
                        MessageBoxButtons.OK,
                      MessageBoxIcon.Warning);
                    return;
                }
            }

            // Both values are stored as the text the user typed, since the earlier TryParse calls
            // only confirmed that the text is numeric.
            _OWLSetting.SaidaiCount = this.textBoxSaidaiCount.Text;
            _OWLSetting.RightCount = this.textBoxRightCount.Text;

            //setting
            _OWLSetting.FlagHinshuSet = this.checkBoxHinshuSet.Checked;    //初期判定品種設定
            // When nothing is selected, SelectedItem is null and Convert.ToString gives an empty
            // string, so HanteiHinshu becomes empty rather than null.
            _OWLSetting.HanteiHinshu = Convert.ToString(this.comboBoxSetSuikyuHinshu.SelectedItem);    //判定品種SelectItem値
            // SelectedIndex is -1 when no item is selected, and that -1 is stored as is.
            _OWLSetting.HanteiIndex = this.comboBoxHanteiIndex.SelectedIndex;

            // Daihyo is the starting value. The left button changes it to Left and the center
            // button to Center, while the right button and the case where no button is checked
            // both end in Daihyo.
            OWLSetting.ChosaDataViewType eCDatView = OWLSetting.ChosaDataViewType.Daihyo;

            if (this.radioButtonLeft.Checked)
            {
                eCDatView = OWLSetting.ChosaDataViewType.Left;
            }
            else if (this.radioButtonCenter.Checked)
            {
                eCDatView = OWLSetting.ChosaDataViewType.Center;
            }
            else if (this.radioButtonRight.Checked)
            {
                eCDatView = OWLSetting.ChosaDataViewType.Daihyo;
            }
            _OWLSetting.ChosaDataView = eCDatView;
            _OWLSetting.FlagJushinKitouStart = this.checkBoxIsJushinKitouStart.Checked;
            _OWLSetting.FlagInitializeData = this.checkBoxIsSsimulation.Checked;
            _OWLSetting.FlagLogin = this.checkBoxAutoLogin.Checked;
            _OWLSetting.KidouUser = fKidouUser;
            _OWLSetting.FlagKidoSetting = this.checkBoxBootOnStart.Checked;
            _OWLSetting.KidouSaba = fKidouPass;
            _OWLSetting.InitializeInputDate = fInitializeInputDate;
            _OWLSetting.InputKoujiControlDate = fKoujiControlDate;
            _OWLSetting.MaxKoujiCount = fMaxKoujiCount;

            #region 排他
            // When the group is disabled, these five properties keep whatever values _OWLSetting
            // already held.
            if (this.groupBoxKoujiControl.Enabled)
            {
                _OWLSetting.TihouSetSuikyu = fTihouSetSuikyu;
                _OWLSetting.FlagKoujiControlLock = this.checkBoxKoujiControlLock.Checked;
                _OWLSetting.FlagIsPlatformCompanyColor = this.checkBoxIsPlatformCompanyColor.Checked; //プラットフォームを会社カラーにする
                _OWLSetting.FlagContinueKoujiControlInput = this.checkBoxContinueKoujiControlInput.Checked;
                _OWLSetting.FlagKoujiControl = this.checkBoxKoujiControl.Checked;   //工事調書入力
            }
            #endregion

            // Control names do not match the property names, so the link between each color picker
            // and each property exists only in this list. Changing a control's meaning means
            // changing its line here.
            _OWLSetting.BackColor1 = this.colorKitousaiShop.Color;
            _OWLSetting.BackColor2 = this.colorKitouMoyori.Color;
            _OWLSetting.RyubokuNormalColor = this.colorPSakiMiCharge.Color;
            _OWLSetting.RyubokuKanbatuColor = this.colorMukokuOver.Color;
            _OWLSetting.RyubokuKanbatuMarkColor = this.colorMukokuIri.Color;
            _OWLSetting.RyubokuFumeiColor = this.colorMukoku.Color;
            _OWLSetting.RyubokuKosonColor = this.colorJyushin.Color;
            _OWLSetting.RyubokuByochugaiColor = this.colorJyushinsumi.Color;
            _OWLSetting.RyubokuPendingColor = this.colorPSakiYobi.Color;
            _OWLSetting.KyokaiColor = this.colorPSakiCharge.Color;
            _OWLSetting.RyubokuHiLightColor = this.colorTekkinShuhou.Color;
            _OWLSetting.ColorTekkinKenpin = this.colorDefTekkinKenpin.Color;
            _OWLSetting.ColorSetSuikyu = this.colorSetSuikyu.Color;
            // The validated floats go into these properties: fColor17 into RyubokuFontSize,
            // fColor19 into RyubokuMarkerSize, fColor18 into MeasurePosFontSize, fColor23 into
            // MeasurePosMarkerSize and fColor15 into GaugeFontSize.
            _OWLSetting.RyubokuFontSize = fColor17;
            _OWLSetting.RyubokuMarkerSize = fColor19;
            _OWLSetting.ShowRyubokuShadow = this.checkBoxIsTekkinView.Checked;
            _OWLSetting.IsShowMeasurePos = this.checkBoxIsTenpoCharge.Checked;
            _OWLSetting.MeasurePosColor = this.colorKitousaiColor.Color;
            _OWLSetting.MeasurePosFontSize = fColor18;
            _OWLSetting.IsShowMeasurePosArea = this.checkBoxIsPreVisible.Checked;
            _OWLSetting.MeasurePosAreaColor = this.colorKitouzumi.Color;
            _OWLSetting.MeasurePosMarkerSize = fColor23;
            _OWLSetting.ChosaAreaRyubokuColor = this.colorHattyu.Color;
            _OWLSetting.ChosaAreaRyubokuKariColor = this.colorJunbi.Color;
            _OWLSetting.ChosaAreaLineColor = this.colorKyoka.Color;
            _OWLSetting.ChosaAreaLineKariColor = this.colorTyuji.Color;
            _OWLSetting.ChosaAreaLineOldColor = this.colorDefYakinDummy.Color;
            _OWLSetting.GridLargeLineColor = this.colorDefTekkinMiKenpin.Color;
            _OWLSetting.GridSmallLineColor = this.colorDefTekkinMigaku.Color;
            _OWLSetting.GaugeTextColor = this.colorFumei.Color;
            _OWLSetting.KuiColor = this.colorKitouHoshu.Color;
            _OWLSetting.RyubokuListCursorColor = this.colorKitouTyuji.Color;
            _OWLSetting.GaugeFontSize = fColor15;
            _OWLSetting.ShowOriginLine = this.checkBoxIsKitouView.Checked;
            _OWLSetting.OriginLineColor = this.colorKitouJunbi.Color;

            //色設定
            _OWLSetting.SettingColor1 = this.colorSetDefaultColor.Color;   //色設定１

            //パス設定
            _OWLSetting.ViewerExePath = this.textBoxViewerExePath.Text;
            // Both paths are copied as typed, without any check.
            _OWLSetting.WalkerExePath = this.textBoxWalkerExePath.Text;

            // Saving happens only after every field has been assigned, so the stored configuration
            // matches the whole form. The storage key is built from the settings object itself.
            ConfigSaver.Serialize(SettingsKeyBuilder.GetKey(_OWLSetting), typeof(OWLSetting), _OWLSetting);

            // The event is raised after saving, so subscribers see settings that have already been
            // persisted. When no handler is attached, the null check skips the call.
            if (this.OWLSettingChanged != null)
            {
                this.OWLSettingChanged(this, EventArgs.Empty);
            }

            // Only the OK button closes the form. Apply saves, raises the event and leaves the
            // dialog open for more edits.
            if (((Button)sender).Name == btnOK.Name)
            {
                // Setting the result to OK before Close is what makes OWLSettingDialog_FormClosing
                // skip the discard question.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Because the result is Cancel, FormClosing then asks about discarding the edits.
        /// Answering No cancels the close despite this handler.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// The group follows the checkbox. Checking the box shows a warning, while unchecking it
        /// shows nothing.
        /// </summary>
        private void checkBoxUseKoujiControl_CheckedChanged(object sender, EventArgs e)
        {
            this.groupBoxKoujiControl.Enabled = ((CheckBox)sender).Checked;

            if (this.groupBoxKoujiControl.Enabled)
            {
                MessageBox.Show(StringResources.GetString(13716), StringResources.GetString(13787),
                    MessageBoxButtons.OK,
                  MessageBoxIcon.Warning);
            }
        }

        private void checkBoxContinueKoujiControlInput_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Releases the designer's component container before the base Form cleans up its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tabControlOption = new System.Windows.Forms.TabControl();
            this.tabPageAllKidouSettting = new System.Windows.Forms.TabPage();
            this.checkBoxUseKoujiControl = new System.Windows.Forms.CheckBox();
            this.groupBoxKoujiControl = new System.Windows.Forms.GroupBox();
            this.checkBoxKoujiControl = new System.Windows.Forms.CheckBox();
            this.labelColor25 = new System.Windows.Forms.Label();
            this.checkBoxContinueKoujiControlInput = new System.Windows.Forms.CheckBox();
            this.labelColor28 = new System.Windows.Forms.Label();
            this.checkBoxIsPlatformCompanyColor = new System.Windows.Forms.CheckBox();
            this.checkBoxKoujiControlLock = new System.Windows.Forms.CheckBox();
            this.labelColor26 = new System.Windows.Forms.Label();
            this.textBoxTihouSetSuikyu = new System.Windows.Forms.TextBox();
            this.labelColor27 = new System.Windows.Forms.Label();
            this.groupBoxKoujiSetting = new System.Windows.Forms.GroupBox();
            this.labelColor45 = new System.Windows.Forms.Label();
            this.labelColor46 = new System.Windows.Forms.Label();
            this.labelColor47 = new System.Windows.Forms.Label();
            this.textBoxMaxKoujiCount = new System.Windows.Forms.TextBox();
            this.labelColor48 = new System.Windows.Forms.Label();
            this.textBoxInputKoujiControlDate = new System.Windows.Forms.TextBox();
            this.labelColor49 = new System.Windows.Forms.Label();
            this.textBoxInitializeInputDate = new System.Windows.Forms.TextBox();
            this.labelColor50 = new System.Windows.Forms.Label();
            this.groupBoxKidouSetting = new System.Windows.Forms.GroupBox();
            this.labelHosei = new System.Windows.Forms.Label();
            this.checkBoxBootOnStart = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoLogin = new System.Windows.Forms.CheckBox();
            this.textBoxKidouPass = new System.Windows.Forms.TextBox();
            this.textBoxKidouUser = new System.Windows.Forms.TextBox();
            this.labelLongAddress = new System.Windows.Forms.Label();
            this.groupBoxInitSetting = new System.Windows.Forms.GroupBox();
            this.checkBoxIsJushinKitouStart = new System.Windows.Forms.CheckBox();
            this.labelJushinKitouStart = new System.Windows.Forms.Label();
            this.checkBoxIsSsimulation = new System.Windows.Forms.CheckBox();
            this.labelSaisinJikokuView = new System.Windows.Forms.Label();
            this.radioButtonLeft = new System.Windows.Forms.RadioButton();
            this.radioButtonCenter = new System.Windows.Forms.RadioButton();
            this.radioButtonRight = new System.Windows.Forms.RadioButton();
            this.groupBoxOtherSetting = new System.Windows.Forms.GroupBox();
            this.labelHinshu = new System.Windows.Forms.Label();
            this.labelColor51 = new System.Windows.Forms.Label();
            this.comboBoxHanteiIndex = new System.Windows.Forms.ComboBox();
            this.labelColor13 = new System.Windows.Forms.Label();
            this.comboBoxSetSuikyuHinshu = new System.Windows.Forms.ComboBox();
            this.checkBoxHinshuSet = new System.Windows.Forms.CheckBox();
            this.labelOtherKidouSetting1 = new System.Windows.Forms.Label();
            this.labelOtherKidouSetting2 = new System.Windows.Forms.Label();
            this.textBoxSaidaiCount = new System.Windows.Forms.TextBox();
            this.textBoxRightCount = new System.Windows.Forms.TextBox();
            this.tabPageDraw = new System.Windows.Forms.TabPage();
            this.groupBoxKitouStatus = new System.Windows.Forms.GroupBox();
            this.checkBoxIsKitouView = new System.Windows.Forms.CheckBox();
            this.textBoxColor15 = new System.Windows.Forms.TextBox();
            this.labelColor18 = new System.Windows.Forms.Label();
            this.labelColor15 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBoxIsTekkinView = new System.Windows.Forms.CheckBox();
            this.labelColor21 = new System.Windows.Forms.Label();
            this.textBoxColor19 = new System.Windows.Forms.TextBox();
            this.labelColor16 = new System.Windows.Forms.Label();
            this.labelColor22 = new System.Windows.Forms.Label();
            this.textBoxColor17 = new System.Windows.Forms.TextBox();
            this.labelColor17 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.labelColor23 = new System.Windows.Forms.Label();
            this.checkBoxIsTenpoCharge = new System.Windows.Forms.CheckBox();
            this.textBoxColor23 = new System.Windows.Forms.TextBox();
            this.labelColor24 = new System.Windows.Forms.Label();
            this.checkBoxIsPreVisible = new System.Windows.Forms.CheckBox();
            this.labelColor20 = new System.Windows.Forms.Label();
            this.textBoxColor18 = new System.Windows.Forms.TextBox();
            this.labelColor19 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnApply = new System.Windows.Forms.Button();
            this.colorSetDefaultColor = new OWLManager.OWLControl.OWLColorProperty();
            this.colorKitouTyuji = new OWLManager.OWLControl.OWLColorProperty();
            this.colorKitouHoshu = new OWLManager.OWLControl.OWLColorProperty();
            this.colorFumei = new OWLManager.OWLControl.OWLColorProperty();
            this.colorKitouJunbi = new OWLManager.OWLControl.OWLColorProperty();
            this.colorDefTekkinMigaku = new OWLManager.OWLControl.OWLColorProperty();
            this.colorDefTekkinMiKenpin = new OWLManager.OWLControl.OWLColorProperty();
            this.colorKitousaiShop = new OWLManager.OWLControl.OWLColorProperty();
            this.colorKitouMoyori = new OWLManager.OWLControl.OWLColorProperty();
            this.colorSetSuikyu = new OWLManager.OWLControl.OWLColorProperty();
            this.colorDefTekkinKenpin = new OWLManager.OWLControl.OWLColorProperty();
            this.colorTekkinShuhou = new OWLManager.OWLControl.OWLColorProperty();
            this.colorPSakiMiCharge = new OWLManager.OWLControl.OWLColorProperty();
            this.colorMukoku = new OWLManager.OWLControl.OWLColorProperty();
            this.colorPSakiYobi = new OWLManager.OWLControl.OWLColorProperty();
            this.colorJyushinsumi = new OWLManager.OWLControl.OWLColorProperty();
            this.colorPSakiCharge = new OWLManager.OWLControl.OWLColorProperty();
            this.colorJyushin = new OWLManager.OWLControl.OWLColorProperty();
            this.colorMukokuOver = new OWLManager.OWLControl.OWLColorProperty();
            this.colorMukokuIri = new OWLManager.OWLControl.OWLColorProperty();
            this.colorKitousaiColor = new OWLManager.OWLControl.OWLColorProperty();
            this.colorKitouzumi = new OWLManager.OWLControl.OWLColorProperty();
            this.colorDefYakinDummy = new OWLManager.OWLControl.OWLColorProperty();
            this.colorHattyu = new OWLManager.OWLControl.OWLColorProperty();
            this.colorTyuji = new OWLManager.OWLControl.OWLColorProperty();
            this.colorJunbi = new OWLManager.OWLControl.OWLColorProperty();
            this.colorKyoka = new OWLManager.OWLControl.OWLColorProperty();
            this.tabControlOption.SuspendLayout();
            this.tabPageAllKidouSettting.SuspendLayout();
            this.groupBoxKoujiControl.SuspendLayout();
            this.groupBoxKoujiSetting.SuspendLayout();
            this.groupBoxKidouSetting.SuspendLayout();
            this.groupBoxInitSetting.SuspendLayout();
            this.groupBoxOtherSetting.SuspendLayout();
            this.tabPageDraw.SuspendLayout();
            this.groupBoxKitouStatus.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(ResourceTables.GetInt(382), ResourceTables.GetInt(383));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(ResourceTables.GetInt(216), ResourceTables.GetInt(259));
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "閉じる(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(ResourceTables.GetInt(384), ResourceTables.GetInt(383));
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(ResourceTables.GetInt(216), ResourceTables.GetInt(259));
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "確定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tabControlOption
            // 
            this.tabControlOption.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlOption.Controls.Add(this.tabPageAllKidouSettting);
            this.tabControlOption.Controls.Add(this.tabPageDraw);
            this.tabControlOption.Location = new System.Drawing.Point(0, 0);
            this.tabControlOption.Name = "tabControlOption";
            this.tabControlOption.SelectedIndex = 0;
            this.tabControlOption.Size = new System.Drawing.Size(ResourceTables.GetInt(141), ResourceTables.GetInt(385));
            this.tabControlOption.TabIndex = 0;
            // 
            // tabPageAllKidouSettting
            // 
            this.tabPageAllKidouSettting.Controls.Add(this.checkBoxUseKoujiControl);
            this.tabPageAllKidouSettting.Controls.Add(this.groupBoxKoujiControl);
            this.tabPageAllKidouSettting.Controls.Add(this.groupBoxKoujiSetting);
            this.tabPageAllKidouSettting.Controls.Add(this.groupBoxKidouSetting);
            this.tabPageAllKidouSettting.Controls.Add(this.groupBoxInitSetting);
            this.tabPageAllKidouSettting.Controls.Add(this.groupBoxOtherSetting);
            this.tabPageAllKidouSettting.Location = new System.Drawing.Point(4, ResourceTables.GetInt(71));
            this.tabPageAllKidouSettting.Name = "tabPageAllKidouSettting";
            this.tabPageAllKidouSettting.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAllKidouSettting.Size = new System.Drawing.Size(ResourceTables.GetInt(234), ResourceTables.GetInt(386));
            this.tabPageAllKidouSettting.TabIndex = 0;
            this.tabPageAllKidouSettting.Text = "一般";
            this.tabPageAllKidouSettting.UseVisualStyleBackColor = true;
            // 
            // checkBoxUseKoujiControl
            // 
            this.checkBoxUseKoujiControl.AutoSize = true;
            this.checkBoxUseKoujiControl.Location = new System.Drawing.Point(ResourceTables.GetInt(290), ResourceTables.GetInt(387));
            this.checkBoxUseKoujiControl.Name = StringResources.GetString(15687);
            this.checkBoxUseKoujiControl.Size = new System.Drawing.Size(ResourceTables.GetInt(60), 16);
            this.checkBoxUseKoujiControl.TabIndex = 16;
            this.checkBoxUseKoujiControl.Text = StringResources.GetString(15750);
            this.checkBoxUseKoujiControl.UseVisualStyleBackColor = true;
            this.checkBoxUseKoujiControl.Visible = false;
            this.checkBoxUseKoujiControl.CheckedChanged += new System.EventHandler(this.checkBoxUseKoujiControl_CheckedChanged);
            // 
            // groupBoxKoujiControl
            // 
            this.groupBoxKoujiControl.Controls.Add(this.checkBoxKoujiControl);
            this.groupBoxKoujiControl.Controls.Add(this.labelColor25);
            this.groupBoxKoujiControl.Controls.Add(this.checkBoxContinueKoujiControlInput);
            this.groupBoxKoujiControl.Controls.Add(this.labelColor28);
            this.groupBoxKoujiControl.Controls.Add(this.checkBoxIsPlatformCompanyColor);
            this.groupBoxKoujiControl.Controls.Add(this.checkBoxKoujiControlLock);
            this.groupBoxKoujiControl.Controls.Add(this.labelColor26);
            this.groupBoxKoujiControl.Controls.Add(this.textBoxTihouSetSuikyu);
            this.groupBoxKoujiControl.Controls.Add(this.labelColor27);
            this.groupBoxKoujiControl.Location = new System.Drawing.Point(6, ResourceTables.GetInt(387));
            this.groupBoxKoujiControl.Name = StringResources.GetString(15623);
            this.groupBoxKoujiControl.Size = new System.Drawing.Size(ResourceTables.GetInt(388), ResourceTables.GetInt(54));
            this.groupBoxKoujiControl.TabIndex = 4;
            this.groupBoxKoujiControl.TabStop = false;
            this.groupBoxKoujiControl.Text = StringResources.GetString(13787);
            this.groupBoxKoujiControl.Visible = false;
            // 
            // checkBoxKoujiControl
            // 
            this.checkBoxKoujiControl.AutoSize = true;
            this.checkBoxKoujiControl.Location = new System.Drawing.Point(12, ResourceTables.GetInt(389));
            this.checkBoxKoujiControl.Name = "checkBoxKoujiControl";
            this.checkBoxKoujiControl.Size = new System.Drawing.Size(ResourceTables.GetInt(85), 16);
            this.checkBoxKoujiControl.TabIndex = ResourceTables.GetInt(59);
            this.checkBoxKoujiControl.Text = "工事調書入力";
            this.checkBoxKoujiControl.UseVisualStyleBackColor = true;
            // 
            // labelColor25
            // 
            this.labelColor25.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelColor25.AutoSize = true;
            this.labelColor25.Font = new System.Drawing.Font(StringResources.GetString(20875), ResourceTables.GetFloat(6), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(ResourceTables.GetInt(43))));
            this.labelColor25.ForeColor = System.Drawing.Color.Blue;
            this.labelColor25.Location = new System.Drawing.Point(ResourceTables.GetInt(48), ResourceTables.GetInt(49));
            this.labelColor25.Name = StringResources.GetString(15720);
            this.labelColor25.Size = new System.Drawing.Size(ResourceTables.GetInt(329), 12);
            this.labelColor25.TabIndex = ResourceTables.GetInt(77);
            this.labelColor25.Text = StringResources.GetString(12592);
            // 
            // checkBoxContinueKoujiControlInput
            // 
            this.checkBoxContinueKoujiControlInput.AutoSize = true;
            this.checkBoxContinueKoujiControlInput.Location = new System.Drawing.Point(ResourceTables.GetInt(390), ResourceTables.GetInt(389));
            this.checkBoxContinueKoujiControlInput.Name = "checkBoxContinueKoujiControlInput";
            this.checkBoxContinueKoujiControlInput.Size = new System.Drawing.Size(ResourceTables.GetInt(90), 16);
            this.checkBoxContinueKoujiControlInput.TabIndex = ResourceTables.GetInt(69);
            this.checkBoxContinueKoujiControlInput.Text = StringResources.GetString(12628);
            this.checkBoxContinueKoujiControlInput.UseVisualStyleBackColor = true;
            this.checkBoxContinueKoujiControlInput.CheckedChanged += new System.EventHandler(this.checkBoxContinueKoujiControlInput_CheckedChanged);
            // 
            // labelColor28
            // 
            this.labelColor28.AutoSize = true;
            this.labelColor28.Font = new System.Drawing.Font(StringResources.GetString(20875), ResourceTables.GetFloat(6), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(ResourceTables.GetInt(43))));
            this.labelColor28.ForeColor = System.Drawing.Color.Red;
            this.labelColor28.Location = new System.Drawing.Point(ResourceTables.GetInt(48), ResourceTables.GetInt(92));
            this.labelColor28.Name = StringResources.GetString(12732);
            this.labelColor28.Size = new System.Drawing.Size(ResourceTables.GetInt(233), 12);
            this.labelColor28.TabIndex = 16;
            this.labelColor28.Text = StringResources.GetString(13716);
            // 
            // checkBoxIsPlatformCompanyColor
            // 
            this.checkBoxIsPlatformCompanyColor.AutoSize = true;
            this.checkBoxIsPlatformCompanyColor.Location = new System.Drawing.Point(12, ResourceTables.GetInt(227));
            this.checkBoxIsPlatformCompanyColor.Name = "checkBoxIsPlatformCompanyColor";
            this.checkBoxIsPlatformCompanyColor.Size = new System.Drawing.Size(ResourceTables.GetInt(351), 16);
            this.checkBoxIsPlatformCompanyColor.TabIndex = 4;
            this.checkBoxIsPlatformCompanyColor.Text = StringResources.GetString(12680);
            this.checkBoxIsPlatformCompanyColor.UseVisualStyleBackColor = true;
            // 
            // checkBoxKoujiControlLock
            // 
            this.checkBoxKoujiControlLock.AutoSize = true;
            this.checkBoxKoujiControlLock.Location = new System.Drawing.Point(12, ResourceTables.GetInt(175));
            this.checkBoxKoujiControlLock.Name = StringResources.GetString(12751);
            this.checkBoxKoujiControlLock.Size = new System.Drawing.Size(ResourceTables.GetInt(391), 16);
            this.checkBoxKoujiControlLock.TabIndex = 3;
            this.checkBoxKoujiControlLock.Text = StringResources.GetString(12324);
            this.checkBoxKoujiControlLock.UseVisualStyleBackColor = true;
            // 
            // labelColor26
            // 
            this.labelColor26.AutoSize = true;
            this.labelColor26.Location = new System.Drawing.Point(ResourceTables.GetInt(168), ResourceTables.GetInt(190));
            this.labelColor26.Name = StringResources.GetString(20031);
            this.labelColor26.Size = new System.Drawing.Size(ResourceTables.GetInt(190), 12);
            this.labelColor26.TabIndex = 2;
            this.labelColor26.Text = StringResources.GetString(5313);
            // 
            // textBoxTihouSetSuikyu
            // 
            this.textBoxTihouSetSuikyu.Location = new System.Drawing.Point(ResourceTables.GetInt(92), ResourceTables.GetInt(139));
            this.textBoxTihouSetSuikyu.Name = "textBoxTihouSetSuikyu";
            this.textBoxTihouSetSuikyu.Size = new System.Drawing.Size(ResourceTables.GetInt(174), ResourceTables.GetInt(64));
            this.textBoxTihouSetSuikyu.TabIndex = 1;
            this.textBoxTihouSetSuikyu.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelColor27
            // 
            this.labelColor27.AutoSize = true;
            this.labelColor27.Location = new System.Drawing.Point(ResourceTables.GetInt(5), ResourceTables.GetInt(312));
            this.labelColor27.Name = StringResources.GetString(16550);
            this.labelColor27.Size = new System.Drawing.Size(ResourceTables.GetInt(277), 12);
            this.labelColor27.TabIndex = 0;
            this.labelColor27.Text = StringResources.GetString(12991);
            // 
            // groupBoxKoujiSetting
            // 
            this.groupBoxKoujiSetting.Controls.Add(this.labelColor45);
            this.groupBoxKoujiSetting.Controls.Add(this.labelColor46);
            this.groupBoxKoujiSetting.Controls.Add(this.labelColor47);
            this.groupBoxKoujiSetting.Controls.Add(this.textBoxMaxKoujiCount);
            this.groupBoxKoujiSetting.Controls.Add(this.labelColor48);
            this.groupBoxKoujiSetting.Controls.Add(this.textBoxInputKoujiControlDate);
            this.groupBoxKoujiSetting.Controls.Add(this.labelColor49);
            this.groupBoxKoujiSetting.Controls.Add(this.textBoxInitializeInputDate);
            this.groupBoxKoujiSetting.Controls.Add(this.labelColor50);
            this.groupBoxKoujiSetting.Location = new System.Drawing.Point(6, ResourceTables.GetInt(392));
            this.groupBoxKoujiSetting.Name = StringResources.GetString(12958);
            this.groupBoxKoujiSetting.Size = new System.Drawing.Size(ResourceTables.GetInt(393), ResourceTables.GetInt(223));
            this.groupBoxKoujiSetting.TabIndex = 3;
            this.groupBoxKoujiSetting.TabStop = false;
            this.groupBoxKoujiSetting.Text = StringResources.GetString(12932);
            // 
            // labelColor45
            // 
            this.labelColor45.AutoSize = true;
            this.labelColor45.Location = new System.Drawing.Point(ResourceTables.GetInt(394), ResourceTables.GetInt(128));
            this.labelColor45.Name = "labelColor45";
            this.labelColor45.Size = new System.Drawing.Size(ResourceTables.GetInt(16), 12);
            this.labelColor45.TabIndex = ResourceTables.GetInt(31);
            this.labelColor45.Text = StringResources.GetString(13030);
            // 
            // labelColor46
            // 
            this.labelColor46.AutoSize = true;
            this.labelColor46.Location = new System.Drawing.Point(16, ResourceTables.GetInt(128));
            this.labelColor46.Name = "labelColor46";
            this.labelColor46.Size = new System.Drawing.Size(ResourceTables.GetInt(16), 12);
            this.labelColor46.TabIndex = ResourceTables.GetInt(56);
            this.labelColor46.Text = StringResources.GetString(13021);
            // 
            // labelColor47
            // 
            this.labelColor47.AutoSize = true;
            this.labelColor47.Location = new System.Drawing.Point(ResourceTables.GetInt(190), ResourceTables.GetInt(71));
            this.labelColor47.Name = "labelColor47";
            this.labelColor47.Size = new System.Drawing.Size(ResourceTables.GetInt(76), 12);
            this.labelColor47.TabIndex = 12;
            this.labelColor47.Text = StringResources.GetString(15856);
            // 
            // textBoxMaxKoujiCount
            // 
            this.textBoxMaxKoujiCount.Location = new System.Drawing.Point(ResourceTables.GetInt(300), ResourceTables.GetInt(67));
            this.textBoxMaxKoujiCount.MaxLength = 4;
            this.textBoxMaxKoujiCount.Name = "textBoxMaxKoujiCount";
            this.textBoxMaxKoujiCount.Size = new System.Drawing.Size(ResourceTables.GetInt(155), ResourceTables.GetInt(64));
            this.textBoxMaxKoujiCount.TabIndex = 10;
            this.textBoxMaxKoujiCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelColor48
            // 
            this.labelColor48.AutoSize = true;
            this.labelColor48.Location = new System.Drawing.Point(ResourceTables.GetInt(395), ResourceTables.GetInt(128));
            this.labelColor48.Name = "labelColor48";
            this.labelColor48.Size = new System.Drawing.Size(ResourceTables.GetInt(190), 12);
            this.labelColor48.TabIndex = ResourceTables.GetInt(48);
            this.labelColor48.Text = StringResources.GetString(5313);
            // 
            // textBoxInputKoujiControlDate
            // 
            this.textBoxInputKoujiControlDate.Location = new System.Drawing.Point(ResourceTables.GetInt(292), ResourceTables.GetInt(67));
            this.textBoxInputKoujiControlDate.MaxLength = 4;
            this.textBoxInputKoujiControlDate.Name = "textBoxInputKoujiControlDate";
            this.textBoxInputKoujiControlDate.Size = new System.Drawing.Size(ResourceTables.GetInt(155), ResourceTables.GetInt(64));
            this.textBoxInputKoujiControlDate.TabIndex = 8;
            this.textBoxInputKoujiControlDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelColor49
            // 
            this.labelColor49.AutoSize = true;
            this.labelColor49.Location = new System.Drawing.Point(ResourceTables.GetInt(396), ResourceTables.GetInt(128));
            this.labelColor49.Name = "labelColor49";
            this.labelColor49.Size = new System.Drawing.Size(ResourceTables.GetInt(190), 12);
            this.labelColor49.TabIndex = ResourceTables.GetInt(5);
            this.labelColor49.Text = StringResources.GetString(5313);
            // 
            // textBoxInitializeInputDate
            // 
            this.textBoxInitializeInputDate.Location = new System.Drawing.Point(ResourceTables.GetInt(292), ResourceTables.GetInt(64));
            this.textBoxInitializeInputDate.MaxLength = 4;
            this.textBoxInitializeInputDate.Name = "textBoxInitializeInputDate";
            this.textBoxInitializeInputDate.Size = new System.Drawing.Size(ResourceTables.GetInt(155), ResourceTables.GetInt(64));
            this.textBoxInitializeInputDate.TabIndex = 6;
            this.textBoxInitializeInputDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelColor50
            // 
            this.labelColor50.AutoSize = true;
            this.labelColor50.Location = new System.Drawing.Point(ResourceTables.GetInt(396), ResourceTables.GetInt(71));
            this.labelColor50.Name = "labelColor50";
            this.labelColor50.Size = new System.Drawing.Size(ResourceTables.GetInt(190), 12);
            this.labelColor50.TabIndex = 7;
            this.labelColor50.Text = StringResources.GetString(5313);
            // 
            // groupBoxKidouSetting
            // 
            this.groupBoxKidouSetting.Controls.Add(this.labelHosei);
            this.groupBoxKidouSetting.Controls.Add(this.checkBoxBootOnStart);
            this.groupBoxKidouSetting.Controls.Add(this.checkBoxAutoLogin);
            this.groupBoxKidouSetting.Controls.Add(this.textBoxKidouPass);
            this.groupBoxKidouSetting.Controls.Add(this.textBoxKidouUser);
            this.groupBoxKidouSetting.Controls.Add(this.labelLongAddress);
            this.groupBoxKidouSetting.Location = new System.Drawing.Point(6, ResourceTables.GetInt(233));
            this.groupBoxKidouSetting.Name = "groupBoxKidouSetting";
            this.groupBoxKidouSetting.Size = new System.Drawing.Size(ResourceTables.GetInt(388), ResourceTables.GetInt(16));
            this.groupBoxKidouSetting.TabIndex = 2;
            this.groupBoxKidouSetting.TabStop = false;
            this.groupBoxKidouSetting.Text = "システム起動";
            this.groupBoxKidouSetting.Visible = false;
            // 
            // labelHosei
            // 
            this.labelHosei.AutoSize = true;
            this.labelHosei.Location = new System.Drawing.Point(ResourceTables.GetInt(15), ResourceTables.GetInt(175));
            this.labelHosei.Name = "labelHosei";
            this.labelHosei.Size = new System.Drawing.Size(ResourceTables.GetInt(3), 12);
            this.labelHosei.TabIndex = 5;
            this.labelHosei.Text = "回";
            // 
            // checkBoxBootOnStart
            // 
            this.checkBoxBootOnStart.AutoSize = true;
            this.checkBoxBootOnStart.Location = new System.Drawing.Point(ResourceTables.GetInt(77), ResourceTables.GetInt(67));
            this.checkBoxBootOnStart.Name = "checkBoxBootOnStart";
            this.checkBoxBootOnStart.Size = new System.Drawing.Size(ResourceTables.GetInt(324), 16);
            this.checkBoxBootOnStart.TabIndex = 3;
            this.checkBoxBootOnStart.Text = "一括起動ボタン";
            this.checkBoxBootOnStart.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutoLogin
            // 
            this.checkBoxAutoLogin.AutoSize = true;
            this.checkBoxAutoLogin.Location = new System.Drawing.Point(ResourceTables.GetInt(77), ResourceTables.GetInt(51));
            this.checkBoxAutoLogin.Name = "checkBoxAutoLogin";
            this.checkBoxAutoLogin.Size = new System.Drawing.Size(ResourceTables.GetInt(365), 16);
            this.checkBoxAutoLogin.TabIndex = 0;
            this.checkBoxAutoLogin.Text = StringResources.GetString(14906);
            this.checkBoxAutoLogin.UseVisualStyleBackColor = true;
            // 
            // textBoxKidouPass
            // 
            this.textBoxKidouPass.Location = new System.Drawing.Point(ResourceTables.GetInt(136), ResourceTables.GetInt(65));
            this.textBoxKidouPass.MaxLength = 3;
            this.textBoxKidouPass.Name = "textBoxKidouPass";
            this.textBoxKidouPass.Size = new System.Drawing.Size(ResourceTables.GetInt(155), ResourceTables.GetInt(64));
            this.textBoxKidouPass.TabIndex = 4;
            this.textBoxKidouPass.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxKidouUser
            // 
            this.textBoxKidouUser.Location = new System.Drawing.Point(ResourceTables.GetInt(326), ResourceTables.GetInt(69));
            this.textBoxKidouUser.MaxLength = 4;
            this.textBoxKidouUser.Name = "textBoxKidouUser";
            this.textBoxKidouUser.Size = new System.Drawing.Size(ResourceTables.GetInt(155), ResourceTables.GetInt(64));
            this.textBoxKidouUser.TabIndex = 1;
            this.textBoxKidouUser.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelLongAddress
            // 
            this.labelLongAddress.AutoSize = true;
            this.labelLongAddress.Location = new System.Drawing.Point(ResourceTables.GetInt(397), ResourceTables.GetInt(51));
            this.labelLongAddress.Name = "labelLongAddress";
            this.labelLongAddress.Size = new System.Drawing.Size(ResourceTables.GetInt(316), 12);
            this.labelLongAddress.TabIndex = 2;
            this.labelLongAddress.Text = "クリックしてオペレータ変更";
            // 
            // groupBoxInitSetting
            // 
            this.groupBoxInitSetting.Controls.Add(this.checkBoxIsJushinKitouStart);
            this.groupBoxInitSetting.Controls.Add(this.labelJushinKitouStart);
            this.groupBoxInitSetting.Controls.Add(this.checkBoxIsSsimulation);
            this.groupBoxInitSetting.Controls.Add(this.labelSaisinJikokuView);
            this.groupBoxInitSetting.Controls.Add(this.radioButtonLeft);
            this.groupBoxInitSetting.Controls.Add(this.radioButtonCenter);
            this.groupBoxInitSetting.Controls.Add(this.radioButtonRight);
            this.groupBoxInitSetting.Location = new System.Drawing.Point(6, ResourceTables.GetInt(66));
            this.groupBoxInitSetting.Name = "groupBoxInitSetting";
            this.groupBoxInitSetting.Size = new System.Drawing.Size(ResourceTables.GetInt(393), ResourceTables.GetInt(178));
            this.groupBoxInitSetting.TabIndex = 1;
            this.groupBoxInitSetting.TabStop = false;
            this.groupBoxInitSetting.Text = "システム起動後の初期設定";
            // 
            // checkBoxIsJushinKitouStart
            // 
            this.checkBoxIsJushinKitouStart.AutoSize = true;
            this.checkBoxIsJushinKitouStart.Location = new System.Drawing.Point(ResourceTables.GetInt(190), 84);
            this.checkBoxIsJushinKitouStart.Name = "checkBoxIsJushinKitouStart";
            this.checkBoxIsJushinKitouStart.Size = new System.Drawing.Size(ResourceTables.GetInt(21), 16);
            this.checkBoxIsJushinKitouStart.TabIndex = 5;
            this.checkBoxIsJushinKitouStart.Text = StringResources.GetString(14607);
            this.checkBoxIsJushinKitouStart.UseVisualStyleBackColor = true;
            // 
            // labelJushinKitouStart
            // 
            this.labelJushinKitouStart.AutoSize = true;
            this.labelJushinKitouStart.Location = new System.Drawing.Point(ResourceTables.GetInt(5), ResourceTables.GetInt(322));
            this.labelJushinKitouStart.Name = "labelJushinKitouStart";
            this.labelJushinKitouStart.Size = new System.Drawing.Size(ResourceTables.GetInt(66), 12);
            this.labelJushinKitouStart.TabIndex = 4;
            this.labelJushinKitouStart.Text = StringResources.GetString(14679);
            // 
            // checkBoxIsSsimulation
            // 
            this.checkBoxIsSsimulation.AutoSize = true;
            this.checkBoxIsSsimulation.Location = new System.Drawing.Point(ResourceTables.GetInt(371), 84);
            this.checkBoxIsSsimulation.Name = "checkBoxIsSsimulation";
            this.checkBoxIsSsimulation.Size = new System.Drawing.Size(ResourceTables.GetInt(21), 16);
            this.checkBoxIsSsimulation.TabIndex = 6;
            this.checkBoxIsSsimulation.Text = "センター支局の連動を自動にする";
            this.checkBoxIsSsimulation.UseVisualStyleBackColor = true;
            // 
            // labelSaisinJikokuView
            // 
            this.labelSaisinJikokuView.AutoSize = true;
            this.labelSaisinJikokuView.Location = new System.Drawing.Point(ResourceTables.GetInt(5), 24);
            this.labelSaisinJikokuView.Name = "labelSaisinJikokuView";
            this.labelSaisinJikokuView.Size = new System.Drawing.Size(ResourceTables.GetInt(178), 12);
            this.labelSaisinJikokuView.TabIndex = 0;
            this.labelSaisinJikokuView.Text = "起動検査画面";
            // 
            // radioButtonLeft
            // 
            this.radioButtonLeft.AutoSize = true;
            this.radioButtonLeft.Location = new System.Drawing.Point(ResourceTables.GetInt(190), ResourceTables.GetInt(67));
            this.radioButtonLeft.Name = "radioButtonLeft";
            this.radioButtonLeft.Size = new System.Drawing.Size(ResourceTables.GetInt(289), 16);
            this.radioButtonLeft.TabIndex = 1;
            this.radioButtonLeft.TabStop = true;
            this.radioButtonLeft.Text = "代表者型";
            this.radioButtonLeft.UseVisualStyleBackColor = true;
            // 
            // radioButtonCenter
            // 
            this.radioButtonCenter.AutoSize = true;
            this.radioButtonCenter.Location = new System.Drawing.Point(ResourceTables.GetInt(238), ResourceTables.GetInt(67));
            this.radioButtonCenter.Name = "radioButtonCenter";
            this.radioButtonCenter.Size = new System.Drawing.Size(ResourceTables.GetInt(83), 16);
            this.radioButtonCenter.TabIndex = 3;
            this.radioButtonCenter.TabStop = true;
            this.radioButtonCenter.Text = "列車型";
            this.radioButtonCenter.UseVisualStyleBackColor = true;
            // 
            // radioButtonRight
            // 
            this.radioButtonRight.AutoSize = true;
            this.radioButtonRight.Location = new System.Drawing.Point(ResourceTables.GetInt(390), ResourceTables.GetInt(67));
            this.radioButtonRight.Name = "radioButtonRight";
            this.radioButtonRight.Size = new System.Drawing.Size(ResourceTables.GetInt(298), 16);
            this.radioButtonRight.TabIndex = 2;
            this.radioButtonRight.TabStop = true;
            this.radioButtonRight.Text = "代表者型";
            this.radioButtonRight.UseVisualStyleBackColor = true;
            // 
            // groupBoxOtherSetting
            // 
            this.groupBoxOtherSetting.Controls.Add(this.labelHinshu);
            this.groupBoxOtherSetting.Controls.Add(this.labelColor51);
            this.groupBoxOtherSetting.Controls.Add(this.comboBoxHanteiIndex);
            this.groupBoxOtherSetting.Controls.Add(this.labelColor13);
            this.groupBoxOtherSetting.Controls.Add(this.checkBoxHinshuSet);
            this.groupBoxOtherSetting.Controls.Add(this.labelOtherKidouSetting1);
            this.groupBoxOtherSetting.Controls.Add(this.comboBoxSetSuikyuHinshu);
            this.groupBoxOtherSetting.Controls.Add(this.labelOtherKidouSetting2);
            this.groupBoxOtherSetting.Controls.Add(this.textBoxSaidaiCount);
            this.groupBoxOtherSetting.Controls.Add(this.textBoxRightCount);
            this.groupBoxOtherSetting.Location = new System.Drawing.Point(6, 6);
            this.groupBoxOtherSetting.Name = "groupBoxOtherSetting";
            this.groupBoxOtherSetting.Size = new System.Drawing.Size(ResourceTables.GetInt(393), ResourceTables.GetInt(89));
            this.groupBoxOtherSetting.TabIndex = 0;
            this.groupBoxOtherSetting.TabStop = false;
            this.groupBoxOtherSetting.Text = StringResources.GetString(15420);
            // 
            // labelHinshu
            // 
            this.labelHinshu.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelHinshu.Location = new System.Drawing.Point(ResourceTables.GetInt(48), ResourceTables.GetInt(175));
            this.labelHinshu.Name = "labelHinshu";
            this.labelHinshu.Size = new System.Drawing.Size(ResourceTables.GetInt(398), 2);
            this.labelHinshu.TabIndex = ResourceTables.GetInt(5);
            // 
            // labelColor51
            // 
            this.labelColor51.AutoSize = true;
            this.labelColor51.Location = new System.Drawing.Point(ResourceTables.GetInt(399), 59);
            this.labelColor51.Name = "labelColor51";
            this.labelColor51.Size = new System.Drawing.Size(ResourceTables.GetInt(277), 12);
            this.labelColor51.TabIndex = ResourceTables.GetInt(48);
            this.labelColor51.Text = StringResources.GetString(15389);
            // 
            // comboBoxHanteiIndex
            // 
            this.comboBoxHanteiIndex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHanteiIndex.FormattingEnabled = true;
            this.comboBoxHanteiIndex.Location = new System.Drawing.Point(ResourceTables.GetInt(224), ResourceTables.GetInt(68));
            this.comboBoxHanteiIndex.Name = StringResources.GetString(6857);
            this.comboBoxHanteiIndex.Size = new System.Drawing.Size(ResourceTables.GetInt(325), ResourceTables.GetInt(51));
            this.comboBoxHanteiIndex.TabIndex = 12;
            // 
            // labelColor13
            // 
            this.labelColor13.AutoSize = true;
            this.labelColor13.Location = new System.Drawing.Point(ResourceTables.GetInt(365), ResourceTables.GetInt(55));
            this.labelColor13.Name = "labelColor13";
            this.labelColor13.Size = new System.Drawing.Size(ResourceTables.GetInt(277), 12);
            this.labelColor13.TabIndex = 7;
            this.labelColor13.Text = StringResources.GetString(15460);
            this.labelColor13.Visible = false;
            // 
            // comboBoxSetSuikyuHinshu
            // 
            this.comboBoxSetSuikyuHinshu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSetSuikyuHinshu.FormattingEnabled = true;
            this.comboBoxSetSuikyuHinshu.Location = new System.Drawing.Point(ResourceTables.GetInt(400), ResourceTables.GetInt(19));
            this.comboBoxSetSuikyuHinshu.Name = "comboBoxSetSuikyuHinshu";
            this.comboBoxSetSuikyuHinshu.Size = new System.Drawing.Size(ResourceTables.GetInt(216), ResourceTables.GetInt(51));
            this.comboBoxSetSuikyuHinshu.TabIndex = 8;
            this.comboBoxSetSuikyuHinshu.Visible = false;
            // 
            // checkBoxHinshuSet
            // 
            this.checkBoxHinshuSet.AutoSize = true;
            this.checkBoxHinshuSet.Location = new System.Drawing.Point(12, ResourceTables.GetInt(172));
            this.checkBoxHinshuSet.Name = "checkBoxHinshuSet";
            this.checkBoxHinshuSet.Size = new System.Drawing.Size(ResourceTables.GetInt(401), 16);
            this.checkBoxHinshuSet.TabIndex = 10;
            this.checkBoxHinshuSet.Text = "初期判定品種設定";
            this.checkBoxHinshuSet.UseVisualStyleBackColor = true;
            // 
            // labelOtherKidouSetting1
            // 
            this.labelOtherKidouSetting1.AutoSize = true;
            this.labelOtherKidouSetting1.Location = new System.Drawing.Point(12, ResourceTables.GetInt(139));
            this.labelOtherKidouSetting1.Name = "labelOtherKidouSetting1";
            this.labelOtherKidouSetting1.Size = new System.Drawing.Size(ResourceTables.GetInt(322), 12);
            this.labelOtherKidouSetting1.TabIndex = 3;
            this.labelOtherKidouSetting1.Text = "OWLCang";
            // 
            // labelOtherKidouSetting2
            // 
            this.labelOtherKidouSetting2.AutoSize = true;
            this.labelOtherKidouSetting2.Location = new System.Drawing.Point(ResourceTables.GetInt(299), ResourceTables.GetInt(139));
            this.labelOtherKidouSetting2.Name = "labelOtherKidouSetting2";
            this.labelOtherKidouSetting2.Size = new System.Drawing.Size(ResourceTables.GetInt(322), 12);
            this.labelOtherKidouSetting2.TabIndex = 5;
            this.labelOtherKidouSetting2.Text = "OWLURI";
            // 
            // textBoxSaidaiCount
            // 
            this.textBoxSaidaiCount.Location = new System.Drawing.Point(ResourceTables.GetInt(243), ResourceTables.GetInt(59));
            this.textBoxSaidaiCount.MaxLength = 32;
            this.textBoxSaidaiCount.Name = "textBoxSaidaiCount";
            this.textBoxSaidaiCount.Size = new System.Drawing.Size(ResourceTables.GetInt(112), ResourceTables.GetInt(64));
            this.textBoxSaidaiCount.TabIndex = 4;
            // 
            // textBoxRightCount
            // 
            this.textBoxRightCount.Location = new System.Drawing.Point(ResourceTables.GetInt(180), ResourceTables.GetInt(59));
            this.textBoxRightCount.MaxLength = 32;
            this.textBoxRightCount.Name = "textBoxRightCount";
            this.textBoxRightCount.Size = new System.Drawing.Size(ResourceTables.GetInt(112), ResourceTables.GetInt(64));
            this.textBoxRightCount.TabIndex = 6;
            // 
            // tabPageDraw
            // 
            this.tabPageDraw.Controls.Add(this.groupBoxKitouStatus);
            this.tabPageDraw.Controls.Add(this.groupBox1);
            this.tabPageDraw.Controls.Add(this.groupBox2);
            this.tabPageDraw.Controls.Add(this.groupBox3);
            this.tabPageDraw.Controls.Add(this.groupBox4);
            this.tabPageDraw.Location = new System.Drawing.Point(4, ResourceTables.GetInt(71));
            this.tabPageDraw.Name = "tabPageDraw";
            this.tabPageDraw.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDraw.Size = new System.Drawing.Size(ResourceTables.GetInt(234), ResourceTables.GetInt(386));
            this.tabPageDraw.TabIndex = 1;
            this.tabPageDraw.Text = "色";
            this.tabPageDraw.UseVisualStyleBackColor = true;
            // 
            // groupBoxKitouStatus
            // 
            this.groupBoxKitouStatus.Controls.Add(this.colorSetDefaultColor);
            this.groupBoxKitouStatus.Controls.Add(this.colorKitouTyuji);
            this.groupBoxKitouStatus.Controls.Add(this.colorKitouHoshu);
            this.groupBoxKitouStatus.Controls.Add(this.colorFumei);
            this.groupBoxKitouStatus.Controls.Add(this.checkBoxIsKitouView);
            this.groupBoxKitouStatus.Controls.Add(this.colorKitouJunbi);
            this.groupBoxKitouStatus.Controls.Add(this.colorDefTekkinMigaku);
            this.groupBoxKitouStatus.Controls.Add(this.colorDefTekkinMiKenpin);
            this.groupBoxKitouStatus.Controls.Add(this.textBoxColor15);
            this.groupBoxKitouStatus.Controls.Add(this.labelColor18);
            this.groupBoxKitouStatus.Controls.Add(this.labelColor15);
            this.groupBoxKitouStatus.Location = new System.Drawing.Point(6, ResourceTables.GetInt(402));
            this.groupBoxKitouStatus.Name = StringResources.GetString(14425);
            this.groupBoxKitouStatus.Size = new System.Drawing.Size(ResourceTables.GetInt(403), ResourceTables.GetInt(397));
            this.groupBoxKitouStatus.TabIndex = 4;
            this.groupBoxKitouStatus.TabStop = false;
            this.groupBoxKitouStatus.Text = StringResources.GetString(14415);
            // 
            // checkBoxIsKitouView
            // 
            this.checkBoxIsKitouView.AutoSize = true;
            this.checkBoxIsKitouView.Location = new System.Drawing.Point(12, ResourceTables.GetInt(404));
            this.checkBoxIsKitouView.Name = StringResources.GetString(14517);
            this.checkBoxIsKitouView.Size = new System.Drawing.Size(ResourceTables.GetInt(225), 16);
            this.checkBoxIsKitouView.TabIndex = 8;
            this.checkBoxIsKitouView.Text = StringResources.GetString(14496);
            this.checkBoxIsKitouView.UseVisualStyleBackColor = true;
            // 
            // textBoxColor15
            // 
            this.textBoxColor15.Location = new System.Drawing.Point(398, ResourceTables.GetInt(206));
            this.textBoxColor15.MaxLength = 2;
            this.textBoxColor15.Name = "textBoxColor15";
            this.textBoxColor15.Size = new System.Drawing.Size(ResourceTables.GetInt(364), ResourceTables.GetInt(64));
            this.textBoxColor15.TabIndex = 6;
            this.textBoxColor15.Text = StringResources.GetString(28074);
            this.textBoxColor15.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelColor18
            // 
            this.labelColor18.AutoSize = true;
            this.labelColor18.Location = new System.Drawing.Point(ResourceTables.GetInt(57), ResourceTables.GetInt(25));
            this.labelColor18.Name = "labelColor18";
            this.labelColor18.Size = new System.Drawing.Size(ResourceTables.GetInt(236), 12);
            this.labelColor18.TabIndex = 5;
            this.labelColor18.Text = StringResources.GetString(12363);
            // 
            // labelColor15
            // 
            this.labelColor15.AutoSize = true;
            this.labelColor15.Location = new System.Drawing.Point(452, ResourceTables.GetInt(25));
            this.labelColor15.Name = "labelColor15";
            this.labelColor15.Size = new System.Drawing.Size(ResourceTables.GetInt(77), 12);
            this.labelColor15.TabIndex = 7;
            this.labelColor15.Text = StringResources.GetString(12458);
            this.labelColor15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.colorKitousaiShop);
            this.groupBox1.Controls.Add(this.colorKitouMoyori);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(ResourceTables.GetInt(405), ResourceTables.GetInt(68));
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "システム起動状況色";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.colorSetSuikyu);
            this.groupBox2.Controls.Add(this.colorDefTekkinKenpin);
            this.groupBox2.Controls.Add(this.colorTekkinShuhou);
            this.groupBox2.Controls.Add(this.checkBoxIsTekkinView);
            this.groupBox2.Controls.Add(this.labelColor21);
            this.groupBox2.Controls.Add(this.textBoxColor19);
            this.groupBox2.Controls.Add(this.labelColor16);
            this.groupBox2.Controls.Add(this.labelColor22);
            this.groupBox2.Controls.Add(this.textBoxColor17);
            this.groupBox2.Controls.Add(this.labelColor17);
            this.groupBox2.Controls.Add(this.colorPSakiMiCharge);
            this.groupBox2.Controls.Add(this.colorMukoku);
            this.groupBox2.Controls.Add(this.colorPSakiYobi);
            this.groupBox2.Controls.Add(this.colorJyushinsumi);
            this.groupBox2.Controls.Add(this.colorPSakiCharge);
            this.groupBox2.Controls.Add(this.colorJyushin);
            this.groupBox2.Controls.Add(this.colorMukokuOver);
            this.groupBox2.Controls.Add(this.colorMukokuIri);
            this.groupBox2.Location = new System.Drawing.Point(6, ResourceTables.GetInt(284));
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(ResourceTables.GetInt(406), ResourceTables.GetInt(122));
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "鉄筋・切断済状況区分";
            // 
            // checkBoxIsTekkinView
            // 
            this.checkBoxIsTekkinView.AutoSize = true;
            this.checkBoxIsTekkinView.Location = new System.Drawing.Point(ResourceTables.GetInt(407), ResourceTables.GetInt(78));
            this.checkBoxIsTekkinView.Name = StringResources.GetString(12447);
            this.checkBoxIsTekkinView.Size = new System.Drawing.Size(ResourceTables.GetInt(325), 16);
            this.checkBoxIsTekkinView.TabIndex = ResourceTables.GetInt(69);
            this.checkBoxIsTekkinView.Text = StringResources.GetString(12425);
            this.checkBoxIsTekkinView.UseVisualStyleBackColor = true;
            // 
            // labelColor21
            // 
            this.labelColor21.AutoSize = true;
            this.labelColor21.Location = new System.Drawing.Point(ResourceTables.GetInt(408), ResourceTables.GetInt(15));
            this.labelColor21.Name = "labelColor21";
            this.labelColor21.Size = new System.Drawing.Size(ResourceTables.GetInt(77), 12);
            this.labelColor21.TabIndex = 16;
            this.labelColor21.Text = StringResources.GetString(12458);
            this.labelColor21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxColor19
            // 
            this.textBoxColor19.Location = new System.Drawing.Point(ResourceTables.GetInt(409), ResourceTables.GetInt(316));
            this.textBoxColor19.MaxLength = 2;
            this.textBoxColor19.Name = "textBoxColor19";
            this.textBoxColor19.Size = new System.Drawing.Size(ResourceTables.GetInt(364), ResourceTables.GetInt(64));
            this.textBoxColor19.TabIndex = ResourceTables.GetInt(77);
            this.textBoxColor19.Text = StringResources.GetString(28074);
            this.textBoxColor19.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelColor16
            // 
            this.labelColor16.AutoSize = true;
            this.labelColor16.Location = new System.Drawing.Point(ResourceTables.GetInt(368), ResourceTables.GetInt(15));
            this.labelColor16.Name = "labelColor16";
            this.labelColor16.Size = new System.Drawing.Size(ResourceTables.GetInt(208), 12);
            this.labelColor16.TabIndex = ResourceTables.GetInt(31);
            this.labelColor16.Text = StringResources.GetString(12485);
            // 
            // labelColor22
            // 
            this.labelColor22.AutoSize = true;
            this.labelColor22.Location = new System.Drawing.Point(ResourceTables.GetInt(93), ResourceTables.GetInt(15));
            this.labelColor22.Name = "labelColor22";
            this.labelColor22.Size = new System.Drawing.Size(ResourceTables.GetInt(77), 12);
            this.labelColor22.TabIndex = ResourceTables.GetInt(56);
            this.labelColor22.Text = StringResources.GetString(12458);
            this.labelColor22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxColor17
            // 
            this.textBoxColor17.Location = new System.Drawing.Point(ResourceTables.GetInt(74), ResourceTables.GetInt(316));
            this.textBoxColor17.MaxLength = 2;
            this.textBoxColor17.Name = "textBoxColor17";
            this.textBoxColor17.Size = new System.Drawing.Size(ResourceTables.GetInt(364), ResourceTables.GetInt(64));
            this.textBoxColor17.TabIndex = 12;
            this.textBoxColor17.Text = StringResources.GetString(28074);
            this.textBoxColor17.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelColor17
            // 
            this.labelColor17.AutoSize = true;
            this.labelColor17.Location = new System.Drawing.Point(10, ResourceTables.GetInt(15));
            this.labelColor17.Name = "labelColor17";
            this.labelColor17.Size = new System.Drawing.Size(ResourceTables.GetInt(236), 12);
            this.labelColor17.TabIndex = ResourceTables.GetInt(48);
            this.labelColor17.Text = StringResources.GetString(14972);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.labelColor23);
            this.groupBox3.Controls.Add(this.checkBoxIsTenpoCharge);
            this.groupBox3.Controls.Add(this.textBoxColor23);
            this.groupBox3.Controls.Add(this.colorKitousaiColor);
            this.groupBox3.Controls.Add(this.labelColor24);
            this.groupBox3.Controls.Add(this.checkBoxIsPreVisible);
            this.groupBox3.Controls.Add(this.colorKitouzumi);
            this.groupBox3.Controls.Add(this.labelColor20);
            this.groupBox3.Controls.Add(this.textBoxColor18);
            this.groupBox3.Controls.Add(this.labelColor19);
            this.groupBox3.Location = new System.Drawing.Point(6, ResourceTables.GetInt(392));
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(ResourceTables.GetInt(403), 92);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "鉄筋作業状態色";
            // 
            // labelColor23
            // 
            this.labelColor23.AutoSize = true;
            this.labelColor23.Location = new System.Drawing.Point(ResourceTables.GetInt(344), ResourceTables.GetInt(16));
            this.labelColor23.Name = "labelColor23";
            this.labelColor23.Size = new System.Drawing.Size(ResourceTables.GetInt(77), 12);
            this.labelColor23.TabIndex = ResourceTables.GetInt(5);
            this.labelColor23.Text = StringResources.GetString(12458);
            this.labelColor23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxIsTenpoCharge
            // 
            this.checkBoxIsTenpoCharge.AutoSize = true;
            this.checkBoxIsTenpoCharge.Location = new System.Drawing.Point(10, ResourceTables.GetInt(64));
            this.checkBoxIsTenpoCharge.Name = "checkBoxIsTenpoCharge";
            this.checkBoxIsTenpoCharge.Size = new System.Drawing.Size(ResourceTables.GetInt(49), 16);
            this.checkBoxIsTenpoCharge.TabIndex = 0;
            this.checkBoxIsTenpoCharge.Text = StringResources.GetString(15431);
            this.checkBoxIsTenpoCharge.UseVisualStyleBackColor = true;
            // 
            // textBoxColor23
            // 
            this.textBoxColor23.Location = new System.Drawing.Point(ResourceTables.GetInt(410), ResourceTables.GetInt(55));
            this.textBoxColor23.MaxLength = 2;
            this.textBoxColor23.Name = "textBoxColor23";
            this.textBoxColor23.Size = new System.Drawing.Size(ResourceTables.GetInt(259), ResourceTables.GetInt(64));
            this.textBoxColor23.TabIndex = 8;
            this.textBoxColor23.Text = StringResources.GetString(28068);
            this.textBoxColor23.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelColor24
            // 
            this.labelColor24.AutoSize = true;
            this.labelColor24.Location = new System.Drawing.Point(ResourceTables.GetInt(57), ResourceTables.GetInt(16));
            this.labelColor24.Name = "labelColor24";
            this.labelColor24.Size = new System.Drawing.Size(ResourceTables.GetInt(43), 12);
            this.labelColor24.TabIndex = 7;
            this.labelColor24.Text = StringResources.GetString(15615);
            // 
            // checkBoxIsPreVisible
            // 
            this.checkBoxIsPreVisible.AutoSize = true;
            this.checkBoxIsPreVisible.Location = new System.Drawing.Point(ResourceTables.GetInt(239), ResourceTables.GetInt(64));
            this.checkBoxIsPreVisible.Name = "checkBoxIsPreVisible";
            this.checkBoxIsPreVisible.Size = new System.Drawing.Size(ResourceTables.GetInt(411), 16);
            this.checkBoxIsPreVisible.TabIndex = 2;
            this.checkBoxIsPreVisible.Text = StringResources.GetString(15162);
            this.checkBoxIsPreVisible.UseVisualStyleBackColor = true;
            // 
            // labelColor20
            // 
            this.labelColor20.AutoSize = true;
            this.labelColor20.Location = new System.Drawing.Point(8, ResourceTables.GetInt(16));
            this.labelColor20.Name = "labelColor20";
            this.labelColor20.Size = new System.Drawing.Size(ResourceTables.GetInt(321), 12);
            this.labelColor20.TabIndex = 4;
            this.labelColor20.Text = StringResources.GetString(15225);
            // 
            // textBoxColor18
            // 
            this.textBoxColor18.Location = new System.Drawing.Point(ResourceTables.GetInt(396), ResourceTables.GetInt(55));
            this.textBoxColor18.MaxLength = 2;
            this.textBoxColor18.Name = "textBoxColor18";
            this.textBoxColor18.Size = new System.Drawing.Size(ResourceTables.GetInt(259), ResourceTables.GetInt(64));
            this.textBoxColor18.TabIndex = 5;
            this.textBoxColor18.Text = StringResources.GetString(28074);
            this.textBoxColor18.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelColor19
            // 
            this.labelColor19.AutoSize = true;
            this.labelColor19.Location = new System.Drawing.Point(ResourceTables.GetInt(301), ResourceTables.GetInt(16));
            this.labelColor19.Name = "labelColor19";
            this.labelColor19.Size = new System.Drawing.Size(ResourceTables.GetInt(77), 12);
            this.labelColor19.TabIndex = 6;
            this.labelColor19.Text = StringResources.GetString(12458);
            this.labelColor19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.colorDefYakinDummy);
            this.groupBox4.Controls.Add(this.colorHattyu);
            this.groupBox4.Controls.Add(this.colorTyuji);
            this.groupBox4.Controls.Add(this.colorJunbi);
            this.groupBox4.Controls.Add(this.colorKyoka);
            this.groupBox4.Location = new System.Drawing.Point(6, ResourceTables.GetInt(412));
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(ResourceTables.GetInt(403), 104);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = StringResources.GetString(4248);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.Location = new System.Drawing.Point(ResourceTables.GetInt(366), ResourceTables.GetInt(383));
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(ResourceTables.GetInt(216), ResourceTables.GetInt(259));
            this.btnApply.TabIndex = 0;
            this.btnApply.Text = StringResources.GetString(14397);
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // colorSetDefaultColor
            // 
            this.colorSetDefaultColor.Title = StringResources.GetString(14372);
            this.colorSetDefaultColor.Color = System.Drawing.Color.Black;
            this.colorSetDefaultColor.Location = new System.Drawing.Point(ResourceTables.GetInt(413), ResourceTables.GetInt(178));
            this.colorSetDefaultColor.Margin = new System.Windows.Forms.Padding(0);
            this.colorSetDefaultColor.Name = "colorSetDefaultColor";
            this.colorSetDefaultColor.Size = new System.Drawing.Size(ResourceTables.GetInt(225), ResourceTables.GetInt(46));
            this.colorSetDefaultColor.TabIndex = 10;
            // 
            // colorKitouTyuji
            // 
            this.colorKitouTyuji.Title = StringResources.GetString(14355);
            this.colorKitouTyuji.Color = System.Drawing.Color.Violet;
            this.colorKitouTyuji.Location = new System.Drawing.Point(10, ResourceTables.GetInt(16));
            this.colorKitouTyuji.Margin = new System.Windows.Forms.Padding(0);
            this.colorKitouTyuji.Name = "colorKitouTyuji";
            this.colorKitouTyuji.Size = new System.Drawing.Size(ResourceTables.GetInt(225), ResourceTables.GetInt(46));
            this.colorKitouTyuji.TabIndex = 4;
            // 
            // colorKitouHoshu
            // 
            this.colorKitouHoshu.Title = StringResources.GetString(14453);
            this.colorKitouHoshu.Color = System.Drawing.Color.Orange;
            this.colorKitouHoshu.Location = new System.Drawing.Point(ResourceTables.GetInt(413), ResourceTables.GetInt(67));
            this.colorKitouHoshu.Margin = new System.Windows.Forms.Padding(0);
            this.colorKitouHoshu.Name = "colorKitouHoshu";
            this.colorKitouHoshu.Size = new System.Drawing.Size(ResourceTables.GetInt(225), ResourceTables.GetInt(46));
            this.colorKitouHoshu.TabIndex = 3;
            // 
            // colorFumei
            // 
            this.colorFumei.Title = StringResources.GetString(13348);
            this.colorFumei.Color = System.Drawing.Color.Gray;
            this.colorFumei.Location = new System.Drawing.Point(10, ResourceTables.GetInt(67));
            this.colorFumei.Margin = new System.Windows.Forms.Padding(0);
            this.colorFumei.Name = "colorFumei";
            this.colorFumei.Size = new System.Drawing.Size(ResourceTables.GetInt(225), ResourceTables.GetInt(46));
            this.colorFumei.TabIndex = 2;
            // 
            // colorKitouJunbi
            // 
            this.colorKitouJunbi.Title = StringResources.GetString(13325);
            this.colorKitouJunbi.Color = System.Drawing.Color.LightBlue;
            this.colorKitouJunbi.Location = new System.Drawing.Point(10, ResourceTables.GetInt(178));
            this.colorKitouJunbi.Margin = new System.Windows.Forms.Padding(0);
            this.colorKitouJunbi.Name = "colorKitouJunbi";
            this.colorKitouJunbi.Size = new System.Drawing.Size(ResourceTables.GetInt(225), ResourceTables.GetInt(46));
            this.colorKitouJunbi.TabIndex = ResourceTables.GetInt(5);
            // 
            // colorDefTekkinMigaku
            // 
            this.colorDefTekkinMigaku.Title = StringResources.GetString(13404);
            this.colorDefTekkinMigaku.Color = System.Drawing.Color.Yellow;
            this.colorDefTekkinMigaku.Location = new System.Drawing.Point(ResourceTables.GetInt(413), 15);
            this.colorDefTekkinMigaku.Margin = new System.Windows.Forms.Padding(0);
            this.colorDefTekkinMigaku.Name = "colorDefTekkinMigaku";
            this.colorDefTekkinMigaku.Size = new System.Drawing.Size(ResourceTables.GetInt(225), ResourceTables.GetInt(46));
            this.colorDefTekkinMigaku.TabIndex = 1;
            // 
            // colorDefTekkinMiKenpin
            // 
            this.colorDefTekkinMiKenpin.Title = StringResources.GetString(13465);
            this.colorDefTekkinMiKenpin.Color = System.Drawing.Color.Red;
            this.colorDefTekkinMiKenpin.Location = new System.Drawing.Point(10, 15);
            this.colorDefTekkinMiKenpin.Margin = new System.Windows.Forms.Padding(0);
            this.colorDefTekkinMiKenpin.Name = "colorDefTekkinMiKenpin";
            this.colorDefTekkinMiKenpin.Size = new System.Drawing.Size(ResourceTables.GetInt(225), ResourceTables.GetInt(46));
            this.colorDefTekkinMiKenpin.TabIndex = 0;
            // 
            // colorKitousaiShop
            // 
            this.colorKitousaiShop.Title = StringResources.GetString(13531);
            this.colorKitousaiShop.Color = System.Drawing.Color.Lime;
            this.colorKitousaiShop.Location = new System.Drawing.Point(10, 16);
            this.colorKitousaiShop.Margin = new System.Windows.Forms.Padding(0);
            this.colorKitousaiShop.Name = "colorKitousaiShop";
            this.colorKitousaiShop.Size = new System.Drawing.Size(ResourceTables.GetInt(303), ResourceTables.GetInt(46));
            this.colorKitousaiShop.TabIndex = 0;
            // 
            // colorKitouMoyori
            // 
            this.colorKitouMoyori.Title = StringResources.GetString(16093);
            this.colorKitouMoyori.Color = System.Drawing.Color.FromArgb(ResourceTables.GetInt(379), ResourceTables.GetInt(380), ResourceTables.GetInt(54));
            this.colorKitouMoyori.Location = new System.Drawing.Point(161, 16);
            this.colorKitouMoyori.Margin = new System.Windows.Forms.Padding(0);
            this.colorKitouMoyori.Name = "colorKitouMoyori";
            this.colorKitouMoyori.Size = new System.Drawing.Size(ResourceTables.GetInt(303), ResourceTables.GetInt(46));
            this.colorKitouMoyori.TabIndex = 1;
            // 
            // colorSetSuikyu
            // 
            this.colorSetSuikyu.Title = StringResources.GetString(7009);
            this.colorSetSuikyu.Color = System.Drawing.Color.Gold;
            this.colorSetSuikyu.Location = new System.Drawing.Point(ResourceTables.GetInt(411), 94);
            this.colorSetSuikyu.Margin = new System.Windows.Forms.Padding(0);
            this.colorSetSuikyu.Name = "colorSetSuikyu";
            this.colorSetSuikyu.Size = new System.Drawing.Size(ResourceTables.GetInt(303), ResourceTables.GetInt(46));
            this.colorSetSuikyu.TabIndex = 10;
            // 
            // colorDefTekkinKenpin
            // 
            this.colorDefTekkinKenpin.Title = StringResources.GetString(809);
            this.colorDefTekkinKenpin.Color = System.Drawing.Color.Brown;
            this.colorDefTekkinKenpin.Location = new System.Drawing.Point(10, 94);
            this.colorDefTekkinKenpin.Margin = new System.Windows.Forms.Padding(0);
            this.colorDefTekkinKenpin.Name = "colorDefTekkinKenpin";
            this.colorDefTekkinKenpin.Size = new System.Drawing.Size(ResourceTables.GetInt(303), ResourceTables.GetInt(46));
            this.colorDefTekkinKenpin.TabIndex = ResourceTables.GetInt(5);
            // 
            // colorTekkinShuhou
            // 
            this.colorTekkinShuhou.Title = StringResources.GetString(15654);
            this.colorTekkinShuhou.Color = System.Drawing.Color.Yellow;
            this.colorTekkinShuhou.Location = new System.Drawing.Point(ResourceTables.GetInt(405), ResourceTables.GetInt(55));
            this.colorTekkinShuhou.Margin = new System.Windows.Forms.Padding(0);
            this.colorTekkinShuhou.Name = "colorTekkinShuhou";
            this.colorTekkinShuhou.Size = new System.Drawing.Size(ResourceTables.GetInt(303), ResourceTables.GetInt(46));
            this.colorTekkinShuhou.TabIndex = 8;
            // 
            // colorPSakiMiCharge
            // 
            this.colorPSakiMiCharge.Title = StringResources.GetString(16064);
            this.colorPSakiMiCharge.Color = System.Drawing.Color.FromArgb(ResourceTables.GetInt(217), 0, 0);
            this.colorPSakiMiCharge.Location = new System.Drawing.Point(10, ResourceTables.GetInt(59));
            this.colorPSakiMiCharge.Margin = new System.Windows.Forms.Padding(0);
            this.colorPSakiMiCharge.Name = "colorPSakiMiCharge";
            this.colorPSakiMiCharge.Size = new System.Drawing.Size(ResourceTables.GetInt(303), ResourceTables.GetInt(46));
            this.colorPSakiMiCharge.TabIndex = 0;
            // 
            // colorMukoku
            // 
            this.colorMukoku.Title = StringResources.GetString(16087);
            this.colorMukoku.Color = System.Drawing.Color.FromArgb(ResourceTables.GetInt(21), ResourceTables.GetInt(303), ResourceTables.GetInt(84));
            this.colorMukoku.Location = new System.Drawing.Point(10, ResourceTables.GetInt(222));
            this.colorMukoku.Margin = new System.Windows.Forms.Padding(0);
            this.colorMukoku.Name = "colorMukoku";
            this.colorMukoku.Size = new System.Drawing.Size(ResourceTables.GetInt(303), ResourceTables.GetInt(46));
            this.colorMukoku.TabIndex = 3;
            // 
            // colorPSakiYobi
            // 
            this.colorPSakiYobi.Title = StringResources.GetString(14731);
            this.colorPSakiYobi.Color = System.Drawing.Color.Pink;
            this.colorPSakiYobi.Location = new System.Drawing.Point(10, ResourceTables.GetInt(55));
            this.colorPSakiYobi.Margin = new System.Windows.Forms.Padding(0);
            this.colorPSakiYobi.Name = "colorPSakiYobi";
            this.colorPSakiYobi.Size = new System.Drawing.Size(ResourceTables.GetInt(303), ResourceTables.GetInt(46));
            this.colorPSakiYobi.TabIndex = 6;
            // 
            // colorJyushinsumi
            // 
            this.colorJyushinsumi.Title = StringResources.GetString(14725);
            this.colorJyushinsumi.Color = System.Drawing.Color.SkyBlue;
            this.colorJyushinsumi.Location = new System.Drawing.Point(ResourceTables.GetInt(405), ResourceTables.GetInt(222));
            this.colorJyushinsumi.Margin = new System.Windows.Forms.Padding(0);
            this.colorJyushinsumi.Name = "colorJyushinsumi";
            this.colorJyushinsumi.Size = new System.Drawing.Size(ResourceTables.GetInt(303), ResourceTables.GetInt(46));
            this.colorJyushinsumi.TabIndex = 5;
            // 
            // colorPSakiCharge
            // 
            this.colorPSakiCharge.Title = StringResources.GetString(14800);
            this.colorPSakiCharge.Color = System.Drawing.Color.Red;
            this.colorPSakiCharge.Location = new System.Drawing.Point(ResourceTables.GetInt(411), ResourceTables.GetInt(55));
            this.colorPSakiCharge.Margin = new System.Windows.Forms.Padding(0);
            this.colorPSakiCharge.Name = "colorPSakiCharge";
            this.colorPSakiCharge.Size = new System.Drawing.Size(ResourceTables.GetInt(303), ResourceTables.GetInt(46));
            this.colorPSakiCharge.TabIndex = 7;
            // 
            // colorJyushin
            // 
            this.colorJyushin.Title = StringResources.GetString(864);
            this.colorJyushin.Color = System.Drawing.Color.LightGreen;
            this.colorJyushin.Location = new System.Drawing.Point(ResourceTables.GetInt(411), ResourceTables.GetInt(222));
            this.colorJyushin.Margin = new System.Windows.Forms.Padding(0);
            this.colorJyushin.Name = "colorJyushin";
            this.colorJyushin.Size = new System.Drawing.Size(ResourceTables.GetInt(303), ResourceTables.GetInt(46));
            this.colorJyushin.TabIndex = 4;
            // 
            // colorMukokuOver
            // 
            this.colorMukokuOver.Title = StringResources.GetString(890);
            this.colorMukokuOver.Color = System.Drawing.Color.FromArgb(ResourceTables.GetInt(381), ResourceTables.GetInt(213), ResourceTables.GetInt(159));
            this.colorMukokuOver.Location = new System.Drawing.Point(ResourceTables.GetInt(411), ResourceTables.GetInt(59));
            this.colorMukokuOver.Margin = new System.Windows.Forms.Padding(0);
            this.colorMukokuOver.Name = "colorMukokuOver";
            this.colorMukokuOver.Size = new System.Drawing.Size(ResourceTables.GetInt(303), ResourceTables.GetInt(46));
            this.colorMukokuOver.TabIndex = 1;
            // 
            // colorMukokuIri
            // 
            this.colorMukokuIri.Title = StringResources.GetString(13231);
            this.colorMukokuIri.Color = System.Drawing.Color.LightGreen;
            this.colorMukokuIri.Location = new System.Drawing.Point(ResourceTables.GetInt(405), ResourceTables.GetInt(59));
            this.colorMukokuIri.Margin = new System.Windows.Forms.Padding(0);
            this.colorMukokuIri.Name = "colorMukokuIri";
            this.colorMukokuIri.Size = new System.Drawing.Size(ResourceTables.GetInt(303), ResourceTables.GetInt(46));
            this.colorMukokuIri.TabIndex = 2;
            // 
            // colorKitousaiColor
            // 
            this.colorKitousaiColor.Title = "鉄筋作業状態色";
            this.colorKitousaiColor.Color = System.Drawing.Color.Pink;
            this.colorKitousaiColor.Location = new System.Drawing.Point(10, 37);
            this.colorKitousaiColor.Margin = new System.Windows.Forms.Padding(0);
            this.colorKitousaiColor.Name = "colorKitousaiColor";
            this.colorKitousaiColor.Size = new System.Drawing.Size(236, ResourceTables.GetInt(46));
            this.colorKitousaiColor.TabIndex = 1;
            // 
            // colorKitouzumi
            // 
            this.colorKitouzumi.Title = StringResources.GetString(13308);
            this.colorKitouzumi.Color = System.Drawing.Color.White;
            this.colorKitouzumi.Location = new System.Drawing.Point(ResourceTables.GetInt(239), 37);
            this.colorKitouzumi.Margin = new System.Windows.Forms.Padding(0);
            this.colorKitouzumi.Name = "colorKitouzumi";
            this.colorKitouzumi.Size = new System.Drawing.Size(ResourceTables.GetInt(54), ResourceTables.GetInt(46));
            this.colorKitouzumi.TabIndex = 3;
            // 
            // colorDefYakinDummy
            // 
            this.colorDefYakinDummy.Title = StringResources.GetString(13260);
            this.colorDefYakinDummy.Color = System.Drawing.Color.Purple;
            this.colorDefYakinDummy.Location = new System.Drawing.Point(10, 72);
            this.colorDefYakinDummy.Margin = new System.Windows.Forms.Padding(0);
            this.colorDefYakinDummy.Name = "colorDefYakinDummy";
            this.colorDefYakinDummy.Size = new System.Drawing.Size(ResourceTables.GetInt(225), ResourceTables.GetInt(46));
            this.colorDefYakinDummy.TabIndex = 4;
            // 
            // colorHattyu
            // 
            this.colorHattyu.Title = StringResources.GetString(12804);
            this.colorHattyu.Color = System.Drawing.Color.Green;
            this.colorHattyu.Location = new System.Drawing.Point(10, ResourceTables.GetInt(69));
            this.colorHattyu.Margin = new System.Windows.Forms.Padding(0);
            this.colorHattyu.Name = "colorHattyu";
            this.colorHattyu.Size = new System.Drawing.Size(ResourceTables.GetInt(225), ResourceTables.GetInt(46));
            this.colorHattyu.TabIndex = 0;
            // 
            // colorTyuji
            // 
            this.colorTyuji.Title = StringResources.GetString(12892);
            this.colorTyuji.Color = System.Drawing.Color.Magenta;
            this.colorTyuji.Location = new System.Drawing.Point(ResourceTables.GetInt(413), 43);
            this.colorTyuji.Margin = new System.Windows.Forms.Padding(0);
            this.colorTyuji.Name = "colorTyuji";
            this.colorTyuji.Size = new System.Drawing.Size(ResourceTables.GetInt(225), ResourceTables.GetInt(46));
            this.colorTyuji.TabIndex = 3;
            // 
            // colorJunbi
            // 
            this.colorJunbi.Title = StringResources.GetString(13100);
            this.colorJunbi.Color = System.Drawing.Color.Cyan;
            this.colorJunbi.Location = new System.Drawing.Point(ResourceTables.GetInt(413), ResourceTables.GetInt(69));
            this.colorJunbi.Margin = new System.Windows.Forms.Padding(0);
            this.colorJunbi.Name = "colorJunbi";
            this.colorJunbi.Size = new System.Drawing.Size(ResourceTables.GetInt(225), ResourceTables.GetInt(46));
            this.colorJunbi.TabIndex = 1;
            // 
            // colorKyoka
            // 
            this.colorKyoka.Title = StringResources.GetString(13152);
            this.colorKyoka.Color = System.Drawing.Color.Magenta;
            this.colorKyoka.Location = new System.Drawing.Point(10, 43);
            this.colorKyoka.Margin = new System.Windows.Forms.Padding(0);
            this.colorKyoka.Name = "colorKyoka";
            this.colorKyoka.Size = new System.Drawing.Size(ResourceTables.GetInt(225), ResourceTables.GetInt(46));
            this.colorKyoka.TabIndex = 2;
            // 
            // SettingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(ResourceTables.GetFloat(0), ResourceTables.GetFloat(1));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(ResourceTables.GetInt(414), ResourceTables.GetInt(415));
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.tabControlOption);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OWLオプション";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OWLSettingDialog_FormClosing);
            this.tabControlOption.ResumeLayout(false);
            this.tabPageAllKidouSettting.ResumeLayout(false);
            this.tabPageAllKidouSettting.PerformLayout();
            this.groupBoxKoujiControl.ResumeLayout(false);
            this.groupBoxKoujiControl.PerformLayout();
            this.groupBoxKoujiSetting.ResumeLayout(false);
            this.groupBoxKoujiSetting.PerformLayout();
            this.groupBoxKidouSetting.ResumeLayout(false);
            this.groupBoxKidouSetting.PerformLayout();
            this.groupBoxInitSetting.ResumeLayout(false);
            this.groupBoxInitSetting.PerformLayout();
            this.groupBoxOtherSetting.ResumeLayout(false);
            this.groupBoxOtherSetting.PerformLayout();
            this.tabPageDraw.ResumeLayout(false);
            this.groupBoxKitouStatus.ResumeLayout(false);
            this.groupBoxKitouStatus.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The user count box and its label follow the checkbox. btnOK_Click still validates
        /// textBoxKidouUser even when the box is disabled.
        /// </summary>
        private void checkBoxAutoLogin_CheckedChanged(object sender, EventArgs e)
        {
            bool isCheck = ((CheckBox)sender).Checked;

            this.textBoxKidouUser.Enabled = isCheck;
            this.labelLongAddress.Enabled = isCheck;
        }

        /// <summary>
        /// The box validated as KidouSaba and the label beside it follow the checkbox.
        /// </summary>
        private void checkBoxBootOnStart_CheckedChanged(object sender, EventArgs e)
        {
            bool isCheck = ((CheckBox)sender).Checked;

            this.textBoxKidouPass.Enabled = isCheck;
            this.labelHosei.Enabled = isCheck;
        }

        /// <summary>
        /// The marker color picker, the two size boxes and their labels follow the checkbox.
        /// btnOK_Click validates textBoxColor18 and textBoxColor23 whether or not they are enabled.
        /// </summary>
        private void checkBoxIsTenpoCharge_CheckedChanged(object sender, EventArgs e)
        {
            bool isCheck = ((CheckBox)sender).Checked;

            this.colorKitousaiColor.Enabled = isCheck;
            this.textBoxColor18.Enabled = isCheck;
            this.labelColor20.Enabled = isCheck;
            this.textBoxColor23.Enabled = isCheck;
            this.labelColor24.Enabled = isCheck;
        }

        /// <summary>
        /// Only the area color picker depends on this box. IsShowMeasurePosArea itself is saved
        /// from the checkbox state.
        /// </summary>
        private void checkBoxIsPreVisible_CheckedChanged(object sender, EventArgs e)
        {
            bool isCheck = ((CheckBox)sender).Checked;

            this.colorKitouzumi.Enabled = isCheck;
        }

        /// <summary>
        /// The origin line color picker follows the checkbox, whose state is saved as
        /// ShowOriginLine.
        /// </summary>
        private void checkBoxIsKitouView_CheckedChanged(object sender, EventArgs e)
        {
            bool isCheck = ((CheckBox)sender).Checked;

            this.colorKitouJunbi.Enabled = isCheck;
        }

        /// <summary>
        /// checkBoxIsSsimulation can be changed only while this box is checked. Its Checked value
        /// is still saved as FlagInitializeData even while it is disabled.
        /// </summary>
        private void checkBoxIsJushinKitouStart_CheckedChanged(object sender, EventArgs e)
        {
            bool isCheck = ((CheckBox)sender).Checked;

            this.checkBoxIsSsimulation.Enabled = isCheck;
        }
    }
}
