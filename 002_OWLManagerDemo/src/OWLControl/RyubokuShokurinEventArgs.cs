/*
 * Carries the point at which a Ryuboku is to be added, as a PointF; AddPos and Coordinate read and
 * write the same stored value.
 */
using System;
using System.Drawing;

namespace OWLManager.OWLControl
{
    public class RyubokuShokurinEventArgs : EventArgs
    {
        /// <summary>追加位置 X+Y</summary>
        private PointF _addPos;

        /// <summary>追加位置 X+Y</summary>
        public PointF AddPos
        {
            get { return _addPos; }
            set { _addPos = value; }
        }


        /// <summary>追加位置 X+Y</summary>
        public PointF Coordinate
        {
            get { return _addPos; }
            set { _addPos = value; }
        }

        /// <summary>
        /// The only constructor, so the point must be supplied up front.
        /// </summary>
        public RyubokuShokurinEventArgs(PointF addPos)
        {
            this._addPos = addPos;
        }
    }

}
