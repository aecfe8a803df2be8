/*
 * Provides the tree node base that maps tree positions to folders on disk and offers shared menu
 * and delete behaviour. The path methods climb Parent links to the top node. When that node is an
 * OWLRootNode, they swap its node name in FullPath for its PhysicalPath, while the string-argument
 * overloads build on FullPath as it is. The two protected factory methods build menu items whose
 * handler delegates are fetched at click time. deleteNode asks for confirmation, raises
 * NodeDeleteEventHandler, deletes the folder permanently, clears the thumbnail cache entry and
 * only then removes the node from the tree.
 */
namespace OWLManager.TreeNodeItem
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using Microsoft.VisualBasic.FileIO;
    using OWLManager.UT;

    /// <summary>
    /// ツリー要素１つを表すクラスです
    /// </summary>
    public class OWLNode : TreeNode
    {
        #region イベント

        /// <summary>
        /// ノード削除イベントイベントハンドラを設定、取得します
        /// </summary>
        private OWLNodeDeleteEventHandler NodeDeleteEventHandlerValue;

        /// <summary>
        /// ノード削除イベントイベントハンドラを設定、取得するをします
        /// </summary>
        public event OWLNodeDeleteEventHandler NodeDeleteEventHandler
        {
            // Lock-free add: CompareExchange stores the combined delegate only if the field still
            // equals the snapshot value2; otherwise the loop retries with the value another thread
            // wrote.
            add
            {
                OWLNodeDeleteEventHandler nodeDeleteEventHandler;
                OWLNodeDeleteEventHandler value2;
                nodeDeleteEventHandler = this.NodeDeleteEventHandlerValue;
                do
                {
                    value2 = nodeDeleteEventHandler;
                    OWLNodeDeleteEventHandler value3 = (OWLNodeDeleteEventHandler)Delegate.Combine(value2, value);
                    nodeDeleteEventHandler = System.Threading.Interlocked.CompareExchange<OWLNodeDeleteEventHandler>(ref this.NodeDeleteEventHandlerValue, value3, value2);
                }
                while ((object)nodeDeleteEventHandler != (object)value2);
            }

            remove
            {
                OWLNodeDeleteEventHandler nodeDeleteEventHandler;
                OWLNodeDeleteEventHandler value2;
                nodeDeleteEventHandler = this.NodeDeleteEventHandlerValue;
                do
                {
                    value2 = nodeDeleteEventHandler;
                    OWLNodeDeleteEventHandler value3 = (OWLNodeDeleteEventHandler)Delegate.Remove(value2, value);
                    nodeDeleteEventHandler = System.Threading.Interlocked.CompareExchange<OWLNodeDeleteEventHandler>(ref this.NodeDeleteEventHandlerValue, value3, value2);
                }
                while ((object)nodeDeleteEventHandler != (object)value2);
            }
        }
        #endregion

        /// <summary>
        /// 新しいインスタンスを初期化します
        /// </summary>
        public OWLNode()
        {
        }

        public OWLNode(string text) : base(text)
        {
        }

        /// <summary>
        /// ツリーコンテキストメニューを作成します（ノードの種類ごとに作る）
        /// </summary>
        public virtual ContextMenuStrip CreateContextMenuStrip()
        {
            // The base version returns whatever menu is already assigned, or null if there is
            // none; node types that need a menu assign their own.
            return this.ContextMenuStrip;
        }

        /// <summary>作成メニュー項目：押されると handler() にこのノードからの作成イベントを送る</summary>
        protected ToolStripMenuItem CreateNodeCreateMenuItem(string text, Func<OWLNodeCreateEventHandler> handler)
        {
            // handler is a function rather than a delegate, so the current subscriber list is
            // fetched on each click; it is called twice, once to test for null and once to invoke.
            return new ToolStripMenuItem(text, null, (sender, e) =>
                {
                    if (handler() != null)
                    {
                        OWLNodeCreateEventArgs createEventArgs = new OWLNodeCreateEventArgs();
                        createEventArgs.CallerNode = this;
                        handler()(this, createEventArgs);
                    }
                });
        }

        /// <summary>プロパティメニュー項目：dialog() が OK で閉じると handler() にこのノードの変更イベントを送る</summary>
        protected ToolStripMenuItem CreateNodePropertyMenuItem(Func<Form> dialog, Func<OWLNodePropertyChangeEventHandler> handler)
        {
            // The old name and full path are captured before the dialog opens, so subscribers see
            // the values from before any rename the dialog makes; the dialog is shown even when no
            // subscriber exists, and the event goes out only on OK.
            return new ToolStripMenuItem(OWLLocalizedText.NODE_PROPERTY, null, (sender, e) =>
                {
                    OWLNodePropertyChangeEventArgs changeEventArgs = new OWLNodePropertyChangeEventArgs();
                    changeEventArgs.OldNodeName = this.Text;
                    changeEventArgs.OldNodeFullPath = this.FullPath;
                    changeEventArgs.ChangedNode = this;
                    if (dialog().ShowDialog() == DialogResult.OK && handler() != null)
                    {
                        handler()(this, changeEventArgs);
                    }
                });
        }

        /// <summary>ノード名（フォルダ名）</summary>
        public string NodeName { get { return this.Text; } }

        /// <summary>物理パス</summary>
        public string NodePath { get { return this.GetPhysicalPath(); } }

        /// <summary>親ノードの物理パス</summary>
        public string ParentNodePath { get { return this.GetParentPhysicalPath(); } }

        /// <summary>物理パス（ノードの名前変更の前後の比較に使う）</summary>
        public string getSrThisName()
        {
            return this.GetPhysicalPath();
        }

        /// <summary>
        /// 子ノードの物理パスを返します
        /// </summary>
        /// <param name="childName">子ノード名（フォルダ名）</param>
        public string GetChildNodePath(string childName)
        {
            // Joins with the platform separator: a node at folder F with childName X gives F,
            // separator, X; if the node has no resolvable root, the result is just the separator
            // plus X.
            return this.GetPhysicalPath() + Path.DirectorySeparatorChar + childName;
        }

        /// <summary>
        /// フォルダの OWLInfo.txt（ノード情報の XML）からノードの種類を判定します
        /// </summary>
        /// <returns>Const.NODE_LEVEL_PARENT、Const.NODE_LEVEL_CHILD（どちらでもなければ -1）</returns>
        public static int JustJudgeNodeType(object sender, string folderPath)
        {
            // XDocument.Load throws if the info file is missing or is not well-formed XML; only
            // the root element's local name is checked, and any other name yields -1.
            string infoType = System.Xml.Linq.XDocument.Load(Path.Combine(folderPath, Const.OWL_INFO_FILENAME)).Root.Name.LocalName;
            if (infoType == "ParentNodeInfo")
            {
                return Const.NODE_LEVEL_PARENT;
            }
            return infoType == "ChildNodeInfo" ? Const.NODE_LEVEL_CHILD : -1;
        }

        /// <summary>
        /// ノード名と表示名を変更します
        /// </summary>
        /// <param name="newName">変更後ノード名（ファイル名）</param>
        public void ChangeNodeName(string newName)
        {
            // Name is the key that TreeNodeCollection lookups use, and Text is both what is shown
            // and what FullPath is built from, so both change together and the physical path
            // follows the new name.
            this.Name = newName;
            this.Text = newName;
        }

        /// <summary>
        /// 物理パスを返します
        /// </summary>
        /// <returns>物理パス</returns>
        public string GetPhysicalPath()
        {
            OWLRootNode rootNode = null;
            TreeNode upperNode = this;

            // Climbs to the topmost ancestor; a node that is not under an OWLRootNode gets an
            // empty string.
            while (upperNode.Parent != null)
            {
                upperNode = upperNode.Parent;
            }

            rootNode = upperNode as OWLRootNode;

            if (rootNode != null)
            {
                // If FullPath begins with Const.NODE_NAME_ROOT, that part becomes
                // rootNode.PhysicalPath, so the remaining segments map to subfolders; those
                // segments stay joined by the TreeView's PathSeparator, which is a backslash by
                // default.
                return this.FullPath.Replace(Const.NODE_NAME_ROOT, rootNode.PhysicalPath);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 親ノードの物理パスを返します
        /// </summary>
        /// <returns>親ノードの物理パス</returns>
        public string GetParentPhysicalPath()
        {
            OWLRootNode rootNode = null;
            // Starts from the parent, so for a top-level node (Parent null) upperNode is null and
            // the loop throws NullReferenceException.
            TreeNode upperNode = this.Parent;

            while (upperNode.Parent != null)
            {
                upperNode = upperNode.Parent;
            }

            rootNode = upperNode as OWLRootNode;

            if (rootNode != null)
            {
                return this.Parent.FullPath.Replace(Const.NODE_NAME_ROOT, rootNode.PhysicalPath);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 親ノードの物理パスを返します
        /// </summary>
        /// <param name="addPath">追加するパス</param>
        /// <returns>親ノードのパス+追加するパス</returns>
        public string GetParentPhysicalPath(string addPath)
        {
            // Unlike the parameterless overload, this does not replace the root name with the
            // root's PhysicalPath, so the result stays in tree-path form; a top-level node throws
            // here because Parent is null.
            if (string.IsNullOrEmpty(this.Parent.FullPath) == false)
            {
                return string.Concat(this.Parent.FullPath, Path.DirectorySeparatorChar, addPath);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 祖父ノードの物理パスを返します
        /// </summary>
        /// <returns>祖父ノードの物理パス</returns>
        public string GetGrandParentPhysicalPath()
        {
            OWLRootNode rootNode = null;
            // Needs a grandparent; with fewer than two ancestors, upperNode is null and the loop
            // throws NullReferenceException.
            TreeNode upperNode = this.Parent.Parent;

            while (upperNode.Parent != null)
            {
                upperNode = upperNode.Parent;
            }

            rootNode = upperNode as OWLRootNode;

            if (rootNode != null)
            {
                return this.Parent.Parent.FullPath.Replace(Const.NODE_NAME_ROOT, rootNode.PhysicalPath);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// ルートからのパスを返します
        /// </summary>
        /// <param name="addPath">ルートからのパス</param>
        /// <returns>ルートパス+ルートからのパス</returns>
        public string GetPhysicalPath(string addPath)
        {
            if (string.IsNullOrEmpty(this.FullPath) == false)
            {
                return string.Concat(this.FullPath, Path.DirectorySeparatorChar, addPath);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// ノードを削除します
        /// </summary>
        /// <param name="targetNode">削除対象ノード</param>
        /// <returns>成否</returns>
        protected internal bool deleteNode(OWLNode targetNode)
        {
            bool ret = false;

            // The folder path, with a trailing separator, leads the confirmation text.
            string itemKindText = targetNode.GetPhysicalPath() + Path.DirectorySeparatorChar;
            string confMessage = itemKindText + Const.DELETE_CONF_MESSAGE;

            // Child and parent nodes get one message suffix; every other node type, including
            // survey nodes, gets the other.
            if (targetNode is OWLChildNode || targetNode is OWLParentNode)
            {
                confMessage += Const.DELETE_CONF_MESSAGE_PCIS;
            }
            else
            {
                confMessage += Const.DELETE_CONF_MESSAGE_CHOSA;
            }

            if (MessageBox.Show(confMessage, Const.DELETE_CONF_TITLE, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                try
                {
                    // Subscribers run before anything is deleted; an exception from them lands in
                    // the catch blocks below and the folder is left in place.
                    if (this.NodeDeleteEventHandlerValue != null)
                    {
                        OWLNodeDeleteEventArgs e = new OWLNodeDeleteEventArgs();
                        this.NodeDeleteEventHandlerValue(this, e);
                    }

                    // Deletes the whole folder tree without using the recycle bin; only error
                    // dialogs are shown, and cancelling one returns without an exception, after
                    // which the cache entry and the node are still removed.
                    FileSystem.DeleteDirectory(
                        targetNode.GetPhysicalPath(),
                        UIOption.OnlyErrorDialogs,
                        RecycleOption.DeletePermanently,
                        UICancelOption.DoNothing);

                    //Thumbnail削除ロジック呼出
                    ImageThumbnailCache.Cache.RemoveCache(targetNode);
                    // The node leaves the tree only after the folder deletion has returned, so on
                    // an exception it stays visible and its path still resolves for the error
                    // message.
                    targetNode.Remove();

                    ret = true;
                }
                catch (UnauthorizedAccessException)
                {
                    MessageBox.Show(Const.DELETE_ERROR_UNAUTHORIZED + targetNode.GetPhysicalPath(),
                        Const.DELETE_ERROR_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(
                        Const.DELETE_ERROR_OVERVIEW + targetNode.GetPhysicalPath() + Const.DELETE_ERROR_OTHER
                        + LogUtility.GetExcpMessageAll(ex),
                        Const.DELETE_ERROR_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return ret;
        }
    }
}
