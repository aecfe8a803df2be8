using OwlMessaging;
using static OwlMessaging.ManagerClient;
using OWLManager.Acquisition;
using OWLManager.OWLControl;
using OWLManager.TreeNodeItem;
using OWLManager.UT;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.ServiceModel ;

namespace OWLManager
{
    /// <summary>
    /// With InstanceContextMode.Single, one service object handles every incoming IOwlManager call;
    /// the Load handler hands this form to ManagerService.Open, so all such calls reach this one
    /// window.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)] 
    public class MainWindow : Form, IOwlManager
    {

        /// <summary>
        /// These static resource strings are read once, when the type is first used.
        /// _HELP_FILE_NAME is appended to Application.StartupPath when the help menu item is
        /// clicked.
        /// </summary>
        private static readonly string _HELP_FILE_NAME = StringResources.GetString(53339);
        private static readonly string _XML_ALL_FILTER = StringResources.GetString(53438);
        private static readonly string _LOG_DIRECTORY_NAME = StringResources.GetString(53389);
        private static readonly string _LOG_FILE_FILTER = StringResources.GetString(53417);
        private static readonly string _LOG_ALL_FILTER = StringResources.GetString(53499);
        /// <summary>
        /// At form closing, any running process whose ProcessName contains this string anywhere is
        /// killed, so a short value can match more than one process name.
        /// </summary>
        private static readonly string _CHILD_PROCESS_NAME = StringResources.GetString(53459);

        // メッセージボックスタイトル
        private string _messageBoxTitle = "";

        //設定
        private OWLSetting _setting;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainWindow( RoleManager.FeatureValue featureValue )
        {
            // 画面項目の初期化
            InitializeComponent();

            // アセンブリ情報を取得し、タイトルに抱き合わせる
            Assembly asm = Assembly.GetEntryAssembly();
            // Both attributes are read from the entry assembly, meaning the executable that
            // started the process, rather than from the assembly that defines this class. The
            // casts and the reads of Description and Title just below need the executable to carry
            // both attributes.
            AssemblyTitleAttribute aTitle = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(asm, typeof(AssemblyTitleAttribute));
            AssemblyDescriptionAttribute aDescription = (AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(asm, typeof(AssemblyDescriptionAttribute));
            // The window caption combines the description and the title, while _messageBoxTitle
            // gets only the title; every warning and error box raised by this form uses that
            // title.
            this.Text = aDescription.Description + "¥t" + aTitle.Title;

            // メッセージボックスタイトルの情報取得
            this._messageBoxTitle = aTitle.Title;

            // One splash window is created per form and reused. The tree's prepare event shows it
            // and the prepared event hides it, so it stays visible exactly while the tree is
            // reloading survey data.
            SplashWindow s = new SplashWindow();

            this.labelLicence.Text = "Licensed under Belvoto Univ, v" + asm.GetName().Version.ToString() + ".";
            // InitializeComponent places the label at the top of the panel and the tree just below
            // it. When the setting hides the label, the tree is switched to DockStyle.Fill so it
            // also covers the strip the label would have used.
            if (Properties.Settings.Default.ShowLicence == false)
            {
                // Hiding the label, rather than removing it, leaves it in the panel's Controls, so
                // only its visibility and the tree's docking change.
                this.labelLicence.Hide();
                this.treeViewProjectTree.Dock = DockStyle.Fill;
            }

            // These two handlers bracket tree preparation; a Prepared event that never arrives
            // would leave the splash window showing.
            this.treeViewProjectTree.ChosaDataTreeViewPrepareEventHandler +=
                (e, x) =>
                {
                    // The splash is shown without an owner and without blocking, so the tree
                    // preparation goes on while it is visible.
                    s.Show();
                };
            this.treeViewProjectTree.ChosaDataTreeViewPreparedEventHandler += 
                (e, x) =>
                {
                    s.Hide();
                };

            // Requests to change the work folder from the tree are handed to ChangedWorkFolder
            // along with their event args; that method refuses the change while any tab is open.
            this.treeViewProjectTree.WorkFolderChangeEventHandler += ( e , x ) =>
            {
                this.ChangedWorkFolder ( x );
            };

            // 各イベントや途中からの設定を行う
            this.initialize ( featureValue );
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void initialize ( RoleManager.FeatureValue featureValue )
        {
            // The role must be set on the RoleManager singleton before anything later in startup
            // reads CurrentRole.
            RoleManager rolemanager = RoleManager.GetInstance ();

            //役割を設定
            rolemanager.CurrentRole = featureValue;

            //データフォルダのパスを取得
            string exepath = AppPaths.GetDataFolderPath();

            //フォルダが無い場合は作成
            if (Directory.Exists(exepath) == false)
            {
                // CreateDirectory also creates any missing parent folders, so a deep data folder
                // path works on first run.
                Directory.CreateDirectory(exepath);
            }

            // Each of the three configuration files is copied from the startup directory only when
            // it is missing from the data folder, so values a user has already edited are kept. If
            // the source file is also missing, File.Copy throws FileNotFoundException and the
            // exception leaves the constructor.
            string environment_xml = exepath + Path.DirectorySeparatorChar + Const.ENVIROMENT_XML_FILENAME;
            //環境ファイルが無い場合。
            if (File.Exists(environment_xml) == false)
            {
                string src_environment_xml = Application.StartupPath + Path.DirectorySeparatorChar + Const.ENVIROMENT_XML_FILENAME;
                string des_environment_xml = environment_xml;
                // The overwrite argument is false, but the File.Exists check above already ensures
                // that the target is absent at this point.
                File.Copy(src_environment_xml, des_environment_xml, false);
            }

            string optionitem_xml = exepath + Path.DirectorySeparatorChar + Const.OPTION_ITEM_XML_FILENAME;
            //OptionItemが無い場合。
            if (File.Exists(optionitem_xml) == false)
            {
                string src_optioniem_xml = Application.StartupPath + Path.DirectorySeparatorChar + Const.OPTION_ITEM_XML_FILENAME;
                string des_optioniem_xml = optionitem_xml;
                // Seeds the option-item file that OptionModelManager.LoadXmlFile reads further
                // down in this method.
                File.Copy(src_optioniem_xml, des_optioniem_xml, false);
            }

            string customcolor_xml = exepath + Path.DirectorySeparatorChar + Const.CUSTOM_COLOR_XML_FILENAME;
            //CustomColorが無い場合。
            if (File.Exists(customcolor_xml) == false)
            {
                string src_customcolor_xml = Application.StartupPath + Path.DirectorySeparatorChar + Const.CUSTOM_COLOR_XML_FILENAME;
                string des_customcolor_xml = customcolor_xml;
                // Seeds the custom color file; nothing else in this class reads it after the copy.
                File.Copy(src_customcolor_xml, des_customcolor_xml, false);
            }

            // Only a missing RPJ folder triggers seeding. A folder that exists but has fewer files
            // than the startup copy is left as it is.
            string rpj_folder = exepath + Path.DirectorySeparatorChar + "RPJ";
            //投影法ファイル（日本測地系のGIS出力）が無い場合。
            if (Directory.Exists(rpj_folder) == false)
            {
                Directory.CreateDirectory(rpj_folder);
                // Directory.GetFiles returns only the files at the top level of the startup RPJ
                // folder, so any subfolders are not copied.
                foreach (string src_prj in Directory.GetFiles(Application.StartupPath + Path.DirectorySeparatorChar + "RPJ"))
                {
                    File.Copy(src_prj, rpj_folder + Path.DirectorySeparatorChar + Path.GetFileName(src_prj), false);
                }
            }
            // The result is cast with "as", so a load that yields null or an object of another
            // type takes the reset branch. The user is told, and a default OWLSetting is used in
            // memory.
            this._setting = ConfigLoader.Deserialize(environment_xml, typeof(OWLSetting)) as OWLSetting;
            if (this._setting == null)
            {
                MessageBox.Show("環境ファイルの読み込みに失敗しました。ファイルを初期化。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The replacement default settings are not written to disk here; they are saved
                // only when a later step calls ConfigSaver.Serialize, such as a work folder
                // change.
                this._setting = new OWLSetting();
            }
            // FilePath is set after the null check so that loaded and default settings alike save
            // back to the data-folder environment file. ConfigSaver.Serialize in checkWorkFolder
            // and ChangedWorkFolder writes to this path.
            this._setting.FilePath = environment_xml;
            // SettingHost makes this settings object reachable without passing it around; the
            // open-work-folder menu handler reads WorkFolderPath through SettingHost.GetSetting.
            SettingHost.GetInstance().Setting = this._setting;

            WorkFolderHistory history = WorkFolderHistory.GetInstance();
            // The history singleton is loaded from the settings before checkWorkFolder runs,
            // because that check may add the old folder to the history.
            history.Histories = this._setting.WorkFolderHistories;

            //アプリケーション起動時には、設定に不備があったらアプリを落とす
            if (this.checkWorkFolder(this._setting.WorkFolderPath) == false)
            {
                // Environment.Exit ends the process at once, so the following return is never
                // reached. The checks run in order (work folder, viewer path, walker path), and
                // the first cancelled repair exits without running the rest.
                Environment.Exit( 0 ) ;
                return;
            }
            // checkSettingPath returns false only when the user cancels the path-only settings
            // dialog.
            if (this.checkSettingPath(this._setting.ViewerExePath) == false)
            {
                Environment.Exit( 0 ) ;
                return;
            }
            if (this.checkSettingPath(this._setting.WalkerExePath) == false)
            {
                Environment.Exit( 0 ) ;
                return;
            }
            // Errors from the option-item file are shown in full, but startup goes on; only the
            // three checks above can end the process.
            try
            {
                // オプション項目ファイルを読み込む。
                OptionItem.OptionModelManager.GetInstance().LoadXmlFile(optionitem_xml);
            }
            catch (Exception ex)
            {
                // ex.ToString() includes the exception type and stack trace, not just the message.
                MessageBox.Show(ex.ToString(), this._messageBoxTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // 団子をダブルクリックして開いたとき
            this.treeViewProjectTree.DataTreeViewDoubleClickEventHanlder +=
                ( e , x ) =>
                {
                    // A double-clicked node opens a new chart tab or brings its existing tab
                    // forward; openDumplingTab reads FullPath from the node straight away.
                    openDumplingTab ( x.CallerNode as OWLChosaNode );
                };

            // 子ノードを開いたとき
            this.treeViewProjectTree.ChosaDataOpenEventHandler += ( e , x ) =>
            {
                // The args are cast to the open-event type to reach its CallerNode, which is
                // already typed as OWLChosaNode.
                OWLChosaNodeDataOpenEventArgs eventArgs = ( x as OWLChosaNodeDataOpenEventArgs );
                openDumplingTab ( eventArgs.CallerNode );
            };

            // ノードを削除したとき
            this.treeViewProjectTree.ChosaNodeDeleteEventHandler += (e2, e) =>
            {
                // Only survey nodes can have a chart tab, so deleting any other kind of node does
                // nothing here.
                OWLChosaNode deleteChosaNode = e.CallerNode as OWLChosaNode;
                if (deleteChosaNode == null)
                {
                    return;
                }
                // Tabs are keyed by the node's FullPath, so the key lookup returns null when this
                // node has no open tab, and GetRyubokuChart then returns null for the null tab.
                OWLRyubokuChart ryubokuChart = GetRyubokuChart(this.tabControlTabPage.TabPages[deleteChosaNode.FullPath]);
                if (ryubokuChart != null)
                {
                    // Deleting a node removes its chart with true, whereas form closing calls
                    // Remove with false.
                    ryubokuChart.Remove(true);
                }
            };

            // プロジェクトファイル新規作成時
            this.treeViewProjectTree.ChosaDataCreateEvenetHanlder += this.treeViewProjectTree_ChosaDataCreate;
            //ノードプロパティが変化したイベントを取得する。
            this.treeViewProjectTree.ParentNodePropertyChangeEventHandler += this.parentNodePropertyChange;
            // Renaming nodes changes their FullPath, which is the tab key; the handlers below
            // rename the affected tabs so that key lookups still find them.
            this.treeViewProjectTree.ChildNodePropertyChangeEventHandler += this.childNodePropertyChange;
            // Changes to a survey node's own data, including its LinerConvexHull, are passed on to
            // its open chart.
            this.treeViewProjectTree.ChosaDataPropertyChangeEventHandler += this.linerConvexHullPropertyChange;
            // TabTabVisible is true only when no tabs exist. After a page is added TabCount is at
            // least 1, so the value becomes false.
            this.tabControlTabPage.ControlAdded += (e, x) =>
             {
                 // The comparison is inverted by "== false": for example, with 2 tabs open, 2 > 0
                 // is true, so TabTabVisible becomes false.
                 this.treeViewProjectTree.TabTabVisible = (this.tabControlTabPage.TabCount > 0) == false;
             };
            this.tabControlTabPage.ControlRemoved += (e, x) =>
            {
                // Undoes the IsOpen flag that openDumplingTab set, so the tree stops marking the
                // node once its chart tab is gone. Pages without a Tag are skipped.
                TabPage removedTab = x.Control as TabPage;
                if (removedTab != null && removedTab.Tag != null)
                {
                    //プロジェクトツリーのグラフ表示中の状態を解除する。
                    ((OWLChosaNode)removedTab.Tag).IsOpen = false;
                }
                // ControlRemoved may fire while the page is still listed in Controls, so that page
                // is subtracted when it is. For example, removing the last tab with TabCount 1 and
                // the page still contained gives 1 - 1 = 0, so TabTabVisible becomes true.
                this.treeViewProjectTree.TabTabVisible = (this.tabControlTabPage.TabCount - (this.tabControlTabPage.Controls.Contains(x.Control) ? 1 : 0) > 0) == false;
                // Mono は選択中のタブを外したあと、残ったタブのページを隠したままにする
                if ( this.tabControlTabPage.TabCount > 0 && this.tabControlTabPage.SelectedTab != null )
                {
                    this.tabControlTabPage.SelectedTab.Show ();
                }
            };
            // Keeps the tree selection in step with the active tab; with no tab selected, the tree
            // is told to select null.
            this.tabControlTabPage.SelectedIndexChanged += (e, x) =>
            {
                //選択されたタブの調査ノードをプロジェクトツリーで選択する。
                if (this.tabControlTabPage.SelectedTab == null)
                {
                    this.treeViewProjectTree.SelecteNode(null);
                    return;
                }
                // The direct cast relies on every page's Tag being the OWLChosaNode that
                // openDumplingTab attached.
                this.treeViewProjectTree.SelecteNode((OWLChosaNode)this.tabControlTabPage.SelectedTab.Tag);
            };
            // Tab tooltips appear only while ShowToolTips is true; openDumplingTab sets each
            // page's ToolTipText to its node path.
            this.tabControlTabPage.ShowToolTips = true;

            //画像ファイルに各流木団子の付加情報を保存
            OWLMetaDataUtil.UpdateMetaData(this);

            // Walker からの呼び出しを受ける
            this.Load += ( e , x ) => ManagerService.Open ( this );
            // Together with the Load handler, this limits the service to the lifetime of the
            // loaded form: no IOwlManager call is served before Load or after the form has closed.
            this.FormClosed += ( e , x ) => ManagerService.Close ();
        }

        #region OWL設定に関する事象
        /// <summary>
        /// Called through the settings dialog's OWLSettingChanged event, subscribed in
        /// toolStripMenuItemSetting_Click. It asks the chart in every tab to apply the new
        /// preferences and skips pages without a chart.
        /// </summary>
        public void settingDialog_OWLSettingChanged(object sender , EventArgs e)
        {
            for (int tabControlIndex = 0; tabControlIndex < this.tabControlTabPage.TabCount; tabControlIndex++)
            {
                // The loop indexes TabPages directly, and UpdatePreference is not expected to add
                // or remove tabs while it runs.
                OWLRyubokuChart releasePoint = this.GetRyubokuChart ( this.tabControlTabPage.TabPages[tabControlIndex] );
                if (releasePoint == null)
                {
                    continue;
                }
                releasePoint.UpdatePreference();
            }
        }
        #endregion

        /// <summary>
        /// Uses the node's FullPath as the tab key. An existing tab with that key is focused and
        /// given the current node, while a missing one is created with a new chart. Either way the
        /// node is then flagged IsOpen.
        /// </summary>
        private void openDumplingTab ( OWLChosaNode e )
        {
            string chosaNode_PathOfNodeData = e.FullPath;
            bool isOpened = false;

            // 同じ流木団子がすでに開かれている場合は、そのタブを注目状態にする。
            foreach ( TabPage tab in this.tabControlTabPage.TabPages )
            {
                if ( tab.Name != chosaNode_PathOfNodeData )
                {
                    continue;
                }
                isOpened = true;
                // ツリーの更新で作り直されたノードをタブに付け直す
                tab.Tag = e;
                // The chart also gets the rebuilt node, so the tab's Tag and the chart refer to
                // the same node object.
                this.GetRyubokuChart ( tab ).ChosaNode = e;
                this.tabControlTabPage.SelectedTab = tab;
                tab.Refresh ();
                break;
            }

            if ( isOpened == false )
            {
                // The same tab text formula (two resource strings, parent text and data name) is
                // used in childNodePropertyChange and linerConvexHullPropertyChange, so a change
                // to one should be made in all three.
                string tabText = StringResources.GetString ( 971 ) + e.Parent.Text + StringResources.GetString ( 55099 ) + e.ChosaData.Name;

                // 流木団子を開いた
                this.tabControlTabPage.TabPages.Add ( chosaNode_PathOfNodeData , tabText );
                // TabPages.Add(key, text) sets the page Name to the key, which is why it can be
                // fetched back by that key here and found again by name in openDumplingTab.
                TabPage tabPage = this.tabControlTabPage.TabPages[chosaNode_PathOfNodeData];
                // The tooltip removes the root node name and its separator, then replaces each
                // remaining separator with a resource string. For example, root/A/B/data becomes
                // A, sep, B, sep, data, where sep is that string.
                tabPage.ToolTipText = chosaNode_PathOfNodeData
                    .Replace ( Const.NODE_NAME_ROOT + Path.DirectorySeparatorChar , "" )
                    .Replace ( Path.DirectorySeparatorChar.ToString () , StringResources.GetString ( 55078 ) );

                // ノードにタブを関連付ける
                tabPage.Tag = e;

                // The chart fills the tab at creation and is anchored on all four sides, so it
                // resizes with the page. ShowChart is called only after the chart has been added
                // to the page.
                OWLRyubokuChart ryubokuChart = new OWLRyubokuChart ( tabPage , e );
                ryubokuChart.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                ryubokuChart.Size = new Size ( tabPage.Size.Width , tabPage.Size.Height );
                tabPage.Controls.Add ( ryubokuChart );
                ryubokuChart.ShowChart ();
                // Selecting the new page raises SelectedIndexChanged, which in turn selects the
                // same node in the project tree.
                this.tabControlTabPage.SelectedTab = tabPage;
                tabPage.Refresh ();
            }

            // プロジェクトツリーで、グラフが表示されていますよの色を付ける
            e.IsOpen = true;
        }

        /// <summary>
        /// Returns true at once when the file exists. Otherwise it warns and opens the settings
        /// dialog limited to path fields, returning false only on Cancel. Any other dialog result
        /// returns true without checking the file again.
        /// </summary>
        private bool checkSettingPath ( string filePath )
        {
            if ( File.Exists ( filePath ) )
            {
                return true;
            }
            MessageBox.Show ( StringResources.GetString ( 55074 ) , this._messageBoxTitle , MessageBoxButtons.OK , MessageBoxIcon.Warning );
            // PathSettingOnly is set before ShowDialog so the dialog opens with only the path
            // fields in use.
            OWLSettingDialog dialog = new OWLSettingDialog ();
            dialog.PathSettingOnly = true;
            if ( dialog.ShowDialog () == DialogResult.Cancel )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true when the folder exists. Otherwise the user picks a new folder, with
        /// ShowChangeDialog returning true treated as no new folder chosen, the same way as in
        /// ChangedWorkFolder. On success it records the old path in the history, stores the new
        /// path and saves the settings.
        /// </summary>
        private bool checkWorkFolder ( string folderPath )
        {
            if ( Directory.Exists ( folderPath ) )
            {
                return true;
            }
            // The warning comes before the dialog so the user learns why the folder dialog opened
            // during startup.
            MessageBox.Show ( StringResources.GetString ( 55201 ) , this._messageBoxTitle , MessageBoxButtons.OK , MessageBoxIcon.Warning );
            OWLWorkFolderChange dialog = new OWLWorkFolderChange ();
            if ( dialog.ShowChangeDialog ( this._setting.WorkFolderPath ) )
            {
                return false;
            }
            WorkFolderHistory history = WorkFolderHistory.GetInstance ();
            // The old path is added to the history before it is replaced, even though that folder
            // does not exist.
            history.Add ( this._setting.WorkFolderPath );
            this._setting.WorkFolderPath = dialog.NewWorkFolder;
            // The settings are saved at once, so the next start finds the chosen folder without
            // asking again.
            ConfigSaver.Serialize ( this._setting.FilePath , typeof ( OWLSetting ) , this._setting );
            return true;
        }

        /// <summary>
        /// Does nothing while any tab is open. An empty path asks the user, an existing folder is
        /// taken directly, and a missing folder is dropped from the history. When the current
        /// folder has also gone, the user is made to pick a new one. On a successful change the
        /// folder is added to the history, the settings are saved and the tree reloads.
        /// </summary>
        private void ChangedWorkFolder ( OWLWorkFolderChangeEventArgs x )
        {
            //タブが開いている間はワークフォルダを変更しない
            if ( this.tabControlTabPage.TabCount > 0 )
            {
                // Both the message and its title come from resource strings; the work folder stays
                // as it is.
                MessageBox.Show ( StringResources.GetString ( 53634 ) , StringResources.GetString ( 53678 ) , MessageBoxButtons.OK , MessageBoxIcon.Warning );
                return;
            }
            WorkFolderHistory history = WorkFolderHistory.GetInstance ();
            string folderPath = x.ChangeWorkForderPath;
            if ( string.IsNullOrEmpty ( folderPath ) )
            {
                OWLWorkFolderChange dialog = new OWLWorkFolderChange ();
                // If the dialog returns true, no folder was chosen; the method returns before
                // touching the history, the settings or the tree.
                if ( dialog.ShowChangeDialog ( this._setting.WorkFolderPath ) )
                {
                    return;
                }
                this._setting.WorkFolderPath = dialog.NewWorkFolder;
            }
            else if ( Directory.Exists ( folderPath ) )
            {
                this._setting.WorkFolderPath = folderPath;
            }
            else
            {
                // The missing path is shown after the message text, then removed from the history,
                // and the settings are saved before the current folder is checked.
                MessageBox.Show ( StringResources.GetString ( 53584 ) + folderPath , StringResources.GetString ( 53678 ) , MessageBoxButtons.OK , MessageBoxIcon.Warning );
                history.Remove ( folderPath );
                ConfigSaver.Serialize ( this._setting.FilePath , typeof ( OWLSetting ) , this._setting );
                // If the current work folder still exists, the tree is reloaded with it and the
                // method returns before adding anything to the history.
                if ( Directory.Exists ( this._setting.WorkFolderPath ) )
                {
                    this.treeViewProjectTree.ChangeWorkFolder ();
                    return;
                }
                //有効なワークフォルダが選ばれるまで繰り返す
                OWLWorkFolderChange dialog;
                // A new dialog is built on each pass, and the loop repeats for as long as
                // ShowChangeDialog returns true, so it ends only once the user has chosen a
                // folder.
                do
                {
                    dialog = new OWLWorkFolderChange ();
                }
                while ( dialog.ShowChangeDialog ( this._setting.WorkFolderPath ) );
                this._setting.WorkFolderPath = dialog.NewWorkFolder;
            }
            // The settings are saved before the tree reloads, so the saved file already holds the
            // folder the tree is showing.
            history.Add ( this._setting.WorkFolderPath );
            ConfigSaver.Serialize ( this._setting.FilePath , typeof ( OWLSetting ) , this._setting );
            this.treeViewProjectTree.ChangeWorkFolder ();
        }

        /// <summary>
        /// Close raises FormClosing, so the exit menu item goes through the same chart removal and
        /// process cleanup as closing the window.
        /// </summary>
        private void toolStripMenuItemExit_Click ( object sender , EventArgs e )
        {
            this.Close ();
        }

        /// <summary>
        /// Removes every chart with false, then kills the matching processes. This handler is wired
        /// in InitializeComponent and runs before FormClosed closes the manager service.
        /// </summary>
        private void OWLManager_FormClosing ( object sender , FormClosingEventArgs e )
        {
            // Walks from the last tab to the first, so the indexes of the tabs still to be visited
            // stay valid if removing a chart also removes its tab.
            for ( int tabIndex = this.tabControlTabPage.TabPages.Count - 1 ; tabIndex >= 0 ; tabIndex-- )
            {
                OWLRyubokuChart ryubokuChart = this.GetRyubokuChart ( this.tabControlTabPage.TabPages[tabIndex] );
                if ( ryubokuChart != null )
                {
                    ryubokuChart.Remove ( false );
                }
            }

            // 連携プログラムを終了させる
            Process[] processes = Process.GetProcesses ();
            // Process.GetProcesses lists every process visible to this user. Matching uses only a
            // case-sensitive substring test on ProcessName.
            for ( int processIndex = 0 ; processIndex < processes.Length ; processIndex++ )
            {
                Process process = processes[processIndex];
                if ( process.ProcessName.IndexOf ( _CHILD_PROCESS_NAME ) >= 0 )
                {
                    // Kill does not wait for the process to exit, so closing can finish before
                    // those processes have ended.
                    process.Kill ();
                }
            }
        }

        /// <summary>
        /// Finds the chart by control name, using the type name as the key and searching only the
        /// page's direct children; the first match is returned. A null page, or a page with no such
        /// control, gives null, which every caller checks before using the chart.
        /// </summary>
        private OWLRyubokuChart GetRyubokuChart ( TabPage tabPage )
        {
            if ( tabPage == null )
            {
                return null;
            }
            // The false argument keeps the search from going into nested controls, so a chart
            // counts only as a direct child of the tab page.
            Control[] controls = tabPage.Controls.Find ( typeof ( OWLRyubokuChart ).Name , false );
            if ( controls.Length > 0 )
            {
                return controls[0] as OWLRyubokuChart;
            }
            return null;
        }

        /// <summary>
        /// The About dialog is modal, and no result is read from it.
        /// </summary>
        private void toolStripMenuItemAbout_Click ( object sender , EventArgs e )
        {
            AboutDialog dialog = new AboutDialog ();
            dialog.ShowDialog ();
        }

        /// <summary>
        /// Toggles the tree panel. The check mark is set from the state before the toggle:
        /// collapsed gives Unchecked and expanded gives Checked, which is the opposite of the
        /// current state. Each chart's plot is then redrawn for the new width.
        /// </summary>
        private void toolStripMenuItemHideProjectTree_Click ( object sender , EventArgs e )
        {
            this.toolStripMenuItemHideProjectTree.CheckState =
                this.splitContainerMainWindow.Panel1Collapsed ? CheckState.Unchecked : CheckState.Checked;
            // Panel1 holds panelProjectTree, so collapsing it gives the whole width to the tab
            // control.
            this.splitContainerMainWindow.Panel1Collapsed = !this.splitContainerMainWindow.Panel1Collapsed;

            int tabCount = this.tabControlTabPage.TabPages.Count;
            for ( int tabIndex = 0 ; tabIndex < tabCount ; tabIndex++ )
            {
                OWLRyubokuChart ryubokuChart = this.GetRyubokuChart ( this.tabControlTabPage.TabPages[tabIndex] );
                if ( ryubokuChart != null )
                {
                    // Every chart is redrawn with (false, true) after the resize; MapRotate
                    // redraws with (true, true).
                    ryubokuChart.UpdatePlotView ( false , true );
                }
            }
        }

        /// <summary>
        /// The dialog is modal. Its OWLSettingChanged event reaches
        /// settingDialog_OWLSettingChanged, which passes the change to every open chart.
        /// </summary>
        private void toolStripMenuItemSetting_Click ( object sender , EventArgs e )
        {
            OWLSettingDialog dialog = new OWLSettingDialog ();
            dialog.OWLSettingChanged += this.settingDialog_OWLSettingChanged;
            dialog.ShowDialog ();
        }

        /// <summary>
        /// Shared by the File, View and Tool menus, so item states are recomputed from the selected
        /// tab each time one of them opens. Map rotation also needs GPS data or at least one kui.
        /// For example, GpsDataCount 0 with an empty KuiList disables it.
        /// </summary>
        private void toolStripMenuItem_DropDownOpening ( object sender , EventArgs e )
        {
            OWLRyubokuChart ryubokuChart = this.GetRyubokuChart ( this.tabControlTabPage.SelectedTab );
            ChosaData chosaData = ryubokuChart != null ? ryubokuChart.ChosaData : null;

            this.toolStripMenuItemCopyImage.Enabled = ryubokuChart != null;
            // The tree can be hidden only while a chart tab is selected.
            this.toolStripMenuItemHideProjectTree.Enabled = ryubokuChart != null;
            this.toolStripMenuItemMapRotate.Enabled =
                ryubokuChart != null &&
                chosaData != null &&
                ( chosaData.GpsDataCount > 0 || chosaData.KuiList.Count () > 0 );
        }

        /// <summary>
        /// Opens the help file found in the startup directory. Any failure, such as a missing file,
        /// is shown to the user, not thrown.
        /// </summary>
        private void toolStripMenuItemHelpFile_Click ( object sender , EventArgs e )
        {
            try
            {
                ExternalLinkOpener.Open ( Application.StartupPath + Path.DirectorySeparatorChar + _HELP_FILE_NAME );
            }
            catch ( Exception ex )
            {
                MessageBox.Show ( ex.ToString () , this._messageBoxTitle , MessageBoxButtons.OK , MessageBoxIcon.Error );
            }
        }

        /// <summary>
        /// Starts the program named by one resource string. The arguments are the command-line
        /// constant followed by the work folder path, with the same resource string placed before
        /// and after the path, and the path is read from SettingHost at click time.
        /// </summary>
        private void toolStripMenuItemOpenWorkFolder_Click ( object sender , EventArgs e )
        {
            Process.Start ( StringResources.GetString ( 30807 ) ,
                Const.EXPLORER_OPEN_COMMANDLINE + StringResources.GetString ( 30808 ) + SettingHost.GetSetting ().WorkFolderPath + StringResources.GetString ( 30808 ) );
        }

        /// <summary>
        /// Each of the three copy handlers does nothing without a chart on the selected tab.
        /// Otherwise it builds a Bitmap with one of the TitleImagePrint methods and puts it on the
        /// clipboard.
        /// </summary>
        private void toolStripMenuItemCopyChartImage_Click ( object sender , EventArgs e )
        {
            OWLRyubokuChart ryubokuChart = this.GetRyubokuChart ( this.tabControlTabPage.SelectedTab );
            if ( ryubokuChart == null )
            {
                return;
            }
            Bitmap bitmap = OWLRyubokuChart.TitleImagePrint.Kara ( ryubokuChart );
            // Clipboard.SetImage needs an STA thread; menu clicks arrive on the UI thread, which
            // meets that.
            Clipboard.SetImage ( bitmap );
        }

        private void toolStripMenuItemCopyMapImage_Click ( object sender , EventArgs e )
        {
            OWLRyubokuChart ryubokuChart = this.GetRyubokuChart ( this.tabControlTabPage.SelectedTab );
            if ( ryubokuChart == null )
            {
                return;
            }
            // Same steps as the chart copy, using the Jumin variant of TitleImagePrint.
            Bitmap bitmap = OWLRyubokuChart.TitleImagePrint.Jumin ( ryubokuChart );
            Clipboard.SetImage ( bitmap );
        }

        private void toolStripMenuItemCopyListImage_Click ( object sender , EventArgs e )
        {
            OWLRyubokuChart ryubokuChart = this.GetRyubokuChart ( this.tabControlTabPage.SelectedTab );
            if ( ryubokuChart == null )
            {
                return;
            }
            // Same steps as the chart copy, using the Owl variant of TitleImagePrint.
            Bitmap bitmap = OWLRyubokuChart.TitleImagePrint.Owl ( ryubokuChart );
            Clipboard.SetImage ( bitmap );
        }

        /// <summary>
        /// This item is enabled only when the drop-down opens with a chart selected. The plot is
        /// redrawn with (true, true) only when the dialog closes with OK.
        /// </summary>
        private void toolStripMenuItemMapRotate_Click ( object sender , EventArgs e )
        {
            OWLRyubokuChart ryubokuChart = this.GetRyubokuChart ( this.tabControlTabPage.SelectedTab );
            MapRotateDialog dialog = new MapRotateDialog ( ryubokuChart );
            if ( dialog.ShowDialog () == DialogResult.OK )
            {
                ryubokuChart.UpdatePlotView ( true , true );
            }
        }

        /// <summary>
        /// Invoke moves the call onto the UI thread. The handler then focuses the tab named from
        /// the last three folders of the file's directory, unless that directory is already the
        /// selected chart's folder. The return value is always default(ansKind).
        /// </summary>
        public ansKind SetPcdfile ( string filename )
        {
            // Walker からの呼び出しは WCF のスレッドで届く: 画面のスレッドで処理する
            if ( this.InvokeRequired )
            {
                // Invoke blocks the calling service thread until the UI thread has run the method,
                // then hands back its result.
                return ( ansKind ) this.Invoke ( new Func<string , ansKind> ( this.SetPcdfile ) , filename );
            }
            string directoryName = Path.GetDirectoryName ( filename );
            OWLRyubokuChart ryubokuChart = this.GetRyubokuChart ( this.tabControlTabPage.SelectedTab );
            if ( ryubokuChart == null )
            {
                // default(ansKind) is the enum's zero value; every path in this method returns it.
                return default ( ansKind );
            }
            string folderPath = ryubokuChart.FolderPath;
            if ( directoryName == folderPath )
            {
                return default ( ansKind );
            }
            // For a file in .../P/C/D, the last three parts P, C and D fill the format string. The
            // directory path must have at least three parts, or the index lastIndex - 2 falls
            // outside the array.
            string[] folders = directoryName.Split ( new char[] { Path.DirectorySeparatorChar } );
            int lastIndex = folders.Length - 1;
            // Backslashes in the formatted name are turned into the platform separator so the
            // result matches tab names built from FullPath.
            string tabName = string.Format ( StringResources.GetString ( 55246 ) , folders[lastIndex - 2] , folders[lastIndex - 1] , folders[lastIndex] ).Replace ( '\\' , Path.DirectorySeparatorChar );
            foreach ( TabPage tab in this.tabControlTabPage.TabPages )
            {
                if ( tab.Name.Equals ( tabName ) )
                {
                    // The loop does not stop at the first match; if several tabs had the same
                    // name, the last one would stay selected.
                    this.tabControlTabPage.SelectedTab = tab;
                    this.Activate ();
                }
            }
            return default ( ansKind );
        }

        /// <summary>
        /// An explicit interface implementation, so it can be called only through IOwlManager, and
        /// every call throws NotSupportedException.
        /// </summary>
        ansKind IOwlManager.SetPcdfileInfo ( WalkerMessageInfo info )
        {
            throw new NotSupportedException ();
        }

        /// <summary>
        /// Runs on the UI thread. It selects ryuboku id only when the selected tab's chart has the
        /// given folder and no other form is open apart from ones whose title matches this window's
        /// or one allowed resource title.
        /// </summary>
        public void SetRyubokuId ( int id , string folderPath )
        {
            if ( this.InvokeRequired )
            {
                this.Invoke ( new Action<int , string> ( this.SetRyubokuId ) , id , folderPath );
                return;
            }
            // The form is brought to front before any of the checks below, so it comes forward
            // even when the selection is then skipped.
            this.BringToFront ();
            OWLRyubokuChart ryubokuChart = this.GetRyubokuChart ( this.tabControlTabPage.SelectedTab );
            if ( ryubokuChart == null || ryubokuChart.FolderPath != folderPath )
            {
                return;
            }
            // 他の画面が開いているときは何もしない
            foreach ( Form form in Application.OpenForms )
            {
                if ( form.Text == this.Text )
                {
                    continue;
                }
                if ( form.Text != StringResources.GetString ( 9982 ) )
                {
                    return;
                }
            }
            if ( ryubokuChart.Disposing )
            {
                return;
            }
            if ( ryubokuChart == null || ryubokuChart.IsDisposed )
            {
                return;
            }
            // The chart is refreshed before SelectRyuboku is called.
            this.Activate ();
            ryubokuChart.Refresh ();
            ryubokuChart.SelectRyuboku ( id );
        }

        /// <summary>
        /// Marshals to the UI thread, then sets one flag on the ryuboku with the given id. The
        /// resulting flag set is sent back through WalkerClient and the chart is redrawn. A folder
        /// mismatch only writes a console message.
        /// </summary>
        public void SetRyubokuStatus ( int id , int flag , bool isState , string folderPath )
        {
            if ( this.InvokeRequired )
            {
                this.Invoke ( new Action<int , int , bool , string> ( this.SetRyubokuStatus ) , id , flag , isState , folderPath );
                return;
            }
            OWLRyubokuChart ryubokuChart = this.GetRyubokuChart ( this.tabControlTabPage.SelectedTab );
            if ( ryubokuChart != null && ryubokuChart.FolderPath != folderPath )
            {
                Console.WriteLine ( StringResources.GetString ( 54846 ) );
                return;
            }
            if ( ryubokuChart != null && ryubokuChart.IsDisposed == false )
            {
                int index = 0;
                // A linear search over AllRyuboku by Id; index keeps the position of the first
                // entry that matches.
                for ( int ryubokuIndex = 0 ; ryubokuIndex < ryubokuChart.ChosaData.AllRyuboku.Count ; ryubokuIndex++ )
                {
                    if ( ryubokuChart.ChosaData.AllRyuboku[ryubokuIndex].Id == id )
                    {
                        index = ryubokuIndex;
                        break;
                    }
                }
                // The int flag is cast to the Ryuboku.Flag enum, and isState decides the value
                // given for that flag.
                ryubokuChart.ChosaData.AllRyuboku[index].SetFlag ( ( OWLManager.Acquisition.Ryuboku.Flag ) flag , isState );
                // WalkerClient receives the whole Flags value after the change, as an int, not
                // just the single flag passed in.
                WalkerClient.SetRyubokuStatus ( id , ( int ) ryubokuChart.ChosaData.AllRyuboku[index].Flags );

                // The lookup repeats on the same selected tab on the UI thread, so it finds the
                // same chart as ryubokuChart.
                OWLRyubokuChart selectedChart = this.GetRyubokuChart ( this.tabControlTabPage.SelectedTab );
                selectedChart.SetRyubokuStatus ( id , flag , isState );
                selectedChart.Invalidate ();
                return;
            }
            try
            {
                // Reached when the selected tab has no chart or its chart is disposed; the console
                // message and BringToFront are wrapped so that any exception is swallowed.
                Console.WriteLine ( StringResources.GetString ( 55039 ) );
                this.BringToFront ();
            }
            catch ( Exception )
            {
            }
        }

        /// <summary>
        /// When a parent node changes, every tab whose survey node sits under a child of that
        /// parent is renamed to the child's new FullPath plus the data name. Tab Text is left as it
        /// is because it uses only the child node's text.
        /// </summary>
        private void parentNodePropertyChange ( object sender , OWLNodePropertyChangeEventArgs e )
        {
            int tabCount = this.tabControlTabPage.TabPages.Count;
            for ( int tabIndex = 0 ; tabIndex < tabCount ; tabIndex++ )
            {
                TabPage tab = this.tabControlTabPage.TabPages[tabIndex];
                // If the changed node is not an OWLParentNode, this is null and every tab is
                // skipped.
                OWLParentNode parentNode = e.ChangedNode as OWLParentNode;
                OWLChosaNode chosaNode = tab.Tag as OWLChosaNode;
                if ( chosaNode == null )
                {
                    continue;
                }
                OWLChildNode childNode = chosaNode.Parent as OWLChildNode;
                if ( childNode == null || parentNode == null )
                {
                    continue;
                }
                // A reference comparison: only tabs whose grandparent is this same node object are
                // renamed.
                if ( ( OWLParentNode ) childNode.Parent == parentNode )
                {
                    // Keeping Name equal to the node path lets node deletion and openDumplingTab
                    // still find the tab by key.
                    tab.Name = childNode.FullPath + Path.DirectorySeparatorChar + chosaNode.ChosaData.Name;
                }
            }
        }

        /// <summary>
        /// For a changed child node, every tab whose survey node is directly under it gets new
        /// Text, because the child's text is part of it, and a new Name built from the child's new
        /// FullPath.
        /// </summary>
        private void childNodePropertyChange ( object sender , OWLNodePropertyChangeEventArgs e )
        {
            int tabCount = this.tabControlTabPage.TabPages.Count;
            for ( int tabIndex = 0 ; tabIndex < tabCount ; tabIndex++ )
            {
                TabPage tab = this.tabControlTabPage.TabPages[tabIndex];
                OWLChosaNode chosaNode = tab.Tag as OWLChosaNode;
                OWLChildNode childNode = e.ChangedNode as OWLChildNode;
                if ( chosaNode == null || childNode == null )
                {
                    continue;
                }
                if ( ( OWLChildNode ) chosaNode.Parent == childNode )
                {
                    // Same tab text formula as openDumplingTab, using the changed child's current
                    // Text.
                    tab.Text = StringResources.GetString ( 971 ) + chosaNode.Parent.Text + StringResources.GetString ( 55099 ) + chosaNode.ChosaData.Name;
                    tab.Name = childNode.FullPath + Path.DirectorySeparatorChar + chosaNode.ChosaData.Name;
                }
            }
        }

        /// <summary>
        /// Finds the tab by the node's old path, because the FullPath may already have changed. It
        /// then updates the tab text and key, the chart title and the convex hull setting before
        /// redrawing the chart.
        /// </summary>
        private void linerConvexHullPropertyChange ( object sender , OWLNodePropertyChangeEventArgs e )
        {
            // The direct cast expects this event to carry a survey node; any other node type would
            // throw InvalidCastException.
            OWLChosaNode chosaNode = ( OWLChosaNode ) e.ChangedNode;
            // With no tab open under the old path, nothing is updated.
            TabPage tab = this.tabControlTabPage.TabPages[e.OldNodeFullPath];
            if ( tab == null )
            {
                return;
            }
            tab.Text = StringResources.GetString ( 971 ) + chosaNode.Parent.Text + StringResources.GetString ( 55099 ) + chosaNode.ChosaData.Name;
            // The tab key moves to the node's new FullPath so later lookups by path still find
            // this tab.
            tab.Name = chosaNode.FullPath;

            OWLRyubokuChart ryubokuChart = this.GetRyubokuChart ( tab );
            if ( ryubokuChart == null )
            {
                return;
            }
            ryubokuChart.UpdateTitle ( chosaNode.ChosaData.Name );
            // Copies only LinerConvexHull into the chart's data before UpdateChart redraws it.
            ryubokuChart.ChosaData.LinerConvexHull = chosaNode.ChosaData.LinerConvexHull;
            ryubokuChart.UpdateChart ();
        }

        #region  Init
        /// <summary>
        /// Creates survey data under a child node. If the import dialog closes with OK, its choices
        /// feed the analysis dialog. Each directory the analysis reports is then loaded and added
        /// to the tree as a new survey node.
        /// </summary>
        private void treeViewProjectTree_ChosaDataCreate ( object sender , OWLChosaDataCreateEventArgs e )
        {
            // 子ノードに調査データを作る：取り込む点群ファイルと選択肢を選ぶ
            DataImportDialog importDialog = new DataImportDialog ();
            importDialog.Initialize ( e.CallerNode );
            // The import dialog is shown with this form as its owner, and anything other than OK
            // ends the handler without changes.
            if ( importDialog.ShowDialog ( this ) != DialogResult.OK )
            {
                return;
            }
            // 選んだ点群を解析して調査データを作り、できた調査データをツリーに加える
            OwlAnalysisDialog analysisDialog = new OwlAnalysisDialog ();
            // The analysis dialog gets every import option in one Initialize call; only its
            // DialogResult is checked afterwards.
            analysisDialog.Initialize ( importDialog.ChosaData , e.CallerNode , importDialog.Prefecture , importDialog.City , importDialog.DataFilefolderPath , importDialog.DataName , importDialog.DataFileNameList , importDialog.TanbokuDataDirList , importDialog.AnalyzeDbh , importDialog.BaseDbh , importDialog.IsTanbokuOnly , importDialog.ReflecterBefavior , importDialog.AnalysysTimeCount , importDialog.KuiToRyuboku , importDialog.IsReflectMergeMode );
            if ( analysisDialog.DialogResult != DialogResult.OK )
            {
                return;
            }
            foreach ( DirectoryInfo directory in analysisDialog.DirectoryInfoList )
            {
                // Each result directory must hold a file named after the directory plus a resource
                // suffix; for directory D1, that is D1/D1 with the suffix added.
                ChosaData chosaData = ChosaData.Load ( Path.Combine ( directory.FullName , directory.Name + StringResources.GetString ( 22984 ) ) );
                // Each new node is selected as it is created, so the node from the last directory
                // stays selected at the end.
                this.treeViewProjectTree.SelecteNode ( this.treeViewProjectTree.CreateChosaNode ( e.CallerNode , directory.Name , chosaData ) );
            }
        }
        #endregion

        /// <summary>
        /// The components container exists only for designer-made components and is null here, so
        /// the base Dispose disposes the child controls.
        /// </summary>
        protected override void Dispose ( bool disposing )
        {
            // components is disposed only on an explicit Dispose call (disposing true), not when
            // the object is being finalized.
            if ( disposing && ( components != null ) )
            {
                components.Dispose ();
            }
            base.Dispose ( disposing );
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// Builds the controls, menus and split layout, taking names and texts from StringResources
        /// and sizes from ResourceTables by index. The constructor then overrides the caption and
        /// the licence label text.
        /// </summary>
        private void InitializeComponent ()
        {
            ComponentResourceManager resources = new ComponentResourceManager ( typeof ( MainWindow ) );
            this.panelProjectTree = new Panel ();
            this.labelLicence = new Label ();
            this.treeViewProjectTree = new OWLChosaDataTreeView ();
            this.toolStripMenuItem1 = new ToolStripMenuItem ();
            this.toolStripMenuItem2 = new ToolStripMenuItem ();
            this.toolStripMenuItem3 = new ToolStripMenuItem ();
            this.toolStripMenuItem4 = new ToolStripMenuItem ();
            this.tabControlTabPage = new TabControl ();
            this.menuStripMain = new MenuStrip ();
            this.toolStripMenuItemFile = new ToolStripMenuItem ();
            this.toolStripMenuItemOpenWorkFolder = new ToolStripMenuItem ();
            this.toolStripMenuItemCopyImage = new ToolStripMenuItem ();
            this.toolStripMenuItemCopyChartImage = new ToolStripMenuItem ();
            this.toolStripMenuItemCopyMapImage = new ToolStripMenuItem ();
            this.toolStripMenuItemCopyListImage = new ToolStripMenuItem ();
            this.toolStripSeparator1 = new ToolStripSeparator ();
            this.toolStripMenuItemExit = new ToolStripMenuItem ();
            this.toolStripMenuItemView = new ToolStripMenuItem ();
            this.toolStripMenuItemHideProjectTree = new ToolStripMenuItem ();
            this.toolStripMenuItemTool = new ToolStripMenuItem ();
            this.toolStripMenuItemMapRotate = new ToolStripMenuItem ();
            this.toolStripMenuItemSetting = new ToolStripMenuItem ();
            this.toolStripMenuItemHelp = new ToolStripMenuItem ();
            this.toolStripMenuItemHelpFile = new ToolStripMenuItem ();
            this.toolStripMenuItemAbout = new ToolStripMenuItem ();
            this.splitContainerMainWindow = new SplitContainer ();
            this.toolStripMenuItem5 = new ToolStripMenuItem ();
            this.toolStripMenuItem6 = new ToolStripMenuItem ();
            // Layout is suspended on each container until everything is configured, then resumed
            // at the end, so layout does not run once for every property set.
            this.panelProjectTree.SuspendLayout ();
            this.menuStripMain.SuspendLayout ();
            ( ( ISupportInitialize ) ( this.splitContainerMainWindow ) ).BeginInit ();
            this.splitContainerMainWindow.Panel1.SuspendLayout ();
            this.splitContainerMainWindow.Panel2.SuspendLayout ();
            this.splitContainerMainWindow.SuspendLayout ();
            this.SuspendLayout ();
            // 
            // panelProjectTree
            // 
            this.panelProjectTree.BackColor = SystemColors.Control;
            // The label sits above the tree in the same panel; the constructor docks the tree to
            // Fill when the label is hidden.
            this.panelProjectTree.Controls.Add ( this.labelLicence );
            this.panelProjectTree.Controls.Add ( this.treeViewProjectTree );
            this.panelProjectTree.Dock = DockStyle.Fill;
            this.panelProjectTree.Location = new Point ( 0 , 0 );
            this.panelProjectTree.Margin = new Padding ( 0 );
            this.panelProjectTree.Name = StringResources.GetString ( 53994 );
            // The panel and the tree take their width from the same table entry.
            this.panelProjectTree.Size = new Size ( ResourceTables.GetInt ( 426 ) , ResourceTables.GetInt ( 319 ) );
            this.panelProjectTree.TabIndex = 1;
            // 
            // labelLicence
            // 
            this.labelLicence.Anchor = ( ( AnchorStyles ) ( ( ( AnchorStyles.Top | AnchorStyles.Left ) | AnchorStyles.Right ) ) );
            this.labelLicence.FlatStyle = FlatStyle.Flat;
            // The font name, point size and character set byte are all read from the resource
            // tables.
            this.labelLicence.Font = new Font ( StringResources.GetString ( 20875 ) , ResourceTables.GetFloat ( 6 ) , FontStyle.Bold , GraphicsUnit.Point , ( ( byte ) ( ResourceTables.GetInt ( 43 ) ) ) );
            this.labelLicence.ForeColor = Color.Gray;
            this.labelLicence.Location = new Point ( 3 , 1 );
            this.labelLicence.Margin = new Padding ( 3 );
            this.labelLicence.Name = StringResources.GetString ( 54504 );
            this.labelLicence.Size = new Size ( ResourceTables.GetInt ( 333 ) , ResourceTables.GetInt ( 59 ) );
            this.labelLicence.TabIndex = 1;
            // This text is replaced in the constructor by the licence text with the assembly
            // version.
            this.labelLicence.Text = StringResources.GetString ( 54489 );
            this.labelLicence.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // treeViewProjectTree
            // 
            this.treeViewProjectTree.Anchor = ( ( AnchorStyles ) ( ( ( ( AnchorStyles.Top | AnchorStyles.Bottom ) | AnchorStyles.Left ) | AnchorStyles.Right ) ) );
            this.treeViewProjectTree.BackColor = Color.White;
            // The tree's top offset leaves room for the label above it.
            this.treeViewProjectTree.Location = new Point ( 0 , ResourceTables.GetInt ( 51 ) );
            this.treeViewProjectTree.Margin = new Padding ( 1 );
            this.treeViewProjectTree.Name = StringResources.GetString ( 54623 );
            this.treeViewProjectTree.Size = new Size ( ResourceTables.GetInt ( 426 ) , ResourceTables.GetInt ( 427 ) );
            this.treeViewProjectTree.TabIndex = 0;
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = StringResources.GetString ( 54600 );
            this.toolStripMenuItem1.Size = new Size ( ResourceTables.GetInt ( 37 ) , ResourceTables.GetInt ( 64 ) );
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = StringResources.GetString ( 54428 );
            this.toolStripMenuItem2.Size = new Size ( ResourceTables.GetInt ( 37 ) , ResourceTables.GetInt ( 64 ) );
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = StringResources.GetString ( 54409 );
            this.toolStripMenuItem3.Size = new Size ( ResourceTables.GetInt ( 37 ) , ResourceTables.GetInt ( 64 ) );
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = StringResources.GetString ( 54522 );
            this.toolStripMenuItem4.Size = new Size ( ResourceTables.GetInt ( 37 ) , ResourceTables.GetInt ( 64 ) );
            // 
            // tabControlTabPage
            // 
            this.tabControlTabPage.AllowDrop = true;
            this.tabControlTabPage.Anchor = ( ( AnchorStyles ) ( ( ( ( AnchorStyles.Top | AnchorStyles.Bottom ) | AnchorStyles.Left ) | AnchorStyles.Right ) ) );
            this.tabControlTabPage.Location = new Point ( 0 , 0 );
            this.tabControlTabPage.Margin = new Padding ( 0 );
            this.tabControlTabPage.Name = StringResources.GetString ( 54694 );
            this.tabControlTabPage.Padding = new Point ( 0 , 0 );
            // Setting SelectedIndex to 0 before any page exists has no visible effect; the first
            // added page becomes selected.
            this.tabControlTabPage.SelectedIndex = 0;
            this.tabControlTabPage.Size = new Size ( ResourceTables.GetInt ( 428 ) , ResourceTables.GetInt ( 429 ) );
            this.tabControlTabPage.TabIndex = 0;
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange ( new ToolStripItem[] {
            this.toolStripMenuItemFile,
            this.toolStripMenuItemView,
            this.toolStripMenuItemTool,
            this.toolStripMenuItemHelp} );
            // The menu strip docks to the top edge of the form.
            this.menuStripMain.Location = new Point ( 0 , 0 );
            this.menuStripMain.Name = StringResources.GetString ( 54183 );
            this.menuStripMain.Size = new Size ( ResourceTables.GetInt ( 430 ) , ResourceTables.GetInt ( 312 ) );
            this.menuStripMain.TabIndex = 2;
            this.menuStripMain.Text = StringResources.GetString ( 54192 );
            // 
            // toolStripMenuItemFile
            // 
            this.toolStripMenuItemFile.DropDownItems.AddRange ( new ToolStripItem[] {
            this.toolStripMenuItemOpenWorkFolder,
            this.toolStripMenuItemCopyImage,
            this.toolStripSeparator1,
            this.toolStripMenuItemExit} );
            this.toolStripMenuItemFile.Name = StringResources.GetString ( 54105 );
            this.toolStripMenuItemFile.Size = new Size ( ResourceTables.GetInt ( 227 ) , ResourceTables.GetInt ( 51 ) );
            this.toolStripMenuItemFile.Text = StringResources.GetString ( 53861 );
            // File, View and Tool share one DropDownOpening handler that enables items from the
            // selected tab; Help has none, so its items are always enabled.
            this.toolStripMenuItemFile.DropDownOpening += new EventHandler ( this.toolStripMenuItem_DropDownOpening );
            // 
            // toolStripMenuItemOpenWorkFolder
            // 
            this.toolStripMenuItemOpenWorkFolder.Name = StringResources.GetString ( 53835 );
            this.toolStripMenuItemOpenWorkFolder.Size = new Size ( ResourceTables.GetInt ( 431 ) , ResourceTables.GetInt ( 71 ) );
            this.toolStripMenuItemOpenWorkFolder.Text = StringResources.GetString ( 53933 );
            // Opening the work folder is always enabled, whatever tab is selected.
            this.toolStripMenuItemOpenWorkFolder.Click += new EventHandler ( this.toolStripMenuItemOpenWorkFolder_Click );
            // 
            // toolStripMenuItemCopyImage
            // 
            this.toolStripMenuItemCopyImage.DropDownItems.AddRange ( new ToolStripItem[] {
            this.toolStripMenuItemCopyChartImage,
            this.toolStripMenuItemCopyMapImage,
            this.toolStripMenuItemCopyListImage} );
            this.toolStripMenuItemCopyImage.Name = StringResources.GetString ( 53842 );
            this.toolStripMenuItemCopyImage.Size = new Size ( ResourceTables.GetInt ( 431 ) , ResourceTables.GetInt ( 71 ) );
            // The copy-image parent item has no Click handler of its own; only its three sub-items
            // do.
            this.toolStripMenuItemCopyImage.Text = StringResources.GetString ( 54185 );
            // 
            // toolStripMenuItemCopyChartImage
            // 
            this.toolStripMenuItemCopyChartImage.Name = StringResources.GetString ( 54149 );
            this.toolStripMenuItemCopyChartImage.Size = new Size ( ResourceTables.GetInt ( 411 ) , ResourceTables.GetInt ( 71 ) );
            this.toolStripMenuItemCopyChartImage.Text = StringResources.GetString ( 54265 );
            // The chart copy goes through TitleImagePrint.Kara.
            this.toolStripMenuItemCopyChartImage.Click += new EventHandler ( this.toolStripMenuItemCopyChartImage_Click );
            // 
            // toolStripMenuItemCopyMapImage
            // 
            this.toolStripMenuItemCopyMapImage.Name = StringResources.GetString ( 54251 );
            this.toolStripMenuItemCopyMapImage.Size = new Size ( ResourceTables.GetInt ( 411 ) , ResourceTables.GetInt ( 71 ) );
            this.toolStripMenuItemCopyMapImage.Text = StringResources.GetString ( 53815 );
            // The map copy goes through TitleImagePrint.Jumin.
            this.toolStripMenuItemCopyMapImage.Click += new EventHandler ( this.toolStripMenuItemCopyMapImage_Click );
            // 
            // toolStripMenuItemCopyListImage
            // 
            this.toolStripMenuItemCopyListImage.Name = StringResources.GetString ( 53805 );
            this.toolStripMenuItemCopyListImage.Size = new Size ( ResourceTables.GetInt ( 411 ) , ResourceTables.GetInt ( 71 ) );
            this.toolStripMenuItemCopyListImage.Text = StringResources.GetString ( 53769 );
            // The list copy goes through TitleImagePrint.Owl.
            this.toolStripMenuItemCopyListImage.Click += new EventHandler ( this.toolStripMenuItemCopyListImage_Click );
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = StringResources.GetString ( 24979 );
            // The separator has a fixed height of 6 pixels, and its width comes from the table.
            this.toolStripSeparator1.Size = new Size ( ResourceTables.GetInt ( 146 ) , 6 );
            // 
            // toolStripMenuItemExit
            // 
            this.toolStripMenuItemExit.Name = StringResources.GetString ( 53526 );
            this.toolStripMenuItemExit.Size = new Size ( ResourceTables.GetInt ( 431 ) , ResourceTables.GetInt ( 71 ) );
            this.toolStripMenuItemExit.Text = StringResources.GetString ( 53505 );
            // The exit item goes through Close, and so through the FormClosing handler.
            this.toolStripMenuItemExit.Click += new EventHandler ( this.toolStripMenuItemExit_Click );
            // 
            // toolStripMenuItemView
            // 
            this.toolStripMenuItemView.DropDownItems.AddRange ( new ToolStripItem[] {
            this.toolStripMenuItemHideProjectTree} );
            this.toolStripMenuItemView.Name = StringResources.GetString ( 53620 );
            this.toolStripMenuItemView.Size = new Size ( ResourceTables.GetInt ( 76 ) , ResourceTables.GetInt ( 51 ) );
            this.toolStripMenuItemView.Text = StringResources.GetString ( 53613 );
            this.toolStripMenuItemView.DropDownOpening += new EventHandler ( this.toolStripMenuItem_DropDownOpening );
            // 
            // toolStripMenuItemHideProjectTree
            // 
            this.toolStripMenuItemHideProjectTree.Name = StringResources.GetString ( 54043 );
            this.toolStripMenuItemHideProjectTree.Size = new Size ( ResourceTables.GetInt ( 219 ) , ResourceTables.GetInt ( 71 ) );
            this.toolStripMenuItemHideProjectTree.Text = StringResources.GetString ( 54116 );
            // Toggling the tree is enabled only while a chart tab is selected (see the drop-down
            // handler).
            this.toolStripMenuItemHideProjectTree.Click += new EventHandler ( this.toolStripMenuItemHideProjectTree_Click );
            // 
            // toolStripMenuItemTool
            // 
            this.toolStripMenuItemTool.DropDownItems.AddRange ( new ToolStripItem[] {
            this.toolStripMenuItemMapRotate,
            this.toolStripMenuItemSetting} );
            this.toolStripMenuItemTool.Name = StringResources.GetString ( 54048 );
            this.toolStripMenuItemTool.Size = new Size ( ResourceTables.GetInt ( 79 ) , ResourceTables.GetInt ( 51 ) );
            this.toolStripMenuItemTool.Text = StringResources.GetString ( 54384 );
            this.toolStripMenuItemTool.DropDownOpening += new EventHandler ( this.toolStripMenuItem_DropDownOpening );
            // 
            // toolStripMenuItemMapRotate
            // 
            this.toolStripMenuItemMapRotate.Name = StringResources.GetString ( 54370 );
            this.toolStripMenuItemMapRotate.Size = new Size ( ResourceTables.GetInt ( 70 ) , ResourceTables.GetInt ( 71 ) );
            this.toolStripMenuItemMapRotate.Text = StringResources.GetString ( 54365 );
            // Map rotation is enabled only with a chart that has GPS data or kui.
            this.toolStripMenuItemMapRotate.Click += new EventHandler ( this.toolStripMenuItemMapRotate_Click );
            // 
            // toolStripMenuItemSetting
            // 
            this.toolStripMenuItemSetting.Name = StringResources.GetString ( 54451 );
            this.toolStripMenuItemSetting.Size = new Size ( ResourceTables.GetInt ( 70 ) , ResourceTables.GetInt ( 71 ) );
            this.toolStripMenuItemSetting.Text = StringResources.GetString ( 54747 );
            // The settings dialog is always enabled.
            this.toolStripMenuItemSetting.Click += new EventHandler ( this.toolStripMenuItemSetting_Click );
            // 
            // toolStripMenuItemHelp
            // 
            this.toolStripMenuItemHelp.DropDownItems.AddRange ( new ToolStripItem[] {
            this.toolStripMenuItemHelpFile,
            this.toolStripMenuItemAbout} );
            this.toolStripMenuItemHelp.Name = StringResources.GetString ( 54334 );
            this.toolStripMenuItemHelp.Size = new Size ( ResourceTables.GetInt ( 135 ) , ResourceTables.GetInt ( 51 ) );
            this.toolStripMenuItemHelp.Text = StringResources.GetString ( 54313 );
            // 
            // toolStripMenuItemHelpFile
            // 
            this.toolStripMenuItemHelpFile.Name = StringResources.GetString ( 54299 );
            this.toolStripMenuItemHelpFile.Size = new Size ( ResourceTables.GetInt ( 374 ) , ResourceTables.GetInt ( 71 ) );
            this.toolStripMenuItemHelpFile.Text = StringResources.GetString ( 54701 );
            // The help item opens the file named by _HELP_FILE_NAME from the startup directory.
            this.toolStripMenuItemHelpFile.Click += new EventHandler ( this.toolStripMenuItemHelpFile_Click );
            // 
            // toolStripMenuItemAbout
            // 
            this.toolStripMenuItemAbout.Name = StringResources.GetString ( 54681 );
            this.toolStripMenuItemAbout.Size = new Size ( ResourceTables.GetInt ( 374 ) , ResourceTables.GetInt ( 71 ) );
            this.toolStripMenuItemAbout.Text = StringResources.GetString ( 54782 );
            // The About item shows a modal dialog.
            this.toolStripMenuItemAbout.Click += new EventHandler ( this.toolStripMenuItemAbout_Click );
            // 
            // splitContainerMainWindow
            // 
            this.splitContainerMainWindow.BorderStyle = BorderStyle.FixedSingle;
            // The split container fills the space the menu strip leaves free.
            this.splitContainerMainWindow.Dock = DockStyle.Fill;
            // With FixedPanel.Panel1, the tree panel keeps its width when the window is resized,
            // and only the tab area grows or shrinks.
            this.splitContainerMainWindow.FixedPanel = FixedPanel.Panel1;
            this.splitContainerMainWindow.Location = new Point ( 0 , ResourceTables.GetInt ( 312 ) );
            this.splitContainerMainWindow.Name = StringResources.GetString ( 30047 );
            // 
            // splitContainerMainWindow.Panel1
            // 
            this.splitContainerMainWindow.Panel1.Controls.Add ( this.panelProjectTree );
            // Panel1MinSize and SplitterDistance come from the same table entry, so the tree panel
            // starts at its minimum width.
            this.splitContainerMainWindow.Panel1MinSize = ResourceTables.GetInt ( 39 );
            // 
            // splitContainerMainWindow.Panel2
            // 
            this.splitContainerMainWindow.Panel2.BackColor = Color.White;
            // The tab control is the only control in Panel2 and holds every chart tab.
            this.splitContainerMainWindow.Panel2.Controls.Add ( this.tabControlTabPage );
            this.splitContainerMainWindow.Size = new Size ( ResourceTables.GetInt ( 430 ) , ResourceTables.GetInt ( 119 ) );
            this.splitContainerMainWindow.SplitterDistance = ResourceTables.GetInt ( 39 );
            // Moving the splitter with the keyboard steps it 10 pixels at a time.
            this.splitContainerMainWindow.SplitterIncrement = 10;
            this.splitContainerMainWindow.SplitterWidth = 3;
            this.splitContainerMainWindow.TabIndex = 3;
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = StringResources.GetString ( 53973 );
            this.toolStripMenuItem5.Size = new Size ( ResourceTables.GetInt ( 37 ) , ResourceTables.GetInt ( 64 ) );
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = StringResources.GetString ( 53554 );
            this.toolStripMenuItem6.Size = new Size ( ResourceTables.GetInt ( 37 ) , ResourceTables.GetInt ( 64 ) );
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new SizeF ( ResourceTables.GetFloat ( 0 ) , ResourceTables.GetFloat ( 1 ) );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size ( ResourceTables.GetInt ( 430 ) , ResourceTables.GetInt ( 432 ) );
            // The Fill-docked container is added before the Top-docked menu strip, the usual
            // WinForms order that lets the menu take the top edge and the container fill the rest.
            this.Controls.Add ( this.splitContainerMainWindow );
            this.Controls.Add ( this.menuStripMain );
            // The icon is loaded from the form's embedded resources under a resource-string key.
            this.Icon = ( ( Icon ) ( resources.GetObject ( StringResources.GetString ( 54441 ) ) ) );
            this.MainMenuStrip = this.menuStripMain;
            this.MinimumSize = new Size ( ResourceTables.GetInt ( 433 ) , ResourceTables.GetInt ( 179 ) );
            this.Name = StringResources.GetString ( 54740 );
            this.StartPosition = FormStartPosition.CenterScreen;
            // The constructor overwrites this caption with the assembly description and title.
            this.Text = StringResources.GetString ( 10660 );
            // The window opens maximized, so the StartPosition set above does not come into play
            // on first show.
            this.WindowState = FormWindowState.Maximized;
            // The closing handler removes every chart and ends the child processes.
            this.FormClosing += new FormClosingEventHandler ( this.OWLManager_FormClosing );
            this.panelProjectTree.ResumeLayout ( false );
            this.menuStripMain.ResumeLayout ( false );
            this.menuStripMain.PerformLayout ();
            this.splitContainerMainWindow.Panel1.ResumeLayout ( false );
            this.splitContainerMainWindow.Panel2.ResumeLayout ( false );
            ( ( ISupportInitialize ) ( this.splitContainerMainWindow ) ).EndInit ();
            this.splitContainerMainWindow.ResumeLayout ( false );
            this.ResumeLayout ( false );
            // PerformLayout runs once, after everything has been configured, to lay out the whole
            // form.
            this.PerformLayout ();
        }

        #endregion

        /// <summary>
        /// Left null because the designer code creates no components that need it; Dispose checks
        /// it for null before disposing.
        /// </summary>
        private IContainer components = null;
        private Panel panelProjectTree;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem3;
        /// <summary>
        /// Holds one page per opened survey node, with Name set to the node's FullPath and Tag
        /// holding the node itself.
        /// </summary>
        private TabControl tabControlTabPage;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem4;
        private MenuStrip menuStripMain;
        private ToolStripMenuItem toolStripMenuItemFile;
        private ToolStripMenuItem toolStripMenuItemExit;
        private ToolStripMenuItem toolStripMenuItemHelp;
        private ToolStripMenuItem toolStripMenuItemAbout;
        private SplitContainer splitContainerMainWindow;
        private ToolStripMenuItem toolStripMenuItemView;
        private ToolStripMenuItem toolStripMenuItemHideProjectTree;
        private ToolStripMenuItem toolStripMenuItemHelpFile;
        private ToolStripMenuItem toolStripMenuItemTool;
        private ToolStripMenuItem toolStripMenuItemSetting;
        private ToolStripMenuItem toolStripMenuItemCopyImage;
        private ToolStripMenuItem toolStripMenuItemCopyChartImage;
        private ToolStripMenuItem toolStripMenuItemCopyMapImage;
        private ToolStripMenuItem toolStripMenuItemCopyListImage;
        private ToolStripMenuItem toolStripMenuItemOpenWorkFolder;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItemMapRotate;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem6;
        /// <summary>
        /// The project tree raises the open, delete, create and rename events that initialize
        /// subscribes to.
        /// </summary>
        private OWLChosaDataTreeView treeViewProjectTree;
        /// <summary>
        /// Hidden in the constructor when the ShowLicence setting is false.
        /// </summary>
        private Label labelLicence;
    }
}
