/*
 * Tracks one Ryuboku being moved so the move can be committed or undone. The constructor records
 * the Ryuboku's current X and Y and sets its Moved flag. SetNewPosition, also reached through
 * MoveTo, writes the final coordinates. ResetPosition, also reached through Cancel, restores the
 * recorded ones, and both methods clear the flag. SetMovingPosition only updates the in-progress
 * MovingPosX and MovingPosY. The list constructor moves only element 0, and an empty list throws
 * from the List indexer before anything is recorded.
 */
namespace OWLManager.OWLControl
{
    /// <summary>
    /// 移動させた立木の情報を保持するためのクラス
    /// </summary>
    public class RyubokuMoveInfo
    {
        /// <summary>
        /// 移動させた立木
        /// </summary>
        private Acquisition.Ryuboku _moveRyuboku;

        /// <summary>
        /// 移動させた立木
        /// </summary>
        public Acquisition.Ryuboku MoveRyuboku
        {
            get { return _moveRyuboku; }
        }

        /// <summary>
        /// 移動させた立木
        /// </summary>
        public Acquisition.Ryuboku Ryuboku
        {
            get { return _moveRyuboku; }
        }

        /// <summary>
        /// 移動前の位置
        /// </summary>
        private float _originalPosX;

        /// <summary>
        /// 移動前の位置
        /// </summary>
        private float _originalPosY;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RyubokuMoveInfo(Acquisition.Ryuboku moveRyuboku)
        {
            this._moveRyuboku = moveRyuboku;
            // The original position is captured only here. After MoveTo(15, 25) on a Ryuboku
            // created at (10, 20), Cancel still puts it back at (10, 20).
            this._originalPosX = this._moveRyuboku.X;
            this._originalPosY = this._moveRyuboku.Y;
            //移動状態にする
            this._moveRyuboku.SetFlag(Acquisition.Ryuboku.Flag.Moved, true);
        }

        /// <summary>
        /// コンストラクタ（選択された立木の先頭を移動させる）
        /// </summary>
        public RyubokuMoveInfo(System.Collections.Generic.List<Acquisition.Ryuboku> moveRyubokuList)
            : this(moveRyubokuList[0])
        {
        }

        /// <summary>
        /// 移動を取り消す
        /// </summary>
        public void Cancel()
        {
            this.ResetPosition();
        }

        /// <summary>
        /// 指定位置へ移動する
        /// </summary>
        /// <param name="newPosX">設定X位置</param>
        /// <param name="newPosY">設定Y位置</param>
        public void MoveTo(float newPosX, float newPosY)
        {
            this.SetNewPosition(newPosX, newPosY);
        }

        /// <summary>
        /// 位置を元に戻す
        /// </summary>
        public void ResetPosition()
        {
            this._moveRyuboku.SetFlag(Acquisition.Ryuboku.Flag.Moved, false);
            this._moveRyuboku.X = this._originalPosX;
            this._moveRyuboku.Y = this._originalPosY;
        }

        /// <summary>
        /// 新しい位置を設定する
        /// </summary>
        /// <param name="newPosX">設定X位置</param>
        /// <param name="newPosY">設定Y位置</param>
        public void SetNewPosition(float newPosX, float newPosY)
        {
            this._moveRyuboku.X = newPosX;
            this._moveRyuboku.Y = newPosY;
            this._moveRyuboku.SetFlag(Acquisition.Ryuboku.Flag.Moved, false);
        }

        /// <summary>
        /// 移動中の立木座標を設定する
        /// </summary>
        /// <param name="movingPosX">移動中のX位置</param>
        /// <param name="movingPosY">移動中のY位置</param>
        public void SetMovingPosition(float movingPosX, float movingPosY)
        {
            // Leaves X, Y and the Moved flag untouched, so these values play no part in a later
            // ResetPosition or SetNewPosition.
            this._moveRyuboku.MovingPosX = movingPosX;
            this._moveRyuboku.MovingPosY = movingPosY;
        }

    }
}
