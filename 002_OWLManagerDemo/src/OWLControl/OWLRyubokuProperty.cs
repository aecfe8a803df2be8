/*
 * A WinForms user control that shows one Ryuboku record's values in text boxes, check boxes and
 * combo boxes, and writes the user's edits back into that record. Initialize loads each value into
 * its control and only then subscribes that control's change handler, so loading never counts as
 * an edit, while any later change sets IsEdited. GetPostProcessedRyuboku returns the record
 * untouched when nothing was edited; otherwise GetValue range-checks the numeric fields through
 * UTILModule.CheckLogicalFloat, reports the first bad field with text from UTILULFunc, and the
 * valid values are copied onto the record. A verify button copies flags and status from the first
 * record in the ChosaData with the same number, and a second button opens HosoriDataDialog for
 * this record.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using OWLManager.UT;
using OWLManager.Acquisition;

namespace OWLManager.OWLControl
{
	/// <summary>
	/// 流木プロパティボックス
	/// </summary>
	public class OWLRyubokuProperty : UserControl
	{
		/// <summary>
		/// 調査データ
		/// </summary>
		private ChosaData chosaData;

		/// <summary>
		/// 入力編集済みか
		/// </summary>
		private bool isEdited;
		/// <summary>
		/// 入力編集済みか
		/// </summary>
		public bool IsEdited
		{
			get { return this.isEdited; }
			set { this.isEdited = value; }
		}

		/// <summary>
		/// 読み取り専用か
		/// </summary>
		private bool isReadOnly;
		/// <summary>
		/// 読み取り専用か（入力欄を編集できなくする）
		/// </summary>
		public bool IsReadOnly
		{
			get { return this.isReadOnly; }
			set
			{
				// Text boxes become read-only, while combo and check boxes have no ReadOnly and
				// are disabled instead; the number box gets both. textBoxId is left alone, so it
				// stays read-only as the designer sets it.
				this.isReadOnly = value;
				this.textBoxchokkawa.ReadOnly = value;
				this.textBoxHaba.ReadOnly = value;
				this.textBoxYadakaNe.ReadOnly = value;
				this.textBoxRemarks.ReadOnly = value;
				this.textBoxRyubokuno.ReadOnly = value;
				this.textBoxRyubokuno.Enabled = !value;
				this.comboBoxJyushu.Enabled = !value;
				this.comboBoxTatsugireMime.Enabled = !value;
				this.checkBoxConeOverlap.Enabled = !value;
				this.checkBoxSeOverlap.Enabled = !value;
				this.checkBoxKokei.Enabled = !value;
				this.checkBoxKuchu.Enabled = !value;
			}
		}

		/// <summary>
		/// 流木
		/// </summary>
		private Ryuboku ryuboku;
		/// <summary>
		/// 流木
		/// </summary>
		public Ryuboku Ryuboku
		{
			get { return this.ryuboku; }
			set { this.ryuboku = value; }
		}

		/// <summary>
		/// Only Dispose reads this container, and it disposes the container only when it is not
		/// null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelChokkawa;
		private System.Windows.Forms.Label labelChokkawaUnit;
		private System.Windows.Forms.Label labelCaption1;
		private System.Windows.Forms.Label labelHabaUnit;
		private System.Windows.Forms.Label labelCaption2;
		private System.Windows.Forms.Label labelCaption3;
		private System.Windows.Forms.Label labelCaption4;
		private System.Windows.Forms.CheckBox checkBoxSeOverlap;
		private System.Windows.Forms.CheckBox checkBoxConeOverlap;
		private System.Windows.Forms.TextBox textBoxchokkawa;
		private System.Windows.Forms.TextBox textBoxHaba;
		private System.Windows.Forms.TextBox textBoxYadakaNe;
		private System.Windows.Forms.Label labelYadakaUnit;
		private System.Windows.Forms.ComboBox comboBoxJyushu;
		private System.Windows.Forms.ComboBox comboBoxTatsugireMime;
		private System.Windows.Forms.TextBox textBoxId;
		private System.Windows.Forms.Label labelId;
		private System.Windows.Forms.CheckBox checkBoxKokei;
		private System.Windows.Forms.Label labelCaption5;
		private System.Windows.Forms.TextBox textBoxRemarks;
		private System.Windows.Forms.CheckBox checkBoxKuchu;
		private System.Windows.Forms.TextBox textBoxRyubokuno;
		private System.Windows.Forms.Label labelRyubokuno;
		private System.Windows.Forms.Button btnErrorCheck;
		private System.Windows.Forms.Label lblRohen;
		/// <summary>
		/// 細りボタン（この立木の細り調査データ HosoriDataDialog を開く: 調査データファイルのパスはそのためにある）
		/// </summary>
		private System.Windows.Forms.Button buttonHosori;

		/// <summary>
		/// 調査データファイルのパス
		/// </summary>
		private string chosaDataFilePath;
		/// <summary>
		/// 調査データファイルのパス
		/// </summary>
		public string ChosaDataFilePath
		{
			get { return this.chosaDataFilePath; }
			set { this.chosaDataFilePath = value; }
		}

        #region コンストラクタ

        /// <summary>
        /// The designer leaves every input read-only or disabled, so the control is display-only
        /// until IsReadOnly is set to false.
        /// </summary>
        public OWLRyubokuProperty()
        {
            this.InitializeComponent();
        }

        #endregion

        #region public メソッド

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="ryuboku">流木</param>
        /// <param name="jyushuArayList">樹種リスト</param>
        /// <param name="masterMeasureData">主測点調査データ</param>
        /// <param name="chosaDataFilePath">調査データファイルのパス</param>
        public void Initialize(Ryuboku ryuboku, ArrayList jyushuArayList, ChosaData masterMeasureData, string chosaDataFilePath)
        {
            int i;

            //流木を取得
            this.ryuboku = ryuboku;

            //権限チェック処理============
            RoleManager roleManager = RoleManager.GetInstance();
            // Without the verify role the control is narrowed by a width read from ResourceTables,
            // matching the verify button being hidden below.
            if (!roleManager.HasRole(RoleManager.ROLE_ENABLE_VERIFY))
            {
                this.Width = this.Width - ResourceTables.GetInt(51);
            }

            chosaData = masterMeasureData;

            // The verify button needs master data to search, so it is enabled only when
            // masterMeasureData is not null and shown only to users with the verify role.
            this.btnErrorCheck.Enabled = (this.chosaData != null);
            this.btnErrorCheck.Visible = roleManager.HasRole(RoleManager.ROLE_ENABLE_VERIFY);

            //番号========================
            this.textBoxId.Text = (this.ryuboku.ID).ToString();

            //軸方向（風）=======================
            //初期化
            this.textBoxchokkawa.Text              = this.ryuboku.GetFloorChokeiString();

            //直径を数値制限
            OwlUtility.SetNumericTextBox(
                this.textBoxchokkawa,
                5,
                false,
                true,
                false);

            //直径テキスト変更時のイベント
            this.textBoxchokkawa.TextChanged += new EventHandler(this.textBoxchokkawa_TextChanged);

            //上下流幅（左端）========================
            this.textBoxHaba.Text = this.ryuboku.GetFloorJyukoString();

            //幅を数値制限
            OwlUtility.SetNumericTextBox(
                this.textBoxHaba,
                4,
                false,
                true,
                false);

            //上下流幅テキスト変更時のイベント
            this.textBoxHaba.TextChanged += new EventHandler(this.textBoxHaba_TextChanged);

            //高さ（根元）========================
            this.textBoxYadakaNe.Text = this.ryuboku.GetFloorYadakaString();

            //高さを数値制限
            OwlUtility.SetNumericTextBox(
                this.textBoxYadakaNe,
                4,
                false,
                true,
                false);

            //高さテキスト変更時のイベント
            this.textBoxYadakaNe.TextChanged += new EventHandler(this.textBoxYadakaNe_TextChanged);

            //根元の重なりのチェックボックス========================
            this.checkBoxConeOverlap.Checked = this.ryuboku.IsKanbatu();
            //チェックボックス状態変更イベント
            this.checkBoxConeOverlap.CheckedChanged += new EventHandler(this.checkBoxConeOverlap_CheckedChanged);


            //先端の重なりのチェックボックス========================
            this.checkBoxSeOverlap.Checked = this.ryuboku.IsPending();
            //チェックボックス状態変更イベント
            this.checkBoxSeOverlap.CheckedChanged += new EventHandler(this.checkBoxSeOverlap_CheckedChanged);


            //枯損のチェックボックス========================
            this.checkBoxKokei.Checked = this.ryuboku.IsKyokai();
            //チェックボックス状態変更イベント
            this.checkBoxKokei.CheckedChanged += new EventHandler(this.checkBoxKokei_CheckedChanged);


            //空中のチェックボックス========================
            this.checkBoxKuchu.Checked = this.ryuboku.IsDeleted;
            //チェックボックス状態変更イベント
            this.checkBoxKuchu.CheckedChanged += new EventHandler(this.checkBoxKuchu_CheckedChanged);

            //立木or根返り========================
            this.comboBoxTatsugireMime.DataSource = Const.GetRyubokuStatusDataTable();
            // As with the text boxes above, DataSource and SelectedIndex are set before
            // SelectedIndexChanged is subscribed, so binding and preselecting do not mark the
            // control edited. StatusId is used directly as a row position in the status table.
            this.comboBoxTatsugireMime.DisplayMember = Const.COLUMN_TYPE_DISPLAY;
            this.comboBoxTatsugireMime.ValueMember = Const.COLUMN_TYPE_VALUE;

            //初期化
            this.comboBoxTatsugireMime.SelectedIndex = this.ryuboku.StatusId;

            //選択値変更イベント付加
            this.comboBoxTatsugireMime.SelectedIndexChanged += new EventHandler(this.comboBoxTatsugireMime_SelectedIndexChanged);

            //樹種========================
            //ドロップダウンリスト作成
            DataTable tblJyushu = new DataTable(Const.DATA_TABLE_JYUSHU_ID);
            // The species table has a blank row at position 0 with value 0, and list item i goes
            // to position i+1 with value i+1, so a row's position always equals its value. For
            // example, a two-item list gives rows ("",0), (item0,1), (item1,2), and a Jyushu of 2
            // selects item1.
            tblJyushu.Columns.Add(Const.COLUMN_TYPE_DISPLAY, typeof(System.String));
            tblJyushu.Columns.Add(Const.COLUMN_TYPE_VALUE,   typeof(System.Int32));
            tblJyushu.Rows.Add("", 0);
            for (i = 0; i < jyushuArayList.Count; i++)
            {
                tblJyushu.Rows.Add(jyushuArayList[i], i + 1);
            }

            // The selection is made by position from ryuboku.Jyushu, while GetPostProcessedRyuboku
            // writes SelectedIndex back into JyushuId.
            this.comboBoxJyushu.DataSource = tblJyushu;
            this.comboBoxJyushu.DisplayMember = Const.COLUMN_TYPE_DISPLAY;
            this.comboBoxJyushu.ValueMember = Const.COLUMN_TYPE_VALUE;

            //初期化
            this.comboBoxJyushu.SelectedIndex = this.ryuboku.Jyushu;

            //選択値変更イベント付加
            this.comboBoxJyushu.SelectedIndexChanged += new EventHandler(this.comboBoxJyushu_SelectedIndexChanged);

            //備考========================
            this.textBoxRemarks.Text = this.ryuboku.Remarks;

            //備考テキスト変更時のイベント
            this.textBoxRemarks.TextChanged += new EventHandler(this.textBoxRemarks_TextChanged);

            //流木番号========================
            //取得
            this.textBoxRyubokuno.Text = (this.ryuboku.Ryubokuno).ToString();

            //流木番号を数値制限
            OwlUtility.SetNumericTextBox(
                this.textBoxRyubokuno,
                5,
                true,
                false,
                false);

            //流木番号テキスト変更時のイベント
            this.textBoxRyubokuno.TextChanged += new EventHandler(this.textBoxRyubokuno_TextChanged);

            // The lblRohen label is shown only for records where IsReflector() is true.
            if (this.ryuboku.IsReflector())
            {
                this.lblRohen.Show();
            }
            else
            {
                this.lblRohen.Hide();
            }

            //調査データファイルのパスを取得
            this.ChosaDataFilePath = chosaDataFilePath;
        }

        /// <summary>
        /// 入力された値をコンテナに格納する
        /// </summary>
        /// <returns>異常時false</returns>
        /// <param name="container">流木プロパティボックスコンテナ</param>
        public bool GetValue(out RyubokuPropertyContainer container)
        {
            // One variable carries every parsed value. CheckLogicalFloat assigns it only on
            // success, so a field that fails keeps whatever the previous check left in it.
            float intWork;

            container = new RyubokuPropertyContainer();

            // The starting value comes from ResourceTables and is what Chokei receives when the
            // first check fails. Trace: the diameter box holds "12.5" and passes, so the value
            // becomes 12.5; the number box holds "abc" and fails, so YachoRYubokuNo becomes
            // (int)12.5 = 12.
            intWork = ResourceTables.GetFloat(3);

            //流木木口幅チェック
            bool checkChokkawa = UTILModule.CheckLogicalFloat(
                this.textBoxchokkawa,
                Const.INPUT_MIN_CHOKEI,
                Const.INPUT_MAX_CHOKEI,
                ref intWork);
            container.Chokei = intWork;

            //流木番号チェック
            bool checkRyubokuno = UTILModule.CheckLogicalFloat(
                this.textBoxRyubokuno,
                Const.INPUT_MIN_RYUBOKUNO,
                Const.INPUT_MAX_RYUBOKUNO,
                ref intWork);
            // The cast truncates toward zero, so an entry of 7.9 is stored as 7.
            container.YachoRYubokuNo = (int)intWork;

            //幅(左)チェック
            bool checkHaba = UTILModule.CheckLogicalFloat(
                this.textBoxHaba,
                Const.INPUT_MIN_JYUKO,
                Const.INPUT_MAX_JYUKO,
                ref intWork);
            container.Jyuko = intWork;

            //高さチェック
            bool checkYadaka = UTILModule.CheckLogicalFloat(
                this.textBoxYadakaNe,
                Const.INPUT_MIN_YADAKA,
                Const.INPUT_MAX_YADAKA,
                ref intWork);
            container.Yadaka = intWork;

            //入力された値をコンテナに格納
            container.IsKanbatu           = this.checkBoxConeOverlap.Checked;
            container.IsPending           = this.checkBoxSeOverlap.Checked;
            container.IsKyokai            = this.checkBoxKokei.Checked;
            container.IsDelete            = this.checkBoxKuchu.Checked;
            // Combo positions are stored rather than the bound values; for both tables the two
            // coincide.
            container.JyushuIndex         = this.comboBoxJyushu.SelectedIndex;
            container.StatusIndex         = this.comboBoxTatsugireMime.SelectedIndex;
            container.Comment             = this.textBoxRemarks.Text;

            //数値チェック
            if ((checkChokkawa && checkHaba && checkYadaka && checkRyubokuno) || container.IsEmpty)
            {
                return true;
            }

            // Each message is built as field label, minimum, "～", maximum, then this suffix, for
            // example "…欄には、0～100の範囲で入力してください。".
            string strCaption = UTILULFunc.GetMessageBoxText(Const.NUMBER_ERROR_CAPTION);
            string strText    = UTILULFunc.GetMessageBoxText(Const.VALUE_RANGE_ERROR);

            //数値制限
            if (!checkChokkawa)
            {
                // Only one field is reported, in the order diameter, width, height, number, and
                // focus moves to that box so the user can correct it.
                MessageBox.Show(
                    "流木プロパティーの軸方向（風）欄には、" + Const.INPUT_MIN_CHOKEI + "～" + Const.INPUT_MAX_CHOKEI +
                    strText, strCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                this.textBoxchokkawa.Focus();
            }
            else if (!checkHaba)
            {
                MessageBox.Show(
                    "流木プロパティーの上下流幅（左端）欄には、" + Const.INPUT_MIN_JYUKO + "～" + Const.INPUT_MAX_JYUKO +
                        strText, strCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                this.textBoxHaba.Focus();
            }
            else if (!checkYadaka)
            {
                MessageBox.Show(
                    "流木プロパティーの高さ（地面から）欄には、" + Const.INPUT_MIN_YADAKA + "～" + Const.INPUT_MAX_YADAKA +
                        strText, strCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                this.textBoxYadakaNe.Focus();
            }
            else if (!checkRyubokuno)
            {
                MessageBox.Show(
                    "流木プロパティーの流木番号欄には、" + Const.INPUT_MIN_RYUBOKUNO + "～" + Const.INPUT_MAX_RYUBOKUNO +
                        strText, strCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                this.textBoxRyubokuno.Focus();
            }

            //入力エラーならば処理中止
            return false;
        }

        /// <summary>
        /// 入力された値を流木に反映して返す（編集されていなければそのまま返す）
        /// </summary>
        /// <returns>流木（入力エラーのときは null）</returns>
        public Ryuboku GetPostProcessedRyuboku()
        {
            RyubokuPropertyContainer container;
            // With no recorded edit, the stored reference is returned without reading or
            // validating any control.
            if (!this.isEdited)
            {
                return this.ryuboku;
            }
            // On invalid input GetValue has already shown the message, and the record is left
            // unchanged.
            if (!this.GetValue(out container))
            {
                return null;
            }
            //数値は表示した値から変更された欄だけ反映する（丸めた表示値で元の値を変えない）
            if (this.textBoxchokkawa.Text != this.ryuboku.GetFloorChokeiString()) this.ryuboku.Chokei = container.Chokei;
            if (this.textBoxHaba.Text != this.ryuboku.GetFloorJyukoString()) this.ryuboku.Jyuko = container.Jyuko;
            if (this.textBoxYadakaNe.Text != this.ryuboku.GetFloorYadakaString()) this.ryuboku.Yadaka = container.Yadaka;
            if (this.textBoxRyubokuno.Text != this.ryuboku.Ryubokuno.ToString()) this.ryuboku.Ryubokuno = container.YachoRYubokuNo;
            // Flags, the species and status positions and the comment are written unconditionally,
            // whether or not the user touched them.
            this.ryuboku.SetStatusFlag(Ryuboku.Flag.KANBATU, container.IsKanbatu);
            this.ryuboku.SetStatusFlag(Ryuboku.Flag.PENDING, container.IsPending);
            this.ryuboku.SetStatusFlag(Ryuboku.Flag.KYOKAI, container.IsKyokai);
            this.ryuboku.SetStatusFlag(Ryuboku.Flag.DELETE, container.IsDelete);
            this.ryuboku.JyushuId = container.JyushuIndex;
            this.ryuboku.StatusId = container.StatusIndex;
            this.ryuboku.Comment = container.Comment;
            return this.ryuboku;
        }
        #endregion

        #region private メソッド

        #region 編集対応メソッド

        /// <summary>
        /// 同じ流木番号の流木の値を反映する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnErrorCheck_Click(object sender, EventArgs e)
        {
            float ryubokunoValue;
            int ryubokuno;
            int i;

            // Without master data there are no records to copy from.
            if (this.chosaData == null)
            {
                return;
            }

            // This default is replaced whenever the check below passes. The check uses
            // ResourceTables bounds rather than the Const limits that GetValue applies.
            ryubokunoValue = ResourceTables.GetFloat(2);

            //流木番号チェック
            if (!UTILModule.CheckLogicalFloat(
                this.textBoxRyubokuno,
                ResourceTables.GetFloat(3),
                ResourceTables.GetFloat(25),
                ref ryubokunoValue))
            {
                return;
            }

            // Truncated like in GetValue, and negative numbers end the copy without any search.
            ryubokuno = (int)ryubokunoValue;
            if (ryubokuno < 0)
            {
                return;
            }

            // The list is searched in order and the first record with a matching number wins. Only
            // the four flags and the status are copied; numeric boxes, species and remarks stay as
            // they are.
            List<Ryuboku> ryubokuList = this.chosaData.GetRyubokuList();

            for (i = 0; i < ryubokuList.Count; i++)
            {
                if (ryubokuList[i].Ryubokuno != ryubokuno)
                {
                    continue;
                }

                // These assignments raise the CheckedChanged and SelectedIndexChanged handlers
                // whenever a value actually changes, so the copy marks the control edited.
                this.checkBoxConeOverlap.Checked = ryubokuList[i].IsKanbatu();
                this.checkBoxKokei.Checked = ryubokuList[i].IsKyokai();
                this.checkBoxKuchu.Checked = ryubokuList[i].IsDeleted;
                this.checkBoxSeOverlap.Checked = ryubokuList[i].IsPending();
                this.comboBoxTatsugireMime.SelectedIndex = ryubokuList[i].StatusId;
                return;
            }
        }

        #endregion

        #region　イベント定義

        /// <summary>
        /// テキストボックス直径の変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxchokkawa_TextChanged(object sender, EventArgs e)
        {
            // Every change handler in this control only sets the flag. Nothing here clears it;
            // only the IsEdited setter can set it back to false.
            this.IsEdited = true;
        }

        /// <summary>
        /// テキストボックス上下流幅（左端）変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxHaba_TextChanged(object sender, EventArgs e)
        {
            this.IsEdited = true;
        }

        /// <summary>
        /// テキストボックス高さ（根元）変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxYadakaNe_TextChanged(object sender, EventArgs e)
        {
            this.IsEdited = true;
        }

        /// <summary>
        /// 備考テキストの変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxRemarks_TextChanged(object sender, EventArgs e)
        {
            this.IsEdited = true;
        }

        /// <summary>
        /// テキストボックス流木番号の変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxRyubokuno_TextChanged(object sender, EventArgs e)
        {
            this.IsEdited = true;
        }

        /// <summary>
        /// 細りボタン: この立木の高さ・直径（調査フォルダの細り調査データ）を表示し、実測直径を編集する
        /// </summary>
        private void buttonHosori_Click(object sender, EventArgs e)
        {
            // The dialog is modal with this control as its owner and receives the record id and
            // the file path kept by Initialize. Its result is ignored, and whatever it changes is
            // not reflected in this control's fields or IsEdited flag.
            HosoriDataDialog dialog = new HosoriDataDialog();
            dialog.RyubokuId = this.ryuboku.RyubokuId;
            dialog.ChosaDataFilePath = this.ChosaDataFilePath;
            dialog.ShowDialog(this);
        }

        #endregion

        #region　コンボボックス値変更

        /// <summary>
        /// 樹種の値変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxJyushu_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.IsEdited = true;
        }

        /// <summary>
        /// 立木or根返りの値変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxTatsugireMime_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.IsEdited = true;
        }

        #endregion

        #region　チェックボックス状態変更

        /// <summary>
        /// 根元の重なりの状態変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxConeOverlap_CheckedChanged(object sender, EventArgs e)
        {
            this.IsEdited = true;
        }

        /// <summary>
        /// 先端の重なりの状態変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxSeOverlap_CheckedChanged(object sender, EventArgs e)
        {
            this.IsEdited = true;
        }

        /// <summary>
        /// 枯損の状態変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxKokei_CheckedChanged(object sender, EventArgs e)
        {
            this.IsEdited = true;
        }


        /// <summary>
        /// 空中の状態変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxKuchu_CheckedChanged(object sender, EventArgs e)
        {
            this.IsEdited = true;
        }

        #endregion

        #endregion

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Child controls are released by base.Dispose; the components container is disposed
            // only if it exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every child control between SuspendLayout and ResumeLayout so layout runs once.
        /// Most positions, sizes and tab indexes come from ResourceTables, while buttonHosori uses
        /// fixed pixel values and is added to Controls first, which puts it at the front of the
        /// z-order.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelChokkawa = new System.Windows.Forms.Label();
            this.labelChokkawaUnit = new System.Windows.Forms.Label();
            this.labelCaption1 = new System.Windows.Forms.Label();
            this.labelHabaUnit = new System.Windows.Forms.Label();
            this.labelCaption2 = new System.Windows.Forms.Label();
            this.labelCaption3 = new System.Windows.Forms.Label();
            this.labelCaption4 = new System.Windows.Forms.Label();
            this.checkBoxSeOverlap = new System.Windows.Forms.CheckBox();
            this.checkBoxConeOverlap = new System.Windows.Forms.CheckBox();
            this.textBoxchokkawa = new System.Windows.Forms.TextBox();
            this.textBoxHaba = new System.Windows.Forms.TextBox();
            this.textBoxYadakaNe = new System.Windows.Forms.TextBox();
            this.labelYadakaUnit = new System.Windows.Forms.Label();
            this.comboBoxJyushu = new System.Windows.Forms.ComboBox();
            this.comboBoxTatsugireMime = new System.Windows.Forms.ComboBox();
            this.textBoxId = new System.Windows.Forms.TextBox();
            this.labelId = new System.Windows.Forms.Label();
            this.checkBoxKokei = new System.Windows.Forms.CheckBox();
            this.labelCaption5 = new System.Windows.Forms.Label();
            this.textBoxRemarks = new System.Windows.Forms.TextBox();
            this.checkBoxKuchu = new System.Windows.Forms.CheckBox();
            this.textBoxRyubokuno = new System.Windows.Forms.TextBox();
            this.labelRyubokuno = new System.Windows.Forms.Label();
            this.btnErrorCheck = new System.Windows.Forms.Button();
            this.lblRohen = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelChokkawa
            // 
            this.labelChokkawa.AutoSize = true;
            this.labelChokkawa.Location = new System.Drawing.Point(5, ResourceTables.GetInt(67));
            this.labelChokkawa.Name = "labelChokkawa";
            this.labelChokkawa.Size = new System.Drawing.Size(ResourceTables.GetInt(76), ResourceTables.GetInt(13));
            this.labelChokkawa.TabIndex = 5;
            this.labelChokkawa.Text = "";
            // 
            // labelChokkawaUnit
            // 
            this.labelChokkawaUnit.AutoSize = true;
            this.labelChokkawaUnit.Location = new System.Drawing.Point(ResourceTables.GetInt(321), ResourceTables.GetInt(63));
            this.labelChokkawaUnit.Name = "labelChokkawaUnit";
            this.labelChokkawaUnit.Size = new System.Drawing.Size(ResourceTables.GetInt(190), ResourceTables.GetInt(13));
            this.labelChokkawaUnit.TabIndex = 7;
            this.labelChokkawaUnit.Text = "";
            // 
            // labelCaption1
            // 
            this.labelCaption1.AutoSize = true;
            this.labelCaption1.Location = new System.Drawing.Point(ResourceTables.GetInt(259), ResourceTables.GetInt(136));
            this.labelCaption1.Name = "labelCaption1";
            this.labelCaption1.Size = new System.Drawing.Size(ResourceTables.GetInt(75), ResourceTables.GetInt(13));
            this.labelCaption1.TabIndex = ResourceTables.GetInt(28);
            this.labelCaption1.Text = "";
            // 
            // labelHabaUnit
            // 
            this.labelHabaUnit.AutoSize = true;
            this.labelHabaUnit.Location = new System.Drawing.Point(ResourceTables.GetInt(321), ResourceTables.GetInt(322));
            this.labelHabaUnit.Name = "labelHabaUnit";
            this.labelHabaUnit.Size = new System.Drawing.Size(ResourceTables.GetInt(71), ResourceTables.GetInt(13));
            this.labelHabaUnit.TabIndex = ResourceTables.GetInt(13);
            this.labelHabaUnit.Text = "";
            // 
            // labelCaption2
            // 
            this.labelCaption2.AutoSize = true;
            this.labelCaption2.Location = new System.Drawing.Point(ResourceTables.GetInt(259), ResourceTables.GetInt(60));
            this.labelCaption2.Name = "labelCaption2";
            this.labelCaption2.Size = new System.Drawing.Size(ResourceTables.GetInt(75), ResourceTables.GetInt(13));
            this.labelCaption2.TabIndex = ResourceTables.GetInt(77);
            this.labelCaption2.Text = "";
            // 
            // labelCaption3
            // 
            this.labelCaption3.AutoSize = true;
            this.labelCaption3.Location = new System.Drawing.Point(ResourceTables.GetInt(313), ResourceTables.GetInt(63));
            this.labelCaption3.Name = "labelCaption3";
            this.labelCaption3.Size = new System.Drawing.Size(ResourceTables.GetInt(75), ResourceTables.GetInt(13));
            this.labelCaption3.TabIndex = ResourceTables.GetInt(10);
            this.labelCaption3.Text = "";
            // 
            // labelCaption4
            // 
            this.labelCaption4.AutoSize = true;
            this.labelCaption4.Location = new System.Drawing.Point(ResourceTables.GetInt(225), ResourceTables.GetInt(223));
            this.labelCaption4.Name = "labelCaption4";
            this.labelCaption4.Size = new System.Drawing.Size(ResourceTables.GetInt(158), ResourceTables.GetInt(13));
            this.labelCaption4.TabIndex = ResourceTables.GetInt(56);
            this.labelCaption4.Text = "";
            // 
            // checkBoxSeOverlap
            // 
            this.checkBoxSeOverlap.AutoSize = true;
            this.checkBoxSeOverlap.Enabled = false;
            this.checkBoxSeOverlap.Font = new System.Drawing.Font("", ResourceTables.GetFloat(5), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(ResourceTables.GetInt(43))));
            this.checkBoxSeOverlap.Location = new System.Drawing.Point(ResourceTables.GetInt(323), ResourceTables.GetInt(236));
            this.checkBoxSeOverlap.Name = "checkBoxSeOverlap";
            this.checkBoxSeOverlap.Size = new System.Drawing.Size(ResourceTables.GetInt(324), ResourceTables.GetInt(64));
            this.checkBoxSeOverlap.TabIndex = ResourceTables.GetInt(139);
            this.checkBoxSeOverlap.Text = "";
            this.checkBoxSeOverlap.UseVisualStyleBackColor = true;
            // 
            // checkBoxConeOverlap
            // 
            this.checkBoxConeOverlap.AutoSize = true;
            this.checkBoxConeOverlap.Enabled = false;
            this.checkBoxConeOverlap.Font = new System.Drawing.Font("", ResourceTables.GetFloat(5), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(ResourceTables.GetInt(43))));
            this.checkBoxConeOverlap.Location = new System.Drawing.Point(ResourceTables.GetInt(225), ResourceTables.GetInt(236));
            this.checkBoxConeOverlap.Name = "checkBoxConeOverlap";
            this.checkBoxConeOverlap.Size = new System.Drawing.Size(ResourceTables.GetInt(324), ResourceTables.GetInt(64));
            this.checkBoxConeOverlap.TabIndex = ResourceTables.GetInt(59);
            this.checkBoxConeOverlap.Text = "";
            this.checkBoxConeOverlap.UseVisualStyleBackColor = true;
            // 
            // textBoxchokkawa
            // 
            this.textBoxchokkawa.Font = new System.Drawing.Font("", ResourceTables.GetFloat(8), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(ResourceTables.GetInt(43))));
            this.textBoxchokkawa.Location = new System.Drawing.Point(ResourceTables.GetInt(227), ResourceTables.GetInt(170));
            this.textBoxchokkawa.MaxLength = 5;
            this.textBoxchokkawa.Name = "textBoxchokkawa";
            this.textBoxchokkawa.ReadOnly = true;
            this.textBoxchokkawa.Size = new System.Drawing.Size(ResourceTables.GetInt(91), ResourceTables.GetInt(160));
            this.textBoxchokkawa.TabIndex = 6;
            this.textBoxchokkawa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxHaba
            // 
            this.textBoxHaba.Font = new System.Drawing.Font("", ResourceTables.GetFloat(8), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(ResourceTables.GetInt(43))));
            this.textBoxHaba.Location = new System.Drawing.Point(ResourceTables.GetInt(227), ResourceTables.GetInt(284));
            this.textBoxHaba.MaxLength = 4;
            this.textBoxHaba.Name = "textBoxHaba";
            this.textBoxHaba.ReadOnly = true;
            this.textBoxHaba.Size = new System.Drawing.Size(ResourceTables.GetInt(91), ResourceTables.GetInt(160));
            this.textBoxHaba.TabIndex = ResourceTables.GetInt(48);
            this.textBoxHaba.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxYadakaNe
            // 
            this.textBoxYadakaNe.Font = new System.Drawing.Font("", ResourceTables.GetFloat(8), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(ResourceTables.GetInt(43))));
            this.textBoxYadakaNe.Location = new System.Drawing.Point(ResourceTables.GetInt(227), ResourceTables.GetInt(325));
            this.textBoxYadakaNe.MaxLength = 4;
            this.textBoxYadakaNe.Name = "textBoxYadakaNe";
            this.textBoxYadakaNe.ReadOnly = true;
            this.textBoxYadakaNe.Size = new System.Drawing.Size(ResourceTables.GetInt(91), ResourceTables.GetInt(160));
            this.textBoxYadakaNe.TabIndex = ResourceTables.GetInt(47);
            this.textBoxYadakaNe.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelYadakaUnit
            // 
            this.labelYadakaUnit.AutoSize = true;
            this.labelYadakaUnit.Location = new System.Drawing.Point(ResourceTables.GetInt(321), ResourceTables.GetInt(73));
            this.labelYadakaUnit.Name = "labelYadakaUnit";
            this.labelYadakaUnit.Size = new System.Drawing.Size(ResourceTables.GetInt(190), ResourceTables.GetInt(13));
            this.labelYadakaUnit.TabIndex = ResourceTables.GetInt(69);
            this.labelYadakaUnit.Text = "";
            // 
            // comboBoxJyushu
            // 
            this.comboBoxJyushu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxJyushu.Enabled = false;
            this.comboBoxJyushu.Font = new System.Drawing.Font("", ResourceTables.GetFloat(1), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(ResourceTables.GetInt(43))));
            this.comboBoxJyushu.FormattingEnabled = true;
            this.comboBoxJyushu.Location = new System.Drawing.Point(ResourceTables.GetInt(58), ResourceTables.GetInt(62));
            this.comboBoxJyushu.Name = "comboBoxJyushu";
            this.comboBoxJyushu.Size = new System.Drawing.Size(ResourceTables.GetInt(178), ResourceTables.GetInt(312));
            this.comboBoxJyushu.TabIndex = ResourceTables.GetInt(5);
            // 
            // comboBoxTatsugireMime
            // 
            this.comboBoxTatsugireMime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTatsugireMime.Enabled = false;
            this.comboBoxTatsugireMime.Font = new System.Drawing.Font("", ResourceTables.GetFloat(1), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(ResourceTables.GetInt(43))));
            this.comboBoxTatsugireMime.FormattingEnabled = true;
            this.comboBoxTatsugireMime.Location = new System.Drawing.Point(ResourceTables.GetInt(58), ResourceTables.GetInt(55));
            this.comboBoxTatsugireMime.Name = "comboBoxTatsugireMime";
            this.comboBoxTatsugireMime.Size = new System.Drawing.Size(ResourceTables.GetInt(178), ResourceTables.GetInt(312));
            this.comboBoxTatsugireMime.TabIndex = ResourceTables.GetInt(31);
            // 
            // textBoxId
            // 
            this.textBoxId.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxId.Font = new System.Drawing.Font("", ResourceTables.GetFloat(8), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(ResourceTables.GetInt(43))));
            this.textBoxId.Location = new System.Drawing.Point(ResourceTables.GetInt(227), ResourceTables.GetInt(28));
            this.textBoxId.Name = "textBoxId";
            this.textBoxId.ReadOnly = true;
            this.textBoxId.Size = new System.Drawing.Size(ResourceTables.GetInt(91), ResourceTables.GetInt(160));
            this.textBoxId.TabIndex = 1;
            this.textBoxId.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelId
            // 
            this.labelId.AutoSize = true;
            this.labelId.Location = new System.Drawing.Point(ResourceTables.GetInt(65), ResourceTables.GetInt(69));
            this.labelId.Name = "labelId";
            this.labelId.Size = new System.Drawing.Size(ResourceTables.GetInt(71), ResourceTables.GetInt(13));
            this.labelId.TabIndex = 0;
            this.labelId.Text = "";
            // 
            // checkBoxKokei
            // 
            this.checkBoxKokei.AutoSize = true;
            this.checkBoxKokei.Enabled = false;
            this.checkBoxKokei.Font = new System.Drawing.Font("", ResourceTables.GetFloat(5), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(ResourceTables.GetInt(43))));
            this.checkBoxKokei.Location = new System.Drawing.Point(ResourceTables.GetInt(256), ResourceTables.GetInt(236));
            this.checkBoxKokei.Name = "checkBoxKokei";
            this.checkBoxKokei.Size = new System.Drawing.Size(ResourceTables.GetInt(326), ResourceTables.GetInt(64));
            this.checkBoxKokei.TabIndex = ResourceTables.GetInt(64);
            this.checkBoxKokei.Text = "";
            this.checkBoxKokei.UseVisualStyleBackColor = true;
            // 
            // labelCaption5
            // 
            this.labelCaption5.AutoSize = true;
            this.labelCaption5.Location = new System.Drawing.Point(ResourceTables.GetInt(51), ResourceTables.GetInt(43));
            this.labelCaption5.Name = "labelCaption5";
            this.labelCaption5.Size = new System.Drawing.Size(ResourceTables.GetInt(67), ResourceTables.GetInt(13));
            this.labelCaption5.TabIndex = ResourceTables.GetInt(71);
            this.labelCaption5.Text = "";
            // 
            // textBoxRemarks
            // 
            this.textBoxRemarks.Font = new System.Drawing.Font("", ResourceTables.GetFloat(8), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(ResourceTables.GetInt(43))));
            this.textBoxRemarks.Location = new System.Drawing.Point(ResourceTables.GetInt(227), ResourceTables.GetInt(112));
            this.textBoxRemarks.MaxLength = ResourceTables.GetInt(19);
            this.textBoxRemarks.Name = "textBoxRemarks";
            this.textBoxRemarks.ReadOnly = true;
            this.textBoxRemarks.Size = new System.Drawing.Size(ResourceTables.GetInt(327), ResourceTables.GetInt(160));
            this.textBoxRemarks.TabIndex = ResourceTables.GetInt(46);
            // 
            // checkBoxKuchu
            // 
            this.checkBoxKuchu.AutoSize = true;
            this.checkBoxKuchu.Enabled = false;
            this.checkBoxKuchu.Font = new System.Drawing.Font("", ResourceTables.GetFloat(5), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(ResourceTables.GetInt(43))));
            this.checkBoxKuchu.Location = new System.Drawing.Point(ResourceTables.GetInt(328), ResourceTables.GetInt(236));
            this.checkBoxKuchu.Name = "checkBoxKuchu";
            this.checkBoxKuchu.Size = new System.Drawing.Size(ResourceTables.GetInt(324), ResourceTables.GetInt(64));
            this.checkBoxKuchu.TabIndex = ResourceTables.GetInt(51);
            this.checkBoxKuchu.Text = "";
            this.checkBoxKuchu.UseVisualStyleBackColor = true;
            // 
            // textBoxRyubokuno
            // 
            this.textBoxRyubokuno.Enabled = false;
            this.textBoxRyubokuno.Font = new System.Drawing.Font("", ResourceTables.GetFloat(8), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(ResourceTables.GetInt(43))));
            this.textBoxRyubokuno.Location = new System.Drawing.Point(ResourceTables.GetInt(58), ResourceTables.GetInt(28));
            this.textBoxRyubokuno.MaxLength = 5;
            this.textBoxRyubokuno.Name = "textBoxRyubokuno";
            this.textBoxRyubokuno.ReadOnly = true;
            this.textBoxRyubokuno.Size = new System.Drawing.Size(ResourceTables.GetInt(91), ResourceTables.GetInt(160));
            this.textBoxRyubokuno.TabIndex = 3;
            this.textBoxRyubokuno.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelRyubokuno
            // 
            this.labelRyubokuno.AutoSize = true;
            this.labelRyubokuno.Location = new System.Drawing.Point(ResourceTables.GetInt(127), ResourceTables.GetInt(69));
            this.labelRyubokuno.Name = "labelRyubokuno";
            this.labelRyubokuno.Size = new System.Drawing.Size(ResourceTables.GetInt(76), ResourceTables.GetInt(13));
            this.labelRyubokuno.TabIndex = 2;
            this.labelRyubokuno.Text = "";
            // 
            // btnErrorCheck
            // 
            this.btnErrorCheck.Location = new System.Drawing.Point(ResourceTables.GetInt(329), ResourceTables.GetInt(28));
            this.btnErrorCheck.Name = "btnErrorCheck";
            this.btnErrorCheck.Size = new System.Drawing.Size(ResourceTables.GetInt(324), ResourceTables.GetInt(160));
            this.btnErrorCheck.TabIndex = 4;
            this.btnErrorCheck.Text = "";
            this.btnErrorCheck.UseVisualStyleBackColor = true;
            this.btnErrorCheck.Click += new System.EventHandler(this.btnErrorCheck_Click);
            // 
            // lblRohen
            // 
            this.lblRohen.BackColor = System.Drawing.Color.White;
            this.lblRohen.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRohen.Font = new System.Drawing.Font("", ResourceTables.GetFloat(5), System.Drawing.FontStyle.Bold);
            this.lblRohen.Location = new System.Drawing.Point(ResourceTables.GetInt(330), ResourceTables.GetInt(55));
            this.lblRohen.Name = "lblRohen";
            this.lblRohen.Size = new System.Drawing.Size(ResourceTables.GetInt(216), ResourceTables.GetInt(312));
            this.lblRohen.TabIndex = ResourceTables.GetInt(203);
            this.lblRohen.Text = "";
            this.lblRohen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // OWLRyubokuProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(ResourceTables.GetFloat(0), ResourceTables.GetFloat(1));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.buttonHosori = new System.Windows.Forms.Button();
            this.buttonHosori.Location = new System.Drawing.Point(360, 100);
            this.buttonHosori.Name = "buttonHosori";
            this.buttonHosori.Size = new System.Drawing.Size(95, 23);
            this.buttonHosori.Text = "細り";
            this.buttonHosori.Click += new System.EventHandler(this.buttonHosori_Click);
            this.Controls.Add(this.buttonHosori);
            this.Controls.Add(this.lblRohen);
            this.Controls.Add(this.btnErrorCheck);
            this.Controls.Add(this.textBoxRyubokuno);
            this.Controls.Add(this.labelRyubokuno);
            this.Controls.Add(this.checkBoxKuchu);
            this.Controls.Add(this.textBoxRemarks);
            this.Controls.Add(this.labelCaption5);
            this.Controls.Add(this.checkBoxKokei);
            this.Controls.Add(this.textBoxId);
            this.Controls.Add(this.labelId);
            this.Controls.Add(this.comboBoxTatsugireMime);
            this.Controls.Add(this.comboBoxJyushu);
            this.Controls.Add(this.textBoxYadakaNe);
            this.Controls.Add(this.textBoxHaba);
            this.Controls.Add(this.textBoxchokkawa);
            this.Controls.Add(this.checkBoxConeOverlap);
            this.Controls.Add(this.checkBoxSeOverlap);
            this.Controls.Add(this.labelYadakaUnit);
            this.Controls.Add(this.labelHabaUnit);
            this.Controls.Add(this.labelChokkawaUnit);
            this.Controls.Add(this.labelCaption4);
            this.Controls.Add(this.labelCaption3);
            this.Controls.Add(this.labelCaption2);
            this.Controls.Add(this.labelCaption1);
            this.Controls.Add(this.labelChokkawa);
            this.Name = "OWLRyubokuProperty";
            this.Size = new System.Drawing.Size(ResourceTables.GetInt(331), ResourceTables.GetInt(36));
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

    /// <summary>
    /// Parses the box text with float.TryParse, which uses the current culture's number format, and
    /// accepts the value only if it lies within the inclusive range. For example, with bounds 0 and
    /// 10, "3.5" returns true and sets value to 3.5, while "11", "" and "abc" return false.
    /// </summary>
    internal static class UTILModule
    {
        /// <summary>
        /// テキストボックスの値が数値で、最小値～最大値の範囲にあれば value に格納して true を返す
        /// </summary>
        internal static bool CheckLogicalFloat(TextBox textBox, float minValue, float maxValue, ref float value)
        {
            float inputValue;
            // Both bounds are inclusive, so entries equal to minValue or maxValue pass.
            if (!float.TryParse(textBox.Text, out inputValue) || inputValue < minValue || inputValue > maxValue)
            {
                return false;
            }
            // The ref value is written only on success, which is why callers see their previous
            // value after a failure.
            value = inputValue;
            return true;
        }
    }

    /// <summary>
    /// Maps the two message keys used by GetValue to fixed Japanese texts, the caption and the
    /// range-error suffix.
    /// </summary>
    internal static class UTILULFunc
    {
        /// <summary>
        /// メッセージボックスの文言を取得する
        /// </summary>
        internal static string GetMessageBoxText(string key)
        {
            if (key == Const.NUMBER_ERROR_CAPTION)
            {
                return "数値入力エラー";
            }
            if (key == Const.VALUE_RANGE_ERROR)
            {
                return "の範囲で入力してください。";
            }
            // Any other key is returned unchanged as its own text.
            return key;
        }
    }
}
