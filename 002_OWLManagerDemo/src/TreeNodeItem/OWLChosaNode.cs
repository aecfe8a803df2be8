/*
 * Defines a tree node for a survey data folder whose context menu turns clicks into events or
 * shell actions. The constructor names the node, builds the menu with CreateContextMenuStrip and
 * sets its icon. Each menu handler reads the TreeView's selected node and resolves its folder
 * through GetPhysicalPath from OWLNode. It then raises ChosaNodeDataOpenEventhandler or
 * OpenPCLViewerEventhandler, deletes the folder through deleteNode, or launches the file explorer.
 * Both events keep their delegates in private fields that the handlers read at click time, so
 * subscribers added after the menu is built are still reached.
 */
namespace OWLManager.TreeNodeItem
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;
    using OWLManager.Acquisition;
    using OWLManager.UT;

    /// <summary>
    /// 「調査」フォルダを対象にする、ツリー要素を表すクラスです
    /// </summary>
    public class OWLChosaNode : OWLNode
    {
        #region イベント

        /// <summary>
        /// 点群データ作成実施イベントハンドラを設定、取得します
        /// </summary>
        private OWLChosaNodeDataOpenEventhandler ChosaNodeDataOpenEventhandlerValue;

        /// <summary>
        /// 点群データ作成実施イベントハンドラを設定、取得するをします
        /// </summary>
        public event OWLChosaNodeDataOpenEventhandler ChosaNodeDataOpenEventhandler
        {
            // Adds the handler without a lock: it combines the handler with a snapshot of the
            // field, and CompareExchange stores the result only if the field still holds that
            // snapshot; if another thread changed it meanwhile, the returned value differs from
            // value2 and the loop retries with it.
            add
            {
                OWLChosaNodeDataOpenEventhandler chosaNodeDataOpenEventhandler;
                OWLChosaNodeDataOpenEventhandler value2;
                chosaNodeDataOpenEventhandler = this.ChosaNodeDataOpenEventhandlerValue;
                do
                {
                    value2 = chosaNodeDataOpenEventhandler;
                    OWLChosaNodeDataOpenEventhandler value3 = (OWLChosaNodeDataOpenEventhandler)Delegate.Combine(value2, value);
                    chosaNodeDataOpenEventhandler = System.Threading.Interlocked.CompareExchange<OWLChosaNodeDataOpenEventhandler>(ref this.ChosaNodeDataOpenEventhandlerValue, value3, value2);
                }
                while ((object)chosaNodeDataOpenEventhandler != (object)value2);
            }

            // Uses the same compare-and-swap loop as add, but with Delegate.Remove; removing a
            // handler that was never added leaves the list unchanged, and removing the last one
            // sets the field to null, which the menu handlers test for.
            remove
            {
                OWLChosaNodeDataOpenEventhandler chosaNodeDataOpenEventhandler;
                OWLChosaNodeDataOpenEventhandler value2;
                chosaNodeDataOpenEventhandler = this.ChosaNodeDataOpenEventhandlerValue;
                do
                {
                    value2 = chosaNodeDataOpenEventhandler;
                    OWLChosaNodeDataOpenEventhandler value3 = (OWLChosaNodeDataOpenEventhandler)Delegate.Remove(value2, value);
                    chosaNodeDataOpenEventhandler = System.Threading.Interlocked.CompareExchange<OWLChosaNodeDataOpenEventhandler>(ref this.ChosaNodeDataOpenEventhandlerValue, value3, value2);
                }
                while ((object)chosaNodeDataOpenEventhandler != (object)value2);
            }
        }

        /// <summary>
        /// 調査データビューア起動イベントハンドラを設定、取得します
        /// </summary>
        private OWLOpenPCLViewerEventhandler OpenPCLViewerEventhandlerValue;

        /// <summary>
        /// 調査データビューア起動イベントハンドラを設定、取得するをします
        /// </summary>
        public event OWLOpenPCLViewerEventhandler OpenPCLViewerEventhandler
        {
            add
            {
                OWLOpenPCLViewerEventhandler owlOpenPCLViewerEventhandler;
                OWLOpenPCLViewerEventhandler value2;
                owlOpenPCLViewerEventhandler = this.OpenPCLViewerEventhandlerValue;
                do
                {
                    value2 = owlOpenPCLViewerEventhandler;
                    OWLOpenPCLViewerEventhandler value3 = (OWLOpenPCLViewerEventhandler)Delegate.Combine(value2, value);
                    owlOpenPCLViewerEventhandler = System.Threading.Interlocked.CompareExchange<OWLOpenPCLViewerEventhandler>(ref this.OpenPCLViewerEventhandlerValue, value3, value2);
                }
                while ((object)owlOpenPCLViewerEventhandler != (object)value2);
            }

            remove
            {
                OWLOpenPCLViewerEventhandler owlOpenPCLViewerEventhandler;
                OWLOpenPCLViewerEventhandler value2;
                owlOpenPCLViewerEventhandler = this.OpenPCLViewerEventhandlerValue;
                do
                {
                    value2 = owlOpenPCLViewerEventhandler;
                    OWLOpenPCLViewerEventhandler value3 = (OWLOpenPCLViewerEventhandler)Delegate.Remove(value2, value);
                    owlOpenPCLViewerEventhandler = System.Threading.Interlocked.CompareExchange<OWLOpenPCLViewerEventhandler>(ref this.OpenPCLViewerEventhandlerValue, value3, value2);
                }
                while ((object)owlOpenPCLViewerEventhandler != (object)value2);
            }
        }
        #endregion

        /// <summary>
        /// 設定、取得ファイル開閉ステータス
        /// </summary>
        private bool IsOpenValue;

        /// <summary>
        /// 設定、取得データ管理クラスのインスタンスを設定、取得
        /// </summary>
        private ChosaData ChosaDataValue;

        /// <summary>
        /// 設定、取得ファイル開閉ステータスを設定、取得します
        /// </summary>
        public bool IsOpen
        {
            set { this.IsOpenValue = value; }
            get { return this.IsOpenValue; }
        }

        /// <summary>
        /// 設定、取得データ管理クラスのインスタンスを設定、取得します
        /// </summary>
        public ChosaData ChosaData
        {
            // Holds whatever ChosaData instance callers assign; it stays null until set and is not
            // copied by Clone.
            set { this.ChosaDataValue = value; }
            get { return this.ChosaDataValue; }
        }

        /// <summary>
        /// 自分自身の情報を抜きにして複製したクローンを返します
        /// </summary>
        /// <returns>自分自身のクローン</returns>
        public override object Clone()
        {
            // クローンを作る
            OWLChosaNode newNode = new OWLChosaNode(this.Text);
            // Only Text reaches the copy: the constructor rebuilds its menu and icon, while IsOpen
            // stays false, ChosaData stays null and no event subscribers are carried over.
            return newNode;
        }

        /// <summary>
        /// 新しいインスタンスを初期化します
        /// </summary>
        /// <param name="chosaDataName">調査データファイル名</param>
        public OWLChosaNode(string chosaDataName)
        {
            this.Name = Const.NODE_NAME_CHOSA;

            // 名前設定
            this.ChangeNodeName(chosaDataName);

            // NodeのContextMenuStripプロパティにContextMenuStripを関連付ける
            this.ContextMenuStrip = this.CreateContextMenuStrip();

            // 表示アイコンを設定
            this.ImageKey = Const.IMAGE_KEY_CHOSA;
            // Normal and selected image keys are the same, so the icon does not change on
            // selection; both keys name images in the owning TreeView's image list.
            this.SelectedImageKey = Const.IMAGE_KEY_CHOSA;
        }

        /// <summary>
        /// ツリーコンテキストメニューを作成します
        /// </summary>
        /// <returns>コンテキストメニュー</returns>
        public ContextMenuStrip CreateContextMenuStrip()
        {
            // 設定を再読込する
            Properties.Settings.Default.Reload();

            // ContextMenuStripオブジェクトを作成する
            ContextMenuStrip cms = new ContextMenuStrip();

            // 「点群データ作成」メニュー
            ToolStripMenuItem createMenu = cms.Items.Add(
                Const.EXPLORER_CONTEXT_ITEM_CREATE, null,
                delegate(object sender, EventArgs e)
                {
                    // The event data is created on every click but is passed on only when at least
                    // one subscriber exists; subscribers receive this node as sender.
                    var eventArgs = new OWLChosaNodeDataOpenEventArgs();

                    if (this.ChosaNodeDataOpenEventhandlerValue != null)
                    {
                        this.ChosaNodeDataOpenEventhandlerValue(this, eventArgs);
                    }
                }) as ToolStripMenuItem;

            // 「ファイル削除」メニュー
            ToolStripMenuItem delMenu = cms.Items.Add(
                Const.EXPLORER_CONTEXT_ITEM_DELETE, null,
                delegate(object sender, EventArgs e)
                {
                    // Deletes the TreeView's selected node rather than this one, so the delete
                    // events fire from this node's NodeDeleteEventHandler while the folder removed
                    // is the selected node's.
                    this.deleteNode((OWLNode)this.TreeView.SelectedNode);
                }) as ToolStripMenuItem;

            cms.Items.Add(new ToolStripSeparator());

            // The two ID-label viewer items are added only when this option is enabled at the
            // moment the menu is built; a later change shows up only in menus built afterwards.
            if (OptionUtility.IsEnabled(Const.OPTION_VIEWER_ID_MENU))
            {
                // 「点群ビューアを起動(OWLNo表示)」メニュー
                ToolStripMenuItem viewerMenu_WithOWLNoWithoutSr = cms.Items.Add(
                    Const.EXPLORER_OPENPCLVIEWER_START_WITH_OWLNO_WITHOUT_SR, null,
                    delegate(object sender, EventArgs e)
                    {
                        var eventArgs = new OWLOpenPCLViewerEventArgs();

                        if (this.OpenPCLViewerEventhandlerValue != null)
                        {
                            // The cast requires the selected node to be an OWLChosaNode; any other
                            // node type there would throw InvalidCastException.
                            var selectedNode = (OWLChosaNode)this.TreeView.SelectedNode;

                            // For a folder F the target is F combined with Const.PCD_FILENAME;
                            // Path.Combine inserts a separator only when F does not already end
                            // with one.
                            eventArgs.PcdFilePath = Path.Combine(selectedNode.GetPhysicalPath(), Const.PCD_FILENAME);

                            // ShowRyubokuID keeps the true value set by the event data
                            // constructor, so this item requests both labels, with ShowOWLNo on.
                            eventArgs.ShowOWLNo = true;
                            this.OpenPCLViewerEventhandlerValue(this, eventArgs);
                        }
                    }) as ToolStripMenuItem;
                viewerMenu_WithOWLNoWithoutSr.ToolTipText = Const.EXPLORER_OPENPCLVIEWER_TOOLTIP;

                // 「点群ビューアを起動(立木ID表示)」メニュー
                ToolStripMenuItem viewerMenu_WithRyubokuIDWithoutSr = cms.Items.Add(
                    Const.EXPLORER_OPENPCLVIEWER_START_WITH_RYUBOKUID_WITHOUT_SR, null,
                    delegate(object sender, EventArgs e)
                    {
                        var eventArgs = new OWLOpenPCLViewerEventArgs();

                        if (this.OpenPCLViewerEventhandlerValue != null)
                        {
                            var selectedNode = (OWLChosaNode)this.TreeView.SelectedNode;

                            eventArgs.PcdFilePath = Path.Combine(selectedNode.GetPhysicalPath(), Const.PCD_FILENAME);

                            // Differs from the item above only in setting ShowOWLNo to false;
                            // ShowRyubokuID still stays true from the event data constructor.
                            eventArgs.ShowOWLNo = false;
                            this.OpenPCLViewerEventhandlerValue(this, eventArgs);
                        }
                    }) as ToolStripMenuItem;
                viewerMenu_WithRyubokuIDWithoutSr.ToolTipText = Const.EXPLORER_OPENPCLVIEWER_TOOLTIP;
            }

            // 「点群ビューアを起動(Walkerモード)」メニュー
            ToolStripMenuItem viewerMenu_WalkerMode = cms.Items.Add(
                Const.EXPLORER_OPENPCLVIEWER_WALKERMODE, null,
                delegate(object sender, EventArgs e)
                {
                    var eventArgs = new OWLOpenPCLViewerEventArgs();

                    if (this.OpenPCLViewerEventhandlerValue != null)
                    {
                        var selectedNode = (OWLChosaNode)this.TreeView.SelectedNode;

                        // Walker mode leaves ShowOWLNo false and passes a folder instead of a
                        // file.
                        eventArgs.IsWalkerMode = true;

                        // The trailing separator marks the value as a directory: folder F becomes
                        // F followed by Path.DirectorySeparatorChar, with no file name appended.
                        eventArgs.PcdFilePath = selectedNode.GetPhysicalPath() + Path.DirectorySeparatorChar;

                        this.OpenPCLViewerEventhandlerValue(this, eventArgs);
                    }
                }) as ToolStripMenuItem;

            cms.Items.Add(new ToolStripSeparator());

            // 「エクスプローラで開く」メニュー
            ToolStripMenuItem explorerMenu = cms.Items.Add(
                Const.EXPLORER_CONTEXT_ITEM_OPEN_EXPLORER, null,
                delegate(object sender, EventArgs e)
                {
                    var selectedNode = (OWLNode)this.TreeView.SelectedNode;

                    // The path is wrapped in double quotes so that folder names containing spaces
                    // reach the explorer as one argument after the fixed command-line prefix.
                    Process.Start(
                        Const.EXPLORER_FILENAME,
                        Const.EXPLORER_OPEN_COMMANDLINE + "\"" + selectedNode.GetPhysicalPath() + "\"");
                }) as ToolStripMenuItem;

            // The items run in this order: create, delete, separator, optional ID viewers, walker
            // viewer, separator, open in explorer.
            return cms;
        }
    }
}
