namespace OWLManager.OWLControl
{
	#region 使用宣言

	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	#endregion

	/// <summary>
	/// 流木設定プロットコントロール（計測位置のクリック）。
	/// </summary>
	public partial class OWLRyubokuPlot : Control
	{
		/// <summary>計測位置がクリックされたときのイベント（ScanPosHitTestEventArgs）</summary>
		public event EventHandler scanPosHitTestDelegate;

		/// <summary>
		/// クリック位置の計測位置を探し、あればスキャン位置のヒットテストのイベントを起こす.
		/// </summary>
		/// <param name="clickPoint">クリックしたクライアント座標</param>
		/// <returns>計測位置に当たった場合はtrue</returns>
		private bool RaiseScanPosHitTest( PointF clickPoint )
		{
			List<int> hits = new List<int>();

			for ( int i = 0; i < this.ChosaXYPoints.Count; i++ )
			{
				PointF screenPos = this.ToClientPoint( this.ChosaXYPoints[ i ].X, this.ChosaXYPoints[ i ].Y );

				if ( ( Math.Abs( screenPos.X - clickPoint.X ) <= this.SnapTolerance )
					&& ( Math.Abs( screenPos.Y - clickPoint.Y ) <= this.SnapTolerance ) )
				{
					hits.Add( i );
				}
			}

			if ( ( hits.Count == 0 ) || ( this.scanPosHitTestDelegate == null ) )
			{
				return false;
			}

			ScanPosHitTestEventArgs args = new ScanPosHitTestEventArgs();

			args.SelectedScanPosList = hits;
			args.ChosaXYList = this.ChosaXYPoints;
			args.IsCtrlKeyDown = this.IsCtrlPressed( false );
			args.IsShiftKeyDown = this.IsShiftPressed( false );
			this.scanPosHitTestDelegate( this, args );
			return true;
		}
	}
}
