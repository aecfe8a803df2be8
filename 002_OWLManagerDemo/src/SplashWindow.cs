using System.Drawing;
using System.Windows.Forms;

namespace OWLManager
{
    /// <summary>
    /// プロジェクトツリーを準備している間だけ表示する画面（隠すときは閉じ、開いている画面に残さない）
    /// </summary>
    public class SplashWindow
    {
        private Form form;

        public void Show()
        {
            if (this.form != null)
            {
                return;
            }
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.Text = "作業フォルダを読み込んでいます...";
            label.TextAlign = ContentAlignment.MiddleCenter;
            this.form = new Form();
            this.form.Controls.Add(label);
            this.form.ClientSize = new Size(300, 80);
            this.form.ControlBox = false;
            this.form.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.form.ShowInTaskbar = false;
            this.form.StartPosition = FormStartPosition.CenterScreen;
            this.form.TopMost = true;
            this.form.Show();
            this.form.Refresh();
        }

        public void Hide()
        {
            if (this.form == null)
            {
                return;
            }
            this.form.Close();
            this.form = null;
        }
    }
}
