using System.Drawing;
using System.Xml.Serialization;

namespace OWLManager.Acquisition
{
    /// <summary>
    /// 頂点情報（調査範囲の頂点座標）
    /// </summary>
    public class VertexList
    {
        private float posX = 0;
        private float posY = 0;
        private double lon = 0;
        private double lat = 0;
        private double mx = 0;
        private double my = 0;
        private PointF mxmYPos = new PointF();

        /// <summary>
        /// 投影座標X
        /// </summary>
        public float PosX
        {
            get { return posX; }
            set { posX = value; }
        }

        /// <summary>
        /// 投影座標Y
        /// </summary>
        public float PosY
        {
            get { return posY; }
            set { posY = value; }
        }

        /// <summary>
        /// 経度
        /// </summary>
        public double Lon
        {
            get { return lon; }
            set { lon = value; }
        }

        /// <summary>
        /// 緯度
        /// </summary>
        public double Lat
        {
            get { return lat; }
            set { lat = value; }
        }

        /// <summary>
        /// 平面直角座標X
        /// </summary>
        public double MX
        {
            get { return mx; }
            set { mx = value; }
        }

        /// <summary>
        /// 平面直角座標Y
        /// </summary>
        public double MY
        {
            get { return my; }
            set { my = value; }
        }

        /// <summary>
        /// 平面直角座標上の位置
        /// </summary>
        public PointF MxmYPos
        {
            get { return mxmYPos; }
            set { mxmYPos = value; }
        }

        [XmlIgnore]
        public double Longitude
        {
            get { return lon; }
            set { lon = value; }
        }

        [XmlIgnore]
        public double Latitude
        {
            get { return lat; }
            set { lat = value; }
        }

        public VertexList()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="posX">投影座標X</param>
        /// <param name="posY">投影座標Y</param>
        public VertexList(float posX, float posY)
        {
            this.posX = posX;
            this.posY = posY;
        }
    }
}
