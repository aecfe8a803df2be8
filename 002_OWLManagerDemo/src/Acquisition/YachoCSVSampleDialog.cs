/*
 * Shows a resource image in a picture box beside a button that closes the form; the constructor
 * builds every control through InitializeComponent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OWLManager.Acquisition
{
	public class YachoCSVSampleDialog : Form
	{
		private IContainer components;
		private PictureBox samplePictureBox;
		private Button closeButton;

		public YachoCSVSampleDialog()
		{
			this.InitializeComponent();
		}

		private void closeButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}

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
			this.samplePictureBox = new PictureBox();
			this.closeButton = new Button();
			((ISupportInitialize)this.samplePictureBox).BeginInit();
			this.SuspendLayout();
			this.samplePictureBox.Image = InstanceHolder493.kag();
			this.samplePictureBox.Location = new Point(ResourceTables.GetInt(17), ResourceTables.GetInt(14));
			this.samplePictureBox.Name = StringResources.gju(22400);
			this.samplePictureBox.Size = new Size(ResourceTables.GetInt(279), ResourceTables.GetInt(239));
			this.samplePictureBox.TabIndex = ResourceTables.GetInt(1);
			this.samplePictureBox.TabStop = (ResourceTables.GetInt(1) != 0);
			this.closeButton.Location = new Point(ResourceTables.GetInt(280), ResourceTables.GetInt(281));
			this.closeButton.Name = StringResources.gju(20503);
			this.closeButton.Size = new Size(ResourceTables.GetInt(206), ResourceTables.GetInt(46));
			this.closeButton.TabIndex = ResourceTables.GetInt(0);
			this.closeButton.Text = StringResources.gju(30613);
			this.closeButton.UseVisualStyleBackColor = (ResourceTables.GetInt(0) != 0);
			this.closeButton.Click += new EventHandler(this.closeButton_Click);
			this.AutoScaleDimensions = new SizeF(ResourceTables.GetFloat(0), ResourceTables.GetFloat(1));
			this.AutoScaleMode = (AutoScaleMode)ResourceTables.GetInt(0);
			this.ClientSize = new Size(ResourceTables.GetInt(282), ResourceTables.GetInt(283));
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.samplePictureBox);
			this.FormBorderStyle = (FormBorderStyle)ResourceTables.GetInt(14);
			this.MaximizeBox = (ResourceTables.GetInt(1) != 0);
			this.MinimizeBox = (ResourceTables.GetInt(1) != 0);
			this.Name = StringResources.gju(26685);
			this.ShowIcon = (ResourceTables.GetInt(1) != 0);
			this.ShowInTaskbar = (ResourceTables.GetInt(1) != 0);
			this.Text = StringResources.gju(27097);
			((ISupportInitialize)this.samplePictureBox).EndInit();
			this.ResumeLayout(ResourceTables.GetInt(1) != 0);
		}
	}

	/// <summary>
	/// Returns the YachoCSVSample image from the application's generated resources class.
	/// </summary>
	internal static class InstanceHolder493 { internal static Image kag() { return OWLManager.Properties.Resources.YachoCSVSample; } }
}
