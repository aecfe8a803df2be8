extern alias manager;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ChildNodeDialog = manager::OWLManager.TreeNodeItem.ChildNodeDialog;
using ChosaData = manager::OWLManager.Acquisition.ChosaData;
using OWLChildNode = manager::OWLManager.TreeNodeItem.OWLChildNode;
using OWLChosaDataTreeView = manager::OWLManager.OWLControl.OWLChosaDataTreeView;
using OWLChosaNode = manager::OWLManager.TreeNodeItem.OWLChosaNode;
using OWLParentNode = manager::OWLManager.TreeNodeItem.OWLParentNode;
using OWLRootNode = manager::OWLManager.TreeNodeItem.OWLRootNode;
using ParentNodeDialog = manager::OWLManager.TreeNodeItem.ParentNodeDialog;
using OWLSetting = manager::OWLManager.OWLSetting;

namespace OWL.Tests
{
    // OWL Manager's project tree, shown in a form as MainWindow shows it, on a work folder made here:
    // 林班1 (北海道/道央) with 小班1/調査01 and 小班2/調査01
    public class ManagerTreeTests
    {
        static void WithTree(Action<OWLChosaDataTreeView, TreeView, string> test)
        {
            string root = Path.Combine(Path.GetTempPath(), "owl-tree-" + Guid.NewGuid().ToString("N"));
            string work = Path.Combine(root, "work");
            try
            {
                foreach (string child in new[] { "小班1", "小班2" })
                {
                    ManagerChartTests.WriteSurvey(work, data => data.FileNames.Clear(), "北海道", "道央", child);
                }
                using var settings = new ManagerChartTests.SettingsFolder(root);
                var setting = new OWLSetting();
                setting.WorkFolderPath = work;
                manager::OWLManager.ConfigSaver.Serialize(OWLSetting.SettingFilePath, typeof(OWLSetting), setting);

                using (var form = new Form())
                {
                    var tree = new OWLChosaDataTreeView { Dock = DockStyle.Fill };
                    form.Controls.Add(tree);
                    form.Show();
                    // a message the tree shows on a failure is closed, so that it fails the test instead of holding the run
                    var closer = ManagerDialogsTests.CloseForms(f => f != form && f.Modal);
                    test(tree, tree.Controls.OfType<TreeView>().Single(), work);
                    closer.Stop();
                }
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        internal static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
        }

        // 小班1's 調査01 dropped (copy) onto 小班2, which holds a 調査01: the copy is 調査01_(1), its data file renamed with it
        [Fact]
        public void ASurveyDroppedOntoAChildHoldingItsNameIsCopiedUnderANumberedName()
        {
            WithTree((tree, view, work) =>
            {
                OWLChosaNode source = Nodes(view.Nodes).OfType<OWLChosaNode>().Single(n => n.Parent.Text == "小班1");
                OWLChildNode target = Nodes(view.Nodes).OfType<OWLChildNode>().Single(n => n.Text == "小班2");
                view.SelectedNode = target;
                var drop = new DragEventArgs(new DataObject(source), 0, 0, 0, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.Copy);
                typeof(OWLChosaDataTreeView).GetMethod("treeView_DragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { view, drop });

                string copied = Path.Combine(work, "林班1", "小班2", "調査01_(1)");
                Assert.Equal("調査01_(1)", ChosaData.Load(Path.Combine(copied, "調査01_(1).xml")).Name);
                Assert.Equal(new[] { "調査01", "調査01_(1)" }, target.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t, StringComparer.Ordinal));
                Assert.True(File.Exists(Path.Combine(work, "林班1", "小班1", "調査01", "調査01.xml")));
            });
        }

        // a parent node whose folder cannot be made (a file holds its name) is not saved: ParentNodeDialog stays open
        [Fact]
        public void AParentNodeWhoseFolderCannotBeMadeIsNotSaved()
        {
            WithTree((tree, view, work) =>
            {
                File.WriteAllText(Path.Combine(work, "林班2"), "");
                using (var dialog = new ParentNodeDialog(Nodes(view.Nodes).OfType<OWLRootNode>().Single()))
                {
                    ((TextBox)ManagerDialogsTests.Find(dialog, "nameTextBox")).Text = "林班2";
                    var options = (ListView)ManagerDialogsTests.Find(dialog, "optionListView");
                    options.Items[1].SubItems[1].Text = "北海道";
                    options.Items[2].SubItems[1].Text = "道央";
                    typeof(ParentNodeDialog).GetMethod("okButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { dialog, EventArgs.Empty });
                    Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
                }
            });
        }

        // a child node made through ChildNodeDialog's OK on a parent node is in the tree once it is refreshed
        [Fact]
        public void AChildNodeMadeThroughItsDialogIsInTheRefreshedTree()
        {
            WithTree((tree, view, work) =>
            {
                OWLParentNode parent = Nodes(view.Nodes).OfType<OWLParentNode>().Single();
                using (var dialog = new ChildNodeDialog(parent))
                {
                    ((TextBox)typeof(ChildNodeDialog).GetField("txtNodeName", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = "小班3";
                    typeof(ChildNodeDialog).GetMethod("OnButtonClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { dialog, EventArgs.Empty });
                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                }
                tree.ChangeWorkFolder();
                Assert.Contains("小班3", Nodes(view.Nodes).OfType<OWLChildNode>().Select(n => n.Text));
                // the property dialog of a child whose information file is gone opens on new information
                File.Delete(Path.Combine(work, "林班1", "小班2", manager::OWLManager.Const.OWL_INFO_FILENAME));
                using (new ChildNodeDialog(Nodes(view.Nodes).OfType<OWLChildNode>().Single(n => n.Text == "小班2")))
                {
                }
                // with the work folder gone the refreshed tree holds its root alone
                Directory.Delete(work, true);
                tree.ChangeWorkFolder();
                Assert.Empty(view.Nodes.Cast<TreeNode>().Single().Nodes);
            });
        }
    }
}
