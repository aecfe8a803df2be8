/*
 * Builds and maintains the grid of import candidates and keeps its selection numbering, summary
 * label and import controls in step with it. OnBrowseClick lets the user pick a folder, clears the
 * grid, fills it through ImportDirectory, enables or disables the controls by whether any row was
 * added, and saves the chosen path into the current setting. LoadNumberingFile fills the same grid
 * from matching subfolders of a base folder instead. Both fill paths end by renumbering, either
 * through RefreshFileList or through the text read from a numbering file. Grid columns are used
 * consistently: 0 checked flag, 1 order label, 2 name, 3 detail text, 4 parsed number, 5 source
 * folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OWLManager;
using OWLManager.Properties;
using OWLManager.UT;

namespace OWLManager.Acquisition
{
    public partial class DataImportDialog : Form
    {
        /// <summary>
        /// Walks rows in grid order and numbers only the checked ones. For example, checks on rows
        /// 0, 2 and 3 give those rows 1, 2 and 3 plus a resource suffix in column 1, while row 1
        /// gets the fixed unchecked text.
        /// </summary>
        private void RefreshFileList()
        {
            DataGridViewRowCollection rows = this.div.Rows;
            int count = rows.Count;
            int num = 0;
            for (int i = 0; i < count; i++)
            {
                // Every row must hold a bool in column 0; both fill methods set it whenever they
                // add a row.
                if ((bool) rows[i].Cells[0].Value)
                {
                    num += 1;
                    rows[i].Cells[1].Value = num + StringResources.gju(22760);
                }
                else
                {
                    rows[i].Cells[1].Value = StringResources.gju(22739);
                }
            }
            // The summary label shows the checked count, or a separate resource text when nothing
            // is checked.
            if (num > 0)
            {
                this.FifthLabel.Text = num + StringResources.gju(22751);
            }
            else
            {
                this.FifthLabel.Text = StringResources.gju(22735);
            }
            this.FourthTextBox.Text = ControlNameReader.hrb(this);
        }

        private void OnBrowseClick(object sender, EventArgs e)
        {
            OWLSetting current = SettingHost.GetSetting();
            string caption = StringResources.gju(22729);
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = "Select source session folder";
            dialog.ShowNewFolderButton = false;
            // Starts from the path stored in the current setting and falls back to an empty path
            // when that folder no longer exists.
            string str = st.hrj(current);
            if (!Directory.Exists(str))
            {
                str = "";
            }
            dialog.SelectedPath = str;
            if (dialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            if (!Directory.Exists(dialog.SelectedPath))
            {
                MessageBox.Show(StringResources.gju(18322), caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.PathBox.Text = EmptyPathText;
                return;
            }
            this.FilePath = dialog.SelectedPath;
            this.PathBox.Text = dialog.SelectedPath;
            qq.hnd(this.PathBox, sy.hrt());
            // The previous list is discarded, so rows from two folders never mix.
            this.div.Rows.Clear();
            this.ImportDirectory(dialog.SelectedPath, true);
            // All listed controls follow one flag: true only if at least one file was accepted
            // into the grid.
            bool hasRows = this.div.RowCount != 0;
            this.HintLabel.Enabled = hasRows;
            this.ClearButton.Enabled = hasRows;
            this.BrowseButton.Enabled = hasRows;
            this.LoadButton.Enabled = hasRows;
            this.EighthButton.Enabled = hasRows;
            this.ReadButton.Enabled = hasRows;
            this.FourthTextBox.Enabled = hasRows;
            this.CountLabel.Enabled = hasRows;
            if (!hasRows)
            {
                MessageBox.Show(StringResources.gju(18240), caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.PathBox.Text = EmptyPathText;
            }
            // The chosen path is stored and saved even when no rows were found.
            tc.hsb(current, dialog.SelectedPath);
            ConfigSaver.Serialize(SettingsKeyBuilder.GetKey(current), typeof(OWLSetting), current);
            this.FirstCheckBox.Checked = false;
            this.div.Refresh();
        }

        /// <summary>
        /// Adds one row per file directly in the folder that tk.hsr scores above zero, and returns
        /// how many rows were added. Rows take the sort order of FileComparer, which is created
        /// lazily and then reused.
        /// </summary>
        private int ImportDirectory(string sourceFolder, bool isChecked)
        {
            int imported = 0;
            DirectoryInfo parentDirectoryInfo = new DirectoryInfo(sourceFolder);
            List<FileInfo> fileList = new List<FileInfo>(parentDirectoryInfo.GetFiles());
            if (FileComparer == null)
            {
                FileComparer = new Comparison<FileInfo>(CompareFilesByName);
            }
            fileList.Sort(FileComparer);
            // An empty folder returns 0 before RefreshFileList, so the labels keep their earlier
            // text.
            if (fileList.Count <= 0)
            {
                return imported;
            }
            for (int index = 0; index < fileList.Count; index++)
            {
                double firstValue = 0.0;
                double secondValue = 0.0;
                if (tk.hsr(fileList[index], ref firstValue, ref secondValue) > 0.0)
                {
                    int rowIndex = this.div.Rows.Add();
                    // Setting the template as well as the new row makes later rows default to the
                    // same height.
                    this.div.RowTemplate.Height = DefaultSortColumn;
                    this.div.Rows[rowIndex].Height = DefaultSortColumn;
                    this.div.Rows[rowIndex].Cells[0].Value = isChecked;
                    this.div.Rows[rowIndex].Cells[2].Value = fileList[index].Name;
                    this.div.Rows[rowIndex].Cells[3].Value = tp.htb(to.hsz(fileList[index]));
                    int number = -1;
                    // Column 4 is filled only when the whole file name is an integer: "0042" gives
                    // 42, while "42.dat" leaves the cell empty.
                    if (int.TryParse(fileList[index].Name, out number))
                    {
                        this.div.Rows[rowIndex].Cells[4].Value = number;
                    }
                    imported++;
                }
            }
            // Renumbering runs once after all rows are added, not once per row.
            this.RefreshFileList();
            return imported;
        }

        /// <summary>
        /// Counts matching subfolders that contain the info file and returns that count. When
        /// countOnly is false, it also adds one checked row per folder. Line one of the info file
        /// gives the displayed name and number, line two the detail text, and the folder path goes
        /// to column 5.
        /// </summary>
        private int LoadNumberingFile(bool countOnly = false)
        {
            int found = 0;
            string baseFolder = tq.htd();
            string[] folders = Directory.GetDirectories(baseFolder, MessageFormatter2.gql(Const.CALC_SINGLEPOS_FOLDERNAME, StringResources.gju(17953)));
            for (int i = 0; i < folders.Length; i++)
            {
                string infoFile = StringFormatter.gpt(folders[i], Path.DirectorySeparatorChar.ToString(), ConfirmMessage);
                if (!File.Exists(infoFile))
                {
                    continue;
                }
                string firstLine = "";
                string secondLine = "";
                using (StreamReader reader = new StreamReader(infoFile))
                {
                    // ReadLine returns null at end of file, so a short info file leaves these
                    // values null.
                    firstLine = reader.ReadLine();
                    secondLine = reader.ReadLine();
                    reader.Close();
                }
                if (!countOnly)
                {
                    int rowIndex = this.div.Rows.Add();
                    this.div.RowTemplate.Height = DefaultSortColumn;
                    this.div.Rows[rowIndex].Height = DefaultSortColumn;
                    this.div.Rows[rowIndex].Cells[0].Value = true;
                    this.div.Rows[rowIndex].Cells[2].Value = StringConverter.gqd(firstLine);
                    this.div.Rows[rowIndex].Cells[3].Value = secondLine;
                    this.div.Rows[rowIndex].Cells[5].Value = folders[i];
                    int number = -1;
                    if (int.TryParse(firstLine, out number))
                    {
                        this.div.Rows[rowIndex].Cells[4].Value = number;
                    }
                }
                found++;
            }
            // This step runs even in countOnly mode. If the numbering file exists, its first line
            // goes to the text box and is applied. Otherwise default renumbering is used.
            string numberingFile = StringFormatter.gpt(baseFolder, Path.DirectorySeparatorChar.ToString(), Const.CALC_NUMBERING_FILENAME);
            if (File.Exists(numberingFile))
            {
                using (StreamReader reader = new StreamReader(numberingFile))
                {
                    this.FourthTextBox.Text = reader.ReadLine();
                    reader.Close();
                    FilterApplier.htp(this, this.FourthTextBox.Text);
                }
            }
            else
            {
                this.RefreshFileList();
            }
            // Controls are only switched on here, never off, so with no folders found they keep
            // their previous state.
            if (!countOnly && found > 0)
            {
                this.HintLabel.Enabled = true;
                this.ClearButton.Enabled = true;
                this.BrowseButton.Enabled = true;
                this.LoadButton.Enabled = true;
                this.EighthButton.Enabled = true;
                this.ReadButton.Enabled = true;
                this.FourthTextBox.Enabled = true;
                this.CountLabel.Enabled = true;
            }
            return found;
        }
    }
}
