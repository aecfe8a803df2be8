/*
 * Holds one tree record: three kinds of position, measured sizes, volume and biomass, a status id,
 * a bitmask of state flags and many extra attributes. Most values live in private fields that a
 * large set of alias properties read and write under other names, so a write through any alias
 * shows through all the others. The aliases carry XmlIgnore, so XmlSerializer writes each such
 * value only under its primary property. State bits are turned on and off through SetStatusFlag
 * and read by masking the flag field. Display values truncate a field to a fixed number of decimal
 * places and format it with that same count.
 */
using System;
using OWLManager.UT;
using System.Xml.Serialization;

namespace OWLManager.Acquisition
{
    /// <summary>
    /// 立木情報クラス
    /// </summary>
    public partial class Ryuboku
    {
		/// <summary>
		/// These are the decimal places kept by the matching GetFloor* method and used in its "F"
		/// format string. Only BiomassDigit has a setter, and ZaisekiDigit keeps four places where
		/// the size fields keep one.
		/// </summary>
		private int _ChokeiDigit = 1;
		private int _JyukoDigit = 1;
		private int _EdashitakoDigit = 1;
		private int _YadakaDigit = 1;
		private int _ZaisekiDigit = 4;
		private int _BiomassDigit = 2;
		private int _MikisyuDigit = 1;

        /// <summary>
        /// Also written through Id, ID, No, NO, Number and distance, so every one of those names
        /// changes this one value.
        /// </summary>
        private int _ryubokuId = 0;     //立木ID
        private string _jyushuName = string.Empty;  //樹種名
        // 投影座標、メートル単位
        private float _posX = 0;        //投影座標X
        private float _posY = 0;        // 投影座標Y
        private float _movingPosX = 0;  // 投影座標(移動中)X
        private float _movingPosY = 0;  // 投影座標(移動中)Y
        // 緯度経度
        private double _lon = 0;        //経度座標
        private double _lat = 0;        // 緯度座標
        // DM座標
        private double _mx = 0;        // DM座標X(メートル)
        private double _my = 0;        // DM座標Y(メートル)

        /// <summary>
        /// Read by Diameter, by Time (as a double), by GetZ5 and GetFloorChokei, and through
        /// GetFloorChokei by GetKatuyakuChokei, so a new diameter changes all of them at once.
        /// </summary>
        private float _chokei = 0;      //直径


        private float _jyuko = 0;       //樹高
        private float _edashitako = 0;  //枝下高   // やだか　ではなく、えだしただか　
        private float _yadaka = 0;      //矢高
        private float _groundZ = 0;     // 高さ

        private int _jyushuId = 0;      //樹種ID
        /// <summary>
        /// A single status value, kept apart from the bit flags in _statusFlag. IsDead compares it
        /// with Const.RYUBOKU_STATUS_KOSON, and Status, ExemptType and Category are aliases for it.
        /// </summary>
        private int _statusId = Const.RYUBOKU_STATUS_NORMAL;        //状態ID
        private float _zaiseki = 0;     //幹材積
        /// <summary>
        /// Aliased as UsableVolume, RiyoZaiseki and ClassVolume. GetFloorKatuyakuZaiseki truncates
        /// it with the same ZaisekiDigit as the raw volume.
        /// </summary>
        private float _katuyakuZaiseki = 0;   // 有効数字が確定した幹材積

		/// <summary>
		/// Bitmask of Flag values. Flags replaces it whole, while Depth, Width, BaseFlag and
		/// AreaKey turn single bits (PENDING, KYOKAI, KANBATU, DELETE) on or off through
		/// SetStatusFlag.
		/// </summary>
		private uint _statusFlag = 0;
        /// <summary>
        /// Aliased as Reading. It is truncated with the diameter's digit count, not a count of its
        /// own.
        /// </summary>
        private float _measuredChokei = 0;
        /// <summary>
        /// Starts at -1, while the other numeric fields start at 0. Ryubokuno is an int alias for
        /// it; Grade exposes it as a float and truncates on set, so 3.7 stores 3.
        /// </summary>
        private int _yachoRyubokuNo = -1;
        private float _rinjyakuCho = 0;
        private float _rinjyakuTan = 0;
        private string _comment = string.Empty;

        /// <summary>
        /// Aliased as Weight, Tanso, Jyuryou and ConvertedVolume. The graded value in the next
        /// field is aliased as UsableWeight, RiyoTanso and ClassConvertedVolume.
        /// </summary>
        private float _biomass = 0;
        private float _katuyakuBiomass = 0;
        private int _markCount = 0;
        private bool _convertRyubokuToKui = false;

		/// <summary>
		/// Each member is a single bit, from 1 up to 134217728 (the 28th bit), so all fit in the
		/// uint flag field and can be combined. VISIBLE (2048) is listed after MOVING and REFLECTOR
		/// but still holds its own bit. CLEAR is 0, so setting or clearing it changes nothing.
		/// </summary>
		public enum Flag : int
		{
			CLEAR = 0,
			HILIGHT = 1,
			SELECTED = 2,
			KANBATU = 4,
			SELECTING = 8,
			DELETE = 16,
            PENDING = 32,
            KYOKAI = 64,
            FILTER_DBH = 128,
            FILTER_HEIGHT = 256,
			FILTER_YADAKA = 512,
            MOVING = 1024,
            REFLECTOR = 4096,
            ADDED = 8192,
            VISIBLE = 2048,
            Hit = 16384,
            SODLineDrawn = 32768,
            ChokeiOutOfRange = 65536,
            JyukoOutOfRange = 131072,
            GeneratedMidleRyuboku = 262144,
            OWL_SORT_RYUBOKU = 524288,
            Kuikigai = 1048576,
            Kui = 2097152,
            Target = 4194304,
            Exclude = 8388608,
            FLAG_TUNA_TARGETING_REMOTE_ON = 16777216,
            FLAG_TUNA_EXCEPT_REMOTE_ON = 33554432,
            FLAG_KATSUO_TARGETING_REMOTE_ON = 67108864,
            FLAG_KATSUO_EXCEPT_REMOTE_ON = 134217728,
            /// <summary>
            /// Has the value 4, the same bit as KANBATU, so setting, clearing or testing either one
            /// acts on the other.
            /// </summary>
            Flag4_IsMousuLine = 4,
            /// <summary>
            /// These five names reuse existing values, so Selected, Kanbatsu, Sakujo, Horyu and
            /// Moved test and set the same bits as SELECTED, KANBATU, DELETE, PENDING and MOVING.
            /// </summary>
            Selected = SELECTED,
            Kanbatsu = KANBATU,
            Sakujo = DELETE,
            Horyu = PENDING,
            Moved = MOVING
		}

		/// <summary>
		/// Public and not readonly, so a change here alters how comments set afterwards are cut,
		/// but leaves comments already stored untouched.
		/// </summary>
		public static int RYUBOKU_COMMENT_MAX = 64;

		public int ChokeiDigit
		{
			get { return _ChokeiDigit; }
		}

		public int JyukoDigit
		{
			get { return _JyukoDigit; }
		}

		public int EdashitakoDigit
		{
			get { return _EdashitakoDigit; }
		}

		public int YadakaDigit
		{
			get { return _YadakaDigit; }
		}

		public int ZaisekiDigit
		{
			get { return _ZaisekiDigit; }
		}

		/// <summary>
		/// Changing this moves both the truncation in GetFloorBiomass and GetFloorKatuyakuBiomass
		/// and the decimal places in their strings; a value of 1 turns 12.345 into "12.3".
		/// </summary>
		public int BiomassDigit
		{
			get { return _BiomassDigit; }
			set { _BiomassDigit = value; }
		}

		public int MikisyuDigit
		{
			get { return this._MikisyuDigit; }
		}

		private int _RituDigit = 2;

		/// <summary>
		/// 面積の集計値（断面積・樹冠面積）の桁数
		/// </summary>
		public int RituDigit
		{
			get { return this._RituDigit; }
		}

		/// <summary>
		/// 胸高断面積の4倍（π×直径²、m²、直径は cm、集計で4で割る）
		/// </summary>
		public float GetZ5()
		{
			// The product is computed in double and cast to float only at the end. For a diameter
			// of 20, π × 400 / 10000 ≈ 0.1257, four times a basal area of about 0.0314.
			return (float)(Math.PI * this._chokei * this._chokei / 10000);
		}

		/// <summary>
		/// 樹冠投影面積の4倍（π×樹冠直径²、集計で4で割る）
		/// </summary>
		public float GetMenseki()
		{
			// CrownDiameter starts at 0, so this returns 0 until it is set. A crown diameter of 3
			// gives π × 9 ≈ 28.27.
			return (float)(Math.PI * this.CrownDiameter * this.CrownDiameter);
		}

        /// <summary>
        /// 立木ID
        /// </summary>
        public int RyubokuId
        {
            get { return _ryubokuId; }
            set { _ryubokuId = value; }
        }
        /// <summary>
        /// 樹種名
        /// </summary>
        public string JyushuName
        {
            get { return _jyushuName; }
            set { _jyushuName = value; }
        }
        /// <summary>
        /// 投影座標X
        /// </summary>
        public float PosX
        {
            get { return _posX; }
            set { _posX = value; }
        }
        /// <summary>
        /// 投影座標Y
        /// </summary>
        public float PosY
        {
            get { return _posY; }
            set { _posY = value; }
        }
        /// <summary>
        /// 投影座標X(移動中)
        /// </summary>
        public float MovingPosX
        {
            get { return _movingPosX; }
            set { _movingPosX = value; }
        }
        /// <summary>
        /// 投影座標Y(移動中)
        /// </summary>
        public float MovingPosY
        {
            get { return _movingPosY; }
            set { _movingPosY = value; }
        }
        /// <summary>
        /// 経度
        /// </summary>
        public double Lon
        {
            get { return _lon; }
            set { _lon = value; }
        }
        /// <summary>
        /// 緯度
        /// </summary>
        public double Lat
        {
            get { return _lat; }
            set { _lat = value; }
        }

        /// <summary>
        /// メッシュ座標X
        /// </summary>
        public double Mx
        {
            get { return _mx; }
            set { _mx = value; }
        }

        /// <summary>
        /// メッシュ座標Y
        /// </summary>
        public double My
        {
            get { return _my; }
            set { _my = value; }
        }
        /// <summary>
        /// 直径
        /// </summary>
        public float Chokei
        {
            get { return _chokei; }
            set { _chokei = value; }
        }
        /// <summary>
        /// 樹高
        /// </summary>
        public float Jyuko
        {
            get { return _jyuko; }
            set { _jyuko = value; }
        }
        /// <summary>
        /// 枝下高
        /// </summary>
        public float Edashitako
        {
            get { return _edashitako; }
            set { _edashitako = value; }
        }
        /// <summary>
        /// 矢高
        /// </summary>
        public float Yadaka
        {
            get { return _yadaka; }
            set { _yadaka = value; }
        }
        /// <summary>
        /// 標高
        /// </summary>
        public float GroundZ
        {
            get { return _groundZ; }
            set { _groundZ = value; }
        }
        /// <summary>
        /// 樹種ID
        /// </summary>
        public int JyushuId
        {
            get { return _jyushuId; }
            set { _jyushuId = value; }
        }
        /// <summary>
        /// 状態ID
        /// </summary>
        public int StatusId
        {
            get { return _statusId; }
            set { _statusId = value; }
        }
        /// <summary>
        /// 材積
        /// </summary>
        public float Zaiseki
        {
            get { return _zaiseki; }
            set { _zaiseki = value; }
        }
        /// <summary>
        /// 有効数字確定材積
        /// </summary>
        public float KatuyakuZaiseki
        {
            get { return _katuyakuZaiseki; }
            set { _katuyakuZaiseki = value; }
        }

		/// <summary>
		/// 状態フラグ
		/// </summary>
		public uint StatusFlag
		{
			get { return _statusFlag; }
			set { _statusFlag = value; }
		}
        /// <summary>
        /// 直径実測値
        /// </summary>
        public float MeasuredChokei
        {
            get { return _measuredChokei; }
            set { _measuredChokei = value; }
        }
        /// <summary>
        /// 野帳立木番号
        /// </summary>
        public int YachoRyubokuNo
        {
            get { return _yachoRyubokuNo; }
            set { _yachoRyubokuNo = value; }
        }
        /// <summary>
        /// 臨界距離
        /// </summary>
        public float RinjyakuCho
        {
            get { return _rinjyakuCho; }
            set { _rinjyakuCho = value; }
        }
        /// <summary>
        /// 臨界距離展開
        /// </summary>
        public float RinjyakuTan
        {
            get { return _rinjyakuTan; }
            set { _rinjyakuTan = value; }
        }
        /// <summary>
        /// コメント
        /// </summary>
        public string Comment
        {
            get { return _comment; }
            set
            {
				this._comment = value;

				// The value is stored first and cut only when it is longer than
				// RYUBOKU_COMMENT_MAX characters. Null or a short string is kept as given, and a
				// 70-character string keeps its first 64. Remark, Remarks, Memo and Note go
				// through this setter and get the same cut.
				if (_comment == null || _comment.Length <= RYUBOKU_COMMENT_MAX)
				{
					return ;
				}

				_comment = _comment.Substring(0, RYUBOKU_COMMENT_MAX);
            }
        }

        /// <summary>
        /// バイオマス
        /// </summary>
        public float Biomass
        {
            get { return _biomass; }
            set { _biomass = value; }
        }
        /// <summary>
        /// 有効数字バイオマス
        /// </summary>
        public float KatuyakuBiomass
        {
            get { return _katuyakuBiomass; }
            set { _katuyakuBiomass = value; }
        }

        /// <summary>
        /// Mark数
        /// </summary>
        public int MarkCount
        {
            get { return _markCount; }
            set { _markCount = value; }
        }

        /// <summary>
        /// 立木→杭に変換フラグ
        /// </summary>
        public bool ConvertRyubokuToKui
        {
            get { return _convertRyubokuToKui; }
            set { _convertRyubokuToKui = value; }
        }
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Ryuboku() { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="posX">投影座標X</param>
        /// <param name="posY">投影座標Y</param>
        /// <param name="chokei">直径</param>
        public Ryuboku(float posX, float posY, float chokei)
        {
            // Fields not passed in keep their initializers, so the status id starts at
            // Const.RYUBOKU_STATUS_NORMAL and YachoRyubokuNo at -1.
            this._posX = posX;
            this._posY = posY;
            this._chokei = chokei;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="posX">投影座標X</param>
        /// <param name="posY">投影座標Y</param>
        /// <param name="chokei">直径</param>
        /// <param name="jyuko">樹高</param>
        public Ryuboku(float posX, float posY, float chokei, float jyuko)
            : this(posX, posY, chokei)
        {
            // Chains to the three-argument constructor first, so position and diameter are set
            // before the height.
            this._jyuko = jyuko;
        }

        /// <summary>
        /// 立木が選択されているかどうか
        /// </summary>
        /// <returns>選択されているかどうか</returns>
        public bool IsSelected
        {
            // IsSelected and IsDeleted are properties, while the other checks are methods. Each
            // tests one bit and ignores the rest of the mask.
            get { return ((this._statusFlag & (uint)Flag.SELECTED) != 0); }
        }

        /// <summary>
        /// 立木が選択中かどうか
        /// </summary>
        /// <returns>立木が選択中かどうか</returns>
        public bool IsSelecting()
        {
            return ((this._statusFlag & (uint)Flag.SELECTING) != 0);
        }

        /// <summary>
        /// 立木が間伐対象かどうか
        /// </summary>
        /// <returns>立木が間伐対象かどうか</returns>
        public bool IsKanbatu()
        {
            return ((this._statusFlag & (uint)Flag.KANBATU) != 0);
        }

        /// <summary>
        /// 立木がハイライト中かどうかを取得する
        /// </summary>
        /// <returns>立木がハイライト中かどうか</returns>
        public bool IsHIlight()
        {
            return ((this._statusFlag & (uint)Flag.HILIGHT) != 0);
        }

        /// <summary>
        /// 立木が削除されているかどうか
        /// </summary>
        /// <returns>立木が削除されているかどうか</returns>
        public bool IsDeleted
        {
            get { return ((this._statusFlag & (uint)Flag.DELETE) != 0); }
        }

        /// <summary>
        /// 立木が計測待ち状態かどうか
        /// </summary>
        /// <returns>立木が計測待ち状態かどうか</returns>
        public bool IsPending()
        {
            return ((this._statusFlag & (uint)Flag.PENDING) != 0);
        }

        /// <summary>
        /// 立木が境界検索対象となっているかどうかを取得する
        /// </summary>
        /// <returns>立木が境界検索対象となっているかどうか</returns>
        public bool IsKyokai()
        {
            return ((this._statusFlag & (uint)Flag.KYOKAI) != 0);
        }

        /// <summary>
        /// 立木がDBH指定で除外しているかどうか
        /// </summary>
        /// <returns>立木がDBH指定で除外しているかどうか</returns>
        public bool IsFilterDBH()
        {
            return ((this._statusFlag & (uint)Flag.FILTER_DBH) != 0);
        }

        /// <summary>
        /// 立木が樹高指定で除外しているかどうか
        /// </summary>
        /// <returns>立木が樹高指定で除外しているかどうか</returns>
        public bool IsFilterHeight()
        {
            return ((this._statusFlag & (uint)Flag.FILTER_HEIGHT) != 0);
        }

        /// <summary>
        /// 立木が矢高指定で除外しているかどうか
        /// </summary>
        /// <returns>立木が矢高指定で除外しているかどうか</returns>
        public bool IsFilterYadaka()
        {
            return ((this._statusFlag & (uint)Flag.FILTER_YADAKA) != 0);
        }

        /// <summary>
        /// 立木がフィルタの対象かどうか
        /// </summary>
        /// <returns>立木がフィルタの対象かどうか</returns>
        public bool IsFilter()
        {
            // True when any one of the DBH, height or Yadaka filter bits is set.
            return (this.IsFilterHeight() ||
                this.IsFilterDBH() ||
                this.IsFilterYadaka());
        }

        /// <summary>
        /// 立木が反射板かを取得する
        /// </summary>
        /// <returns>立木が反射板か</returns>
        public bool IsReflector()
        {
            return ((this._statusFlag & (uint)Flag.REFLECTOR) != 0);
        }

        /// <summary>
        /// 立木が他解析から追加された立木かを取得する
        /// </summary>
        /// <returns>立木が他解析から追加された立木か</returns>
        public bool IsAdded()
        {
            return ((this._statusFlag & (uint)Flag.ADDED) != 0);
        }

        /// <summary>
        /// 立木が移動中かを取得する
        /// </summary>
        /// <returns>立木が移動中か</returns>
        public bool IsMoving()
        {
            return ((this._statusFlag & (uint)Flag.MOVING) != 0);
        }

        /// <summary>
        /// 立木の状態フラグを登録する
        /// </summary>
        /// <param name="flagType">フラグ種別</param>
        /// <param name="isState">0-OFF, 1-ON</param>
        public void SetStatusFlag(Flag flagType, bool isState)
        {
            // Setting ORs the bits in, and clearing ANDs with their complement, so only the bits
            // in flagType change. Passing CLEAR (0) leaves the mask as it was in both cases.
            if (isState == true)
            {
                this._statusFlag |= (uint)flagType;
            }
            else
            {
                // The complement has every bit set except those in flagType, so all other flags
                // survive the AND.
                this._statusFlag &= ~(uint)flagType;
            }
        }

        #region 呼び出し側の名前（別名）

        /// <summary>投影座標X</summary>
        [XmlIgnore]
        public float X { get { return _posX; } set { _posX = value; } }
        /// <summary>投影座標Y</summary>
        [XmlIgnore]
        public float Y { get { return _posY; } set { _posY = value; } }
        /// <summary>投影座標X</summary>
        [XmlIgnore]
        public float PositionX { get { return _posX; } set { _posX = value; } }
        /// <summary>投影座標Y</summary>
        [XmlIgnore]
        public float PositionY { get { return _posY; } set { _posY = value; } }
        /// <summary>投影座標X</summary>
        [XmlIgnore]
        public float DbXCenter { get { return _posX; } set { _posX = value; } }
        /// <summary>投影座標Y</summary>
        [XmlIgnore]
        public float DbYCenter { get { return _posY; } set { _posY = value; } }
        /// <summary>投影座標X（オフセット座標）</summary>
        [XmlIgnore]
        public float OffsetPosX { get { return _posX; } set { _posX = value; } }
        /// <summary>投影座標Y（オフセット座標）</summary>
        [XmlIgnore]
        public float OffsetPosY { get { return _posY; } set { _posY = value; } }
        /// <summary>標高</summary>
        [XmlIgnore]
        public float Z { get { return _groundZ; } set { _groundZ = value; } }
        /// <summary>経度</summary>
        [XmlIgnore]
        public double MxLon { get { return _lon; } set { _lon = value; } }
        /// <summary>緯度</summary>
        [XmlIgnore]
        public double MxLat { get { return _lat; } set { _lat = value; } }
        /// <summary>平面直角座標X</summary>
        [XmlIgnore]
        public double MxPosX { get { return _mx; } set { _mx = value; } }
        /// <summary>平面直角座標Y</summary>
        [XmlIgnore]
        public double MxPosY { get { return _my; } set { _my = value; } }
        /// <summary>立木ID</summary>
        [XmlIgnore]
        public int Id { get { return _ryubokuId; } set { _ryubokuId = value; } }
        /// <summary>立木ID</summary>
        [XmlIgnore]
        public int ID { get { return _ryubokuId; } set { _ryubokuId = value; } }
        /// <summary>立木番号</summary>
        [XmlIgnore]
        public int No { get { return _ryubokuId; } set { _ryubokuId = value; } }
        /// <summary>立木番号</summary>
        [XmlIgnore]
        public int NO { get { return _ryubokuId; } set { _ryubokuId = value; } }
        /// <summary>立木番号</summary>
        [XmlIgnore]
        public int Number { get { return _ryubokuId; } set { _ryubokuId = value; } }
        /// <summary>野帳立木番号（プロパティの流木番号欄、RyubokuPropertyContainer.YachoRYubokuNo）</summary>
        [XmlIgnore]
        public int Ryubokuno { get { return _yachoRyubokuNo; } set { _yachoRyubokuNo = value; } }
        /// <summary>樹種ID</summary>
        [XmlIgnore]
        public int Jyushu { get { return _jyushuId; } set { _jyushuId = value; } }
        /// <summary>樹種ID</summary>
        [XmlIgnore]
        public int JyushuNo { get { return _jyushuId; } set { _jyushuId = value; } }
        /// <summary>樹種ID</summary>
        [XmlIgnore]
        public int SpeciesIndex { get { return _jyushuId; } set { _jyushuId = value; } }
        /// <summary>樹種名</summary>
        [XmlIgnore]
        public string SpeciesName { get { return _jyushuName; } set { _jyushuName = value; } }
        /// <summary>状態ID</summary>
        [XmlIgnore]
        public int Status { get { return _statusId; } set { _statusId = value; } }
        /// <summary>状態フラグ</summary>
        [XmlIgnore]
        public uint Flags { get { return _statusFlag; } set { _statusFlag = value; } }
        /// <summary>直径</summary>
        [XmlIgnore]
        public float Diameter { get { return _chokei; } set { _chokei = value; } }
        /// <summary>樹高</summary>
        [XmlIgnore]
        public float Height { get { return _jyuko; } set { _jyuko = value; } }
        /// <summary>材積</summary>
        [XmlIgnore]
        public float Volume { get { return _zaiseki; } set { _zaiseki = value; } }
        /// <summary>利用材積（括約直径による材積）</summary>
        [XmlIgnore]
        public float UsableVolume { get { return _katuyakuZaiseki; } set { _katuyakuZaiseki = value; } }
        /// <summary>利用材積（括約直径による材積）</summary>
        [XmlIgnore]
        public float RiyoZaiseki { get { return _katuyakuZaiseki; } set { _katuyakuZaiseki = value; } }
        /// <summary>バイオマス（重量・炭素量）</summary>
        [XmlIgnore]
        public float Weight { get { return _biomass; } set { _biomass = value; } }
        /// <summary>バイオマス（重量・炭素量）</summary>
        [XmlIgnore]
        public float Tanso { get { return _biomass; } set { _biomass = value; } }
        /// <summary>バイオマス（重量・炭素量）</summary>
        [XmlIgnore]
        public float Jyuryou { get { return _biomass; } set { _biomass = value; } }
        /// <summary>利用バイオマス</summary>
        [XmlIgnore]
        public float UsableWeight { get { return _katuyakuBiomass; } set { _katuyakuBiomass = value; } }
        /// <summary>利用バイオマス</summary>
        [XmlIgnore]
        public float RiyoTanso { get { return _katuyakuBiomass; } set { _katuyakuBiomass = value; } }
        /// <summary>コメント</summary>
        [XmlIgnore]
        public string Remark { get { return this.Comment; } set { this.Comment = value; } }
        /// <summary>コメント</summary>
        [XmlIgnore]
        public string Remarks { get { return this.Comment; } set { this.Comment = value; } }
        /// <summary>コメント</summary>
        [XmlIgnore]
        public string Memo { get { return this.Comment; } set { this.Comment = value; } }
        /// <summary>コメント</summary>
        [XmlIgnore]
        public string Note { get { return this.Comment; } set { this.Comment = value; } }
        /// <summary>削除されているかどうか</summary>
        [XmlIgnore]
        public bool flgDelete { get { return this.IsDeleted; } }
        /// <summary>削除されているかどうか</summary>
        [XmlIgnore]
        public bool IsKanryo { get { return this.IsDeleted; } }
        /// <summary>枯損木かどうか</summary>
        [XmlIgnore]
        public bool IsKeruDead { get { return IsDead(this); } }
        /// <summary>直径</summary>
        [XmlIgnore]
        public double Time { get { return _chokei; } }
        /// <summary>立木位置の範囲</summary>
        [XmlIgnore]
        public NetTopologySuite.Geometries.Envelope Bounds { get { return new NetTopologySuite.Geometries.Envelope(_posX, _posX, _posY, _posY); } }
        /// <summary>調査対象かどうか</summary>
        [XmlIgnore]
        public bool IsTarget { get { return ((this._statusFlag & (uint)Flag.Target) != 0); } }
        /// <summary>調査対象外かどうか</summary>
        [XmlIgnore]
        public bool IsExcluded { get { return ((this._statusFlag & (uint)Flag.Exclude) != 0); } }
        /// <summary>区域外かどうか</summary>
        [XmlIgnore]
        public bool IsOutOfArea { get { return ((this._statusFlag & (uint)Flag.Kuikigai) != 0); } }

        public void SetFlag(Flag flagType, bool isState)
        {
            // Forwards to SetStatusFlag, so the same set and clear rules apply.
            this.SetStatusFlag(flagType, isState);
        }

        public int GetFlag(Flag flagType)
        {
            // Reports the flag as 1 or 0 rather than a bool. For CLEAR the mask is 0, so the
            // result is always 0.
            return ((this._statusFlag & (uint)flagType) != 0) ? 1 : 0;
        }

        /// <summary>
        /// These getters return the raw fields with no truncation, unlike the GetFloor* methods.
        /// </summary>
        public int GetStatus()
        {
            return this._statusId;
        }

        public int GetJyusyu()
        {
            return this._jyushuId;
        }

        public float GetZaiseki()
        {
            return this._zaiseki;
        }

        public float GetRiyoZaiseki()
        {
            return this._katuyakuZaiseki;
        }

        public float GetEdaka()
        {
            return this._edashitako;
        }

        /// <summary>
        /// The Keta getters return the same digit counts as the Digit properties.
        /// </summary>
        public int GetChokeiKeta()
        {
            return this._ChokeiDigit;
        }

        public int GetJyukoKeta()
        {
            return this._JyukoDigit;
        }

        public int GetEdakaKeta()
        {
            return this._EdashitakoDigit;
        }

        public int GetZaisekiKeta()
        {
            return this._ZaisekiDigit;
        }

        /// <summary>
        /// GetChokei, GetChokeiClass and GetHenkaJikanDoubleByType all return GetKatuyakuChokei for
        /// the given type, so they always agree.
        /// </summary>
        public int GetChokei(UT.OwlUtility.KatuyakuType katuyakuType)
        {
            return this.GetKatuyakuChokei(katuyakuType);
        }

        public int GetChokeiClass(UT.OwlUtility.KatuyakuType katuyakuType)
        {
            return this.GetKatuyakuChokei(katuyakuType);
        }

        public string GetKatuyakuText(UT.OwlUtility.KatuyakuType katuyakuType)
        {
            return this.GetKatuyakuChokeiString(katuyakuType);
        }

        /// <summary>
        /// The int grade is widened to double, so the result has no fractional part.
        /// </summary>
        public double GetHenkaJikanDoubleByType(UT.OwlUtility.KatuyakuType katuyakuType)
        {
            return this.GetKatuyakuChokei(katuyakuType);
        }

        /// <summary>
        /// These static helpers take the tree as an argument, so they can be passed as method
        /// groups, for example to a Func&lt;Ryuboku, bool&gt; filter. A null argument throws
        /// NullReferenceException.
        /// </summary>
        public static bool IsDelete(Ryuboku ryuboku)
        {
            return ryuboku.IsDeleted;
        }

        public static bool IsDead(Ryuboku ryuboku)
        {
            // Tests the status id, not a flag bit, so no Flag value affects the result. IsKeruDead
            // goes through here.
            return ryuboku.StatusId == Const.RYUBOKU_STATUS_KOSON;
        }

        public static float GetChokei(Ryuboku ryuboku)
        {
            return ryuboku.Chokei;
        }

        public static float GetJyuko(Ryuboku ryuboku)
        {
            return ryuboku.Jyuko;
        }

        public static float GetJyukoM(Ryuboku ryuboku)
        {
            // Returns the height unchanged, the same value as GetJyuko.
            return ryuboku.Jyuko;
        }

        #endregion

        #region 立木の付加情報

        /// <summary>移動前の投影座標X</summary>
        public float OldPositionX { get; set; }
        /// <summary>移動前の投影座標Y</summary>
        public float OldPositionY { get; set; }
        /// <summary>根元の高さ</summary>
        public float BaseZ { get; set; }
        /// <summary>樹冠直径</summary>
        public float CrownDiameter { get; set; }
        /// <summary>反射材番号</summary>
        public int ReflectorNo { get; set; }
        /// <summary>前回直径</summary>
        public float PreviousChokei { get; set; }
        /// <summary>タグ番号</summary>
        public int TagNo { get; set; }
        /// <summary>名称</summary>
        public string Name { get; set; }
        /// <summary>角度（度）</summary>
        public float AngleDeg { get; set; }
        /// <summary>種別</summary>
        public int Type { get; set; }
        /// <summary>大きさ</summary>
        public float Size { get; set; }
        /// <summary>保留か（一覧の保留の列）</summary>
        [XmlIgnore]
        public bool Depth { get { return this.IsPending(); } set { this.SetStatusFlag(Flag.PENDING, value); } }
        /// <summary>境界木か（一覧の境界木の列）</summary>
        [XmlIgnore]
        public bool Width { get { return this.IsKyokai(); } set { this.SetStatusFlag(Flag.KYOKAI, value); } }
        /// <summary>方向</summary>
        public float Direction { get; set; }
        /// <summary>強さ</summary>
        public float Power { get; set; }
        /// <summary>動き</summary>
        public float Motion { get; set; }
        /// <summary>個数</summary>
        public int Count { get; set; }
        /// <summary>傾斜の大きさ</summary>
        public float DipSize { get; set; }
        /// <summary>傾斜の強さ（左）</summary>
        public float DipStrengthL { get; set; }
        /// <summary>傾斜の強さ（右）</summary>
        public float DipStrengthR { get; set; }
        /// <summary>傾斜の距離</summary>
        public float DipDistance { get; set; }
        /// <summary>傾斜の行</summary>
        public int DipRow { get; set; }
        /// <summary>傾斜の列</summary>
        public int DipColumn { get; set; }
        /// <summary>傾斜（3D）</summary>
        public float Dip3D { get; set; }
        /// <summary>輪郭の幅</summary>
        public float ContourWdith { get; set; }
        /// <summary>輪郭の高さ</summary>
        public float ContourHeight { get; set; }
        /// <summary>測点</summary>
        public string ST { get; set; }
        /// <summary>測点間距離</summary>
        public string ZS { get; set; }
        /// <summary>高さ</summary>
        public string HT { get; set; }
        /// <summary>ZR</summary>
        public string ZR { get; set; }
        /// <summary>KA</summary>
        public string KA { get; set; }
        /// <summary>UP</summary>
        public string UP { get; set; }
        /// <summary>BD</summary>
        public string BD { get; set; }
        /// <summary>ge</summary>
        public string ge { get; set; }
        /// <summary>樹種ID（一覧の樹種の列）</summary>
        [XmlIgnore]
        public int ColorIndex { get { return _jyushuId; } set { _jyushuId = value; } }
        /// <summary>状態ID（一覧の状態の列）</summary>
        [XmlIgnore]
        public int ExemptType { get { return _statusId; } set { _statusId = value; } }
        /// <summary>間伐木か（一覧の間伐木の列）</summary>
        [XmlIgnore]
        public bool BaseFlag { get { return this.IsKanbatu(); } set { this.SetStatusFlag(Flag.KANBATU, value); } }
        /// <summary>削除済みか（一覧の削除済みの列）</summary>
        [XmlIgnore]
        public bool AreaKey { get { return this.IsDeleted; } set { this.SetStatusFlag(Flag.DELETE, value); } }
        /// <summary>変更されたか</summary>
        public bool Modified { get; set; }
        /// <summary>表示するか</summary>
        public bool Visible { get; set; }
        /// <summary>立木ID（杭から立木にするとき次の ID を付ける）</summary>
        [XmlIgnore]
        public int distance { get { return _ryubokuId; } set { _ryubokuId = value; } }
        /// <summary>チャートの最小スケール</summary>
        public float MinScale { get; set; }
        /// <summary>チャートの最大スケール</summary>
        public float MaxScale { get; set; }
        /// <summary>状態ID</summary>
        [XmlIgnore]
        public int Category { get { return _statusId; } set { _statusId = value; } }
        /// <summary>野帳立木番号</summary>
        [XmlIgnore]
        public float Grade { get { return _yachoRyubokuNo; } set { _yachoRyubokuNo = (int)value; } }
        /// <summary>直径実測値</summary>
        [XmlIgnore]
        public float Reading { get { return _measuredChokei; } set { _measuredChokei = value; } }
        /// <summary>括約材積</summary>
        [XmlIgnore]
        public float ClassVolume { get { return _katuyakuZaiseki; } set { _katuyakuZaiseki = value; } }
        /// <summary>バイオマス（炭素量）</summary>
        [XmlIgnore]
        public float ConvertedVolume { get { return _biomass; } set { _biomass = value; } }
        /// <summary>括約バイオマス（括約炭素量）</summary>
        [XmlIgnore]
        public float ClassConvertedVolume { get { return _katuyakuBiomass; } set { _katuyakuBiomass = value; } }
        /// <summary>所属する調査単位</summary>
        public int BelongChosaUnit { get; set; }
        /// <summary>フラグビット</summary>
        public ulong FlagBit { get; set; }
        /// <summary>OWL立木種別</summary>
        public int OwlRyuboku { get; set; }
        /// <summary>移動対象外のスキャン（0 なら移動・選択の対象）</summary>
        public int NomoveScan { get; set; }
        /// <summary>経過年数（年、小数）</summary>
        public double OyearFrac { get; set; }

        #endregion

		public float GetFloorChokei()
		{
            // Truncates the diameter to ChokeiDigit places, so 23.47 with 1 place gives 23.4, not
            // the rounded 23.5.
            return this.GetFloor(this._chokei, this._ChokeiDigit);
		}

		public string GetFloorChokeiString()
		{
			float floorFloat = this.GetFloorChokei();

			// With 1 place this builds "F1". Since the value is already truncated, the format only
			// pads, so 23 becomes "23.0"; the decimal separator follows the current culture.
			string temp = String.Format("F{0}", this._ChokeiDigit);

			return floorFloat.ToString(temp);
		}

		public float GetFloorJyuko()
		{
			return this.GetFloor(this._jyuko, this._JyukoDigit);
		}

		public string GetFloorJyukoString()
		{
			float floorFloat = this.GetFloorJyuko();

			string temp = String.Format("F{0}", this._JyukoDigit);

			return floorFloat.ToString(temp);
		}

		public float GetFloorEdashitako()
		{
			return this.GetFloor(this._edashitako, this._EdashitakoDigit);
		}

		public string GetFloorEdashitakoString()
		{
			float floorFloat = this.GetFloorEdashitako();

			string temp = String.Format("F{0}", this._EdashitakoDigit);

			return floorFloat.ToString(temp);
		}

        public float GetFloorMeasuredChokei()
        {
            // The measured diameter, RinjyakuCho and RinjyakuTan all use the diameter's digit
            // count rather than their own.
            return this.GetFloor(this._measuredChokei, this._ChokeiDigit);
        }

        public string GetFloorMeasuredChokeiString()
        {
			float floorFloat = this.GetFloorMeasuredChokei();

			string temp = String.Format("F{0}", this._ChokeiDigit);

			return floorFloat.ToString(temp);
        }

        public float GetFloorRinjyakuCho()
		{
            // RinjyakuCho keeps one place by default, so 5.68 becomes 5.6.
            return this.GetFloor(this._rinjyakuCho, this._ChokeiDigit);
		}

		public string GetFloorRinjyakuChoString()
		{
            float floorFloat = this.GetFloorRinjyakuCho();

			string temp = String.Format("F{0}", this._ChokeiDigit);

			return floorFloat.ToString(temp);
		}

        public float GetFloorRinjyakuTan()
        {
            return this.GetFloor(this._rinjyakuTan, this._ChokeiDigit);
        }

		public string GetFloorRinjyakuTanString()
		{
            float floorFloat = this.GetFloorRinjyakuTan();

			string temp = String.Format("F{0}", this._ChokeiDigit);

			return floorFloat.ToString(temp);
		}

		public float GetFloorZaiseki()
		{
            // Volume keeps four places, so 0.12349 becomes 0.1234.
            return this.GetFloor(this._zaiseki, this._ZaisekiDigit);
		}

		public string GetFloorZaisekiString()
		{
            float floorFloat = this.GetFloorZaiseki();

			string temp = String.Format("F{0}", this._ZaisekiDigit);

			return floorFloat.ToString(temp);
		}

		public float GetFloorKatuyakuZaiseki()
		{
            // Uses ZaisekiDigit, so graded volume and raw volume share the same number of places.
            return this.GetFloor(this._katuyakuZaiseki, this._ZaisekiDigit);
		}

		public string GetFloorKatuyakuZaisekiString()
		{
            float floorFloat = this.GetFloorKatuyakuZaiseki();

			string temp = String.Format("F{0}", this._ZaisekiDigit);

			return floorFloat.ToString(temp);
		}

		public float GetFloorYadaka()
		{
            // Yadaka keeps YadakaDigit places, the same default of 1 as diameter and height.
            return this.GetFloor(this._yadaka, this._YadakaDigit);
		}

		public string GetFloorYadakaString()
		{
            float floorFloat = this.GetFloorYadaka();

			string temp = String.Format("F{0}", this._YadakaDigit);

			return floorFloat.ToString(temp);
		}

        public int GetKatuyakuChokei(UT.OwlUtility.KatuyakuType katuyakuType)
        {
            // The diameter is truncated before grading, so a stored 23.47 is graded from 23.4.
            float flTemp = this.GetFloorChokei();
            return UT.OwlUtility.GetKatuyakuValue(flTemp, katuyakuType);
        }

		public string GetKatuyakuChokeiString(UT.OwlUtility.KatuyakuType katuyakuType)
		{
            int temp = this.GetKatuyakuChokei(katuyakuType);

			// The grade is an int, so this string has no decimal places, unlike the other string
			// getters.
			return temp.ToString();
		}

		public float GetFloorBiomass()
		{
            // With the default 2 places, 1.239 becomes 1.23.
            return this.GetFloor(this._biomass, this._BiomassDigit);
		}

		public string GetFloorBiomassString()
		{
			float floorFloat = this.GetFloorBiomass();

			string temp = String.Format("F{0}", this._BiomassDigit);

			return floorFloat.ToString(temp);
		}

		public float GetFloorKatuyakuBiomass()
		{
            return this.GetFloor(this._katuyakuBiomass, this._BiomassDigit);
		}

		public string GetFloorKatuyakuBiomassString()
		{
            float floorFloat = this.GetFloorKatuyakuBiomass();

			string temp = String.Format("F{0}", this._BiomassDigit);

			return floorFloat.ToString(temp);
		}

		/// <summary>
		/// Truncates toward zero rather than flooring or rounding: -1.25 with 1 place scales to
		/// -12.5, casts to -12 and returns -1.2. The result holds only while target × 10^digit fits
		/// in an int (about 2.1 billion), which for four places means values below about 214,748.
		/// </summary>
		private float GetFloor(float target, int digit)
		{
			// The scale is 10 for one place and 10000 for four. A digit of 0 gives 1, so the value
			// truncates to a whole number.
			float max = (float)Math.Pow(10, digit);

			float temp = (float)(target * max);

			// The int cast drops the fraction, and storing the result back in a float keeps the
			// division below in floating point.
			temp = (int)temp;

			return (float)(temp / max);
		}
    }
}
