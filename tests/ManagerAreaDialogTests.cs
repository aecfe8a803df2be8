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
        // 多角形: clicks at the corners of (0, 0)-(10, 10), closed by a drag from the first corner; OK marks the trees inside as
        // the survey's target trees and hands the area to the select-end event
        [Fact]
        public void ThePolygonDrawnInTheAreaDialogSelectsTheTreesInsideAndOkMarksThemAsTargets()
        {
            string work = Path.Combine(Path.GetTempPath(), "owl-area-" + Guid.NewGuid().ToString("N"));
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
                    Control[] controls = ManagerChartTests.All(dialog).ToArray();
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
                    Assert.NotNull(selected);
                    Assert.InRange(selected.Polygon.Area, 99.0, 101.0);
                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                }
            }
            finally
            {
                Directory.Delete(work, true);
            }
        }
    }
}
