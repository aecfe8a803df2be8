using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Owl.Walker.Data
{
	/// <summary>
	/// OWL Manager の解析(OwlAnalysisDialog)が調査データフォルダに書き出すファイルを読む
	/// </summary>
	public static class SurveyFiles
	{
		/// <summary>点群ファイル名 (Manager の Const.PCD_FILENAME)</summary>
		public const string PCD_FILE_NAME = "pcd.txt";
		/// <summary>地盤データ (Manager の CopyResultFileName)</summary>
		public const string GROUND_FILE_NAME = "ground.vtk";
		/// <summary>立木ファイル (Manager の TreeOutputFileName)</summary>
		public const string TREE_FILE_NAME = "tree.txt";
		/// <summary>計測位置ファイル (Manager の ScanPositionFileName)</summary>
		public const string SCAN_POSITION_FILE_NAME = "scanpos.txt";

		/// <summary>
		/// 立木ファイル: 1行1本「番号,X,Y,直径,樹高,樹冠径,分類,Z,...」(解析の単位、直径は mm)。Manager と同じく X = -Y, Y = X に回し、地盤・細りと同じく 1/4 にする
		/// </summary>
		public static List<TreeInfo> ReadTrees(string folder)
		{
			List<TreeInfo> trees = new List<TreeInfo>();
			foreach (string[] values in ReadCsv(Path.Combine(folder, TREE_FILE_NAME)))
			{
				TreeInfo tree = new TreeInfo();
				tree.Id = trees.Count;
				tree.Number = (int.Parse(values[0]) + 1).ToString();
				tree.X = -Parse(values[2]) / 4f;
				tree.Y = Parse(values[1]) / 4f;
				tree.Z = Parse(values[7]) / 4f;
				tree.Diameter = Parse(values[3]) / 1000f;
				tree.Height = Parse(values[4]) / 4f;
				trees.Add(tree);
			}
			return trees;
		}

		/// <summary>
		/// 計測位置ファイル: 1行1点「番号,X,Y,Z,...,(データファイル名)」(解析の単位)
		/// </summary>
		public static List<ScanPosition> ReadScanPositions(string folder)
		{
			List<ScanPosition> positions = new List<ScanPosition>();
			foreach (string[] items in ReadCsv(Path.Combine(folder, SCAN_POSITION_FILE_NAME)))
			{
				ScanPosition position = new ScanPosition();
				position.Id = positions.Count;
				position.X = -Parse(items[2]) / 4f;
				position.Y = Parse(items[1]) / 4f;
				position.Z = Parse(items[3]) / 4f;
				position.PosName = items[items.Length - 1].Trim('(', ')');
				positions.Add(position);
			}
			return positions;
		}

		/// <summary>
		/// 調査データ(LoadChosaData)の杭 (KuiList/Kui: PosX, PosY, GroundZ)
		/// </summary>
		public static List<KuiInfo> ReadKuis(XDocument chosaData)
		{
			if (chosaData == null)
			{
				return new List<KuiInfo>();
			}
			return chosaData.Descendants("KuiList").Elements("Kui").Select(kui => new KuiInfo
			{
				X = Parse((string)kui.Element("PosX")),
				Y = Parse((string)kui.Element("PosY")),
				Z = Parse((string)kui.Element("GroundZ"))
			}).ToList();
		}

		/// <summary>
		/// 調査データ(LoadChosaData)の調査区域の頂点 (RyubokuSelectVertexList/PointF: X, Y)。なければ null
		/// </summary>
		public static PointF[] ReadAreaLine(XDocument chosaData)
		{
			if (chosaData == null)
			{
				return null;
			}
			PointF[] points = chosaData.Descendants("RyubokuSelectVertexList").Elements("PointF")
				.Select(p => new PointF(Parse((string)p.Element("X")), Parse((string)p.Element("Y")))).ToArray();
			return points.Length > 0 ? points : null;
		}

		/// <summary>
		/// 調査データ(フォルダ名.xml, Manager の ChosaData)を読む。なければ null
		/// </summary>
		public static XDocument LoadChosaData(string folder)
		{
			string path = Path.Combine(folder, Path.GetFileName(folder.TrimEnd(Path.DirectorySeparatorChar)) + ".xml");
			return File.Exists(path) ? XDocument.Load(path) : null;
		}

		private static IEnumerable<string[]> ReadCsv(string path)
		{
			if (!File.Exists(path))
			{
				return new string[0][];
			}
			return File.ReadAllLines(path).Where(line => line.Trim() != "").Select(line => line.Split(','));
		}

		private static float Parse(string text)
		{
			return float.Parse(text.Trim(), CultureInfo.InvariantCulture);
		}
	}
}
