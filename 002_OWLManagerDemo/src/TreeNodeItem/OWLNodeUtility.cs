using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using OWLManager.OWLControl;

namespace OWLManager.TreeNodeItem
{
    /// <summary>
    /// 親ノード・子ノードのメニューが使う処理
    /// </summary>
    public static class OWLUtils
    {
        /// <summary>プロパティ名とその値（ノードのアイコンのキー）</summary>
        private static readonly Dictionary<string, string> properties = new Dictionary<string, string>
        {
            { Const.IMGKEY_OWL, Const.IMAGE_KEY_PARENT }
        };

        public static string getProperty(string name)
        {
            return properties[name];
        }

        /// <summary>親ノードの種別名（林班など）</summary>
        public static string getSettingName(OWLSetting setting)
        {
            return setting.ParentNodeTypeName;
        }

        public static void execute(string command, string arguments)
        {
            Process.Start(command, arguments);
        }

        public static string getAbsolutePath(OWLNode node)
        {
            return node.GetPhysicalPath();
        }
    }

    public static class OWLPropertyName
    {
        /// <summary>子ノードの種別名（小班など）</summary>
        public static string getIntentName(OWLSetting setting)
        {
            return setting.ChildNodeTypeName;
        }
    }

    public static class OWLLocalizedText
    {
        public static readonly string NODE_DELETE = "を削除";
        public static readonly string OPEN_FOLDER = "フォルダを開く";
        public static readonly string NODE_CREATE = "の新規作成";
        public static readonly string NODE_PROPERTY = "プロパティ";
    }

    public static class OWLBaseNodeOperator
    {
        /// <summary>
        /// 選択したノードのフォルダを削除する（確認とノード削除イベントは OWLNode.deleteNode）
        /// </summary>
        public static bool deleteNode(OWLNode callerNode, OWLNode targetNode)
        {
            return callerNode.deleteNode(targetNode);
        }
    }

    public static class OWLImageList
    {
        public enum OWLIconKey
        {
            RYUBOKU
        }
    }

    public static class OWLContextMenuStrip
    {
        public static ContextMenuStrip CreateContextMenuStrip()
        {
            return new ContextMenuStrip();
        }
    }

    public static class OWLMenuButton
    {
        public static ToolStripMenuItem CreateToolMenuStripMenuItem(string text)
        {
            return new ToolStripMenuItem(text);
        }
    }

    public class OWLAppPath
    {
        public string GetApplicationPath()
        {
            return Application.StartupPath;
        }
    }

    /// <summary>
    /// ツリービューの更新と展開（ルートノードのメニュー）
    /// </summary>
    public static class OWLTreeViewExtensions
    {
        /// <summary>作業フォルダからツリーを作り直す</summary>
        public static void ReloadNode(this TreeView treeView)
        {
            ((OWLChosaDataTreeView)treeView.Parent).ChangeWorkFolder();
        }

        public static void ExpandAllNode(this TreeView treeView)
        {
            treeView.ExpandAll();
        }
    }

    /// <summary>
    /// ノードのフォルダの画像のサムネイル（フォルダのパスごと）
    /// </summary>
    public class ImageThumbnailCache
    {
        public static readonly ImageThumbnailCache Cache = new ImageThumbnailCache();

        private readonly Dictionary<string, Image> thumbnails = new Dictionary<string, Image>();

        /// <summary>削除したノードのフォルダ以下のサムネイルを捨てる</summary>
        public void RemoveCache(OWLNode node)
        {
            string path = node.GetPhysicalPath();
            foreach (string key in new List<string>(thumbnails.Keys))
            {
                if (key.StartsWith(path, StringComparison.Ordinal))
                {
                    thumbnails[key].Dispose();
                    thumbnails.Remove(key);
                }
            }
        }
    }

    public static class LogUtility
    {
        /// <summary>例外と内部例外のメッセージをすべてつなげる</summary>
        public static string GetExcpMessageAll(Exception exception)
        {
            string message = exception.Message;
            for (Exception inner = exception.InnerException; inner != null; inner = inner.InnerException)
            {
                message += Environment.NewLine + inner.Message;
            }
            return message;
        }
    }
}

namespace OWLManager.TreeNodeItem
{
    /// <summary>
    /// 調査データファイル名: 調査データフォルダ名 + ChosaDataJsonAt（中身は ChosaData の XML）
    /// </summary>
    public static class OWL_JSON
    {
        public static readonly string ChosaDataJsonAt = ".xml";
    }

    /// <summary>
    /// 点群ビューアと Walker の起動（設定の ViewerExePath、WalkerExePath）
    /// </summary>
    public static class OWLPCLViewer
    {
        /// <summary>
        /// 点群ファイルを点群ビューアで開く
        /// </summary>
        /// <param name="pcdFilePath">点群ファイル</param>
        /// <param name="showOWLNo">OWL番号を表示する（false: 立木IDを表示する）</param>
        /// <param name="asSelected">false のときはもう一方の表示で開く（Ctrl キーを押しながらのクリック）</param>
        public static void Open(string pcdFilePath, bool showOWLNo, bool asSelected)
        {
            bool owlNo = asSelected ? showOWLNo : !showOWLNo;
            Process.Start(OWLSetting.LoadSetting().ViewerExePath, "\"" + pcdFilePath + "\" " + (owlNo ? "OWLNO" : "RYUBOKUID"));
        }

        /// <summary>
        /// 調査データフォルダを開く（walkerMode: Walker で開く）
        /// </summary>
        public static void OpenDirectory(string folderPath, bool walkerMode)
        {
            // 起動中の Walker があればそこで開く
            if (walkerMode && OwlMessaging.WalkerClient.AskOpenFile(folderPath) != OwlMessaging.WalkerClient.ansKind.ERROR)
            {
                return;
            }
            OWLSetting setting = OWLSetting.LoadSetting();
            Process.Start(walkerMode ? setting.WalkerExePath : setting.ViewerExePath, "\"" + folderPath.TrimEnd(System.IO.Path.DirectorySeparatorChar) + "\"");
        }
    }
}
