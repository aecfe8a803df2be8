namespace Owl.Walker
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using Owl.Walker.Data;
    using OpenTK;

    /// <summary>
    /// フォームのコードビハインド部(3D表示専用)
    /// </summary>
    public partial class View3D : System.Windows.Forms.UserControl
    {
        #region 各種イベント関数
        /// <summary>
        /// 地盤の三角メッシュ番号を塗り分けたビットマップから、点の下にある地盤の高さを求める
        /// </summary>
        /// <param name="_point">空間中の"点"(この点のX,Z座標を使って地盤から高さを得る)</param>
        /// <param name="height">地盤の高さ(地盤に当たらなかったら_point.Y)</param>
        /// <returns>そこに地盤はあるかどうか</returns>
        private bool IsPointToFaceG(Vector3 _point, out float height)
        {
            int faceCount = groundVtk.Points.Length / ResourceArrays.GetInt32(15);
            float rate = rangeX;
            float beginX = rangeY;
            float beginZ = rangeDepth;
            int bmpWidth = canvasBitmap.Width;
            int bmpHeight = canvasBitmap.Height;
            int bmp_x = (int)(rate * (_point.X - beginX));
            int bmp_y = (int)(rate * (_point.Z - beginZ));

            // 地盤点が画像範囲内か？
            if ((bmp_x < 0) || (bmp_x > bmpWidth - 1) ||
               (bmp_y < 0) || (bmp_y > bmpHeight - 1)) {
                height = _point.Y;
                return false;
            }

            // ビットマップから色を求める
            Color col = canvasBitmap.GetPixel(bmp_x, bmp_y);
            // 色から三角メッシュの番号を求める
            byte[] identify = new byte[4];
            identify[0] = col.R;
            identify[1] = col.G;
            identify[2] = col.B;
            identify[3] = 0;
            int faceNo = BitConverter.ToInt32(identify, 0);

            // 三角メッシュから、walkThroughPointの高さを得る
            if (faceNo >= 1 && faceNo <= faceCount) {
                if (IsPointInFace(_point, faceNo - 1, out height)) {
                    return true;
                }
            }
            height = _point.Y;
            return false;
        }



        //-----------------------------------------------------------------
        /// <summary>
        /// 高さを地盤から取得する
        /// </summary>
        /// <param name="_point">空間中の"点"(この点のX,Z座標を使って地盤から高さを得る)</param>
        /// <returns>高さ(Y座標)</returns>
        private float GetHeightFromGround(Vector3 _point)
        {
            float height;
            if (!IsPointToFaceG(_point, out height)) { return _point.Y; }//あたり?
            return height;
        }


        //-----------------------------------------------------------------
        /// <summary>
        /// 高さを地盤から取得する
        /// </summary>
        /// <param name="_point">空間中の"点"(この点のX,Z座標を使って地盤から高さを得る)</param>
        /// <param name="_height">高さ</param>
        /// <returns>そこに地盤はあるかどうか</returns>
        private bool GetHeightFromGround(Vector3 _point, out float _height)
        {
            float height;
            if (!IsPointToFaceG(_point, out height)) { _height = _point.Y; return false; }//あたり?
            _height = height;
            return true;
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// 視線方向に合わせた縦向きの四角形の頂点を取得する
        /// </summary>
        /// <param name="_width">四角形の幅</param>
        /// <param name="_height">四角形の高さ</param>
        /// <returns>四角形の頂点(4点)</returns>
        private Vector3[] GetPlaneOfGroundXYZ(float _width, float _height)
        {
            float height = _height;
            float halfWidth = _width / ResourceArrays.GetSingle(6);

            // 底辺の両端を求める
            Vector3[] baseLine = new Vector3[2];
            baseLine[0] = RotateVector(new Vector3(-halfWidth, 0.0f, 0.0f));
            baseLine[1] = RotateVector(new Vector3(halfWidth, 0.0f, 0.0f));

            // 底辺を高さ分持ち上げて四角形にする
            Vector3[] plane = new Vector3[4];
            plane[3] = baseLine[1];
            plane[0] = baseLine[0];
            plane[1] = baseLine[0] + new Vector3(0.0f, height, 0.0f);
            plane[2] = baseLine[1] + new Vector3(0.0f, height, 0.0f);
            return plane;
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// 四角形の頂点をスキャン位置へ移動する
        /// </summary>
        /// <param name="_vertices">四角形の頂点(4点)</param>
        /// <param name="_scanPosIndex">スキャン位置の番号</param>
        /// <returns>移動後の頂点</returns>
        private Vector3[] MoveToScanPosition(Vector3[] _vertices, int _scanPosIndex)
        {
            ScanPosition scanPos = scanPositions[_scanPosIndex];
            float offsetX = scanPos.X;
            float offsetY = scanPos.Z;
            float offsetZ = -scanPos.Y;
            float lift = rangeZ / ResourceArrays.GetSingle(6);

            Vector3[] moved = new Vector3[4];
            for (int index = 0; index < 4; ++index)
            {
                moved[index].X = _vertices[index].X + offsetX;
                moved[index].Y = _vertices[index].Y + offsetY + lift;
                moved[index].Z = _vertices[index].Z + offsetZ;
            }
            return moved;
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// 点の真下(X,Z)が地盤の三角メッシュの中にあれば、その位置の地盤の高さを求める
        /// </summary>
        /// <param name="_point">空間中の"点"</param>
        /// <param name="_faceNo">三角メッシュの番号</param>
        /// <param name="height">地盤の高さ(三角メッシュの外なら_point.Y)</param>
        /// <returns>三角メッシュの中かどうか</returns>
        private bool IsPointInFace(Vector3 _point, int _faceNo, out float height)
        {
            Vector3 p0 = groundVertices[_faceNo * 3];
            Vector3 p1 = groundVertices[_faceNo * 3 + 1];
            Vector3 p2 = groundVertices[_faceNo * 3 + 2];
            float det = (p1.X - p0.X) * (p2.Z - p0.Z) - (p2.X - p0.X) * (p1.Z - p0.Z);
            float u = ((_point.X - p0.X) * (p2.Z - p0.Z) - (p2.X - p0.X) * (_point.Z - p0.Z)) / det;
            float v = ((p1.X - p0.X) * (_point.Z - p0.Z) - (_point.X - p0.X) * (p1.Z - p0.Z)) / det;
            if (!(u >= 0.0f && v >= 0.0f && u + v <= 1.0f)) {
                height = _point.Y;
                return false;
            }
            height = p0.Y + u * (p1.Y - p0.Y) + v * (p2.Y - p0.Y);
            return true;
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// 視線方向(画面の横方向)に合わせてベクトルを回転する
        /// </summary>
        /// <param name="_vector">視点座標系のベクトル</param>
        /// <returns>空間中のベクトル</returns>
        private Vector3 RotateVector(Vector3 _vector)
        {
            return Vector3.Transform(pos_Calc(_vector, PitchAngle), ProjectionMatrix);
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            // GLControl領域の生成
            this.glControl = new OpenTK.GLControl();
            this.SuspendLayout();

            #region GLControl_view
            this.glControl.BackColor = Color.Black;
            this.glControl.Dock = DockStyle.Fill;
            this.glControl.Location = new System.Drawing.Point(0, 0);
            this.glControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.glControl.Name = "glControl_view";
            this.glControl.Size = new System.Drawing.Size(176, 177);
            this.glControl.TabIndex = 0;
            this.glControl.VSync = false;
            this.glControl.Resize += new System.EventHandler(this.glControl_view_Resize);
            this.glControl.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawScene);
            #endregion

            #region View3D
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.glControl);
            this.Font = new System.Drawing.Font("@Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TextInput";
            this.Size = new System.Drawing.Size(176, 177);
            this.ResumeLayout(false);
            #endregion
        }
        #endregion

        #region 変数と定数

        #region ビット番号
        /// <summary>
        /// 三角点状態に使うビットフラグ
        /// </summary>
        public enum Flag
        {
            /// <summary>
            /// 初期値
            /// </summary>
            CLEAR = 0,
            /// <summary>
            /// マウスに触ると点灯
            /// </summary>
            HILIGHT = 0x1,
            /// <summary>
            /// 選択済み
            /// </summary>
            SELECTED = 0x2,
            KANBATU = 0x4,
            /// <summary>
            /// 選択中
            /// </summary>
            SELECTING = 0x8,
            /// <summary>
            /// 削除
            /// </summary>
            DELETE = 0x10,

            PENDING = 0x20,

            KYOKAI = 0x40
        }
        #endregion

        #region 列挙型
        public enum eCurrentPositionType
        {
            SET_POSITION = 0,
            ON_THE_WAY_WALKTHROUGH_MOVE = 1,
            SetPlyerPosition = 2,
            MOVE_POSITION = 3,
            SCAN_POSITION = 4,
        }

        public enum eGoPosWalkType
        {
            WALK_AND_TURN = 0,
            TURN_AND_WALK = 1,
            WALK_FORWARD = 2,
            GO_FORWARD_SLOWLY = 3,
        }

        public enum eJumpToPosType
        {
            NONE = 0,
            PAST = 1,
            JUMP = 2,
        }

        public enum eKeyOpe
        {
            None = 0,
            CAMERA_UP = 1,
            CAMERA_DOWN = 2,
            CAMERA_LEFT = 3,
            CAMERA_RIGHT = 4,
            CAMERA_ORIGINAL = 5,
            WALK_FORWARD = 6,
            WALK_BACKWARD = 7,
            TURN_LEFT = 8,
            TURN_RIGHT = 9,
            WalkThroughStart = 10,
            WalkThroughPauseResume = 11,
            WalkThroughStop = 12,
            POSITION_ORIGINAL = 13,
            POSITION_TREE = 14,
            POSITION_SAVE = 15,
            POSITION_LOAD = 16,
            MOVE_RIGHT = 17,
            MOVE_LEFT = 18,
            MOVE_UP = 19,
            MOVE_DOWN = 20,
            MOVE_FORWARD = 21,
            MOVE_BACKWARD = 22,
            MOVE_GROUNDPOINT = 23,
            MOVE_SCANPOS = 24,
            MOVE_TREE = 25,
        }

        public enum eStatus
        {
            STOP = 0,
            TOUR_START = 1,
            TOUR_TURN = 2,
            TOUR_WALK = 3,
            TOUR_WALK_AND_TURN = 4,
            TOUR_RETURN = 5,
            GOPOS_WALK = 6,
            MANUAL_WALK = 7,
            JUMP_TO_TREEPOS = 8,
            MOVE_START = 9,
            JUMP_TO_POS = 10,
        }

        public enum eWalkThroughType
        {
            ScanPostion = 0,
            ChosaAreaLine = 1,
        }

        public enum eWalkThroughMode
        {
            None = 0,
            WalkThrough = 1,
            Move = 2,
        }
        #endregion

        #region デリゲート
        public delegate void ChangeComboBoxIndex_RyubokuIDDelegate(int newTreeID, bool comboBoxSelectEventFlag);

        public delegate void ChangeComboBoxIndex_ScanPosDelegate(int newSelectedScanPosID, bool comboBoxSelectEventFlag);

        public delegate void UpdateZoomRateMenuTitleTextDelegate();

        private delegate void ListChangedHandler<T>(int id, List<T> items, int index, bool flag) where T : struct;
        #endregion

        #region 内部クラス
        internal class MarkerInfo
        {
            public Color fillColor;
            public Brush fillBrush;
        }

        internal class RenderSettings
        {
            public bool isHighlighted;
            public bool isPending;
            public bool isSelectable;
        }

        private struct ColorBytes
        {
            public byte red;
            public byte green;
            public byte blue;
            public byte alpha;
        }
        #endregion

        #endregion

        /// <summary>
        /// 立木IDから立木リスト上の番号を得る
        /// </summary>
        /// <param name="id">立木ID</param>
        /// <returns>立木リスト上の番号(見つからなかったら-1)</returns>
        public int convertToTreeId(int id)
        {
            for (int index = 0; index < this.treeInfos.Count; ++index)
            {
                if (this.treeInfos[index].Id == id)
                {
                    return index;
                }
            }
            return -1;
        }

        public int convertFromTreeId(int id)
        {
            return this.treeInfos[id].Id;
        }


        /// <summary>
        /// 画面切り取り
        /// </summary>
        public void ScreenCapture()
        {
            try{
            System.Drawing.Size cropSize = this.glControl.Size;
            int x = cropSize.Width;
            int y = this.glControl.Size.Height;
            using (Bitmap bitmap = new Bitmap(x, y)) {
                Graphics graphics = Graphics.FromImage(bitmap);
                graphics.CopyFromScreen(this.glControl.PointToScreen(new Point(0, 0)), new Point(0, 0), bitmap.Size);
                graphics.Dispose();
                using (SaveFileDialog saveImageFileDialog1 = new SaveFileDialog()) {
                    saveImageFileDialog1.Title = "画面キャプチャの保存先";
                    if (saveImageFileDialog1.ShowDialog() == DialogResult.OK) {
                        try {
                            // png形式の画像として、指定したファイル名で保存
                            bitmap.Save(saveImageFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Png);
                        }
                        catch {
                        MessageBox.Show("ファイルの書き込みに失敗しました。",
                            "書き込みエラー",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        }
                    }
                }
            }
            }catch (Exception e){ throw e; }
        }


        #region Dispose
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"> マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
