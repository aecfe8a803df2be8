/*
 * Holds the geographic state used to build a driftwood chart: a calculation origin, prefecture and
 * map-rotation settings, and two parallel sets of lists, one kept as acquired and one meant for
 * editing. Initialize fills both sets from a ChosaData and takes the origin from the first GPS
 * point and the first XY point. It then calls SetEditGisInfo, which can also be called alone to
 * rebuild only the edited set. A second group of properties gives other names to the same backing
 * fields, so a write through one name is seen through the other. Prefecture, city, angle, the bool
 * list and Kei are set by neither method.
 */
using System.Collections.Generic;
using OWLManager.Acquisition;
using OWLManager.UT;
using System.Drawing;
namespace OWLManager.OWLControl
{
    /// <summary>
    /// 流木帳票作成用GIS情報クラス
    /// </summary>
    public class RyubokuChartGeoInfo
    {
        #region プロパティ

        /// <summary>
        /// 計算用直行原点（ロングトラック座標）経度
        /// </summary>
        public double CalcOriginLon
        {
            get { return m_CalcOriginLon; }
            set { m_CalcOriginLon = value; }
        }
        /// <summary>
        /// Shared with the OriginLon alias. Initialize sets it from the Longitude of the first GPS
        /// point.
        /// </summary>
        private double m_CalcOriginLon = 0;

        /// <summary>
        /// 計算用直行原点（ロングトラック座標）緯度
        /// </summary>
        public double CalcOriginLat
        {
            get { return m_CalcOriginLat; }
            set { m_CalcOriginLat = value; }
        }
        private double m_CalcOriginLat = 0;

        /// <summary>
        /// 計算用直行原点（ロングトラック座標）メルカトルX
        /// </summary>
        public double CalcOriginMx
        {
            get { return m_CalcOriginMx; }
            set { m_CalcOriginMx = value; }
        }
        /// <summary>
        /// Shared with the MxmYLon alias. Initialize sets it from the MercatorX of the first GPS
        /// point, so it pairs with CalcOriginLon as the same location.
        /// </summary>
        private double m_CalcOriginMx = 0;

        /// <summary>
        /// 計算用直行原点（ロングトラック座標）メルカトルY
        /// </summary>
        public double CalcOriginMy
        {
            get { return m_CalcOriginMy; }
            set { m_CalcOriginMy = value; }
        }
        private double m_CalcOriginMy = 0;

        /// <summary>
        /// 計算用直行原点（ロングトラック座標）相対座標
        /// </summary>
        public PointF CalcOriginRelativePos
        {
            get { return m_CalcOriginRelativePos; }
            set { m_CalcOriginRelativePos = value; }
        }
        /// <summary>
        /// Initialize sets this from the first acquired XY entry, so it equals the first point of
        /// m_originalOwlXYList at that moment. GetOriginPos returns it.
        /// </summary>
        private PointF m_CalcOriginRelativePos = new PointF();

        /// <summary>
        /// 直交座標原点（都道府県コード）
        /// </summary>
        public int PrefectureCode
        {
            get { return m_PrefectureCode; }
            set { m_PrefectureCode = value; }
        }
        /// <summary>
        /// Shared with the Pref alias. It stays 0 until a caller sets it, because neither
        /// Initialize nor SetEditGisInfo touches it.
        /// </summary>
        private int m_PrefectureCode = 0;

        /// <summary>
        /// 直交座標原点（都道府県名）
        /// </summary>
        public string PrefectureName
        {
            get { return m_PrefectureName; }
            set { m_PrefectureName = value; }
        }
        private string m_PrefectureName = "";

        /// <summary>
        /// 直交座標原点（市町村名）
        /// </summary>
        public string City
        {
            get { return m_City; }
            set { m_City = value; }
        }
        private string m_City = "";

        /// <summary>
        /// 地図の回転角度
        /// </summary>
        public double MapAngle
        {
            get { return m_MapAngle; }
            set { m_MapAngle = value; }
        }
        /// <summary>
        /// Shared with the RotateAngle alias. Neither method sets it.
        /// </summary>
        private double m_MapAngle = 0;

        /// <summary>
        /// 取得時の断面座標一覧（GPSDatas形式）
        /// </summary>
        public List<GpsData> OriginalGpsDataList
        {
            get { return m_originalGpsDataList; }
            set { m_originalGpsDataList = value; }
        }
        /// <summary>
        /// Getters of the list properties return the live list, so a caller that changes its
        /// contents changes this object's state directly.
        /// </summary>
        private List<GpsData> m_originalGpsDataList = new List<GpsData>();

        /// <summary>
        /// 取得時の流木座標リスト（Ryubokus形式）
        /// </summary>
        public List<Ryuboku> OriginalRyubokuList
        {
            get { return m_originalRyubokuList; }
            set { m_originalRyubokuList = value; }
        }
        private List<Ryuboku> m_originalRyubokuList = new List<Ryuboku>();


        /// <summary>
        /// 取得時の断面座標一覧（doubleの配列）
        /// </summary>
        public List<PointF> OriginalOwlXYList
        {
            get { return m_originalOwlXYList; }
            set { m_originalOwlXYList = value; }
        }
        private List<PointF> m_originalOwlXYList = new List<PointF>();


        /// <summary>
        /// 取得時の流木補正頂点リスト（doubleの配列）
        /// </summary>
        public List<PointF> OriginalRyubokuSelectVertexList
        {
            get { return m_originalRyubokuSelectVertexList; }
            set { m_originalRyubokuSelectVertexList = value; }
        }
        /// <summary>
        /// Neither Initialize nor SetEditGisInfo fills this list, so it holds only what a caller
        /// assigns through the property.
        /// </summary>
        private List<PointF> m_originalRyubokuSelectVertexList = new List<PointF>();

        /// <summary>
        /// 取得時の流木補正頂点リスト（doubleの配列の配列）
        /// </summary>
        public List<VertexList> OriginalRyubokuSelectVertexListEx
        {
            get { return m_originalRyubokuSelectVertexListEx; }
            set { m_originalRyubokuSelectVertexListEx = value; }
        }
        private List<VertexList> m_originalRyubokuSelectVertexListEx = new List<VertexList>();

        /// <summary>
        /// OWLファイル名
        /// </summary>
        public List<string> OwlFileName
        {
            get { return m_OwlFileName; }
            set { m_OwlFileName = value; }
        }
        /// <summary>
        /// Initialize assigns the list returned by GetOwlFileName as it is, instead of filling a
        /// fresh list as it does for the other fields.
        /// </summary>
        private List<string> m_OwlFileName = new List<string>();

        /// <summary>
        /// 編集した断面座標一覧（GPSDatas形式）
        /// </summary>
        public List<GpsData> EditGpsDataList
        {
            get { return m_editGpsDataList; }
            set { m_editGpsDataList = value; }
        }
        /// <summary>
        /// Also exposed as SensorjData and ScanPosList. A write through any of the three names
        /// replaces the same field.
        /// </summary>
        private List<GpsData> m_editGpsDataList = new List<GpsData>();

        /// <summary>
        /// 編集した流木座標リスト（Ryubokus形式）
        /// </summary>
        public List<Ryuboku> EditRyubokuList
        {
            get { return m_editRyubokuList; }
            set { m_editRyubokuList = value; }
        }
        private List<Ryuboku> m_editRyubokuList = new List<Ryuboku>();


        /// <summary>
        /// 編集した断面座標一覧（doubleの配列）
        /// </summary>
        public List<PointF> EditOwlXYList
        {
            get { return m_editOwlXYList; }
            set { m_editOwlXYList = value; }
        }
        private List<PointF> m_editOwlXYList = new List<PointF>();

        /// <summary>
        /// 編集した流木補正頂点リスト（doubleの配列）
        /// </summary>
        public List<PointF> EditRyubokuSelectVertexList
        {
            get { return m_editRyubokuSelectVertexList; }
            set { m_editRyubokuSelectVertexList = value; }
        }
        /// <summary>
        /// Like its original counterpart, this list is not filled by SetEditGisInfo.
        /// </summary>
        private List<PointF> m_editRyubokuSelectVertexList = new List<PointF>();

        /// <summary>
        /// 編集した流木補正頂点リスト（doubleの配列の配列）
        /// </summary>
        public List<VertexList> EditRyubokuSelectVertexListEx
        {
            get { return m_editRyubokuSelectVertexListEx; }
            set { m_editRyubokuSelectVertexListEx = value; }
        }
        /// <summary>
        /// Also exposed as the VertexList property, which reads and writes this same field.
        /// </summary>
        private List<VertexList> m_editRyubokuSelectVertexListEx = new List<VertexList>();

        /// <summary>
        /// 新堀流木リスト
        /// </summary>
        public List<bool> ShinpokuList
        {
            get { return m_ShinpokuList; }
            set { m_ShinpokuList = value; }
        }
        /// <summary>
        /// Also exposed as EnableList. Neither method fills it, so this class does not keep its
        /// length in step with the GPS list.
        /// </summary>
        private List<bool> m_ShinpokuList = new List<bool>();

        /// <summary>
        /// 取得時の杭リスト
        /// </summary>
        public List<Kui> OriginalKuiList
        {
            get { return m_originalKuiList; }
            set { m_originalKuiList = value; }
        }
        private List<Kui> m_originalKuiList = new List<Kui>();

        /// <summary>
        /// 編集した杭リスト
        /// </summary>
        public List<Kui> EditKuiList
        {
            get { return m_editKuiList; }
            set { m_editKuiList = value; }
        }
        private List<Kui> m_editKuiList = new List<Kui>();


        #region 呼び出し側の名前（別名）

        /// <summary>
        /// 計算用直行原点 経度
        /// </summary>
        public double OriginLon
        {
            // Each property in this region reads and writes a backing field declared above rather
            // than holding its own value.
            get { return m_CalcOriginLon; }
            set { m_CalcOriginLon = value; }
        }

        /// <summary>
        /// 計算用直行原点 緯度
        /// </summary>
        public double OriginLat
        {
            get { return m_CalcOriginLat; }
            set { m_CalcOriginLat = value; }
        }

        /// <summary>
        /// 計算用直行原点 平面直角座標X
        /// </summary>
        public double MxmYLon
        {
            get { return m_CalcOriginMx; }
            set { m_CalcOriginMx = value; }
        }

        /// <summary>
        /// 計算用直行原点 平面直角座標Y
        /// </summary>
        public double MxmYLat
        {
            get { return m_CalcOriginMy; }
            set { m_CalcOriginMy = value; }
        }

        /// <summary>
        /// 直交座標原点（都道府県コード）
        /// </summary>
        public int Pref
        {
            get { return m_PrefectureCode; }
            set { m_PrefectureCode = value; }
        }

        /// <summary>
        /// 地図の回転角度
        /// </summary>
        public double RotateAngle
        {
            get { return m_MapAngle; }
            set { m_MapAngle = value; }
        }

        /// <summary>
        /// 有効なスキャン位置のリスト
        /// </summary>
        public List<bool> EnableList
        {
            get { return m_ShinpokuList; }
            set { m_ShinpokuList = value; }
        }

        /// <summary>
        /// 編集したスキャン位置一覧（GPSDatas形式）
        /// </summary>
        public List<GpsData> SensorjData
        {
            // SensorjData and ScanPosList are two more names for the edited GPS list.
            get { return m_editGpsDataList; }
            set { m_editGpsDataList = value; }
        }

        /// <summary>
        /// 編集したスキャン位置一覧（GPSDatas形式）
        /// </summary>
        public List<GpsData> ScanPosList
        {
            get { return m_editGpsDataList; }
            set { m_editGpsDataList = value; }
        }

        /// <summary>
        /// 編集した頂点リスト
        /// </summary>
        public List<VertexList> VertexList
        {
            get { return m_editRyubokuSelectVertexListEx; }
            set { m_editRyubokuSelectVertexListEx = value; }
        }

        /// <summary>
        /// 計算用直行原点の相対座標を取得します
        /// </summary>
        /// <returns>相対座標</returns>
        public PointF GetOriginPos()
        {
            // PointF is a value type, so the caller receives a copy, and changing it does not move
            // the stored origin.
            return m_CalcOriginRelativePos;
        }

        #endregion
        #endregion
        /// <summary>
        /// Starts at -1. Neither Initialize nor SetEditGisInfo changes it.
        /// </summary>
        public int Kei = -1;
        #region コンストラクタ
        public RyubokuChartGeoInfo()
        { }
        #endregion
        #region Initializeメソッド
        /// <summary>
        /// 初期化します
        /// </summary>
        /// <param name="editChosaData">調査データ</param>
        public void Initialize(ChosaData editChosaData)
        {
            //保持用クラスに、データをセットする
            this.m_originalGpsDataList = new List<GpsData>();
            // Each original list is replaced by a new instance before it is filled. References
            // that callers held to the previous list no longer reflect this object.
            CollectionUtil.CopyList(editChosaData.GetGpsDataList(), this.m_originalGpsDataList);
            this.m_originalRyubokuList = new List<Ryuboku>();
            CollectionUtil.CopyList(editChosaData.GetRyubokuList(), this.m_originalRyubokuList);

            // Index 0 requires the GPS list to have at least one element, otherwise the lookup
            // throws. For example, if the first point has MercatorX 1000 and MercatorY 2000, the
            // origin becomes Mx 1000 and My 2000.
            this.m_CalcOriginMx = editChosaData.GetGpsDataList()[0].MercatorX;
            this.m_CalcOriginMy = editChosaData.GetGpsDataList()[0].MercatorY;

            // This also reads element 0, so the XY list must be non-empty too. The GPS origin and
            // the relative origin are assumed to describe the same first scan position.
            this.m_CalcOriginRelativePos = new PointF(editChosaData.GetKakusyuKansokuXYList()[0].X, editChosaData.GetKakusyuKansokuXYList()[0].Y);
            
            this.m_CalcOriginLon = editChosaData.GetGpsDataList()[0].Longitude;
            this.m_CalcOriginLat = editChosaData.GetGpsDataList()[0].Latitude;
                       
            this.m_originalOwlXYList = new List<PointF>();
            CollectionUtil.CopyList(editChosaData.GetKakusyuKansokuXYList(), this.m_originalOwlXYList);

            this.m_originalRyubokuSelectVertexListEx = new List<VertexList>(); 
            CollectionUtil.CopyList(editChosaData.GetKakusyuRyuBokuSelectVertexListEx(), this.m_originalRyubokuSelectVertexListEx);

            // The file-name list is not rebuilt by SetEditGisInfo, so it is set only here.
            this.m_OwlFileName = editChosaData.GetOwlFileName();

            this.m_originalKuiList = new List<Kui>();
            CollectionUtil.CopyList(editChosaData.GetKuiList(), this.m_originalKuiList);

            // This runs last, so the edited lists start filled from the same source as the
            // originals just stored.
            this.SetEditGisInfo(editChosaData);
        }
        #endregion
        #region SetEditGisInfoメソッド
        /// <summary>
        /// 地理情報に関する情報を初期化します
        /// </summary>
        /// <param name="editChosaData">調査データ</param>
        public void SetEditGisInfo(ChosaData editChosaData)
        {
            // Only the edit lists are rebuilt here. Originals and origin values stay as they are,
            // so calling this alone discards edits and re-reads them from the given ChosaData.
            this.m_editGpsDataList = new List<GpsData>();
            CollectionUtil.CopyList(editChosaData.GetGpsDataList(), this.m_editGpsDataList);

            this.m_editRyubokuList = new List<Ryuboku>();
            CollectionUtil.CopyList(editChosaData.GetRyubokuList(), this.m_editRyubokuList);

            this.m_editOwlXYList = new List<PointF>();
            CollectionUtil.CopyList(editChosaData.GetKakusyuKansokuXYList(), this.m_editOwlXYList);

            this.m_editRyubokuSelectVertexListEx = new List<VertexList>();
            CollectionUtil.CopyList(editChosaData.GetKakusyuRyuBokuSelectVertexListEx(), this.m_editRyubokuSelectVertexListEx);

            // The edit lists are new instances, distinct from the original lists, so editing one
            // set leaves the other as it was.
            this.m_editKuiList = new List<Kui>();
            CollectionUtil.CopyList(editChosaData.GetKuiList(), this.m_editKuiList);
        }

        #endregion
    }
}
