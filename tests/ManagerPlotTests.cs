extern alias manager;

using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using OWLRyubokuChart = manager::OWLManager.OWLControl.OWLRyubokuChart;
using OWLRyubokuPlot = manager::OWLManager.OWLControl.OWLRyubokuPlot;
using Ryuboku = manager::OWLManager.Acquisition.Ryuboku;

namespace OWL.Tests
{
    // The survey chart's map (OWLRyubokuPlot) as MainWindow builds the chart: clicks and drags on the map's trees
    public class ManagerPlotTests
    {
        // 林班1/小班1/調査01 with three trees (diameters in cm) in a work folder made here; the chart is built on the survey's
        // node as MainWindow builds it, in a shown form, and step runs on that form's thread
        static void WithChart(Action<OWLRyubokuChart, OWLRyubokuPlot> step)
        {
            ManagerChartTests.WithChart(chart => step(chart, chart.RyubokuPlot), data =>
            {
                for (int id = 1; id <= 3; id++)
                {
                    var tree = new Ryuboku(id * 4f, -id * 3f, 20f + id * 5f, 15f + id);
                    tree.No = id;
                    data.Ryubokus.Add(tree);
                }
            }, true, null, null);
        }

        static T Call<T>(object target, string name, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length);
            return (T)method.Invoke(target, args);
        }

        // the mouse on the map at a point in metres; the tree hit box lies up and left of the pointer, so the pointer
        // is put a metre right of and below a tree to click it
        static void Mouse(OWLRyubokuPlot plot, string what, MouseButtons button, float x, float y)
        {
            PointF client = Call<PointF>(plot, "ToClientPoint", x, y);
            Call<object>(plot, what, new MouseEventArgs(button, button == MouseButtons.None ? 0 : 1, (int)client.X, (int)client.Y, 0));
        }

        [Fact]
        public void ClickOnATreeOpensItsPropertiesAndOkWritesTheEditBackToTheTreeAndTheList()
        {
            WithChart((chart, plot) =>
            {
                Ryuboku tree = chart.ChosaData.RyubokuList.Single(r => r.RyubokuId == 2);
                string shownDiameter = null;
                ManagerDialogsTests.WhenShown(f => f is manager::OWLManager.Acquisition.RyubokuPropertyDialog, dialog =>
                {
                    TextBox diameter = (TextBox)ManagerDialogsTests.Find(dialog, "textBoxchokkawa");
                    shownDiameter = diameter.Text;
                    diameter.Text = "42";
                    ((Button)ManagerDialogsTests.Find(dialog, "OKButton")).PerformClick();
                });
                Mouse(plot, "OnMouseDown", MouseButtons.Left, tree.X + 1f, tree.Y - 1f);
                Mouse(plot, "OnMouseUp", MouseButtons.Left, tree.X + 1f, tree.Y - 1f);

                Assert.Equal("30.0", shownDiameter);
                Assert.Equal(42f, tree.Chokei);
                DataGridView grid = (DataGridView)ManagerDialogsTests.Find(chart, "ryubokuGrid");
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Tag == tree);
                Assert.True(row.Selected);
                Assert.True(chart.IsEdited);
                // each cell of the row holds what the chart puts there for the tree (the volumes written rounded down)
                Call<object>(chart, "RefreshGridRow", tree, false);
                DataGridViewRow fresh = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Tag == tree && r != row);
                for (int column = 0; column < grid.ColumnCount; column++)
                {
                    string edited = Convert.ToString(row.Cells[column].Value), expected = Convert.ToString(fresh.Cells[column].Value);
                    double editedNumber, expectedNumber;
                    if (double.TryParse(edited, out editedNumber) && double.TryParse(expected, out expectedNumber)) Assert.Equal(expectedNumber, editedNumber, 3);
                    else Assert.Equal(expected, edited);
                }
            });
        }

        [Fact]
        public void TreeDraggedInMoveModeEndsWhereItIsDropped()
        {
            WithChart((chart, plot) =>
            {
                Ryuboku tree = chart.ChosaData.RyubokuList.Single(r => r.RyubokuId == 1);
                ((Button)ManagerDialogsTests.Find(chart, "editButton")).PerformClick();
                Mouse(plot, "OnMouseDown", MouseButtons.Left, tree.X, tree.Y);
                Mouse(plot, "OnMouseMove", MouseButtons.Left, -5f, 5f);
                Mouse(plot, "OnMouseUp", MouseButtons.Left, -5f, 5f);

                Assert.InRange(tree.X, -5.5f, -4.5f);
                Assert.InRange(tree.Y, 4.5f, 5.5f);
                Assert.Equal(0, tree.GetFlag(Ryuboku.Flag.Moved));
                Assert.True(chart.IsEdited);
            });
        }

        [Fact]
        public void ClickInAddModeAddsATreeAtThePointWithTheNextNumber()
        {
            WithChart((chart, plot) =>
            {
                plot.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(item => item.Text == "立木を追加").PerformClick();
                ManagerDialogsTests.WhenShown(f => f is manager::OWLManager.Acquisition.RyubokuPropertyDialog, dialog => ((Button)ManagerDialogsTests.Find(dialog, "OKButton")).PerformClick());
                Mouse(plot, "OnMouseDown", MouseButtons.Left, 8f, 8f);

                Ryuboku added = chart.ChosaData.RyubokuList.Single(r => r.RyubokuId == 4);
                Assert.InRange(added.X, 7.5f, 8.5f);
                Assert.InRange(added.Y, 7.5f, 8.5f);
                DataGridView grid = (DataGridView)ManagerDialogsTests.Find(chart, "ryubokuGrid");
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => r.Tag == added);
                Assert.True(chart.IsEdited);
            });
        }
    }
}
