namespace OWLManager.TreeNodeItem
{
    /// <summary>
    /// モデルのプロパティウィンドウクラス
    /// </summary>
    partial class ParentNodeDialog
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
         this.okButton = new System.Windows.Forms.Button();
         this.cancelButton = new System.Windows.Forms.Button();
         this.optionListView = new System.Windows.Forms.ListView();
         this.itemColumn = new System.Windows.Forms.ColumnHeader();
         this.valueColumn = new System.Windows.Forms.ColumnHeader();
         this.nameStaticText = new System.Windows.Forms.Label();
         this.descriptionStaticText = new System.Windows.Forms.Label();
         this.nameTextBox = new System.Windows.Forms.TextBox();
         this.viewGroupBox = new System.Windows.Forms.GroupBox();
         this.descriptionTextBox = new System.Windows.Forms.TextBox();
         this.viewGroupBox.SuspendLayout();
         this.SuspendLayout();
         // 
         // okButton
         // 
         this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.okButton.Location = new System.Drawing.Point(245, 331);
         this.okButton.Name = "okButton";
         this.okButton.Size = new System.Drawing.Size(75, 23);
         this.okButton.TabIndex = 1;
         this.okButton.Text = "OK";
         this.okButton.UseVisualStyleBackColor = true;
         this.okButton.Click += new System.EventHandler(this.okButton_Click);
         // 
         // cancelButton
         // 
         this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.cancelButton.Location = new System.Drawing.Point(326, 331);
         this.cancelButton.Name = "cancelButton";
         this.cancelButton.Size = new System.Drawing.Size(75, 23);
         this.cancelButton.TabIndex = 2;
         this.cancelButton.Text = "削除のキャンセル";
         this.cancelButton.UseVisualStyleBackColor = true;
         this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
         // 
         // optionListView
         // 
         this.optionListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
         this.optionListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                        this.itemColumn,
                        this.valueColumn});
         this.optionListView.FullRowSelect = true;
         this.optionListView.GridLines = true;
         this.optionListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
         this.optionListView.HideSelection = false;
         this.optionListView.Location = new System.Drawing.Point(6, 48);
         this.optionListView.Name = "optionListView";
         this.optionListView.Size = new System.Drawing.Size(376, 180);
         this.optionListView.TabIndex = 2;
         this.optionListView.UseCompatibleStateImageBehavior = false;
         this.optionListView.View = System.Windows.Forms.View.Details;
         this.optionListView.SelectedIndexChanged += new System.EventHandler(this.optionListView_SelectedIndexChanged);
         this.optionListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.optionListView_MouseClick);
         // 
         // itemColumn
         // 
         this.itemColumn.Text = "属性";
         // 
         // valueColumn
         // 
         this.valueColumn.Text = "値";
         this.valueColumn.Width = 155;
         // 
         // nameStaticText
         // 
         this.nameStaticText.AutoSize = true;
         this.nameStaticText.Location = new System.Drawing.Point(6, 23);
         this.nameStaticText.Name = "nameStaticText";
         this.nameStaticText.Size = new System.Drawing.Size(35, 13);
         this.nameStaticText.TabIndex = 0;
         this.nameStaticText.Text = "名前";
         // 
         // descriptionStaticText
         // 
         this.descriptionStaticText.AutoSize = true;
         this.descriptionStaticText.Location = new System.Drawing.Point(6, 236);
         this.descriptionStaticText.Name = "descriptionStaticText";
         this.descriptionStaticText.Size = new System.Drawing.Size(92, 13);
         this.descriptionStaticText.TabIndex = 3;
         this.descriptionStaticText.Text = "editNameTextStatic";
         // 
         // nameTextBox
         // 
         this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
         this.nameTextBox.Location = new System.Drawing.Point(77, 20);
         this.nameTextBox.MaxLength = 50;
         this.nameTextBox.Name = "nameTextBox";
         this.nameTextBox.Size = new System.Drawing.Size(305, 19);
         this.nameTextBox.TabIndex = 1;
         // 
         // viewGroupBox
         // 
         this.viewGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
         this.viewGroupBox.Controls.Add(this.descriptionTextBox);
         this.viewGroupBox.Controls.Add(this.nameTextBox);
         this.viewGroupBox.Controls.Add(this.descriptionStaticText);
         this.viewGroupBox.Controls.Add(this.nameStaticText);
         this.viewGroupBox.Controls.Add(this.optionListView);
         this.viewGroupBox.Location = new System.Drawing.Point(13, 13);
         this.viewGroupBox.Name = "viewGroupBox";
         this.viewGroupBox.Size = new System.Drawing.Size(388, 310);
         this.viewGroupBox.TabIndex = 0;
         this.viewGroupBox.TabStop = false;
         this.viewGroupBox.Text = "View";
         // 
         // descriptionTextBox
         // 
         this.descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
         this.descriptionTextBox.Location = new System.Drawing.Point(6, 256);
         this.descriptionTextBox.Name = "descriptionTextBox";
         this.descriptionTextBox.Size = new System.Drawing.Size(376, 19);
         this.descriptionTextBox.TabIndex = 4;
         // 
         // ParentNodeDialog
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(414, 366);
         this.Controls.Add(this.viewGroupBox);
         this.Controls.Add(this.cancelButton);
         this.Controls.Add(this.okButton);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "ParentNodeDialog";
         this.ShowIcon = false;
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "ParentNodeDialog";
         this.Load += new System.EventHandler(this.nodeDialog_FormOpening);
         this.viewGroupBox.ResumeLayout(false);
         this.viewGroupBox.PerformLayout();
         this.ResumeLayout(false);

        }

        #endregion
    }
}
