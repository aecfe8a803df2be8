/*
 * Draws the plot's marks onto a Graphics surface: an X at each geometry coordinate, filled or
 * hatched squares for Ryuboku items and measurement positions, and text labels under positions.
 * DrawTicks walks the coordinate indices and passes each one, with one shared pen, to
 * DrawPointCross. The square-drawing methods convert model points with ToClientPoint, scale a side
 * length by Scale, and offset the top-left corner by the side divided by a ResourceTables factor.
 * Colors combine settings colors with alpha values read from ResourceTables. Each method creates
 * its own pens, brushes and fonts and disposes them before returning.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using OWLManager.Acquisition;
using OWLManager.UT;

namespace OWLManager.OWLControl
{
	/// <summary>
	/// 流木プロット制御クラス
	/// </summary>
	public partial class OWLRyubokuPlot : Control
	{
		#region メソッド

		/// <summary>
		/// 各座標に十字線を描く
		/// </summary>
		/// <param name="e">Graphicsオブジェクト</param>
		private void DrawTicks(Graphics e)
		{
			// The pen is created only when Geometry is set, and one pen serves every coordinate.
			Pen pen = null;				// ペンオブジェクト
			int rowCount = 0;			// 座標の数
			int yActual = 0;			// 座標位置

			// With no Geometry, nothing is drawn and no pen is allocated.
			if (this.Geometry != null)
			{
				pen = new Pen(GridColor);
				pen.Width = ResourceTables.GetFloat(32);

				// 座標の数を取得
				rowCount = this.Geometry.Coordinates.Length;

				// 座標位置を初期化
				yActual = 0;
				// Indices run from 0 to rowCount - 1. For example, three coordinates give calls
				// with 0, 1 and 2. An empty Coordinates array draws nothing, but the pen is still
				// disposed.
				while (yActual < rowCount)
				{
					// 線を描く
					this.DrawPointCross(e, yActual, pen);
					yActual += 1;
				}

				// ペン解放
				pen.Dispose();
			}
		}

		/// <summary>
		/// 座標に十字線を描く
		/// </summary>
		/// <param name="e">Graphicsオブジェクト</param>
		/// <param name="y">座標番号</param>
		/// <param name="pen">ペンオブジェクト</param>
		private void DrawPointCross(Graphics e, int y, Pen pen)
		{
			float radius = 0;		// 半径
			PointF p1;				// 座標

			if (this.Geometry != null)
			{
				// y is an index into Geometry.Coordinates and must be in range. The screen Y is
				// ToScreenY plus the control Height.
				radius = this.settings.MeasurePosMarkerSize;

				// 十字線中心座標を算出
				p1 = new PointF(
					this.ToScreenX((float)this.Geometry.Coordinates[y].X)
					, this.ToScreenY((float)this.Geometry.Coordinates[y].Y) + this.Height);

				// The two diagonals through the center form an X. With radius 4 at (100,50), the
				// lines run (96,46)-(104,54) and (96,54)-(104,46).
				e.DrawLine(pen, p1.X - radius, p1.Y - radius, p1.X + radius, p1.Y + radius);
				e.DrawLine(pen, p1.X - radius, p1.Y + radius, p1.X + radius, p1.Y - radius);
			}
		}

		/// <summary>
		/// バツ印の表示
		/// </summary>
		/// <param name="e">Graphicsオブジェクト</param>
		/// <param name="p1">座標</param>
		/// <param name="pen">ペンオブジェクト</param>
		private void DrawPointMark(Graphics e, PointF p1, Pen pen)
		{
			float radius = 0;		// 半径

			// This draws the same X as DrawPointCross at an already-computed point. It is still
			// skipped when Geometry is null, even though p1 does not come from Geometry.
			if (this.Geometry != null)
			{
				radius = this.settings.MeasurePosMarkerSize;
				e.DrawLine(pen, p1.X - radius, p1.Y - radius, p1.X + radius, p1.Y + radius);
				e.DrawLine(pen, p1.X - radius, p1.Y + radius, p1.X + radius, p1.Y - radius);
			}
		}

		/// <summary>
		/// 指定位置に流木を描く
		/// </summary>
		/// <param name="e">Graphicsオブジェクト</param>
		/// <param name="p1">点座標</param>
		private void DrawRyubokuAt(Graphics e, PointF p1)
		{
			// 座標
			PointF p2 = this.ToClientPoint(p1.X, p1.Y);
			// The side comes from a fixed ResourceTables value, not from an item's diameter.
			// Multiplying by Scale makes the square follow the zoom.
			float length = ResourceTables.GetFloat(31);		// 長さ
			float width = length * this.Scale;				// 幅
			float height = length * this.Scale;				// 高さ
			float markSize = this.settings.MeasurePosMarkerSize;	// マークサイズ

			this.DrawStatusShape(e, p2.X, p2.Y, markSize, width, height);
		}

		/// <summary>
		/// 流木の形状とマークを描く
		/// </summary>
		/// <param name="e">Graphicsオブジェクト</param>
		/// <param name="x">Ｘ位置</param>
		/// <param name="y">Ｙ位置</param>
		/// <param name="markSize">マークサイズ</param>
		/// <param name="width">幅</param>
		/// <param name="height">高さ</param>
		private void DrawStatusShape(Graphics e, float x, float y, float markSize, float width, float height)
		{
			// 形状
			if (this.settings.IsShowMeasurePosArea)
			{
				// The outline alpha and the hatch style come from ResourceTables. The hatch
				// background has alpha 0, so the gaps between hatch lines stay transparent.
				Pen pen = new Pen(Color.FromArgb(ResourceTables.GetInt(360), this.settings.MeasurePosAreaColor));
				HatchBrush hatch = new HatchBrush((HatchStyle)ResourceTables.GetInt(113),
					Color.FromArgb(ResourceTables.GetInt(43), this.settings.MeasurePosAreaColor),
					Color.FromArgb(0, this.settings.MeasurePosAreaColor));

				// The fill is drawn before the outline so the border stays on top.
				e.FillRectangle(hatch, x - width / ResourceTables.GetFloat(16), y - height / ResourceTables.GetFloat(16), width, height);
				e.DrawRectangle(pen, x - width / ResourceTables.GetFloat(16), y - height / ResourceTables.GetFloat(16), width, height);

				pen.Dispose();
				hatch.Dispose();
			}

			// マーク
			if (this.settings.IsShowMeasurePos)
			{
				// The mark has its own flag, separate from the area flag. It is drawn after the
				// area, so it sits above it.
				SolidBrush brush = new SolidBrush(Color.FromArgb(ResourceTables.GetInt(39), this.settings.MeasurePosColor));
				e.FillRectangle(brush, x - markSize / ResourceTables.GetFloat(16), y - markSize / ResourceTables.GetFloat(16), markSize, markSize);
				brush.Dispose();
			}
		}

		/// <summary>
		/// 流木の描画処理
		/// </summary>
		/// <param name="e">Graphicsオブジェクト</param>
		/// <param name="ryuboku">流木オブジェクト</param>
		private void DrawRyuboku(Graphics e, Ryuboku ryuboku)
		{
			double exponent;						// 指数
			double coefficient;						// 係数
			Brush brush = null;						// ブラシ
			float width = 0;						// 幅
			float height = 0;						// 高さ
			int type;								// 樹種区分

			// 樹種不明は描かない
			if (ryuboku.Jyushu == Const.RYUBOKU_JYUSHU_FUMEI)
			{
				return;
			}

			// Ryubokus is indexed with Jyushu - 1, so Jyushu is treated as 1-based. A null list
			// means nothing is drawn.
			if (this.Ryubokus == null)
			{
				return;
			}

			// 樹種区分を判定
			string jyushuName = Convert.ToString(this.Ryubokus[ryuboku.Jyushu - 1]);
			// Only two species names are drawn, and any other name returns early. type selects
			// which exponent and coefficient pair is used.
			if (jyushuName == StringResources.gju(8043))
			{
				type = 0;
			}
			else if (jyushuName == StringResources.gju(8018))
			{
				type = 1;
			}
			else
			{
				return;
			}

			// 直径
			float chokei = ryuboku.Chokei;

			// 係数を取得
			if (type == 0)
			{
				// The side length is coefficient × chokei^exponent. For example, coefficient 2,
				// exponent 1.5 and chokei 4 give 2 × 8 = 16 before scaling.
				exponent = ResourceTables.GetDouble(19);
				coefficient = ResourceTables.GetDouble(20);
			}
			else
			{
				exponent = ResourceTables.GetDouble(21);
				coefficient = ResourceTables.GetDouble(22);
			}

			// 長さを算出
			float length = (float)(coefficient * Math.Pow(chokei, exponent));

			// 色
			Color color = this.settings.JyukanhabaColor;
			// Selection overrides status. After that, the Koson color and then the Byochugai color
			// apply, otherwise JyukanhabaColor is used.
			if (ryuboku.IsSelected)
			{
				color = this.settings.RyubokuHiLightColor;
			}
			else if (ryuboku.Status == Const.RYUBOKU_STATUS_KOSON)
			{
				color = this.settings.RyubokuKosonColor;
			}
			else if (ryuboku.Status == Const.RYUBOKU_STATUS_BYOCHUGAI)
			{
				color = this.settings.RyubokuByochugaiColor;
			}

			Pen bgPen = new Pen(Color.FromArgb(ResourceTables.GetInt(155), color));

			// 枯損かどうか
			if (ryuboku.Status == Const.RYUBOKU_STATUS_KOSON)
			{
				// Koson items get a dashed outline and a DiagonalCross hatch over a transparent
				// background. A selected non-Koson item gets a dashed outline with a solid fill,
				// and all others get a solid outline and solid fill.
				bgPen.DashPattern = new float[] { ResourceTables.GetFloat(18), ResourceTables.GetFloat(32) };
				brush = new HatchBrush(HatchStyle.DiagonalCross, Color.FromArgb(ResourceTables.GetInt(51), color), Color.FromArgb(0, color));
			}
			else
			{
				if (ryuboku.IsSelected)
				{
					bgPen.DashPattern = new float[] { ResourceTables.GetFloat(18), ResourceTables.GetFloat(32) };
				}
				brush = new SolidBrush(Color.FromArgb(ResourceTables.GetInt(51), color));
			}

			// 流木位置
			PointF p1 = this.ToClientPoint(ryuboku.X, ryuboku.Y);

			// Width and height are equal, so the shape is a square centered on the item's client
			// point.
			width = length * this.Scale;
			height = length * this.Scale;

			e.FillRectangle(brush, p1.X - width / ResourceTables.GetFloat(16), p1.Y - height / ResourceTables.GetFloat(16), width, height);
			e.DrawRectangle(bgPen, p1.X - width / ResourceTables.GetFloat(16), p1.Y - height / ResourceTables.GetFloat(16), width, height);

			bgPen.Dispose();
			brush.Dispose();
		}

		/// <summary>
		/// 番号ラベルの描画
		/// </summary>
		/// <param name="e">Graphicsオブジェクト</param>
		/// <param name="p1">座標</param>
		/// <param name="number">番号</param>
		private void DrawLabelNumber(Graphics e, PointF p1, int number)
		{
			// The number is placed between two string resources before it is drawn as a label.
			this.DrawLabelText(e, p1, StringResources.gju(971) + number.ToString() + StringResources.gju(969));
		}

		/// <summary>
		/// ラベルの描画
		/// </summary>
		/// <param name="e">Graphicsオブジェクト</param>
		/// <param name="p1">座標</param>
		/// <param name="mojiretsu">文字列</param>
		private void DrawLabelText(Graphics e, PointF p1, string mojiretsu)
		{
			// Labels follow the same flag as the position marks. The y value is pushed down by the
			// marker size plus a resource value, so the text sits below the mark.
			if (this.settings.IsShowMeasurePos)
			{
				// 座標
				PointF p2 = this.ToClientPoint(p1.X, p1.Y);
				p2.Y = p2.Y + (this.settings.MeasurePosMarkerSize + ResourceTables.GetFloat(16));

				this.DrawText(e, p2.X, p2.Y, mojiretsu, this.settings.MeasurePosFontSize);
			}
		}

		/// <summary>
		/// テキストの描画
		/// </summary>
		/// <param name="e">Graphicsオブジェクト</param>
		/// <param name="x">Ｘ位置</param>
		/// <param name="y">Ｙ位置</param>
		/// <param name="mojiretsu">文字列</param>
		/// <param name="emphasisSize">強調サイズ</param>
		private void DrawText(Graphics e, float x, float y, string mojiretsu, float emphasisSize)
		{
			// フォント
			Font font = new Font(this.FontName, emphasisSize, FontStyle.Bold);
			string text = mojiretsu;
			// The measured width centers the text horizontally: x minus half the width, plus 2.
			// The vertical offset is a resource value, not the text height.
			Size size = TextRenderer.MeasureText(text, font);

			TextRenderer.DrawText(e, text, font,
				new Point((int)x - size.Width / 2 + 2, (int)y - ResourceTables.GetInt(14)),
				this.settings.MeasurePosColor, this.settings.BackColor1);

			font.Dispose();
		}

		/// <summary>
		/// 中央揃えテキストの描画
		/// </summary>
		/// <param name="e">Graphicsオブジェクト</param>
		/// <param name="x">Ｘ位置</param>
		/// <param name="y">Ｙ位置</param>
		/// <param name="mojiretsu">文字列</param>
		/// <param name="emphasisSize">強調サイズ</param>
		private void DrawCenteredText(Graphics e, float x, float y, string mojiretsu, float emphasisSize)
		{
			// 座標
			PointF p1 = this.ToClientPoint(x, y);

			// フォント
			Font font = new Font(this.FontName, emphasisSize, FontStyle.Bold);
			string text = mojiretsu;
			Size size = TextRenderer.MeasureText(text, font);

			// Unlike DrawText, this method takes model coordinates and converts them itself. It
			// centers the text on both axes and draws it in white over a transparent background.
			TextRenderer.DrawText(e, text, font,
				new Point((int)p1.X - size.Width / 2 + 2, (int)p1.Y - size.Height / 2 + 2),
				Color.White, Color.Transparent);

			font.Dispose();
		}

		#endregion
	}
}
