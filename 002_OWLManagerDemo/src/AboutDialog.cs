namespace OWLManager
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    public class AboutDialog : Form
    {
        private IContainer components;
        private PictureBox logoPictureBox;

        private Button closeButton;
        private Label titleLabel;
        private Label descriptionLabel;
        private Label copyrightLabel;
        private Label versionLabel;
        private Label infoLabel;
        private Button linkButton;
        private Label separatorLabel;

        public AboutDialog()
        {
            // InitializeComponent must run first, because it creates the labels and sets
            // placeholder text that the lines below overwrite; before it, the label fields are
            // null.
            InitializeComponent();
            Assembly entryAssembly = Assembly.GetEntryAssembly();
            AssemblyDescriptionAttribute customAttribute =
                (AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(entryAssembly,
                                                                           typeof(AssemblyDescriptionAttribute));
            this.descriptionLabel.Text = StringResources.GetString(22303) + customAttribute.Description + StringResources.GetString(22299);
            AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute) Attribute.GetCustomAttribute(entryAssembly, typeof(AssemblyTitleAttribute));
            this.titleLabel.Text = titleAttribute.Title;
            // BuildFlagChecker reads the BetaVersion setting; when it is false an empty string is
            // appended, so the label shows only the version.
            this.versionLabel.Text = StringResources.GetString(22279) + Assembly.GetEntryAssembly().GetName().Version.ToString() +
                (BuildFlagChecker.IsSet(BuildInfoProvider.GetCurrent()) ? StringResources.GetString(22284) : "");
            AssemblyCopyrightAttribute copyrightAttribute = (AssemblyCopyrightAttribute) Attribute.GetCustomAttribute(entryAssembly, typeof(AssemblyCopyrightAttribute));
            this.copyrightLabel.Text = copyrightAttribute.Copyright + StringResources.GetString(22283);
        }

        private void OnCloseButtonClick(object e, EventArgs x)
        {
            Close();
        }

        private void OnLogoClick(object e, EventArgs x)
        {
            Close();
        }

        private void OnLinkButtonClick(object e, EventArgs x)
        {
            ExternalLinkOpener.Open(StringResources.GetString(22372));
        }

        /// <summary>
        /// The designer container is disposed only on an explicit Dispose call, not from a
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Most positions, sizes, tab indexes and enum values come from ResourceTables by index, so
        /// layout changes go through those tables.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AboutDialog));
            this.logoPictureBox = new PictureBox();
            this.closeButton = new Button();
            this.titleLabel = new Label();
            this.descriptionLabel = new Label();
            this.copyrightLabel = new Label();
            this.versionLabel = new Label();
            this.infoLabel = new Label();
            this.linkButton = new Button();
            this.separatorLabel = new Label();
            ((ISupportInitialize)(this.logoPictureBox)).BeginInit();
            base.SuspendLayout();
            this.logoPictureBox.Dock = DockStyle.Top;
            PictureBoxImageSetter.Apply(this.logoPictureBox, LogoImageProvider.GetImage());
            PictureBoxSecondImageSetter.Apply(this.logoPictureBox, SecondImageProvider.GetImage());
            this.logoPictureBox.Location = new Point(0, 0);
            this.logoPictureBox.Name = StringResources.GetString(22400);
            this.logoPictureBox.Size = new Size(ResourceTables.GetInt(2), ResourceTables.GetInt(3));
            this.logoPictureBox.SizeMode = (PictureBoxSizeMode)ResourceTables.GetInt(4);
            this.logoPictureBox.TabIndex = 0;
            this.logoPictureBox.TabStop = false;
            this.logoPictureBox.Click += new EventHandler(this.OnLogoClick);

            this.closeButton.Anchor = (AnchorStyles)ResourceTables.GetInt(5);
            this.closeButton.Location = new Point(ResourceTables.GetInt(6), ResourceTables.GetInt(7));
            this.closeButton.Name = StringResources.GetString(22062);
            this.closeButton.Size = new Size(ResourceTables.GetInt(8), ResourceTables.GetInt(9));
            this.closeButton.TabIndex = ResourceTables.GetInt(4);
            this.closeButton.Text = StringResources.GetString(22516);
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new EventHandler(this.OnCloseButtonClick);

            this.titleLabel.AutoSize = true;
            this.titleLabel.Location = new Point(ResourceTables.GetInt(10), ResourceTables.GetInt(11));
            this.titleLabel.Name = StringResources.GetString(22017);
            this.titleLabel.Size = new Size(ResourceTables.GetInt(12), ResourceTables.GetInt(13));
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = StringResources.GetString(22435);

            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new Point(ResourceTables.GetInt(10), 73);
            this.descriptionLabel.Name = StringResources.GetString(22500);
            this.descriptionLabel.Size = new Size(52, ResourceTables.GetInt(13));
            this.descriptionLabel.TabIndex = 4;
            this.descriptionLabel.Text = StringResources.GetString(22485);

            this.copyrightLabel.AutoSize = true;
            this.copyrightLabel.Location = new Point(ResourceTables.GetInt(10), ResourceTables.GetInt(18));
            this.copyrightLabel.Name = StringResources.GetString(22471);
            this.copyrightLabel.Size = new Size(ResourceTables.GetInt(19), ResourceTables.GetInt(13));
            this.copyrightLabel.TabIndex = ResourceTables.GetInt(20);
            this.copyrightLabel.Text = StringResources.GetString(22070);

            this.versionLabel.AutoSize = true;
            this.versionLabel.Location = new Point(ResourceTables.GetInt(10), ResourceTables.GetInt(21));
            this.versionLabel.Name = StringResources.GetString(22515);
            this.versionLabel.Size = new Size(ResourceTables.GetInt(22), ResourceTables.GetInt(13));
            this.versionLabel.TabIndex = ResourceTables.GetInt(23);
            this.versionLabel.Text = StringResources.GetString(22450);

            this.infoLabel.Name = StringResources.GetString(22456);
            this.infoLabel.Size = new Size(ResourceTables.GetInt(24), 13);
            this.infoLabel.TabIndex = ResourceTables.GetInt(26);
            this.infoLabel.Text = resources.GetString(StringResources.GetString(22421));

            this.linkButton.Anchor = (AnchorStyles)ResourceTables.GetInt(5);
            this.linkButton.Location = new Point(ResourceTables.GetInt(27), ResourceTables.GetInt(7));
            this.linkButton.Name = StringResources.GetString(22355);
            this.linkButton.Size = new Size(ResourceTables.GetInt(8), ResourceTables.GetInt(9));
            this.linkButton.TabIndex = ResourceTables.GetInt(5);
            this.linkButton.Text = StringResources.GetString(22337);
            this.linkButton.UseVisualStyleBackColor = true;
            this.linkButton.Click += new EventHandler(this.OnLinkButtonClick);

            this.separatorLabel.BorderStyle = (BorderStyle)ResourceTables.GetInt(4);
            this.separatorLabel.Location = new Point(ResourceTables.GetInt(28), ResourceTables.GetInt(29));
            this.separatorLabel.Name = StringResources.GetString(22425);
            this.separatorLabel.Size = new Size(ResourceTables.GetInt(30), ResourceTables.GetInt(4));
            this.separatorLabel.TabIndex = 14;

            this.AutoScaleDimensions = new SizeF(ResourceTables.GetFloat(0), ResourceTables.GetFloat(1));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(ResourceTables.GetInt(2), ResourceTables.GetInt(32));
            this.Controls.Add(this.separatorLabel);
            this.Controls.Add(this.linkButton);
            this.Controls.Add(this.infoLabel);
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.copyrightLabel);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.logoPictureBox);
            this.FormBorderStyle = (FormBorderStyle)ResourceTables.GetInt(20);
            this.Name = StringResources.GetString(22074);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = (SizeGripStyle)ResourceTables.GetInt(4);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringResources.GetString(22039);
            ((ISupportInitialize)(this.logoPictureBox)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }

    internal static class BuildInfoProvider { internal static Properties.Settings GetCurrent() { return Properties.Settings.Default; } }
    internal static class BuildFlagChecker { internal static bool IsSet(Properties.Settings settings) { return settings.BetaVersion; } }
    /// <summary>
    /// On Windows NT the address goes to the shell through UseShellExecute; on any other platform
    /// it is handed to xdg-open.
    /// </summary>
    internal static class ExternalLinkOpener { internal static void Open(string url) { if (Environment.OSVersion.Platform == PlatformID.Win32NT) { System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url) { UseShellExecute = true }); } else { System.Diagnostics.Process.Start("xdg-open", url); } } }
    internal static class PictureBoxImageSetter { internal static void Apply(PictureBox pictureBox, Image image) { pictureBox.Image = image; } }
    internal static class LogoImageProvider { internal static Bitmap GetImage() { return Properties.Resources.Logo; } }
    /// <summary>
    /// InitialImage is what a PictureBox shows while an image is loading.
    /// </summary>
    internal static class PictureBoxSecondImageSetter { internal static void Apply(PictureBox pictureBox, Image image) { pictureBox.InitialImage = image; } }
    internal static class SecondImageProvider { internal static Bitmap GetImage() { return Properties.Resources.LogoInitial; } }
}
