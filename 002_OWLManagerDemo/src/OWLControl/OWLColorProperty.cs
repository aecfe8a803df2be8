/*
 * A compact color picker built from a button and a label whose background holds the chosen color.
 * Once Initialize has attached the click handler, pressing the button opens a ColorDialog. The
 * dialog starts from the current color and from custom colors read from an XML file next to the
 * executable. On OK the label takes the new color and the custom colors are written back to that
 * file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace OWLManager.OWLControl
{
    public class OWLColorProperty : UserControl
    {
        private string buttonLabel;
        private Color defaultColor;
        private IContainer components;
        private Label label;
        private Button button;
        public string ButtonLabel
        {
            get { return buttonLabel; }
            set
            {
                buttonLabel = value;
                button.Text = value;
            }
        }

        public Color DefaultColor
        {
            get { return defaultColor; }
            set
            {
                defaultColor = value;
                label.BackColor = value;
            }
        }

        /// <summary>
        /// Built from the startup folder, a separator and Const.CUSTOM_COLOR_XML_FILENAME when the
        /// control is created; the same path is used both to load and to save the custom colors.
        /// </summary>
        private string customColorFilePath = string.Concat(Application.StartupPath, System.IO.Path.DirectorySeparatorChar, Const.CUSTOM_COLOR_XML_FILENAME);

        public OWLColorProperty()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call this after construction: the button only reacts once the click handler is added
        /// here. Passing Color.Empty keeps the label's current background.
        /// </summary>
        public void Initialize(Color initColor)
        {
            if (initColor != Color.Empty)
                this.label.BackColor = initColor;

            button.Click += new EventHandler(this.onClickButton);
        }

        public Color GetColor()
        {
            return label.BackColor;
        }

        /// <summary>
        /// The label's BackColor is the color that is kept. This setter and DefaultColor both
        /// overwrite it, although DefaultColor's getter returns its own stored field.
        /// </summary>
        public Color Color
        {
            get { return GetColor(); }
            set { label.BackColor = value; }
        }

        public string Title
        {
            get { return ButtonLabel; }
            set { ButtonLabel = value; }
        }

        /// <summary>
        /// Only the button is disabled, so code can still change the color through Color or
        /// DefaultColor.
        /// </summary>
        public void SetEnable(Boolean enable)
        {
            this.button.Enabled = enable;
        }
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
            this.label = new Label();
            this.button = new Button();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label.BorderStyle = BorderStyle.Fixed3D;
            this.label.Location = new Point(81, 0);
            this.label.Name = "label";
            this.label.Size = new Size(69, 23);
            this.label.TabIndex = 1;
            // 
            // button
            // 
            this.button.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.button.Location = new Point(0, 0);
            this.button.Name = "button";
            this.button.Size = new Size(75, 23);
            this.button.TabIndex = 0;
            this.button.Text = "button";
            this.button.Enabled = true;
            // 
            // OWLColorProperty
            // 
            this.AutoScaleDimensions = new SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.label);
            this.Controls.Add(this.button);
            this.Padding = new Padding(0);
            this.Name = "OWLColorProperty";
            this.Size = new Size(150, 23);
            this.ResumeLayout(false);
        }

        private void onClickButton(Object sender, EventArgs e)
        {
            DialogResult result;
            ColorDialog cd = new ColorDialog();
            cd.Color = this.label.BackColor;
            cd.AnyColor = false;
            // The target type is taken from the dialog's own CustomColors array, and the loaded
            // result is cast to int[] to replace the dialog's defaults.
            cd.CustomColors = (int[])ConfigLoader.Deserialize(this.customColorFilePath, cd.CustomColors.GetType());

            result = cd.ShowDialog();
            // On Cancel, neither the label color nor the custom-color file changes.
            if (result == DialogResult.OK)
            {
                this.label.BackColor = cd.Color;
                ConfigSaver.Serialize(this.customColorFilePath, cd.CustomColors.GetType(), cd.CustomColors);
            }
        }
    }
}
