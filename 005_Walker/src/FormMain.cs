using System;
using System.IO;
using System.ServiceModel;
using System.Windows.Forms;
using System.Xml.Linq;
using Owl.Walker.Data;
using OwlMessaging;

namespace Owl.Walker
{
    /// <summary>
    ///   Walker のメイン画面: 3次元空間表示、サイドメニュー、立木ID・走査位置の選択、メニュー
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public partial class FormMain : Form, IOwlWalker
    {
        public enum eReadFileType { Pcd, Ground, Hosori }

        /// <summary>左クリックで切り替える立木状態 (1: すべて, 2〜4: 各ビット)</summary>
        public static int mouseMode = 1;

        private View3D view3D;
        private FormSideMenu sideMenu;
        private ToolStripComboBox comboBox_RyubokuID = new ToolStripComboBox();
        private ToolStripComboBox comboBox_ScanPos = new ToolStripComboBox();
        private ToolStripMenuItem zoomRateMenuItem = new ToolStripMenuItem();
        private bool comboBoxSelectEventFlag = true;

        private string workingPath;
        private bool autofit;

        public FormMain(string workingPath, int featureID, bool autofit, float baseHeight)
        {
            this.workingPath = workingPath;
            this.autofit = autofit;

            this.Text = "Walker";
            this.Size = new System.Drawing.Size(1024, 720);

            this.view3D = new View3D();
            this.view3D.Dock = DockStyle.Fill;
            this.view3D.SetFormMainFunction(this);

            this.sideMenu = new FormSideMenu();
            this.sideMenu.TopLevel = false;
            this.sideMenu.Dock = DockStyle.Left;
            this.sideMenu.SetView3D(this.view3D);
            this.sideMenu.SetSideMenuParametersValueToControl();

            MenuStrip menu = new MenuStrip();
            menu.Items.Add(new ToolStripMenuItem("表示", null, MakeToggle("立木", v => this.view3D.ShowTreeInfo = v),
                MakeToggle("グリッド", v => this.view3D.EnableGrid = v), MakeToggle("等高線", v => this.view3D.ShowContour = v)));
            menu.Items.Add(MakeMenu("カメラ", "上", View3D.eKeyOpe.CAMERA_UP, "下", View3D.eKeyOpe.CAMERA_DOWN,
                "左", View3D.eKeyOpe.CAMERA_LEFT, "右", View3D.eKeyOpe.CAMERA_RIGHT, "初期位置", View3D.eKeyOpe.CAMERA_ORIGINAL));
            menu.Items.Add(MakeMenu("移動", "原点へ", View3D.eKeyOpe.POSITION_ORIGINAL, "選択した走査位置へ歩く", View3D.eKeyOpe.MOVE_SCANPOS,
                "選択した立木へ歩く", View3D.eKeyOpe.MOVE_TREE, "選択した立木へジャンプ", View3D.eKeyOpe.POSITION_TREE,
                "位置を保存", View3D.eKeyOpe.POSITION_SAVE, "保存した位置へ", View3D.eKeyOpe.POSITION_LOAD));
            menu.Items.Add(MakeMenu("ウォークスルー", "開始", View3D.eKeyOpe.WalkThroughStart, "一時停止", View3D.eKeyOpe.WalkThroughPauseResume, "停止", View3D.eKeyOpe.WalkThroughStop));
            menu.Items.Add(new ToolStripMenuItem("画面キャプチャ", null, (s, e) => this.view3D.ScreenCapture()));
            menu.Items.Add(new ToolStripMenuItem("ヘルプ", null, new ToolStripMenuItem("バージョン情報", null, (s, e) => new FormHelp().ShowDialog(this))));
            menu.Items.Add(this.zoomRateMenuItem);

            ToolStrip toolStrip = new ToolStrip();
            toolStrip.Items.Add(new ToolStripLabel("立木ID"));
            toolStrip.Items.Add(this.comboBox_RyubokuID);
            toolStrip.Items.Add(new ToolStripLabel("走査位置"));
            toolStrip.Items.Add(this.comboBox_ScanPos);
            this.comboBox_RyubokuID.DropDownStyle = this.comboBox_ScanPos.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_RyubokuID.SelectedIndexChanged += (s, e) => SelectFromComboBox(View3D.eKeyOpe.MOVE_TREE);
            this.comboBox_ScanPos.SelectedIndexChanged += (s, e) => SelectFromComboBox(View3D.eKeyOpe.MOVE_SCANPOS);

            this.Controls.Add(this.view3D);
            this.Controls.Add(this.sideMenu);
            this.Controls.Add(toolStrip);
            this.Controls.Add(menu);
            this.MainMenuStrip = menu;
            this.sideMenu.Show();
            UpdateZoomRateMenuTitleText();

            this.FormClosing += (s, e) => { this.view3D.MainformClose = true; this.view3D.Running = false; this.sideMenu.SaveSideMenuParametersToFile(); };
            this.Load += (s, e) => WalkerService.Open(this);      // Manager からの呼び出しを受ける
            this.FormClosed += (s, e) => WalkerService.Close();

            if (Directory.Exists(workingPath))     // フォルダの指定がなければ "DEFAULT_PATH"
            {
                OpenFolder(workingPath);
            }
        }

        /// <summary>
        ///   調査データフォルダを開く: 点群、地盤、細り、調査区域、立木、計測位置、杭
        /// </summary>
        public void OpenFolder(string folder)
        {
            OpenPointCloud(Path.Combine(folder, SurveyFiles.PCD_FILE_NAME));

            XDocument chosaData = SurveyFiles.LoadChosaData(folder);
            this.view3D.AreaLinePoints = SurveyFiles.ReadAreaLine(chosaData);
            string groundPath = Path.Combine(folder, SurveyFiles.GROUND_FILE_NAME);
            if (File.Exists(groundPath))
            {
                GroundVtk ground = null;
                try { ground = new GroundVtk(groundPath); } catch (Exception) { }
                if (ground != null && ground.CheckReadGroundVtkData()) this.view3D.GroundVtkData = ground;
                else ShowReadFileError(eReadFileType.Ground);
            }
            if (File.Exists(Path.Combine(folder, HosoriXML.HOSORI_FILE_NAME)))
            {
                Hosori hosori = HosoriXML.readHosoriFile(folder);
                if (hosori != null && hosori.HosoriItems != null) this.view3D.Hosori = HosoriXML.ConvertPos(hosori);
                else ShowReadFileError(eReadFileType.Hosori);
            }

            this.view3D.TreeInfos = SurveyFiles.ReadTrees(folder);
            this.view3D.ScanPositions = SurveyFiles.ReadScanPositions(folder);
            this.view3D.KuiInfos = SurveyFiles.ReadKuis(chosaData);
            this.comboBoxSelectEventFlag = false;
            this.comboBox_RyubokuID.Items.Clear();
            this.comboBox_RyubokuID.Items.AddRange(this.view3D.TreeInfos.ToArray());
            this.comboBox_ScanPos.Items.Clear();
            this.comboBox_ScanPos.Items.AddRange(this.view3D.ScanPositions.ToArray());
            if (this.comboBox_ScanPos.Items.Count > 0)
            {
                this.comboBox_ScanPos.SelectedIndex = 0;    // 最初の計測位置を選択する (移動はしない)
            }
            this.comboBoxSelectEventFlag = true;
            if (this.autofit)
            {
                this.view3D.FitToGround();
            }
            this.view3D.Refresh();
        }

        /// <summary>
        ///   点群ファイルを読んで表示する
        /// </summary>
        public void OpenPointCloud(string pcdPath)
        {
            PointCloud pointCloud = new PointCloud(pcdPath);
            if (pointCloud.CreateStepPcd)
            {
                pointCloud.ParsePcdFile(pcdPath);   // ステップ化した点群を読み直す
            }
            if (pointCloud.ReadPcd && pointCloud.Points != null)
            {
                this.view3D.SetPointCloud(pointCloud);
            }
        }

        #region Manager からの呼び出し (IOwlWalker)

        public WalkerClient.ansKind SetPcdfileInfo(WalkerMessageInfo info)
        {
            PointCloud.SetPcdStep(info.PcdStep);
            return SetPcdfile(info.PcdFilePath);
        }

        public WalkerClient.ansKind SetPcdfile(string filename)
        {
            return RunOnFormThread(() => { OpenPointCloud(filename); this.view3D.Refresh(); });
        }

        public WalkerClient.ansKind SetRyubokuId(int id)
        {
            return RunOnFormThread(() =>
            {
                int index = TreeIndex(id);
                if (index >= 0)
                {
                    ChangeComboBoxIndex_RyubokuID(index, false);
                    SetKeyOpe(View3D.eKeyOpe.MOVE_TREE);    // 選択した立木へ歩く
                }
            });
        }

        public WalkerClient.ansKind SetRyubokuStatus(int id, int flag)
        {
            return RunOnFormThread(() =>
            {
                int index = TreeIndex(id);
                if (index >= 0)
                {
                    this.view3D.TreeInfos[index].StatusFlag = flag;
                    this.view3D.Refresh();
                }
            });
        }

        public WalkerClient.ansKind SendMessage(string msg)
        {
            return RunOnFormThread(() => MessageBox.Show(this, msg, "Walker"));
        }

        public WalkerClient.ansKind AskOpenFile(string PcdFolderPath)
        {
            return RunOnFormThread(() => OpenFolder(PcdFolderPath));
        }

        // Manager の立木IDから立木リスト上の番号を得る (立木が読まれていなければ -1)
        private int TreeIndex(int id)
        {
            return this.view3D.TreeInfos == null ? -1 : this.view3D.convertToTreeId(id);
        }

        // 呼び出しは WCF のスレッドで届く: 画面の処理は画面のスレッドで行い、Manager を待たせない
        private WalkerClient.ansKind RunOnFormThread(MethodInvoker action)
        {
            this.BeginInvoke(action);
            return WalkerClient.ansKind.SUCCESS;
        }

        #endregion

        // メニュー項目: 名前と KeyOpe の組
        private ToolStripMenuItem MakeMenu(string title, params object[] items)
        {
            ToolStripMenuItem menu = new ToolStripMenuItem(title);
            for (int i = 0; i < items.Length; i += 2)
            {
                View3D.eKeyOpe keyOpe = (View3D.eKeyOpe)items[i + 1];
                menu.DropDownItems.Add((string)items[i], null, (s, e) => SetKeyOpe(keyOpe));
            }
            return menu;
        }

        // 表示の切替 (初期値: 表示する)
        private ToolStripMenuItem MakeToggle(string text, Action<bool> setter)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text) { CheckOnClick = true, Checked = true };
            item.CheckedChanged += (s, e) => { setter(item.Checked); this.view3D.Refresh(); };
            setter(true);
            return item;
        }

        // コンボボックスで選んだ立木・走査位置を選択し、利用者が選んだときはそこへ移動
        private void SelectFromComboBox(View3D.eKeyOpe keyOpe)
        {
            if (keyOpe == View3D.eKeyOpe.MOVE_TREE)
            {
                this.view3D.SelectedTreeID = this.comboBox_RyubokuID.SelectedIndex;
            }
            if (keyOpe == View3D.eKeyOpe.MOVE_SCANPOS && this.comboBox_ScanPos.SelectedIndex >= 0)
            {
                this.view3D.SelectedScanPosition = this.view3D.ScanPositions[this.comboBox_ScanPos.SelectedIndex];
            }
            if (this.comboBoxSelectEventFlag)
            {
                SetKeyOpe(keyOpe);
            }
        }

        // View3D の Render が KeyOpe を処理する。描画ループが止まっているときは再描画で処理させる
        private void SetKeyOpe(View3D.eKeyOpe keyOpe)
        {
            this.view3D.KeyOpe = keyOpe;
            if (!this.view3D.Running)
            {
                this.view3D.Refresh();
            }
        }

        public static void ShowReadFileError(eReadFileType type)
        {
            string[] names = { "点群", "地表", "細り" };
            MessageBox.Show(names[(int)type] + "ファイルを読み込めませんでした。", "Walker", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ChangeComboBoxIndex_RyubokuID(int newTreeID, bool comboBoxSelectEventFlag)
        {
            this.comboBoxSelectEventFlag = comboBoxSelectEventFlag;
            this.comboBox_RyubokuID.SelectedIndex = newTreeID;
            this.comboBoxSelectEventFlag = true;
        }

        public void ChangeComboBoxIndex_ScanPos(int newSelectedScanPosID, bool comboBoxSelectEventFlag)
        {
            this.comboBoxSelectEventFlag = comboBoxSelectEventFlag;
            this.comboBox_ScanPos.SelectedIndex = newSelectedScanPosID;
            this.comboBoxSelectEventFlag = true;
        }

        public void UpdateZoomRateMenuTitleText()
        {
            this.zoomRateMenuItem.Text = string.Format("表示倍率 {0:0.00}", this.view3D.Zoom);
        }
    }
}
