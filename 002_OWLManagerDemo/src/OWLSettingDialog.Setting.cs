using System;
using System.Drawing;
using System.Windows.Forms;

namespace OWLManager
{
    public partial class OWLSettingDialog
    {
        private TabPage tabPagePath;
        private TextBox textBoxViewerExePath;
        private TextBox textBoxWalkerExePath;

        /// <summary>パス設定のみ表示（初回起動時に点群ビューアとOWL Walkerのパスを設定する）</summary>
        public bool PathSettingOnly
        {
            set
            {
                if (value)
                {
                    tabControlOption.TabPages.Remove(tabPageAllKidouSettting);
                    tabControlOption.TabPages.Remove(tabPageDraw);
                }
            }
        }

        /// <summary>設定値を各コントロールに表示する</summary>
        private void InitializeSetting()
        {
            _OWLSetting = SettingHost.GetSetting() ?? OWLSetting.LoadSetting();
            InitializePathSetting();

            this.textBoxSaidaiCount.Text = _OWLSetting.SaidaiCount;
            this.textBoxRightCount.Text = _OWLSetting.RightCount;

            //setting
            this.checkBoxHinshuSet.Checked = _OWLSetting.FlagHinshuSet;
            this.comboBoxSetSuikyuHinshu.SelectedItem = _OWLSetting.HanteiHinshu;
            if (_OWLSetting.HanteiIndex < this.comboBoxHanteiIndex.Items.Count)
            {
                this.comboBoxHanteiIndex.SelectedIndex = _OWLSetting.HanteiIndex;
            }

            this.radioButtonLeft.Checked = _OWLSetting.ChosaDataView == OWLSetting.ChosaDataViewType.Left;
            this.radioButtonCenter.Checked = _OWLSetting.ChosaDataView == OWLSetting.ChosaDataViewType.Center;
            this.radioButtonRight.Checked = !this.radioButtonLeft.Checked && !this.radioButtonCenter.Checked;
            this.checkBoxIsJushinKitouStart.Checked = _OWLSetting.FlagJushinKitouStart;
            this.checkBoxIsSsimulation.Checked = _OWLSetting.FlagInitializeData;
            this.checkBoxAutoLogin.Checked = _OWLSetting.FlagLogin;
            this.textBoxKidouUser.Text = _OWLSetting.KidouUser.ToString();
            this.checkBoxBootOnStart.Checked = _OWLSetting.FlagKidoSetting;
            this.textBoxKidouPass.Text = _OWLSetting.KidouSaba.ToString();
            this.textBoxInitializeInputDate.Text = _OWLSetting.InitializeInputDate.ToString();
            this.textBoxInputKoujiControlDate.Text = _OWLSetting.InputKoujiControlDate.ToString();
            this.textBoxMaxKoujiCount.Text = _OWLSetting.MaxKoujiCount.ToString();

            //排他（工事調書管理は非表示のチェックボックスの状態に従う）
            this.groupBoxKoujiControl.Enabled = this.checkBoxUseKoujiControl.Checked;
            this.textBoxTihouSetSuikyu.Text = _OWLSetting.TihouSetSuikyu.ToString();
            this.checkBoxKoujiControlLock.Checked = _OWLSetting.FlagKoujiControlLock;
            this.checkBoxIsPlatformCompanyColor.Checked = _OWLSetting.FlagIsPlatformCompanyColor;
            this.checkBoxContinueKoujiControlInput.Checked = _OWLSetting.FlagContinueKoujiControlInput;
            this.checkBoxKoujiControl.Checked = _OWLSetting.FlagKoujiControl;

            //色（未設定の色はデザイナの既定色のまま）
            this.colorKitousaiShop.Initialize(_OWLSetting.BackColor1);
            this.colorKitouMoyori.Initialize(_OWLSetting.BackColor2);
            this.colorPSakiMiCharge.Initialize(_OWLSetting.RyubokuNormalColor);
            this.colorMukokuOver.Initialize(_OWLSetting.RyubokuKanbatuColor);
            this.colorMukokuIri.Initialize(_OWLSetting.RyubokuKanbatuMarkColor);
            this.colorMukoku.Initialize(_OWLSetting.RyubokuFumeiColor);
            this.colorJyushin.Initialize(_OWLSetting.RyubokuKosonColor);
            this.colorJyushinsumi.Initialize(_OWLSetting.RyubokuByochugaiColor);
            this.colorPSakiYobi.Initialize(_OWLSetting.RyubokuPendingColor);
            this.colorPSakiCharge.Initialize(_OWLSetting.KyokaiColor);
            this.colorTekkinShuhou.Initialize(_OWLSetting.RyubokuHiLightColor);
            this.colorDefTekkinKenpin.Initialize(_OWLSetting.ColorTekkinKenpin);
            this.colorSetSuikyu.Initialize(_OWLSetting.ColorSetSuikyu);
            this.textBoxColor17.Text = _OWLSetting.RyubokuFontSize.ToString();
            this.textBoxColor19.Text = _OWLSetting.RyubokuMarkerSize.ToString();
            this.checkBoxIsTekkinView.Checked = _OWLSetting.ShowRyubokuShadow;
            this.checkBoxIsTenpoCharge.Checked = _OWLSetting.IsShowMeasurePos;
            this.colorKitousaiColor.Initialize(_OWLSetting.MeasurePosColor);
            this.textBoxColor18.Text = _OWLSetting.MeasurePosFontSize.ToString();
            this.checkBoxIsPreVisible.Checked = _OWLSetting.IsShowMeasurePosArea;
            this.colorKitouzumi.Initialize(_OWLSetting.MeasurePosAreaColor);
            this.textBoxColor23.Text = _OWLSetting.MeasurePosMarkerSize.ToString();
            this.colorHattyu.Initialize(_OWLSetting.ChosaAreaRyubokuColor);
            this.colorJunbi.Initialize(_OWLSetting.ChosaAreaRyubokuKariColor);
            this.colorKyoka.Initialize(_OWLSetting.ChosaAreaLineColor);
            this.colorTyuji.Initialize(_OWLSetting.ChosaAreaLineKariColor);
            this.colorDefYakinDummy.Initialize(_OWLSetting.ChosaAreaLineOldColor);
            this.colorDefTekkinMiKenpin.Initialize(_OWLSetting.GridLargeLineColor);
            this.colorDefTekkinMigaku.Initialize(_OWLSetting.GridSmallLineColor);
            this.colorFumei.Initialize(_OWLSetting.GaugeTextColor);
            this.colorKitouHoshu.Initialize(_OWLSetting.KuiColor);
            this.colorKitouTyuji.Initialize(_OWLSetting.RyubokuListCursorColor);
            this.textBoxColor15.Text = _OWLSetting.GaugeFontSize.ToString();
            this.checkBoxIsKitouView.Checked = _OWLSetting.ShowOriginLine;
            this.colorKitouJunbi.Initialize(_OWLSetting.OriginLineColor);
            this.colorSetDefaultColor.Initialize(_OWLSetting.SettingColor1);

            //パス設定
            this.textBoxViewerExePath.Text = _OWLSetting.ViewerExePath;
            this.textBoxWalkerExePath.Text = _OWLSetting.WalkerExePath;
        }

        /// <summary>テキストボックスの値を数値に変換する（数値でない、または min～max の範囲外の場合は false）</summary>
        private bool ConvertToDecimal(TextBox textBox, float min, float max, ref float value)
        {
            return OWLControl.UTILModule.CheckLogicalFloat(textBox, min, max, ref value);
        }

        /// <summary>パス設定タブ（点群ビューアとOWL Walkerの実行ファイル）を作成する</summary>
        private void InitializePathSetting()
        {
            this.tabPagePath = new TabPage("パス設定");
            this.tabPagePath.UseVisualStyleBackColor = true;
            this.textBoxViewerExePath = AddPathRow("点群ビューア", 20);
            this.textBoxWalkerExePath = AddPathRow("OWL Walker", 56);
            this.tabControlOption.TabPages.Add(this.tabPagePath);
        }

        private TextBox AddPathRow(string title, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(12, y + 4);
            label.Text = title;
            TextBox textBox = new TextBox();
            textBox.Location = new Point(100, y);
            textBox.Size = new Size(380, 19);
            Button button = new Button();
            button.Location = new Point(490, y - 2);
            button.Size = new Size(75, 23);
            button.Text = "参照...";
            button.Tag = textBox;
            button.Click += new EventHandler(this.buttonBrowse_Click);
            this.tabPagePath.Controls.AddRange(new Control[] { label, textBox, button });
            return textBox;
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)((Button)sender).Tag;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "実行ファイル (*.exe)|*.exe|すべてのファイル (*.*)|*.*";
                dialog.FileName = textBox.Text;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    textBox.Text = dialog.FileName;
                }
            }
        }
    }
}
