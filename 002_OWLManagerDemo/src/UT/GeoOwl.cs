/*
 * Converts survey data drawn in a local chart frame into map positions, and converts between plane
 * rectangular coordinates, latitude/longitude and degree-minute-second forms. CoordinateAllocation
 * drives the main path. It resolves the zone number (kei) with GetKeiNo, then gets a north-up
 * angle from CalcRotateNorthAngle, which combines CalcAzimuth (bearing between two GPS fixes) with
 * CalcAngle (direction between the same two points on the chart). It then rotates every chart
 * point about the chart origin with CalcAngleValue. Finally it anchors the chart origin in plane
 * coordinates with CalcMXMY and converts each shifted point back to latitude/longitude with
 * CalcLatLon. The rotation must be computed before CalcAngleValue runs, because CalcAngleValue
 * overwrites CourseList, which the rotation step reads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OWLManager.OWLControl;
using OWLManager.Acquisition;

namespace OWLManager.UT
{
    public partial class GeoOwl
    {
        /// <summary>
        /// オフセット座標の再計算
        /// </summary>
        /// <param name="editChosaData">調査データ</param>
        /// <param name="changeAngle">変更角度</param>
        /// <param name="originPos">調査開始地点</param>
        public static bool CalcAngleValue(ChosaData editChosaData, double changeAngle, PointF originPos)
        {
            // Moves every drifting-wood offset, course point, track point and stake point of
            // editChosaData in place. Each point is first made relative to originPos and then
            // rotated, so the stored results are relative to originPos and no longer to the
            // chart's own zero point. Empty lists are skipped, and editChosaData.Angle itself is
            // left unchanged.
            double posX = 0.0;
            double posY = 0.0;
            double angle = 0.0;

            try
            {
                // The rotation is the data's own Angle minus changeAngle, in radians. For example,
                // Angle 30 and changeAngle 10 give 20 degrees, which is about 0.349 rad.
                angle = Math.PI * (editChosaData.Angle - changeAngle) / 180.0;

                //-----------------------------------------------------------------------------
                // 竜木のオフセット座標を回転
                //-----------------------------------------------------------------------------
                for (int i = 0; i < editChosaData.RyubokuList.Count; i++)
                {
                    // The origin is subtracted before rotating and is not added back afterwards,
                    // so callers that need absolute chart positions must add originPos again
                    // themselves.
                    CommonUtil.RotatePoint(editChosaData.RyubokuList[i].OffsetPosX - originPos.X, editChosaData.RyubokuList[i].OffsetPosY - originPos.Y,
                                   angle, out posX, out posY);
                    editChosaData.RyubokuList[i].OffsetPosX = (float)posX;
                    editChosaData.RyubokuList[i].OffsetPosY = (float)posY;
                }

                //-----------------------------------------------------------------------------
                // 軌跡の座標を回転
                //-----------------------------------------------------------------------------
                for (int i = 0; i < editChosaData.CourseList.Count; i++)
                {
                    CommonUtil.RotatePoint(editChosaData.CourseList[i].X - originPos.X, editChosaData.CourseList[i].Y - originPos.Y,
                                   angle, out posX, out posY);
                    // PointF is a value type, so the list element is replaced with a new point
                    // rather than changed in place.
                    editChosaData.CourseList[i] = new PointF((float)posX, (float)posY);
                }

                //-----------------------------------------------------------------------------
                // トラックの座標を回転
                //-----------------------------------------------------------------------------
                for (int i = 0; i < editChosaData.TrackList.Count; i++)
                {
                    CommonUtil.RotatePoint(editChosaData.TrackList[i].PosX - originPos.X, editChosaData.TrackList[i].PosY - originPos.Y,
                                   angle, out posX, out posY);
                    editChosaData.TrackList[i].PosX = (float)posX;
                    editChosaData.TrackList[i].PosY = (float)posY;
                }

                //-----------------------------------------------------------------------------
                // 杭の座標を回転
                //-----------------------------------------------------------------------------
                for (int i = 0; i < editChosaData.KuiList.Count; i++)
                {
                    CommonUtil.RotatePoint(editChosaData.KuiList[i].PosX - originPos.X, editChosaData.KuiList[i].PosY - originPos.Y,
                                   angle, out posX, out posY);
                    editChosaData.KuiList[i].PosX = (float)posX;
                    editChosaData.KuiList[i].PosY = (float)posY;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Returns true on every path that does not throw, so callers cannot detect failure
            // from the return value.
            return true;
        }
        /// <summary>
        /// 竜木チャートの上方向角度計算機能
        /// </summary>
        /// <param name="editChosaData">調査データ</param>
        /// <param name="calcGeoInfo">計算用地形情報</param>
        /// <param name="rotateAngle"></param>
        public static bool CalcRotateNorthAngle(ChosaData editChosaData, RyubokuChartGeoInfo calcGeoInfo, out double rotateAngle)
        {
            /// <summary>エラーメッセージ（内部エラー）</summary>
            const string RTN_INTERNAL_MSG = "内部エラー";

            /// <summary>計算基準点領域</summary>
            double owlX1 = 0.0, owlY1 = 0.0;
            double owlX2 = 0.0, owlY2 = 0.0;

            int higherIndex = 0;
            double higherLon = 0.0;
            double higherLat = 0.0;
            double rotation = 0.0;

            PointF higherPos = new PointF();
            ScanPosProperty spp = null;
            ScanPosProperty.ERROR_KIND kind1;
            ScanPosProperty.ERROR_KIND kind2;
            // Finds the newest GPS fix that is enabled and passes input validation, and pairs it
            // with the chart origin to get the angle between chart-up and north. Other fixes are
            // not used. GpsDataList, CourseList and calcGeoInfo.EnableList are indexed in
            // parallel, so CourseList and EnableList must be at least as long as GpsDataList.
            string strMessage = RTN_INTERNAL_MSG;

            try
            {
                //-----------------------------------------------------------------------------
                // パラメータのチェック
                //-----------------------------------------------------------------------------
                if ((editChosaData == null) || (editChosaData.GpsDataList == null))
                {
                    // A null survey or a null GPS list is reported as an internal error. A null
                    // calcGeoInfo is not checked here and fails when GetOriginPos is called.
                    throw new Exception(strMessage);
                }

                /// <summary>計算地形情報の原点座標</summary>
                PointF originPos = calcGeoInfo.GetOriginPos();
                // The chart origin is the first reference point. Its chart coordinates are paired
                // with calcGeoInfo.OriginLon/OriginLat in the azimuth/angle calculation.
                owlX1 = originPos.X;
                owlY1 = originPos.Y;

                // The table value at 30 is used as a "not yet found" sentinel. It is compared
                // again after the loop to decide whether any fix was usable.
                rotateAngle = ResourceTables.GetDouble(30);

                //-----------------------------------------------------------------------------
                // 最後の有効なGPSデータから上方向角度を求める
                //-----------------------------------------------------------------------------
                higherIndex = editChosaData.GpsDataList.Count - 1;
                // Walks from the last fix back toward the start and stops before index 0, so the
                // first fix is never used as the second reference point. A list with one element,
                // or an empty list, leaves the sentinel in place.
                for (; higherIndex > 0; higherIndex--)
                {
                    // Entries already marked disabled are skipped without validation.
                    if (calcGeoInfo.EnableList[higherIndex])
                    {
                        higherLon = editChosaData.GpsDataList[higherIndex].PosLon;
                        higherLat = editChosaData.GpsDataList[higherIndex].PosLat;
                        higherPos = editChosaData.CourseList[higherIndex];
                        owlX2 = higherPos.X;
                        owlY2 = higherPos.Y;

                        // The longitude and latitude are validated as text with check kinds 2 and
                        // 3. Both must report NONE for the fix to be used.
                        spp = new ScanPosProperty();
                        kind1 = spp.CheckInputValue(higherLon.ToString(), 2);
                        kind2 = spp.CheckInputValue(higherLat.ToString(), 3);

                        if (kind1 == ScanPosProperty.ERROR_KIND.NONE && kind2 == ScanPosProperty.ERROR_KIND.NONE)
                        {
                            rotation = 0.0;
                            // Passes the origin (geographic and chart) and the chosen fix
                            // (geographic and chart) to the eight-value overload, which returns an
                            // angle in the range 0 to under 360.
                            CalcRotateNorthAngle(calcGeoInfo.OriginLon, calcGeoInfo.OriginLat, owlX1, owlY1,
                                                 higherLon, higherLat, owlX2, owlY2, out rotation);
                            // The first usable fix ends the search, so only one pair of points
                            // determines the angle.
                            rotateAngle = rotation % 360.0;
                            break;
                        }

                        // A fix that fails validation is switched off in calcGeoInfo.EnableList.
                        // This change persists for later callers that read the same EnableList.
                        calcGeoInfo.EnableList[higherIndex] = false;
                    }
                }

                //-----------------------------------------------------------------------------
                // 有効なGPSデータがない場合
                //-----------------------------------------------------------------------------
                if (rotateAngle == ResourceTables.GetDouble(30))
                {
                    // No usable fix was found. The angle is reset to 0 and false tells
                    // CoordinateAllocation to stop before any coordinates are changed.
                    rotateAngle = 0.0;
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return true;

        }

        /// <summary>
        /// 竜木チャートの上方向角度計算機能
        /// </summary>
        /// <param name="lon1"></param>
        /// <param name="lat1"></param>
        /// <param name="owlX1"></param>
        /// <param name="owlY1"></param>
        /// <param name="lon2"></param>
        /// <param name="lat2"></param>
        /// <param name="owlX2"></param>
        /// <param name="owlY2"></param>
        /// <param name="rotation"></param>
        /// <returns></returns>
        public static bool CalcRotateNorthAngle(
                double lon1, double lat1, double owlX1, double owlY1,
                double lon2, double lat2, double owlX2, double owlY2,
                out double rotation)
        {
            // Adds the geographic bearing from point 1 to point 2 (CalcAzimuth) to the chart-frame
            // angle of the same two points (CalcAngle) to get the rotation between the chart and
            // north. Both helpers return true or throw, so the sum is always computed when no
            // exception occurs.
            double dblB = 0.0;
            double dblA = 0.0;
            rotation = 0.0;

            try
            {
                //-----------------------------------------------------------------------------
                // 方位角－算出
                //-----------------------------------------------------------------------------
                if (CalcAzimuth(lon1, lat1, lon2, lat2, out dblB))
                {
                    //-----------------------------------------------------------------------------
                    // 角度－算出
                    //-----------------------------------------------------------------------------
                    if (CalcAngle(owlX1, owlY1, owlX2, owlY2, out dblA))
                    {
                        //-----------------------------------------------------------------------------
                        // 北向方向角未補正角度－算出
                        //-----------------------------------------------------------------------------
                        rotation = dblB + dblA;
                        //-----------------------------------------------------------------------------
                        // 上方向角度－正規化
                        //-----------------------------------------------------------------------------
                        if (rotation < 0)
                        {
                            // A single correction is enough for sums between -360 and 720. For
                            // example, an azimuth of 350 plus an angle of 30 gives 380, which
                            // becomes 20, and an azimuth of 10 plus an angle of -40 gives -30,
                            // which becomes 330.
                            rotation += 360.0;
                        }
                        else if (rotation >= 360.0)
                        {
                            rotation -= 360.0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Returns true on every non-throwing path.
            return true;
        }

        /// <summary>
        /// 方位角算出関数
        /// </summary>
        /// <param name="lon1">度,分,秒,ミリ秒</param>
        /// <param name="lat1">度,分,秒,ミリ秒</param>
        /// <param name="lon2">度,分,秒,ミリ秒</param>
        /// <param name="lat2">度,分,秒,ミリ秒</param>
        /// <param name="azimuth">方位角</param>
        /// <returns></returns>
        public static bool CalcAzimuth(double lon1, double lat1, double lon2, double lat2, out double azimuth)
        {
            // Computes the initial great-circle bearing from point 1 to point 2 in degrees,
            // clockwise from north. The inputs are decimal degrees, and any math failure is
            // reported as an internal error.
            azimuth = 0.0;

            try
            {
                // The east component, cos(lat2)·sin(Δlon).
                double y = Math.Cos(Deg2rad(lat2)) * Math.Sin(Deg2rad(lon2) - Deg2rad(lon1));

                // The north component, cos(lat1)·sin(lat2) − sin(lat1)·cos(lat2)·cos(Δlon).
                double x = Math.Cos(Deg2rad(lat1))
                         * Math.Sin(Deg2rad(lat2))
                         - Math.Sin(Deg2rad(lat1)) *
                           Math.Cos(Deg2rad(lat2)) *
                           Math.Cos(Deg2rad(lon2) - Deg2rad(lon1));

                // Atan2 takes the east component first, so 0 means due north and 90 means due
                // east. For two points on the equator with lon2 > lon1, y > 0 and x = 0, which
                // gives 90.
                azimuth = Rad2deg(Math.Atan2(y, x));

                if (azimuth < 0)
                {
                    // Atan2 returns values from -180 to 180, so negative bearings are shifted into
                    // 0 to 360. For example, -45 becomes 315.
                    azimuth += 360.0;
                }

                // Maps a result of exactly 360, which adding 360 to a tiny negative value can
                // produce, back to 0.
                azimuth %= 360;
            }
            catch (Exception)
            {
                throw new Exception("内部エラー");
            }

            return true;
        }

        /// <summary>
        /// 角度算出関数
        /// </summary>
        /// <param name="owlX1">計算基準点1（尾瑠論地図座標X）</param>
        /// <param name="owlY1">計算基準点1（尾瑠論地図座標Y）</param>
        /// <param name="owlX2">計算基準点2（尾瑠論地図座標X）</param>
        /// <param name="owlY2">計算基準点2（尾瑠論地図座標Y）</param>
        /// <param name="angle">角度</param>
        /// <returns></returns>
        public static bool CalcAngle(double owlX1, double owlY1, double owlX2, double owlY2, out double angle)
        {
            // Computes the direction from chart point 1 to chart point 2 with Atan2(dy, dx),
            // converts it to degrees, and subtracts the table offset at 33. Any failure is
            // reported as an internal error.
            double dy;
            angle = 0.0;

            try
            {
                double dx = owlX2 - owlX1;

                dy = owlY2 - owlY1;

                // Atan2 takes dy first, so the raw angle is counter-clockwise from the +X axis, in
                // radians between -π and π.
                angle = Math.Atan2(dy, dx);

                // A raw angle equal to the table value at 32 is rejected as an internal error. The
                // catch below turns this into the same message.
                if (angle == ResourceTables.GetDouble(32))
                {
                    throw new Exception("内部エラー");
                }

                // The result is in degrees minus the table offset and is not normalised here. The
                // caller's sum is normalised instead.
                angle = Rad2deg(angle) - ResourceTables.GetDouble(33);

            }
            catch (Exception)
            {
                throw new Exception("内部エラー");
            }

            return true;
        }

        /// <summary>
        /// 度をラジアンに変換
        /// </summary>
        /// <param name="deg"></param>
        /// <returns></returns>
        public static double Deg2rad(double deg)
        {
            // Multiplies by π/180. For example, 180 degrees gives π.
            return (deg * System.Math.PI / 180.0);
        }
        /// <summary>
        /// ラジアンを度に変換
        /// </summary>
        /// <param name="rad"></param>
        /// <returns></returns>
        public static double Rad2deg(double rad)
        {
            // Multiplies by 180/π. For example, π/2 gives 90.
            return rad * 180.0 / System.Math.PI;
        }

        /// <summary>
        /// 平面直角座標（ｘ，ｙ）から経緯度を求める。
        /// </summary>
        /// <param name="mX"></param>
        /// <param name="mY"></param>
        /// <param name="kei"></param>
        /// <param name="lon"></param>
        /// <param name="lat"></param>
        /// <param name="isJapan"></param>
        /// <returns></returns>
        public static bool CalcLatLon(double mX, double mY, int kei, out double lon, out double lat, bool isJapan)
        {
            // Inverse transverse Mercator conversion. Plane coordinates (mX, mY) relative to the
            // origin of zone kei become longitude/latitude in degrees, using series expansions in
            // the third flattening n. mX runs along the meridian, because it is added to the
            // origin's meridian arc sBar. An out-of-range kei throws inside GetKeiPoint.
            double[] dblAf;
            double[] dblBf;
            double[] dblDf;

            try
            {
                double originLat = 0.0;
                double originLon = 0.0;

                // The zone origin comes back in decimal degrees and is converted to radians below.
                GetKeiPoint(kei, out originLon, out originLat);

                /// <summary>第三扁平率</summary>
                double n;

                // isJapan selects which table constants supply n and the scaled radius. The same
                // pair of choices is made in CalcMXMY, and the two must stay matched for the round
                // trip to hold.
                if (isJapan)
                {
                    n = ResourceTables.GetDouble(34);
                }
                else
                {
                    n = ResourceTables.GetDouble(35);
                }

                originLon = Deg2rad(originLon);
                originLat = Deg2rad(originLat);

                // A coefficients of the meridian-arc series. A0 scales the mean term and A1..A5
                // the sin(2jφ) terms. The same values are built in CalcMXMY.
                dblAf = new double[6];
                dblAf[0] = 1.0 + Math.Pow(n, 2.0) / 4.0 + Math.Pow(n, 4.0) / 64.0;
                dblAf[1] = -1.5 * (n - Math.Pow(n, 3.0) / 8.0 - Math.Pow(n, 5.0) / 64.0);
                dblAf[2] = 15.0 / 16.0 * (Math.Pow(n, 2.0) - Math.Pow(n, 4.0) / 4.0);
                dblAf[3] = -35.0 / 48.0 * (Math.Pow(n, 3.0) - 5.0 / 16.0 * Math.Pow(n, 5.0));
                dblAf[4] = 315.0 / 512.0 * Math.Pow(n, 4.0);
                dblAf[5] = -693.0 / 1280.0 * Math.Pow(n, 5.0);

                /// <summary>縮尺係数×長半径</summary>
                double scaledRadius;

                if (isJapan)
                {
                    scaledRadius = ResourceTables.GetDouble(47);
                }
                else
                {
                    scaledRadius = ResourceTables.GetDouble(48);
                }

                // The scaled radius divided by (1+n) and multiplied by A0 is the factor that turns
                // an angle into a length along the meridian.
                double aBar = scaledRadius / (1.0 + n) * dblAf[0];

                double sBar = 0.0;
                for (int j = 1; j <= 5; j++)
                {
                    sBar += dblAf[j] * Math.Sin(2 * j * originLat);
                }
                // sBar is the scaled meridian arc from the equator to the origin latitude. Adding
                // it to mX makes the northing measured from the equator.
                sBar = scaledRadius / (1.0 + n) * (dblAf[0] * originLat + sBar);

                // Normalised coordinates: xi is along the meridian and eta is across it. On the
                // central meridian mY = 0, so eta = 0.
                double xi = (mX + sBar) / aBar;
                double eta = mY / aBar;

                // β coefficients that undo the forward series. Index 0 is left at 0 and never
                // read, because the loops start at 1.
                dblBf = new double[6];
                dblBf[1] = 0.5 * n - 2.0 / 3.0 * Math.Pow(n, 2.0) + 37.0 / 96.0 * Math.Pow(n, 3.0) - 1.0 / 360.0 * Math.Pow(n, 4.0) - 81.0 / 512.0 * Math.Pow(n, 5.0);
                dblBf[2] = 1.0 / 48.0 * Math.Pow(n, 2.0) + 1.0 / 15.0 * Math.Pow(n, 3.0) - 437.0 / 1440.0 * Math.Pow(n, 4.0) + 46.0 / 105.0 * Math.Pow(n, 5.0);
                dblBf[3] = 17.0 / 480.0 * Math.Pow(n, 3.0) - 37.0 / 840.0 * Math.Pow(n, 4.0) - 209.0 / 4480.0 * Math.Pow(n, 5.0);
                dblBf[4] = 4397.0 / 161280.0 * Math.Pow(n, 4.0) - 11.0 / 504.0 * Math.Pow(n, 5.0);
                dblBf[5] = 4583.0 / 161280.0 * Math.Pow(n, 5.0);

                double xi2 = 0.0;
                double eta2 = 0.0;

                for (int j = 1; j <= 5; j++)
                {
                    xi2 += dblBf[j] * Math.Sin(2 * j * xi) * Math.Cosh(2 * j * eta);
                    eta2 += dblBf[j] * Math.Cos(2 * j * xi) * Math.Sinh(2 * j * eta);
                }

                // xi2 and eta2 are xi and eta with the series correction removed.
                xi2 = xi - xi2;
                eta2 = eta - eta2;

                // chi is the conformal latitude. For eta2 = 0 it reduces to xi2.
                double chi = Math.Asin(Math.Sin(xi2) / Math.Cosh(eta2));

                // δ coefficients, up to n^6, that turn conformal latitude into geodetic latitude.
                // This is why the array has seven slots and the loop below runs to 6.
                dblDf = new double[7];
                dblDf[1] = 2.0 * n - 2.0 / 3.0 * Math.Pow(n, 2.0) - 2.0 * Math.Pow(n, 3.0) + 116.0 / 45.0 * Math.Pow(n, 4.0) + 26.0 / 45.0 * Math.Pow(n, 5.0) - 2854.0 / 675.0 * Math.Pow(n, 6.0);
                dblDf[2] = 7.0 / 3.0 * Math.Pow(n, 2.0) - 8.0 / 5.0 * Math.Pow(n, 3.0) - 227.0 / 45.0 * Math.Pow(n, 4.0) + 2704.0 / 315.0 * Math.Pow(n, 5.0) + 2323.0 / 945.0 * Math.Pow(n, 6.0);
                dblDf[3] = 56.0 / 15.0 * Math.Pow(n, 3.0) - 136.0 / 35.0 * Math.Pow(n, 4.0) - 1262.0 / 105.0 * Math.Pow(n, 5.0) + 73814.0 / 2835.0 * Math.Pow(n, 6.0);
                dblDf[4] = 4279.0 / 630.0 * Math.Pow(n, 4.0) - 332.0 / 35.0 * Math.Pow(n, 5.0) - 399572.0 / 14175.0 * Math.Pow(n, 6.0);
                dblDf[5] = 4174.0 / 315.0 * Math.Pow(n, 5.0) - 144838.0 / 6237.0 * Math.Pow(n, 6.0);
                dblDf[6] = 601676.0 / 22275.0 * Math.Pow(n, 6.0);

                // Longitude is offset from the zone's central meridian. On that meridian
                // sinh(eta2) = 0, so lon equals originLon.
                lon = originLon + Math.Atan(Math.Sinh(eta2) / Math.Cos(xi2));
                lat = chi;

                // Adds the six δ·sin(2j·chi) terms to the conformal latitude.
                for (int j = 1; j <= 6; j++)
                {
                    lat = lat + dblDf[j] * Math.Sin(2 * j * chi);
                }

                // Converts both radian results back to degrees.
                lon = 180.0 * lon / Math.PI;
                lat = 180.0 * lat / Math.PI;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return true;
        }

        private static double Atanh(double value)
        {
            // Inverse hyperbolic tangent, ½·ln((1+v)/(1−v)). The input must satisfy |v| < 1: ±1
            // gives infinity and larger magnitudes give NaN. Math.Log with base e is the natural
            // log.
            return 0.5 * Math.Log((1.0 + value) / (1.0 - value), Math.E);
        }

        /// <summary>
        /// 経緯度から平面直角座標（ｘ，ｙ）を求める。
        /// </summary>
        /// <param name="lon"></param>
        /// <param name="lat"></param>
        /// <param name="kei"></param>
        /// <param name="mX"></param>
        /// <param name="mY"></param>
        /// <param name="isJapan"></param>
        /// <returns></returns>
        public static bool CalcMXMY(double lon, double lat, int kei, out double mX, out double mY, bool isJapan)
        {
            // Forward transverse Mercator conversion. Longitude/latitude in degrees become plane
            // coordinates relative to the origin of zone kei. A point at the zone origin maps to
            // about (0, 0), because its meridian term cancels sBar and its cross term is 0.
            double[] dblAf;
            double[] dblBf;

            try
            {
                double originLat = 0.0;
                double originLon = 0.0;

                GetKeiPoint(kei, out originLon, out originLat);

                /// <summary>第三扁平率</summary>
                double n;

                if (isJapan)
                {
                    n = ResourceTables.GetDouble(34);
                }
                else
                {
                    n = ResourceTables.GetDouble(35);
                }

                // The inputs are reused as radian values from here on. They are parameters, so the
                // caller's values are not affected.
                lon = Deg2rad(lon);
                lat = Deg2rad(lat);
                originLon = Deg2rad(originLon);
                originLat = Deg2rad(originLat);

                // 2√n/(1+n) equals the eccentricity e, so this is the hyperbolic sine of the
                // isometric latitude. In other words, t is the tangent of the conformal latitude.
                double t = Math.Sinh(Atanh(Math.Sin(lat)) - 2.0 * Math.Sqrt(n) / (1.0 + n) * Atanh(2.0 * Math.Sqrt(n) / (1.0 + n) * Math.Sin(lat)));
                double tBar = Math.Sqrt(1.0 + Math.Pow(t, 2.0));
                double lambdaC = Math.Cos(lon - originLon);
                double lambdaS = Math.Sin(lon - originLon);
                // xi2 is the angular distance along the transverse meridian. It uses cos of the
                // longitude difference from the central meridian.
                double xi2 = Math.Atan(t / lambdaC);
                // eta2 is the angular distance across the meridian. It is 0 when the longitude
                // equals the zone origin longitude.
                double eta2 = Atanh(lambdaS / tBar);

                // α coefficients of the forward series. They differ from the β coefficients used
                // in CalcLatLon, and slot 0 is unused.
                dblBf = new double[6];
                dblBf[0] = 0.0;
                dblBf[1] = 0.5 * n - 2.0 / 3.0 * Math.Pow(n, 2.0) + 5.0 / 16.0 * Math.Pow(n, 3.0) + 41.0 / 180.0 * Math.Pow(n, 4.0) - 127.0 / 288.0 * Math.Pow(n, 5.0);
                dblBf[2] = 13.0 / 48.0 * Math.Pow(n, 2.0) - 3.0 / 5.0 * Math.Pow(n, 3.0) + 557.0 / 1440.0 * Math.Pow(n, 4.0) + 281.0 / 630.0 * Math.Pow(n, 5.0);
                dblBf[3] = 61.0 / 240.0 * Math.Pow(n, 3.0) - 103.0 / 140.0 * Math.Pow(n, 4.0) + 15061.0 / 26880.0 * Math.Pow(n, 5.0);
                dblBf[4] = 49561.0 / 161280.0 * Math.Pow(n, 4.0) - 179.0 / 168.0 * Math.Pow(n, 5.0);
                dblBf[5] = 34729.0 / 80640.0 * Math.Pow(n, 5.0);

                // These must match the A coefficients in CalcLatLon exactly, or converting forward
                // and back will not return the starting point.
                dblAf = new double[6];
                dblAf[0] = 1.0 + Math.Pow(n, 2.0) / 4.0 + Math.Pow(n, 4.0) / 64.0;
                dblAf[1] = -1.5 * (n - Math.Pow(n, 3.0) / 8.0 - Math.Pow(n, 5.0) / 64.0);
                dblAf[2] = 15.0 / 16.0 * (Math.Pow(n, 2.0) - Math.Pow(n, 4.0) / 4.0);
                dblAf[3] = -35.0 / 48.0 * (Math.Pow(n, 3.0) - 5.0 / 16.0 * Math.Pow(n, 5.0));
                dblAf[4] = 315.0 / 512.0 * Math.Pow(n, 4.0);
                dblAf[5] = -693.0 / 1280.0 * Math.Pow(n, 5.0);

                /// <summary>縮尺係数×長半径</summary>
                double scaledRadius;

                if (isJapan)
                {
                    scaledRadius = ResourceTables.GetDouble(47);
                }
                else
                {
                    scaledRadius = ResourceTables.GetDouble(48);
                }

                double aBar = scaledRadius / (1.0 + n) * dblAf[0];

                double sBar = 0.0;
                for (int j = 1; j <= 5; j++)
                {
                    sBar += dblAf[j] * Math.Sin(2 * j * originLat);
                }
                // The origin latitude's meridian arc, subtracted below so that mX is measured from
                // the zone origin rather than from the equator.
                sBar = scaledRadius / (1.0 + n) * (dblAf[0] * originLat + sBar);

                mX = 0.0;
                mY = 0.0;

                // Sums the five α·sin/sinh harmonics that correct the conformal coordinates.
                for (int j = 1; j <= 5; j++)
                {
                    mX = mX + dblBf[j] * Math.Sin(2 * j * xi2) * Math.Cosh(2 * j * eta2);
                    mY = mY + dblBf[j] * Math.Cos(2 * j * xi2) * Math.Sinh(2 * j * eta2);
                }

                // mX runs along the meridian and mY across it. Both are scaled by aBar.
                mX = aBar * (xi2 + mX) - sBar;
                mY = aBar * (eta2 + mY);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return true;
        }

        /// <summary>
        /// 系番号取得
        /// </summary>
        /// <param name="prefCode">都道府県コード値</param>
        /// <param name="lon">経度</param>
        /// <param name="lat">緯度</param>
        /// <param name="kei">系番号</param>
        /// <returns></returns>
        public static bool GetKeiNo(int prefCode, double lon, double lat, out int kei)
        {
            // Picks the plane-coordinate zone (1–19) for a prefecture code, using the position to
            // split prefectures that span several zones. It returns true or throws, and never
            // returns false.
            bool returnValue = false;
            kei = 0;

            try
            {
                // A longitude or latitude of exactly 0 is treated as "no position". Only the
                // prefecture-based overload is used then, so split prefectures get their default
                // zone.
                if (lon == 0 || lat == 0)
                {
                    returnValue = GetKeiNo(prefCode, out kei);
                    return returnValue;
                }

                // Code 42 is always zone 1. Code 46 is zone 1 only inside the latitude/longitude
                // box from table entries 95–98. Otherwise code 46 falls into the next branch.
                if (prefCode == 42 ||
                    (prefCode == 46 &&
                     lat >= ResourceTables.GetDouble(95) && lat <= ResourceTables.GetDouble(96) &&
                     lon >= ResourceTables.GetDouble(97) && lon <= ResourceTables.GetDouble(98)))
                {
                    kei = 1;
                }
                else if (prefCode >= 40 && prefCode <= 46)
                {
                    // Branch order matters. Codes 42 and 46 were taken above when they matched, so
                    // the rest of 40–46 (and 46 outside the box) become zone 2.
                    kei = 2;
                }
                else if (prefCode == 32 || prefCode == 34 || prefCode == 35)
                {
                    kei = 3;
                }
                else if (prefCode >= 36 && prefCode <= 39)
                {
                    kei = 4;
                }
                else if (prefCode == 28 || prefCode == 31 || prefCode == 33)
                {
                    kei = 5;
                }
                else if (prefCode == 18 || (prefCode >= 24 && prefCode <= 27) || prefCode == 29 || prefCode == 30)
                {
                    kei = 6;
                }
                else if (prefCode == 16 || prefCode == 17 || prefCode == 21 || prefCode == 23)
                {
                    kei = 7;
                }
                else if (prefCode == 15 || prefCode == 19 || prefCode == 20 || prefCode == 22)
                {
                    kei = 8;
                }
                else if (prefCode == 13)
                {
                    // Code 13 must be checked before the 7–14 range below. At or south of the
                    // latitude at entry 99 it splits by longitude: 18 west of entry 100, 19 east
                    // of entry 101, 14 in between. North of that latitude it is zone 9.
                    if (lat <= ResourceTables.GetDouble(99))
                    {
                        if (lon <= ResourceTables.GetDouble(100))
                            kei = 18;
                        else if (lon >= ResourceTables.GetDouble(101))
                            kei = 19;
                        else
                            kei = 14;
                    }
                    else
                    {
                        kei = 9;
                    }
                }
                else if (prefCode >= 7 && prefCode <= 14)
                {
                    // Covers 7–12 and 14, since 13 was handled above.
                    kei = 9;
                }
                else if (prefCode >= 2 && prefCode <= 6)
                {
                    kei = 10;
                }
                else if (prefCode == 1)
                {
                    // Code 1 is split by longitude: at or west of entry 102 is zone 11, at or east
                    // of entry 103 is zone 13, between them is zone 12.
                    if (lon <= ResourceTables.GetDouble(102))
                        kei = 11;
                    else if (lon >= ResourceTables.GetDouble(103))
                        kei = 13;
                    else
                        kei = 12;
                }
                else if (prefCode == 47)
                {
                    // Code 47 is split by longitude: at or west of entry 104 is zone 16, at or
                    // east of entry 98 (the same value as the eastern bound of the code-46 box) is
                    // zone 17, between them is zone 15.
                    if (lon <= ResourceTables.GetDouble(104))
                        kei = 16;
                    else if (lon >= ResourceTables.GetDouble(98))
                        kei = 17;
                    else
                        kei = 15;
                }
                else
                {
                    // Codes outside 1–47 have no zone and raise an internal error.
                    throw new Exception("内部エラー");
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Only reached after a zone has been assigned.
            return true;
        }

        /// <summary>
        /// 系番号取得
        /// </summary>
        /// <param name="prefCode">都道府県コード値</param>
        /// <param name="kei">系番号</param>
        /// <returns></returns>
        public static bool GetKeiNo(int prefCode, out int kei)
        {
            // Same mapping as the position-based overload, but without location. Each split
            // prefecture gets one fixed zone, and codes outside 1–47 throw.
            kei = 0;

            try
            {
                // Code 46 is not special-cased here, so it becomes zone 2 through the 40–46 range.
                if (prefCode == 42)
                {
                    kei = 1;
                }
                else if (prefCode >= 40 && prefCode <= 46)
                {
                    kei = 2;
                }
                else if (prefCode == 32 || prefCode == 34 || prefCode == 35)
                {
                    kei = 3;
                }
                else if (prefCode >= 36 && prefCode <= 39)
                {
                    kei = 4;
                }
                else if (prefCode == 28 || prefCode == 31 || prefCode == 33)
                {
                    kei = 5;
                }
                else if (prefCode == 18 || (prefCode >= 24 && prefCode <= 27) || prefCode == 29 || prefCode == 30)
                {
                    kei = 6;
                }
                else if (prefCode == 16 || prefCode == 17 || prefCode == 21 || prefCode == 23)
                {
                    kei = 7;
                }
                else if (prefCode == 15 || prefCode == 19 || prefCode == 20 || prefCode == 22)
                {
                    kei = 8;
                }
                else if (prefCode == 13)
                {
                    // Without a position, code 13 always gets zone 9.
                    kei = 9;
                }
                else if (prefCode >= 7 && prefCode <= 14)
                {
                    kei = 9;
                }
                else if (prefCode >= 2 && prefCode <= 6)
                {
                    kei = 10;
                }
                else if (prefCode == 1)
                {
                    // Code 1 defaults to the middle zone 12. Code 47 below defaults to 15.
                    kei = 12;
                }
                else if (prefCode == 47)
                {
                    kei = 15;
                }
                else
                {
                    // Reached for codes 0, negative codes and codes above 47.
                    throw new Exception("内部エラー");
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return true;
        }

        /// <summary>
        /// 系の原点取得（平面直角座標系 第1系～第19系）
        /// </summary>
        /// <param name="kei">系番号</param>
        /// <param name="lon">原点の経度</param>
        /// <param name="lat">原点の緯度</param>
        /// <returns></returns>
        public static bool GetKeiPoint(int kei, out double lon, out double lat)
        {
            //系ごとの原点（度, 分）
            int[,] keiPoint = new int[,] {
                { 33, 0, 129, 30 }, { 33, 0, 131, 0 }, { 36, 0, 132, 10 }, { 33, 0, 133, 30 }, { 36, 0, 134, 20 },
                { 36, 0, 136, 0 }, { 36, 0, 137, 10 }, { 36, 0, 138, 30 }, { 36, 0, 139, 50 }, { 40, 0, 140, 50 },
                { 44, 0, 140, 15 }, { 44, 0, 142, 15 }, { 44, 0, 144, 15 }, { 26, 0, 142, 0 }, { 26, 0, 127, 30 },
                { 26, 0, 124, 0 }, { 26, 0, 131, 0 }, { 20, 0, 136, 0 }, { 26, 0, 154, 0 }
            };

            // Each row of the table holds latitude degrees, latitude minutes, longitude degrees
            // and longitude minutes for zones 1–19 in order. The table is rebuilt on every call.
            lon = 0.0;
            lat = 0.0;

            try
            {
                // Zones outside 1–19 would index past the table, so they are rejected first.
                if (kei < 1 || kei > 19)
                {
                    throw new Exception("内部エラー");
                }

                // Row kei−1 is used. For zone 9 the row is {36, 0, 139, 50}, which gives lat 36.0
                // and lon 139 + 50/60 ≈ 139.8333.
                Hex2DecDegree(keiPoint[kei - 1, 0], keiPoint[kei - 1, 1], 0.0, out lat);
                Hex2DecDegree(keiPoint[kei - 1, 2], keiPoint[kei - 1, 3], 0.0, out lon);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return true;
        }

        /// <summary>
        /// 度分秒指定で小数点表示に変換
        /// </summary>
        /// <param name="degreesHex">度</param>
        /// <param name="minutes">分</param>
        /// <param name="seconds">秒</param>
        /// <param name="degreesDec">小数点表示</param>
        /// <returns></returns>
        public static bool Hex2DecDegree(int degreesHex, int minutes, double seconds, out double degreesDec)
        {
            degreesDec = 0.0;

            try
            {
                // Example: 139°, 30′, 45.5″ gives 139 + (30 + 45.5/60)/60 = 139 + 30.7583/60 ≈
                // 139.51264.
                degreesDec = degreesHex + (minutes + seconds / 60.0) / 60.0;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return true;
        }

        /// <summary>
        /// 度分秒指定で小数点表示に変換
        /// </summary>
        /// <param name="degreesHex">度分秒（DDDMMSS.ss）</param>
        /// <param name="degreesDec">小数点表示</param>
        /// <returns></returns>
        public static bool Hex2DecDegree(double degreesHex, out double degreesDec)
        {
            int intDeg = 0;
            int intMin = 0;
            double dblSval = 0.0;
            double tmp;
            string strText;
            int intPoint;
            string strIntValue;
            string dblSvalue;
            string strPointValue;

            degreesDec = 0.0;

            try
            {
                // Packed DDDMMSS.ss input. The integer part holds degrees, minutes and seconds,
                // and the fraction holds fractional seconds. For example, 1393045.5 gives intDeg
                // 1393045 and tmp 0.5.
                intDeg = (int)degreesHex;

                tmp = degreesHex - intDeg;

                strText = intDeg.ToString();
                intPoint = strText.Length;

                // The last two digits are whole seconds, and the fraction is added back. In the
                // example, "45" + 0.5 = 45.5. The integer part needs at least four digits,
                // otherwise Substring throws.
                dblSvalue = strText.Substring(intPoint - 2, 2);
                dblSval = double.Parse(dblSvalue) + tmp;

                // The two digits before the seconds are minutes. In the example they are "30".
                strIntValue = strText.Substring(intPoint - 4, 2);
                intMin = int.Parse(strIntValue);

                strPointValue = strText.Substring(intPoint - 4, 4);
                // Removing the last four digits leaves degrees: (1393045 − 3045) / 10000 = 139.
                intDeg = (int.Parse(strText) - int.Parse(strPointValue)) / 10000;

                // Delegates to the degree/minute/second overload. In the example this gives about
                // 139.51264.
                Hex2DecDegree(intDeg, intMin, dblSval, out degreesDec);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return true;
        }

        /// <summary>
        /// 小数点から度分秒変換
        /// </summary>
        /// <param name="degreesDec">小数点表示</param>
        /// <param name="degreesHex">度</param>
        /// <param name="minutes">分</param>
        /// <param name="seconds">秒</param>
        /// <returns></returns>
        public static bool Dec2HexDegree(double degreesDec, out int degreesHex, out int minutes, out double seconds)
        {
            double d;
            double m;
            degreesHex = 0;
            minutes = 0;
            seconds = 0.0;

            try
            {
                // The cast truncates toward zero. For example, 139.51264 gives degrees 139 and
                // fraction 0.51264.
                degreesHex = (int)degreesDec;

                d = degreesDec - degreesHex;

                m = d * 60.0;

                // The fraction times 60 is 30.758, which gives minutes 30.
                minutes = (int)m;

                // The leftover 0.758 minutes times 60 gives about 45.5 seconds, so this reverses
                // Hex2DecDegree.
                seconds = (m - minutes) * 60.0;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return true;
        }

        /// <summary>
        /// 小数点から度分秒変換
        /// </summary>
        /// <param name="degreesDec">小数点表示</param>
        /// <param name="degreesHex">度分秒（DDDMMSS.ss）</param>
        /// <returns></returns>
        public static bool Dec2HexDegree(double degreesDec, out double degreesHex)
        {
            int deg = 0;
            int min = 0;
            double sec = 0.0;
            degreesHex = 0.0;

            try
            {
                Dec2HexDegree(degreesDec, out deg, out min, out sec);

                // Packs into DDDMMSS.ss. For example, 139, 30 and 45.5 give 1390000 + 3000 + 45.5
                // = 1393045.5, which the double overload of Hex2DecDegree unpacks again.
                degreesHex = deg * 10000 + min * 100 + sec;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return true;
        }
        /// <summary>
        /// 座標を登録した値から「尾瑠論方式」に再設定する。 
        /// </summary>
        /// <param name="editChosaData">調査データ</param>
        /// <param name="calcGeoInfo">計算用地形情報</param>
        /// <param name="rotateAngleToNorth"></param>       
        /// <returns></returns>
        public static Boolean CoordinateAllocation(ChosaData editChosaData, RyubokuChartGeoInfo calcGeoInfo, out double rotateAngleToNorth, bool isJapan)
        {
            /// <summary>エラーメッセージ（内部エラー）</summary>
            const string RTN_INTERNAL_MSG = "内部エラー";

            /// <summary>計算地形情報の原点座標X</summary>
            double calcgeoInfoOriginMX;
            /// <summary>計算地形情報の原点座標Y</summary>
            double calcgeoInfoOriginMY;
            /// <summary>保存経度</summary>
            double mXmYLon;
            /// <summary>保存緯度</summary>
            double mXmYLat;
            /// <summary>平面直角座標X</summary>
            double calcMX;
            /// <summary>平面直角座標Y</summary>
            double calcMY;
            // Returns false only when no usable GPS fix exists. In that case no coordinates have
            // been changed. Every other failure throws.
            string strMessage = RTN_INTERNAL_MSG;
            Boolean bret;

            rotateAngleToNorth = 0;

            try
            {
                //-----------------------------------------------------------------------------
                // 系番号の取得
                //-----------------------------------------------------------------------------
                if (calcGeoInfo.Kei == -1)
                {
                    // A Kei of -1 means the zone is not yet known. It is filled in from the
                    // prefecture alone, and the result is written back into calcGeoInfo.
                    GetKeiNo(calcGeoInfo.Pref, out calcGeoInfo.Kei);
                }
                //-----------------------------------------------------------------------------
                // 上方向角度の取得
                //-----------------------------------------------------------------------------
                rotateAngleToNorth = 0.0;
                // Must run before CalcAngleValue, because it reads CourseList in the original
                // chart frame.
                bret = GeoOwl.CalcRotateNorthAngle(editChosaData, calcGeoInfo, out rotateAngleToNorth);
                if (bret == false)
                {
                    return false;
                }
                else
                {
                    // calcGeoInfo.RotateAngle is added on top of the north angle. The sum is
                    // reduced modulo 360, so 350 + 20 gives 10.
                    rotateAngleToNorth = (rotateAngleToNorth + calcGeoInfo.RotateAngle) % 360.0;
                }

                //-----------------------------------------------------------------------------
                // オフセット座標の再計算
                //-----------------------------------------------------------------------------
                GeoOwl.CalcAngleValue(editChosaData, rotateAngleToNorth, calcGeoInfo.GetOriginPos());

                // At this point every chart point has been rotated and is stored relative to the
                // chart origin, so the offsets below can be added straight to the origin's plane
                // coordinates.
                calcgeoInfoOriginMX = 0.0;
                calcgeoInfoOriginMY = 0.0;

                //-----------------------------------------------------------------------------
                // 原点の平面直角座標
                //-----------------------------------------------------------------------------
                if (GeoOwl.CalcMXMY(calcGeoInfo.OriginLon, calcGeoInfo.OriginLat, calcGeoInfo.Kei, out calcgeoInfoOriginMX,
                                                                          out calcgeoInfoOriginMY, isJapan))
                {
                    // MxmYLon and MxmYLat hold the origin's plane X and Y, not longitude/latitude,
                    // despite their names.
                    calcGeoInfo.MxmYLon = calcgeoInfoOriginMX;
                    calcGeoInfo.MxmYLat = calcgeoInfoOriginMY;
                }
                else
                {
                    throw new Exception(strMessage);
                }
                //-----------------------------------------------------------------------------
                // 平面直角座標⇒経緯度
                //-----------------------------------------------------------------------------
                for (int i = 0; i < editChosaData.GpsDataList.Count; i++)
                {
                    // Axes are swapped: chart Y is added to plane X (along the meridian) and chart
                    // X to plane Y. Course points are rounded before conversion, while the other
                    // lists below are rounded only when stored. The loop counts GpsDataList but
                    // indexes CourseList, so CourseList must be at least as long.
                    calcMX = Math.Round(calcGeoInfo.MxmYLon + editChosaData.CourseList[i].Y, Const.MXMY_ROUND_DIGIT);
                    calcMY = Math.Round(calcGeoInfo.MxmYLat + editChosaData.CourseList[i].X, Const.MXMY_ROUND_DIGIT);

                    if (CalcLatLon(calcMX, calcMY, calcGeoInfo.Kei, out mXmYLon, out mXmYLat, isJapan))
                    {
                        editChosaData.GpsDataList[i].PosLon = Math.Round(mXmYLon, Const.LONLAT_ROUND_DIGIT);
                        editChosaData.GpsDataList[i].PosLat = Math.Round(mXmYLat, Const.LONLAT_ROUND_DIGIT);
                        editChosaData.GpsDataList[i].MX = Math.Round(calcMX, Const.MXMY_ROUND_DIGIT);
                        editChosaData.GpsDataList[i].MY = Math.Round(calcMY, Const.MXMY_ROUND_DIGIT);
                    }
                    else
                    {
                        throw new Exception(strMessage);
                    }
                }

                for (int i = 0; i < editChosaData.RyubokuList.Count; i++)
                {
                    // Same axis swap for drifting-wood offsets: OffsetPosY goes to plane X and
                    // OffsetPosX goes to plane Y.
                    calcMX = calcGeoInfo.MxmYLon + editChosaData.RyubokuList[i].OffsetPosY;
                    calcMY = calcGeoInfo.MxmYLat + editChosaData.RyubokuList[i].OffsetPosX;

                    if (CalcLatLon(calcMX, calcMY, calcGeoInfo.Kei, out mXmYLon, out mXmYLat, isJapan))
                    {
                        editChosaData.RyubokuList[i].MxLon = Math.Round(mXmYLon, Const.LONLAT_ROUND_DIGIT);
                        editChosaData.RyubokuList[i].MxLat = Math.Round(mXmYLat, Const.LONLAT_ROUND_DIGIT);
                        editChosaData.RyubokuList[i].MxPosX = Math.Round(calcMX, Const.MXMY_ROUND_DIGIT);
                        editChosaData.RyubokuList[i].MxPosY = Math.Round(calcMY, Const.MXMY_ROUND_DIGIT);
                    }
                    else
                    {
                        throw new Exception(strMessage);
                    }
                }

                for (int i = 0; i < editChosaData.KuiList.Count; i++)
                {
                    // Same axis swap for stakes.
                    calcMX = calcGeoInfo.MxmYLon + editChosaData.KuiList[i].PosY;
                    calcMY = calcGeoInfo.MxmYLat + editChosaData.KuiList[i].PosX;

                    if (CalcLatLon(calcMX, calcMY, calcGeoInfo.Kei, out mXmYLon, out mXmYLat, isJapan))
                    {
                        editChosaData.KuiList[i].Lon = Math.Round(mXmYLon, Const.LONLAT_ROUND_DIGIT);
                        editChosaData.KuiList[i].Lat = Math.Round(mXmYLat, Const.LONLAT_ROUND_DIGIT);
                        editChosaData.KuiList[i].MX = Math.Round(calcMX, Const.MXMY_ROUND_DIGIT);
                        editChosaData.KuiList[i].MY = Math.Round(calcMY, Const.MXMY_ROUND_DIGIT);
                    }
                    else
                    {
                        throw new Exception(strMessage);
                    }
                }

                for (int i = 0; i < editChosaData.TrackList.Count; i++)
                {
                    // Same axis swap for track points.
                    calcMX = calcGeoInfo.MxmYLon + editChosaData.TrackList[i].PosY;
                    calcMY = calcGeoInfo.MxmYLat + editChosaData.TrackList[i].PosX;

                    if (CalcLatLon(calcMX, calcMY, calcGeoInfo.Kei, out mXmYLon, out mXmYLat, isJapan))
                    {
                        editChosaData.TrackList[i].Lon = Math.Round(mXmYLon, Const.LONLAT_ROUND_DIGIT);
                        editChosaData.TrackList[i].Lat = Math.Round(mXmYLat, Const.LONLAT_ROUND_DIGIT);
                        editChosaData.TrackList[i].MX = Math.Round(calcMX, Const.MXMY_ROUND_DIGIT);
                        editChosaData.TrackList[i].MY = Math.Round(calcMY, Const.MXMY_ROUND_DIGIT);
                    }
                    else
                    {
                        throw new Exception(strMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Every list has been written: rotated chart offsets, plane coordinates and
            // latitude/longitude.
            return true;
        }

        /// <summary>
        /// GPSデータリストコピー
        /// </summary>
        /// <param name="fromGpsDataList"></param>
        /// <param name="toGpsDataList"></param>
        public static void CopyGpsDataList(List<GpsData> fromGpsDataList, List<GpsData> toGpsDataList)
        {
            try
            {
                // Appends new objects to the destination without clearing it, so existing entries
                // stay in front of the copies.
                for (int n = 0; n < fromGpsDataList.Count; n++)
                {
                    // Each entry gets a new GpsData with the listed members copied one by one.
                    // Members not listed here keep the defaults from the constructor.
                    GpsData gpsData = new GpsData();

                    gpsData.PosLon = fromGpsDataList[n].PosLon;
                    gpsData.PosLat = fromGpsDataList[n].PosLat;
                    gpsData.MX = fromGpsDataList[n].MX;
                    gpsData.MY = fromGpsDataList[n].MY;
                    gpsData.Time = fromGpsDataList[n].Time;
                    gpsData.PDop = fromGpsDataList[n].PDop;
                    gpsData.Speed = fromGpsDataList[n].Speed;

                    //-----------------------------------------------------------------------------
                    // リストに追加
                    //-----------------------------------------------------------------------------
                    toGpsDataList.Add(gpsData);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 竜木情報リストコピー
        /// </summary>
        /// <param name="fromRyubokuList"></param>
        /// <param name="toRyubokuList"></param>
        public static void CopyRyubokuList(List<Ryuboku> fromRyubokuList, List<Ryuboku> toRyubokuList)
        {
            try
            {
                // Appends a new Ryuboku per source entry. Only the members assigned below are
                // copied, and reference-typed members such as the strings are shared with the
                // source.
                for (int n = 0; n < fromRyubokuList.Count; n++)
                {
                    Ryuboku ryuboku = new Ryuboku();

                    ryuboku.OffsetPosX = fromRyubokuList[n].OffsetPosX;
                    ryuboku.OffsetPosY = fromRyubokuList[n].OffsetPosY;
                    ryuboku.MxPosX = fromRyubokuList[n].MxPosX;
                    ryuboku.MxPosY = fromRyubokuList[n].MxPosY;
                    ryuboku.MxLon = fromRyubokuList[n].MxLon;
                    ryuboku.MxLat = fromRyubokuList[n].MxLat;
                    ryuboku.Power = fromRyubokuList[n].Power;
                    ryuboku.Motion = fromRyubokuList[n].Motion;
                    ryuboku.DipSize = fromRyubokuList[n].DipSize;
                    ryuboku.DipStrengthL = fromRyubokuList[n].DipStrengthL;
                    ryuboku.DipStrengthR = fromRyubokuList[n].DipStrengthR;
                    ryuboku.DipDistance = fromRyubokuList[n].DipDistance;
                    ryuboku.DipRow = fromRyubokuList[n].DipRow;
                    ryuboku.Count = fromRyubokuList[n].Count;
                    ryuboku.DipColumn = fromRyubokuList[n].DipColumn;
                    ryuboku.Dip3D = fromRyubokuList[n].Dip3D;
                    ryuboku.ContourWdith = fromRyubokuList[n].ContourWdith;
                    ryuboku.ContourHeight = fromRyubokuList[n].ContourHeight;
                    ryuboku.Remark = fromRyubokuList[n].Remark;
                    ryuboku.Type = fromRyubokuList[n].Type;
                    ryuboku.Depth = fromRyubokuList[n].Depth;
                    ryuboku.Direction = fromRyubokuList[n].Direction;
                    ryuboku.Status = fromRyubokuList[n].Status;
                    ryuboku.Comment = fromRyubokuList[n].Comment;
                    ryuboku.AngleDeg = fromRyubokuList[n].AngleDeg;
                    ryuboku.Size = fromRyubokuList[n].Size;

                    //-----------------------------------------------------------------------------
                    // リストに追加
                    //-----------------------------------------------------------------------------
                    toRyubokuList.Add(ryuboku);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 頂点リストコピー
        /// </summary>
        /// <param name="fromVertexList"></param>
        /// <param name="toVertexList"></param>
        public static void CopyVertexList(List<VertexList> fromVertexList, List<VertexList> toVertexList)
        {
            try
            {
                for (int n = 0; n < fromVertexList.Count; n++)
                {
                    // The new vertex is built from PosX/PosY, and the rest is set through
                    // toVertexList[n]. This addresses the new element only when the destination
                    // starts empty; otherwise index n points at an older entry.
                    toVertexList.Add(new VertexList(fromVertexList[n].PosX, fromVertexList[n].PosY));

                    // Lon, Lat, MX, MY and MxmYPos are copied after construction because the
                    // constructor takes only the chart position.
                    toVertexList[n].Lon = fromVertexList[n].Lon;
                    toVertexList[n].Lat = fromVertexList[n].Lat;
                    toVertexList[n].MX = fromVertexList[n].MX;
                    toVertexList[n].MY = fromVertexList[n].MY;
                    toVertexList[n].MxmYPos = fromVertexList[n].MxmYPos;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 位置座標リストコピー
        /// </summary>
        /// <param name="fromPointFList"></param>
        /// <param name="toPointFList"></param>
        public static void CopyPointFList(List<PointF> fromPointFList, List<PointF> toPointFList)
        {
            try
            {
                for (int n = 0; n < fromPointFList.Count; n++)
                {
                    // PointF is a value type, so each added point is independent of the source
                    // list.
                    PointF pointF = new PointF(fromPointFList[n].X, fromPointFList[n].Y);

                    toPointFList.Add(pointF);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 杭情報リストコピー
        /// </summary>
        /// <param name="fromKuiList"></param>
        /// <param name="toKuiList"></param>
        public static void CopyKuiList(List<Kui> fromKuiList, List<Kui> toKuiList)
        {
            try
            {
                for (int n = 0; n < fromKuiList.Count; n++)
                {
                    // Appends a new Kui per source entry with the nine listed members copied.
                    Kui kui = new Kui();
                    //---------------------------------------------------------------------------
                    // コピー
                    //---------------------------------------------------------------------------
                    kui.PosX = fromKuiList[n].PosX;
                    kui.PosY = fromKuiList[n].PosY;
                    kui.MX = fromKuiList[n].MX;
                    kui.MY = fromKuiList[n].MY;
                    kui.Lon = fromKuiList[n].Lon;
                    kui.Lat = fromKuiList[n].Lat;
                    kui.AngleDeg = fromKuiList[n].AngleDeg;
                    kui.KuiId = fromKuiList[n].KuiId;
                    kui.Type = fromKuiList[n].Type;
                    //---------------------------------------------------------------------------
                    // リストに追加
                    //---------------------------------------------------------------------------
                    toKuiList.Add(kui);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 経度をOWLで使用する座標に変換
        /// </summary>
        /// <param name="lon">補正前経度</param>
        /// <param name="lat">補正前緯度</param>
        /// <returns>補正後・OWLで使用する経度</returns>
        public static double Longitude(double lon, double lat, bool isJapan)
        {
            // With isJapan false, coordinates are used unchanged.
            if (isJapan == false)
            {
                return lon;
            }

            // (0, 0) is treated as "no position" and passed through uncorrected, so an empty fix
            // is not shifted to a non-zero spot.
            if (lon == 0 && lat == 0)
            {
                return lon;
            }

            // Otherwise the linear correction in ConvertGrobalToJapanLon is applied.
            return ConvertGrobalToJapanLon(lon, lat);
        }

        /// <summary>
        /// 緯度をOWLで使用する座標に変換
        /// </summary>
        /// <param name="lon">補正前経度</param>
        /// <param name="lat">補正前緯度</param>
        /// <returns>補正後・OWLで使用する緯度</returns>
        public static double Latitude(double lon, double lat, bool isJapan)
        {
            if (isJapan == false)
            {
                return lat;
            }

            // Same (0, 0) pass-through as Longitude, so both outputs stay zero together.
            if (lon == 0 && lat == 0)
            {
                return lat;
            }

            return ConvertGrobalToJapanLat(lon, lat);
        }

        /// <summary>
        /// 世界測地系 --> 日本測地系
        /// </summary>
        /// <param name="lon">世界測地系 経度</param>
        /// <param name="lat">世界測地系 緯度</param>
        /// <returns>日本測地系 経度</returns>
        public static double ConvertGrobalToJapanLon(double lon, double lat)
        {
            // A first-order linear correction: the longitude plus latitude and longitude terms
            // scaled by table entries 106 and 107, minus the constant at 108.
            return lon + lat * ResourceTables.GetDouble(106) + lon * ResourceTables.GetDouble(107) - ResourceTables.GetDouble(108);
        }

        /// <summary>
        /// 世界測地系 -> 日本測地系
        /// </summary>
        /// <param name="lon">世界測地系 経度</param>
        /// <param name="lat">世界測地系 緯度</param>
        /// <returns>日本測地系 緯度</returns>
        public static double ConvertGrobalToJapanLat(double lon, double lat)
        {
            // A first-order linear correction: the latitude plus its own term scaled by entry 109,
            // minus a longitude term scaled by entry 110, minus the constant at 111.
            return lat + lat * ResourceTables.GetDouble(109) - lon * ResourceTables.GetDouble(110) - ResourceTables.GetDouble(111);
        }

    }
}
