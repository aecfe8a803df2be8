/*
 * Builds the upper tree node, whose menu matches the child node's. The delete label is prefixed
 * with the setting name. The create label is prefixed with the intent name, so the create entry
 * here is named for the child kind. The icon key comes from a property lookup, not a fixed enum
 * value.
 */
using System;
using System.Windows.Forms;
using OWLManager.UT;
namespace OWLManager.TreeNodeItem
{
    public class OWLParentNode : OWLNode
    {
        public event OWLNodeCreateEventHandler ChildNodeCreateEventHandler;
        public event OWLNodePropertyChangeEventHandler PropertyChangeEventHandler;
        public OWLParentNode(String labelText) : base(labelText)
        {
            // Name and Text share the label, which keeps key lookups in the parent collection
            // consistent with the shown text.
            this.Name = labelText;
            this.Text = labelText;
            // The setting is read once here; the labels do not follow later setting changes.
            this.ContextMenuStrip = CreateContextMenuStrip();
            this.ImageKey = OWLUtils.getProperty(Const.IMGKEY_OWL);
            this.SelectedImageKey = OWLUtils.getProperty(Const.IMGKEY_OWL);
        }

        public override ContextMenuStrip CreateContextMenuStrip()
        {
            ToolStripMenuItem deleteNodeMenu;
            OWLSetting setting = OWLSetting.LoadSetting();
            string className = OWLUtils.getSettingName(setting);
            ContextMenuStrip _contextMenuStrip = new ContextMenuStrip();
            deleteNodeMenu = new ToolStripMenuItem(className + OWLLocalizedText.NODE_DELETE, null, (sender, e) =>
                {
                    // Deletes whatever node is selected in the tree, cast to OWLNode; a selection
                    // of another node type makes the cast throw.
                    OWLBaseNodeOperator.deleteNode(this, (OWLNode)this.TreeView.SelectedNode);
                });
            _contextMenuStrip.Items.Add(deleteNodeMenu);
            _contextMenuStrip.Items.Add((new ToolStripSeparator()));
            ToolStripMenuItem openFolderMenu = new ToolStripMenuItem(OWLLocalizedText.OPEN_FOLDER, null, (sender, e) =>
                {
                    OWLNode thisNode = (OWLNode)this.TreeView.SelectedNode;
                    // Opens the selected node's absolute path, placed between two
                    // Const.DOUBLE_COTATIONMARK values, through Const.SHELL_COMMAND.
                    OWLUtils.execute(Const.SHELL_COMMAND,
                        Const.EXPLORER_OPEN_COMMANDLINE + Const.DOUBLE_COTATIONMARK + OWLUtils.getAbsolutePath(thisNode) + Const.DOUBLE_COTATIONMARK);
                });
            _contextMenuStrip.Items.Add(openFolderMenu);
            _contextMenuStrip.Items.Add(new ToolStripSeparator());
            // The handler getters are read later, not now, because no subscriber can exist while
            // the constructor is still running.
            _contextMenuStrip.Items.Add(CreateNodeCreateMenuItem(OWLPropertyName.getIntentName(setting) + OWLLocalizedText.NODE_CREATE, () => this.ChildNodeCreateEventHandler));
            _contextMenuStrip.Items.Add(CreateNodePropertyMenuItem(() => new ParentNodeDialog(this), () => this.PropertyChangeEventHandler));
            return _contextMenuStrip;
        }
    }
}
