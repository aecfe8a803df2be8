namespace OWLManager.Acquisition
{
    partial class ScanPosProperty
    {
        public enum ERROR_KIND : int
        {
            NONE = 0,
            ERROR_DIGIT = 1,
            ERROR_RANGE = 2,
            ERROR_DECIMAL = 3,
            ERROR_ABNORMAL = 4,
            ERROR_INTEGER = 5,
            ERROR_SHINPOKU = 11,
            ERROR_KIJUN = 12,
            ERROR_ALLOCATION = 13,
            ERROR_ZEROVALUE = -1,
        }

        internal void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            this.contextMenuFirstItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuSeparatorOne = new global::System.Windows.Forms.ToolStripSeparator();
            this.contextMenuSecondItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuThirdItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFourthItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuSeparatorTwo = new global::System.Windows.Forms.ToolStripSeparator();
            this.contextMenuFifthItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuSixthItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuSeventhItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuSeparatorThree = new global::System.Windows.Forms.ToolStripSeparator();
            this.contextMenuEighthItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuNinthItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuTenthItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.contextMenu = new global::System.Windows.Forms.ContextMenuStrip(this.components);
            this.statusLabel = new global::System.Windows.Forms.Label();
            this.applyButton = new global::System.Windows.Forms.Button();
            this.cancelButton = new global::System.Windows.Forms.Button();
            this.titleLabel = new global::System.Windows.Forms.Label();
            this.optionsGroup = new global::System.Windows.Forms.GroupBox();
            this.applyButton2 = new global::System.Windows.Forms.Button();
            this.infoLabel = new global::System.Windows.Forms.Label();
            this.displayGroup = new global::System.Windows.Forms.GroupBox();
            this.filterLabel = new global::System.Windows.Forms.Label();
            this.sourceComboBox = new global::System.Windows.Forms.ComboBox();
            this.countLabel = new global::System.Windows.Forms.Label();
            this.prevButton = new global::System.Windows.Forms.Button();
            this.nextButton = new global::System.Windows.Forms.Button();
            this.gridGroup = new global::System.Windows.Forms.GroupBox();
            this.footerLabel = new global::System.Windows.Forms.Label();
            this.exportButton = new global::System.Windows.Forms.Button();
            this.allCheckBox = new global::System.Windows.Forms.CheckBox();
            this.dataGrid = new global::OWLManager.OWLControl.OWLDataGridView();
            this.contextMenu.SuspendLayout();
            this.optionsGroup.SuspendLayout();
            this.displayGroup.SuspendLayout();
            this.gridGroup.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuFirstItem
            // 
            this.contextMenuFirstItem.Name = StringResources.gju(25150);
            this.contextMenuFirstItem.Size = new global::System.Drawing.Size(ResourceTables.GetInt(244), ResourceTables.GetInt(71));
            this.contextMenuFirstItem.Text = StringResources.gju(25106);
            this.contextMenuFirstItem.Click += new global::System.EventHandler(this.ShowFirstCellDetail);
            // 
            // contextMenuSeparatorOne
            // 
            this.contextMenuSeparatorOne.Name = StringResources.gju(25092);
            this.contextMenuSeparatorOne.Size = new global::System.Drawing.Size(ResourceTables.GetInt(70), 6);
            // 
            // contextMenuSecondItem
            // 
            this.contextMenuSecondItem.Name = StringResources.gju(25200);
            this.contextMenuSecondItem.Size = new global::System.Drawing.Size(ResourceTables.GetInt(244), ResourceTables.GetInt(71));
            this.contextMenuSecondItem.Text = StringResources.gju(25172);
            this.contextMenuSecondItem.Click += new global::System.EventHandler(this.ShowSecondCellDetail);
            // 
            // contextMenuThirdItem
            // 
            this.contextMenuThirdItem.Name = StringResources.gju(24843);
            this.contextMenuThirdItem.Size = new global::System.Drawing.Size(ResourceTables.GetInt(244), ResourceTables.GetInt(71));
            this.contextMenuThirdItem.Text = StringResources.gju(24943);
            this.contextMenuThirdItem.Click += new global::System.EventHandler(this.ShowThirdCellDetail);
            // 
            // contextMenuFourthItem
            // 
            this.contextMenuFourthItem.Name = StringResources.gju(24897);
            this.contextMenuFourthItem.Size = new global::System.Drawing.Size(ResourceTables.GetInt(244), ResourceTables.GetInt(71));
            this.contextMenuFourthItem.Text = StringResources.gju(24999);
            this.contextMenuFourthItem.Click += new global::System.EventHandler(this.ShowFourthCellDetail);
            // 
            // contextMenuSeparatorTwo
            // 
            this.contextMenuSeparatorTwo.Name = StringResources.gju(24979);
            this.contextMenuSeparatorTwo.Size = new global::System.Drawing.Size(ResourceTables.GetInt(70), 6);
            // 
            // contextMenuFifthItem
            // 
            this.contextMenuFifthItem.Name = StringResources.gju(24975);
            this.contextMenuFifthItem.Size = new global::System.Drawing.Size(ResourceTables.GetInt(244), ResourceTables.GetInt(71));
            this.contextMenuFifthItem.Text = StringResources.gju(28636);
            this.contextMenuFifthItem.Click += new global::System.EventHandler(this.ShowFifthCellDetail);
            // 
            // contextMenuSixthItem
            // 
            this.contextMenuSixthItem.Name = StringResources.gju(28218);
            this.contextMenuSixthItem.Size = new global::System.Drawing.Size(ResourceTables.GetInt(244), ResourceTables.GetInt(71));
            this.contextMenuSixthItem.Text = StringResources.gju(28189);
            this.contextMenuSixthItem.Click += new global::System.EventHandler(this.ShowSixthCellDetail);
            // 
            // contextMenuSeventhItem
            // 
            this.contextMenuSeventhItem.Name = StringResources.gju(28283);
            this.contextMenuSeventhItem.Size = new global::System.Drawing.Size(ResourceTables.GetInt(244), ResourceTables.GetInt(71));
            this.contextMenuSeventhItem.Text = StringResources.gju(28252);
            this.contextMenuSeventhItem.Click += new global::System.EventHandler(this.ShowSeventhCellDetail);
            // 
            // contextMenuSeparatorThree
            // 
            this.contextMenuSeparatorThree.Name = StringResources.gju(28340);
            this.contextMenuSeparatorThree.Size = new global::System.Drawing.Size(ResourceTables.GetInt(70), 6);
            // 
            // contextMenuEighthItem
            // 
            this.contextMenuEighthItem.Name = StringResources.gju(24710);
            this.contextMenuEighthItem.Size = new global::System.Drawing.Size(ResourceTables.GetInt(244), ResourceTables.GetInt(71));
            this.contextMenuEighthItem.Text = StringResources.gju(24817);
            this.contextMenuEighthItem.Click += new global::System.EventHandler(this.ApplyDisplayLayout);
            // 
            // contextMenuNinthItem
            // 
            this.contextMenuNinthItem.Name = StringResources.gju(24803);
            this.contextMenuNinthItem.Size = new global::System.Drawing.Size(ResourceTables.GetInt(244), ResourceTables.GetInt(71));
            this.contextMenuNinthItem.Text = StringResources.gju(24795);
            this.contextMenuNinthItem.Click += new global::System.EventHandler(this.ApplyStyleDefaults);
            // 
            // contextMenuTenthItem
            // 
            this.contextMenuTenthItem.Name = StringResources.gju(24782);
            this.contextMenuTenthItem.Size = new global::System.Drawing.Size(ResourceTables.GetInt(244), ResourceTables.GetInt(71));
            this.contextMenuTenthItem.Text = StringResources.gju(28453);
            this.contextMenuTenthItem.Click += new global::System.EventHandler(this.RefreshGridCells);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.contextMenuFirstItem,
            this.contextMenuSeparatorOne,
            this.contextMenuSecondItem,
            this.contextMenuThirdItem,
            this.contextMenuFourthItem,
            this.contextMenuSeparatorTwo,
            this.contextMenuFifthItem,
            this.contextMenuSixthItem,
            this.contextMenuSeventhItem,
            this.contextMenuSeparatorThree,
            this.contextMenuEighthItem,
            this.contextMenuNinthItem,
            this.contextMenuTenthItem});
            this.contextMenu.Name = StringResources.gju(24765);
            this.contextMenu.Size = new global::System.Drawing.Size(ResourceTables.GetInt(57), ResourceTables.GetInt(36));
            // 
            // statusLabel
            // 
            this.statusLabel.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left)));
            this.statusLabel.AutoSize = true;
            this.statusLabel.Font = new global::System.Drawing.Font(StringResources.gju(20875), ResourceTables.GetFloat(7));
            this.statusLabel.Location = new global::System.Drawing.Point(ResourceTables.GetInt(77), ResourceTables.GetInt(245));
            this.statusLabel.Name = StringResources.gju(24724);
            this.statusLabel.Size = new global::System.Drawing.Size(ResourceTables.GetInt(246), 13);
            this.statusLabel.TabIndex = 6;
            this.statusLabel.Text = StringResources.gju(24633);
            this.statusLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.statusLabel.Visible = false;
            // 
            // applyButton
            // 
            this.applyButton.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
            this.applyButton.Font = new global::System.Drawing.Font(StringResources.gju(20875), ResourceTables.GetFloat(7));
            this.applyButton.Location = new global::System.Drawing.Point(ResourceTables.GetInt(247), ResourceTables.GetInt(248));
            this.applyButton.Name = StringResources.gju(25537);
            this.applyButton.Size = new global::System.Drawing.Size(ResourceTables.GetInt(249), ResourceTables.GetInt(62));
            this.applyButton.TabIndex = 3;
            this.applyButton.Text = StringResources.gju(25143);
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new global::System.EventHandler(this.ApplyGridEdits);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Font = new global::System.Drawing.Font(StringResources.gju(20875), ResourceTables.GetFloat(7));
            this.cancelButton.Location = new global::System.Drawing.Point(ResourceTables.GetInt(250), ResourceTables.GetInt(139));
            this.cancelButton.Name = StringResources.gju(25454);
            this.cancelButton.Size = new global::System.Drawing.Size(ResourceTables.GetInt(60), ResourceTables.GetInt(162));
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = StringResources.gju(25432);
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new global::System.EventHandler(this.OnExportClick);
            // 
            // titleLabel
            // 
            this.titleLabel.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left)));
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new global::System.Drawing.Font(StringResources.gju(20875), ResourceTables.GetFloat(7));
            this.titleLabel.Location = new global::System.Drawing.Point(ResourceTables.GetInt(77), ResourceTables.GetInt(251));
            this.titleLabel.Name = StringResources.gju(25529);
            this.titleLabel.Size = new global::System.Drawing.Size(ResourceTables.GetInt(252), 13);
            this.titleLabel.TabIndex = 4;
            this.titleLabel.Text = StringResources.gju(28427);
            this.titleLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // optionsGroup
            // 
            this.optionsGroup.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left)));
            this.optionsGroup.Controls.Add(this.applyButton2);
            this.optionsGroup.Controls.Add(this.infoLabel);
            this.optionsGroup.Controls.Add(this.cancelButton);
            this.optionsGroup.Font = new global::System.Drawing.Font(StringResources.gju(20875), ResourceTables.GetFloat(7));
            this.optionsGroup.Location = new global::System.Drawing.Point(ResourceTables.GetInt(198), ResourceTables.GetInt(253));
            this.optionsGroup.Name = StringResources.gju(28570);
            this.optionsGroup.Size = new global::System.Drawing.Size(ResourceTables.GetInt(237), ResourceTables.GetInt(148));
            this.optionsGroup.TabIndex = 2;
            this.optionsGroup.TabStop = false;
            this.optionsGroup.Text = StringResources.gju(26204);
            // 
            // applyButton2
            // 
            this.applyButton2.Font = new global::System.Drawing.Font(StringResources.gju(20875), ResourceTables.GetFloat(7));
            this.applyButton2.Location = new global::System.Drawing.Point(ResourceTables.GetInt(254), ResourceTables.GetInt(139));
            this.applyButton2.Name = StringResources.gju(25355);
            this.applyButton2.Size = new global::System.Drawing.Size(ResourceTables.GetInt(236), ResourceTables.GetInt(162));
            this.applyButton2.TabIndex = 1;
            this.applyButton2.Text = StringResources.gju(26204);
            this.applyButton2.UseVisualStyleBackColor = true;
            this.applyButton2.Click += new global::System.EventHandler(this.OnResetClick);
            // 
            // infoLabel
            // 
            this.infoLabel.Font = new global::System.Drawing.Font(StringResources.gju(20875), ResourceTables.GetFloat(7));
            this.infoLabel.ForeColor = qp.hnb();
            this.infoLabel.Location = new global::System.Drawing.Point(8, ResourceTables.GetInt(139));
            this.infoLabel.Name = StringResources.gju(25270);
            this.infoLabel.Size = new global::System.Drawing.Size(ResourceTables.GetInt(145), ResourceTables.GetInt(162));
            this.infoLabel.TabIndex = 0;
            this.infoLabel.Text = StringResources.gju(25275);
            this.infoLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // displayGroup
            // 
            this.displayGroup.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left)));
            this.displayGroup.Controls.Add(this.filterLabel);
            this.displayGroup.Controls.Add(this.sourceComboBox);
            this.displayGroup.Controls.Add(this.countLabel);
            this.displayGroup.Controls.Add(this.prevButton);
            this.displayGroup.Controls.Add(this.nextButton);
            this.displayGroup.Font = new global::System.Drawing.Font(StringResources.gju(20875), ResourceTables.GetFloat(7));
            this.displayGroup.Location = new global::System.Drawing.Point(11, ResourceTables.GetInt(253));
            this.displayGroup.Name = StringResources.gju(28320);
            this.displayGroup.Size = new global::System.Drawing.Size(ResourceTables.GetInt(255), ResourceTables.GetInt(148));
            this.displayGroup.TabIndex = 3;
            this.displayGroup.TabStop = false;
            this.displayGroup.Text = StringResources.gju(31958);
            // 
            // filterLabel
            // 
            this.filterLabel.AutoSize = true;
            this.filterLabel.Font = new global::System.Drawing.Font(StringResources.gju(20875), ResourceTables.GetFloat(7));
            this.filterLabel.Location = new global::System.Drawing.Point(ResourceTables.GetInt(127), ResourceTables.GetInt(193));
            this.filterLabel.Name = StringResources.gju(28307);
            this.filterLabel.Size = new global::System.Drawing.Size(ResourceTables.GetInt(43), 13);
            this.filterLabel.TabIndex = 2;
            this.filterLabel.Text = StringResources.gju(27987);
            this.filterLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sourceComboBox
            // 
            this.sourceComboBox.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sourceComboBox.Font = new global::System.Drawing.Font(StringResources.gju(20875), ResourceTables.GetFloat(7), global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(ResourceTables.GetInt(43))));
            this.sourceComboBox.FormattingEnabled = true;
            this.sourceComboBox.Items.AddRange(new object[] {
            StringResources.gju(28938),
            StringResources.gju(28088),
            StringResources.gju(28070),
            StringResources.gju(28068),
            StringResources.gju(28066),
            StringResources.gju(28064),
            StringResources.gju(28078),
            StringResources.gju(28076),
            StringResources.gju(28074),
            StringResources.gju(28072),
            StringResources.gju(28055),
            StringResources.gju(28050),
            StringResources.gju(28049),
            StringResources.gju(28060),
            StringResources.gju(28059),
            StringResources.gju(28038),
            StringResources.gju(28037),
            StringResources.gju(28032),
            StringResources.gju(28047)});
            this.sourceComboBox.Location = new global::System.Drawing.Point(ResourceTables.GetInt(225), ResourceTables.GetInt(113));
            this.sourceComboBox.Name = StringResources.gju(28084);
            this.sourceComboBox.Size = new global::System.Drawing.Size(ResourceTables.GetInt(158), ResourceTables.GetInt(139));
            this.sourceComboBox.TabIndex = 3;
            this.sourceComboBox.SelectedIndexChanged += new global::System.EventHandler(this.ApplySourceSelection);
            // 
            // countLabel
            // 
            this.countLabel.AutoSize = true;
            this.countLabel.Font = new global::System.Drawing.Font(StringResources.gju(20875), ResourceTables.GetFloat(7));
            this.countLabel.Location = new global::System.Drawing.Point(ResourceTables.GetInt(256), ResourceTables.GetInt(163));
            this.countLabel.Name = StringResources.gju(28554);
            this.countLabel.Size = new global::System.Drawing.Size(ResourceTables.GetInt(136), 13);
            this.countLabel.TabIndex = 4;
            this.countLabel.Text = StringResources.gju(28641);
            // 
            // prevButton
            // 
            this.prevButton.Font = new global::System.Drawing.Font(StringResources.gju(20875), ResourceTables.GetFloat(7));
            this.prevButton.Location = new global::System.Drawing.Point(10, ResourceTables.GetInt(257));
            this.prevButton.Name = StringResources.gju(28656);
            this.prevButton.Size = new global::System.Drawing.Size(ResourceTables.GetInt(258), ResourceTables.GetInt(259));
            this.prevButton.TabIndex = 1;
            this.prevButton.Text = StringResources.gju(25515);
            this.prevButton.UseVisualStyleBackColor = true;
            this.prevButton.Click += new global::System.EventHandler(this.OnSecondaryScanClick);
            // 
            // nextButton
            // 
            this.nextButton.Font = new global::System.Drawing.Font(StringResources.gju(20875), ResourceTables.GetFloat(7));
            this.nextButton.Location = new global::System.Drawing.Point(10, ResourceTables.GetInt(139));
            this.nextButton.Name = StringResources.gju(25485);
            this.nextButton.Size = new global::System.Drawing.Size(ResourceTables.GetInt(258), ResourceTables.GetInt(259));
            this.nextButton.TabIndex = 0;
            this.nextButton.Text = StringResources.gju(25596);
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new global::System.EventHandler(this.OnPrimaryScanClick);
            // 
            // gridGroup
            // 
            this.gridGroup.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom)
            | global::System.Windows.Forms.AnchorStyles.Left)
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.gridGroup.Controls.Add(this.dataGrid);
            this.gridGroup.Controls.Add(this.footerLabel);
            this.gridGroup.Controls.Add(this.statusLabel);
            this.gridGroup.Controls.Add(this.titleLabel);
            this.gridGroup.Controls.Add(this.optionsGroup);
            this.gridGroup.Controls.Add(this.displayGroup);
            this.gridGroup.Location = new global::System.Drawing.Point(7, 8);
            this.gridGroup.Name = StringResources.gju(25469);
            this.gridGroup.Size = new global::System.Drawing.Size(ResourceTables.GetInt(260), ResourceTables.GetInt(261));
            this.gridGroup.TabIndex = 0;
            this.gridGroup.TabStop = false;
            this.gridGroup.Text = StringResources.gju(28313);
            // 
            // footerLabel
            // 
            this.footerLabel.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left)));
            this.footerLabel.AutoSize = true;
            this.footerLabel.Font = new global::System.Drawing.Font(StringResources.gju(20875), ResourceTables.GetFloat(7));
            this.footerLabel.Location = new global::System.Drawing.Point(ResourceTables.GetInt(77), ResourceTables.GetInt(237));
            this.footerLabel.Name = StringResources.gju(28414);
            this.footerLabel.Size = new global::System.Drawing.Size(ResourceTables.GetInt(164), 13);
            this.footerLabel.TabIndex = 5;
            this.footerLabel.Text = StringResources.gju(28384);
            this.footerLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // exportButton
            // 
            this.exportButton.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
            this.exportButton.Font = new global::System.Drawing.Font(StringResources.gju(20875), ResourceTables.GetFloat(7));
            this.exportButton.Location = new global::System.Drawing.Point(ResourceTables.GetInt(262), ResourceTables.GetInt(248));
            this.exportButton.Name = StringResources.gju(19533);
            this.exportButton.Size = new global::System.Drawing.Size(ResourceTables.GetInt(249), ResourceTables.GetInt(62));
            this.exportButton.TabIndex = 4;
            this.exportButton.Text = StringResources.gju(20507);
            this.exportButton.UseVisualStyleBackColor = true;
            this.exportButton.Click += new global::System.EventHandler(this.OnCancelClick);
            // 
            // allCheckBox
            // 
            this.allCheckBox.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left)));
            this.allCheckBox.AutoSize = true;
            this.allCheckBox.Location = new global::System.Drawing.Point(ResourceTables.GetInt(59), ResourceTables.GetInt(263));
            this.allCheckBox.Name = StringResources.gju(28443);
            this.allCheckBox.Size = new global::System.Drawing.Size(ResourceTables.GetInt(264), 17);
            this.allCheckBox.TabIndex = 1;
            this.allCheckBox.Text = StringResources.gju(25070);
            this.allCheckBox.UseVisualStyleBackColor = true;
            this.allCheckBox.Visible = false;
            this.allCheckBox.CheckedChanged += new global::System.EventHandler(this.ClearScanFlag);
            // 
            // dataGrid
            // 
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            this.dataGrid.AllowUserToResizeRows = false;
            this.dataGrid.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom)
            | global::System.Windows.Forms.AnchorStyles.Left)
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.dataGrid.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGrid.Location = new global::System.Drawing.Point(11, 19);
            this.dataGrid.MultiSelect = false;
            this.dataGrid.Name = StringResources.gju(25566);
            this.dataGrid.RowHeadersVisible = false;
            this.dataGrid.RowTemplate.Height = ResourceTables.GetInt(139);
            this.dataGrid.SelectionMode = global::System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGrid.Size = new global::System.Drawing.Size(ResourceTables.GetInt(265), ResourceTables.GetInt(266));
            this.dataGrid.TabIndex = 0;
            this.dataGrid.CellBeginEdit += new global::System.Windows.Forms.DataGridViewCellCancelEventHandler(this.OnCellContentClick);
            this.dataGrid.CellEndEdit += new global::System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellContentDoubleClick);
            this.dataGrid.CellValidating += new global::System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.OnCellValidating);
            this.dataGrid.CellValueChanged += new global::System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellContentClick);
            this.dataGrid.CurrentCellDirtyStateChanged += new global::System.EventHandler(this.OnGridLayoutChanged);
            this.dataGrid.EditingControlShowing += new global::System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.OnEditingControlShowing);
            this.dataGrid.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // ScanPosProperty
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(ResourceTables.GetFloat(14), ResourceTables.GetFloat(15));
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(ResourceTables.GetInt(267), ResourceTables.GetInt(268));
            this.Controls.Add(this.allCheckBox);
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.gridGroup);
            this.Controls.Add(this.exportButton);
            this.Font = new global::System.Drawing.Font(StringResources.gju(20875), ResourceTables.GetFloat(7), global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(ResourceTables.GetInt(43))));
            this.ImeMode = global::System.Windows.Forms.ImeMode.Off;
            this.MaximizeBox = false;
            this.MinimumSize = new global::System.Drawing.Size(ResourceTables.GetInt(269), ResourceTables.GetInt(270));
            this.Name = StringResources.gju(24859);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = global::System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringResources.gju(30980);
            this.FormClosed += new global::System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.Load += new global::System.EventHandler(this.InitializeColumns);
            this.contextMenu.ResumeLayout(false);
            this.optionsGroup.ResumeLayout(false);
            this.displayGroup.ResumeLayout(false);
            this.displayGroup.PerformLayout();
            this.gridGroup.ResumeLayout(false);
            this.gridGroup.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        static ScanPosProperty()
        {
            SelectedBackColor = InstanceHolder483.jzm();
            CellBackColor = RangeBarSourceFactory.gzd();
            HighlightBackColor = InstanceHolder484.jzo();
            ButtonBackColor = global::System.Drawing.Color.FromArgb(ResourceTables.GetInt(145), ResourceTables.GetInt(145), ResourceTables.GetInt(168));
            NumberFormat = StringResources.gju(28940) + Const.LONLAT_ROUND_DIGIT;
            CoordinateFormat = StringResources.gju(28940) + Const.MXMY_ROUND_DIGIT;
        }
    }

    internal static class qp { internal static global::System.Drawing.Color hnb() { return global::System.Drawing.Color.Red; } }
    internal static class InstanceHolder483 { internal static global::System.Drawing.Color jzm() { return global::System.Drawing.Color.Yellow; } }
    internal static class RangeBarSourceFactory { internal static global::System.Drawing.Color gzd() { return global::System.Drawing.Color.Pink; } }
    internal static class InstanceHolder484 { internal static global::System.Drawing.Color jzo() { return global::System.Drawing.Color.LightGray; } }
}
