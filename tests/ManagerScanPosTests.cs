extern alias manager;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ChosaData = manager::OWLManager.Acquisition.ChosaData;
using GpsData = manager::OWLManager.UT.GpsData;
using OWLRyubokuChart = manager::OWLManager.OWLControl.OWLRyubokuChart;
using Ryuboku = manager::OWLManager.Acquisition.Ryuboku;
using ScanPosProperty = manager::OWLManager.Acquisition.ScanPosProperty;

namespace OWL.Tests
{
    // A click on a scan position of a survey's map opens ScanPosProperty, whose 座標自動算出 places the scan positions
    // from two reference rows
    public class ManagerScanPosTests
    {
        // 林班1 (東京都) / 小班1 / 調査01: three scan positions, the second 10 m east and 5 m north of the first, the third
        // off both (local), with their GPS positions, and a tree
        static void Survey(ChosaData data)
        {
            data.ScanPoints.Add(new PointF(10f, 5f));
            data.ScanPoints.Add(new PointF(-2f, 3f));
            data.FileNames.Add("scan02.owl");
            data.FileNames.Add("scan03.owl");
            data.Gpss.Add(new GpsData(35.68, 139.76, 0, 0));
            data.Gpss.Add(new GpsData(35.68005, 139.76011, 0, 0));
            data.Gpss.Add(new GpsData(35.68001, 139.75998, 0, 0));
            data.Ryubokus.Add(new Ryuboku(3f, 4f, 0.3f, 18f));
        }

        // on the chart opened on it as MainWindow opens one, clicks the second scan position on the map, then, in the
        // ScanPosProperty that opens, checks the given reference rows and presses 座標自動算出, then OK where ok (and
        // closes the chart's tab) or closes the dialog; returns the grid's plane coordinates after it, the titles of the
        // messages shown and the survey data file as the tab's close left it
        static Tuple<double[][], List<string>, ChosaData> AutomaticCoordinates(bool ok, params int[] referenceRows)
        {
            double[][] planes = null;
            var messages = new List<string>();
            ChosaData saved = null;
            ManagerChartTests.WithChart(chart =>
            {
                Form form = chart.FindForm();
                // one timer closes the messages, another (whose tick waits for the button) works the dialog
                var closer = ManagerDialogsTests.CloseForms(f => f != form && !(f is ScanPosProperty), messages);
                var worker = new System.Windows.Forms.Timer { Interval = 200 };
                worker.Tick += (s, e) =>
                {
                    ScanPosProperty dialog = Application.OpenForms.OfType<ScanPosProperty>().FirstOrDefault();
                    if (dialog == null || planes != null)
                    {
                        return;
                    }
                    var grid = (DataGridView)dialog.Controls.Find("dataGrid", true).Single();
                    foreach (int row in referenceRows)
                    {
                        grid["shinpoku", row].Value = true;
                    }
                    planes = new double[3][];
                    ((Button)dialog.Controls.Find("applyButton2", true).Single()).PerformClick();
                    planes = Enumerable.Range(0, 3).Select(row => new[] { Convert.ToDouble(grid["mx", row].Value), Convert.ToDouble(grid["my", row].Value) }).ToArray();
                    if (ok) ((Button)dialog.Controls.Find("applyButton", true).Single()).PerformClick();
                    else dialog.Close();
                };
                worker.Start();

                ManagerAreaTests.Mouse(chart.RyubokuPlot, "OnMouseUp", MouseButtons.Left, 10f, 5f);
                closer.Stop();
                worker.Stop();
                string file = System.IO.Path.Combine(chart.FolderPath, "調査01.xml");
                ((Button)ManagerDialogsTests.Find(chart, "addButton")).PerformClick();
                saved = ChosaData.Load(file);
            }, Survey, true, "東京都", null);
            return Tuple.Create(planes, messages, saved);
        }

        // with the second and third scan positions as reference rows (the first is at the local origin, these are not),
        // the third is placed from the second by the survey's own distance between them, the second kept where its GPS
        // position puts it; the dialog's OK puts them in the survey data, saved when the tab closes, with the tree's plane
        // coordinates as far from each scan position as it stands locally, and the tree where it stood
        [Fact]
        public void TwoReferenceRowsPlaceTheScanPositionsAndTreesByTheirSurveyedDistance()
        {
            var found = AutomaticCoordinates(true, 1, 2);
            double[][] planes = found.Item1;
            ChosaData saved = found.Item3;
            Assert.Empty(found.Item2);
            Assert.Equal(-35494.364, planes[1][0], 3);
            Assert.Equal(-6627.988, planes[1][1], 3);
            Func<double, double, double, double, double> distance = (x1, y1, x2, y2) => Math.Sqrt(Math.Pow(x2 - x1, 2) + Math.Pow(y2 - y1, 2));
            Assert.Equal(distance(10, 5, -2, 3), distance(planes[1][0], planes[1][1], planes[2][0], planes[2][1]), 2);
            Assert.Equal(planes[2][0], saved.Gpss[2].MercatorX, 3);
            Assert.Equal(planes[2][1], saved.Gpss[2].MercatorY, 3);
            Ryuboku tree = saved.Ryubokus[0];
            Assert.Equal(3f, tree.PosX, 3);
            Assert.Equal(4f, tree.PosY, 3);
            var local = new[] { new PointF(0f, 0f), new PointF(10f, 5f), new PointF(-2f, 3f) };
            for (int i = 0; i < 3; i++)
            {
                Assert.Equal(distance(3, 4, local[i].X, local[i].Y), distance(tree.Mx, tree.My, planes[i][0], planes[i][1]), 2);
            }
        }

        // with one reference row the dialog refuses with its message and leaves the coordinates as they were
        [Fact]
        public void OneReferenceRowIsRefused()
        {
            var found = AutomaticCoordinates(false, 0);
            Assert.Equal(new List<string> { "座標自動算出" }, found.Item2);
            Assert.Equal(0.0, found.Item1[1][0]);
        }
    }
}
