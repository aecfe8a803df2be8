extern alias manager;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;
using ChosaData = manager::OWLManager.Acquisition.ChosaData;
using OwlAnalysisDialog = manager::OWLManager.Acquisition.OwlAnalysisDialog;

namespace OWL.Tests
{
    // OwlAnalysisDialog run as MainWindow runs it after DataImportDialog's OK, on PCD files written here, with the
    // analysis stand-in (stubs/OWL_Analysis_Library) beside the program
    public class ManagerAnalysisTests
    {
        // three trunks (x, y, diameter, height in m) and a kui on a sloping ground
        static readonly double[][] Trunks = { new[] { 3, 4, 0.30, 12 }, new[] { -4, 2, 0.24, 10 }, new[] { 1, -5, 0.36, 14 } };

        // two scans from (-6, 0) and (6, 0), each seeing the ground and the sides of the trunks and the kui facing it:
        // scan1.pcd ASCII, scan2.pcd binary
        static void WriteScans(string folder)
        {
            Directory.CreateDirectory(folder);
            foreach (int side in new[] { -1, 1 })
            {
                var points = new List<float[]>();
                for (double x = -10; x <= 10; x += 0.25) for (double y = -10; y <= 10; y += 0.25) points.Add(new[] { (float)x, (float)y, (float)(0.05 * x) });
                foreach (double[] t in Trunks.Concat(new[] { new[] { 6, 6, 0.08, 1.0 } }))
                {
                    for (double h = 0; h <= t[3]; h += 0.05) for (int a = 0; a < 36; a++)
                    {
                        double angle = a * Math.PI / 18, dx = Math.Cos(angle), dy = Math.Sin(angle);
                        if ((t[0] + dx - 6 * side) * dx + (t[1] + dy) * dy > 0) continue; // the far side of the trunk
                        points.Add(new[] { (float)(t[0] + dx * t[2] / 2), (float)(t[1] + dy * t[2] / 2), (float)(0.05 * t[0] + h) });
                    }
                }
                string header = "# .PCD v0.7\nVERSION 0.7\nFIELDS x y z rgb\nSIZE 4 4 4 4\nTYPE F F F U\nCOUNT 1 1 1 1\nWIDTH " + points.Count
                    + "\nHEIGHT 1\nVIEWPOINT " + 6 * side + " 0 1.5 1 0 0 0\nPOINTS " + points.Count + "\nDATA " + (side < 0 ? "ascii" : "binary") + "\n";
                using (var writer = new BinaryWriter(File.Create(Path.Combine(folder, side < 0 ? "scan1.pcd" : "scan2.pcd"))))
                {
                    writer.Write(Encoding.ASCII.GetBytes(header));
                    foreach (float[] p in points)
                    {
                        if (side < 0) writer.Write(Encoding.ASCII.GetBytes(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} 8421504\n", p[0], p[1], p[2])));
                        else { writer.Write(p[0]); writer.Write(p[1]); writer.Write(p[2]); writer.Write(0x808080u); }
                    }
                }
            }
        }

        // the analysis of the data folder's files into survey 調査02 of 林班1/小班1 (which holds 調査01), cancelled when it is
        // shown if cancel; returns the dialog's result and the survey folder. It runs in an application domain of its own, on
        // a thread of its own: Mono's forms context hands the worker's events to the first thread of a domain that made one
        static DialogResult Analyse(string root, List<string> files, bool cancel, out string survey)
        {
            string work = Path.Combine(root, "work"), data = Path.Combine(root, "data");
            ManagerChartTests.WriteSurvey(work, d => { });
            WriteScans(data);
            survey = Path.Combine(work, "林班1", "小班1", "調査02");
            AppDomain domain = AppDomain.CreateDomain("analysis", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                domain.SetData("work", work);
                domain.SetData("data", data);
                domain.SetData("files", files.ToArray());
                domain.SetData("cancel", cancel);
                domain.DoCallBack(RunAnalysis);
                Assert.True(domain.GetData("error") == null, (string)domain.GetData("error"));
                return (DialogResult)domain.GetData("result");
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        static void RunAnalysis()
        {
            AppDomain domain = AppDomain.CurrentDomain;
            var ui = new System.Threading.Thread(() =>
            {
                try
                {
                    var childNode = ManagerChartTests.ProjectTree((string)domain.GetData("work"));
                    // a message shown on a failure is closed, so that it fails the test instead of holding the run
                    var messages = new List<string>();
                    var closer = ManagerDialogsTests.CloseForms(f => f.Modal && !(f is OwlAnalysisDialog), messages);
                    var reflectors = new ArrayList { new object[] { 0, "" }, new object[] { 0, "" }, new object[] { 0, "" } };
                    using (var dialog = new OwlAnalysisDialog())
                    {
                        if ((bool)domain.GetData("cancel"))
                        {
                            dialog.Shown += (s, e) => ((Button)dialog.Controls.Find("cancelButton", true).Single()).PerformClick();
                        }
                        dialog.Initialize(new ChosaData(), childNode, "東京都", "多摩", (string)domain.GetData("data"), "調査02", ((string[])domain.GetData("files")).ToList(), null, 1.2, 1.2, false, reflectors,
                            new manager::OWLManager.Acquisition.OwlAnalysisTimeCount(), false, false);
                        closer.Stop();
                        Assert.True(messages.Count == 0 || dialog.DialogResult != DialogResult.OK, string.Join(", ", messages));
                        domain.SetData("result", dialog.DialogResult);
                    }
                }
                catch (Exception e)
                {
                    domain.SetData("error", e.ToString());
                }
            });
            ui.SetApartmentState(System.Threading.ApartmentState.STA);
            ui.Start();
            if (!ui.Join(120000)) domain.SetData("error", "the analysis did not end");
        }

        static void InTemp(Action<string> test)
        {
            string root = Path.Combine(Path.GetTempPath(), "owl-analysis-" + Guid.NewGuid().ToString("N"));
            try { test(root); } finally { Directory.Delete(root, true); }
        }

        // the analysis writes the survey folder: its data file holds one tree per trunk at its place with its diameter and
        // height, the kui, and the two scan positions; the files Walker reads are there
        [Fact]
        public void TheAnalysisOfPcdFilesWritesASurveyWithOneTreePerTrunk()
        {
            InTemp(root =>
            {
                Assert.Equal(DialogResult.OK, Analyse(root, new List<string> { "scan1.pcd", "scan2.pcd" }, false, out string survey));
                ChosaData data = ChosaData.Load(Path.Combine(survey, "調査02.xml"));
                Assert.Equal(Trunks.Length, data.Ryubokus.Count);
                foreach (double[] t in Trunks)
                {
                    var tree = data.Ryubokus.Single(r => Math.Abs(r.X - t[0]) < 0.05 && Math.Abs(r.Y - t[1]) < 0.05);
                    Assert.InRange(tree.Chokei, t[2] * 100 - 1, t[2] * 100 + 1);
                    Assert.InRange(tree.Jyuko, t[3] - 0.2, t[3] + 0.1);
                }
                Assert.Single(data.Kuis);
                Assert.Equal(new[] { -6f, 6f }, data.ScanPoints.Select(p => p.X));
                foreach (string file in new[] { "tree.txt", "scanpos.txt", "pcd.txt", "ground.vtk", "hosori.xml", "gps.txt" })
                {
                    Assert.True(File.Exists(Path.Combine(survey, file)), file);
                }
            });
        }

        // cancelled while it analyses the scans, the analysis ends with Cancel and leaves no survey folder
        [Fact]
        public void ACancelledAnalysisLeavesNoSurveyFolder()
        {
            InTemp(root =>
            {
                var files = Enumerable.Repeat(new[] { "scan1.pcd", "scan2.pcd" }, 6).SelectMany(f => f).ToList();
                Assert.Equal(DialogResult.Cancel, Analyse(root, files, true, out string survey));
                Assert.False(Directory.Exists(survey));
            });
        }
    }
}
