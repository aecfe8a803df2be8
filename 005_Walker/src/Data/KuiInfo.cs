using System.Windows.Forms;

using OpenTK;

namespace Owl.Walker.Data
{
	/// <summary>
	/// KuiInfo
	/// </summary>
	public class KuiInfo
	{
      #region フィールド

      /// <summary>
      /// KUIの座標
      /// </summary>
      public float X;
      /// <summary>
      /// Y and Z complete the KUI coordinate begun by X.
      /// </summary>
      public float Y;
      public float Z;

      #endregion

   }
}
