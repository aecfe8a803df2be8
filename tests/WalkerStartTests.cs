extern alias walker;
using System;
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
    }
}
