/*
 * Edits the option values of a tree node, which are kept as a model object in an info file inside
 * the node's directory, or creates a new node directory with that file. initialize builds one
 * list-view row per configured option item, filled from the deserialized model; when no model
 * loads, it uses a fresh instance and switches to create mode. Selecting a row swaps a single
 * shared editor control (optionControl) into the group box, and committing the editor through
 * getDataGridViewItem writes its value back to that row. okButton_Click validates the input,
 * creates or renames the directory, copies every row back onto the model by reflection and
 * serializes it. The row text is the working copy, and the model is only updated on OK.
 */
namespace OWLManager.TreeNodeItem
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using Microsoft.VisualBasic.FileIO;
    using OWLManager.Acquisition;
    using OWLManager.OptionItem;
    using OWLManager.UT;
    
    public partial class ParentNodeDialog : NodeDialog
    {
        /// <summary>
        /// Option item definitions from the parent-node option model; each one defines a row, the
        /// model property name behind it, its description and its format.
        /// </summary>
        private List<OptionItemModel> itemModelList;
        /// <summary>
        /// Model instance whose properties are read and written by name through reflection; its
        /// type comes from ReflectionUtil.LoadModel.
        /// </summary>
        private dynamic itemObject;

        // フィールド変数を宣言

        /// <summary>
        /// キャンセルボタン
        /// </summary>
        private System.Windows.Forms.Button cancelButton;
        
        /// <summary>
        /// OKボタン
        /// </summary>
        private System.Windows.Forms.Button okButton;
        
        /// <summary>
        /// リストビュー
        /// </summary>
        private System.Windows.Forms.ListView optionListView;
        
        /// <summary>
        /// itemコラム
        /// </summary>
        private System.Windows.Forms.ColumnHeader itemColumn;
        
        /// <summary>
        /// valueコラム
        /// </summary>
        private System.Windows.Forms.ColumnHeader valueColumn;
        
        /// <summary>
        /// 名前文字列
        /// </summary>
        private System.Windows.Forms.Label nameStaticText;
        
        /// <summary>
        /// 説明文字列
        /// </summary>
        private System.Windows.Forms.Label descriptionStaticText;
        
        /// <summary>
        /// 名前テキストボックス
        /// </summary>
        private System.Windows.Forms.TextBox nameTextBox;
        
        /// <summary>
        /// 編集画面
        /// </summary>
        private System.Windows.Forms.GroupBox viewGroupBox;
        
        /// <summary>
        /// 編集コントロールの配置位置を示すテキストボックス
        /// </summary>
        private System.Windows.Forms.TextBox descriptionTextBox;
        
        /// <summary>
        /// 作成するノード名
        /// </summary>
        public string CreateNodeName
        {
            // Backed by the base dialog's NodeName; in create mode the caller sets it before
            // showing the dialog, and okButton_Click stores the final name here.
            get { return this.NodeName; }
            set { this.NodeName = value; }
        }

        /// <summary>
        /// 親となる選択リストの書式名
        /// </summary>
        private static readonly string ParentListFormatName = "ParentList";
        
        /// <summary>
        /// 親の値に従う選択リストの書式名
        /// </summary>
        private static readonly string ChildListFormatName = "ChildList";

        /// <summary>
        /// ParentNodeDialogのコンストラクタ
        /// </summary>
        /// <param name="callerNode">呼び出し元OWLNode</param>
        public ParentNodeDialog(
            OWLNode callerNode)
        {
            // The controls must exist before initialize fills the list view, and callerNode must
            // be set before it because initialize reads that node's directory.
            this.InitializeComponent();
            this.callerNode = callerNode;
            this.initialize();
        }

        /// <summary>
        /// 値を初期化する
        /// </summary>
        private void initialize()
        {
            this.descriptionTextBox.Hide();

            // デフォルト値を取得
            OptionsModel defaultItemList = OptionModelManager.GetInstance().GetOptionsModel(Const.OPTION_DATA_MODEL_PARENT_NODE);
            OptionItemsModel itemModelList = defaultItemList.GetItemsModel(Const.OPTION_DATA_ITEM_MODEL_DEFAULT_ITEM_LIST);
            this.itemModelList = itemModelList.OptionItems;
            
            // オプション定義モジュールを取得
            string owlInfoModelFile = Path.Combine(this.callerNode.getSrThisName(), Const.OWL_INFO_FILENAME);
            Type objectType = null;
            Type objectAs = null;
            ReflectionUtil.LoadModel(ref objectType, ref objectAs);
            // A null result means no model was loaded, so the dialog treats the node as new.
            this.itemObject = ConfigLoader.Deserialize(owlInfoModelFile, objectType);
            if (this.itemObject != null) {
                this.IsCreateMode = false;
            }
            else {
                this.itemObject = Activator.CreateInstance(objectType);
                this.IsCreateMode = true;
            }

            Type optionType = this.itemObject.GetType();
            
            // Each property named by an item is read as a string; a null value becomes an empty
            // cell in the row.
            for (int i = 0; i < this.itemModelList.Count; i++) {
                PropertyInfo propertyInfo = optionType.GetProperty(this.itemModelList[i].Name);
                string name = (string)propertyInfo.GetValue(this.itemObject, null);
                
                // An empty parent-list value is replaced by the configured default, so the parent
                // combo box starts from that default.
                if (this.itemModelList[i].Format == ParentNodeDialog.ParentListFormatName) {
                    if (string.IsNullOrEmpty(name)) {
                        name = Properties.Settings.Default.DefaultListValue;
                    }
                }
                
                ListViewItem listViewItem = new ListViewItem(new string[]
                    {
                        this.itemModelList[i].Description,
                        name
                    });
                // The Tag ties the row to its item model; getDataGridViewItem finds rows by this
                // reference, and okButton_Click uses it for the required-value checks.
                listViewItem.Tag = this.itemModelList[i];
                
                // リストビューに要素を追加
                this.optionListView.Items.Add(listViewItem);
            }
            
            this.optionListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        /// <summary>
        /// ダイアログが開き始めるときの処理
        /// </summary>
        /// <param name="sender">ダイアログ</param>
        /// <param name="e">イベント</param>
        private void nodeDialog_FormOpening(object sender, EventArgs e)
        {
            // Runs on Load, after initialize has set IsCreateMode. Edit mode shows the node's
            // current name and relabels OK as an update button; create mode shows CreateNodeName.
            if (!this.IsCreateMode) {
                this.okButton.Text = "更新";
                this.Text = this.callerNode.Name + " の編集";
                this.nameTextBox.Text = this.callerNode.Name;
                return;
            }

            this.Text = this.CreateNodeName + " の新規作成";
            this.nameTextBox.Text = this.CreateNodeName;
        }

        /// <summary>
        /// リストビューの選択が変わった時の処理
        /// </summary>
        /// <param name="sender">リストビュー</param>
        /// <param name="e">イベント</param>
        private void optionListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView listView = (ListView)sender;
            // Only one editor exists at a time; the old one is taken out of the group box, and the
            // description label gets back its designer text.
            if (this.optionControl != null) {
                this.viewGroupBox.Controls.Remove(this.optionControl);
                this.descriptionStaticText.Text = "editNameTextStatic";
            }

            if (listView.SelectedItems.Count <= 0) {
                return;
            }

            ListViewItem item = listView.SelectedItems[0];
            OptionItemModel optionModel = (OptionItemModel)item.Tag;
            bool isListItem = false;
            // Parent and child list items can only be set while creating; isListItem drives both
            // the Enabled state below and the note appended to the description.
            if (string.Equals(optionModel.Format, ParentNodeDialog.ParentListFormatName) ||
                string.Equals(optionModel.Format, ParentNodeDialog.ChildListFormatName)) {
                isListItem = true;
            }

            if (this.optionControl != null) {
                // Disposing the old control after removing it releases it before a new editor is
                // built from the row's current text.
                this.optionControl.Dispose();
            }
            
            this.optionControl = OptionUT.GetOptionControl(optionModel, item.SubItems[1].Text);
            // Example: in edit mode a ParentList row gives false || false, so its editor is
            // disabled; an ordinary row stays enabled in both modes.
            this.optionControl.Enabled = this.IsCreateMode || !isListItem;
            this.viewGroupBox.Controls.Add(this.optionControl);
            // The hidden descriptionTextBox only marks the position and size for the editor.
            this.optionControl.Location = this.descriptionTextBox.Location;
            this.optionControl.Size = this.descriptionTextBox.Size;
            this.optionControl.Tag = optionModel;

            // Type names are compared exactly, so subclasses of ComboBox or TextBox enter neither
            // branch.
            if (this.optionControl.GetType().FullName == typeof(ComboBox).FullName) {
                ZaisekiCalcManager calcManager = ZaisekiCalcManager.GetInstance();
                ArrayList valueList;
                string currentValue;
                // The current parent value is read from the row at index 1 and the child value
                // from index 2, and the child choices are filtered by that parent value. These
                // branches therefore depend on the row order given by the default item list.
                if (optionModel.Format == ParentNodeDialog.ParentListFormatName) {
                    valueList = calcManager.GetParentValueList();
                    currentValue = this.optionListView.Items[1].SubItems[1].Text;
                }
                else if (optionModel.Format == ParentNodeDialog.ChildListFormatName) {
                    string parentValue = this.optionListView.Items[1].SubItems[1].Text;
                    valueList = calcManager.GetChildValueList(parentValue);
                    currentValue = this.optionListView.Items[2].SubItems[1].Text;
                }
                else {
                    valueList = new ArrayList();
                    currentValue = null;
                    MessageBox.Show("オプション定義ファイル（" + Const.OPTION_ITEM_XML_FILENAME + "）の書式が正しくありません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                ComboBox comboBox = (ComboBox)this.optionControl;
                int selectedIndex = -1;
                // The loop has no break, so the last entry equal to the current value wins.
                for (int i = 0; i < valueList.Count; i++) {
                    comboBox.Items.Add(valueList[i]);
                    if (Convert.ToString(valueList[i]) == currentValue) {
                        selectedIndex = i;
                    }
                }

                // When nothing matched, the first entry equal to the configured default is chosen.
                // Example: with list A, B, current value C and default B, the index becomes 1.
                // With no default match the index stays -1, and the combo box shows no selection.
                if (valueList.Count < selectedIndex || selectedIndex < 0) {
                    for (int i = 0; i < valueList.Count; i++) {
                        if (Convert.ToString(valueList[i]) == Properties.Settings.Default.DefaultListValue) {
                            selectedIndex = i;
                            break;
                        }
                    }
                }

                // The handler is attached after SelectedIndex is set, so the initial selection
                // does not write back to the row.
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox.SelectedIndex = selectedIndex;
                comboBox.SelectedIndexChanged += new EventHandler(this.optionControl_dataChanged);
            }
            else if (this.optionControl.GetType().FullName == typeof(TextBox).FullName) {
                string originalText = string.Empty;
                TextBox textBox = (TextBox)this.optionControl;
                textBox.KeyDown += new KeyEventHandler(this.optionTextBox_KeyDown);
                // originalText is captured per editor: Enter records the text, and Leave commits
                // only when it has changed, so tabbing through a field does not re-validate an
                // unchanged value.
                textBox.Enter += delegate(object textSender, EventArgs textArgs) {
                    originalText = ((TextBox)textSender).Text;
                };
                textBox.Leave += delegate(object textSender, EventArgs textArgs) {
                    if (originalText != ((TextBox)textSender).Text) {
                        this.getDataGridViewItem();
                    }
                };
            }

            this.descriptionStaticText.Text = optionModel.Description;

            // In create mode the description warns that list values are fixed after creation; in
            // edit mode it marks them as not editable.
            if (this.IsCreateMode) {
                this.descriptionStaticText.Text = this.descriptionStaticText.Text + (isListItem ? "\n作成後は変更できません" : "");
                return;
            }
            
            this.descriptionStaticText.Text = this.descriptionStaticText.Text + (isListItem ? "\n編集不可" : "");
        }

        /// <summary>
        /// optionControlの値が変更された時の処理
        /// </summary>
        /// <param name="sender">オプションコントロール</param>
        /// <param name="e">イベント</param>
        void optionControl_dataChanged(object sender, EventArgs e)
        {
            this.getDataGridViewItem();
        }

        /// <summary>
        /// オプションコントロールでキーを押したときの処理
        /// </summary>
        /// <param name="sender">オプションコントロール</param>
        /// <param name="e">イベントパラメータ</param>
        private void optionTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter commits without leaving the text box; the Leave handler may commit again if
            // the text still differs from what was recorded on Enter.
            if (e.KeyCode == Keys.Enter) {
                this.getDataGridViewItem();
            }
        }

        /// <summary>
        /// リストビューをクリックしたときの処理
        /// </summary>
        /// <param name="sender">リストビュー</param>
        /// <param name="e">イベント</param>
        private void optionListView_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicking a row moves focus to its editor, so the user can type or pick a value
            // straight away.
            if (this.optionControl != null) {
                this.optionControl.Focus();
            }
        }

        /// <summary>
        /// 保存ボタンを押したときの処理
        /// </summary>
        /// <param name="sender">保存ボタン</param>
        /// <param name="e">イベント</param>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute));
            // Message box captions use the assembly title.
            string caption = titleAttribute.Title;
            TreeView treeView = this.callerNode.TreeView;
            string nodeName = this.nameTextBox.Text;
            string nodePath = string.Empty;

            // Each parent or child list row must hold a value; the first empty one stops the save
            // with a warning that names the row.
            foreach (ListViewItem vItem in this.optionListView.Items) {
                OptionItemModel item = vItem.Tag as OptionItemModel;
                if (item == null) {
                    continue;
                }

                bool isEmpty = string.IsNullOrEmpty(vItem.SubItems[1].Text);
                if ((item.Format == ParentNodeDialog.ParentListFormatName && isEmpty) ||
                    (item.Format == ParentNodeDialog.ChildListFormatName && isEmpty)) {
                    MessageBox.Show(vItem.SubItems[0].Text + "が選択されていません。" + vItem.SubItems[0].Text + "を選択してください。", caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // MaxLength (50 in the designer) only limits typing, so a longer name placed in the
            // box by code is caught here.
            if (nodeName.Length > this.nameTextBox.MaxLength) {
                MessageBox.Show("名前が長すぎます。", caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try {
                // Create mode checks the name with CheckNodeName relative to the caller node and
                // makes the new directory under the caller node's path.
                if (this.IsCreateMode) {
                    if (!OwlUtility.CheckNodeName(nodeName, this.callerNode)) {
                        return;
                    }

                    nodePath = OwlUtility.GetNodePath(this.callerNode, nodeName);
                    Directory.CreateDirectory(nodePath);
                    this.CreateNodeName = nodeName;
                }
                else {
                    // Edit mode builds the path under the parent node. When that path equals the
                    // current one, nothing is renamed and nodePath still points to the existing
                    // directory.
                    OWLNode parentNode = (OWLNode)this.callerNode.Parent;
                    string currentPath = this.callerNode.getSrThisName();
                    nodePath = OwlUtility.GetNodePath(parentNode, nodeName);
                    if (!string.Equals(currentPath, nodePath)) {
                        if (!OwlUtility.CheckNodeName(nodeName, parentNode)) {
                            return;
                        }

                        // RenameDirectory takes only the new name and keeps the directory's
                        // location. The tree node is then renamed, the tree is resorted, and the
                        // node is kept visible and selected.
                        FileSystem.RenameDirectory(currentPath, nodeName);
                        this.callerNode.Text = nodeName;
                        this.callerNode.Name = nodeName;
                        treeView.Sort();
                        this.callerNode.EnsureVisible();
                        treeView.SelectedNode = this.callerNode;
                    }
                }
            }
            catch (Exception ex) {
                // Any failure in the directory steps ends the save before the model is written,
                // and the dialog stays open.
                MessageBox.Show("保存に失敗しました。\n" + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Type optionType = this.itemObject.GetType();
            // Rows are matched to items by their description text, and the first match supplies
            // the value; all values are written as strings.
            for (int i = 0; i < this.itemModelList.Count; i++) {
                for (int j = 0; j < this.optionListView.Items.Count; j++) {
                    string description = this.optionListView.Items[j].SubItems[0].Text;
                    if (this.itemModelList[i].Description == description) {
                        PropertyInfo propertyInfo = optionType.GetProperty(this.itemModelList[i].Name);
                        propertyInfo.SetValue(this.itemObject, this.optionListView.Items[j].SubItems[1].Text, null);
                        break;
                    }
                }
            }

            Type objectType = null;
            Type objectAs = null;
            ReflectionUtil.LoadModel(ref objectType, ref objectAs);
            // The file is written into nodePath, which is the new, renamed or unchanged node
            // directory.
            ConfigSaver.Serialize(Path.Combine(nodePath, Const.OWL_INFO_FILENAME), objectType, this.itemObject);

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 編集中の値をリストビューに反映する
        /// </summary>
        private void getDataGridViewItem()
        {
            if (this.optionControl == null) {
                return;
            }

            // The editor's Tag holds the item model assigned when the editor was built.
            OptionItemModel item = (OptionItemModel)this.optionControl.Tag;
            string value = OptionUT.GetOptionValue(this.optionControl, item);
            // An invalid value leaves the row unchanged.
            if (!OptionUT.ValidateOptionValue(this.optionControl, item, value)) {
                return;
            }
            
            foreach (ListViewItem vItem in this.optionListView.Items) {
                if ((OptionItemModel)vItem.Tag != item) {
                    continue;
                }

                vItem.SubItems[1].Text = value;
                // Changing the parent resets the child row at index 2 to the first value listed
                // for the new parent, so the child row shows a value from that parent's list.
                if (item.Format == ParentNodeDialog.ParentListFormatName) {
                    ArrayList childList = ZaisekiCalcManager.GetInstance().GetChildValueList(vItem.SubItems[1].Text);
                    this.optionListView.Items[2].SubItems[1].Text = Convert.ToString(childList[0]);
                }

                break;
            }
        }
        
        /// <summary>
        /// キャンセルボタンを押した時の処理
        /// </summary>
        /// <param name="sender">キャンセルボタン</param>
        /// <param name="e">イベント</param>
        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            // The designer also sets Cancel on the button itself; the dialog closes and nothing is
            // saved.
            DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
