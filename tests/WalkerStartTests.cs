extern alias walker;
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using RoleManager = walker::Zenvatec.Walker.Role.RoleManager;

namespace OWL.Tests
{
    public class WalkerStartTests
    {
        // Launcher.Main as the command line runs it: the licence check refuses (no dongle), the role is demo, the main window opens.
        [Fact]
        public void WalkerStartsInDemoRoleWithoutLicence()
        {
            RoleManager.GetInstance().SetFeature((int)RoleManager.FeatureValue.FeatureStandard);
            string openedForm = null;
            int mode = -1;
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                EventHandler onIdle = null;
                onIdle = (s, e) =>
                {
                    Form main = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.TopLevel);
                    if (main == null) return;
                    Application.Idle -= onIdle;
                    mode = RoleManager.GetInstance().CurrentMode;
                    openedForm = main.GetType().Name;
                    main.Close();
                };
                Application.Idle += onIdle;
                try
                {
                    MethodInfo main = typeof(walker::Launcher).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
                    main.Invoke(null, new object[] { new string[0] });
                }
                catch (Exception e) { error = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(60000), "Walker did not close");
            Assert.Null(error);
            Assert.Equal("FormMain", openedForm);
            Assert.Equal(RoleManager.MODE_DEMO, mode);
        }
    }
}
