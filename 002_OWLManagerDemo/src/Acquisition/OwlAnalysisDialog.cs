/*
 * Runs a two-stage analysis of scan data files behind a modal progress dialog and turns the
 * results into saved survey data. Initialize stores the inputs, estimates the run time and starts
 * the first stage, then blocks in ShowDialog. The first stage loads an analysis assembly by
 * reflection and runs one analysis object per data file in parallel; its completion handler swaps
 * the handlers of the one shared BackgroundWorker and starts the merge stage over the per-file
 * output folders. After a successful merge, the completion handler reads the region list, may ask
 * the user which regions to create, writes files into new data folders and saves ChosaData through
 * LoadAnalysisResult, LoadKuiResult and LoadHosoriResult. Every failure, cancellation or merge end
 * calls ChangeDialogState, whose event makes OnDataMergeEnd pick the DialogResult and close the
 * dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using OWLManager.TreeNodeItem;
using OWLManager.UT;

namespace OWLManager.Acquisition
{
    /// <summary>
    /// 解析処理を実行し進捗を表示するダイアログ
    /// </summary>
    public partial class OwlAnalysisDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// 単木解析の対象ファイル
        /// </summary>
        internal class DataFileEntry
        {
            /// <summary>
            /// Position of the file in dataFileList; it fills the "{0}" of the output folder format
            /// and is passed as text to the per-file init method, so each file gets its own output
            /// folder.
            /// </summary>
            public int Index;
            /// <summary>
            /// Full path built in Initialize from the folder path and the file name; its last path
            /// segment is written to the marker file in the output folder.
            /// </summary>
            public string FilePath;
        }

        /// <summary>
        /// 解析終了時に通知する状態
        /// </summary>
        internal class AnalysisStatusEventArgs : EventArgs
        {
            /// <summary>
            /// True only for a cancelled run (ChangeDialogState(true, false)); OnDataMergeEnd turns
            /// it into DialogResult.Cancel.
            /// </summary>
            private bool tanbokuFinished;
            /// <summary>
            /// True only when a stage failed with an exception, found no result folders or hit an
            /// error in the merge completion; OnDataMergeEnd turns it into DialogResult.No.
            /// </summary>
            private bool mergeFinished;
            /// <summary>
            /// Filled from multiResultCode by ChangeDialogState so a handler can see the merge
            /// method's return value.
            /// </summary>
            private int mergeErrorCode;
            /// <summary>
            /// Filled from singleResultCode, the negative code kept from a failed per-file run, or
            /// zero.
            /// </summary>
            private int tanbokuErrorCode;

            /// <summary>
            /// OnDataMergeEnd checks this first, so a run flagged both ways is reported as a
            /// cancel.
            /// </summary>
            public bool IsTanbokuFinished()
            {
                return tanbokuFinished;
            }

            public void SetTanbokuFinished(bool value)
            {
                tanbokuFinished = value;
            }

            public bool IsMergeFinished()
            {
                return mergeFinished;
            }

            public void SetMergeFinished(bool value)
            {
                mergeFinished = value;
            }

            public void SetMergeErrorCode(int value)
            {
                mergeErrorCode = value;
            }

            public void SetTanbokuErrorCode(int value)
            {
                tanbokuErrorCode = value;
            }
        }

        /// <summary>
        /// 単木解析バックグラウンド処理のパラメータ
        /// </summary>
        internal class ProcessWorkerArgs
        {
            /// <summary>
            /// The park config is chosen when isReflectMergeMode_ is set, the normal config
            /// otherwise; every per-file analysis instance receives the same file.
            /// </summary>
            public string ConfigFile;
            /// <summary>
            /// Passed to the log method of the shared analysis instance before the parallel loop
            /// starts.
            /// </summary>
            public string LogFile;
            /// <summary>
            /// A format that still holds a "{0}" placeholder; string.Format with the entry index
            /// gives the per-file output folder.
            /// </summary>
            public string OutputFormat;
            /// <summary>
            /// Empty when analysed directories are reused; the DoWork handler returns before
            /// reading it in that case.
            /// </summary>
            public DataFileEntry[] DataFileEntries;
        }

        /// <summary>
        /// マージ解析バックグラウンド処理のパラメータ
        /// </summary>
        internal class MergeWorkerArgs
        {
            /// <summary>
            /// Park or normal merge config, chosen by isReflectMergeMode_ just like the first
            /// stage.
            /// </summary>
            public string ConfigFile;
            public string LogFile;
            /// <summary>
            /// Folder the merge writes into; the completion handler searches it for the region
            /// result folders and reads the region info file from it.
            /// </summary>
            public string OutputFolder;
            /// <summary>
            /// Per-file result folders in file order; the merge completion adds each region's start
            /// offset to a file index to find that file's folder here.
            /// </summary>
            public string[] DataFilePaths;
        }

        #region 定数

        /// <summary>
        /// These result file names come from StringResources in the static constructor; they name
        /// files inside a result folder or a data folder.
        /// </summary>
        private static readonly string SingleResultFileName;
        private static readonly string GroundResultFileName;
        private static readonly string ScanPositionFileName;
        private static readonly string TreeSubResultFileName;
        private static readonly string TreeOutputFileName;
        private static readonly string TreeResultFileName;
        private static readonly string KuiResultFileName;
        private static readonly string GpsFileName;
        private static readonly string CopyResultFileName;

        /// <summary>
        /// 単木解析プロセスログファイル
        /// </summary>
        public static string TanbokuProcessLogFile;
        /// <summary>
        /// 単木解析プロセス設定ファイル
        /// </summary>
        public static string TanbokuProcessConfigFile;
        /// <summary>
        /// Ends with a literal "{0}" so that a later string.Format with a file index gives that
        /// file's output folder.
        /// </summary>
        public static string TanbokuProcessOutputFormat;
        /// <summary>
        /// マージ解析プロセスログファイル
        /// </summary>
        public static string TanbokuMergeProcessLogFile;
        /// <summary>
        /// マージ解析プロセス設定ファイル
        /// </summary>
        public static string TanbokuMergeProcessConfigFile;
        /// <summary>
        /// マージ解析プロセス出力フォルダ
        /// </summary>
        public static string TanbokuMergeProcessOutputFolder;
        /// <summary>
        /// 単木解析プロセス公園設定ファイル
        /// </summary>
        public static string ParkTanbokuProcessConfigFile;

        /// <summary>
        /// マージ解析プロセス公園設定ファイル
        /// </summary>
        public static string ParkTanbokuMergeProcessConfigFile;
        #endregion

        /// <summary>
        /// Kept at zero unless a per-file run returns a negative code; read through
        /// TanbokuProcessErrorCode and passed on in the end event.
        /// </summary>
        private int singleResultCode;
        /// <summary>
        /// Return value of the merge method; a negative value marks the merge worker as cancelled.
        /// </summary>
        private int multiResultCode;
        /// <summary>
        /// Saved by MultiRunDoWork so the completion handler on the UI thread can reach the
        /// per-file folder list.
        /// </summary>
        private MergeWorkerArgs mergeParameter;
        /// <summary>
        /// baseDbh minus analyzeDbh gives the offset added to every height read back; for example
        /// 1.3 and 1.2 give an offset of 0.1 before scaling.
        /// </summary>
        private double analyzeDbh;
        private double baseDbh;
        /// <summary>
        /// Indexed by reflector number minus one; each item is an object[] whose item 0 is a
        /// behaviour code and, for the comment behaviour, item 1 is the comment text.
        /// </summary>
        private ArrayList reflecterBefavior;
        /// <summary>
        /// Elapsed tick count of the first stage divided by ResourceTables.GetInt(109); set to zero
        /// on error or cancel.
        /// </summary>
        private int tanbokuAnalyzeTime;
        /// <summary>
        /// Measured from the tick count reset at the end of the first stage, so it covers the merge
        /// alone.
        /// </summary>
        private int mergeAnalyzeTime;
        private int analyzeFileNum;
        private long analyzeTotalFileSize;
        /// <summary>
        /// Zero unless an estimate was made; shown as the quotient and remainder by 60, so 125 is
        /// shown as 2 and 5.
        /// </summary>
        private int analysisEstimateTime;
        private int targetFileNum;
        /// <summary>
        /// Set when the first stage starts and reset when it ends, so each stage's time is measured
        /// separately.
        /// </summary>
        private int startTickCount;
        /// <summary>
        /// Parent survey node; GetChildNodePath maps a data name to the folder that is created,
        /// checked and written under it.
        /// </summary>
        private OWLNode callerNode;
        /// <summary>
        /// One ChosaData object is reused for every region: its collections are cleared and
        /// refilled and it is saved again for each created folder.
        /// </summary>
        private ChosaData chosaData;
        private string prefecture;
        private string city;
        /// <summary>
        /// The numbers in the region info file are indexes into this list, which turns them back
        /// into file names.
        /// </summary>
        private List<string> dataFileNameList;
        private bool isTanbokuOnly_;
        /// <summary>
        /// When set, stakes from the stake result are added as trees with the Kui flag instead of
        /// as Kui entries.
        /// </summary>
        private bool kuiToRyuboku_;
        /// <summary>
        /// Used as the diameter, with kuiJyuko as the height, of a stake turned into a tree.
        /// </summary>
        private float kuiChokei;
        private float kuiJyuko;
        /// <summary>
        /// Selects the park analysis assembly and park config files, and stops the four-argument
        /// load overload from being used.
        /// </summary>
        private bool isReflectMergeMode_;
        /// <summary>
        /// One worker serves both stages; OnSingleRunWorkerCompleted detaches the first stage's
        /// handlers and attaches the merge handlers before restarting it.
        /// </summary>
        private BackgroundWorker backgroundWorker;
        /// <summary>
        /// Full paths of the files to analyse; left null when previously analysed directories are
        /// reused, and most branches below test this to choose that mode.
        /// </summary>
        private string[] dataFileList;
        /// <summary>
        /// Existing per-file result folders; when set, the first stage does no work and these
        /// folders go to the merge as they are.
        /// </summary>
        private List<string> tanbokuDataDirList;
        /// <summary>
        /// Data folders created after a successful merge; OnDataMergeEnd deletes every entry
        /// recursively when the run ends as a cancel or a failure.
        /// </summary>
        private List<DirectoryInfo> directoryInfoList;
        /// <summary>
        /// Holds Environment.TickCount at the moment the merge worker finished, not a duration.
        /// </summary>
        private int refreshEditFieldTime;

        /// <summary>
        /// Fixes the result file names and builds every process path from Application.StartupPath
        /// and the directory separator.
        /// </summary>
        static OwlAnalysisDialog()
        {
            SingleResultFileName = StringResources.GetString(29318);
            GroundResultFileName = StringResources.GetString(28967);
            ScanPositionFileName = StringResources.GetString(29396);
            TreeSubResultFileName = StringResources.GetString(29411);
            TreeOutputFileName = StringResources.GetString(29401);
            TreeResultFileName = StringResources.GetString(28978);
            KuiResultFileName = StringResources.GetString(29322);
            GpsFileName = StringResources.GetString(29386);
            CopyResultFileName = StringResources.GetString(29436);
            TanbokuProcessLogFile = Application.StartupPath + Path.DirectorySeparatorChar + Const.CALC_SINGLEPOS_LOG_FILENAME;
            TanbokuProcessConfigFile = Application.StartupPath + Path.DirectorySeparatorChar + Const.CALC_SINGLEPOS_CFG_FILENAME;
            // The inner string.Format inserts the text "{0}" as its second argument, so the stored
            // value is still a format for the file index.
            TanbokuProcessOutputFormat = Application.StartupPath + Path.DirectorySeparatorChar + string.Format(Const.CALC_SINGLEPOS_FOLDERNAME_FORMAT, Const.CALC_SINGLEPOS_FOLDERNAME, "{0}");
            TanbokuMergeProcessLogFile = Application.StartupPath + Path.DirectorySeparatorChar + Const.CALC_SCANMATCHTREES_LOG_FILENAME;
            TanbokuMergeProcessConfigFile = Application.StartupPath + Path.DirectorySeparatorChar + Const.CALC_SCANMATCHTREES_CFG_FILENAME;
            TanbokuMergeProcessOutputFolder = Application.StartupPath + Path.DirectorySeparatorChar + Const.CALC_SCANMATCHTREES_FOLDERNAME;
            ParkTanbokuProcessConfigFile = Application.StartupPath + Path.DirectorySeparatorChar + Const.CALC_SINGLEPOS_CFG_P_FILENAME;
            ParkTanbokuMergeProcessConfigFile = Application.StartupPath + Path.DirectorySeparatorChar + Const.CALC_SCANMATCHTREES_CFG_P_FILENAME;
        }

        /// <summary>
        /// Only builds the controls, the worker and an empty folder list; Initialize must run next
        /// to set the inputs and start the analysis.
        /// </summary>
        public OwlAnalysisDialog()
        {
            InitializeComponent();
            backgroundWorker = new BackgroundWorker();
            directoryInfoList = new List<DirectoryInfo>();
        }

        /// <summary>
        /// Read after the dialog closes to learn the first negative per-file result code.
        /// </summary>
        public int TanbokuProcessErrorCode
        {
            get { return singleResultCode; }
        }

        public int TanbokuMergeProcessErrorCode
        {
            get { return multiResultCode; }
        }


        /// <summary>
        /// 解析終了時に通知するイベント
        /// </summary>
        public event EventHandler DataMergeEndEventHandler;

        #region　解析属性プロパティ
        /// <summary>
        /// 単木解析の処理時間
        /// </summary>
        public int TanbokuAnalyzeTime
        {
            get
            {
                return tanbokuAnalyzeTime;
            }
        }
        /// <summary>
        /// マージ解析の処理時間
        /// </summary>
        public int MergeAnalyzeTime
        {
            get
            {
                return mergeAnalyzeTime;
            }
        }
        /// <summary>
        /// 解析対象ファイルの総数
        /// </summary>
        public int AnalyzeFileNum
        {
            get
            {
                return analyzeFileNum;
            }
        }
        /// <summary>
        /// 解析対象ファイルサイズの総計
        /// </summary>
        public long AnalyzeTotalFileSize
        {
            get
            {
                return analyzeTotalFileSize;
            }
            set
            {
                this.analyzeTotalFileSize = value;
            }
        }
        /// <summary>
        /// Filled by the merge completion with one entry per created data folder; replacing it
        /// changes what OnDataMergeEnd deletes on failure.
        /// </summary>
        public List<System.IO.DirectoryInfo> DirectoryInfoList
        {
            get
            {
                return directoryInfoList;
            }
            set
            {
                this.directoryInfoList = value;
            }
        }
        /// <summary>
        /// 全解析の終了時間
        /// </summary>
        public int DataMergeEndTickCount
        {
            // Returns the raw tick count stored by the merge completion handler.
            get
            {
                return refreshEditFieldTime;
            }
        }
        #endregion

        /// <summary>
        /// 進捗メッセージを表示する
        /// </summary>
        private void SetProgressMessage(string message)
        {
            // Invoke runs the update on the UI thread and waits for it; OnProgressChanged calls
            // this with the worker's message.
            this.Invoke(new MethodInvoker(delegate()
                {
                    if (this != null && !this.IsDisposed)
                    {
                        this.progressMessageLabel.Text = message;
                    }
                }));

        }

        /// <summary>
        /// プログレスバーの値を設定する
        /// </summary>
        private void SetProgressValue(int value)
        {
            // ProgressBar.Value throws ArgumentOutOfRangeException outside Minimum to Maximum, and
            // the designer leaves these at their defaults, so reported values must fall in that
            // range.
            this.Invoke(new MethodInvoker(delegate()
                {
                    if (this != null && !this.IsDisposed)
                    {
                        this.progressBar.Value = value;
                    }
                }));
        }


        /// <summary>
        /// 解析対象ファイルの初期化を行い、解析を開始してダイアログを表示する
        /// </summary>
        /// <param name="chosaData">作成する調査データ</param>
        /// <param name="callerNode">親の調査ノード</param>
        /// <param name="prefecture">都道府県名</param>
        /// <param name="city">市町村名</param>
        /// <param name="dataFilefolderPath">データファイルが格納されたフォルダのパス</param>
        /// <param name="dataName">調査データ名称</param>
        /// <param name="dataFileNameList">読み込むデータファイル名</param>
        /// <param name="tanbokuDataDirList">単木解析済みデータのディレクトリリスト</param>
        /// <param name="analyzeDbh">解析に使用する胸高位置</param>
        /// <param name="baseDbh">基準となる胸高位置</param>
        /// <param name="isTanbokuOnly">単木解析のみを行うかどうかのフラグ</param>
        /// <param name="reflecterBefavior">反射材ごとの処理内容</param>
        /// <param name="analysysTimeCount">処理時間の見積もりに使用するオブジェクト</param>
        /// <param name="kuiToRyuboku">杭を立木として取り込む場合のフラグ</param>
        public void Initialize(ChosaData chosaData, OWLNode callerNode, string prefecture, string city, string dataFilefolderPath, string dataName, List<string> dataFileNameList, List<string> tanbokuDataDirList, double analyzeDbh, double baseDbh, bool isTanbokuOnly, ArrayList reflecterBefavior, OwlAnalysisTimeCount analysysTimeCount, bool kuiToRyuboku, bool isReflectMergeMode) {
            // The wait cursor covers the file size scan below; it is reset before ShowDialog.
            Cursor.Current = Cursors.WaitCursor;

            this.callerNode = callerNode;

            this.chosaData = chosaData;

            this.dataFileNameList = dataFileNameList;

            this.prefecture = prefecture;

            this.city = city;

            this.cancelingLabel.Hide();

            this.progressLabel.Hide();

            this.analyzeDbh = analyzeDbh;

            this.baseDbh = baseDbh;

            this.isTanbokuOnly_ = isTanbokuOnly;

            this.reflecterBefavior = reflecterBefavior;

            this.kuiToRyuboku_ = kuiToRyuboku;

            isReflectMergeMode_ = isReflectMergeMode;

            // A tanboku-only run gets its own title.
            if (this.isTanbokuOnly_)
            {
                this.Text = StringResources.GetString(30030);
            }

            // In the single-region case this name becomes the data folder name after the merge.
            chosaData.Name = dataName;

            long count = 0;

            this.tanbokuDataDirList = tanbokuDataDirList;

            // Without analysed directories, each file name is turned into a full path and its size
            // is recorded; FileInfo.Length throws FileNotFoundException for a missing file.
            if (this.tanbokuDataDirList == null)
            {
                // A fresh list is made so that entry i holds the size of file i; a later
                // directory-mode run looks sizes up by that position.
                analysysTimeCount.FileSizeList = new List<long>();
                dataFileList = new string[dataFileNameList.Count()];
                for (int i = 0; i < dataFileNameList.Count(); i++)
                {
                    dataFileList[i] = dataFilefolderPath + Path.DirectorySeparatorChar + dataFileNameList[i];
                    FileInfo info = new FileInfo(dataFileList[i]);
                    analysysTimeCount.FileSizeList.Add(info.Length);
                    count = count + info.Length;
                }
            }

            // Tanboku-only uses the first-stage estimate alone; in directory mode count is zero
            // here, so the size passed is zero.
            if (this.isTanbokuOnly_)
            {
                analyzeTotalFileSize = count;
                analysisEstimateTime = analysysTimeCount.GetTanbokuAnalysisTime(analyzeTotalFileSize);
            }
            else if (dataFileList != null)
            {
                analyzeTotalFileSize = count;
                int tanbokuTime = analysysTimeCount.GetTanbokuAnalysisTime(analyzeTotalFileSize);
                int mergeTime = analysysTimeCount.GetMergeAnalysisTime(analyzeTotalFileSize);
                if (tanbokuTime > 0 && mergeTime > 0)
                {
                    analysisEstimateTime = tanbokuTime + mergeTime;
                }
            }
            else
            {
                // 単木解析済みのディレクトリを使う場合
                long count1 = 0;
                // In directory mode the text from StringResources.GetString(30114) is removed from
                // each folder's last path segment and the rest is parsed as a file number; if it
                // leaves "2" and FileSizeList has at least three entries, FileSizeList[2] is
                // added.
                if (analysysTimeCount.FileSizeList.Count > 0)
                {
                    for (int i = 0; i < this.tanbokuDataDirList.Count; ++i)
                    {
                        string name = this.tanbokuDataDirList[i];
                        string[] subsiteName = name.Split(new char[] { Path.DirectorySeparatorChar });
                        if (subsiteName.Length <= 0)
                        {
                            break;
                        }
                        string subName = subsiteName[subsiteName.Length - 1];
                        subName = subName.Replace(StringResources.GetString(30114), "");
                        int num = -1;
                        if (int.TryParse(subName, out num))
                        {
                            // A segment that does not parse or whose number is outside
                            // FileSizeList adds nothing.
                            if (analysysTimeCount.FileSizeList.Count > num)
                            {
                                count1 = count1 + analysysTimeCount.FileSizeList[num];
                            }
                        }
                    }
                }
                analyzeTotalFileSize = count1;
                // Directory mode skips the first stage, so only the merge estimate is used.
                analysisEstimateTime = analysysTimeCount.GetMergeAnalysisTime(analyzeTotalFileSize);
            }
            // With an estimate of 125 the label reads its resource texts with 2 and 5 between
            // them.
            if (analysisEstimateTime > 0)
            {
                this.progressLabel.Show();
                this.progressLabel.Text = StringResources.GetString(30101) +
                analysisEstimateTime / 60 +
                StringResources.GetString(30092) + analysisEstimateTime % 60 +
                StringResources.GetString(17349);

            }

            // OnDataMergeEnd is the handler that maps the end state to a DialogResult and closes
            // the dialog.
            this.DataMergeEndEventHandler += new EventHandler(OnDataMergeEnd);

            // The worker starts before the dialog is shown; its completion handlers run on the UI
            // thread through the message loop ShowDialog pumps.
            AnalysisTanboku();

            Cursor.Current = Cursors.Default;

            // Blocks until OnDataMergeEnd sets DialogResult and closes the form.
            this.ShowDialog();

        }

        /// <summary>
        /// 単木解析のバックグラウンド処理を起動する
        /// </summary>
        private void AnalysisTanboku()
        {
            // Start of the first stage's timing; OnSingleRunWorkerCompleted computes the elapsed
            // time from it.
            startTickCount = Environment.TickCount;

            // These are the first-stage handlers; OnSingleRunWorkerCompleted removes OnsingleDoWon
            // and OnSingleRunWorkerCompleted before the merge starts.
            backgroundWorker.ProgressChanged += OnProgressChanged;
            backgroundWorker.WorkerReportsProgress = true;
            // Needed for CancelAsync from the cancel button; otherwise CancelAsync throws
            // InvalidOperationException.
            backgroundWorker.WorkerSupportsCancellation = true;
            backgroundWorker.DoWork += OnsingleDoWon;
            backgroundWorker.RunWorkerCompleted += OnSingleRunWorkerCompleted;

            ProcessWorkerArgs paramSingle = new ProcessWorkerArgs();
            paramSingle.ConfigFile = isReflectMergeMode_ ? ParkTanbokuProcessConfigFile : TanbokuProcessConfigFile;
            paramSingle.LogFile = TanbokuProcessLogFile;
            paramSingle.OutputFormat = TanbokuProcessOutputFormat;

            // Each entry pairs a path with its index so the parallel loop can derive the per-file
            // folder without shared counters.
            if (dataFileList != null)
            {
                paramSingle.DataFileEntries = new DataFileEntry[dataFileList.Length];
                for (int index = 0; index < dataFileList.Length; ++index)
                {
                    DataFileEntry entry = new DataFileEntry();
                    entry.Index = index;
                    entry.FilePath = dataFileList[index];
                    paramSingle.DataFileEntries[index] = entry;
                }
            }
            else
            {
                paramSingle.DataFileEntries = new DataFileEntry[0];
            }

            // RunWorkerAsync throws if the worker is already running, so a busy worker is left
            // alone.
            if (!backgroundWorker.IsBusy)
            {
                backgroundWorker.RunWorkerAsync(paramSingle);
            }
        }

        /// <summary>
        /// 単木解析バックグラウンド処理
        /// </summary>
        private void OnsingleDoWon(object sender, DoWorkEventArgs e)
        {
            // Reports zero progress and the first-stage message before any file work.
            backgroundWorker.ReportProgress(0, StringResources.GetString(30164));

            // Directory mode returns here without setting Cancel or throwing, so the completion
            // handler goes straight on to the merge stage.
            if (dataFileList == null)
            {
                return;
            }

            ProcessWorkerArgs parameter = (ProcessWorkerArgs)e.Argument;
            int fileCount = parameter.DataFileEntries.Length;
            // The assembly path depends on the park mode, and the merge stage uses the same rule.
            string dllPath = Path.Combine(Application.StartupPath, isReflectMergeMode_ ? Const.OWL_ANALYSIS_DLL_PARK : Const.OWL_ANALYSIS_DLL);

            // This shared instance only receives the log file before the loop and the finish call
            // after it; per-file work uses its own instances.
            Assembly assembly = Assembly.LoadFrom(dllPath);
            Module module = assembly.GetModule(Const.OWL_ANALYSIS_DLL_MODULE_NAME);
            Type type = module.GetType(StringResources.GetString(29755));
            object owlAnalysis = Activator.CreateInstance(type);
            MethodInfo logMethod = type.GetMethod(StringResources.GetString(29724));
            logMethod.Invoke(owlAnalysis, new object[] { parameter.LogFile });

            // Leaves one processor free: 8 processors give 7 parallel files, and a single
            // processor gives 0, which is raised to 1.
            int parallelCount = Environment.ProcessorCount - 1;
            if (parallelCount <= 0)
            {
                parallelCount = 1;
            }
            ParallelOptions options = new ParallelOptions();
            options.MaxDegreeOfParallelism = parallelCount;

            // Integer division drops the remainder, so the steps may not add up to the full value;
            // an empty file list makes fileCount zero and this throws DivideByZeroException, which
            // reaches the completion handler as e.Error.
            int increment = ResourceTables.GetInt(209) / fileCount;
            int progressCount = 0;

            // Each iteration creates its own analysis object, initialises it for one file, loads
            // the file, runs it and writes a marker file into that file's output folder.
            Parallel.For(0, fileCount, options, (index, loopState) =>
            {
                DataFileEntry entry = parameter.DataFileEntries[index];
                string[] pathItems = entry.FilePath.Split(new char[] { Path.DirectorySeparatorChar });
                string fileName = pathItems[pathItems.Length - 1];

                // loopState.Stop only prevents new iterations from starting, so the current
                // iteration keeps running after this check.
                if (backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    loopState.Stop();
                }

                int errorCode = 0;
                // The index fills the "{0}" in OutputFormat, giving each file its own folder; the
                // same format is used again when the merge parameters are built.
                string outputFolder = string.Format(parameter.OutputFormat, entry.Index);

                Assembly itemAssembly = Assembly.LoadFrom(dllPath);
                Module itemModule = itemAssembly.GetModule(Const.OWL_ANALYSIS_DLL_MODULE_NAME);
                Type itemType = itemModule.GetType(StringResources.GetString(29755));
                object itemAnalysis = Activator.CreateInstance(itemType);
                MethodInfo initMethod = itemType.GetMethod(StringResources.GetString(29497));
                // The init call receives the index as text, the config file and the per-file
                // output folder.
                initMethod.Invoke(itemAnalysis, new object[] { entry.Index.ToString(), parameter.ConfigFile, outputFolder });

                if (backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    loopState.Stop();
                }

                // The load calls get the lower height and the span to the upper height: a lower
                // value of 1.0 and an upper value of 3.0 are passed as 1.0 and 2.0.
                OWLSetting setting = OWLSetting.LoadSetting();
                RoleManager roleManager = RoleManager.GetInstance();
                // With the verify role and outside park mode, the four-parameter load overload is
                // used with an extra uint argument; otherwise the three-parameter overload is
                // used.
                if (roleManager.HasRole(RoleManager.ROLE_ENABLE_VERIFY) && !isReflectMergeMode_)
                {
                    MethodInfo loadMethod = itemType.GetMethod(StringResources.GetString(28948),
                        new Type[] { typeof(string), typeof(double), typeof(double), typeof(uint) });
                    loadMethod.Invoke(itemAnalysis, new object[] { entry.FilePath, setting.AnalysisLowerHeight, setting.AnalysisUpperHeight - setting.AnalysisLowerHeight, (uint)7 });
                }
                else
                {
                    MethodInfo loadMethod = itemType.GetMethod(StringResources.GetString(28948),
                        new Type[] { typeof(string), typeof(double), typeof(double) });
                    loadMethod.Invoke(itemAnalysis, new object[] { entry.FilePath, setting.AnalysisLowerHeight, setting.AnalysisUpperHeight - setting.AnalysisLowerHeight });
                }

                MethodInfo runMethod = itemType.GetMethod(StringResources.GetString(29484));
                // The run method's return value is converted to int; a negative value counts as
                // failure below.
                errorCode = Convert.ToInt32(runMethod.Invoke(itemAnalysis, new object[0]));
                // The progress reported is the value before this file's step is added.
                backgroundWorker.ReportProgress(progressCount, StringResources.GetString(30164));
                progressCount += increment;

                // A negative code is treated like a cancel, so the completion handler ends the run
                // as cancelled instead of merging.
                if (backgroundWorker.CancellationPending || errorCode < 0)
                {
                    e.Cancel = true;
                    // A code is stored only while singleResultCode is still non-negative, so a
                    // negative code already stored is not overwritten.
                    if (singleResultCode >= 0)
                    {
                        singleResultCode = errorCode;
                    }
                    loopState.Stop();
                }

                // The marker file gets the data file name and its last write time; it is written
                // even when this iteration has just failed or seen a cancel.
                StreamWriter writer = new StreamWriter(outputFolder + Path.DirectorySeparatorChar + StringResources.GetString(28952));
                writer.WriteLine(fileName);
                writer.WriteLine(File.GetLastWriteTime(entry.FilePath));
                writer.Close();
                // Keeps the per-file analysis object reachable until the marker file has been
                // written.
                GC.KeepAlive(itemAnalysis);
            });

            // Called once on the shared instance after the loop has returned.
            MethodInfo finishMethod = type.GetMethod(StringResources.GetString(29696));
            finishMethod.Invoke(owlAnalysis, new object[0]);

            // Catches a cancel requested after the last file finished.
            if (backgroundWorker.CancellationPending)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 単木解析のバックグラウンド処理が終了した
        /// </summary>
        private void OnSingleRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Elapsed ticks for the first stage; startTickCount is reset right after so the merge
            // time starts from here.
            tanbokuAnalyzeTime = (Environment.TickCount - startTickCount) / ResourceTables.GetInt(109);
            analyzeFileNum = targetFileNum;
            startTickCount = Environment.TickCount;

            // An exception in the first stage zeroes its time and ends the run as a failure, which
            // deletes listed folders and returns DialogResult.No.
            if (e.Error != null)
            {
                tanbokuAnalyzeTime = 0;
                ChangeDialogState(false, true);
                MessageBox.Show(Convert.ToString(e.Error));
                return;
            }

            try
            {
                // Runs a collection after the per-file analysis objects are no longer used.
                GC.Collect();

                // キャンセルされたかどうかを判定する
                if (e.Cancelled)
                {
                    tanbokuAnalyzeTime = 0;
                    ChangeDialogState(true, false);
                }
                else
                {
                    // The merge stage checks no cancellation, so the button is disabled for it.
                    cancelButton.Enabled = false;
                    // Pauses on the UI thread for ResourceTables.GetInt(109) milliseconds before
                    // starting the merge.
                    Thread.Sleep(ResourceTables.GetInt(109));

                    // Removing then adding ProgressChanged keeps a single subscription; DoWork and
                    // RunWorkerCompleted are swapped to the merge handlers, and IsBusy is already
                    // false inside RunWorkerCompleted, so the worker can restart here.
                    backgroundWorker.ProgressChanged -= OnProgressChanged;
                    backgroundWorker.ProgressChanged += OnProgressChanged;
                    backgroundWorker.WorkerReportsProgress = true;
                    backgroundWorker.DoWork -= OnsingleDoWon;
                    backgroundWorker.DoWork += MultiRunDoWork;
                    backgroundWorker.RunWorkerCompleted -= OnSingleRunWorkerCompleted;
                    backgroundWorker.RunWorkerCompleted += OnMulitiRunWorkerCompleted;

                    MergeWorkerArgs paramMulti = new MergeWorkerArgs();
                    paramMulti.ConfigFile = isReflectMergeMode_ ? ParkTanbokuMergeProcessConfigFile : TanbokuMergeProcessConfigFile;
                    paramMulti.LogFile = TanbokuMergeProcessLogFile;
                    paramMulti.OutputFolder = TanbokuMergeProcessOutputFolder;

                    // With files analysed, the per-file folders are rebuilt from the same format
                    // in index order; in directory mode the given folders are passed on unchanged.
                    string[] dataFilePaths = null;
                    if (dataFileList != null)
                    {
                        dataFilePaths = new string[dataFileList.Length];
                        for (int index = 0; index < dataFileList.Length; ++index)
                        {
                            dataFilePaths[index] = string.Format(TanbokuProcessOutputFormat, index);
                        }
                    }
                    else
                    {
                        dataFilePaths = new string[tanbokuDataDirList.Count];
                        for (int i = 0; i < tanbokuDataDirList.Count; ++i)
                        {
                            dataFilePaths[i] = tanbokuDataDirList[i];
                        }
                    }
                    paramMulti.DataFilePaths = dataFilePaths;

                    if (!backgroundWorker.IsBusy)
                    {
                        backgroundWorker.RunWorkerAsync(paramMulti);
                    }
                }

                // Clears the wait cursor whether the merge started or the run was cancelled.
                this.UseWaitCursor = false;
            }
            catch (Exception err)
            {
                // An exception while preparing the merge ends the run as a failure.
                tanbokuAnalyzeTime = 0;
                ChangeDialogState(false, true);
                MessageBox.Show(err.Message);
            }
        }

        #region マージ解析バックグラウンド処理
        /// <summary>
        /// マージ解析のバックグラウンド処理
        /// </summary>
        private void MultiRunDoWork(object sender, DoWorkEventArgs e)
        {
            // A tanboku-only run skips the merge and only reports the final message below.
            if (!isTanbokuOnly_)
            {
                backgroundWorker.ReportProgress(ResourceTables.GetInt(209), StringResources.GetString(29813));
                // Stored in a field because the completion handler needs DataFilePaths to find
                // each file's result folder.
                mergeParameter = (MergeWorkerArgs)e.Argument;

                string dllPath = Path.Combine(Application.StartupPath, isReflectMergeMode_ ? Const.OWL_ANALYSIS_DLL_PARK : Const.OWL_ANALYSIS_DLL);
                Assembly assembly = Assembly.LoadFrom(dllPath);
                Module module = assembly.GetModule(Const.OWL_ANALYSIS_DLL_MODULE_NAME);
                // The merge uses a different type from the same assembly, with the same log, init
                // and finish pattern as the first stage.
                Type type = module.GetType(StringResources.GetString(29895));
                object owlAnalysis = Activator.CreateInstance(type);

                MethodInfo logMethod = type.GetMethod(StringResources.GetString(29724));
                logMethod.Invoke(owlAnalysis, new object[] { mergeParameter.LogFile });

                MethodInfo initMethod = type.GetMethod(StringResources.GetString(29497));
                // Init receives a fixed id text, the merge config and the merge output folder.
                initMethod.Invoke(owlAnalysis, new object[] { StringResources.GetString(20797), mergeParameter.ConfigFile, mergeParameter.OutputFolder });

                backgroundWorker.ReportProgress(ResourceTables.GetInt(99), StringResources.GetString(29481));

                // The overload taking a string array and a double is chosen explicitly; analyzeDbh
                // is passed as the double.
                MethodInfo mergeMethod = type.GetMethod(StringResources.GetString(29484), new Type[] { typeof(string[]), typeof(double) });
                multiResultCode = Convert.ToInt32(mergeMethod.Invoke(owlAnalysis, new object[] { mergeParameter.DataFilePaths, analyzeDbh }));
                // A negative merge result marks the worker as cancelled, so the completion handler
                // ends the run as a cancel.
                e.Cancel = multiResultCode < 0;

                backgroundWorker.ReportProgress(ResourceTables.GetInt(148), StringResources.GetString(29825));

                MethodInfo finishMethod = type.GetMethod(StringResources.GetString(29696));
                finishMethod.Invoke(owlAnalysis, new object[0]);

                backgroundWorker.ReportProgress(ResourceTables.GetInt(60), StringResources.GetString(29878));
                return;
            }

            // The tanboku-only path reports its message and waits ResourceTables.GetInt(109)
            // milliseconds so the message stays visible.
            backgroundWorker.ReportProgress(ResourceTables.GetInt(60), StringResources.GetString(29564));
            Thread.Sleep(ResourceTables.GetInt(109));
        }

        /// <summary>
        /// マージ解析のバックグラウンド処理が終了した
        /// </summary>
        private void OnMulitiRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Stored on every path, including error and cancel.
            refreshEditFieldTime = Environment.TickCount;

            // An exception in the merge stage ends the run as a failure, which returns
            // DialogResult.No.
            if (e.Error != null)
            {
                mergeAnalyzeTime = 0;
                ChangeDialogState(false, true);
                MessageBox.Show(Convert.ToString(e.Error));
                return;
            }

            try
            {
                GC.Collect();

                // キャンセルされたかどうかを判定する
                if (e.Cancelled)
                {
                    mergeAnalyzeTime = 0;
                    ChangeDialogState(true, false);
                }
                else if (isTanbokuOnly_)
                {
                    ChangeDialogState(false, false);
                }
                else
                {
                    // The region info file is read from the merge output folder.
                    string regionInfoPath = string.Concat(new string[] {
                        Application.StartupPath,
                        Path.DirectorySeparatorChar.ToString(),
                        Const.CALC_SCANMATCHTREES_FOLDERNAME,
                        Path.DirectorySeparatorChar.ToString(),
                        Const.CALC_REGIONINFO_FILENAME });

                    // 領域ごとのデータファイル名を読み込む
                    Dictionary<int, string> regionFiles = new Dictionary<int, string>();
                    // Each line not starting with the text from StringResources.GetString(30207)
                    // is one region; after the split and the removal of empty items, the first two
                    // items are dropped and the rest are indexes into dataFileNameList. For items
                    // "0" and "2", files 0 and 2 are joined with the separator and the trailing
                    // separator is cut. A line with no indexes leaves an empty string, and
                    // Substring then throws, which ends in the catch below.
                    using (StreamReader reader = new StreamReader(regionInfoPath, Encoding.GetEncoding(StringResources.GetString(30089))))
                    {
                        int regionIndex = 0;
                        string line = "";
                        while ((line = reader.ReadLine()) != null)
                        {
                            if (!line.StartsWith(StringResources.GetString(30207)))
                            {
                                List<string> items = line.Split(new char[] { (char)ResourceTables.GetInt(37) }).Where(s => s != "").ToList();
                                items.RemoveAt(0);
                                items.RemoveAt(0);
                                string fileNames = string.Empty;
                                for (int i = 0; i < items.Count; ++i)
                                {
                                    fileNames = fileNames + dataFileNameList[int.Parse(items[i])];
                                    fileNames = fileNames + StringResources.GetString(16470);
                                }
                                regionFiles.Add(regionIndex, fileNames.Substring(0, fileNames.Length - 1));
                                regionIndex++;
                            }
                        }
                    }

                    // startIndexes holds where each region's files begin in DataFilePaths; regions
                    // of 3 and 2 files give 0 and 3. selectedIndexes lists the regions to create,
                    // in the order of directoryInfoList.
                    List<int> startIndexes = new List<int>();
                    List<int> selectedIndexes = new List<int>();
                    // Result folders are found recursively under the merge output;
                    // resultFolders[regionIndex] is later used as the result of that region.
                    string[] resultFolders = Directory.GetDirectories(TanbokuMergeProcessOutputFolder, StringResources.GetString(30205), System.IO.SearchOption.AllDirectories);
                    // No result folder means nothing can be loaded, so the run ends as a failure.
                    if (resultFolders == null || resultFolders.Length == 0)
                    {
                        mergeAnalyzeTime = 0;
                        ChangeDialogState(false, true);
                        this.UseWaitCursor = false;
                        return;
                    }

                    // With several regions, a folder name is proposed for each region and the user
                    // chooses which to create.
                    if (regionFiles.Count > 1)
                    {
                        // 作成する調査データを選択する
                        List<string> dataFolders = new List<string>();
                        for (int region = 0; region < regionFiles.Count; ++region)
                        {
                            // The name joins resource texts, the 1-based region number and the
                            // region's file names.
                            string regionDataName = string.Concat(new object[] {
                                StringResources.GetString(30182),
                                region + 1,
                                StringResources.GetString(30176),
                                regionFiles[region],
                                StringResources.GetString(30178) });
                            string dataFolder = callerNode.GetChildNodePath(regionDataName);

                            if (region == 0)
                            {
                                startIndexes.Add(0);
                            }
                            else
                            {
                                // Each start index is the previous start plus the number of files
                                // in the previous region, counted by splitting on the character
                                // from ResourceTables.GetInt(67).
                                startIndexes.Add(startIndexes[region - 1] + regionFiles[region - 1].Split(new char[] { (char)ResourceTables.GetInt(67) }).Length);
                            }

                            // An existing folder gets a numeric suffix that goes up from 1 until
                            // the path is free, so existing data is not reused.
                            if (Directory.Exists(dataFolder))
                            {
                                int suffix = 0;
                                do
                                {
                                    suffix++;
                                    dataFolder = callerNode.GetChildNodePath(string.Concat(regionDataName, StringResources.GetString(30190), suffix));
                                }
                                while (Directory.Exists(dataFolder));
                            }
                            dataFolders.Add(dataFolder);
                        }

                        SelectCreateChosaData selectDialog = new SelectCreateChosaData();
                        selectDialog.SetData(dataFolders, regionFiles);
                        DialogResult result = selectDialog.ShowDialog();
                        // If the user does not confirm, nothing is created, the loop below does no
                        // work and the run still ends with DialogResult.OK.
                        if (result == DialogResult.OK)
                        {
                            selectedIndexes = selectDialog.SelectedIndexList;
                            for (int i = 0; i < selectedIndexes.Count; ++i)
                            {
                                // SelectedPathList[i] pairs with SelectedIndexList[i];
                                // CreateDirectory returns the DirectoryInfo that is listed for
                                // later cleanup.
                                directoryInfoList.Add(Directory.CreateDirectory(selectDialog.SelectedPathList[i]));
                            }
                        }
                    }
                    else
                    {
                        // A single region uses the data name given to Initialize as its folder.
                        startIndexes.Add(0);
                        selectedIndexes.Add(0);
                        directoryInfoList.Add(Directory.CreateDirectory(callerNode.GetChildNodePath(chosaData.Name)));
                    }

                    // For each created folder, the shared chosaData is renamed and gets that
                    // region's file list before its results are written and saved.
                    for (int dirIndex = 0; dirIndex < directoryInfoList.Count; ++dirIndex)
                    {
                        int regionIndex = selectedIndexes[dirIndex];
                        string saveFolder = directoryInfoList[dirIndex].FullName;
                        string dataName = directoryInfoList[dirIndex].Name;
                        chosaData.Name = dataName;
                        chosaData.DataFileNameList = regionFiles[regionIndex].Split(new char[] { (char)ResourceTables.GetInt(67) }).ToList();
                        int fileCount = chosaData.DataFileNameList.Count;
                        string gpsPath = callerNode.GetChildNodePath(dataName) + Path.DirectorySeparatorChar + GpsFileName;
                        StreamWriter gpsWriter = new StreamWriter(gpsPath);

                        for (int fileIndex = 0; fileIndex < fileCount; ++fileIndex)
                        {
                            // The result folder of file fileIndex in this region sits at the
                            // region's start index plus fileIndex in DataFilePaths; with a start
                            // of 3, the second file uses entry 4.
                            string singleResultPath = mergeParameter.DataFilePaths[startIndexes[regionIndex] + fileIndex] + Path.DirectorySeparatorChar + SingleResultFileName;
                            if (File.Exists(singleResultPath))
                            {
                                StreamReader resultReader = new StreamReader(singleResultPath);
                                // The fourth line holds the position: the text from
                                // StringResources.GetString(30188) is removed, and columns 3, 2
                                // and 4 are written after the file index.
                                if (!resultReader.EndOfStream)
                                {
                                    resultReader.ReadLine();
                                    resultReader.ReadLine();
                                    resultReader.ReadLine();
                                    string positionLine = resultReader.ReadLine();
                                    string[] positions = positionLine.Replace(StringResources.GetString(30188), "").Split(new char[] { (char)ResourceTables.GetInt(67) });
                                    gpsWriter.WriteLine(string.Concat(new object[] {
                                        fileIndex,
                                        StringResources.GetString(16470),
                                        positions[3],
                                        StringResources.GetString(16470),
                                        positions[2],
                                        StringResources.GetString(16470),
                                        positions[4] }));
                                }
                                resultReader.Close();
                            }
                        }
                        gpsWriter.Close();

                        string resultFolder = resultFolders[regionIndex];
                        // Returns false when the tree result files are missing; the rest of this
                        // folder's output is then skipped, while the GPS file stays.
                        if (LoadAnalysisResult(resultFolder, saveFolder, dataName))
                        {
                            // Runs after LoadAnalysisResult because it adds to the trees already
                            // loaded and saves the data again over the first save.
                            LoadKuiResult(resultFolder + Path.DirectorySeparatorChar + KuiResultFileName, kuiToRyuboku_, saveFolder, dataName);

                            float heightOffset = (float)(baseDbh - analyzeDbh);
                            OWLSetting setting = OWLSetting.LoadSetting();

                            string pcdSource = resultFolder + Path.DirectorySeparatorChar + Const.PCD_FILENAME;
                            string pcdDest = callerNode.GetChildNodePath(dataName) + Path.DirectorySeparatorChar + Const.PCD_FILENAME;
                            // CopyResultFile copies only when both the source file and the data
                            // folder exist; UIOption.AllDialogs shows the copy progress and error
                            // dialogs.
                            CopyResultFile(pcdSource, pcdDest, dataName);

                            string copySource = resultFolder + Path.DirectorySeparatorChar + CopyResultFileName;
                            string copyDest = callerNode.GetChildNodePath(dataName) + Path.DirectorySeparatorChar + CopyResultFileName;
                            CopyResultFile(copySource, copyDest, dataName);

                            // 樹高を補正して立木ファイルを書き出す
                            string treeSource = resultFolder + Path.DirectorySeparatorChar + TreeResultFileName;
                            string treeDest = callerNode.GetChildNodePath(dataName) + Path.DirectorySeparatorChar + TreeOutputFileName;
                            StreamWriter treeWriter = new StreamWriter(treeDest);
                            StreamReader treeReader = new StreamReader(treeSource);
                            if (!treeReader.EndOfStream)
                            {
                                string line = string.Empty;
                                while (!treeReader.EndOfStream)
                                {
                                    line = treeReader.ReadLine();
                                    if (line[0] != ResourceTables.GetInt(75))
                                    {
                                        break;
                                    }
                                }
                                while (line != null && line[0] != ResourceTables.GetInt(75))
                                {
                                    string[] values = Convert.ToString(line).Split(new char[] { (char)ResourceTables.GetInt(37) }).Where(s => s != "").ToArray();
                                    // Rows whose column 6 equals StringResources.GetString(30186)
                                    // are dropped when IsExcludeUnclassified is set; column 6
                                    // equal to StringResources.GetString(30185) is replaced when
                                    // IsIncludeSubClass is set.
                                    if (values[6] != StringResources.GetString(30186) || !setting.IsExcludeUnclassified)
                                    {
                                        if (values[6] == StringResources.GetString(30185) && setting.IsIncludeSubClass)
                                        {
                                            values[6] = StringResources.GetString(20797);
                                        }
                                        // The height column gets the offset but no scaling here:
                                        // "12.5" with an offset of 0.1 is written as 12.6.
                                        float height = float.Parse(values[4]);
                                        height += heightOffset;
                                        values[4] = height.ToString();
                                        treeWriter.WriteLine(string.Join(StringResources.GetString(16470), values));
                                    }
                                    line = treeReader.ReadLine();
                                }
                            }
                            treeReader.Close();
                            treeWriter.Close();

                            // 計測位置ファイルにデータファイル名を付けて書き出す
                            string positionSource = resultFolder + Path.DirectorySeparatorChar + ScanPositionFileName;
                            string positionDest = callerNode.GetChildNodePath(dataName) + Path.DirectorySeparatorChar + ScanPositionFileName;
                            StreamWriter positionWriter = new StreamWriter(positionDest);
                            StreamReader positionReader = new StreamReader(positionSource);
                            if (!positionReader.EndOfStream)
                            {
                                positionReader.ReadLine();
                                int positionIndex = 0;
                                while (!positionReader.EndOfStream)
                                {
                                    string positionLine = positionReader.ReadLine();
                                    string[] items = positionLine.Split(new char[] { (char)ResourceTables.GetInt(67) });
                                    for (int i = 0; i < items.Length - 1; ++i)
                                    {
                                        items[i] = items[i].Replace(StringResources.GetString(30188), "");
                                    }
                                    items[0] = positionIndex.ToString();
                                    // There must be at least as many file names in the region as
                                    // position lines; otherwise the index goes out of range and
                                    // the catch ends the run as a failure.
                                    items[items.Length - 1] = StringResources.GetString(30176)
                                        + regionFiles[regionIndex].Split(new char[] { (char)ResourceTables.GetInt(67) })[positionIndex]
                                        + StringResources.GetString(30178);
                                    positionIndex++;
                                    positionWriter.WriteLine(string.Join(StringResources.GetString(16470), items));
                                }
                            }
                            positionReader.Close();
                            positionWriter.Close();

                            // Trunk shape results are saved into the data folder of this region.
                            LoadHosoriResult(resultFolder, callerNode.GetChildNodePath(dataName));
                        }
                    }

                    // Merge time runs from the tick count reset at the end of the first stage.
                    mergeAnalyzeTime = (Environment.TickCount - startTickCount) / ResourceTables.GetInt(109);
                    analyzeFileNum = targetFileNum;
                    // Both flags false makes OnDataMergeEnd return DialogResult.OK and keep the
                    // created folders.
                    ChangeDialogState(false, false);
                }

                this.UseWaitCursor = false;
            }
            catch (Exception err)
            {
                // The message is shown before ChangeDialogState, because that call closes the
                // dialog and deletes the created folders.
                mergeAnalyzeTime = 0;
                MessageBox.Show(err.Message);
                ChangeDialogState(false, true);
            }
        }
        #endregion

        /// <summary>
        /// 解析終了を通知する
        /// </summary>
        private void ChangeDialogState(bool tanbokuFinished, bool mergeFinished)
        {
            // Packs the two flags and both result codes; the event handler runs synchronously, so
            // the dialog is closed when this returns.
            AnalysisStatusEventArgs args = new AnalysisStatusEventArgs();
            args.SetTanbokuFinished(tanbokuFinished);
            args.SetMergeFinished(mergeFinished);
            args.SetTanbokuErrorCode(singleResultCode);
            args.SetMergeErrorCode(multiResultCode);
            if (DataMergeEndEventHandler != null)
            {
                DataMergeEndEventHandler(this, args);
            }
        }

        /// <summary>
        /// 解析結果ファイルをコピーする
        /// </summary>
        private void CopyResultFile(string sourcePath, string destPath, string dataName)
        {
            // A missing source or data folder makes this return without copying or reporting
            // anything.
            if (File.Exists(sourcePath))
            {
                if (Directory.Exists(callerNode.GetChildNodePath(dataName)))
                {
                    Microsoft.VisualBasic.FileIO.FileSystem.CopyFile(sourcePath, destPath, Microsoft.VisualBasic.FileIO.UIOption.AllDialogs);
                }
            }
        }

        /// <summary>
        /// 解析終了時にダイアログを閉じる
        /// </summary>
        private void OnDataMergeEnd(object sender, EventArgs e)
        {
            // Both flags false gives OK; tanbokuFinished gives Cancel and mergeFinished gives No;
            // in the last two cases every listed folder is deleted with its contents first.
            AnalysisStatusEventArgs status = e as AnalysisStatusEventArgs;
            if (!status.IsTanbokuFinished() && !status.IsMergeFinished())
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                foreach (DirectoryInfo directoryInfo in directoryInfoList)
                {
                    directoryInfo.Delete(true);
                }

                if (status.IsTanbokuFinished())
                {
                    this.DialogResult = DialogResult.Cancel;
                }
                else if (status.IsMergeFinished())
                {
                    this.DialogResult = DialogResult.No;
                }
            }
            // Close is called after DialogResult is set, for every outcome.
            this.Close();
        }

        /// <summary>
        /// 解析結果から立木、計測位置、GPSデータを読み込み調査データを保存する
        /// </summary>
        private bool LoadAnalysisResult(string resultFolder, string saveFolder, string dataName)
        {
            // The trees, scan points, scan heights and GPS entries are cleared first because the
            // same ChosaData is reused for each region.
            OWLSetting setting = OWLSetting.LoadSetting();
            chosaData.Ryubokus.Clear();
            chosaData.ScanPoints.Clear();
            chosaData.ScanHeights.Clear();
            chosaData.GpsDatas.Clear();

            string[] resultFiles = new string[3];
            resultFiles[0] = resultFolder + Path.DirectorySeparatorChar + TreeResultFileName;
            resultFiles[1] = resultFolder + Path.DirectorySeparatorChar + TreeSubResultFileName;
            resultFiles[2] = resultFolder + Path.DirectorySeparatorChar + GroundResultFileName;

            // Only the two tree files are checked; a missing ground file makes the StreamReader
            // below throw, which ends in the caller's catch.
            if (!File.Exists(resultFiles[0]) || !File.Exists(resultFiles[1]))
            {
                MessageBox.Show(StringResources.GetString(29517), StringResources.GetString(17309), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            string treeSpecies = string.Empty;
            List<ArrayList> fileLines = new List<ArrayList>();
            List<List<string[]>> fileRows = new List<List<string[]>>();
            for (int i = 0; i < resultFiles.Count(); ++i)
            {
                fileLines.Add(new ArrayList());
                fileRows.Add(new List<string[]>());
                using (StreamReader reader = new StreamReader(resultFiles[i], Encoding.GetEncoding(StringResources.GetString(30089))))
                {
                    string line = "";
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (!line.StartsWith(StringResources.GetString(30207)))
                        {
                            fileLines[i].Add(line);
                        }
                    }
                }
            }

            // Without a species option, treeSpecies is null and matches no list entry, so every
            // tree gets the unknown species.
            if (chosaData.OptionData.ContainsKey(Const.OPTION_DATA_KEY_JYUSHU))
            {
                treeSpecies = chosaData.OptionData[Const.OPTION_DATA_KEY_JYUSHU];
            }
            else
            {
                treeSpecies = null;
            }

            // Only row 0, column 1 of the ground file is used, as the base height of every tree;
            // an empty ground file makes that lookup throw at the first tree kept.
            for (int i = 0; i < fileLines[2].Count; ++i)
            {
                fileRows[2].Add(Convert.ToString(fileLines[2][i]).Split(new char[] { (char)ResourceTables.GetInt(37) }).Where(s => s != "").ToArray());
            }

            OWLSetting limitSetting = OWLSetting.LoadSetting();
            // A disabled limit falls back to ResourceTables.GetFloat(3).
            float minChokei = limitSetting.IsMinChokeiEnabled ? limitSetting.MinChokei : ResourceTables.GetFloat(3);
            float minJyuko = limitSetting.IsMinJyukoEnabled ? limitSetting.MinJyuko : ResourceTables.GetFloat(3);
            float heightOffset = (float)(baseDbh - analyzeDbh);
            ZaisekiCalcManager calcManager = ZaisekiCalcManager.GetInstance();
            ArrayList jyushuList = calcManager.GetJyushuList(prefecture, city);

            for (int row = 0; row < fileLines[0].Count; ++row)
            {
                fileRows[0].Add(Convert.ToString(fileLines[0][row]).Split(new char[] { (char)ResourceTables.GetInt(37) }).Where(s => s != "").ToArray());
                string[] values = fileRows[0][row];

                // Class -1 rows are dropped only when IsExcludeUnclassified is set.
                if (int.Parse(values[6]) == -1 && setting.IsExcludeUnclassified)
                {
                    continue;
                }

                Ryuboku ryuboku = new Ryuboku();
                // The diameter is column 3 over ResourceTables.GetFloat(4); the height is column 4
                // plus the offset over ResourceTables.GetFloat(20); both are then checked against
                // the limits.
                float chokei = float.Parse(values[3]) / ResourceTables.GetFloat(4);
                float jyuko = (float.Parse(values[4]) + heightOffset) / ResourceTables.GetFloat(20);
                // The negated comparisons also drop a NaN value, since any comparison with NaN is
                // false.
                if (!(chokei <= ResourceTables.GetFloat(13)))
                {
                    continue;
                }
                if (!(chokei >= minChokei))
                {
                    continue;
                }
                if (!(jyuko >= minJyuko))
                {
                    continue;
                }

                // Numbers are shifted from 0-based to 1-based; X is the negated column 2 and Y is
                // column 1, both scaled, so with columns 1 and 2 at 300 and 500 the point is
                // (-500, 300) over the scale.
                ryuboku.No = int.Parse(values[0]) + 1;
                ryuboku.X = -float.Parse(values[2]) / ResourceTables.GetFloat(20);
                ryuboku.Y = float.Parse(values[1]) / ResourceTables.GetFloat(20);
                ryuboku.Chokei = chokei;
                ryuboku.Jyuko = (float.Parse(values[4]) + heightOffset) / ResourceTables.GetFloat(20);
                ryuboku.CrownDiameter = float.Parse(values[5]) / ResourceTables.GetFloat(4);
                ryuboku.Z = float.Parse(values[7]) / ResourceTables.GetFloat(20);
                ryuboku.BaseZ = (float.Parse(fileRows[2][0][1]) + heightOffset) / ResourceTables.GetFloat(20);
                // The reflector number's column index comes from ResourceTables.GetInt(10).
                ryuboku.ReflectorNo = int.Parse(values[ResourceTables.GetInt(10)]);
                int jyushuIndex = -1;
                int treeClass = int.Parse(values[6]);

                // Species and volumes are set only for class 0, or for the class from
                // ResourceTables.GetInt(210) when IsIncludeSubClass is set.
                if (treeClass == 0 || (treeClass == ResourceTables.GetInt(210) && setting.IsIncludeSubClass))
                {
                    if (jyushuList.Count == 0)
                    {
                        ryuboku.Jyushu = Const.RYUBOKU_JYUSHU_FUMEI;
                    }
                    else
                    {
                        for (int i = 0; i < jyushuList.Count; ++i)
                        {
                            if (Convert.ToString(jyushuList[i]) == treeSpecies)
                            {
                                jyushuIndex = i;
                                break;
                            }
                        }
                    }

                    // A species is used only when found in the list for the prefecture and city
                    // and the tree's Status equals the normal status.
                    if (jyushuIndex == -1 || ryuboku.Status != Const.RYUBOKU_STATUS_NORMAL)
                    {
                        ryuboku.Jyushu = Const.RYUBOKU_JYUSHU_FUMEI;
                        ryuboku.JyushuName = string.Empty;
                        ryuboku.Zaiseki = ResourceTables.GetFloat(3);
                    }
                    else
                    {
                        // The species number is its 1-based position in the list.
                        ryuboku.Jyushu = jyushuIndex + 1;
                        string jyushuName = Convert.ToString(jyushuList[jyushuIndex]);
                        double zaiseki = ResourceTables.GetDouble(0);
                        double riyoZaiseki = ResourceTables.GetDouble(0);
                        // The usable volume uses the diameter from GetChokei for the data's
                        // KatuyakuType and the total volume uses the raw diameter; carbon is then
                        // computed from each volume.
                        calcManager.CalcZaiseki(prefecture, city, jyushuName, ryuboku.GetChokei((OwlUtility.KatuyakuType)chosaData.KatuyakuType), ryuboku.Jyuko, ref riyoZaiseki);
                        calcManager.CalcZaiseki(prefecture, city, jyushuName, ryuboku.Chokei, ryuboku.Jyuko, ref zaiseki);
                        ryuboku.Zaiseki = (float)zaiseki;
                        ryuboku.RiyoZaiseki = (float)riyoZaiseki;
                        ryuboku.JyushuName = jyushuName;
                        double tanso = ResourceTables.GetDouble(0);
                        double riyoTanso = ResourceTables.GetDouble(0);
                        calcManager.CalcTanso(zaiseki, 0, jyushuName, ref tanso);
                        calcManager.CalcTanso(riyoZaiseki, 0, jyushuName, ref riyoTanso);
                        ryuboku.Tanso = (float)tanso;
                        ryuboku.RiyoTanso = (float)riyoTanso;
                    }
                }
                else
                {
                    ryuboku.Jyushu = Const.RYUBOKU_JYUSHU_FUMEI;
                    ryuboku.JyushuName = string.Empty;
                    ryuboku.Zaiseki = ResourceTables.GetFloat(3);
                }

                // 反射材ごとの処理を反映する
                if (ryuboku.ReflectorNo > 0 && ryuboku.ReflectorNo <= 3)
                {
                    object[] behavior = (object[])reflecterBefavior[ryuboku.ReflectorNo - 1];
                    if ((int)behavior[0] != Const.REFLECTER_BEHAVIOR_NONE)
                    {
                        if ((int)behavior[0] == Const.REFLECTER_BEHAVIOR_PENDING)
                        {
                            ryuboku.SetFlag(Ryuboku.Flag.Horyu, true);
                        }
                        else if ((int)behavior[0] == Const.REFLECTER_BEHAVIOR_AREA)
                        {
                            ryuboku.SetFlag(Ryuboku.Flag.Kuikigai, true);
                        }
                        else if ((int)behavior[0] == Const.REFLECTER_BEHAVIOR_KANBATSU)
                        {
                            ryuboku.SetFlag(Ryuboku.Flag.Kanbatsu, true);
                        }
                        else if ((int)behavior[0] == Const.REFLECTER_BEHAVIOR_KOSON)
                        {
                            ryuboku.Status = Const.RYUBOKU_STATUS_KOSON;
                        }
                        else if ((int)behavior[0] == Const.REFLECTER_BEHAVIOR_BYOGAICHU)
                        {
                            ryuboku.Status = Const.RYUBOKU_STATUS_BYOCHUGAI;
                        }
                        else if ((int)behavior[0] == Const.REFLECTER_BEHAVIOR_COMMENT)
                        {
                            ryuboku.Comment = (string)behavior[1];
                        }
                        else if ((int)behavior[0] == Const.REFLECTER_BEHAVIOR_DELETE)
                        {
                            ryuboku.SetFlag(Ryuboku.Flag.Sakujo, true);
                        }
                    }
                }
                chosaData.Ryubokus.Add(ryuboku);
            }

            // 計測位置を読み込む
            string positionPath = resultFolder + Path.DirectorySeparatorChar + ScanPositionFileName;
            if (File.Exists(positionPath))
            {
                StreamReader positionReader = new StreamReader(positionPath);
                positionReader.ReadLine();
                while (!positionReader.EndOfStream)
                {
                    string positionLine = positionReader.ReadLine();
                    string[] positions = Convert.ToString(positionLine).Split(new char[] { (char)ResourceTables.GetInt(67) });
                    PointF point = new PointF();
                    point.X = -float.Parse(positions[2]) / ResourceTables.GetFloat(20);
                    point.Y = float.Parse(positions[1]) / ResourceTables.GetFloat(20);
                    float height = float.Parse(positions[3]) / ResourceTables.GetFloat(20);
                    chosaData.ScanPoints.Add(point);
                    chosaData.ScanHeights.Add(height);
                    chosaData.GpsDatas.Add(new GpsData());
                }
                positionReader.Close();
            }

            // GPSデータを読み込む
            string gpsPath = callerNode.GetChildNodePath(dataName) + Path.DirectorySeparatorChar + GpsFileName;
            if (File.Exists(gpsPath))
            {
                StreamReader gpsReader = new StreamReader(gpsPath);
                while (!gpsReader.EndOfStream)
                {
                    string gpsLine = gpsReader.ReadLine();
                    string[] gpsValues = Convert.ToString(gpsLine).Split(new char[] { (char)ResourceTables.GetInt(67) });
                    int index = int.Parse(gpsValues[0]);
                    if (index > chosaData.GpsDatas.Count - 1)
                    {
                        break;
                    }
                    chosaData.GpsDatas[index] = new GpsData(double.Parse(gpsValues[1]), double.Parse(gpsValues[2]), ResourceTables.GetDouble(0), double.Parse(gpsValues[3]));
                }
                gpsReader.Close();
            }

            chosaData.City = city;
            chosaData.Prefecture = prefecture;
            // Saved under the data name plus the extension from StringResources.GetString(22984);
            // LoadKuiResult later writes the same path again.
            OwlUtility.SaveChosaData(string.Concat(saveFolder, Path.DirectorySeparatorChar, dataName, StringResources.GetString(22984)), chosaData);
            return true;
        }

        /// <summary>
        /// 進捗の更新
        /// </summary>
        private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Progress can still be reported after the dialog has closed.
            if (this.IsDisposed)
            {
                return;
            }
            SetProgressValue(e.ProgressPercentage);
            SetProgressMessage(Convert.ToString(e.UserState));
        }

        /// <summary>
        /// キャンセルボタン押下
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // CancelAsync only sets CancellationPending; the first stage checks it between steps,
            // so the label stays until the worker finishes.
            backgroundWorker.CancelAsync();
            ((Button)sender).Enabled = false;
            cancelingLabel.Show();
        }

        /// <summary>
        /// 杭の解析結果を読み込み調査データを保存する
        /// </summary>
        private void LoadKuiResult(string kuiFilePath, bool kuiToRyuboku, string saveFolder, string dataName)
        {
            // Stakes are cleared even when no stake file exists; in that case the earlier save
            // stays as it is.
            List<Kui> kuis = chosaData.Kuis;
            kuis.Clear();

            if (!File.Exists(kuiFilePath))
            {
                return;
            }

            int kuiNo = 0;
            using (StreamReader reader = new StreamReader(kuiFilePath))
            {
                string line = string.Empty;
                while (!reader.EndOfStream)
                {
                    line = reader.ReadLine();
                    if (line.StartsWith(StringResources.GetString(30207)))
                    {
                        continue;
                    }
                    // kuiNo counts only non-comment lines, so stakes are numbered 1, 2, 3 in file
                    // order.
                    kuiNo = kuiNo + 1;

                    string[] values = Convert.ToString(line).Split(new char[] { (char)ResourceTables.GetInt(37) }).Where(s => s != "").ToArray();
                    // Stake columns put Y in column 0 and the negated X in column 1, scaled like
                    // the trees; the height gets the same offset.
                    float x = -float.Parse(values[1]) / ResourceTables.GetFloat(20);
                    float y = float.Parse(values[0]) / ResourceTables.GetFloat(20);
                    float z = float.Parse(values[4]) / ResourceTables.GetFloat(20);
                    float heightOffset = (float)(baseDbh - analyzeDbh);
                    float height = (float.Parse(values[3]) + heightOffset) / ResourceTables.GetFloat(20);

                    if (kuiToRyuboku)
                    {
                        Ryuboku ryuboku = new Ryuboku();
                        int no = 1;
                        if (chosaData.Ryubokus.Count > 0)
                        {
                            // A stake turned into a tree continues after the highest tree number:
                            // with trees up to 12, stakes become 13, 14 and so on; its stake
                            // height is not used.
                            no = chosaData.Ryubokus.Max(r => r.No) + 1;
                        }
                        ryuboku.No = no;
                        ryuboku.X = x;
                        ryuboku.Y = y;
                        ryuboku.Z = z;
                        ryuboku.Chokei = kuiChokei;
                        ryuboku.Jyuko = kuiJyuko;
                        ryuboku.SetFlag(Ryuboku.Flag.Kui, true);
                        chosaData.Ryubokus.Add(ryuboku);
                    }
                    else
                    {
                        Kui kui = new Kui();
                        kui.No = kuiNo;
                        kui.X = x;
                        kui.Y = y;
                        kui.Z = z;
                        kui.Height = height;
                        chosaData.Kuis.Add(kui);
                    }
                }
            }

            // Saves to the same path as LoadAnalysisResult, so this version, with stakes, is the
            // one that remains.
            OwlUtility.SaveChosaData(string.Concat(saveFolder, Path.DirectorySeparatorChar, dataName, StringResources.GetString(22984)), chosaData);
        }

        /// <summary>
        /// 幹形状の解析結果を読み込み保存する
        /// </summary>
        private void LoadHosoriResult(string resultFolder, string saveFolder)
        {
            // No matching file means nothing is written for trunk shapes.
            string[] hosoriFiles = Directory.GetFiles(resultFolder, StringResources.GetString(29651));
            if (hosoriFiles.Count() == 0)
            {
                return;
            }

            Hosori hosori = new Hosori();
            for (int i = 0; i < hosoriFiles.Length; ++i)
            {
                string hosoriFile = hosoriFiles[i];
                string[] nameItems = Path.GetFileNameWithoutExtension(hosoriFile).Split(new char[] { (char)ResourceTables.GetInt(148) });
                // The file name is split on the character from ResourceTables.GetInt(148); its
                // third item plus one is the tree number, matching the 1-based tree numbers.
                int treeNo = int.Parse(nameItems[2]) + 1;
                HosoriItem item = new HosoriItem(treeNo);

                using (StreamReader reader = new StreamReader(hosoriFile, Encoding.GetEncoding(StringResources.GetString(30089))))
                {
                    string line = string.Empty;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (!line.StartsWith(StringResources.GetString(30207)))
                        {
                            try
                            {
                                // Values are used unscaled, with X negated from column 3 and Y
                                // from column 2; a line that fails to parse or is too short is
                                // skipped by the empty catch.
                                string[] values = Convert.ToString(line).Split(new char[] { (char)ResourceTables.GetInt(37) }).Where(s => s != "").ToArray();
                                float takasa = float.Parse(values[0]);
                                float chokei = float.Parse(values[1]);
                                float x = -float.Parse(values[3]);
                                float y = float.Parse(values[2]);
                                float z = float.Parse(values[4]);
                                item.TakasaChokeis.Add(new TakasaChokei(takasa, chokei, ResourceTables.GetFloat(3), x, y, z));
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                hosori.HosoriItems.Add(item);
            }

            // All items go into one file in the data folder, named by
            // StringResources.GetString(30677).
            ConfigSaver.Serialize(saveFolder + Path.DirectorySeparatorChar + StringResources.GetString(30677), typeof(Hosori), hosori);
        }

    }
}
