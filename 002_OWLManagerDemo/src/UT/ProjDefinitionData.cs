namespace OWLManager.UT
{
	/// <summary>
	/// GIS出力ファイル名の構成要素
	/// </summary>
	public static class ProjDefinitionData
	{
		/// <summary>
		/// WKTファイルを示す名前の要素
		/// </summary>
		public static readonly string WKT_FLAG = @"_wkt";

		/// <summary>
		/// ShapeFileファイルを示す名前の要素
		/// </summary>
		public static readonly string SHP_FLAG = @"_shp";

		/// <summary>
		/// 座標値（緯度経度）を示す名前の要素
		/// </summary>
		public static readonly string ELMENT_FLAG_LONLAT = @"_lonlat";

		/// <summary>
		/// 座標値（平面直角座標）を示す名前の要素
		/// </summary>
		public static readonly string ELMENT_FLAG_MXMY = @"_mxmy";

		/// <summary>
		/// 調査区域内のみを示す名前の要素
		/// </summary>
		public static readonly string ELMENT_FLAG_AREA_DEF = @"_area";
	}
}
