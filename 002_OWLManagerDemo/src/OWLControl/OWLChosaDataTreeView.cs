/*
 * Shows the working folder as a four-level tree of root, parent, child and survey data nodes,
 * built from subfolders that hold the info file, and lets the user drag survey data between child
 * nodes. Load reads the setting and fills the controls, then prepareChosaDataTreeViewControl
 * rebuilds the tree. It rebuilds again whenever the display mode or year range changes, and the
 * radio buttons and year combos decide which survey data each child shows. Node-level events from
 * the tree nodes are re-raised as this control's events, with the inner tree view as sender, so a
 * host can open, delete or create data without touching nodes directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic.FileIO;
using OWLManager.TreeNodeItem;
using OWLManager.UT;
using OWLManager.Acquisition;

namespace OWLManager.OWLControl
{

    /// <summary>
    /// ツリービュー準備開始イベント
    /// </summary>
    public delegate void OWLChosaDataTreeViewPrepareEventHandler(object sender, EventArgs e);

    /// <summary>
    /// ツリービュー準備完了イベント
    /// </summary>
    public delegate void OWLChosaDataTreeViewPreparedEventHandler(object sender, EventArgs e);

    public delegate void OWLChosaDataTreeViewDoubleClickEventHandler(object sender, OWLChosaDataTreeViewDoubleClickEventArgs e);
    
    public class OWLChosaDataTreeView : UserControl
    {
        /// <summary>
        /// Earliest year offered in both year combos, and the fallback start year when no "from"
        /// year is selected.
        /// </summary>
        private const int FIRST_YEAR = 2000;

        /// <summary>
        /// Raised only when a double-click lands on a survey data node; clicks on other node kinds
        /// or empty space raise nothing.
        /// </summary>
        public event OWLChosaDataTreeViewDoubleClickEventHandler DataTreeViewDoubleClickEventHanlder;

        /// <summary>
        /// Raised when a survey data node asks to open, and also by every rebuild, once for each
        /// node that was open before the tree was cleared.
        /// </summary>
        public event OWLChosaNodeDataOpenEventhandler ChosaDataOpenEventHandler;

        /// <summary>
        /// Raised once per survey data node, whether that node or its child or parent node is
        /// deleted, so subscribers always get the leaf nodes.
        /// </summary>
        public event OWLNodeDeleteEventHandler ChosaNodeDeleteEventHandler;

        public event OWLChosaDataCreateEventHandler ChosaDataCreateEvenetHanlder;

        public event OWLChosaDataCopyEventHanlder ChosaDataCopyEventHandler;

        public event OWLNodePropertyChangeEventHandler ParentNodePropertyChangeEventHandler;

        public event OWLNodePropertyChangeEventHandler ChildNodePropertyChangeEventHandler;

        public event OWLNodePropertyChangeEventHandler ChosaDataPropertyChangeEventHandler;

        public event OWLChosaDataTreeViewPrepareEventHandler ChosaDataTreeViewPrepareEventHandler;

        public event OWLChosaDataTreeViewPreparedEventHandler ChosaDataTreeViewPreparedEventHandler;

        /// <summary>
        /// ワーク
        /// </summary>
        public event OWLWorkFolderChangeEventHandler WorkFolderChangeEventHandler;

        /// <summary>
        /// Assigned in the Load handler; the tree-building and event-handling methods read it, so
        /// they assume Load has already run.
        /// </summary>
        private OWLSetting _OWLSetting;

        private IContainer components = null;
        private Label label_From;
        private RadioButton radioButton_DisplayAll;
        private Label label_To;
        private ComboBox comboBox_YearFrom;
        private ComboBox comboBox_YearTo;
        private RadioButton radioButton_To;
        private Label label_Period;
        private RadioButton radioButton_Year;
        private TreeView treeView;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OWLChosaDataTreeView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: the controls must be set first because building the tree reads the radio
        /// buttons and year combos to filter the survey data, and the tree mouse and drag handlers
        /// are attached only once.
        /// </summary>
        private void initialize()
        {
            this.initializeControls(this._OWLSetting.ChosaDataDefaultViewType);
            this.prepareChosaDataTreeViewControl(this._OWLSetting.WorkFolderPath);
            this.assignEventToTreeView();
        }

        /// <summary>
        /// 現在のワーキングフォルダ内にあるルートノードちゃん群を取得する
        /// </summary>
        /// <param name="path"></param>
        private void prepareChosaDataTreeViewControl(String path)
        {
            // Clears and rebuilds the whole tree from disk, then reopens the survey data that was
            // open before.
            this.Cursor = Cursors.WaitCursor;

            //タブが開いている調査データ（作り直したノードをタブに付け直す）
            List<string> openPaths = this.getChosaNodes().Where(node => node.IsOpen).Select(node => node.FullPath).ToList();
            //今あるノードを削除
            this.treeView.Nodes.Clear();
            // justCreateRootNode adds the root to the emptied tree, so the tree always has exactly
            // one root after a rebuild.
            OWLRootNode root = this.justCreateRootNode(path);
            this.createParentNodes(root);
            root.TreeView.Sort();
            root.Expand();
            // ToList snapshots the matches before the open handlers run, so any tree changes those
            // handlers make cannot disturb the loop.
            foreach (OWLChosaNode chosaNode in this.getChosaNodes().Where(node => openPaths.Contains(node.FullPath)).ToList())
            {
                OWLChosaNodeDataOpenEventArgs eventArgs = new OWLChosaNodeDataOpenEventArgs();
                eventArgs.CallerNode = chosaNode;
                this.ChosaDataOpenEventHandler(this.treeView, eventArgs);
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// ツリーの調査データノード（ルート、親、子ノードの下）
        /// </summary>
        private IEnumerable<OWLChosaNode> getChosaNodes()
        {
            // Walks exactly three levels below the top nodes (parent, then child, then survey
            // data) and keeps only OWLChosaNode items at the last level. Survey data nodes placed
            // at any other depth are not returned.
            return this.treeView.Nodes.Cast<TreeNode>().SelectMany(root => root.Nodes.Cast<TreeNode>()).SelectMany(parent => parent.Nodes.Cast<TreeNode>()).SelectMany(child => child.Nodes.OfType<OWLChosaNode>());
        }

        /// <summary>
        /// ツリービューにマウスイベントとセレクトイベントをハンドラを割り当てる
        /// </summary>
        private void assignEventToTreeView()
        {
            this.treeView.AfterSelect += new TreeViewEventHandler(treeView_AfterSelect);
            this.treeView.MouseClick += new MouseEventHandler(treeView_MouseClick);
            this.treeView.MouseDoubleClick += new MouseEventHandler(treeView_MouseDoubleClick);

            //ドラックイベント
            this.treeView.AllowDrop = true;
            // Drag starts from any node, but DragOver and DragDrop accept only a survey data node
            // as the payload.
            this.treeView.ItemDrag += new ItemDragEventHandler(treeView_ItemDrag);
            this.treeView.DragOver += new DragEventHandler(treeView_DragOver);
            this.treeView.DragDrop += new DragEventHandler(treeView_DragDrop);
        }
        
        /// <summary>
        /// ワーキングフォルダ内の親ノードを作成する
        /// </summary>
        /// <param name="rootNode"></param>
        private void createParentNodes(OWLRootNode rootNode)
        {
            // A subfolder becomes a parent node only if it holds the info file and JudgeNodeType
            // reports it as parent level. Folders without the file are ignored.
            DirectoryInfo rootDirectory = new DirectoryInfo(rootNode.PhysicalPath);
            DirectoryInfo[] rootFolders;
            try
            {
                rootFolders = rootDirectory.GetDirectories();
            }
            catch (Exception)
            {
                // If the working folder cannot be listed, the tree keeps just the root node.
                return;
            }

            foreach (DirectoryInfo folder in rootFolders)
            {
                try
                {
                    foreach (FileInfo file in folder.GetFiles())
                    {
                        if (!file.Name.Equals(Const.OWL_INFO_FILENAME))
                        {
                            continue;
                        }
                        if (OWLNode.JustJudgeNodeType(this, file.DirectoryName) != Const.NODE_LEVEL_PARENT)
                        {
                            continue;
                        }
                        // Inside the file loop this runs once at most per folder, because only one
                        // file can carry the info file name.
                        OWLParentNode parentNode = this.justCreateParentNode(rootNode, folder.Name);
                        this.createChildNodes(parentNode);

                        if (this._OWLSetting.IsExpandParentNode)
                        {
                            parentNode.Expand();
                        }
                    }
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// 親ノード内の子ノードを作成する
        /// </summary>
        /// <param name="parentNode"></param>
        private void createChildNodes(OWLParentNode parentNode)
        {
            // Same test as for parent folders, one level down. Here the node type must be child
            // level, and each accepted child is filled with its survey data at once.
            DirectoryInfo parentDirectory = new DirectoryInfo(parentNode.NodePath);

            //保存されているフォルダ群
            foreach (DirectoryInfo folder in parentDirectory.GetDirectories())
            {
                try
                {
                    foreach (FileInfo file in folder.GetFiles())
                    {
                        //OWL_INFOが存在していない場合は飛ばす
                        if (!file.Name.Equals(Const.OWL_INFO_FILENAME))
                        {
                            continue;
                        }
                        if (OWLNode.JustJudgeNodeType(this, file.DirectoryName) != Const.NODE_LEVEL_CHILD)
                        {
                            continue;
                        }

                        OWLChildNode childNode = this.justCreateChildNode(parentNode, folder.Name);
                        this.createChosaNodes(childNode);

                        // A child node is expanded only when both parent and child expansion are
                        // on; expanding a child under a collapsed parent would have no visible
                        // effect.
                        if (this._OWLSetting.IsExpandParentNode && this._OWLSetting.IsExpandChildNode)
                        {
                            childNode.Expand();
                        }
                    }
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// 子ノード内の調査データノードを作成する
        /// </summary>
        /// <param name="childNode"></param>
        private void createChosaNodes(OWLChildNode childNode)
        {
            // Every subfolder of a child folder is treated as candidate survey data. The JSON file
            // inside it is named after the folder, and folders whose JSON is missing or fails to
            // deserialize are skipped silently.
            DirectoryInfo childDirectory = new DirectoryInfo(childNode.NodePath);
            DirectoryInfo[] strlFolders = childDirectory.GetDirectories();

            //調査データを充てる
            List<ChosaData> chosaDataList = new List<ChosaData>();

            for (int i = 0; i < strlFolders.Length; i++)
            {
                ChosaData data = null;
                try
                {
                    string jsonString = childNode.GetChildNodePath(strlFolders[i].Name) + Path.DirectorySeparatorChar + strlFolders[i].Name + OWL_JSON.ChosaDataJsonAt;
                    if (!jsonString.Equals(OWL_JSON.ChosaDataJsonAt))
                    {
                        data = ConfigLoader.Deserialize(jsonString, typeof(ChosaData)) as ChosaData;
                        if (data != null)
                        {
                            chosaDataList.Add(data);
                        }
                    }
                }
                catch (Exception)
                {

                }
            }

            IEnumerable<ChosaData> chosaDataIEnumerable = null;

            // The names and labels do not match: radioButton_DisplayAll is labelled "latest only"
            // and keeps just the newest item, while radioButton_To is labelled "all" and falls
            // through to the unfiltered else branch.
            if (this.radioButton_DisplayAll.Checked)
            {
                chosaDataIEnumerable = this.filteringlatestChosaDataList(chosaDataList);
            }
            else if (this.radioButton_Year.Checked)
            {
                // Missing combo selections default to FIRST_YEAR and the current year, so the
                // range is never left open.
                int yearFrom = FIRST_YEAR;
                if (comboBox_YearFrom.SelectedItem != null)
                {
                    yearFrom = Int32.Parse(comboBox_YearFrom.SelectedItem.ToString());
                }

                int yearTo = DateTime.Now.Year;
                if (comboBox_YearTo.SelectedItem != null)
                {
                    yearTo = Int32.Parse(comboBox_YearTo.SelectedItem.ToString());
                }

                chosaDataIEnumerable = this.filteringChosaDataListFrom(chosaDataList, yearFrom, yearTo);
            }
            else
            {
                chosaDataIEnumerable = chosaDataList;
            }

            // Nodes are added in list order; the root's later Sort call orders them by text.
            foreach (ChosaData chosaData in chosaDataIEnumerable)
            {
                this.CreateChosaNode(childNode, chosaData.Name, chosaData);
            }
        }

        /// <summary>
        /// 最新の調査データだけを返す
        /// </summary>
        /// <param name="chosaDataList"></param>
        /// <returns></returns>
        private IEnumerable<ChosaData> filteringlatestChosaDataList(List<ChosaData> chosaDataList)
        {
            // An empty child folder gives an empty list here, because Max would throw on an empty
            // sequence.
            if (chosaDataList.Count == 0)
            {
                return new List<ChosaData>();
            }

            // Only one item is kept even when several share the newest CreateDate, because Find
            // returns the first match in folder listing order.
            DateTime maxCreatedDateTime = chosaDataList.Max(chosaDate => chosaDate.CreateDate);

            List<ChosaData> displayChosaDataList = new List<ChosaData>();

            displayChosaDataList.Add(chosaDataList.Find(chosaDate => chosaDate.CreateDate == maxCreatedDateTime));

            return displayChosaDataList;
        }

        /// <summary>
        /// 指定した年の範囲の調査データを返す
        /// </summary>
        /// <param name="chosaDataList"></param>
        /// <param name="fromYear"></param>
        /// <param name="toYear"></param>
        /// <returns></returns>
        private IEnumerable<ChosaData> filteringChosaDataListFrom(List<ChosaData> chosaDataList, int fromYear, int toYear)
        {
            // Both ends are inclusive and only the year part of CreateDate counts. With 2022 to
            // 2023, data from 2022-01-01 and 2023-12-31 shows but data from 2021-12-31 does not. A
            // "from" year after the "to" year gives an empty list.
            return chosaDataList.Where(chosaDate => chosaDate.CreateDate.Year >= fromYear && chosaDate.CreateDate.Year <= toYear).ToList();
        }

        /// <summary>
        /// ルートノード作成
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private OWLRootNode justCreateRootNode(String path)
        {
            // The root alone keeps PhysicalPath, which createParentNodes lists. Its create request
            // opens the parent-node dialog, and its work-folder change is forwarded to this
            // control's WorkFolderChangeEventHandler.
            OWLRootNode param = new OWLRootNode(path);
            this.treeView.Nodes.Add(param);
            param.PhysicalPath = path;
            param.ChildNodeCreateEventHandler += new OWLNodeCreateEventHandler(RootNode_NodeCreateEventHandler);
            param.WorkFolderChangeEventHandler += new OWLWorkFolderChangeEventHandler(RootNode_WorkFolderChangeEventHandler);
            return param;
        }

        /// <summary>
        /// 親ノード作成
        /// </summary>
        /// <param name="node"></param>
        /// <param name="parentNodeName"></param>
        /// <returns></returns>
        private OWLParentNode justCreateParentNode(OWLNode node, String parentNodeName)
        {
            OWLParentNode param = new OWLParentNode(parentNodeName);
            node.Nodes.Add(param);
            param.ChildNodeCreateEventHandler += new OWLNodeCreateEventHandler(ParentNode_NodeCreateEventHandler);
            param.PropertyChangeEventHandler += new OWLNodePropertyChangeEventHandler(ParentNode_NodePropertyChangeEventHandler);
            // Deleting a parent node reports every survey data node two levels below it. Entries
            // that are not child or survey data nodes are skipped at each level.
            param.NodeDeleteEventHandler += new OWLNodeDeleteEventHandler(delegate(object sender, OWLNodeDeleteEventArgs e)
            {
                for (int i = 0; i < param.Nodes.Count; i++)
                {
                    OWLChildNode childNode = param.Nodes[i] as OWLChildNode;
                    if (childNode == null)
                    {
                        continue;
                    }
                    for (int j = 0; j < childNode.Nodes.Count; j++)
                    {
                        OWLChosaNode chosaNode = childNode.Nodes[j] as OWLChosaNode;
                        if (chosaNode == null)
                        {
                            continue;
                        }
                        if (this.ChosaNodeDeleteEventHandler != null)
                        {
                            OWLNodeDeleteEventArgs delete = new OWLNodeDeleteEventArgs();
                            delete.CallerNode = chosaNode;
                            this.ChosaNodeDeleteEventHandler(this.treeView, delete);
                        }
                    }
                }
            });
            return param;
        }

        /// <summary>
        /// 子ノード作成
        /// </summary>
        /// <param name="node"></param>
        /// <param name="childNodeName"></param>
        /// <returns></returns>
        private OWLChildNode justCreateChildNode(OWLNode node, String childNodeName)
        {
            node.GetChildNodePath(childNodeName);
            OWLChildNode param = new OWLChildNode(childNodeName);
            node.Nodes.Add(param);
            param.ChildNodeCreateEventHandler += new OWLNodeCreateEventHandler(ChildNode_NodeCreateEventHandler);
            param.PropertyChangeEventHandler += new OWLNodePropertyChangeEventHandler(ChildNode_NodePropertyChangeEventHandler);
            // Deleting a child node reports each survey data node directly under it, in the same
            // form as when a single survey data node is deleted.
            param.NodeDeleteEventHandler += new OWLNodeDeleteEventHandler(delegate(object sender, OWLNodeDeleteEventArgs e)
            {
                for (int i = 0; i < param.Nodes.Count; i++)
                {
                    OWLChosaNode chosaNode = param.Nodes[i] as OWLChosaNode;
                    if (chosaNode == null)
                    {
                        continue;
                    }
                    if (this.ChosaNodeDeleteEventHandler != null)
                    {
                        OWLNodeDeleteEventArgs delete = new OWLNodeDeleteEventArgs();
                        delete.CallerNode = chosaNode;
                        this.ChosaNodeDeleteEventHandler(this.treeView, delete);
                    }
                }
            });
            return param;
        }

        /// <summary>
        /// 調査データノード作成
        /// </summary>
        /// <param name="childNode"></param>
        /// <param name="chosaDataNeme"></param>
        /// <param name="chosaData"></param>
        /// <returns></returns>
        public OWLChosaNode CreateChosaNode(OWLChildNode childNode, String chosaDataNeme, ChosaData chosaData)
        {
            OWLChosaNode chosaNode = new OWLChosaNode(chosaDataNeme);
            chosaNode.ChosaData = chosaData;
            childNode.Nodes.Add(chosaNode);
            chosaNode.NodeDeleteEventHandler += new OWLNodeDeleteEventHandler(delegate(object sender, OWLNodeDeleteEventArgs e)
            {
                if (this.ChosaNodeDeleteEventHandler != null)
                {
                    OWLNodeDeleteEventArgs eventArgs = new OWLNodeDeleteEventArgs();
                    eventArgs.CallerNode = chosaNode;
                    this.ChosaNodeDeleteEventHandler(this.treeView, eventArgs);
                }
            });
            chosaNode.ChosaNodeDataOpenEventhandler += new OWLChosaNodeDataOpenEventhandler(delegate(object sender, OWLChosaNodeDataOpenEventArgs e)
            {
                if (this.ChosaDataOpenEventHandler != null)
                {
                    OWLChosaNodeDataOpenEventArgs chosaNodeDataOpenEventArgs = new OWLChosaNodeDataOpenEventArgs();
                    chosaNodeDataOpenEventArgs.CallerNode = chosaNode;
                    this.ChosaDataOpenEventHandler(this.treeView, chosaNodeDataOpenEventArgs);
                }
            });
            // The PCL viewer request is handled here directly and is not forwarded to the host.
            chosaNode.OpenPCLViewerEventhandler += new OWLOpenPCLViewerEventhandler(ChosaNode_OpenPCLViewerEventHandler);
            return chosaNode;
        }

        public void SelecteNode(OWLNode node)
        {
            this.treeView.SelectedNode = node;
        }

        /// <summary>
        /// グラフのタブが開いていないかどうか（開いている間はツリーを作り直す表示方法の切り替えをさせない）
        /// </summary>
        public bool TabTabVisible
        {
            set
            {
                this.radioButton_DisplayAll.Enabled = value;
                this.radioButton_Year.Enabled = value;
                this.radioButton_To.Enabled = value;
                this.comboBox_YearFrom.Enabled = value && this.radioButton_Year.Checked;
                this.comboBox_YearTo.Enabled = value && this.radioButton_Year.Checked;
            }
        }

        /// <summary>
        /// 画像、年の選択肢、表示方法の初期設定
        /// </summary>
        /// <param name="viewType"></param>
        private void initializeControls(OWLSetting.ChosaDataViewType viewType)
        {
            // The image keys added here are the ones the node classes refer to for their icons, so
            // the keys and the images must stay in step.
            ImageList imageList = new ImageList();
            imageList.ImageSize = new Size(16, 16);
            imageList.ColorDepth = ColorDepth.Depth32Bit;
            imageList.Images.Add(Const.IMAGE_KEY_ROOT, Properties.Resources.RootNode);
            imageList.Images.Add(Const.IMAGE_KEY_PARENT, Properties.Resources.ParentNode);
            imageList.Images.Add(Const.IMAGE_KEY_PARENT_OPEN, Properties.Resources.ParentNodeOpen);
            imageList.Images.Add(Const.IMAGE_KEY_CHILD, Properties.Resources.ChildNode);
            imageList.Images.Add(Const.IMAGE_KEY_CHILD_OPEN, Properties.Resources.ChildNodeOpen);
            imageList.Images.Add(Const.IMAGE_KEY_CHOSA, Properties.Resources.ChosaNode);
            imageList.Images.Add(Const.IMAGE_KEY_CHOSA_MODIFIED, Properties.Resources.ChosaNodeModified);
            this.treeView.ImageList = imageList;
            // In high-contrast mode the designer's white background is replaced by the system
            // window color.
            this.treeView.BackColor = SystemInformation.HighContrast ? SystemColors.Window : this.treeView.BackColor;

            // The combos hold years as strings from FIRST_YEAR to the current year, which is why
            // createChosaNodes parses SelectedItem back to int.
            for (int year = FIRST_YEAR; year <= DateTime.Now.Year; year++)
            {
                string yearText = year.ToString();
                this.comboBox_YearFrom.Items.Add(yearText);
                this.comboBox_YearTo.Items.Add(yearText);
            }
            // By default the range is last year to this year, for example 2023 to 2024 when the
            // current year is 2024.
            this.comboBox_YearFrom.SelectedItem = (DateTime.Now.Year - 1).ToString();
            this.comboBox_YearTo.SelectedItem = DateTime.Now.Year.ToString();

            if (viewType == OWLSetting.ChosaDataViewType.ALL)
            {
                this.radioButton_DisplayAll.Checked = true;
            }
            else if (viewType == OWLSetting.ChosaDataViewType.YEAR)
            {
                this.radioButton_Year.Checked = true;
            }
            else
            {
                this.radioButton_To.Checked = true;
            }

            this.comboBox_YearFrom.Enabled = this.radioButton_Year.Checked;
            this.comboBox_YearTo.Enabled = this.radioButton_Year.Checked;

            // Handlers are attached only after the defaults are set; otherwise setting Checked and
            // SelectedItem above would rebuild the tree before the setting is in place.
            this.radioButton_DisplayAll.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
            this.radioButton_Year.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
            this.radioButton_To.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
            this.comboBox_YearFrom.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);
            this.comboBox_YearTo.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);
        }

        /// <summary>
        /// Rebuilds from the WorkFolderPath now held in the setting, so the caller must update the
        /// setting before calling this.
        /// </summary>
        public void ChangeWorkFolder()
        {
            this.prepareChosaDataTreeViewControl(this._OWLSetting.WorkFolderPath);
        }

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Either combo changing rebuilds the tree at once with the new year range.
            this.prepareChosaDataTreeViewControl(this._OWLSetting.WorkFolderPath);
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = (RadioButton)sender;
            // CheckedChanged fires for the button losing its check as well as the one gaining it;
            // returning on the unchecked one keeps this to one rebuild per switch.
            if (!radioButton.Checked)
            {
                return;
            }

            bool isEnabled = false;
            // The sender is told apart by its Name string, so renaming radioButton_Year in the
            // designer would keep the combos disabled.
            if (radioButton.Name.Equals("radioButton_Year"))
            {
                isEnabled = true;
            }
            this.comboBox_YearFrom.Enabled = isEnabled;
            this.comboBox_YearTo.Enabled = isEnabled;

            this.prepareChosaDataTreeViewControl(this._OWLSetting.WorkFolderPath);
        }

        private void OWLChosaDataTreeView_Load(object sender, EventArgs e)
        {
            // In the designer the setting and the file system are not read.
            if (this.DesignMode)
            {
                return;
            }

            if (this.ChosaDataTreeViewPrepareEventHandler != null)
            {
                this.ChosaDataTreeViewPrepareEventHandler(this, EventArgs.Empty);
            }

            // A setting already held by SettingHost is used first; the setting file is loaded only
            // when there is none.
            this._OWLSetting = SettingHost.GetSetting() ?? OWLSetting.LoadSetting(OWLSetting.SettingFilePath);
            this.initialize();

            if (this.ChosaDataTreeViewPreparedEventHandler != null)
            {
                this.ChosaDataTreeViewPreparedEventHandler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Disposes the designer's components container if one was created, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The three radio buttons sit in the same container, so WinForms keeps
        /// exactly one checked. The tree fills the top and grows with the control, and its
        /// PathSeparator is the directory separator, so FullPath reads like a relative path.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_From = new System.Windows.Forms.Label();
            this.radioButton_DisplayAll = new System.Windows.Forms.RadioButton();
            this.label_To = new System.Windows.Forms.Label();
            this.comboBox_YearFrom = new System.Windows.Forms.ComboBox();
            this.comboBox_YearTo = new System.Windows.Forms.ComboBox();
            this.radioButton_To = new System.Windows.Forms.RadioButton();
            this.label_Period = new System.Windows.Forms.Label();
            this.radioButton_Year = new System.Windows.Forms.RadioButton();
            this.treeView = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // label_From
            // 
            this.label_From.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_From.AutoSize = true;
            this.label_From.Location = new System.Drawing.Point(122, 397);
            this.label_From.Name = "label_From";
            this.label_From.Size = new System.Drawing.Size(41, 12);
            this.label_From.TabIndex = 6;
            this.label_From.Text = "年から";
            this.label_From.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioButton_DisplayAll
            // 
            this.radioButton_DisplayAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButton_DisplayAll.AutoSize = true;
            this.radioButton_DisplayAll.Location = new System.Drawing.Point(9, 370);
            this.radioButton_DisplayAll.Name = "radioButton_DisplayAll";
            this.radioButton_DisplayAll.Size = new System.Drawing.Size(71, 16);
            this.radioButton_DisplayAll.TabIndex = 3;
            this.radioButton_DisplayAll.Text = "最新のみ";
            this.radioButton_DisplayAll.UseVisualStyleBackColor = true;
            // 
            // label_To
            // 
            this.label_To.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_To.AutoSize = true;
            this.label_To.Location = new System.Drawing.Point(230, 397);
            this.label_To.Name = "label_To";
            this.label_To.Size = new System.Drawing.Size(41, 12);
            this.label_To.TabIndex = 8;
            this.label_To.Text = "年まで";
            // 
            // comboBox_YearFrom
            // 
            this.comboBox_YearFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboBox_YearFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_YearFrom.FormattingEnabled = true;
            this.comboBox_YearFrom.Location = new System.Drawing.Point(60, 393);
            this.comboBox_YearFrom.Name = "comboBox_YearFrom";
            this.comboBox_YearFrom.Size = new System.Drawing.Size(60, 20);
            this.comboBox_YearFrom.TabIndex = 5;
            // 
            // comboBox_YearTo
            // 
            this.comboBox_YearTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboBox_YearTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_YearTo.FormattingEnabled = true;
            this.comboBox_YearTo.Location = new System.Drawing.Point(168, 393);
            this.comboBox_YearTo.Name = "comboBox_YearTo";
            this.comboBox_YearTo.Size = new System.Drawing.Size(60, 20);
            this.comboBox_YearTo.TabIndex = 7;
            // 
            // radioButton_To
            // 
            this.radioButton_To.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButton_To.AutoSize = true;
            this.radioButton_To.Location = new System.Drawing.Point(9, 326);
            this.radioButton_To.Name = "radioButton_To";
            this.radioButton_To.Size = new System.Drawing.Size(59, 16);
            this.radioButton_To.TabIndex = 1;
            this.radioButton_To.Text = "すべて";
            this.radioButton_To.UseVisualStyleBackColor = true;
            // 
            // label_Period
            // 
            this.label_Period.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_Period.AutoSize = true;
            this.label_Period.Location = new System.Drawing.Point(16, 397);
            this.label_Period.Name = "label_Period";
            this.label_Period.Size = new System.Drawing.Size(29, 12);
            this.label_Period.TabIndex = 4;
            this.label_Period.Text = "期間";
            this.label_Period.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioButton_Year
            // 
            this.radioButton_Year.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioButton_Year.AutoSize = true;
            this.radioButton_Year.Location = new System.Drawing.Point(9, 348);
            this.radioButton_Year.Name = "radioButton_Year";
            this.radioButton_Year.Size = new System.Drawing.Size(71, 16);
            this.radioButton_Year.TabIndex = 2;
            this.radioButton_Year.Text = "期間指定";
            this.radioButton_Year.UseVisualStyleBackColor = true;
            // 
            // treeView
            // 
            this.treeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView.BackColor = System.Drawing.Color.White;
            this.treeView.FullRowSelect = true;
            this.treeView.HideSelection = false;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            this.treeView.PathSeparator = Path.DirectorySeparatorChar.ToString();
            this.treeView.ShowNodeToolTips = true;
            this.treeView.Size = new System.Drawing.Size(280, 320);
            this.treeView.TabIndex = 0;
            // 
            // OWLChosaDataTreeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.label_From);
            this.Controls.Add(this.radioButton_DisplayAll);
            this.Controls.Add(this.label_To);
            this.Controls.Add(this.comboBox_YearFrom);
            this.Controls.Add(this.comboBox_YearTo);
            this.Controls.Add(this.radioButton_To);
            this.Controls.Add(this.label_Period);
            this.Controls.Add(this.radioButton_Year);
            this.Controls.Add(this.treeView);
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Name = "OWLChosaDataTreeView";
            this.Size = new System.Drawing.Size(280, 420);
            this.Load += new System.EventHandler(this.OWLChosaDataTreeView_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private static void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        private void treeView_MouseClick(object sender, MouseEventArgs e)
        {
            // Selects any node under the cursor on any mouse button, so a right-click menu acts on
            // the node that was clicked.
            OWLNode node = this.treeView.GetNodeAt(e.X, e.Y) as OWLNode;

            if (node != null)
            {
                //右クリック時に同時に選択状態にする
                node.TreeView.SelectedNode = node;
            }
        }

        private void treeView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            //MouseEventのXからノードを取得する　一致しない場合はnullが返される
            OWLChosaNode node = this.treeView.GetNodeAt(e.X, e.Y) as OWLChosaNode;

            if (node == null)
            {
                return;
            }

            if (this.DataTreeViewDoubleClickEventHanlder != null)
            {
                OWLChosaDataTreeViewDoubleClickEventArgs eventArgs = new OWLChosaDataTreeViewDoubleClickEventArgs();
                eventArgs.CallerNode = node;
                this.DataTreeViewDoubleClickEventHanlder(this.treeView, eventArgs);
            }
        }

        private static void treeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeView tempThis = (TreeView)sender;

            // The dragged node is selected and the tree redrawn before DoDragDrop, which blocks
            // until the drop ends.
            tempThis.SelectedNode = (TreeNode)e.Item;
            tempThis.Refresh();
            tempThis.DoDragDrop(e.Item, DragDropEffects.Move | DragDropEffects.Copy);
        }

        private static void treeView_DragOver(object sender, DragEventArgs e)
        {
            // Takes a move drag of a survey data node that is not open. A copy-only drag or an
            // open node shows no drop cursor.
            Boolean dataExist = e.Data.GetDataPresent(typeof(OWLChosaNode));
            if (!dataExist)
            {
                e.Effect = DragDropEffects.None;
            }
            else if ((e.AllowedEffect & DragDropEffects.Move) != DragDropEffects.Move)
            {
                e.Effect = DragDropEffects.None;
            }
            else
            {
                OWLChosaNode source = e.Data.GetData(typeof(OWLChosaNode)) as OWLChosaNode;
                if (source != null && source.IsOpen)
                {
                    e.Effect = DragDropEffects.None;
                }
                else
                {
                    e.Effect = DragDropEffects.Move;
                }
            }

            if (e.Effect == DragDropEffects.None)
            {
                return;
            }

            TreeView tempThis = (TreeView)sender;
            // The screen point from the drag event is turned into tree coordinates before
            // hit-testing.
            OWLNode overNode = tempThis.GetNodeAt(tempThis.PointToClient(new Point(e.X, e.Y))) as OWLNode;
            OWLNode targetNode = e.Data.GetData(typeof(OWLChosaNode)) as OWLNode;

            if (targetNode == null || overNode == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            // The drop target is kept in SelectedNode. Hovering a child node selects it, and
            // hovering a survey data node selects that node's child, so treeView_DragDrop reads
            // its destination from SelectedNode.
            if (!overNode.IsSelected)
            {
                if (overNode is OWLChildNode)
                {
                    tempThis.SelectedNode = overNode;
                }
                else if (overNode is OWLChosaNode)
                {
                    tempThis.SelectedNode = overNode.Parent;
                }
            }

            //同じ子ノードへの移動はさせない
            if (targetNode.Parent == tempThis.SelectedNode && e.Effect == DragDropEffects.Move)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            // Parent and root nodes cannot hold survey data, so they are never a drop target.
            if (overNode is OWLParentNode || overNode is OWLRootNode)
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// ドラッグ&ドロップ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView_DragDrop(object sender, DragEventArgs e)
        {
            Boolean dataExist = e.Data.GetDataPresent(typeof(OWLChosaNode));
            if (!dataExist)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            TreeView treeView = (TreeView)sender;
            OWLChosaNode chosaNode = (OWLChosaNode)e.Data.GetData(typeof(OWLChosaNode));
            // The destination is whatever child node DragOver last selected; if the selection is
            // not a child node, nothing happens.
            OWLChildNode childNode = treeView.SelectedNode as OWLChildNode;

            if (chosaNode == null || childNode == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            string chosaDataName = chosaNode.NodeName;
            // Example: moving "data1" into child "B" whose ParentNodePath is "work\\A" gives a
            // destination of "work\\A\\B\\data1". The source is the old child's NodePath plus
            // "\\data1".
            string destinationPath = childNode.ParentNodePath + Path.DirectorySeparatorChar + childNode.Text + Path.DirectorySeparatorChar + chosaDataName;
            string sourcePath = ((OWLChildNode)chosaNode.Parent).NodePath + Path.DirectorySeparatorChar + chosaNode.NodeName;

            //ファイル名とディレクトリ名が衝突したら「destinationPath」を_(n)付け替える
            if (Directory.Exists(destinationPath))
            {
                // On a name clash the suffix grows until a free folder name is found: "data1_(1)",
                // then "data1_(2)", and so on. Only the new name gets the suffix.
                string stMove = string.Empty;
                int iMove = 0;
                do
                {
                    iMove++;
                    stMove = string.Format("_({0})", iMove);
                } while (Directory.Exists(destinationPath + stMove));
                chosaDataName = chosaDataName + stMove;

                destinationPath = childNode.ParentNodePath + Path.DirectorySeparatorChar + childNode.Text + Path.DirectorySeparatorChar + chosaDataName;
            }

            try
            {
                try
                {
                    // The copy keeps file names, so the JSON inside the new folder still carries
                    // the old name. It is loaded, deleted, and saved again under the final folder
                    // name, so createChosaNodes can find it later.
                    FileSystem.CopyDirectory(sourcePath, destinationPath, true);

                    string jsonPath = destinationPath + Path.DirectorySeparatorChar + chosaNode.NodeName + OWL_JSON.ChosaDataJsonAt;
                    ChosaData chosaData = ChosaData.Load(jsonPath);
                    if (File.Exists(jsonPath))
                    {
                        File.Delete(jsonPath);
                    }
                    chosaData.Name = chosaDataName;
                    ConfigSaver.Serialize(destinationPath + Path.DirectorySeparatorChar + chosaDataName + OWL_JSON.ChosaDataJsonAt, typeof(ChosaData), chosaData);

                    // The new node is wired like any rebuilt node and is scrolled into view and
                    // selected.
                    OWLChosaNode newChosaNode = this.CreateChosaNode(childNode, chosaDataName, chosaData);
                    newChosaNode.EnsureVisible();
                    newChosaNode.TreeView.SelectedNode = newChosaNode;
                    childNode.Expand();

                    // The source node and its folder are removed only after the copy, rename and
                    // node creation have all succeeded, so a failure leaves the original data in
                    // place.
                    if (e.Effect == DragDropEffects.Move)
                    {
                        chosaNode.Remove();
                        FileSystem.DeleteDirectory(sourcePath, DeleteDirectoryOption.DeleteAllContents);
                    }
                }
                catch (Exception ex)
                {
                    String Message = "調査ファイルの読み込みに失敗しました。ファイルが存在しない、ファイルが破損している、権限が無いなどの原因が考えられます。" + "\r\n"
                           + "このツリービューを一度閉じて再度開いてください。" + "\r\n" + "\r\n" + ex.Message;

                    // Any error during copy, rename or node creation shows this message, and the
                    // cursor is always reset in the finally block.
                    MessageBox.Show(Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void RootNode_NodeCreateEventHandler(object sender, OWLNodeCreateEventArgs e)
        {
            // The node-type label comes from a fresh load of the setting, not from _OWLSetting.
            OWLSetting setting = OWLSetting.LoadSetting();
            ParentNodeDialog dialog = new ParentNodeDialog(e.CallerNode);
            dialog.NodeTypeName = setting.ParentNodeTypeName;

            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // On OK a parent node with the entered name is added under the root that asked, then
            // scrolled into view and selected; Cancel adds nothing.
            OWLParentNode parentNode = this.justCreateParentNode(e.CallerNode, dialog.NodeName);
            parentNode.EnsureVisible();
            parentNode.TreeView.SelectedNode = parentNode;
        }

        private void RootNode_WorkFolderChangeEventHandler(object sender, OWLWorkFolderChangeEventArgs e)
        {
            if (this.WorkFolderChangeEventHandler != null)
            {
                this.WorkFolderChangeEventHandler(this, e);
            }
        }

        private void ParentNode_NodeCreateEventHandler(object sender, OWLNodeCreateEventArgs e)
        {
            OWLSetting setting = OWLSetting.LoadSetting();
            ChildNodeDialog dialog = new ChildNodeDialog(e.CallerNode);
            dialog.NodeTypeName = setting.ChildNodeTypeName;

            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Same flow as for the root: the dialog names the new child node, which is added under
            // the parent that asked.
            OWLChildNode childNode = this.justCreateChildNode(e.CallerNode, dialog.NodeName);
            childNode.EnsureVisible();
            childNode.TreeView.SelectedNode = childNode;
        }

        private void ParentNode_NodePropertyChangeEventHandler(object sender, OWLNodePropertyChangeEventArgs e)
        {
            if (this.ParentNodePropertyChangeEventHandler != null)
            {
                this.ParentNodePropertyChangeEventHandler(this.treeView, e);
            }
        }

        private void ChildNode_NodeCreateEventHandler(object sender, OWLNodeCreateEventArgs e)
        {
            // Creating survey data is left to the host, which gets the child node that asked.
            if (this.ChosaDataCreateEvenetHanlder != null)
            {
                OWLChosaDataCreateEventArgs eventArgs = new OWLChosaDataCreateEventArgs();
                eventArgs.CallerNode = e.CallerNode as OWLChildNode;
                this.ChosaDataCreateEvenetHanlder(this.treeView, eventArgs);
            }
        }

        private void ChildNode_NodePropertyChangeEventHandler(object sender, OWLNodePropertyChangeEventArgs e)
        {
            if (this.ChildNodePropertyChangeEventHandler != null)
            {
                this.ChildNodePropertyChangeEventHandler(this.treeView, e);
            }
        }

        private static void ChosaNode_OpenPCLViewerEventHandler(object sender, OWLOpenPCLViewerEventArgs e)
        {
            // In walker mode the folder of the PCD file is opened instead of the file.
            if (e.IsWalkerMode)
            {
                OWLPCLViewer.OpenDirectory(e.PcdFilePath, true);
                return;
            }

            // Holding Ctrl while opening passes false as the last argument to OWLPCLViewer.Open
            // instead of true.
            bool isControlPressed = (Control.ModifierKeys & Keys.Control) == Keys.Control;
            OWLPCLViewer.Open(e.PcdFilePath, e.ShowOWLNo, !isControlPressed);
        }

    }
}
