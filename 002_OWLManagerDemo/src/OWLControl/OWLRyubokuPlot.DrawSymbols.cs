/*
 * Plots one driftwood item (Ryuboku) on the transcription map and counts the items that fall
 * inside a polygon. DrawRyuboku turns the item's current or old coordinates into a client point.
 * It picks a size, colour and shape code from its status, verification and tag flags, and hands
 * each mark (base symbol, kanbatu cross, group mark) to DrawSymbol. It then builds label text for
 * the current ryubokuView mode and draws it below the mark. DrawSymbol renders one shape code,
 * with selection crosshair, shadow and excluded variants. CountRyubokuInPolygon flags each item in
 * RyubokuList by distance to a polygon.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using OWLManager.Acquisition;
using OWLManager.UT;

using NetTopologySuite;
using NetTopologySuite.Geometries;

using Point = System.Drawing.Point;

namespace OWLManager.OWLControl
{
	/// <summary>
	/// 流木転写図上に流木情報をプロットする
	/// </summary>
	public partial class OWLRyubokuPlot : Control
	{
		#region 機能
		#region 描画
		/// <summary>
		/// 流木を描画する
		/// </summary>
		/// <param name="e">Graphicsオブジェクト</param>
		/// <param name="item">流木</param>
		/// <param name="kyuryo">旧位置に描画する場合はtrue</param>
		private void DrawRyuboku(Graphics e, Ryuboku item, bool kyuryo = false)
		{
			// Deleted items are drawn only while deleteRyubokuFlag is set. When drawn, they pass
			// DrawSymbol's excluded flag, so they appear as an outline only.
			if (item.IsDeleted && !deleteRyubokuFlag) return;
			RoleManager role = RoleManager.GetInstance();
			PointF basept;
			// kyuryo picks the stored old position instead of the current one. The rest of the
			// method is shared, so both positions get the same mark and label logic.
			if (kyuryo)
			{
				basept = ToClientPoint(item.OldPositionX, item.OldPositionY);
			}
			else
			{
				basept = ToClientPoint(item.PositionX, item.PositionY);
			}
			float size = settings.RyubokuMarkerSize;
			// With SizeByChokei, the marker scales with the item's diameter (Chokei) and the
			// current Scale instead of the fixed setting. It is enlarged again while printing.
			if (SizeByChokei)
			{
				size = item.Chokei / ResourceTables.GetFloat(27) * Scale;
				if (IsExecutingPrint)
				{
					size *= ResourceTables.GetFloat(16);
				}
			}
			float half = size / ResourceTables.GetFloat(16);

			bool isExcluded = item.IsExcluded;
			bool isVerified = item.IsKyokai();
			bool isManual = item.IsPending();
			int shape = ResourceTables.GetInt(1);
			Color cMark = settings.RyubokuNormalColor; // 通常描画時のマーク色
			// Verified and pending colours come first, so a later kanbatu, unknown-species or
			// status colour overrides them. Pending is checked after verified, so an item that is
			// both shows the pending colour.
			if ((int)ryubokuView != ResourceTables.GetInt(23))
			{
				if (isVerified) cMark = settings.KyokaiColor;
				if (isManual) cMark = settings.RyubokuPendingColor;
			}

			if (item.IsKanbatu())
			{
				cMark = settings.RyubokuKanbatuColor;
			}
			else if (item.Jyushu == Const.RYUBOKU_JYUSHU_FUMEI)
			{
				cMark = settings.RyubokuFumeiColor;
				shape = ResourceTables.GetInt(0);
				size /= ResourceTables.GetFloat(35);
				half = size / ResourceTables.GetFloat(16);
			}
			if (item.Status == Const.RYUBOKU_STATUS_KOSON)
			{
				cMark = settings.RyubokuKosonColor;
				shape = ResourceTables.GetInt(0);
			}
			else if (item.Status == Const.RYUBOKU_STATUS_BYOCHUGAI)
			{
				cMark = settings.RyubokuByochugaiColor;
				shape = ResourceTables.GetInt(0);
			}
			// Verified and pending colours are applied again here, this time over the status
			// colours, for every view except the one equal to ResourceTables.GetInt(0) that is not
			// also GetInt(23).
			if ((int)ryubokuView == ResourceTables.GetInt(23) || (int)ryubokuView != ResourceTables.GetInt(0))
			{
				if (isVerified) cMark = settings.KyokaiColor;
				if (isManual) cMark = settings.RyubokuPendingColor;
			}
			if (jyukanhabaVisible)
			{
				if (!IsRyubokuCountBelow(ResourceTables.GetInt(270)))
				{
					DrawRyuboku(e, item);
				}
			}

			bool isSelected = item.IsSelected;
			bool isDeleted = item.IsDeleted;
			// The old-position mark and the current mark use different alpha values, so the two
			// stay distinguishable when both are drawn.
			int alpha = kyuryo ? ResourceTables.GetInt(66) : ResourceTables.GetInt(145);
			// A Kui flag takes precedence over IsKeruDead, which takes precedence over the
			// computed colour. Both use the shape code that DrawSymbol tests in its rectangle
			// branch.
			if (item.GetFlag(Ryuboku.Flag.Kui) != 0)
			{
				Color selCol = Color.FromArgb(alpha, settings.KuiColor);
				DrawSymbol(e, basept.X, basept.Y, size, ResourceTables.GetInt(4), selCol, isSelected, isExcluded || isDeleted, true);
			}
			else if (item.IsKeruDead)
			{
				Color selCol = Color.FromArgb(alpha, settings.RyubokuKosonColor);
				DrawSymbol(e, basept.X, basept.Y, size, ResourceTables.GetInt(4), selCol, isSelected, isExcluded || isDeleted, true);
			}
			else
			{
				Color selCol = Color.FromArgb(alpha, cMark);
				DrawSymbol(e, basept.X, basept.Y, size, shape, selCol, isSelected, isExcluded || isDeleted, true);
			}
			// Kanbatu items get a second symbol, drawn with the cross shape code, on top of the
			// base mark.
			if (item.IsKanbatu())
			{
				Color selCol = Color.FromArgb(alpha, settings.RyubokuKanbatuMarkColor);
				DrawSymbol(e, basept.X, basept.Y, size, ResourceTables.GetInt(14), selCol, isSelected, isExcluded || isDeleted, true);
			}
			// Items with more than one mark (by the table threshold) get a smaller group marker,
			// scaled down by a table factor. It is skipped for deleted items, and only isExcluded
			// is passed here.
			if (item.MarkCount > ResourceTables.GetInt(1))
			{
				if (!isDeleted)
				{
					Color selCol = Color.FromArgb(alpha, GroupMarkColor);
					DrawSymbol(e, basept.X, basept.Y, size / ResourceTables.GetFloat(34), ResourceTables.GetInt(1), selCol, isSelected, isExcluded, true);
				}
			}

			// Labels are skipped when IsRyubokuCountBelow holds for the table limit, when
			// ryubokuView is 0, or when the item is deleted. Only the symbols are drawn in those
			// cases.
			if (IsRyubokuCountBelow(ResourceTables.GetInt(270))) return;
			if ((int)ryubokuView == 0 || isDeleted) return;

			string number = "";
			// With ShowTagNo, the field tag number is used, and left empty when it is below the
			// table threshold. Otherwise the internal RyubokuId is shown, wrapped in resource
			// strings.
			if (ShowTagNo)
			{
				if (item.YachoRyubokuNo >= ResourceTables.GetInt(1))
				{
					number = StringResources.GetString(567) + item.YachoRyubokuNo.ToString() + StringResources.GetString(565);
				}
				else
				{
					number = "";
				}
			}
			else
			{
				number = StringResources.GetString(30176) + item.RyubokuId.ToString() + StringResources.GetString(30178);
			}

			string strTagNo = "";
			string strCon = "";
			// Each view mode appends a different attribute to the number. The modes are: plain
			// number, Chokei, corrected diameter (ChokeiType), Jyuko, measured diameter, the
			// diameter difference, and a two-line verification view.
			if ((int)ryubokuView == ResourceTables.GetInt(0))
			{
				strTagNo = number;
			}
			else if ((int)ryubokuView == ResourceTables.GetInt(4))
			{
				strTagNo = number + StringResources.GetString(563) + item.Chokei;
			}
			else if ((int)ryubokuView == ResourceTables.GetInt(14))
			{
				// The corrected diameter is shown only when IsChokeiCorrected is set or the role
				// is in develop mode. Otherwise the raw Chokei is shown with the same separator as
				// the Chokei view.
				if (IsChokeiCorrected || role.Mode == RoleManager.MODE_DEVELOP)
				{
					strTagNo = number + StringResources.GetString(574) + item.GetChokei(ChokeiType);
				}
				else
				{
					strTagNo = number + StringResources.GetString(563) + item.Chokei;
				}
			}
			else if ((int)ryubokuView == ResourceTables.GetInt(17))
			{
				strTagNo = number + StringResources.GetString(573) + item.Jyuko;
			}
			else if ((int)ryubokuView == ResourceTables.GetInt(20))
			{
				strTagNo = number + StringResources.GetString(568) + item.MeasuredChokei;
			}
			else if ((int)ryubokuView == ResourceTables.GetInt(23))
			{
				// The difference is labelled only when a measured diameter above the table floor
				// exists. Its absolute size picks the text colour in tiers, yellow then orange
				// then red. The symbol is already drawn at this point, so cMark now affects only
				// the label colour.
				if (item.MeasuredChokei > ResourceTables.GetFloat(3))
				{
					float diff = item.Chokei - item.MeasuredChokei;
					float absDiff = Math.Abs(diff);
					if (absDiff > ResourceTables.GetFloat(16))
					{
						if (absDiff > ResourceTables.GetFloat(18))
						{
							cMark = Color.Orange;
							if (absDiff > ResourceTables.GetFloat(4))
							{
								cMark = Color.Red;
							}
						}
						else
						{
							cMark = Color.Yellow;
						}
					}
					strTagNo = number + StringResources.GetString(30188) + diff.ToString(StringResources.GetString(22142));
				}
			}
			else if ((int)ryubokuView == ResourceTables.GetInt(26))
			{
				// Users without the verify role get diameter and Jyuko on a second line. Verify
				// users with ShowTagNo get the diameter appended to the number and the measured
				// and Rinjyaku values on the second line, but only when a measured value exists.
				// Other verify users get the same second line as users without the role.
				string chokeiText = string.Empty;
				if (IsChokeiCorrected)
				{
					chokeiText = StringResources.GetString(551) + item.GetChokei(ChokeiType);
				}
				else
				{
					chokeiText = StringResources.GetString(549) + item.Chokei;
				}
				strTagNo = number;
				if (!role.HasRole(RoleManager.ROLE_ENABLE_VERIFY))
				{
					strCon = chokeiText;
					strCon = strCon + StringResources.GetString(573) + item.Jyuko;
				}
				else if (ShowTagNo)
				{
					float previous = item.MeasuredChokei;
					if (previous > ResourceTables.GetFloat(3))
					{
						strTagNo = strTagNo + StringResources.GetString(30188) + chokeiText;
						strCon = StringResources.GetString(558) + item.MeasuredChokei;
						strCon = strCon + StringResources.GetString(547) + item.RinjyakuCho;
						strCon = strCon + StringResources.GetString(556) + item.RinjyakuTan;
					}
				}
				else
				{
					strCon = chokeiText;
					strCon = strCon + StringResources.GetString(573) + item.Jyuko;
				}
			}

			// The label starts below the mark, by half the marker size plus a small gap, so it
			// does not overlap the symbol.
			basept.Y += half + ResourceTables.GetFloat(16);
			Font font = new Font(FontName, settings.RyubokuFontSize, FontStyle.Regular);
			// Excluded items use the highlight colour for their text, regardless of the colour
			// chosen above.
			Color colFont = isExcluded ? settings.RyubokuHiLightColor : cMark;
			Size nLenStrSiz = TextRenderer.MeasureText(strTagNo, font);
			Size nLenRatSiz = TextRenderer.MeasureText(strCon, font);
			// Selected items draw their label with highlightAlpha. The others use the fixed table
			// alpha.
			Brush brush = new SolidBrush(Color.FromArgb(item.IsSelected ? highlightAlpha : ResourceTables.GetInt(145), colFont));

			// The first line is moved left by its measured width divided by a table value, so it
			// sits around the mark's X.
			e.DrawString(strTagNo, font, brush, new Point((int)basept.X - nLenStrSiz.Width / ResourceTables.GetInt(4) + ResourceTables.GetInt(4), (int)basept.Y));
			if (!string.IsNullOrEmpty(strCon))
			{
				// The second line is drawn one measured text height below the first, with the same
				// horizontal rule.
				e.DrawString(strCon, font, brush, new Point((int)basept.X - nLenRatSiz.Width / ResourceTables.GetInt(4), (int)basept.Y + nLenRatSiz.Height - ResourceTables.GetInt(0)));
			}

			brush.Dispose();
			font.Dispose();
		}
		/// <summary>
		/// 流木の記号を描画する
		/// </summary>
		/// <param name="e">Graphicsオブジェクト</param>
		/// <param name="x">記号の中心X座標</param>
		/// <param name="y">記号の中心Y座標</param>
		/// <param name="size">記号の大きさ</param>
		/// <param name="shape">記号の形状</param>
		/// <param name="color">記号の色</param>
		/// <param name="isSelected">選択中ならTrue</param>
		/// <param name="isExcluded">除外されていればTrue</param>
		/// <param name="drawOutline">輪郭を描画するならTrue</param>
		private void DrawSymbol(Graphics e, float x, float y, float size, int shape, Color color, bool isSelected, bool isExcluded, bool drawOutline = true)
		{
			// Sizes below MinimumSymbolSize are raised to it, so a very small diameter or zoom
			// still leaves a clickable mark.
			if (size < MinimumSymbolSize)
			{
				size = MinimumSymbolSize;
			}
			float half = size / ResourceTables.GetFloat(16);
			float selSize = size * ResourceTables.GetFloat(36);
			float selHalf = selSize / ResourceTables.GetFloat(16);
			float shadowOffset = ResourceTables.GetFloat(16);
			Pen crossLine = new Pen(settings.RyubokuListCursorColor);
			crossLine.DashStyle = DashStyle.Dash;
			crossLine.Width = ResourceTables.GetFloat(16);
			// The highlight alpha depends on drawOutline. Every call in DrawRyuboku passes true,
			// so the table alpha applies there.
			Color colorHighlight = Color.FromArgb(drawOutline ? ResourceTables.GetInt(145) : highlightAlpha, settings.RyubokuHiLightColor);
			SolidBrush colorFill = new SolidBrush(color);
			SolidBrush colorShadow = new SolidBrush(Color.Gray);
			// The highlight pen width is tied to the half-size, so the selection outline thickens
			// as the symbol grows.
			Pen highlightOutline = new Pen(colorHighlight, half / ResourceTables.GetFloat(32));
			Pen excludedOutline = new Pen(Color.DarkGray, ResourceTables.GetFloat(31));
			PointF[] pts;

			// Shape 0 is a circle. When selected, a filled highlight disc sits behind the symbol,
			// and dashed crosshair lines run across the control's full Width and Height. Otherwise
			// an offset grey shadow is drawn if enabled. Excluded symbols get only a dark grey
			// outline with no fill.
			if (shape == 0)
			{
				float dx = x - half;
				float dy = y - half;
				if (!isExcluded)
				{
					if (isSelected)
					{
						SolidBrush brush = new SolidBrush(colorHighlight);
						e.FillEllipse(brush, x - selHalf, y - selHalf, selSize, selSize);
						e.DrawLine(crossLine, ResourceTables.GetFloat(3), y, Width, y);
						e.DrawLine(crossLine, x, ResourceTables.GetFloat(3), x, Height);
						brush.Dispose();
					}
					else if (settings.ShowRyubokuShadow && drawOutline)
					{
						e.FillEllipse(colorShadow, dx + shadowOffset, dy + shadowOffset, size, size);
					}
					e.FillEllipse(colorFill, dx, dy, size, size);
					if (drawOutline)
					{
						e.DrawEllipse(Pens.Black, dx, dy, size, size);
					}
				}
				else
				{
					e.DrawEllipse(excludedOutline, dx, dy, size, size);
				}
			}
			else if (shape == ResourceTables.GetInt(0))
			{
				// The triangle points are stored at table-defined indexes, and the last one
				// repeats the apex so the polygon is closed.
				pts = new PointF[ResourceTables.GetInt(17)];
				pts[ResourceTables.GetInt(1)] = new PointF(x, y - half);
				pts[ResourceTables.GetInt(0)] = new PointF(x + half, y + half);
				pts[ResourceTables.GetInt(4)] = new PointF(x - half, y + half);
				pts[ResourceTables.GetInt(14)] = new PointF(pts[ResourceTables.GetInt(1)].X, pts[ResourceTables.GetInt(1)].Y);
				if (!isExcluded)
				{
					if (isSelected)
					{
						PointF[] selPts = new PointF[ResourceTables.GetInt(17)];
						selPts[ResourceTables.GetInt(1)] = new PointF(x, y - selHalf);
						// The selection triangle's lower corners are raised by a table amount.
						// Unlike the circle, this highlight is an outline only.
						selPts[ResourceTables.GetInt(0)] = new PointF(x + selHalf, y + selHalf - ResourceTables.GetFloat(31));
						selPts[ResourceTables.GetInt(4)] = new PointF(x - selHalf, y + selHalf - ResourceTables.GetFloat(31));
						selPts[ResourceTables.GetInt(14)] = new PointF(selPts[ResourceTables.GetInt(1)].X, selPts[ResourceTables.GetInt(1)].Y);
						e.DrawPolygon(highlightOutline, selPts);
						e.DrawLine(crossLine, ResourceTables.GetFloat(3), y, Width, y);
						e.DrawLine(crossLine, x, ResourceTables.GetFloat(3), x, Height);
					}
					else if (settings.ShowRyubokuShadow && drawOutline)
					{
						PointF[] shadowPts = new PointF[ResourceTables.GetInt(17)];
						// x and y are moved for the shadow after pts has been built, so the main
						// triangle keeps the original centre. The selected branch, which uses x
						// and y for the crosshair, never reaches this shift.
						x += shadowOffset;
						y += shadowOffset;
						shadowPts[ResourceTables.GetInt(1)] = new PointF(x, y - half);
						shadowPts[ResourceTables.GetInt(0)] = new PointF(x + half, y + half);
						shadowPts[ResourceTables.GetInt(4)] = new PointF(x - half, y + half);
						shadowPts[ResourceTables.GetInt(14)] = new PointF(shadowPts[ResourceTables.GetInt(1)].X, shadowPts[ResourceTables.GetInt(1)].Y);
						e.FillPolygon(colorShadow, shadowPts);
					}
					e.FillPolygon(colorFill, pts);
					if (drawOutline)
					{
						e.DrawPolygon(Pens.Black, pts);
					}
				}
				else
				{
					e.DrawPolygon(excludedOutline, pts);
				}
			}
			else if (shape == ResourceTables.GetInt(4))
			{
				// The rectangle follows the circle's logic, but its selection is an outline, not a
				// fill.
				float dx = x - half;
				float dy = y - half;
				if (!isExcluded)
				{
					if (isSelected)
					{
						e.DrawRectangle(highlightOutline, x - selHalf, y - selHalf, selSize, selSize);
						e.DrawLine(crossLine, ResourceTables.GetFloat(3), y, Width, y);
						e.DrawLine(crossLine, x, ResourceTables.GetFloat(3), x, Height);
					}
					else if (settings.ShowRyubokuShadow && drawOutline)
					{
						e.FillRectangle(colorShadow, dx + shadowOffset, dy + shadowOffset, size, size);
					}
					e.FillRectangle(colorFill, dx, dy, size, size);
					if (drawOutline)
					{
						e.DrawRectangle(Pens.Black, dx, dy, size, size);
					}
				}
				else
				{
					e.DrawRectangle(excludedOutline, dx, dy, size, size);
				}
			}
			else if (shape == ResourceTables.GetInt(14) && !isExcluded)
			{
				Pen crossPen = new Pen(color);
				crossPen.Width = ResourceTables.GetFloat(16);
				e.DrawLine(crossPen, x - half, y - half, x + half, y + half);
				e.DrawLine(crossPen, x - half, y + half, x + half, y - half);
				crossPen.Dispose();
			}
			// The GDI pens and brushes created at the start are released whichever branch ran.
			highlightOutline.Dispose();
			excludedOutline.Dispose();
			crossLine.Dispose();
			colorFill.Dispose();
			colorShadow.Dispose();
		}
		#endregion
		#region ポリゴン内の流木の集計
		/// <summary>
		/// ポリゴン内にある流木にフラグを設定し、その数を返す
		/// </summary>
		/// <param name="e">ポリゴン</param>
		/// <param name="flags">設定するフラグ</param>
		/// <returns>ポリゴン内の流木の数</returns>
		private int CountRyubokuInPolygon(Polygon e, Ryuboku.Flag flags)
		{
			// Every item's flag is rewritten, set inside and cleared outside, so flags from an
			// earlier polygon do not persist. The return value counts only the items that were
			// set.
			int num = 0;
			GeometryFactory factory = new GeometryFactory();
			for (int i = 0; i < RyubokuList.Count; i++)
			{
				// The current position is tested, never the old position.
				NetTopologySuite.Geometries.Point pt = factory.CreatePoint(new Coordinate(RyubokuList[i].PositionX, RyubokuList[i].PositionY));
				// IsWithinDistance with a table tolerance also accepts points just outside the
				// polygon edge, not only strict containment.
				if (e.IsWithinDistance(pt, ResourceTables.GetDouble(15)))
				{
					RyubokuList[i].SetFlag(flags, true);
					num++;
				}
				else
				{
					RyubokuList[i].SetFlag(flags, false);
				}
			}
			return num;
		}
		#endregion
		#endregion

	}
}
