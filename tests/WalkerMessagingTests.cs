extern alias walker;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using System.Windows.Forms;
using OwlMessaging;
using Xunit;
using FormMain = walker::Owl.Walker.FormMain;
using RoleManager = walker::Zenvatec.Walker.Role.RoleManager;
using View3D = walker::Owl.Walker.View3D;

namespace OWL.Tests
{
    // The Manager drives a running Walker through its WCF service; a left click sends a tree's status back to the Manager.
    public class WalkerMessagingTests
    {
        static readonly string Survey = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "survey");

        [Fact]
        public void TheManagersCallsOpenASurveyAndSelectATreeInTheRunningWalker()
        {
            WalkerClient.ansKind opened = WalkerClient.ansKind.ERROR, selected = WalkerClient.ansKind.ERROR;
            int trees = 0, tree = -1;
            WalkerStartTests.StartWalker(new string[0], main =>
            {
                View3D view = main.Controls.OfType<View3D>().Single();
                Thread manager = new Thread(() => { opened = WalkerClient.AskOpenFile(Survey); selected = WalkerClient.SetRyubokuId(2); });
                manager.Start();
                // the calls reach the form's thread as posted messages
                DateTime end = DateTime.Now.AddSeconds(20);
                while ((manager.IsAlive || view.SelectedTreeID != 2) && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                trees = view.TreeInfos == null ? 0 : view.TreeInfos.Count;
                tree = view.SelectedTreeID;
            });
            Assert.Equal(WalkerClient.ansKind.SUCCESS, opened);
            Assert.Equal(WalkerClient.ansKind.SUCCESS, selected);
            Assert.Equal(4, trees);
            Assert.Equal(2, tree);
        }

        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, UseSynchronizationContext = false)]
        class Manager : IOwlManager
        {
            internal string Status = "";
            public ManagerClient.ansKind SetPcdfileInfo(WalkerMessageInfo info) { return ManagerClient.ansKind.SUCCESS; }
            public ManagerClient.ansKind SetPcdfile(string filename) { return ManagerClient.ansKind.SUCCESS; }
            public void SetRyubokuId(int id, string folderPath) { }
            public void SetRyubokuStatus(int id, int flag, bool isState, string folderPath) { Status += id + " " + flag + " " + isState + " " + folderPath; }
        }

        // a left click on the highlighted tree sends all its status bits (mouse mode 1) to the Manager, in the standard role only
        [Fact]
        public void ALeftClickSendsTheTreesStatusToTheManagerOnlyInTheStandardRole()
        {
            Manager manager = new Manager();
            string sentInDemo = null;
            WalkerSurveyTests.RunUi(() =>
            {
                FormMain form = new FormMain(Survey, 0, true, -999998f);
                View3D view = form.Controls.OfType<View3D>().Single();
                form.Show();
                Application.DoEvents();
                MethodInfo click = typeof(View3D).GetMethod("OnMouseClickAction", BindingFlags.NonPublic | BindingFlags.Instance);
                FieldInfo highlighted = typeof(View3D).GetField("treeIndex", BindingFlags.NonPublic | BindingFlags.Instance);
                ServiceHost host = new ServiceHost(manager, new Uri[0]);
                host.AddServiceEndpoint(typeof(IOwlManager), new NetTcpBinding(), "net.tcp://manager.example/OwlManager");
                host.Open();
                try
                {
                    foreach (RoleManager.FeatureValue role in new[] { RoleManager.FeatureValue.FeatureDemo, RoleManager.FeatureValue.FeatureStandard })
                    {
                        RoleManager.GetInstance().SetFeature((int)role);
                        highlighted.SetValue(view, 2);
                        click.Invoke(view, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                        sentInDemo = sentInDemo ?? manager.Status;
                    }
                }
                finally
                {
                    host.Close();
                    RoleManager.GetInstance().SetFeature((int)RoleManager.FeatureValue.FeatureDemo);
                    form.Close();
                }
            }, () => true, 0);
            Assert.Equal("", sentInDemo);
            Assert.Equal("2 7 True " + Survey, manager.Status);
        }

        // each call ends its session on the Manager: one that takes a single session at a time answers every call in turn
        [Fact]
        public void EachCallEndsItsSessionSoAManagerTakingOneSessionAnswersTheNextCall()
        {
            Manager manager = new Manager();
            ServiceHost host = new ServiceHost(manager, new Uri[0]);
            host.AddServiceEndpoint(typeof(IOwlManager), new NetTcpBinding(), "net.tcp://manager.example/OwlManager");
            host.Description.Behaviors.Add(new ServiceThrottlingBehavior { MaxConcurrentSessions = 1 });
            host.Open();
            try
            {
                Thread walker = new Thread(() => { for (int id = 1; id <= 3; id++) ManagerClient.SetRyubokuStatus(id, 1, true, ""); });
                walker.IsBackground = true;
                walker.Start();
                walker.Join(TimeSpan.FromSeconds(20));
                Assert.Equal("1 1 True 2 1 True 3 1 True ", manager.Status);
            }
            finally
            {
                host.Abort();
            }
        }
    }
}
