/*
 * A modal form where the user edits a lower and upper value and the bounds they must stay within,
 * shown beside a RangeBar control. The caller sets MinValue, MaxValue, Minimum, Maximum,
 * ValueFormat and RangeBarInsedeColor, calls Inilialize to copy them into the text boxes and the
 * bar, and then shows the form. OK parses and checks the four boxes and writes them back to the
 * properties only when every check passes, closing with DialogResult.OK. Cancel closes with
 * DialogResult.Cancel and leaves the properties as the caller set them. The small static classes
 * at the end each wrap a single call or property assignment used by the form.
 */
namespace OWLManager.OWLControl
{
   public class RangeBarSettingDialog:System.Windows.Forms.Form
   {
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Label label1;
      private RangeBar rangeBar;
      private System.Windows.Forms.TextBox minValueTextBox;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.TextBox maxValueTextBox;
      private System.Windows.Forms.TextBox minimumTextBox;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.TextBox maximumTextBox;
      private System.Windows.Forms.Button okButton;
      private System.Windows.Forms.Button cancelButton;

      /// <summary>
      /// The colour reaches the bar only when Inilialize runs, so setting it after that call does
      /// not repaint the bar.
      /// </summary>
      public System.Drawing.Color RangeBarInsedeColor
      {
         set
         {
            rangeBarInsideColor = value;
         }
         get
         {
            return rangeBarInsideColor;
         }
      }
      /// <summary>
      /// Holds the caller's value before the form is shown and the parsed box text after a
      /// successful OK.
      /// </summary>
      public double MinValue
      {
         set
         {
            minValue = value;
         }
         get
         {
            return minValue;
         }
      }
      public double MaxValue
      {
         set
         {
            maxValue = value;
         }
         get
         {
            return maxValue;
         }
      }
      /// <summary>
      /// Minimum and Maximum are the bounds that MinValue and MaxValue are checked against on OK.
      /// </summary>
      public double Minimum
      {
         set
         {
            minimum = value;
         }
         get
         {
            return minimum;
         }
      }
      public double Maximum
      {
         set
         {
            maximum = value;
         }
         get
         {
            return maximum;
         }
      }
      /// <summary>
      /// Passed to double.ToString in Inilialize to format all four boxes.
      /// </summary>
      public string ValueFormat
      {
         set
         {
            valueFormat = value;
         }
         get
         {
            return valueFormat;
         }
      }
      public RangeBarSettingDialog()
      {
         InitializeComponent();
      }

      /// <summary>
      /// The constructor does not call this, so it must run after the properties are set and before
      /// the form is shown, or the boxes stay empty. Each box is passed with 3 and three false
      /// flags through TextBoxConfigurator.gvh to OwlUtility.SetNumericTextBox.
      /// </summary>
      public void Inilialize()
      {
         rangeBar.InsideColor = RangeBarInsedeColor;
         TextBoxConfigurator.gvh(minValueTextBox, 3, false, false, false);
         TextBoxConfigurator.gvh(maxValueTextBox, 3, false, false, false);
         TextBoxConfigurator.gvh(minimumTextBox, 3, false, false, false);
         TextBoxConfigurator.gvh(maximumTextBox, 3, false, false, false);
         minValueTextBox.Text = MinValue.ToString(ValueFormat);
         maxValueTextBox.Text = MaxValue.ToString(ValueFormat);
         minimumTextBox.Text = Minimum.ToString(ValueFormat);
         maximumTextBox.Text = Maximum.ToString(ValueFormat);
      }
      /// <summary>
      /// These defaults of 0 stand until the caller assigns the properties.
      /// </summary>
      private double minValue = 0;
      private double maxValue = 0;
      private double minimum = 0;
      private double maximum = 0;
      private System.Drawing.Color rangeBarInsideColor = ColorDefaults.mpn();
      private string valueFormat = StringResources.gju(20797);
      /// <summary>
      /// The checks run in a fixed order and stop at the first failure: the four parses, then
      /// Minimum &lt; Maximum, MinValue &gt;= Minimum, MaxValue &lt;= Maximum, and MinValue &lt;=
      /// MaxValue. For example, with Minimum 0, Maximum 100, MinValue 20 and MaxValue 150, the
      /// MaxValue check fails and focuses the max value box.
      /// </summary>
      private void OkButton_Click(object sender, System.EventArgs e)
      {
         double newMinValue = 0;
         double newMaxValue = 0;
         double newMinimum = 0;
         double newMaximum = 0;
         // A failed parse shows a message, selects the box's text through ControlRefresher.hsd and
         // focuses the box, so the user can type over it while the form stays open.
         if (!System.Double.TryParse(minValueTextBox.Text, out newMinValue))
         {
            System.Windows.Forms.MessageBox.Show(StringResources.gju(145), this.Text, System.Windows.Forms.MessageBoxButtons.OK, (System.Windows.Forms.MessageBoxIcon)ResourceTables.GetInt(33));
            ControlRefresher.hsd(minValueTextBox);
            minValueTextBox.Focus();
            return;
         }
         if (!System.Double.TryParse(maxValueTextBox.Text, out newMaxValue))
         {
            System.Windows.Forms.MessageBox.Show(StringResources.gju(249), this.Text, System.Windows.Forms.MessageBoxButtons.OK, (System.Windows.Forms.MessageBoxIcon)ResourceTables.GetInt(33));
            ControlRefresher.hsd(maxValueTextBox);
            maxValueTextBox.Focus();
            return;
         }
         if (!System.Double.TryParse(minimumTextBox.Text, out newMinimum))
         {
            System.Windows.Forms.MessageBox.Show(StringResources.gju(193), this.Text, System.Windows.Forms.MessageBoxButtons.OK, (System.Windows.Forms.MessageBoxIcon)ResourceTables.GetInt(33));
            ControlRefresher.hsd(minimumTextBox);
            minimumTextBox.Focus();
            return;
         }
         if (!System.Double.TryParse(maximumTextBox.Text, out newMaximum))
         {
            System.Windows.Forms.MessageBox.Show(StringResources.gju(3887), this.Text, System.Windows.Forms.MessageBoxButtons.OK, (System.Windows.Forms.MessageBoxIcon)ResourceTables.GetInt(33));
            ControlRefresher.hsd(maximumTextBox);
            maximumTextBox.Focus();
            return;
         }
         // Equal bounds are rejected as well: Minimum 50 with Maximum 50 fails here.
         if(true == (newMinimum >= newMaximum))
         {
            System.Windows.Forms.MessageBox.Show(StringResources.gju(3853), this.Text, System.Windows.Forms.MessageBoxButtons.OK, (System.Windows.Forms.MessageBoxIcon)ResourceTables.GetInt(33));
            ControlRefresher.hsd(minimumTextBox);
            minimumTextBox.Focus();
            return;
         }

         if(true == (newMinValue < newMinimum))
         {
            System.Windows.Forms.MessageBox.Show(StringResources.gju(3912), this.Text, System.Windows.Forms.MessageBoxButtons.OK, (System.Windows.Forms.MessageBoxIcon)ResourceTables.GetInt(33));
            ControlRefresher.hsd(minValueTextBox);
            minValueTextBox.Focus();
            return;
         }

         if(true == (newMaxValue > newMaximum))
         {
            System.Windows.Forms.MessageBox.Show(StringResources.gju(4087), this.Text, System.Windows.Forms.MessageBoxButtons.OK, (System.Windows.Forms.MessageBoxIcon)ResourceTables.GetInt(33));
            maxValueTextBox.Focus();
            ControlRefresher.hsd(maxValueTextBox);
            return;
         }

         // Only a strictly greater lower value is rejected, so MinValue equal to MaxValue passes.
         if(true == (newMinValue > newMaxValue))
         {
            System.Windows.Forms.MessageBox.Show("下限値には上限値以下の値を入力してください。", this.Text, System.Windows.Forms.MessageBoxButtons.OK, (System.Windows.Forms.MessageBoxIcon)ResourceTables.GetInt(33));
            ControlRefresher.hsd(minValueTextBox);
            minValueTextBox.Focus();
            return;
         }

         // The properties are written only here, after every check has passed, so a rejected OK
         // leaves them unchanged.
         MinValue = newMinValue;
         MaxValue = newMaxValue;
         Minimum = newMinimum;
         Maximum = newMaximum;
         DialogResult = System.Windows.Forms.DialogResult.OK;
         Close();
      }

      private void CancelButton_Click(object sender, System.EventArgs e)
      {
         DialogResult = System.Windows.Forms.DialogResult.Cancel;
         Close();
      }

      protected override void Dispose(bool disposing)
      {
         if(disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
      /// <summary>
      /// Positions, sizes and fonts come from ResourceTables and StringResources lookups, and most
      /// RangeBar settings go through the wrapper classes below. SuspendLayout is paired with
      /// LayoutResumer.gtp at the end. cancelButton is also set as the form's CancelButton, so
      /// pressing Esc closes the form with Cancel.
      /// </summary>
      private void InitializeComponent()
      {
         label1 = new System.Windows.Forms.Label();
         minValueTextBox = new System.Windows.Forms.TextBox();
         label2 = new System.Windows.Forms.Label();
         maxValueTextBox = new System.Windows.Forms.TextBox();
         minimumTextBox = new System.Windows.Forms.TextBox();
         label3 = new System.Windows.Forms.Label();
         label4 = new System.Windows.Forms.Label();
         maximumTextBox = new System.Windows.Forms.TextBox();
         okButton = new System.Windows.Forms.Button();
         cancelButton = new System.Windows.Forms.Button();
         rangeBar = new RangeBar();
         this.SuspendLayout();
         label1.AutoSize = true;
         label1.Location = new System.Drawing.Point(ResourceTables.GetInt(62), ResourceTables.GetInt(365));
         label1.Name = StringResources.gju(22456);
         label1.Size = new System.Drawing.Size(ResourceTables.GetInt(322), ResourceTables.GetInt(13));
         label1.TabIndex = 5;
         label1.Text = StringResources.gju(3591);
         minValueTextBox.Font = new System.Drawing.Font(StringResources.gju(20875), ResourceTables.GetFloat(8), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)ResourceTables.GetInt(43));
         minValueTextBox.Location = new System.Drawing.Point(ResourceTables.GetInt(3), ResourceTables.GetInt(322));
         minValueTextBox.Name = StringResources.gju(3607);
         minValueTextBox.Size = new System.Drawing.Size(ResourceTables.GetInt(76), ResourceTables.GetInt(160));
         minValueTextBox.TabIndex = ResourceTables.GetInt(23);
         minValueTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         label2.AutoSize = true;
         label2.Location = new System.Drawing.Point(ResourceTables.GetInt(366), ResourceTables.GetInt(365));
         label2.Name = StringResources.gju(20285);
         label2.Size = new System.Drawing.Size(ResourceTables.GetInt(322), ResourceTables.GetInt(13));
         label2.TabIndex = ResourceTables.GetInt(26);
         label2.Text = StringResources.gju(3672);
         maxValueTextBox.Font = new System.Drawing.Font(StringResources.gju(20875), ResourceTables.GetFloat(8), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)ResourceTables.GetInt(43));
         maxValueTextBox.Location = new System.Drawing.Point(ResourceTables.GetInt(176), ResourceTables.GetInt(322));
         maxValueTextBox.Name = StringResources.gju(3639);
         maxValueTextBox.Size = new System.Drawing.Size(ResourceTables.GetInt(76), ResourceTables.GetInt(160));
         maxValueTextBox.TabIndex = 8;
         maxValueTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         minimumTextBox.Font = new System.Drawing.Font(StringResources.gju(20875), ResourceTables.GetFloat(8), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)ResourceTables.GetInt(43));
         minimumTextBox.Location = new System.Drawing.Point(ResourceTables.GetInt(13), ResourceTables.GetInt(190));
         minimumTextBox.Name = StringResources.gju(3680);
         minimumTextBox.Size = new System.Drawing.Size(ResourceTables.GetInt(76), ResourceTables.GetInt(160));
         minimumTextBox.TabIndex = 1;
         minimumTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         label3.AutoSize = true;
         label3.Location = new System.Drawing.Point(ResourceTables.GetInt(28), ResourceTables.GetInt(56));
         label3.Name = StringResources.gju(22425);
         label3.Size = new System.Drawing.Size(ResourceTables.GetInt(135), ResourceTables.GetInt(13));
         label3.TabIndex = 0;
         label3.Text = StringResources.gju(3623);
         label4.AutoSize = true;
         label4.Location = new System.Drawing.Point(ResourceTables.GetInt(367), ResourceTables.GetInt(56));
         label4.Name = StringResources.gju(32348);
         label4.Size = new System.Drawing.Size(ResourceTables.GetInt(135), ResourceTables.GetInt(13));
         label4.TabIndex = 3;
         label4.Text = StringResources.gju(3762);
         maximumTextBox.Font = new System.Drawing.Font(StringResources.gju(20875), ResourceTables.GetFloat(8), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)ResourceTables.GetInt(43));
         maximumTextBox.Location = new System.Drawing.Point(ResourceTables.GetInt(274), ResourceTables.GetInt(190));
         maximumTextBox.Name = StringResources.gju(3697);
         maximumTextBox.Size = new System.Drawing.Size(ResourceTables.GetInt(76), ResourceTables.GetInt(160));
         maximumTextBox.TabIndex = ResourceTables.GetInt(17);
         maximumTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         okButton.Location = new System.Drawing.Point(ResourceTables.GetInt(129), ResourceTables.GetInt(84));
         okButton.Name = StringResources.gju(22062);
         okButton.Size = new System.Drawing.Size(ResourceTables.GetInt(206), ResourceTables.GetInt(67));
         okButton.TabIndex = 11;
         okButton.Text = StringResources.gju(22516);
         okButton.UseVisualStyleBackColor = true;
         okButton.Click += new System.EventHandler(OkButton_Click);
         cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         cancelButton.Location = new System.Drawing.Point(ResourceTables.GetInt(34), ResourceTables.GetInt(84));
         cancelButton.Name = StringResources.gju(19533);
         cancelButton.Size = new System.Drawing.Size(ResourceTables.GetInt(206), ResourceTables.GetInt(67));
         cancelButton.TabIndex = ResourceTables.GetInt(13);
         cancelButton.Text = StringResources.gju(20507);
         cancelButton.UseVisualStyleBackColor = true;
         cancelButton.Click += new System.EventHandler(CancelButton_Click);
         OWLManager.Acquisition.ControlVisibilityHelper.gur(rangeBar, ImageProvider.haz());
         rangeBar.InsideColor = OWLManager.Acquisition.RangeBarSourceFactory.gzd();
         rangeBar.Location = new System.Drawing.Point(ResourceTables.GetInt(223), ResourceTables.GetInt(46));
         SingletonHolder270.lch(rangeBar, ResourceTables.GetInt(60));
         SingletonHolder278.lcx(rangeBar, ResourceTables.GetInt(243));
         SingletonHolder267.lcb(rangeBar, 0);
         SizeApplier.hfb(rangeBar, new System.Drawing.Size(ResourceTables.GetInt(155), ResourceTables.GetInt(193)));
         SingletonHolder277.lcv(rangeBar, ResourceTables.GetInt(103));
         rangeBar.Name = StringResources.gju(3667);
         SingletonHolder327.lgs(rangeBar, SingletonHolder186.GetColor());
         rangeBar.Size = new System.Drawing.Size(ResourceTables.GetInt(52), ResourceTables.GetInt(128));
         SingletonHolder328.lgu(rangeBar, 1);
         rangeBar.TabIndex = 2;
         rangeBar.ToolTipDecimal = 0;
         rangeBar.ToolTipFormat = StringResources.gju(20797);
         SingletonHolder331.lha(rangeBar, "");
         SingletonHolder332.lhc(rangeBar, ResourceTables.GetDouble(12));
         SingletonHolder333.lhe(rangeBar, false);
         SingletonHolder334.lhg(rangeBar, false);
         this.AutoScaleDimensions = new System.Drawing.SizeF(ResourceTables.GetFloat(0), ResourceTables.GetFloat(1));
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = cancelButton;
         this.ClientSize = new System.Drawing.Size(ResourceTables.GetInt(295), ResourceTables.GetInt(368));
         this.Controls.Add(cancelButton);
         this.Controls.Add(okButton);
         this.Controls.Add(label4);
         this.Controls.Add(maximumTextBox);
         this.Controls.Add(label3);
         this.Controls.Add(minimumTextBox);
         this.Controls.Add(maxValueTextBox);
         this.Controls.Add(label2);
         this.Controls.Add(minValueTextBox);
         this.Controls.Add(rangeBar);
         this.Controls.Add(label1);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = StringResources.gju(3746);
         this.ShowInTaskbar = false;
         this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
         this.StartPosition = (System.Windows.Forms.FormStartPosition)ResourceTables.GetInt(17);
         this.Text = StringResources.gju(3746);
         this.TopMost = false;
         LayoutResumer.gtp(this);
      }
   }

   /// <summary>
   /// Supplies the Yellow default for rangeBarInsideColor.
   /// </summary>
   internal static class ColorDefaults { internal static System.Drawing.Color mpn() { return System.Drawing.Color.Yellow; } }
   /// <summary>
   /// Selects all of the box's text, so the next keystroke replaces it.
   /// </summary>
   internal static class ControlRefresher { internal static void hsd(System.Windows.Forms.TextBox textBox) { textBox.SelectAll(); } }
   /// <summary>
   /// Sets the control's MinimumSize, not its Size.
   /// </summary>
   internal static class SizeApplier { internal static void hfb(System.Windows.Forms.Control control, System.Drawing.Size size) { control.MinimumSize = size; } }
   /// <summary>
   /// Each of these classes sets one RangeBar property from its argument.
   /// </summary>
   internal static class SingletonHolder327 { internal static void lgs(RangeBar bar, System.Drawing.Color color) { bar.OutsideColor = color; } }
   internal static class SingletonHolder328 { internal static void lgu(RangeBar bar, int value) { bar.Step = value; } }
   internal static class SingletonHolder331 { internal static void lha(RangeBar bar, string value) { bar.ToolTipUnit = value; } }
   internal static class SingletonHolder332 { internal static void lhc(RangeBar bar, double value) { bar.ValueRatio = value; } }
   internal static class SingletonHolder333 { internal static void lhe(RangeBar bar, bool value) { bar.VisibleRangeString = value; } }
   internal static class SingletonHolder334 { internal static void lhg(RangeBar bar, bool value) { bar.VisibleThumbToolTip = value; } }
   /// <summary>
   /// Calls ResumeLayout(false), so a layout pass is not forced right away.
   /// </summary>
   internal static class LayoutResumer { internal static void gtp(System.Windows.Forms.Control control) { control.ResumeLayout(false); } }
   /// <summary>
   /// Forwards its arguments unchanged, in the same order, to OwlUtility.SetNumericTextBox.
   /// </summary>
   internal static class TextBoxConfigurator { internal static void gvh(System.Windows.Forms.TextBox textBox, int integerDigits, bool allowMinus, bool allowDecimal, bool readOnly) { OWLManager.UT.OwlUtility.SetNumericTextBox(textBox, integerDigits, allowMinus, allowDecimal, readOnly); } }
}
