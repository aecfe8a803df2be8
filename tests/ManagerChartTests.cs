extern alias manager;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ChosaData = manager::OWLManager.Acquisition.ChosaData;
using Const = manager::OWLManager.Const;
using OWLChildNode = manager::OWLManager.TreeNodeItem.OWLChildNode;
using OWLRyubokuChart = manager::OWLManager.OWLControl.OWLRyubokuChart;
using Ryuboku = manager::OWLManager.Acquisition.Ryuboku;

namespace OWL.Tests
{
    // the survey chart tab, built as MainWindow builds it (new OWLRyubokuChart(tabPage, chosaNode), ShowChart) on a survey folder made here
    public class ManagerChartTests
    {
        // 林班1 (department, subDepartment) / child / 調査01 in work, the survey's data file with its scan position (0, 0)
        // of scan01.owl and what fill adds; returns the survey's folder
        internal static string WriteSurvey(string work, Action<ChosaData> fill, string department = null, string subDepartment = null, string child = "小班1")
        {
            string survey = Path.Combine(work, "林班1", child, "調査01");
            Directory.CreateDirectory(survey);
            Assert.True(manager::OWLManager.OptionItem.OptionModelManager.GetInstance().LoadXmlFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Const.OPTION_ITEM_XML_FILENAME)));
            Type parentInfo = null, childInfo = null;
            manager::OWLManager.TreeNodeItem.ReflectionUtil.LoadModel(ref parentInfo, ref childInfo);
            object info = Activator.CreateInstance(parentInfo);
            if (department != null) parentInfo.GetProperty("DepartmentName").SetValue(info, department);
            if (subDepartment != null) parentInfo.GetProperty("SubDepartmentName").SetValue(info, subDepartment);
            manager::OWLManager.ConfigSaver.Serialize(Path.Combine(work, "林班1", Const.OWL_INFO_FILENAME), parentInfo, info);
            manager::OWLManager.ConfigSaver.Serialize(Path.Combine(work, "林班1", child, Const.OWL_INFO_FILENAME), childInfo, Activator.CreateInstance(childInfo));
            var data = new ChosaData();
            data.Name = "調査01";
            data.ScanPoints.Add(new PointF(0f, 0f));
            data.FileNames.Add("scan01.owl");
            fill(data);
            manager::OWLManager.UT.OwlUtility.SaveChosaData(Path.Combine(survey, "調査01.xml"), data);
            return survey;
        }

        // the project tree of work as MainWindow shows it, in a TreeView: its root, 林班1 and 小班1, which is returned
        internal static OWLChildNode ProjectTree(string work)
        {
            var root = new manager::OWLManager.TreeNodeItem.OWLRootNode(work) { PhysicalPath = work };
            var parentNode = new manager::OWLManager.TreeNodeItem.OWLParentNode("林班1");
            var childNode = new OWLChildNode("小班1");
            new TreeView { PathSeparator = Path.DirectorySeparatorChar.ToString() }.Nodes.Add(root);
            root.Nodes.Add(parentNode);
            parentNode.Nodes.Add(childNode);
            return childNode;
        }

        // the Manager's data folder (AppPaths.GetDataFolderPath), where dialogs and the program save the settings, made under
        // folder (XDG_CONFIG_HOME at folder/config) instead of the user's; disposed, it gives back the XDG_CONFIG_HOME there was
        internal sealed class SettingsFolder : IDisposable
        {
            readonly string held = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

            internal SettingsFolder(string folder)
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(folder, "config"));
                Directory.CreateDirectory(manager::OWLManager.AppPaths.GetDataFolderPath());
            }

            public void Dispose()
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", held);
            }
        }

        // three スギ and one tree of unknown species in a 20 m square survey area
        static void Survey(ChosaData data)
        {
            foreach (var corner in new[] { new PointF(-10, -10), new PointF(10, -10), new PointF(10, 10), new PointF(-10, 10) })
            {
                data.VertexList.Add(new manager::OWLManager.Acquisition.VertexList(corner.X, corner.Y));
            }
            for (int id = 1; id <= 4; id++)
            {
                var tree = new Ryuboku(id * 2f, -id * 2f, 10f * id, 10f + id);
                tree.No = id;
                tree.JyushuId = id < 4 ? 1 : Const.RYUBOKU_JYUSHU_FUMEI;
                tree.Zaiseki = 0.1f * id;
                data.Ryubokus.Add(tree);
            }
        }

        internal static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        // step on the chart built as MainWindow builds it, on WriteSurvey's survey (this class's by default) in a work
        // folder made here, in a shown form with the project tree; where sta, on an STA thread of its own
        internal static void WithChart(Action<OWLRyubokuChart> step, Action<ChosaData> fill = null, bool sta = false, string department = "東京都", string subDepartment = "多摩")
        {
            Action run = () =>
            {
                string work = Path.Combine(Path.GetTempPath(), "owl-chart-" + Guid.NewGuid().ToString("N"));
                using (var form = new Form { Size = new Size(1200, 800) })
                {
                    try
                    {
                        string survey = WriteSurvey(work, fill ?? Survey, department, subDepartment);
                        var childNode = ProjectTree(work);
                        var node = new manager::OWLManager.TreeNodeItem.OWLChosaNode("調査01") { ChosaData = ChosaData.Load(Path.Combine(survey, "調査01.xml")) };
                        childNode.Nodes.Add(node);
                        var tabs = new TabControl { Dock = DockStyle.Fill };
                        form.Controls.Add(tabs);
                        form.Controls.Add(childNode.TreeView);
                        tabs.TabPages.Add(node.FullPath, "調査01");
                        var chart = new OWLRyubokuChart(tabs.TabPages[0], node) { Dock = DockStyle.Fill };
                        tabs.TabPages[0].Controls.Add(chart);
                        form.Show();
                        chart.ShowChart();
                        Application.DoEvents();
                        step(chart);
                    }
                    finally
                    {
                        Directory.Delete(work, true);
                    }
                }
            };
            if (sta) WalkerSurveyTests.RunUi(run, () => true, 0);
            else run();
        }

        // the summary list (the ListView in parent: the chart's, the area dialog's information), item by item
        internal static Dictionary<string, string> Summary(Control parent)
        {
            return All(parent).OfType<ListView>().Single().Items.Cast<ListViewItem>().ToDictionary(i => i.Text, i => i.SubItems[1].Text);
        }

        static DataGridView Grid(OWLRyubokuChart chart)
        {
            return All(chart).OfType<DataGridView>().Single();
        }

        // the unknown species' tree is left out of the summary; 3 trees in 400 m2 are 75 a hectare
        [Fact]
        public void AChartOpenedOnASurveyFillsTheGridAndTheSummary()
        {
            WithChart(chart =>
            {
                DataGridViewRow row = Grid(chart).Rows.Cast<DataGridViewRow>().Single(r => r.Cells["ID"].Value.Equals(2));
                Assert.Equal("20.0", row.Cells["直径"].Value);
                Assert.Equal("12.0", row.Cells["樹高"].Value);
                Assert.Equal(4, Grid(chart).RowCount);
                var summary = Summary(chart);
                Assert.Equal("400.00", summary["調査面積"]);
                Assert.Equal("3", summary["本数"]);
                Assert.Equal("75.0", summary["立木密度（本/ha）"]);
                Assert.Equal("0.6000", summary["材積合計"]);
            });
        }

        // the diameter typed into the grid gives the tree the volume of the table for 東京都 多摩 スギ, saved when the map menu's
        // 閉じる closes the tab, which leaves the tab before it selected
        [Fact]
        public void ADiameterEditedInTheGridRecomputesTheVolume()
        {
            WithChart(chart =>
            {
                DataGridView grid = Grid(chart);
                Ryuboku tree = chart.ChosaData.RyubokuList.Single(r => r.RyubokuId == 2);
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Tag == tree).Cells["直径"];
                Assert.True(grid.BeginEdit(false));
                grid.EditingControl.Text = "30";
                Assert.True(grid.EndEdit());
                double volume = 0;
                manager::OWLManager.Acquisition.ZaisekiCalcManager.GetInstance().CalcZaiseki("東京都", "多摩", "スギ", 30f, 12f, ref volume);
                Assert.True(volume > 0);
                Assert.Equal(30f, tree.Chokei);
                Assert.Equal((float)volume, tree.Zaiseki);
                Assert.Equal((0.1f + (float)volume + 0.3f).ToString("F4"), Summary(chart)["材積合計"]);
                Assert.True(chart.IsEdited);
                // a cleared height stays empty when the diameter is edited after it
                Ryuboku first = chart.ChosaData.RyubokuList.Single(r => r.RyubokuId == 1);
                DataGridViewRow firstRow = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Tag == first);
                foreach (var edit in new[] { new[] { "樹高", "" }, new[] { "直径", "30" } })
                {
                    grid.CurrentCell = firstRow.Cells[edit[0]];
                    Assert.True(grid.BeginEdit(false));
                    grid.EditingControl.Text = edit[1];
                    Assert.True(grid.EndEdit());
                }
                Assert.Equal(0f, first.Jyuko);
                Assert.Equal("", Convert.ToString(firstRow.Cells["樹高"].Value));
                string file = Path.Combine(chart.FolderPath, "調査01.xml");
                var tabs = (TabControl)chart.Parent.Parent;
                tabs.TabPages.Insert(0, "調査00");
                tabs.SelectedIndex = 1;
                chart.RyubokuPlot.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(item => item.Text == "閉じる").PerformClick();
                Assert.Equal("調査00", tabs.SelectedTab.Text);
                Assert.Equal(1, tabs.TabCount);
                Assert.Equal((float)volume, ChosaData.Load(file).RyubokuList.Single(r => r.RyubokuId == 2).Zaiseki);
            });
        }

        static void Mouse(Control control, string handler, MouseButtons button, int x, int y)
        {
            typeof(Control).GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
        }

        // with 直径 checked, the lower thumb of its range bar dragged to 25 cm leaves the 10 and 20 cm trees out
        [Fact]
        public void ARangeBarFilterLeavesOutTheTreesOutsideItsRange()
        {
            WithChart(chart =>
            {
                All(chart).OfType<CheckBox>().Single(c => c.Text == "直径").Checked = true;
                var bar = All(chart).OfType<manager::OWLManager.OWLControl.RangeBar>().First(b => b.Name == "SecondRangeBar");
                int thumbY = bar.Height - 5 - 13 / 2 - 1, thumbX = 28 + (bar.Width - 56) * bar.MinValue / bar.Maximum;
                Mouse(bar, "OnMouseMove", MouseButtons.None, thumbX, thumbY);
                Mouse(bar, "OnMouseDown", MouseButtons.Left, thumbX, thumbY);
                Mouse(bar, "OnMouseMove", MouseButtons.Left, thumbX + (bar.Width - 56) / 4, thumbY);
                Mouse(bar, "OnMouseUp", MouseButtons.Left, thumbX + (bar.Width - 56) / 4, thumbY);
                Assert.InRange(bar.MinValue, 21, 29);
                Assert.Equal(new[] { true, true, false, false }, chart.ChosaData.RyubokuList.Select(r => r.IsFilter()).ToArray());
                Assert.Equal("1", Summary(chart)["本数"]);
            });
        }

        // a kui turned into a tree (the Yes to the kui click's question) becomes a tree at the kui's place with the next ID
        [Fact]
        public void AKuiTurnedIntoATreeTakesItsPlaceAndTheNextId()
        {
            WithChart(chart =>
            {
                var kuis = new List<manager::OWLManager.Acquisition.Kui>(chart.ChosaData.KuiList);
                typeof(OWLRyubokuChart).GetMethod("PlotRyubokus", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(chart, new object[] { kuis });
                Ryuboku tree = chart.ChosaData.RyubokuList.Last();
                Assert.Equal(new object[] { 5, 6f, -7f }, new object[] { tree.RyubokuId, tree.X, tree.Y });
                Assert.Empty(chart.ChosaData.KuiList);
            }, data => { Survey(data); data.Kuis.Add(new manager::OWLManager.Acquisition.Kui { No = 1, X = 6f, Y = -7f, Visible = true }); });
        }

        // the 出力 button's dialog, answered with OK for an output folder, writes its five CSV files there
        [Fact]
        public void TheExportButtonWritesTheSurveysCsvFiles()
        {
            WithChart(chart =>
            {
                string output = Path.Combine(chart.FolderPath, "csv");
                Directory.CreateDirectory(output);
                ManagerDialogsTests.WhenShown(f => f is manager::OWLManager.OWLControl.SelectOutputCSVFileDialog, dialog =>
                {
                    dialog.Controls.Find("tb_outputPath", true).Single().Text = output;
                    ((Button)dialog.Controls.Find("btn_submit", true).Single()).PerformClick();
                });
                // the dialog's OK saves the settings: into a data folder of this test's
                using (new SettingsFolder(output))
                {
                    All(chart).OfType<Button>().Single(b => b.Name == "exportButton").PerformClick();
                }
                var sjis = System.Text.Encoding.GetEncoding("Shift_JIS");
                string[] trees = File.ReadAllLines(Path.Combine(output, OWLRyubokuChart.CSV_FILE_RYUBOKU), sjis);
                Assert.Equal(5, trees.Length);
                Assert.StartsWith("ID,No.,直径,", trees[0]);
                Assert.StartsWith("2,2,20.0,", trees[2]);
                Assert.Contains("本数,3", File.ReadAllLines(Path.Combine(output, OWLRyubokuChart.CSV_FILE_CALC), sjis));
                Assert.Equal("scan01.owl,0,0", File.ReadAllLines(Path.Combine(output, OWLRyubokuChart.CSV_FILE_SCAN_POS), sjis)[1]);
                Assert.Single(File.ReadAllLines(Path.Combine(output, OWLRyubokuChart.CSV_FILE_KUI), sjis));
                Assert.Equal("4,40,14", File.ReadAllLines(Path.Combine(output, OWLRyubokuChart.CSV_FILE_TAKASA_CHOKEI), sjis)[4]);
            });
        }
    }
}
