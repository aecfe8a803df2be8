using System.Windows.Forms;

namespace OWLManager.OWLControl
{
    /// <summary>
    /// SelectOutputCSVFileDialog クラスのスーパークラスです。
    /// </summary>
    partial class SelectOutputCSVFileDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_submit = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.chk_ryubokuFile = new System.Windows.Forms.CheckBox();
            this.chk_chosaAreaFile = new System.Windows.Forms.CheckBox();
            this.chk_scanPosFile = new System.Windows.Forms.CheckBox();
            this.chk_kuiFile = new System.Windows.Forms.CheckBox();
            this.chk_takasaChokeiFile = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_outputPath = new System.Windows.Forms.TextBox();
            this.btn_selectPath = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_submit
            // 
            this.btn_submit.Location = new System.Drawing.Point(281, 233);
            this.btn_submit.Name = "btn_submit";
            this.btn_submit.Size = new System.Drawing.Size(84, 75);
            this.btn_submit.TabIndex = 0;
            this.btn_submit.Text = "OK";
            this.btn_submit.UseVisualStyleBackColor = true;
            this.btn_submit.Click += new System.EventHandler(this.submit_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Location = new System.Drawing.Point(375, 233);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(84, 75);
            this.btn_cancel.TabIndex = 1;
            this.btn_cancel.Text = "キャンセル";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.cancel_Click);
            // 
            // chk_ryubokuFile
            // 
            this.chk_ryubokuFile.AutoSize = true;
            this.chk_ryubokuFile.Checked = true;
            this.chk_ryubokuFile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_ryubokuFile.Location = new System.Drawing.Point(69, 19);
            this.chk_ryubokuFile.Name = "chk_ryubokuFile";
            this.chk_ryubokuFile.Size = new System.Drawing.Size(89, 47);
            this.chk_ryubokuFile.TabIndex = 0;
            this.chk_ryubokuFile.Text = "立木ファイル";
            this.chk_ryubokuFile.UseVisualStyleBackColor = true;
            this.chk_ryubokuFile.CheckedChanged += new System.EventHandler(this.outputFile_CheckedChanged);
            // 
            // chk_chosaAreaFile
            // 
            this.chk_chosaAreaFile.AutoSize = true;
            this.chk_chosaAreaFile.Checked = true;
            this.chk_chosaAreaFile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_chosaAreaFile.Location = new System.Drawing.Point(69, 74);
            this.chk_chosaAreaFile.Name = "chk_chosaAreaFile";
            this.chk_chosaAreaFile.Size = new System.Drawing.Size(89, 47);
            this.chk_chosaAreaFile.TabIndex = 1;
            this.chk_chosaAreaFile.Text = "調査エリアファイル";
            this.chk_chosaAreaFile.UseVisualStyleBackColor = true;
            this.chk_chosaAreaFile.CheckedChanged += new System.EventHandler(this.outputFile_CheckedChanged);
            // 
            // chk_scanPosFile
            // 
            this.chk_scanPosFile.AutoSize = true;
            this.chk_scanPosFile.Checked = true;
            this.chk_scanPosFile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_scanPosFile.Location = new System.Drawing.Point(69, 129);
            this.chk_scanPosFile.Name = "chk_scanPosFile";
            this.chk_scanPosFile.Size = new System.Drawing.Size(89, 47);
            this.chk_scanPosFile.TabIndex = 2;
            this.chk_scanPosFile.Text = "スキャン位置ファイル";
            this.chk_scanPosFile.UseVisualStyleBackColor = true;
            this.chk_scanPosFile.CheckedChanged += new System.EventHandler(this.outputFile_CheckedChanged);
            // 
            // chk_kuiFile
            // 
            this.chk_kuiFile.AutoSize = true;
            this.chk_kuiFile.Checked = true;
            this.chk_kuiFile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_kuiFile.Location = new System.Drawing.Point(69, 184);
            this.chk_kuiFile.Name = "chk_kuiFile";
            this.chk_kuiFile.Size = new System.Drawing.Size(79, 47);
            this.chk_kuiFile.TabIndex = 3;
            this.chk_kuiFile.Text = "杭ファイル";
            this.chk_kuiFile.UseVisualStyleBackColor = true;
            this.chk_kuiFile.CheckedChanged += new System.EventHandler(this.outputFile_CheckedChanged);
            // 
            // chk_takasaChokeiFile
            // 
            this.chk_takasaChokeiFile.AutoSize = true;
            this.chk_takasaChokeiFile.Checked = true;
            this.chk_takasaChokeiFile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_takasaChokeiFile.Location = new System.Drawing.Point(213, 19);
            this.chk_takasaChokeiFile.Name = "chk_takasaChokeiFile";
            this.chk_takasaChokeiFile.Size = new System.Drawing.Size(89, 47);
            this.chk_takasaChokeiFile.TabIndex = 7;
            this.chk_takasaChokeiFile.Text = "樹高長径ファイル";
            this.chk_takasaChokeiFile.UseVisualStyleBackColor = true;
            this.chk_takasaChokeiFile.CheckedChanged += new System.EventHandler(this.outputFile_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chk_ryubokuFile);
            this.groupBox1.Controls.Add(this.chk_takasaChokeiFile);
            this.groupBox1.Controls.Add(this.chk_chosaAreaFile);
            this.groupBox1.Controls.Add(this.chk_kuiFile);
            this.groupBox1.Controls.Add(this.chk_scanPosFile);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(376, 239);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "出力ファイル";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 259);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "出力フォルダ";
            // 
            // tb_outputPath
            // 
            this.tb_outputPath.BackColor = System.Drawing.SystemColors.Window;
            this.tb_outputPath.Enabled = false;
            this.tb_outputPath.Location = new System.Drawing.Point(12, 274);
            this.tb_outputPath.Name = "tb_outputPath";
            this.tb_outputPath.Size = new System.Drawing.Size(264, 19);
            this.tb_outputPath.TabIndex = 8;
            // 
            // btn_selectPath
            // 
            this.btn_selectPath.Location = new System.Drawing.Point(82, 300);
            this.btn_selectPath.Name = "btn_selectPath";
            this.btn_selectPath.Size = new System.Drawing.Size(76, 46);
            this.btn_selectPath.TabIndex = 9;
            this.btn_selectPath.Text = "変更";
            this.btn_selectPath.UseVisualStyleBackColor = true;
            this.btn_selectPath.Click += new System.EventHandler(this.btn_selectPath_Click);
            // 
            // SelectOutputCSVFileDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(471, 358);
            this.Controls.Add(this.btn_selectPath);
            this.Controls.Add(this.tb_outputPath);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_submit);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectOutputCSVFileDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "出力ファイルの選択";
            this.Load += new System.EventHandler(this.SelectOutputCSVFileDialog_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Button btn_submit;
        private Button btn_cancel;
        /// <summary>立木ファイルTrue/Flase</summary>
        private CheckBox chk_ryubokuFile;
        /// <summary>調査エリアファイルTrue/Flase</summary>
        private CheckBox chk_chosaAreaFile;
        /// <summary>スキャン位置ファイルTrue/Flase</summary>
        private CheckBox chk_scanPosFile;
        /// <summary>杭ファイルTrue/Flase</summary>
        private CheckBox chk_kuiFile;
        /// <summary>樹高長径ファイルTrue/Flase</summary>
        private CheckBox chk_takasaChokeiFile;
        private GroupBox groupBox1;
        /// <summary>出力フォルダ文字</summary>
        private Label label1;
        /// <summary>出力フォルダテキストボックス</summary>
        private TextBox tb_outputPath;
        /// <summary>変更ボタン</summary>
        private Button btn_selectPath;
    }
}
