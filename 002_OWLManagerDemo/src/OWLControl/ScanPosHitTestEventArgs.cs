/*
 * Passes a scan position hit test to its handlers. It carries the Shift and Ctrl key states, the
 * selected scan position indices, and lists of Chosa XY points, GpsData values and OWL file names.
 * Every list starts empty, and each setter replaces the whole list reference, including with null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OWLManager.UT;

namespace OWLManager.OWLControl
{
    /// <summary>
    /// スキャン位置のヒットテスト用のイベントを引き渡す為のクラス
    /// </summary>
    public class ScanPosHitTestEventArgs : EventArgs
    {
        /// <summary>シフトキーが下がっているか</summary>
        bool _isShiftKeyDown = false;
        /// <summary>シフトキーが下がっているか</summary>
        public bool IsShiftKeyDown
        {
            get { return this._isShiftKeyDown; }
            set { this._isShiftKeyDown = value; }
        }

        /// <summary>コントロールキーが下がっているか</summary>
        bool _isCtrlKeyDown = false;
        /// <summary>コントロールキーが下がっているか</summary>
        public bool IsCtrlKeyDown
        {
            get { return this._isCtrlKeyDown; }
            set { this._isCtrlKeyDown = value; }
        }

        /// <summary>選択されたスキャン位置リスト</summary>
        private List<int> _selectedScanPosList = new List<int>();
        /// <summary>選択されたスキャン位置リスト</summary>
        public List<int> SelectedScanPosList
        {
            // Coordinate returns this same List<int>, so assigning either property replaces the
            // list seen through both.
            get { return _selectedScanPosList; }
            set { _selectedScanPosList = value; }
        }

        /// <summary>選択されたスキャン位置リスト</summary>
        public List<int> Coordinate
        {
            // Another name for SelectedScanPosList; it returns the int index list, not coordinate
            // points.
            get { return _selectedScanPosList; }
            set { _selectedScanPosList = value; }
        }

        /// <summary>調査位置XYリスト</summary>
        private List<PointF> _chosaXYList = new List<PointF>();
        /// <summary>調査位置XYリスト</summary>
        public List<PointF> ChosaXYList
        {
            // Nothing here ties this list's length or order to SelectedScanPosList, LonLatList or
            // OwlFileName, because each list is set separately.
            get { return _chosaXYList; }
            set { _chosaXYList = value; }
        }

        /// <summary>緯度経度リスト</summary>
        private List<UT.GpsData> _lonlatList = new List<UT.GpsData>();
        /// <summary>緯度経度リスト</summary>
        public List<UT.GpsData> LonLatList
        {
            get { return _lonlatList; }
            set { _lonlatList = value; }
        }

        /// <summary>OWLファイル名</summary>
        private List<string> _owlFileName = new List<string>();
        /// <summary>OWLファイル名</summary>
        public List<string> OwlFileName
        {
            get { return _owlFileName; }
            set { _owlFileName = value; }
        }
    }
}
