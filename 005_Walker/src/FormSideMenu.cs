/*
 * Connects the borderless side-menu form to a shared View3D instance. The controls are kept in
 * step with View3D properties and with a saved side-menu parameter set. SetView3D must run before
 * any event handler fires: it loads the saved parameters into View3D, fills the walk-through type
 * list, builds the two tick-labelled track bars and attaches plus/minus buttons to the radius and
 * far-clip text boxes. Later, the handlers for check boxes, text boxes, track bars and the
 * play/stop buttons write into View3D. Each handler then asks for a repaint only when View3D
 * reports it is not already running. Walk-through play, pause and stop are not carried out here;
 * they are queued as a View3D KeyOpe request.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using OpenTK;

using Owl.Walker.FormParameters;

namespace Owl.Walker
{
    /// <summary>
    ///   操作を含めた設定画面 クラス
    /// </summary>
    public class FormSideMenu : Form
    {
        /// <summary>
        ///   3次元空間表示 インスタンスの参照
        /// </summary>
        private View3D                      mView3D;

        /// <summary>
        ///   速度指数値TrackBarコントロール のマウスホイール操作状態
        /// </summary>
        private FormFunction.TrackBarMouseWheel    mSpeedIndexTrackBarMouseWheel;

        /// <summary>
        ///   近接クリップTrackBarコントロール のマウスホイール操作状態
        /// </summary>
        private FormFunction.TrackBarMouseWheel    mNearClipTrackBarMouseWheel;

        //////////////////////////////////////////

        /// <summary>
        ///   コンストラクタ
        /// </summary>
        public FormSideMenu()
        {
            // Creates every control and wires every event handler before anything else runs.
            // mView3D is still null at this point, so no handler may fire until SetView3D has been
            // called.
            this.InitializeComponent();
            // The play/stop button starts with the play image and its matching tooltip, the state
            // that fits a walk-through that has not started.
            this.SetPlayImage_WalkThroughPlayAndStopButton();
            // Runs after InitializeComponent because it reads the designer-set locations and
            // heights of the buttons and the walk-through type ComboBox.
            this.LocatePlayAndStopButtons();
        }

        /// <summary>
        ///   3次元空間表示 インスタンス の参照用 SET 関数
        /// </summary>
        /// <param name="view3D">
        ///   3次元空間表示 インスタンス の参照
        /// </param>
        public void SetView3D(View3D view3D)
        {
            // Every later step and every event handler dereferences this field; it is assigned
            // only here.
            this.mView3D = view3D;
            // Saved values go into View3D first, so the track bar and text-box setup that follows
            // reads the restored View3D state rather than its defaults.
            this.SetSideMenuParametersToView3D();
            // Also builds the speed and near-clip track bars, which need View3D's speed range and
            // its NearClip array.
            this.SetWalkThroughTypes_View3DToControl();
            // The plus/minus helpers take mView3D as their default focus control, so they can only
            // be built once the field is set.
            this.InitializePlusMinusButtons_HosoriRadius();
            this.InitializePlusMinusButtons_FarClip();
        }

        /// <summary>
        ///   歩き回り開始タイプ を view3Dインスタンス から コントロール にセットし、
        ///   TrackBarコントロール の初期化を行う関数
        /// </summary>
        private void SetWalkThroughTypes_View3DToControl()
        {
            // Each item is added at its position in WALK_THROUGH_TYPE_TEXT.
            // comboBoxWalkThroughType_SelectedIndexChanged casts SelectedIndex straight to
            // eWalkThroughType, so this text array must list the types in enum order.
            int a_WalkThroughTypesCount = this.mView3D.WALK_THROUGH_TYPE_TEXT.Length;
            for ( int i = 0; i < a_WalkThroughTypesCount; i++)
            {
                int old_add = this.comboBoxWalkThroughType.Items.Add(this.mView3D.WALK_THROUGH_TYPE_TEXT[i]);
            }

            // Both track-bar initialisers read range data from mView3D, so they run here rather
            // than in the constructor.
            this.InitializeSpeedIndexTrackBar();
            this.InitializeNearClipTrackBar();
        }

        /// <summary>
        ///   設定値ファイル に記録された パラメータ を view3Dインスタンス に反映する関数
        /// </summary>
        private void SetSideMenuParametersToView3D()
        {
            // Reads the saved parameter set, then copies each value into the matching View3D
            // property; the controls themselves are updated later by
            // SetSideMenuParametersValueToControl.
            SideMenuParameters a_SideMenuParameters = SideMenuParametersFile.ReadParameters();

            this.mView3D.WalkThroughRadius = SideMenuParametersFile.WalkThroughRadius(a_SideMenuParameters);

            this.mView3D.FarClip = SideMenuParametersFile.FarClip(a_SideMenuParameters);

            this.mView3D.WalkThroughAlongGroundFlag = SideMenuParametersFile.WalkThroughAlongGroundFlag(a_SideMenuParameters);

            this.mView3D.WalkAndTurnWalkThroughFlag = SideMenuParametersFile.WalkAndTurnWalkThroughFlag(a_SideMenuParameters);

            // The stored integer is cast directly to the enum, so the index must match the
            // eWalkThroughType order.
            this.mView3D.WalkThroughType = (View3D.eWalkThroughType)SideMenuParametersFile.WalkThroughTypeIndex(a_SideMenuParameters);

            this.mView3D.SpeedIndex = SideMenuParametersFile.SpeedIndex(a_SideMenuParameters);
        }

        /// <summary>
        ///   画面横メニュー に記録された パラメータ を TextBox 等に書き出して反映する関数
        /// </summary>
        public void SetSideMenuParametersValueToControl()
        {
            // Refreshes the controls from the parameter set and then runs each control's commit
            // path. Clamping and the View3D update therefore happen exactly as if the user had
            // entered the values.
            SideMenuParameters a_SideMenuParameters = SideMenuParametersFile.GetParameters();

            float a_WalkThroughRadius = SideMenuParametersFile.WalkThroughRadius(a_SideMenuParameters);
            // The raw stored number is written first; the update call that follows clamps it,
            // reformats the text and pushes the result into View3D, along with a path
            // recalculation.
            this.textBoxHosoriRadius.Text = a_WalkThroughRadius.ToString();
            this.UpdateTextBoxText4Listener_HosoriRadius();

            float a_FarClip = SideMenuParametersFile.FarClip(a_SideMenuParameters);
            // Same pattern as the radius: the update call enforces the FarClipMin bound, the upper
            // bound and the gap above the current near clip.
            this.textBoxFarClip.Text = a_FarClip.ToString();
            this.UpdateTextBoxText4Listener_FarClip();

            bool a_WalkThroughAlongGroundFlag = SideMenuParametersFile.WalkThroughAlongGroundFlag(a_SideMenuParameters);
            // Goes through SetCheckBoxCheckedAndInvokeClick, so the click handler, with its image
            // swap and View3D write, runs only if the box's state actually changes.
            this.SetWalkThroughAlongGroundCheckBox(a_WalkThroughAlongGroundFlag);

            bool a_WalkAndTurnWalkThroughFlag = SideMenuParametersFile.WalkAndTurnWalkThroughFlag(a_SideMenuParameters);
            this.SetWalkAndTurnWalkThroughCheckBox(a_WalkAndTurnWalkThroughFlag);

            // Setting SelectedIndex raises SelectedIndexChanged. Because this index equals
            // View3D's current type, the handler returns at its equality check without saving or
            // restarting.
            this.comboBoxWalkThroughType.SelectedIndex = (int)this.mView3D.WalkThroughType;

            int a_WalkThroughTypeIndex = SideMenuParametersFile.WalkThroughTypeIndex(a_SideMenuParameters);
            // Applies the stored index through the FormFunction helper. If it differs from
            // View3D's type, the SelectedIndexChanged handler updates View3D, saves the parameters
            // and restarts any playing walk-through.
            FormFunction.SetComboBoxSelectedIndex(this.comboBoxWalkThroughType, a_WalkThroughTypeIndex);

            // Assigning TrackBar.Value raises ValueChanged when the value differs, which runs
            // speedIndexTrackBar_ValueChanged against the current View3D speed.
            this.trackBarSpeedIndex.Value = this.mView3D.SpeedIndex;

            int a_SpeedIndex = SideMenuParametersFile.SpeedIndex(a_SideMenuParameters);
            FormFunction.CheckAndSetTrackBarValue(this.trackBarSpeedIndex, a_SpeedIndex);

            // Copies back whatever value the track bar ended up holding after the helper applied
            // the stored speed, so View3D and the control agree.
            this.mView3D.SpeedIndex = this.trackBarSpeedIndex.Value;
        }

        /// <summary>
        ///   画面横メニュー の設定値を保存する関数
        ///
        ///   設定値 を画面横メニュー から取得し、設定値ファイルに保存する
        ///
        /// </summary>
        public void SaveSideMenuParametersToFile()
        {
            // The saved values are read from View3D properties, not from the controls, so any
            // control change must reach View3D before this call to be persisted.
            SideMenuParameters aSideMenuParameters = this.GetSideMenuParameters();

            SideMenuParametersFile.WriteParameters(aSideMenuParameters);
        }

        /// <summary>
        ///   view3Dインスタンス の設定値を SideMenuParameters インスタンスに設定して返す関数
        /// </summary>
        private SideMenuParameters GetSideMenuParameters()
        {
            // Builds a fresh parameter set containing the same six values that
            // SetSideMenuParametersToView3D reads back, keeping save and load symmetrical.
            SideMenuParameters a_SideMenuParameters = SideMenuParametersFile.NewParameters();

            SideMenuParametersFile.SetWalkThroughRadius(a_SideMenuParameters, this.mView3D.WalkThroughRadius);

            SideMenuParametersFile.SetFarClip(a_SideMenuParameters, this.mView3D.FarClip);

            SideMenuParametersFile.SetWalkThroughAlongGroundFlag(a_SideMenuParameters, this.mView3D.WalkThroughAlongGroundFlag);

            SideMenuParametersFile.SetWalkAndTurnWalkThroughFlag(a_SideMenuParameters, this.mView3D.WalkAndTurnWalkThroughFlag);

            SideMenuParametersFile.SetWalkThroughTypeIndex(a_SideMenuParameters, (int)this.mView3D.WalkThroughType);

            SideMenuParametersFile.SetSpeedIndex(a_SideMenuParameters, this.mView3D.SpeedIndex);

            return a_SideMenuParameters;
        }

        /// <summary>
        ///   点群表示 チェックボックス が押された場合に呼ばれる関数
        /// </summary>
        /// <param name="sender">  </param>
        /// <param name="e">  </param>
        private void checkBoxShowPointCloud_Click(object sender, EventArgs e)
        {
            // By the time Click fires, a button-style CheckBox has already toggled Checked, so the
            // new state is read from the sender and passed to View3D before the image is swapped.
            CheckBox aCheckBox = (CheckBox)sender;
            Image aImage_On  = Properties.Resources.PointCloud_On;
            Image aImage_Off = Properties.Resources.PointCloud_Off;
            this.mView3D.ShowPointCloud = aCheckBox.Checked;
            this.SetCheckBoxImageAndRefreshView3D(aCheckBox, aImage_On, aImage_Off);
        }

        /// <summary>
        ///   地面表示 チェックボックス が押された場合に呼ばれる関数
        /// </summary>
        /// <param name="sender">  </param>
        /// <param name="e">  </param>
        private void checkBoxShowGround_Click(object sender, EventArgs e)
        {
            // Same pattern as the point-cloud handler: the toggled state goes to View3D, then the
            // shared helper picks the image and repaints if needed.
            CheckBox aCheckBox = (CheckBox)sender;
            Image aImage_On  = Properties.Resources.Ground_On;
            Image aImage_Off = Properties.Resources.Ground_Off;
            this.mView3D.ShowGround = aCheckBox.Checked;
            this.SetCheckBoxImageAndRefreshView3D(aCheckBox, aImage_On, aImage_Off);
        }

        /// <summary>
        ///   歩き回り線表示 チェックボックス が押された場合に呼ばれる関数
        /// </summary>
        /// <param name="sender">  </param>
        /// <param name="e">  </param>
        private void checkBoxShowHosoriLine_Click(object sender, EventArgs e)
        {
            // SetEnabled_ShowHosoriLineAndCircleCheckBox also calls this handler directly, after
            // clearing Checked in code.
            CheckBox aCheckBox = (CheckBox)sender;
            Image aImage_On  = Properties.Resources.HosoriLine_On;
            Image aImage_Off = Properties.Resources.HosoriLine_Off;
            this.mView3D.ShowHosoriLine = aCheckBox.Checked;
            this.SetCheckBoxImageAndRefreshView3D(aCheckBox, aImage_On, aImage_Off);
        }

        /// <summary>
        ///   歩き回り円表示 チェックボックス が押された場合に呼ばれる関数
        /// </summary>
        /// <param name="sender">  </param>
        /// <param name="e">  </param>
        private void checkBoxShowHosoriCircle_Click(object sender, EventArgs e)
        {
            // Also called directly by SetEnabled_ShowHosoriLineAndCircleCheckBox when the box is
            // being disabled.
            CheckBox aCheckBox = (CheckBox)sender;
            Image aImage_On  = Properties.Resources.HosoriCircle_On;
            Image aImage_Off = Properties.Resources.HosoriCircle_Off;
            this.mView3D.ShowHosoriCircle = aCheckBox.Checked;
            this.SetCheckBoxImageAndRefreshView3D(aCheckBox, aImage_On, aImage_Off);
        }

        /// <summary>
        ///   歩き回り 逆回り チェックボックス が押された場合に呼ばれる関数
        /// </summary>
        /// <param name="sender">  </param>
        /// <param name="e">  </param>
        private void checkBoxHosoriReverse_Click(object sender, EventArgs e)
        {
            CheckBox aCheckBox = (CheckBox)sender;
            Image aImage_On  = Properties.Resources.HosoriReverse_On;
            Image aImage_Off = Properties.Resources.HosoriReverse_Off;
            // Only the View3D flag is set here; how the reversed direction is applied is up to
            // View3D.
            this.mView3D.HosoriReverseFlag = aCheckBox.Checked;
            this.SetCheckBoxImageAndRefreshView3D(aCheckBox, aImage_On, aImage_Off);
        }

        /// <summary>
        ///   歩き回り 中心向き チェックボックス が押された場合に呼ばれる関数
        /// </summary>
        /// <param name="sender">  </param>
        /// <param name="e">  </param>
        private void checkBoxHosoriFaceCenter_Click(object sender, EventArgs e)
        {
            CheckBox aCheckBox = (CheckBox)sender;
            Image aImage_On  = Properties.Resources.HosoriFaceCenter_On;
            Image aImage_Off = Properties.Resources.HosoriFaceCenter_Off;
            // Same toggle-and-refresh pattern, applied to HosoriFaceCenterFlag.
            this.mView3D.HosoriFaceCenterFlag = aCheckBox.Checked;
            this.SetCheckBoxImageAndRefreshView3D(aCheckBox, aImage_On, aImage_Off);
        }

        /// <summary>
        ///   スキャン位置表示 チェックボックス が押された場合に呼ばれる関数
        /// </summary>
        /// <param name="sender">  </param>
        /// <param name="e">  </param>
        private void checkBoxShowScanPos_Click(object sender, EventArgs e)
        {
            CheckBox aCheckBox = (CheckBox)sender;
            Image aImage_On  = Properties.Resources.ScanPos_On;
            Image aImage_Off = Properties.Resources.ScanPos_Off;
            // Same toggle-and-refresh pattern, applied to ShowScanPos.
            this.mView3D.ShowScanPos = aCheckBox.Checked;
            this.SetCheckBoxImageAndRefreshView3D(aCheckBox, aImage_On, aImage_Off);
        }

        /// <summary>
        ///   スキャン位置接続線表示 チェックボックス が押された場合に呼ばれる関数
        /// </summary>
        /// <param name="sender">  </param>
        /// <param name="e">  </param>
        private void checkBoxShowScanPosConnectLine_Click(object sender, EventArgs e)
        {
            CheckBox aCheckBox = (CheckBox)sender;
            Image aImage_On  = Properties.Resources.ScanPosConnectLine_On;
            Image aImage_Off = Properties.Resources.ScanPosConnectLine_Off;
            // ClickShowScanPosConnectLineCheckBox also reaches this handler after flipping Checked
            // in code.
            this.mView3D.ShowScanPosConnectLine = aCheckBox.Checked;
            this.SetCheckBoxImageAndRefreshView3D(aCheckBox, aImage_On, aImage_Off);
        }

        /// <summary>
        ///   クリップ切替 チェックボックス が押された場合に呼ばれる関数
        /// </summary>
        /// <param name="sender">  </param>
        /// <param name="e">  </param>
        private void checkBoxClipMode_Click(object sender, EventArgs e)
        {
            CheckBox aCheckBox = (CheckBox)sender;
            Image aImage_On  = Properties.Resources.ClipMode_On;
            Image aImage_Off = Properties.Resources.ClipMode_Off;

            // The mode is toggled from View3D's own flag, not from the check box, because the box
            // is reset to unchecked at the end of every click.
            this.mView3D.ClipModeFlag = this.mView3D.ClipModeFlag == false;

            string a_Text_On  = StringResources.GetString(18237);
            string a_Text_Off = StringResources.GetString(18218);

            // The label shows the new mode. For example, if ClipModeFlag was false it becomes
            // true, and the text switches to the "on" string.
            aCheckBox.Text = this.mView3D.ClipModeFlag ? a_Text_On : a_Text_Off;

            // Checked is set temporarily to the flag so the shared helper chooses the on or off
            // image to match the mode.
            aCheckBox.Checked = this.mView3D.ClipModeFlag;
            this.SetCheckBoxImageAndRefreshView3D(aCheckBox, aImage_On, aImage_Off);
            // Resetting Checked keeps the button from looking pressed. The image chosen just
            // before stays in place, so the picture alone shows the mode.
            aCheckBox.Checked = false;
        }

        /// <summary>
        ///   歩き回りプレイ/一時停止 ボタン が押された場合に呼ばれる関数
        /// </summary>
        /// <param name="sender">  </param>
        /// <param name="e">  </param>
        private void checkBoxWalkThroughPlayAndStop_Click(object sender, EventArgs e)
        {
            // The button-style CheckBox has already toggled itself; clearing it makes it act as a
            // plain push button.
            this.checkBoxWalkThroughPlayAndStop.Checked = false;
            // Keyboard focus moves back to the 3D view so its key handling keeps working after the
            // click.
            this.mView3D.Focus();

            // A KeyOpe other than None means an earlier request has not yet been consumed, so the
            // click is dropped rather than overwriting that request.
            if (this.mView3D.KeyOpe != View3D.eKeyOpe.None)
            {
                return;
            }

            // After a walk-through type change has been requested, any running walk-through is
            // stopped before a new start is issued.
            if (this.mView3D.ChangeWalkThroughType)
            {
                this.SleepUntilWalkThroughStop();
            }

            // Nothing is queued while View3D reports AllEnable false; the same flag also enables
            // or disables these buttons in SetEnabled_WalkThroughPlayAndStopButton.
            if (this.mView3D.AllEnable == false)
            {
                return;
            }

            // No walk-through is active. A paused one is resumed, otherwise a new one is started,
            // and in both cases the button switches to the pause image.
            if (this.mView3D.WalkThroughMode == View3D.eWalkThroughMode.None)
            {
                if (this.mView3D.IsWalkThroughPaused)
                {
                    this.mView3D.KeyOpe = View3D.eKeyOpe.WalkThroughPauseResume;
                }
                else
                {
                    this.mView3D.KeyOpe = View3D.eKeyOpe.WalkThroughStart;
                }
                this.SetPauseImage_WalkThroughPlayAndStopButton();
            }
            else if (this.mView3D.IsWalkThroughPlaying)
            {
                // The same WalkThroughPauseResume request is used to pause a playing walk-through;
                // the button goes back to the play image.
                this.mView3D.KeyOpe = View3D.eKeyOpe.WalkThroughPauseResume;
                this.SetPlayImage_WalkThroughPlayAndStopButton();
            }

            // Refresh repaints immediately, but only when View3D is not already running.
            if (this.mView3D.Running == false)
            {
                this.mView3D.Refresh();
            }
        }

        /// <summary>
        ///   歩き回り停止 ボタン が押された場合に呼ばれる関数
        /// </summary>
        /// <param name="sender">  </param>
        /// <param name="e">  </param>
        private void checkBoxWalkThroughStop_Click(object sender, EventArgs e)
        {
            // Like the play button, this button-style CheckBox is cleared so it never stays
            // pressed.
            this.checkBoxWalkThroughStop.Checked = false;
            this.mView3D.Focus();
            // The stop is queued unconditionally, replacing any pending KeyOpe, unlike the play
            // handler, which gives way to a pending request.
            this.mView3D.KeyOpe = View3D.eKeyOpe.WalkThroughStop;
            this.SetPlayImage_WalkThroughPlayAndStopButton();

            // Unlike the play handler, this only invalidates, so the repaint happens on the next
            // paint cycle.
            if (this.mView3D.Running == false)
            {
                this.mView3D.Invalidate();
            }
        }

        /// <summary>
        ///   地面に沿って歩き回る チェックボックス が押された場合に呼ばれる関数
        /// </summary>
        /// <param name="sender">  </param>
        /// <param name="e">  </param>
        private void checkBoxWalkThroughAlongGround_Click(object sender, EventArgs e)
        {
            CheckBox aCheckBox = (CheckBox)sender;
            Image aImage_On  = Properties.Resources.AlongGround_On;
            Image aImage_Off = Properties.Resources.AlongGround_Off;
            this.mView3D.WalkThroughAlongGroundFlag = aCheckBox.Checked;
            // Switching ground-following on or off also marks the current walk-through point's
            // height above ground for recalculation.
            this.mView3D.CalculateFlag_CurrentWalkThroughPointHeightFromGround = true;
            this.SetCheckBoxImageAndRefreshView3D(aCheckBox, aImage_On, aImage_Off);
        }

        /// <summary>
        ///   歩いて曲がる チェックボックス が押された場合に呼ばれる関数
        ///
        ///   歩き回り中、又は、一時停止中は、変更要求フラグを反転させる
        ///
        /// </summary>
        /// <param name="sender">  </param>
        /// <param name="e">  </param>
        private void checkBoxWalkAndTurnWalkThrough_Click(object sender, EventArgs e)
        {
            CheckBox aCheckBox = (CheckBox)sender;
            Image aImage_On  = Properties.Resources.WalkAndTurn_On;
            Image aImage_Off = Properties.Resources.WalkAndTurn_Off;

            // While a walk-through is playing or paused, the flag itself is left alone and only
            // the change-request flag is flipped. Two clicks in a row cancel each other's request.
            if (this.mView3D.IsWalkThroughPlaying || this.mView3D.IsWalkThroughPaused)
            {
                this.mView3D.ChangeWalkAndTurnWalkThroughFlag = this.mView3D.ChangeWalkAndTurnWalkThroughFlag == false;
            }
            else
            {
                // When no walk-through is active, the flag takes the check box state directly.
                this.mView3D.WalkAndTurnWalkThroughFlag = aCheckBox.Checked;
            }

            this.SetCheckBoxImageAndRefreshView3D(aCheckBox, aImage_On, aImage_Off);
        }

        /// <summary>
        ///   チェック状態 に応じた画像を チェックボックス にセットし、3次元空間表示を更新する関数
        /// </summary>
        /// <param name="checkBox">  </param>
        /// <param name="checkedImage">  </param>
        /// <param name="uncheckedImage">  </param>
        private void SetCheckBoxImageAndRefreshView3D(CheckBox checkBox, Image checkedImage, Image uncheckedImage)
        {
            bool a_Checked = checkBox.Checked;
            // The image is chosen from the box's current Checked value, so callers must set
            // Checked before calling.
            checkBox.Image = a_Checked ? checkedImage : uncheckedImage;

            // Focus returns to the 3D view after every toggle, as in the play and stop handlers.
            this.mView3D.Focus();

            // Every check box goes through this same rule: a repaint is requested only when View3D
            // is not already running.
            if (this.mView3D.Running == false)
            {
                this.mView3D.Invalidate();
            }
        }

        /// <summary>
        ///   地面に沿って歩き回る チェックボックス のチェック状態をセットする関数
        /// </summary>
        /// <param name="newChecked">  </param>
        private void SetWalkThroughAlongGroundCheckBox(bool newChecked)
        {
            // Used when restoring saved values, so restoring a flag goes through the same path as
            // a user click.
            this.SetCheckBoxCheckedAndInvokeClick(this.checkBoxWalkThroughAlongGround, new EventHandler(this.checkBoxWalkThroughAlongGround_Click), newChecked);
        }

        /// <summary>
        ///   歩いて曲がる チェックボックス のチェック状態をセットする関数
        /// </summary>
        /// <param name="newChecked">  </param>
        private void SetWalkAndTurnWalkThroughCheckBox(bool newChecked)
        {
            this.SetCheckBoxCheckedAndInvokeClick(this.checkBoxWalkAndTurnWalkThrough, new EventHandler(this.checkBoxWalkAndTurnWalkThrough_Click), newChecked);
        }

        /// <summary>
        ///   チェック状態 が変わる場合だけ、チェック状態をセットし、クリック時の処理を呼ぶ関数
        /// </summary>
        /// <param name="checkBox">  </param>
        /// <param name="clickHandler">  </param>
        /// <param name="newChecked">  </param>
        private void SetCheckBoxCheckedAndInvokeClick(CheckBox checkBox, EventHandler clickHandler, bool newChecked)
        {
            bool a_Checked = checkBox.Checked;
            // When the state already matches, nothing happens. This matters for the walk-and-turn
            // handler, which would otherwise flip its change-request flag even though nothing
            // changed.
            if (newChecked == a_Checked)
            {
                return;
            }
            checkBox.Checked = newChecked;
            // EventArgs is passed as null; the handlers reached this way do not read it.
            clickHandler(checkBox, null);
        }

        /// <summary>
        ///   歩き回り線表示、歩き回り円表示 チェックボックス の有効無効をセットする関数
        ///
        ///   無効にする場合は、チェックを外して表示をオフにする
        ///
        /// </summary>
        /// <param name="newEnabled">  </param>
        public void SetEnabled_ShowHosoriLineAndCircleCheckBox(bool newEnabled)
        {
            // Before disabling, each box that is still checked is unchecked and its handler is
            // run, so View3D's show flags are cleared and do not stay on behind disabled controls.
            if (newEnabled == false)
            {
                EventArgs a_EventArgs = EventArgs.Empty;

                if (this.checkBoxShowHosoriLine.Checked)
                {
                    this.checkBoxShowHosoriLine.Checked = false;
                    this.checkBoxShowHosoriLine_Click(this.checkBoxShowHosoriLine, a_EventArgs);
                }

                if (this.checkBoxShowHosoriCircle.Checked)
                {
                    this.checkBoxShowHosoriCircle.Checked = false;
                    this.checkBoxShowHosoriCircle_Click(this.checkBoxShowHosoriCircle, a_EventArgs);
                }
            }

            // Enabling only unlocks the boxes; it does not re-check them or restore earlier show
            // flags.
            this.checkBoxShowHosoriLine.Enabled = newEnabled;
            this.checkBoxShowHosoriCircle.Enabled = newEnabled;
        }

        /// <summary>
        ///   スキャン位置接続線表示 チェックボックス のチェック状態を反転させ、クリック時の処理を呼ぶ関数
        /// </summary>
        public void ClickShowScanPosConnectLineCheckBox()
        {
            EventArgs a_EventArgs = EventArgs.Empty;
            // Mirrors a user click from code: Checked is flipped first because the handler reads
            // the new state from the sender.
            this.checkBoxShowScanPosConnectLine.Checked = this.checkBoxShowScanPosConnectLine.Checked == false;
            this.checkBoxShowScanPosConnectLine_Click(this.checkBoxShowScanPosConnectLine, a_EventArgs);
        }

        /// <summary>
        ///   歩き回りプレイ/一時停止 ボタン と 停止 ボタン を 歩き回り開始タイプ ComboBox の上下に並べる関数
        /// </summary>
        private void LocatePlayAndStopButtons()
        {
            Point a_PlayButtonLocation = this.checkBoxWalkThroughPlayAndStop.Location;
            Point a_ComboBoxLocation   = this.comboBoxWalkThroughType.Location;

            int a_PlayButtonX = a_PlayButtonLocation.X;
            // The vertical centre line is derived from the ComboBox's top and height. The division
            // result is truncated to an int pixel row.
            int a_CenterY     = (int)(a_ComboBoxLocation.Y + this.comboBoxWalkThroughType.Height / ResourceArrays.GetSingle(6));
            int a_Margin      = 1;
            // The play button's bottom edge sits a_Margin pixels above the centre line. For
            // example, a centre of 50, a button height of 24 and a margin of 1 give a play Y of
            // 25.
            int a_PlayButtonY = a_CenterY - this.checkBoxWalkThroughPlayAndStop.Height - a_Margin;
            // The stop button's top edge sits a_Margin below the centre line; with the same
            // numbers, its Y is 51, leaving a 2-pixel gap between the buttons.
            int a_StopButtonY = a_CenterY + a_Margin;

            // Only Y is changed; both buttons keep the X positions set in the designer.
            this.checkBoxWalkThroughPlayAndStop.Location = new Point(a_PlayButtonX, a_PlayButtonY);

            Point a_StopButtonLocation = this.checkBoxWalkThroughStop.Location;
            int a_StopButtonX = a_StopButtonLocation.X;

            this.checkBoxWalkThroughStop.Location = new Point(a_StopButtonX, a_StopButtonY);
        }

        /// <summary>
        ///   歩き回りが止まるまで 停止 ボタン の処理を繰り返す関数
        /// </summary>
        public void SleepUntilWalkThroughStop()
        {
            // The stop request is issued at least once, then re-issued for as long as View3D
            // reports Running true. The method returns only once Running is false.
            do
            {
                // Each pass replaces the KeyOpe with WalkThroughStop and resets the play/stop
                // button to the play image.
                this.checkBoxWalkThroughStop_Click(this.checkBoxWalkThroughStop, null);
            }
            while (this.mView3D.Running);
        }

        /// <summary>
        ///   歩き回り中の場合、歩き回りを停止してから プレイ/一時停止 ボタン の処理を呼ぶ関数
        /// </summary>
        public void StopAndRestartWalkThrough()
        {
            // Restarting happens only while a walk-through is playing; a paused or idle
            // walk-through is left alone.
            bool a_WalkThroughPlayingFlag = this.mView3D.IsWalkThroughPlaying;

            if (a_WalkThroughPlayingFlag == false)
            {
                return;
            }

            // Waits until View3D stops running, so the following play click sees no active
            // walk-through mode and issues a fresh start.
            this.SleepUntilWalkThroughStop();

            // Goes through the full play handler, including its KeyOpe and AllEnable guards, so
            // the restart can be skipped if those conditions block it.
            this.checkBoxWalkThroughPlayAndStop_Click(this.checkBoxWalkThroughPlayAndStop, null);
        }

        /// <summary>
        ///   歩き回りプレイ/一時停止 ボタン と 停止 ボタン の有効無効をセットする関数
        /// </summary>
        public void SetEnabled_WalkThroughPlayAndStopButton()
        {
            bool allEnableFlag = this.mView3D.AllEnable;

            // Both buttons start disabled in the designer; they are enabled only when View3D's
            // AllEnable is true.
            this.checkBoxWalkThroughPlayAndStop.Enabled = allEnableFlag;

            this.checkBoxWalkThroughStop.Enabled = allEnableFlag;
        }

        /// <summary>
        /// 「歩き回りプレイ画像」 を プレイ/一時停止 ボタン にセットする関数
        /// </summary>
        public void SetPlayImage_WalkThroughPlayAndStopButton()
        {
            // The image and tooltip are always switched together, so the tooltip matches the
            // button's next action.
            this.checkBoxWalkThroughPlayAndStop.Image = Properties.Resources.WalkThrough_Play;

            string a_ToolTipText = "「歩き回りの表示を停止」チェックボックスをオンにする";

            this.toolTip.SetToolTip(this.checkBoxWalkThroughPlayAndStop, a_ToolTipText);
        }

        /// <summary>
        /// 「歩き回り一時停止画像」 を プレイ/一時停止 ボタン にセットする関数
        /// </summary>
        public void SetPauseImage_WalkThroughPlayAndStopButton()
        {
            // Counterpart of the play-image setter, used once a start or resume has been queued.
            this.checkBoxWalkThroughPlayAndStop.Image = Properties.Resources.WalkThrough_Pause;

            string a_ToolTipText = "「歩き回りの表示を停止」チェックボックスをオフにする";

            this.toolTip.SetToolTip(this.checkBoxWalkThroughPlayAndStop, a_ToolTipText);
        }

        /// <summary>
        ///   歩き回りの半径値TextBoxコントロール に値が入力された場合に呼ばれる関数
        /// </summary>
        /// <param name="sender">  </param>
        /// <param name="e">  </param>
        private void textBoxHosoriRadius_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // The FormFunction helper screens each typed character as input for an unsigned float.
            FormFunction.CheckText_ForUnsignedFloatTextBox(e);
        }

        /// <summary>
        ///   歩き回りの半径値TextBoxコントロール の値が確定した場合に呼ばれる関数
        /// </summary>
        /// <param name="sender">  </param>
        /// <param name="e">  </param>
        private void textBoxHosoriRadius_Leave(object sender, EventArgs e)
        {
            // Leaving the box commits the text the same way Enter does.
            this.UpdateTextBoxText4Listener_HosoriRadius();
        }

        /// <summary>
        ///   歩き回りの半径値TextBoxコントロール に値が入力された場合に呼ばれる関数  KeyPress は拾えないキーをここで処理する
        /// </summary>
        /// <param name="sender">  </param>
        /// <param name="e">  </param>
        private void textBoxHosoriRadius_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter does not reach KeyPress handling here, so it is caught in KeyDown to commit
            // the value.
            if (e.KeyCode == Keys.Enter)
            {
                this.UpdateTextBoxText4Listener_HosoriRadius();
            }
        }

        /// <summary>
        ///   PlusMinusButtons TextBox 歩き回りの半径値 の 初期化を行う関数
        /// </summary>
        private void InitializePlusMinusButtons_HosoriRadius()
        {
            // Builds plus/minus buttons bound to the radius text box. Each button press goes
            // through UpdateTextBoxText4Listener_HosoriRadius, so it gets the same clamping and
            // View3D update as typed input.
            TextBoxValuePlusMinusButtons.ConstructorArguments a_ConstructorArguments = new TextBoxValuePlusMinusButtons.ConstructorArguments();

            {
                a_ConstructorArguments.TextBox = this.textBoxHosoriRadius;
                // The small step uses the same table entry as the radius minimum in
                // UpdateTextBoxText4Listener_HosoriRadius.
                a_ConstructorArguments.DValue_Small = ResourceArrays.GetSingle(19);
                a_ConstructorArguments.DValue_Large = ResourceArrays.GetSingle(1);
                a_ConstructorArguments.UpdateTextBoxText = new TextBoxValuePlusMinusButtons.UpdateTextBoxTextDelegate(UpdateTextBoxText4Listener_HosoriRadius);
                a_ConstructorArguments.DefaultFocusControl  = this.mView3D;
                // The buttons' tab position comes right after the unit label, keeping tab order in
                // reading order.
                a_ConstructorArguments.PlusMinusButtonsTabIndex = this.labelHosoriRadiusUnit.TabIndex + 1;
                // The instance is not kept in a field; the buttons are sized to 20 by 18 as soon
                // as they are created.
                new TextBoxValuePlusMinusButtons(a_ConstructorArguments).ChangeButtonSize(20, 18);
            }
        }

        /// <summary>
        ///   歩き回りの半径値TextBoxコントロール の値を view3Dインスタンス に反映する関数
        /// </summary>
        private void UpdateTextBoxText4Listener_HosoriRadius()
        {
            // Shared commit path for typed text, Enter, Leave, the plus/minus buttons and
            // restoring saved values.
            string a_Text = this.textBoxHosoriRadius.Text;

            float a_CurrentValue = this.mView3D.WalkThroughRadius;
            float a_Min = ResourceArrays.GetSingle(19);
            float a_Max = ResourceArrays.GetSingle(20);
            // The text is turned into a float bounded by the two table values, with the current
            // View3D radius passed as well.
            float a_NewValue = FormFunction.TextToFloat_InRange(a_Text, a_CurrentValue, a_Min, a_Max);

            // The box is rewritten with the clamped value in a fixed format, so out-of-range input
            // visibly snaps to the value actually used.
            this.textBoxHosoriRadius.Text = a_NewValue.ToString(StringResources.GetString(20142));

            this.mView3D.WalkThroughRadius = a_NewValue;

            // A new radius changes the walk-through path, so the path is rebuilt before the
            // repaint.
            this.mView3D.RecalculateWalkThroughPath();

            if (this.mView3D.Running == false)
            {
                this.mView3D.Invalidate();
            }
        }

        /// <summary>
        ///   遠方クリップTextBoxコントロール に値が入力された場合に呼ばれる関数
        /// </summary>
        /// <param name="sender">  </param>
        /// <param name="e">  </param>
        private void textBoxFarClip_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            FormFunction.CheckText_ForUnsignedFloatTextBox(e);
        }

        /// <summary>
        ///   遠方クリップTextBoxコントロール の値が確定した場合に呼ばれる関数
        /// </summary>
        /// <param name="sender">  </param>
        /// <param name="e">  </param>
        private void textBoxFarClip_Leave(object sender, EventArgs e)
        {
            // Leaving the box commits the far-clip text through the shared update path.
            this.UpdateTextBoxText4Listener_FarClip();
        }

        /// <summary>
        ///   遠方クリップTextBoxコントロール に値が入力された場合に呼ばれる関数  KeyPress は拾えないキーをここで処理する
        /// </summary>
        /// <param name="sender">  </param>
        /// <param name="e">  </param>
        private void textBoxFarClip_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter commits the value here for the same reason as in the radius box.
                this.UpdateTextBoxText4Listener_FarClip();
            }
        }

        /// <summary>
        ///   PlusMinusButtons TextBox 遠方クリップ の 初期化を行う関数
        /// </summary>
        private void InitializePlusMinusButtons_FarClip()
        {
            // Same construction as for the radius, but with larger steps; button presses run
            // UpdateTextBoxText4Listener_FarClip.
            TextBoxValuePlusMinusButtons.ConstructorArguments a_ConstructorArguments = new TextBoxValuePlusMinusButtons.ConstructorArguments();

            {
                a_ConstructorArguments.TextBox = this.textBoxFarClip;
                a_ConstructorArguments.DValue_Small = ResourceArrays.GetSingle(1);
                a_ConstructorArguments.DValue_Large = ResourceArrays.GetSingle(9);
                a_ConstructorArguments.UpdateTextBoxText = new TextBoxValuePlusMinusButtons.UpdateTextBoxTextDelegate(UpdateTextBoxText4Listener_FarClip);
                a_ConstructorArguments.DefaultFocusControl  = this.mView3D;
                a_ConstructorArguments.PlusMinusButtonsTabIndex = this.labelFarClipUnit.TabIndex + 1;
                new TextBoxValuePlusMinusButtons(a_ConstructorArguments).ChangeButtonSize(20, 18);
            }
        }

        /// <summary>
        ///   遠方クリップTextBoxコントロール の値を view3Dインスタンス に反映する関数
        ///
        ///   遠方クリップ は 近接クリップ + 最小値 より小さくならないようにする
        ///
        /// </summary>
        private void UpdateTextBoxText4Listener_FarClip()
        {
            string a_Text = this.textBoxFarClip.Text;

            float a_CurrentValue = this.mView3D.FarClip;
            // The lower bound is View3D's FarClipMin, not a fixed table value.
            float a_Min = this.mView3D.FarClipMin;
            float a_Max = ResourceArrays.GetSingle(21);
            float a_NewValue = FormFunction.TextToFloat_InRange(a_Text, a_CurrentValue, a_Min, a_Max);

            // The near clip in use is looked up from the near-clip array; at index 0 a fixed table
            // value is used instead of the array entry.
            float a_NearClip = this.mView3D.NearClip[this.mView3D.NearClipIndex];
            if (this.mView3D.NearClipIndex == 0)
            {
                a_NearClip = ResourceArrays.GetSingle(0);
            }
            // The far clip must stay at least FarClipMin beyond the near clip. For example, with a
            // near clip of 10 and FarClipMin of 1, an entry of 5 becomes 11.
            if (a_NewValue < a_NearClip + a_Min)
            {
                a_NewValue = a_NearClip + a_Min;
            }

            // The text is rewritten after both adjustments, so it shows the value sent to View3D.
            this.textBoxFarClip.Text = a_NewValue.ToString(StringResources.GetString(20142));

            this.mView3D.FarClip = a_NewValue;

            if (this.mView3D.Running == false)
            {
                this.mView3D.Invalidate();
            }
        }

        /// <summary>
        ///   歩き回り開始タイプ が変更された場合に呼ばれる関数
        /// </summary>
        /// <param name="sender">  </param>
        /// <param name="e">  </param>
        private void comboBoxWalkThroughType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected position is cast straight to the enum, relying on the items being added
            // in enum order.
            View3D.eWalkThroughType eType = (View3D.eWalkThroughType)this.comboBoxWalkThroughType.SelectedIndex;
            // The equality check makes programmatic selections that match View3D's type do
            // nothing, which SetSideMenuParametersValueToControl depends on.
            if (eType == this.mView3D.WalkThroughType)
            {
                return;
            }
            this.mView3D.WalkThroughType = eType;

            // The change request is flipped rather than set, so the play handler sees it and stops
            // any running walk-through before a new start.
            this.mView3D.ChangeWalkThroughType = !this.mView3D.ChangeWalkThroughType;

            // A type change is written to the parameter file at once, with all six values read
            // from View3D.
            this.SaveSideMenuParametersToFile();

            // Takes effect immediately only if a walk-through is playing; otherwise the new type
            // is used at the next start.
            this.StopAndRestartWalkThrough();
        }

        /// <summary>
        ///   速度指数値TrackBarコントロール のマウスホイールが動かされた場合に呼ばれる関数
        /// </summary>
        /// <param name="sender">  </param>
        /// <param name="e">  </param>
        private void speedIndexTrackBar_MouseWheel(object sender, MouseEventArgs e)
        {
            // The wheel delta goes to the per-track-bar state created by
            // InitialSet_TrackBarWithTickLabel, which AdjustTrackBarValue reads in the
            // ValueChanged handler.
            FormFunction.TrackBarMouseWheelEvent(this.mSpeedIndexTrackBarMouseWheel, e.Delta);
        }

        /// <summary>
        ///   速度指数値TrackBarコントロール の値が変更された場合に呼ばれる関数
        /// </summary>
        /// <param name="sender">  </param>
        /// <param name="e">  </param>
        private void speedIndexTrackBar_ValueChanged(object sender, EventArgs e)
        {
            TrackBar aTrackBar = (TrackBar)sender;

            int a_NewValue = aTrackBar.Value;
            // View3D's speed is updated only at the end of this handler, so here it still holds
            // the value from before the change.
            int a_OldValue = this.mView3D.SpeedIndex;

            // a_NewValue is passed by reference and may be replaced, based on the old value and
            // the mouse-wheel state.
            FormFunction.AdjustTrackBarValue(aTrackBar, a_OldValue, a_NewValue, this.mSpeedIndexTrackBarMouseWheel, ref a_NewValue);

            // Setting Value raises ValueChanged again if it changes, which re-enters this handler
            // before View3D is updated.
            aTrackBar.Value = FormFunction.Normalize_TrackBarValueChangedAmount(a_OldValue, a_NewValue);

            // View3D always receives the value the track bar finally holds, not the raw input.
            this.mView3D.SpeedIndex = aTrackBar.Value;
        }

        /// <summary>
        ///   速度指数値TrackBarコントロール の 初期化を行う関数
        /// </summary>
        private void InitializeSpeedIndexTrackBar()
        {
            // Sets up the speed track bar over View3D's full speed range, with labels on a
            // separate panel and wheel input routed to speedIndexTrackBar_MouseWheel.
            FormFunction.TrackBarWithTickLabelInitialSetArgument a_TrackBarWithTickLabelInitialSetArgument = new FormFunction.TrackBarWithTickLabelInitialSetArgument();

            a_TrackBarWithTickLabelInitialSetArgument.TrackBar       = this.trackBarSpeedIndex;
            a_TrackBarWithTickLabelInitialSetArgument.MinValue = this.mView3D.SpeedIndexMin;
            a_TrackBarWithTickLabelInitialSetArgument.MaxValue = this.mView3D.SpeedIndexMax;

            // There are no label strings for speed; which ticks show a label is controlled only by
            // the flag array below.
            a_TrackBarWithTickLabelInitialSetArgument.TickLabelText = null;
            // There is one flag per value from SpeedIndexMin to SpeedIndexMax inclusive; for
            // example, a range of 0 to 16 gives 17 flags.
            a_TrackBarWithTickLabelInitialSetArgument.HideTickLabelFlag = new bool[this.mView3D.SpeedIndexMax - this.mView3D.SpeedIndexMin + 1];
            for (int i = 0; i < a_TrackBarWithTickLabelInitialSetArgument.HideTickLabelFlag.Length; i++)
            {
                // Only every eighth flag, counting from the first, is false; with 17 flags,
                // entries 0, 8 and 16 are false and all others are true.
                a_TrackBarWithTickLabelInitialSetArgument.HideTickLabelFlag[i] = i % 8 != 0;
            }

            a_TrackBarWithTickLabelInitialSetArgument.TrackBarPanel  = this.panelSpeedIndex;
            a_TrackBarWithTickLabelInitialSetArgument.TickLabelPanel = this.trackBarTickLabelPanel_SpeedIndex;

            a_TrackBarWithTickLabelInitialSetArgument.MouseWheelEvent = new MouseEventHandler(this.speedIndexTrackBar_MouseWheel);

            // The wheel-state object is produced here through the out parameter, so wheel and
            // ValueChanged events must not be handled before this runs.
            FormFunction.InitialSet_TrackBarWithTickLabel(a_TrackBarWithTickLabelInitialSetArgument, out this.mSpeedIndexTrackBarMouseWheel);
        }

        /// <summary>
        ///   近接クリップTrackBarコントロール のマウスホイールが動かされた場合に呼ばれる関数
        /// </summary>
        /// <param name="sender">  </param>
        /// <param name="e">  </param>
        private void nearClipTrackBar_MouseWheel(object sender, MouseEventArgs e)
        {
            // The wheel delta goes to the near-clip wheel state, which
            // nearClipTrackBar_ValueChanged reads through AdjustTrackBarValue.
            FormFunction.TrackBarMouseWheelEvent(this.mNearClipTrackBarMouseWheel, e.Delta);
        }

        /// <summary>
        ///   近接クリップTrackBarコントロール の値が変更された場合に呼ばれる関数
        /// </summary>
        /// <param name="sender">  </param>
        /// <param name="e">  </param>
        private void nearClipTrackBar_ValueChanged(object sender, EventArgs e)
        {
            TrackBar aTrackBar = (TrackBar)sender;

            int a_NewValue = aTrackBar.Value;
            // The track bar's value is an index into View3D's NearClip array; the index before
            // this change is the old value.
            int a_OldValue = this.mView3D.NearClipIndex;

            FormFunction.AdjustTrackBarValue(aTrackBar, a_OldValue, a_NewValue, this.mNearClipTrackBarMouseWheel, ref a_NewValue);

            aTrackBar.Value = FormFunction.Normalize_TrackBarValueChangedAmount(a_OldValue, a_NewValue);

            // The adjusted index goes through UpdateNearClip, which may also push the far clip
            // outward.
            this.UpdateNearClip(aTrackBar.Value);

            if (this.mView3D.Running == false)
            {
                // Unlike UpdateNearClip itself, this handler also requests the repaint when View3D
                // is not running.
                this.mView3D.Invalidate();
            }
        }

        /// <summary>
        ///   近接クリップTrackBarコントロール の 初期化を行う関数
        ///
        ///   近接クリップ値 を目盛りラベルとして表示する
        ///
        /// </summary>
        private void InitializeNearClipTrackBar()
        {
            // One track-bar position per entry in View3D's NearClip array.
            int a_NearClipCount = this.mView3D.NearClip.Length;

            string[] a_TickLabelText = new string[a_NearClipCount];
            for (int i = 0; i < a_NearClipCount; i++)
            {
                // The int cast truncates toward zero, so an entry of 0.5 gets the label "0" and
                // 2.75 gets "2".
                int a_NearClip = (int)this.mView3D.NearClip[i];
                a_TickLabelText[i] = a_NearClip.ToString();
            }

            FormFunction.TrackBarWithTickLabelInitialSetArgument a_TrackBarWithTickLabelInitialSetArgument = new FormFunction.TrackBarWithTickLabelInitialSetArgument();

            a_TrackBarWithTickLabelInitialSetArgument.TrackBar       = this.trackBarNearClip;
            // Positions run from 0 to count - 1, so the track-bar value can be used directly as a
            // NearClip index.
            a_TrackBarWithTickLabelInitialSetArgument.MinValue = 0;
            a_TrackBarWithTickLabelInitialSetArgument.MaxValue = a_NearClipCount - 1;

            a_TrackBarWithTickLabelInitialSetArgument.TickLabelText = a_TickLabelText;
            // No flag array is given; the per-position label strings above are passed instead.
            a_TrackBarWithTickLabelInitialSetArgument.HideTickLabelFlag = null;

            a_TrackBarWithTickLabelInitialSetArgument.TrackBarPanel  = this.panelNearClip;
            a_TrackBarWithTickLabelInitialSetArgument.TickLabelPanel = this.trackBarTickLabelPanel_NearClip;

            a_TrackBarWithTickLabelInitialSetArgument.MouseWheelEvent = new MouseEventHandler(this.nearClipTrackBar_MouseWheel);

            FormFunction.InitialSet_TrackBarWithTickLabel(a_TrackBarWithTickLabelInitialSetArgument, out this.mNearClipTrackBarMouseWheel);

            // Starts at index 0. If this changes the value, ValueChanged runs and index 0 is
            // applied to View3D through UpdateNearClip.
            this.trackBarNearClip.Value = a_TrackBarWithTickLabelInitialSetArgument.MinValue;
        }

        /// <summary>
        ///   近接クリップTrackBarコントロール に値をセットする関数
        /// </summary>
        /// <param name="newValue">  </param>
        public void SetNearClipTrackBarValue(int newValue)
        {
            // When the helper changes the value, ValueChanged runs, so View3D's near clip and
            // possibly its far clip are updated as well.
            FormFunction.CheckAndSetTrackBarValue(this.trackBarNearClip, newValue);
        }

        /// <summary>
        ///   近接クリップ を変更する関数
        ///
        ///   近接クリップ が 遠方クリップ 以上になる場合は、遠方クリップ を 近接クリップ + 最小値 にする
        ///
        /// </summary>
        /// <param name="newNearClipIndex">  </param>
        public void UpdateNearClip(int newNearClipIndex)
        {
            // newNearClipIndex must be a valid NearClip index; it is used here before any check.
            float a_NewNearClip = this.mView3D.NearClip[newNearClipIndex];
            float a_FarClip = this.mView3D.FarClip;

            // The far clip is pushed outward only when the new near clip would reach or pass it;
            // otherwise it is left alone.
            if (a_NewNearClip >= a_FarClip)
            {
                // Uses the same index-0 substitution as UpdateTextBoxText4Listener_FarClip, so
                // both paths compute the minimum gap from the same near value.
                float a_NearClip = newNearClipIndex != 0 ? this.mView3D.NearClip[newNearClipIndex] : ResourceArrays.GetSingle(0);

                // For example, a near clip of 20 with a far clip of 15 and FarClipMin of 1 sets
                // the far clip to 21.
                float a_NewFarClip = a_NearClip + this.mView3D.FarClipMin;

                this.textBoxFarClip.Text = a_NewFarClip.ToString();

                this.mView3D.FarClip = a_NewFarClip;
            }

            // The index is stored last, after any far-clip correction, so View3D is never left
            // with a near clip at or beyond its far clip.
            this.mView3D.NearClipIndex = newNearClipIndex;
        }

        /// <summary>
        ///   使用中のリソースをすべてクリーンアップする関数
        /// </summary>
        /// <param name="disposing">  </param>
        protected override void Dispose(bool disposing)
        {
            // The designer's component container, which owns the tooltip, is released only on
            // explicit disposal.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Holds components such as the tooltip, which are created with it and released through
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelSpeedIndex;
        private System.Windows.Forms.Label labelWalkThroughType;
        private System.Windows.Forms.ComboBox comboBoxWalkThroughType;
        private System.Windows.Forms.TrackBar trackBarSpeedIndex;
        private System.Windows.Forms.GroupBox groupBoxWalkThrough;
        private System.Windows.Forms.Label labelFarClip;
        private System.Windows.Forms.Label labelFarClipUnit;
        private System.Windows.Forms.TextBox textBoxFarClip;
        private System.Windows.Forms.GroupBox groupBoxClip;
        private System.Windows.Forms.CheckBox checkBoxHosoriReverse;
        private System.Windows.Forms.Label labelHosoriRadiusUnit;
        private System.Windows.Forms.CheckBox checkBoxHosoriFaceCenter;
        private System.Windows.Forms.Label labelHosoriRadius;
        private System.Windows.Forms.TextBox textBoxHosoriRadius;
        private System.Windows.Forms.GroupBox groupBoxHosori;
        private System.Windows.Forms.CheckBox checkBoxShowPointCloud;
        private System.Windows.Forms.CheckBox checkBoxShowGround;
        private System.Windows.Forms.CheckBox checkBoxShowHosoriLine;
        private System.Windows.Forms.CheckBox checkBoxShowHosoriCircle;
        private System.Windows.Forms.GroupBox groupBoxDisplay;
        private System.Windows.Forms.Panel trackBarTickLabelPanel_SpeedIndex;
        private System.Windows.Forms.Panel panelSpeedIndex;
        private System.Windows.Forms.CheckBox checkBoxClipMode;
        private System.Windows.Forms.CheckBox checkBoxWalkThroughAlongGround;
        private System.Windows.Forms.CheckBox checkBoxWalkAndTurnWalkThrough;
        private System.Windows.Forms.GroupBox groupBoxScanPos;
        private System.Windows.Forms.CheckBox checkBoxShowScanPosConnectLine;
        private System.Windows.Forms.CheckBox checkBoxShowScanPos;
        private System.Windows.Forms.Panel panelNearClip;
        private System.Windows.Forms.Panel trackBarTickLabelPanel_NearClip;
        private System.Windows.Forms.TrackBar trackBarNearClip;
        private System.Windows.Forms.Label labelNearClip;
        private System.Windows.Forms.CheckBox checkBoxWalkThroughStop;
        private System.Windows.Forms.CheckBox checkBoxWalkThroughPlayAndStop;
        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        ///   コントロールの初期化を行う関数
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelSpeedIndex = new System.Windows.Forms.Label();
            this.labelWalkThroughType = new System.Windows.Forms.Label();
            this.comboBoxWalkThroughType = new System.Windows.Forms.ComboBox();
            this.trackBarSpeedIndex = new System.Windows.Forms.TrackBar();
            this.groupBoxWalkThrough = new System.Windows.Forms.GroupBox();
            this.checkBoxWalkThroughStop = new System.Windows.Forms.CheckBox();
            this.checkBoxWalkAndTurnWalkThrough = new System.Windows.Forms.CheckBox();
            this.checkBoxWalkThroughAlongGround = new System.Windows.Forms.CheckBox();
            this.checkBoxWalkThroughPlayAndStop = new System.Windows.Forms.CheckBox();
            this.panelSpeedIndex = new System.Windows.Forms.Panel();
            this.trackBarTickLabelPanel_SpeedIndex = new System.Windows.Forms.Panel();
            this.labelFarClip = new System.Windows.Forms.Label();
            this.labelFarClipUnit = new System.Windows.Forms.Label();
            this.textBoxFarClip = new System.Windows.Forms.TextBox();
            this.groupBoxClip = new System.Windows.Forms.GroupBox();
            this.panelNearClip = new System.Windows.Forms.Panel();
            this.trackBarTickLabelPanel_NearClip = new System.Windows.Forms.Panel();
            this.trackBarNearClip = new System.Windows.Forms.TrackBar();
            this.checkBoxClipMode = new System.Windows.Forms.CheckBox();
            this.labelNearClip = new System.Windows.Forms.Label();
            this.checkBoxHosoriReverse = new System.Windows.Forms.CheckBox();
            this.labelHosoriRadiusUnit = new System.Windows.Forms.Label();
            this.checkBoxHosoriFaceCenter = new System.Windows.Forms.CheckBox();
            this.labelHosoriRadius = new System.Windows.Forms.Label();
            this.textBoxHosoriRadius = new System.Windows.Forms.TextBox();
            this.groupBoxHosori = new System.Windows.Forms.GroupBox();
            this.checkBoxShowPointCloud = new System.Windows.Forms.CheckBox();
            this.checkBoxShowGround = new System.Windows.Forms.CheckBox();
            this.checkBoxShowHosoriLine = new System.Windows.Forms.CheckBox();
            this.checkBoxShowHosoriCircle = new System.Windows.Forms.CheckBox();
            this.groupBoxDisplay = new System.Windows.Forms.GroupBox();
            this.groupBoxScanPos = new System.Windows.Forms.GroupBox();
            this.checkBoxShowScanPos = new System.Windows.Forms.CheckBox();
            this.checkBoxShowScanPosConnectLine = new System.Windows.Forms.CheckBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpeedIndex)).BeginInit();
            this.groupBoxWalkThrough.SuspendLayout();
            this.panelSpeedIndex.SuspendLayout();
            this.groupBoxClip.SuspendLayout();
            this.panelNearClip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarNearClip)).BeginInit();
            this.groupBoxHosori.SuspendLayout();
            this.groupBoxDisplay.SuspendLayout();
            this.groupBoxScanPos.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelSpeedIndex
            // 
            this.labelSpeedIndex.AutoSize = true;
            this.labelSpeedIndex.Location = new System.Drawing.Point(ResourceArrays.GetInt32(6), ResourceArrays.GetInt32(94));
            this.labelSpeedIndex.Name = "labelSpeedIndex";
            this.labelSpeedIndex.Size = new System.Drawing.Size(ResourceArrays.GetInt32(95), ResourceArrays.GetInt32(51));
            this.labelSpeedIndex.TabIndex = 0;
            this.labelSpeedIndex.Text = StringResources.GetString(22626);
            // 
            // labelWalkThroughType
            // 
            this.labelWalkThroughType.AutoSize = true;
            this.labelWalkThroughType.Location = new System.Drawing.Point(ResourceArrays.GetInt32(6), ResourceArrays.GetInt32(52));
            this.labelWalkThroughType.Name = "labelWalkThroughType";
            this.labelWalkThroughType.Size = new System.Drawing.Size(ResourceArrays.GetInt32(96), ResourceArrays.GetInt32(51));
            this.labelWalkThroughType.TabIndex = 6;
            this.labelWalkThroughType.Text = StringResources.GetString(22968);
            // 
            // comboBoxWalkThroughType
            // 
            this.comboBoxWalkThroughType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWalkThroughType.FormattingEnabled = true;
            this.comboBoxWalkThroughType.Location = new System.Drawing.Point(ResourceArrays.GetInt32(94), ResourceArrays.GetInt32(97));
            this.comboBoxWalkThroughType.Name = "comboBoxWalkThroughType";
            this.comboBoxWalkThroughType.Size = new System.Drawing.Size(ResourceArrays.GetInt32(98), ResourceArrays.GetInt32(49));
            this.comboBoxWalkThroughType.TabIndex = 1;
            this.comboBoxWalkThroughType.SelectedIndexChanged += new System.EventHandler(this.comboBoxWalkThroughType_SelectedIndexChanged);
            // 
            // trackBarSpeedIndex
            // 
            this.trackBarSpeedIndex.LargeChange = ResourceArrays.GetInt32(6);
            this.trackBarSpeedIndex.Location = new System.Drawing.Point(ResourceArrays.GetInt32(72), 4);
            this.trackBarSpeedIndex.Maximum = 2;
            this.trackBarSpeedIndex.Minimum = 1;
            this.trackBarSpeedIndex.Name = "trackBarSpeedIndex";
            this.trackBarSpeedIndex.Size = new System.Drawing.Size(ResourceArrays.GetInt32(65), ResourceArrays.GetInt32(57));
            this.trackBarSpeedIndex.TabIndex = 0;
            this.trackBarSpeedIndex.Value = 1;
            this.trackBarSpeedIndex.ValueChanged += new System.EventHandler(this.speedIndexTrackBar_ValueChanged);
            // 
            // groupBoxWalkThrough
            // 
            this.groupBoxWalkThrough.Controls.Add(this.checkBoxWalkThroughStop);
            this.groupBoxWalkThrough.Controls.Add(this.checkBoxWalkAndTurnWalkThrough);
            this.groupBoxWalkThrough.Controls.Add(this.checkBoxWalkThroughAlongGround);
            this.groupBoxWalkThrough.Controls.Add(this.checkBoxWalkThroughPlayAndStop);
            this.groupBoxWalkThrough.Controls.Add(this.comboBoxWalkThroughType);
            this.groupBoxWalkThrough.Controls.Add(this.panelSpeedIndex);
            this.groupBoxWalkThrough.Controls.Add(this.labelWalkThroughType);
            this.groupBoxWalkThrough.Controls.Add(this.labelSpeedIndex);
            this.groupBoxWalkThrough.Location = new System.Drawing.Point(ResourceArrays.GetInt32(6), ResourceArrays.GetInt32(99));
            this.groupBoxWalkThrough.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBoxWalkThrough.Name = "groupBoxWalkThrough";
            this.groupBoxWalkThrough.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBoxWalkThrough.Size = new System.Drawing.Size(ResourceArrays.GetInt32(100), ResourceArrays.GetInt32(101));
            this.groupBoxWalkThrough.TabIndex = 4;
            this.groupBoxWalkThrough.TabStop = false;
            this.groupBoxWalkThrough.Text = StringResources.GetString(22671);
            // 
            // checkBoxWalkThroughStop
            // 
            this.checkBoxWalkThroughStop.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxWalkThroughStop.AutoSize = true;
            this.checkBoxWalkThroughStop.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxWalkThroughStop.Enabled = false;
            this.checkBoxWalkThroughStop.Image = Properties.Resources.WalkThrough_Stop;
            this.checkBoxWalkThroughStop.Location = new System.Drawing.Point(ResourceArrays.GetInt32(102), ResourceArrays.GetInt32(84));
            this.checkBoxWalkThroughStop.Name = "checkBoxWalkThroughStop";
            this.checkBoxWalkThroughStop.Size = new System.Drawing.Size(ResourceArrays.GetInt32(103), ResourceArrays.GetInt32(103));
            this.checkBoxWalkThroughStop.TabIndex = 3;
            this.checkBoxWalkThroughStop.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip.SetToolTip(this.checkBoxWalkThroughStop, StringResources.GetString(22702));
            this.checkBoxWalkThroughStop.UseVisualStyleBackColor = false;
            this.checkBoxWalkThroughStop.Click += new System.EventHandler(this.checkBoxWalkThroughStop_Click);
            // 
            // checkBoxWalkAndTurnWalkThrough
            // 
            this.checkBoxWalkAndTurnWalkThrough.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxWalkAndTurnWalkThrough.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxWalkAndTurnWalkThrough.Image = Properties.Resources.WalkAndTurn_Off;
            this.checkBoxWalkAndTurnWalkThrough.Location = new System.Drawing.Point(ResourceArrays.GetInt32(64), ResourceArrays.GetInt32(69));
            this.checkBoxWalkAndTurnWalkThrough.Name = "checkBoxWalkAndTurnWalkThrough";
            this.checkBoxWalkAndTurnWalkThrough.Size = new System.Drawing.Size(ResourceArrays.GetInt32(28), ResourceArrays.GetInt32(86));
            this.checkBoxWalkAndTurnWalkThrough.TabIndex = 5;
            this.checkBoxWalkAndTurnWalkThrough.Text = StringResources.GetString(22854);
            this.checkBoxWalkAndTurnWalkThrough.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxWalkAndTurnWalkThrough.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.checkBoxWalkAndTurnWalkThrough.UseVisualStyleBackColor = false;
            this.checkBoxWalkAndTurnWalkThrough.Click += new System.EventHandler(this.checkBoxWalkAndTurnWalkThrough_Click);
            // 
            // checkBoxWalkThroughAlongGround
            // 
            this.checkBoxWalkThroughAlongGround.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxWalkThroughAlongGround.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxWalkThroughAlongGround.Image = Properties.Resources.AlongGround_Off;
            this.checkBoxWalkThroughAlongGround.Location = new System.Drawing.Point(ResourceArrays.GetInt32(6), ResourceArrays.GetInt32(69));
            this.checkBoxWalkThroughAlongGround.Name = "checkBoxWalkThroughAlongGround";
            this.checkBoxWalkThroughAlongGround.Size = new System.Drawing.Size(ResourceArrays.GetInt32(28), ResourceArrays.GetInt32(86));
            this.checkBoxWalkThroughAlongGround.TabIndex = 4;
            this.checkBoxWalkThroughAlongGround.Text = StringResources.GetString(23231);
            this.checkBoxWalkThroughAlongGround.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxWalkThroughAlongGround.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.checkBoxWalkThroughAlongGround.UseVisualStyleBackColor = false;
            this.checkBoxWalkThroughAlongGround.Click += new System.EventHandler(this.checkBoxWalkThroughAlongGround_Click);
            // 
            // checkBoxWalkThroughPlayAndStop
            // 
            this.checkBoxWalkThroughPlayAndStop.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxWalkThroughPlayAndStop.AutoSize = true;
            this.checkBoxWalkThroughPlayAndStop.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxWalkThroughPlayAndStop.Enabled = false;
            this.checkBoxWalkThroughPlayAndStop.Image = Properties.Resources.WalkThrough_Play;
            this.checkBoxWalkThroughPlayAndStop.Location = new System.Drawing.Point(ResourceArrays.GetInt32(102), ResourceArrays.GetInt32(94));
            this.checkBoxWalkThroughPlayAndStop.Name = "checkBoxWalkThroughPlayAndStop";
            this.checkBoxWalkThroughPlayAndStop.Size = new System.Drawing.Size(ResourceArrays.GetInt32(103), ResourceArrays.GetInt32(103));
            this.checkBoxWalkThroughPlayAndStop.TabIndex = 2;
            this.checkBoxWalkThroughPlayAndStop.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.checkBoxWalkThroughPlayAndStop.UseVisualStyleBackColor = false;
            this.checkBoxWalkThroughPlayAndStop.Click += new System.EventHandler(this.checkBoxWalkThroughPlayAndStop_Click);
            // 
            // panelSpeedIndex
            // 
            this.panelSpeedIndex.Controls.Add(this.trackBarTickLabelPanel_SpeedIndex);
            this.panelSpeedIndex.Controls.Add(this.trackBarSpeedIndex);
            this.panelSpeedIndex.Location = new System.Drawing.Point(ResourceArrays.GetInt32(6), ResourceArrays.GetInt32(105));
            this.panelSpeedIndex.Name = "panelSpeedIndex";
            this.panelSpeedIndex.Size = new System.Drawing.Size(ResourceArrays.GetInt32(106), ResourceArrays.GetInt32(84));
            this.panelSpeedIndex.TabIndex = ResourceArrays.GetInt32(72);
            // 
            // trackBarTickLabelPanel_SpeedIndex
            // 
            this.trackBarTickLabelPanel_SpeedIndex.Location = new System.Drawing.Point(ResourceArrays.GetInt32(94), ResourceArrays.GetInt32(4));
            this.trackBarTickLabelPanel_SpeedIndex.Name = "trackBarTickLabelPanel_SpeedIndex";
            this.trackBarTickLabelPanel_SpeedIndex.Size = new System.Drawing.Size(ResourceArrays.GetInt32(107), ResourceArrays.GetInt32(10));
            this.trackBarTickLabelPanel_SpeedIndex.TabIndex = 1;
            // 
            // labelFarClip
            // 
            this.labelFarClip.AutoSize = true;
            this.labelFarClip.Location = new System.Drawing.Point(ResourceArrays.GetInt32(47), ResourceArrays.GetInt32(75));
            this.labelFarClip.Name = "labelFarClip";
            this.labelFarClip.Size = new System.Drawing.Size(ResourceArrays.GetInt32(96), ResourceArrays.GetInt32(51));
            this.labelFarClip.TabIndex = 1;
            this.labelFarClip.Text = StringResources.GetString(18301);
            // 
            // labelFarClipUnit
            // 
            this.labelFarClipUnit.AutoSize = true;
            this.labelFarClipUnit.Location = new System.Drawing.Point(ResourceArrays.GetInt32(108), ResourceArrays.GetInt32(109));
            this.labelFarClipUnit.Name = "labelFarClipUnit";
            this.labelFarClipUnit.Size = new System.Drawing.Size(ResourceArrays.GetInt32(76), ResourceArrays.GetInt32(51));
            this.labelFarClipUnit.TabIndex = 3;
            this.labelFarClipUnit.Text = StringResources.GetString(18331);
            // 
            // textBoxFarClip
            // 
            this.textBoxFarClip.Location = new System.Drawing.Point(ResourceArrays.GetInt32(110), ResourceArrays.GetInt32(111));
            this.textBoxFarClip.MaxLength = 5;
            this.textBoxFarClip.Name = "textBoxFarClip";
            this.textBoxFarClip.Size = new System.Drawing.Size(ResourceArrays.GetInt32(84), ResourceArrays.GetInt32(49));
            this.textBoxFarClip.TabIndex = 2;
            this.textBoxFarClip.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxFarClip.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxFarClip_KeyDown);
            this.textBoxFarClip.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxFarClip_KeyPress);
            this.textBoxFarClip.Leave += new System.EventHandler(this.textBoxFarClip_Leave);
            // 
            // groupBoxClip
            // 
            this.groupBoxClip.Controls.Add(this.panelNearClip);
            this.groupBoxClip.Controls.Add(this.checkBoxClipMode);
            this.groupBoxClip.Controls.Add(this.labelNearClip);
            this.groupBoxClip.Controls.Add(this.textBoxFarClip);
            this.groupBoxClip.Controls.Add(this.labelFarClipUnit);
            this.groupBoxClip.Controls.Add(this.labelFarClip);
            this.groupBoxClip.Location = new System.Drawing.Point(ResourceArrays.GetInt32(6), ResourceArrays.GetInt32(112));
            this.groupBoxClip.Name = "groupBoxClip";
            this.groupBoxClip.Size = new System.Drawing.Size(ResourceArrays.GetInt32(100), ResourceArrays.GetInt32(113));
            this.groupBoxClip.TabIndex = 3;
            this.groupBoxClip.TabStop = false;
            this.groupBoxClip.Text = StringResources.GetString(23346);
            // 
            // panelNearClip
            // 
            this.panelNearClip.Controls.Add(this.trackBarTickLabelPanel_NearClip);
            this.panelNearClip.Controls.Add(this.trackBarNearClip);
            this.panelNearClip.Location = new System.Drawing.Point(ResourceArrays.GetInt32(6), ResourceArrays.GetInt32(38));
            this.panelNearClip.Name = "panelNearClip";
            this.panelNearClip.Size = new System.Drawing.Size(ResourceArrays.GetInt32(106), ResourceArrays.GetInt32(84));
            this.panelNearClip.TabIndex = 5;
            // 
            // trackBarTickLabelPanel_NearClip
            // 
            this.trackBarTickLabelPanel_NearClip.Location = new System.Drawing.Point(ResourceArrays.GetInt32(94), ResourceArrays.GetInt32(4));
            this.trackBarTickLabelPanel_NearClip.Name = "trackBarTickLabelPanel_NearClip";
            this.trackBarTickLabelPanel_NearClip.Size = new System.Drawing.Size(ResourceArrays.GetInt32(107), ResourceArrays.GetInt32(10));
            this.trackBarTickLabelPanel_NearClip.TabIndex = 1;
            // 
            // trackBarNearClip
            // 
            this.trackBarNearClip.LargeChange = ResourceArrays.GetInt32(6);
            this.trackBarNearClip.Location = new System.Drawing.Point(ResourceArrays.GetInt32(72), 4);
            this.trackBarNearClip.Maximum = 2;
            this.trackBarNearClip.Minimum = 1;
            this.trackBarNearClip.Name = "trackBarNearClip";
            this.trackBarNearClip.Size = new System.Drawing.Size(ResourceArrays.GetInt32(65), ResourceArrays.GetInt32(57));
            this.trackBarNearClip.TabIndex = 0;
            this.trackBarNearClip.Value = 1;
            this.trackBarNearClip.ValueChanged += new System.EventHandler(this.nearClipTrackBar_ValueChanged);
            // 
            // checkBoxClipMode
            // 
            this.checkBoxClipMode.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxClipMode.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxClipMode.Image = Properties.Resources.ClipMode_Off;
            this.checkBoxClipMode.Location = new System.Drawing.Point(ResourceArrays.GetInt32(6), ResourceArrays.GetInt32(94));
            this.checkBoxClipMode.Name = "checkBoxClipMode";
            this.checkBoxClipMode.Size = new System.Drawing.Size(ResourceArrays.GetInt32(28), ResourceArrays.GetInt32(86));
            this.checkBoxClipMode.TabIndex = 0;
            this.checkBoxClipMode.Text = StringResources.GetString(18218);
            this.checkBoxClipMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxClipMode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.checkBoxClipMode.UseVisualStyleBackColor = false;
            this.checkBoxClipMode.Click += new System.EventHandler(this.checkBoxClipMode_Click);
            // 
            // labelNearClip
            // 
            this.labelNearClip.AutoSize = true;
            this.labelNearClip.Location = new System.Drawing.Point(ResourceArrays.GetInt32(6), ResourceArrays.GetInt32(24));
            this.labelNearClip.Name = "labelNearClip";
            this.labelNearClip.Size = new System.Drawing.Size(ResourceArrays.GetInt32(87), ResourceArrays.GetInt32(51));
            this.labelNearClip.TabIndex = 4;
            this.labelNearClip.Text = StringResources.GetString(22544);
            // 
            // checkBoxHosoriReverse
            // 
            this.checkBoxHosoriReverse.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxHosoriReverse.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxHosoriReverse.Image = Properties.Resources.HosoriReverse_Off;
            this.checkBoxHosoriReverse.Location = new System.Drawing.Point(ResourceArrays.GetInt32(6), ResourceArrays.GetInt32(94));
            this.checkBoxHosoriReverse.Name = "checkBoxHosoriReverse";
            this.checkBoxHosoriReverse.Size = new System.Drawing.Size(ResourceArrays.GetInt32(28), ResourceArrays.GetInt32(86));
            this.checkBoxHosoriReverse.TabIndex = 0;
            this.checkBoxHosoriReverse.Text = StringResources.GetString(22762);
            this.checkBoxHosoriReverse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxHosoriReverse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.checkBoxHosoriReverse.UseVisualStyleBackColor = false;
            this.checkBoxHosoriReverse.Click += new System.EventHandler(this.checkBoxHosoriReverse_Click);
            // 
            // labelHosoriRadiusUnit
            // 
            this.labelHosoriRadiusUnit.AutoSize = true;
            this.labelHosoriRadiusUnit.Location = new System.Drawing.Point(ResourceArrays.GetInt32(108), ResourceArrays.GetInt32(114));
            this.labelHosoriRadiusUnit.Name = "labelHosoriRadiusUnit";
            this.labelHosoriRadiusUnit.Size = new System.Drawing.Size(ResourceArrays.GetInt32(76), ResourceArrays.GetInt32(51));
            this.labelHosoriRadiusUnit.TabIndex = 4;
            this.labelHosoriRadiusUnit.Text = StringResources.GetString(18331);
            // 
            // checkBoxHosoriFaceCenter
            // 
            this.checkBoxHosoriFaceCenter.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxHosoriFaceCenter.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxHosoriFaceCenter.Image = Properties.Resources.HosoriFaceCenter_Off;
            this.checkBoxHosoriFaceCenter.Location = new System.Drawing.Point(ResourceArrays.GetInt32(6), ResourceArrays.GetInt32(115));
            this.checkBoxHosoriFaceCenter.Name = "checkBoxHosoriFaceCenter";
            this.checkBoxHosoriFaceCenter.Size = new System.Drawing.Size(ResourceArrays.GetInt32(28), ResourceArrays.GetInt32(86));
            this.checkBoxHosoriFaceCenter.TabIndex = 1;
            this.checkBoxHosoriFaceCenter.Text = StringResources.GetString(23288);
            this.checkBoxHosoriFaceCenter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxHosoriFaceCenter.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.checkBoxHosoriFaceCenter.UseVisualStyleBackColor = false;
            this.checkBoxHosoriFaceCenter.Click += new System.EventHandler(this.checkBoxHosoriFaceCenter_Click);
            // 
            // labelHosoriRadius
            // 
            this.labelHosoriRadius.AutoSize = true;
            this.labelHosoriRadius.Location = new System.Drawing.Point(ResourceArrays.GetInt32(47), ResourceArrays.GetInt32(116));
            this.labelHosoriRadius.Name = "labelHosoriRadius";
            this.labelHosoriRadius.Size = new System.Drawing.Size(ResourceArrays.GetInt32(117), ResourceArrays.GetInt32(51));
            this.labelHosoriRadius.TabIndex = 2;
            this.labelHosoriRadius.Text = StringResources.GetString(23267);
            // 
            // textBoxHosoriRadius
            // 
            this.textBoxHosoriRadius.Location = new System.Drawing.Point(ResourceArrays.GetInt32(110), ResourceArrays.GetInt32(47));
            this.textBoxHosoriRadius.MaxLength = 4;
            this.textBoxHosoriRadius.Name = "textBoxHosoriRadius";
            this.textBoxHosoriRadius.Size = new System.Drawing.Size(ResourceArrays.GetInt32(84), ResourceArrays.GetInt32(49));
            this.textBoxHosoriRadius.TabIndex = 0;
            this.textBoxHosoriRadius.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxHosoriRadius.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxHosoriRadius_KeyDown);
            this.textBoxHosoriRadius.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxHosoriRadius_KeyPress);
            this.textBoxHosoriRadius.Leave += new System.EventHandler(this.textBoxHosoriRadius_Leave);
            // 
            // groupBoxHosori
            // 
            this.groupBoxHosori.Controls.Add(this.textBoxHosoriRadius);
            this.groupBoxHosori.Controls.Add(this.labelHosoriRadius);
            this.groupBoxHosori.Controls.Add(this.checkBoxHosoriFaceCenter);
            this.groupBoxHosori.Controls.Add(this.labelHosoriRadiusUnit);
            this.groupBoxHosori.Controls.Add(this.checkBoxHosoriReverse);
            this.groupBoxHosori.Location = new System.Drawing.Point(ResourceArrays.GetInt32(6), ResourceArrays.GetInt32(118));
            this.groupBoxHosori.Name = "groupBoxHosori";
            this.groupBoxHosori.Size = new System.Drawing.Size(ResourceArrays.GetInt32(100), ResourceArrays.GetInt32(102));
            this.groupBoxHosori.TabIndex = 1;
            this.groupBoxHosori.TabStop = false;
            this.groupBoxHosori.Text = StringResources.GetString(22762);
            // 
            // checkBoxShowPointCloud
            // 
            this.checkBoxShowPointCloud.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxShowPointCloud.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxShowPointCloud.Checked = true;
            this.checkBoxShowPointCloud.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowPointCloud.Image = Properties.Resources.PointCloud_On;
            this.checkBoxShowPointCloud.Location = new System.Drawing.Point(ResourceArrays.GetInt32(6), ResourceArrays.GetInt32(94));
            this.checkBoxShowPointCloud.Name = "checkBoxShowPointCloud";
            this.checkBoxShowPointCloud.Size = new System.Drawing.Size(ResourceArrays.GetInt32(28), ResourceArrays.GetInt32(86));
            this.checkBoxShowPointCloud.TabIndex = 0;
            this.checkBoxShowPointCloud.Text = StringResources.GetString(22792);
            this.checkBoxShowPointCloud.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxShowPointCloud.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.checkBoxShowPointCloud.UseVisualStyleBackColor = false;
            this.checkBoxShowPointCloud.Click += new System.EventHandler(this.checkBoxShowPointCloud_Click);
            // 
            // checkBoxShowGround
            // 
            this.checkBoxShowGround.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxShowGround.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxShowGround.Checked = true;
            this.checkBoxShowGround.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowGround.Image = Properties.Resources.Ground_On;
            this.checkBoxShowGround.Location = new System.Drawing.Point(ResourceArrays.GetInt32(64), ResourceArrays.GetInt32(94));
            this.checkBoxShowGround.Name = "checkBoxShowGround";
            this.checkBoxShowGround.Size = new System.Drawing.Size(ResourceArrays.GetInt32(28), ResourceArrays.GetInt32(86));
            this.checkBoxShowGround.TabIndex = 1;
            this.checkBoxShowGround.Text = StringResources.GetString(23030);
            this.checkBoxShowGround.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxShowGround.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.checkBoxShowGround.UseVisualStyleBackColor = false;
            this.checkBoxShowGround.Click += new System.EventHandler(this.checkBoxShowGround_Click);
            // 
            // checkBoxShowHosoriLine
            // 
            this.checkBoxShowHosoriLine.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxShowHosoriLine.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxShowHosoriLine.Image = Properties.Resources.HosoriLine_Off;
            this.checkBoxShowHosoriLine.Location = new System.Drawing.Point(ResourceArrays.GetInt32(6), ResourceArrays.GetInt32(115));
            this.checkBoxShowHosoriLine.Name = "checkBoxShowHosoriLine";
            this.checkBoxShowHosoriLine.Size = new System.Drawing.Size(ResourceArrays.GetInt32(28), ResourceArrays.GetInt32(86));
            this.checkBoxShowHosoriLine.TabIndex = 2;
            this.checkBoxShowHosoriLine.Text = StringResources.GetString(18355);
            this.checkBoxShowHosoriLine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxShowHosoriLine.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.checkBoxShowHosoriLine.UseVisualStyleBackColor = false;
            this.checkBoxShowHosoriLine.Click += new System.EventHandler(this.checkBoxShowHosoriLine_Click);
            // 
            // checkBoxShowHosoriCircle
            // 
            this.checkBoxShowHosoriCircle.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxShowHosoriCircle.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxShowHosoriCircle.Image = Properties.Resources.HosoriCircle_Off;
            this.checkBoxShowHosoriCircle.Location = new System.Drawing.Point(ResourceArrays.GetInt32(64), ResourceArrays.GetInt32(115));
            this.checkBoxShowHosoriCircle.Name = "checkBoxShowHosoriCircle";
            this.checkBoxShowHosoriCircle.Size = new System.Drawing.Size(ResourceArrays.GetInt32(28), ResourceArrays.GetInt32(86));
            this.checkBoxShowHosoriCircle.TabIndex = 3;
            this.checkBoxShowHosoriCircle.Text = StringResources.GetString(18380);
            this.checkBoxShowHosoriCircle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxShowHosoriCircle.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.checkBoxShowHosoriCircle.UseVisualStyleBackColor = false;
            this.checkBoxShowHosoriCircle.Click += new System.EventHandler(this.checkBoxShowHosoriCircle_Click);
            // 
            // groupBoxDisplay
            // 
            this.groupBoxDisplay.Controls.Add(this.checkBoxShowHosoriCircle);
            this.groupBoxDisplay.Controls.Add(this.checkBoxShowHosoriLine);
            this.groupBoxDisplay.Controls.Add(this.checkBoxShowGround);
            this.groupBoxDisplay.Controls.Add(this.checkBoxShowPointCloud);
            this.groupBoxDisplay.Font = new System.Drawing.Font(StringResources.GetString(19186), ResourceArrays.GetSingle(16), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(ResourceArrays.GetInt32(119))));
            this.groupBoxDisplay.Location = new System.Drawing.Point(ResourceArrays.GetInt32(6), ResourceArrays.GetInt32(6));
            this.groupBoxDisplay.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBoxDisplay.Name = "groupBoxDisplay";
            this.groupBoxDisplay.Size = new System.Drawing.Size(ResourceArrays.GetInt32(100), ResourceArrays.GetInt32(102));
            this.groupBoxDisplay.TabIndex = 1;
            this.groupBoxDisplay.TabStop = false;
            this.groupBoxDisplay.Text = StringResources.GetString(23005);
            // 
            // groupBoxScanPos
            // 
            this.groupBoxScanPos.Controls.Add(this.checkBoxShowScanPos);
            this.groupBoxScanPos.Controls.Add(this.checkBoxShowScanPosConnectLine);
            this.groupBoxScanPos.Location = new System.Drawing.Point(ResourceArrays.GetInt32(6), ResourceArrays.GetInt32(120));
            this.groupBoxScanPos.Name = "groupBoxScanPos";
            this.groupBoxScanPos.Size = new System.Drawing.Size(ResourceArrays.GetInt32(100), ResourceArrays.GetInt32(115));
            this.groupBoxScanPos.TabIndex = 2;
            this.groupBoxScanPos.TabStop = false;
            this.groupBoxScanPos.Text = StringResources.GetString(17130);
            // 
            // checkBoxShowScanPos
            // 
            this.checkBoxShowScanPos.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxShowScanPos.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxShowScanPos.Checked = true;
            this.checkBoxShowScanPos.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowScanPos.Image = Properties.Resources.ScanPos_On;
            this.checkBoxShowScanPos.Location = new System.Drawing.Point(ResourceArrays.GetInt32(6), ResourceArrays.GetInt32(94));
            this.checkBoxShowScanPos.Name = "checkBoxShowScanPos";
            this.checkBoxShowScanPos.Size = new System.Drawing.Size(ResourceArrays.GetInt32(28), ResourceArrays.GetInt32(86));
            this.checkBoxShowScanPos.TabIndex = 0;
            this.checkBoxShowScanPos.Text = StringResources.GetString(23170);
            this.checkBoxShowScanPos.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxShowScanPos.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.checkBoxShowScanPos.UseVisualStyleBackColor = false;
            this.checkBoxShowScanPos.Click += new System.EventHandler(this.checkBoxShowScanPos_Click);
            // 
            // checkBoxShowScanPosConnectLine
            // 
            this.checkBoxShowScanPosConnectLine.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxShowScanPosConnectLine.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxShowScanPosConnectLine.Image = Properties.Resources.ScanPosConnectLine_Off;
            this.checkBoxShowScanPosConnectLine.Location = new System.Drawing.Point(ResourceArrays.GetInt32(64), ResourceArrays.GetInt32(94));
            this.checkBoxShowScanPosConnectLine.Name = "checkBoxShowScanPosConnectLine";
            this.checkBoxShowScanPosConnectLine.Size = new System.Drawing.Size(ResourceArrays.GetInt32(28), ResourceArrays.GetInt32(86));
            this.checkBoxShowScanPosConnectLine.TabIndex = 1;
            this.checkBoxShowScanPosConnectLine.Text = StringResources.GetString(23125);
            this.checkBoxShowScanPosConnectLine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxShowScanPosConnectLine.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.checkBoxShowScanPosConnectLine.UseVisualStyleBackColor = false;
            this.checkBoxShowScanPosConnectLine.Click += new System.EventHandler(this.checkBoxShowScanPosConnectLine_Click);
            // 
            // FormSideMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(ResourceArrays.GetSingle(15), ResourceArrays.GetSingle(15));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(0, ResourceArrays.GetInt32(79));
            this.ClientSize = new System.Drawing.Size(ResourceArrays.GetInt32(121), ResourceArrays.GetInt32(122));
            this.Controls.Add(this.groupBoxScanPos);
            this.Controls.Add(this.groupBoxWalkThrough);
            this.Controls.Add(this.groupBoxClip);
            this.Controls.Add(this.groupBoxHosori);
            this.Controls.Add(this.groupBoxDisplay);
            this.Font = new System.Drawing.Font(StringResources.GetString(19186), ResourceArrays.GetSingle(16), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(ResourceArrays.GetInt32(119))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FormSideMenu";
            this.Text = StringResources.GetString(22674);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpeedIndex)).EndInit();
            this.groupBoxWalkThrough.ResumeLayout(false);
            this.groupBoxWalkThrough.PerformLayout();
            this.panelSpeedIndex.ResumeLayout(false);
            this.panelSpeedIndex.PerformLayout();
            this.groupBoxClip.ResumeLayout(false);
            this.groupBoxClip.PerformLayout();
            this.panelNearClip.ResumeLayout(false);
            this.panelNearClip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarNearClip)).EndInit();
            this.groupBoxHosori.ResumeLayout(false);
            this.groupBoxHosori.PerformLayout();
            this.groupBoxDisplay.ResumeLayout(false);
            this.groupBoxScanPos.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
