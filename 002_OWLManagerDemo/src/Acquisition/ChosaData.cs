/*
 * Holds one dataset's state (source file names, GPS and XY/Z point lists, Ryuboku records,
 * selection vertices, Kui entries, three filter ranges and map and area settings) as read-write
 * properties over private fields. Load passes a path to OWLRyubokuChart.LoadChosaData, which
 * builds the instance. Many [XmlIgnore] alias properties and Get methods reach the same backing
 * fields under other names, so all names for a list read and replace one shared instance. The
 * counting and min/max methods walk RyubokuList, skip entries that Ryuboku.IsDelete reports, and
 * read per-record values through Ryuboku static helpers or Ry_Calc.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using OWLManager.UT;
using OWLManager.Acquisition;
using System.Drawing;

namespace OWLManager.Acquisition
{
    /// <summary>
    /// Every collection field starts as an empty instance, so a freshly built object can be
    /// enumerated without null checks; the setters accept whatever is assigned, null included.
    /// </summary>
    public class ChosaData
    {
        private int mDataVersion;
        /// <summary>
        /// Set to the clock time when the object is constructed; a value assigned later, such as
        /// one read back from a file, replaces it.
        /// </summary>
        private DateTime mCreateDate = DateTime.Now;
        private string mDataName = string.Empty;
        /// <summary>
        /// Free-form string pairs exposed as OptionData; SerializableDictionary is the project's
        /// type, not a System.Collections one.
        /// </summary>
        private SerializableDictionary<string, string> mOptionData = new SerializableDictionary<string, string>();
        /// <summary>
        /// Published as UseMeasureFilename and also through FileNames, DataFileNameList,
        /// ImportFiles and GetOwlFileName, all of which return or replace this same list.
        /// </summary>
        private List<string> mWzFilename = new List<string>();

        /// <summary>
        /// LonLatList, with aliases Gpss, GpsDatas, GpsDataList, GetGpsDataList and the read-only
        /// GpsDataCount.
        /// </summary>
        private List<GpsData> mLonLatList = new List<GpsData>();
        /// <summary>
        /// XyList, also reachable as ScanPoints, CourseList and GetKakusyuKansokuXYList; ZList on
        /// the next line is a separate list with no code here tying its length to this one.
        /// </summary>
        private List<PointF> mXyList = new List<PointF>();
        private List<float> mZList = new List<float>();

        /// <summary>
        /// 樹木情報データ
        /// </summary>
        private List<Ryuboku> mRybList = new List<Ryuboku>();

        /// <summary>
        /// 樹木（図化）情報データ
        /// </summary>
        private List<PointF> mRybSelectVertex = new List<PointF>();
        /// <summary>
        /// RyubokuSelectVertexListEx; the aliases VertexList, VertexLists, vertexList, TrackList
        /// and GetKakusyuRyuBokuSelectVertexListEx all point here.
        /// </summary>
        private List<VertexList> mRybSelectVertexEx = new List<VertexList>();

        private bool mIsProjectionAreaInput;
        private double mProjectionAreaInputWidth;
        private double mProjectionAreaInputHeight;
        private double mMapAngle;
        private double mUsedDBH;

        private bool mIsEnableChokeiFilter;
        /// <summary>
        /// All twelve bounds in the chokei, jyuko and yadaka groups start at -1, and each group has
        /// its own enable flag; nothing in this class reads these values, it only stores them.
        /// </summary>
        private int m_chokei_min = -1;
        private int m_chokei_max = -1;
        private int m_chokei_Maximum = -1;
        private int m_chokei_Minimum = -1;

        private bool mIsEnableJyukoFilter;
        private int m_jyuko_min = -1;
        private int m_jyuko_max = -1;
        private int m_jyuko_Maximum = -1;
        private int m_jyuko_Minimum = -1;

        private bool mIsEnableYadakaFilter;
        private int m_yadaka_min = -1;
        private int m_yadaka_max = -1;
        private int m_yadaka_Maximum = -1;
        private int m_yadaka_Minimum = -1;

        private bool mUseKatuyaku;
        /// <summary>
        /// Starts at 1 and is cast to OwlUtility.KatuyakuType in GetChokeiMinMax, so it has to stay
        /// a value that enum can hold.
        /// </summary>
        private int m_use_katuyaku_type = 1;
        private int mOwlNoShowType;

        private List<Kui> mKui = new List<Kui>();
        private string mPref = string.Empty;
        private double mSelectedFeatureArea;
        private string mCity = string.Empty;
        private int mVersion;
        private bool mShowDeleteRyuboku;

        private List<string> m_SelectedScanPosNameList = new List<string>();
        private bool mLinerConvexHull;
        private double mInterval;
        private int mTimeInterval;
        private double mDistance;

        public int DataVersion
        {
            get { return mDataVersion; }
            set { mDataVersion = value; }
        }

        public DateTime CreateDate
        {
            get { return mCreateDate; }
            set { mCreateDate = value; }
        }

        public string DataName
        {
            get { return mDataName; }
            set { mDataName = value; }
        }

        public SerializableDictionary<string, string> OptionData
        {
            get { return mOptionData; }
            set { mOptionData = value; }
        }

        /// <summary>
        /// The public name differs from the field name mWzFilename, so searching for the property
        /// will not find the field.
        /// </summary>
        public List<string> UseMeasureFilename
        {
            get { return mWzFilename; }
            set { mWzFilename = value; }
        }

        public List<GpsData> LonLatList
        {
            get { return mLonLatList; }
            set { mLonLatList = value; }
        }

        public List<PointF> XyList
        {
            get { return mXyList; }
            set { mXyList = value; }
        }

        public List<float> ZList
        {
            get { return mZList; }
            set { mZList = value; }
        }

        /// <summary>
        /// The getter returns the stored list itself, not a copy, so a caller that adds or removes
        /// entries changes what the count and min/max methods below see.
        /// </summary>
        public List<Ryuboku> RyubokuList
        {
            get { return mRybList; }
            set { mRybList = value; }
        }

        public List<PointF> RyubokuSelectVertexList
        {
            get { return mRybSelectVertex; }
            set { mRybSelectVertex = value; }
        }

        public List<VertexList> RyubokuSelectVertexListEx
        {
            get { return mRybSelectVertexEx; }
            set { mRybSelectVertexEx = value; }
        }

        public bool IsProjectionAreaInput
        {
            get { return mIsProjectionAreaInput; }
            set { mIsProjectionAreaInput = value; }
        }

        public double ProjectionAreaInputWidth
        {
            get { return mProjectionAreaInputWidth; }
            set { mProjectionAreaInputWidth = value; }
        }

        public double ProjectionAreaInputHeight
        {
            get { return mProjectionAreaInputHeight; }
            set { mProjectionAreaInputHeight = value; }
        }

        public double MapAngle
        {
            get { return mMapAngle; }
            set { mMapAngle = value; }
        }

        public double UsedDBH
        {
            get { return mUsedDBH; }
            set { mUsedDBH = value; }
        }

        public bool IsEnableChokeiFilter
        {
            get { return mIsEnableChokeiFilter; }
            set { mIsEnableChokeiFilter = value; }
        }

        public int ChokeiFilterMin
        {
            get { return m_chokei_min; }
            set { m_chokei_min = value; }
        }

        public int ChokeiFilterMax
        {
            get { return m_chokei_max; }
            set { m_chokei_max = value; }
        }

        public int ChokeiFilterMaximum
        {
            get { return m_chokei_Maximum; }
            set { m_chokei_Maximum = value; }
        }

        public int ChokeiFilterMinimum
        {
            get { return m_chokei_Minimum; }
            set { m_chokei_Minimum = value; }
        }

        public bool IsEnableJyukoFilter
        {
            get { return mIsEnableJyukoFilter; }
            set { mIsEnableJyukoFilter = value; }
        }

        public int JyukoFilterMin
        {
            get { return m_jyuko_min; }
            set { m_jyuko_min = value; }
        }

        public int JyukoFilterMax
        {
            get { return m_jyuko_max; }
            set { m_jyuko_max = value; }
        }

        public int JyukoFilterMaximum
        {
            get { return m_jyuko_Maximum; }
            set { m_jyuko_Maximum = value; }
        }

        public int JyukoFilterMinimum
        {
            get { return m_jyuko_Minimum; }
            set { m_jyuko_Minimum = value; }
        }

        public bool IsEnableYadakaFilter
        {
            get { return mIsEnableYadakaFilter; }
            set { mIsEnableYadakaFilter = value; }
        }

        public int YadakaFilterMin
        {
            get { return m_yadaka_min; }
            set { m_yadaka_min = value; }
        }

        public int YadakaFilterMax
        {
            get { return m_yadaka_max; }
            set { m_yadaka_max = value; }
        }

        public int YadakaFilterMaximum
        {
            get { return m_yadaka_Maximum; }
            set { m_yadaka_Maximum = value; }
        }

        public int YadakaFilterMinimum
        {
            get { return m_yadaka_Minimum; }
            set { m_yadaka_Minimum = value; }
        }

        public bool UseKatuyaku
        {
            get { return mUseKatuyaku; }
            set { mUseKatuyaku = value; }
        }

        /// <summary>
        /// Both KatuyakuType and katuyakuType forward here, so all three names share
        /// m_use_katuyaku_type.
        /// </summary>
        public int UseKatuyakuType
        {
            get { return m_use_katuyaku_type; }
            set { m_use_katuyaku_type = value; }
        }

        public int OwlNoShowType
        {
            get { return mOwlNoShowType; }
            set { mOwlNoShowType = value; }
        }

        public List<Kui> KuiList
        {
            get { return mKui; }
            set { mKui = value; }
        }

        public string Prefecture
        {
            get { return mPref; }
            set { mPref = value; }
        }

        public double SelectedFeatureArea
        {
            get { return mSelectedFeatureArea; }
            set { mSelectedFeatureArea = value; }
        }

        public string City
        {
            get { return mCity; }
            set { mCity = value; }
        }

        public int Version
        {
            get { return mVersion; }
            set { mVersion = value; }
        }

        public bool ShowDeleteRyuboku
        {
            get { return mShowDeleteRyuboku; }
            set { mShowDeleteRyuboku = value; }
        }

        public List<string> SelectedScanPosNameList
        {
            get { return m_SelectedScanPosNameList; }
            set { m_SelectedScanPosNameList = value; }
        }

        public bool LinerConvexHull
        {
            get { return mLinerConvexHull; }
            set { mLinerConvexHull = value; }
        }

        public double Interval
        {
            get { return mInterval; }
            set { mInterval = value; }
        }

        public int TimeInterval
        {
            get { return mTimeInterval; }
            set { mTimeInterval = value; }
        }

        public double Distance
        {
            get { return mDistance; }
            set { mDistance = value; }
        }

        /// <summary>
        /// 地図にプロットを表示するか
        /// </summary>
        public bool PlotVisible { get; set; } = true;

        #region 呼び出し側の名前（別名）

        /// <summary>
        /// Each alias carries [XmlIgnore], so XmlSerializer skips it and writes each value once,
        /// under the primary property. Adding a new alias without the attribute would serialize the
        /// same data a second time.
        /// </summary>
        [XmlIgnore]
        public string Name { get { return DataName; } set { DataName = value; } }

        [XmlIgnore]
        public int fileVersion { get { return DataVersion; } set { DataVersion = value; } }

        [XmlIgnore]
        public List<string> FileNames { get { return UseMeasureFilename; } set { UseMeasureFilename = value; } }

        [XmlIgnore]
        public List<string> DataFileNameList { get { return UseMeasureFilename; } set { UseMeasureFilename = value; } }

        [XmlIgnore]
        public List<string> ImportFiles { get { return UseMeasureFilename; } set { UseMeasureFilename = value; } }

        [XmlIgnore]
        public List<GpsData> Gpss { get { return LonLatList; } set { LonLatList = value; } }

        [XmlIgnore]
        public List<GpsData> GpsDatas { get { return LonLatList; } set { LonLatList = value; } }

        [XmlIgnore]
        public List<GpsData> GpsDataList { get { return LonLatList; } set { LonLatList = value; } }

        /// <summary>
        /// Reads LonLatList.Count every time; if LonLatList has been set to null, reading this
        /// throws.
        /// </summary>
        [XmlIgnore]
        public int GpsDataCount { get { return LonLatList.Count; } }

        [XmlIgnore]
        public List<PointF> ScanPoints { get { return XyList; } set { XyList = value; } }

        [XmlIgnore]
        public List<PointF> CourseList { get { return XyList; } set { XyList = value; } }

        [XmlIgnore]
        public List<float> ScanHeights { get { return ZList; } set { ZList = value; } }

        [XmlIgnore]
        public List<Ryuboku> Ryubokus { get { return RyubokuList; } set { RyubokuList = value; } }

        [XmlIgnore]
        public List<Ryuboku> ryubokuList { get { return RyubokuList; } set { RyubokuList = value; } }

        [XmlIgnore]
        public List<Ryuboku> AllRyuboku { get { return RyubokuList; } set { RyubokuList = value; } }

        [XmlIgnore]
        public List<PointF> pointList { get { return RyubokuSelectVertexList; } set { RyubokuSelectVertexList = value; } }

        [XmlIgnore]
        public List<VertexList> VertexList { get { return RyubokuSelectVertexListEx; } set { RyubokuSelectVertexListEx = value; } }

        [XmlIgnore]
        public List<VertexList> VertexLists { get { return RyubokuSelectVertexListEx; } set { RyubokuSelectVertexListEx = value; } }

        [XmlIgnore]
        public List<VertexList> vertexList { get { return RyubokuSelectVertexListEx; } set { RyubokuSelectVertexListEx = value; } }

        [XmlIgnore]
        public List<VertexList> TrackList { get { return RyubokuSelectVertexListEx; } set { RyubokuSelectVertexListEx = value; } }

        [XmlIgnore]
        public bool IsInputArea { get { return IsProjectionAreaInput; } set { IsProjectionAreaInput = value; } }

        [XmlIgnore]
        public double ChosaWidth { get { return ProjectionAreaInputWidth; } set { ProjectionAreaInputWidth = value; } }

        [XmlIgnore]
        public double ChosaLength { get { return ProjectionAreaInputHeight; } set { ProjectionAreaInputHeight = value; } }

        [XmlIgnore]
        public double Angle { get { return MapAngle; } set { MapAngle = value; } }

        [XmlIgnore]
        public int KatuyakuType { get { return UseKatuyakuType; } set { UseKatuyakuType = value; } }

        [XmlIgnore]
        public int katuyakuType { get { return UseKatuyakuType; } set { UseKatuyakuType = value; } }

        [XmlIgnore]
        public List<Kui> Kuis { get { return KuiList; } set { KuiList = value; } }

        [XmlIgnore]
        public List<Kui> kuiList { get { return KuiList; } set { KuiList = value; } }

        [XmlIgnore]
        public List<string> SelectedItems { get { return SelectedScanPosNameList; } set { SelectedScanPosNameList = value; } }

        /// <summary>
        /// These Get methods return the same list instances as the properties, so a change made
        /// through the result shows up in the stored data.
        /// </summary>
        public List<GpsData> GetGpsDataList()
        {
            return LonLatList;
        }

        public List<Ryuboku> GetRyubokuList()
        {
            return RyubokuList;
        }

        public List<PointF> GetKakusyuKansokuXYList()
        {
            return XyList;
        }

        public List<VertexList> GetKakusyuRyuBokuSelectVertexListEx()
        {
            return RyubokuSelectVertexListEx;
        }

        public List<string> GetOwlFileName()
        {
            return UseMeasureFilename;
        }

        public List<Kui> GetKuiList()
        {
            return KuiList;
        }

        #endregion

        /// <summary>
        /// A public parameterless constructor, which XmlSerializer needs to create instances; all
        /// defaults come from the field initializers.
        /// </summary>
        public ChosaData()
        {
        }

        /// <summary>
        /// 調査データを読み込みます（旧形式の頂点リストは変換します）
        /// </summary>
        /// <param name="loadPath">ファイルパス</param>
        /// <returns>調査データ</returns>
        public static ChosaData Load(string loadPath)
        {
            // Everything about reading the file, including any conversion, happens inside
            // LoadChosaData; this method adds nothing around that call.
            return OWLManager.OWLControl.OWLRyubokuChart.LoadChosaData(loadPath);
        }

        /// <summary>
        /// An entry counts only if it is selected, not deleted, not dead, and has status NORMAL or
        /// BYOCHUGAI. With isValidJyushu true, it must also have GetJyukoM above zero. Example: for
        /// three selected NORMAL entries where one has GetJyukoM 0, the result is 3 without the
        /// flag and 2 with it.
        /// </summary>
        public int GetSelectedRyubokuCount(bool isValidJyushu = false)
        {
            int cnt = 0;

            // Keeps a local reference to the list the property returns, so a replacement assigned
            // during the loop would not affect this pass.
            List<Ryuboku> tempRybList = RyubokuList;

            for (int i = 0; i < tempRybList.Count; i++)
            {
                if (!tempRybList[i].IsSelected)
                    continue;

                if (Ryuboku.IsDelete(tempRybList[i]))
                    continue;

                if (Ryuboku.IsDead(tempRybList[i]))
                    continue;

                // Only evaluated when the caller opts in; the default false skips the GetJyukoM
                // call.
                if (isValidJyushu && Ryuboku.GetJyukoM(tempRybList[i]) <= 0)
                    continue;

                // This runs after the earlier checks, so only a selected, live, non-deleted entry
                // with one of these two statuses is counted; any other status is left out.
                if (tempRybList[i].Status == Const.RYUBOKU_STATUS_NORMAL ||
                    tempRybList[i].Status == Const.RYUBOKU_STATUS_BYOCHUGAI)
                {
                    cnt += 1;
                }
            }

            return cnt;
        }

        /// <summary>
        /// Counts regardless of selection or status; only Ryuboku.IsDelete decides.
        /// </summary>
        public int GetDeletedRyubokuCount()
        {
            int cnt = 0;

            List<Ryuboku> tempRybList = RyubokuList;

            for (int i = 0; i < tempRybList.Count; i++)
            {
                if (Ryuboku.IsDelete(tempRybList[i]))
                {
                    cnt++;
                }
            }

            return cnt;
        }

        public int GetRyubokuCount()
        {
            return RyubokuList.Count;
        }

        /// <summary>
        /// Unlike the other loops here, this returns 0 when RyubokuList is null rather than
        /// dereferencing it.
        /// </summary>
        public int GetRyubokuCountExceptDeleted()
        {
            var cnt = 0;

            if (RyubokuList == null)
            {
                return cnt;
            }

            // Where is lazy, so Any and Count below each walk the list again; an empty result
            // stays at the initial 0.
            var rybList = RyubokuList.Where(e => !Ryuboku.IsDelete(e));
            if (rybList.Any())
            {
                cnt = rybList.Count();
            }

            return cnt;
        }

        /// <summary>
        /// Gives the smallest and largest chokei over non-deleted entries. With isKatuyaku true,
        /// each value comes from Ry_Calc using the stored UseKatuyakuType; otherwise it comes from
        /// Ryuboku.GetChokei. If every entry is deleted or the list is empty, both outputs keep
        /// their starting constants.
        /// </summary>
        public void GetChokeiMinMax(out float chokeiMin, out float chokeiMax, bool isKatuyaku)
        {
            // Min starts at RYUBOKU_NOT_SET and max at RYUBOKU_NOT_SET_MIN, so a real value
            // replaces each one only when it is lower or higher. Example: live values 12, 30 and
            // 18 give min 12 and max 30, provided the starting constants lie outside that range.
            chokeiMin = Const.RYUBOKU_NOT_SET;
            chokeiMax = Const.RYUBOKU_NOT_SET_MIN;

            List<Ryuboku> tempRybList = RyubokuList;

            for (int i = 0; i < tempRybList.Count; i++)
            {
                if (Ryuboku.IsDelete(tempRybList[i]))
                    continue;

                if (isKatuyaku)
                {
                    // The katuyaku value is computed twice per entry, once for each bound, so both
                    // calls must return the same result for the same input.
                    chokeiMin = Math.Min(Ry_Calc.CalcChokeiFromKatuyaku(tempRybList[i], (OwlUtility.KatuyakuType)UseKatuyakuType), chokeiMin);
                    chokeiMax = Math.Max(Ry_Calc.CalcChokeiFromKatuyaku(tempRybList[i], (OwlUtility.KatuyakuType)UseKatuyakuType), chokeiMax);
                }
                else
                {
                    // Deleted entries were already skipped above, so min and max here range over
                    // live entries of any status or selection state.
                    chokeiMin = Math.Min(Ryuboku.GetChokei(tempRybList[i]), chokeiMin);
                    chokeiMax = Math.Max(Ryuboku.GetChokei(tempRybList[i]), chokeiMax);
                }
            }
        }

        /// <summary>
        /// Same scan as GetChokeiMinMax with no katuyaku option, using Ryuboku.GetJyuko. With no
        /// non-deleted entries, both outputs stay at their starting constants.
        /// </summary>
        public void GetJyukoMinMax(out float jyukoMin, out float jyukoMax)
        {
            jyukoMin = Const.RYUBOKU_NOT_SET;
            jyukoMax = Const.RYUBOKU_NOT_SET_MIN;

            List<Ryuboku> tempRybList = RyubokuList;

            // 樹木情報数ループ
            for (int i = 0; i < tempRybList.Count; i++)
            {
                // Only deletion filters here; selected, dead and any-status entries still count
                // toward the range.
                if (Ryuboku.IsDelete(tempRybList[i]))
                    continue;

                jyukoMin = Math.Min(Ryuboku.GetJyuko(tempRybList[i]), jyukoMin);
                jyukoMax = Math.Max(Ryuboku.GetJyuko(tempRybList[i]), jyukoMax);
            }
        }
    }

    /// <summary>
    /// Internal to the assembly and holds no state; it only forwards the katuyaku chokei lookup.
    /// </summary>
    internal static class Ry_Calc
    {
        /// <summary>
        /// Returns whatever Ryuboku.GetKatuyakuChokei gives for the chosen type, with no further
        /// calculation or checks.
        /// </summary>
        public static float CalcChokeiFromKatuyaku(Ryuboku ryuboku, OwlUtility.KatuyakuType katuyakuType)
        {
            return ryuboku.GetKatuyakuChokei(katuyakuType);
        }
    }
}
