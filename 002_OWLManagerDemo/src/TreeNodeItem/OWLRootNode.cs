/*
 * Represents the root of the work-folder tree and keeps that folder's physical path. It builds its
 * own context menu, whose items either act on the owning TreeView directly (reload, expand all,
 * open Explorer) or raise this node's events, so subscribers handle node creation and work-folder
 * changes. Each event is backed by a private delegate field through custom add/remove accessors,
 * and each click checks the field at click time. The history submenu is rebuilt from
 * WorkFolderHistory each time it opens.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OWLManager.TreeNodeItem
{
    public class OWLRootNode : OWLNode
    {
        /// <summary>
        /// Backing field for ChildNodeCreateEventHandler; the menu receives it through a lambda,
        /// which returns the field's value whenever it is called rather than a copy taken while the
        /// menu was built.
        /// </summary>
        private OWLNodeCreateEventHandler OWLNodeCreateEventHandler;
        private OWLWorkFolderChangeEventHandler workFolderChangeEventHandler;
        public string PhysicalPath { get { return physicalPath; } set { physicalPath = value; } }
        private string physicalPath = "";

        public event OWLNodeCreateEventHandler ChildNodeCreateEventHandler
        {
            add { this.OWLNodeCreateEventHandler += value; }
            remove { this.OWLNodeCreateEventHandler -= value; }
        }

        public event OWLWorkFolderChangeEventHandler WorkFolderChangeEventHandler
        {
            add { this.workFolderChangeEventHandler += value; }
            remove { this.workFolderChangeEventHandler -= value; }
        }

        public OWLRootNode(string physicalPath)
        {
            this.Text = Const.NODE_NAME_ROOT;
            this.ImageKey = Const.NODE_NAME_ROOT;
            this.SelectedImageKey = Const.NODE_NAME_ROOT;
            this.physicalPath = physicalPath;
            // The menu is built here, before anyone can subscribe, so every handler must read the
            // delegate fields when clicked instead of capturing them now.
            this.ContextMenuStrip = this.CreateContextMenuStrip();
        }

        /// <summary>
        /// ContextMenuStripを作成する
        /// </summary>
        /// <returns>ContextMenuStrip</returns>
        public ContextMenuStrip CreateContextMenuStrip()
        {
            ContextMenuStrip contextMenuStrip = OWLContextMenuStrip.CreateContextMenuStrip();
            // Raises the change event with fresh args and no path set, unlike the history items,
            // which fill in ChangeWorkForderPath.
            ToolStripMenuItem toolStripMenuItemChangeProject = new ToolStripMenuItem("作業フォルダ変更(&C)", null, new EventHandler(delegate(Object clickedToolStripMenuItem, EventArgs clickEventArgs)
            {
                if (this.workFolderChangeEventHandler != null)
                {
                    this.workFolderChangeEventHandler(this, new OWLWorkFolderChangeEventArgs());
                }
            }));
            // Uses this.TreeView, so the node must already be added to a TreeView before the item
            // is clicked.
            ToolStripMenuItem toolStripMenuItemReload = new ToolStripMenuItem("更新(&R)", null, new EventHandler(delegate(Object clickedToolStripMenuItem, EventArgs clickEventArgs)
            {
                // TreeViewを取得
                TreeView treeView = this.TreeView;
                // 更新処理
                treeView.ReloadNode();
            }));
            ToolStripMenuItem toolStripMenuItemExpandAll = new ToolStripMenuItem("すべて展開(&T)", null, new EventHandler(delegate(Object clickedToolStripMenuItem, EventArgs clickEventArgs)
            {
                // TreeViewを取得
                TreeView treeView = this.TreeView;
                // 展開処理
                treeView.ExpandAllNode();
            }));
            ToolStripMenuItem toolStripMenuItemWorkFolderHistory = OWLMenuButton.CreateToolMenuStripMenuItem("作業フォルダ履歴(&F)");

            // A placeholder entry makes the item show as a submenu so DropDownOpening can fire; it
            // is removed on the first opening.
            toolStripMenuItemWorkFolderHistory.DropDownItems.Add(string.Empty);
            toolStripMenuItemWorkFolderHistory.DropDownOpening += new EventHandler(delegate(Object openingToolStripMenuItem, EventArgs openingEventArgs)
            {
                // Clearing first rebuilds the list from the current history on every opening, so
                // entries never pile up across openings.
                toolStripMenuItemWorkFolderHistory.DropDownItems.Clear();

                WorkFolderHistory WorkFolderHistory = WorkFolderHistory.GetInstance();

                int i = 0;

                IEnumerable<string> selects = WorkFolderHistory.Histories;

                foreach (string s in selects)
                {
                    ToolStripMenuItem toolStripMenuItemHistory = new ToolStripMenuItem((++i) + "　" + s, null,
                        new EventHandler(delegate(Object clickedToolStripMenuItem, EventArgs clickEventArgs)
                        {
                            if (this.workFolderChangeEventHandler != null)
                            {
                                ToolStripMenuItem clickedMenuItem = (ToolStripMenuItem)clickedToolStripMenuItem;
                                OWLWorkFolderChangeEventArgs oWLWorkFolderChangeEventArgs = new OWLWorkFolderChangeEventArgs();
                                oWLWorkFolderChangeEventArgs.ChangeWorkForderPath = clickedMenuItem.Tag.ToString();
                                this.workFolderChangeEventHandler(this, oWLWorkFolderChangeEventArgs);
                            }
                        }));

                    // The raw path is kept in Tag so the click handler gets it back without
                    // parsing the numbered label.
                    toolStripMenuItemHistory.Tag = s;
                    toolStripMenuItemWorkFolderHistory.DropDownItems.Add(toolStripMenuItemHistory);
                }
            });

            // Items appear in the order added: node creation, reload and expand, Explorer, then
            // the work-folder change and history items, with separators between groups.
            contextMenuStrip.Items.Add(CreateNodeCreateMenuItem(OWLSetting.LoadSetting().ParentNodeTypeName + OWLLocalizedText.NODE_CREATE, () => this.OWLNodeCreateEventHandler));
            contextMenuStrip.Items.Add(new ToolStripSeparator());
            contextMenuStrip.Items.Add(toolStripMenuItemReload);
            contextMenuStrip.Items.Add(toolStripMenuItemExpandAll);
            contextMenuStrip.Items.Add(new ToolStripSeparator());
            contextMenuStrip.Items.Add(new ToolStripMenuItem("エクスプローラーで開く", null, ExplorerOpen));
            contextMenuStrip.Items.Add(new ToolStripSeparator());
            contextMenuStrip.Items.Add(toolStripMenuItemChangeProject);
            contextMenuStrip.Items.Add(toolStripMenuItemWorkFolderHistory);

            return contextMenuStrip;
        }

        private static void ExplorerOpen(object sender, System.EventArgs e)
        {
            // Quotes the application path returned by OWLAppPath so a path containing spaces
            // reaches Explorer as one argument.
            System.Diagnostics.Process.Start("EXPLORER.EXE", Const.EXPLORER_OPEN_COMMANDLINE + "\"" + new OWLAppPath().GetApplicationPath() + "\"");
        }
    }
}
