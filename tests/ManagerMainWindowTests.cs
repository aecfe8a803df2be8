extern alias manager;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using OwlMessaging;
using Xunit;
using Const = manager::OWLManager.Const;
using MainWindow = manager::OWLManager.MainWindow;
using OWLChosaNode = manager::OWLManager.TreeNodeItem.OWLChosaNode;
using OWLRootNode = manager::OWLManager.TreeNodeItem.OWLRootNode;
using OWLRyubokuChart = manager::OWLManager.OWLControl.OWLRyubokuChart;
using OWLSetting = manager::OWLManager.OWLSetting;
using Ryuboku = manager::OWLManager.Acquisition.Ryuboku;

namespace OWL.Tests
{
    // OWL Manager's main window, created as Program.Main creates it, on a data folder and a work folder made here
    public class ManagerMainWindowTests
    {
        // the work folder holds 林班1/小班1/調査01 with three trees; the data folder's environment file points at it
        static string MakeFolders(string root)
        {
            string work = Path.Combine(root, "work");
            string survey = ManagerChartTests.WriteSurvey(work, data =>
            {
                for (int id = 1; id <= 3; id++)
                {
                    var tree = new Ryuboku(id * 2f, -id * 3f, 0.2f + id * 0.05f, 15f + id);
                    tree.No = id;
                    data.Ryubokus.Add(tree);
                }
            });

            // a first start: the data folder holds only the environment file (the shipped one); the program copies the other files
            var setting = OWLSetting.LoadSetting(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Const.ENVIROMENT_XML_FILENAME));
            setting.WorkFolderPath = work;
            setting.ViewerExePath = setting.WalkerExePath = typeof(ManagerMainWindowTests).Assembly.Location;
            manager::OWLManager.ConfigSaver.Serialize(OWLSetting.SettingFilePath, typeof(OWLSetting), setting);
            return survey;
        }

        // Runs Program.Main in an application domain of its own, where OWLManager.exe is the entry assembly as when it is
        // started, opens the survey's chart tab from its node's menu on the main window's thread, then runs the step
        // (a static method of this class) beside it; the steps leave their findings in the domain's data.
        static Dictionary<string, object> RunManager(string step, params string[] findings)
        {
            string root = Path.Combine(Path.GetTempPath(), "owl-main-" + Guid.NewGuid().ToString("N"));
            ManagerChartTests.SettingsFolder settings = null;
            AppDomain domain = AppDomain.CreateDomain("OWLManager", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                // the program's data folder, where MakeFolders writes the environment file
                settings = new ManagerChartTests.SettingsFolder(root);
                domain.SetData("survey", MakeFolders(root));
                domain.SetData("step", step);
                // the environment is read again in each domain: the program's data folder is the one made here
                domain.SetData("config", Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"));
                domain.DoCallBack(() => Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", (string)AppDomain.CurrentDomain.GetData("config")));
                Thread ui = new Thread(() => domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OWLManager.exe")));
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                domain.DoCallBack(Drive);
                Assert.True(ui.Join(30000), "the main window did not close");
                Assert.True(domain.GetData("error") == null, (string)domain.GetData("error"));
                return findings.ToDictionary(name => name, name => domain.GetData(name));
            }
            finally
            {
                // the domain is left, not unloaded: under Mono, once a domain that held a WCF service is unloaded, the next
                // service's listener crashes the process; the program's single-instance mutex is closed instead
                domain.DoCallBack(() => ((Mutex)typeof(MainWindow).Assembly.GetType("Program").GetField("mutex", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))?.Close());
                settings?.Dispose();
                Directory.Delete(root, true);
            }
        }

        static void Drive()
        {
            AppDomain domain = AppDomain.CurrentDomain;
            MainWindow window = null;
            for (DateTime end = DateTime.Now.AddSeconds(30); window == null && DateTime.Now < end; Thread.Sleep(50))
            {
                window = Application.OpenForms.OfType<MainWindow>().FirstOrDefault(form => form.Visible);
            }
            try
            {
                window.Invoke(new Action(() =>
                {
                    TreeView tree = ManagerChartTests.All(window).OfType<TreeView>().Single();
                    OWLChosaNode node = ManagerTreeTests.Nodes(tree.Nodes).OfType<OWLChosaNode>().Single();
                    node.ContextMenuStrip.Items.Cast<ToolStripItem>().First(item => item.Text == Const.EXPLORER_CONTEXT_ITEM_CREATE).PerformClick();
                }));
                typeof(ManagerMainWindowTests).GetMethod((string)domain.GetData("step"), BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { window });
            }
            catch (Exception e)
            {
                domain.SetData("error", e.ToString());
            }
            finally
            {
                if (window != null)
                {
                    window.Invoke(new Action(window.Close));
                }
            }
        }

        static OWLRyubokuChart Chart(MainWindow window)
        {
            return ManagerChartTests.All(window).OfType<OWLRyubokuChart>().Single();
        }

        static void ShowsTreeAndTab(MainWindow window)
        {
            window.Invoke(new Action(() =>
            {
                AppDomain.CurrentDomain.SetData("nodes", string.Join("/", ManagerTreeTests.Nodes(ManagerChartTests.All(window).OfType<TreeView>().Single().Nodes).Select(n => n.Text)));
                AppDomain.CurrentDomain.SetData("tabs", ManagerChartTests.All(window).OfType<TabControl>().Single().TabCount);
                AppDomain.CurrentDomain.SetData("rows", ManagerChartTests.All(Chart(window)).OfType<DataGridView>().Single().RowCount);
                AppDomain.CurrentDomain.SetData("copied", File.Exists(Path.Combine(manager::OWLManager.AppPaths.GetDataFolderPath(), Const.OPTION_ITEM_XML_FILENAME)));
            }));
        }

        [Fact]
        public void TheMainWindowShowsTheWorkFolderAndOpensASurveyInAChartTab()
        {
            var found = RunManager(nameof(ShowsTreeAndTab), "nodes", "tabs", "rows", "copied");
            Assert.Equal(Const.NODE_NAME_ROOT + "/林班1/小班1/調査01", found["nodes"]);
            Assert.Equal(1, found["tabs"]);
            Assert.Equal(3, found["rows"]);
            Assert.Equal(true, found["copied"]);
        }

        // Walker's call, on this thread, reaches the main window's thread
        static void SelectsFromWalker(MainWindow window)
        {
            ManagerClient.ansKind answer = ManagerClient.SetRyubokuId(2, (string)AppDomain.CurrentDomain.GetData("survey"));
            window.Invoke(new Action(() =>
            {
                AppDomain.CurrentDomain.SetData("answer", answer.ToString());
                AppDomain.CurrentDomain.SetData("selected", string.Join(",", Chart(window).ChosaData.RyubokuList.Where(r => r.GetFlag(Ryuboku.Flag.SELECTED) != 0).Select(r => r.RyubokuId)));
            }));
        }

        // Walker selects a tree through ManagerClient: that tree alone is selected in the open chart
        [Fact]
        public void ATreeSelectedThroughManagerClientIsSelectedInTheOpenChart()
        {
            var found = RunManager(nameof(SelectsFromWalker), "answer", "selected");
            Assert.Equal("SUCCESS", found["answer"]);
            Assert.Equal("2", found["selected"]);
        }

        // the root node's 更新(R) rebuilds the tree's nodes while the survey's tab is open
        static void RefreshesTheTree(MainWindow window)
        {
            window.Invoke(new Action(() =>
            {
                TreeView tree = ManagerChartTests.All(window).OfType<TreeView>().Single();
                ManagerTreeTests.Nodes(tree.Nodes).OfType<OWLRootNode>().Single().ContextMenuStrip.Items.Cast<ToolStripItem>().Single(item => item.Text == "更新(&R)").PerformClick();
                OWLChosaNode node = ManagerTreeTests.Nodes(tree.Nodes).OfType<OWLChosaNode>().Single();
                AppDomain.CurrentDomain.SetData("joined", ManagerChartTests.All(window).OfType<TabControl>().Single().SelectedTab.Tag == node && node.IsOpen);
                AppDomain.CurrentDomain.SetData("folder", Chart(window).FolderPath);
            }));
        }

        // the open tab is joined to the rebuilt node, so its survey folder (where the tab saves an edit when it closes) is found
        [Fact]
        public void ATabOpenWhileTheTreeIsRefreshedKeepsItsSurvey()
        {
            var found = RunManager(nameof(RefreshesTheTree), "joined", "folder", "survey");
            Assert.Equal(true, found["joined"]);
            Assert.Equal(found["survey"], found["folder"]);
        }

        // ツール > 設定...: 通常木 set to blue in the dialog (as its colour dialog sets it), then 確定
        static void SetsTheNormalTreeColour(MainWindow window)
        {
            window.Invoke(new Action(() =>
            {
                ManagerDialogsTests.WhenShown(form => form is manager::OWLManager.OWLSettingDialog, dialog =>
                {
                    ManagerChartTests.All(dialog).OfType<manager::OWLManager.OWLControl.OWLColorProperty>().Single(color => color.Title == "通常木").Color = Color.Blue;
                    ((Button)ManagerDialogsTests.Find(dialog, "btnOK")).PerformClick();
                });
                ((ToolStripMenuItem)typeof(MainWindow).GetField("toolStripMenuItemSetting", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window)).PerformClick();
                var drawn = (OWLSetting)typeof(manager::OWLManager.OWLControl.OWLRyubokuPlot).GetField("settings", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Chart(window).RyubokuPlot);
                AppDomain.CurrentDomain.SetData("drawn", drawn.RyubokuNormalColor.ToArgb());
                AppDomain.CurrentDomain.SetData("saved", OWLSetting.LoadSetting().RyubokuNormalColor.ToArgb());
            }));
        }

        // the tree colour set in the settings dialog is saved and is the one the open chart's map draws with
        [Fact]
        public void AColourSetInTheSettingsDialogReachesTheOpenMap()
        {
            var found = RunManager(nameof(SetsTheNormalTreeColour), "drawn", "saved");
            Assert.Equal(Color.Blue.ToArgb(), found["drawn"]);
            Assert.Equal(Color.Blue.ToArgb(), found["saved"]);
        }

        // a Japan-datum (isJapan) GIS output of a survey in zone IX, once the program has started
        static void WritesJapanDatumShapefiles(MainWindow window)
        {
            string folder = Path.Combine((string)AppDomain.CurrentDomain.GetData("survey"), "GIS");
            Assert.True(manager::OWLManager.UT.OutputGeoData.CreatePointShapefile(ManagerGeoOutputTests.SmallChosaData(), ManagerGeoOutputTests.GeoInfo(9), Path.Combine(folder, manager::OWLManager.UT.OutputGeoData.TMP_SHAPE_FILENAME), true));
            Func<string, string> prj = name => File.ReadAllText(Path.Combine(folder, name + ".prj"));
            AppDomain.CurrentDomain.SetData("plane", prj(Path.Combine(manager::OWLManager.UT.OutputGeoData.FOLDERNAME_SHAPE_MXMY, manager::OWLManager.UT.OutputGeoData.FILENAME_SCAN_SHAPE_MXMY)));
            AppDomain.CurrentDomain.SetData("lonlat", prj(Path.Combine(manager::OWLManager.UT.OutputGeoData.FOLDERNAME_SHAPE_LONLAT, manager::OWLManager.UT.OutputGeoData.FILENAME_SCAN_SHAPE_LONLAT)));
        }

        // the shapefiles take the Tokyo-datum projections the first start copied into the data folder's RPJ
        [Fact]
        public void AJapanDatumGisOutputWritesTheTokyoDatumProjections()
        {
            var found = RunManager(nameof(WritesJapanDatumShapefiles), "plane", "lonlat");
            Assert.StartsWith("PROJCS[\"Tokyo_Japan_Zone_9\"", (string)found["plane"]);
            Assert.StartsWith("GEOGCS[\"GCS_Tokyo\"", (string)found["lonlat"]);
        }

        // chooses a folder from the root node's work-folder history; a timer closes the message that may come
        static void ChangesWorkFolder(MainWindow window)
        {
            string other = Path.GetDirectoryName(Path.GetDirectoryName((string)AppDomain.CurrentDomain.GetData("survey")));
            var messages = new List<string>();
            window.Invoke(new Action(() =>
            {
                manager::OWLManager.WorkFolderHistory.GetInstance().Add(other);
                var closer = ManagerDialogsTests.CloseForms(f => f != window, messages, 100);
                Action chooseFromHistory = () =>
                {
                    TreeView tree = ManagerChartTests.All(window).OfType<TreeView>().Single();
                    ContextMenuStrip menu = ManagerTreeTests.Nodes(tree.Nodes).OfType<OWLRootNode>().Single().ContextMenuStrip;
                    var history = (ToolStripMenuItem)menu.Items.Cast<ToolStripItem>().Single(item => item.Text == "作業フォルダ履歴(&F)");
                    menu.Show(tree, Point.Empty);
                    history.ShowDropDown();
                    history.DropDownItems.Cast<ToolStripItem>().Single(item => (string)item.Tag == other).PerformClick();
                    menu.Close();
                };
                chooseFromHistory();
                AppDomain.CurrentDomain.SetData("whileOpen", manager::OWLManager.SettingHost.GetSetting().WorkFolderPath);
                Chart(window).Remove(false);
                chooseFromHistory();
                AppDomain.CurrentDomain.SetData("afterClose", manager::OWLManager.SettingHost.GetSetting().WorkFolderPath);
                AppDomain.CurrentDomain.SetData("treeRoot", ManagerTreeTests.Nodes(ManagerChartTests.All(window).OfType<TreeView>().Single().Nodes).OfType<OWLRootNode>().Single().PhysicalPath);
                AppDomain.CurrentDomain.SetData("other", other);
                closer.Stop();
            }));
            AppDomain.CurrentDomain.SetData("messages", messages.Count);
        }

        // a work folder is refused while a chart tab is open (with a message), and taken, tree and all, once it is closed
        [Fact]
        public void AWorkFolderChangeIsRefusedWhileATabIsOpen()
        {
            var found = RunManager(nameof(ChangesWorkFolder), "other", "whileOpen", "messages", "afterClose", "treeRoot");
            Assert.NotEqual(found["other"], found["whileOpen"]);
            Assert.Equal(1, found["messages"]);
            Assert.Equal(found["other"], found["afterClose"]);
            Assert.Equal(found["other"], found["treeRoot"]);
        }
    }
}
