/*
 * Holds one set of Ryuboku property values in plain fields so they can be passed around and copied
 * as a unit. Measurements are floats in 1 cm units according to the field comments, the species
 * and status are int indices, and the flags default to false. Nothing is validated or clamped, and
 * IsEmpty is the only derived value.
 */
namespace OWLManager.OWLControl
{
    /// <summary>
    /// 標準立木プロパティクラスのDataContainer。
    /// 由来区分画面の現在値を標準立木プロパティにコピーするなどの操作用に。
    /// </summary>
    public class RyubokuPropertyContainer
    {
        /// <summary>調査長径 [1cm]</summary>
        private float _chokei = 0;
        /// <summary>調査長径 [1cm]</summary>
        public float Chokei
        {
            get { return _chokei; }
            set { _chokei = value; }
        }

        /// <summary>実測長径 [1cm]</summary>
        private float _jisokuChokei = 0;
        /// <summary>実測長径 [1cm]</summary>
        public float JisokuChokei
        {
            get { return _jisokuChokei; }
            set { _jisokuChokei = value; }
        }

        /// <summary>隣接木長 [1cm]</summary>
        private float _rinjyakuCho = 0;
        /// <summary>隣接木長 [1cm]</summary>
        public float RinjyakuCho
        {
            get { return _rinjyakuCho; }
            set { _rinjyakuCho = value; }
        }

        /// <summary>隣接木短 [1cm]</summary>
        private float _rinjyakuTan = 0;
        /// <summary>隣接木短 [1cm]</summary>
        public float RinjyakuTan
        {
            get { return _rinjyakuTan; }
            set { _rinjyakuTan = value; }
        }

        /// <summary>所属樹冠立木番号 => Ryuboku.ChosaId</summary>
        private int _yachoRYubokuNo = -1;
        /// <summary>所属樹冠立木番号 => Ryuboku.ChosaId</summary>
        public int YachoRYubokuNo
        {
            // Unlike the other numeric fields, this one starts at -1 rather than 0, so a fresh
            // container does not hold 0 here.
            get { return _yachoRYubokuNo; }
            set { _yachoRYubokuNo = value; }
        }

        /// <summary>樹高 [1cm]</summary>
        private float _jyuko = 0;
        /// <summary>樹高 [1cm]</summary>
        public float Jyuko
        {
            get { return _jyuko; }
            set { _jyuko = value; }
        }

        /// <summary>枝下高 [1cm]</summary>
        private float _yadaka = 0;
        /// <summary>枝下高 [1cm]</summary>
        public float Yadaka
        {
            get { return _yadaka; }
            set { _yadaka = value; }
        }

        /// <summary>間伐か? true: 間伐</summary>
        private bool _isKanbatu;
        /// <summary>間伐か? true: 間伐</summary>
        public bool IsKanbatu
        {
            // The bool flags have no written default, so they start false. Nothing here stops
            // IsKanbatu, IsPending, IsKyokai and IsDelete from all being true at once.
            get { return _isKanbatu; }
            set { _isKanbatu = value; }
        }

        /// <summary>保留か? true: 保留</summary>
        private bool _isPending;
        /// <summary>保留か? true: 保留</summary>
        public bool IsPending
        {
            get { return _isPending; }
            set { _isPending = value; }
        }

        /// <summary>境界木か? true: 境界木</summary>
        private bool _isKyokai;
        /// <summary>境界木か? true: 境界木</summary>
        public bool IsKyokai
        {
            get { return _isKyokai; }
            set { _isKyokai = value; }
        }

        /// <summary>削除か? true: 削除</summary>
        private bool _isDelete;
        /// <summary>削除か? true: 削除</summary>
        public bool IsDelete
        {
            get { return _isDelete; }
            set { _isDelete = value; }
        }

        /// <summary>樹種区分 [Acquisition.Ryuboku.TreeSpecies.Jyusyu]</summary>
        private int _jyushuIndex = 0;
        /// <summary>樹種区分 [Acquisition.Ryuboku.TreeSpecies.Jyusyu]</summary>
        public int JyushuIndex
        {
            // Stored as a plain int with no range check, so any value, including a negative one,
            // is kept as given.
            get { return _jyushuIndex; }
            set { _jyushuIndex = value; }
        }

        /// <summary>立木状態区分 [Acquisition.Ryuboku.TreeCondision]</summary>
        private int _statusIndex = 0;
        /// <summary>立木状態区分 [Acquisition.Ryuboku.TreeCondision]</summary>
        public int StatusIndex
        {
            get { return _statusIndex; }
            set { _statusIndex = value; }
        }

        /// <summary>コメント</summary>
        private string _comment = string.Empty;
        /// <summary>コメント</summary>
        public string Comment
        {
            // Starts as an empty string, but the setter accepts null, so readers cannot assume the
            // value is non-null.
            get { return _comment; }
            set { _comment = value; }
        }

        /// <summary>
        /// A dialog-side flag only; it does not feed into IsEmpty or any other field here.
        /// </summary>
        private bool _convertRyubokuToKui;
        /// <summary>立木を杭に変更するか (プロパティダイアログ用)</summary>
        public bool ConvertRyubokuToKui
        {
            get { return this._convertRyubokuToKui; }
            set { this._convertRyubokuToKui = value; }
        }

        /// <summary>数値が入力されていないか (調査長径・樹高・枝下高がすべて 0)</summary>
        public bool IsEmpty
        {
            // Only these three fields are checked, using exact float comparison. Chokei 0.5 with
            // Jyuko and Yadaka at 0 gives false. Chokei, Jyuko and Yadaka all at 0 gives true,
            // even if JisokuChokei is 12 or the flags or Comment are set.
            get { return this._chokei == 0 && this._jyuko == 0 && this._yadaka == 0; }
        }
    }
}
