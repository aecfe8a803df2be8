extern alias manager;

using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ChosaData = manager::OWLManager.Acquisition.ChosaData;
using OWLRyubokuChart = manager::OWLManager.OWLControl.OWLRyubokuChart;
using OWLRyubokuPlot = manager::OWLManager.OWLControl.OWLRyubokuPlot;
using Ryuboku = manager::OWLManager.Acquisition.Ryuboku;

namespace OWL.Tests
{
    // Area selection on the survey chart's map, through the chart as MainWindow builds it and the plot's mouse events
    public class ManagerAreaTests
    {
        // four スギ, two inside (0, 0)-(10, 10), in 林班1 (東京都 多摩, whose species list the summary reads) / 小班1 / 調査01
        internal static void Trees(ChosaData data)
        {
            foreach (PointF position in new[] { new PointF(2f, 3f), new PointF(7f, 8f), new PointF(15f, 4f), new PointF(-6f, -5f) })
            {
                var tree = new Ryuboku(position.X, position.Y, 0.3f, 20f);
                tree.No = data.Ryubokus.Count + 1;
                tree.JyushuId = 1;
                data.Ryubokus.Add(tree);
            }
        }

        // the plot's mouse events at the screen point of a map point, as the map's mouse raises them
        internal static void Mouse(OWLRyubokuPlot plot, string name, MouseButtons button, float x, float y)
        {
            var point = (PointF)typeof(OWLRyubokuPlot).GetMethod("ToClientPoint", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(plot, new object[] { x, y });
            var args = new MouseEventArgs(button, 1, (int)Math.Round(point.X), (int)Math.Round(point.Y), 0);
            typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(plot, new object[] { args });
        }

        // the map's menu 範囲を選択 > (shape), then a drag with the left button from (0, 10) to (10, 0)
        static void DragArea(OWLRyubokuChart chart, string shape)
        {
            OWLRyubokuPlot plot = ManagerChartTests.All(chart).OfType<OWLRyubokuPlot>().Single();
            Assert.Equal("-", ManagerChartTests.Summary(chart)["選択範囲の面積"]);
            var areaItem = plot.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().Single(item => item.Text == "範囲を選択");
            areaItem.DropDownItems.Cast<ToolStripItem>().Single(item => item.Text == shape).PerformClick();
            Mouse(plot, "OnMouseDown", MouseButtons.Left, 0f, 10f);
            Mouse(plot, "OnMouseMove", MouseButtons.Left, 5f, 5f);
            Mouse(plot, "OnMouseMove", MouseButtons.Left, 10f, 0f);
            Mouse(plot, "OnMouseUp", MouseButtons.Left, 10f, 0f);
        }

        [Fact]
        public void RectangleDraggedOnTheMapSelectsTheTreesInsideAndSumsThemInTheSummary()
        {
            ManagerChartTests.WithChart(chart =>
            {
                DragArea(chart, "矩形");

                Assert.Equal(new[] { true, true, false, false }, chart.ChosaData.RyubokuList.Select(tree => tree.IsSelected));
                DataGridView grid = ManagerChartTests.All(chart).OfType<DataGridView>().Single();
                Assert.Equal(new[] { 1, 2 }, grid.SelectedRows.Cast<DataGridViewRow>().Select(row => ((Ryuboku)row.Tag).No).OrderBy(no => no));
                Assert.InRange(chart.ChosaData.SelectedFeatureArea, 90.0, 110.0);
                Assert.Equal(chart.ChosaData.SelectedFeatureArea.ToString("0.00"), ManagerChartTests.Summary(chart)["選択範囲の面積"]);
                Assert.Equal("2", ManagerChartTests.Summary(chart)["本数"]);

                // moving the area keeps its four corners
                OWLRyubokuPlot plot = chart.RyubokuPlot;
                plot.SetMouseMode(OWLRyubokuPlot.MouseMode.Edit_Move_Area, false);
                Mouse(plot, "OnMouseMove", MouseButtons.Left, 5f, 5f);
                Mouse(plot, "OnMouseMove", MouseButtons.Left, 6f, 5f);
                Assert.Equal(5, plot.ReferencePolygon.Coordinates.Length);
            }, Trees);
        }

        // the circle's drag was neither held (IsLocked) nor followed (DragEnd), so it drew nothing
        [Fact]
        public void CircleDraggedOnTheMapSelectsTheTreesInsideTheCircleInTheDraggedSquare()
        {
            ManagerChartTests.WithChart(chart =>
            {
                DragArea(chart, "円");

                Assert.Equal(new[] { true, true, false, false }, chart.ChosaData.RyubokuList.Select(tree => tree.IsSelected));
                Assert.InRange(chart.ChosaData.SelectedFeatureArea, Math.PI * 25 * 0.9, Math.PI * 25 * 1.1);
            }, Trees);
        }
    }
}
