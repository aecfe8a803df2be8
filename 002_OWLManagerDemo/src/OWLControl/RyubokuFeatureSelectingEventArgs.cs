/*
 * Holds the figures reported while a Ryuboku selection is in progress: rotation angle, drawn area,
 * Ryuboku count, average density, summed and per-ha Zaiseki, perimeter and MaxTaihou. Every field
 * starts at 0 and the class computes nothing, so the sender must fill in each value itself.
 * ZaisekiHa, for instance, is not derived here from ZaisekiSum and Area. Several properties are
 * aliases: SelectedArea for Area, RyuubokuSuu and Count for RyubokuNum, and GokeiJyuuryou and
 * Volume for ZaisekiSum.
 */
using System;

namespace OWLManager.OWLControl
{
    /// <summary>
    /// 立木選択中のイベント用のクラス
    /// </summary>
    public class RyubokuFeatureSelectingEventArgs : EventArgs
    {
        /// <summary>描画時の回転角度</summary>
        private double _angle = 0;
        /// <summary>描画時の回転角度</summary>
        public double Angle
        {
            get { return _angle; }
            set { _angle = value; }
        }

        /// <summary>描画面積</summary>
        private double _area = 0;
        /// <summary>描画面積</summary>
        public double Area
        {
            get { return _area; }
            set { _area = value; }
        }

        /// <summary>立木数</summary>
        private int _ryubokuNum = 0;
        /// <summary>立木数</summary>
        public int RyubokuNum
        {
            // RyuubokuSuu and Count read and write this same int, so setting Count to 12 makes
            // RyubokuNum and RyuubokuSuu return 12 as well.
            get { return _ryubokuNum; }
            set { _ryubokuNum = value; }
        }

        /// <summary>平均密度</summary>
        private double _ryubokuMitsudo = 0;
        /// <summary>平均密度</summary>
        public double RyubokuMitsudo
        {
            // Stored as given and never recomputed from RyubokuNum and Area, so it stays 0 until a
            // sender sets it.
            get { return _ryubokuMitsudo; }
            set { _ryubokuMitsudo = value; }
        }

        /// <summary>在積(合計)</summary>
        private double _zaisekiSum = 0;
        /// <summary>在積(合計)</summary>
        public double ZaisekiSum
        {
            // GokeiJyuuryou and Volume are further names for this total, and no unit conversion
            // happens between them.
            get { return _zaisekiSum; }
            set { _zaisekiSum = value; }
        }

        /// <summary>在積(ha)</summary>
        private double _zaisekiHa = 0;
        /// <summary>在積(ha)</summary>
        public double ZaisekiHa
        {
            get { return _zaisekiHa; }
            set { _zaisekiHa = value; }
        }

        /// <summary>周囲長</summary>
        private double _perimeter = 0;
        /// <summary>周囲長</summary>
        public double Perimeter
        {
            get { return _perimeter; }
            set { _perimeter = value; }
        }

        /// <summary>最大対法</summary>
        private double _maxTaihou = 0;
        /// <summary>最大対法</summary>
        public double MaxTaihou
        {
            get { return _maxTaihou; }
            set { _maxTaihou = value; }
        }

        /// <summary>描画面積</summary>
        public double SelectedArea
        {
            // Shares _area with Area, so the two can never disagree.
            get { return _area; }
            set { _area = value; }
        }

        /// <summary>立木数</summary>
        public int RyuubokuSuu
        {
            get { return _ryubokuNum; }
            set { _ryubokuNum = value; }
        }

        /// <summary>立木数</summary>
        public int Count
        {
            get { return _ryubokuNum; }
            set { _ryubokuNum = value; }
        }

        /// <summary>在積(合計)</summary>
        public double GokeiJyuuryou
        {
            get { return _zaisekiSum; }
            set { _zaisekiSum = value; }
        }

        /// <summary>在積(合計)</summary>
        public double Volume
        {
            get { return _zaisekiSum; }
            set { _zaisekiSum = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RyubokuFeatureSelectingEventArgs()
        {

        }

    }
}
