using System.Collections.Generic;

namespace OWLManager.Acquisition
{
	/// <summary>
	/// 単回帰分析の結果を格納するクラス
	/// </summary>
	public class Hosori
	{
		/// <summary>
		/// 各点を格納するリスト
		/// </summary>
		public List<HosoriItem> HosoriItems;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Hosori()
		{
			// Starts as an empty list, not null, so items can be added immediately.
			this.HosoriItems = new List<HosoriItem>();
		}
	}
}
