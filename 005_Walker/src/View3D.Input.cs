/*
 * Turns mouse and key input on the 3D view into camera angles, zoom and movement, and toggles
 * status flags on the selected tree through ManagerClient. The mouse handlers change PitchAngle,
 * YawAngle and ZoomRate directly, and repaint only when the continuous update is not running.
 * Render takes the pending KeyOpe command and changes status, camera or target fields, clearing
 * one-shot commands with KeyOpeEnd. It then updates ground height, camera offset and PositionMode,
 * and runs the per-frame move for the current status. Once status leaves STOP while Running is
 * false, Render calls threadStart so movement continues each frame.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;

using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using OpenTK.Input;
using OwlMessaging;

using Owl.Walker.Data;
using Zenvatec.Walker.Role;

namespace Owl.Walker
{
	public partial class View3D : UserControl
	{
		#region 再描画挙動関数

		/// <summary>
		/// マウス移動イベント
		/// </summary>
		/// <param name="e"></param>
		/// <param name="m"></param>
		private void OnMouseDragCamera(object e, System.Windows.Forms.MouseEventArgs m)
		{
			// With no button down, only clickPosition is recorded. A left drag sets the angles
			// from the start angles plus one degree per pixel moved since lastMousePosition, so
			// they are absolute from the drag start and not added up per event.
			switch (m.Button)
			{
				case MouseButtons.None:
					clickPosition = m.Location;

					break;
				case MouseButtons.Left:
					if (!mouseHeld)
						break;

					// Example: dragging 90 pixels to the right gives startYaw plus π/2 radians.
					PitchAngle = startYaw + (float)(Math.PI / 180.0) * (m.X - lastMousePosition.X);
					YawAngle = startPitch + (float)(Math.PI / 180.0) * (m.Y - lastMousePosition.Y);

					// PitchAngle is wrapped into 0..2π by one addition or subtraction of 2π, while
					// YawAngle is clamped to 0..π/2.
					if (PitchAngle < 0)
						PitchAngle += (float)(2.0 * Math.PI);
					if (PitchAngle > (float)(2.0 * Math.PI))
						PitchAngle -= (float)(2.0 * Math.PI);

					if (YawAngle > (float)(Math.PI / 2.0))
						YawAngle = (float)(Math.PI / 2.0);
					if (YawAngle < 0)
						YawAngle = 0;
					break;
				default:
					break;
			}

			// While the update loop runs it repaints on its own; otherwise Refresh forces a single
			// repaint.
			if (this.Running == false)
				Refresh();
		}
		/// <summary>
		/// マウスホイールイベント
		/// </summary>
		/// <param name="e"></param>
		/// <param name="m"></param>
		private void OnMouseWheelZoom(object e, System.Windows.Forms.MouseEventArgs m)
		{
			// Each wheel notch (Delta 120) scales ZoomRate by 1.1 to the power of minus the notch
			// count. One notch forward turns 1.0 into about 0.909, and one notch back turns it
			// into 1.1.
			float camPlusPos = ZoomRate * (float)Math.Pow(1.1, -m.Delta / 120.0);
			SetZoomRate(camPlusPos);
			if (this.Running == false)
				Refresh();
		}
		/// <summary>
		/// マウスクリックイベント
		/// </summary>
		/// <param name="e"></param>
		/// <param name="m"></param>
		private void OnMouseClickAction(object e, System.Windows.Forms.MouseEventArgs m)
		{
			RoleManager role = RoleManager.GetInstance();

			// Only users holding this role can toggle a status, and only with a left click; the
			// click selects the tree at treeIndex first.
			if (role.RoleCheck(RoleManager.ROLE_ENABLE_CHANGE_RYUBOKU_STATUS))
			{
				if (m.Button == MouseButtons.Left)
				{
					ViewFallenTree(treeIndex);
					ChangeRyubokuStatus();
				}
			}
		}
		/// <summary>
		/// カレントの伐倒木のステータスを反転
		/// </summary>
		public void ChangeRyubokuStatus()
		{
			// A negative SelectedTreeID means no tree is selected, and status changes are accepted
			// only while the view is in STOP.
			if (SelectedTreeID < 0)
			{
				return;
			}

			if (this.status == eStatus.STOP)
			{
				try
				{
					String folderPath = Path.GetDirectoryName(dataFilePath);
					bool change2 = false;
					TreeInfo current = treeInfos[SelectedTreeID];
					int statusFlag = 0;

					// mouseMode chooses the bit mask: 1 covers all three bits (0x07), and 2 to 4
					// each cover one bit. Any other mode sends nothing here; instead it hands
					// dataFilePath to a worker thread and returns without adding undo history.
					switch (FormMain.mouseMode)
					{
						case 1:
							statusFlag = 0x07;
							break;
						case 2:
							statusFlag = 0x01;
							break;
						case 3:
							statusFlag = 0x02;
							break;
						case 4:
							statusFlag = 0x04;
							break;
						default:
							workerThread = new Thread(new ParameterizedThreadStart(RunStatusWorker));
							workerThread.Start(dataFilePath);
							return;
					}

					// change2 is true when any bit of the mask is unset on the tree. Example:
					// StatusFlag 0x03 with mask 0x07 gives 0x03, which is not 0x07, so the bits
					// are set; they are cleared only when all are already set.
					if ((current.StatusFlag & statusFlag) == statusFlag)
					{
						change2 = false;
					}
					else
					{
						change2 = true;
					}

					// A result other than SUCCESS returns before anything is cached, so the
					// history holds only changes the client accepted.
					OwlMessaging.ManagerClient.ansKind ret = ManagerClient.SetRyubokuStatus(convertFromTreeId(SelectedTreeID), statusFlag, change2, folderPath);
					if (ret != ManagerClient.ansKind.SUCCESS)
					{
						return;
					}

					// 直前の状態をキャッシュ（次回ステータス変更時まで状態が保持されるように
					MemoryId.Add(convertFromTreeId(SelectedTreeID));
					// The four Memory lists grow together and must stay the same length and order.
					// MemoryIsState stores the state before the change (!change2).
					MemoryFlag.Add(statusFlag);
					MemoryIsState.Add(!change2);
					MemoryFolderPath.Add(folderPath);
					UndoCount += 1;

					// When UndoCount passes UndoRedo, the oldest entry is dropped from each list,
					// which keeps at most UndoRedo entries.
					if (UndoCount > UndoRedo)
					{
						MemoryId.RemoveAt(0);
						MemoryFlag.RemoveAt(0);
						MemoryIsState.RemoveAt(0);
						MemoryFolderPath.RemoveAt(0);
						UndoCount -= 1;
					}

					// UndoEnable follows whether any cached entry is left.
					if (MemoryId.Count > 0)
					{
						UndoEnable = true;
					}
					else
					{
						UndoEnable = false;
					}
				}
				catch (Exception)
				{

				}
			}

		}


		/// <summary>
		/// Runs on the worker thread and reads SelectedTreeID when it runs, not when it was
		/// started. Only an ERROR answer from SetPcdfile stops it before the tree id is sent with
		/// the folder.
		/// </summary>
		private void RunStatusWorker(object e)
		{
			OwlMessaging.ManagerClient.ansKind ret;

			try
			{
				string fp = (string)e;
				ret = ManagerClient.SetPcdfile(fp);
				string folderPath = Path.GetDirectoryName(fp);

				if (ret == OwlMessaging.ManagerClient.ansKind.ERROR)
				{
					return;
				}

				ManagerClient.SetRyubokuId(convertFromTreeId(SelectedTreeID), folderPath);
			}
			catch
			{
			}

		}

		#endregion
		#region 描画制御関数

		/// <summary>
		/// 描画制御メイン関数
		/// </summary>
		public void Render()
		{
            // Once MainformClose is set, Render neither invalidates nor starts the update thread.
            if (MainformClose)
            {
                return;        // メインフォーム、閉じられた！
            }

			//////////////////////////////////////////////////////////////////////////
			// 命令受付
			eKeyOpe viewKeyOpe = this.KeyOpe;
			// Held commands (camera keys, walk, cursor moves) stay in KeyOpe and repeat every
			// frame. One-shot commands call KeyOpeEnd(None) so they act once.
			switch (viewKeyOpe)
			{
				// None means the keys were released. Manual walks and cursor moves stop here,
				// while GOPOS and tour movement carry on.
				case eKeyOpe.None:
					// キーを離したら移動を止める
					if (status == eStatus.MANUAL_WALK)
					{
						this.status = eStatus.STOP;
					}
					if (status == eStatus.MOVE_START)
					{
						status = eStatus.STOP;
					}

					break;
				case eKeyOpe.CAMERA_UP:
					// A held camera key turns the view one degree per frame, with the same clamp
					// and wrap as mouse dragging.
					YawAngle += (float)(Math.PI / 180.0);
					if (YawAngle > (float)(Math.PI / 2.0))
						YawAngle = (float)(Math.PI / 2.0);
					break;
				case eKeyOpe.CAMERA_DOWN:
					YawAngle -= (float)(Math.PI / 180.0);
					if (YawAngle < 0)
						YawAngle = 0;
					break;
				case eKeyOpe.CAMERA_LEFT:
					PitchAngle += (float)(Math.PI / 180.0);
					if (PitchAngle > (float)(2.0 * Math.PI))
						PitchAngle -= (float)(2.0 * Math.PI);

					cameraOffset = pos_Calc(-Vector3.UnitZ, PitchAngle);
					break;
				case eKeyOpe.CAMERA_RIGHT:
					PitchAngle -= (float)(Math.PI / 180.0);
					if (PitchAngle < 0)
						PitchAngle += (float)(2.0 * Math.PI);

					cameraOffset = pos_Calc(-Vector3.UnitZ, PitchAngle);
					break;
				// Resets only the angles; the position is unchanged.
				case eKeyOpe.CAMERA_ORIGINAL:
					PitchAngle = 0;
					YawAngle = 0;
					break;
				case eKeyOpe.WALK_FORWARD:
					// Walking starts only from STOP and lasts until the key release handled by the
					// None case.
					if (status != eStatus.STOP)
						break;
					status = eStatus.MANUAL_WALK;
					break;
				// These three commands do nothing.
				case eKeyOpe.WALK_BACKWARD:
					break;
				case eKeyOpe.TURN_LEFT:
					break;
				case eKeyOpe.TURN_RIGHT:
					break;
				case eKeyOpe.POSITION_ORIGINAL:
					#region 視点位置を最初の頂点の位置に移動
					if (!IsWalkThroughPlaying)
					{
						// Resets the matrices and zoom and targets the origin. The NONE jump is
						// applied later in this same call, and Invoke runs the combo box handler
						// on the control's thread with 0 and false.
						cameraMatrix = Matrix4.Identity;
						ProjectionMatrix = Matrix4.Identity;
						SetZoomRate(1.0f);
						scanTarget = Vector3.Zero;
						jumpToPosType = eJumpToPosType.NONE;
						status = eStatus.JUMP_TO_POS;
						this.Invoke(changeComboBoxHandler, new object[] { 0, false });
					}
					#endregion
					KeyOpeEnd(eKeyOpe.None);
					break;

				case eKeyOpe.MOVE_SCANPOS:
					#region 視点位置をスキャン地点に移動
					if (scanPositions != null && IsWalkThroughPlaying == false)
					{
						ScanPosition s = SelectedScanPosition;
						// Scan coordinates become view coordinates by negating X and Z and
						// swapping Y with Z. Example: (1, 2, 3) becomes (-1, -3, 2).
						scanTarget = new Vector3(-s.X, -s.Z, s.Y);
						goPosWalkType = eGoPosWalkType.WALK_FORWARD;

						status = eStatus.GOPOS_WALK;
					}
					KeyOpeEnd(eKeyOpe.None);
					break;
				#endregion
				case eKeyOpe.MOVE_TREE:
					#region 視点位置を伐倒木に移動
					if (IsWalkThroughPlaying == false)
					{
						treeIndex = SelectedTreeID;
						if (treeIndex >= 0)
						{
							TreeInfo pos = treeInfos[treeIndex];

							// Same conversion for the tree, with 1.3 added to Z before it is
							// negated.
							scanTarget = new Vector3(-pos.X, -(pos.Z + 1.3f), pos.Y);
							// back is the horizontal offset from the tree to the viewer. If that
							// is longer than WalkThroughRadius, the target is pulled toward the
							// viewer by the radius. Example: 20 units away with radius 5 stops 5
							// from the tree. Within the radius, the tree point itself is the
							// target.
							Vector3 back = currentPosition - scanTarget;		// 立木の手前、歩き回りの半径の位置で止まる
							back.Y = 0f;
							if (back.Length > WalkThroughRadius)
								scanTarget += WalkThroughRadius * back.Normalized();
							goPosWalkType = eGoPosWalkType.WALK_AND_TURN;

							status = eStatus.GOPOS_WALK;
						}
					}
					KeyOpeEnd(eKeyOpe.None);
					break;
				#endregion
				case eKeyOpe.POSITION_TREE:
					#region 視点位置を伐倒木にジャンプ
					if (IsWalkThroughPlaying == false)
					{
						// Unlike MOVE_TREE, this jumps at once. The matrices and currentPosition
						// are reset before the index check, so with no tree selected the view is
						// still reset but status is unchanged.
						cameraMatrix = Matrix4.Identity;
						ViewMatrix = Matrix4.Identity;
						ProjectionMatrix = Matrix4.Identity;
						currentPosition = Vector3.Zero;
						treeIndex = SelectedTreeID;
						if (treeIndex >= 0)
						{
							TreeInfo pos = treeInfos[treeIndex];

							scanTarget = new Vector3(-pos.X, -(pos.Z + 1.3f), pos.Y);
							jumpToPosType = eJumpToPosType.JUMP;
							status = eStatus.JUMP_TO_POS;
						}
					}
					KeyOpeEnd(eKeyOpe.None);
					break;
				#endregion
				case eKeyOpe.POSITION_SAVE:
					#region 現在地のセーブ
					if (IsWalkThroughPlaying == false)
					{
						// There is a single save slot, and each save overwrites it.
						savedPosition = currentPosition;
					}
					KeyOpeEnd(eKeyOpe.None);
					break;
				#endregion
				case eKeyOpe.POSITION_LOAD:
					#region 現在地のロード
					if (IsWalkThroughPlaying == false)
					{
						// A PAST jump leaves PositionMode untouched in UpdatePositionState. During
						// a walk-through, loading stops movement instead.
						scanTarget = savedPosition;
						jumpToPosType = eJumpToPosType.PAST;
						status = eStatus.JUMP_TO_POS;
					}
					else
					{
						status = eStatus.STOP;
					}
					KeyOpeEnd(eKeyOpe.None);
					break;
				#endregion
				#region セミオートの開始
				case eKeyOpe.WalkThroughStart:
					// A tour starts only from STOP, and TOUR_START then calls ResetScanState in
					// the movement switch.
					if (status == eStatus.STOP)
					{
						status = eStatus.TOUR_START;
					}
					KeyOpeEnd(eKeyOpe.None);
					break;
				#endregion
				case eKeyOpe.WalkThroughPauseResume:
					UpdatePauseState();
					KeyOpeEnd(eKeyOpe.None);
					break;
				case eKeyOpe.WalkThroughStop:
					// Clears status, lastStatus, the pause flag and Running, and turns a
					// SET_POSITION mode back into SCAN_POSITION.
					lastStatus = eStatus.STOP;
					status = eStatus.STOP;
					KeyOpeEnd(eKeyOpe.None);
					isPaused2 = false;
					SetRunStop();
					if (PositionMode == eCurrentPositionType.SET_POSITION)
						PositionMode = eCurrentPositionType.SCAN_POSITION;
					break;
				case eKeyOpe.MOVE_RIGHT://カーソル右移動
				case eKeyOpe.MOVE_LEFT://カーソル左移動
				case eKeyOpe.MOVE_UP://カーソル上移動
				case eKeyOpe.MOVE_DOWN://カーソル下移動
				case eKeyOpe.MOVE_FORWARD://カーソル前方移動
				case eKeyOpe.MOVE_BACKWARD://カーソル後方移動
					if (status != eStatus.STOP)
						break;
					status = eStatus.MOVE_START;
					break;
				case eKeyOpe.MOVE_GROUNDPOINT://接地点に移動
					// Walks to groundPoint only when stopped, with ground data present, the left
					// button up and the viewer not already there. Positions are stored negated, so
					// the target is -groundPoint.
					if (status == eStatus.STOP)
					{
						if (groundVtk != null)
						{
							if (isLButtonReleased())
							{
								if (groundPoint != -currentPosition)
								{
									scanTarget = -groundPoint;
									goPosWalkType = eGoPosWalkType.GO_FORWARD_SLOWLY;
									status = eStatus.GOPOS_WALK;
								}
							}
						}
					}
					break;
				default:
					break;

			}

			// These run after the command switch, so PositionMode reflects any status set this
			// frame, and before the movement for that status.
			UpdateGroundPoint();
			UpdateCamera();
			UpdatePositionState();
			leavePausedWalkThroughPoint();

			//////////////////////////////////////////////////////////////////////////
			// 移動判定   常時描かれる状態になるのでRefreshの仕方を注意すること
			switch (status)
			{
				case eStatus.TOUR_START:
					ResetScanState();
					break;

				case eStatus.TOUR_TURN:
					ApplyRotation();
					break;

				case eStatus.TOUR_WALK:
					UpdateWalkSpeed();
					break;

				case eStatus.TOUR_WALK_AND_TURN:
					ProcessWalkState();
					break;

				case eStatus.TOUR_RETURN:
					StepScanIndexBack();
					break;

				case eStatus.GOPOS_WALK:
					executeGoPotionWalk();
					break;

				case eStatus.MANUAL_WALK:
					#region 移動ベクトル
					{
						float side = 0f;
						Vector3 walk;

						// 向いている方向に進む
						{
							// With side 0 the direction is (-cosYaw·sinPitch, sinYaw,
							// cosYaw·cosPitch); both angles at zero give (0, 0, 1).
							float sinYaw = (float)Math.Sin(YawAngle);
							float cosYaw = (float)Math.Cos(YawAngle);
							float tanx = (float)(side * Math.Cos(PitchAngle) - cosYaw * Math.Sin(PitchAngle));
							float tany = sinYaw;
							float tanz = (float)(side * Math.Sin(PitchAngle) + cosYaw * Math.Cos(PitchAngle));
							walk = new Vector3(tanx, tany, tanz);
						}
						walk = Vector3.Transform(walk, ProjectionMatrix);

						// A zero vector gives no movement; otherwise the step length is
						// 0.1·moveSpeedB.
						moveVector = (walk != Vector3.Zero) ? (0.1f * moveSpeedB) * walk.Normalized() : Vector3.Zero;
						currentPosition = Vector3.Add(currentPosition, moveVector);
						// ViewMatrix is translated by the same moveVector as currentPosition so
						// the two stay in step.
						ViewMatrix = Matrix4.Mult(
							ViewMatrix,
							Matrix4.CreateTranslation(moveVector));
					}
					break;
				#endregion
				case eStatus.MOVE_START:
					#region カーソル移動
					{
						// CursorKeyMove halves the speed. ZoomRate scales it only when it is above
						// 1 or Alt is held: ZoomRate 0.5 gives factor 1, or 0.5 with Alt.
						float speedCar = (CursorKeyMove ? 0.5f : 1.0f);
						float zoom;
						if (ZoomRate > 1.0f || isAltKeyPressed())
							zoom = ZoomRate;
						else
							zoom = 1.0f;

						Vector3 speed = (speedCar * zoom * moveSpeedB) * MoveUnitVec;
						moveVector = getWalkThroughMove(speed);
						currentPosition = Vector3.Add(currentPosition, moveVector);
						ViewMatrix = Matrix4.Mult(
							ViewMatrix,
							Matrix4.CreateTranslation(moveVector));

						// In cursor-key mode each command moves one step, then the command is
						// cleared and status returns to STOP.
						if (CursorKeyMove)
						{
							KeyOpeEnd(eKeyOpe.None);
							status = eStatus.STOP;
						}
					}
					break;
				#endregion
				case eStatus.JUMP_TO_POS:
					currentPosition = scanTarget;
					// ViewMatrix is rebuilt from the position, dropping any translations added up
					// before.
					ViewMatrix = Matrix4.CreateTranslation(currentPosition);
					status = eStatus.STOP;
					break;
				case eStatus.STOP:
					break;
				default:
					break;
			}

			glControl.Invalidate();

			// 移動が始まったら常時更新を開始
			if (status != eStatus.STOP && !Running)
			{
				// One-shot commands that end in STOP within this frame do not start the thread.
				threadStart();
			}
		}
		#endregion
		#region ユーザ関数
		/// <summary>
		/// 現在位置の状態を更新
		/// </summary>
		private void UpdatePositionState()
		{
			// STOP and PAST jumps keep the current PositionMode. The other cases are tested in
			// order, the first match wins, and SCAN_POSITION is the fallback.
			if (this.status == eStatus.STOP)
			{
				return;
			}

			if (status == eStatus.JUMP_TO_POS && jumpToPosType == eJumpToPosType.PAST)
			{
				return;
			}

			if ((status == eStatus.GOPOS_WALK && goPosWalkType == eGoPosWalkType.WALK_AND_TURN) || (status == eStatus.JUMP_TO_POS && jumpToPosType == eJumpToPosType.JUMP))
			{
				PositionMode = eCurrentPositionType.ON_THE_WAY_WALKTHROUGH_MOVE;
			}
			else if (status == eStatus.GOPOS_WALK && goPosWalkType == eGoPosWalkType.TURN_AND_WALK)
			{
				PositionMode = eCurrentPositionType.SetPlyerPosition;
			}
			else if ((status == eStatus.MANUAL_WALK || status == eStatus.MOVE_START) && WalkThroughType == eWalkThroughType.ChosaAreaLine)
			{
				PositionMode = eCurrentPositionType.SET_POSITION;
			}
			else if ((status == eStatus.GOPOS_WALK && goPosWalkType == eGoPosWalkType.WALK_FORWARD) || (status == eStatus.JUMP_TO_POS && jumpToPosType == eJumpToPosType.NONE) || (IsWalkThroughPlaying && WalkThroughType == eWalkThroughType.ChosaAreaLine))
			{
				PositionMode = eCurrentPositionType.MOVE_POSITION;
			}
			else
			{
				PositionMode = eCurrentPositionType.SCAN_POSITION;
			}
		}

		/// <summary>
		/// 命令の受付を終える
		/// </summary>
		/// <param name="next">次の命令</param>
		private void KeyOpeEnd(eKeyOpe next)
		{
			KeyOpe = next;
		}

		/// <summary>
		/// 伐倒木を選択し、立木IDのコンボボックスに表示
		/// </summary>
		/// <param name="index">立木リスト上の番号(なければ-1)</param>
		private void ViewFallenTree(int index)
		{
			// SelectedTreeID takes -1 as well, but the combo box is updated only for a valid
			// index.
			SelectedTreeID = index;
			if (index >= 0)
			{
				changeComboBoxIndexRyubokuIdDelegate(index, false);
			}
		}

		/// <summary>
		/// 視点座標系のベクトルを視点の水平回転角に合わせて回転
		/// </summary>
		/// <param name="v">ベクトル</param>
		/// <param name="angle">水平回転角</param>
		/// <returns>回転後のベクトル</returns>
		internal Vector3 pos_Calc(Vector3 v, float angle)
		{
			// Rotates about the Y axis by minus the angle; -UnitZ at angle 0 stays (0, 0, -1).
			return Vector3.Transform(v, Matrix4.CreateRotationY(-angle));
		}

		/// <summary>
		/// Altキーが押されているか
		/// </summary>
		private bool isAltKeyPressed()
		{
			return (Control.ModifierKeys & Keys.Alt) == Keys.Alt;
		}

		/// <summary>
		/// マウスの左ボタンが離されているか
		/// </summary>
		private bool isLButtonReleased()
		{
			return (Control.MouseButtons & MouseButtons.Left) == MouseButtons.None;
		}

		/// <summary>
		/// 画面上の移動方向(右・上・手前)から現在位置の移動量を求める
		/// </summary>
		/// <param name="speed">画面上の移動量</param>
		/// <returns>現在位置の移動量</returns>
		private Vector3 getWalkThroughMove(Vector3 speed)
		{
			return -RotateVector(speed);
		}

		/// <summary>
		/// 「地面に沿って歩く」が切り替わったら、歩いている区間の地面からの高さを求め直す
		/// </summary>
		private void UpdateGroundPoint()
		{
			if (!CalculateFlag_CurrentWalkThroughPointHeightFromGround)
			{
				return;
			}
			// The flag is cleared before the segment is rebuilt, so each request runs once, even
			// when scanPositions2 is null.
			CalculateFlag_CurrentWalkThroughPointHeightFromGround = false;
			if (scanPositions2 != null)
			{
				BeginWalkSegment();
			}
		}

		/// <summary>
		/// 視線方向を更新
		/// </summary>
		private void UpdateCamera()
		{
			cameraOffset = pos_Calc(-Vector3.UnitZ, PitchAngle);
		}

		/// <summary>
		/// 常時更新を止める
		/// </summary>
		private void SetRunStop()
		{
			Running = false;
		}

		/// <summary>
		/// 指定位置(scanTarget)へ歩く
		/// </summary>
		private void executeGoPotionWalk()
		{
			// The per-frame step comes from a resource value times moveSpeedA, and
			// GO_FORWARD_SLOWLY divides it by another resource value.
			float step = ResourceArrays.GetSingle(40) * moveSpeedA;
			if (goPosWalkType == eGoPosWalkType.GO_FORWARD_SLOWLY)
			{
				step = step / ResourceArrays.GetSingle(6);
			}
			Vector3 direction = scanTarget - currentPosition;
			// Within one step of the target, the viewer snaps exactly onto it and stops, so the
			// last step never overshoots.
			if (direction.Length <= step)
			{
				currentPosition = scanTarget;
				ViewMatrix = Matrix4.CreateTranslation(currentPosition);
				status = eStatus.STOP;
				return;
			}
			moveVector = step * direction.Normalized();
			currentPosition = Vector3.Add(currentPosition, moveVector);
			ViewMatrix = Matrix4.Mult(
				ViewMatrix,
				Matrix4.CreateTranslation(moveVector));
		}
		#endregion


	}
}
