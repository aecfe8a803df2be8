namespace OWLManager.Acquisition
{
    partial class OwlAnalysisDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージリソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.progressMessageLabel = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.cancelingLabel = new System.Windows.Forms.Label();
            this.progressLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(ResourceTables.GetInt(190), ResourceTables.GetInt(75));
            this.progressBar.Name = StringResources.GetString(29637);
            this.progressBar.Size = new System.Drawing.Size(ResourceTables.GetInt(212), ResourceTables.GetInt(69));
            this.progressBar.TabIndex = 0;
            // 
            // progressMessageLabel
            // 
            this.progressMessageLabel.AutoSize = true;
            this.progressMessageLabel.Font = new System.Drawing.Font(StringResources.GetString(20875), ResourceTables.GetFloat(6));
            this.progressMessageLabel.Location = new System.Drawing.Point(ResourceTables.GetInt(160), 16);
            this.progressMessageLabel.Name = StringResources.GetString(29265);
            this.progressMessageLabel.Size = new System.Drawing.Size(ResourceTables.GetInt(163), 12);
            this.progressMessageLabel.TabIndex = 1;
            this.progressMessageLabel.Text = StringResources.GetString(29247);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(ResourceTables.GetInt(213), ResourceTables.GetInt(214));
            this.cancelButton.Name = StringResources.GetString(19533);
            this.cancelButton.Size = new System.Drawing.Size(ResourceTables.GetInt(206), ResourceTables.GetInt(63));
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = StringResources.GetString(29343);
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // cancelingLabel
            // 
            this.cancelingLabel.AutoSize = true;
            this.cancelingLabel.Location = new System.Drawing.Point(ResourceTables.GetInt(215), ResourceTables.GetInt(216));
            this.cancelingLabel.Name = StringResources.GetString(29641);
            this.cancelingLabel.Size = new System.Drawing.Size(ResourceTables.GetInt(217), 12);
            this.cancelingLabel.TabIndex = 3;
            this.cancelingLabel.Text = StringResources.GetString(29252);
            this.cancelingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressLabel
            // 
            this.progressLabel.Location = new System.Drawing.Point(ResourceTables.GetInt(218), ResourceTables.GetInt(56));
            this.progressLabel.Name = StringResources.GetString(29285);
            this.progressLabel.Size = new System.Drawing.Size(ResourceTables.GetInt(219), ResourceTables.GetInt(64));
            this.progressLabel.TabIndex = 4;
            this.progressLabel.Text = StringResources.GetString(29216);
            this.progressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // OwlAnalysisDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(ResourceTables.GetFloat(0), ResourceTables.GetFloat(1));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(ResourceTables.GetInt(118), ResourceTables.GetInt(88));
            this.ControlBox = false;
            this.Controls.Add(this.progressLabel);
            this.Controls.Add(this.cancelingLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.progressMessageLabel);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringResources.GetString(29345);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringResources.GetString(29186);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label progressMessageLabel;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Label cancelingLabel;
        private System.Windows.Forms.Label progressLabel;


    }
}
