extern alias manager;

using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace OWL.Tests
{
    public class ManagerSettingsTests
    {
        [Fact]
        public void SettingSavedAndLoadedBackKeepsChangedValues()
        {
            var setting = new manager::OWLManager.OWLSetting();
            setting.WorkFolderPath = "/data/owl/work";
            setting.WorkFolderHistories.Add("/data/owl/old");
            setting.ViewerExePath = "/opt/owl/viewer.exe";
            setting.BackColor1 = Color.FromArgb(10, 20, 30);
            setting.ChosaDataDefaultViewType = manager::OWLManager.OWLSetting.ChosaDataViewType.YEAR;
            setting.MinChokei = 6.5f;
            setting.IsExpandParentNode = true;

            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            try
            {
                manager::OWLManager.ConfigSaver.Serialize(path, typeof(manager::OWLManager.OWLSetting), setting);
                var loaded = manager::OWLManager.OWLSetting.LoadSetting(path);

                Assert.Equal(path, loaded.FilePath);
                Assert.Equal("/data/owl/work", loaded.WorkFolderPath);
                Assert.Equal(new[] { "/data/owl/old" }, loaded.WorkFolderHistories);
                Assert.Equal("/opt/owl/viewer.exe", loaded.ViewerExePath);
                Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), loaded.BackColor1.ToArgb());
                Assert.Equal(manager::OWLManager.OWLSetting.ChosaDataViewType.YEAR, loaded.ChosaDataDefaultViewType);
                Assert.Equal(6.5f, loaded.MinChokei);
                Assert.True(loaded.IsExpandParentNode);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void UnreadableSettingFileGivesNullFromLoaderAndDefaultsFromLoadSetting()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            try
            {
                File.WriteAllText(path, "not xml");
                Assert.Null(manager::OWLManager.ConfigLoader.Deserialize(path, typeof(manager::OWLManager.OWLSetting)));

                var fallback = manager::OWLManager.OWLSetting.LoadSetting(path + ".missing");
                Assert.Equal(path + ".missing", fallback.FilePath);
                Assert.Equal(new manager::OWLManager.OWLSetting().ParentNodeTypeName, fallback.ParentNodeTypeName);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void WorkFolderHistoryAddsToTheSettingsListNewestFirst()
        {
            var setting = new manager::OWLManager.OWLSetting();
            var history = manager::OWLManager.WorkFolderHistory.GetInstance();
            history.Histories = setting.WorkFolderHistories;

            history.Add("/a");
            history.Add("/b");
            history.Add("/a");
            history.Remove("/missing");

            Assert.Equal(new[] { "/a", "/b" }, setting.WorkFolderHistories);
            history.Remove("/b");
            Assert.Equal(new[] { "/a" }, setting.WorkFolderHistories);
        }

        [Fact]
        public void ShippedEnvironmentFileLoadsAsSetting()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, manager::OWLManager.Const.ENVIROMENT_XML_FILENAME);

            var setting = manager::OWLManager.ConfigLoader.Deserialize(path, typeof(manager::OWLManager.OWLSetting)) as manager::OWLManager.OWLSetting;

            Assert.NotNull(setting);
            Assert.False(string.IsNullOrEmpty(setting.ParentNodeTypeName));
            Assert.NotNull(setting.WorkFolderHistories);
        }

        [Fact]
        public void ShippedOptionItemsFileLoadsTheParentChildAndSurveyLists()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, manager::OWLManager.Const.OPTION_ITEM_XML_FILENAME);
            var options = manager::OWLManager.OptionItem.OptionModelManager.GetInstance();

            Assert.True(options.LoadXmlFile(path));

            string list = manager::OWLManager.Const.OPTION_DATA_ITEM_MODEL_DEFAULT_ITEM_LIST;
            var parent = options.GetOptionsModel(manager::OWLManager.Const.OPTION_DATA_MODEL_PARENT_NODE).GetItemsModel(list).OptionItems;
            Assert.Equal("ParentList", parent[1].Format);
            Assert.Equal("ChildList", parent[2].Format);
            Assert.NotEmpty(options.GetOptionsModel(manager::OWLManager.Const.OPTION_DATA_MODEL_CHILD_NODE).GetItemsModel(list).OptionItems);
            Assert.Contains(options.GetOptionsModel(manager::OWLManager.Const.OPTION_DATA_MODEL_CHOSA_DATA).GetItemsModel(list).OptionItems,
                item => item.Name == manager::OWLManager.Const.OPTION_DATA_KEY_JYUSHU);
        }

        [Fact]
        public void OptionLoadFailsOnAMissingFile()
        {
            Assert.False(manager::OWLManager.OptionItem.OptionModelManager.GetInstance().LoadXmlFile(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())));
        }

        [Fact]
        public void SettingDialogOkSavesATypedPathToTheSettingFileAndRaisesTheChange()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            var setting = new manager::OWLManager.OWLSetting
            {
                SaidaiCount = "1", RightCount = "2", KidouUser = 1, KidouSaba = 1, InitializeInputDate = 1, InputKoujiControlDate = 7,
                MaxKoujiCount = 50,
            };
            manager::OWLManager.ConfigSaver.Serialize(path, typeof(manager::OWLManager.OWLSetting), setting);
            var host = manager::OWLManager.SettingHost.GetInstance();
            var before = host.Setting;
            host.Setting = manager::OWLManager.OWLSetting.LoadSetting(path);
            bool changed = false;
            try
            {
                // a failed check would show a MessageBox and wait: the dialog runs on its own thread, with a time limit
                Assert.True(Task.Run(() =>
                {
                    var dialog = new manager::OWLManager.OWLSettingDialog();
                    dialog.OWLSettingChanged += (s, e) => changed = true;
                    Func<string, object> field = name => dialog.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                    ((TextBox)field("textBoxWalkerExePath")).Text = "/opt/owl/Walker.exe";
                    dialog.GetType().GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new[] { field("btnOK"), EventArgs.Empty });
                }).Wait(TimeSpan.FromSeconds(30)));

                Assert.True(changed);
                Assert.Equal("/opt/owl/Walker.exe", manager::OWLManager.OWLSetting.LoadSetting(path).WalkerExePath);
            }
            finally
            {
                host.Setting = before;
                File.Delete(path);
            }
        }

        [Fact]
        public void VerifyRoleIsOnlyForTheReadWriteRole()
        {
            var roles = manager::OWLManager.UT.RoleManager.GetInstance();
            var before = roles.CurrentRole;
            try
            {
                roles.CurrentRole = manager::OWLManager.UT.RoleManager.FeatureValue.CanRead;
                Assert.False(roles.HasRole(manager::OWLManager.UT.RoleManager.ROLE_ENABLE_VERIFY));
                roles.CurrentRole = manager::OWLManager.UT.RoleManager.FeatureValue.CanRead_CanWrite;
                Assert.True(roles.HasRole(manager::OWLManager.UT.RoleManager.ROLE_ENABLE_VERIFY));
            }
            finally
            {
                roles.CurrentRole = before;
            }
        }
    }
}
