extern alias manager;

using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using DataImportDialog = manager::OWLManager.Acquisition.DataImportDialog;

namespace OWL.Tests
{
    public class ManagerImportTests
    {
        // DataImportDialog as MainWindow opens it for a child node (Initialize(node)), given a data folder as its 参照 button
        // gives it (ImportDirectory, after the folder browser); the step reads or presses what a user would
        static void WithImportDialog(string[] files, Action<DataImportDialog, string> step, Action<Form> afterBrowse = null)
        {
            string work = Path.Combine(Path.GetTempPath(), "owl-import-" + Guid.NewGuid().ToString("N"));
            string numbering = Path.Combine(Application.StartupPath, manager::OWLManager.Const.CALC_NUMBERING_FILENAME);
            var held = manager::OWLManager.SettingHost.GetSetting();
            try
            {
                // the dialog's OK saves the settings: into a data folder of this test's
                using var settings = new ManagerChartTests.SettingsFolder(work);
                ManagerChartTests.WriteSurvey(work, data => { }, "東京都", "多摩");
                string folder = Path.Combine(work, "pcd");
                Directory.CreateDirectory(folder);
                foreach (string file in files)
                {
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "survey", "pcd.txt"), Path.Combine(folder, file));
                }
                File.WriteAllText(Path.Combine(folder, "readme.txt"), "not a point cloud");

                var childNode = ManagerChartTests.ProjectTree(work);
                using (var dialog = new DataImportDialog())
                {
                    dialog.Initialize(childNode);
                    dialog.Show();
                    // 参照: the folder browser opens at the settings' last data folder (the settings MainWindow holds), answered OK
                    var setting = manager::OWLManager.OWLSetting.LoadSetting();
                    setting.SaveDataImportPath = folder;
                    manager::OWLManager.SettingHost.GetInstance().Setting = setting;
                    Answer(dialog, box =>
                    {
                        if (afterBrowse != null) Answer(dialog, afterBrowse);
                        ManagerChartTests.All(box).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                    });
                    Button(dialog, "参照...").PerformClick();
                    step(dialog, folder);
                }
            }
            finally
            {
                manager::OWLManager.SettingHost.GetInstance().Setting = held;
                File.Delete(numbering);
                Directory.Delete(work, true);
            }
        }

        // answer the next window opened over the dialog (a folder browser, a message box)
        static void Answer(DataImportDialog dialog, Action<Form> answer)
        {
            ManagerDialogsTests.WhenShown(f => f != dialog && f.Modal, answer);
        }

        static DataGridView Grid(DataImportDialog dialog)
        {
            return ManagerChartTests.All(dialog).OfType<DataGridView>().Single();
        }

        static Button Button(DataImportDialog dialog, string text)
        {
            return ManagerChartTests.All(dialog).OfType<Button>().Single(b => b.Text == text);
        }

        // the PCD files of the folder are listed (not its other files); unchecking one and reversing the order, 取込 returns
        // OK and leaves what OwlAnalysisDialog.Initialize takes: the checked files in the grid's order, folder, name, place
        [Fact]
        public void TheImportDialogListsThePcdFilesAndItsOkKeepsTheCheckedOnesInOrder()
        {
            WithImportDialog(new[] { "scan02.pcd", "scan01.pcd", "scan10.pcd" }, (dialog, folder) =>
            {
                DataGridView grid = Grid(dialog);
                Assert.Equal(new[] { "scan01.pcd", "scan02.pcd", "scan10.pcd" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[2].Value));
                grid.Rows[1].Cells[0].Value = false;
                Button(dialog, "逆順").PerformClick();
                ManagerChartTests.All(dialog).OfType<TextBox>().Single(t => t.Bounds.Width == 284).Text = "調査02";
                Button(dialog, "取込").PerformClick();

                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(new[] { "scan10.pcd", "scan01.pcd" }, dialog.DataFileNameList);
                Assert.Equal(folder, dialog.DataFilefolderPath);
                Assert.Equal("調査02", dialog.DataName);
                Assert.Equal(new[] { "東京都", "多摩" }, new[] { dialog.Prefecture, dialog.City });
                Assert.Null(dialog.TanbokuDataDirList);
                Assert.Equal(3, dialog.ReflecterBefavior.Count);
            });
        }

        // a data folder without a PCD file is refused when it is chosen (the message answered) and lists nothing; 取込
        // then refuses too and the dialog stays open
        [Fact]
        public void AnEmptyDataFolderIsRefused()
        {
            string refusal = null;
            WithImportDialog(new string[0], (dialog, folder) =>
            {
                Assert.Equal("データフォルダの選択", refusal);
                Assert.Equal(0, Grid(dialog).RowCount);
                string message = null;
                Answer(dialog, box => { message = box.Text; box.Close(); });
                Button(dialog, "取込").PerformClick();
                Assert.Equal("エラー", message);
                Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
                Assert.Null(dialog.DataFileNameList);
            }, box => { refusal = box.Text; box.Close(); });
        }
    }
}
