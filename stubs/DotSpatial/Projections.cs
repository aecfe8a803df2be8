// Stands in for DotSpatial.Projections (DotSpatial is not served by NuGet): only the members OWL Manager calls.
// The WKT (ESRI .prj style) is built from the EPSG code for the Japanese systems the Manager writes:
// geographic Tokyo (4301), JGD2000 (4612), JGD2011 (6668) and their plane rectangular zones I-XIX
// (30161-30179, 2443-2461, 6669-6687); the zone origins come from GeoOwl.GetKeiPoint.
using System;
using System.Globalization;
using System.IO;

namespace DotSpatial.Projections
{
    /// <summary>投影法情報</summary>
    public class ProjectionInfo
    {
        private string _esriString;

        /// <summary>EPSGコードから投影法情報を作成する。</summary>
        public static ProjectionInfo FromEpsgCode(int epsgCode)
        {
            ProjectionInfo info = new ProjectionInfo();
            info._esriString = BuildEsriString(epsgCode);
            return info;
        }

        /// <summary>.prjファイルから投影法情報を読み込む。</summary>
        public static ProjectionInfo Open(string prjFilename)
        {
            ProjectionInfo info = new ProjectionInfo();
            info._esriString = File.ReadAllText(prjFilename).Trim();
            return info;
        }

        /// <summary>.prjファイルに書くWKT文字列</summary>
        public string ToEsriString()
        {
            return _esriString;
        }

        private static string BuildEsriString(int epsgCode)
        {
            // 測地系ごと：地理座標系コード、第I系のコード、名前、楕円体
            int[] geographicCodes = { 4301, 4612, 6668 };
            int[] zone1Codes = { 30161, 2443, 6669 };
            string[] names = { "Tokyo", "JGD_2000", "JGD_2011" };
            string[] spheroids = { "SPHEROID[\"Bessel_1841\",6377397.155,299.1528128]", "SPHEROID[\"GRS_1980\",6378137.0,298.257222101]", "SPHEROID[\"GRS_1980\",6378137.0,298.257222101]" };

            for (int i = 0; i < names.Length; i++)
            {
                string geogcs = "GEOGCS[\"GCS_" + names[i] + "\",DATUM[\"D_" + names[i] + "\"," + spheroids[i] + "],PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]]";
                if (epsgCode == geographicCodes[i])
                {
                    return geogcs;
                }
                int kei = epsgCode - zone1Codes[i] + 1;
                if (kei >= 1 && kei <= 19)
                {
                    double originLon;
                    double originLat;
                    OWLManager.UT.GeoOwl.GetKeiPoint(kei, out originLon, out originLat);
                    return string.Format(CultureInfo.InvariantCulture,
                        "PROJCS[\"{0}_Japan_Zone_{1}\",{2},PROJECTION[\"Transverse_Mercator\"],PARAMETER[\"False_Easting\",0.0],PARAMETER[\"False_Northing\",0.0],PARAMETER[\"Central_Meridian\",{3:R}],PARAMETER[\"Scale_Factor\",0.9999],PARAMETER[\"Latitude_Of_Origin\",{4:R}],UNIT[\"Meter\",1.0]]",
                        names[i], kei, geogcs, originLon, originLat);
                }
            }
            throw new ArgumentOutOfRangeException("epsgCode", epsgCode, "対応していないEPSGコードです。");
        }
    }
}
