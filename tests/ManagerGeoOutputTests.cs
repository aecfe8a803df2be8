extern alias manager;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using NetTopologySuite.Features;
using NetTopologySuite.IO.Esri;
using Xunit;
using ChosaData = manager::OWLManager.Acquisition.ChosaData;
using GeoOwl = manager::OWLManager.UT.GeoOwl;
using GpsData = manager::OWLManager.UT.GpsData;
using Kui = manager::OWLManager.Acquisition.Kui;
using OutputGeoData = manager::OWLManager.UT.OutputGeoData;
using Ryuboku = manager::OWLManager.Acquisition.Ryuboku;
using RyubokuChartGeoInfo = manager::OWLManager.OWLControl.RyubokuChartGeoInfo;
using VertexList = manager::OWLManager.Acquisition.VertexList;

namespace OWL.Tests
{
    public class ManagerGeoOutputTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "owl_geo_" + Guid.NewGuid().ToString("N"));

        public ManagerGeoOutputTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void LatLonToPlaneAndBackIsTheSamePoint()
        {
            // zone IX (origin 36N 139°50'E), JGD2011 (GRS80)
            double mx, my, lon, lat;
            Assert.True(GeoOwl.CalcMXMY(139.0 + 50.0 / 60.0, 37.0, 9, out mx, out my, false));
            Assert.InRange(mx, 110900.0, 111000.0);     // one degree of meridian x 0.9999
            Assert.Equal(0.0, my, 3);

            Assert.True(GeoOwl.CalcMXMY(140.0875, 36.1040, 9, out mx, out my, false));
            Assert.True(GeoOwl.CalcLatLon(mx, my, 9, out lon, out lat, false));
            Assert.Equal(140.0875, lon, 8);
            Assert.Equal(36.1040, lat, 8);
        }

        [Fact]
        public void ZoneComesFromThePrefectureAndAnUnknownPrefectureFails()
        {
            int kei;
            Assert.True(GeoOwl.GetKeiNo(13, out kei));     // 東京都
            Assert.Equal(9, kei);
            Assert.True(GeoOwl.GetKeiNo(1, out kei));      // 北海道
            Assert.Equal(12, kei);

            double lon, lat;
            Assert.True(GeoOwl.GetKeiPoint(kei, out lon, out lat));
            Assert.Equal(142.25, lon, 10);
            Assert.Equal(44.0, lat, 10);

            Assert.Throws<Exception>(() => GeoOwl.GetKeiNo(48, out kei));
        }

        [Fact]
        public void ScanPointsAndTreesAreWrittenAsShapefilesThatReadBackWithTheirCoordinates()
        {
            ChosaData data = SmallChosaData();
            Assert.True(OutputGeoData.CreatePointShapefile(data, GeoInfo(9), Path.Combine(_folder, OutputGeoData.TMP_SHAPE_FILENAME), false));

            // スキャン位置：緯度経度と平面直角座標（X = MY, Y = MX）
            AssertPoints(Path.Combine(OutputGeoData.FOLDERNAME_SHAPE_LONLAT, OutputGeoData.FILENAME_SCAN_SHAPE_LONLAT),
                data.LonLatList.Select(g => new[] { g.PosLon, g.PosLat }));
            AssertPoints(Path.Combine(OutputGeoData.FOLDERNAME_SHAPE_MXMY, OutputGeoData.FILENAME_SCAN_SHAPE_MXMY),
                data.LonLatList.Select(g => new[] { g.MY, g.MX }));
            // テキスト出力も同じ順で、作ったフォルダの中に出る
            string[] point = File.ReadAllLines(Path.Combine(_folder, OutputGeoData.FOLDERNAME_WKT_MXMY, OutputGeoData.FILENAME_SCAN_WKT_MXMY))
                .First(line => line.StartsWith("POINT (")).Substring(7).Split(')')[0].Split(' ');
            Assert.Equal(data.LonLatList[0].MY, double.Parse(point[0]), 2);
            Assert.Equal(data.LonLatList[0].MX, double.Parse(point[1]), 2);

            // 立木：消去された立木は出力されず、調査区域内の立木は区域ファイルにも出る
            AssertPoints(Path.Combine(OutputGeoData.FOLDERNAME_SHAPE_LONLAT, OutputGeoData.FILENAME_RYUBOKU_SHAPE_LONLAT),
                data.RyubokuList.Take(2).Select(r => new[] { r.Lon, r.Lat }));
            AssertPoints(Path.Combine(OutputGeoData.FOLDERNAME_SHAPE_LONLAT, OutputGeoData.FILENAME_RYUBOKU_AREA_SHAPE_LONLAT),
                new[] { new[] { data.RyubokuList[0].Lon, data.RyubokuList[0].Lat } });

            // 調査区域は一つのポリゴン
            Feature[] area = Shapefile.ReadAllFeatures(ShpPath(Path.Combine(OutputGeoData.FOLDERNAME_SHAPE_LONLAT, OutputGeoData.FILENAME_CHOSAAREA_SHAPE_LONLAT))).ToArray();
            Assert.Single(area);
            Assert.Equal(5, area[0].Geometry.Coordinates.Length);

            string prj = File.ReadAllText(Path.ChangeExtension(ShpPath(Path.Combine(OutputGeoData.FOLDERNAME_SHAPE_MXMY, OutputGeoData.FILENAME_SCAN_SHAPE_MXMY)), ".prj"));
            Assert.Contains("Japan_Zone_9", prj);
        }

        [Fact]
        public void AZoneOutsideTheNineteenPlaneRectangularZonesFails()
        {
            Assert.Throws<ArgumentOutOfRangeException>(() =>
                OutputGeoData.CreatePointShapefile(SmallChosaData(), GeoInfo(20), Path.Combine(_folder, OutputGeoData.TMP_SHAPE_FILENAME), false));
        }

        private void AssertPoints(string name, IEnumerable<double[]> expected)
        {
            double[][] expectedPoints = expected.ToArray();
            Feature[] features = Shapefile.ReadAllFeatures(ShpPath(name)).ToArray();
            Assert.Equal(expectedPoints.Length, features.Length);
            for (int i = 0; i < features.Length; i++)
            {
                NetTopologySuite.Geometries.Point point = (NetTopologySuite.Geometries.Point)features[i].Geometry;
                Assert.Equal(expectedPoints[i][0], point.X, 6);
                Assert.Equal(expectedPoints[i][1], point.Y, 6);
            }
        }

        private string ShpPath(string name)
        {
            return Path.Combine(_folder, name + ".shp");
        }

        internal static RyubokuChartGeoInfo GeoInfo(int kei)
        {
            RyubokuChartGeoInfo geoInfo = new RyubokuChartGeoInfo();
            geoInfo.Kei = kei;
            geoInfo.PrefectureName = "東京都";
            geoInfo.City = "多摩";
            return geoInfo;
        }

        internal static ChosaData SmallChosaData()
        {
            ChosaData data = new ChosaData();
            for (int i = 0; i < 3; i++)
            {
                GpsData gps = new GpsData();
                gps.PosLon = 139.3 + i * 0.001;
                gps.PosLat = 35.7 + i * 0.001;
                gps.MX = -33000.5 + i * 100;
                gps.MY = -45000.25 + i * 90;
                data.LonLatList.Add(gps);
                data.XyList.Add(new PointF(i * 10f, i * 5f));
                data.UseMeasureFilename.Add("scan" + i + ".owl");
            }

            for (int i = 0; i < 3; i++)
            {
                Ryuboku ryuboku = new Ryuboku();
                ryuboku.RyubokuId = i + 1;
                ryuboku.JyushuId = 1;
                ryuboku.Chokei = 0.3f;
                ryuboku.Lon = 139.3005 + i * 0.0002;
                ryuboku.Lat = 35.7005 + i * 0.0002;
                ryuboku.Mx = -32950 + i * 2;
                ryuboku.My = -44950 + i * 2;
                data.RyubokuList.Add(ryuboku);
            }
            data.RyubokuList[0].SetStatusFlag(Ryuboku.Flag.SELECTED, true);
            data.RyubokuList[2].SetStatusFlag(Ryuboku.Flag.DELETE, true);

            Kui kui = new Kui();
            kui.KuiId = 1;
            kui.Lon = 139.301;
            kui.Lat = 35.701;
            data.KuiList.Add(kui);

            double[][] corners = { new[] { 139.3, 35.7 }, new[] { 139.302, 35.7 }, new[] { 139.302, 35.702 }, new[] { 139.3, 35.702 } };
            foreach (double[] corner in corners)
            {
                VertexList vertex = new VertexList(0f, 0f);
                vertex.Lon = corner[0];
                vertex.Lat = corner[1];
                vertex.MX = -33000 + corner[1];
                vertex.MY = -45000 + corner[0];
                data.RyubokuSelectVertexListEx.Add(vertex);
            }
            return data;
        }
    }
}
