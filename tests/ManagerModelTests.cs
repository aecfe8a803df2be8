extern alias manager;

using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Xunit;

namespace OWL.Tests
{
    public class ManagerModelTests
    {
        [Fact]
        public void ChosaDataSavedAndLoadedBackKeepsTreesKuiAndGps()
        {
            var data = new manager::OWLManager.Acquisition.ChosaData();
            data.Name = "調査01";
            data.OptionData.Add("樹種", "スギ");
            data.ScanPoints.Add(new PointF(1.5f, -2.25f));
            data.Gpss.Add(new manager::OWLManager.UT.GpsData(35.6812, 139.7671, 0, 41.5));
            data.VertexList.Add(new manager::OWLManager.Acquisition.VertexList(3f, 4f));

            var tree = new manager::OWLManager.Acquisition.Ryuboku(10.5f, -3.25f, 0.32f, 18.4f);
            tree.No = 7;
            tree.JyushuName = "ヒノキ";
            tree.Comment = "保留木";
            tree.SetFlag(manager::OWLManager.Acquisition.Ryuboku.Flag.Horyu, true);
            data.Ryubokus.Add(tree);

            var kui = new manager::OWLManager.Acquisition.Kui();
            kui.No = 2;
            kui.X = 5.5f;
            kui.Y = 6.5f;
            kui.Height = 1.2f;
            data.Kuis.Add(kui);

            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            try
            {
                manager::OWLManager.UT.OwlUtility.SaveChosaData(path, data);
                var loaded = manager::OWLManager.Acquisition.ChosaData.Load(path);

                Assert.Equal("調査01", loaded.Name);
                Assert.Equal("スギ", loaded.OptionData["樹種"]);
                Assert.Equal(new PointF(1.5f, -2.25f), Assert.Single(loaded.ScanPoints));

                var gps = Assert.Single(loaded.Gpss);
                Assert.Equal(35.6812, gps.Latitude);
                Assert.Equal(139.7671, gps.Longitude);
                Assert.Equal(41.5, gps.ElevationOrthometricH);

                var vertex = Assert.Single(loaded.VertexList);
                Assert.Equal(3f, vertex.PosX);
                Assert.Equal(4f, vertex.PosY);

                var loadedTree = Assert.Single(loaded.Ryubokus);
                Assert.Equal(7, loadedTree.Id);
                Assert.Equal(10.5f, loadedTree.X);
                Assert.Equal(-3.25f, loadedTree.Y);
                Assert.Equal(0.32f, loadedTree.Chokei);
                Assert.Equal(18.4f, loadedTree.Jyuko);
                Assert.Equal("ヒノキ", loadedTree.JyushuName);
                Assert.Equal("保留木", loadedTree.Comment);
                Assert.True(loadedTree.IsPending());
                Assert.False(loadedTree.IsDeleted);

                var loadedKui = Assert.Single(loaded.Kuis);
                Assert.Equal(2, loadedKui.No);
                Assert.Equal(5.5f, loadedKui.X);
                Assert.Equal(6.5f, loadedKui.Y);
                Assert.Equal(1.2f, loadedKui.Height);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void LoadingAMissingChosaDataFileGivesNull()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");

            Assert.Null(manager::OWLManager.Acquisition.ChosaData.Load(path));
        }

        [Fact]
        public void OldChosaDataHasItsSelectPointsConvertedToVertexListOnLoad()
        {
            var data = new manager::OWLManager.Acquisition.ChosaData();
            data.DataVersion = 0;
            data.RyubokuSelectVertexList = new List<PointF> { new PointF(1f, 2f), new PointF(3f, 4f) };

            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            try
            {
                manager::OWLManager.ConfigSaver.Serialize(path, typeof(manager::OWLManager.Acquisition.ChosaData), data);
                var loaded = manager::OWLManager.Acquisition.ChosaData.Load(path);

                Assert.Equal(2, loaded.VertexList.Count);
                Assert.Equal(3f, loaded.VertexList[1].PosX);
                Assert.Equal(4f, loaded.VertexList[1].PosY);
            }
            finally
            {
                File.Delete(path);
            }
        }

        // The node dialogs write a folder's OWLInfo.txt from the option models; the tree reads it back to make the
        // folder a parent or a child node, under the work folder the root node stands for.
        [Fact]
        public void NodeInfoWrittenAsTheDialogsDoIsReadBackAsItsNodeLevel()
        {
            string work = Path.Combine(Path.GetTempPath(), "owl-work-" + System.Guid.NewGuid().ToString("N"));
            var root = new manager::OWLManager.TreeNodeItem.OWLRootNode(work);
            var parent = new manager::OWLManager.TreeNodeItem.OWLParentNode("林班1");
            var child = new manager::OWLManager.TreeNodeItem.OWLChildNode("小班1");
            // a node's path is its tree path with the root replaced by the work folder (the tree's separator: this system's)
            new System.Windows.Forms.TreeView { PathSeparator = Path.DirectorySeparatorChar.ToString() }.Nodes.Add(root);
            root.Nodes.Add(parent);
            parent.Nodes.Add(child);
            Assert.Equal(Path.Combine(work, "林班1", "小班1"), child.NodePath);

            // the option lists as the Manager loads them at start
            Assert.True(manager::OWLManager.OptionItem.OptionModelManager.GetInstance().LoadXmlFile(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, manager::OWLManager.Const.OPTION_ITEM_XML_FILENAME)));
            System.Type parentInfo = null, childInfo = null;
            manager::OWLManager.TreeNodeItem.ReflectionUtil.LoadModel(ref parentInfo, ref childInfo);
            foreach (var node in new manager::OWLManager.TreeNodeItem.OWLNode[] { parent, child })
            {
                System.Type info = node == parent ? parentInfo : childInfo;
                Directory.CreateDirectory(node.NodePath);
                manager::OWLManager.ConfigSaver.Serialize(Path.Combine(node.NodePath, manager::OWLManager.Const.OWL_INFO_FILENAME), info, System.Activator.CreateInstance(info));
            }
            Assert.Equal(manager::OWLManager.Const.NODE_LEVEL_PARENT, manager::OWLManager.TreeNodeItem.OWLNode.JustJudgeNodeType(null, parent.NodePath));
            Assert.Equal(manager::OWLManager.Const.NODE_LEVEL_CHILD, manager::OWLManager.TreeNodeItem.OWLNode.JustJudgeNodeType(null, child.NodePath));
        }
    }
}
