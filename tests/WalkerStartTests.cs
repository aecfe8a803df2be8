extern alias walker;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using RoleManager = walker::Zenvatec.Walker.Role.RoleManager;
using View3D = walker::Owl.Walker.View3D;

namespace OWL.Tests
{
    public class WalkerStartTests
    {
        // Runs Launcher.Main as the command line does, inspects the first top-level form when it shows, then closes it.
        internal static void StartWalker(string[] args, Action<Form> inspect)
        {
            WalkerSurveyTests.RunUi(() =>
            {
                EventHandler onIdle = null;
                onIdle = (s, e) =>
                {
                    Form main = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.TopLevel);
                    if (main == null) return;
                    Application.Idle -= onIdle;
                    try { inspect(main); }
                    finally { main.Close(); }
                };
                Application.Idle += onIdle;
                MethodInfo launcher = typeof(walker::Launcher).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
                launcher.Invoke(null, new object[] { args });
            }, () => true, 0);
        }

        // the licence check refuses (no dongle), the role is demo, the main window opens
        [Fact]
        public void WalkerStartsInDemoRoleWithoutLicence()
        {
            RoleManager.GetInstance().SetFeature((int)RoleManager.FeatureValue.FeatureStandard);
            string openedForm = null;
            int mode = -1;
            StartWalker(new string[0], main =>
            {
                mode = RoleManager.GetInstance().CurrentMode;
                openedForm = main.GetType().Name;
            });
            Assert.Equal("FormMain", openedForm);
            Assert.Equal(RoleManager.MODE_DEMO, mode);
        }

        // a survey opens zoomed out over its ground, unless a later argument says NO_AUTOFIT_OPTION (in any case)
        [Theory]
        [InlineData(null, true)]
        [InlineData("NO_AUTOFIT_OPTION", false)]
        public void TheSurveyFolderOpensFittedUnlessTheOptionSaysNo(string option, bool fitted)
        {
            string survey = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "survey");
            float zoom = 0f;
            StartWalker(option == null ? new[] { survey } : new[] { survey, option },
                main => zoom = main.Controls.OfType<View3D>().Single().Zoom);
            Assert.Equal(fitted, zoom > 1f);
        }

        // the side menu, with the +/- buttons and scale labels it adds, and the About dialog: each control lies inside its
        // group or panel and covers no other (a track bar's tick area and the empty panel marking it hold its labels)
        [Fact]
        public void SideMenuAndAboutDialogControlsFitWithoutCoveringEachOther()
        {
            List<string> faults = new List<string>();
            StartWalker(new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "survey") }, main =>
            {
                CheckLayout(main.Controls.OfType<walker::Owl.Walker.FormSideMenu>().Single(), faults);
                using (Form help = new walker::Owl.Walker.FormHelp())
                {
                    help.Show(main);
                    Application.DoEvents();
                    CheckLayout(help, faults);
                }
            });
            Assert.Equal("", string.Join("; ", faults));
        }

        private static void CheckLayout(Control parent, List<string> faults)
        {
            List<Control> children = parent.Controls.Cast<Control>().Where(c => c.Visible).ToList();
            Rectangle inside = parent is GroupBox ? parent.DisplayRectangle : parent.ClientRectangle;
            Func<Control, bool> guide = c => c is TrackBar || (c is Panel && c.Controls.Count == 0);
            for (int i = 0; i < children.Count; i++)
            {
                Control c = children[i];
                if (!(parent is Form) && !inside.Contains(c.Bounds)) faults.Add(c.Name + c.Text + " leaves " + parent.Name);
                for (int j = i + 1; j < children.Count; j++)
                {
                    if (!guide(c) && !guide(children[j]) && c.Bounds.IntersectsWith(children[j].Bounds))
                        faults.Add(c.Name + c.Text + " covers " + children[j].Name + children[j].Text);
                }
                CheckLayout(c, faults);
            }
        }
    }
}
