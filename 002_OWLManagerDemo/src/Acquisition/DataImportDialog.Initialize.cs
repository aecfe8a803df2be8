/*
 * Initialize prepares the import dialog for the node it was opened from. It sets up tooltips, the
 * grid columns and grid events, then reads the info file stored beside the node to fill
 * ChosaFolder and ChosaName. Next it restores the three fallback option combos from OWLSetting and
 * branches on the caller. An OWLChosaNode caller loads its saved ChosaData and shows it read-only,
 * with previously imported files as checked rows. Any other caller starts a new ChosaData in edit
 * mode, restores the import defaults and enables drag reordering on the grid. Fields set here
 * (RootNode, Chosa, IsEditMode, JyushuCode, UncheckedText) are the state the event handlers read
 * later.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OWLManager.OptionItem;
using OWLManager.TreeNodeItem;

namespace OWLManager.Acquisition
{
    public partial class DataImportDialog : Form
    {
        /// <summary>
        /// 画面にデータを読み込みます。
        /// </summary>
        /// <param name="callerNode">呼出元ノード</param>
        public void Initialize(OWLNode callerNode)
        {
            // The button's label is captured before the chosa branch below can overwrite it, so
            // the original text stays available in UncheckedText.
            UncheckedText = ModeButton.Text;

            // 各項目のツールチップを設定する
            ToolTip countToolTip = new ToolTip();
            // Each of the four balloon tooltips is its own ToolTip component bound to one control,
            // and all four share the same delay values from the resource table (milliseconds, as
            // WinForms uses).
            countToolTip.IsBalloon = true;
            countToolTip.ToolTipTitle = StringResources.GetString(23515);
            countToolTip.ToolTipIcon = ToolTipIcon.Info;
            countToolTip.InitialDelay = ResourceTables.GetInt(60);
            countToolTip.AutoPopDelay = ResourceTables.GetInt(102);
            countToolTip.SetToolTip(CountLabel, StringResources.GetString(23675));

            ToolTip autoScanToolTip = new ToolTip();
            autoScanToolTip.IsBalloon = true;
            autoScanToolTip.ToolTipTitle = StringResources.GetString(23582);
            autoScanToolTip.ToolTipIcon = ToolTipIcon.Info;
            autoScanToolTip.InitialDelay = ResourceTables.GetInt(60);
            autoScanToolTip.AutoPopDelay = ResourceTables.GetInt(102);
            autoScanToolTip.SetToolTip(AutoScanCheck, StringResources.GetString(23763));

            ToolTip buttonToolTip = new ToolTip();
            buttonToolTip.IsBalloon = true;
            buttonToolTip.ToolTipTitle = StringResources.GetString(23094);
            buttonToolTip.ToolTipIcon = ToolTipIcon.Info;
            buttonToolTip.InitialDelay = ResourceTables.GetInt(60);
            buttonToolTip.AutoPopDelay = ResourceTables.GetInt(102);
            buttonToolTip.SetToolTip(ThirdButton, StringResources.GetString(22860));

            ToolTip checkToolTip = new ToolTip();
            checkToolTip.IsBalloon = true;
            checkToolTip.ToolTipTitle = StringResources.GetString(23064);
            checkToolTip.ToolTipIcon = ToolTipIcon.Info;
            checkToolTip.InitialDelay = ResourceTables.GetInt(60);
            checkToolTip.AutoPopDelay = ResourceTables.GetInt(102);
            checkToolTip.SetToolTip(FirstCheckBox, StringResources.GetString(23199));

            // 一覧の列を設定する
            ImportGrid.Columns.Add(new DataGridViewCheckBoxColumn());
            // Columns are added in a fixed order and everything below addresses them by index 0 to
            // 5, including the row filling that writes Cells[2] and Cells[3], so inserting a
            // column here shifts every one of those references.
            ImportGrid.Columns.Add(DateColumnName, StringResources.GetString(24004));
            ImportGrid.Columns.Add(FieldNameKey, StringResources.GetString(24009));
            ImportGrid.Columns.Add(ResourceText15, StringResources.GetString(23609));
            ImportGrid.Columns.Add(ResourceText16, StringResources.GetString(23134));
            ImportGrid.Columns.Add(ModifiedColumnName, StringResources.GetString(23228));
            // Column 0 is the unnamed checkbox column added above, and it is the only column left
            // editable.
            ImportGrid.Columns[0].Width = ResourceTables.GetInt(103);
            ImportGrid.Columns[0].HeaderText = StringResources.GetString(23034);
            ImportGrid.Columns[1].Width = ResourceTables.GetInt(62);
            ImportGrid.Columns[1].ReadOnly = true;
            ImportGrid.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            ImportGrid.Columns[1].DefaultCellStyle.Alignment = (DataGridViewContentAlignment)ResourceTables.GetInt(37);
            ImportGrid.Columns[2].ReadOnly = true;
            // Only columns 2 and 3 are sortable, and their comparisons go through the SortCompare
            // handler wired below.
            ImportGrid.Columns[2].SortMode = DataGridViewColumnSortMode.Automatic;
            ImportGrid.Columns[2].DefaultCellStyle.Alignment = (DataGridViewContentAlignment)ResourceTables.GetInt(37);
            ImportGrid.Columns[3].ReadOnly = true;
            ImportGrid.Columns[3].SortMode = DataGridViewColumnSortMode.Automatic;
            ImportGrid.Columns[3].DefaultCellStyle.Alignment = (DataGridViewContentAlignment)ResourceTables.GetInt(37);
            ImportGrid.Columns[4].ReadOnly = true;
            ImportGrid.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;
            // Columns 4 and 5 exist but are hidden, so rows can carry their values without showing
            // them.
            ImportGrid.Columns[4].Visible = false;
            ImportGrid.Columns[5].ReadOnly = true;
            ImportGrid.Columns[5].SortMode = DataGridViewColumnSortMode.NotSortable;
            ImportGrid.Columns[5].Visible = false;
            // Giving column 1 the same normal and selected background makes it look like a fixed,
            // non-selectable column.
            ImportGrid.Columns[1].DefaultCellStyle.BackColor = SystemColors.Control;
            ImportGrid.Columns[1].DefaultCellStyle.SelectionBackColor = SystemColors.Control;

            // 一覧のイベントを設定する
            if (SortCompareHandler == null)
            {
                // The handler is created only once and kept in SortCompareHandler, so a later call
                // of Initialize reuses the same delegate instance.
                SortCompareHandler = new DataGridViewSortCompareEventHandler(OnGridSortCompare);
            }
            ImportGrid.SortCompare += SortCompareHandler;
            ImportGrid.CurrentCellDirtyStateChanged += OnGridStateChanged;
            ImportGrid.KeyDown += OnGridKeyDownToggleCheckbox;
            ImportGrid.CellMouseDown += OnGridCellMouseDownToggle;
            ImportGrid.SelectionChanged += OnGridDataError;
            ImportGrid.CellClick += OnGridCellClick;

            // RootNode must be set before the path choice below, which reads its Level and paths.
            RootNode = callerNode;

            // 最上位（調査）ノードかどうかで読込むファイルを変更する
            string xmlFilePath;
            // A chosa-level node reads the info file in its own folder, a child-level node reads
            // the one in its parent's folder, and any other level also falls back to its own
            // folder; for a child at …\A\B the file read is …\A\<OWL_INFO_FILENAME>.
            if (RootNode.Level == Const.NODE_LEVEL_CHOSA)
            {
                xmlFilePath = string.Concat(RootNode.NodePath, System.IO.Path.DirectorySeparatorChar, Const.OWL_INFO_FILENAME);
            }
            else if (RootNode.Level == Const.NODE_LEVEL_CHILD)
            {
                xmlFilePath = string.Concat(RootNode.ParentNodePath, System.IO.Path.DirectorySeparatorChar, Const.OWL_INFO_FILENAME);
            }
            else
            {
                xmlFilePath = string.Concat(RootNode.NodePath, System.IO.Path.DirectorySeparatorChar, Const.OWL_INFO_FILENAME);
            }

            // 設定情報の取得
            Type actualType = null;
            Type isListType = null;
            // LoadModel fills both types through ref; actualType is used right here for the
            // project settings, while isListType is kept for the jyushu settings read in the
            // edit-mode branch.
            ReflectionUtil.LoadModel(ref actualType, ref isListType);
            dynamic settings = ConfigLoader.Deserialize(xmlFilePath, actualType);

            // InvokeMember with GetProperty reads a public instance property by the name taken
            // from the string resources, so the settings type does not need to be known at compile
            // time.
            ChosaFolder = settings.GetType().InvokeMember(StringResources.GetString(23011),
                System.Reflection.BindingFlags.GetProperty | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public,
                null, settings, null);

            ChosaName = settings.GetType().InvokeMember(StringResources.GetString(22998),
                 System.Reflection.BindingFlags.GetProperty | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public,
                 null, settings, null);

            // 各選択肢を初期化する
            ThirdComboBox.DataSource = ComBoItemModel.GetDatasource();
            ThirdComboBox.DisplayMember = Const.COLUMN_TYPE_DISPLAY;
            ThirdComboBox.ValueMember = Const.COLUMN_TYPE_VALUE;
            ThirdComboBox.SelectedIndexChanged += OnFirstComboChanged;

            SecondComboBox.DataSource = ComBoItemModel.GetDatasource();
            SecondComboBox.DisplayMember = Const.COLUMN_TYPE_DISPLAY;
            SecondComboBox.ValueMember = Const.COLUMN_TYPE_VALUE;
            SecondComboBox.SelectedIndexChanged += OnThirdComboChanged;

            FirstComboBox.DataSource = ComBoItemModel.GetDatasource();
            FirstComboBox.DisplayMember = Const.COLUMN_TYPE_DISPLAY;
            FirstComboBox.ValueMember = Const.COLUMN_TYPE_VALUE;
            FirstComboBox.SelectedIndexChanged += OnSecondComboChanged;

            // 設定に応じて各項目を表示状態にする
            OWLSetting setting = OWLSetting.LoadSetting();

            // Each text box is editable only when its combo's saved behavior equals
            // REFLECTER_BEHAVIOR_COMMENT; for example, if Value_Behavior equals that constant,
            // SecondValueBox is enabled, otherwise it shows the saved value disabled.
            EighthTextBox.Text = setting.FallBack_Display;
            ThirdComboBox.SelectedIndex = setting.FallBack_Behavior;
            EighthTextBox.Enabled = (ThirdComboBox.SelectedIndex == Const.REFLECTER_BEHAVIOR_COMMENT);

            SecondValueBox.Text = setting.FallBack_Value;
            SecondComboBox.SelectedIndex = setting.Value_Behavior;
            SecondValueBox.Enabled = (SecondComboBox.SelectedIndex == Const.REFLECTER_BEHAVIOR_COMMENT);

            FirstValueBox.Text = setting.Omit_Value;
            FirstComboBox.SelectedIndex = setting.Omit_Behavior;
            FirstValueBox.Enabled = (FirstComboBox.SelectedIndex == Const.REFLECTER_BEHAVIOR_COMMENT);

            OWLSetting.LoadSetting();

            // A chosa caller opens the dialog as a viewer: filtering and scan controls are hidden
            // or disabled, IsEditMode is false and the checkbox column is hidden.
            if (RootNode is OWLChosaNode)
            {
                // 調査ノードからの呼出時は参照のみとする
                AutoScanCheck.Visible = false;
                FilterGroup.Visible = false;
                SecondCheckBox.Visible = false;
                FifthGroupBox.Enabled = false;
                FourthGroupBox.Enabled = false;
                ExcludeCheck.Enabled = false;
                IsEditMode = false;
                ModeButton.Text = StringResources.GetString(22581);
                this.Text = StringResources.GetString(22995);
                ThirdButton.Enabled = false;
                FirstCheckBox.Enabled = false;
                ImportGrid.Columns[0].Visible = IsEditMode;

                OWLChosaNode chosa = (OWLChosaNode)RootNode;
                // The chosa data file is found in the node's folder, named after ChosaData.Name
                // plus a suffix from the string resources; if Load returns null, the fields below
                // stay unfilled.
                Chosa = ChosaData.Load(System.IO.Path.Combine(chosa.NodePath, chosa.ChosaData.Name + StringResources.GetString(22984)));

                if (Chosa != null)
                {
                    NameTextBox.Text = Chosa.Name;
                    PathBox.Text = chosa.NodePath;
                    FilePath = PathBox.Text;

                    // An interval above the threshold makes the filter group and its checkbox
                    // visible but disabled, so the stored interval is shown without being
                    // editable.
                    if (Chosa.Interval > ResourceTables.GetDouble(0))
                    {
                        FifthTextBox.Text = Chosa.Interval.ToString();
                        FilterGroup.Visible = true;
                        SecondCheckBox.Visible = true;
                        FilterGroup.Enabled = false;
                        SecondCheckBox.Enabled = false;
                    }

                    // JyushuCode is set to null explicitly when the key is absent, so a value from
                    // an earlier call cannot remain.
                    if (Chosa.OptionData.ContainsKey(Const.OPTION_DATA_KEY_JYUSHU))
                    {
                        JyushuCode = Chosa.OptionData[Const.OPTION_DATA_KEY_JYUSHU];
                    }
                    else
                    {
                        JyushuCode = null;
                    }

                    HintLabel.Text = StringResources.GetString(22575);
                    HintLabel.ForeColor = Color.Red;

                    // 既にインポートされている場合
                    List<string> importedFiles = Chosa.ImportFiles;
                    // Each previously imported file becomes one checked row with the file name in
                    // column 2 and a fixed status text in column 3; with zero files no rows are
                    // added.
                    if (importedFiles.Count > 0)
                    {
                        for (int i = 0; i < importedFiles.Count; i++)
                        {
                            int rowNo = ImportGrid.Rows.Add(new DataGridViewRow());
                            ImportGrid.Rows[rowNo].Cells[0].Value = true;
                            ImportGrid.Rows[rowNo].Cells[2].Value = importedFiles[i];
                            ImportGrid.Rows[rowNo].Cells[3].Value = StringResources.GetString(22630);
                        }
                        this.Invalidate();
                    }

                    // Enabled plus ReadOnly lets the user select the text in the box without
                    // changing it, and focus is moved to the label so no input control starts
                    // focused.
                    FourthTextBox.Enabled = true;
                    FourthTextBox.ReadOnly = true;
                    FourthLabel.Focus();
                }
            }
            else
            {
                // 取込時の設定を初期化する
                FilterGroup.Enabled = false;
                // Any non-chosa caller gets an editable dialog backed by a new empty ChosaData
                // that the option list below fills.
                RootNode = RootNode as OWLChildNode;
                IsEditMode = true;
                Chosa = new ChosaData();
                // The first checkbox is usable only when LoadNumberingFile(true) reports at least
                // one entry.
                FirstCheckBox.Enabled = (LoadNumberingFile(true) > 0);

                OWLSetting chosaSetting = OWLSetting.LoadSetting();
                    UT.OwlUtility.SetNumericTextBox(FifthTextBox, 3, false, false, false);
                // The saved interval is shown using a format string from the resources after the
                // box is set up for numeric input.
                FifthTextBox.Text = chosaSetting.Interval.ToString(StringResources.GetString(20797));
                Chosa.TimeInterval = ResourceTables.GetInt(60);
                Chosa.Distance = chosaSetting.Distance;

                string modeToolTipText = StringResources.GetString(22626);
                ToolTip modeToolTip = new ToolTip();
                modeToolTip.IsBalloon = true;
                modeToolTip.ToolTipTitle = StringResources.GetString(22660);
                modeToolTip.ToolTipIcon = ToolTipIcon.Info;
                modeToolTip.InitialDelay = ResourceTables.GetInt(28);
                modeToolTip.AutoPopDelay = ResourceTables.GetInt(102);
                modeToolTip.SetToolTip(ModeRadioB, modeToolTipText);
                // The two radio buttons share one tooltip instance and the same text.
                modeToolTip.SetToolTip(FirstRadioButton, modeToolTipText);

                // Saved ImportMode 0, 2 and 3 select their own radio buttons, and any other value,
                // 1 included, selects ModeRadioC.
                switch (chosaSetting.ImportMode)
                {
                    case 0:
                        FourthRadioButton.Checked = true;
                        break;
                    case 2:
                        ModeRadioB.Checked = true;
                        break;
                    case 3:
                        FirstRadioButton.Checked = true;
                        break;
                    default:
                        ModeRadioC.Checked = true;
                        break;
                }

                string jyushuFilePath = string.Concat(RootNode.NodePath, System.IO.Path.DirectorySeparatorChar, Const.OWL_INFO_FILENAME);
                // The jyushu code comes from the node's own info file read as isListType; if that
                // returns null, JyushuCode keeps whatever value it already had.
                dynamic jyushuSetting = ConfigLoader.Deserialize(jyushuFilePath, isListType);
                if (jyushuSetting != null)
                {
                    JyushuCode = jyushuSetting.GetType().InvokeMember(StringResources.GetString(22753),
                        System.Reflection.BindingFlags.GetProperty | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public,
                        null, jyushuSetting, null);
                }

                // 一覧の並べ替え用のイベントを設定する
                ImportGrid.AllowDrop = true;
                ImportGrid.MouseDown += OnGridMouseDown;
                ImportGrid.MouseUp += OnGridMouseUp;
                ImportGrid.MouseMove += OnGridMouseMove;
                ImportGrid.DragOver += OnGridDragOver;
                ImportGrid.CellPainting += OnGridCellPainting;
                ImportGrid.DragDrop += OnGridDragDrop;
                ImportGrid.DragLeave += ResetDragRowIndex;
            }

            // オプション項目の一覧を設定する
            OptionsModel optionsModel = OptionModelManager.GetInstance().GetOptionsModel(Const.OPTION_DATA_MODEL_CHOSA_DATA);
            OptionItemsModel itemsModel = optionsModel.GetItemsModel(Const.OPTION_DATA_ITEM_MODEL_DEFAULT_ITEM_LIST);
            List<OptionItemModel> items = itemsModel.OptionItems;
            ListView.ListViewItemCollection listItems = FileListView.Items;
            for (int i = 0; i < items.Count; i++)
            {
                bool hidden = false;
                // An item is skipped only when Hidden parses as true; an empty or unparsable
                // Hidden value leaves the item shown.
                if (bool.TryParse(items[i].Hidden, out hidden) && hidden)
                {
                    continue;
                }

                ListViewItem listItem = new ListViewItem(new string[] { items[i].Name, string.Empty });
                listItem.Tag = items[i];
                listItems.Add(listItem);

                if (IsEditMode)
                {
                    // In edit mode every shown item gets an empty entry in the new ChosaData, and
                    // the jyushu item is prefilled in both the list and the data when JyushuCode
                    // is non-empty; hidden items get no entry.
                    Chosa.OptionData.Add(items[i].Name, string.Empty);
                    if (items[i].Name == Const.OPTION_DATA_KEY_JYUSHU && !string.IsNullOrEmpty(JyushuCode))
                    {
                        listItem.SubItems[1].Text = JyushuCode;
                        Chosa.OptionData[Const.OPTION_DATA_KEY_JYUSHU] = JyushuCode;
                    }
                }
                else if (Chosa != null && Chosa.OptionData.ContainsKey(items[i].Name))
                {
                    // In view mode the stored value is shown when the loaded data has that key;
                    // otherwise, or when Chosa is null, the value column stays empty.
                    listItem.SubItems[1].Text = Chosa.OptionData[items[i].Name];
                }
            }
            // Columns are sized to their header text rather than to the values filled in above.
            FileListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

            this.Invalidate();
        }
    }
}
