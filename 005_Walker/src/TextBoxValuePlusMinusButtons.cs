/*
 * Attaches a row of four step buttons under an existing TextBox and nudges that box's numeric text
 * by a small or large amount per press. The constructor builds the buttons, adds this control to
 * the text box's parent, then lays itself out from the text box's position and the first button's
 * size. A press sets pushedCheckBox and starts a repeat timer, so holding a button keeps applying
 * steps until release. Every step rewrites the text and then calls the supplied UpdateTextBoxText
 * callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Owl;

namespace Owl.Walker {
    public class TextBoxValuePlusMinusButtons : UserControl {
        /// <summary>
        /// Settings the constructor copies. TextBox must already have a Parent, because the
        /// constructor adds this control to that parent's Controls.
        /// </summary>
        public class ConstructorArguments {
            public TextBox TextBox;
            public float DValue_Small;
            public float DValue_Large;
            public UpdateTextBoxTextDelegate UpdateTextBoxText;
            public Control DefaultFocusControl;
            public int PlusMinusButtonsTabIndex;
        }
        public delegate void UpdateTextBoxTextDelegate();

        public TextBoxValuePlusMinusButtons(ConstructorArguments constructorArguments) {

            this.textBox = constructorArguments.TextBox;
            this.UpdateTextBoxText = constructorArguments.UpdateTextBoxText;
            this.DefaultFocusControl = constructorArguments.DefaultFocusControl;
            this.dValue_Small = constructorArguments.DValue_Small;
            this.dValue_Large = constructorArguments.DValue_Large;
            // Must run before the ResetOnly calls, which read buttonMinusLarge.Width and Height.
            this.InitializeComponent();

            int tabIndex = constructorArguments.PlusMinusButtonsTabIndex;
            this.textBox.Parent.Controls.Add(this);
            this.TabIndex = tabIndex;
            this.ResetOnlyControlValue();
            this.ResetOnlyButtonPosition();
        }

        TextBox textBox;
        /// <summary>
        /// Extra vertical gap below the text box. It starts at 0 until ChangeTopSpace sets it.
        /// </summary>
        int topSpace;
        float dValue_Small;
        float dValue_Large;
        UpdateTextBoxTextDelegate UpdateTextBoxText;
        Control DefaultFocusControl;
        CheckBox pushedCheckBox;
        Timer repeatTimer;
        /// <summary>
        /// Counts repeat timer ticks while a button is held. Counting stops once
        /// repeatTimerTickFlag is set.
        /// </summary>
        int holdTime;
        bool repeatTimerTickFlag;

        private void ResetOnlyControlValue() {
            this.ResetOnlyControlSize();
            this.ResetOnlyControlPosition();
        }
        private void ResetOnlyControlSize() {
            int width = this.buttonMinusLarge.Width;
            int height = this.buttonMinusLarge.Height;
            // All four buttons are assumed to share buttonMinusLarge's size. With the designer
            // size 94x51, the control becomes 376x51.
            this.Width = 4 * width;
            this.Height = height;
        }
        private void ResetOnlyControlPosition() {
            Point textblockLocation= this.textBox.Location;
            int axisX= textblockLocation.X;
            int axisY = this.textBox.Location.Y;
            int textBoxWidth = this.textBox.Width;
            int textBoxHeight = this.textBox.Height;
            int width = this.Width;

            // Centers the row under the text box. For example, a box at X=100 with width 200 and a
            // control width of 376 gives 100+100-188 = 12.
            float posX = axisX + 0.5f * textBoxWidth - 0.5f * width;
            this.Location = new Point((int)posX, axisY + textBoxHeight + this.topSpace);
        }
        /// <summary>
        /// Replaces the designer locations with a flush row at X = 0, w, 2w and 3w, which is 0, 94,
        /// 188 and 282 for w=94.
        /// </summary>
        private void ResetOnlyButtonPosition() {
            int width = this.buttonMinusLarge.Width;

            int posMinusLarge = 0;
            int posMinusSmall = posMinusLarge + width;
            int posPlusSmall = posMinusSmall + width;
            int posPlusLarge = posPlusSmall + width;
            int posY = 0;

            this.buttonMinusLarge.Location = new Point(posMinusLarge, posY);
            this.buttonMinusSmall.Location = new Point(posMinusSmall, posY);
            this.buttonPlusSmall.Location = new Point(posPlusSmall, posY);
            this.buttonPlusLarge.Location = new Point(posPlusLarge, posY);
        }
        public void ChangeTopSpace(int newTopSpace) {
            this.topSpace = newTopSpace;
            this.ResetOnlyControlPosition();
        }
        public void ChangeButtonSize(int newWidth, int newHeight) {
            // Resizes every CheckBox that FormFunction.SearchControl returns for this control,
            // then recomputes the layout, because size and position derive from the button size.
            List<CheckBox> checkBoxes = FormFunction.SearchControl<CheckBox>(this);
            foreach (CheckBox checkBoxMarubatu in checkBoxes) {
                checkBoxMarubatu.Width = newWidth;
                checkBoxMarubatu.Height = newHeight;
            }
            this.ResetOnlyControlValue();
            this.ResetOnlyButtonPosition();
        }
        public void ChangeButtonImage(System.Drawing.Image newLargeMinusImage, System.Drawing.Image newSmallMinusImage, System.Drawing.Image newSmallPlusImage, System.Drawing.Image newLargePlusImage) {
            this.buttonMinusLarge.Image = newLargeMinusImage;
            this.buttonMinusSmall.Image = newSmallMinusImage;
            this.buttonPlusSmall.Image = newSmallPlusImage;
            this.buttonPlusLarge.Image = newLargePlusImage;
        }
        private void buttonMarubatu_Click(object sender, EventArgs e) {
            pushedCheckBox =(CheckBox) sender;
            this.ResetOnlyPieceValueTextbox();
        }
        private void buttonMarubatu_MouseDown(object sender, MouseEventArgs e) {
            pushedCheckBox =(CheckBox) sender;
            // A new timer is created for each press and disposed on MouseUp. The first ticks come
            // every 250 ms.
            this.repeatTimer = new Timer();
            this.repeatTimer.Interval = 250;
            this.repeatTimer.Tick += new EventHandler(repeatTimer_Tick);
            this.holdTime = 0;
            this.repeatTimerTickFlag = false;
            this.repeatTimer.Start();
        }
        private void buttonMarubatu_MouseUp(object sender, MouseEventArgs e) {
            this.repeatTimer.Dispose();
            this.repeatTimer = null;
            this.DefaultFocusControl.Focus();
            // With Appearance.Button the CheckBox toggles when clicked. Clearing Checked keeps it
            // from staying visually pressed.
            this.pushedCheckBox.Checked = false;
        }
        private void repeatTimer_Tick(object sender, EventArgs e) {
            // holdTime rises on ticks 1 to 8. At 7 the interval drops to 84 ms, so a long hold
            // repeats faster. At 8 the flag freezes the count.
            if (!repeatTimerTickFlag) {
                holdTime = holdTime + 1;
            }
            if (holdTime > 7) {
                repeatTimerTickFlag = true;
            }
            if (holdTime == 9) {
                repeatTimer.Interval = 64;
            }
            if (holdTime == 7) {
                repeatTimer.Interval = 84;
            }
            this.ResetOnlyPieceValueTextbox();
        }
        private void ResetOnlyPieceValueTextbox() {
            float textBoxValue;
            // If the text is not a number, TryParse leaves textBoxValue at 0, so a step starts
            // from zero. For example, "abc" plus a small step of 0.5 becomes "0.5".
            float.TryParse(this.textBox.Text, out textBoxValue);
            float addValue_f;
            if (pushedCheckBox == this.buttonMinusLarge) {
                addValue_f = -dValue_Large;
            }
            else if (pushedCheckBox == this.buttonMinusSmall) {
                addValue_f = -dValue_Small;
            }
            else if (pushedCheckBox == this.buttonPlusSmall) {
                addValue_f = dValue_Small;
            }
            else if (pushedCheckBox == this.buttonPlusLarge) {
                addValue_f = dValue_Large;
            }
            else {
                // If the sender matches no button, the text is still rewritten through ToString
                // and the callback still runs.
                addValue_f = 0f;
            }
            // For example, "10" with a large minus step of 5 becomes "5".
            textBox.Text = (textBoxValue + addValue_f).ToString();
            this.UpdateTextBoxText();
        }
        //Dispose メソッドのオーバーライド
        protected override void Dispose(Boolean disposing) 
        {
            if (disposing && (components != null)) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout. Each button is a CheckBox drawn as a button and wired to the same
        /// Click, MouseDown and MouseUp handlers. Its sizes and locations are overwritten by the
        /// constructor's layout.
        /// </summary>
        private void InitializeComponent() {
            this.buttonPlusLarge = new System.Windows.Forms.CheckBox();
            this.buttonPlusSmall = new System.Windows.Forms.CheckBox();
            this.buttonMinusSmall = new System.Windows.Forms.CheckBox();
            this.buttonMinusLarge = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // buttonPlusLarge
            // 
            this.buttonPlusLarge.Appearance = System.Windows.Forms.Appearance.Button;
            this.buttonPlusLarge.BackColor = System.Drawing.SystemColors.Control;
            this.buttonPlusLarge.Image = global::Owl.Walker.Properties.Resources._2up;
            this.buttonPlusLarge.Location = new System.Drawing.Point(70, 6);
            this.buttonPlusLarge.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonPlusLarge.Name = "buttonPlusLarge";
            this.buttonPlusLarge.Size = new System.Drawing.Size(94, 51);
            this.buttonPlusLarge.TabIndex = 3;
            this.buttonPlusLarge.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonPlusLarge.UseVisualStyleBackColor = false;
            this.buttonPlusLarge.Click += new System.EventHandler(this.buttonMarubatu_Click);
            this.buttonPlusLarge.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonMarubatu_MouseDown);
            this.buttonPlusLarge.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonMarubatu_MouseUp);
            // 
            // buttonPlusSmall
            // 
            this.buttonPlusSmall.Appearance = System.Windows.Forms.Appearance.Button;
            this.buttonPlusSmall.BackColor = System.Drawing.SystemColors.Control;
            this.buttonPlusSmall.Image = global::Owl.Walker.Properties.Resources._1up;
            this.buttonPlusSmall.Location = new System.Drawing.Point(57, 6);
            this.buttonPlusSmall.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonPlusSmall.Name = "buttonPlusSmall";
            this.buttonPlusSmall.Size = new System.Drawing.Size(94, 51);
            this.buttonPlusSmall.TabIndex = 2;
            this.buttonPlusSmall.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonPlusSmall.UseVisualStyleBackColor = false;
            this.buttonPlusSmall.Click += new System.EventHandler(this.buttonMarubatu_Click);
            this.buttonPlusSmall.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonMarubatu_MouseDown);
            this.buttonPlusSmall.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonMarubatu_MouseUp);
            // 
            // buttonMinusSmall
            // 
            this.buttonMinusSmall.Appearance = System.Windows.Forms.Appearance.Button;
            this.buttonMinusSmall.BackColor = System.Drawing.SystemColors.Control;
            this.buttonMinusSmall.Image = global::Owl.Walker.Properties.Resources._1down;
            this.buttonMinusSmall.Location = new System.Drawing.Point(55, 6);
            this.buttonMinusSmall.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonMinusSmall.Name = "buttonMinusSmall";
            this.buttonMinusSmall.Size = new System.Drawing.Size(94, 51);
            this.buttonMinusSmall.TabIndex = 1;
            this.buttonMinusSmall.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonMinusSmall.UseVisualStyleBackColor = false;
            this.buttonMinusSmall.Click += new System.EventHandler(this.buttonMarubatu_Click);
            this.buttonMinusSmall.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonMarubatu_MouseDown);
            this.buttonMinusSmall.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonMarubatu_MouseUp);
            // 
            // buttonMinusLarge
            // 
            this.buttonMinusLarge.Appearance = System.Windows.Forms.Appearance.Button;
            this.buttonMinusLarge.BackColor = System.Drawing.SystemColors.Control;
            this.buttonMinusLarge.Image = global::Owl.Walker.Properties.Resources._2down;
            this.buttonMinusLarge.Location = new System.Drawing.Point(16, 6);
            this.buttonMinusLarge.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonMinusLarge.Name = "buttonMinusLarge";
            this.buttonMinusLarge.Size = new System.Drawing.Size(94, 51);
            this.buttonMinusLarge.TabIndex = 0;
            this.buttonMinusLarge.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonMinusLarge.UseVisualStyleBackColor = false;
            this.buttonMinusLarge.Click += new System.EventHandler(this.buttonMarubatu_Click);
            this.buttonMinusLarge.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonMarubatu_MouseDown);
            this.buttonMinusLarge.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonMarubatu_MouseUp);
            // 
            // TextBoxValuePlusMinusButtons
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.buttonPlusLarge);
            this.Controls.Add(this.buttonPlusSmall);
            this.Controls.Add(this.buttonMinusSmall);
            this.Controls.Add(this.buttonMinusLarge);
            this.Font = new System.Drawing.Font("FONT_NAME", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(119)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "TextBoxValuePlusMinusButtons";
            this.Size = new System.Drawing.Size(52, 125);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private CheckBox buttonPlusLarge;
        private CheckBox buttonPlusSmall;
        private CheckBox buttonMinusSmall;
        private CheckBox buttonMinusLarge;
    }
}
