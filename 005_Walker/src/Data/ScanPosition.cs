using System.Windows.Forms;


namespace Owl.Walker.Data
{
	/// <summary>
	/// ScanPosition
	/// </summary>
	public class ScanPosition
	{
		/// <summary>
		/// PCDポイントのSEQ
		/// </summary>
		public int Id;

		/// <summary>
		/// PCDポイントx座標
		/// </summary>
		public float X;
		/// <summary>
		/// PCDポイントy座標(GLのZ)
		/// </summary>
		public float Y;
		/// <summary>
		/// PCDポイントz座標(GLのY)
		/// </summary>
		public float Z;


		/// <summary>
		/// PCDファイル名
		/// </summary>
		public string PosName;

		/// <summary>
		/// データ名
		/// </summary>
		public override string ToString()
		{
			// Lists show PosName, so two positions with the same file name look identical.
			return PosName;
		}
	}
}
