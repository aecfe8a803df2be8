/*
 * Collects a circle diameter: OK stores text parsed as a double above ResourceTables.GetDouble(0)
 * and closes the form, otherwise shows a message box and stays open; Cancel closes without
 * storing.
 */
using System;
using System.Windows.Forms;

namespace OWLManager.OWLControl
{
	public partial class ChosaAreaCircleInput : Form
	{
		/// <summary>
		/// Keeps its default of 0 until OK accepts a value.
		/// </summary>
		private double diameter;

		public double Diameter
		{
			get
			{
				return this.diameter;
			}
		}

		public ChosaAreaCircleInput()
		{
			this.InitializeComponent();
			TextBoxConfigurator.gvh(this.diameterTextBox, ResourceTables.GetInt(20), ResourceTables.GetInt(1) != 0, ResourceTables.GetInt(0) != 0, ResourceTables.GetInt(1) != 0);
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			double value = ResourceTables.GetDouble(0);
			// TryParse reads the text with the current culture's number format.
			if (double.TryParse(this.diameterTextBox.Text, out value) && value > ResourceTables.GetDouble(0))
			{
				this.diameter = value;
				this.DialogResult = (DialogResult)ResourceTables.GetInt(0);
				this.Close();
				return;
			}
			MessageBox.Show(StringResources.gju(26646), this.Text, (MessageBoxButtons)ResourceTables.GetInt(1), (MessageBoxIcon)ResourceTables.GetInt(47));
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			this.DialogResult = (DialogResult)ResourceTables.GetInt(4);
			this.Close();
		}
	}
}
