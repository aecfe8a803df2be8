/*
 * Runs a WinForms dialog that creates or edits a child node in a tree where each node is a folder
 * holding an info file serialized from a model type that ReflectionUtil.LoadModel supplies at
 * runtime. The constructor's initialize call picks create or edit mode from the caller node's
 * type, loads or instantiates the model, reads department names from the parent folder's info file
 * and fills the property list from the child-node option definitions. Selecting a row swaps in an
 * editor control from OptionUT, and committing that editor writes its value back into the row. OK
 * validates, creates or renames the folder, copies the row values into the model by reflection and
 * serializes it into the node folder.
 */
using Microsoft.CSharp.RuntimeBinder;
using OWLManager.Acquisition;
using OWLManager.OptionItem;
using OWLManager.UT;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace OWLManager.TreeNodeItem
{
    public class ChildNodeDialog : NodeDialog
    {
        /// <summary>
        /// Option definitions for child nodes; each Name must match a public string property of the
        /// model type, and their order sets the row order in the list view.
        /// </summary>
        private List<OptionItemModel> optionItemProperties;
        /// <summary>
        /// Model being edited, held as dynamic because its type is only known at runtime: a new
        /// instance in create mode, the deserialized node info in edit mode.
        /// </summary>
        private dynamic objParent;
        /// <summary>
        /// Filled from the parent folder's info file and left null when that file yields nothing,
        /// which the combo box path checks before asking for a list.
        /// </summary>
        private string DepartmentName;
        private string subDepartmentName;
        /// <summary>
        /// Format value marking an option whose value is picked from the list returned by
        /// GetJyushuList; initialize, the selection handler and the OK handler all compare against
        /// it.
        /// </summary>
        private static readonly string COMBOBOXTYPE_COMPARE_STRING = GUIDOC.rChildNodeDialog.StringSelect;

        private IContainer components = null;
        private TextBox txtNodeName;
        private Button button_OK;
        private Button button_Cancel;
        private Label lblInformation;
        private Label lblPropetyInfomation;
        private ListView listView_Propeties;
        private ColumnHeader ColumnHeader_Key;
        private ColumnHeader ColumnHeader_Value;
        private GroupBox groupBox3;
        private TextBox txtDescription;

        public ChildNodeDialog(OWLNode callerNode)
        {
            // InitializeComponent must run first because initialize fills listView_Propeties and
            // reads txtDescription, and callerNode must be set before initialize reads it.
            this.InitializeComponent();
            this.callerNode = callerNode;
            this.initialize();
        }

        private void initialize()
        {
            // txtDescription only reserves a spot: its location and size are copied onto each
            // editor control built for the selected row.
            this.txtDescription.Hide();
            Type infoType = null;
            Type objectType = null;
            // infoType describes the parent folder's info file, objectType the node's own model.
            ReflectionUtil.LoadModel(ref infoType, ref objectType);
            //指定したタイプのオプションプロパティファイルを取得
            OptionsModel options = OptionModelManager.GetInstance().GetOptionsModel(Const.OPTION_DATA_MODEL_CHILD_NODE);
            OptionItemsModel items = options.GetItemsModel(Const.OPTION_DATA_ITEM_MODEL_DEFAULT_ITEM_LIST);
            this.optionItemProperties = items.OptionItems;
            string rootName = string.Empty;

            // A parent node as caller means a new child is created under it; a child node as
            // caller means that child is edited.
            if (callerNode is OWLParentNode)
            {
                this.IsCreateMode = true;
                rootName = callerNode.GetPhysicalPath();
                objParent = Activator.CreateInstance(objectType);
            }
            else
            if (callerNode is OWLChildNode)
            {
                // rootName ends up as the folder whose info file supplies the department names:
                // the caller's folder when creating, the edited node's parent folder when editing.
                rootName = callerNode.GetParentPhysicalPath();
                this.IsCreateMode = false;
                string fileName = callerNode.GetPhysicalPath() + Path.DirectorySeparatorChar + Const.OWL_INFO_FILENAME;
                dynamic result = ConfigLoader.Deserialize(fileName, objectType);
                // When Deserialize returns null a fresh instance is used, so the dialog still
                // opens with default property values.
                if (result != null)
                {
                    this.objParent = result;
                }
                else
                {
                    this.objParent = Activator.CreateInstance(objectType);
                }
            }

            rootName = rootName + Path.DirectorySeparatorChar + Const.OWL_INFO_FILENAME;
            dynamic info = ConfigLoader.Deserialize(rootName, infoType);
            if (info != null)
            {
                this.DepartmentName = info.DepartmentName;
                this.subDepartmentName = info.SubDepartmentName;
            }

            Type type = this.objParent.GetType();
            for (int i = 0; i < this.optionItemProperties.Count; i++)
            {
                // Each value is read by reflection and cast to string, so every option name must
                // be a string property of the model type.
                PropertyInfo property = type.GetProperty(this.optionItemProperties[i].Name);
                string value = (string)property.GetValue(this.objParent, null);

                if (this.optionItemProperties[i].Format == COMBOBOXTYPE_COMPARE_STRING)
                {
                    // An empty select-type value gets the first entry for the department pair,
                    // e.g. a list of "A", "B" gives "A"; that list must then have at least one
                    // entry.
                    if (string.IsNullOrEmpty(value))
                    {
                        ZaisekiCalcManager manager = ZaisekiCalcManager.GetInstance();
                        ArrayList list = manager.GetJyushuList(this.DepartmentName, this.subDepartmentName);
                        value = list[0].ToString();
                    }
                }

                ListViewItem item = new ListViewItem(new string[] { this.optionItemProperties[i].Name, value });
                // The Tag keeps the option definition so later handlers can find it;
                // SetDataToListViewValue matches rows by reference to this same object.
                item.Tag = this.optionItemProperties[i];

                this.listView_Propeties.Items.Add(item);
            }

            this.listView_Propeties.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        /// <summary>
        /// Create mode prefills the node name with the node type name; edit mode relabels OK as
        /// Change and shows the current name.
        /// </summary>
        private void ChildNodeDialog_Shown(object sender, EventArgs e)
        {
            if (this.IsCreateMode)
            {
                this.Text = this.NodeTypeName + " - Create";
                this.txtNodeName.Text = this.NodeTypeName;
                return;
            }

            this.button_OK.Text = "Change";
            this.Text = this.callerNode.Text + " - Edit";
            this.txtNodeName.Text = this.callerNode.Text;
        }

        /// <summary>
        /// Rebuilds the editor for the selected row; the old editor is removed first so groupBox3
        /// holds at most one, and a cleared selection leaves none.
        /// </summary>
        private void do_onListViewTagChanged(object sender, EventArgs e)
        {
            ListView listView = (ListView)sender;

            if (this.optionControl != null)
            {
                this.groupBox3.Controls.Remove(this.optionControl);
                this.lblPropetyInfomation.Text = "-";
            }

            if (listView.SelectedItems.Count <= 0)
            {
                return;
            }

            ListViewItem item = listView.SelectedItems[0];
            OptionItemModel model = (OptionItemModel)item.Tag;
            bool isComboBox = false;
            if (model.Format == COMBOBOXTYPE_COMPARE_STRING)
            {
                isComboBox = true;
            }

            if (this.optionControl != null)
            {
                this.optionControl.Dispose();
            }

            this.optionControl = OptionUT.GetOptionControl(model, item.SubItems[1].Text);
            // Select-type rows can be changed only while creating; other rows stay editable in
            // both modes.
            this.optionControl.Enabled = this.IsCreateMode || !isComboBox;
            this.groupBox3.Controls.Add(this.optionControl);
            this.optionControl.Location = this.txtDescription.Location;
            this.optionControl.Size = this.txtDescription.Size;
            this.optionControl.Tag = model;

            // Exact type comparison, so only a plain ComboBox or TextBox gets this extra wiring.
            if (this.optionControl.GetType() == typeof(ComboBox))
            {
                ZaisekiCalcManager manager = ZaisekiCalcManager.GetInstance();
                ArrayList list;
                string selectedValue;

                if (model.Format == COMBOBOXTYPE_COMPARE_STRING)
                {
                    if (!string.IsNullOrEmpty(this.DepartmentName) && !string.IsNullOrEmpty(this.subDepartmentName))
                    {
                        list = manager.GetJyushuList(this.DepartmentName, this.subDepartmentName);
                        selectedValue = item.SubItems[1].Text;
                    }
                    else
                    {
                        list = new ArrayList();
                        selectedValue = null;
                        MessageBox.Show("The department is not set.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    // A combo box for an option that isn't select-type is reported as a bad option
                    // file and left empty.
                    list = new ArrayList();
                    selectedValue = null;
                    MessageBox.Show("The option file " + Const.OPTION_ITEM_XML_FILENAME + " is invalid.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                ComboBox comboBox = (ComboBox)this.optionControl;
                // selectedIndex stays 0 when nothing matches, so the first entry is shown; e.g.
                // entries "A", "B", "C" with value "B" give 1, and duplicates keep the last match.
                int selectedIndex = 0;
                for (int i = 0; i < list.Count; i++)
                {
                    comboBox.Items.Add(list[i]);
                    if (list[i].ToString() == selectedValue)
                    {
                        selectedIndex = i;
                    }
                }
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                // With an empty list the count is 0, not above 0, so no index is assigned.
                if (list.Count > selectedIndex)
                {
                    comboBox.SelectedIndex = selectedIndex;
                }
                // The handler is attached after the preset selection, so setting SelectedIndex
                // above does not trigger a write-back.
                comboBox.SelectedIndexChanged += new EventHandler(this.OnItemSelected);
            }
            else if (this.optionControl.GetType() == typeof(TextBox))
            {
                // A new tracker per editor records the text on focus and commits on leaving only
                // if it changed; its initial empty text is replaced at the first GotFocus.
                NameEditTracker tracker = new NameEditTracker();
                tracker.owner = this;
                TextBox textBox = (TextBox)this.optionControl;
                tracker.lastText = string.Empty;
                textBox.KeyDown += new KeyEventHandler(this.do_OnOptionTextBoxKeyDown);
                textBox.GotFocus += new EventHandler(tracker.CaptureText);
                textBox.LostFocus += new EventHandler(tracker.NotifyIfChanged);
            }

            this.lblPropetyInfomation.Text = model.Name;

            if (this.IsCreateMode)
            {
                this.lblPropetyInfomation.Text = this.lblPropetyInfomation.Text + (isComboBox ? " (select)" : "");
                return;
            }
            this.lblPropetyInfomation.Text = this.lblPropetyInfomation.Text + (isComboBox ? " (read only)" : "");
        }

        /// <summary>
        /// Commits the current editor: reads its value, validates it, and writes it into the row
        /// sharing the same option object; an invalid value leaves the row unchanged, and the rows
        /// are the only store until OK.
        /// </summary>
        private void SetDataToListViewValue()
        {
            if (this.optionControl == null)
            {
                return;
            }

            OptionItemModel model = (OptionItemModel)this.optionControl.Tag;
            string value = OptionUT.GetOptionValue(this.optionControl, model);

            if (!OptionUT.ValidateOptionValue(this.optionControl, model, value))
            {
                return;
            }

            foreach (ListViewItem item in this.listView_Propeties.Items)
            {
                if ((OptionItemModel)item.Tag == model)
                {
                    item.SubItems[1].Text = value;
                    break;
                }
            }
        }

        private void do_OnOptionTextBoxMouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.optionControl != null)
            {
                this.optionControl.Focus();
            }
        }

        private void OnItemSelected(object sender, EventArgs e)
        {
            this.SetDataToListViewValue();
        }

        private void do_OnOptionTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.SetDataToListViewValue();
            }
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        /// <summary>
        /// Order matters: field checks, then folder creation or rename, then copying rows into the
        /// model and saving, so the save path always points at the folder just handled.
        /// </summary>
        private void OnButtonClicked(object sender, EventArgs e)
        {
            TreeView treeView = this.callerNode.TreeView;
            string name = this.txtNodeName.Text;
            string path = string.Empty;
            Assembly assembly = Assembly.GetExecutingAssembly();
            AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute));
            string title = titleAttribute.Title;

            foreach (ListViewItem item in this.listView_Propeties.Items)
            {
                OptionItemModel model = item.Tag as OptionItemModel;

                // Any select-type row still empty blocks saving with a warning naming that
                // property.
                if (model != null && model.Format == COMBOBOXTYPE_COMPARE_STRING && string.IsNullOrEmpty(item.SubItems[1].Text))
                {
                    MessageBox.Show(item.SubItems[0].Text + GUIDOC.rChildNodeDialog.PropetyName + item.SubItems[0].Text + GUIDOC.rChildNodeDialog.Input, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // MaxLength limits typing only, not text set in code such as the prefilled type name,
            // so the length is checked again here.
            if (name.Length > this.txtNodeName.MaxLength)
            {
                MessageBox.Show(GUIDOC.rChildNodeDialog.MaxTextLength, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                if (this.IsCreateMode)
                {
                    // A rejected name returns without closing, so the user can correct it.
                    if (!OwlUtility.CheckNodeName(name, this.callerNode))
                    {
                        return;
                    }
                    path = OwlUtility.GetNodePath(this.callerNode, name);
                    Directory.CreateDirectory(path);
                    this.NodeName = name;
                }
                else
                {
                    OWLNode parentNode = (OWLNode)this.callerNode.Parent;
                    string oldPath = this.callerNode.GetPhysicalPath();
                    path = OwlUtility.GetNodePath(parentNode, name);

                    // When the name is unchanged the path equals oldPath, so no rename or name
                    // check happens and the save below goes to the same folder.
                    if (oldPath != path)
                    {
                        if (!OwlUtility.CheckNodeName(name, parentNode))
                        {
                            return;
                        }
                        // RenameDirectory takes the new folder name, not a full path; the tree
                        // node is then renamed, re-sorted and reselected to match.
                        Microsoft.VisualBasic.FileIO.FileSystem.RenameDirectory(oldPath, name);
                        this.callerNode.Text = name;
                        this.callerNode.Name = name;
                        treeView.Sort();
                        this.callerNode.EnsureVisible();
                        treeView.SelectedNode = this.callerNode;
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(GUIDOC.rChildNodeDialog.FailureToCreateNodes + LogUtility.GetExcpMessageAll(exception), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Type type = this.objParent.GetType();
            // For each option, finds the row whose key equals its name and writes that row's
            // string value into the model property.
            for (int i = 0; i < this.optionItemProperties.Count; i++)
            {
                for (int j = 0; j < this.listView_Propeties.Items.Count; j++)
                {
                    string key = this.listView_Propeties.Items[j].SubItems[0].Text;
                    if (this.optionItemProperties[i].Name == key)
                    {
                        PropertyInfo property = type.GetProperty(this.optionItemProperties[i].Name);
                        property.SetValue(this.objParent, this.listView_Propeties.Items[j].SubItems[1].Text, null);
                        break;
                    }
                }
            }

            Type infoType = null;
            Type objectType = null;
            // Only objectType is needed here, to serialize the model into the node's info file.
            ReflectionUtil.LoadModel(ref infoType, ref objectType);
            ConfigSaver.Serialize(path + Path.DirectorySeparatorChar + Const.OWL_INFO_FILENAME, objectType, this.objParent);

            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtNodeName = new TextBox();
            this.button_Cancel = new Button();
            this.button_OK = new Button();
            this.lblInformation = new Label();
            this.lblPropetyInfomation = new Label();
            this.listView_Propeties = new ListView();
            this.ColumnHeader_Key = new ColumnHeader();
            this.ColumnHeader_Value = new ColumnHeader();
            this.groupBox3 = new GroupBox();
            this.txtDescription = new TextBox();
            this.groupBox3.SuspendLayout();
            base.SuspendLayout();
            // 
            // txtNodeName
            // 
            this.txtNodeName.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.txtNodeName.Location = new Point(88, 19);
            this.txtNodeName.MaxLength = 100;
            this.txtNodeName.Name = "txtNodeName";
            this.txtNodeName.Size = new Size(346, 19);
            this.txtNodeName.TabIndex = 3;
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Location = new Point(377, 300);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new Size(75, 23);
            this.button_Cancel.TabIndex = 7;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_OK
            // 
            this.button_OK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.button_OK.Location = new Point(296, 300);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new Size(75, 23);
            this.button_OK.TabIndex = 6;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.OnButtonClicked);
            // 
            // lblInformation
            // 
            this.lblInformation.AutoSize = true;
            this.lblInformation.Location = new Point(6, 22);
            this.lblInformation.Name = "lblInformation";
            this.lblInformation.Size = new Size(59, 12);
            this.lblInformation.TabIndex = 0;
            this.lblInformation.Text = "Node name";
            // 
            // lblPropetyInfomation
            // 
            this.lblPropetyInfomation.AutoSize = true;
            this.lblPropetyInfomation.Location = new Point(6, 235);
            this.lblPropetyInfomation.Name = "lblPropetyInfomation";
            this.lblPropetyInfomation.Size = new Size(11, 12);
            this.lblPropetyInfomation.TabIndex = 1;
            this.lblPropetyInfomation.Text = "-";
            // 
            // listView_Propeties
            // 
            this.listView_Propeties.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.listView_Propeties.Columns.AddRange(new ColumnHeader[] {
            this.ColumnHeader_Key,
            this.ColumnHeader_Value});
            this.listView_Propeties.FullRowSelect = true;
            this.listView_Propeties.GridLines = true;
            this.listView_Propeties.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listView_Propeties.HideSelection = false;
            this.listView_Propeties.Location = new Point(8, 47);
            this.listView_Propeties.Name = "listView_Propeties";
            this.listView_Propeties.Size = new Size(426, 180);
            this.listView_Propeties.TabIndex = 2;
            this.listView_Propeties.UseCompatibleStateImageBehavior = false;
            this.listView_Propeties.View = View.Details;
            this.listView_Propeties.SelectedIndexChanged += new System.EventHandler(this.do_onListViewTagChanged);
            this.listView_Propeties.MouseDoubleClick += new MouseEventHandler(this.do_OnOptionTextBoxMouseDoubleClick);
            // 
            // ColumnHeader_Key
            // 
            this.ColumnHeader_Key.Text = "Property";
            // 
            // ColumnHeader_Value
            // 
            this.ColumnHeader_Value.Text = "Value";
            this.ColumnHeader_Value.Width = 280;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.txtDescription);
            this.groupBox3.Controls.Add(this.lblInformation);
            this.groupBox3.Controls.Add(this.lblPropetyInfomation);
            this.groupBox3.Controls.Add(this.listView_Propeties);
            this.groupBox3.Controls.Add(this.txtNodeName);
            this.groupBox3.Location = new Point(12, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(440, 282);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Node";
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.txtDescription.Location = new Point(8, 252);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new Size(426, 19);
            this.txtDescription.TabIndex = 4;
            // 
            // ChildNodeDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(464, 335);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChildNodeDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ChildNodeDialog";
            base.Shown += new System.EventHandler(this.ChildNodeDialog_Shown);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Holds one TextBox editor's text from when it gained focus; it is kept alive only by the
        /// event handlers attached to that editor.
        /// </summary>
        internal sealed class NameEditTracker
        {
            public string lastText;
            public ChildNodeDialog owner;

            public void CaptureText(object sender, EventArgs e)
            {
                this.lastText = ((TextBox)sender).Text;
            }

            public void NotifyIfChanged(object sender, EventArgs e)
            {
                // Commits only on an actual change, so tabbing through the editor without edits
                // does not rerun validation.
                if (this.lastText != ((TextBox)sender).Text)
                {
                    this.owner.SetDataToListViewValue();
                }
            }
        }
    }
}
