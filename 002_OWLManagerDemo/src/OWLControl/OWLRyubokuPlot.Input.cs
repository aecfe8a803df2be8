/*
 * Handles the plot control's mouse, keyboard, focus and state events, turning them into edits of a
 * reference polygon, Ryuboku moves and hit-test notifications. Mouse-up is the main dispatcher: it
 * first finishes a pending move, otherwise raises Ryuboku or Kui hit tests in select mode,
 * otherwise applies the current mouse mode for left clicks. Rectangle and circle modes turn the
 * locked drag into a polygon and switch to vertex mode, while polygon mode collects vertices that
 * mouse-move closes near the first point. Shared state such as EditStep, moveInfo, Vertices,
 * ReferencePolygon, IsLocked and IsPanning is set here and reset by Escape, Return, Delete and
 * state changes.
 */
namespace OWLManager.OWLControl
{
	#region 使用宣言

	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	using NetTopologySuite.Geometries;

	using OWLManager.Acquisition;

	using Point = System.Drawing.Point;

	#endregion

	/// <summary>
	/// 流木設定プロットコントロール。
	/// </summary>
	public partial class OWLRyubokuPlot : Control
	{
		#region メソッド

		/// <summary>
		/// Stores the release point in client (lastMousePoint) and logical (currentPoint) form
		/// before choosing one of three exclusive branches; the right-button handling at the end
		/// runs afterwards unless an earlier branch returned.
		/// </summary>
		private void HandleMouseUp2(
			object sender, MouseEventArgs e )
		{
			this.lastMousePoint = new Point( e.X, e.Y );
			this.currentPoint = this.GetPositionM( this.lastMousePoint );

			// EditStep 2 with moveInfo marks a move in progress: the right button restores the old
			// position, any other button commits currentPoint and notifies moveEndDelegate, and
			// both paths clear the move state.
			if ( ( this.EditStep == 2 ) && ( this.moveInfo != null ) )
			{
				if ( e.Button == MouseButtons.Right )
				{
					this.moveInfo.ResetPosition();
				}
				else
				{
					this.moveInfo.SetNewPosition( this.currentPoint.X, this.currentPoint.Y );

					RyubokuMoveEndEventArgs moveEndArgs = new RyubokuMoveEndEventArgs();
					moveEndArgs.Ryuboku = this.moveInfo.MoveRyuboku;

					if ( this.moveEndDelegate != null )
					{
						this.moveEndDelegate( this, moveEndArgs );
					}
				}

				this.EditStep = 0;
				this.moveInfo = null;
				this.Invalidate();
			}
			else if ( this.IsHitTestMode() )
			{
				// In select mode Ryuboku items are tested first; listeners get the hit indices,
				// the modifier state and Dragging, which is true only when EditStep is 3.
				List<int> hits = this.FindRyubokuIndicesAt(
					this.currentPoint, false );

				if ( hits.Count > 0 )
				{
					RyubokuHitTestEventArgs rhtea
						= new RyubokuHitTestEventArgs( hits );

					rhtea.IsCtrlKeyDown = this.IsCtrlPressed( false );
					rhtea.IsShiftKeyDown = this.IsShiftPressed( false );
					rhtea.Dragging = ( this.EditStep == 3 );

					this.hitTestDelegate( this, rhtea );
				}
				else if ( !this.IsShiftPressed( false ) )
				{
					// Kui items are searched only with Shift released and EditStep 0, and a left
					// click that RaiseScanPosHitTest reports as handled returns before both the
					// Kui search and the right-button handling.
					if ( this.EditStep == 0 )
					{
						if ( ( e.Button == MouseButtons.Left ) && this.RaiseScanPosHitTest( this.lastMousePoint ) ) return;
						List<Kui> kuies = this.FindKuisInSelection( false );

						if ( kuies.Count > 0 )
						{
							KuiHitTestEventArgs khtea = new KuiHitTestEventArgs();

							khtea.SelectedKuiList = kuies;
							this.kuiHitTestDelegate( this, khtea );
						}
					}
				}
			}
			else if ( e.Button == MouseButtons.Left )
			{
				// Outside select mode the point is snapped with FindNearestPoint and converted
				// again, replacing the values set at the top, so shapes and vertices use the
				// snapped location.
				this.lastMousePoint = this.FindNearestPoint( e.X, e.Y );
				this.currentPoint = this.GetPositionM( this.lastMousePoint );

				if ( this.CurrentMouseMode == OWLRyubokuPlot.MouseMode.RECTANGLE )
				{
					// A shape is built only while no reference polygon exists and the drag is
					// locked.
					if ( ( this.ReferencePolygon == null ) && this.IsLocked )
					{
						RectangleF rf = this.GetRectangleBetween(
							this.DragStart, this.currentPoint );

						// Shift squares the box to its longer side; e.g. width 10 and height 30
						// with DragEnd left of DragStart moves X left by 20 and makes both sides
						// 30, so the square extends toward the drag.
						if ( this.IsShiftPressed( false ) )
						{
							float rf_s = Math.Max( rf.Width, rf.Height );

							if ( ( this.DragEnd.X < this.DragStart.X )
								&& ( rf.Width < rf.Height ) )
							{
								rf.X = rf.X - ( rf.Height - rf.Width );
							}
							if ( ( this.DragEnd.Y > this.DragStart.Y )
								&& ( rf.Height < rf.Width ) )
							{
								rf.Y = rf.Y - ( rf.Width - rf.Height );
							}

							rf.Width = rf_s;
							rf.Height = rf_s;
						}

						// Corners go in the order top-left, top-right, bottom-right, bottom-left.
						List<PointF> pts = new List<PointF>();

						pts.Add( rf.Location );
						pts.Add( new PointF( rf.Right, rf.Top ) );
						pts.Add( new PointF( rf.Right, rf.Bottom ) );
						pts.Add( new PointF( rf.Left, rf.Bottom ) );

						Polygon new_polygon = this.CreatePolygonFromPoints( pts, true );

						// A zero-area result, such as a click without a drag, is ignored and the
						// mode stays; otherwise the polygon and its area are stored, selection is
						// finished and the mode becomes VERTEX for reshaping.
						if ( new_polygon.Area > 0.0 )
						{
							this.ReferencePolygon = new_polygon;
							this.Area = ( float )this.ReferencePolygon.Area;
							this.Invalidate();
							this.FinishRyubokuSelect();
							this.SetMouseMode( OWLRyubokuPlot.MouseMode.VERTEX, false );
						}
					}
				}
				else if ( this.CurrentMouseMode == OWLRyubokuPlot.MouseMode.CIRCLE )
				{
					if ( ( this.ReferencePolygon == null ) && this.IsLocked )
					{
						// The drag box is converted to client coordinates; Alt doubles both
						// extents and Shift makes them equal to the larger, and half of each is
						// passed as a radius, e.g. a 40 by 20 drag with Alt gives radii 40 and 20.
						RectangleF drag_rect = this.GetRectangleBetween(
							this.DragStart, this.DragEnd );
						RectangleF target_rectangle = this.ToClientRectangle( drag_rect );

						float target_width = target_rectangle.Width
							* ( this.IsAltPressed( false ) ? 2 : 1 );
						float target_height = target_rectangle.Height
							* ( this.IsAltPressed( false ) ? 2 : 1 );

						if ( this.IsShiftPressed( false ) )
						{
							float target_size = Math.Max( target_width, target_height );
							target_width = target_size;
							target_height = target_size;
						}

						Polygon new_polygon = this.CreateCirclePolygon(
							target_rectangle.X, target_rectangle.Y,
							target_width / 2f, target_height / 2f, 64 );

						if ( new_polygon.Area > 0.0 )
						{
							this.ReferencePolygon = new_polygon;
							this.Area = ( float )this.ReferencePolygon.Area;
							this.Invalidate();
							this.FinishRyubokuSelect();
							this.SetMouseMode( OWLRyubokuPlot.MouseMode.VERTEX, false );
						}
					}
				}
				else if ( this.CurrentMouseMode == OWLRyubokuPlot.MouseMode.POLYGON )
				{
					// Each existing edge is tested against the new edge from the last vertex to
					// currentPoint, and any proper crossing rejects the click; the adjacent edge
					// shares an endpoint, which SegmentsIntersect never counts, and with fewer
					// than two vertices the loop does not run.
					if ( !this.IsAltPressed( true ) )
					{
						bool can_add = true;

						for ( int i = 0; i < this.Vertices.Count - 1; i++ )
						{
							if ( SegmentsIntersect( this.Vertices[ i ],
								this.Vertices[ i + 1 ],
								this.Vertices[ this.Vertices.Count - 1 ],
								this.currentPoint ) )
							{
								can_add = false;
								break;
							}
						}

						if ( can_add )
						{
							this.Vertices.Add( this.currentPoint );
							this.UpdatePolygonPreview( this.Vertices );
						}
					}
				}
				else if ( this.CurrentMouseMode == OWLRyubokuPlot.MouseMode.VERTEX )
				{
					// The outline is rebuilt in client coordinates with the dragged vertex
					// replaced by the release point; the loop stops before the last coordinate,
					// which repeats the first, and Y gets Height added after ToScreenY.
					if ( this.selectedVertexIndex >= 0 )
					{
						int count = this.ReferencePolygon.Coordinates.Length;
						List<PointF> new_points = new List<PointF>();

						for ( int i = 0; i < count - 1; i++ )
						{
							if ( i == this.selectedVertexIndex )
							{
								new_points.Add( new PointF(
									this.lastMousePoint.X, this.lastMousePoint.Y ) );
							}
							else
							{
								new_points.Add( new PointF(
									this.ToScreenX( ( float )this.ReferencePolygon.Coordinates[ i ].X ),
									this.ToScreenY( ( float )this.ReferencePolygon.Coordinates[ i ].Y )
									+ this.Height ) );
							}
						}

						Polygon new_polygon = this.CreateClosedPolygon( new_points, true );

						// An invalid outline, such as a self-crossing one, discards the edit,
						// while selectedVertexIndex is cleared in both cases.
						if ( new_polygon.IsValid )
						{
							this.ReferencePolygon = this.CreateClosedPolygon( new_points, true );

							// Flags are applied to every item before the polygon recount, and
							// listeners then receive the list, polygon and area with Completed
							// set.
							this.RyubokuList.ForEach( ApplyFlag );

							this.editPerimeter = ( float )this.ReferencePolygon.Area;
							this.CountRyubokuInPolygon( this.ReferencePolygon, Ryuboku.Flag.Selected );

							RyubokuFeatureSelectEndEventArgs select_args
								= new RyubokuFeatureSelectEndEventArgs();

							select_args.RyubokuList = this.RyubokuList;
							select_args.RyubokuSelectPolygon = this.ReferencePolygon;
							select_args.DisplayArea = this.ReferencePolygon.Area;
							select_args.Completed = true;

							this.featureSelectEndDelegate( this, select_args );
						}

						this.selectedVertexIndex = -1;
					}
				}
				else if ( this.CurrentMouseMode == OWLRyubokuPlot.MouseMode.ZOOM )
				{
					// Releasing in zoom mode returns to the mode used before zooming.
					this.SetMouseMode( this.lastMouseMode, false );
				}

				// Every left-button release redraws and unlocks the drag, whatever the mode.
				this.Invalidate();
				this.IsLocked = false;
			}

			// Right-button release in rectangle mode unlocks and zeroes Area; in polygon mode,
			// while the outline is still open, it removes the last vertex as an undo.
			if ( e.Button != MouseButtons.Right )
			{
				return;
			}

			if ( this.CurrentMouseMode == OWLRyubokuPlot.MouseMode.RECTANGLE )
			{
				this.IsLocked = false;
				this.Area = 0f;
				return;
			}

			if ( this.CurrentMouseMode == OWLRyubokuPlot.MouseMode.POLYGON )
			{
				if ( ( this.Vertices.Count > 0 ) && ( this.ReferencePolygon == null ) )
				{
					this.Vertices.RemoveAt( this.Vertices.Count - 1 );
					this.Invalidate();
				}
			}
		}

		private void HandleMouseMove(
			object sender, MouseEventArgs e )
		{
			PointF display_point = this.FindNearestPoint( e.X, e.Y );
			PointF logical_point = this.GetPositionM( display_point );

			// Left drags in polygon mode always return here, so the select-mode hit test below
			// never sees them.
			if ( ( this.CurrentMouseMode == OWLRyubokuPlot.MouseMode.POLYGON )
				&& ( e.Button == MouseButtons.Left ) )
			{
				bool near_point = false;

				//はじめの点との距離が閾値内ならポリゴンを閉じる
				if ( ( this.ReferencePolygon == null )
					&& ( this.Vertices.Count > 2 )
					&& this.IsNearFirstPoint( this.Vertices, logical_point, ref near_point ) )
				{
					this.ReferencePolygon = this.CreatePolygonFromPoints( this.Vertices, true );
					this.Invalidate();
					this.FinishRyubokuSelect();
					this.SetMouseMode( OWLRyubokuPlot.MouseMode.VERTEX, false );
					// 閉じた後のドラッグは地図の移動：ここから動かす
					this.MouseDownPoint = new PointF( e.X, e.Y );
				}

				return;
			}

			// Hit testing on move runs only with ControlMode NONE, select mode, the left button
			// held and EditStep 0, and passes true where mouse-up passes false.
			if ( this.controlMode != OWLRyubokuPlot.ControlMode.NONE )
			{
				return;
			}

			if ( ( this.CurrentMouseMode != OWLRyubokuPlot.MouseMode.SELECT )
				|| ( e.Button != MouseButtons.Left )
				|| ( this.EditStep != 0 ) )
			{
				return;
			}

			List<int> hits = this.FindRyubokuIndicesAt( logical_point, true );

			if ( hits.Count <= 0 )
			{
				return;
			}

			RyubokuHitTestEventArgs rhtea = new RyubokuHitTestEventArgs( hits );

			rhtea.IsCtrlKeyDown = this.IsCtrlPressed( false );
			rhtea.IsShiftKeyDown = this.IsShiftPressed( false );

			this.hitTestDelegate( this, rhtea );
		}

		private void HandleKeyDown(
			object sender, KeyEventArgs e )
		{
			// Shift, Ctrl and Alt (Menu) only cause redraws: always in select mode outside
			// editing, otherwise only when DetermineVertexEditState returns a state other than the
			// one saved before the call.
			if ( ( e.KeyCode == Keys.ShiftKey )
				|| ( e.KeyCode == Keys.ControlKey )
				|| ( e.KeyCode == Keys.Menu ) )
			{
				if ( ( this.controlMode != OWLRyubokuPlot.ControlMode.EDITING )
					&& ( this.CurrentMouseMode == OWLRyubokuPlot.MouseMode.SELECT ) )
				{
					this.Invalidate();
					return;
				}

				VERTEX_EDIT_STATE state = this.vertexEditState;

				if ( this.DetermineVertexEditState() != state )
				{
					this.Invalidate();
				}
				return;
			}

			// Space toggles isInitialized only in select or move mode.
			if ( e.KeyCode == Keys.Space )
			{
				if ( ( this.CurrentMouseMode == OWLRyubokuPlot.MouseMode.SELECT )
					|| ( this.CurrentMouseMode == OWLRyubokuPlot.MouseMode.MOVE ) )
				{
					this.isInitialized = !this.isInitialized;
					this.Invalidate();
				}
			}
		}

		private void HandleKeyUp(
			object sender, KeyEventArgs e )
		{
			// Mirrors the key-down modifier logic so the display also follows key release.
			if ( ( e.KeyCode == Keys.ShiftKey )
				|| ( e.KeyCode == Keys.ControlKey )
				|| ( e.KeyCode == Keys.Menu ) )
			{
				if ( ( this.controlMode != OWLRyubokuPlot.ControlMode.EDITING )
					&& ( this.CurrentMouseMode == OWLRyubokuPlot.MouseMode.SELECT ) )
				{
					this.Invalidate();
					return;
				}

				VERTEX_EDIT_STATE state = this.vertexEditState;

				if ( this.DetermineVertexEditState() != state )
				{
					this.Invalidate();
				}
				return;
			}

			if ( e.KeyCode == Keys.Return )
			{
				this.EditStep = 0;
				this.Invalidate();
				return;
			}

			// Escape cancels only a move in progress (EditStep 2), putting the item back before
			// dropping moveInfo.
			if ( e.KeyCode == Keys.Escape )
			{
				if ( this.EditStep == 2 )
				{
					this.EditStep = 0;

					if ( this.moveInfo != null )
					{
						this.moveInfo.ResetPosition();
						this.moveInfo = null;
					}

					this.Invalidate();
				}
				return;
			}

			if ( e.KeyCode == Keys.Delete )
			{
				this.EditStep = 0;
				this.Invalidate();
			}
		}

		private void HandleKeyPress(
			object sender, KeyPressEventArgs e )
		{
		}

		private void HandleStateChanged(
			object sender, EventArgs e )
		{
			// A state change stops panning, leaves zoom for the previous mode, resets EditStep and
			// cancels any pending move.
			this.IsPanning = false;

			if ( this.CurrentMouseMode == OWLRyubokuPlot.MouseMode.ZOOM )
			{
				this.SetMouseMode( this.lastMouseMode, false );
			}
			else
			{
				this.Invalidate();
			}

			this.EditStep = 0;

			if ( this.moveInfo != null )
			{
				this.moveInfo.ResetPosition();
				this.moveInfo = null;
				this.Invalidate();
			}
		}

		private void HandleLeave(
			object sender, EventArgs e )
		{
			// Leaving the control stops panning so no drag carries over.
			this.IsPanning = false;
			this.Invalidate();
		}

		private void HandleGotFocus(
			object sender, EventArgs e )
		{
			// Gaining focus sets IsPanning true through SetFocusState, and losing it sets
			// IsPanning false, both with a redraw.
			this.SetFocusState( true, false );
		}

		private void HandleLostFocus(
			object sender, EventArgs e )
		{
			this.SetFocusState( true, true );
		}

		/// <summary>
		/// 編集可能かどうかを判定する.
		/// </summary>
		/// <returns></returns>
		private bool CanEdit()
		{
			// Editing needs ControlMode NONE, select mode, Ctrl or Shift held or EditStep 3,
			// IsPanning true and at least one selected item; any missing condition returns false.
			if ( ( this.controlMode != OWLRyubokuPlot.ControlMode.NONE )
				|| ( this.CurrentMouseMode != OWLRyubokuPlot.MouseMode.SELECT ) )
			{
				return false;
			}

			if ( !this.IsCtrlPressed( false )
				&& !this.IsShiftPressed( false )
				&& ( this.EditStep != 3 ) )
			{
				return false;
			}

			if ( !this.IsPanning )
			{
				return false;
			}

			return this.HasSelection();
		}

		private List<int> FindVertexIndices( PointF ptf, bool shift = false )
		{
			// Returns at most one index, the vertex FindVertexIndex finds on ReferencePolygon, and
			// an empty list when none is found.
			List<int> indices = new List<int>();
			int index = this.FindVertexIndex( ptf, this.ReferencePolygon );

			if ( index >= 0 )
			{
				indices.Add( index );
			}
			return indices;
		}

		/// <summary>
		/// クリックで流木・杭を選択するモードかどうかを判定する.
		/// </summary>
		/// <returns></returns>
		private bool IsHitTestMode()
		{
			return ( this.CurrentMouseMode == OWLRyubokuPlot.MouseMode.SELECT );
		}

		/// <summary>
		/// 2つの線分が交差するかどうかを判定する（端点の接触は交差としない）.
		/// </summary>
		private static bool SegmentsIntersect( PointF a1, PointF a2, PointF b1, PointF b2 )
		{
			// d1 and d2 give the sides of a1 and a2 relative to line b1-b2, and d3 and d4 do the
			// same for b; e.g. a (0,0)-(2,2) and b (0,2)-(2,0) give d1=-4, d2=4, d3=4, d4=-4, so
			// both products are negative and the segments cross, while a zero product from
			// touching or collinear points does not count.
			double d1 = ( ( b2.X - b1.X ) * ( a1.Y - b1.Y ) ) - ( ( b2.Y - b1.Y ) * ( a1.X - b1.X ) );
			double d2 = ( ( b2.X - b1.X ) * ( a2.Y - b1.Y ) ) - ( ( b2.Y - b1.Y ) * ( a2.X - b1.X ) );
			double d3 = ( ( a2.X - a1.X ) * ( b1.Y - a1.Y ) ) - ( ( a2.Y - a1.Y ) * ( b1.X - a1.X ) );
			double d4 = ( ( a2.X - a1.X ) * ( b2.Y - a1.Y ) ) - ( ( a2.Y - a1.Y ) * ( b2.X - a1.X ) );

			return ( ( d1 * d2 ) < 0 ) && ( ( d3 * d4 ) < 0 );
		}

		/// <summary>
		/// 作成中の多角形で流木の選択状況を更新する.
		/// </summary>
		private void UpdatePolygonPreview( List<PointF> vertices )
		{
			// The selection preview needs three or more vertices and a valid polygon, and the
			// control redraws either way.
			if ( vertices.Count > 2 )
			{
				Polygon preview = this.CreatePolygonFromPoints( vertices, true );

				if ( preview.IsValid )
				{
					this.SelectRyubokuInPolygon( preview );
				}
			}

			this.Invalidate();
		}

		/// <summary>
		/// 指定点がはじめの点から閾値（画面上の距離）内にあるかどうかを判定する.
		/// </summary>
		private bool IsNearFirstPoint( List<PointF> vertices, PointF ptf, ref bool near_point )
		{
			// Both points are converted to client coordinates so SnapTolerance is in pixels; the
			// test is a square box, e.g. with tolerance 5 offsets of 4 and 5 count as near, and at
			// least one vertex must exist.
			PointF first = this.ConvertToClient( vertices[ 0 ] );
			PointF current = this.ConvertToClient( ptf );

			near_point = ( Math.Abs( first.X - current.X ) <= this.SnapTolerance )
				&& ( Math.Abs( first.Y - current.Y ) <= this.SnapTolerance );

			return near_point;
		}

		/// <summary>
		/// フォーカスの状態変化を反映する.
		/// </summary>
		/// <param name="redraw">再描画する場合はtrue</param>
		/// <param name="lost">フォーカスを失った場合はtrue</param>
		private void SetFocusState( bool redraw, bool lost )
		{
			this.IsPanning = !lost;

			if ( redraw )
			{
				this.Invalidate();
			}
		}

		/// <summary>
		/// 選択中の流木があるかどうかを判定する.
		/// </summary>
		/// <returns></returns>
		private bool HasSelection()
		{
			// Scans until the first selected item and returns false for an empty list.
			foreach ( Ryuboku ryuboku in this.RyubokuList )
			{
				if ( ryuboku.IsSelected )
				{
					return true;
				}
			}

			return false;
		}

		#endregion
	}
}
