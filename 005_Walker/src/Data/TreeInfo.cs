using System.Windows.Forms;
using Owl.Walker.Data;


namespace Owl.Walker.Data
{
	/// <summary>
	/// TreeInfo
	/// </summary>
	public class TreeInfo
	{
		public int      Id;               // seq
		public string   Number;           // 立木番号
		public float      X;                // 立木座標X
		/// <summary>
		/// Y holds the tree's Z and Z holds its Y, matching the swapped GL axes.
		/// </summary>
		public float      Y;                // 立木座標Z
		public float      Z;                // 立木座標Y
		public float      Diameter;         // 立木直径
		public float      Height;           // 立木高
		public int      NumMarker;
		public int      StatusFlag;       // 記号番号
		public string Name;

		public string YachoRyubokuNo;   // 野帳日付・時刻
		public string RyubokuId;        // 立木ID

		/// <summary>
		/// Starts empty, unlike the other string fields, which start null.
		/// </summary>
		public string DispDiameter = "";    // 立木直径

		/// <summary>
		/// データ名
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
	}
}
