extern alias manager;

using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ChosaAreaDialog = manager::OWLManager.Acquisition.ChosaAreaDialog;
using ChosaData = manager::OWLManager.Acquisition.ChosaData;
using OWLRyubokuPlot = manager::OWLManager.OWLControl.OWLRyubokuPlot;
using Ryuboku = manager::OWLManager.Acquisition.Ryuboku;
using RyubokuFeatureSelectEndEventArgs = manager::OWLManager.OWLControl.RyubokuFeatureSelectEndEventArgs;

namespace OWL.Tests
{
    // The survey area dialog (ChosaAreaDialog) on a survey's data: its own plot, mode buttons, information list and OK
    public class ManagerAreaDialogTests
    {
        // the dialog on a survey of ManagerAreaTests.Trees, shown; test gets it, its controls, the survey's data and the arguments
        // that OK hands to the select-end event (null before). A refused OK's warning and the question on closing are closed.
        static void WithDialog(Action<ChosaAreaDialog, Control[], ChosaData, Func<RyubokuFeatureSelectEndEventArgs>> test)
        {
            string work = Path.Combine(Path.GetTempPath(), "owl-area-" + Guid.NewGuid().ToString("N"));
            var closer = ManagerDialogsTests.CloseForms(f => f.GetType().Name == "MessageBoxForm", null, 100);
            try
            {
                string survey = ManagerChartTests.WriteSurvey(work, ManagerAreaTests.Trees);
                ChosaData data = ChosaData.Load(Path.Combine(survey, "調査01.xml"));
                // the dialog saves the settings on closing: into a data folder of this test's, not the user's
                using (new ManagerChartTests.SettingsFolder(work))
                using (var dialog = new ChosaAreaDialog())
                {
                    RyubokuFeatureSelectEndEventArgs selected = null;
                    dialog.RyubokuFeatureSelectEndHandler += (sender, e) => selected = (RyubokuFeatureSelectEndEventArgs)e;
                    dialog.Initialize(data);
                    dialog.Show();
                    Application.DoEvents();
                    test(dialog, ManagerChartTests.All(dialog).ToArray(), data, () => selected);
                }
            }
            finally
            {
                closer.Dispose();
                Directory.Delete(work, true);
            }
        }

        // 多角形: clicks at the corners of (0, 0)-(10, 10), closed by a drag from the first corner; OK marks the trees inside as
        // the survey's target trees and hands the area to the select-end event
        [Fact]
        public void ThePolygonDrawnInTheAreaDialogSelectsTheTreesInsideAndOkMarksThemAsTargets()
        {
            WithDialog((dialog, controls, data, selected) =>
            {
                OWLRyubokuPlot plot = controls.OfType<OWLRyubokuPlot>().Single();
                controls.OfType<RadioButton>().Single(button => button.Text == "多角形").Checked = true;

                foreach (PointF corner in new[] { new PointF(0f, 0f), new PointF(10f, 0f), new PointF(10f, 10f), new PointF(0f, 10f) })
                {
                    ManagerAreaTests.Mouse(plot, "OnMouseDown", MouseButtons.Left, corner.X, corner.Y);
                    ManagerAreaTests.Mouse(plot, "OnMouseUp", MouseButtons.Left, corner.X, corner.Y);
                }
                ManagerAreaTests.Mouse(plot, "OnMouseDown", MouseButtons.Left, 0f, 0f);
                ManagerAreaTests.Mouse(plot, "OnMouseMove", MouseButtons.Left, 0f, 0f);
                ManagerAreaTests.Mouse(plot, "OnMouseUp", MouseButtons.Left, 0f, 0f);

                Assert.Equal(new[] { true, true, false, false }, data.RyubokuList.Select(tree => tree.IsSelected));
                var info = ManagerChartTests.Summary(dialog);
                Assert.Equal("2", info["本数"]);
                Assert.InRange(double.Parse(info["面積（m2）"]), 99.0, 101.0);
                Assert.InRange(double.Parse(info["周囲長（m）"]), 39.5, 40.5);

                controls.OfType<Button>().Single(button => button.Text == "OK").PerformClick();
                Assert.Equal(new[] { true, true, false, false }, data.RyubokuList.Select(tree => tree.IsTarget));
                Assert.NotNull(selected());
                Assert.InRange(selected().Polygon.Area, 99.0, 101.0);
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            });
        }

        // 幅と長さで面積を入力: the typed area stays when the mode is changed, so OK takes the trees then clicked in with it
        [Fact]
        public void AnAreaTypedInStaysWhenTheModeChangesAndOkTakesTheTreesClickedInWithIt()
        {
            WithDialog((dialog, controls, data, selected) =>
            {
                controls.OfType<CheckBox>().Single(box => box.Name == "checkBoxInputArea").Checked = true;
                controls.OfType<TextBox>().Single(box => box.Name == "textBoxWidth").Text = "10";
                controls.OfType<TextBox>().Single(box => box.Name == "textBoxLength").Text = "20";
                foreach (string mode in new[] { "多角形", "立木を加える" })
                {
                    controls.OfType<RadioButton>().Single(button => button.Text == mode).Checked = true;
                }
                controls.OfType<OWLRyubokuPlot>().Single().RyubokuHitFromRemote(data.RyubokuList[0].RyubokuId);
                Application.DoEvents();

                Assert.Equal("200.0", ManagerChartTests.Summary(dialog)["面積（m2）"]);
                controls.OfType<Button>().Single(button => button.Text == "OK").PerformClick();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(200f, selected().Area);
            });
        }
    }
}
