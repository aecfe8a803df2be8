/*
 * Fits the plot's map view to data or a polygon, converts map coordinates to client pixels, zooms
 * about a point and snaps the cursor to nearby features. The no-argument SetExtent gathers bounds
 * from ChosaXYPoints, RyubokuList and KuiList through GetScanPosRyubokuDataExtent, and the
 * four-value SetExtent turns those bounds into a new Scale and center through SetCenterM. Every
 * conversion reads the shared Scale and CenterPoint, so changing either one moves everything
 * drawn. ZoomUpDown rescales within table limits, then redraws. FindNearestPoint collects
 * candidates in NearbyPoints while a modifier mask is held.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OWLManager.Acquisition;
using OWLManager.UT;
using NetTopologySuite.Geometries;
using System.Drawing.Drawing2D;
namespace OWLManager.OWLControl
{
    public partial class OWLRyubokuPlot : Control
    {
        /// <summary>
        /// Fits the view to all non-deleted data. The padding passed is the same table value that
        /// GetScanPosRyubokuDataExtent compares offsetM against with a strict greater-than, so its
        /// padding branch is not taken here.
        /// </summary>
        public void SetExtent()
        {
            float xMin;
            float xMax;
            float yMin;
            float yMax;
            GetScanPosRyubokuDataExtent(ChosaXYPoints, RyubokuList, KuiList, out xMin, out xMax, out yMin, out yMax, ResourceTables.GetFloat(3), false);
            SetExtent(xMin, xMax, yMin, yMax);
        }


        /// <summary>
        /// The bounds may arrive in either order and are swapped into min and max first. The new
        /// Scale follows from the larger of the two span-to-view ratios, so the whole extent fits
        /// on both axes. For example, a data width of 100 against a view width of 50 map units,
        /// with a smaller height ratio, gives rate 2, and Scale becomes Scale divided by 2 times
        /// BaseScale.
        /// </summary>
        public void SetExtent(float xMin, float xMax, float yMin, float yMax)
        {
            float xLow = Math.Min(xMin, xMax);
            xMax = Math.Max(xMin, xMax);
            xMin = xLow;
            float yLow = Math.Min(yMin, yMax);
            yMax = Math.Max(yMin, yMax);
            yMin = yLow;
            float x = Math.Abs(xMax - xMin);
            float y = Math.Abs(yMax - yMin);
            // The view size is converted into map units at the current Scale, less a table margin,
            // which gives (Width minus margin) divided by Scale.
            float viewWidth = DeviceToMapX(Width) - DeviceToMapX(ResourceTables.GetFloat(3));
            float viewHeight = DeviceToMapY(Height) - DeviceToMapY(ResourceTables.GetFloat(3));
            float rate = Math.Max(x / viewWidth, y / viewHeight);
            // A rate equal to this table value is replaced by a fixed table rate before Scale is
            // divided by it.
            if (rate == ResourceTables.GetDouble(0))
                rate = ResourceTables.GetFloat(31);
            rate *= BaseScale;
            Scale /= rate;
            // Scale is capped at the same upper table limit that ZoomUpDown uses to refuse zooming
            // in.
            if (Scale >= ResourceTables.GetFloat(27))
                Scale = ResourceTables.GetFloat(27);
            // This runs after Scale changes, so the view-matrix offset is converted with the new
            // Scale before CenterPoint is reset and SetCenterM is called.
            PointF point = CreateMapPoint(ViewMatrix.OffsetX, ViewMatrix.OffsetY);
            CenterPoint.X = -point.X;
            CenterPoint.Y = -point.Y;
            // Each coordinate of the center is offset from the lower bound by its span divided by
            // a table value.
            this.SetCenterM(xMin + x / ResourceTables.GetFloat(16), yMin + y / ResourceTables.GetFloat(16), true);
        }

        public void SetExtent(NetTopologySuite.Geometries.Polygon poly)
        {
            // A null polygon falls back to fitting all plot data.
            if (poly == null)
            {
                SetExtent();
                return;
            }
            SetExtent((float)poly.EnvelopeInternal.MinX, (float)poly.EnvelopeInternal.MaxX, (float)poly.EnvelopeInternal.MinY, (float)poly.EnvelopeInternal.MaxY);
        }

        /// <summary>
        /// Grows the bounds over survey points, then Ryuboku centers, then Kui positions. Each
        /// bound starts from a table sentinel, so empty lists return the sentinels unchanged. None
        /// of the three lists may be null, because each one's Count is read. Deleted Ryuboku are
        /// skipped unless includeDeletedRyuboku is set.
        /// </summary>
        public void GetScanPosRyubokuDataExtent(List<PointF> chosaXYList, List<Ryuboku> ryubokuList, List<Kui> kuiList, out float xMin, out float xMax, out float yMin, out float yMax, float offsetM = 0f, bool includeDeletedRyuboku = false)
        {
            xMin = ResourceTables.GetFloat(9);
            xMax = ResourceTables.GetFloat(10);
            yMin = ResourceTables.GetFloat(9);
            yMax = ResourceTables.GetFloat(10);

            for (int i = 0; i < chosaXYList.Count; i++)
            {
                if (chosaXYList[i].X <= xMin)
                    xMin = chosaXYList[i].X;
                if (chosaXYList[i].Y <= yMin)
                    yMin = chosaXYList[i].Y;
                if (chosaXYList[i].X > xMax)
                    xMax = chosaXYList[i].X;
                if (chosaXYList[i].Y > yMax)
                    yMax = chosaXYList[i].Y;
            }
            for (int i = 0; i < ryubokuList.Count; i++)
            {
                if (!includeDeletedRyuboku && ryubokuList[i].flgDelete)
                    continue;
                if (ryubokuList[i].DbXCenter <= xMin)
                    xMin = ryubokuList[i].DbXCenter;
                if (ryubokuList[i].DbYCenter <= yMin)
                    yMin = ryubokuList[i].DbYCenter;
                if (ryubokuList[i].DbXCenter > xMax)
                    xMax = ryubokuList[i].DbXCenter;
                if (ryubokuList[i].DbYCenter > yMax)
                    yMax = ryubokuList[i].DbYCenter;
            }
            for (int i = 0; i < kuiList.Count; i++)
            {
                if ((float)kuiList[i].PosX <= xMin)
                    xMin = (float)kuiList[i].PosX;
                if ((float)kuiList[i].PosY <= yMin)
                    yMin = (float)kuiList[i].PosY;
                if ((float)kuiList[i].PosX > xMax)
                    xMax = (float)kuiList[i].PosX;
                if ((float)kuiList[i].PosY > yMax)
                    yMax = (float)kuiList[i].PosY;
            }
            // Padding widens every side by offsetM; for example, with offsetM 5 an X range of 10
            // to 20 becomes 5 to 25.
            if (offsetM > ResourceTables.GetFloat(3))
            {
                xMin = xMin - offsetM;
                xMax = xMax + offsetM;
                yMin = yMin - offsetM;
                yMax = yMax + offsetM;
            }
        }

        /// <summary>
        /// Same bounds search as GetScanPosRyubokuDataExtent, but over Ryuboku centers alone.
        /// </summary>
        public void GetRyubokuDataExtent(List<Ryuboku> ryubokuList, out float xMin, out float xMax, out float yMin, out float yMax, float offsetM = 0f, bool includeDeletedRyuboku = false)
        {
            xMin = ResourceTables.GetFloat(9);
            xMax = ResourceTables.GetFloat(10);
            yMin = ResourceTables.GetFloat(9);
            yMax = ResourceTables.GetFloat(10);

            for (int i = 0; i < ryubokuList.Count; i++)
            {
                if (!includeDeletedRyuboku && ryubokuList[i].flgDelete)
                    continue;
                if (ryubokuList[i].DbXCenter <= xMin)
                    xMin = ryubokuList[i].DbXCenter;
                if (ryubokuList[i].DbYCenter <= yMin)
                    yMin = ryubokuList[i].DbYCenter;
                if (ryubokuList[i].DbXCenter > xMax)
                    xMax = ryubokuList[i].DbXCenter;
                if (ryubokuList[i].DbYCenter > yMax)
                    yMax = ryubokuList[i].DbYCenter;
            }
            if (offsetM > ResourceTables.GetFloat(3))
            {
                xMin = xMin - offsetM;
                xMax = xMax + offsetM;
                yMin = yMin - offsetM;
                yMax = yMax + offsetM;
            }
        }

        /// <summary>
        /// Divides by Scale with no offset, so it converts lengths, not positions. Both axes share
        /// one Scale, which keeps the aspect ratio.
        /// </summary>
        private float DeviceToMapX(float val)
        {
            return val / Scale;
        }

        private float DeviceToMapY(float val)
        {
            return val / Scale;
        }

        private PointF CreateMapPoint(float x, float y)
        {
            return new PointF(DeviceToMapX(x), DeviceToMapY(y));
        }

        /// <summary>
        /// With CenterPoint.X 100 and Scale 2, a map X of 110 lands at client X 20. This makes
        /// CenterPoint.X the map X at the left edge.
        /// </summary>
        private float ToScreenX(float val)
        {
            return (float)((val - CenterPoint.X) * Scale);
        }

        /// <summary>
        /// Y is flipped, so a larger map Y gives a smaller screen value.
        /// </summary>
        private float ToScreenY(float val)
        {
            return (float)((CenterPoint.Y - val) * Scale);
        }

        private PointF ToClientPoint(float x, float y)
        {
            PointF pt = new PointF(ToScreenX(x), ToScreenY(y));
            // Adding Height puts CenterPoint.Y at the bottom edge. For example, Height 400,
            // CenterPoint.Y 50, Scale 2 and a map Y of 60 give -20 + 400 = 380.
            pt.Y = pt.Y + Height;
            return pt;
        }


        /// <summary>
        /// Gives the same result as ToClientPoint, taking a PointF instead.
        /// </summary>
        private PointF ConvertToClient(PointF pt)
        {
            float x = ToScreenX(pt.X);
            float y = ToScreenY(pt.Y);
            PointF result = new PointF(x, y);
            result.Y = result.Y + Height;
            return result;
        }

        /// <summary>
        /// Because the Y axis flips, the corner that is upper in map terms ends up lower on screen.
        /// Both converted corners are therefore handed to GetRectangleBetween to build the
        /// rectangle.
        /// </summary>
        private RectangleF GetBoundingRect(PointF ptLeftUp, PointF ptRightDown)
        {
            RectangleF rct = new RectangleF();
            PointF pt1 = ToClientPoint(ptLeftUp.X, ptLeftUp.Y);
            PointF pt2 = ToClientPoint(ptRightDown.X, ptRightDown.Y);
            rct = GetRectangleBetween(pt1, pt2);
            return rct;
        }

        /// <summary>
        /// Left/Top and Right/Bottom are read as map-space corners before they are converted.
        /// </summary>
        private RectangleF ToClientRectangle(RectangleF rct)
        {
            PointF pt1 = new PointF(rct.Left, rct.Top);
            PointF pt2 = new PointF(rct.Right, rct.Bottom);
            return GetBoundingRect(pt1, pt2);
        }

        /// <summary>
        /// Zooms about the current view center.
        /// </summary>
        public void ZoomUpDown(int delta)
        {
            ZoomUpDown(GetCenterM(), delta);

        }

        /// <summary>
        /// A positive delta multiplies Scale by BaseScale, and a negative delta multiplies it by a
        /// table value divided by BaseScale. A zero delta takes the zoom-in factor and skips both
        /// limit checks.
        /// </summary>
        public void ZoomUpDown(PointF zoomUpDownPointM, int delta)
        {
            float power = BaseScale;
            if (delta < 0)
                power = ResourceTables.GetFloat(31) / power;
            float newScale = Scale;
            newScale *= power;
            // A step that would pass the lower or upper table limit is dropped without any change
            // to the view.
            if (delta < 0 && newScale < ResourceTables.GetDouble(24))
                return;
            if (delta > 0 && newScale >= ResourceTables.GetFloat(27))
                return;
            PointF point = GetCenterM();
            // The center is set while Scale still holds its old value, and Scale is multiplied
            // only afterwards. For example, point 10, center 4 and power 2 give (10 - 6 / 2) * 2 =
            // 14.
            float xX = (zoomUpDownPointM.X - (zoomUpDownPointM.X - point.X) / power) * power;
            float xY = (zoomUpDownPointM.Y - (zoomUpDownPointM.Y - point.Y) / power) * power;
            this.SetCenterM(xX, xY, false);
            Scale *= power;
            // Outside printing, a Scale that became NaN, infinite or not above the table minimum
            // is reset to a table default. The upper limit is not rechecked here.
            if (NeedsScaleCheck(false) && IsScaleInvalid(false))
                Scale = ResourceTables.GetFloat(4);

            RedrawPlot(true, true);
        }

        private bool NeedsScaleCheck(bool always)
        {
            // Checks are skipped while printing unless the caller forces them.
            return always || !IsExecutingPrint;
        }

        private bool IsScaleInvalid(bool includeUpperLimit)
        {
            // The upper limit counts only when includeUpperLimit is true.
            if (float.IsNaN(Scale) || float.IsInfinity(Scale) || Scale <= ResourceTables.GetFloat(3))
                return true;
            return includeUpperLimit && Scale >= ResourceTables.GetFloat(27);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            // While printing, the control draws nothing on screen.
            if (IsExecutingPrint)
                return;
            PaintPlot(pe.Graphics);
            if (liteDrawRequested)
            {
                // Stop followed by Start restarts the timer's countdown, so repeated paints keep
                // pushing its tick back.
                RepaintTimer.Stop();
                RepaintTimer.Start();
            }
        }



        /// <summary>
        /// Only while IsPanning, this zooms about the map position of DragAnchor by the event's
        /// Delta. Otherwise it does nothing.
        /// </summary>
        private void HandleMouseDrag(object sender, MouseEventArgs fff)
        {
            if (IsPanning)
            {
                PointF ptf = this.GetPositionM(this.DragAnchor);
                this.ZoomUpDown(ptf, fff.Delta);
            }
        }

        private PointF FindNearestPoint(int x, int y)
        {
            // The fallback result comes from ToPlotPoint, whose flag is set when Scale exceeds a
            // table threshold.
            PointF ptf = ToPlotPoint(new System.Drawing.Point(x, y), Scale > ResourceTables.GetFloat(30));
            // Snapping needs every bit of the table mask to be held in ModifierKeys.
            if (((int)ModifierKeys & ResourceTables.GetInt(310)) == ResourceTables.GetInt(310))
            {
                // Clearing first keeps only this call's candidates.
                NearbyPoints.Clear();
                for (int i = 0; i < ChosaXYPoints.Count; i++)
                {
                    PointF screenPos = ToClientPoint(ChosaXYPoints[i].X, ChosaXYPoints[i].Y);
                    // A candidate must sit inside an inclusive square of SnapTolerance pixels
                    // around the cursor; with x 100 and tolerance 5, screen X may range from 95 to
                    // 105.
                    if ((screenPos.X >= (x - SnapTolerance)) && (screenPos.X <= (x + SnapTolerance)))
                    {
                        if ((screenPos.Y >= (y - SnapTolerance)) && (screenPos.Y <= (y + SnapTolerance)))
                        {
                            NearbyPoints.Add(screenPos);
                        }
                    }
                }
                // There is no flgDelete test here, so deleted Ryuboku can be snapped to.
                for (int i = 0; i < RyubokuList.Count; i++)
                {
                    PointF screenPos = ToClientPoint(RyubokuList[i].DbXCenter, RyubokuList[i].DbYCenter);
                    if ((screenPos.X >= (x - SnapTolerance)) && (screenPos.X <= (x + SnapTolerance)))
                    {
                        if ((screenPos.Y >= (y - SnapTolerance)) && (screenPos.Y <= (y + SnapTolerance)))
                        {
                            NearbyPoints.Add(screenPos);
                        }
                    }
                }
                for (int i = 0; i < KuiList.Count; i++)
                {
                    PointF screenPos = ToClientPoint((float)KuiList[i].PosX, (float)KuiList[i].PosY);
                    if ((screenPos.X >= (x - SnapTolerance)) && (screenPos.X <= (x + SnapTolerance)))
                    {
                        if ((screenPos.Y >= (y - SnapTolerance)) && (screenPos.Y <= (y + SnapTolerance)))
                        {
                            NearbyPoints.Add(screenPos);
                        }
                    }
                }
                // The optional geometries' vertices are converted inline, with the same arithmetic
                // as ToClientPoint.
                if (CScanposView != null)
                {
                    for (int i = 0; i < CScanposView.Coordinates.Length; i++)
                    {
                        PointF screenPos = new PointF(ToScreenX((float)CScanposView.Coordinates[i].X), ToScreenY((float)CScanposView.Coordinates[i].Y) + Height);
                        if ((screenPos.X >= (x - SnapTolerance)) && (screenPos.X <= (x + SnapTolerance)))
                        {
                            if ((screenPos.Y >= (y - SnapTolerance)) && (screenPos.Y <= (y + SnapTolerance)))
                            {
                                NearbyPoints.Add(screenPos);
                            }
                        }
                    }
                }
                if (ReferencePolygon != null)
                {
                    for (int i = 0; i < ReferencePolygon.Coordinates.Length; i++)
                    {
                        PointF screenPos = new PointF(ToScreenX((float)ReferencePolygon.Coordinates[i].X), ToScreenY((float)ReferencePolygon.Coordinates[i].Y) + Height);
                        if ((screenPos.X >= (x - SnapTolerance)) && (screenPos.X <= (x + SnapTolerance)))
                        {
                            if ((screenPos.Y >= (y - SnapTolerance)) && (screenPos.Y <= (y + SnapTolerance)))
                            {
                                NearbyPoints.Add(screenPos);
                            }
                        }
                    }
                }
                if (NearbyPoints.Count != 0)
                {
                    // One candidate is used directly; the snapped result is its client-pixel
                    // position.
                    if (NearbyPoints.Count == 1)
                    {
                        ptf = new PointF(NearbyPoints[0].X, NearbyPoints[0].Y);
                    }
                    else
                    {
                        double minDistance = ResourceTables.GetDouble(25);
                        int index = -1;
                        for (int i = 0; i < NearbyPoints.Count; i++)
                        {
                            // The distance is the root of the summed powers, with the exponent
                            // taken from a table. The strict comparison keeps the first candidate
                            // on ties.
                            double distance = Math.Sqrt(Math.Pow(NearbyPoints[i].X - x, ResourceTables.GetDouble(8)) + Math.Pow(NearbyPoints[i].Y - y, ResourceTables.GetDouble(8)));
                            if (minDistance > distance)
                            {
                                minDistance = distance;
                                index = i;
                            }
                        }
                        ptf = new PointF(NearbyPoints[index].X, NearbyPoints[index].Y);
                    }
                }
            }
            // DragEnd is refreshed from DragAnchor on every call, whether or not snapping
            // happened.
            DragEnd = this.GetPositionM(this.DragAnchor);
            return ptf;
        }
    }
}
