// Stands in for DotSpatial.Data (DotSpatial is not served by NuGet): only the members OWL Manager calls.
// SaveAs writes real .shp/.shx/.dbf (and .prj) files through NetTopologySuite.IO.Esri.Shapefile;
// the attributes are the DataTable's columns, written as shift_jis character fields.
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using DotSpatial.Projections;
using DotSpatial.Topology;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Dbf.Fields;
using NetTopologySuite.IO.Esri.Shapefiles.Writers;
using NtsGeometries = NetTopologySuite.Geometries;

namespace DotSpatial.Data
{
    /// <summary>フィーチャー（形状と属性行）</summary>
    public class Feature
    {
        public Feature(Geometry geometry, DataRow dataRow)
        {
            BasicGeometry = geometry;
            DataRow = dataRow;
        }

        public Geometry BasicGeometry { get; private set; }

        public DataRow DataRow { get; private set; }
    }

    /// <summary>フィーチャーセットのフィーチャー一覧：追加するとDataTableに属性行も追加する</summary>
    public class FeatureList : List<Feature>
    {
        private readonly DataTable _dataTable;

        public FeatureList(DataTable dataTable)
        {
            _dataTable = dataTable;
        }

        public Feature Add(Geometry geometry)
        {
            DataRow row = _dataTable.NewRow();
            _dataTable.Rows.Add(row);
            Feature feature = new Feature(geometry, row);
            Add(feature);
            return feature;
        }
    }

    /// <summary>フィーチャーセット（Shapefile一つ分）</summary>
    public class FeatureSet
    {
        private const int CharacterFieldLength = 254;

        public FeatureSet(FeatureType featureType)
        {
            FeatureType = featureType;
            DataTable = new DataTable();
            Features = new FeatureList(DataTable);
        }

        public FeatureType FeatureType { get; private set; }

        public DataTable DataTable { get; private set; }

        public FeatureList Features { get; private set; }

        public ProjectionInfo Projection { get; set; }

        public Feature AddFeature(Geometry geometry)
        {
            return Features.Add(geometry);
        }

        /// <summary>.shp/.shx/.dbf（投影法があれば .prj も）を書き出す（既存のファイルは上書きする：呼び出し元は常に overwrite = true）。</summary>
        public void SaveAs(string fileName, bool overwrite)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(fileName));
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            DbfField[] fields = new DbfField[DataTable.Columns.Count];
            for (int i = 0; i < fields.Length; i++)
            {
                fields[i] = new DbfCharacterField(DataTable.Columns[i].ColumnName, CharacterFieldLength);
            }
            ShapefileWriterOptions options = new ShapefileWriterOptions(FeatureType == FeatureType.Polygon ? ShapeType.Polygon : ShapeType.Point, fields);
            options.Encoding = Encoding.GetEncoding("shift_jis");
            options.Projection = Projection == null ? null : Projection.ToEsriString();

            NtsGeometries.GeometryFactory factory = new NtsGeometries.GeometryFactory();
            using (ShapefileWriter writer = Shapefile.OpenWrite(fileName, options))
            {
                foreach (Feature feature in Features)
                {
                    writer.Geometry = ToNts(factory, feature.BasicGeometry);
                    for (int i = 0; i < fields.Length; i++)
                    {
                        object value = feature.DataRow[i];
                        fields[i].Value = value == System.DBNull.Value ? null : value.ToString();
                    }
                    writer.Write();
                }
            }
        }

        private static NtsGeometries.Geometry ToNts(NtsGeometries.GeometryFactory factory, Geometry geometry)
        {
            List<NtsGeometries.Coordinate> coordinates = new List<NtsGeometries.Coordinate>();
            foreach (Coordinate c in geometry.Coordinates)
            {
                coordinates.Add(new NtsGeometries.Coordinate(c.X, c.Y));
            }
            if (geometry is Point)
            {
                return factory.CreatePoint(coordinates[0]);
            }
            // 閉じていない外周は始点で閉じる
            if (!coordinates[0].Equals2D(coordinates[coordinates.Count - 1]))
            {
                coordinates.Add(coordinates[0].Copy());
            }
            return factory.CreatePolygon(coordinates.ToArray());
        }
    }
}
