extern alias walker;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using FormMain = walker::Owl.Walker.FormMain;
using GroundVtk = walker::Owl.Walker.Data.GroundVtk;
using HosoriXML = walker::Owl.Walker.Data.HosoriXML;
using PointCloud = walker::Owl.Walker.Data.PointCloud;
using SurveyFiles = walker::Owl.Walker.Data.SurveyFiles;
using View3D = walker::Owl.Walker.View3D;

// the Walker tests open forms on their own UI threads: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OWL.Tests
{
    // Walker reads a survey folder (tests/data/survey: the files the Manager's analysis writes) and walks through it.
    public class WalkerSurveyTests
    {
        static readonly string Survey = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "survey");

        static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "owl-walker-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void BinaryPcdBecomesGlPointsAndRedlessColoursAreRecoloured()
        {
            PointCloud cloud = new PointCloud(Path.Combine(Survey, SurveyFiles.PCD_FILE_NAME));
            Assert.True(cloud.ReadPcd);
            Assert.Equal(3841, cloud.Points.Length);
            // the first point is (-10, -10, -0.5) brown; GL is (x, z, -y)
            Assert.Equal(-10f, cloud.Points[0].X, 3);
            Assert.Equal(-0.5f, cloud.Points[0].Y, 3);
            Assert.Equal(10f, cloud.Points[0].Z, 3);
            Assert.Equal(150, cloud.Colors[0].Red);
            // the crowns are (0, 160, 40): no red, so recoloured
            Assert.Contains(cloud.Colors, c => c.Red == 51 && c.Green == 207 && c.Blue == 71);
        }

        [Fact]
        public void AsciiPcdIsReadAndDecimationWritesAndReadsItsCache()
        {
            string folder = TempFolder();
            string pcd = Path.Combine(folder, "pcd.txt");
            StringBuilder text = new StringBuilder("VERSION 0.7\nFIELDS x y z rgb\nPOINTS 4\nDATA ascii\n");
            text.Append("5 0 0 16711680\n5.001 0 0 16711680\n1 2 3 65280\n1 2 3.001 255\n");
            File.WriteAllText(pcd, text.ToString());

            PointCloud cloud = new PointCloud(pcd);
            Assert.Equal(4, cloud.Points.Length);
            Assert.Equal(3f, cloud.Points[2].Y);
            Assert.Equal(-2f, cloud.Points[2].Z);
            Assert.Equal(255, cloud.Colors[0].Red);

            // step 1 keeps a point only 0.01 m away from the last kept one; the kept points go to a cache read back
            PointCloud.SetPcdStep(1f);
            try
            {
                cloud = new PointCloud(pcd);
                Assert.True(cloud.CreateStepPcd);
                Assert.True(File.Exists(PointCloud.CreateStepPcdFileName(pcd)));
                cloud.ParsePcdFile(pcd);
                Assert.Equal(2, cloud.Points.Length);
            }
            finally
            {
                PointCloud.SetPcdStep(0f);
            }
        }

        [Fact]
        public void GroundVtkIsScaledAndSkipsNegativeTriangles()
        {
            GroundVtk ground = new GroundVtk(Path.Combine(Survey, SurveyFiles.GROUND_FILE_NAME));
            Assert.True(ground.CheckReadGroundVtkData());
            Assert.Equal(25, ground.Points.Length);
            Assert.Equal(32 * 6, ground.Indices.Length);
            // the file's (-40, -40, -2) is (-10, -0.5, 10) in GL
            Assert.Equal(-10f, ground.Points[0].X);
            Assert.Equal(-0.5f, ground.Points[0].Y);
            Assert.Equal(10f, ground.Points[0].Z);

            string file = Path.Combine(TempFolder(), "g.vtk");
            File.WriteAllText(file, "CELLS 3\n0 0 0\n4 0 0\n0 4 0\nLINES 2\n3 0 1 2\n3 0 -1 2\n");
            Assert.Equal(6, new GroundVtk(file).Indices.Length);
            // the lines end at the next section
            File.WriteAllText(file, "CELLS 3\n0 0 0\n4 0 0\n0 4 0\nLINES 1\n3 0 1 2\nCELL_TYPES 1\n5\n");
            Assert.Equal(6, new GroundVtk(file).Indices.Length);
        }

        [Fact]
        public void HosoriIsReadAndConvertedAndAMissingFileGivesNull()
        {
            var hosori = HosoriXML.ConvertPos(HosoriXML.readHosoriFile(Survey));
            Assert.Equal(4, hosori.HosoriItems.Count);
            var first = hosori.HosoriItems[0].TakasaChokeis[0];
            // tree 1 at (3, 4), 1 m up its stem: GL (3, 1.15, -4), diameter 0.3 x 11/12
            Assert.Equal(3f, first.X, 3);
            Assert.Equal(1.15f, first.Y, 3);
            Assert.Equal(-4f, first.Z, 3);
            Assert.Equal(0.275f, first.Chokei, 3);
            Assert.Null(HosoriXML.readHosoriFile(TempFolder()));
        }

        [Fact]
        public void SurveyFilesGiveTreesScanPositionsKuiAndTheArea()
        {
            var trees = SurveyFiles.ReadTrees(Survey);
            Assert.Equal(4, trees.Count);
            Assert.Equal("1", trees[0].Number);
            Assert.Equal(new[] { 3f, 4f, 0.15f, 0.3f, 12f }, new[] { trees[0].X, trees[0].Y, trees[0].Z, trees[0].Diameter, trees[0].Height });

            var positions = SurveyFiles.ReadScanPositions(Survey);
            Assert.Equal(new[] { "scan1.owl", "scan2.owl", "scan3.owl", "scan4.owl" }, positions.Select(p => p.PosName));
            Assert.Equal(new[] { 5f, 0f, 0.25f }, new[] { positions[1].X, positions[1].Y, positions[1].Z });

            var chosaData = SurveyFiles.LoadChosaData(Survey);
            var kuis = SurveyFiles.ReadKuis(chosaData);
            Assert.Equal(4, kuis.Count);
            Assert.Equal(new[] { -6f, 6f, -0.3f }, new[] { kuis[1].X, kuis[1].Y, kuis[1].Z });
            Assert.Equal(4, SurveyFiles.ReadAreaLine(chosaData).Length);

            string empty = TempFolder();
            Assert.Empty(SurveyFiles.ReadTrees(empty));
            Assert.Null(SurveyFiles.LoadChosaData(empty));
            Assert.Empty(SurveyFiles.ReadKuis(null));
            Assert.Null(SurveyFiles.ReadAreaLine(null));
        }

        // Runs start() on an STA thread, then a message loop until done() or the time is up.
        internal static void RunUi(Action start, Func<bool> done, int seconds)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    start();
                    DateTime end = DateTime.Now.AddSeconds(seconds);
                    while (!done() && DateTime.Now < end)
                    {
                        Application.DoEvents();
                        Thread.Sleep(10);
                    }
                }
                catch (Exception e) { error = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(60000 + seconds * 1000), "the UI thread did not end");
            Assert.Null(error);
        }

        // the tour starts at the scan position nearest the camera (scan1 at the origin) and walks to the next one
        [Theory]
        [InlineData(false, "scan2.owl")]
        [InlineData(true, "scan4.owl")]
        public void WalkThroughMovesFromTheFirstScanPositionToTheNext(bool reverse, string next)
        {
            FormMain form = null;
            View3D view = null;
            RunUi(() =>
            {
                form = new FormMain(Survey, 0, true, -999998f);
                view = form.Controls.OfType<View3D>().Single();
                form.Show();
                Application.DoEvents();
                Assert.Equal("scan1.owl", view.SelectedScanPosition.PosName);
                view.HosoriReverseFlag = reverse;
                view.KeyOpe = View3D.eKeyOpe.WalkThroughStart;
                view.Refresh();
            }, () =>
            {
                if (view.SelectedScanPosition.PosName != next) return false;
                Assert.True(view.IsWalkThroughPlaying);
                form.Close();
                return true;
            }, 30);
            Assert.Equal(next, view.SelectedScanPosition.PosName);
        }

        // a move while the tour is paused leaves the walk-through point: the resumed tour turns from there to its target
        [Fact]
        public void AMoveWhileTheTourIsPausedTurnsTheResumedTourFromThere()
        {
            FormMain form = null;
            View3D view = null;
            var keys = new System.Collections.Generic.Queue<View3D.eKeyOpe>(new[] { View3D.eKeyOpe.WalkThroughPauseResume, View3D.eKeyOpe.MOVE_RIGHT, View3D.eKeyOpe.WalkThroughPauseResume });
            View3D.eStatus resumed = View3D.eStatus.STOP;
            RunUi(() =>
            {
                form = new FormMain(Survey, 0, true, -999998f);
                view = form.Controls.OfType<View3D>().Single();
                form.Show();
                Application.DoEvents();
                view.KeyOpe = View3D.eKeyOpe.WalkThroughStart;
                view.Refresh();
            }, () =>
            {
                // the first key goes to the running tour, the others (as the menu's) to the paused view
                if (keys.Count == 3 ? view.Status != View3D.eStatus.TOUR_WALK : view.KeyOpe != View3D.eKeyOpe.None || keys.Count > 0 && view.Running) return false;
                if (keys.Count > 0)
                {
                    View3D.eKeyOpe key = keys.Dequeue();
                    if (key == View3D.eKeyOpe.MOVE_RIGHT)
                    {
                        // the right arrow key, as the view takes it
                        typeof(View3D).GetMethod("ProcessDialogKey", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(view, new object[] { Keys.Right });
                    }
                    else
                    {
                        view.KeyOpe = key;
                        view.Refresh();
                    }
                    return false;
                }
                resumed = view.Status;
                form.Close();
                return true;
            }, 30);
            Assert.Equal(View3D.eStatus.TOUR_TURN, resumed);
        }

        [Fact]
        public void AnUnreadablePcdShowsTheReadError()
        {
            string folder = TempFolder();
            File.WriteAllText(Path.Combine(folder, "pcd.txt"), "POINTS many\nDATA ascii\n");
            string shown = null;
            RunUi(() =>
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Walker");
                    if (box == null) return;
                    timer.Stop();
                    shown = box.Text;
                    box.Close();
                };
                timer.Start();
                // a last line without a newline is read
                File.WriteAllText(Path.Combine(folder, "last.txt"), "POINTS 1\nDATA ascii\n1 2 3 65280");
                Assert.True(new PointCloud(Path.Combine(folder, "last.txt")).ReadPcd);
                // a file that fails leaves no decimation cache
                PointCloud.SetPcdStep(1f);
                try
                {
                    PointCloud cloud = new PointCloud(Path.Combine(folder, "pcd.txt"));
                    Assert.False(cloud.ReadPcd);
                    Assert.False(File.Exists(PointCloud.CreateStepPcdFileName(Path.Combine(folder, "pcd.txt"))));
                }
                finally
                {
                    PointCloud.SetPcdStep(0f);
                }
            }, () => shown != null, 10);
            Assert.Equal("Walker", shown);
        }
    }
}
