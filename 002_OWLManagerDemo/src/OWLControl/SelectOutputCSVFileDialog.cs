/*
 * Lets the user choose which of five output files to write and into which folder. The caller sets
 * the five *CheckBoxEnabled fields and OutputPath before showing the form, and Load copies them
 * onto the checkboxes and the path box. The Is*FileChecked properties then report a file as wanted
 * only when its checkbox is both enabled and checked. OK stays disabled while no enabled checkbox
 * is checked. OK saves the loaded OWLSetting, copies the path box into OutputPath and closes with
 * DialogResult.OK. Cancel closes with DialogResult.Cancel and leaves OutputPath as it was.
 */
using System;
using System.Windows.Forms;
using OWLManager.OWLControl;
using OWLManager.UT;
using System.Linq;

namespace OWLManager.OWLControl
{
    /// <summary>
    /// 出力するCSVの選択ダイアログ
    /// </summary>
    public partial class SelectOutputCSVFileDialog : Form
    {
        /// <summary>OWL設定情報</summary>
        private OWLSetting _owlSetting;

        /// <summary>立木ファイルTrue/Flase</summary>
        public bool RyubokuCheckBoxEnabled = true;

        /// <summary>調査エリアファイルTrue/Flase</summary>
        public bool ChosaAreaCheckBoxEnabled = true;

        /// <summary>スキャン位置ファイルTrue/Flase</summary>
        public bool ScanPosCheckBoxEnabled = true;

        /// <summary>杭ファイルTrue/Flase</summary>
        public bool KuiCheckBoxEnabled = true;

        /// <summary>樹高長径ファイルTrue/Flase</summary>
        public bool TakasaChokeiCheckBoxEnabled = true;

        /// <summary> 出力先 </summary>
        public string OutputPath;

        /// <summary>立木ファイルを出力するか</summary>
        public bool IsRyubokuFileChecked { get { return chk_ryubokuFile.Enabled && chk_ryubokuFile.Checked; } }

        /// <summary>調査エリアファイルを出力するか</summary>
        public bool IsChosaAreaFileChecked { get { return chk_chosaAreaFile.Enabled && chk_chosaAreaFile.Checked; } }

        /// <summary>スキャン位置ファイルを出力するか</summary>
        public bool IsScanPosFileChecked { get { return chk_scanPosFile.Enabled && chk_scanPosFile.Checked; } }

        /// <summary>杭ファイルを出力するか</summary>
        public bool IsKuiFileChecked { get { return chk_kuiFile.Enabled && chk_kuiFile.Checked; } }

        /// <summary>樹高長径ファイルを出力するか</summary>
        public bool IsTakasaChokeiFileChecked { get { return chk_takasaChokeiFile.Enabled && chk_takasaChokeiFile.Checked; } }


        /// <summary>
        /// 出力先選択時処理
        /// </summary>
        public SelectOutputCSVFileDialog()
        {

            // Builds the controls with every checkbox checked and wires the handlers. The public
            // Enabled fields are applied only later, in Load, so setting them after the form has
            // loaded changes nothing.
            InitializeComponent();
        }

        /// <summary>
        /// 出力先選択ダイアログ実行時イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectOutputCSVFileDialog_Load(object sender, EventArgs e)
        {
            // Uses the host's setting when SettingHost returns one and falls back to
            // OWLSetting.LoadSetting() only on null. submit_Click later serializes this object, so
            // it depends on Load having run first.
            this._owlSetting = SettingHost.GetSetting() ?? OWLSetting.LoadSetting();
            #region ファイル選択設定
            //立木
            this.chk_ryubokuFile.Enabled = RyubokuCheckBoxEnabled;
            //調査エリア
            this.chk_chosaAreaFile.Enabled = ChosaAreaCheckBoxEnabled;
            //スキャン位置
            this.chk_scanPosFile.Enabled = ScanPosCheckBoxEnabled;
            //杭
            this.chk_kuiFile.Enabled = KuiCheckBoxEnabled;
            //樹高長径
            this.chk_takasaChokeiFile.Enabled = TakasaChokeiCheckBoxEnabled;
            #endregion
            //出力先
            this.tb_outputPath.Text = OutputPath;
            //登録ボタンの制御切り替え
            this.outputFile_CheckedChanged(null, null);
        }

        /// <summary>
        /// 設定ボタンクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void submit_Click(object sender, EventArgs e)
        {
            // This dialog never modifies _owlSetting, so the object is written back as loaded,
            // under the key SettingsKeyBuilder derives from it.
            ConfigSaver.Serialize(SettingsKeyBuilder.GetKey(this._owlSetting), typeof(OWLSetting), this._owlSetting);
            //出力先
            this.OutputPath = this.tb_outputPath.Text;
            //DialogResultをOKにする
            this.DialogResult = DialogResult.OK;
            //フォームを閉じる
            this.Close();
        }

        /// <summary>
        /// 出力先のパス選択時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_selectPath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderDialog = new FolderBrowserDialog();

            folderDialog.ShowNewFolderButton = true;

            folderDialog.Description = "フォルダを選択してください";

            // Opens the browser at the current path. The path box is disabled in the designer, so
            // this button is the only way the user can change the path.
            folderDialog.SelectedPath = this.tb_outputPath.Text;

            if (folderDialog.ShowDialog() == DialogResult.OK)
            {
                // Only an OK result updates the box, so cancelling the browser keeps the earlier
                // path.
                tb_outputPath.Text = folderDialog.SelectedPath;
            }
        }

        /// <summary>
        /// キャンセルボタンクリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cancel_Click(object sender, EventArgs e)
        {
            //DialogResultをCancelにする
            this.DialogResult = DialogResult.Cancel;
            //フォームを閉じる
            this.Close();
        }

        /// <summary>出力ファイルのチェックボックスが変更された時</summary>
        private void outputFile_CheckedChanged(object sender, EventArgs e)
        {
            //チェック状態によってボタン選択可・不可切り替え
            //出力 CSV ファイルが 1 つも指定されていない場合ボタンを無効にする。100305
            int checkedCount = this.groupBox1.Controls.OfType<CheckBox>()
                               .Where(chk => chk.Enabled && chk.Checked)
                               .Count();
            // For example, if the caller disables three checkboxes and the user unchecks the other
            // two, the count is 0 and OK is disabled, even though the disabled boxes are still
            // checked.
            this.btn_submit.Enabled = (checkedCount == 0) ? false : true;

        }


    }
}
