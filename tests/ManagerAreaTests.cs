extern alias manager;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ChosaData = manager::OWLManager.Acquisition.ChosaData;
using Const = manager::OWLManager.Const;
using OWLChosaNode = manager::OWLManager.TreeNodeItem.OWLChosaNode;
using OWLRyubokuChart = manager::OWLManager.OWLControl.OWLRyubokuChart;
using OWLRyubokuPlot = manager::OWLManager.OWLControl.OWLRyubokuPlot;
using Ryuboku = manager::OWLManager.Acquisition.Ryuboku;
using TreeNodeItem = manager::OWLManager.TreeNodeItem;

namespace OWL.Tests
{
    // Area selection on the survey chart's map, through the chart as MainWindow builds it and the plot's mouse events
    public class ManagerAreaTests
    {
        // a survey 林班1 (東京都 多摩, whose species list the summary reads) / 小班1 / 調査01 of four スギ, two inside (0, 0)-(10, 10)
        static OWLRyubokuChart OpenChart(string root, Form form)
        {
            string child = Path.Combine(root, "林班1", "小班1");
            Directory.CreateDirectory(Path.Combine(child, "調査01"));
            Assert.True(manager::OWLManager.OptionItem.OptionModelManager.GetInstance().LoadXmlFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Const.OPTION_ITEM_XML_FILENAME)));
            Type parentInfo = null, childInfo = null;
            TreeNodeItem.ReflectionUtil.LoadModel(ref parentInfo, ref childInfo);
            object info = Activator.CreateInstance(parentInfo);
            parentInfo.GetProperty("DepartmentName").SetValue(info, "東京都");
            parentInfo.GetProperty("SubDepartmentName").SetValue(info, "多摩");
            manager::OWLManager.ConfigSaver.Serialize(Path.Combine(root, "林班1", Const.OWL_INFO_FILENAME), parentInfo, info);
            manager::OWLManager.ConfigSaver.Serialize(Path.Combine(child, Const.OWL_INFO_FILENAME), childInfo, Activator.CreateInstance(childInfo));
            var data = new ChosaData();
            data.Name = "調査01";
            data.ScanPoints.Add(new PointF(0f, 0f));
            data.FileNames.Add("scan01.owl");
            foreach (PointF position in new[] { new PointF(2f, 3f), new PointF(7f, 8f), new PointF(15f, 4f), new PointF(-6f, -5f) })
            {
                var tree = new Ryuboku(position.X, position.Y, 0.3f, 20f);
                tree.No = data.Ryubokus.Count + 1;
                tree.JyushuId = 1;
                data.Ryubokus.Add(tree);
            }
            manager::OWLManager.UT.OwlUtility.SaveChosaData(Path.Combine(child, "調査01", "調査01.xml"), data);

            var treeView = new TreeView { PathSeparator = Path.DirectorySeparatorChar.ToString() };
            var node = new OWLChosaNode("調査01") { ChosaData = data };
            var childNode = new TreeNodeItem.OWLChildNode("小班1");
            var parentNode = new TreeNodeItem.OWLParentNode("林班1");
            var rootNode = new TreeNodeItem.OWLRootNode(root);
            treeView.Nodes.Add(rootNode);
            rootNode.Nodes.Add(parentNode);
            parentNode.Nodes.Add(childNode);
            childNode.Nodes.Add(node);
            var tabControl = new TabControl { Dock = DockStyle.Fill };
            var tabPage = new TabPage("調査01");
            tabControl.TabPages.Add(tabPage);
            form.Controls.Add(tabControl);
            form.Controls.Add(treeView);
            form.Size = new Size(1200, 800);
            form.Show();
            var chart = new OWLRyubokuChart(tabPage, node) { Dock = DockStyle.Fill };
            tabPage.Controls.Add(chart);
            chart.ShowChart();
            Application.DoEvents();
            return chart;
        }

        static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        // the plot's mouse events at the screen point of a map point, as the map's mouse raises them
        static void Mouse(OWLRyubokuPlot plot, string name, MouseButtons button, float x, float y)
        {
            var point = (PointF)typeof(OWLRyubokuPlot).GetMethod("ToClientPoint", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(plot, new object[] { x, y });
            var args = new MouseEventArgs(button, 1, (int)Math.Round(point.X), (int)Math.Round(point.Y), 0);
            typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(plot, new object[] { args });
        }

        static string Summary(OWLRyubokuChart chart, string item)
        {
            ListView list = All(chart).OfType<ListView>().Single();
            return list.Items.Cast<ListViewItem>().Single(row => row.Text == item).SubItems[1].Text;
        }

        // the map's menu 範囲を選択 > (shape), then a drag with the left button from (0, 10) to (10, 0)
        static OWLRyubokuChart DragArea(string root, Form form, string shape)
        {
            OWLRyubokuChart chart = OpenChart(root, form);
            OWLRyubokuPlot plot = All(chart).OfType<OWLRyubokuPlot>().Single();
            Assert.Equal("-", Summary(chart, "選択範囲の面積"));
            var areaItem = plot.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().Single(item => item.Text == "範囲を選択");
            areaItem.DropDownItems.Cast<ToolStripItem>().Single(item => item.Text == shape).PerformClick();
            Mouse(plot, "OnMouseDown", MouseButtons.Left, 0f, 10f);
            Mouse(plot, "OnMouseMove", MouseButtons.Left, 5f, 5f);
            Mouse(plot, "OnMouseMove", MouseButtons.Left, 10f, 0f);
            Mouse(plot, "OnMouseUp", MouseButtons.Left, 10f, 0f);
            return chart;
        }

        [Fact]
        public void RectangleDraggedOnTheMapSelectsTheTreesInsideAndSumsThemInTheSummary()
        {
            string root = Path.Combine(Path.GetTempPath(), "owl-area-" + Guid.NewGuid().ToString("N"));
            var form = new Form();
            try
            {
                OWLRyubokuChart chart = DragArea(root, form, "矩形");

                Assert.Equal(new[] { true, true, false, false }, chart.ChosaData.RyubokuList.Select(tree => tree.IsSelected));
                DataGridView grid = All(chart).OfType<DataGridView>().Single();
                Assert.Equal(new[] { 1, 2 }, grid.SelectedRows.Cast<DataGridViewRow>().Select(row => ((Ryuboku)row.Tag).No).OrderBy(no => no));
                Assert.InRange(chart.ChosaData.SelectedFeatureArea, 90.0, 110.0);
                Assert.Equal(chart.ChosaData.SelectedFeatureArea.ToString("0.00"), Summary(chart, "選択範囲の面積"));
                Assert.Equal("2", Summary(chart, "本数"));
            }
            finally
            {
                form.Dispose();
                Directory.Delete(root, true);
            }
        }

        // the circle's drag was neither held (IsLocked) nor followed (DragEnd), so it drew nothing
        [Fact]
        public void CircleDraggedOnTheMapSelectsTheTreesInsideTheCircleInTheDraggedSquare()
        {
            string root = Path.Combine(Path.GetTempPath(), "owl-area-" + Guid.NewGuid().ToString("N"));
            var form = new Form();
            try
            {
                OWLRyubokuChart chart = DragArea(root, form, "円");

                Assert.Equal(new[] { true, true, false, false }, chart.ChosaData.RyubokuList.Select(tree => tree.IsSelected));
                Assert.InRange(chart.ChosaData.SelectedFeatureArea, Math.PI * 25 * 0.9, Math.PI * 25 * 1.1);
            }
            finally
            {
                form.Dispose();
                Directory.Delete(root, true);
            }
        }
    }
}
