using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OWLManager.OWLControl
{
	public partial class ChosaAreaCircleInput : Form
	{
		private IContainer components;
		private Label diameterLabel;
		private TextBox diameterTextBox;
		private Label unitLabel;
		private Button cancelButton;
		private Button okButton;
		private Label noteLabel;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.diameterLabel = new Label();
			this.diameterTextBox = new TextBox();
			this.unitLabel = new Label();
			this.cancelButton = new Button();
			this.okButton = new Button();
			this.noteLabel = new Label();
			this.SuspendLayout();
			this.diameterLabel.AutoSize = (ResourceTables.GetInt(0) != 0);
			this.diameterLabel.Location = new Point(ResourceTables.GetInt(13), ResourceTables.GetInt(48));
			this.diameterLabel.Name = StringResources.gju(22456);
			this.diameterLabel.Size = new Size(ResourceTables.GetInt(35), ResourceTables.GetInt(13));
			this.diameterLabel.TabIndex = ResourceTables.GetInt(1);
			this.diameterLabel.Text = StringResources.gju(26751);
			this.diameterTextBox.Font = new Font(StringResources.gju(20875), ResourceTables.GetFloat(8), (FontStyle)ResourceTables.GetInt(0), (GraphicsUnit)ResourceTables.GetInt(14), (byte)ResourceTables.GetInt(43));
			this.diameterTextBox.Location = new Point(ResourceTables.GetInt(208), ResourceTables.GetInt(62));
			this.diameterTextBox.Name = StringResources.gju(26763);
			this.diameterTextBox.Size = new Size(ResourceTables.GetInt(284), ResourceTables.GetInt(160));
			this.diameterTextBox.TabIndex = ResourceTables.GetInt(71);
			this.diameterTextBox.TextAlign = (HorizontalAlignment)ResourceTables.GetInt(0);
			this.unitLabel.AutoSize = (ResourceTables.GetInt(0) != 0);
			this.unitLabel.Font = new Font(StringResources.gju(20875), ResourceTables.GetFloat(6), (FontStyle)ResourceTables.GetInt(0), (GraphicsUnit)ResourceTables.GetInt(14), (byte)ResourceTables.GetInt(43));
			this.unitLabel.Location = new Point(ResourceTables.GetInt(285), ResourceTables.GetInt(68));
			this.unitLabel.Name = StringResources.gju(24498);
			this.unitLabel.Size = new Size(ResourceTables.GetInt(103), ResourceTables.GetInt(13));
			this.unitLabel.TabIndex = ResourceTables.GetInt(103);
			this.unitLabel.Text = StringResources.gju(20988);
			this.unitLabel.TextAlign = (ContentAlignment)ResourceTables.GetInt(47);
			this.cancelButton.Location = new Point(ResourceTables.GetInt(286), ResourceTables.GetInt(287));
			this.cancelButton.Name = StringResources.gju(19533);
			this.cancelButton.Size = new Size(ResourceTables.GetInt(206), ResourceTables.GetInt(46));
			this.cancelButton.TabIndex = ResourceTables.GetInt(160);
			this.cancelButton.Text = StringResources.gju(20507);
			this.cancelButton.UseVisualStyleBackColor = (ResourceTables.GetInt(0) != 0);
			this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
			this.okButton.Location = new Point(ResourceTables.GetInt(175), ResourceTables.GetInt(287));
			this.okButton.Name = StringResources.gju(22062);
			this.okButton.Size = new Size(ResourceTables.GetInt(206), ResourceTables.GetInt(46));
			this.okButton.TabIndex = ResourceTables.GetInt(241);
			this.okButton.Text = StringResources.gju(22516);
			this.okButton.UseVisualStyleBackColor = (ResourceTables.GetInt(0) != 0);
			this.okButton.Click += new EventHandler(this.okButton_Click);
			this.noteLabel.AutoSize = (ResourceTables.GetInt(0) != 0);
			this.noteLabel.Font = new Font(StringResources.gju(20875), ResourceTables.GetFloat(6), (FontStyle)ResourceTables.GetInt(0), (GraphicsUnit)ResourceTables.GetInt(14), (byte)ResourceTables.GetInt(43));
			this.noteLabel.Location = new Point(ResourceTables.GetInt(172), ResourceTables.GetInt(68));
			this.noteLabel.Name = StringResources.gju(20285);
			this.noteLabel.Size = new Size(ResourceTables.GetInt(196), ResourceTables.GetInt(13));
			this.noteLabel.TabIndex = ResourceTables.GetInt(190);
			this.noteLabel.Text = StringResources.gju(26740);
			this.noteLabel.TextAlign = (ContentAlignment)ResourceTables.GetInt(47);
			this.AutoScaleDimensions = new SizeF(ResourceTables.GetFloat(0), ResourceTables.GetFloat(1));
			this.AutoScaleMode = (AutoScaleMode)ResourceTables.GetInt(0);
			this.ClientSize = new Size(ResourceTables.GetInt(288), ResourceTables.GetInt(3));
			this.Controls.Add(this.noteLabel);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.unitLabel);
			this.Controls.Add(this.diameterTextBox);
			this.Controls.Add(this.diameterLabel);
			this.FormBorderStyle = (FormBorderStyle)ResourceTables.GetInt(14);
			this.ImeMode = (ImeMode)ResourceTables.GetInt(4);
			this.MaximizeBox = (ResourceTables.GetInt(1) != 0);
			this.MinimizeBox = (ResourceTables.GetInt(1) != 0);
			this.Name = StringResources.gju(26782);
			this.ShowInTaskbar = (ResourceTables.GetInt(1) != 0);
			this.SizeGripStyle = (SizeGripStyle)ResourceTables.GetInt(4);
			this.StartPosition = (FormStartPosition)ResourceTables.GetInt(17);
			this.Text = StringResources.gju(26815);
			this.ResumeLayout(ResourceTables.GetInt(1) != 0);
			this.PerformLayout();
		}
	}
}
