/*
 * Shows a modal dialog with one tab per Ryuboku, each tab holding an OWLRyubokuProperty editor
 * whose Tag points back to it. One Initialize overload builds tabs for existing items that match a
 * list of selected IDs. The other builds a single read-only tab for a new Ryuboku at a given
 * point. OK collects each editor's post-processed Ryuboku into EditedRyubokuList, while the viewer
 * button sends the selected item to the walker viewer using PcdFolderPath. Set the file path
 * through the constructor and set PcdFolderPath before the dialog is used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using OWLManager.OWLControl;
using OWLManager.UT;
using static OwlMessaging.WalkerClient;
namespace OWLManager.Acquisition
{
	public class RyubokuPropertyDialog : Form
	{
		/// <summary>
		/// Passed to every editor's Initialize; it stays null when the parameterless constructor is
		/// used.
		/// </summary>
		private string chosaDataFilePath;
		private IContainer components;
		private TabControl ryubokuTabControl;
		private Button okButton;
		private Button connectViewerButton;
		private string pcdFolderPath;
		public List<Ryuboku> EditedRyubokuList
		{
			get
			{
				return this.editedRyubokuList;
			}
		}
		/// <summary>
		/// Rebuilt on each OK click in tab order, so read it only after the dialog returns OK.
		/// </summary>
		private List<Ryuboku> editedRyubokuList = new List<Ryuboku>();
		public RyubokuPropertyDialog()
		{
			this.InitializeComponent();
		}
		public RyubokuPropertyDialog(string chosaDataFilePath)
		{
			this.InitializeComponent();
			this.chosaDataFilePath = chosaDataFilePath;
		}
		public void Initialize(List<Ryuboku> ryubokuList, List<int> selectIDList, ArrayList jyushuArayList, ChosaData masterMasureData)
		{
			bool flag = RoleManager.GetInstance().HasRole(RoleManager.ROLE_ENABLE_VERIFY);
			if (!flag)
			{
				// Without the verify role, the form's Height is reduced by the table value, since
				// jka only assigns Height.
				InstanceHolder282.jka(this, InstanceHolder281.jjy(this) - ResourceTables.GetInt(99));
			}
			// The outer loop follows selectIDList, so tabs appear in selection order. The inner
			// break uses only the first matching item, and an ID with no match gets no tab.
			for (int i = 0; i < selectIDList.Count; i++)
			{
				for (int j = 0; j < ryubokuList.Count; j++)
				{
					if (InstanceHolder242.jgy(ryubokuList[j]) != selectIDList[i])
					{
						continue;
					}
					int selectID = selectIDList[i];
					string key = selectID.ToString();
					string text = string.Concat("流木", key);
					// The tab key is the ID string, which lets the page be fetched right after
					// Add.
					this.ryubokuTabControl.TabPages.Add(key, text);
					TabPage newPage = this.ryubokuTabControl.TabPages[key];
					newPage.Text = text;
					OWLRyubokuProperty ryuInfomationControl = new OWLRyubokuProperty();
					ryuInfomationControl.Initialize(ryubokuList[j], jyushuArayList, masterMasureData, this.chosaDataFilePath);
					newPage.Tag = ryuInfomationControl;
					newPage.Controls.Add(ryuInfomationControl);
					this.ryubokuTabControl.SelectedTab = newPage;
					newPage.Refresh();
					break;
				}
			}
			// Every new tab is selected in turn, so this resets the view to the first tab.
			this.ryubokuTabControl.SelectedIndex = 0;
		}
		public void Initialize(int newID, PointF addPos, ArrayList jyushuArayList)
		{
			bool flag = RoleManager.GetInstance().HasRole(RoleManager.ROLE_ENABLE_VERIFY);
			if (!flag)
			{
				InstanceHolder282.jka(this, InstanceHolder281.jjy(this) - ResourceTables.GetInt(51));
			}
			Ryuboku ryuboku = new Ryuboku(addPos.X, addPos.Y, ResourceTables.GetFloat(3), ResourceTables.GetFloat(3));
			InstanceHolder185.jco(ryuboku, newID);
			// OR sets only the Flag4_IsMousuLine bit and keeps the other FlagBit bits.
			ryuboku.FlagBit |= 1uL << (int)Ryuboku.Flag.Flag4_IsMousuLine;
			string text = "流木";
			this.ryubokuTabControl.TabPages.Add(newID.ToString(), text);
			TabPage newPage = this.ryubokuTabControl.TabPages[newID.ToString()];
			newPage.Text = text;
			OWLRyubokuProperty ryuInfomationControl = new OWLRyubokuProperty();
			// No master data is given, and the editor is made read-only.
			ryuInfomationControl.Initialize(ryuboku, jyushuArayList, null, this.chosaDataFilePath);
			ryuInfomationControl.IsReadOnly = true;
			newPage.Tag = ryuInfomationControl;
			newPage.Controls.Add(ryuInfomationControl);
			this.ryubokuTabControl.SelectedTab = newPage;
			newPage.Refresh();
			this.connectViewerButton.Enabled = false;
			this.Text = "流木単体 プロパティ";
		}
		private void OKButton_Click(object sender, EventArgs e)
		{
			// 各タブの入力を立木に反映し、呼び出し側が一覧と地図に書き戻す立木の一覧にする
			this.editedRyubokuList.Clear();
			foreach (TabPage page in this.ryubokuTabControl.TabPages)
			{
				// The cast relies on both Initialize overloads storing the editor in Tag.
				Ryuboku ryuboku = ((OWLRyubokuProperty)page.Tag).GetPostProcessedRyuboku();
				// A null result stops collection and leaves the list partly filled. The dialog
				// stays open with the failing tab shown.
				if (ryuboku == null)
				{
					this.ryubokuTabControl.SelectedTab = page;
					return;
				}
				this.editedRyubokuList.Add(ryuboku);
			}
			this.DialogResult = DialogResult.OK;
			base.Close();
		}
		public string PcdFolderPath
		{
			get
			{
				return this.pcdFolderPath;
			}
			set
			{
				this.pcdFolderPath = value;
			}
		}
		private void ConnectViewerButton_Click(object sender, EventArgs e)
		{
			TabPage selectedTab = this.ryubokuTabControl.SelectedTab;
			OWLRyubokuProperty ryuInfomationControl = (OWLRyubokuProperty)selectedTab.Tag;
			try
			{
				ansKind result = InstanceHolder297.jle(InstanceHolder296.jlc(this));
				// Any answer other than ERROR sends the ID directly. On ERROR, the folder is
				// opened and the ID is sent anyway, because jlk always returns true. For example,
				// a jgy value of 4 sends 5.
				if (result != ansKind.ERROR)
				{
					InstanceHolder299.jli(InstanceHolder242.jgy(ryuInfomationControl.Ryuboku) + 1);
				}
				else if (InstanceHolder300.jlk(InstanceHolder296.jlc(this), true))
				{
					InstanceHolder299.jli(InstanceHolder242.jgy(ryuInfomationControl.Ryuboku) + 1);
				}
			}
			catch (Exception ex)
			{
				// On failure the dialog stays open. On success it closes without collecting any
				// edits.
				MessageBox.Show(string.Concat("連携ビュワーの起動に失敗しました。\n", ex.Message), "連携ビュワー起動エラー", MessageBoxButtons.OK, (MessageBoxIcon)ResourceTables.GetInt(47));
				return;
			}
			base.Close();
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
			this.ryubokuTabControl = new TabControl();
			this.okButton = new Button();
			this.connectViewerButton = new Button();
			this.SuspendLayout();
			this.ryubokuTabControl.Anchor = (AnchorStyles)ResourceTables.GetInt(77);
			this.ryubokuTabControl.Location = new Point(2, 1);
			this.ryubokuTabControl.Name = "RyubokuTabControl1";
			this.ryubokuTabControl.SelectedIndex = 0;
			this.ryubokuTabControl.Size = new Size(ResourceTables.GetInt(234), ResourceTables.GetInt(235));
			this.ryubokuTabControl.TabIndex = 0;
			this.okButton.Anchor = (AnchorStyles)ResourceTables.GetInt(28);
			this.okButton.Location = new Point(ResourceTables.GetInt(232), ResourceTables.GetInt(126));
			this.okButton.Name = "OKButton";
			this.okButton.Size = new Size(ResourceTables.GetInt(236), ResourceTables.GetInt(67));
			this.okButton.TabIndex = 2;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new EventHandler(this.OKButton_Click);
			this.connectViewerButton.Anchor = (AnchorStyles)ResourceTables.GetInt(23);
			this.connectViewerButton.Location = new Point(ResourceTables.GetInt(13), ResourceTables.GetInt(126));
			this.connectViewerButton.Name = "ConnectViewerButton";
			this.connectViewerButton.Size = new Size(ResourceTables.GetInt(236), ResourceTables.GetInt(67));
			this.connectViewerButton.TabIndex = ResourceTables.GetInt(14);
			this.connectViewerButton.Text = "連携ビュワー(&C)";
			this.connectViewerButton.UseVisualStyleBackColor = true;
			this.connectViewerButton.Click += new EventHandler(this.ConnectViewerButton_Click);
			this.AutoScaleDimensions = new SizeF(ResourceTables.GetFloat(0), ResourceTables.GetFloat(1));
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(ResourceTables.GetInt(237), ResourceTables.GetInt(238));
			this.Controls.Add(this.connectViewerButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.ryubokuTabControl);
			this.FormBorderStyle = (FormBorderStyle)ResourceTables.GetInt(14);
			this.ImeMode = ImeMode.Off;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			base.Name = "RyubokuPropertyDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = SizeGripStyle.Hide;
			this.StartPosition = (FormStartPosition)ResourceTables.GetInt(17);
			this.Text = "流木複数 プロパティ";
			this.ResumeLayout(false);
		}
	}

	internal static class InstanceHolder185 { internal static void jco(Ryuboku ryuboku, int value) { ryuboku.RyubokuId = value; } }
	internal static class InstanceHolder282 { internal static void jka(Control control, int value) { control.Height = value; } }
	internal static class InstanceHolder296 { internal static string jlc(RyubokuPropertyDialog dialog) { return dialog.PcdFolderPath; } }
	internal static class InstanceHolder297 { internal static ansKind jle(string pcdFolderPath) { return OwlMessaging.WalkerClient.AskOpenFile(pcdFolderPath); } }
	internal static class InstanceHolder299 { internal static ansKind jli(int ryubokuId) { return OwlMessaging.WalkerClient.SetRyubokuId(ryubokuId); } }
	/// <summary>
	/// Opens the folder in walker mode and always reports true.
	/// </summary>
	internal static class InstanceHolder300 { internal static bool jlk(string folderPath, bool walkerMode) { OWLManager.TreeNodeItem.OWLPCLViewer.OpenDirectory(folderPath, walkerMode); return true; } }
}
