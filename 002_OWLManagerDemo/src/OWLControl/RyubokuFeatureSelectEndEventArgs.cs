/*
 * Carries the result of a Ryuboku area selection from a control to its handlers: the chosen
 * Ryuboku list, the selection Polygon, the display area value, the projection-area input flag with
 * its width and height, and flags for completion, vertex editing and scroll suppression. Many
 * properties are aliases over one backing field. RyubokuList, Ryubokus and SelectedRyuboku share
 * one list. RyubokuSelectPolygon, Polygon, SelectedPolygon and Geometry share one polygon.
 * DisplayArea, Area and SelectedArea share one number, and Width and Length mirror the projection
 * width and height. Writing through any alias changes what every other alias returns.
 */
using System;
using System.Collections.Generic;
using NetTopologySuite.Geometries;

namespace OWLManager.OWLControl
{
    /// <summary>
    /// 立木選択の終了時イベント用のクラス
    /// </summary>
    public class RyubokuFeatureSelectEndEventArgs : EventArgs
    {
        /// <summary>立木リスト</summary>
        private List<Acquisition.Ryuboku> _ryubokuList;
        /// <summary>立木リスト</summary>
        public List<Acquisition.Ryuboku> RyubokuList
        {
            // The getter returns the stored reference itself, so a handler that adds or removes
            // items also changes the list seen through Ryubokus and SelectedRyuboku.
            get { return _ryubokuList; }
            set { _ryubokuList = value; }
        }

        /// <summary>立木選択エリア</summary>
        private Polygon _ryubokuSelectPolygon;
        /// <summary>立木選択エリア</summary>
        public Polygon RyubokuSelectPolygon
        {
            get { return _ryubokuSelectPolygon; }
            set { _ryubokuSelectPolygon = value; }
        }

        /// <summary>選択時の表示エリア</summary>
        private double _displayArea;
        /// <summary>選択時の表示エリア</summary>
        public double DisplayArea
        {
            get { return _displayArea; }
            set { _displayArea = value; }
        }

        /// <summary>投影エリア指定か</summary>
        private bool _isProjectionAreaInput = false;
        /// <summary>投影エリア指定か</summary>
        public bool IsProjectionAreaInput
        {
            get { return _isProjectionAreaInput; }
            set { _isProjectionAreaInput = value; }
        }

        /// <summary>投影エリア指定の幅</summary>
        private double _projectionAreaInputWidth = 0;
        /// <summary>投影エリア指定の幅</summary>
        public double ProjectionAreaInputWidth
        {
            get { return _projectionAreaInputWidth; }
            set { _projectionAreaInputWidth = value; }
        }

        /// <summary>投影エリア指定の高さ</summary>
        private double _projectionAreaInputHeight = 0;
        /// <summary>投影エリア指定の高さ</summary>
        public double ProjectionAreaInputHeight
        {
            get { return _projectionAreaInputHeight; }
            set { _projectionAreaInputHeight = value; }
        }

        /// <summary>
        /// 選択時の表示エリア値が変更されたか
        /// </summary>
        private bool _isVertexEdit = false;
        /// <summary>
        /// 選択時の表示エリア値が変更されたか
        /// </summary>
        public bool IsVertexEdit
        {
            get { return this._isVertexEdit; }
            set { this._isVertexEdit = value; }
        }

        /// <summary>立木選択が完了したか</summary>
        private bool _completed = false;
        /// <summary>立木選択が完了したか</summary>
        public bool Completed
        {
            get { return _completed; }
            set { _completed = value; }
        }

        /// <summary>選択後に選択エリアへスクロールしないか</summary>
        private bool _suppressScroll = false;
        /// <summary>選択後に選択エリアへスクロールしないか</summary>
        public bool SuppressScroll
        {
            get { return _suppressScroll; }
            set { _suppressScroll = value; }
        }

        /// <summary>立木リスト</summary>
        public List<Acquisition.Ryuboku> Ryubokus
        {
            // Another name for RyubokuList over the same field; there is no separate list here.
            get { return _ryubokuList; }
            set { _ryubokuList = value; }
        }

        /// <summary>立木リスト</summary>
        public List<Acquisition.Ryuboku> SelectedRyuboku
        {
            get { return _ryubokuList; }
            set { _ryubokuList = value; }
        }

        /// <summary>立木選択エリア</summary>
        public Polygon Polygon
        {
            get { return _ryubokuSelectPolygon; }
            set { _ryubokuSelectPolygon = value; }
        }

        /// <summary>立木選択エリア</summary>
        public Polygon SelectedPolygon
        {
            get { return _ryubokuSelectPolygon; }
            set { _ryubokuSelectPolygon = value; }
        }

        /// <summary>立木選択エリア</summary>
        public Polygon Geometry
        {
            // Geometry, like Polygon and SelectedPolygon, reads and writes the same polygon as
            // RyubokuSelectPolygon.
            get { return _ryubokuSelectPolygon; }
            set { _ryubokuSelectPolygon = value; }
        }

        /// <summary>選択時の表示エリア</summary>
        public double Area
        {
            get { return _displayArea; }
            set { _displayArea = value; }
        }

        /// <summary>選択時の表示エリア</summary>
        public double SelectedArea
        {
            get { return _displayArea; }
            set { _displayArea = value; }
        }

        /// <summary>投影エリア指定か</summary>
        public bool IsInputArea
        {
            // Same flag as IsProjectionAreaInput, so setting either one sets both; the width and
            // height stay 0 unless a caller sets them, whatever this flag holds.
            get { return _isProjectionAreaInput; }
            set { _isProjectionAreaInput = value; }
        }

        /// <summary>投影エリア指定の幅</summary>
        public double Width
        {
            // Width maps to ProjectionAreaInputWidth and Length to ProjectionAreaInputHeight, so a
            // value of 30 written to Length is read back as 30 from ProjectionAreaInputHeight.
            get { return _projectionAreaInputWidth; }
            set { _projectionAreaInputWidth = value; }
        }

        /// <summary>投影エリア指定の高さ</summary>
        public double Length
        {
            get { return _projectionAreaInputHeight; }
            set { _projectionAreaInputHeight = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RyubokuFeatureSelectEndEventArgs()
        {
        }

        /// <summary>
        /// Stores the list and polygon references as passed, without copying them. It leaves every
        /// flag false and the projection width and height at 0. The parameterless constructor
        /// instead leaves the list and polygon null.
        /// </summary>
        public RyubokuFeatureSelectEndEventArgs(List<Acquisition.Ryuboku> ryubokuList, Polygon ryubokuSelectPolygon, double displayArea)
        {
            this._ryubokuSelectPolygon = ryubokuSelectPolygon;
            // Goes through the DisplayArea setter, which writes the same field that Area and
            // SelectedArea read.
            this.DisplayArea = displayArea;//エリアの値は立木選択を終えたエリア
            this._ryubokuList = ryubokuList;
        }
    }
}
