/*
 * Draws area selection on the plot control: the reference polygon outline with a centroid cross,
 * or, while no reference polygon exists, a live rectangle, ellipse or vertex-path preview from the
 * current drag. Rectangle and ellipse previews are turned into NetTopologySuite polygons in map
 * units through GetPositionM on every repaint. Their area goes into Area and they are passed to
 * SelectRyubokuInPolygon, so the selection follows the drag. The polygon builders turn screen
 * points, longitude/latitude vertex lists or raw points into closed rings. The centre helpers move
 * ViewMatrix so that a chosen map position lands in the middle of the control.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using NetTopologySuite.Geometries;
using DotSpatial.Data;
using System.Drawing.Drawing2D;
using DotSpatial.Projections;
using OWLManager.Acquisition;

namespace OWLManager.OWLControl
{
    public partial class OWLRyubokuPlot : Control
    {
        #region メソッド

        /// <summary>
        /// プロットの描画
        /// </summary>
        /// <param name="e"></param>
        private void DrawRyubokus(Graphics e)
        {
            // When a reference polygon exists it is outlined with a small cross at its centroid.
            if (ReferencePolygon != null)
            {
                // The colour depends on controlMode: Observation uses ChosaAreaLineOldColor and
                // every other mode uses ChosaAreaLineKariColor.
                Pen lineSea = new Pen(controlMode == ControlMode.Observation ? settings.ChosaAreaLineOldColor : settings.ChosaAreaLineKariColor);
                lineSea.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                lineSea.Width = 2;
                DrawPolygonOutline(e, ReferencePolygon, lineSea);
                // The centroid of a polygon is a Point, so the cast yields that point for the
                // cross.
                NetTopologySuite.Geometries.Point middle = ReferencePolygon.Centroid as NetTopologySuite.Geometries.Point;
                PointF posMid = ToClientPoint((float)middle.X, (float)middle.Y);
                // With mark = 4 each arm of the cross runs 4 px either side of the centroid,
                // giving an 8 px cross.
                int mark = 4;
                e.DrawLine(lineSea, posMid.X, posMid.Y - mark, posMid.X, posMid.Y + mark);
                e.DrawLine(lineSea, posMid.X - mark, posMid.Y, posMid.X + mark, posMid.Y);
                lineSea.Dispose();
            }
            // Drag previews are drawn only while no reference polygon is set.
            if (ReferencePolygon == null)
            {
                int pointSize = 6;
                Pen linedash = new Pen(settings.ChosaAreaLineColor);
                linedash.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                linedash.Width = 2;
                if (CurrentMouseMode == MouseMode.RyubokuDrawRect)
                {
                    // The preview and the selection are updated only while IsLocked is true.
                    if (IsLocked == true)
                    {
                        RectangleF range = GetRectangleBetween(DragStart, DragEnd);
                        RectangleF posStart = ToClientRectangle(range);
                        // Shift turns the rectangle into a square on its larger side. For a drag
                        // to the left with width 20 and height 50, X moves 30 px left, so the
                        // 50×50 square keeps its right edge where the drag started.
                        if (IsShiftPressed(false))
                        {
                            float s = (Math.Max(posStart.Width, posStart.Height));
                            if (DragEnd.X < DragStart.X && posStart.Width < posStart.Height)
                            {
                                posStart.X = posStart.X - (posStart.Height - posStart.Width);
                            }
                            // Y is pulled back by the same kind of difference when DragEnd.Y is
                            // above DragStart.Y and the height is the smaller side.
                            if (DragEnd.Y > DragStart.Y && posStart.Height < posStart.Width)
                            {
                                posStart.Y = posStart.Y - (posStart.Width - posStart.Height);
                            }
                            posStart.Width = s;
                            posStart.Height = s;
                        }
                        e.DrawRectangle(linedash, posStart.X, posStart.Y, posStart.Width, posStart.Height);
                        // The corners are listed in client pixels. CreateClosedPolygon converts
                        // each one to map units and appends the closing point.
                        List<PointF> cloneData = new List<PointF>();
                        cloneData.Add(posStart.Location);
                        cloneData.Add(new PointF(posStart.Right, posStart.Top));
                        cloneData.Add(new PointF(posStart.Right, posStart.Bottom));
                        cloneData.Add(new PointF(posStart.Left, posStart.Bottom));
                        Polygon rectPolygon = CreateClosedPolygon(cloneData, true);
                        // Area is in map units, not pixels, because the polygon was built from
                        // converted coordinates.
                        Area = (float)rectPolygon.Area;
                        SelectRyubokuInPolygon(rectPolygon);
                    }
                }
                else if (CurrentMouseMode == MouseMode.RyubokuDraw)
                {
                    if (IsLocked == true)
                    {
                        RectangleF range = GetRectangleBetween(DragStart, DragEnd);
                        RectangleF posStart = ToClientRectangle(range);
                        // 楕円のオブジェクト
                        float addpstW = posStart.Width * (IsAltPressed(false) ? 2 : 1);
                        // Alt doubles both extents from the same top-left corner, so a 40×30 drag
                        // gives an 80×60 ellipse that grows right and down.
                        float addpstH = posStart.Height * (IsAltPressed(false) ? 2 : 1);
                        if (IsShiftPressed(false))
                        {
                            // The square size comes from the possibly doubled extents, while the
                            // position correction below still uses the undoubled posStart sizes.
                            float s = (Math.Max(addpstW, addpstH));
                            if (DragEnd.X < DragStart.X && posStart.Width < posStart.Height)
                            {
                                posStart.X = posStart.X - (posStart.Height - posStart.Width);
                            }
                            if (DragEnd.Y > DragStart.Y && posStart.Height < posStart.Width)
                            {
                                posStart.Y = posStart.Y - (posStart.Width - posStart.Height);
                            }
                            addpstW = s;
                            addpstH = s;
                        }
                        // Both offsets stay zero, so the ellipse's bounding box starts at
                        // posStart.
                        float offsetX = 0;
                        float offsetY = 0;
                        e.DrawEllipse(linedash, new RectangleF(posStart.X + offsetX, posStart.Y + offsetY, addpstW, addpstH));
                        // The radii are half the drawn extents. division = 10 produces 40 outline
                        // points plus one closing point.
                        Polygon ellipsePolygon = CreateCirclePolygon(posStart.X, posStart.Y, addpstW / 2, addpstH / 2, 10);
                        Area = (float)ellipsePolygon.Area;
                        SelectRyubokuInPolygon(ellipsePolygon);
                    }
                }
                else if (CurrentMouseMode == MouseMode.RyubokuDrawHoll && Vertices.Count > 0)
                {
                    // Placed vertices are joined in order. The path is left open, so the last
                    // vertex does not link back to the first.
                    for (int j = 0; j < Vertices.Count - 1; j++)
                    {
                        PointF lastp = ToClientPoint(Vertices[j].X, Vertices[j].Y);
                        PointF nextp = ToClientPoint(Vertices[j + 1].X, Vertices[j + 1].Y);
                        e.DrawLine(linedash, lastp, nextp);
                    }
                    if (Vertices.Count > 0)
                    {
                        // The rubber-band line runs from the newest vertex to the current pointer
                        // position.
                        PointF firstp = ConvertToClient(Vertices[Vertices.Count - 1]);
                        PointF currentp = ConvertToClient(DragEnd);
                        e.DrawLine(linedash, firstp, currentp);
                    }
                    // Each vertex gets a filled dot 6 px across, centred by subtracting half the
                    // size.
                    SolidBrush heighBrush = new SolidBrush(settings.ChosaAreaLineColor);
                    for (int j = 0; j < Vertices.Count; j++)
                    {
                        PointF lastp = ConvertToClient(Vertices[j]);
                        e.FillEllipse(heighBrush, lastp.X - pointSize / 2f, lastp.Y - pointSize / 2f, pointSize, pointSize);
                    }
                    heighBrush.Dispose();
                    // No area is computed for an unfinished path, so Area is reset to 0.
                    Area = 0;
                }
                linedash.Dispose();
            }
            else
            {
                Pen lineRed;
                // In ReferenceEdit mode the outline is red; in any other mode it uses
                // ChosaAreaLineColor.
                if (CurrentMouseMode == MouseMode.ReferenceEdit)
                {
                    lineRed = new Pen(Color.Red);
                }
                else
                {
                    lineRed = new Pen(settings.ChosaAreaLineColor);
                }
                lineRed.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                lineRed.Width = 2;
                DrawPolygonOutline(e, ReferencePolygon, lineRed);
                NetTopologySuite.Geometries.Point middle = ReferencePolygon.Centroid as NetTopologySuite.Geometries.Point;
                PointF posMid = ToClientPoint((float)middle.X, (float)middle.Y);
                int mark = 4;
                e.DrawLine(lineRed, posMid.X, posMid.Y - mark, posMid.X, posMid.Y + mark);
                e.DrawLine(lineRed, posMid.X - mark, posMid.Y, posMid.X + mark, posMid.Y);
                lineRed.Dispose();
            }
        }

        /// <summary>
        /// ポリゴンの描画
        /// </summary>
        /// <param name="e"></param>
        /// <param name="poly"></param>
        /// <param name="pen"></param>
        private void DrawPolygonOutline(Graphics e, Polygon poly, Pen pen)
        {
            // Each coordinate goes through ToScreenX/ToScreenY, and Height is added to Y to move
            // it into client space. The ring's closing point is included; DrawPolygon closes the
            // shape either way.
            PointF[] data = new PointF[poly.Coordinates.Length];
            for (int j = 0; j < poly.Coordinates.Length; j++)
            {
                data[j] = new PointF(ToScreenX((float)poly.Coordinates[j].X)
                    , ToScreenY((float)poly.Coordinates[j].Y) + Height);
            }
            e.DrawPolygon(pen, data);
        }

        /// <summary>
        /// 楕円のポリゴンデータ作成
        /// </summary>
        /// <param name="left"></param>
        /// <param name="top"></param>
        /// <param name="radiusX"></param>
        /// <param name="radiusY"></param>
        /// <param name="division"></param>
        /// <returns></returns>
        private Polygon CreateCirclePolygon(float left, float top, float radiusX, float radiusY, int division)
        {
            // The ellipse centre is (left + radiusX, top + radiusY), so left/top are the bounding
            // box corner in screen pixels.
            Collection<Coordinate> coords = new Collection<Coordinate>();
            float offsetX = radiusX;
            float offsetY = radiusY;
            double angle = 0;
            // Each quarter turn is split into division steps, and 4 × division points cover the
            // full circle. For division 10 the step is 9° and there are 40 points.
            double step = (Math.PI / 2) / division;
            int count = 4 * division;
            for (int j = 0; j < count; j++)
            {
                // Each point is converted from screen pixels to map units before it is stored, so
                // the polygon is in the same space as the ryuboku data.
                PointF posit = GetPositionM(new PointF((float)(left + offsetX + Math.Cos(angle) * radiusX), (float)(top + offsetY + Math.Sin(angle) * radiusY)));
                NetTopologySuite.Geometries.Point p = new NetTopologySuite.Geometries.Point(posit.X, posit.Y);
                coords.Add(p.Coordinate);
                angle += step;
            }
            // A LinearRing must be closed, so the first coordinate is repeated at the end.
            coords.Add(new Coordinate(coords[0].X, coords[0].Y));
            LinearRing ring = new LinearRing(coords.ToArray());
            return new Polygon(ring);
        }

        /// <summary>
        /// 座標のポリゴンデータ作成
        /// </summary>
        /// <param name="ps"></param>
        /// <param name="close"></param>
        /// <returns></returns>
        private Polygon CreatePolygonFromPoints(List<PointF> ps, bool close)
        {
            // The points are copied as they are, with no screen-to-map conversion. When close is
            // false, the caller's list must already end on its first point.
            GeometryFactory gartyfactory = new GeometryFactory();
            int coordLength = ps.Count + ((close == true) ? 1 : 0);
            Coordinate[] coords = new Coordinate[coordLength];
            for (int j = 0; j < ps.Count; j++)
            {
                Coordinate c = new Coordinate(ps[j].X, ps[j].Y);
                coords[j] = c;
            }
            if (close == true)
            {
                coords[coords.Length - 1] = new Coordinate(coords[0].X, coords[0].Y);
            }
            return (Polygon)gartyfactory.CreatePolygon(coords);
        }

        /// <summary>
        /// 流木の連結データの座標リストの作成
        /// </summary>
        /// <param name="vs"></param>
        /// <param name="close"></param>
        /// <returns></returns>
        private Polygon CreatePolygonFromVertices(List<VertexList> vs, bool close)
        {
            GeometryFactory gartyfactory = new GeometryFactory();
            // The array has one extra slot when close is true; that slot receives the copy of the
            // first coordinate.
            int coordLength = vs.Count + ((close == true) ? 1 : 0);
            Coordinate[] coords = new Coordinate[coordLength];
            for (int j = 0; j < vs.Count; j++)
            {
                // Longitude becomes X and Latitude becomes Y.
                Coordinate c = new Coordinate(vs[j].Longitude, vs[j].Latitude);
                coords[j] = c;
            }
            if (close == true)
            {
                coords[coords.Length - 1] = new Coordinate(coords[0].X, coords[0].Y);
            }
            return (Polygon)gartyfactory.CreatePolygon(coords);
        }

        /// <summary>
        /// 画面上の位置からポリゴンデータ作成
        /// </summary>
        /// <param name="ps"></param>
        /// <param name="close"></param>
        /// <returns></returns>
        private Polygon CreateClosedPolygon(List<PointF> ps, bool close)
        {
            // Like CreatePolygonFromPoints, except each screen point is first converted to map
            // units with GetPositionM.
            GeometryFactory gartyfactory = new GeometryFactory();
            int coordLength = ps.Count + ((close == true) ? 1 : 0);
            Coordinate[] coords = new Coordinate[coordLength];
            for (int j = 0; j < ps.Count; j++)
            {
                PointF posit = GetPositionM(ps[j]);
                Coordinate c = new Coordinate(posit.X, posit.Y);
                coords[j] = c;
            }
            if (close == true)
            {
                coords[coords.Length - 1] = new Coordinate(coords[0].X, coords[0].Y);
            }
            return (Polygon)gartyfactory.CreatePolygon(coords);
        }

        /// <summary>
        /// 画面上の位置と現在位置からポリゴンデータ作成
        /// </summary>
        /// <param name="ps"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private Polygon CreatePolygonFromPath(List<PointF> ps, PointF e)
        {
            GeometryFactory gartyfactory = new GeometryFactory();
            PointF eposit = GetPositionM(e);
            // Two extra slots hold the current pointer position and the closing copy. Two vertices
            // plus the pointer give a triangle of 4 coordinates.
            int coordLength = ps.Count + 2;
            Coordinate[] coords = new Coordinate[coordLength];
            for (int j = 0; j < ps.Count; j++)
            {
                PointF posit = GetPositionM(ps[j]);
                Coordinate c = new Coordinate(posit.X, posit.Y);
                coords[j] = c;
            }
            coords[coords.Length - 2] = new Coordinate(eposit.X, eposit.Y);
            coords[coords.Length - 1] = new Coordinate(coords[0].X, coords[0].Y);
            return (Polygon)gartyfactory.CreatePolygon(coords);
        }

        /// <summary>
        /// 全流木を選択
        /// </summary>
        public void RyubokuAllSelect()
        {
            float xl = float.MaxValue, yl = float.MaxValue,
                xu = float.MinValue, yu = float.MinValue;
            // The extents come back through the out parameters, which overwrite the
            // MaxValue/MinValue starting values.
            GetRyubokuDataExtent(RyubokuList, out xl, out xu, out yl, out yu, 1f, false);
            RectangleF rect = GetRectangleBetween(new PointF(xl, yl), new PointF(xu, yu));
            List<PointF> list = new List<PointF>();
            list.Add(rect.Location);
            list.Add(new PointF(rect.Right, rect.Top));
            list.Add(new PointF(rect.Right, rect.Bottom));
            list.Add(new PointF(rect.Left, rect.Bottom));

            // The bounding box is already in data units, so it is used as is, with no GetPositionM
            // conversion.
            ReferencePolygon = CreatePolygonFromPoints(list, true);

            // The selection is finished first and then the control is invalidated, so the repaint
            // shows the result.
            FinishRyubokuSelect();
            Invalidate();
        }

        /// <summary>
        /// 画面中央の緯度経度の取得
        /// </summary>
        /// <returns></returns>
        public PointF GetCenterM()
        {
            // The screen centre is converted to map units, and the CenterPoint offset is added as
            // in GetPositionM.
            return new PointF(DeviceToMapX(Width / 2f) + CenterPoint.X,
        DeviceToMapY(Height / 2f) + CenterPoint.Y);
        }

        /// <summary>
        /// 画面中央の緯度経度の設定
        /// </summary>
        /// <param name="position"></param>
        /// <param name="isInvalidate"></param>
        public void SetCenterM(PointF position, bool isInvalidate = true)
        {
            SetCenterM(position.X, position.Y, isInvalidate);
        }

        /// <summary>
        /// 画面中央の緯度経度の設定
        /// </summary>
        /// <param name="posX"></param>
        /// <param name="posY"></param>
        /// <param name="isInvalidate"></param>
        public void SetCenterM(float posX, float posY, bool isInvalidate = true)
        {
            // The translation is the pixel difference between the current centre and the target. X
            // is taken as current minus target and Y as target minus current, so that ViewMatrix
            // moves the target into the centre.
            PointF tr = GetCenterM();
            float x = ToScreenX(tr.X) - ToScreenX(posX);
            float y = ToScreenY(posY) - ToScreenY(tr.Y);
            ViewMatrix.Translate(x, y);
            if (isInvalidate == true)
            {
                // Pass false to move the view without redrawing, for example when making several
                // changes in a row.
                RedrawPlot(true, true);
            }
        }

        /// <summary>
        /// 表示エリアの当該座標をUnity座標にて返す
        /// </summary>
        /// <param name="pointPx"></param>
        /// <returns></returns>
        public PointF GetPositionM(PointF pointPx)
        {
            // Client Y grows downward, so it is flipped with Height − Y before DeviceToMapY, and
            // CenterPoint is then added on both axes.
            return new PointF(DeviceToMapX(pointPx.X) + CenterPoint.X,
                DeviceToMapY(Height - pointPx.Y) + CenterPoint.Y);
        }

        #endregion
    }
}
