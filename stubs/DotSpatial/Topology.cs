// Stands in for DotSpatial.Topology (DotSpatial is not served by NuGet): only the members OWL Manager calls.
using System.Collections.Generic;

namespace DotSpatial.Topology
{
    /// <summary>フィーチャーの形状種別</summary>
    public enum FeatureType
    {
        Unspecified,
        Point,
        Line,
        Polygon,
        MultiPoint
    }

    /// <summary>座標</summary>
    public class Coordinate
    {
        public double X;
        public double Y;

        public Coordinate()
        {
        }

        public Coordinate(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    /// <summary>形状の基底</summary>
    public abstract class Geometry
    {
        /// <summary>構成する座標</summary>
        public List<Coordinate> Coordinates { get; } = new List<Coordinate>();
    }

    /// <summary>点</summary>
    public class Point : Geometry
    {
        public Point(Coordinate coordinate)
        {
            Coordinates.Add(coordinate);
        }
    }

    /// <summary>ポリゴン（外周のみ）</summary>
    public class Polygon : Geometry
    {
        public Polygon(IEnumerable<Coordinate> shell)
        {
            Coordinates.AddRange(shell);
        }
    }
}
