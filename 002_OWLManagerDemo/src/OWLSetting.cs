/*
 * Holds the environment settings for the manager and its editor in one object shaped for XML
 * serialization. Plain values are public properties. Each Color property is marked XmlIgnore, and
 * a paired string property carries its value, converting through ColorConverter in both
 * directions. The constructor seeds defaults from ResourceTables, StringResources, Resources and
 * the small static color classes at the end of the namespace. LoadSetting hands a path to
 * ConfigLoader, uses a fresh default instance when nothing usable comes back, and then records the
 * path on the result.
 */
using ColorConverter = Pelneria.Common.WinFormsUI.ColorPickers.ColorConverter;
using OWLManager.Properties;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace OWLManager {
    public class OWLSetting {
        /// <summary>
        /// Backs FilePath. The constructor seeds it from a string resource, and LoadSetting
        /// replaces it with the path it actually read.
        /// </summary>
        private string settingFilePath;
        private string saveDataImportPath;
        /// <summary>
        /// Backs IsDefaultUseKatuyaku. The constructor derives it from an integer table entry
        /// compared with zero.
        /// </summary>
        private bool isDefaultUseKatuyaku;
        /// <summary>
        /// Backs PcdDensityLevel. The 1 to 10 range in its summary is not enforced anywhere in this
        /// class.
        /// </summary>
        private int pcdDensityLevel;
        /// <summary>
        /// The three reflector comment fields map as follows: reflecter1 backs Omit_Value,
        /// reflecter2 backs FallBack_Value, and reflecter3 backs FallBack_Display.
        /// </summary>
        private string reflecter1BehaviorComment;
        private string reflecter2BehaviorComment;
        private string reflecter3BehaviorComment;
        /// <summary>
        /// Backs WorkFolderPath. It starts as an empty string rather than null.
        /// </summary>
        private string workForderPath;
        private string parentNodeName;
        private string childNodeName;
        private string defaultPrefecture;

        /// <summary>
        /// Marked XmlIgnore, so the path is never written to or read from the settings file. It
        /// only reflects what code assigns, normally LoadSetting.
        /// </summary>
        [XmlIgnore]
        public string FilePath {
            get { return this.settingFilePath; }
            set { this.settingFilePath = value; }
        }

        public string SaveDataImportPath {
            get { return this.saveDataImportPath; }
            set { this.saveDataImportPath = value; }
        }

        /// <summary> デフォルトの流木仮の作成時の活立可否 </summary>
        public bool IsDefaultUseKatuyaku {
            get { return this.isDefaultUseKatuyaku; }
            set { this.isDefaultUseKatuyaku = value; }
        }
        /// <summary> デフォルトの流木仮の作成時の活立フラグ </summary>
        public int DefaultKatuyakuType {
            // Not assigned by the constructor, so it stays 0 unless a loaded file or a caller sets
            // it.
            get; set;
        }

        /// <summary> PCD出力する点の密度:何点に1点の割合で出力するか(1～10) </summary>
        public int PcdDensityLevel {
            // The setter stores the value as given, with no clamp to 1 to 10. The constructor
            // seeds it from ResourceTables.GetInt(0).
            get { return this.pcdDensityLevel; }
            set { this.pcdDensityLevel = value; }
        }

        /// <summary> 反射板1の標準挙動コード</summary>
        public int Omit_Behavior {
            // Omit_Behavior, Value_Behavior and FallBack_Behavior are plain auto-properties that
            // the constructor leaves at 0.
            get; set;
        }

        /// <summary> 反射板2の標準挙動コード </summary>
        public int Value_Behavior {
            get; set;
        }

        /// <summary> 反射板3の標準挙動コード</summary>
        public int FallBack_Behavior {
            get; set;
        }

        /// <summary> 反射板1の挙動備考の標準値 </summary>
        public string Omit_Value {
            // Reads and writes the reflecter1 field.
            get { return this.reflecter1BehaviorComment; }
            set { this.reflecter1BehaviorComment = value; }
        }

        /// <summary> 反射板2の挙動備考の標準値 </summary>
        public string FallBack_Value {
            // Reads and writes the reflecter2 field, even though the name says FallBack.
            get { return this.reflecter2BehaviorComment; }
            set { this.reflecter2BehaviorComment = value; }
        }

        /// <summary> 反射板3の挙動備考の標準値 </summary>
        public string FallBack_Display {
            // Reads and writes the reflecter3 field.
            get { return this.reflecter3BehaviorComment; }
            set { this.reflecter3BehaviorComment = value; }
        }

        /// <summary> Automaticで接続する際のworkフォルダパス </summary>
        public string WorkFolderPath {
            get { return this.workForderPath; }
            set { this.workForderPath = value; }
        }

        /// <summary> サーバに登録する親ノードのノード名 </summary>
        public string ParentNodeTypeName {
            get { return this.parentNodeName; }
            set { this.parentNodeName = value; }
        }

        /// <summary> サーバに登録する子ノードのノード名 </summary>
        public string ChildNodeTypeName {
            get { return this.childNodeName; }
            set { this.childNodeName = value; }
        }

        /// <summary>デフォルトの都道府県（調査地情報エディタ用）</summary>
        public string DefaultPrefecture {
            get { return this.defaultPrefecture; }
            set { this.defaultPrefecture = value; }
        }

        /// <summary> 調査データビューの初期表示 </summary>
        [XmlIgnore]
        public ChosaDataViewType ChosaDataDefaultViewType {
            // Marked XmlIgnore. Its serialized form is the integer exposed by
            // InitChosaDataViewTypeInt.
            get; set;
        }

        [XmlElement("InitChosaDataViewType")]
        private int initChosaDataViewTypeInt;

        /// <summary>
        /// Converts between the enum and an int on every access, so the stored number follows
        /// ChosaDataDefaultViewType. For example, setting 2 selects YEAR, and reading while YEAR is
        /// selected returns 2. An out-of-range number such as 9 still casts without error and
        /// produces an unnamed enum value.
        /// </summary>
        public int InitChosaDataViewTypeInt {
            get { return (int)this.ChosaDataDefaultViewType; }
            set { this.ChosaDataDefaultViewType = (ChosaDataViewType)value; }
        }

        /// <summary> 調査データビュー展開フラグ（親ノード） </summary>
        public bool IsExpandParentNode {
            get; set;
        }

        /// <summary> 調査データビュー展開フラグ（子ノード） </summary>
        public bool IsExpandChildNode {
            get; set;
        }

        #region エディタアプリ用のパラメータ

        /// <summary>
        /// The members number from 0 in declaration order: New=0, ALL=1, YEAR=2, Left=3, Center=4,
        /// Daihyo=5. Reordering or inserting members changes what previously stored integers mean.
        /// </summary>
        public enum ChosaDataViewType {
            New, ALL, YEAR, Left, Center, Daihyo,
        }

        /// <summary>
        /// The enable flag is paired with MinChokei. The flag is not set by the constructor, so it
        /// starts false while MinChokei already holds a table default.
        /// </summary>
        public bool IsMinChokeiEnabled {
            get; set;
        }

        public float MinChokei {
            get; set;
        }

        /// <summary>
        /// The enable flag is paired with MinJyuko and also starts false. The constructor gives
        /// MinJyuko the same table entry as MinChokei.
        /// </summary>
        public bool IsMinJyukoEnabled {
            get; set;
        }

        public float MinJyuko {
            get; set;
        }

        /// <summary>
        /// CountStep and the two HenkaJikan values get their defaults from separate ResourceTables
        /// float entries in the constructor.
        /// </summary>
        public float CountStep {
            get; set;
        }

        public float HenkaJikanPlus {
            get; set;
        }

        public float HenkaJikan2880 {
            get; set;
        }

        /// <summary>
        /// Seeded by the constructor from a ResourceTables float entry.
        /// </summary>
        public float DefaultDbhValue {
            get; set;
        }

        /// <summary> 削除フラグが"1"の不明木を編集中に再表示する </summary>
        public bool IsDeleteFumeiboku1 {
            // The constructor derives this flag from an integer table entry compared with zero.
            get; set;
        }

        /// <summary> 不明木"9999"を独立品種として表示するかどうか </summary>
        public bool IsEnableFumeiboku2 {
            get; set;
        }

        [XmlIgnore]
        public Color BackColor1 {
            get; set;
        }

        [XmlElement("BackColor1")]
        private string backColor1Text;

        public string BackColor1Text {
            // The getter converts the current Color on each read, so the saved text always matches
            // BackColor1. The setter parses text and replaces BackColor1, so a loaded value
            // overrides the constructor default.
            get { return ColorConverter.ColorToString(this.BackColor1); }
            set { this.BackColor1 = ColorConverter.StringToColor(value); }
        }

        [XmlIgnore]
        public Color BackColor2 {
            get; set;
        }

        [XmlElement("BackColor2")]
        private string backColor2Text;

        public string BackColor2Text {
            // Same conversion pair as BackColor1Text, applied to BackColor2.
            get { return ColorConverter.ColorToString(this.BackColor2); }
            set { this.BackColor2 = ColorConverter.StringToColor(value); }
        }

        [XmlIgnore]
        public Color RyubokuNormalColor {
            get; set;
        }

        [XmlElement("RyubokuNormal")]
        private string ryubokuNormalText;

        public string RyubokuNormalText {
            // Same conversion pair, applied to the normal drift-wood color.
            get { return ColorConverter.ColorToString(this.RyubokuNormalColor); }
            set { this.RyubokuNormalColor = ColorConverter.StringToColor(value); }
        }

        [XmlIgnore]
        public Color RyubokuKanbatuColor {
            get; set;
        }

        [XmlElement("RyubokuKanbatu")]
        private string ryubokuKanbatuText;

        public string RyubokuKanbatuText {
            get { return ColorConverter.ColorToString(this.RyubokuKanbatuColor); }
            set { this.RyubokuKanbatuColor = ColorConverter.StringToColor(value); }
        }

        [XmlIgnore]
        public Color RyubokuKanbatuMarkColor {
            get; set;
        }

        [XmlElement("RyubokuKanbatuMark")]
        private string ryubokuKanbatuMarkText;

        public string RyubokuKanbatuMarkText {
            // Same conversion pair, applied to RyubokuKanbatuMarkColor. Its constructor default
            // comes from MarkColorSource.
            get { return ColorConverter.ColorToString(this.RyubokuKanbatuMarkColor); }
            set { this.RyubokuKanbatuMarkColor = ColorConverter.StringToColor(value); }
        }

        [XmlIgnore]
        public Color RyubokuFumeiColor {
            get; set;
        }

        [XmlElement("RyubokuFumei")]
        private string ryubokuFumeiText;

        public string RyubokuFumeiText {
            get { return ColorConverter.ColorToString(this.RyubokuFumeiColor); }
            set { this.RyubokuFumeiColor = ColorConverter.StringToColor(value); }
        }

        [XmlIgnore]
        public Color RyubokuKosonColor {
            get; set;
        }

        [XmlElement("RyubokuKoson")]
        private string ryubokuKosonText;

        public string RyubokuKosonText {
            // Same conversion pair, applied to RyubokuKosonColor. Its default comes from
            // MarkColorSource too, so the Koson color and the Kanbatu mark color start identical.
            get { return ColorConverter.ColorToString(this.RyubokuKosonColor); }
            set { this.RyubokuKosonColor = ColorConverter.StringToColor(value); }
        }

        [XmlIgnore]
        public Color RyubokuByochugaiColor {
            get; set;
        }

        [XmlElement("RyubokuByochugai")]
        private string ryubokuByochugaiText;

        public string RyubokuByochugaiText {
            get { return ColorConverter.ColorToString(this.RyubokuByochugaiColor); }
            set { this.RyubokuByochugaiColor = ColorConverter.StringToColor(value); }
        }

        [XmlIgnore]
        public Color RyubokuHiLightColor {
            get; set;
        }

        [XmlElement("RyubokuHiLight")]
        private string ryubokuHiLightText;

        public string RyubokuHiLightText {
            get { return ColorConverter.ColorToString(this.RyubokuHiLightColor); }
            set { this.RyubokuHiLightColor = ColorConverter.StringToColor(value); }
        }

        [XmlIgnore]
        public Color RyubokuPendingColor {
            get; set;
        }

        [XmlElement("RyubokuPending")]
        private string ryubokuPendingText;

        public string RyubokuPendingText {
            get { return ColorConverter.ColorToString(this.RyubokuPendingColor); }
            set { this.RyubokuPendingColor = ColorConverter.StringToColor(value); }
        }

        [XmlIgnore]
        public Color ListCursorColor {
            get; set;
        }

        [XmlElement("ListCursor")]
        private string listCursorText;

        public string ListCursorText {
            get { return ColorConverter.ColorToString(this.ListCursorColor); }
            set { this.ListCursorColor = ColorConverter.StringToColor(value); }
        }

        [XmlIgnore]
        public Color KyokaiColor {
            get; set;
        }

        [XmlElement("KyokaiColor")]
        private string kyokaiColorText;

        public string KyokaiColorText {
            get { return ColorConverter.ColorToString(this.KyokaiColor); }
            set { this.KyokaiColor = ColorConverter.StringToColor(value); }
        }

        [XmlIgnore]
        public Color JyukanhabaColor {
            get; set;
        }

        [XmlElement("JyukanhabaColor")]
        private string jyukanhabaColorText;

        public string JyukanhabaColorText {
            get { return ColorConverter.ColorToString(this.JyukanhabaColor); }
            set { this.JyukanhabaColor = ColorConverter.StringToColor(value); }
        }

        public float RyubokuFontSize {
            // Has no paired color. The constructor gives RyubokuFontSize and this marker size the
            // same table entry.
            get; set;
        }

        public float RyubokuMarkerSize {
            get; set;
        }

        public bool ShowRyubokuShadow {
            // The constructor derives this flag from an integer table entry compared with zero.
            get; set;
        }

        public bool IsShowMeasurePos {
            // Works with MeasurePosColor below. The flag is seeded from a table entry and the
            // color from HiLightColorSource.
            get; set;
        }

        [XmlIgnore]
        public Color MeasurePosColor {
            get; set;
        }

        [XmlElement("MeasurePos")]
        private string measurePosText;

        public string MeasurePosText {
            get { return ColorConverter.ColorToString(this.MeasurePosColor); }
            set { this.MeasurePosColor = ColorConverter.StringToColor(value); }
        }

        public bool IsShowMeasurePosArea {
            // Works with MeasurePosAreaColor. Both are seeded in the constructor.
            get; set;
        }

        [XmlIgnore]
        public Color MeasurePosAreaColor {
            get; set;
        }

        [XmlElement("MeasurePosArea")]
        private string measurePosAreaText;

        public string MeasurePosAreaText {
            get { return ColorConverter.ColorToString(this.MeasurePosAreaColor); }
            set { this.MeasurePosAreaColor = ColorConverter.StringToColor(value); }
        }

        public float MeasurePosFontSize {
            // MeasurePosFontSize and MeasurePosMarkerSize use different table entries, unlike the
            // Ryuboku pair.
            get; set;
        }

        public float MeasurePosMarkerSize {
            get; set;
        }

        [XmlIgnore]
        public Color ChosaAreaRyubokuColor {
            get; set;
        }

        [XmlElement("ChosaAreaRyuboku")]
        private string chosaAreaRyubokuText;

        public string ChosaAreaRyubokuText {
            get { return ColorConverter.ColorToString(this.ChosaAreaRyubokuColor); }
            set { this.ChosaAreaRyubokuColor = ColorConverter.StringToColor(value); }
        }

        [XmlIgnore]
        public Color ChosaAreaRyubokuKariColor {
            get; set;
        }

        [XmlElement("ChosaAreaRyubokuKari")]
        private string chosaAreaRyubokuKariText;

        public string ChosaAreaRyubokuKariText {
            get { return ColorConverter.ColorToString(this.ChosaAreaRyubokuKariColor); }
            set { this.ChosaAreaRyubokuKariColor = ColorConverter.StringToColor(value); }
        }

        [XmlIgnore]
        public Color ChosaAreaLineColor {
            get; set;
        }

        [XmlElement("ChosaAreaLine")]
        private string chosaAreaLineText;

        public string ChosaAreaLineText {
            // Same conversion pair, applied to ChosaAreaLineColor. The tentative (Kari) line below
            // starts with the same color because both read ChosaAreaLineColorSource.
            get { return ColorConverter.ColorToString(this.ChosaAreaLineColor); }
            set { this.ChosaAreaLineColor = ColorConverter.StringToColor(value); }
        }

        [XmlIgnore]
        public Color ChosaAreaLineKariColor {
            get; set;
        }

        [XmlElement("ChosaAreaLineKari")]
        private string chosaAreaLineKariText;

        public string ChosaAreaLineKariText {
            get { return ColorConverter.ColorToString(this.ChosaAreaLineKariColor); }
            set { this.ChosaAreaLineKariColor = ColorConverter.StringToColor(value); }
        }

        [XmlIgnore]
        public Color ChosaAreaLineOldColor {
            get; set;
        }

        [XmlElement("ChosaAreaLineOld")]
        private string chosaAreaLineOldText;

        public string ChosaAreaLineOldText {
            // Same conversion pair, applied to the old boundary line color. Its default comes from
            // SingletonHolder555.
            get { return ColorConverter.ColorToString(this.ChosaAreaLineOldColor); }
            set { this.ChosaAreaLineOldColor = ColorConverter.StringToColor(value); }
        }

        [XmlIgnore]
        public Color RyubokuPropertyCursorColor {
            get; set;
        }

        [XmlElement("RyubokuPropertyCursor")]
        private string ryubokuPropertyCursorText;

        public string RyubokuPropertyCursorText {
            get { return ColorConverter.ColorToString(this.RyubokuPropertyCursorColor); }
            set { this.RyubokuPropertyCursorColor = ColorConverter.StringToColor(value); }
        }

        [XmlIgnore]
        public Color RyubokuListCursorColor {
            get; set;
        }

        [XmlElement("RyubokuListCursor")]
        private string ryubokuListCursorText;

        public string RyubokuListCursorText {
            get { return ColorConverter.ColorToString(this.RyubokuListCursorColor); }
            set { this.RyubokuListCursorColor = ColorConverter.StringToColor(value); }
        }

        [XmlIgnore]
        public Color GridLargeLineColor {
            get; set;
        }

        [XmlElement("GridLargeLine")]
        private string gridLargeLineTextColor;

        public string GridLargeLineTextColor {
            // The string property name breaks the pattern by ending in TextColor instead of Text.
            // Renaming it changes the serialized element name.
            get { return ColorConverter.ColorToString(this.GridLargeLineColor); }
            set { this.GridLargeLineColor = ColorConverter.StringToColor(value); }
        }

        [XmlIgnore]
        public Color GridSmallLineColor {
            get; set;
        }

        [XmlElement("GridSmallLine")]
        private string gridSmallLineText;

        public string GridSmallLineText {
            get { return ColorConverter.ColorToString(this.GridSmallLineColor); }
            set { this.GridSmallLineColor = ColorConverter.StringToColor(value); }
        }

        [XmlIgnore]
        public Color GaugeTextColor {
            get; set;
        }

        [XmlElement("GaugeTextColor")]
        private string gaugeTextColorText;

        public string GaugeTextColorText {
            get { return ColorConverter.ColorToString(this.GaugeTextColor); }
            set { this.GaugeTextColor = ColorConverter.StringToColor(value); }
        }

        public float GaugeFontSize {
            // Seeded by the constructor from the same float entry as the other font sizes.
            get; set;
        }

        public bool ShowOriginLine {
            // Works with OriginLineColor, whose default comes from LabelColor.
            get; set;
        }

        [XmlIgnore]
        public Color OriginLineColor {
            get; set;
        }

        [XmlElement("OriginLineColor")]
        private string originLineColorText;

        public string OriginLineColorText {
            get { return ColorConverter.ColorToString(this.OriginLineColor); }
            set { this.OriginLineColor = ColorConverter.StringToColor(value); }
        }

        public bool ShowDataConvertTime {
            // Not assigned by the constructor, so it starts false.
            get; set;
        }

        public double UrgDataBeginTime {
            // Only the getter applies a lower bound. A stored value below
            // ResourceTables.GetDouble(0) reads back as that bound, while the field keeps the
            // smaller number. The bound is also what gets saved, because serialization reads
            // through this getter.
            get { return (this.urgDataBeginTime < ResourceTables.GetDouble(0)) ? ResourceTables.GetDouble(0) : this.urgDataBeginTime; }
            set { this.urgDataBeginTime = value; }
        }

        public double UrgDataEndTime {
            // Only the getter applies an upper bound. A stored value above
            // ResourceTables.GetDouble(27) reads back as that bound, and the constructor sets the
            // end time to exactly that bound.
            get { return (this.urgDataEndTime > ResourceTables.GetDouble(27)) ? ResourceTables.GetDouble(27) : this.urgDataEndTime; }
            set { this.urgDataEndTime = value; }
        }
        /// <summary>
        /// The constructor never assigns this field, so it holds 0.0 until set. Reads then go
        /// through the lower bound in UrgDataBeginTime.
        /// </summary>
        private double urgDataBeginTime;
        private double urgDataEndTime;

        [XmlIgnore]
        public Color KuiColor {
            get; set;
        }

        [XmlElement("KuiColor")]
        private string kuiColorText;

        public string KuiColorText {
            // Same conversion pair, applied to KuiColor. Its default comes from FontSource.
            get { return ColorConverter.ColorToString(this.KuiColor); }
            set { this.KuiColor = ColorConverter.StringToColor(value); }
        }

        public float KuiFontSize {
            get; set;
        }

        public float KuiMarkerSize {
            get; set;
        }

        /// <summary> 調査区域格子を表示するかどうか </summary>
        public bool ChosaAreaGridSpanEnable {
            // Not assigned by the constructor, so grid-span display starts false.
            get; set;
        }

        #endregion

        /// <summary> 反射板統合処理で前回の反射板統合方式の継続を行うかどうか </summary>
        public bool PreviousUseReflectMerge {
            // Not assigned by the constructor, so it starts false.
            get; set;
        }

        /// <summary> 単木点群をコード毎に出力するかどうか </summary>
        public bool IsOutputTanbokuPcd {
            get; set;
        }

        /// <summary> [OWL Manager][OWL Viewer] ファイルパス（[ファイル(F)]→[ワークフォルダを開く(O)]） </summary>
        public List<string> WorkFolderHistories {
            // The constructor gives it an empty list from StringListFactory, so it is not null on
            // a freshly built instance. A loaded file or a caller can still replace it.
            get; set;
        }

        /// <summary> [OWL Manager] 点群ビューアの実行ファイルパス </summary>
        public string ViewerExePath {
            // Not assigned by the constructor, so it is null until loaded or set. The same holds
            // for WalkerExePath.
            get; set;
        }

        /// <summary> [OWL Manager] OWL Walkerの実行ファイルパス </summary>
        public string WalkerExePath {
            get; set;
        }

        /// <summary> 単木解析の対象とする高さの下限 </summary>
        public float AnalysisLowerHeight {
            // AnalysisLowerHeight and AnalysisUpperHeight are not seeded, so both start at 0. This
            // class does not check that the lower value stays below the upper.
            get; set;
        }

        /// <summary> 単木解析の対象とする高さの上限 </summary>
        public float AnalysisUpperHeight {
            get; set;
        }

        /// <summary> 単木解析で未分類の木を除外するかどうか </summary>
        public bool IsExcludeUnclassified {
            get; set;
        }

        /// <summary> 単木解析でサブクラスの木を含めるかどうか </summary>
        public bool IsIncludeSubClass {
            get; set;
        }

        /// <summary> 背景画像を表示するかどうか </summary>
        public bool IsShowBackgroundImage {
            get; set;
        }

        /// <summary> データ取込時の取込方式 </summary>
        public int ImportMode {
            // ImportMode, Interval and Distance are not seeded, so they start at 0 until loaded or
            // set.
            get; set;
        }

        /// <summary> データ取込時の間引き間隔 </summary>
        public double Interval {
            get; set;
        }

        /// <summary> データ取込時の距離 </summary>
        public double Distance {
            get; set;
        }

        #region OWLSettingDialog用のパラメータ

        public string SaidaiCount {
            // These dialog values are strings and are not seeded, so they start null.
            get; set;
        }

        public string RightCount {
            get; set;
        }

        public string HanteiHinshu {
            get; set;
        }

        public int HanteiIndex {
            get; set;
        }

        public ChosaDataViewType ChosaDataView {
            // Separate from ChosaDataDefaultViewType. This property is not XmlIgnore, so the enum
            // itself is serialized, with no integer bridge.
            get; set;
        }

        public bool FlagHinshuSet {
            get; set;
        }

        public bool FlagJushinKitouStart {
            get; set;
        }

        public bool FlagInitializeData {
            get; set;
        }

        public bool FlagLogin {
            get; set;
        }

        public bool FlagKidoSetting {
            get; set;
        }

        public bool FlagKoujiControlLock {
            get; set;
        }

        public bool FlagIsPlatformCompanyColor {
            get; set;
        }

        public bool FlagContinueKoujiControlInput {
            get; set;
        }

        public bool FlagKoujiControl {
            get; set;
        }

        public float KidouUser {
            get; set;
        }

        public float KidouSaba {
            get; set;
        }

        public float InitializeInputDate {
            get; set;
        }

        public float InputKoujiControlDate {
            get; set;
        }

        public float MaxKoujiCount {
            get; set;
        }

        public float TihouSetSuikyu {
            get; set;
        }

        [XmlIgnore]
        public Color ColorTekkinKenpin {
            get; set;
        }

        public string ColorTekkinKenpinText {
            // Same conversion pair as the other colors, but this one has no private
            // XmlElement-marked field beside it.
            get { return ColorConverter.ColorToString(this.ColorTekkinKenpin); }
            set { this.ColorTekkinKenpin = ColorConverter.StringToColor(value); }
        }

        [XmlIgnore]
        public Color ColorSetSuikyu {
            get; set;
        }

        public string ColorSetSuikyuText {
            get { return ColorConverter.ColorToString(this.ColorSetSuikyu); }
            set { this.ColorSetSuikyu = ColorConverter.StringToColor(value); }
        }

        [XmlIgnore]
        public Color SettingColor1 {
            get; set;
        }

        public string SettingColor1Text {
            get { return ColorConverter.ColorToString(this.SettingColor1); }
            set { this.SettingColor1 = ColorConverter.StringToColor(value); }
        }

        #endregion

        /// <summary> 既定の環境ファイルのパス（データフォルダ内） </summary>
        public static string SettingFilePath {
            // Builds the path by plain string concatenation: the data folder path from AppPaths, a
            // directory separator, then the file name constant from Const. It is recomputed on
            // every read.
            get { return AppPaths.GetDataFolderPath() + Path.DirectorySeparatorChar + Const.ENVIROMENT_XML_FILENAME; }
        }

        /// <summary> 環境ファイルを読み込む（読めない場合は初期値） </summary>
        public static OWLSetting LoadSetting(string path) {
            // The `as` cast yields null when ConfigLoader returns null or returns an object of
            // another type, so both cases take the default branch.
            OWLSetting setting = ConfigLoader.Deserialize(path, typeof(OWLSetting)) as OWLSetting;
            if (setting == null) {
                // Falls back to a freshly constructed instance, so every value is a constructor
                // default.
                setting = new OWLSetting();
            }
            // FilePath is XmlIgnore and can never come from the file, so it is set here after
            // loading. This also replaces the string resource the constructor put in the backing
            // field.
            setting.FilePath = path;
            return setting;
        }

        /// <summary> 既定の環境ファイルを読み込む </summary>
        public static OWLSetting LoadSetting() {
            // Delegates to the path overload with the static SettingFilePath, so the
            // default-location load gets the same null fallback and path stamping.
            return LoadSetting(SettingFilePath);
        }

        /// <summary>
        /// Seeds defaults for a subset of the properties. Properties not named here keep their
        /// language defaults: 0, false, null, or the default Color.
        /// </summary>
        public OWLSetting() {
            // Writes the backing field directly, not FilePath. LoadSetting overwrites it
            // afterwards.
            this.settingFilePath = StringResources.GetString(2350);
            this.SaveDataImportPath = string.Empty;
            // Boolean defaults here and below come from an integer table entry, where any nonzero
            // value means true.
            this.IsDefaultUseKatuyaku = ResourceTables.GetInt(0) != 0;
            this.PcdDensityLevel = ResourceTables.GetInt(0);
            this.reflecter1BehaviorComment = string.Empty;
            this.reflecter2BehaviorComment = string.Empty;
            this.reflecter3BehaviorComment = string.Empty;
            this.WorkFolderPath = string.Empty;
            this.ParentNodeTypeName = StringResources.GetString(2400);
            this.ChildNodeTypeName = StringResources.GetString(2411);
            this.DefaultPrefecture = Resources.Setting_DefaultPrefecture;

            // Casts the table integer to the enum. A number with no matching member would still
            // produce an enum value.
            this.ChosaDataDefaultViewType = (ChosaDataViewType)ResourceTables.GetInt(0);
            this.initChosaDataViewTypeInt = ResourceTables.GetInt(0);

            // MinChokei and MinJyuko share one table entry, so both thresholds start equal.
            this.MinChokei = ResourceTables.GetFloat(31);
            this.MinJyuko = ResourceTables.GetFloat(31);
            this.CountStep = ResourceTables.GetFloat(16);
            this.HenkaJikanPlus = ResourceTables.GetFloat(37);
            this.HenkaJikan2880 = ResourceTables.GetFloat(38);
            this.DefaultDbhValue = ResourceTables.GetFloat(11);

            this.IsDeleteFumeiboku1 = ResourceTables.GetInt(0) != 0;
            this.IsEnableFumeiboku2 = ResourceTables.GetInt(0) != 0;

            // Colors come from the helper classes at the end of the namespace. Each helper returns
            // one fixed known Color.
            this.BackColor1 = BackColorSource.GetColor();
            this.backColor1Text = string.Empty;
            // The three-argument Color.FromArgb takes red, green and blue with alpha fixed at 255.
            // It throws ArgumentException if any table value falls outside 0 to 255, so these
            // entries must stay in that range.
            this.BackColor2 = Color.FromArgb(ResourceTables.GetInt(379), ResourceTables.GetInt(380), ResourceTables.GetInt(54));
            this.backColor2Text = string.Empty;
            this.RyubokuNormalColor = Color.FromArgb(ResourceTables.GetInt(217), ResourceTables.GetInt(1), ResourceTables.GetInt(1));
            this.ryubokuNormalText = string.Empty;
            this.RyubokuKanbatuColor = Color.FromArgb(ResourceTables.GetInt(381), ResourceTables.GetInt(213), ResourceTables.GetInt(159));
            this.ryubokuKanbatuText = string.Empty;
            this.RyubokuKanbatuMarkColor = MarkColorSource.GetColor();
            this.ryubokuKanbatuMarkText = string.Empty;
            this.RyubokuFumeiColor = Color.FromArgb(ResourceTables.GetInt(21), ResourceTables.GetInt(303), ResourceTables.GetInt(84));
            this.ryubokuFumeiText = string.Empty;
            // Reuses MarkColorSource, so changing that helper changes both this default and
            // RyubokuKanbatuMarkColor.
            this.RyubokuKosonColor = MarkColorSource.GetColor();
            this.ryubokuKosonText = string.Empty;
            this.RyubokuByochugaiColor = ByochugaiColorSource.GetColor();
            this.ryubokuByochugaiText = string.Empty;
            this.RyubokuHiLightColor = HiLightColorSource.GetColor();
            this.ryubokuHiLightText = string.Empty;
            this.RyubokuPendingColor = PendingColorSource.GetColor();
            this.ryubokuPendingText = string.Empty;
            this.ListCursorColor = ListCursorColorSource.GetColor();
            this.listCursorText = string.Empty;
            this.KyokaiColor = KyokaiColorSource.GetColor();
            this.kyokaiColorText = string.Empty;
            this.JyukanhabaColor = JyukanhabaColorSource.GetColor();
            this.jyukanhabaColorText = string.Empty;
            this.RyubokuFontSize = ResourceTables.GetFloat(6);
            this.RyubokuMarkerSize = ResourceTables.GetFloat(6);
            this.ShowRyubokuShadow = ResourceTables.GetInt(0) != 0;

            this.IsShowMeasurePos = ResourceTables.GetInt(0) != 0;
            // Reuses HiLightColorSource, so the measurement position starts with the same color as
            // RyubokuHiLightColor.
            this.MeasurePosColor = HiLightColorSource.GetColor();
            this.measurePosText = string.Empty;
            this.IsShowMeasurePosArea = ResourceTables.GetInt(0) != 0;
            this.MeasurePosAreaColor = MeasurePosAreaColorSource.GetColor();
            this.measurePosAreaText = string.Empty;
            this.MeasurePosFontSize = ResourceTables.GetFloat(6);
            this.MeasurePosMarkerSize = ResourceTables.GetFloat(37);

            this.ChosaAreaRyubokuColor = ChosaAreaRyubokuColorSource.GetColor();
            this.chosaAreaRyubokuText = string.Empty;
            this.ChosaAreaRyubokuKariColor = ChosaAreaRyubokuKariColorSource.GetColor();
            this.chosaAreaRyubokuKariText = string.Empty;
            this.ChosaAreaLineColor = ChosaAreaLineColorSource.GetColor();
            this.chosaAreaLineText = string.Empty;
            // Reuses ChosaAreaLineColorSource, so the tentative and normal area lines start with
            // the same color.
            this.ChosaAreaLineKariColor = ChosaAreaLineColorSource.GetColor();
            this.chosaAreaLineKariText = string.Empty;
            this.ChosaAreaLineOldColor = SingletonHolder555.GetColor();
            this.chosaAreaLineOldText = string.Empty;
            // The property cursor reuses the pending color source.
            this.RyubokuPropertyCursorColor = PendingColorSource.GetColor();
            this.ryubokuPropertyCursorText = string.Empty;
            // The list cursor reuses the helper already used for ListCursorColor.
            this.RyubokuListCursorColor = ListCursorColorSource.GetColor();
            this.ryubokuListCursorText = string.Empty;
            this.GridLargeLineColor = InstanceHolder339.GetColor();
            this.gridLargeLineTextColor = string.Empty;
            this.GridSmallLineColor = SingletonHolder186.GetColor();
            this.gridSmallLineText = string.Empty;
            this.GaugeTextColor = GaugeTextColorSource.GetColor();
            this.gaugeTextColorText = string.Empty;
            this.GaugeFontSize = ResourceTables.GetFloat(6);
            this.ShowOriginLine = ResourceTables.GetInt(0) != 0;
            this.OriginLineColor = LabelColor.GetColor();
            this.originLineColorText = string.Empty;

            // Only the end time gets a default. The begin time relies on its field default and the
            // lower bound in its getter.
            this.UrgDataEndTime = ResourceTables.GetDouble(27);
            this.KuiColor = FontSource.GetColor();
            this.kuiColorText = string.Empty;
            this.KuiFontSize = ResourceTables.GetFloat(6);
            this.KuiMarkerSize = ResourceTables.GetFloat(33);

            // Gives each new instance its own empty history list.
            this.WorkFolderHistories = StringListFactory.Create();
        }
    }

    /// <summary>
    /// Default for BackColor1.
    /// </summary>
    internal static class BackColorSource {
        internal static Color GetColor() {
            return Color.White;
        }
    }

    /// <summary>
    /// Shared default for RyubokuKanbatuMarkColor and RyubokuKosonColor.
    /// </summary>
    internal static class MarkColorSource {
        internal static Color GetColor() {
            return Color.Red;
        }
    }

    /// <summary>
    /// Default for RyubokuByochugaiColor.
    /// </summary>
    internal static class ByochugaiColorSource {
        internal static Color GetColor() {
            return Color.Purple;
        }
    }

    /// <summary>
    /// Shared default for RyubokuHiLightColor and MeasurePosColor.
    /// </summary>
    internal static class HiLightColorSource {
        internal static Color GetColor() {
            return Color.Yellow;
        }
    }

    /// <summary>
    /// Shared default for RyubokuPendingColor and RyubokuPropertyCursorColor.
    /// </summary>
    internal static class PendingColorSource {
        internal static Color GetColor() {
            return Color.Orange;
        }
    }

    /// <summary>
    /// Shared default for ListCursorColor and RyubokuListCursorColor.
    /// </summary>
    internal static class ListCursorColorSource {
        internal static Color GetColor() {
            return Color.Blue;
        }
    }

    /// <summary>
    /// Default for KyokaiColor.
    /// </summary>
    internal static class KyokaiColorSource {
        internal static Color GetColor() {
            return Color.Red;
        }
    }

    /// <summary>
    /// Default for JyukanhabaColor.
    /// </summary>
    internal static class JyukanhabaColorSource {
        internal static Color GetColor() {
            return Color.Green;
        }
    }

    /// <summary>
    /// Default for MeasurePosAreaColor.
    /// </summary>
    internal static class MeasurePosAreaColorSource {
        internal static Color GetColor() {
            return Color.LightBlue;
        }
    }

    /// <summary>
    /// Default for ChosaAreaRyubokuColor.
    /// </summary>
    internal static class ChosaAreaRyubokuColorSource {
        internal static Color GetColor() {
            return Color.Red;
        }
    }

    /// <summary>
    /// Default for ChosaAreaRyubokuKariColor.
    /// </summary>
    internal static class ChosaAreaRyubokuKariColorSource {
        internal static Color GetColor() {
            return Color.Pink;
        }
    }

    /// <summary>
    /// Shared default for ChosaAreaLineColor and ChosaAreaLineKariColor.
    /// </summary>
    internal static class ChosaAreaLineColorSource {
        internal static Color GetColor() {
            return Color.Red;
        }
    }

    /// <summary>
    /// Default for ChosaAreaLineOldColor.
    /// </summary>
    internal static class SingletonHolder555 {
        internal static Color GetColor() {
            return Color.Gray;
        }
    }

    /// <summary>
    /// Default for GridLargeLineColor.
    /// </summary>
    internal static class InstanceHolder339 {
        internal static Color GetColor() {
            return Color.DarkGray;
        }
    }

    /// <summary>
    /// Default for GridSmallLineColor.
    /// </summary>
    internal static class SingletonHolder186 {
        internal static Color GetColor() {
            return Color.LightGray;
        }
    }

    /// <summary>
    /// Default for GaugeTextColor.
    /// </summary>
    internal static class GaugeTextColorSource {
        internal static Color GetColor() {
            return Color.Black;
        }
    }

    /// <summary>
    /// Default for OriginLineColor.
    /// </summary>
    internal static class LabelColor {
        internal static Color GetColor() {
            return Color.Blue;
        }
    }

    /// <summary>
    /// Default for KuiColor.
    /// </summary>
    internal static class FontSource {
        internal static Color GetColor() {
            return Color.Black;
        }
    }

    internal static class StringListFactory {
        /// <summary>
        /// Returns a new list on each call, so separate settings instances never share one history
        /// list.
        /// </summary>
        internal static List<string> Create() {
            return new List<string>();
        }
    }
}
