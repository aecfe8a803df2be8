/*
 * Loads a survey XML file from the folder in ChosaDataFilePath, shows the height and diameter rows
 * for the tree whose ID matches RyubokuId, lets the user type measured diameters, and writes the
 * whole object back to the same file. The caller must set both public fields before the form is
 * shown, because the Shown handler reads them. That handler fills the string properties of each
 * TakasaChokei, which the grid binds to. CellEndEdit keeps the difference column current and sets
 * HChangesMade. The save button, or closing with that flag set, turns the strings back into floats
 * and serializes them. HosoriItem, TakasaChokei and Kui are the serialized data classes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

using OWLManager.UT;

namespace OWLManager.Acquisition
{
    /// <summary>
    /// 立木の細り（高さ・直径）データを表示・編集するダイアログ
    /// </summary>
    public class HosoriDataDialog : Form
    {
        #region プロパティ

        /// <summary>
        /// 立木ID
        /// </summary>
        public int RyubokuId;

        /// <summary>
        /// 立木調査データファイルパス
        /// </summary>
        public string ChosaDataFilePath;

        /// <summary>
        /// 変更フラグ
        /// </summary>
        private bool HChangesMade = false;

        /// <summary>
        /// 細り調査データ
        /// </summary>
        private Hosori hosoriData = null;

        /// <summary>
        /// 細り調査データのファイル名
        /// </summary>
        private const string HosoriFileName = "hosori.xml";

        private IContainer components = null;
        private SplitContainer splitContainer1;
        private Button buttonSave;
        private DataGridView dataGridViewHosoriChosa;
        private BindingSource bindingSourceHosori;
        private Label labelNote;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// HosoriDataDialog クラスの新しいインスタンスを初期化します。
        /// </summary>
        public HosoriDataDialog()
        {
            InitializeComponent();
        }
        #endregion

        #region "呼び出し"

        /// <summary>
        /// ダイアログの初期表示
        /// </summary>
        /// <param name="sender">呼び出し元のオブジェクト</param>
        /// <param name="e">イベントハンドラ</param>
        private void FormHosoriData_Shown(object sender, EventArgs e)
        {
            // Deserialize's result is cast to Hosori; a null result closes the dialog before
            // anything is bound.
            this.hosoriData = (Hosori)ConfigLoader.Deserialize(Path.Combine(ChosaDataFilePath, HosoriFileName), typeof(Hosori));

            // 対象データがない場合
            if (hosoriData == null)
            {
                this.Close();
                return;
            }
            // Only the first item with a matching ID is used; HosoriSaveData repeats the same
            // lookup, so it writes back into this same item.
            HosoriItem hosoriItem = hosoriData.HosoriItems.FirstOrDefault(x => x.RyubokuId == this.RyubokuId);
            // An item with no rows also closes the dialog, so the grid is never shown empty.
            if (hosoriItem == null || hosoriItem.TakasaChokeis.Count() == 0)
            {
                this.Close();
                return;
            }

            // The list ConvertAll returns is discarded; the work is done by changing each
            // TakasaChokei in place, since every element is a reference to the bound object.
            hosoriItem.TakasaChokeis.ConvertAll(x =>
            {
                float ukg = (float)Math.Round(x.Takasa, 1);
                // Diameters are divided by 0.01 for display and rounded to one decimal; e.g.
                // Chokei 0.305 and JissokuChokei 0.28 give "30.5", "28.0" and a difference of
                // "2.5".
                float hrd = (float)Math.Round(x.Chokei / 0.01f, 1);
                float hrdm = (float)Math.Round(x.JissokuChokei / 0.01f, 1);
                var hrdmg = hrd - hrdm;
                x.TakasaString = string.Format("{0:0.0}", ukg);
                x.ChokeiString = string.Format("{0:0.0}", hrd);
                // A stored measured value of exactly 0 means none was entered, so both the
                // measured cell and the difference cell stay blank.
                x.JissokuChokeiString = x.JissokuChokei == 0f ? string.Empty : string.Format("{0:0.0}", hrdm);
                x.ChokeiSa = x.JissokuChokei == 0f ? string.Empty : string.Format("{0:0.0}", hrdmg);
                return x;
            });

            // Without this the grid would also generate columns for the float properties; only the
            // four string columns below should appear.
            dataGridViewHosoriChosa.AutoGenerateColumns = false;
            dataGridViewHosoriChosa.DataSource = hosoriItem.TakasaChokeis;
            // The column order is relied on by index in CellEndEdit (1 = diameter, 2 = measured, 3
            // = difference), so adding or reordering columns breaks that handler.
            dataGridViewHosoriChosa.Columns.Add(HosoriSetColumn("TakasaString", "高さ(m)", true));
            dataGridViewHosoriChosa.Columns.Add(HosoriSetColumn("ChokeiString", "直径(cm)", true));
            dataGridViewHosoriChosa.Columns.Add(HosoriSetColumn("JissokuChokeiString", "実測直径(cm)注)", false));
            dataGridViewHosoriChosa.Columns.Add(HosoriSetColumn("ChokeiSa", "実測値との差(cm)", true));
            // Clearing the current cell and the selection leaves no row highlighted when the
            // dialog first appears.
            dataGridViewHosoriChosa.CurrentCell = null;
            dataGridViewHosoriChosa.ClearSelection();
        }

        #region テーブルセル編集イベント関連

        /// <summary>
        /// 実測直径の編集後に実測値との差を計算します。
        /// </summary>
        /// <param name="sender">呼び出し元オブジェクト</param>
        /// <param name="e">イベントハンドラ</param>
        private void dataGridViewHosoriChosa_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // 実測直径の列のみ処理する
            if (e.ColumnIndex == 2)
            {
                // The diameter is read back from its one-decimal display string, so the difference
                // uses the same rounded values the Shown handler used.
                float chokei = float.Parse(Convert.ToString(dataGridViewHosoriChosa[1, e.RowIndex].Value));
                float jissokuChokei;
                // A blank or non-numeric entry clears the difference cell instead of raising an
                // error.
                if (!float.TryParse(Convert.ToString(dataGridViewHosoriChosa[2, e.RowIndex].Value), out jissokuChokei))
                {
                    dataGridViewHosoriChosa[3, e.RowIndex].Value = string.Empty;
                }
                else
                {
                    dataGridViewHosoriChosa[3, e.RowIndex].Value = jissokuChokei == 0f
                        ? string.Empty : string.Format("{0:0.0}", chokei - jissokuChokei);
                }
                // The flag is set on any end of an edit in this column, even when the value did
                // not change, so closing will then ask to save.
                HChangesMade = true;
            }
        }

        /// <summary>
        /// データグリッドのデータエラー時に処理をします。
        /// </summary>
        /// <param name="sender">呼び出し元オブジェクト</param>
        /// <param name="e">イベントハンドラ</param>
        private void dataGridViewHosoriChosa_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Having a handler attached stops the grid from showing its own error dialog for a
            // data error.
            e.Cancel = false;
        }

        /// <summary>
        /// データグリッド セルの値の検証時に処理をします。
        /// </summary>
        /// <param name="sender">呼び出し元オブジェクト</param>
        /// <param name="e">イベントハンドラ</param>
        private void dataGridViewHosoriChosa_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            var datagridView = (DataGridView)sender;

            // Cells in rows that have not been edited skip the check.
            if (datagridView.IsCurrentRowDirty == false) return;
            if (e.RowIndex == datagridView.NewRowIndex) return; // 新規行は除外する

            // 値が空の場合は未入力として扱う
            if (Convert.ToString(e.FormattedValue) == string.Empty)
            {
                // An empty entry is accepted and is later saved as 0.
                return;
            }

            // 数値が不正の場合
            float val;
            if (!float.TryParse(Convert.ToString(e.FormattedValue), out val))
            {
                // Cancelling keeps focus in the cell until the text parses as a float.
                e.Cancel = true;
                return;
            }
        }

        #endregion

        #endregion

        #region "保存"

        /// <summary>
        /// 保存ボタンをクリックしたときに発生します。
        /// </summary>
        /// <param name="sender">呼び出し元オブジェクト</param>
        /// <param name="e">イベントハンドラ</param>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("保存しますか？", "保存", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Clearing the flag after saving stops FormClosing from asking a second time.
                HosoriSaveData();
                HChangesMade = false;
                MessageBox.Show("保存しました。", "保存", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #endregion

        #region "クローズ"

        /// <summary>
        /// ダイアログが閉じられる前に発生します。
        /// </summary>
        /// <param name="sender">呼び出し元オブジェクト</param>
        /// <param name="e">イベントハンドラ</param>
        private void FormHosoriData_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With no unsaved edits the dialog closes without asking anything.
            if (!HChangesMade)
            {
                return;
            }
            // The form closes whichever answer is chosen; answering No discards the edits, because
            // e.Cancel is never set.
            if (MessageBox.Show("変更内容を保存しますか？", "保存", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // 入力されていれば数値に変換して保存する
                HosoriSaveData();
                return;
            }
        }

        #endregion

        #region 汎用メソッド

        /// <summary>
        /// データグリッドの列を作成する
        /// </summary>
        /// <param name="name">バインドするプロパティ名</param>
        /// <param name="header">ヘッダ名</param>
        /// <param name="readOnly">読み取り専用フラグ</param>
        /// <returns>生成された列の情報</returns>
        private DataGridViewColumn HosoriSetColumn(string name, string header, bool readOnly)
        {
            // Each column binds by property name to the TakasaChokei string properties.
            var result = new DataGridViewTextBoxColumn();
            result.DataPropertyName = name;
            result.HeaderText = header;
            result.ReadOnly = readOnly;
            result.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            return result;
        }

        /// <summary>
        /// 入力された実測直径を数値に変換してファイルに保存する
        /// </summary>
        private void HosoriSaveData()
        {
            // Each measured-diameter string is parsed and multiplied by 0.01, e.g. "28.0" becomes
            // 0.28; blank or unparsable text becomes 0, which the Shown handler shows as blank
            // again.
            hosoriData.HosoriItems.FirstOrDefault(x => x.RyubokuId == this.RyubokuId).TakasaChokeis.ConvertAll(x =>
            {
                float hrdm;
                var isConverted = float.TryParse(x.JissokuChokeiString, out hrdm);
                x.JissokuChokei = isConverted == false ? 0f : hrdm * 0.01f;
                return x;
            });
            // The whole Hosori object is written, including items for other trees, replacing the
            // file that was loaded.
            ConfigSaver.Serialize(Path.Combine(ChosaDataFilePath, HosoriFileName), typeof(Hosori), hosoriData);
        }
        #endregion

        #region デザイナ

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a fixed 50-pixel top panel holding the save button and the hidden
        /// note label, above a grid that fills the rest, with the three grid handlers and the
        /// Shown/FormClosing handlers wired up at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.splitContainer1 = new SplitContainer();
            this.labelNote = new Label();
            this.buttonSave = new Button();
            this.dataGridViewHosoriChosa = new DataGridView();
            this.bindingSourceHosori = new BindingSource(this.components);
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.dataGridViewHosoriChosa)).BeginInit();
            ((ISupportInitialize)(this.bindingSourceHosori)).BeginInit();
            this.SuspendLayout();
            //
            // splitContainer1
            //
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            //
            // splitContainer1.Panel1
            //
            this.splitContainer1.Panel1.Controls.Add(this.labelNote);
            this.splitContainer1.Panel1.Controls.Add(this.buttonSave);
            //
            // splitContainer1.Panel2
            //
            this.splitContainer1.Panel2.Controls.Add(this.dataGridViewHosoriChosa);
            this.splitContainer1.Size = new Size(484, 561);
            this.splitContainer1.SplitterDistance = 50;
            this.splitContainer1.TabIndex = 0;
            //
            // labelNote
            //
            this.labelNote.AutoSize = true;
            this.labelNote.Font = new Font("メイリオ", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.labelNote.ForeColor = Color.Red;
            this.labelNote.Location = new Point(116, 10);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new Size(300, 24);
            this.labelNote.TabIndex = 0;
            this.labelNote.Text = "注）実測直径を入力してください";
            this.labelNote.Visible = false;
            //
            // buttonSave
            //
            this.buttonSave.Location = new Point(3, 4);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new Size(100, 40);
            this.buttonSave.TabIndex = 2;
            this.buttonSave.Text = "保存";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
            //
            // dataGridViewHosoriChosa
            //
            this.dataGridViewHosoriChosa.AllowUserToAddRows = false;
            this.dataGridViewHosoriChosa.AllowUserToDeleteRows = false;
            this.dataGridViewHosoriChosa.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewHosoriChosa.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewHosoriChosa.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("メイリオ", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.dataGridViewHosoriChosa.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewHosoriChosa.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.Format = "0.0";
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridViewHosoriChosa.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewHosoriChosa.Dock = DockStyle.Fill;
            this.dataGridViewHosoriChosa.Location = new Point(0, 0);
            this.dataGridViewHosoriChosa.Name = "dataGridViewHosoriChosa";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dataGridViewHosoriChosa.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewHosoriChosa.RowHeadersVisible = false;
            this.dataGridViewHosoriChosa.RowHeadersWidth = 51;
            this.dataGridViewHosoriChosa.RowTemplate.Height = 24;
            this.dataGridViewHosoriChosa.Size = new Size(484, 507);
            this.dataGridViewHosoriChosa.TabIndex = 1;
            this.dataGridViewHosoriChosa.CellValidating += new DataGridViewCellValidatingEventHandler(this.dataGridViewHosoriChosa_CellValidating);
            this.dataGridViewHosoriChosa.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridViewHosoriChosa_CellEndEdit);
            this.dataGridViewHosoriChosa.DataError += new DataGridViewDataErrorEventHandler(this.dataGridViewHosoriChosa_DataError);
            //
            // HosoriDataDialog
            //
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(484, 561);
            this.Controls.Add(this.splitContainer1);
            this.Name = "HosoriDataDialog";
            this.ControlBox = false;
            this.Text = "細り調査データ";
            this.FormClosing += new FormClosingEventHandler(this.FormHosoriData_FormClosing);
            this.Shown += new EventHandler(this.FormHosoriData_Shown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridViewHosoriChosa)).EndInit();
            ((ISupportInitialize)(this.bindingSourceHosori)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }

    #region 細り調査クラス

    /// <summary>
    /// 立木ごとの細り調査データ
    /// </summary>
    public class HosoriItem
    {
        /// <summary>
        /// Matched against the dialog's RyubokuId to choose which item to show and save.
        /// </summary>
        public int RyubokuId;

        /// <summary>
        /// 高さ・直径データリスト
        /// </summary>
        public List<TakasaChokei> TakasaChokeis;

        /// <summary>
        /// Leaves TakasaChokeis null; XmlSerializer needs a public parameterless constructor and
        /// fills the list itself.
        /// </summary>
        public HosoriItem()
        {
        }

        /// <summary>
        /// 指定した立木IDで HosoriItem クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="ryubokuId"></param>
        public HosoriItem(int ryubokuId)
        {
            // This constructor, unlike the parameterless one, starts with an empty row list.
            RyubokuId = ryubokuId;
            TakasaChokeis = new List<TakasaChokei>();
        }
    }

    /// <summary>
    /// 高さ・直径データ
    /// </summary>
    public class TakasaChokei
    {
        /// <summary>
        /// The six float fields are serialized through their public properties; the four string
        /// fields are not, because those properties carry XmlIgnore.
        /// </summary>
        private float takasa = default(float);

        private float chokei = default(float);

        private float jissokuChokei = default(float);

        /// <summary>
        /// X, Y and Z are kept in the file, but the dialog never reads or changes them.
        /// </summary>
        private float x = default(float);

        private float y = default(float);

        private float z = default(float);

        private string chokeiSa;

        private string takasaString;

        private string chokeiString;

        private string jissokuChokeiString;

        public float Takasa
        {
            get
            {
                return takasa;
            }
            set
            {
                takasa = value;
            }
        }

        public float Chokei
        {
            get
            {
                return chokei;
            }
            set
            {
                chokei = value;
            }
        }

        public float JissokuChokei
        {
            get
            {
                return jissokuChokei;
            }
            set
            {
                jissokuChokei = value;
            }
        }

        public float X
        {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }

        public float Y
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }

        public float Z
        {
            get
            {
                return z;
            }
            set
            {
                z = value;
            }
        }

        /// <summary>
        /// Display text is rebuilt from the floats each time the dialog is shown, so it is never
        /// written to the file.
        /// </summary>
        [XmlIgnore]
        public string ChokeiSa
        {
            get
            {
                return chokeiSa;
            }
            set
            {
                chokeiSa = value;
            }
        }

        [XmlIgnore]
        public string TakasaString
        {
            get
            {
                return takasaString;
            }
            set
            {
                takasaString = value;
            }
        }

        [XmlIgnore]
        public string ChokeiString
        {
            get
            {
                return chokeiString;
            }
            set
            {
                chokeiString = value;
            }
        }

        /// <summary>
        /// The grid's only editable binding; HosoriSaveData parses this back into JissokuChokei.
        /// </summary>
        [XmlIgnore]
        public string JissokuChokeiString
        {
            get
            {
                return jissokuChokeiString;
            }
            set
            {
                jissokuChokeiString = value;
            }
        }

        /// <summary>
        /// Needed by XmlSerializer to create rows while reading the file.
        /// </summary>
        public TakasaChokei()
        {
        }

        /// <summary>
        /// 指定した高さ、直径、実測直径、座標で TakasaChokei クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="takasa">高さ</param>
        /// <param name="chokei">直径</param>
        /// <param name="jissokuChokei">実測直径</param>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        /// <param name="z">Z座標</param>
        public TakasaChokei(float takasa, float chokei, float jissokuChokei, float x, float y, float z)
        {
            // Assignment goes through the properties, which simply store the values.
            this.Takasa = takasa;
            this.Chokei = chokei;
            this.JissokuChokei = jissokuChokei;
            this.X = x;
            this.Y = y;
            this.Z = z;
        }
    }

    #endregion

    #region 杭クラス

    /// <summary>
    /// 杭座標
    /// </summary>
    public class Kui
    {
        /// <summary>
        /// Backs KuiId and also the No and Id aliases, so setting any one of them changes all
        /// three.
        /// </summary>
        private int kuiId = default(int);

        private float posX = default(float);

        private float posY = default(float);

        /// <summary>
        /// Latitude, longitude and the Mercator pair start at 0 until set.
        /// </summary>
        private double lon = 0;

        private double lat = 0;

        private double mercatorX = 0;

        private double mercatorY = 0;

        private float height = default(float);

        private float groundZ = default(float);

        /// <summary>
        /// Shared by Visible and IsVisible.
        /// </summary>
        private bool visible = default(bool);

        public int KuiId
        {
            get
            {
                return kuiId;
            }
            set
            {
                kuiId = value;
            }
        }

        public float PosX
        {
            get
            {
                return posX;
            }
            set
            {
                posX = value;
            }
        }

        public float PosY
        {
            get
            {
                return posY;
            }
            set
            {
                posY = value;
            }
        }

        public double Lon
        {
            get
            {
                return lon;
            }
            set
            {
                lon = value;
            }
        }

        public double Lat
        {
            get
            {
                return lat;
            }
            set
            {
                lat = value;
            }
        }

        public double MercatorX
        {
            get
            {
                return mercatorX;
            }
            set
            {
                mercatorX = value;
            }
        }

        public double MercatorY
        {
            get
            {
                return mercatorY;
            }
            set
            {
                mercatorY = value;
            }
        }

        public float Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }

        public float GroundZ
        {
            get
            {
                return groundZ;
            }
            set
            {
                groundZ = value;
            }
        }

        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                visible = value;
            }
        }

        /// <summary>
        /// 角度（度）
        /// </summary>
        public float AngleDeg { get; set; }

        /// <summary>
        /// 種別
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 測点
        /// </summary>
        public string ST { get; set; }

        /// <summary>
        /// 測点間距離
        /// </summary>
        public string ZS { get; set; }

        /// <summary>
        /// 高さ
        /// </summary>
        public string HT { get; set; }

        /// <summary>
        /// 選択されているか
        /// </summary>
        [XmlIgnore]
        public bool Selected { get; set; }

        /// <summary>
        /// The aliases carry XmlIgnore so each value appears in the XML only once, under KuiId,
        /// PosX, PosY, GroundZ, MercatorX, MercatorY and Visible.
        /// </summary>
        [XmlIgnore]
        public int No { get { return kuiId; } set { kuiId = value; } }

        [XmlIgnore]
        public int Id { get { return kuiId; } set { kuiId = value; } }

        [XmlIgnore]
        public float X { get { return posX; } set { posX = value; } }

        [XmlIgnore]
        public float Y { get { return posY; } set { posY = value; } }

        /// <summary>
        /// Z reads and writes groundZ, not height.
        /// </summary>
        [XmlIgnore]
        public float Z { get { return groundZ; } set { groundZ = value; } }

        [XmlIgnore]
        public double MX { get { return mercatorX; } set { mercatorX = value; } }

        [XmlIgnore]
        public double MY { get { return mercatorY; } set { mercatorY = value; } }

        [XmlIgnore]
        public bool IsVisible { get { return visible; } set { visible = value; } }

        public Kui()
        {
            // Repeats the default of false, so a new stake starts hidden.
            visible = false;
        }
    }

    #endregion
}
