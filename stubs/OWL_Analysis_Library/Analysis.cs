// Stand-in for OWL_Analysis_Library.dll, the maker's point-cloud analysis engine (single-scan analysis and scan matching /
// merge of the scans into standing trees), which can't be had. OWL Manager's OwlAnalysisDialog loads it by reflection and
// calls, per data file, CalcSinglePos.Log/Init/Load/Run/Finish, then ScanMatchTrees.Log/Init/Run(folders, dbh)/Finish, and
// reads the text files written here. Its input is the PCD files Walker reads (ASCII or binary, fields x y z [rgb], metres,
// the scans already in one frame; the scanner position is the PCD's VIEWPOINT). What it computes, plainly: the ground as the
// lowest point of each 1 m cell; one tree (or, when under 2 m tall, one kui) per dense cluster of points 0.5-1.5 m above
// the ground; its position and diameter a circle fitted to its points at breast height; its height the top of the points
// around it; its stem sections (hosori) a circle fitted every metre. No GPS (0) and no reflectors: a PCD holds neither.
// All scans make one region. Result units as OwlAnalysisDialog reads them: x, y, z, heights 4 to a metre, with
// x = 4 * PCD y and y = -4 * PCD x (the Manager turns them back); tree diameters in mm, crown widths in dm.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace OWL_Analysis_Library
{
    /// <summary>One scan: reads its PCD and keeps its points and scanner position for the merge</summary>
    public class CalcSinglePos
    {
        private string index = "0";
        private string outputFolder;
        private string sourceFile;
        private Cloud cloud;

        public void Log(string logFile) { Analysis.OpenLog(logFile); }

        public void Init(string index, string configFile, string outputFolder)
        {
            this.index = index;
            this.outputFolder = outputFolder;
            Analysis.NewFolder(outputFolder);
        }

        public void Load(string file, double lowerHeight, double heightRange) { Load(file, lowerHeight, heightRange, 0u); }

        public void Load(string file, double lowerHeight, double heightRange, uint flags)
        {
            sourceFile = file;
            cloud = Cloud.Read(file);
            Analysis.Write("scan " + index + ": " + cloud.Count + " points from " + file);
        }

        public void Run()
        {
            cloud.WritePcd(Path.Combine(outputFolder, Analysis.ScanCloudFile));
            File.WriteAllLines(Path.Combine(outputFolder, Analysis.SingleResultFile), new[] {
                "! OWL_Analysis_Library stand-in: single-scan result",
                "! source " + Path.GetFileName(sourceFile),
                "! points " + cloud.Count,
                "gps, " + index + ", 0, 0, 0" });
        }

        public void Finish() { Analysis.CloseLog(); }
    }

    /// <summary>The merge: ground, trees, kui, stem sections of all scans' points, written as one region</summary>
    public class ScanMatchTrees
    {
        private string outputFolder;

        public void Log(string logFile) { Analysis.OpenLog(logFile); }

        public void Init(string index, string configFile, string outputFolder)
        {
            this.outputFolder = outputFolder;
            Analysis.NewFolder(outputFolder);
        }

        public void Run(string[] singleFolders, double dbh)
        {
            if (dbh <= 0) dbh = 1.2;
            var cloud = new Cloud();
            var scanners = new List<double[]>();
            foreach (string folder in singleFolders)
            {
                Cloud scan = Cloud.Read(Path.Combine(folder, Analysis.ScanCloudFile));
                cloud.Add(scan);
                scanners.Add(scan.Viewpoint);
            }
            File.WriteAllLines(Path.Combine(outputFolder, "regionInfo.txt"), new[] {
                "! region scans data-file-indexes", "0 " + singleFolders.Length + " " + string.Join(" ", Enumerable.Range(0, singleFolders.Length)) });
            string region = Path.Combine(outputFolder, "region_0");
            Directory.CreateDirectory(region);

            var ground = new Ground(cloud);
            var trees = new List<Stem>();
            var kuis = new List<Stem>();
            foreach (Stem stem in Stem.Find(cloud, ground, dbh))
            {
                (stem.Height < 2.0 ? kuis : trees).Add(stem);
            }
            Analysis.Write("merge: " + cloud.Count + " points, " + trees.Count + " trees, " + kuis.Count + " kui");

            var treeLines = new List<string> { "! no x y dbh(mm) height crown(dm) class z reflector" };
            var subLines = new List<string> { "! no points-in-column points-at-breast-height" };
            for (int i = 0; i < trees.Count; i++)
            {
                Stem t = trees[i];
                treeLines.Add(string.Join(" ", i, Analysis.F(4 * t.Y), Analysis.F(-4 * t.X), Analysis.F(t.Diameter * 1000), Analysis.F(4 * t.Height),
                    Analysis.F(t.Crown * 10), 0, Analysis.F(4 * t.GroundZ), 0));
                subLines.Add(string.Join(" ", i, t.ColumnPoints, t.BreastPoints));
                var hosori = new List<string> { "! takasa chokei x y z" };
                foreach (double[] s in t.Sections)
                {
                    hosori.Add(string.Join(" ", Analysis.F(4 * s[0]), Analysis.F(4 * s[1]), Analysis.F(4 * s[3]), Analysis.F(-4 * s[2]), Analysis.F(4 * (t.GroundZ + s[0]))));
                }
                File.WriteAllLines(Path.Combine(region, "hosori_tree_" + i + ".txt"), hosori);
            }
            treeLines.Add("! " + trees.Count + " trees");
            File.WriteAllLines(Path.Combine(region, "tree_result.txt"), treeLines);
            File.WriteAllLines(Path.Combine(region, "tree_sub_result.txt"), subLines);
            File.WriteAllLines(Path.Combine(region, "kui_result.txt"), new[] { "! x y dbh(mm) height z" }.Concat(
                kuis.Select(k => string.Join(" ", Analysis.F(4 * k.Y), Analysis.F(-4 * k.X), Analysis.F(k.Diameter * 1000), Analysis.F(4 * k.Height), Analysis.F(4 * k.GroundZ)))));
            File.WriteAllLines(Path.Combine(region, "ground_result.txt"), new[] { "! no z", "0 " + Analysis.F(4 * ground.Mean) });
            File.WriteAllLines(Path.Combine(region, "scanpos.txt"), new[] { "! no x y z name" }.Concat(scanners.Select((p, i) =>
                string.Join(", ", i, Analysis.F(4 * p[1]), Analysis.F(-4 * p[0]), Analysis.F(4 * p[2]), Path.GetFileName(singleFolders[i])))));
            cloud.WritePcd(Path.Combine(region, "pcd.txt"));
            ground.WriteVtk(Path.Combine(region, "ground.vtk"));
        }

        public void Finish() { Analysis.CloseLog(); }
    }

    internal static class Analysis
    {
        internal const string ScanCloudFile = "points.pcd";
        internal const string SingleResultFile = "single_result.txt";
        private static readonly object logLock = new object();
        private static string logFile;

        internal static string F(double value) { return value.ToString("0.###", CultureInfo.InvariantCulture); }

        internal static void NewFolder(string folder)
        {
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
        }

        internal static void OpenLog(string file) { lock (logLock) { logFile = file; } Write("start"); }

        internal static void CloseLog() { Write("end"); lock (logLock) { logFile = null; } }

        internal static void Write(string text)
        {
            lock (logLock)
            {
                if (logFile != null) File.AppendAllText(logFile, DateTime.Now.ToString("s") + " " + text + Environment.NewLine);
            }
        }
    }

    /// <summary>Points x, y, z (metres) and colours 0xRRGGBB of PCD files</summary>
    internal class Cloud
    {
        internal List<float> X = new List<float>(), Y = new List<float>(), Z = new List<float>();
        internal List<uint> Rgb = new List<uint>();
        internal double[] Viewpoint = new double[3];
        internal int Count { get { return X.Count; } }

        internal void Add(Cloud other)
        {
            X.AddRange(other.X); Y.AddRange(other.Y); Z.AddRange(other.Z); Rgb.AddRange(other.Rgb);
        }

        internal static Cloud Read(string file)
        {
            var cloud = new Cloud();
            using (var stream = new BufferedStream(File.OpenRead(file)))
            {
                string[] fields = null, types = null;
                int[] sizes = null, counts = null;
                int points = 0;
                string data = null;
                while (data == null)
                {
                    string line = ReadLine(stream);
                    if (line == null) throw new InvalidDataException(file + ": no DATA line, not a PCD file");
                    string[] items = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (items.Length == 0 || items[0].StartsWith("#")) continue;
                    string[] values = items.Skip(1).ToArray();
                    switch (items[0].ToUpperInvariant())
                    {
                        case "FIELDS": fields = values; break;
                        case "SIZE": sizes = values.Select(int.Parse).ToArray(); break;
                        case "TYPE": types = values; break;
                        case "COUNT": counts = values.Select(int.Parse).ToArray(); break;
                        case "POINTS": points = int.Parse(values[0]); break;
                        case "VIEWPOINT": for (int i = 0; i < 3; i++) cloud.Viewpoint[i] = double.Parse(values[i], CultureInfo.InvariantCulture); break;
                        case "DATA": data = values[0].ToLowerInvariant(); break;
                    }
                }
                if (fields == null) throw new InvalidDataException(file + ": no FIELDS line");
                sizes = sizes ?? fields.Select(f => 4).ToArray();
                types = types ?? fields.Select(f => "F").ToArray();
                counts = counts ?? fields.Select(f => 1).ToArray();
                int ix = Array.IndexOf(fields, "x"), iy = Array.IndexOf(fields, "y"), iz = Array.IndexOf(fields, "z");
                int ic = Array.IndexOf(fields, "rgb") >= 0 ? Array.IndexOf(fields, "rgb") : Array.IndexOf(fields, "rgba");
                if (ix < 0 || iy < 0 || iz < 0) throw new InvalidDataException(file + ": no x y z fields");
                // the column of each field's first value (ASCII) or its byte offset (binary)
                int[] column = new int[fields.Length], offset = new int[fields.Length];
                for (int i = 1; i < fields.Length; i++)
                {
                    column[i] = column[i - 1] + counts[i - 1];
                    offset[i] = offset[i - 1] + counts[i - 1] * sizes[i - 1];
                }
                int pointSize = offset[fields.Length - 1] + counts[fields.Length - 1] * sizes[fields.Length - 1];
                if (data == "ascii")
                {
                    string line;
                    while ((line = ReadLine(stream)) != null)
                    {
                        string[] v = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                        if (v.Length < fields.Length) continue;
                        uint rgb = 0x808080;
                        if (ic >= 0)
                        {
                            double c = double.Parse(v[column[ic]], CultureInfo.InvariantCulture);
                            rgb = types[ic] == "F" ? BitConverter.ToUInt32(BitConverter.GetBytes((float)c), 0) : (uint)c;
                        }
                        cloud.Append(P(v[column[ix]]), P(v[column[iy]]), P(v[column[iz]]), rgb & 0xFFFFFF);
                    }
                }
                else if (data == "binary")
                {
                    byte[] buffer = new byte[pointSize];
                    for (int n = 0; n < points && stream.Read(buffer, 0, pointSize) == pointSize; n++)
                    {
                        cloud.Append(Value(buffer, offset[ix], sizes[ix], types[ix]), Value(buffer, offset[iy], sizes[iy], types[iy]),
                            Value(buffer, offset[iz], sizes[iz], types[iz]), ic >= 0 ? BitConverter.ToUInt32(buffer, offset[ic]) & 0xFFFFFF : 0x808080);
                    }
                }
                else
                {
                    throw new InvalidDataException(file + ": PCD data '" + data + "' is not read (ascii or binary only)");
                }
            }
            return cloud;
        }

        private void Append(double x, double y, double z, uint rgb)
        {
            if (double.IsNaN(x) || double.IsNaN(y) || double.IsNaN(z)) return;
            X.Add((float)x); Y.Add((float)y); Z.Add((float)z); Rgb.Add(rgb);
        }

        private static double P(string text) { return double.Parse(text, CultureInfo.InvariantCulture); }

        private static double Value(byte[] b, int at, int size, string type)
        {
            if (type == "F") return size == 8 ? BitConverter.ToDouble(b, at) : BitConverter.ToSingle(b, at);
            if (type == "I") return size == 1 ? (sbyte)b[at] : size == 2 ? BitConverter.ToInt16(b, at) : size == 4 ? BitConverter.ToInt32(b, at) : BitConverter.ToInt64(b, at);
            return size == 1 ? b[at] : size == 2 ? BitConverter.ToUInt16(b, at) : size == 4 ? BitConverter.ToUInt32(b, at) : (double)BitConverter.ToUInt64(b, at);
        }

        private static string ReadLine(Stream stream)
        {
            var bytes = new List<byte>();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n') bytes.Add((byte)b);
            return b < 0 && bytes.Count == 0 ? null : Encoding.ASCII.GetString(bytes.ToArray()).TrimEnd('\r');
        }

        /// <summary>Binary PCD, x y z rgb, 16 bytes a point (the form Walker reads fastest)</summary>
        internal void WritePcd(string file)
        {
            using (var writer = new BinaryWriter(File.Create(file)))
            {
                writer.Write(Encoding.ASCII.GetBytes("# .PCD v0.7 - Point Cloud Data file format\nVERSION 0.7\nFIELDS x y z rgb\nSIZE 4 4 4 4\nTYPE F F F U\nCOUNT 1 1 1 1\n"
                    + "WIDTH " + Count + "\nHEIGHT 1\nVIEWPOINT " + string.Join(" ", Viewpoint.Select(Analysis.F)) + " 1 0 0 0\nPOINTS " + Count + "\nDATA binary\n"));
                for (int i = 0; i < Count; i++)
                {
                    writer.Write(X[i]); writer.Write(Y[i]); writer.Write(Z[i]); writer.Write(Rgb[i]);
                }
            }
        }
    }

    /// <summary>The ground: the lowest point of each 1 m cell, empty cells filled from their neighbours</summary>
    internal class Ground
    {
        private const double Cell = 1.0;
        private readonly double minX, minY;
        private readonly int nx, ny;
        private readonly double[,] z;
        internal double Mean { get; }

        internal Ground(Cloud cloud)
        {
            minX = Math.Floor(cloud.X.Min()); minY = Math.Floor(cloud.Y.Min());
            nx = (int)((cloud.X.Max() - minX) / Cell) + 2; ny = (int)((cloud.Y.Max() - minY) / Cell) + 2;
            z = new double[nx, ny];
            for (int i = 0; i < nx; i++) for (int j = 0; j < ny; j++) z[i, j] = double.NaN;
            for (int p = 0; p < cloud.Count; p++)
            {
                int i = (int)((cloud.X[p] - minX) / Cell), j = (int)((cloud.Y[p] - minY) / Cell);
                if (double.IsNaN(z[i, j]) || cloud.Z[p] < z[i, j]) z[i, j] = cloud.Z[p];
            }
            // a cell whose lowest point is well above its neighbours' holds only a trunk or branches: take it as empty
            var high = new List<int[]>();
            for (int i = 0; i < nx; i++) for (int j = 0; j < ny; j++)
            {
                var around = Neighbours(i, j).Where(v => !double.IsNaN(v)).ToList();
                if (!double.IsNaN(z[i, j]) && around.Count > 0 && z[i, j] > around.Min() + 1.0) high.Add(new[] { i, j });
            }
            foreach (int[] c in high) z[c[0], c[1]] = double.NaN;
            for (bool filled = true; filled;)
            {
                filled = false;
                var next = (double[,])z.Clone();
                for (int i = 0; i < nx; i++) for (int j = 0; j < ny; j++)
                {
                    if (!double.IsNaN(z[i, j])) continue;
                    var around = Neighbours(i, j).Where(v => !double.IsNaN(v)).ToList();
                    if (around.Count > 0) { next[i, j] = around.Average(); filled = true; }
                }
                Array.Copy(next, z, z.Length);
            }
            Mean = z.Cast<double>().Average();
        }

        private IEnumerable<double> Neighbours(int i, int j)
        {
            for (int a = Math.Max(0, i - 1); a <= Math.Min(nx - 1, i + 1); a++)
                for (int b = Math.Max(0, j - 1); b <= Math.Min(ny - 1, j + 1); b++)
                    if (a != i || b != j) yield return z[a, b];
        }

        /// <summary>The ground height at (x, y), bilinear between the cell centres</summary>
        internal double At(double x, double y)
        {
            double fx = Math.Max(0, Math.Min(nx - 1.001, (x - minX) / Cell - 0.5)), fy = Math.Max(0, Math.Min(ny - 1.001, (y - minY) / Cell - 0.5));
            int i = (int)fx, j = (int)fy;
            double u = fx - i, v = fy - j;
            int i1 = Math.Min(i + 1, nx - 1), j1 = Math.Min(j + 1, ny - 1);
            return (1 - u) * (1 - v) * z[i, j] + u * (1 - v) * z[i1, j] + (1 - u) * v * z[i, j1] + u * v * z[i1, j1];
        }

        /// <summary>The cell centres as points and two triangles a cell, 4 units a metre, in the PCD's frame (as Walker's GroundVtk reads)</summary>
        internal void WriteVtk(string file)
        {
            var lines = new List<string> { "# vtk DataFile Version 3.0", "ground", "ASCII", "CELLS " + nx * ny };
            for (int i = 0; i < nx; i++) for (int j = 0; j < ny; j++)
                lines.Add(string.Join(" ", Analysis.F(4 * (minX + (i + 0.5) * Cell)), Analysis.F(4 * (minY + (j + 0.5) * Cell)), Analysis.F(4 * z[i, j])));
            var triangles = new List<string>();
            for (int i = 0; i + 1 < nx; i++) for (int j = 0; j + 1 < ny; j++)
            {
                int a = i * ny + j, b = (i + 1) * ny + j;
                triangles.Add("3 " + a + " " + b + " " + (a + 1));
                triangles.Add("3 " + b + " " + (b + 1) + " " + (a + 1));
            }
            lines.Add("LINES " + triangles.Count);
            lines.AddRange(triangles);
            File.WriteAllLines(file, lines);
        }
    }

    /// <summary>A trunk (or a kui): a dense cluster of points 0.5-1.5 m above the ground</summary>
    internal class Stem
    {
        internal double X, Y, Diameter, Height, Crown, GroundZ;
        internal int ColumnPoints, BreastPoints;
        internal List<double[]> Sections = new List<double[]>();

        internal static IEnumerable<Stem> Find(Cloud cloud, Ground ground, double dbh)
        {
            const double cell = 0.1;
            var height = new double[cloud.Count];
            var slice = new Dictionary<long, List<int>>();
            var above = new Dictionary<long, List<int>>(); // the points higher than 0.2 m, in 1 m cells, for the columns
            for (int p = 0; p < cloud.Count; p++)
            {
                height[p] = cloud.Z[p] - ground.At(cloud.X[p], cloud.Y[p]);
                if (height[p] > 0.2) Add(above, Key((int)Math.Floor(cloud.X[p]), (int)Math.Floor(cloud.Y[p])), p);
                if (height[p] < 0.5 || height[p] > 1.5) continue;
                Add(slice, Key((int)Math.Floor(cloud.X[p] / cell), (int)Math.Floor(cloud.Y[p] / cell)), p);
            }
            // clusters: cells joined with their 8 neighbours
            var seen = new HashSet<long>();
            foreach (long start in slice.Keys.ToList())
            {
                if (!seen.Add(start)) continue;
                var points = new List<int>();
                var queue = new Queue<long>(new[] { start });
                while (queue.Count > 0)
                {
                    long key = queue.Dequeue();
                    points.AddRange(slice[key]);
                    int ci = (int)(key >> 32), cj = (int)(key & 0xFFFFFFFF);
                    for (int a = -1; a <= 1; a++) for (int b = -1; b <= 1; b++)
                    {
                        long next = Key(ci + a, cj + b);
                        if (slice.ContainsKey(next) && seen.Add(next)) queue.Enqueue(next);
                    }
                }
                double spanX = points.Max(p => cloud.X[p]) - points.Min(p => cloud.X[p]), spanY = points.Max(p => cloud.Y[p]) - points.Min(p => cloud.Y[p]);
                if (points.Count < 20 || spanX > 1.5 || spanY > 1.5) continue; // sparse, or wide (bushes, walls): not a stem
                Stem stem = Measure(cloud, height, above, points, dbh);
                if (stem != null) yield return stem;
            }
        }

        private static long Key(int i, int j) { return ((long)i << 32) | (uint)j; }

        private static void Add(Dictionary<long, List<int>> cells, long key, int p)
        {
            if (!cells.ContainsKey(key)) cells[key] = new List<int>();
            cells[key].Add(p);
        }

        private static Stem Measure(Cloud cloud, double[] height, Dictionary<long, List<int>> above, List<int> cluster, double dbh)
        {
            var breast = cluster.Where(p => Math.Abs(height[p] - dbh) <= 0.1).ToList();
            double[] circle = Fit(cloud, breast.Count >= 5 ? breast : cluster);
            if (circle == null) return null;
            var stem = new Stem { X = circle[0], Y = circle[1], Diameter = 2 * circle[2], BreastPoints = breast.Count };
            stem.GroundZ = cloud.Z[cluster[0]] - height[cluster[0]];
            // the column around the stem: its top is the height, its spread high up the crown
            double reach = Math.Max(1.0, 3 * circle[2]);
            var column = new List<int>();
            int n = (int)Math.Ceiling(reach), ci = (int)Math.Floor(stem.X), cj = (int)Math.Floor(stem.Y);
            List<int> cellPoints;
            for (int a = ci - n; a <= ci + n; a++) for (int b = cj - n; b <= cj + n; b++)
                if (above.TryGetValue(Key(a, b), out cellPoints)) column.AddRange(cellPoints.Where(p => Sq(cloud.X[p] - stem.X) + Sq(cloud.Y[p] - stem.Y) <= Sq(reach)));
            stem.ColumnPoints = column.Count;
            stem.Height = column.Max(p => height[p]);
            var top = column.Where(p => height[p] >= stem.Height * 2 / 3).ToList();
            stem.Crown = 2 * top.Max(p => Math.Sqrt(Sq(cloud.X[p] - stem.X) + Sq(cloud.Y[p] - stem.Y)));
            for (double h = 1.0; h <= stem.Height - 0.5; h += 1.0)
            {
                double[] s = Fit(cloud, column.Where(p => Math.Abs(height[p] - h) <= 0.1 && Sq(cloud.X[p] - stem.X) + Sq(cloud.Y[p] - stem.Y) <= Sq(1.5 * circle[2] + 0.1)).ToList());
                if (s != null) stem.Sections.Add(new[] { h, 2 * s[2], s[0], s[1] });
            }
            return stem;
        }

        /// <summary>Least-squares circle (Kasa) through the points' x, y: centre x, y and radius; null for too few points</summary>
        private static double[] Fit(Cloud cloud, List<int> points)
        {
            if (points.Count < 5) return null;
            double mx = points.Average(p => cloud.X[p]), my = points.Average(p => cloud.Y[p]);
            double suu = 0, suv = 0, svv = 0, suuu = 0, svvv = 0, suvv = 0, svuu = 0;
            foreach (int p in points)
            {
                double u = cloud.X[p] - mx, v = cloud.Y[p] - my;
                suu += u * u; suv += u * v; svv += v * v; suuu += u * u * u; svvv += v * v * v; suvv += u * v * v; svuu += v * u * u;
            }
            double det = suu * svv - suv * suv;
            double spread = Math.Sqrt((suu + svv) / points.Count);
            if (Math.Abs(det) < 1e-12) return new[] { mx, my, spread };
            double bu = (suuu + suvv) / 2, bv = (svvv + svuu) / 2;
            double uc = (bu * svv - bv * suv) / det, vc = (suu * bv - suv * bu) / det;
            double r = Math.Sqrt(uc * uc + vc * vc + (suu + svv) / points.Count);
            // an arc too flat to fit (a few points in a line) gives a huge circle: take the points' spread instead
            if (r > 10 * spread + 0.05) return new[] { mx, my, spread };
            return new[] { mx + uc, my + vc, r };
        }

        private static double Sq(double v) { return v * v; }
    }
}
