/*
 * A WinForms user control that collects quick-change settings for a Ryuboku object and passes its
 * button presses on to subscribers as typed events. Callers run Initialize to fill the drop-down
 * lists, then call ChangeRyubokuStatus to copy the current choices into a Ryuboku. Which values
 * are copied depends on which of the three radio buttons is checked. The Set, Reset, link,
 * reconnect and disconnect buttons each raise the one RyubokuQuickChangeEventHandler event with a
 * different RyubokuQuickChangeType, and the subscriber performs the action.
 */
namespace OWLManager.OWLControl
{
    using OWLManager.Acquisition;
    using System;
    using System.Collections;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class RyubokuQuickChangePanel : UserControl
    {
        /// <summary>
        /// Backing delegate for the event. Each click handler reads it once into a local before
        /// raising, so a concurrent unsubscribe between the null check and the call cannot leave a
        /// null delegate.
        /// </summary>
        private RyubokuQuickChangeEventHandler ryubokuQuickChangeHandler;
        private System.ComponentModel.IContainer components = null;
        private Button deqEnqButton;
        private Label fishFlockLabel;
        private ComboBox jyushuComboBox;
        private CheckBox karameCheckBox;
        private CheckBox karameExceptCheckBox;
        private ComboBox ryubokuComboBox;
        private CheckBox seizanCheckBox;
        private CheckBox seizanExceptCheckBox;
        private RadioButton rimotoScanRadioButton;
        private RadioButton rimotoJyushuRadioButton;
        private RadioButton rimotoSpeciesRadioButton;
        private Label rimotoTargetLabel;
        private Button rimotoSetButton;
        private Button rimotoResetButton;
        private Button rimotoRemoteControllerLinkButton;
        private Button rimotoReConnectButton;
        private Button rimotoDisConnectButton;

        public event RyubokuQuickChangeEventHandler RyubokuQuickChangeEventHandler
        {
            add
            {
                RyubokuQuickChangeEventHandler handler2;
                RyubokuQuickChangeEventHandler ryubokuQuickChangeEventHandler = this.ryubokuQuickChangeHandler;
                // Lock-free update. CompareExchange stores the combined list only if the field
                // still holds handler2, and it returns what it found. If another thread changed
                // the field in the meantime, the loop retries from that newer value.
                do
                {
                    handler2 = ryubokuQuickChangeEventHandler;
                    RyubokuQuickChangeEventHandler handler3 = (RyubokuQuickChangeEventHandler) Delegate.Combine(handler2, value);
                    ryubokuQuickChangeEventHandler = System.Threading.Interlocked.CompareExchange<RyubokuQuickChangeEventHandler>(ref this.ryubokuQuickChangeHandler, handler3, handler2);
                }
                while (ryubokuQuickChangeEventHandler != handler2);
            }
            remove
            {
                RyubokuQuickChangeEventHandler handler2;
                RyubokuQuickChangeEventHandler ryubokuQuickChangeEventHandler = this.ryubokuQuickChangeHandler;
                do
                {
                    handler2 = ryubokuQuickChangeEventHandler;
                    // Delegate.Remove returns the list unchanged when value was never subscribed,
                    // so the loop then stores the same list and ends after one pass.
                    RyubokuQuickChangeEventHandler handler3 = (RyubokuQuickChangeEventHandler) Delegate.Remove(handler2, value);
                    ryubokuQuickChangeEventHandler = System.Threading.Interlocked.CompareExchange<RyubokuQuickChangeEventHandler>(ref this.ryubokuQuickChangeHandler, handler3, handler2);
                }
                while (ryubokuQuickChangeEventHandler != handler2);
            }
        }

        public RyubokuQuickChangePanel()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// At most one branch runs, because the three radio buttons share this control as their
        /// container and so exclude each other. If none is checked, ryuboku is left untouched. The
        /// combo index is -1 when nothing is selected.
        /// </summary>
        public void ChangeRyubokuStatus(Ryuboku ryuboku)
        {
            if (this.rimotoScanRadioButton.Checked)
            {
                // The index equals the row's value, since row 0 is the not-selected entry with
                // value 0. For example, choosing jyushuArayList[2] gives index 3 and value 3.
                ryuboku.JyushuId = this.jyushuComboBox.SelectedIndex;
            }
            else if (this.rimotoJyushuRadioButton.Checked)
            {
                ryuboku.OwlRyuboku = this.ryubokuComboBox.SelectedIndex;
            }
            else if (this.rimotoSpeciesRadioButton.Checked)
            {
                // Each flag follows its checkbox, so an unchecked box clears the flag rather than
                // leaving it as it was.
                ryuboku.SetFlag(Ryuboku.Flag.FLAG_TUNA_TARGETING_REMOTE_ON, this.seizanCheckBox.Checked);
                ryuboku.SetFlag(Ryuboku.Flag.FLAG_TUNA_EXCEPT_REMOTE_ON, this.seizanExceptCheckBox.Checked);
                ryuboku.SetFlag(Ryuboku.Flag.FLAG_KATSUO_EXCEPT_REMOTE_ON, this.karameExceptCheckBox.Checked);
                ryuboku.SetFlag(Ryuboku.Flag.FLAG_KATSUO_TARGETING_REMOTE_ON, this.karameCheckBox.Checked);
            }
        }

        /// <summary>
        /// CheckedChanged fires on both check and uncheck, so switching between modes runs this
        /// more than once. The result is not used here.
        /// </summary>
        private void rimotoScanRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.ValidateQuickChange();
        }

        private void rimotoJyushuRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.ValidateQuickChange();
        }

        private void rimotoSpeciesRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.ValidateQuickChange();
        }

        /// <summary>
        /// Releases the designer container, if there is one, before base disposal tears down the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)) && (this.components is IDisposable))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the child controls and wires their events. SuspendLayout and
        /// ResumeLayout batch the layout work. The equal minimum and maximum sizes fix the panel at
        /// 343 by 305 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            this.deqEnqButton = new Button();
            this.fishFlockLabel = new Label();
            this.jyushuComboBox = new ComboBox();
            this.karameCheckBox = new CheckBox();
            this.karameExceptCheckBox = new CheckBox();
            this.ryubokuComboBox = new ComboBox();
            this.seizanCheckBox = new CheckBox();
            this.seizanExceptCheckBox = new CheckBox();
            this.rimotoScanRadioButton = new RadioButton();
            this.rimotoJyushuRadioButton = new RadioButton();
            this.rimotoSpeciesRadioButton = new RadioButton();
            this.rimotoTargetLabel = new Label();
            this.rimotoSetButton = new Button();
            this.rimotoResetButton = new Button();
            this.rimotoRemoteControllerLinkButton = new Button();
            this.rimotoReConnectButton = new Button();
            this.rimotoDisConnectButton = new Button();
            base.SuspendLayout();
            this.deqEnqButton.Location = new Point(0x11, 0);
            this.deqEnqButton.Name = "deqEnqButton";
            this.deqEnqButton.Size = new Size(0x157, 0x2d);
            this.deqEnqButton.TabIndex = 1;
            this.deqEnqButton.Text = "????";
            this.deqEnqButton.UseVisualStyleBackColor = true;
            this.deqEnqButton.Click += new EventHandler(this.deqEnqButton_Click);
            this.fishFlockLabel.AutoSize = true;
            this.fishFlockLabel.Location = new Point(0x11, 0x5f);
            this.fishFlockLabel.Name = "fishFlockLabel";
            this.fishFlockLabel.Size = new Size(0xb8, 12);
            this.fishFlockLabel.TabIndex = 0;
            this.fishFlockLabel.Text = "濠?????????????";
            this.jyushuComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.jyushuComboBox.FormattingEnabled = true;
            this.jyushuComboBox.Location = new Point(0x1a2, 0x47);
            this.jyushuComboBox.Name = "jyushuComboBox";
            this.jyushuComboBox.Size = new Size(0xb2, 20);
            this.jyushuComboBox.TabIndex = 3;
            this.karameCheckBox.AutoSize = true;
            this.karameCheckBox.Location = new Point(30, 0x52);
            this.karameCheckBox.Name = "karameCheckBox";
            this.karameCheckBox.Size = new Size(0x92, 0x10);
            this.karameCheckBox.TabIndex = 6;
            this.karameCheckBox.Text = "??????劼弝堺笭";
            this.karameCheckBox.UseVisualStyleBackColor = true;
            this.karameExceptCheckBox.AutoSize = true;
            this.karameExceptCheckBox.Location = new Point(0x172, 0x52);
            this.karameExceptCheckBox.Name = "karameExceptCheckBox";
            this.karameExceptCheckBox.Size = new Size(100, 0x10);
            this.karameExceptCheckBox.TabIndex = 5;
            this.karameExceptCheckBox.Text = "??????劼弝堺笭";
            this.karameExceptCheckBox.UseVisualStyleBackColor = true;
            this.ryubokuComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ryubokuComboBox.FormattingEnabled = true;
            this.ryubokuComboBox.Location = new Point(0x1a2, 0x52);
            this.ryubokuComboBox.Name = "ryubokuComboBox";
            this.ryubokuComboBox.Size = new Size(0xb2, 0x14);
            this.ryubokuComboBox.TabIndex = 4;
            this.seizanCheckBox.AutoSize = true;
            this.seizanCheckBox.Location = new Point(30, 0x67);
            this.seizanCheckBox.Name = "seizanCheckBox";
            this.seizanCheckBox.Size = new Size(0x86, 0x10);
            this.seizanCheckBox.TabIndex = 8;
            this.seizanCheckBox.Text = "??????劼弝堺笭";
            this.seizanCheckBox.UseVisualStyleBackColor = true;
            this.seizanExceptCheckBox.AutoSize = true;
            this.seizanExceptCheckBox.Location = new Point(0x172, 0x67);
            this.seizanExceptCheckBox.Name = "seizanExceptCheckBox";
            this.seizanExceptCheckBox.Size = new Size(100, 0x10);
            this.seizanExceptCheckBox.TabIndex = 7;
            this.seizanExceptCheckBox.Text = "??????劼弝堺笭";
            this.seizanExceptCheckBox.UseVisualStyleBackColor = true;
            this.rimotoScanRadioButton.AutoSize = true;
            this.rimotoScanRadioButton.Location = new Point(30, 0x9e);
            this.rimotoScanRadioButton.Name = "rimotoScanRadioButton";
            this.rimotoScanRadioButton.Size = new Size(0x4a, 0x10);
            this.rimotoScanRadioButton.TabIndex = 2;
            this.rimotoScanRadioButton.TabStop = true;
            this.rimotoScanRadioButton.Text = "?劼弝";
            this.rimotoScanRadioButton.UseVisualStyleBackColor = true;
            this.rimotoScanRadioButton.CheckedChanged += new EventHandler(this.rimotoScanRadioButton_CheckedChanged);
            this.rimotoJyushuRadioButton.AutoSize = true;
            this.rimotoJyushuRadioButton.Location = new Point(0xc2, 0x9e);
            this.rimotoJyushuRadioButton.Name = "rimotoJyushuRadioButton";
            this.rimotoJyushuRadioButton.Size = new Size(0x41, 0x10);
            this.rimotoJyushuRadioButton.TabIndex = 10;
            this.rimotoJyushuRadioButton.TabStop = true;
            this.rimotoJyushuRadioButton.Text = "??";
            this.rimotoJyushuRadioButton.UseVisualStyleBackColor = true;
            this.rimotoJyushuRadioButton.CheckedChanged += new EventHandler(this.rimotoJyushuRadioButton_CheckedChanged);
            this.rimotoSpeciesRadioButton.AutoSize = true;
            this.rimotoSpeciesRadioButton.Location = new Point(0x172, 0x9e);
            this.rimotoSpeciesRadioButton.Name = "rimotoSpeciesRadioButton";
            this.rimotoSpeciesRadioButton.Size = new Size(0x56, 0x10);
            this.rimotoSpeciesRadioButton.TabIndex = 11;
            this.rimotoSpeciesRadioButton.TabStop = true;
            this.rimotoSpeciesRadioButton.Text = "?堺笭";
            this.rimotoSpeciesRadioButton.UseVisualStyleBackColor = true;
            this.rimotoSpeciesRadioButton.CheckedChanged += new EventHandler(this.rimotoSpeciesRadioButton_CheckedChanged);
            this.rimotoTargetLabel.Location = new Point(0, 0x11f);
            this.rimotoTargetLabel.Name = "rimotoTargetLabel";
            this.rimotoTargetLabel.Size = new Size(0x157, 12);
            this.rimotoTargetLabel.TabIndex = 12;
            this.rimotoTargetLabel.Text = "?堺笭?赛甅?:";
            this.rimotoSetButton.Location = new Point(11, 0x138);
            this.rimotoSetButton.Name = "rimotoSetButton";
            this.rimotoSetButton.Size = new Size(0x157, 0x2e);
            this.rimotoSetButton.TabIndex = 13;
            this.rimotoSetButton.Text = "??????";
            this.rimotoSetButton.UseVisualStyleBackColor = true;
            this.rimotoSetButton.Click += new EventHandler(this.rimotoSetButton_Click);
            this.rimotoResetButton.Location = new Point(0x1d, 400);
            this.rimotoResetButton.MaximumSize = new Size(0x157, 0x2e);
            this.rimotoResetButton.MinimumSize = new Size(0x157, 0x2e);
            this.rimotoResetButton.Name = "rimotoResetButton";
            this.rimotoResetButton.Size = new Size(0x157, 0x2e);
            this.rimotoResetButton.TabIndex = 14;
            this.rimotoResetButton.Text = "??????";
            this.rimotoResetButton.UseVisualStyleBackColor = true;
            this.rimotoResetButton.Click += new EventHandler(this.rimotoResetButton_Click);
            this.rimotoRemoteControllerLinkButton.Location = new Point(11, 0x127);
            this.rimotoRemoteControllerLinkButton.Name = "rimotoRemoteControllerLinkButton";
            this.rimotoRemoteControllerLinkButton.Size = new Size(0x157, 0x2e);
            this.rimotoRemoteControllerLinkButton.TabIndex = 15;
            this.rimotoRemoteControllerLinkButton.Text = "RemoteController????";
            this.rimotoRemoteControllerLinkButton.UseVisualStyleBackColor = true;
            this.rimotoRemoteControllerLinkButton.Click += new EventHandler(this.rimotoRemoteControllerLinkButton_Click);
            this.rimotoReConnectButton.Location = new Point(11, 400);
            this.rimotoReConnectButton.Name = "rimotoReConnectButton";
            this.rimotoReConnectButton.Size = new Size(0x157, 0x2e);
            this.rimotoReConnectButton.TabIndex = 0x10;
            this.rimotoReConnectButton.Text = "?赛?";
            this.rimotoReConnectButton.UseVisualStyleBackColor = true;
            this.rimotoReConnectButton.Click += new EventHandler(this.rimotoReConnectButton_Click);
            this.rimotoDisConnectButton.Location = new Point(0x1d, 0x138);
            this.rimotoDisConnectButton.Name = "rimotoDisConnectButton";
            this.rimotoDisConnectButton.Size = new Size(0x157, 0x2e);
            this.rimotoDisConnectButton.TabIndex = 0x11;
            this.rimotoDisConnectButton.Text = "??";
            this.rimotoDisConnectButton.UseVisualStyleBackColor = true;
            this.rimotoDisConnectButton.Click += new EventHandler(this.rimotoDisConnectButton_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.rimotoDisConnectButton);
            base.Controls.Add(this.rimotoReConnectButton);
            base.Controls.Add(this.rimotoRemoteControllerLinkButton);
            base.Controls.Add(this.rimotoResetButton);
            base.Controls.Add(this.rimotoSetButton);
            base.Controls.Add(this.rimotoTargetLabel);
            base.Controls.Add(this.rimotoSpeciesRadioButton);
            base.Controls.Add(this.rimotoJyushuRadioButton);
            base.Controls.Add(this.rimotoScanRadioButton);
            base.Controls.Add(this.karameCheckBox);
            base.Controls.Add(this.karameExceptCheckBox);
            base.Controls.Add(this.ryubokuComboBox);
            base.Controls.Add(this.seizanCheckBox);
            base.Controls.Add(this.seizanExceptCheckBox);
            base.Controls.Add(this.jyushuComboBox);
            base.Controls.Add(this.deqEnqButton);
            base.Controls.Add(this.fishFlockLabel);
            base.MaximumSize = new Size(0x157, 0x131);
            base.MinimumSize = new Size(0x157, 0x131);
            base.Name = "RyubokuQuickChangePanel";
            base.Padding = new Padding(4);
            base.Size = new Size(0x157, 0x131);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public void Initialize(int defaultJyushID, ArrayList jyushuArayList)
        {
            // ryubokuComboBox is bound to a two-column display/value table, but no rows are added
            // to it here, so its list starts empty.
            DataTable ryubokuTable = new DataTable();
            ryubokuTable.Columns.Add(Const.COLUMN_TYPE_DISPLAY, typeof(string));
            ryubokuTable.Columns.Add(Const.COLUMN_TYPE_VALUE, typeof(int));
            this.ryubokuComboBox.DataSource = ryubokuTable;
            this.ryubokuComboBox.DisplayMember = Const.COLUMN_TYPE_DISPLAY;
            this.ryubokuComboBox.ValueMember = Const.COLUMN_TYPE_VALUE;
            this.ryubokuComboBox.SelectedValue = 0;
            DataTable dataSource = new DataTable(Const.DATA_TABLE_JYUSHU_ID);
            dataSource.Columns.Add(Const.COLUMN_TYPE_DISPLAY, typeof(string));
            dataSource.Columns.Add(Const.COLUMN_TYPE_VALUE, typeof(int));
            DataRowCollection rows = dataSource.Rows;
            // Row 0 is a placeholder with value 0, and list item i gets value i + 1. For example,
            // two names give the rows (label, 0), (name0, 1), (name1, 2).
            object[] values = new object[] { Const.NOT_SELECTED_LABEL, 0 };
            rows.Add(values);
            for (int i = 0; i < jyushuArayList.Count; i++)
            {
                DataRowCollection jyushuRows = dataSource.Rows;
                object[] valueArray2 = new object[] { jyushuArayList[i], i + 1 };
                jyushuRows.Add(valueArray2);
            }
            this.jyushuComboBox.DataSource = dataSource;
            this.jyushuComboBox.DisplayMember = Const.COLUMN_TYPE_DISPLAY;
            this.jyushuComboBox.ValueMember = Const.COLUMN_TYPE_VALUE;
            // Selection matches the Value column, so a defaultJyushID of 0 picks the placeholder
            // and 2 picks the second list entry.
            this.jyushuComboBox.SelectedValue = defaultJyushID;
            this.ValidateQuickChange();
        }

        /// <summary>
        /// Returns false while the control is not visible, and Control.Visible is also false when a
        /// parent is hidden. Otherwise it returns true only when one of the three radio buttons is
        /// checked.
        /// </summary>
        public bool ValidateQuickChange()
        {
            if (!base.Visible)
            {
                return false;
            }
            if (this.rimotoScanRadioButton.Checked)
            {
                return true;
            }
            if (this.rimotoJyushuRadioButton.Checked)
            {
                return true;
            }
            return this.rimotoSpeciesRadioButton.Checked;
        }

        private void rimotoDisConnectButton_Click(object sender, EventArgs e)
        {
            RyubokuQuickChangeEventArgs e2;
            // Each button handler follows the same pattern: take a snapshot of the subscribers,
            // raise the event only if there are any, and pass this panel as sender rather than the
            // button. Without subscribers a click does nothing.
            RyubokuQuickChangeEventHandler ryubokuQuickChangeEventHandler = this.ryubokuQuickChangeHandler;
            if (ryubokuQuickChangeEventHandler != null)
            {
                e2 = new RyubokuQuickChangeEventArgs();
                e2.Type = RyubokuQuickChangeType.OWL_RYU_PARAM_QUICK_CHANGE_TYPE_DISCONNECT;
                ryubokuQuickChangeEventHandler(this, e2);
            }
        }

        private void rimotoReConnectButton_Click(object sender, EventArgs e)
        {
            RyubokuQuickChangeEventArgs e2;
            RyubokuQuickChangeEventHandler ryubokuQuickChangeEventHandler = this.ryubokuQuickChangeHandler;
            if (ryubokuQuickChangeEventHandler != null)
            {
                e2 = new RyubokuQuickChangeEventArgs();
                e2.Type = RyubokuQuickChangeType.OWL_RYU_PARAM_QUICK_CHANGE_TYPE_RECONNECT;
                ryubokuQuickChangeEventHandler(this, e2);
            }
        }

        private void rimotoRemoteControllerLinkButton_Click(object sender, EventArgs e)
        {
            RyubokuQuickChangeEventArgs e2;
            RyubokuQuickChangeEventHandler ryubokuQuickChangeEventHandler = this.ryubokuQuickChangeHandler;
            if (ryubokuQuickChangeEventHandler != null)
            {
                e2 = new RyubokuQuickChangeEventArgs();
                // Subscribers tell this button apart from the others only by the Type value set
                // here.
                e2.Type = RyubokuQuickChangeType.OWL_REM_PARAM_LINK;
                ryubokuQuickChangeEventHandler(this, e2);
            }
        }

        private void rimotoResetButton_Click(object sender, EventArgs e)
        {
            RyubokuQuickChangeEventArgs e2;
            RyubokuQuickChangeEventHandler ryubokuQuickChangeEventHandler = this.ryubokuQuickChangeHandler;
            if (ryubokuQuickChangeEventHandler != null)
            {
                e2 = new RyubokuQuickChangeEventArgs();
                e2.Type = RyubokuQuickChangeType.OWL_RYU_PARAM_QUICK_CHANGE_TYPE_RESET;
                ryubokuQuickChangeEventHandler(this, e2);
            }
        }

        private void rimotoSetButton_Click(object sender, EventArgs e)
        {
            RyubokuQuickChangeEventArgs e2;
            RyubokuQuickChangeEventHandler ryubokuQuickChangeEventHandler = this.ryubokuQuickChangeHandler;
            if (ryubokuQuickChangeEventHandler != null)
            {
                e2 = new RyubokuQuickChangeEventArgs();
                e2.Type = RyubokuQuickChangeType.OWL_RYU_PARAM_QUICK_CHANGE_TYPE_SET;
                ryubokuQuickChangeEventHandler(this, e2);
            }
        }

        /// <summary>
        /// Makes the panel visible, which lets ValidateQuickChange return true again.
        /// </summary>
        private void deqEnqButton_Click(object sender, EventArgs e)
        {
            base.Visible = true;
        }
    }
}
