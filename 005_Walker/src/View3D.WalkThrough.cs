/*
 * Moves the camera around a closed loop of path points, stored negated in scanPositions2 and built
 * either from scan positions or from area line points. Each frame, the status chooses what runs:
 * an in-place turn (ApplyRotation), a straight walk (UpdateWalkSpeed), or walking and turning at
 * once (ProcessWalkState). These share currentPosition, scanIndex/scanTarget, ViewMatrix, and the
 * cameraMatrix/ProjectionMatrix pair, which always rotate by opposite angles. walkDistance holds
 * the turn angle built up so far, and pauseFlag/turnFlag record whether the next turn has been
 * computed and whether it starts from a reset camera. RecalculateWalkThroughPath must fill
 * scanPositions2 before any index offset is taken, because OffsetScanIndex divides by its length.
 */
using System;
using System.Windows.Forms;
using OpenTK;

namespace Owl.Walker
{
    public partial class View3D : UserControl
    {
        /// <summary>
        /// 重置路径漫游：找到离当前位置最近的扫描点，并以它的下一个点为目标
        /// </summary>
        private void ResetScanState()
        {
            // The path is rebuilt first so the nearest-point search uses the current walk-through
            // type; pending mode changes are dropped.
            RecalculateWalkThroughPath();
            ChangeWalkThroughType = false;
            ChangeWalkAndTurnWalkThroughFlag = false;
            if (scanPositions2 == null)
            {
                return;
            }
            int count = scanPositions2.Length;
            // With no path or a single point there is nothing to walk toward, so the camera is
            // left as it is.
            if (count <= 1)
            {
                return;
            }
            // The search starts from a bound read from ResourceArrays; if no point falls below it,
            // nearestIndex stays 0 and nearest stays the zero vector.
            float minDistance = ResourceArrays.GetSingle(42);
            int nearestIndex = 0;
            Vector3 nearest = default(Vector3);
            for (int i = 0; i < count; i++)
            {
                float x = scanPositions2[i].X;
                float y = scanPositions2[i].Y;
                float z = scanPositions2[i].Z;
                float dx = currentPosition.X - x;
                float dz = currentPosition.Z - z;
                // This is the squared horizontal distance, so height is ignored: from (0,0,0) to
                // (3,5,4) it gives 9+16=25.
                float distance = dx * dx + dz * dz;
                // The comparison is strict, so on a tie the earlier index is kept.
                if (!(distance < minDistance))
                {
                    continue;
                }
                minDistance = distance;
                nearestIndex = i;
                nearest = new Vector3(x, y, z);
            }
            // The camera snaps onto the nearest point and all rotation is cleared, so later turns
            // start from a known orientation.
            currentPosition = nearest;
            ViewMatrix = Matrix4.CreateTranslation(currentPosition);
            cameraMatrix = Matrix4.Identity;
            ProjectionMatrix = Matrix4.Identity;
            PitchAngle = 0f;
            YawAngle = 0f;
            if (_scanPostionWalkThrough)
            {
                // Control.Invoke runs changeComboBoxHandler on the control's thread with the
                // nearest index and false.
                Invoke(changeComboBoxHandler, new object[] { nearestIndex, false });
            }
            // The first target is the neighbouring point along the loop, wrapping at the ends;
            // with HosoriReverseFlag the loop runs the other way.
            scanIndex = OffsetScanIndex(nearestIndex, 1);
            scanTarget = scanPositions2[scanIndex];
            walkDistance = 0f;
            pauseFlag = false;
            // The camera was just reset, so the first turn must be measured from the fixed
            // reference direction instead of a previous leg.
            turnFlag = true;
            status = (eStatus)ResourceArrays.GetInt32(3);
            if (WalkAndTurnWalkThroughFlag)
            {
                status = (eStatus)ResourceArrays.GetInt32(8);
            }
        }

        /// <summary>
        /// 原地转向一步，转够角度后开始行走
        /// </summary>
        private void ApplyRotation()
        {
            // UpdateWalkInput sets pauseFlag, so turnAmount is computed once per turn and not on
            // every frame.
            if (!pauseFlag)
            {
                UpdateWalkInput();
            }
            // The angle step grows with moveSpeedA and takes the sign of turnAmount, so
            // walkDistance moves toward turnAmount from either side.
            float step = ResourceArrays.GetSingle(43) / (ResourceArrays.GetSingle(44) / moveSpeedA) * (turnAmount > 0f ? 1 : -1);
            walkDistance = walkDistance + step;
            // An overshoot is trimmed so the total matches exactly: with turnAmount 0.5, a step of
            // 0.1 taking walkDistance from 0.45 to 0.55 becomes 0.05. A negative turn trims the
            // same way.
            if (Math.Abs(walkDistance) > Math.Abs(turnAmount))
            {
                step = step - (walkDistance - turnAmount);
                walkDistance = 0f;
                // Once the turn is done, BeginWalkSegment prepares the ground heights for the walk
                // that follows.
                status = (eStatus)ResourceArrays.GetInt32(0);
                BeginWalkSegment();
            }
            cameraMatrix = cameraMatrix * Matrix4.CreateRotationY(step);
            ProjectionMatrix = ProjectionMatrix * Matrix4.CreateRotationY(-step);
        }

        /// <summary>
        /// 计算从上一段路线转到下一段路线需要的转向角度
        /// </summary>
        private void UpdateWalkInput()
        {
            int index = scanIndex;
            // The outgoing leg runs from the previous point to the target. The incoming leg ends
            // at the previous point and starts at a resource-supplied offset from scanIndex.
            Vector3 target = scanPositions2[index];
            Vector3 previous = GetScanPositionAt(index, -1);
            Vector3 beforePrevious = GetScanPositionAt(index, ResourceArrays.GetInt32(133));
            Vector3 nextLeg = target - previous;
            Vector3 lastLeg = previous - beforePrevious;
            // In centre-facing mode, both directions aim at the average of all path points, so the
            // turn follows the change in bearing to that centre.
            if (HosoriFaceCenterFlag)
            {
                // 中心向き: 経路の中心を向く
                Vector3 center = Vector3.Zero;
                foreach (Vector3 point in scanPositions2)
                {
                    center += point / scanPositions2.Length;
                }
                nextLeg = center - previous;
                lastLeg = center - beforePrevious;
            }
            // Only X and Z are used, so the turn is purely horizontal.
            Vector2 nextDirection = new Vector2(nextLeg.X, nextLeg.Z);
            Vector2 lastDirection = new Vector2(lastLeg.X, lastLeg.Z);
            if (turnFlag)
            {
                lastDirection = new Vector2(0f, ResourceArrays.GetSingle(1));
            }
            turnAmount = ComputeTurnAngle(lastDirection, nextDirection);
            pauseFlag = true;
        }

        /// <summary>
        /// 向目标点移动一步，到达后进入下一个点
        /// </summary>
        private void UpdateWalkSpeed()
        {
            bool moved = false;
            // The per-frame walk length scales with moveSpeedA. In walk-and-turn mode it is
            // divided by a resource value.
            float step = ResourceArrays.GetSingle(40) * moveSpeedA;
            if (WalkAndTurnWalkThroughFlag)
            {
                step = step / ResourceArrays.GetSingle(6);
            }
            if (startFlag)
            {
                // ComputeMoveStep returns false when no ground height is found, and the code then
                // falls back to a straight 3D step toward the target.
                moved = ComputeMoveStep(step);
            }
            if (!moved)
            {
                Vector3 direction = scanTarget - currentPosition;
                // The zero check keeps a zero vector from being normalized when the camera already
                // sits on the target.
                moveVector = direction != Vector3.Zero ? step * direction.Normalized() : Vector3.Zero;
            }
            currentPosition = currentPosition + moveVector;
            ViewMatrix = ViewMatrix * Matrix4.CreateTranslation(moveVector);
            float remaining = GetDistance(scanTarget - currentPosition);
            // Arrival means less than one step remains. Only in the resource-coded walking status
            // does arrival finish the leg here; in walk-and-turn mode, ProcessWalkState detects it
            // through lastRecordedValue reaching 0.
            if (remaining < step)
            {
                remaining = 0f;
                if (status == (eStatus)ResourceArrays.GetInt32(0))
                {
                    SaveWalkState();
                }
            }
            if (WalkAndTurnWalkThroughFlag)
            {
                lastRecordedValue = remaining;
            }
        }

        /// <summary>
        /// 按地面高度计算移动向量
        /// </summary>
        /// <param name="distance">移动距离</param>
        /// <returns>是否取得了地面高度</returns>
        private bool ComputeMoveStep(float distance)
        {
            Vector3 position = currentPosition;
            Vector3 target = scanTarget;
            Vector3 previous = GetScanPositionAt(scanIndex, -1);
            // Y is dropped so the step length is measured horizontally, matching GetDistance.
            Vector3 flatDirection = target - position;
            flatDirection.Y = 0f;
            Vector3 step = flatDirection != Vector3.Zero ? distance * flatDirection.Normalized() : Vector3.Zero;
            Vector3 next = position + step;
            float groundHeight = 0f;
            // Path positions are kept negated, so they are negated back before the ground lookup.
            if (!GetHeightFromGround(-next, out groundHeight))
            {
                return false;
            }
            float segmentLength = GetDistance(target - previous);
            float covered = GetDistance(next - previous);
            // Eye height above ground is interpolated along the leg: with start 1.5, end 2.5,
            // segment 10 and 4 covered, it gives 1.5+0.1*4=1.9.
            float slope = (endValue - startValue) / segmentLength;
            float height = startValue + slope * covered;
            // The Y step lands the camera exactly at the interpolated height instead of adding to
            // the current one.
            step.Y = -(height + groundHeight) - position.Y;
            moveVector = step;
            return true;
        }

        /// <summary>
        /// 到达目标点：停在该点并以下一个点为目标
        /// </summary>
        private void SaveWalkState()
        {
            // Snapping to the target keeps per-step rounding from building up across legs.
            currentPosition = scanTarget;
            ViewMatrix = Matrix4.CreateTranslation(currentPosition);
            if (_scanPostionWalkThrough)
            {
                Invoke(changeComboBoxHandler, new object[] { scanIndex, false });
            }
            bool resetCamera = false;
            scanIndex = OffsetScanIndex(scanIndex, 1);
            scanTarget = scanPositions2[scanIndex];
            // The next turn is measured from the real incoming leg, because the camera keeps its
            // orientation.
            turnFlag = false;
            pauseFlag = false;
            status = (eStatus)ResourceArrays.GetInt32(3);
            // A pending mode switch is applied only when a point is reached, and it resets the
            // camera.
            if (ChangeWalkAndTurnWalkThroughFlag)
            {
                ToggleTurnFlag();
                resetCamera = true;
            }
            if (WalkAndTurnWalkThroughFlag)
            {
                status = (eStatus)ResourceArrays.GetInt32(8);
                BeginWalkAndTurn();
            }
            // isPaused2 comes from leavePausedWalkThroughPoint and is cleared here, with a camera
            // reset.
            if (isPaused2)
            {
                isPaused2 = false;
                resetCamera = true;
            }
            if (!resetCamera)
            {
                return;
            }
            // After a reset the next turn starts from the fixed reference direction, so turnFlag
            // is set.
            cameraMatrix = Matrix4.Identity;
            ProjectionMatrix = Matrix4.Identity;
            PitchAngle = 0f;
            YawAngle = 0f;
            turnFlag = true;
        }

        /// <summary>
        /// 走并旋转：边走边按已走距离的比例转向
        /// </summary>
        private void ProcessWalkState()
        {
            // On the first leg after a reset, the camera turns at once by the full angle to face
            // the leg.
            if (turnFlag)
            {
                UpdateWalkInput();
                cameraMatrix = cameraMatrix * Matrix4.CreateRotationY(turnAmount);
                ProjectionMatrix = ProjectionMatrix * Matrix4.CreateRotationY(-turnAmount);
                turnFlag = false;
                pauseFlag = false;
            }
            // scanIndex is moved ahead briefly so UpdateWalkInput computes the corner turn at the
            // target, the turn to finish on arrival, and is then moved back. distanceValue saves
            // the full leg length for ApplyTurnRotation.
            if (!pauseFlag)
            {
                scanIndex = OffsetScanIndex(scanIndex, 1);
                UpdateWalkInput();
                scanIndex = OffsetScanIndex(scanIndex, -1);
                distanceValue = GetDistance(scanTarget - currentPosition);
                BeginWalkSegment();
            }
            UpdateWalkSpeed();
            // This relies on UpdateWalkSpeed setting lastRecordedValue to exactly 0 on arrival in
            // walk-and-turn mode.
            bool arrived = lastRecordedValue == 0f;
            ApplyTurnRotation(arrived);
            if (arrived)
            {
                SaveWalkState();
            }
        }

        /// <summary>
        /// 按已走距离的比例旋转相机
        /// </summary>
        /// <param name="arrived">是否已到达目标点</param>
        private void ApplyTurnRotation(bool arrived)
        {
            // The target angle is the fraction of the leg covered times turnAmount: with length
            // 10, 4 left and turnAmount 0.6, it is 0.36. If 0.3 was applied already, this frame
            // turns by 0.06.
            float covered = distanceValue - lastRecordedValue;
            float targetAngle = covered / distanceValue * turnAmount;
            float delta = targetAngle - walkDistance;
            walkDistance = targetAngle;
            if (arrived)
            {
                // On arrival, the total is brought to turnAmount and the accumulator is cleared
                // for the next leg.
                delta += walkDistance - turnAmount;
                walkDistance = 0f;
            }
            cameraMatrix = cameraMatrix * Matrix4.CreateRotationY(delta);
            ProjectionMatrix = ProjectionMatrix * Matrix4.CreateRotationY(-delta);
        }

        /// <summary>
        /// 转换走并旋转状态
        /// </summary>
        private void ToggleTurnFlag()
        {
            // A switch happens only when one was requested, and the request is cleared so it
            // applies once.
            if (!ChangeWalkAndTurnWalkThroughFlag)
            {
                return;
            }
            WalkAndTurnWalkThroughFlag = !WalkAndTurnWalkThroughFlag;
            ChangeWalkAndTurnWalkThroughFlag = false;
        }

        public void leavePausedWalkThroughPoint()
        {
            // isPaused2 is set only when the status is neither STOP nor a playing status and
            // lastStatus holds a paused status.
            if (status == eStatus.STOP)
            {
                return;
            }
            if (IsWalkThroughPlaying)
            {
                return;
            }
            if (IsWalkThroughPaused)
            {
                isPaused2 = true;
            }
        }

        /// <summary>
        /// 暂停或继续路径漫游
        /// </summary>
        private void UpdatePauseState()
        {
            // Pausing keeps the running status in lastStatus. Resuming restores it and sets
            // lastStatus to STOP, so IsWalkThroughPaused becomes false.
            if (IsWalkThroughPlaying)
            {
                lastStatus = status;
                status = eStatus.STOP;
                return;
            }
            if (!IsWalkThroughPaused)
            {
                return;
            }
            status = lastStatus;
            lastStatus = eStatus.STOP;
            // After the camera was moved away during the pause, the resume turns again from the
            // current position. isPaused2 stays set until SaveWalkState clears it.
            if (isPaused2)
            {
                ToggleTurnFlag();
                ResumeWalkThrough();
            }
        }

        /// <summary>
        /// 以上一个点为目标
        /// </summary>
        private void StepScanIndexBack()
        {
            scanIndex = OffsetScanIndex(scanIndex, -1);
            scanTarget = scanPositions2[scanIndex];
            walkDistance = 0f;
            // The accumulated angle is cleared because a new target begins a new turn.
            status = (eStatus)ResourceArrays.GetInt32(16);
        }

        private void SetWalkType()
        {
            goPosWalkType = (eGoPosWalkType)ResourceArrays.GetInt32(3);
            RecalculateWalkThroughPath();
            // When stopped, SaveWalkState snaps to the current scanTarget and moves on to the next
            // point.
            if (status == eStatus.STOP)
            {
                SaveWalkState();
            }
        }

        public bool IsWalkThroughPlaying
        {
            // Four resource-coded statuses count as playing; pausing checks lastStatus against
            // three of them.
            get { return status == (eStatus)ResourceArrays.GetInt32(2)
                || status == (eStatus)ResourceArrays.GetInt32(3)
                || status == (eStatus)ResourceArrays.GetInt32(0)
                || status == (eStatus)ResourceArrays.GetInt32(8); }
        }

        public bool IsWalkThroughPaused
        {
            get { return lastStatus == (eStatus)ResourceArrays.GetInt32(3)
                || lastStatus == (eStatus)ResourceArrays.GetInt32(0)
                || lastStatus == (eStatus)ResourceArrays.GetInt32(8); }
        }

        /// <summary>
        /// 按漫游类型重新生成漫游路径(scanPositions2)
        /// </summary>
        public void RecalculateWalkThroughPath()
        {
            // scanPositions2 is null whenever the selected source is missing, and the two branches
            // never both run.
            _scanPostionWalkThrough = WalkThroughType == eWalkThroughType.ScanPostion;
            scanPositions2 = null;
            if (_scanPostionWalkThrough && scanPositions != null)
            {
                scanPositions2 = new Vector3[scanPositions.Count];
                for (int i = 0; i < scanPositions.Count; i++)
                {
                    // The scan's Z becomes negated Y and its Y becomes Z, all negated: (1,2,3)
                    // becomes (-1,-3,2).
                    scanPositions2[i] = new Vector3(-scanPositions[i].X, -scanPositions[i].Z, scanPositions[i].Y);
                }
            }
            if (!_scanPostionWalkThrough && AreaLinePoints != null)
            {
                scanPositions2 = new Vector3[AreaLinePoints.Length];
                for (int i = 0; i < AreaLinePoints.Length; i++)
                {
                    // A 2D point (2,5) becomes (2,h,-5) with ground height h, and is stored
                    // negated as (-2,-h,5).
                    Vector3 point = new Vector3(AreaLinePoints[i].X, 0f, -AreaLinePoints[i].Y);
                    if (groundVtk != null)
                    {
                        point.Y = GetHeightFromGround(point);
                    }
                    scanPositions2[i] = -point;
                }
            }
        }

        /// <summary>
        /// 将路径上的序号前后偏移(路径首尾相接)
        /// </summary>
        private int OffsetScanIndex(int index, int offset)
        {
            if (HosoriReverseFlag)
            {
                // Flipping the offset here reverses the meaning of both next and previous for
                // every caller at once.
                offset = -offset;   // 逆回り
            }
            int count = scanPositions2.Length;
            // The double modulo wraps negative offsets too: with count 5, index 0 and offset -1,
            // -1%5 is -1, then 4%5 gives 4.
            return ((index + offset) % count + count) % count;
        }

        /// <summary>
        /// 取得路径上偏移后的点
        /// </summary>
        private Vector3 GetScanPositionAt(int index, int offset)
        {
            return scanPositions2[OffsetScanIndex(index, offset)];
        }

        /// <summary>
        /// 从方向 from 转到方向 to 的角度(-π～π)
        /// </summary>
        private float ComputeTurnAngle(Vector2 from, Vector2 to)
        {
            // atan2(-x, y) gives a heading from the +Y axis: from (0,1), heading 0, to (-1,0),
            // heading π/2, the result is π/2. Differences beyond ±π are wrapped back.
            float angle = (float)(Math.Atan2(-to.X, to.Y) - Math.Atan2(-from.X, from.Y));
            if (angle > Math.PI)
            {
                angle -= (float)(2.0 * Math.PI);
            }
            if (angle < -Math.PI)
            {
                angle += (float)(2.0 * Math.PI);
            }
            return angle;
        }

        /// <summary>
        /// 开始走向下一个点的一段路线：沿地面行走时求两端距地面的高度
        /// </summary>
        private void BeginWalkSegment()
        {
            // Ground following needs both the setting and a loaded ground.
            startFlag = WalkThroughAlongGroundFlag && groundVtk != null;
            if (!startFlag)
            {
                return;
            }
            Vector3 previous = GetScanPositionAt(scanIndex, -1);
            // Both end heights are measured above the ground in un-negated coordinates, for
            // ComputeMoveStep to interpolate between.
            startValue = -previous.Y - GetHeightFromGround(-previous);
            endValue = -scanTarget.Y - GetHeightFromGround(-scanTarget);
        }

        /// <summary>
        /// 走并旋转：重新累计新一段路线的转向量
        /// </summary>
        private void BeginWalkAndTurn()
        {
            walkDistance = 0f;
        }

        /// <summary>
        /// 暂停中离开了路径点：从当前位置转向目标点继续漫游
        /// </summary>
        private void ResumeWalkThrough()
        {
            cameraMatrix = Matrix4.Identity;
            ProjectionMatrix = Matrix4.Identity;
            PitchAngle = 0f;
            YawAngle = 0f;
            walkDistance = 0f;
            turnFlag = true;
            pauseFlag = false;
            // The status is set directly so the resume always starts with a turn toward the
            // target.
            status = WalkAndTurnWalkThroughFlag ? eStatus.TOUR_WALK_AND_TURN : eStatus.TOUR_TURN;
        }

        /// <summary>
        /// 水平距离
        /// </summary>
        private float GetDistance(Vector3 vector)
        {
            // Only X and Z count: (3,7,4) gives 5.
            return (float)Math.Sqrt(vector.X * vector.X + vector.Z * vector.Z);
        }
    }
}
