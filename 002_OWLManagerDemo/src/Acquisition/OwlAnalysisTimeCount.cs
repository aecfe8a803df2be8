/*
 * Keeps a running average of processing time per size unit for two kinds of work, tree analysis
 * (Tanboku) and merge, and turns those averages into time estimates. Each Put method turns one
 * measured time and total file size into a per-unit sample and folds it into its own average,
 * weighted by its own call counter. The Get methods multiply a rate derived from a file size by
 * the matching average, and GetPredictionTime adds the two estimates. Until a Put method has run
 * for a kind, that kind's average is 0 and so is its estimate.
 */
using System.Collections.Generic;

namespace OWLManager.Acquisition
{
    public class OwlAnalysisTimeCount
    {
        /// <summary>
        /// 立木解析時間
        /// </summary>
        private double _previousAnalyzeTime = 0;
        /// <summary>
        /// 立木解析回数
        /// </summary>
        private int _tanbokuCount = 0;
        /// <summary>
        /// マージ回数
        /// </summary>
        private int _mergeCount = 0;
        /// <summary>
        /// 前回の解析時間
        /// </summary>
        public double PreviousAnalyzeTime
        {
            get { return _previousAnalyzeTime; }
            set { _previousAnalyzeTime = value; }
        }
        /// <summary>
        /// 立木解析回数
        /// </summary>
        public int TanbokuCount
        {
            // The counter sets how much weight the stored average gets in the next PutTanbokuTime
            // call. Setting it to 0 makes the next sample replace the average outright, because
            // the old average is multiplied by count minus 1.
            get { return _tanbokuCount; }
            set { _tanbokuCount = value; }
        }
        /// <summary>
        /// マージ回数
        /// </summary>
        public int MergeCount
        {
            get { return _mergeCount; }
            set { _mergeCount = value; }
        }
        /// <summary>
        /// 直近処理数合計用
        /// </summary>
        public List<long> FileSizeList
        {
            get { return _fileSizeList; }
            set { _fileSizeList = value; }
        }
        private List<long> _fileSizeList = new List<long>();


        /// <summary>
        /// 直近のファイルサイズの合計(立木解析ファイル)
        /// </summary>
        private long _previousTotalFileSize = 0;
        /// <summary>
        /// 立木解析ファイルサイズKBあたりにかかる処理時間(秒)の平均
        /// </summary>
        private double _tanbokuAveTimePerKB = 0;
        /// <summary>
        /// 直近のファイルサイズの合計(立木解析ファイル)
        /// </summary>
        public long PreviousTotalFileSize
        {
            get { return _previousTotalFileSize; }
            set { _previousTotalFileSize = value; }
        }
        /// <summary>
        /// 立木解析ファイルサイズKBあたりにかかる処理時間(秒)の平均
        /// </summary>
        public double TanbokuAveTimePerKB
        {
            // Writing this seeds the estimate directly. The next PutTanbokuTime treats it as the
            // mean of TanbokuCount earlier samples.
            get { return _tanbokuAveTimePerKB; }
            set { _tanbokuAveTimePerKB = value; }
        }

        /// <summary>
        /// ファイルサイズKBあたりにかかる処理時間(秒)の平均　(マージ)
        /// </summary>
        private double _mergeAveTimePerKB = 0;
        /// <summary>
        /// ファイルサイズKBあたりにかかる処理時間(秒)の平均　(マージ)
        /// </summary>
        public double MergeAveTimePerKB
        {
            get { return _mergeAveTimePerKB; }
            set { _mergeAveTimePerKB = value; }
        }

        /// <summary>
        /// 立木メンテナンスにかかった時間をセットします。
        /// </summary>
        /// <param name="analyzeTime"></param>
        /// <param name="totalFileSize"></param>
        public void PutTanbokuTime(double analyzeTime, long totalFileSize)
        {
            // Adding one unit before dividing makes the rate equal size/UNIT_KB + 1. A size of 3 ×
            // UNIT_KB gives rate 4, and a zero size gives 1 instead of 0, so the division below
            // does not divide by zero.
            double rate = (totalFileSize + Const.UNIT_KB) / Const.UNIT_KB;

            double timePerMB = analyzeTime / rate;

            // This is an incremental mean: the old average times the previous count, plus the new
            // sample, divided by the new count. An average of 2.0 after one call, plus a sample of
            // 4.0, gives (2.0 × 1 + 4.0) / 2 = 3.0.
            _tanbokuCount++;
            double timePerMBAll = _tanbokuAveTimePerKB * (_tanbokuCount - 1) + timePerMB;
            _tanbokuAveTimePerKB = timePerMBAll / _tanbokuCount;
        }

        /// <summary>
        /// マージにかかった時間をセットします。
        /// </summary>
        /// <param name="analyzeTime"></param>
        /// <param name="totalFileSize"></param>
        public void PutMergeTime(double analyzeTime, long totalFileSize)
        {
            // Uses the same rate and averaging as PutTanbokuTime, but with the merge counter and
            // average, so the two estimates never mix.
            double rate = (totalFileSize + Const.UNIT_KB) / Const.UNIT_KB;

            double timePerMB = analyzeTime / rate;

            _mergeCount++;
            double timePerMBAll = _mergeAveTimePerKB * (_mergeCount - 1) + timePerMB;
            _mergeAveTimePerKB = timePerMBAll / _mergeCount;
        }

        /// <summary>
        /// 立木解析にかかる時間予想値（秒）
        /// </summary>
        /// <param name="totalFileSize"></param>
        /// <returns></returns>
        public int GetTanbokuAnalysisTime(long totalFileSize)
        {
            double rate = (totalFileSize + Const.UNIT_KB) / Const.UNIT_KB;

            // The cast to int truncates toward zero, so an estimate of 9.9 seconds returns 9.
            return (int)(rate * _tanbokuAveTimePerKB);            
        }

        /// <summary>
        /// マージにかかる時間予想値（秒）
        /// </summary>
        /// <param name="totalFileSize"></param>
        /// <returns></returns>
        public int GetMergeAnalysisTime(long totalFileSize)
        {
            double rate = (totalFileSize + Const.UNIT_KB) / Const.UNIT_KB;

            return (int)(rate * _mergeAveTimePerKB);            
        }

        /// <summary>
        /// 残時間概算値（秒）
        /// </summary>
        /// <param name="totalFileSize"></param>
        /// <returns></returns>
        public int GetPredictionTime(long totalFileSize)
        {
            // Each part is truncated before the sum, so 2.6 + 3.6 gives 2 + 3 = 5, not 6.
            return (GetTanbokuAnalysisTime(totalFileSize) + GetMergeAnalysisTime(totalFileSize));
        }
    }
}
