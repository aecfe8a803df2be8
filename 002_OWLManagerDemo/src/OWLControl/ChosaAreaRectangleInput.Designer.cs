using System;
using System.Drawing;
using System.Windows.Forms;
namespace OWLManager.OWLControl
{
    partial class ChosaAreaRectangleInput
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox areaheight;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox areawidth;
        private Button btn_OK;
        private Button cancelbtn;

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
            this.label1 = new Label();
            this.areaheight = new TextBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.areawidth = new TextBox();
            this.btn_OK = new Button();
            this.cancelbtn = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(ResourceTables.GetInt(103), ResourceTables.GetInt(48));
            this.label1.Name = StringResources.gju(22456);
            this.label1.Size = new Size(ResourceTables.GetInt(124), ResourceTables.GetInt(13));
            this.label1.TabIndex = 0;
            this.label1.Text = StringResources.gju(5943);
            // 
            // areaheight
            // 
            this.areaheight.Font = new Font(StringResources.gju(20875), ResourceTables.GetFloat(8), FontStyle.Regular, GraphicsUnit.Point, (byte)ResourceTables.GetInt(43));
            this.areaheight.Location = new Point(ResourceTables.GetInt(209), ResourceTables.GetInt(98));
            this.areaheight.Name = StringResources.gju(5994);
            this.areaheight.Size = new Size(ResourceTables.GetInt(284), ResourceTables.GetInt(160));
            this.areaheight.TabIndex = 1;
            this.areaheight.TextAlign = HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font(StringResources.gju(20875), ResourceTables.GetFloat(6), FontStyle.Bold, GraphicsUnit.Point, (byte)ResourceTables.GetInt(43));
            this.label2.Location = new Point(ResourceTables.GetInt(175), ResourceTables.GetInt(33));
            this.label2.Name = StringResources.gju(20285);
            this.label2.Size = new Size(ResourceTables.GetInt(59), ResourceTables.GetInt(13));
            this.label2.TabIndex = 2;
            this.label2.Text = StringResources.gju(24502);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font(StringResources.gju(20875), ResourceTables.GetFloat(6), FontStyle.Bold, GraphicsUnit.Point, (byte)ResourceTables.GetInt(43));
            this.label3.Location = new Point(ResourceTables.GetInt(289), ResourceTables.GetInt(33));
            this.label3.Name = StringResources.gju(22425);
            this.label3.Size = new Size(ResourceTables.GetInt(214), ResourceTables.GetInt(13));
            this.label3.TabIndex = 3;
            this.label3.Text = StringResources.gju(24387);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font(StringResources.gju(20875), ResourceTables.GetFloat(6), FontStyle.Bold, GraphicsUnit.Point, (byte)ResourceTables.GetInt(43));
            this.label4.Location = new Point(ResourceTables.GetInt(290), ResourceTables.GetInt(33));
            this.label4.Name = StringResources.gju(32348);
            this.label4.Size = new Size(ResourceTables.GetInt(193), ResourceTables.GetInt(13));
            this.label4.TabIndex = 4;
            this.label4.Text = StringResources.gju(26844);
            // 
            // areawidth
            // 
            this.areawidth.Font = new Font(StringResources.gju(20875), ResourceTables.GetFloat(8), FontStyle.Regular, GraphicsUnit.Point, (byte)ResourceTables.GetInt(43));
            this.areawidth.Location = new Point(ResourceTables.GetInt(291), ResourceTables.GetInt(98));
            this.areawidth.Name = StringResources.gju(26841);
            this.areawidth.Size = new Size(ResourceTables.GetInt(284), ResourceTables.GetInt(160));
            this.areawidth.TabIndex = ResourceTables.GetInt(20);
            this.areawidth.TextAlign = HorizontalAlignment.Right;
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new Point(ResourceTables.GetInt(9), ResourceTables.GetInt(216));
            this.btn_OK.Name = StringResources.gju(22062);
            this.btn_OK.Size = new Size(ResourceTables.GetInt(292), ResourceTables.GetInt(37));
            this.btn_OK.TabIndex = ResourceTables.GetInt(23);
            this.btn_OK.Text = StringResources.gju(22516);
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            // 
            // cancelbtn
            // 
            this.cancelbtn.Location = new Point(ResourceTables.GetInt(293), ResourceTables.GetInt(216));
            this.cancelbtn.Name = StringResources.gju(19533);
            this.cancelbtn.Size = new Size(ResourceTables.GetInt(292), ResourceTables.GetInt(37));
            this.cancelbtn.TabIndex = ResourceTables.GetInt(26);
            this.cancelbtn.Text = StringResources.gju(20507);
            this.cancelbtn.UseVisualStyleBackColor = true;
            this.cancelbtn.Click += new EventHandler(this.cancelbtn_Click);
            // 
            // ChosaAreaRectangleInput
            // 
            this.AutoScaleDimensions = new SizeF(ResourceTables.GetFloat(0), ResourceTables.GetFloat(1));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(ResourceTables.GetInt(294), ResourceTables.GetInt(97));
            this.Controls.Add(this.cancelbtn);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.areawidth);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.areaheight);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ImeMode = ImeMode.Off;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringResources.gju(26852);
            FormFeatureSetter.gtf(this, false);
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringResources.gju(5977);
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }

    internal static class FormFeatureSetter { internal static void gtf(Form form, bool value) { form.ShowInTaskbar = value; } }
}
