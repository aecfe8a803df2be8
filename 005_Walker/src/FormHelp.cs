using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Owl.Walker.Core;
using Zenvatec.Walker.Role;


namespace Owl.Walker
{
    //===========================================================
    /// <summary>
    /// FormHelp.cs
    /// </summary>
    //===========================================================
    public partial class FormHelp : Form
    {
        /// <summary>
        /// Parallel to _childLengthList: the group box at index i is widened by the amount at the
        /// same index.
        /// </summary>
        List<GroupBox> _childBoxList;   // 子の GroupBox を格納する。
        /// <summary>
        /// Holds width changes in pixels, negative when a label got narrower; AdjustFormWidth adds
        /// their sum to the form width.
        /// </summary>
        List<int> _childLengthList;     // 各 ChildBox を表示するのに必要な長さを格納する。

        /// <summary>
        /// Released in Dispose when disposing is true.
        /// </summary>
        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanelMain;
        private Label labelTitle;
        private Label labelVersionValue;
        private PictureBox pictureBoxIconYogosenNormal;
        private TableLayoutPanel tableLayoutPanelInfo;
        private GroupBox groupBoxTestInfo;
        private Label labelRyubokuYogoInfoValue;
        private GroupBox groupBoxInfo1;
        private Label labelInfo1;
        private GroupBox groupBoxInfo2;
        private Label labelInfo2;
        private GroupBox groupBoxInfo3;
        private Label labelInfo3;
        private GroupBox groupBoxInfo4;
        private Label labelInfo4;



        //-----------------------------------------------------------
        public FormHelp()
        {
            // Must run first, since every later step reads or resizes the controls it creates.
            InitializeComponent();

            // 初期化
            {
                _childBoxList = new List<GroupBox>();
                _childLengthList = new List<int>();

                //----------
                int tableWitdh;     // ラベルの横幅の変化量を格納する。
                {
                    RoleManager rm = RoleManager.GetInstance();
                    // Both lists stay empty when the role is granted, so ResizeGroup then only
                    // evens out heights and AdjustFormWidth adds nothing.
                    if (!rm.RoleCheck(RoleManager.ROLE_ENABLE_CHANGE_RYUBOKU_STATUS))
                    {
                        pictureBoxIconYogosenNormal.Image = Properties.Resources.yogosen;

                        // ラベルの文字列から取り除く語のインデックスリスト
                        int[] targetGroupsIndex
                            = new int[2]
                            {
                                1,
                                2,
                            };

                        // Words 0 and 3 onward are kept; for the text "A B C D" the label becomes
                        // "A D".
                        View_setListsize(labelRyubokuYogoInfoValue, targetGroupsIndex,
                                                                    out tableWitdh);
                        {
                            _childBoxList.Add(groupBoxTestInfo);
                            _childLengthList.Add(tableWitdh);
                        }
                    }
                }
                
                //----------
                Assembly ass = Assembly.GetExecutingAssembly();

                AssemblyTitleAttribute ata = null;
                AssemblyDescriptionAttribute ada = null;
                AssemblyCopyrightAttribute aca = null;

                int tableStep = 0;
                
                // Each case sets the next step and the loop goes round again. Traced from step 0,
                // the order is 0, 1, 4, 6, 2, 5, 3, 7, and step 7 returns out of the constructor.
                while (true)
                {
                    switch (tableStep)
                    {
                        case 0:
                            ata = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(ass, typeof(AssemblyTitleAttribute));
                            tableStep = 1;
                            break;

                        case 1:
                            ada = (AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(ass, typeof(AssemblyDescriptionAttribute));
                            tableStep = 4;
                            break;

                        case 2:
                            SetIcon(this);
                            tableStep = 5;
                            break;

                        case 3:
                            AdjustFormWidth();
                            tableStep = 7;
                            break;

                        case 4:
                            aca = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(ass, typeof(AssemblyCopyrightAttribute));
                            tableStep = 6;
                            break;

                        case 5:
                            ResizeGroup();
                            tableStep = 3;
                            break;

                        case 6:
                            // Needs all three attributes on the assembly. GetCustomAttribute
                            // returns null for a missing one, and this line would then throw.
                            labelVersionValue.Text
                                = ada.Description
                                  + " " + ata.Title
                                  + " " + ass.GetName().Version
                                  + Environment.NewLine
                                  + aca.Copyright;
                            tableStep = 2;
                            break;

                        case 7:
                            return;
                    }
                }
            }
        }



        //-----------------------------------------------------------
        protected override void WndProc(ref Message m)
        {
            // When the message matches this resource value, it gets a zero result and base.WndProc
            // never sees it, so default handling is skipped. Any other message takes the normal
            // path.
            if (m.Msg == ResourceArrays.GetInt32(20))
            {
                m.Result = IntPtr.Zero;
            }
            else
            {
                base.WndProc(ref m);
            }
        }



        //-----------------------------------------------------------
        /// <summary>
        /// ラベルの文字列を区切り文字で区切り、
        /// インデックスで指定した語を取り除いて、横幅の変化量を返す。
        /// </summary>
        //-----------------------------------------------------------
        private void View_setListsize(
            Label baseLabel,
            int[] targetGroupsIndex,
            out int calcTableWitdh)
        {
            // Read before the text changes so the later width gives the difference; this relies on
            // the label's AutoSize resizing it when Text is set.
            int baseTableWitdh = baseLabel.Width;

            //----------
            #region 使用する区切り文字列配列
            char[] splitWordMarks = null;
            {
                char[] array03 = new char[1];
                array03[0] = ' ';
                splitWordMarks = array03;
            }
            #endregion

            //----------
            string[] maxSplit = baseLabel.Text.Split(splitWordMarks);
            // Split on a single space, so two spaces in a row produce an empty entry that takes up
            // its own index.
            int sentencePatternCount = maxSplit.Length;
            {
                string pleaseHit = "";

                for (int i = 0; i < sentencePatternCount; i++)
                {
                    // Indexes count words after the split, not characters.
                    if (Array.IndexOf(targetGroupsIndex, i) >= 0) { continue; }

                    pleaseHit += maxSplit[i];

                    // Adds a separator after every kept word except the last entry.
                    if (i < (sentencePatternCount - 1)) { pleaseHit += new string(splitWordMarks); }
                }
                baseLabel.Text = pleaseHit;
            }

            //----------
            calcTableWitdh = baseLabel.Width - baseTableWitdh;
        }

        //-----------------------------------------------------------
        /// <summary>
        /// すべての GroupBox の高さを最も高いものに揃え、
        /// 登録された子には横幅の変化量を加える。
        /// </summary>
        //-----------------------------------------------------------
        private void ResizeGroup()
        {
            List<GroupBox> groupList = FormFunction.SearchControl<GroupBox>(this);

            // This resource value is the minimum height; a box taller than it raises the shared
            // height.
            int maxHeight = ResourceArrays.GetInt32(21);
            foreach (GroupBox item in groupList)
            {
                if (item.Height > maxHeight)
                {
                    maxHeight = item.Height;
                }
            }

            foreach (GroupBox item in groupList)
            {
                // AutoSize is turned off so the assigned Height and Width stay set instead of
                // being recomputed from content.
                item.AutoSize = false;
                item.Height = maxHeight;

                // Only boxes recorded by the constructor get wider; every other box keeps its
                // width and only takes the shared height.
                int searchIndex = _childBoxList.IndexOf(item);
                if (searchIndex < 0)
                {
                    continue;
                }
                item.Width = item.Width + _childLengthList[searchIndex];
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// 横幅の変化量をフォームに加え、画面の作業領域に収める。
        /// </summary>
        //-----------------------------------------------------------
        private void AdjustFormWidth()
        {
            // AutoSize is turned off before writing Width so the form keeps the adjusted size.
            this.AutoSize = false;

            int lengthCount = _childLengthList.Count;
            for (int i = 0; i < lengthCount; i++)
            {
                this.Width = this.Width + _childLengthList[i];
            }

            // Working area of the screen that holds the form. A total wider than it is clamped to
            // its width, and a narrower form is left as it is.
            Rectangle workingArea = Screen.GetWorkingArea(this);
            int maxWidth = workingArea.Width;
            if (this.Width > maxWidth)
            {
                this.Width = maxWidth;
            }
        }



        //-----------------------------------------------------------
        #region Dispose
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">Managedリソースを開放する場合はtrue</param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit dispose, not when called from a
            // finalizer, and the base class always runs afterwards.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion



        //-----------------------------------------------------------
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormHelp));
            this.tableLayoutPanelMain = new TableLayoutPanel();
            this.labelTitle = new Label();
            this.labelVersionValue = new Label();
            this.pictureBoxIconYogosenNormal = new PictureBox();
            this.tableLayoutPanelInfo = new TableLayoutPanel();
            this.groupBoxTestInfo = new GroupBox();
            this.labelRyubokuYogoInfoValue = new Label();
            this.groupBoxInfo1 = new GroupBox();
            this.labelInfo1 = new Label();
            this.groupBoxInfo2 = new GroupBox();
            this.labelInfo2 = new Label();
            this.groupBoxInfo3 = new GroupBox();
            this.labelInfo3 = new Label();
            this.groupBoxInfo4 = new GroupBox();
            this.labelInfo4 = new Label();
            this.tableLayoutPanelMain.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxIconYogosenNormal)).BeginInit();
            this.tableLayoutPanelInfo.SuspendLayout();
            this.groupBoxTestInfo.SuspendLayout();
            this.groupBoxInfo1.SuspendLayout();
            this.groupBoxInfo2.SuspendLayout();
            this.groupBoxInfo3.SuspendLayout();
            this.groupBoxInfo4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.AutoScroll = true;
            this.tableLayoutPanelMain.AutoSize = true;
            this.tableLayoutPanelMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMain.ColumnCount = 3;
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, ResourceArrays.GetSingle(9)));
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, ResourceArrays.GetSingle(10)));
            this.tableLayoutPanelMain.Controls.Add(this.labelTitle, 1, 2);
            this.tableLayoutPanelMain.Controls.Add(this.labelVersionValue, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.pictureBoxIconYogosenNormal, 1, 0);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelInfo, 1, 6);
            this.tableLayoutPanelMain.Dock = DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new Point(0, 0);
            this.tableLayoutPanelMain.Name = StringResources.GetString(19172);
            this.tableLayoutPanelMain.RowCount = ResourceArrays.GetInt32(9);
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, ResourceArrays.GetSingle(9)));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, ResourceArrays.GetSingle(11)));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, ResourceArrays.GetSingle(12)));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, ResourceArrays.GetSingle(12)));
            this.tableLayoutPanelMain.Size = new Size(ResourceArrays.GetInt32(22), ResourceArrays.GetInt32(23));
            this.tableLayoutPanelMain.TabIndex = 3;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new Font(StringResources.GetString(19745), ResourceArrays.GetSingle(13), FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new Point(ResourceArrays.GetInt32(12), ResourceArrays.GetInt32(24));
            this.labelTitle.Margin = new Padding(3, 0, 3, 5);
            this.labelTitle.Name = StringResources.GetString(19087);
            this.labelTitle.Size = new Size(ResourceArrays.GetInt32(25), ResourceArrays.GetInt32(26));
            this.labelTitle.TabIndex = 32;
            this.labelTitle.Text = StringResources.GetString(19078);
            // 
            // labelVersionValue
            // 
            this.labelVersionValue.AutoSize = true;
            this.tableLayoutPanelMain.SetColumnSpan(this.labelVersionValue, 3);
            this.labelVersionValue.Dock = DockStyle.Fill;
            this.labelVersionValue.Location = new Point(3, 32);
            this.labelVersionValue.Name = StringResources.GetString(19113);
            this.labelVersionValue.Size = new Size(ResourceArrays.GetInt32(27), ResourceArrays.GetInt32(28));
            this.labelVersionValue.TabIndex = 1;
            this.labelVersionValue.Text = StringResources.GetString(19209);
            this.labelVersionValue.TextAlign = (ContentAlignment)ResourceArrays.GetInt32(4);
            // 
            // pictureBoxIconYogosenNormal
            // 
            this.pictureBoxIconYogosenNormal.Dock = DockStyle.Fill;
            this.pictureBoxIconYogosenNormal.Location = new Point(ResourceArrays.GetInt32(12), ResourceArrays.GetInt32(29));
            this.pictureBoxIconYogosenNormal.Name = StringResources.GetString(19255);
            this.pictureBoxIconYogosenNormal.Size = new Size(ResourceArrays.GetInt32(30), ResourceArrays.GetInt32(31));
            this.pictureBoxIconYogosenNormal.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBoxIconYogosenNormal.TabIndex = ResourceArrays.GetInt32(32);
            this.pictureBoxIconYogosenNormal.TabStop = false;
            // 
            // tableLayoutPanelInfo
            // 
            this.tableLayoutPanelInfo.AutoSize = true;
            this.tableLayoutPanelInfo.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelInfo.ColumnCount = 3;
            this.tableLayoutPanelInfo.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, ResourceArrays.GetSingle(9)));
            this.tableLayoutPanelInfo.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelInfo.Controls.Add(this.groupBoxTestInfo, 0, 3);
            this.tableLayoutPanelInfo.Controls.Add(this.groupBoxInfo1, 0, 0);
            this.tableLayoutPanelInfo.Controls.Add(this.groupBoxInfo2, 0, 1);
            this.tableLayoutPanelInfo.Controls.Add(this.groupBoxInfo3, 0, 2);
            this.tableLayoutPanelInfo.Controls.Add(this.groupBoxInfo4, 2, 0);
            this.tableLayoutPanelInfo.Dock = DockStyle.Fill;
            this.tableLayoutPanelInfo.Location = new Point(ResourceArrays.GetInt32(12), ResourceArrays.GetInt32(33));
            this.tableLayoutPanelInfo.Name = StringResources.GetString(19719);
            this.tableLayoutPanelInfo.RowCount = 4;
            this.tableLayoutPanelInfo.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelInfo.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelInfo.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelInfo.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelInfo.RowStyles.Add(new RowStyle(SizeType.Absolute, ResourceArrays.GetSingle(14)));
            this.tableLayoutPanelInfo.Size = new Size(ResourceArrays.GetInt32(30), ResourceArrays.GetInt32(34));
            this.tableLayoutPanelInfo.TabIndex = ResourceArrays.GetInt32(35);
            // 
            // groupBoxTestInfo
            // 
            this.groupBoxTestInfo.AutoSize = true;
            this.groupBoxTestInfo.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBoxTestInfo.Controls.Add(this.labelRyubokuYogoInfoValue);
            this.groupBoxTestInfo.Location = new Point(3, ResourceArrays.GetInt32(36));
            this.groupBoxTestInfo.Name = StringResources.GetString(19795);
            this.groupBoxTestInfo.Padding = new Padding(0);
            this.groupBoxTestInfo.Size = new Size(ResourceArrays.GetInt32(37), ResourceArrays.GetInt32(38));
            this.groupBoxTestInfo.TabIndex = ResourceArrays.GetInt32(39);
            this.groupBoxTestInfo.TabStop = false;
            this.groupBoxTestInfo.Text = StringResources.GetString(19777);
            // 
            // labelRyubokuYogoInfoValue
            // 
            this.labelRyubokuYogoInfoValue.AutoSize = true;
            this.labelRyubokuYogoInfoValue.Location = new Point(2, ResourceArrays.GetInt32(40));
            this.labelRyubokuYogoInfoValue.Name = StringResources.GetString(19428);
            this.labelRyubokuYogoInfoValue.Size = new Size(ResourceArrays.GetInt32(41), ResourceArrays.GetInt32(42));
            this.labelRyubokuYogoInfoValue.TabIndex = 4;
            this.labelRyubokuYogoInfoValue.Text = StringResources.GetString(19487);
            // 
            // groupBoxInfo1
            // 
            this.groupBoxInfo1.AutoSize = true;
            this.groupBoxInfo1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBoxInfo1.Controls.Add(this.labelInfo1);
            this.groupBoxInfo1.Location = new Point(3, 3);
            this.groupBoxInfo1.Name = StringResources.GetString(18893);
            this.groupBoxInfo1.Padding = new Padding(0);
            this.groupBoxInfo1.Size = new Size(ResourceArrays.GetInt32(43), ResourceArrays.GetInt32(44));
            this.groupBoxInfo1.TabIndex = ResourceArrays.GetInt32(45);
            this.groupBoxInfo1.TabStop = false;
            this.groupBoxInfo1.Text = StringResources.GetString(18942);
            // 
            // labelInfo1
            // 
            this.labelInfo1.AutoSize = true;
            this.labelInfo1.Location = new Point(2, ResourceArrays.GetInt32(40));
            this.labelInfo1.Name = StringResources.GetString(18921);
            this.labelInfo1.Size = new Size(ResourceArrays.GetInt32(5), ResourceArrays.GetInt32(46));
            this.labelInfo1.TabIndex = 0;
            this.labelInfo1.Text = StringResources.GetString(18919);
            // 
            // groupBoxInfo2
            // 
            this.groupBoxInfo2.AutoSize = true;
            this.groupBoxInfo2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBoxInfo2.Controls.Add(this.labelInfo2);
            this.groupBoxInfo2.Location = new Point(3, ResourceArrays.GetInt32(47));
            this.groupBoxInfo2.Name = StringResources.GetString(19839);
            this.groupBoxInfo2.Padding = new Padding(0);
            this.groupBoxInfo2.Size = new Size(ResourceArrays.GetInt32(48), ResourceArrays.GetInt32(17));
            this.groupBoxInfo2.TabIndex = ResourceArrays.GetInt32(49);
            this.groupBoxInfo2.TabStop = false;
            this.groupBoxInfo2.Text = StringResources.GetString(19820);
            // 
            // labelInfo2
            // 
            this.labelInfo2.AutoSize = true;
            this.labelInfo2.Location = new Point(2, ResourceArrays.GetInt32(40));
            this.labelInfo2.Name = StringResources.GetString(19289);
            this.labelInfo2.Size = new Size(ResourceArrays.GetInt32(50), ResourceArrays.GetInt32(51));
            this.labelInfo2.TabIndex = 3;
            this.labelInfo2.Text = StringResources.GetString(19283);
            // 
            // groupBoxInfo3
            // 
            this.groupBoxInfo3.AutoSize = true;
            this.groupBoxInfo3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBoxInfo3.Controls.Add(this.labelInfo3);
            this.groupBoxInfo3.Location = new Point(3, ResourceArrays.GetInt32(52));
            this.groupBoxInfo3.Name = StringResources.GetString(19108);
            this.groupBoxInfo3.Padding = new Padding(0);
            this.groupBoxInfo3.Size = new Size(ResourceArrays.GetInt32(53), ResourceArrays.GetInt32(54));
            this.groupBoxInfo3.TabIndex = ResourceArrays.GetInt32(55);
            this.groupBoxInfo3.TabStop = false;
            this.groupBoxInfo3.Text = StringResources.GetString(19144);
            // 
            // labelInfo3
            // 
            this.labelInfo3.AutoSize = true;
            this.labelInfo3.Location = new Point(2, ResourceArrays.GetInt32(40));
            this.labelInfo3.Name = StringResources.GetString(19346);
            this.labelInfo3.Size = new Size(ResourceArrays.GetInt32(56), ResourceArrays.GetInt32(57));
            this.labelInfo3.TabIndex = 2;
            this.labelInfo3.Text = StringResources.GetString(19331);
            // 
            // groupBoxInfo4
            // 
            this.groupBoxInfo4.AutoSize = true;
            this.groupBoxInfo4.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBoxInfo4.Controls.Add(this.labelInfo4);
            this.groupBoxInfo4.Location = new Point(ResourceArrays.GetInt32(58), 3);
            this.groupBoxInfo4.Name = StringResources.GetString(18896);
            this.groupBoxInfo4.Padding = new Padding(0);
            this.tableLayoutPanelInfo.SetRowSpan(this.groupBoxInfo4, 4);
            this.groupBoxInfo4.Size = new Size(ResourceArrays.GetInt32(59), ResourceArrays.GetInt32(60));
            this.groupBoxInfo4.TabIndex = ResourceArrays.GetInt32(61);
            this.groupBoxInfo4.TabStop = false;
            this.groupBoxInfo4.Text = StringResources.GetString(19392);
            // 
            // labelInfo4
            // 
            this.labelInfo4.AutoSize = true;
            this.labelInfo4.Location = new Point(2, ResourceArrays.GetInt32(40));
            this.labelInfo4.Name = StringResources.GetString(19451);
            this.labelInfo4.Size = new Size(ResourceArrays.GetInt32(62), ResourceArrays.GetInt32(63));
            this.labelInfo4.TabIndex = 4;
            this.labelInfo4.Text = resources.GetString(StringResources.GetString(19445));
            // 
            // FormHelp
            // 
            this.AutoScaleDimensions = new SizeF(ResourceArrays.GetSingle(15), ResourceArrays.GetSingle(15));
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ClientSize = new Size(ResourceArrays.GetInt32(22), ResourceArrays.GetInt32(23));
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Font = new Font(StringResources.GetString(19186), ResourceArrays.GetSingle(16), FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = StringResources.GetString(19179);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringResources.GetString(19403);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            ((ISupportInitialize)(this.pictureBoxIconYogosenNormal)).EndInit();
            this.tableLayoutPanelInfo.ResumeLayout(false);
            this.tableLayoutPanelInfo.PerformLayout();
            this.groupBoxTestInfo.ResumeLayout(false);
            this.groupBoxTestInfo.PerformLayout();
            this.groupBoxInfo1.ResumeLayout(false);
            this.groupBoxInfo1.PerformLayout();
            this.groupBoxInfo2.ResumeLayout(false);
            this.groupBoxInfo2.PerformLayout();
            this.groupBoxInfo3.ResumeLayout(false);
            this.groupBoxInfo3.PerformLayout();
            this.groupBoxInfo4.ResumeLayout(false);
            this.groupBoxInfo4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
