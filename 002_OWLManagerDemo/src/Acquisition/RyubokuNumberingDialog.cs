/*
 * Renumbers the survey's non-deleted Ryuboku entries from 1 in a chosen spatial order. The caller
 * passes the survey data to Initialize before showing the dialog. On OK the entries are filtered,
 * sorted by bounding-box MinY or MinX according to the selected radio button, and each is given
 * its 1-based position in RyubokuId or YachoRyubokuNo. Cancel closes the dialog and leaves the
 * data unchanged.
 */
using System;
using System.Windows.Forms;

namespace OWLManager.Acquisition
{
    /// <summary>
    /// 試掘番号振り直しダイアログ
    /// </summary>
    public partial class RyubokuNumberingDialog : Form
    {
        private System.ComponentModel.IContainer components = null;
        // フィールド
        // 調査データ
        private ChosaData chosaData;
        // コンストラクタ
        public RyubokuNumberingDialog()
        {
            InitializeComponent();
        }
        // その他のメソッド
        protected override void Dispose(bool disposing)
        {

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.checkBoxSiteNo = new System.Windows.Forms.CheckBox();
            this.checkBoxSouthNorth = new System.Windows.Forms.CheckBox();
            this.checkBoxEastWest = new System.Windows.Forms.CheckBox();
            this.labelMessage = new System.Windows.Forms.Label();
            this.groupBoxBorder = new System.Windows.Forms.GroupBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupBoxSort = new System.Windows.Forms.GroupBox();
            this.radioButtonEastWest = new System.Windows.Forms.RadioButton();
            this.radioButtonSouthNorth = new System.Windows.Forms.RadioButton();
            this.radioButtonSiteNo = new System.Windows.Forms.RadioButton();
            this.groupBoxOutput = new System.Windows.Forms.GroupBox();
            this.radioButtonNumber = new System.Windows.Forms.RadioButton();
            this.radioButtonNo = new System.Windows.Forms.RadioButton();
            this.labelOutputDisabled = new System.Windows.Forms.Label();
            this.labelPrefixDisabled = new System.Windows.Forms.Label();
            this.labelPrefix = new System.Windows.Forms.Label();
            this.textBoxPrefix = new System.Windows.Forms.TextBox();
            this.groupBoxBorder.SuspendLayout();
            this.groupBoxSort.SuspendLayout();
            this.groupBoxOutput.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxSiteNo
            // 
            this.checkBoxSiteNo.AutoSize = true;
            this.checkBoxSiteNo.Location = new System.Drawing.Point(19, 31);
            this.checkBoxSiteNo.Name = "checkBoxSiteNo";
            this.checkBoxSiteNo.Size = new System.Drawing.Size(147, 31);
            this.checkBoxSiteNo.TabIndex = 1;
            this.checkBoxSiteNo.Text = "遺跡番号（7桁）が同じ";
            this.checkBoxSiteNo.UseVisualStyleBackColor = true;
            // 
            // checkBoxSouthNorth
            // 
            this.checkBoxSouthNorth.AutoSize = true;
            this.checkBoxSouthNorth.Location = new System.Drawing.Point(19, 68);
            this.checkBoxSouthNorth.Name = "checkBoxSouthNorth";
            this.checkBoxSouthNorth.Size = new System.Drawing.Size(147, 31);
            this.checkBoxSouthNorth.TabIndex = 0;
            this.checkBoxSouthNorth.Text = "南北の並びで同じ";
            this.checkBoxSouthNorth.UseVisualStyleBackColor = true;
            // 
            // checkBoxEastWest
            // 
            this.checkBoxEastWest.AutoSize = true;
            this.checkBoxEastWest.Location = new System.Drawing.Point(172, 68);
            this.checkBoxEastWest.Name = "checkBoxEastWest";
            this.checkBoxEastWest.Size = new System.Drawing.Size(38, 31);
            this.checkBoxEastWest.TabIndex = 2;
            this.checkBoxEastWest.Text = "東西";
            this.checkBoxEastWest.UseVisualStyleBackColor = true;
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(12, 10);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(133, 33);
            this.labelMessage.TabIndex = 0;
            this.labelMessage.Text = "削除した試掘坑を除いて振り直す条件：";
            // 
            // groupBoxBorder
            // 
            this.groupBoxBorder.Controls.Add(this.checkBoxSouthNorth);
            this.groupBoxBorder.Controls.Add(this.checkBoxEastWest);
            this.groupBoxBorder.Controls.Add(this.checkBoxSiteNo);
            this.groupBoxBorder.Location = new System.Drawing.Point(31, 223);
            this.groupBoxBorder.Name = "groupBoxBorder";
            this.groupBoxBorder.Size = new System.Drawing.Size(224, 174);
            this.groupBoxBorder.TabIndex = 1;
            this.groupBoxBorder.TabStop = false;
            this.groupBoxBorder.Text = "振り直す試掘坑の境界条件";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(195, 52);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(206, 222);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(7, 52);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(206, 222);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // groupBoxSort
            // 
            this.groupBoxSort.Controls.Add(this.labelPrefixDisabled);
            this.groupBoxSort.Controls.Add(this.radioButtonEastWest);
            this.groupBoxSort.Controls.Add(this.radioButtonSouthNorth);
            this.groupBoxSort.Controls.Add(this.radioButtonSiteNo);
            this.groupBoxSort.Location = new System.Drawing.Point(31, 122);
            this.groupBoxSort.Name = "groupBoxSort";
            this.groupBoxSort.Size = new System.Drawing.Size(224, 163);
            this.groupBoxSort.TabIndex = 2;
            this.groupBoxSort.TabStop = false;
            this.groupBoxSort.Text = "ならび順";
            // 
            // radioButtonEastWest
            // 
            this.radioButtonEastWest.AutoSize = true;
            this.radioButtonEastWest.Location = new System.Drawing.Point(226, 46);
            this.radioButtonEastWest.Name = "radioButtonEastWest";
            this.radioButtonEastWest.Size = new System.Drawing.Size(75, 47);
            this.radioButtonEastWest.TabIndex = 2;
            this.radioButtonEastWest.TabStop = true;
            this.radioButtonEastWest.Text = "東西";
            this.radioButtonEastWest.UseVisualStyleBackColor = true;
            // 
            // radioButtonSouthNorth
            // 
            this.radioButtonSouthNorth.AutoSize = true;
            this.radioButtonSouthNorth.Location = new System.Drawing.Point(69, 46);
            this.radioButtonSouthNorth.Name = "radioButtonSouthNorth";
            this.radioButtonSouthNorth.Size = new System.Drawing.Size(228, 47);
            this.radioButtonSouthNorth.TabIndex = 1;
            this.radioButtonSouthNorth.TabStop = true;
            this.radioButtonSouthNorth.Text = "南北（東西は藤森地区の表記に準じます）";
            this.radioButtonSouthNorth.UseVisualStyleBackColor = true;
            // 
            // radioButtonSiteNo
            // 
            this.radioButtonSiteNo.AutoSize = true;
            this.radioButtonSiteNo.Location = new System.Drawing.Point(127, 46);
            this.radioButtonSiteNo.Name = "radioButtonSiteNo";
            this.radioButtonSiteNo.Size = new System.Drawing.Size(229, 47);
            this.radioButtonSiteNo.TabIndex = 0;
            this.radioButtonSiteNo.TabStop = true;
            this.radioButtonSiteNo.Text = "遺跡番号の大きな数字が常に西側となるように並び替え";
            this.radioButtonSiteNo.UseVisualStyleBackColor = true;
            // 
            // groupBoxOutput
            // 
            this.groupBoxOutput.Controls.Add(this.radioButtonNumber);
            this.groupBoxOutput.Controls.Add(this.radioButtonNo);
            this.groupBoxOutput.Location = new System.Drawing.Point(31, 3);
            this.groupBoxOutput.Name = "groupBoxOutput";
            this.groupBoxOutput.Size = new System.Drawing.Size(224, 113);
            this.groupBoxOutput.TabIndex = 3;
            this.groupBoxOutput.TabStop = false;
            this.groupBoxOutput.Text = "出力オプション";
            // 
            // radioButtonNumber
            // 
            this.radioButtonNumber.AutoSize = true;
            this.radioButtonNumber.Location = new System.Drawing.Point(51, 46);
            this.radioButtonNumber.Name = "radioButtonNumber";
            this.radioButtonNumber.Size = new System.Drawing.Size(75, 47);
            this.radioButtonNumber.TabIndex = 1;
            this.radioButtonNumber.TabStop = true;
            this.radioButtonNumber.Text = "試掘番号";
            this.radioButtonNumber.UseVisualStyleBackColor = true;
            // 
            // radioButtonNo
            // 
            this.radioButtonNo.AutoSize = true;
            this.radioButtonNo.Location = new System.Drawing.Point(51, 17);
            this.radioButtonNo.Name = "radioButtonNo";
            this.radioButtonNo.Size = new System.Drawing.Size(75, 47);
            this.radioButtonNo.TabIndex = 0;
            this.radioButtonNo.TabStop = true;
            this.radioButtonNo.Text = "試掘No";
            this.radioButtonNo.UseVisualStyleBackColor = true;
            // 
            // labelOutputDisabled
            // 
            this.labelOutputDisabled.AutoSize = true;
            this.labelOutputDisabled.Font = new System.Drawing.Font(this.Font.FontFamily, this.Font.Size, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelOutputDisabled.Location = new System.Drawing.Point(12, 28);
            this.labelOutputDisabled.Name = "labelOutputDisabled";
            this.labelOutputDisabled.Size = new System.Drawing.Size(35, 12);
            this.labelOutputDisabled.TabIndex = 6;
            this.labelOutputDisabled.Text = "label1";
            // 
            // labelPrefixDisabled
            // 
            this.labelPrefixDisabled.Location = new System.Drawing.Point(13, 82);
            this.labelPrefixDisabled.Name = "labelPrefixDisabled";
            this.labelPrefixDisabled.Size = new System.Drawing.Size(35, 12);
            this.labelPrefixDisabled.TabIndex = 3;
            this.labelPrefixDisabled.Text = "label1";
            // 
            // labelPrefix
            // 
            this.labelPrefix.AutoSize = true;
            this.labelPrefix.Location = new System.Drawing.Point(11, 82);
            this.labelPrefix.Name = "labelPrefix";
            this.labelPrefix.Size = new System.Drawing.Size(37, 12);
            this.labelPrefix.TabIndex = 7;
            this.labelPrefix.Text = "接頭語";
            // 
            // textBoxPrefix
            // 
            this.textBoxPrefix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxPrefix.Font = new System.Drawing.Font(this.Font.FontFamily, 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxPrefix.Location = new System.Drawing.Point(59, 79);
            this.textBoxPrefix.MaxLength = 4;
            this.textBoxPrefix.Name = "textBoxPrefix";
            this.textBoxPrefix.Size = new System.Drawing.Size(155, 19);
            this.textBoxPrefix.TabIndex = 8;
            this.textBoxPrefix.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // RyubokuNumberingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(232, 233);
            this.Controls.Add(this.textBoxPrefix);
            this.Controls.Add(this.labelPrefix);
            this.Controls.Add(this.labelOutputDisabled);
            this.Controls.Add(this.groupBoxOutput);
            this.Controls.Add(this.groupBoxSort);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxBorder);
            this.Controls.Add(this.labelMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RyubokuNumberingDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "RyubokuNumberingDialog";
            this.groupBoxBorder.ResumeLayout(false);
            this.groupBoxBorder.PerformLayout();
            this.groupBoxSort.ResumeLayout(false);
            this.groupBoxSort.PerformLayout();
            this.groupBoxOutput.ResumeLayout(false);
            this.groupBoxOutput.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// OK: 削除した立木を除き、選んだならび順で 1 から番号を振り直す（南北: 北から、東西: 西から、
        /// 番号の大きな数字が西側: 東から）。出力オプションの「No」は立木ID、「番号」は野帳番号に振る
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // FindAll builds a new list, so sorting it leaves chosaData.RyubokuList in its order.
            // It holds the same objects, so the numbers written below land in the survey data.
            // Deleted entries are skipped and keep their old numbers.
            System.Collections.Generic.List<Ryuboku> ryubokuList = this.chosaData.RyubokuList.FindAll(ryuboku => !ryuboku.IsDeleted);
            if (this.radioButtonSouthNorth.Checked)
            {
                ryubokuList.Sort(RyubokuSorting);
            }
            else
            {
                SortDirectionComparer comparer = new SortDirectionComparer();
                // With East-West chosen the sort puts the smallest MinX first. The site-number
                // option puts the largest MinX first.
                comparer.descending = this.radioButtonEastWest.Checked;
                ryubokuList.Sort(comparer.Compare);
            }
            for (int i = 0; i < ryubokuList.Count; i++)
            {
                // RyubokuId is written only when this button is checked. Otherwise, including when
                // neither button is checked, YachoRyubokuNo is written.
                if (this.radioButtonNo.Checked)
                {
                    ryubokuList[i].RyubokuId = i + 1;
                }
                else
                {
                    ryubokuList[i].YachoRyubokuNo = i + 1;
                }
            }
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
        #region フォーム内のオブジェクト
        CheckBox checkBoxSiteNo;
        CheckBox checkBoxSouthNorth;
        CheckBox checkBoxEastWest;
        Label labelMessage;
        GroupBox groupBoxBorder;
        Button buttonCancel;
        Button buttonOK;
        GroupBox groupBoxSort;
        RadioButton radioButtonEastWest;
        RadioButton radioButtonSouthNorth;
        RadioButton radioButtonSiteNo;
        GroupBox groupBoxOutput;
        Label labelOutputDisabled;
        Label labelPrefixDisabled;
        Label labelPrefix;
        TextBox textBoxPrefix;
        RadioButton radioButtonNumber;
        RadioButton radioButtonNo;
        #endregion フォームオブジェクト
        #region publicメソッド
        /// <summary>
        /// ダイアログ表示前の設定
        /// </summary>
        /// <param name="chosaData">調査データ</param>
        public void Initialize(ChosaData chosaData)
        {
            this.chosaData = chosaData;
        }
        #endregion publicメソッド
        #region privateメソッド
        /// <summary>
        /// 仕分け
        /// </summary>
        private static int RyubokuSorting( Ryuboku e, Ryuboku x )
        {
            
                // Puts the largest MinY first: with e.MinY=1.5 and x.MinY=2.0 the result is 5000,
                // so e sorts after x. Gaps under 0.0001 truncate to 0 and compare equal, and
                // List.Sort may leave such ties in any order.
                return (int)((x.Bounds.MinY - e.Bounds.MinY) * 10000);
            
        }
        #endregion

        internal sealed class SortDirectionComparer
        {
            public bool descending;

            public int Compare(Ryuboku e, Ryuboku x)
            {
                if (descending)
                {
                    // e.MinX=3 and x.MinX=1 give 20000, so e sorts after x and the order is
                    // ascending.
                    return (int)((e.Bounds.MinX - x.Bounds.MinX) * 10000);
                }
                return (int)((x.Bounds.MinX - e.Bounds.MinX) * 10000);
            }
        }
    }
}
