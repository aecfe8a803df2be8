using System;
using System.Xml.Serialization;

namespace OWLManager.UT
{
    /// <summary>
    /// GPSデータ（スキャン位置の経緯度・平面直角座標）
    /// </summary>
    public class GpsData
    {
        private double latitude = 0;
        private double longitude = 0;
        private double elevationH = 0;
        private double elevationOrthometricH = 0;
        private double elevationOrthometricH2 = 0;
        private double mercatorX = 0;
        private double mercatorY = 0;
        private string kei = string.Empty;
        private DateTime time = DateTime.MinValue;
        private double pDop = 0;
        private double speed = 0;

        /// <summary>
        /// 緯度
        /// </summary>
        public double Latitude
        {
            get { return latitude; }
            set { latitude = value; }
        }

        /// <summary>
        /// 経度
        /// </summary>
        public double Longitude
        {
            get { return longitude; }
            set { longitude = value; }
        }

        /// <summary>
        /// 楕円体高
        /// </summary>
        public double ElevationH
        {
            get { return elevationH; }
            set { elevationH = value; }
        }

        /// <summary>
        /// 標高
        /// </summary>
        public double ElevationOrthometricH
        {
            get { return elevationOrthometricH; }
            set { elevationOrthometricH = value; }
        }

        /// <summary>
        /// 標高2
        /// </summary>
        public double ElevationOrthometricH2
        {
            get { return elevationOrthometricH2; }
            set { elevationOrthometricH2 = value; }
        }

        /// <summary>
        /// 平面直角座標X
        /// </summary>
        public double MercatorX
        {
            get { return mercatorX; }
            set { mercatorX = value; }
        }

        /// <summary>
        /// 平面直角座標Y
        /// </summary>
        public double MercatorY
        {
            get { return mercatorY; }
            set { mercatorY = value; }
        }

        /// <summary>
        /// 平面直角座標系（系番号）
        /// </summary>
        public string Kei
        {
            get { return kei; }
            set { kei = value; }
        }

        /// <summary>
        /// 測位時刻
        /// </summary>
        public DateTime Time
        {
            get { return time; }
            set { time = value; }
        }

        /// <summary>
        /// PDOP
        /// </summary>
        public double PDop
        {
            get { return pDop; }
            set { pDop = value; }
        }

        /// <summary>
        /// 速度
        /// </summary>
        public double Speed
        {
            get { return speed; }
            set { speed = value; }
        }

        [XmlIgnore]
        public double Lat
        {
            get { return latitude; }
            set { latitude = value; }
        }

        [XmlIgnore]
        public double Lon
        {
            get { return longitude; }
            set { longitude = value; }
        }

        [XmlIgnore]
        public double PosLat
        {
            get { return latitude; }
            set { latitude = value; }
        }

        [XmlIgnore]
        public double PosLon
        {
            get { return longitude; }
            set { longitude = value; }
        }

        [XmlIgnore]
        public double MX
        {
            get { return mercatorX; }
            set { mercatorX = value; }
        }

        [XmlIgnore]
        public double MY
        {
            get { return mercatorY; }
            set { mercatorY = value; }
        }

        [XmlIgnore]
        public double Mx
        {
            get { return mercatorX; }
            set { mercatorX = value; }
        }

        [XmlIgnore]
        public double My
        {
            get { return mercatorY; }
            set { mercatorY = value; }
        }

        public GpsData()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="latitude">緯度</param>
        /// <param name="longitude">経度</param>
        /// <param name="elevationH">楕円体高</param>
        /// <param name="elevationOrthometricH">標高</param>
        public GpsData(double latitude, double longitude, double elevationH, double elevationOrthometricH)
        {
            this.latitude = latitude;
            this.longitude = longitude;
            this.elevationH = elevationH;
            this.elevationOrthometricH = elevationOrthometricH;
        }
    }
}
