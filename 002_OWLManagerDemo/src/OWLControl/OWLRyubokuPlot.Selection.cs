/*
 * Hit-testing, selection and stake drawing for a plot control that shows trees (Ryuboku) and
 * stakes (Kui). Point hit tests collect the trees or stakes inside a small box around a point, and
 * hit-tested trees also get their Hit flag set or cleared. Polygon selection works on
 * ReferencePolygon and the Vertices list: it counts flagged trees and, when any fall inside an
 * area above zero, totals their weight or volume and the largest distance between two of them,
 * then reports the result through the selecting, end or invalid-end delegates. ResetRyubokuSelect
 * clears the Selected flags, the vertices and the polygon. Initialize loads the lists from survey
 * data and rebuilds the polygon from stored vertices before fitting the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using OWLManager.Acquisition;
using NetTopologySuite.Geometries;

namespace OWLManager.OWLControl
{
    public partial class OWLRyubokuPlot : Control
    {
        /// <summary>
        /// 指定点の周囲の範囲内にある立木の番号を取得し，フラグを設定する
        /// </summary>
        /// <param name="ptfTarget"></param>
        /// <param name="blnIsCentered">範囲を指定点の中心に取る場合はtrue</param>
        /// <param name="blnHitFlag"></param>
        /// <returns></returns>
        private List<int> FindRyubokuIndicesAt(PointF ptfTarget, bool blnIsCentered = false, bool blnHitFlag = true)
        {
            // The box starts as the bare point and then grows. With target (10,20) and lineWidth
            // 4, the centered box is X 8..12 by Y 18..22, and the other box is X 6..10 by Y
            // 20..24, which extends only left in X and only upward in Y.
            float fltMinX = ptfTarget.X;
            float fltMaxX = ptfTarget.X;
            float fltMaxY = ptfTarget.Y;
            float fltMinY = ptfTarget.Y;
            if (blnIsCentered)
            {
                float fltHalfWidth = lineWidth / 2f;
                fltMinX -= fltHalfWidth;
                fltMaxX += fltHalfWidth;
                fltMaxY += fltHalfWidth;
                fltMinY -= fltHalfWidth;
            }
            else
            {
                fltMinX -= lineWidth;
                fltMaxY += lineWidth;
            }
            List<int> ListRyubokuIndex = new List<int>();
            for (int i = 0; i < RyubokuList.Count; i++)
            {
                Ryuboku ryuboku = RyubokuList[i];
                // All bounds are inclusive, so a tree lying exactly on an edge counts. The list
                // collects RyubokuId values, not positions in RyubokuList. Passing blnHitFlag
                // false clears Hit on the trees in the box, and trees outside the box keep their
                // flags.
                if (ryuboku.X >= fltMinX && ryuboku.X <= fltMaxX && ryuboku.Y <= fltMaxY && ryuboku.Y >= fltMinY)
                {
                    ListRyubokuIndex.Add(ryuboku.RyubokuId);
                    ryuboku.SetFlag(Ryuboku.Flag.Hit, blnHitFlag);
                }
            }
            return ListRyubokuIndex;
        }

        /// <summary>
        /// With blnExact true, Ctrl must be the only modifier held. With false, Ctrl may be held
        /// together with other keys, so Ctrl+Shift gives false in exact mode and true otherwise.
        /// </summary>
        private bool IsCtrlPressed(bool blnExact = true)
        {
            if (blnExact)
                return Control.ModifierKeys == Keys.Control;
            return (Control.ModifierKeys & Keys.Control) == Keys.Control;
        }

        private bool IsShiftPressed(bool blnExact = true)
        {
            if (blnExact)
                return Control.ModifierKeys == Keys.Shift;
            return (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
        }

        private bool IsAltPressed(bool blnExact = true)
        {
            if (blnExact)
                return Control.ModifierKeys == Keys.Alt;
            return (Control.ModifierKeys & Keys.Alt) == Keys.Alt;
        }

        /// <summary>
        /// lstPoints is read only for its count: an empty list is accepted with true, and a single
        /// point is rejected. Otherwise the candidate polygon is built from this.Vertices plus
        /// ptfTarget. blnIsSimple reports whether it has no self-intersection, and the return value
        /// is its validity.
        /// </summary>
        private bool TryBuildSelectPolygon(List<PointF> lstPoints, PointF ptfTarget, out bool blnIsSimple)
        {
            if (lstPoints.Count == 0)
            {
                blnIsSimple = false;
                return true;
            }
            if (lstPoints.Count == 1)
            {
                blnIsSimple = false;
                return false;
            }
            Polygon polygon = CreatePolygonFromPath(this.Vertices, ptfTarget);
            blnIsSimple = polygon.IsSimple;
            return polygon.IsValid;
        }

        private bool FinishRyubokuSelect()
        {
            // Success needs at least one tree counted in the polygon and an area above zero.
            // SelectedRyuboku receives the whole RyubokuList, so receivers must read the Selected
            // flags to find the chosen trees. On failure the invalid-end delegate gets null
            // arguments.
            if (CountRyubokuInPolygon(this.ReferencePolygon, Ryuboku.Flag.Selected) > 0 && this.ReferencePolygon.Area > 0)
            {
                RyubokuFeatureSelectEndEventArgs endRyubokuFeatureSelectEndEventArgs = new RyubokuFeatureSelectEndEventArgs();
                endRyubokuFeatureSelectEndEventArgs.SelectedRyuboku = RyubokuList;
                endRyubokuFeatureSelectEndEventArgs.SelectedPolygon = this.ReferencePolygon;
                endRyubokuFeatureSelectEndEventArgs.SelectedArea = this.ReferencePolygon.Area;
                featureSelectEndDelegate(this, endRyubokuFeatureSelectEndEventArgs);
                return true;
            }
            featureSelectInvalidEndDelegate(this, null);
            return false;
        }

        /// <summary>
        /// ドラッグによる立木の選択イベント
        /// </summary>
        /// <param name="ptTarget">選択済の座標リストから作成した多角形</param>
        /// <returns>処理の実行可否</returns>
        private bool SelectRyubokuInPolygon(Polygon ptTarget)
        {
            // Area and perimeter are always filled in, and the selecting event fires whenever a
            // handler exists, even when the result is false. Count and totals are filled only when
            // the selection succeeds.
            bool blnResult = true;
            RyubokuFeatureSelectingEventArgs endRyubokuFeatureSelectingEventArgs = new RyubokuFeatureSelectingEventArgs();
            int intRyubokuCnt = CountRyubokuInPolygon(ptTarget, Ryuboku.Flag.Selected);
            endRyubokuFeatureSelectingEventArgs.SelectedArea = ptTarget.Area;
            endRyubokuFeatureSelectingEventArgs.Perimeter = ptTarget.Length;
            if (intRyubokuCnt > 0 && ptTarget.Area > 0)
            {
                List<Ryuboku> target = RyubokuList.Where(IsFlagged).ToList();
                target.Sort(CompareByDistance);
                // A distance needs a pair of trees, so a single selected tree reports 0.
                if (target.Count >= 2)
                    endRyubokuFeatureSelectingEventArgs.MaxTaihou = GetMaxTaihou(target);
                else
                    endRyubokuFeatureSelectingEventArgs.MaxTaihou = 0;
                double dblGokeiJyuuryou = 0, dblGokeiZaiseki = 0;
                int intCnt = 0;
                int intRyubokuTotal = RyubokuList.Count;
                for (int intCursor = 0; intCursor < intRyubokuTotal; intCursor++)
                {
                    Ryuboku itrRyuboku = RyubokuList[intCursor];
                    // Totals skip trees that are unselected, deleted, of unknown species, or in
                    // any status other than the two listed. RyuubokuSuu can therefore be lower
                    // than the in-polygon count.
                    if (!itrRyuboku.IsSelected || itrRyuboku.IsDeleted || itrRyuboku.Jyushu == Const.RYUBOKU_JYUSHU_FUMEI)
                        continue;
                    if (itrRyuboku.Status != Const.RYUBOKU_STATUS_NORMAL && itrRyuboku.Status != Const.RYUBOKU_STATUS_BYOCHUGAI)
                        continue;
                    dblGokeiJyuuryou += itrRyuboku.Jyuryou;
                    dblGokeiZaiseki += itrRyuboku.Zaiseki;
                    intCnt++;
                }
                endRyubokuFeatureSelectingEventArgs.RyuubokuSuu = intCnt;
                // In Zaiseki mode this field carries the volume sum rather than the weight sum.
                endRyubokuFeatureSelectingEventArgs.GokeiJyuuryou = this.IsZaisekiMode ? dblGokeiZaiseki : dblGokeiJyuuryou;
            }
            else
            {
                blnResult = false;
            }
            if (featureSelectingDelegate != null)
                featureSelectingDelegate(this, endRyubokuFeatureSelectingEventArgs);
            return blnResult;
        }

        public Polygon CreateRyubokuSelectingPolygonAndCalc()
        {
            // A closed NetTopologySuite ring repeats its first coordinate at the end, so the loop
            // stops one short to drop that duplicate. Each point goes through ToClientPoint, then
            // the polygon is rebuilt, stored back and recalculated. A copy is returned, so callers
            // cannot alter the stored polygon. The result is null when no polygon exists.
            if (this.ReferencePolygon != null)
            {
                List<PointF> h = new List<PointF>();
                for (int i = 0; i < this.ReferencePolygon.Coordinates.Length - 1; i++)
                    h.Add(ToClientPoint((float)this.ReferencePolygon.Coordinates[i].X, (float)this.ReferencePolygon.Coordinates[i].Y));
                this.ReferencePolygon = CreateClosedPolygon(h, true);
                SelectRyubokuInPolygon(this.ReferencePolygon);
                return (this.ReferencePolygon.Copy() as Polygon);
            }
            else
            {
                return null;
            }
        }

        private RectangleF GetRectangleBetween(PointF ptfStart, PointF ptfEnd)
        {
            RectangleF rtRectangle = new RectangleF();
            // The rectangle is normalized for any drag direction. For example, start (50,30) and
            // end (20,70) give X 20, Y 30, Width 30, Height 40.
            rtRectangle.X = Math.Min(ptfStart.X, ptfEnd.X);
            rtRectangle.Y = Math.Min(ptfStart.Y, ptfEnd.Y);
            rtRectangle.Width = Math.Abs(ptfEnd.X - ptfStart.X);
            rtRectangle.Height = Math.Abs(ptfEnd.Y - ptfStart.Y);
            return rtRectangle;
        }

        /// <summary>
        /// 立木選択処理をデフォルト値へ初期化する
        /// </summary>
        public void ResetRyubokuSelect()
        {
            // Only the Selected flag is cleared here, and Hit flags are left as they are.
            for (int intUdon = 0; intUdon < this.RyubokuList.Count; intUdon++)
            {
                var tmpRyuboku = this.RyubokuList[intUdon];
                tmpRyuboku.SetFlag(Ryuboku.Flag.Selected, false);
            }
            this.Vertices.Clear();
            this.ReferencePolygon = null;
            this.Area = ResourceTables.GetFloat(3);
            this.Invalidate();
        }

        public void SetVertexEditMode()
        {
            this.SetMouseMode(MouseMode.VertexEdit, false);
        }

        /// <summary>
        /// 範囲を描くモード（矩形・円・多角形・数値入力）にする．選択中の範囲は解除する．SELECT なら範囲の編集を終える
        /// </summary>
        public void SetAreaSelectMode(MouseMode mode)
        {
            // Drawing modes start from a cleared selection. SELECT keeps the current polygon and
            // returns the control to NONE. The reset runs before the mouse mode changes.
            if (mode != MouseMode.SELECT)
                ResetRyubokuSelect();
            this.controlMode = mode == MouseMode.SELECT ? ControlMode.NONE : ControlMode.EDITING;
            this.SetMouseMode(mode, true);
        }

        /// <summary>
        /// 調査データの計測位置・立木・杭を表示する．頂点があれば調査範囲を選択範囲にする（調査地概要ダイアログ）
        /// </summary>
        public void Initialize(ChosaData chosaData, ControlMode mode, RyubokuChartGeoInfo geoInfo, bool hasVertex)
        {
            this.ChosaXYPoints = chosaData.XyList;
            this.RyubokuList = chosaData.RyubokuList;
            this.KuiList = chosaData.KuiList;
            this.ryubokuNames = chosaData.GetOwlFileName();
            this.controlMode = mode;
            // The polygon is cleared first, so SetExtent receives null when there are no stored
            // vertices.
            this.ReferencePolygon = null;
            if (hasVertex)
            {
                List<PointF> points = chosaData.RyubokuSelectVertexListEx.ConvertAll(vertex => new PointF(vertex.PosX, vertex.PosY));
                this.ReferencePolygon = CreatePolygonFromPoints(points, true);
            }
            SetExtent(this.ReferencePolygon);
        }

        /// <summary>
        /// 立木の番号を表示するか（表示しなければマークのみ）
        /// </summary>
        public bool ShowRyubokuNo
        {
            get { return this.ryubokuView != RyubokuView.Mark; }
            // Turning numbers on always picks MarkID, which drops any label display. Turning them
            // off picks Mark.
            set { this.ryubokuView = value ? RyubokuView.MarkID : RyubokuView.Mark; this.Invalidate(); }
        }

        /// <summary>
        /// 番号に直径・樹高のラベルを添えるか
        /// </summary>
        public bool ShowRyubokuLabel
        {
            get { return this.ryubokuView == RyubokuView.All; }
            // The label setting takes effect only while numbers are shown. In Mark view, setting
            // it only repaints.
            set { if (ShowRyubokuNo) this.ryubokuView = value ? RyubokuView.All : RyubokuView.MarkID; this.Invalidate(); }
        }

        private void RemoveDuplicateVertices(List<PointF> target)
        {
            // The loop walks backward so that RemoveAt never shifts an element not yet compared.
            // Only consecutive exact-equal points are removed, so [A,A,B,A] becomes [A,B,A]. Lists
            // of zero or one element are left unchanged.
            for (var i = target.Count; i > 1; i--)
            {
                var tmpPtf1 = target[i - 1];
                var tmpPtf0 = target[i - 2];
                if (tmpPtf1.X == tmpPtf0.X && tmpPtf1.Y == tmpPtf0.Y)
                {
                    target.RemoveAt(i - 1);
                }
            }
            return;
        }

        private void RemoveDuplicateVertexLists(List<VertexList> target)
        {
            // This applies the same backward, consecutive-only removal to VertexList entries,
            // compared by PosX and PosY.
            for (var i = target.Count; i > 1; i--)
            {
                var tmpVl1 = target[i - 1];
                var tmpVl0 = target[i - 2];
                if (tmpVl1.PosX == tmpVl0.PosX && tmpVl1.PosY == tmpVl0.PosY)
                {
                    target.RemoveAt(i - 1);
                }
            }
        }

        private void DrawRyubokus(Graphics g, Rectangle rectangle)
        {
            // Only stakes are drawn here: each visible stake whose truncated coordinates fall
            // within the rectangle, widened by a margin of 2, becomes a square of KuiMarkerSize
            // centered on its client point. The square has a semi-transparent fill and a black
            // outline 2 wide, and its brush and pen are created and disposed for every stake.
            float fltSize = settings.KuiMarkerSize;
            float fltHalfSize = fltSize / 2f;
            for (int i = 0; i < KuiList.Count; i++)
            {
                Kui kui = KuiList[i];
                if (!kui.Visible)
                    continue;
                if (!IsInRectangle(rectangle, (int)kui.X, (int)kui.Y, 2))
                    continue;
                PointF ptfScreen = ToClientPoint(kui.X, kui.Y);
                float fltX = ptfScreen.X - fltHalfSize;
                float fltY = ptfScreen.Y - fltHalfSize;
                SolidBrush brush = new SolidBrush(Color.FromArgb(ResourceTables.GetInt(145), settings.KuiColor));
                g.FillRectangle(brush, fltX, fltY, fltSize, fltSize);
                Pen r1 = new Pen(Color.Black, 2f);
                g.DrawRectangle(r1, fltX, fltY, fltSize, fltSize);
                brush.Dispose();
                r1.Dispose();
            }
        }

        private List<Kui> FindKuisInSelection(bool blnIsCentered = false)
        {
            // This uses the same box rules as FindRyubokuIndicesAt, anchored at DragStart, and
            // sets no flags.
            float fltMinX = DragStart.X;
            float fltMaxX = DragStart.X;
            float fltMaxY = DragStart.Y;
            float fltMinY = DragStart.Y;
            if (blnIsCentered)
            {
                float fltHalfWidth = lineWidth / 2f;
                fltMinX -= fltHalfWidth;
                fltMaxX += fltHalfWidth;
                fltMaxY += fltHalfWidth;
                fltMinY -= fltHalfWidth;
            }
            else
            {
                fltMinX -= lineWidth;
                fltMaxY += lineWidth;
            }
            List<Kui> lstKuiRange = new List<Kui>();
            for (int intFromCode = 0; intFromCode < this.KuiList.Count; intFromCode++)
            {
                Kui kui = this.KuiList[intFromCode];
                if (kui.X >= fltMinX && kui.X <= fltMaxX && kui.Y <= fltMaxY && kui.Y >= fltMinY)
                {
                    lstKuiRange.Add(kui);
                }
            }
            return lstKuiRange;
        }

        private bool IsRyubokuCountBelow(int intCnt)
        {
            // The result is true only when a lite draw was requested and the tree count is at
            // least intCnt. For example, with intCnt 1000, 1200 trees give true and 800 trees give
            // false.
            if (this.liteDrawRequested)
                return (this.RyubokuList.Count < intCnt) == false;
            else
                return false;
        }

        public void RyubokuHitFromRemote(int id)
        {
            // The single id is wrapped in a list, and the modifier state is read non-exactly.
            // BeginInvoke posts the hit-test delegate to the control's UI thread without waiting,
            // and it needs the control's window handle to exist.
            List<int> RyubokuIndex = new List<int>();
            RyubokuIndex.Add(id);
            RyubokuHitTestEventArgs ret = new RyubokuHitTestEventArgs(RyubokuIndex);
            ret.CtrlPressed = this.IsCtrlPressed(false);
            ret.ShiftPressed = this.IsShiftPressed(false);
            this.BeginInvoke(this.hitTestDelegate, new object[] { this, ret });
        }

        /// <summary>
        /// 選択された立木のうち最も離れた2本の間の距離（最大対法）を取得する
        /// </summary>
        /// <param name="target">選択された立木</param>
        /// <returns>最大対法</returns>
        private double GetMaxTaihou(List<Ryuboku> target)
        {
            // Every pair is compared, which takes O(n²) time, using PosX and PosY. For example,
            // (0,0), (3,4) and (1,1) give 5.
            double dblMax = 0;
            for (int i = 0; i < target.Count - 1; i++)
            {
                for (int j = i + 1; j < target.Count; j++)
                {
                    double dx = target[j].PosX - target[i].PosX;
                    double dy = target[j].PosY - target[i].PosY;
                    dblMax = Math.Max(dblMax, Math.Sqrt(dx * dx + dy * dy));
                }
            }
            return dblMax;
        }

        /// <summary>
        /// 座標が余白を含めた矩形の範囲内にあるか（矩形の幅・高さは負でもよい）
        /// </summary>
        private static bool IsInRectangle(Rectangle rectangle, int x, int y, int margin)
        {
            // Taking the Min and Max of opposite edges handles negative sizes. With Left 100 and
            // Width -40, Right is 60, so x passes from 58 to 102 with a margin of 2.
            return x >= Math.Min(rectangle.Left, rectangle.Right) - margin && x <= Math.Max(rectangle.Left, rectangle.Right) + margin
                && y >= Math.Min(rectangle.Top, rectangle.Bottom) - margin && y <= Math.Max(rectangle.Top, rectangle.Bottom) + margin;
        }
    }
}
