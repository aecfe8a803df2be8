extern alias manager;

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ChosaData = manager::OWLManager.Acquisition.ChosaData;
using Ryuboku = manager::OWLManager.Acquisition.Ryuboku;

namespace OWL.Tests
{
    // the acquisition's small dialogs: the tree numbering dialog and the taper (hosori) data of one tree
    public class ManagerDialogsTests
    {
        // the first shown form that matches, handed to act while a modal loop runs
        internal static void WhenShown(Func<Form, bool> match, Action<Form> act)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form == null) return;
                timer.Stop();
                act(form);
            };
            timer.Start();
        }

        // a timer that closes the open forms that match every interval ms (their titles added to titles, if given),
        // started; the caller stops it
        internal static System.Windows.Forms.Timer CloseForms(Func<Form, bool> match, List<string> titles = null, int interval = 200)
        {
            var closer = new System.Windows.Forms.Timer { Interval = interval };
            closer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(match).ToList())
                {
                    titles?.Add(form.Text);
                    form.Close();
                }
            };
            closer.Start();
            return closer;
        }

        internal static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true).First();
        }

        // OK with 東西 and No: the trees not deleted get IDs 1, 2, 3 from west to east; the deleted tree keeps its ID
        [Fact]
        public void NumberingDialogRenumbersTheTreesInTheChosenOrder()
        {
            WalkerSurveyTests.RunUi(() =>
            {
                var data = new ChosaData();
                float[] xs = { 5f, -3f, 12f, 0f };
                for (int i = 0; i < xs.Length; i++)
                {
                    var tree = new Ryuboku(xs[i], i, 20f);
                    tree.RyubokuId = 10 + i;
                    data.Ryubokus.Add(tree);
                }
                data.Ryubokus[3].SetStatusFlag(Ryuboku.Flag.DELETE, true);
                using (var dialog = new manager::OWLManager.Acquisition.RyubokuNumberingDialog())
                {
                    dialog.Initialize(data);
                    dialog.Show();
                    ((RadioButton)Find(dialog, "radioButtonEastWest")).Checked = true;
                    ((RadioButton)Find(dialog, "radioButtonNo")).Checked = true;
                    ((Button)Find(dialog, "buttonOK")).PerformClick();
                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                }
                Assert.Equal(new[] { 2, 1, 3, 13 }, data.Ryubokus.Select(r => r.RyubokuId));
                Assert.All(data.Ryubokus, r => Assert.Equal(-1, r.YachoRyubokuNo));
            }, () => true, 0);
        }

        // the tree property's 細り button shows the tree's heights and diameters from the survey folder's hosori.xml (the
        // file the analysis writes and Walker reads); a measured diameter typed in and saved is in that file, in metres
        [Fact]
        public void HosoriEditOfATreeIsSavedToTheSurveysHosoriFile()
        {
            string survey = Path.Combine(Path.GetTempPath(), "owl-hosori-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(survey);
            try
            {
                string file = Path.Combine(survey, "hosori.xml");
                File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?><Hosori><HosoriItems>"
                    + "<HosoriItem><RyubokuId>1</RyubokuId><TakasaChokeis><TakasaChokei><Takasa>1</Takasa><Chokei>0.5</Chokei><JissokuChokei>0</JissokuChokei><X>0</X><Y>0</Y><Z>1</Z></TakasaChokei></TakasaChokeis></HosoriItem>"
                    + "<HosoriItem><RyubokuId>2</RyubokuId><TakasaChokeis><TakasaChokei><Takasa>1</Takasa><Chokei>0.3</Chokei><JissokuChokei>0</JissokuChokei><X>4</X><Y>-3</Y><Z>1</Z></TakasaChokei>"
                    + "<TakasaChokei><Takasa>2</Takasa><Chokei>0.28</Chokei><JissokuChokei>0</JissokuChokei><X>4</X><Y>-3</Y><Z>2</Z></TakasaChokei></TakasaChokeis></HosoriItem>"
                    + "</HosoriItems></Hosori>");
                string[] shownDiameters = null, shownHeights = null;
                WalkerSurveyTests.RunUi(() =>
                {
                    // the save's question and its message are answered Yes / OK
                    var answer = new System.Windows.Forms.Timer { Interval = 100 };
                    answer.Tick += (s, e) =>
                    {
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
                        {
                            box.DialogResult = box.Controls.OfType<Button>().Count() > 1 ? DialogResult.Yes : DialogResult.OK;
                        }
                    };
                    answer.Start();
                    var tree = new Ryuboku(4f, -3f, 30f, 15f);
                    tree.RyubokuId = 2;
                    using (var property = new manager::OWLManager.Acquisition.RyubokuPropertyDialog(survey))
                    {
                        property.Initialize(new List<Ryuboku> { tree }, new List<int> { 2 }, new ArrayList(), null);
                        property.Show();
                        WhenShown(f => f is manager::OWLManager.Acquisition.HosoriDataDialog, hosori =>
                        {
                            var grid = (DataGridView)Find(hosori, "dataGridViewHosoriChosa");
                            shownDiameters = grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[1].Value)).ToArray();
                            shownHeights = grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[0].Value)).ToArray();
                            grid[2, 1].Value = "27.5";
                            ((Button)Find(hosori, "buttonSave")).PerformClick();
                            hosori.Close();
                        });
                        ((Button)Find(property, "buttonHosori")).PerformClick();
                    }
                    answer.Stop();
                }, () => true, 0);
                Assert.Equal(new[] { "30.0", "28.0" }, shownDiameters);
                Assert.Equal(new[] { "1.0", "2.0" }, shownHeights);
                var saved = (manager::OWLManager.Acquisition.Hosori)manager::OWLManager.ConfigLoader.Deserialize(file, typeof(manager::OWLManager.Acquisition.Hosori));
                Assert.Equal(new[] { 0f, 0.275f }, saved.HosoriItems.Single(i => i.RyubokuId == 2).TakasaChokeis.Select(t => (float)Math.Round(t.JissokuChokei, 4)));
                Assert.Equal(0f, saved.HosoriItems.Single(i => i.RyubokuId == 1).TakasaChokeis[0].JissokuChokei);
            }
            finally
            {
                Directory.Delete(survey, true);
            }
        }
    }
}
