/*
 * Turns mouse input on the plot into map panning, drawing of a rectangular or circular reference
 * area, editing of that polygon's vertices, moving the whole polygon, and picking or placing
 * ryuboku items. HandleMouseUp decides what a left click means from CurrentMouseMode, EditStep and
 * the Ctrl state, and leaves behind the state that HandleMouseDown uses for the drag work:
 * MouseDownPoint, selectedVertexIndex, IsLocked and moveInfo. DragAnchor and DragStart hold screen
 * points, while DragEnd and DragStart's map twins come from GetPositionM. ReferencePolygon is kept
 * in map coordinates, and after each change SelectRyubokuInPolygon re-runs the selection against
 * it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using NetTopologySuite.Geometries;

using OWLManager.Acquisition;

using Point = System.Drawing.Point;

namespace OWLManager.OWLControl
{
	public partial class OWLRyubokuPlot : Control
	{
		/// <summary>
		/// Snaps a screen point to the map grid and returns it as a screen point again, rounding to
		/// the nearest half unit (or whole unit). With a scale of 10 and halfStep, step is 5, so a
		/// map X of 3.7 becomes 3.95, then 39.5, then 7 steps, then 35, giving 3.5. For -3.7 the
		/// sign-aware offset makes it -3.5.
		/// </summary>
		private PointF ToPlotPoint(Point point, bool halfStep = true)
		{
			PointF result = new PointF(point.X, point.Y);
			// グリッド吸着なし.
			if (!GridSnapEnabled)
			{
				return result;
			}
			float scale = ResourceTables.GetFloat(27);
			float unit = halfStep ? 0.5f : 1f;
			int step = (int)(scale * unit);

			float plotX = DeviceToMapX(point.X) + CenterPoint.X;
			plotX = (plotX + 0.5f * unit * (plotX < 0f ? -1f : 1f)) * scale;
			float snappedX = (int)(plotX / step) * step / scale;

			// Screen Y grows downward, so it is flipped against Height before it is mapped to plot
			// coordinates.
			float plotY = DeviceToMapY(Height - point.Y) + CenterPoint.Y;
			plotY = (plotY + 0.5f * unit * (plotY < 0f ? -1f : 1f)) * scale;
			float snappedY = (int)(plotY / step) * step / scale;

			// Adding Height undoes the same flip done in ToScreenY, which matches every other
			// map-to-screen conversion in this file.
			result = new PointF(ToScreenX(snappedX), ToScreenY(snappedY) + Height);
			return result;
		}

		private void HandleMouseDown(object sender, MouseEventArgs e)
		{
			// Saves the previous anchor and map point before they are overwritten; the
			// Edit_Move_Area branch uses PreviousScreenPoint as the last map position to get the
			// step delta.
			PreviousWorldPoint = new PointF(DragAnchor.X, DragAnchor.Y);
			PreviousScreenPoint = new PointF(DragEnd.X, DragEnd.Y);
			if (CurrentMouseMode == MouseMode.Select)
			{
				DragAnchor = new PointF(e.X, e.Y);
				DragEnd = GetPositionM(DragAnchor);
				// 流木の移動中.
				if (EditStep == 2 && moveInfo != null)
				{
					// moveInfo is set by a left click in HandleMouseUp on a ryuboku during step 2,
					// so the item follows the pointer until the next click.
					moveInfo.SetNewPosition(DragEnd.X, DragEnd.Y);
					Invalidate();
					return;
				}
				// 地図の移動.
				if (e.Button == MouseButtons.Left)
				{
					// Pans by the offset from the last recorded point and then resets that point,
					// so each event moves the map only by the new delta. Y is subtracted the other
					// way because screen Y is flipped.
					ViewMatrix.Translate(e.X - MouseDownPoint.X, MouseDownPoint.Y - e.Y);
					MouseDownPoint = new PointF(e.X, e.Y);
					RedrawPlot(true, false);
					return;
				}
				if (IsMoveMode(true) || IsVertexEditMode(true))
				{
					Invalidate();
					return;
				}
				if (controlMode == ControlMode.Ryuboku_Sel)
				{
					Invalidate();
				}
				return;
			}
			// 地図の移動.
			if (e.Button == MouseButtons.Left && CanPan(false) && selectedVertexIndex < 0 && !IsLocked)
			{
				ViewMatrix.Translate(e.X - MouseDownPoint.X, MouseDownPoint.Y - e.Y);
				MouseDownPoint = new PointF(e.X, e.Y);
				RedrawPlot(true, false);
				return;
			}
			if (CurrentMouseMode == MouseMode.Area_Sixangle || CurrentMouseMode == MouseMode.Area_Freedraw || CurrentMouseMode == MouseMode.Area_Polyline || CurrentMouseMode == MouseMode.Area_Circle || CurrentMouseMode == MouseMode.Area_Rectangle)
			{
				DragAnchor = FindNearestPoint(e.X, e.Y);
				DragEnd = GetPositionM(DragAnchor);
				RedrawPlot(e.Button == MouseButtons.Left, false);
				return;
			}
			// 頂点の編集.
			if (CurrentMouseMode == MouseMode.Edit_Vertex)
			{
				DragAnchor = FindNearestPoint(e.X, e.Y);
				DragEnd = GetPositionM(DragAnchor);
				if (e.Button == MouseButtons.Left && selectedVertexIndex < 0)
				{
					ViewMatrix.Translate(e.X - MouseDownPoint.X, MouseDownPoint.Y - e.Y);
					MouseDownPoint = new PointF(e.X, e.Y);
					RedrawPlot(true, false);
					return;
				}
				if (selectedVertexIndex >= 0)
				{
					// Coordinates is a closed ring whose last entry repeats the first, so the loop
					// stops one short. The selected vertex takes the current pointer position, and
					// all other vertices are converted back to screen points.
					Coordinate[] shape = ReferencePolygon.Coordinates;
					int vertexCount = shape.Length;
					List<PointF> points = new List<PointF>();
					for (int i = 0; i < vertexCount - 1; i++)
					{
						if (i == selectedVertexIndex)
						{
							points.Add(new PointF(DragAnchor.X, DragAnchor.Y));
						}
						else
						{
							points.Add(new PointF(ToScreenX((float)shape[i].X), ToScreenY((float)shape[i].Y) + Height));
						}
					}
					ReferencePolygon = CreateClosedPolygon(points, true);
					SelectRyubokuInPolygon(ReferencePolygon);
					RedrawPlot(true, false);
					return;
				}
				DetermineVertexEditState();
				Invalidate();
				return;
			}
			// 図形の移動.
			if (CurrentMouseMode != MouseMode.Edit_Move_Area)
			{
				return;
			}
			DragAnchor = FindNearestPoint(e.X, e.Y);
			DragEnd = GetPositionM(DragAnchor);
			// The delta is in map units between this event and the previous one, so the shape
			// moves step by step with the pointer.
			float dx = DragEnd.X - PreviousScreenPoint.X;
			float dy = DragEnd.Y - PreviousScreenPoint.Y;
			List<PointF> movedPoints = new List<PointF>();
			Coordinate[] coordinates = ReferencePolygon.Coordinates;
			for (int i = 0; i < coordinates.Length - 1; i++)
			{
				// Shifts the polygon's own coordinates in place and also builds the screen points
				// from which the replacement polygon is made.
				coordinates[i].X += dx;
				coordinates[i].Y += dy;
				movedPoints.Add(new PointF(ToScreenX((float)coordinates[i].X), ToScreenY((float)coordinates[i].Y) + Height));
			}
			ReferencePolygon = CreateClosedPolygon(movedPoints, true);
			SelectRyubokuInPolygon(ReferencePolygon);
			RedrawPlot(true, false);
		}

		/// <summary>
		/// Returns the first vertex, in ring order, whose screen position lies in a square of
		/// ±range pixels around the point, or -1 if none does. The repeated closing coordinate is
		/// skipped.
		/// </summary>
		private int FindVertexIndex(PointF mousePoint, Polygon polygon, int range = 10)
		{
			Coordinate[] shape = polygon.Coordinates;
			int count = shape.Length;
			for (int i = 0; i < count - 1; i++)
			{
				PointF vertex = new PointF(ToScreenX((float)shape[i].X), ToScreenY((float)shape[i].Y) + Height);
				if ((vertex.X >= mousePoint.X - range) && (vertex.X <= mousePoint.X + range) && (vertex.Y >= mousePoint.Y - range) && (vertex.Y <= mousePoint.Y + range))
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Sets the edit state and the cursor for Ctrl-held vertex editing. On a vertex it gives
		/// MoveVertex, or None with a "No" cursor when the ring has fewer coordinates than the
		/// table limit. Near the outline it gives InsertVertex, and anywhere else None.
		/// </summary>
		private VERTEX_EDIT_STATE DetermineVertexEditState()
		{
			if (!IsVertexEditMode(true) || ReferencePolygon == null)
			{
				vertexEditState = VERTEX_EDIT_STATE.None;
				return vertexEditState;
			}
			// The vertex test uses the screen point DragAnchor, while the outline test below uses
			// its map twin DragEnd.
			int index = FindVertexIndex(DragAnchor, ReferencePolygon, ResourceTables.GetInt(28));
			// 頂点上の場合.
			if (index >= 0)
			{
				if (ReferencePolygon.Coordinates.Length < ResourceTables.GetInt(20))
				{
					vertexEditState = VERTEX_EDIT_STATE.None;
					Cursor.Current = Cursors.No;
					return vertexEditState;
				}
				vertexEditState = VERTEX_EDIT_STATE.MoveVertex;
				Cursor.Current = Cursors.Hand;
				return vertexEditState;
			}
			// 境界線上の場合.
			GeometryFactory factory = new GeometryFactory();
			NetTopologySuite.Geometries.Point point = (NetTopologySuite.Geometries.Point)factory.CreatePoint(new Coordinate(DragEnd.X, DragEnd.Y));
			if (ReferencePolygon.ExteriorRing.IsWithinDistance(point, HitTolerance))
			{
				vertexEditState = VERTEX_EDIT_STATE.InsertVertex;
			}
			else
			{
				vertexEditState = VERTEX_EDIT_STATE.None;
			}
			return vertexEditState;
		}

		private void HandleMouseUp(object sender, MouseEventArgs e)
		{
			MouseDownPoint = FindNearestPoint(e.X, e.Y);
			DragStart = GetPositionM(MouseDownPoint);
			Focus();
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			// 流木の選択.
			if (EditStep == 2)
			{
				RyubokuIndexMatcher matcher = new RyubokuIndexMatcher();
				moveInfo = null;
				matcher.selectedIndices = FindRyubokuIndicesAt(DragStart, true, false);
				if (matcher.selectedIndices.Count > 0)
				{
					// The matcher holds the indices found at the click, and Find returns the first
					// list item that it accepts.
					moveInfo = new RyubokuMoveInfo(RyubokuList.Find(new Predicate<Ryuboku>(matcher.Matches)));
					moveInfo.SetNewPosition(DragStart.X, DragStart.Y);
					return;
				}
			}
			if (EditStep == 1)
			{
				RyubokuShokurinEventArgs args = new RyubokuShokurinEventArgs(DragStart);
				ShokurinChanged(this, args);
				return;
			}
			GeometryFactory factory = new GeometryFactory();
			if (IsVertexEditMode(true) && ReferencePolygon != null)
			{
				int vertexCount = ReferencePolygon.Coordinates.Length;
				NetTopologySuite.Geometries.Point clickPoint = (NetTopologySuite.Geometries.Point)factory.CreatePoint(new Coordinate(DragStart.X, DragStart.Y));
				int vertexIndex = FindVertexIndex(MouseDownPoint, ReferencePolygon, ResourceTables.GetInt(28));
				// 頂点の削除.
				if (vertexIndex >= 0)
				{
					// Deletion is refused at or below the table's minimum coordinate count. The
					// count includes the closing duplicate.
					if (vertexCount <= ResourceTables.GetInt(17))
					{
						return;
					}
					// Copies every coordinate except the removed one. For a ring A,B,C,D,A,
					// removing index 2 gives A,B,D,A.
					Coordinate[] remaining = new Coordinate[vertexCount - 1];
					int count = 0;
					for (int i = 0; i < vertexCount; i++)
					{
						if (i != vertexIndex)
						{
							remaining[count] = new Coordinate(ReferencePolygon.Coordinates[i]);
							count++;
						}
					}
					// Removing index 0 leaves the old closing copy of A at the end. It is replaced
					// so the ring closes again: B,C,D,A becomes B,C,D,B.
					if (vertexIndex == 0)
					{
						remaining[count - 1] = new Coordinate(remaining[0]);
					}
					Polygon polygon = (Polygon)factory.CreatePolygon(remaining);
					// The shrunken polygon is only accepted if it is valid and its area is at
					// least the table minimum. Otherwise the polygon is left unchanged and a
					// warning is shown.
					if (polygon.IsValid && polygon.Area >= ResourceTables.GetDouble(12))
					{
						ReferencePolygon = (Polygon)factory.CreatePolygon(remaining);
						SelectRyubokuInPolygon(ReferencePolygon);
						Invalidate();
						return;
					}
					MessageBox.Show("範囲が小さくなりすぎます。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				MouseDownPoint = new PointF(e.X, e.Y);
				DragStart = GetPositionM(MouseDownPoint);
				// 境界線上なら頂点を追加.
				if (ReferencePolygon.ExteriorRing.IsWithinDistance(clickPoint, HitTolerance))
				{
					int insertPos = 0;
					int nearestSegment = -1;
					// The search starts from a table value as the largest distance it accepts.
					// Each segment from i to i+1 within HitTolerance that is closer than the best
					// found so far takes over.
					double minDistance = ResourceTables.GetDouble(25);
					NetTopologySuite.Geometries.Point nearestPoint = null;
					for (int i = 0; i < ReferencePolygon.Coordinates.Length - 1; i++)
					{
						Coordinate[] segmentCoords = new Coordinate[2];
						segmentCoords[0] = new Coordinate(ReferencePolygon.Coordinates[i]);
						segmentCoords[1] = new Coordinate(ReferencePolygon.Coordinates[i + 1]);
						LineString segment = new LineString(segmentCoords);
						if (segment.IsWithinDistance(clickPoint, HitTolerance))
						{
							double distance = segment.Distance(clickPoint);
							if (distance < minDistance)
							{
								// When the click lies within the segment's buffer, the
								// intersection is the click point itself, so the new vertex is
								// placed where the user clicked.
								nearestPoint = (NetTopologySuite.Geometries.Point)segment.Buffer(HitTolerance).Intersection(clickPoint);
								nearestSegment = i;
								minDistance = distance;
							}
						}
					}
					// The new ring holds the n-1 distinct vertices, one inserted vertex and a
					// closing copy of the first vertex, n+1 in all. The new point goes directly
					// after the start of the nearest segment.
					Coordinate[] newCoords = new Coordinate[vertexCount + 1];
					for (int i = 0; i < ReferencePolygon.Coordinates.Length - 1; i++)
					{
						newCoords[insertPos] = new Coordinate(ReferencePolygon.Coordinates[i]);
						insertPos++;
						if (nearestSegment == i)
						{
							newCoords[insertPos] = new Coordinate(nearestPoint.X, nearestPoint.Y);
							insertPos++;
						}
					}
					newCoords[insertPos] = new Coordinate(newCoords[0]);
					ReferencePolygon = (Polygon)factory.CreatePolygon(newCoords);
					SelectRyubokuInPolygon(ReferencePolygon);
					Invalidate();
					return;
				}
				// 図形の移動へ.
				SetMouseMode(MouseMode.Edit_Move_Area, false);
				RedrawPlot(true, false);
				return;
			}
			if (CurrentMouseMode == MouseMode.RECTANGLE || CurrentMouseMode == MouseMode.CIRCLE || CurrentMouseMode == MouseMode.Area_Polyline)
			{
				if (ReferencePolygon == null)
				{
					// In these modes, a click before any area exists only locks the view and
					// redraws.
					IsLocked = true;
					RedrawPlot(true, false);
					return;
				}
			}
			// 円形の範囲.
			if (CurrentMouseMode == MouseMode.Area_Circle)
			{
				if (ReferencePolygon != null)
				{
					return;
				}
				ChosaAreaCircleInput circleInput = new ChosaAreaCircleInput();
				if (circleInput.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				// The dialog's diameter is divided by a table factor, and the circle's bounding
				// box is built around the click in map units.
				float radius = (float)circleInput.Diameter / ResourceTables.GetFloat(16);
				RectangleF circleRect = GetRectangleBetween(new PointF(DragStart.X - radius, DragStart.Y - radius), new PointF(DragStart.X + radius, DragStart.Y + radius));
				RectangleF rect = ToClientRectangle(circleRect);
				// The circle polygon is built from the client rectangle, with its size scaled by
				// the same table factor and its vertex count read from the table.
				ReferencePolygon = CreateCirclePolygon(rect.X, rect.Y, rect.Width / ResourceTables.GetFloat(16), rect.Height / ResourceTables.GetFloat(16), ResourceTables.GetInt(77));
				Area = (float)ReferencePolygon.Area;
				Invalidate();
				SelectRyubokuInPolygon(ReferencePolygon);
				FinishRyubokuSelect();
				// Once the area exists, the control switches to vertex editing, and later clicks
				// reshape the area.
				SetMouseMode(MouseMode.Edit_Vertex, false);
				return;
			}
			// 頂点の選択.
			if (CurrentMouseMode == MouseMode.Edit_Vertex)
			{
				// Selecting a vertex locks panning, so the next drag in HandleMouseDown moves that
				// vertex.
				IsLocked = true;
				MouseDownPoint = new PointF(e.X, e.Y);
				DragStart = GetPositionM(MouseDownPoint);
				selectedVertexIndex = FindVertexIndex(MouseDownPoint, ReferencePolygon, ResourceTables.GetInt(28));
				if (selectedVertexIndex < 0)
				{
					return;
				}
				RedrawPlot(true, false);
				return;
			}
			// 矩形の範囲.
			if (CurrentMouseMode != MouseMode.Area_Rectangle)
			{
				return;
			}
			if (ReferencePolygon != null)
			{
				return;
			}
			ChosaAreaRectangleInput rectInput = new ChosaAreaRectangleInput();
			if (rectInput.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			// The rectangle extends right by the width and down by the height from the click in
			// map coordinates, where Y grows upward.
			RectangleF rectArea = GetRectangleBetween(DragStart, new PointF(DragStart.X + (float)rectInput.AreaWidth, DragStart.Y - (float)rectInput.AreaHeight));
			List<PointF> corners = new List<PointF>();
			corners.Add(rectArea.Location);
			corners.Add(new PointF(rectArea.Right, rectArea.Top));
			corners.Add(new PointF(rectArea.Right, rectArea.Bottom));
			corners.Add(new PointF(rectArea.Left, rectArea.Bottom));
			ReferencePolygon = CreatePolygonFromPoints(corners, true);
			Area = (float)ReferencePolygon.Area;
			SelectRyubokuInPolygon(ReferencePolygon);
			FinishRyubokuSelect();
			SetMouseMode(MouseMode.Edit_Vertex, false);
		}

		// 流木の移動操作中か（includeAdd が true なら流木の追加操作中も含む）.
		private bool IsMoveMode(bool includeAdd)
		{
			return EditStep == 2 || (includeAdd && EditStep == 1);
		}

		// 立木の追加（step 1: 次のクリックの位置に追加）・移動（step 2: 立木をドラッグして移動）の操作を始める.
		internal void StartEdit(int step)
		{
			// Redraws the control so that the new step shows at once.
			EditStep = step;
			Invalidate();
		}

		// 頂点の追加・削除操作中か（頂点編集モードで Ctrl キーが押されている）.
		private bool IsVertexEditMode(bool exact)
		{
			return CurrentMouseMode == MouseMode.Edit_Vertex && IsCtrlPressed(exact);
		}

		// 左ドラッグで地図を移動できるか（ドラッグで図形を描く・動かすモードと修飾キーの押下中を除く）.
		private bool CanPan(bool exact)
		{
			if (CurrentMouseMode == MouseMode.RECTANGLE || CurrentMouseMode == MouseMode.CIRCLE || CurrentMouseMode == MouseMode.Edit_Move_Area)
			{
				return false;
			}
			return !IsCtrlPressed(exact) && !IsShiftPressed(exact) && !IsAltPressed(exact);
		}
	}
}
