using System;
using System.Drawing;
using System.Windows.Forms;
using OWLManager.OWLControl;

namespace OWLManager
{
    /// <summary>
    /// 地図の回転（調査データの北方向の角度を変更する）
    /// </summary>
    public class MapRotateDialog : Form
    {
        private OWLRyubokuChart chart;
        private NumericUpDown angleUpDown;

        public MapRotateDialog(OWLRyubokuChart chart)
        {
            this.chart = chart;

            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(12, 16);
            label.Text = "北方向の角度（度）";
            this.angleUpDown = new NumericUpDown();
            this.angleUpDown.DecimalPlaces = 1;
            this.angleUpDown.Location = new Point(140, 12);
            this.angleUpDown.Maximum = 360;
            this.angleUpDown.Minimum = -360;
            this.angleUpDown.Size = new Size(100, 19);
            this.angleUpDown.Value = (decimal)chart.ChosaData.MapAngle;
            Button okButton = new Button();
            okButton.Location = new Point(84, 48);
            okButton.Size = new Size(75, 23);
            okButton.Text = "OK";
            okButton.Click += new EventHandler(this.okButton_Click);
            Button cancelButton = new Button();
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(165, 48);
            cancelButton.Size = new Size(75, 23);
            cancelButton.Text = "キャンセル";

            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;
            this.ClientSize = new Size(254, 83);
            this.Controls.AddRange(new Control[] { label, this.angleUpDown, okButton, cancelButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "地図の回転";
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            this.chart.MapRotate((double)this.angleUpDown.Value);
            this.DialogResult = DialogResult.OK;
        }
    }
}
