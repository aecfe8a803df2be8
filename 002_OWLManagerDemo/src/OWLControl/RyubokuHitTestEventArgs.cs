/*
 * Passes a Ryuboku hit test between a control and its handlers. It carries the Shift, Ctrl and Q
 * key states, whether a drag is under way, and the list of selected Ryuboku indices. The only
 * constructor takes that list, and handlers work on it directly. ControlPressed and CtrlPressed
 * are aliases of IsCtrlKeyDown, and ShiftPressed is an alias of IsShiftKeyDown.
 */
using System;
using System.Collections.Generic;

namespace OWLManager.OWLControl
{
    /// <summary>
    /// 立木のヒットテスト用のイベントを引き渡す為のクラス
    /// </summary>
    public class RyubokuHitTestEventArgs : EventArgs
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

        /// <summary>
        /// Qキーが下がっているか かつ
        /// 境界立地上のとき: trueのとき単木化する
        /// </summary>
        bool _isQKeyDown = false;

        /// <summary>
        /// Qキーが下がっているか かつ
        /// 境界立上のとき: trueのとき単木化する
        /// </summary>
        public bool IsQKeyDown
        {
            get { return _isQKeyDown; }
            set { _isQKeyDown = value; }
        }

        /// <summary>選択された立木リスト</summary>
        private List<int> _selectedRyubokuList = new List<int>();
        /// <summary>選択された立木リスト</summary>
        public List<int> SelectedRyubokuList
        {
            // There is no setter, but the list itself is mutable: items added or removed here
            // change the list the caller passed in.
            get { return this._selectedRyubokuList; }
        }

        /// <summary>コントロールキーが下がっているか</summary>
        public bool ControlPressed
        {
            // Writing ControlPressed also changes CtrlPressed and IsCtrlKeyDown, since all three
            // use _isCtrlKeyDown.
            get { return this._isCtrlKeyDown; }
            set { this._isCtrlKeyDown = value; }
        }

        /// <summary>コントロールキーが下がっているか</summary>
        public bool CtrlPressed
        {
            get { return this._isCtrlKeyDown; }
            set { this._isCtrlKeyDown = value; }
        }

        /// <summary>シフトキーが下がっているか</summary>
        public bool ShiftPressed
        {
            get { return this._isShiftKeyDown; }
            set { this._isShiftKeyDown = value; }
        }

        /// <summary>立木をドラッグ中か</summary>
        bool _dragging = false;
        /// <summary>立木をドラッグ中か</summary>
        public bool Dragging
        {
            get { return this._dragging; }
            set { this._dragging = value; }
        }

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="selectedRyubokuList">選択された立木リスト</param>
        public RyubokuHitTestEventArgs(List<int> selectedRyubokuList)
        {
            // Replaces the empty list from the field initializer with the caller's reference;
            // passing null leaves SelectedRyubokuList null.
            this._selectedRyubokuList = selectedRyubokuList;
        }

        #endregion
    }
}
