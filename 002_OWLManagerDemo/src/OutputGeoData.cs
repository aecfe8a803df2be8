/*
 * Exports one survey dataset as GIS files. For each data kind (scan GPS points, trees, stakes and
 * the survey-area polygon) and for each of two coordinate kinds (longitude/latitude and plane
 * coordinates), it builds a DotSpatial FeatureSet and saves it as a shapefile, and it writes a
 * matching text file whose lines carry the same geometry and attributes. CreatePointShapefile
 * drives the work. It first copies the position fields of the input ChosaData into a fresh
 * ChosaData with CopyChosaData, reads geometry from that copy and descriptive attributes from the
 * original, and sends each record to a Set*Feature method for the shapefile row and to a text
 * writer for the text line. Output paths come from replacing the TMP_SHAPE_FILENAME segment of the
 * caller's path, and each field-name array is matched by position to the value lists built per
 * record. The internal static classes at the end are one-line wrappers over properties, list
 * operations and library calls that the export code goes through.
 */
using System;
using System.Collections.Generic;
using DotSpatial.Data;
using DotSpatial.Topology;
using OWLManager.Acquisition;

namespace OWLManager.UT
{
	/// <summary>
	/// Shapeファイルの出力関連処理を行うクラスです。
	/// </summary>
	public class OutputGeoData
    {
		#region データ種別

		/// <summary>
		/// 出力対象データの種別
		/// </summary>
        private enum SHAPE_DATA_KIND
		{
			/// <summary>
			/// 林相調査データ
			/// </summary>
			DATA_SCAN,
			/// <summary>
			/// 立木調査データ
			/// </summary>
			DATA_RYUBOKU,
			/// <summary>
			/// 杭データ
			/// </summary>
			DATA_KUI,
			/// <summary>
			/// 調査区域データ
			/// </summary>
			DATA_CHOSAAREA,
		}

		/// <summary>
		/// 座標値種別
		/// </summary>
        private enum COODINATE_KIND
		{
			/// <summary>
			/// 座標値（緯度経度）
			/// </summary>
			POINT_LONLAT,
			/// <summary>
			/// 座標値（平面直角座標）
			/// </summary>
			POINT_MXMY
        }

        #endregion

		#region 変数定義

        /// <summary>
        /// ファイルテキストエンコード
        /// </summary>
        public static readonly string FILE_TEXT_ENCODE = "shift_jis";

        /// <summary>
        /// GISファイル出力フォルダ名（わかるくん書式用）
        /// </summary>
        public static readonly string GIS_FOLDERNAME_W = @"GISデータ";

        /// <summary>
        /// GISファイル出力フォルダ名（自然記録簿書式用）
        /// </summary>
        public static readonly string GIS_FOLDERNAME_J = @"GISデータ_全県";

        /// <summary>
        /// TMP台帳フォルダ名
        /// </summary>
        public static readonly string TMP_SHAPE_FILENAME = @"TMP台帳";


		/// <summary>
		/// WKTファイル出力フォルダ名（緯度経度）
        /// （このフォルダの下にWKTファイル出力フォルダを出力・移動する）
		/// </summary>
        public static readonly string FOLDERNAME_WKT_LONLAT = @"geojson_lonlat";

        /// <summary>
        /// WKTファイル出力フォルダ名（平面直角座標座標）
        /// （このフォルダの下にWKTファイル出力フォルダを出力・移動する）
        /// </summary>
        public static readonly string FOLDERNAME_WKT_MXMY = @"geojson_Mxmy";

		/// <summary>
		/// わかるくん・詳細書式：林相調査情報WKTファイル名（緯度経度）
		/// </summary>
        public static readonly string FILENAME_SCAN_WKT_LONLAT = @"forest_scan" + ProjDefinitionData.WKT_FLAG + ProjDefinitionData.ELMENT_FLAG_LONLAT;

		/// <summary>
		/// わかるくん・詳細書式：林相調査情報WKTファイル名（平面直角座標座標）
		/// </summary>
        public static readonly string FILENAME_SCAN_WKT_MXMY = @"forest_scan" + ProjDefinitionData.WKT_FLAG + ProjDefinitionData.ELMENT_FLAG_MXMY;

		/// <summary>
		/// わかるくん・詳細書式：立木調査情報WKTファイル名（緯度経度）
		/// </summary>
		public static readonly string FILENAME_RYUBOKU_WKT_LONLAT = @"trees_data" + ProjDefinitionData.WKT_FLAG + ProjDefinitionData.ELMENT_FLAG_LONLAT;

		/// <summary>
		/// わかるくん・詳細書式：立木調査情報WKTファイル名（平面直角座標座標）
		/// </summary>
		public static readonly string FILENAME_RYUBOKU_WKT_MXMY = @"trees_data" + ProjDefinitionData.WKT_FLAG + ProjDefinitionData.ELMENT_FLAG_MXMY;

		/// <summary>
		/// わかるくん・詳細書式：調査区域情報WKTファイル名（緯度経度）
		/// </summary>
		public static readonly string FILENAME_CHOSAAREA_WKT_LONLAT = @"forest_area" + ProjDefinitionData.WKT_FLAG + ProjDefinitionData.ELMENT_FLAG_LONLAT;

		/// <summary>
		/// わかるくん・詳細書式：調査区域情報WKTファイル名（平面直角座標座標）
		/// </summary>
		public static readonly string FILENAME_CHOSAAREA_WKT_MXMY = @"forest_area" + ProjDefinitionData.WKT_FLAG + ProjDefinitionData.ELMENT_FLAG_MXMY;



        /// <summary>
        /// ShapeFileファイル出力フォルダ名（緯度経度）
        /// （このフォルダの下にShapeFileファイル出力フォルダを出力・移動する）
        /// </summary>
        public static readonly string FOLDERNAME_SHAPE_LONLAT = @"gis_lonlat";

        /// <summary>
        /// ShapeFileファイル出力フォルダ名（平面直角座標座標）
        /// （このフォルダの下にShapeFileファイル出力フォルダを出力・移動する）
        /// </summary>
        public static readonly string FOLDERNAME_SHAPE_MXMY = @"gis_Mxmy";

		/// <summary>
		/// わかるくん・詳細書式：林相調査情報ShapeFileファイル名（緯度経度）
		/// </summary>
        public static readonly string FILENAME_SCAN_SHAPE_LONLAT = @"forest_scan" + ProjDefinitionData.SHP_FLAG + ProjDefinitionData.ELMENT_FLAG_LONLAT;

		/// <summary>
		/// わかるくん・詳細書式：林相調査情報ShapeFileファイル名（平面直角座標座標）
		/// </summary>
        public static readonly string FILENAME_SCAN_SHAPE_MXMY = @"forest_scan" + ProjDefinitionData.SHP_FLAG + ProjDefinitionData.ELMENT_FLAG_MXMY;

		/// <summary>
		/// わかるくん・詳細書式：立木調査情報ShapeFileファイル名（緯度経度）
		/// </summary>
		public static readonly string FILENAME_RYUBOKU_SHAPE_LONLAT = @"trees_data" + ProjDefinitionData.SHP_FLAG + ProjDefinitionData.ELMENT_FLAG_LONLAT;

		/// <summary>
		/// わかるくん・詳細書式：立木調査区域情報ShapeFileファイル名（緯度経度）
		/// </summary>
		public static readonly string FILENAME_RYUBOKU_AREA_SHAPE_LONLAT = @"trees_data" + ProjDefinitionData.SHP_FLAG + ProjDefinitionData.ELMENT_FLAG_LONLAT + ProjDefinitionData.ELMENT_FLAG_AREA_DEF;

		/// <summary>
		/// わかるくん・詳細書式：立木調査情報ShapeFileファイル名（平面直角座標座標）
		/// </summary>
		public static readonly string FILENAME_RYUBOKU_SHAPE_MXMY = @"trees_data" + ProjDefinitionData.SHP_FLAG + ProjDefinitionData.ELMENT_FLAG_MXMY;

		/// <summary>
		/// わかるくん・詳細書式：立木調査区域情報ShapeFileファイル名（平面直角座標座標）
		/// </summary>
		public static readonly string FILENAME_RYUBOKU_AREA_SHAPE_MXMY = @"trees_data" + ProjDefinitionData.SHP_FLAG + ProjDefinitionData.ELMENT_FLAG_MXMY + ProjDefinitionData.ELMENT_FLAG_AREA_DEF;

		/// <summary>
		/// わかるくん・詳細書式：調査区域情報ShapeFileファイル名（緯度経度）
		/// </summary>
		public static readonly string FILENAME_CHOSAAREA_SHAPE_LONLAT = @"forest_area" + ProjDefinitionData.SHP_FLAG + ProjDefinitionData.ELMENT_FLAG_LONLAT;

		/// <summary>
		/// わかるくん・詳細書式：調査区域情報ShapeFileファイル名（平面直角座標座標）
		/// </summary>
		public static readonly string FILENAME_CHOSAAREA_SHAPE_MXMY = @"forest_area" + ProjDefinitionData.SHP_FLAG + ProjDefinitionData.ELMENT_FLAG_MXMY;


        /// <summary>
        /// WKTのフィーチャー名
        /// </summary>
        public static readonly string WKT_FEATURE = @"Feature";

		#region 林相Shapeファイルの項目定義
		
		/// <summary>
		/// 林相Shapeファイル項目「調査箇所No」
		/// </summary>
        public static readonly string SHAPE_SCAN_NO = @"小区_調";

        /// <summary>
        /// 林相Shapeファイル項目「↑わかるくんの調査地 もしくは 詳細版の出力順」
        /// </summary>
        public static readonly string SHAPE_SCAN_OWLNO = @"わ_調";

        /// <summary>
        /// 林相Shapeファイル項目「経度」
        /// </summary>
        public static readonly string SHAPE_LON = @"経度";

		/// <summary>
		/// 林相Shapeファイル項目「緯度」
		/// </summary>
        public static readonly string SHAPE_LAT = @"緯度";

		/// <summary>
		/// 林相Shapeファイル項目「平面直角座標X」
		/// </summary>
        public static readonly string SHAPE_MX = @"XC座標";

		/// <summary>
		/// 林相Shapeファイル項目「平面直角座標Y」
		/// </summary>
        public static readonly string SHAPE_MY = @"YC座標";
		
		#endregion

		#region 立木Shapeファイルの項目定義
		
		/// <summary>
		/// 立木Shapeファイル項目「ＩＤ」
		/// </summary>
		public static readonly string SHAPE_RYUBOKU_ID = @"小区_立";

		/// <summary>
		/// 立木Shapeファイル項目「番号」
		/// </summary>
		public static readonly string SHAPE_RYUBOKU_NO = @"立_";

		/// <summary>
		/// 立木Shapeファイル項目「樹種」
		/// </summary>
		public static readonly string SHAPE_RYUBOKU_JYUSHU = @"立木_樹_";

		/// <summary>
		/// 立木Shapeファイル項目「腐朽調査」
		/// </summary>
		public static readonly string SHAPE_RYUBOKU_CHOKEI = @"腐朽調";

		/// <summary>
		/// 立木Shapeファイル項目「樹皮虫害」
		/// </summary>
		public static readonly string SHAPE_RYUBOKU_JYUKO = @"樹皮虫害_";

		/// <summary>
		/// 立木Shapeファイル項目「獣害」
		/// </summary>
		public static readonly string SHAPE_RYUBOKU_YADAKA = @"獣害_";

		/// <summary>
		/// 立木Shapeファイル項目「着花結実」
		/// </summary>
		public static readonly string SHAPE_RYUBOKU_ZAISEKI = @"着_";

		/// <summary>
		/// 立木Shapeファイル項目「調査状態」
		/// </summary>
		public static readonly string SHAPE_RYUBOKU_STATUS = @"状態_";

		/// <summary>
		/// 立木Shapeファイル項目「環境酸性度」
		/// </summary>
		public static readonly string SHAPE_RYUBOKU_KANBATU = @"環_酸_";

		/// <summary>
		/// 立木Shapeファイル項目「保留」
		/// </summary>
		public static readonly string SHAPE_RYUBOKU_PENDING = @"保_";

		/// <summary>
		/// 立木Shapeファイル項目「境界木」
		/// </summary>
		public static readonly string SHAPE_RYUBOKU_KYOKAI = @"境_";

		/// <summary>
		/// 立木Shapeファイル項目「消去」
		/// </summary>
		public static readonly string SHAPE_RYUBOKU_DELETE = @"消_";

		/// <summary>
		/// 立木Shapeファイル項目「備考」
		/// </summary>
		public static readonly string SHAPE_RYUBOKU_COMMENT = @"立_備考";

		/// <summary>
		/// 立木Shapeファイル項目「未配置」
		/// </summary>
		public static readonly string SHAPE_RYUBOKU_MIKISYU = @"立_木_未";

		/// <summary>
		/// 立木Shapeファイル項目「調査区内フラグ」
		/// </summary>
		public static readonly string SHAPE_RYUBOKU_CHOSAAREA_IN = @"調区内";

		#endregion

		#region 杭Shapeファイルの項目定義

		/// <summary>
		/// 杭情報ShapeFileファイル名（緯度経度）
		/// </summary>
		public static readonly string FILENAME_KUI_SHAPE_LONLAT = StringResources.gju(12201);

		/// <summary>
		/// 杭情報ShapeFileファイル名（平面直角座標座標）
		/// </summary>
		public static readonly string FILENAME_KUI_SHAPE_MXMY = StringResources.gju(12184);

		/// <summary>
		/// 杭情報WKTファイル名（平面直角座標座標）
		/// </summary>
		public static readonly string FILENAME_KUI_WKT_MXMY = StringResources.gju(11991);

		/// <summary>
		/// 杭情報WKTファイル名（緯度経度）
		/// </summary>
		public static readonly string FILENAME_KUI_WKT_LONLAT = StringResources.gju(11974);

		/// <summary>
		/// 杭Shapeファイル項目「ＩＤ」
		/// </summary>
        public static readonly string SHAPE_KUI_ID = @"小区_杭";

        /// <summary>
        /// 杭Shapeファイル項目「標高」
        /// </summary>
        public static readonly string SHAPE_KUI_HEIGHT = @"標高";

		#endregion

		#endregion

        #region プロジェクト作成

		#region 処理

		#region CreatePointShapefile
		/// <summary>
		/// 点属性情報Shapefileを作成する。
		/// </summary>
		/// <returns>作成結果</returns>
		public static bool CreatePointShapefile(ChosaData originChosaData, OWLManager.OWLControl.RyubokuChartGeoInfo calcGeoInfo, string path, bool isJapan)
		{
            // Builds up to two shapefiles and one text file per data kind and coordinate kind,
            // plus area-only tree shapefiles, then writes coordinate values from the working copy
            // back onto the original items by index. path must contain TMP_SHAPE_FILENAME for
            // outputs to land in separate folders, because every file name is formed by replacing
            // that segment. isJapan selects both the EPSG table entries and whether plane
            // coordinates are computed from lon/lat or taken as stored.
            try
            {
                #region 変数宣言

                // データセット
                ChosaData fieldBookmarkMeasureData = ChosaDataFactory.hhx();
                // The fresh ChosaData receives only position data (lat/lon, plane values,
                // PosX/PosY, vertices, MapAngle). For that reason, geometry below is read from
                // this copy, while flags, ids, status, species and comments are read from the
                // original items at the same index.
                CopyChosaData(originChosaData, fieldBookmarkMeasureData);
                // The GPS list and the point list come from the copy and stay index-aligned with
                // each other, because CopyChosaData fills both in one loop.
                List<GpsData> calcFieldBookmarkGpsDataList = InstanceHolder171.jbm(fieldBookmarkMeasureData);
                List<System.Drawing.PointF> calcFieldBookmarkIrohaCoordList = InstanceHolder167.jbe(fieldBookmarkMeasureData);
                // Tree lists from the copy and from the original. Despite its name,
                // calcChosaAreaRyubokuList is the original's list. Index k refers to the same tree
                // in both, because the copy is built in the original's order.
                List<Ryuboku> fieldBookmarkRyubokuList = MaskBlockReader.gwn(fieldBookmarkMeasureData);
                List<Ryuboku> calcChosaAreaRyubokuList = MaskBlockReader.gwn(originChosaData);
                // The stake lists pair up the same way: copy first, original second, matched by
                // index.
                List<Kui> fieldBookmarkKuiList = InstanceHolder224.jfo(fieldBookmarkMeasureData);
                List<Kui> calcChosaAreaKuiList = InstanceHolder224.jfo(originChosaData);

                // 定数
                int epsgIntLonlat;

                // The EPSG code for longitude/latitude output is read from ResourceTables entry
                // 418 when isJapan is true and from entry 419 otherwise. This code only passes the
                // numbers on.
                if( isJapan == true )
                {
                    epsgIntLonlat = ResourceTables.GetInt(418);
                }
                else
                {
                    epsgIntLonlat = ResourceTables.GetInt(419);
                }
                // The plane-coordinate EPSG code is derived from the system number Kei. For
                // example, Kei 9 gives the table base plus 8 (see GetWCTSCode).
                int epsgIntMxMy = GetWCTSCode(calcGeoInfo.Kei, isJapan);

                #endregion

                #region 項目Nameリスト

                // The order matters. SetScanDataFeature3 fills column i with valueList[i], and the
                // text header and lines follow the same order: number, scan name, lon, lat, mx,
                // my.
                string[] fieldNameListForScan =
		        {
                    SHAPE_SCAN_NO, //0
                    SHAPE_SCAN_OWLNO, //1
                    SHAPE_LON, //2
                    SHAPE_LAT,//3
                    SHAPE_MX, //4
                    SHAPE_MY //5
		        };

                // These 19 names must stay in the order of the value list in
                // SetRyubokuDataFeature2 and of the values in SetShapefileWithFirstColumLinkEnd.
                // Positions 3 to 6, for example, receive Chokei, Jyuko, Yadaka and Zaiseki in that
                // order, whatever the names suggest.
                string[] fieldNameListForRyuboku =
		        {
                    SHAPE_RYUBOKU_ID, //0
                    SHAPE_RYUBOKU_NO, //1
                    SHAPE_RYUBOKU_JYUSHU, //2
                    SHAPE_RYUBOKU_CHOKEI,//3
                    SHAPE_RYUBOKU_JYUKO, //4
                    SHAPE_RYUBOKU_YADAKA, //5
                    SHAPE_RYUBOKU_ZAISEKI, //6
                    SHAPE_RYUBOKU_STATUS, //7
                    SHAPE_RYUBOKU_KANBATU, //8
                    SHAPE_RYUBOKU_PENDING, //9
                    SHAPE_RYUBOKU_KYOKAI, //10
                    SHAPE_RYUBOKU_DELETE, //11
                    SHAPE_RYUBOKU_CHOSAAREA_IN, //12
                    SHAPE_RYUBOKU_COMMENT, //13
                    SHAPE_RYUBOKU_MIKISYU, //14
                    SHAPE_LON, //15
                    SHAPE_LAT, //16
                    SHAPE_MX, //17
                    SHAPE_MY //18
		        };

                // The empty list gives the survey-area shapefile no attribute columns and makes
                // its text header consist of WKT_FEATURE alone.
                string[] fieldNameListForChosaArea = new string[0];

                // The positions match SetKuiDataFeature2 and SetShapefileWithFirstColumLinkEnd2:
                // stake id, height, then lon, lat, mx and my.
                string[] fieldNameListForKui =
                {
                    SHAPE_KUI_ID, //0
                    SHAPE_KUI_HEIGHT,//1
                    SHAPE_LON, //2
                    SHAPE_LAT,//3
                    SHAPE_MX, //4
                    SHAPE_MY //5
		        };

		        #endregion

                // The polygon vertices come from the copy. Their count decides whether the
                // area-only tree shapefile is saved and whether the survey-area branch runs at
                // all.
                List<VertexList> fieldBookmarkVertexLstList = MaskPairReader.gtx(fieldBookmarkMeasureData);
                // Both file names are reassigned in every coordinate pass before use. The empty
                // start values are never written.
                string tmpShapeFilename = "";
                string tmpShapeFilenameArea = "";
                // There are four data kinds and two coordinate kinds. The loops cast ints straight
                // to these enums, so the enum values must stay contiguous from 0 in declaration
                // order.
                int dataKindCount = SingletonHolder243.lae(typeof(SHAPE_DATA_KIND)).Length;
                int coodinateKindCount = SingletonHolder243.lae(typeof(COODINATE_KIND)).Length;

                // ローカル変数
                FeatureSet pointSet;
                // pointAreaSet mirrors pointSet but ends up holding only selected trees, because
                // SetRyubokuDataFeature2 returns early for the others when isAreaOnly is true.
                FeatureSet pointAreaSet;
                Coordinate tmpVertex;
                Coordinate tmpVertexArea;
                // Each schema is the FeatureSet's own DataTable, so columns added to it become the
                // shapefile's attribute fields.
                System.Data.DataTable tmpSchema;
                System.Data.DataTable tmpSchemaArea;
                // One text writer is open per pass. Each branch closes it after its records are
                // written, which flushes the buffered text.
                System.IO.StreamWriter tmpSw;

                #region Feature定義

                // The loop visits DATA_SCAN (handled by default), DATA_RYUBOKU, DATA_KUI and
                // DATA_CHOSAAREA in enum order. i is also handed to OpenStreamWriterForSHPFile as
                // dataKind so that the text file name matches the kind.
                for (int i = 0; i < dataKindCount; i++)
                {
                    // i is cast to SHAPE_DATA_KIND. Any value without its own case, here
                    // DATA_SCAN, falls to the default branch.
                    switch ((SHAPE_DATA_KIND)i)
                    {
                        case SHAPE_DATA_KIND.DATA_RYUBOKU:

                            #region 立木調査情報

                            // j = 0 is POINT_LONLAT and j = 1 is POINT_MXMY. Each pass writes its
                            // own shapefile pair and text file into the folder for that coordinate
                            // kind.
                            for (int j = 0; j < coodinateKindCount; j++)
                            {
                                // A new FeatureSet per pass keeps features and rows from the
                                // previous coordinate kind out of this file.
                                pointSet = FeatureSetCreator.nmu(DotSpatial.Topology.FeatureType.Point);
                                tmpVertex = CoordinateCreator.nmw();
                                tmpSchema = ShapeGeometryReader.nme(pointSet);
                                // Columns must exist before features are filled in. Assigning
                                // row[columnName] for a column the DataTable lacks throws
                                // ArgumentException.
                                AddFieldToChosaDataSchema(tmpSchema, fieldNameListForRyuboku);

                                pointAreaSet = FeatureSetCreator.nmu(DotSpatial.Topology.FeatureType.Point);
                                tmpVertexArea = CoordinateCreator.nmw();
                                tmpSchemaArea = ShapeGeometryReader.nme(pointAreaSet);
                                // The area set gets the identical column list, so both tree
                                // shapefiles share one attribute layout.
                                AddFieldToChosaDataSchema(tmpSchemaArea, fieldNameListForRyuboku);

                                // Plane-coordinate pass. Projection, file names and the text
                                // header all use epsgIntMxMy.
                                if (j == (int)COODINATE_KIND.POINT_MXMY)
                                {
                                    // 平面直角座標系
                                    if (isJapan)
                                    {
                                        // When isJapan is true, the projection is loaded from a
                                        // file path made by concatenating the data folder,
                                        // resource string 8322, the EPSG code and resource string
                                        // 8332. Otherwise DotSpatial builds it from the EPSG code.
                                        // Both sets get the same projection.
                                        FeatureSetWriter.nnc(pointSet, ByteArrayReader.nna(JsonFormatter.htz(new object[] { AppPaths.GetDataFolderPath(), StringResources.gju(8322), epsgIntMxMy, StringResources.gju(8332) })));
                                        FeatureSetWriter.nnc(pointAreaSet, ByteArrayReader.nna(JsonFormatter.htz(new object[] { AppPaths.GetDataFolderPath(), StringResources.gju(8322), epsgIntMxMy, StringResources.gju(8332) })));
                                    }
                                    else
                                    {
                                        FeatureSetWriter.nnc(pointSet, ShapeFileWriter.nne(epsgIntMxMy));
                                        FeatureSetWriter.nnc(pointAreaSet, ShapeFileWriter.nne(epsgIntMxMy));
                                    }

                                    // Every occurrence of TMP_SHAPE_FILENAME in path is replaced
                                    // with gis_Mxmy plus the file name. For example, "root\TMP台帳"
                                    // becomes "root\gis_Mxmy\" followed by
                                    // FILENAME_RYUBOKU_SHAPE_MXMY.
                                    tmpShapeFilename = InstanceHolder78.iui(path, TMP_SHAPE_FILENAME, System.IO.Path.Combine(FOLDERNAME_SHAPE_MXMY, FILENAME_RYUBOKU_SHAPE_MXMY));
                                    tmpShapeFilenameArea = InstanceHolder78.iui(path, TMP_SHAPE_FILENAME, System.IO.Path.Combine(FOLDERNAME_SHAPE_MXMY, FILENAME_RYUBOKU_AREA_SHAPE_MXMY));
                                    // Opens (and truncates) the plane-coordinate tree text file
                                    // and writes its two header lines. The writer is closed at the
                                    // end of this pass.
                                    tmpSw = OpenStreamWriterForSHPFile(path, i, epsgIntMxMy, fieldNameListForRyuboku, j, calcGeoInfo.Kei);
                                }
                                else
                                {
                                    // 緯度経度系
                                    if (isJapan)
                                    {
                                        // Longitude/latitude pass. It follows the same projection
                                        // rule as the plane pass but uses epsgIntLonlat.
                                        FeatureSetWriter.nnc(pointSet, ByteArrayReader.nna(JsonFormatter.htz(new object[] { AppPaths.GetDataFolderPath(), StringResources.gju(8322), epsgIntLonlat, StringResources.gju(8332) })));
                                        FeatureSetWriter.nnc(pointAreaSet, ByteArrayReader.nna(JsonFormatter.htz(new object[] { AppPaths.GetDataFolderPath(), StringResources.gju(8322), epsgIntLonlat, StringResources.gju(8332) })));
                                    }
                                    else
                                    {
                                        FeatureSetWriter.nnc(pointSet, ShapeFileWriter.nne(epsgIntLonlat));
                                        FeatureSetWriter.nnc(pointAreaSet, ShapeFileWriter.nne(epsgIntLonlat));
                                    }

                                    // Paths go under gis_lonlat instead of gis_Mxmy. The area file
                                    // name adds ELMENT_FLAG_AREA_DEF to the plain tree file name.
                                    tmpShapeFilename = InstanceHolder78.iui(path, TMP_SHAPE_FILENAME, System.IO.Path.Combine(FOLDERNAME_SHAPE_LONLAT, FILENAME_RYUBOKU_SHAPE_LONLAT));
                                    tmpShapeFilenameArea = InstanceHolder78.iui(path, TMP_SHAPE_FILENAME, System.IO.Path.Combine(FOLDERNAME_SHAPE_LONLAT, FILENAME_RYUBOKU_AREA_SHAPE_LONLAT));
                                    tmpSw = OpenStreamWriterForSHPFile(path, i, epsgIntLonlat, fieldNameListForRyuboku, j, calcGeoInfo.Kei);
                                }

                                // 消去されていない立木のみ出力する
                                for (int k = 0; k < ListCounter2.gwt(fieldBookmarkRyubokuList); k++)
                                {
                                    // The deleted flag is read from the original tree. Deleted
                                    // trees get neither a feature nor a text line, so the outputs
                                    // can hold fewer records than the list, but the shapefile and
                                    // the text file stay in step.
                                    if (!FlagCheckerD.hgl(RyubokuAccess.gwp(calcChosaAreaRyubokuList, k)))
                                    {
                                        // This is the full tree set. isAreaOnly false means every
                                        // non-deleted tree gets a feature, selected or not.
                                        SetRyubokuDataFeature2(
                                            tmpVertex,
                                            pointSet,
                                            fieldNameListForRyuboku,
                                            RyubokuAccess.gwp(fieldBookmarkRyubokuList, k),
                                            RyubokuAccess.gwp(calcChosaAreaRyubokuList, k),
                                            false,
                                            (COODINATE_KIND)j,
                                            CoordinateKindConverter.nni(calcGeoInfo),
                                            RoundDigitProvider.nnk(calcGeoInfo),
                                            isJapan);

                                        // This is the area-only set. The same tree is added only
                                        // if the original's IsSelected flag is true.
                                        SetRyubokuDataFeature2(
                                            tmpVertexArea,
                                            pointAreaSet,
                                            fieldNameListForRyuboku,
                                            RyubokuAccess.gwp(fieldBookmarkRyubokuList, k),
                                            RyubokuAccess.gwp(calcChosaAreaRyubokuList, k),
                                            true,
                                            (COODINATE_KIND)j,
                                            CoordinateKindConverter.nni(calcGeoInfo),
                                            RoundDigitProvider.nnk(calcGeoInfo),
                                            isJapan);

                                        // The text line is written for every non-deleted tree,
                                        // whatever its selection state, so the text file matches
                                        // pointSet and not pointAreaSet.
                                        SetShapefileWithFirstColumLinkEnd(
                                            tmpSw,
                                            k,
                                            RyubokuAccess.gwp(fieldBookmarkRyubokuList, k),
                                            RyubokuAccess.gwp(calcChosaAreaRyubokuList, k),
                                            j,
                                            CoordinateKindConverter.nni(calcGeoInfo),
                                            RoundDigitProvider.nnk(calcGeoInfo),
                                            isJapan);
                                    }
                                }

                                // 出力
                                FeatureSetSaver.nnq(pointSet, tmpShapeFilename, true);
                                // The area-only file is saved only when survey-area vertices
                                // exist. Otherwise its FeatureSet is built and then discarded
                                // unsaved.
                                if (VertexCounter.gtz(fieldBookmarkVertexLstList) > 0)
                                {
                                    FeatureSetSaver.nnq(pointAreaSet, tmpShapeFilenameArea, true);
                                }
                                // Closing flushes the text file. It must happen inside the j loop,
                                // because the next pass opens a different file into tmpSw.
                                WriterCloser.hwt(tmpSw);
                            }

                            #endregion

                            break;

                        case SHAPE_DATA_KIND.DATA_CHOSAAREA:

                            #region 調査区域情報

                            // With no polygon vertices, break leaves the switch case at once, so
                            // neither the survey-area shapefile nor its text file is created for
                            // either coordinate kind.
                            if (VertexCounter.gtz(fieldBookmarkVertexLstList) <= 0)
                            {
                                break;
                            }

                            for (int j = 0; j < coodinateKindCount; j++)
                            {
                                // The vertex list is rebuilt for each pass, because plane and
                                // lon/lat vertices hold different numbers.
                                List<Coordinate> polygonVertexList = PointListFactory.nns();
                                // This set holds polygons and has no attribute columns, since
                                // fieldNameListForChosaArea is empty.
                                pointSet = FeatureSetCreator.nmu(DotSpatial.Topology.FeatureType.Polygon);

                                if (j == (int)COODINATE_KIND.POINT_MXMY)
                                {
                                    if (isJapan)
                                    {
                                        FeatureSetWriter.nnc(pointSet, ByteArrayReader.nna(JsonFormatter.htz(new object[] { AppPaths.GetDataFolderPath(), StringResources.gju(8322), epsgIntMxMy, StringResources.gju(8332) })));
                                    }
                                    else
                                    {
                                        FeatureSetWriter.nnc(pointSet, ShapeFileWriter.nne(epsgIntMxMy));
                                    }
                                    tmpShapeFilename = InstanceHolder78.iui(path, TMP_SHAPE_FILENAME, System.IO.Path.Combine(FOLDERNAME_SHAPE_MXMY, FILENAME_CHOSAAREA_SHAPE_MXMY));
                                    // With an empty field list, the header's second line is just
                                    // WKT_FEATURE (see OpenStreamWriterForSHPFile).
                                    tmpSw = OpenStreamWriterForSHPFile(path, i, epsgIntMxMy, fieldNameListForChosaArea, j, calcGeoInfo.Kei);
                                }
                                else
                                {
                                    if (isJapan)
                                    {
                                        FeatureSetWriter.nnc(pointSet, ByteArrayReader.nna(JsonFormatter.htz(new object[] { AppPaths.GetDataFolderPath(), StringResources.gju(8322), epsgIntLonlat, StringResources.gju(8332) })));
                                    }
                                    else
                                    {
                                        FeatureSetWriter.nnc(pointSet, ShapeFileWriter.nne(epsgIntLonlat));
                                    }
                                    tmpShapeFilename = InstanceHolder78.iui(path, TMP_SHAPE_FILENAME, System.IO.Path.Combine(FOLDERNAME_SHAPE_LONLAT, FILENAME_CHOSAAREA_SHAPE_LONLAT));
                                    // The lon/lat variant writes under geojson_lonlat with the
                                    // lon/lat file name.
                                    tmpSw = OpenStreamWriterForSHPFile(path, i, epsgIntLonlat, fieldNameListForChosaArea, j, calcGeoInfo.Kei);
                                }

                                // ポリゴン部分
                                for (int k = 0; k < VertexCounter.gtz(fieldBookmarkVertexLstList); k++)
                                {
                                    // The opening text (resource string 8329) is written once,
                                    // without a line break, so the whole polygon ends up on one
                                    // text line.
                                    if (k == 0)
                                    {
                                        LineWriter.nmo(tmpSw, StringResources.gju(8329));
                                    }

                                    // The vertices are read from the copy in list order. That
                                    // order becomes the polygon ring order in both outputs.
                                    VertexList vertex = SingletonHolder251.lav(fieldBookmarkVertexLstList, k);
                                    if (j == (int)COODINATE_KIND.POINT_MXMY)
                                    {
                                        // Plane vertices put MY in x and MX in y, the same order
                                        // the point methods and text writers use. The text gets
                                        // MY, resource string 30188, then MX.
                                        PointListAdder.nnu(polygonVertexList, CoordinateFactory.nlu(VertexMyReader.nku(vertex), VertexMxReader.nks(vertex)));
                                        LineWriter.nmo(tmpSw, MessageFormatter.inj(VertexMyReader.nku(vertex), StringResources.gju(30188), VertexMxReader.nks(vertex)));
                                    }
                                    else
                                    {
                                        // Lon/lat vertices keep the natural order: longitude as x,
                                        // latitude as y.
                                        PointListAdder.nnu(polygonVertexList, CoordinateFactory.nlu(VertexLonReader.nko(vertex), VertexLatReader.nkq(vertex)));
                                        LineWriter.nmo(tmpSw, MessageFormatter.inj(VertexLonReader.nko(vertex), StringResources.gju(30188), VertexLatReader.nkq(vertex)));
                                    }

                                    // The last vertex is followed by resource string 8445 and a
                                    // line break, and every other vertex by separator 16470. For 3
                                    // vertices this gives prefix v0 sep v1 sep v2 suffix on a
                                    // single line.
                                    if (k == VertexCounter.gtz(fieldBookmarkVertexLstList) - 1)
                                    {
                                        TextWriter.hwr(tmpSw, StringResources.gju(8445));
                                    }
                                    else
                                    {
                                        LineWriter.nmo(tmpSw, StringResources.gju(16470));
                                    }
                                }

                                // 出力
                                PointListSaver.nny(FeatureCounter.nnw(pointSet), polygonVertexList);
                                // The preceding line adds one Polygon built from all collected
                                // vertices as its shell. The set is then saved, overwriting any
                                // existing file.
                                FeatureSetSaver.nnq(pointSet, tmpShapeFilename, true);
                                // Closes the survey-area text file for this coordinate kind before
                                // the next pass reopens tmpSw.
                                WriterCloser.hwt(tmpSw);
                            }

                            #endregion

                            break;

                        case SHAPE_DATA_KIND.DATA_KUI:

                            #region 杭調査情報

                            for (int j = 0; j < coodinateKindCount; j++)
                            {
                                pointSet = FeatureSetCreator.nmu(DotSpatial.Topology.FeatureType.Point);
                                tmpVertex = CoordinateCreator.nmw();
                                tmpSchema = ShapeGeometryReader.nme(pointSet);
                                // The stake shapefile uses the six stake columns, so
                                // SetKuiDataFeature2 must supply exactly six values in the same
                                // order.
                                AddFieldToChosaDataSchema(tmpSchema, fieldNameListForKui);

                                if (j == (int)COODINATE_KIND.POINT_MXMY)
                                {
                                    // 平面直角座標系
                                    if (isJapan)
                                    {
                                        // The projection choice is the same as for the other
                                        // kinds: a file-based projection when isJapan is true, an
                                        // EPSG-built one otherwise.
                                        FeatureSetWriter.nnc(pointSet, ByteArrayReader.nna(JsonFormatter.htz(new object[] { AppPaths.GetDataFolderPath(), StringResources.gju(8322), epsgIntMxMy, StringResources.gju(8332) })));
                                    }
                                    else
                                    {
                                        FeatureSetWriter.nnc(pointSet, ShapeFileWriter.nne(epsgIntMxMy));
                                    }
                                    tmpShapeFilename = InstanceHolder78.iui(path, TMP_SHAPE_FILENAME, System.IO.Path.Combine(FOLDERNAME_SHAPE_MXMY, FILENAME_KUI_SHAPE_MXMY));
                                    // Opens the plane-coordinate stake text file. The dataKind
                                    // value i selects FILENAME_KUI_WKT_MXMY.
                                    tmpSw = OpenStreamWriterForSHPFile(path, i, epsgIntMxMy, fieldNameListForKui, j, calcGeoInfo.Kei);
                                }
                                else
                                {
                                    if (isJapan)
                                    {
                                        FeatureSetWriter.nnc(pointSet, ByteArrayReader.nna(JsonFormatter.htz(new object[] { AppPaths.GetDataFolderPath(), StringResources.gju(8322), epsgIntLonlat, StringResources.gju(8332) })));
                                    }
                                    else
                                    {
                                        FeatureSetWriter.nnc(pointSet, ShapeFileWriter.nne(epsgIntLonlat));
                                    }
                                    tmpShapeFilename = InstanceHolder78.iui(path, TMP_SHAPE_FILENAME, System.IO.Path.Combine(FOLDERNAME_SHAPE_LONLAT, FILENAME_KUI_SHAPE_LONLAT));
                                    tmpSw = OpenStreamWriterForSHPFile(path, i, epsgIntLonlat, fieldNameListForKui, j, calcGeoInfo.Kei);
                                }

                                // The count comes from the copy's stake list, while the original's
                                // list is indexed with the same k. Both lists must therefore be at
                                // least this long.
                                for (int k = 0; k < InstanceHolder390.jsi(fieldBookmarkKuiList); k++)
                                {
                                    // Geometry comes from the copy stake and id and height from
                                    // the original stake. Every stake is exported, since no
                                    // deleted check applies here.
                                    SetKuiDataFeature2(
                                        tmpVertex,
                                        pointSet,
                                        fieldNameListForKui,
                                        InstanceHolder380.jro(fieldBookmarkKuiList, k),
                                        InstanceHolder380.jro(calcChosaAreaKuiList, k),
                                        (COODINATE_KIND)j,
                                        CoordinateKindConverter.nni(calcGeoInfo),
                                        isJapan);

                                    // Writes the matching text line for the same stake and
                                    // coordinate kind, so text lines and shapefile rows line up
                                    // one to one.
                                    SetShapefileWithFirstColumLinkEnd2(
                                        tmpSw,
                                        k,
                                        InstanceHolder380.jro(fieldBookmarkKuiList, k),
                                        InstanceHolder380.jro(calcChosaAreaKuiList, k),
                                        j,
                                        CoordinateKindConverter.nni(calcGeoInfo),
                                        isJapan);
                                }

                                // 出力
                                FeatureSetSaver.nnq(pointSet, tmpShapeFilename, true);
                                // Closes the stake text file after the set has been saved.
                                WriterCloser.hwt(tmpSw);
                            }

                            #endregion

                            break;

                        default:

                            #region 林相調査情報

                            // The default branch handles the scan points (DATA_SCAN), one
                            // shapefile and one text file per coordinate kind.
                            for (int j = 0; j < coodinateKindCount; j++)
                            {
                                pointSet = FeatureSetCreator.nmu(DotSpatial.Topology.FeatureType.Point);
                                tmpVertex = CoordinateCreator.nmw();
                                tmpSchema = ShapeGeometryReader.nme(pointSet);
                                // Six scan columns are added, matching the six values
                                // SetScanDataFeature3 appends.
                                AddFieldToChosaDataSchema(tmpSchema, fieldNameListForScan);

                                if (j == (int)COODINATE_KIND.POINT_MXMY)
                                {
                                    // 平面直角座標系
                                    if (isJapan)
                                    {
                                        FeatureSetWriter.nnc(pointSet, ByteArrayReader.nna(JsonFormatter.htz(new object[] { AppPaths.GetDataFolderPath(), StringResources.gju(8322), epsgIntMxMy, StringResources.gju(8332) })));
                                    }
                                    else
                                    {
                                        FeatureSetWriter.nnc(pointSet, ShapeFileWriter.nne(epsgIntMxMy));
                                    }
                                    tmpShapeFilename = InstanceHolder78.iui(path, TMP_SHAPE_FILENAME, System.IO.Path.Combine(FOLDERNAME_SHAPE_MXMY, FILENAME_SCAN_SHAPE_MXMY));
                                    // Opens the plane-coordinate scan text file. The default case
                                    // in OpenStreamWriterForSHPFile picks FILENAME_SCAN_WKT_MXMY.
                                    tmpSw = OpenStreamWriterForSHPFile(path, i, epsgIntMxMy, fieldNameListForScan, j, calcGeoInfo.Kei);
                                }
                                else
                                {
                                    if (isJapan)
                                    {
                                        FeatureSetWriter.nnc(pointSet, ByteArrayReader.nna(JsonFormatter.htz(new object[] { AppPaths.GetDataFolderPath(), StringResources.gju(8322), epsgIntLonlat, StringResources.gju(8332) })));
                                    }
                                    else
                                    {
                                        FeatureSetWriter.nnc(pointSet, ShapeFileWriter.nne(epsgIntLonlat));
                                    }
                                    tmpShapeFilename = InstanceHolder78.iui(path, TMP_SHAPE_FILENAME, System.IO.Path.Combine(FOLDERNAME_SHAPE_LONLAT, FILENAME_SCAN_SHAPE_LONLAT));
                                    tmpSw = OpenStreamWriterForSHPFile(path, i, epsgIntLonlat, fieldNameListForScan, j, calcGeoInfo.Kei);
                                }

                                // Loops over the copy's GPS entries. Scan names come from the
                                // original's UseMeasureFilename list at the same k, so that list
                                // needs at least as many entries, or indexing throws
                                // ArgumentOutOfRangeException.
                                for (int k = 0; k < InstanceHolder212.jeq(calcFieldBookmarkGpsDataList); k++)
                                {
                                    // k is both the record number (written as k+1) and the
                                    // attribute row index that SetScanDataFeature3 addresses
                                    // directly.
                                    SetScanDataFeature3(
                                        tmpVertex,
                                        pointSet,
                                        fieldNameListForScan,
                                        k,
                                        ScanNameGetter.hnx(ScanListReader.hnf(originChosaData), k),
                                        InstanceHolder323.jne(calcFieldBookmarkGpsDataList, k),
                                        (COODINATE_KIND)j,
                                        CoordinateKindConverter.nni(calcGeoInfo),
                                        isJapan);

                                    // The text line receives the same k, scan name and GPS record,
                                    // so its number and coordinates agree with the shapefile row.
                                    SetScanShapefileText(
                                        tmpSw,
                                        k,
                                        ScanNameGetter.hnx(ScanListReader.hnf(originChosaData), k),
                                        InstanceHolder323.jne(calcFieldBookmarkGpsDataList, k),
                                        InstanceHolder332.jnw(calcFieldBookmarkIrohaCoordList, k),
                                        j,
                                        CoordinateKindConverter.nni(calcGeoInfo),
                                        isJapan);
                                }

                                // 出力
                                FeatureSetSaver.nnq(pointSet, tmpShapeFilename, true);
                                // Closes the scan text file for this coordinate kind.
                                WriterCloser.hwt(tmpSw);
                            }

                            #endregion

                            break;
                    }
                }

                #endregion

                #region 計算結果を元データへ反映

                // Write-back: for each index, MX, MY, PosLon and PosLat of the copy's GPS record
                // are written onto the original's record at the same index. The original list must
                // be at least gpsCount long.
                List<GpsData> originGpsDataList = InstanceHolder171.jbm(originChosaData);
                int gpsCount = InstanceHolder212.jeq(calcFieldBookmarkGpsDataList);
                for (int i = 0; i < gpsCount; i++)
                {
                    GpsData calcGpsData = InstanceHolder323.jne(calcFieldBookmarkGpsDataList, i);
                    GpsData originGpsData = InstanceHolder323.jne(originGpsDataList, i);
                    InstanceHolder369.jqs(originGpsData, InstanceHolder327.jnm(calcGpsData));
                    InstanceHolder370.jqu(originGpsData, InstanceHolder328.jno(calcGpsData));
                    InstanceHolder366.jqm(originGpsData, InstanceHolder324.jng(calcGpsData));
                    InstanceHolder367.jqo(originGpsData, InstanceHolder326.jnk(calcGpsData));
                }

                // Trees are written back the same way, field by field: Lat, Lon, Mx and My.
                int ryubokuCount = ListCounter2.gwt(fieldBookmarkRyubokuList);
                for (int i = 0; i < ryubokuCount; i++)
                {
                    Ryuboku calcRyuboku = RyubokuAccess.gwp(fieldBookmarkRyubokuList, i);
                    Ryuboku originRyuboku = RyubokuAccess.gwp(calcChosaAreaRyubokuList, i);
                    InstanceHolder373.jra(originRyuboku, InstanceHolder372.jqy(calcRyuboku));
                    InstanceHolder375.jre(originRyuboku, InstanceHolder374.jrc(calcRyuboku));
                    InstanceHolder377.jri(originRyuboku, InstanceHolder376.jrg(calcRyuboku));
                    InstanceHolder379.jrm(originRyuboku, InstanceHolder378.jrk(calcRyuboku));
                }

                // Stakes get their Lat, Lon, MercatorX and MercatorY values back from the copy by
                // index.
                int kuiCount = InstanceHolder390.jsi(fieldBookmarkKuiList);
                for (int i = 0; i < kuiCount; i++)
                {
                    Kui calcKui = InstanceHolder380.jro(fieldBookmarkKuiList, i);
                    Kui originKui = InstanceHolder380.jro(calcChosaAreaKuiList, i);
                    InstanceHolder383.jru(originKui, InstanceHolder382.jrs(calcKui));
                    InstanceHolder385.jry(originKui, InstanceHolder384.jrw(calcKui));
                    InstanceHolder387.jsc(originKui, InstanceHolder386.jsa(calcKui));
                    InstanceHolder389.jsg(originKui, InstanceHolder388.jse(calcKui));
                }

                #endregion
            }

            catch (Exception ex)
            {
                // Any exception from copying, projection loading, file writing or saving leaves
                // the method here and reaches the caller.
                throw ex;
            }
		
		
            // The method never reports failure through its result. true comes back only when all
            // steps ran without an exception.
            return true;
        }
        #endregion
        #endregion

        #endregion

		#region Feature作成

		#region SetScanDataFeature3
		/// <summary>
		/// 林相調査情報のFeatureを作成し、属性値を設定する。
		/// </summary>
		private static void SetScanDataFeature3(Coordinate vertex, FeatureSet pointSet, string[] fieldNameList, int index, string scanName, GpsData gpsData, COODINATE_KIND coodinateKind, string geoInfoKey, bool isJapan)
		{
			// Builds one scan point and its attribute row. lon and lat are what GeoOwl.Longitude
			// and GeoOwl.Latitude return for the stored PosLon/PosLat and isJapan. Assigning a new
			// Coordinate to vertex below replaces only the local parameter, not the caller's
			// variable.
			double lon = MxMyCalculator.nlq(InstanceHolder324.jng(gpsData), InstanceHolder326.jnk(gpsData), isJapan);
			double lat = LonLatCalculator.nls(InstanceHolder324.jng(gpsData), InstanceHolder326.jnk(gpsData), isJapan);
			double mx = 0;
			double my = 0;

			// Plane values are filled only when both lon and lat are positive. For example, lon =
			// -1 leaves mx = my = 0, while lon and lat are still written as they are.
			if (lon > 0 && lat > 0)
			{
				if (isJapan)
				{
					int zone = 0;
					// The zone (system number) comes from GeoOwl.GetKeiNo, using the prefecture
					// code of geoInfoKey and the point itself. A name missing from the prefecture
					// table maps to code 0.
					InstanceHolder336.joe(InstanceHolder347.jpa(geoInfoKey), lon, lat, ref zone);
					// GeoOwl.CalcMXMY converts lon/lat in that zone into mx and my through its out
					// parameters.
					InstanceHolder419.juo(lon, lat, zone, ref mx, ref my, isJapan);
				}
				else
				{
					// Outside Japan, the GPS record's stored MX and MY are used unchanged instead
					// of being computed.
					mx = InstanceHolder327.jnm(gpsData);
					my = InstanceHolder328.jno(gpsData);
				}
			}

			if (coodinateKind == COODINATE_KIND.POINT_MXMY)
			{
				// Plane points use my as x and mx as y, matching the polygon vertices and the text
				// writers, so all outputs agree.
				vertex = CoordinateFactory.nlu(my, mx);
			}
			else
			{
				vertex = CoordinateFactory.nlu(lon, lat);
			}

			DotSpatial.Topology.Point point = PointFactory.nlw(vertex);
			// AddFeature appends the point and, with it, a new attribute row in the FeatureSet's
			// DataTable.
			FeatureSetAdder.nly(pointSet, point);

			List<object> valueList = ListFactory.nma();
			// Numbering starts at 1: index 0 is written as 1.
			ListAdder.nmc(valueList, index + 1);
			ListAdder.nmc(valueList, scanName);
			// Math.Round rounds half to even. At 2 digits, for example, 0.125 becomes 0.12. The
			// digit counts come from Const.
			ListAdder.nmc(valueList, InstanceHolder325.jni(lon, Const.LONLAT_ROUND_DIGIT));
			ListAdder.nmc(valueList, InstanceHolder325.jni(lat, Const.LONLAT_ROUND_DIGIT));
			ListAdder.nmc(valueList, InstanceHolder325.jni(mx, Const.MXMY_ROUND_DIGIT));
			ListAdder.nmc(valueList, InstanceHolder325.jni(my, Const.MXMY_ROUND_DIGIT));

			for (int i = 0; i < fieldNameList.Length; i++)
			{
				// The row is addressed by index, not by the last row. This relies on the set
				// starting empty and getting exactly one feature per call, so that row k belongs
				// to the k-th point.
				ShapeRecordWriter.nmk(ShapeRecordGetter.nmg(SingletonHolder092.koo(ShapeGeometryReader.nme(pointSet)), index), fieldNameList[i], ListItemGetter.nmi(valueList, i));
			}
		}
		#endregion

		#region SetRyubokuDataFeature2
		/// <summary>
		/// 立木調査情報のFeatureを作成し、属性値を設定する。
		/// </summary>
		/// <param name="isAreaOnly">調査区域内の立木のみ出力する場合true</param>
		private static void SetRyubokuDataFeature2(Coordinate vertex, FeatureSet pointSet, string[] fieldNameList, Ryuboku calcRyuboku, Ryuboku originRyuboku, bool isAreaOnly, COODINATE_KIND coodinateKind, string geoInfoKey, string jyushuKey, bool isJapan)
		{
			// Returns before any feature is added, so unselected trees leave no feature and no row
			// in the area set. Row lookup below uses Count-1, so skipped trees cannot misalign
			// later rows.
			if (isAreaOnly && !Predicates.gxj(originRyuboku))
			{
				return;
			}

			// The position comes from the copy tree's Lon and Lat, passed through GeoOwl.Longitude
			// and GeoOwl.Latitude with isJapan.
			double lon = MxMyCalculator.nlq(InstanceHolder374.jrc(calcRyuboku), InstanceHolder372.jqy(calcRyuboku), isJapan);
			double lat = LonLatCalculator.nls(InstanceHolder374.jrc(calcRyuboku), InstanceHolder372.jqy(calcRyuboku), isJapan);
			double mx = 0;
			double my = 0;

			// mx and my stay 0 unless both lon and lat are positive, as in the scan export.
			if (lon > 0 && lat > 0)
			{
				if (isJapan)
				{
					int zone = 0;
					InstanceHolder336.joe(InstanceHolder347.jpa(geoInfoKey), lon, lat, ref zone);
					// For Japan, mx and my come from GeoOwl.CalcMXMY in the zone that GetKeiNo
					// chose from the prefecture code.
					InstanceHolder419.juo(lon, lat, zone, ref mx, ref my, isJapan);
				}
				else
				{
					// Outside Japan, the copy tree's stored Mx and My are used as they are.
					mx = InstanceHolder376.jrg(calcRyuboku);
					my = InstanceHolder378.jrk(calcRyuboku);
				}
			}

			if (coodinateKind == COODINATE_KIND.POINT_MXMY)
			{
				// x = my and y = mx, matching the plane text lines written by
				// SetShapefileWithFirstColumLinkEnd.
				vertex = CoordinateFactory.nlu(my, mx);
			}
			else
			{
				vertex = CoordinateFactory.nlu(lon, lat);
			}

			DotSpatial.Topology.Point point = PointFactory.nlw(vertex);
			// The new feature's attribute row is the one that rowIndex reaches below.
			FeatureSetAdder.nly(pointSet, point);

			// 樹種名
			System.Collections.ArrayList jyushuList = RecordListBuilder.hzf(RecordContext.hzd(), geoInfoKey, jyushuKey);
			// The species list comes from ZaisekiCalcManager.GetJyushuList, called with geoInfoKey
			// (the prefecture name) and jyushuKey, which receives the City value from the caller.
			string jyushuName = string.Empty;
			// A JyushuId above RYUBOKU_JYUSHU_FUMEI indexes the list at id-1, so id 3 reads
			// list[2]. An id past the list's end throws. Other ids get resource string 5350.
			// Convert.ToString turns a null entry into "".
			if (RyubokuCounter.hgp(originRyuboku) > Const.RYUBOKU_JYUSHU_FUMEI)
			{
				jyushuName = StringConverter.gqd(ListIndexer.hzl(jyushuList, RyubokuCounter.hgp(originRyuboku) - 1));
			}
			else
			{
				jyushuName = StringResources.gju(5350);
			}

			// 調査状態
			string status = StringResources.gju(8284);
			// The status starts as resource string 8284. Only the KOSON and BYOCHUGAI status ids
			// replace it, and any other id keeps the default.
			if (RyubokuStatus.hgr(originRyuboku) == Const.RYUBOKU_STATUS_KOSON)
			{
				status = StringResources.gju(864);
			}
			else if (RyubokuStatus.hgr(originRyuboku) == Const.RYUBOKU_STATUS_BYOCHUGAI)
			{
				status = StringResources.gju(14725);
			}

			// Each flag column holds resource string 28938 when true and 20797 when false.
			// chosaAreaIn reads IsSelected, the same flag that filters the area set, so every
			// area-set row carries the true value.
			string kanbatu = SingletonHolder085.koa(originRyuboku) ? StringResources.gju(28938) : StringResources.gju(20797);
			string pending = SingletonHolder086.koc(originRyuboku) ? StringResources.gju(28938) : StringResources.gju(20797);
			string kyokai = SingletonHolder087.koe(originRyuboku) ? StringResources.gju(28938) : StringResources.gju(20797);
			string delete = FlagCheckerD.hgl(originRyuboku) ? StringResources.gju(28938) : StringResources.gju(20797);
			string chosaAreaIn = Predicates.gxj(originRyuboku) ? StringResources.gju(28938) : StringResources.gju(20797);

			// 備考
			string comment = StringResources.gju(8258);
			// Comment is used whenever it is not equal to "". A null Comment also passes this
			// test. An empty Comment keeps the default from resource string 8258.
			if (StringChecks.huh(SingletonHolder094.kos(originRyuboku), ""))
			{
				comment = SingletonHolder094.kos(originRyuboku);
			}

			// The value is Chokei multiplied by ResourceTables.GetDouble(13), rounded to one
			// decimal and kept as a float. A product of 12.34, for example, gives 12.3.
			float mikisyu = InstanceHolder17.ipq((float)(ChokeiValues.hht(originRyuboku) * ResourceTables.GetDouble(13)), 1);

			// The 19 values are appended in the exact order of fieldNameListForRyuboku, because
			// the loop below pairs name i with value i.
			List<object> valueList = ListFactory.nma();
			ListAdder.nmc(valueList, InstanceHolder242.jgy(originRyuboku));
			ListAdder.nmc(valueList, SingletonHolder095.kou(originRyuboku));
			ListAdder.nmc(valueList, jyushuName);
			ListAdder.nmc(valueList, SingletonHolder166.kug(originRyuboku));
			ListAdder.nmc(valueList, SingletonHolder167.kui(originRyuboku));
			ListAdder.nmc(valueList, SingletonHolder437.lpf(originRyuboku));
			ListAdder.nmc(valueList, SingletonHolder168.kuk(originRyuboku));
			ListAdder.nmc(valueList, status);
			ListAdder.nmc(valueList, kanbatu);
			ListAdder.nmc(valueList, pending);
			ListAdder.nmc(valueList, kyokai);
			ListAdder.nmc(valueList, delete);
			ListAdder.nmc(valueList, chosaAreaIn);
			ListAdder.nmc(valueList, comment);
			ListAdder.nmc(valueList, mikisyu);
			ListAdder.nmc(valueList, InstanceHolder325.jni(lon, Const.LONLAT_ROUND_DIGIT));
			ListAdder.nmc(valueList, InstanceHolder325.jni(lat, Const.LONLAT_ROUND_DIGIT));
			ListAdder.nmc(valueList, InstanceHolder325.jni(mx, Const.MXMY_ROUND_DIGIT));
			ListAdder.nmc(valueList, InstanceHolder325.jni(my, Const.MXMY_ROUND_DIGIT));

			for (int i = 0; i < fieldNameList.Length; i++)
			{
				// Count-1 is the row just appended by AddFeature. After the third tree is added,
				// Count is 3 and row 2 is filled.
				int rowIndex = ListCounter.ndn(SingletonHolder092.koo(ShapeGeometryReader.nme(pointSet))) - 1;
				ShapeRecordWriter.nmk(ShapeRecordGetter.nmg(SingletonHolder092.koo(ShapeGeometryReader.nme(pointSet)), rowIndex), fieldNameList[i], ListItemGetter.nmi(valueList, i));
			}
		}
		#endregion

		#region SetKuiDataFeature2
		/// <summary>
		/// 杭情報のFeatureを作成し、属性値を設定する。
		/// </summary>
		private static void SetKuiDataFeature2(Coordinate vertex, FeatureSet pointSet, string[] fieldNameList, Kui calcKui, Kui originKui, COODINATE_KIND coodinateKind, string geoInfoKey, bool isJapan)
		{
			// The stake position is read from the copy's Lon and Lat through GeoOwl.Longitude and
			// GeoOwl.Latitude.
			double lon = MxMyCalculator.nlq(InstanceHolder384.jrw(calcKui), InstanceHolder382.jrs(calcKui), isJapan);
			double lat = LonLatCalculator.nls(InstanceHolder384.jrw(calcKui), InstanceHolder382.jrs(calcKui), isJapan);
			double mx = 0;
			double my = 0;

			if (lon > 0 && lat > 0)
			{
				if (isJapan)
				{
					int zone = 0;
					InstanceHolder336.joe(InstanceHolder347.jpa(geoInfoKey), lon, lat, ref zone);
					// The zone and the conversion use the same prefecture-based lookup as the
					// other point kinds.
					InstanceHolder419.juo(lon, lat, zone, ref mx, ref my, isJapan);
				}
				else
				{
					// Outside Japan, the stake's stored MercatorX and MercatorY serve as the plane
					// values.
					mx = InstanceHolder386.jsa(calcKui);
					my = InstanceHolder388.jse(calcKui);
				}
			}

			if (coodinateKind == COODINATE_KIND.POINT_MXMY)
			{
				// The plane axis order (x = my, y = mx) matches the other kinds and the stake text
				// line.
				vertex = CoordinateFactory.nlu(my, mx);
			}
			else
			{
				vertex = CoordinateFactory.nlu(lon, lat);
			}

			DotSpatial.Topology.Point point = PointFactory.nlw(vertex);
			FeatureSetAdder.nly(pointSet, point);

			List<object> valueList = ListFactory.nma();
			// The stake id and height come from the original stake. Height is what the KuiIdReader
			// wrapper returns and fills the 標高 column.
			ListAdder.nmc(valueList, SingletonHolder420.lnw(originKui));
			ListAdder.nmc(valueList, KuiIdReader.nla(originKui));
			ListAdder.nmc(valueList, InstanceHolder325.jni(lon, Const.LONLAT_ROUND_DIGIT));
			ListAdder.nmc(valueList, InstanceHolder325.jni(lat, Const.LONLAT_ROUND_DIGIT));
			ListAdder.nmc(valueList, InstanceHolder325.jni(mx, Const.MXMY_ROUND_DIGIT));
			ListAdder.nmc(valueList, InstanceHolder325.jni(my, Const.MXMY_ROUND_DIGIT));

			for (int i = 0; i < fieldNameList.Length; i++)
			{
				// Each row is located as the last row, so it always hits the feature just added.
				int rowIndex = ListCounter.ndn(SingletonHolder092.koo(ShapeGeometryReader.nme(pointSet))) - 1;
				ShapeRecordWriter.nmk(ShapeRecordGetter.nmg(SingletonHolder092.koo(ShapeGeometryReader.nme(pointSet)), rowIndex), fieldNameList[i], ListItemGetter.nmi(valueList, i));
			}
		}
		#endregion

		#endregion

		#region 疑似テキストファイル作成ロジック

		#region OpenStreamWriterForSHPFile
		/// <summary>
		/// WKTテキストファイルを作成し、ヘッダ行を書き込んだStreamWriterを返す。
		/// </summary>
		/// <param name="path">出力先パス</param>
		/// <param name="dataKind">出力対象データの種別</param>
		/// <param name="epsgCode">EPSGコード</param>
		/// <param name="fieldNameList">項目名リスト</param>
		/// <param name="coodinateKind">座標値種別</param>
		/// <param name="kei">系番号</param>
		private static System.IO.StreamWriter OpenStreamWriterForSHPFile(string path, int dataKind, int epsgCode, string[] fieldNameList, int coodinateKind, int kei)
		{
			// Opens the text file for one data kind and coordinate kind, then writes two header
			// lines: one with the EPSG code (plus the system number for plane output), and one
			// with WKT_FEATURE followed by the field names. The caller must close the returned
			// writer.
			string tmpFilename = "";
			System.IO.StreamWriter tmpSw;

			// coodinateKind arrives as an int. 0 (POINT_LONLAT) selects the geojson_lonlat folder,
			// and any other value selects geojson_Mxmy.
			if (coodinateKind == (int)COODINATE_KIND.POINT_LONLAT)
			{
				// The folder path replaces TMP_SHAPE_FILENAME in path with the folder name. It is
				// created when missing, because the StreamWriter constructor throws
				// DirectoryNotFoundException for a missing folder.
				tmpFilename = InstanceHolder78.iui(path, TMP_SHAPE_FILENAME, FOLDERNAME_WKT_LONLAT);
				if (!DirectoryChecker.hrl(tmpFilename))
				{
					InstanceHolder123.ixu(tmpFilename);
				}

				// dataKind is the loop index from CreatePointShapefile. DATA_SCAN has no case of
				// its own and uses the default file name.
				switch ((SHAPE_DATA_KIND)dataKind)
				{
					case SHAPE_DATA_KIND.DATA_RYUBOKU:
						tmpFilename = InstanceHolder78.iui(path, TMP_SHAPE_FILENAME, System.IO.Path.Combine(FOLDERNAME_WKT_LONLAT, FILENAME_RYUBOKU_WKT_LONLAT));
						break;
					case SHAPE_DATA_KIND.DATA_CHOSAAREA:
						tmpFilename = InstanceHolder78.iui(path, TMP_SHAPE_FILENAME, System.IO.Path.Combine(FOLDERNAME_WKT_LONLAT, FILENAME_CHOSAAREA_WKT_LONLAT));
						break;
					case SHAPE_DATA_KIND.DATA_KUI:
						tmpFilename = InstanceHolder78.iui(path, TMP_SHAPE_FILENAME, System.IO.Path.Combine(FOLDERNAME_WKT_LONLAT, FILENAME_KUI_WKT_LONLAT));
						break;
					default:
						tmpFilename = InstanceHolder78.iui(path, TMP_SHAPE_FILENAME, System.IO.Path.Combine(FOLDERNAME_WKT_LONLAT, FILENAME_SCAN_WKT_LONLAT));
						break;
				}

				// append = false truncates any existing file, so each export starts the file
				// afresh. Text is written in shift_jis.
				tmpSw = StreamOpener.nmm(tmpFilename, false, InstanceHolder109.iws(FILE_TEXT_ENCODE));
				// The first header line is resource string 8267 immediately followed by the EPSG
				// code as decimal text. The code goes through a local parameter because the
				// formatter takes it by ref.
				TextWriter.hwr(tmpSw, MessageFormatter2.gql(StringResources.gju(8267), IntFormatter.hft(ref epsgCode)));
			}
			else
			{
				// The plane branch mirrors the lon/lat one with the geojson_Mxmy folder and the
				// _MXMY file names.
				tmpFilename = InstanceHolder78.iui(path, TMP_SHAPE_FILENAME, FOLDERNAME_WKT_MXMY);
				if (!DirectoryChecker.hrl(tmpFilename))
				{
					InstanceHolder123.ixu(tmpFilename);
				}

				switch ((SHAPE_DATA_KIND)dataKind)
				{
					case SHAPE_DATA_KIND.DATA_RYUBOKU:
						tmpFilename = InstanceHolder78.iui(path, TMP_SHAPE_FILENAME, System.IO.Path.Combine(FOLDERNAME_WKT_MXMY, FILENAME_RYUBOKU_WKT_MXMY));
						break;
					case SHAPE_DATA_KIND.DATA_CHOSAAREA:
						tmpFilename = InstanceHolder78.iui(path, TMP_SHAPE_FILENAME, System.IO.Path.Combine(FOLDERNAME_WKT_MXMY, FILENAME_CHOSAAREA_WKT_MXMY));
						break;
					case SHAPE_DATA_KIND.DATA_KUI:
						tmpFilename = InstanceHolder78.iui(path, TMP_SHAPE_FILENAME, System.IO.Path.Combine(FOLDERNAME_WKT_MXMY, FILENAME_KUI_WKT_MXMY));
						break;
					default:
						tmpFilename = InstanceHolder78.iui(path, TMP_SHAPE_FILENAME, System.IO.Path.Combine(FOLDERNAME_WKT_MXMY, FILENAME_SCAN_WKT_MXMY));
						break;
				}

				tmpSw = StreamOpener.nmm(tmpFilename, false, InstanceHolder109.iws(FILE_TEXT_ENCODE));
				// The plane header also appends resource string 8373 and the system number kei, so
				// the file records both the EPSG code and the zone.
				TextWriter.hwr(tmpSw, InstanceHolder217.jfa(StringResources.gju(8267), IntFormatter.hft(ref epsgCode), StringResources.gju(8373), IntFormatter.hft(ref kei)));
			}

			// 項目名行
			LineWriter.nmo(tmpSw, WKT_FEATURE);
			// The separator after WKT_FEATURE is written only when names follow. An empty list
			// gives the bare line "Feature".
			if (fieldNameList.Length != 0)
			{
				LineWriter.nmo(tmpSw, StringResources.gju(16470));
			}

			// Joins the names with separator 16470 and no trailing separator. For {A, B, C} this
			// gives "A" sep "B" sep "C".
			string fieldNames = "";
			for (int i = 0; i < fieldNameList.Length; i++)
			{
				fieldNames = MessageFormatter2.gql(fieldNames, fieldNameList[i]);
				if (i < fieldNameList.Length - 1)
				{
					fieldNames = MessageFormatter2.gql(fieldNames, StringResources.gju(16470));
				}
			}
			// WriteLine ends the second header line. Record lines written afterwards start on
			// their own lines.
			TextWriter.hwr(tmpSw, fieldNames);

			// The writer is still open and positioned after the headers. Records are appended by
			// the Set*Text methods.
			return tmpSw;
		}
		#endregion

		#region SetScanShapefileText
		/// <summary>
		/// 林相調査情報の1行をテキストファイルに書き込む。
		/// </summary>
		private static void SetScanShapefileText(System.IO.StreamWriter originSw, int index, string scanName, GpsData gpsData, System.Drawing.PointF irohaPoint, int coodinateType, string geoInfoKey, bool isJapan)
		{
			// The coordinates are derived exactly as in SetScanDataFeature3, so the text values
			// match the shapefile row for the same GPS record.
			double lon = MxMyCalculator.nlq(InstanceHolder324.jng(gpsData), InstanceHolder326.jnk(gpsData), isJapan);
			double lat = LonLatCalculator.nls(InstanceHolder324.jng(gpsData), InstanceHolder326.jnk(gpsData), isJapan);
			double mx = 0;
			double my = 0;

			// The same positive-lon-and-lat guard applies: otherwise mx and my are written as 0.
			if (lon > 0 && lat > 0)
			{
				if (isJapan)
				{
					int zone = 0;
					InstanceHolder336.joe(InstanceHolder347.jpa(geoInfoKey), lon, lat, ref zone);
					InstanceHolder419.juo(lon, lat, zone, ref mx, ref my, isJapan);
				}
				else
				{
					mx = InstanceHolder327.jnm(gpsData);
					my = InstanceHolder328.jno(gpsData);
				}
			}

			double pointX = 0;
			double pointY = 0;
			int roundDigit;
			// The leading point uses plane values (my first) or lon/lat, depending on
			// coodinateType, rounded with the matching digit count from Const.
			if (coodinateType == (int)COODINATE_KIND.POINT_MXMY)
			{
				pointX = my;
				pointY = mx;
				roundDigit = Const.MXMY_ROUND_DIGIT;
			}
			else
			{
				pointX = lon;
				pointY = lat;
				roundDigit = Const.LONLAT_ROUND_DIGIT;
			}

			// The number is k+1, as in the shapefile. It is held in a local because the formatter
			// takes a ref argument.
			int scanNo = index + 1;
			// One line: resource string 8340, x, 30188, y, 8351, then number, name, lon, lat, mx
			// and my, separated by 16470 in header order. string.Concat of objects writes null
			// elements as empty text.
			TextWriter.hwr(originSw, JsonFormatter.htz(new object[]
			{
				StringResources.gju(8340),
				InstanceHolder325.jni(pointX, roundDigit),
				StringResources.gju(30188),
				InstanceHolder325.jni(pointY, roundDigit),
				StringResources.gju(8351),
				IntFormatter.hft(ref scanNo),
				StringResources.gju(16470),
				StringConverter.gqd(scanName),
				StringResources.gju(16470),
				InstanceHolder325.jni(lon, Const.LONLAT_ROUND_DIGIT),
				StringResources.gju(16470),
				InstanceHolder325.jni(lat, Const.LONLAT_ROUND_DIGIT),
				StringResources.gju(16470),
				InstanceHolder325.jni(mx, Const.MXMY_ROUND_DIGIT),
				StringResources.gju(16470),
				InstanceHolder325.jni(my, Const.MXMY_ROUND_DIGIT)
			}));
		}
		#endregion

		#region SetShapefileWithFirstColumLinkEnd

		/// <summary>
		/// 立木調査情報の1行をテキストファイルに書き込む。
		/// </summary>
		private static void SetShapefileWithFirstColumLinkEnd(
                System.IO.StreamWriter originSw, int index, Ryuboku calcRyuboku, Ryuboku originRyuboku, int coodinateType,
                string geoInfoKey, string jyushuKey, bool isJapan)
            {
                // The tree coordinates follow the same derivation as SetRyubokuDataFeature2, from
                // the copy tree's Lon and Lat.
                double lon = MxMyCalculator.nlq(InstanceHolder374.jrc(calcRyuboku), InstanceHolder372.jqy(calcRyuboku), isJapan);
                double lat = LonLatCalculator.nls(InstanceHolder374.jrc(calcRyuboku), InstanceHolder372.jqy(calcRyuboku), isJapan);
                double mx = 0;
                double my = 0;

                if (lon > 0 && lat > 0)
                {
                    if (isJapan)
                    {
                        int zone = 0;
                        InstanceHolder336.joe(InstanceHolder347.jpa(geoInfoKey), lon, lat, ref zone);
                        InstanceHolder419.juo(lon, lat, zone, ref mx, ref my, isJapan);
                    }
                    else
                    {
                        mx = InstanceHolder376.jrg(calcRyuboku);
                        my = InstanceHolder378.jrk(calcRyuboku);
                    }
                }

                // pointX and pointY lead the line. In plane mode pointX is my, which keeps the
                // axis order of the shapefile.
                double pointX = 0;
                double pointY = 0;
                int roundDigit;
                if (coodinateType == (int)COODINATE_KIND.POINT_MXMY)
                {
                    pointX = my;
                    pointY = mx;
                    roundDigit = Const.MXMY_ROUND_DIGIT;
                }
                else
                {
                    pointX = lon;
                    pointY = lat;
                    roundDigit = Const.LONLAT_ROUND_DIGIT;
                }

                // 樹種名
                System.Collections.ArrayList jyushuList = RecordListBuilder.hzf(RecordContext.hzd(), geoInfoKey, jyushuKey);
                // Species name rule as in SetRyubokuDataFeature2: list[JyushuId-1] for ids above
                // RYUBOKU_JYUSHU_FUMEI, resource string 5350 otherwise.
                string jyushuName = string.Empty;
                if (RyubokuCounter.hgp(originRyuboku) > Const.RYUBOKU_JYUSHU_FUMEI)
                {
                    jyushuName = StringConverter.gqd(ListIndexer.hzl(jyushuList, RyubokuCounter.hgp(originRyuboku) - 1));
                }
                else
                {
                    jyushuName = StringResources.gju(5350);
                }

                // 調査状態
                string status = StringResources.gju(8284);
                if (RyubokuStatus.hgr(originRyuboku) == Const.RYUBOKU_STATUS_KOSON)
                {
                    status = StringResources.gju(864);
                }
                else if (RyubokuStatus.hgr(originRyuboku) == Const.RYUBOKU_STATUS_BYOCHUGAI)
                {
                    status = StringResources.gju(14725);
                }

                // Unlike the shapefile, a false flag is written as empty text. True is resource
                // string 8346 for kanbatu and kyokai and 8326 for pending, delete and chosaAreaIn.
                string kanbatu = SingletonHolder085.koa(originRyuboku) ? StringResources.gju(8346) : "";
                string pending = SingletonHolder086.koc(originRyuboku) ? StringResources.gju(8326) : "";
                string kyokai = SingletonHolder087.koe(originRyuboku) ? StringResources.gju(8346) : "";
                string delete = FlagCheckerD.hgl(originRyuboku) ? StringResources.gju(8326) : "";
                string chosaAreaIn = Predicates.gxj(originRyuboku) ? StringResources.gju(8326) : "";

                // The same rounded product as in the shapefile, so both outputs show one decimal.
                float mikisyu = InstanceHolder17.ipq((float)(ChokeiValues.hht(originRyuboku) * ResourceTables.GetDouble(13)), 1);

                // Locals are needed because IntFormatter takes its argument by ref, which requires
                // a variable.
                int ryubokuId = InstanceHolder242.jgy(originRyuboku);
                int ryubokuNo = SingletonHolder095.kou(originRyuboku);

                // The value order follows fieldNameListForRyuboku. The comment is written as
                // stored, without the default text used in the shapefile, and a null comment
                // becomes empty through string.Concat.
                TextWriter.hwr(originSw, JsonFormatter.htz(new object[]
                {
                    StringResources.gju(8340),
                    InstanceHolder325.jni(pointX, roundDigit),
                    StringResources.gju(30188),
                    InstanceHolder325.jni(pointY, roundDigit),
                    StringResources.gju(8351),
                    IntFormatter.hft(ref ryubokuId),
                    StringResources.gju(16470),
                    IntFormatter.hft(ref ryubokuNo),
                    StringResources.gju(16470),
                    jyushuName,
                    StringResources.gju(16470),
                    SingletonHolder166.kug(originRyuboku),
                    StringResources.gju(16470),
                    SingletonHolder167.kui(originRyuboku),
                    StringResources.gju(16470),
                    SingletonHolder437.lpf(originRyuboku),
                    StringResources.gju(16470),
                    SingletonHolder168.kuk(originRyuboku),
                    StringResources.gju(16470),
                    status,
                    StringResources.gju(16470),
                    kanbatu,
                    StringResources.gju(16470),
                    pending,
                    StringResources.gju(16470),
                    kyokai,
                    StringResources.gju(16470),
                    delete,
                    StringResources.gju(16470),
                    chosaAreaIn,
                    StringResources.gju(16470),
                    SingletonHolder094.kos(originRyuboku),
                    StringResources.gju(16470),
                    mikisyu,
                    StringResources.gju(16470),
                    InstanceHolder325.jni(lon, Const.LONLAT_ROUND_DIGIT),
                    StringResources.gju(16470),
                    InstanceHolder325.jni(lat, Const.LONLAT_ROUND_DIGIT),
                    StringResources.gju(16470),
                    InstanceHolder325.jni(mx, Const.MXMY_ROUND_DIGIT),
                    StringResources.gju(16470),
                    InstanceHolder325.jni(my, Const.MXMY_ROUND_DIGIT)
                }));
            }

            /// <summary>
            /// 杭情報の1行をテキストファイルに書き込む。
            /// </summary>
            private static void SetShapefileWithFirstColumLinkEnd2(
                System.IO.StreamWriter originSw, int index, Kui calcKui, Kui originKui, int coodinateType,
                string geoInfoKey, bool isJapan)
            {
                // The stake coordinates are derived as in SetKuiDataFeature2, from the copy
                // stake's Lon and Lat.
                double lon = MxMyCalculator.nlq(InstanceHolder384.jrw(calcKui), InstanceHolder382.jrs(calcKui), isJapan);
                double lat = LonLatCalculator.nls(InstanceHolder384.jrw(calcKui), InstanceHolder382.jrs(calcKui), isJapan);
                double mx = 0;
                double my = 0;

                if (lon > 0 && lat > 0)
                {
                    if (isJapan)
                    {
                        int zone = 0;
                        InstanceHolder336.joe(InstanceHolder347.jpa(geoInfoKey), lon, lat, ref zone);
                        InstanceHolder419.juo(lon, lat, zone, ref mx, ref my, isJapan);
                    }
                    else
                    {
                        mx = InstanceHolder386.jsa(calcKui);
                        my = InstanceHolder388.jse(calcKui);
                    }
                }

                double pointX = 0;
                double pointY = 0;
                int roundDigit;
                // Plane mode writes my before mx and uses the plane rounding digits for the
                // leading point.
                if (coodinateType == (int)COODINATE_KIND.POINT_MXMY)
                {
                    pointX = my;
                    pointY = mx;
                    roundDigit = Const.MXMY_ROUND_DIGIT;
                }
                else
                {
                    pointX = lon;
                    pointY = lat;
                    roundDigit = Const.LONLAT_ROUND_DIGIT;
                }

                // Both values are copied into locals because their formatters take ref arguments.
                // The height is formatted with float.ToString.
                int kuiId = SingletonHolder420.lnw(originKui);
                float kuiHeight = KuiIdReader.nla(originKui);

                // The line layout matches the stake header: point, then id, height, lon, lat, mx
                // and my, separated by resource string 16470.
                TextWriter.hwr(originSw, JsonFormatter.htz(new object[]
                {
                    StringResources.gju(8340),
                    InstanceHolder325.jni(pointX, roundDigit),
                    StringResources.gju(30188),
                    InstanceHolder325.jni(pointY, roundDigit),
                    StringResources.gju(8351),
                    IntFormatter.hft(ref kuiId),
                    StringResources.gju(16470),
                    InstanceHolder134.iyq(ref kuiHeight),
                    StringResources.gju(16470),
                    InstanceHolder325.jni(lon, Const.LONLAT_ROUND_DIGIT),
                    StringResources.gju(16470),
                    InstanceHolder325.jni(lat, Const.LONLAT_ROUND_DIGIT),
                    StringResources.gju(16470),
                    InstanceHolder325.jni(mx, Const.MXMY_ROUND_DIGIT),
                    StringResources.gju(16470),
                    InstanceHolder325.jni(my, Const.MXMY_ROUND_DIGIT)
                }));
            }

            #endregion

        #endregion

        #region 共通処理

        #region CopyChosaData
        /// <summary>
        /// 調査データの座標情報を複製先の調査データへ写す。
        /// </summary>
        /// <param name="originChosaData">複製元の調査データ</param>
        /// <param name="copyChosaData">複製先の調査データ</param>
        private static void CopyChosaData(ChosaData originChosaData, ChosaData copyChosaData)
        {
            // Copies the position data of originChosaData into copyChosaData. If the copy has no
            // GPS entries, new lists are built. Otherwise the copy's existing items are
            // overwritten by index. The lists are then attached back to the copy together with
            // MapAngle.
            try
            {
                // The source lists are read through wrappers over ChosaData's properties. The
                // counts below drive every copy loop.
                List<GpsData> originGpsDataList = InstanceHolder171.jbm(originChosaData);
                List<System.Drawing.PointF> originIrohaCoordList = InstanceHolder167.jbe(originChosaData);
                List<Ryuboku> originRyubokuList = MaskBlockReader.gwn(originChosaData);
                List<VertexList> originVertexLstList = MaskPairReader.gtx(originChosaData);
                List<Kui> originKuiList = InstanceHolder224.jfo(originChosaData);

                int gpsCount = InstanceHolder212.jeq(originGpsDataList);
                int ryubokuCount = ListCounter2.gwt(originRyubokuList);
                int vertexCount = VertexCounter.gtz(originVertexLstList);
                int kuiCount = InstanceHolder390.jsi(originKuiList);

                // The target lists are read before the branch. In the overwrite path these same
                // references are updated in place.
                List<GpsData> copyGpsDataList = InstanceHolder171.jbm(copyChosaData);
                List<System.Drawing.PointF> copyIrohaCoordList = InstanceHolder167.jbe(copyChosaData);
                List<Ryuboku> copyRyubokuList = MaskBlockReader.gwn(copyChosaData);
                List<VertexList> copyVertexLstList = MaskPairReader.gtx(copyChosaData);
                List<Kui> copyKuiList = InstanceHolder224.jfo(copyChosaData);

                // Only the GPS count decides the path. A copy with GPS entries but shorter tree,
                // vertex or stake lists would hit an out-of-range index in the overwrite loops.
                if (InstanceHolder212.jeq(copyGpsDataList) == 0)
                {
                    #region 新規作成

                    // The new lists replace any lists the copy held. They reach the copy only
                    // through the setters at the end.
                    copyGpsDataList = GpsListFactory.hgz();
                    copyIrohaCoordList = PointListFactory2.hhb();
                    // One loop fills the GPS list and the point list together, so the two stay
                    // index-aligned. The origin point list must be at least gpsCount long.
                    for (int i = 0; i < gpsCount; i++)
                    {
                        GpsData originGpsData = InstanceHolder323.jne(originGpsDataList, i);
                        // Only MX, MY, PosLon and PosLat are copied into the new GpsData.
                        GpsData gpsData = InstanceHolder210.jem();
                        InstanceHolder369.jqs(gpsData, InstanceHolder327.jnm(originGpsData));
                        InstanceHolder370.jqu(gpsData, InstanceHolder328.jno(originGpsData));
                        InstanceHolder366.jqm(gpsData, InstanceHolder324.jng(originGpsData));
                        InstanceHolder367.jqo(gpsData, InstanceHolder326.jnk(originGpsData));
                        InstanceHolder211.jeo(copyGpsDataList, gpsData);

                        System.Drawing.PointF irohaPoint = InstanceHolder332.jnw(originIrohaCoordList, i);
                        // A PointF is a struct, so a new one built from X and Y is an independent
                        // value.
                        System.Drawing.PointF point = new System.Drawing.PointF(InstanceHolder291.jks(ref irohaPoint), InstanceHolder292.jku(ref irohaPoint));
                        InstanceHolder208.jei(copyIrohaCoordList, point);
                    }

                    copyRyubokuList = RyubokuListFactory.hhf();
                    for (int i = 0; i < ryubokuCount; i++)
                    {
                        Ryuboku originRyuboku = RyubokuAccess.gwp(originRyubokuList, i);
                        // The new Ryuboku gets Lat, Lon, Mx, My, PosX and PosY only. Everything
                        // else stays at its constructor values, which is why attributes are read
                        // from the original trees.
                        Ryuboku ryuboku = InstanceHolder184.jcm();
                        InstanceHolder373.jra(ryuboku, InstanceHolder372.jqy(originRyuboku));
                        InstanceHolder375.jre(ryuboku, InstanceHolder374.jrc(originRyuboku));
                        InstanceHolder377.jri(ryuboku, InstanceHolder376.jrg(originRyuboku));
                        InstanceHolder379.jrm(ryuboku, InstanceHolder378.jrk(originRyuboku));
                        InstanceHolder186.jcq(ryuboku, InstanceHolder279.jju(originRyuboku));
                        InstanceHolder187.jcs(ryuboku, InstanceHolder275.jjm(originRyuboku));
                        InstanceHolder205.jec(copyRyubokuList, ryuboku);
                    }

                    copyVertexLstList = VertexListFactory.hhh();
                    for (int i = 0; i < vertexCount; i++)
                    {
                        VertexList originVertex = SingletonHolder251.lav(originVertexLstList, i);
                        // The VertexList is built from PosX/PosY and appended, then reached
                        // through index i. This works because the list started empty, so the item
                        // just appended sits at index i.
                        SingletonHolder313.lfq(copyVertexLstList, SingletonHolder312.lfo(SingletonHolder252.lax(originVertex), SingletonHolder253.laz(originVertex)));
                        VertexLonWriter.njm(SingletonHolder251.lav(copyVertexLstList, i), VertexLonReader.nko(originVertex));
                        VertexLatWriter.njo(SingletonHolder251.lav(copyVertexLstList, i), VertexLatReader.nkq(originVertex));
                        VertexMxWriter.njq(SingletonHolder251.lav(copyVertexLstList, i), VertexMxReader.nks(originVertex));
                        VertexMyWriter.njs(SingletonHolder251.lav(copyVertexLstList, i), VertexMyReader.nku(originVertex));
                    }

                    copyKuiList = KuiListFactory.hhj();
                    for (int i = 0; i < kuiCount; i++)
                    {
                        Kui originKui = InstanceHolder380.jro(originKuiList, i);
                        // The new Kui gets Lat, Lon, MercatorX, MercatorY, PosX and PosY.
                        Kui kui = InstanceHolder226.jfs();
                        InstanceHolder383.jru(kui, InstanceHolder382.jrs(originKui));
                        InstanceHolder385.jry(kui, InstanceHolder384.jrw(originKui));
                        InstanceHolder387.jsc(kui, InstanceHolder386.jsa(originKui));
                        InstanceHolder389.jsg(kui, InstanceHolder388.jse(originKui));
                        InstanceHolder228.jfw(kui, SingletonHolder247.lam(originKui));
                        InstanceHolder229.jfy(kui, SingletonHolder248.lao(originKui));
                        InstanceHolder232.jge(copyKuiList, kui);
                    }

                    #endregion
                }
                else
                {
                    #region 上書き

                    // Overwrite path: each copy list must already hold at least as many items as
                    // the original, because items are reached by index and never appended.
                    for (int i = 0; i < gpsCount; i++)
                    {
                        GpsData originGpsData = InstanceHolder323.jne(originGpsDataList, i);
                        GpsData gpsData = InstanceHolder323.jne(copyGpsDataList, i);
                        InstanceHolder369.jqs(gpsData, InstanceHolder327.jnm(originGpsData));
                        InstanceHolder370.jqu(gpsData, InstanceHolder328.jno(originGpsData));
                        InstanceHolder366.jqm(gpsData, InstanceHolder324.jng(originGpsData));
                        InstanceHolder367.jqo(gpsData, InstanceHolder326.jnk(originGpsData));
                        InstanceHolder366.jqm(gpsData, InstanceHolder324.jng(originGpsData));
                        InstanceHolder367.jqo(gpsData, InstanceHolder326.jnk(originGpsData));

                        System.Drawing.PointF irohaPoint = InstanceHolder332.jnw(originIrohaCoordList, i);
                        // List<PointF>'s indexer returns a copy of the struct, so the element is
                        // replaced as a whole value rather than modified.
                        SingletonHolder246.lak(copyIrohaCoordList, i, new System.Drawing.PointF(InstanceHolder291.jks(ref irohaPoint), InstanceHolder292.jku(ref irohaPoint)));
                    }

                    for (int i = 0; i < ryubokuCount; i++)
                    {
                        Ryuboku originRyuboku = RyubokuAccess.gwp(originRyubokuList, i);
                        Ryuboku ryuboku = RyubokuAccess.gwp(copyRyubokuList, i);
                        InstanceHolder373.jra(ryuboku, InstanceHolder372.jqy(originRyuboku));
                        InstanceHolder375.jre(ryuboku, InstanceHolder374.jrc(originRyuboku));
                        InstanceHolder377.jri(ryuboku, InstanceHolder376.jrg(originRyuboku));
                        InstanceHolder379.jrm(ryuboku, InstanceHolder378.jrk(originRyuboku));
                        InstanceHolder186.jcq(ryuboku, InstanceHolder279.jju(originRyuboku));
                        InstanceHolder187.jcs(ryuboku, InstanceHolder275.jjm(originRyuboku));
                    }

                    for (int i = 0; i < vertexCount; i++)
                    {
                        VertexList originVertex = SingletonHolder251.lav(originVertexLstList, i);
                        VertexList vertex = SingletonHolder251.lav(copyVertexLstList, i);
                        // The existing vertex gets its screen position replaced before its four
                        // map coordinates.
                        SingletonHolder254.lbb(vertex, SingletonHolder252.lax(originVertex));
                        SingletonHolder255.lbd(vertex, SingletonHolder253.laz(originVertex));
                        VertexLonWriter.njm(vertex, VertexLonReader.nko(originVertex));
                        VertexLatWriter.njo(vertex, VertexLatReader.nkq(originVertex));
                        VertexMxWriter.njq(vertex, VertexMxReader.nks(originVertex));
                        VertexMyWriter.njs(vertex, VertexMyReader.nku(originVertex));
                    }

                    for (int i = 0; i < kuiCount; i++)
                    {
                        // The stake overwrite sets the same six fields as the new-stake path.
                        Kui originKui = InstanceHolder380.jro(originKuiList, i);
                        Kui kui = InstanceHolder380.jro(copyKuiList, i);
                        InstanceHolder383.jru(kui, InstanceHolder382.jrs(originKui));
                        InstanceHolder385.jry(kui, InstanceHolder384.jrw(originKui));
                        InstanceHolder387.jsc(kui, InstanceHolder386.jsa(originKui));
                        InstanceHolder389.jsg(kui, InstanceHolder388.jse(originKui));
                        InstanceHolder228.jfw(kui, SingletonHolder247.lam(originKui));
                        InstanceHolder229.jfy(kui, SingletonHolder248.lao(originKui));
                    }

                    #endregion
                }

                // Attaches the lists to the copy. In the new-list path this is what makes them
                // visible; in the overwrite path they are the same references.
                GpsListSetter.noi(copyChosaData, copyGpsDataList);
                IrohaListSetter.nok(copyChosaData, copyIrohaCoordList);
                RyubokuListSetter.nom(copyChosaData, copyRyubokuList);
                SingletonHolder311.lfm(copyChosaData, copyVertexLstList);
                // MapAngle is copied as a single value from the original.
                InstanceHolder401.jte(copyChosaData, InstanceHolder352.jpk(originChosaData));
                KuiListSetter.noo(copyChosaData, copyKuiList);
            }
            catch (Exception ex)
            {
                // Exceptions from indexing or the property wrappers reach CreatePointShapefile.
                throw ex;
            }
        }
        #endregion

        #region GetWCTSCode
        /// <summary>
        /// 系番号から平面直角座標系のEPSGコードを取得する。
        /// </summary>
        /// <param name="kei">系番号</param>
        /// <param name="isJapan">日本測地系の場合true</param>
        /// <returns>EPSGコード</returns>
        private static int GetWCTSCode(int kei, bool isJapan)
        {
            // The base code is read from ResourceTables entry 420 when isJapan is true and entry
            // 421 otherwise.
            int epsgCode;
            if (isJapan)
            {
                epsgCode = ResourceTables.GetInt(420);
            }
            else
            {
                epsgCode = ResourceTables.GetInt(421);
            }

            // System numbers above 0 offset the base by kei-1. Kei 1 gives the base, kei 9 gives
            // base+8, and kei 0 or less leaves the base unchanged.
            if (kei > 0)
            {
                epsgCode += kei - 1;
            }

            // The result feeds both the projection of the plane-coordinate sets and the header of
            // the plane text files.
            return epsgCode;
        }
        #endregion

        #region AddFieldToChosaDataSchema
        /// <summary>
        /// スキーマに項目を追加する。
        /// </summary>
        /// <param name="schema">スキーマ</param>
        /// <param name="fieldNameList">項目名リスト</param>
        private static void AddFieldToChosaDataSchema(System.Data.DataTable schema, string[] fieldNameList)
        {
            // Adds one column per name in array order. A DataColumn made from a name alone has
            // string type, so numeric values assigned later are stored as text. A repeated name in
            // one array throws DuplicateNameException.
            for (int i = 0; i < fieldNameList.Length; i++)
            {
                System.Data.DataColumnCollection columns = SingletonHolder090.kok(schema);
                System.Data.DataColumn column = DataColumnCreator.noq(fieldNameList[i]);
                ColumnAdder.nos(columns, column);
            }
        }
        #endregion

		#endregion


    }
	/// <summary>
	/// Creates the empty ChosaData that CopyChosaData fills.
	/// </summary>
	internal static class ChosaDataFactory { internal static ChosaData hhx() { return new ChosaData(); } }
	/// <summary>
	/// These readers return the ChosaData list properties themselves, not copies, so changes
	/// through them reach the dataset.
	/// </summary>
	internal static class InstanceHolder171 { internal static List<GpsData> jbm(ChosaData data) { return data.LonLatList; } }
	internal static class InstanceHolder167 { internal static List<System.Drawing.PointF> jbe(ChosaData data) { return data.XyList; } }
	internal static class MaskBlockReader { internal static List<Ryuboku> gwn(ChosaData data) { return data.RyubokuList; } }
	internal static class InstanceHolder224 { internal static List<Kui> jfo(ChosaData data) { return data.KuiList; } }
	/// <summary>
	/// RyubokuSelectVertexListEx holds the survey-area polygon vertices used for the area filter
	/// and the polygon export.
	/// </summary>
	internal static class MaskPairReader { internal static List<VertexList> gtx(ChosaData data) { return data.RyubokuSelectVertexListEx; } }
	/// <summary>
	/// UseMeasureFilename supplies the scan names, indexed in parallel with the GPS list.
	/// </summary>
	internal static class ScanListReader { internal static List<string> hnf(ChosaData data) { return data.UseMeasureFilename; } }
	internal static class InstanceHolder352 { internal static double jpk(ChosaData data) { return data.MapAngle; } }
	/// <summary>
	/// These setters replace whole list references on the ChosaData.
	/// </summary>
	internal static class GpsListSetter { internal static void noi(ChosaData data, List<GpsData> list) { data.LonLatList = list; } }
	internal static class IrohaListSetter { internal static void nok(ChosaData data, List<System.Drawing.PointF> list) { data.XyList = list; } }
	internal static class RyubokuListSetter { internal static void nom(ChosaData data, List<Ryuboku> list) { data.RyubokuList = list; } }
	internal static class SingletonHolder311 { internal static void lfm(ChosaData data, List<VertexList> list) { data.RyubokuSelectVertexListEx = list; } }
	internal static class KuiListSetter { internal static void noo(ChosaData data, List<Kui> list) { data.KuiList = list; } }
	internal static class InstanceHolder401 { internal static void jte(ChosaData data, double angle) { data.MapAngle = angle; } }

	/// <summary>
	/// Each factory returns a new empty list for CopyChosaData's new-list path.
	/// </summary>
	internal static class GpsListFactory { internal static List<GpsData> hgz() { return new List<GpsData>(); } }
	internal static class PointListFactory2 { internal static List<System.Drawing.PointF> hhb() { return new List<System.Drawing.PointF>(); } }
	internal static class RyubokuListFactory { internal static List<Ryuboku> hhf() { return new List<Ryuboku>(); } }
	internal static class VertexListFactory { internal static List<VertexList> hhh() { return new List<VertexList>(); } }
	internal static class KuiListFactory { internal static List<Kui> hhj() { return new List<Kui>(); } }
	internal static class InstanceHolder210 { internal static GpsData jem() { return new GpsData(); } }
	internal static class InstanceHolder184 { internal static Ryuboku jcm() { return new Ryuboku(); } }
	internal static class InstanceHolder226 { internal static Kui jfs() { return new Kui(); } }
	/// <summary>
	/// Builds a VertexList from the screen position. The map coordinates are set afterwards by the
	/// vertex writers.
	/// </summary>
	internal static class SingletonHolder312 { internal static VertexList lfo(float posX, float posY) { return new VertexList(posX, posY); } }
	internal static class InstanceHolder211 { internal static void jeo(List<GpsData> list, GpsData item) { list.Add(item); } }
	internal static class InstanceHolder208 { internal static void jei(List<System.Drawing.PointF> list, System.Drawing.PointF item) { list.Add(item); } }
	internal static class InstanceHolder205 { internal static void jec(List<Ryuboku> list, Ryuboku item) { list.Add(item); } }
	internal static class SingletonHolder313 { internal static void lfq(List<VertexList> list, VertexList item) { list.Add(item); } }
	internal static class InstanceHolder232 { internal static void jge(List<Kui> list, Kui item) { list.Add(item); } }
	/// <summary>
	/// Replaces a list element by index, which PointF needs because it is a value type.
	/// </summary>
	internal static class SingletonHolder246 { internal static void lak(List<System.Drawing.PointF> list, int index, System.Drawing.PointF item) { list[index] = item; } }

	/// <summary>
	/// Count and index wrappers. Indexing beyond Count throws ArgumentOutOfRangeException.
	/// </summary>
	internal static class InstanceHolder212 { internal static int jeq(List<GpsData> list) { return list.Count; } }
	internal static class InstanceHolder323 { internal static GpsData jne(List<GpsData> list, int index) { return list[index]; } }
	internal static class ListCounter2 { internal static int gwt(List<Ryuboku> list) { return list.Count; } }
	internal static class RyubokuAccess { internal static Ryuboku gwp(List<Ryuboku> list, int index) { return list[index]; } }
	internal static class InstanceHolder390 { internal static int jsi(List<Kui> list) { return list.Count; } }
	internal static class InstanceHolder380 { internal static Kui jro(List<Kui> list, int index) { return list[index]; } }
	internal static class VertexCounter { internal static int gtz(List<VertexList> list) { return list.Count; } }
	internal static class SingletonHolder251 { internal static VertexList lav(List<VertexList> list, int index) { return list[index]; } }
	internal static class InstanceHolder332 { internal static System.Drawing.PointF jnw(List<System.Drawing.PointF> list, int index) { return list[index]; } }
	internal static class ScanNameGetter { internal static string hnx(List<string> list, int index) { return list[index]; } }
	/// <summary>
	/// Enum.GetValues returns one entry per declared member, which is where the loop counts of four
	/// and two come from.
	/// </summary>
	internal static class SingletonHolder243 { internal static Array lae(Type enumType) { return Enum.GetValues(enumType); } }

	/// <summary>
	/// GpsData pairs PosLon/PosLat with stored plane values MX/MY.
	/// </summary>
	internal static class InstanceHolder324 { internal static double jng(GpsData gps) { return gps.PosLon; } }
	internal static class InstanceHolder326 { internal static double jnk(GpsData gps) { return gps.PosLat; } }
	internal static class InstanceHolder327 { internal static double jnm(GpsData gps) { return gps.MX; } }
	internal static class InstanceHolder328 { internal static double jno(GpsData gps) { return gps.MY; } }
	internal static class InstanceHolder366 { internal static void jqm(GpsData gps, double value) { gps.PosLon = value; } }
	internal static class InstanceHolder367 { internal static void jqo(GpsData gps, double value) { gps.PosLat = value; } }
	internal static class InstanceHolder369 { internal static void jqs(GpsData gps, double value) { gps.MX = value; } }
	internal static class InstanceHolder370 { internal static void jqu(GpsData gps, double value) { gps.MY = value; } }

	/// <summary>
	/// Ryuboku readers and writers for the coordinate fields copied between the dataset and its
	/// copy.
	/// </summary>
	internal static class InstanceHolder372 { internal static double jqy(Ryuboku ryuboku) { return ryuboku.Lat; } }
	internal static class InstanceHolder374 { internal static double jrc(Ryuboku ryuboku) { return ryuboku.Lon; } }
	internal static class InstanceHolder376 { internal static double jrg(Ryuboku ryuboku) { return ryuboku.Mx; } }
	internal static class InstanceHolder378 { internal static double jrk(Ryuboku ryuboku) { return ryuboku.My; } }
	internal static class InstanceHolder373 { internal static void jra(Ryuboku ryuboku, double value) { ryuboku.Lat = value; } }
	internal static class InstanceHolder375 { internal static void jre(Ryuboku ryuboku, double value) { ryuboku.Lon = value; } }
	internal static class InstanceHolder377 { internal static void jri(Ryuboku ryuboku, double value) { ryuboku.Mx = value; } }
	internal static class InstanceHolder379 { internal static void jrm(Ryuboku ryuboku, double value) { ryuboku.My = value; } }
	/// <summary>
	/// PosX and PosY are float screen positions, copied but not exported.
	/// </summary>
	internal static class InstanceHolder279 { internal static float jju(Ryuboku ryuboku) { return ryuboku.PosX; } }
	internal static class InstanceHolder275 { internal static float jjm(Ryuboku ryuboku) { return ryuboku.PosY; } }
	internal static class InstanceHolder186 { internal static void jcq(Ryuboku ryuboku, float value) { ryuboku.PosX = value; } }
	internal static class InstanceHolder187 { internal static void jcs(Ryuboku ryuboku, float value) { ryuboku.PosY = value; } }
	internal static class InstanceHolder242 { internal static int jgy(Ryuboku ryuboku) { return ryuboku.RyubokuId; } }
	internal static class SingletonHolder095 { internal static int kou(Ryuboku ryuboku) { return ryuboku.YachoRyubokuNo; } }
	/// <summary>
	/// JyushuId selects the species list entry, and StatusId selects the status text.
	/// </summary>
	internal static class RyubokuCounter { internal static int hgp(Ryuboku ryuboku) { return ryuboku.JyushuId; } }
	internal static class RyubokuStatus { internal static int hgr(Ryuboku ryuboku) { return ryuboku.StatusId; } }
	internal static class SingletonHolder085 { internal static bool koa(Ryuboku ryuboku) { return ryuboku.IsKanbatu(); } }
	internal static class SingletonHolder086 { internal static bool koc(Ryuboku ryuboku) { return ryuboku.IsPending(); } }
	internal static class SingletonHolder087 { internal static bool koe(Ryuboku ryuboku) { return ryuboku.IsKyokai(); } }
	/// <summary>
	/// IsDeleted drives the export filter, and IsSelected drives the area-only filter and the
	/// in-area column.
	/// </summary>
	internal static class FlagCheckerD { internal static bool hgl(Ryuboku ryuboku) { return ryuboku.IsDeleted; } }
	internal static class Predicates { internal static bool gxj(Ryuboku ryuboku) { return ryuboku.IsSelected; } }
	internal static class SingletonHolder094 { internal static string kos(Ryuboku ryuboku) { return ryuboku.Comment; } }
	/// <summary>
	/// SingletonHolder166.kug and ChokeiValues.hht both return Chokei. The second feeds the rounded
	/// mikisyu value.
	/// </summary>
	internal static class SingletonHolder166 { internal static float kug(Ryuboku ryuboku) { return ryuboku.Chokei; } }
	internal static class SingletonHolder167 { internal static float kui(Ryuboku ryuboku) { return ryuboku.Jyuko; } }
	internal static class SingletonHolder437 { internal static float lpf(Ryuboku ryuboku) { return ryuboku.Yadaka; } }
	internal static class SingletonHolder168 { internal static float kuk(Ryuboku ryuboku) { return ryuboku.Zaiseki; } }
	internal static class ChokeiValues { internal static float hht(Ryuboku ryuboku) { return ryuboku.Chokei; } }

	internal static class InstanceHolder382 { internal static double jrs(Kui kui) { return kui.Lat; } }
	internal static class InstanceHolder384 { internal static double jrw(Kui kui) { return kui.Lon; } }
	/// <summary>
	/// Stakes store their plane values as MercatorX and MercatorY. The export uses them wherever
	/// other kinds use Mx and My.
	/// </summary>
	internal static class InstanceHolder386 { internal static double jsa(Kui kui) { return kui.MercatorX; } }
	internal static class InstanceHolder388 { internal static double jse(Kui kui) { return kui.MercatorY; } }
	internal static class InstanceHolder383 { internal static void jru(Kui kui, double value) { kui.Lat = value; } }
	internal static class InstanceHolder385 { internal static void jry(Kui kui, double value) { kui.Lon = value; } }
	internal static class InstanceHolder387 { internal static void jsc(Kui kui, double value) { kui.MercatorX = value; } }
	internal static class InstanceHolder389 { internal static void jsg(Kui kui, double value) { kui.MercatorY = value; } }
	internal static class SingletonHolder247 { internal static float lam(Kui kui) { return kui.PosX; } }
	internal static class SingletonHolder248 { internal static float lao(Kui kui) { return kui.PosY; } }
	internal static class InstanceHolder228 { internal static void jfw(Kui kui, float value) { kui.PosX = value; } }
	internal static class InstanceHolder229 { internal static void jfy(Kui kui, float value) { kui.PosY = value; } }
	internal static class SingletonHolder420 { internal static int lnw(Kui kui) { return kui.KuiId; } }
	/// <summary>
	/// KuiIdReader.nla returns Height, which fills the height column and text field.
	/// </summary>
	internal static class KuiIdReader { internal static float nla(Kui kui) { return kui.Height; } }

	internal static class SingletonHolder252 { internal static float lax(VertexList vertex) { return vertex.PosX; } }
	internal static class SingletonHolder253 { internal static float laz(VertexList vertex) { return vertex.PosY; } }
	internal static class SingletonHolder254 { internal static void lbb(VertexList vertex, float value) { vertex.PosX = value; } }
	internal static class SingletonHolder255 { internal static void lbd(VertexList vertex, float value) { vertex.PosY = value; } }
	/// <summary>
	/// Vertex readers and writers for the four map coordinates used in the polygon export.
	/// </summary>
	internal static class VertexLonReader { internal static double nko(VertexList vertex) { return vertex.Lon; } }
	internal static class VertexLatReader { internal static double nkq(VertexList vertex) { return vertex.Lat; } }
	internal static class VertexMxReader { internal static double nks(VertexList vertex) { return vertex.MX; } }
	internal static class VertexMyReader { internal static double nku(VertexList vertex) { return vertex.MY; } }
	internal static class VertexLonWriter { internal static void njm(VertexList vertex, double value) { vertex.Lon = value; } }
	internal static class VertexLatWriter { internal static void njo(VertexList vertex, double value) { vertex.Lat = value; } }
	internal static class VertexMxWriter { internal static void njq(VertexList vertex, double value) { vertex.MX = value; } }
	internal static class VertexMyWriter { internal static void njs(VertexList vertex, double value) { vertex.MY = value; } }

	/// <summary>
	/// CoordinateKindConverter.nni returns the prefecture name used for zone lookup and the species
	/// list. RoundDigitProvider.nnk returns the city name.
	/// </summary>
	internal static class CoordinateKindConverter { internal static string nni(OWLManager.OWLControl.RyubokuChartGeoInfo geoInfo) { return geoInfo.PrefectureName; } }
	internal static class RoundDigitProvider { internal static string nnk(OWLManager.OWLControl.RyubokuChartGeoInfo geoInfo) { return geoInfo.City; } }
	/// <summary>
	/// IndexOf returns -1 for a name not in the table, so an unknown prefecture becomes code 0.
	/// "北海道" becomes 1.
	/// </summary>
	internal static class InstanceHolder347 { internal static int jpa(string value) { return System.Array.IndexOf(Prefectures, value) + 1; } // 都道府県名 -> 都道府県コード (JIS X 0401)
		static readonly string[] Prefectures = { "北海道", "青森県", "岩手県", "宮城県", "秋田県", "山形県", "福島県", "茨城県", "栃木県", "群馬県", "埼玉県", "千葉県", "東京都", "神奈川県", "新潟県", "富山県", "石川県", "福井県", "山梨県", "長野県", "岐阜県", "静岡県", "愛知県", "三重県", "滋賀県", "京都府", "大阪府", "兵庫県", "奈良県", "和歌山県", "鳥取県", "島根県", "岡山県", "広島県", "山口県", "徳島県", "香川県", "愛媛県", "高知県", "福岡県", "佐賀県", "長崎県", "熊本県", "大分県", "宮崎県", "鹿児島県", "沖縄県" }; }
	/// <summary>
	/// Adapts GeoOwl.GetKeiNo's out parameter to the ref form that the callers use.
	/// </summary>
	internal static class InstanceHolder336 { internal static bool joe(int prefCode, double lon, double lat, ref int kei) { return GeoOwl.GetKeiNo(prefCode, lon, lat, out kei); } }
	internal static class InstanceHolder419 { internal static bool juo(double lon, double lat, int kei, ref double mX, ref double mY, bool isJapan) { return GeoOwl.CalcMXMY(lon, lat, kei, out mX, out mY, isJapan); } }
	/// <summary>
	/// MxMyCalculator.nlq calls GeoOwl.Longitude and LonLatCalculator.nls calls GeoOwl.Latitude,
	/// despite their names.
	/// </summary>
	internal static class MxMyCalculator { internal static double nlq(double lon, double lat, bool isJapan) { return GeoOwl.Longitude(lon, lat, isJapan); } }
	internal static class LonLatCalculator { internal static double nls(double lon, double lat, bool isJapan) { return GeoOwl.Latitude(lon, lat, isJapan); } }
	/// <summary>
	/// The species list comes from the ZaisekiCalcManager instance returned by GetInstance.
	/// </summary>
	internal static class RecordContext { internal static ZaisekiCalcManager hzd() { return ZaisekiCalcManager.GetInstance(); } }
	internal static class RecordListBuilder { internal static System.Collections.ArrayList hzf(ZaisekiCalcManager manager, string pref, string area) { return manager.GetJyushuList(pref, area); } }
	internal static class ListIndexer { internal static object hzl(System.Collections.ArrayList list, int index) { return list[index]; } }
	/// <summary>
	/// Returns true when the strings differ, including when a is null and b is "".
	/// </summary>
	internal static class StringChecks { internal static bool huh(string a, string b) { return a != b; } }

	/// <summary>
	/// Math.Round with a digit count rounds half to even. The float version rounds as a double and
	/// casts back.
	/// </summary>
	internal static class InstanceHolder325 { internal static double jni(double value, int digits) { return Math.Round(value, digits); } }
	internal static class InstanceHolder17 { internal static float ipq(float value, int digits) { return (float)Math.Round(value, digits); } }
	/// <summary>
	/// ToString on the int or float passed by ref, using the current culture's formatting.
	/// </summary>
	internal static class IntFormatter { internal static string hft(ref int value) { return value.ToString(); } }
	internal static class InstanceHolder134 { internal static string iyq(ref float value) { return value.ToString(); } }
	internal static class InstanceHolder291 { internal static float jks(ref System.Drawing.PointF point) { return point.X; } }
	internal static class InstanceHolder292 { internal static float jku(ref System.Drawing.PointF point) { return point.Y; } }
	internal static class MessageFormatter { internal static string inj(object a, object b, object c) { return string.Concat(a, b, c); } }
	internal static class MessageFormatter2 { internal static string gql(string a, string b) { return string.Concat(a, b); } }
	/// <summary>
	/// string.Concat over objects writes null elements as empty text. Every text record line is
	/// built this way.
	/// </summary>
	internal static class JsonFormatter { internal static string htz(object[] values) { return string.Concat(values); } }
	internal static class InstanceHolder217 { internal static string jfa(string a, string b, string c, string d) { return string.Concat(a, b, c, d); } }
	internal static class ListFactory { internal static List<object> nma() { return new List<object>(); } }
	internal static class ListAdder { internal static void nmc(List<object> list, object value) { list.Add(value); } }
	internal static class ListItemGetter { internal static object nmi(List<object> list, int index) { return list[index]; } }

	/// <summary>
	/// string.Replace swaps every occurrence of oldValue. If path lacks it, the path comes back
	/// unchanged.
	/// </summary>
	internal static class InstanceHolder78 { internal static string iui(string path, string oldValue, string newValue) { return path.Replace(oldValue, newValue); } }
	internal static class DirectoryChecker { internal static bool hrl(string path) { return System.IO.Directory.Exists(path); } }
	internal static class InstanceHolder123 { internal static System.IO.DirectoryInfo ixu(string path) { return System.IO.Directory.CreateDirectory(path); } }
	internal static class InstanceHolder109 { internal static System.Text.Encoding iws(string name) { return System.Text.Encoding.GetEncoding(name); } }
	/// <summary>
	/// append = false overwrites existing files. The encoding is the one named by FILE_TEXT_ENCODE.
	/// </summary>
	internal static class StreamOpener { internal static System.IO.StreamWriter nmm(string path, bool append, System.Text.Encoding encoding) { return new System.IO.StreamWriter(path, append, encoding); } }
	/// <summary>
	/// TextWriter.hwr writes with a trailing line break, while LineWriter.nmo writes without one,
	/// which lets the polygon vertices build up on one line.
	/// </summary>
	internal static class TextWriter { internal static void hwr(System.IO.StreamWriter writer, string value) { writer.WriteLine(value); } }
	internal static class LineWriter { internal static void nmo(System.IO.StreamWriter writer, string value) { writer.Write(value); } }
	internal static class WriterCloser { internal static void hwt(System.IO.StreamWriter writer) { writer.Close(); } }

	/// <summary>
	/// DataTable helpers used to add schema columns and to fill attribute rows by column name.
	/// </summary>
	internal static class SingletonHolder090 { internal static System.Data.DataColumnCollection kok(System.Data.DataTable table) { return table.Columns; } }
	internal static class DataColumnCreator { internal static System.Data.DataColumn noq(string columnName) { return new System.Data.DataColumn(columnName); } }
	internal static class ColumnAdder { internal static void nos(System.Data.DataColumnCollection columns, System.Data.DataColumn column) { columns.Add(column); } }
	internal static class SingletonHolder092 { internal static System.Data.DataRowCollection koo(System.Data.DataTable table) { return table.Rows; } }
	internal static class ListCounter { internal static int ndn(System.Data.DataRowCollection rows) { return rows.Count; } }
	internal static class ShapeRecordGetter { internal static System.Data.DataRow nmg(System.Data.DataRowCollection rows, int index) { return rows[index]; } }
	/// <summary>
	/// Assigning to a column name the table lacks throws ArgumentException.
	/// </summary>
	internal static class ShapeRecordWriter { internal static void nmk(System.Data.DataRow row, string columnName, object value) { row[columnName] = value; } }

	internal static class FeatureSetCreator { internal static FeatureSet nmu(FeatureType featureType) { return new FeatureSet(featureType); } }
	internal static class CoordinateCreator { internal static Coordinate nmw() { return new Coordinate(); } }
	internal static class CoordinateFactory { internal static Coordinate nlu(double x, double y) { return new Coordinate(x, y); } }
	internal static class PointFactory { internal static Point nlw(Coordinate coordinate) { return new Point(coordinate); } }
	/// <summary>
	/// FeatureSet.AddFeature adds the geometry as a new feature of the set.
	/// </summary>
	internal static class FeatureSetAdder { internal static Feature nly(FeatureSet featureSet, Geometry geometry) { return featureSet.AddFeature(geometry); } }
	internal static class ShapeGeometryReader { internal static System.Data.DataTable nme(FeatureSet featureSet) { return featureSet.DataTable; } }
	internal static class FeatureSetWriter { internal static void nnc(FeatureSet featureSet, DotSpatial.Projections.ProjectionInfo projection) { featureSet.Projection = projection; } }
	/// <summary>
	/// Builds a projection from an EPSG code through DotSpatial.
	/// </summary>
	internal static class ShapeFileWriter { internal static DotSpatial.Projections.ProjectionInfo nne(int epsgCode) { return DotSpatial.Projections.ProjectionInfo.FromEpsgCode(epsgCode); } }
	/// <summary>
	/// Loads a projection from a file path, with backslashes converted to the platform's directory
	/// separator first.
	/// </summary>
	internal static class ByteArrayReader { internal static DotSpatial.Projections.ProjectionInfo nna(string prjFilename) { return DotSpatial.Projections.ProjectionInfo.Open(prjFilename.Replace('\\', System.IO.Path.DirectorySeparatorChar)); } }
	/// <summary>
	/// SaveAs writes the shapefile under fileName, overwriting when the flag is true.
	/// </summary>
	internal static class FeatureSetSaver { internal static void nnq(FeatureSet featureSet, string fileName, bool overwrite) { featureSet.SaveAs(fileName, overwrite); } }
	internal static class PointListFactory { internal static List<Coordinate> nns() { return new List<Coordinate>(); } }
	internal static class PointListAdder { internal static void nnu(List<Coordinate> list, Coordinate coordinate) { list.Add(coordinate); } }
	internal static class FeatureCounter { internal static FeatureList nnw(FeatureSet featureSet) { return featureSet.Features; } }
	/// <summary>
	/// Wraps the coordinate list as the shell of one Polygon and adds it to the set's features.
	/// </summary>
	internal static class PointListSaver { internal static Feature nny(FeatureList features, List<Coordinate> shell) { return features.Add(new Polygon(shell)); } }
}

namespace OWLManager
{
	/// <summary>
	/// Convert.ToString returns "" for null, so a null species entry or scan name exports as empty
	/// text.
	/// </summary>
	internal static class StringConverter { internal static string gqd(object value) { return Convert.ToString(value); } }
}
