using System;
using System.Windows.Forms;
using OWLManager.UT;
namespace OWLManager.TreeNodeItem
{
    public class OWLChildNode : OWLNode
    {
        public event OWLNodeCreateEventHandler ChildNodeCreateEventHandler;
        public event OWLNodePropertyChangeEventHandler PropertyChangeEventHandler;
        public OWLChildNode(String labelText) : base(labelText)
        {
            this.Name = labelText;
            this.Text = labelText;
            this.ContextMenuStrip = CreateContextMenuStrip();
            this.ImageKey = OWLImageList.OWLIconKey.RYUBOKU.ToString();
            this.SelectedImageKey = OWLImageList.OWLIconKey.RYUBOKU.ToString();
        }
        public override ContextMenuStrip CreateContextMenuStrip()
        {
            ToolStripMenuItem deleteNodeMenu;
            OWLSetting setting = OWLSetting.LoadSetting();
            string intent = OWLPropertyName.getIntentName(setting);
            ContextMenuStrip _contextMenuStrip = new ContextMenuStrip();
            deleteNodeMenu = new ToolStripMenuItem(intent + OWLLocalizedText.NODE_DELETE, null, (sender, e) =>
                {
                    OWLBaseNodeOperator.deleteNode(this, (OWLNode)this.TreeView.SelectedNode);
                });
            _contextMenuStrip.Items.Add(deleteNodeMenu);
            _contextMenuStrip.Items.Add((new ToolStripSeparator()));
            ToolStripMenuItem openFolderMenu = new ToolStripMenuItem(OWLLocalizedText.OPEN_FOLDER, null, (sender, e) =>
                {
                    OWLNode thisNode = (OWLNode)this.TreeView.SelectedNode;
                    OWLUtils.execute(Const.SHELL_COMMAND,
                        Const.EXPLORER_OPEN_COMMANDLINE + Const.DOUBLE_COTATIONMARK + OWLUtils.getAbsolutePath(thisNode) + Const.DOUBLE_COTATIONMARK);
                });
            _contextMenuStrip.Items.Add(openFolderMenu);
            _contextMenuStrip.Items.Add(new ToolStripSeparator());
            _contextMenuStrip.Items.Add(new ToolStripMenuItem(Const.OPTION_DATA_MODEL_CHOSA_DATA + OWLLocalizedText.NODE_CREATE, null, (sender, e) =>
                {
                    if (this.ChildNodeCreateEventHandler != null)
                    {
                        OWLNodeCreateEventArgs createEventArgs = new OWLNodeCreateEventArgs();
                        createEventArgs.CallerNode = this;
                        this.ChildNodeCreateEventHandler(this, createEventArgs);
                    }
                }));
            _contextMenuStrip.Items.Add(new ToolStripMenuItem(OWLLocalizedText.NODE_PROPERTY, null, (sender, e) =>
                {
                    OWLNodePropertyChangeEventArgs changeEventArgs = new OWLNodePropertyChangeEventArgs();
                    changeEventArgs.OldNodeName = this.Text;
                    changeEventArgs.OldNodeFullPath = this.FullPath;
                    changeEventArgs.ChangedNode = this;
                    if (new ChildNodeDialog(this).ShowDialog() == DialogResult.OK && this.PropertyChangeEventHandler != null)
                    {
                        this.PropertyChangeEventHandler(this, changeEventArgs);
                    }
                }));
            return _contextMenuStrip;
        }
    }
}
