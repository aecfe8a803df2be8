namespace OWLManager.Acquisition
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using OWLManager.OptionItem;
    using OWLManager.TreeNodeItem;
    using OWLManager.UT;

    /// <summary>
    /// データ取込ダイアログの取込（OK）。どの部品にも無かった。
    /// 確認のあと、OwlAnalysisDialog.Initialize に渡すものをプロパティに残して DialogResult.OK で閉じる。
    /// </summary>
    public partial class DataImportDialog : Form
    {
        /// <summary>都道府県名（呼出元の親ノードの OWLInfo.txt の DepartmentName、Initialize が ChosaFolder に読む）</summary>
        public string Prefecture { get { return ChosaFolder; } }

        /// <summary>市町村名（同じく SubDepartmentName、ChosaName に読む）</summary>
        public string City { get { return ChosaName; } }

        /// <summary>データファイルが格納されたフォルダのパス</summary>
        public string DataFilefolderPath { get; private set; }

        /// <summary>調査データ名称</summary>
        public string DataName { get; private set; }

        /// <summary>読み込むデータファイル名（取り込む順）</summary>
        public List<string> DataFileNameList { get; private set; }

        /// <summary>単木解析済みデータのディレクトリリスト（単木解析済みのデータを使わないときは null）</summary>
        public List<string> TanbokuDataDirList { get; private set; }

        /// <summary>解析に使用する胸高位置（m）</summary>
        public double AnalyzeDbh { get; private set; }

        /// <summary>基準となる胸高位置（m）</summary>
        public double BaseDbh { get; private set; }

        /// <summary>単木解析のみを行うかどうか</summary>
        public bool IsTanbokuOnly { get; private set; }

        /// <summary>反射材1～3ごとの処理内容（object[] { 処理コード, コメント }）</summary>
        public ArrayList ReflecterBefavior { get; private set; }

        /// <summary>処理時間の見積もりに使用するオブジェクト（実行ファイルの横の OWLAnalizeTime.xml）</summary>
        public OwlAnalysisTimeCount AnalysysTimeCount { get; private set; }

        /// <summary>杭を立木として取り込むかどうか</summary>
        public bool KuiToRyuboku { get; private set; }

        /// <summary>反射材で統合するかどうか（統合の方式 2、3）</summary>
        public bool IsReflectMergeMode { get; private set; }

        /// <summary>
        /// 取込：チェックした行（上から順に）と名前を確かめ、設定を保存して閉じる
        /// </summary>
        private void OnImportClick(object sender, EventArgs e)
        {
            if (!IsEditMode)
            {
                // 調査ノードからの参照のみ
                this.DialogResult = DialogResult.OK;
                return;
            }

            ImportGrid.EndEdit();
            List<string> fileNames = new List<string>();
            List<string> folders = new List<string>();
            foreach (DataGridViewRow row in ImportGrid.Rows)
            {
                if (Convert.ToBoolean(row.Cells[0].Value))
                {
                    fileNames.Add(Convert.ToString(row.Cells[2].Value));
                    folders.Add(Convert.ToString(row.Cells[5].Value));
                }
            }
            if (fileNames.Count == 0)
            {
                MessageBox.Show(EmptyRowMessage, ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (!AutoScanCheck.Checked && !OwlUtility.CheckNodeName(NameTextBox.Text, RootNode))
            {
                NameTextBox.Focus();
                return;
            }

            double interval = 0;
            if (SecondCheckBox.Checked && (!double.TryParse(FifthTextBox.Text, out interval) || interval <= 0))
            {
                MessageBox.Show(ResourceText04, ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                FifthTextBox.Focus();
                return;
            }

            int importMode = FourthRadioButton.Checked ? 0 : ModeRadioB.Checked ? 2 : FirstRadioButton.Checked ? 3 : 1;

            Chosa.Interval = interval;
            DataFilefolderPath = FilePath;
            DataName = NameTextBox.Text;
            DataFileNameList = fileNames;
            TanbokuDataDirList = FirstCheckBox.Checked ? folders : null;
            IsTanbokuOnly = AutoScanCheck.Checked;
            KuiToRyuboku = ExcludeCheck.Checked;
            IsReflectMergeMode = importMode >= 2;
            // 胸高位置を入れる欄はダイアログに無い：日本の胸高 1.2 m で解析し、その高さを基準にする
            AnalyzeDbh = 1.2;
            BaseDbh = AnalyzeDbh;
            ReflecterBefavior = new ArrayList();
            ReflecterBefavior.Add(new object[] { FirstComboBox.SelectedIndex, FirstValueBox.Text });
            ReflecterBefavior.Add(new object[] { SecondComboBox.SelectedIndex, SecondValueBox.Text });
            ReflecterBefavior.Add(new object[] { ThirdComboBox.SelectedIndex, EighthTextBox.Text });
            AnalysysTimeCount = ConfigLoader.Deserialize(Path.Combine(Application.StartupPath, Const.ANALYSIS_TIME_COUNT_XML_FILENAME),
                typeof(OwlAnalysisTimeCount)) as OwlAnalysisTimeCount ?? new OwlAnalysisTimeCount();

            // 選んだ方式と反射材の扱いを次回の既定にする
            OWLSetting setting = SettingHost.GetSetting() ?? OWLSetting.LoadSetting();
            setting.ImportMode = importMode;
            if (SecondCheckBox.Checked)
            {
                setting.Interval = interval;
            }
            setting.Omit_Behavior = FirstComboBox.SelectedIndex;
            setting.Omit_Value = FirstValueBox.Text;
            setting.Value_Behavior = SecondComboBox.SelectedIndex;
            setting.FallBack_Value = SecondValueBox.Text;
            setting.FallBack_Behavior = ThirdComboBox.SelectedIndex;
            setting.FallBack_Display = EighthTextBox.Text;
            ConfigSaver.Serialize(setting.FilePath, typeof(OWLSetting), setting);

            // 取込順（単木解析済みのデータを使うときに LoadNumberingFile が読む）
            File.WriteAllText(Path.Combine(tq.htd(), Const.CALC_NUMBERING_FILENAME), BuildRowText() + Environment.NewLine);

            this.DialogResult = DialogResult.OK;
        }

        // 部品のメソッドを呼ぶ転送（private のメソッドを呼ぶのでこのクラスの中に置く）
        private static class ControlNameReader { internal static string hrb(DataImportDialog form) { return form.BuildRowText(); } }
        private static class FilterApplier { internal static void htp(DataImportDialog form, string text) { form.ImportRecords(text); } }
        private static class ListViewRefresher { internal static void hnz(DataImportDialog form) { form.RefreshFileList(); } }
        private static class ChildControlsHelper { internal static int hod(DataImportDialog form, bool countOnly) { return form.LoadNumberingFile(countOnly); } }
        private static class InputPrompter { internal static int hrx(DataImportDialog form, string folder, bool isChecked) { return form.ImportDirectory(folder, isChecked); } }
        private static class ItemAdder { internal static void iav(DataImportDialog form, string[] names, string name) { form.SetTableCompositeHeader(names, name); } }
        private static class ItemSelectorDialog { internal static string iax(DataImportDialog form, string[] names) { return form.FindValue(names); } }
    }

    internal static class bb { internal static string b24fb(int a, int b, int c, int d) { return string.Empty; } }
    internal static class ny { internal static OWLNode hhz() { return new OWLNode(); } }
    internal static class nz { internal static List<DirectoryInfo> hib() { return new List<DirectoryInfo>(); } }
    internal static class ob { internal static void hif(TextBox textBox) { textBox.Hide(); } }
    internal static class ComBoItemModel { internal static System.Data.DataTable GetDatasource() { return Const.GetReflecterBehaviorStatusDataTable(); } }
    internal static class st { internal static string hrj(OWLSetting setting) { return setting.SaveDataImportPath; } }
    internal static class tc { internal static void hsb(OWLSetting setting, string path) { setting.SaveDataImportPath = path; } }
    internal static class qq { internal static void hnd(Control control, Color color) { control.ForeColor = color; } }
    internal static class sy { internal static Color hrt() { return SystemColors.WindowText; } }
    internal static class to { internal static DateTime hsz(FileInfo file) { return file.LastWriteTime; } }
    internal static class tp { internal static string htb(DateTime time) { return Convert.ToString(time); } }
    internal static class tq { internal static string htd() { return Application.StartupPath; } }
    internal static class EmptyImageProvider { internal static Color iap() { return SystemColors.Info; } }
    internal static class OptionTextReader { internal static string iab(Control control, OptionItemModel item) { return OptionUT.GetOptionValue(control, item); } }
    internal static class ResultWriter { internal static void hqr(SerializableDictionary<string, string> optionData, string key, string value) { optionData[key] = value; } }
    internal static class ItemValueSetter { internal static void icf(DataImportDialog.ImportEntry entry, string value) { entry.SetText(value); } }
    internal static class ListItemAccessor { internal static string icl(DataImportDialog.ImportEntry entry) { return entry.GetText(); } }
    internal static class TextBoxStateSetter { internal static void icp(TextBox textBox, bool value) { textBox.HideSelection = value; } }
    internal static class TextBoxWriter { internal static void icr(TextBox textBox, int start, int length) { textBox.Select(start, length); } }
    internal static class TextBoxResetter { internal static void ict(TextBox textBox) { textBox.Focus(); } }

    internal static class ItemValidator { internal static bool iad(Control control, OptionItemModel item, string value) { return OptionUT.ValidateOptionValue(control, item, value); } }

    /// <summary>
    /// 取り込める点群ファイルか：PCD ファイル（Walker が読む形式）のヘッダの点の数を返す。PCD でなければ 0。
    /// </summary>
    internal static class tk
    {
        internal static double hsr(FileInfo file, ref double width, ref double height)
        {
            double points = 0;
            using (StreamReader reader = new StreamReader(file.FullName))
            {
                for (int i = 0; i < 12; i++)
                {
                    string line = reader.ReadLine();
                    if (line == null || line.StartsWith("DATA"))
                    {
                        break;
                    }
                    string[] items = line.Split(' ');
                    if (items.Length < 2)
                    {
                        continue;
                    }
                    if (items[0] == "WIDTH") double.TryParse(items[1], out width);
                    if (items[0] == "HEIGHT") double.TryParse(items[1], out height);
                    if (items[0] == "POINTS") double.TryParse(items[1], out points);
                }
            }
            return points;
        }
    }
}
