/*
 * Handles the import dialog's event logic for a checkbox grid (div), a file list view and the
 * focused option control. Entered names are split and checked by ResolveGroupedValue and
 * ItemSelectorDialog.iax. Matching grid rows are then moved to the top and checked through
 * FindMatchingRowIndex and FillRowValues. BuildRowText goes the other way, joining checked rows
 * back into text. ApplyOptionSelection pushes a validated control value into the survey result
 * data and the list view, while the other handlers toggle enablement, reorder or check rows, and
 * confirm closing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DotSpatial.Data;


using DotSpatial.Topology;

using OWLManager.OptionItem;
using OWLManager.UT;
using OWLManager.OWLControl;

namespace OWLManager.Acquisition
{
    public partial class DataImportDialog : Form
    {
        /// <summary>
        /// 選択中の項目の値を調査データと一覧に反映する
        /// </summary>
        private void ApplyOptionSelection()
        {
            OWLManager.OptionItem.OptionItemModel optionItem;
            string strValue;

            // Nothing is written when no control has focus; the control's Tag must hold an
            // OptionItemModel or the cast below throws.
            if (this.FocusedControl == null)
            {
                return;
            }

            optionItem = (OWLManager.OptionItem.OptionItemModel)this.FocusedControl.Tag;
            strValue = OptionTextReader.iab(this.FocusedControl, optionItem);

            // A value rejected by ItemValidator.iad stops here, so the result data, JyushuCode and
            // the list row all stay unchanged.
            if (!ItemValidator.iad(this.FocusedControl, optionItem, strValue))
            {
                return;
            }

            ResultWriter.hqr(SurveyDataMapper.hmv(this.Chosa), OptionKeyProvider.hqj(optionItem), strValue);

            if (StringKeyChecker.hqn(OptionKeyProvider.hqj(optionItem), Const.OPTION_DATA_KEY_JYUSHU))
            {
                JyushuCode = strValue;
            }

            foreach (ListViewItem item in this.FileListView.Items)
            {
                // Rows are matched by reference to the same OptionItemModel; only the first match
                // has its second column updated, and no match leaves the list as it was.
                if (item.Tag != (object)optionItem)
                {
                    continue;
                }
                item.SubItems[1].Text = strValue;
                break;
            }
        }

        private void OnPickerMouseDown(object sender, MouseEventArgs e)
        {
            if (this.FocusedControl != null)
            {
                this.FocusedControl.Refresh();
            }
        }

        private void ClearRowSelection(object sender, EventArgs e)
        {
            foreach (DataGridViewRow dgvRow in this.div.Rows)
            {
                dgvRow.Cells[0].Value = true;
            }
            this.div.Refresh();
        }

        private void SelectAllRows(object sender, EventArgs e)
        {
            foreach (DataGridViewRow dgvRow in this.div.Rows)
            {
                dgvRow.Cells[0].Value = false;
            }
            this.div.Refresh();
        }

        /// <summary>
        /// 終了時の確認
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // An OK result closes without asking. Otherwise Yes lets the close go on with
            // DialogResult set to Cancel, and No sets e.Cancel so the form stays open.
            if (this.DialogResult != DialogResult.OK)
            {
                var answer = MessageBox.Show(StringResources.gju(20770)
                    , MessageCaption
                    , MessageBoxButtons.YesNo
                    , MessageBoxIcon.Question);
                if (answer == DialogResult.Yes)
                {
                    this.DialogResult = DialogResult.Cancel;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        private void MoveSelectedRows(object sender, EventArgs e)
        {
            var dgv = this.div;
            // Each pass moves the current last row to index i, which reverses the order: rows
            // A,B,C become C,A,B at i=0, then C,B,A at i=1. The row count stays constant because
            // FillRowValues removes one row and inserts one.
            for (var i = 0; i < dgv.Rows.Count - 1; i++)
            {
                FillRowValues(dgv.Rows.Count - 1, i);
            }
            ListViewRefresher.hnz(this);
            this.div.Refresh();
        }

        private void RefreshOptionState(object sender, EventArgs e)
        {
            // Rows are cleared before either branch, so every toggle starts from an empty grid.
            this.div.Rows.Clear();
            var checkBox = (CheckBox)sender;

            if (checkBox.Checked)
            {
                ChildControlsHelper.hod(this, false);
                this.PathBox.Text = DefaultPathText;
                this.AutoScanCheck.AutoCheck = false;
                this.AutoScanCheck.Enabled = false;
                this.DetailGroup.Enabled = true;
            }
            else
            {
                var count = 0;
                // InputPrompter.hrx runs only when FilePath is an existing directory, and its
                // return value gates the controls below; a missing directory leaves the count at
                // 0.
                if (System.IO.Directory.Exists(FilePath))
                {
                    count = InputPrompter.hrx(this, FilePath, false);
                    this.PathBox.Text = FilePath;
                }
                else
                {
                    this.PathBox.Text = EmptyPathText;
                }

                // A count of 0 shows resource text 22735 and disables the listed controls; any
                // positive count enables them. AutoScanCheck stays disabled in both branches.
                var hasFiles = count > 0;
                if (!hasFiles)
                {
                    this.FifthLabel.Text = StringResources.gju(22735);
                }
                this.HintLabel.Enabled = hasFiles;
                this.ClearButton.Enabled = hasFiles;
                this.BrowseButton.Enabled = hasFiles;
                this.LoadButton.Enabled = hasFiles;
                this.EighthButton.Enabled = hasFiles;
                this.ReadButton.Enabled = hasFiles;
                this.FourthTextBox.Enabled = hasFiles;
                this.CountLabel.Enabled = hasFiles;
                this.AutoScanCheck.Enabled = false;
            }

            ControlVisibilityHelper.gur(checkBox, checkBox.Checked ? EmptyImageProvider.iap() : ImageProvider.haz());
            this.div.Refresh();
        }

        private void ApplySearchFilter(object sender, EventArgs e)
        {
            string filterText = this.FourthTextBox.Text;
            // Empty text leaves the grid untouched.
            if (!string.IsNullOrEmpty(filterText))
            {
                ImportRecords(filterText);
            }
        }

        private void SyncSearchBox(object sender, EventArgs e)
        {
            // NameTextBox is overwritten only when at least one checked row supplied a name;
            // otherwise it keeps its old text.
            this.FourthTextBox.Text = BuildRowText();
            if (!string.IsNullOrEmpty(this.FourthTextBox.Text))
            {
                this.NameTextBox.Text = this.FourthTextBox.Text;
            }
        }

        /// <summary>
        /// 区切られた名前に一致する行にチェックを付けて上から並べる
        /// </summary>
        /// <param name="records"></param>
        private void ImportRecords(string records)
        {
            string[] names = records.Split(new char[] { (char)ResourceTables.GetInt(67) });
            string resolved;

            if (names.Length <= 0)
            {
                return;
            }

            // A non-empty result from ResolveGroupedValue, and then from ItemSelectorDialog.iax,
            // is shown in a warning and passed to ItemAdder.iav, ending the import before any row
            // moves.
            resolved = ResolveGroupedValue(names);
            if (resolved != "")
            {
                MessageBox.Show(string.Format(StringResources.gju(16726), resolved), MessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                ItemAdder.iav(this, names, resolved);
                return;
            }

            resolved = ItemSelectorDialog.iax(this, names);
            if (resolved != "")
            {
                MessageBox.Show(string.Format(StringResources.gju(16856), resolved), MessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                ItemAdder.iav(this, names, resolved);
                return;
            }

            // All rows are unchecked first, so afterwards only the imported names are checked.
            foreach (DataGridViewRow dgvRow in this.div.Rows)
            {
                dgvRow.Cells[0].Value = false;
            }

            var position = 0;
            var dgv = this.div;
            // Found names move to the next top position in input order. Example: rows A,B,C,D and
            // input C,A. C moves from 2 to 0, giving C,A,B,D, and A is already at 1, so the first
            // two rows end up checked and selected. Unmatched names are skipped without advancing
            // position.
            for (var i = 0; i < names.Length; i++)
            {
                var rowIndex = FindMatchingRowIndex(names[i]);
                if (rowIndex <= -1)
                {
                    continue;
                }
                if (position >= this.div.Rows.Count)
                {
                    continue;
                }

                FillRowValues(rowIndex, position);
                dgv.Rows[position].Cells[0].Value = true;
                dgv.Rows[position].Selected = true;
                position++;
            }

            dgv.Refresh();
            ListViewRefresher.hnz(this);
        }

        private int FindMatchingRowIndex(string value)
        {
            // RowFilter.Matches decides the comparison against expectedValue; the first matching
            // row's index is returned, or -1 when none match.
            var filter = new RowFilter();
            filter.expectedValue = value;

            var rows = this.div.Rows.Cast<DataGridViewRow>().Where(filter.Matches);
            if (rows.Count() == 0)
            {
                return -1;
            }
            return rows.First().Index;
        }

        /// <summary>
        /// 行を指定位置へ移動する
        /// </summary>
        /// <param name="fromIndex"></param>
        /// <param name="toIndex"></param>
        private void FillRowValues(int fromIndex, int toIndex)
        {
            var dgv = this.div;
            // The cell count is read from row 0, so the grid needs at least one row and a common
            // cell layout.
            var cellCount = dgv.Rows[0].Cells.Count;
            var values = new object[cellCount];

            for (var i = 0; i < cellCount; i++)
            {
                values[i] = dgv.Rows[fromIndex].Cells[i].Value;
            }

            // The row is re-added as a new row built from the saved values, so only cell values
            // move with it.
            dgv.Rows.Remove(dgv.Rows[fromIndex]);

            // Removing a row above the target shifts the target up by one. Example: from 1 to 3 in
            // A,B,C,D removes B to give A,C,D, toIndex becomes 2, and the insert yields A,C,B,D.
            if (fromIndex < toIndex && toIndex > 0)
            {
                toIndex--;
            }
            dgv.Rows.Insert(toIndex, values);
        }

        /// <summary>
        /// チェックされた行の名前を連結する
        /// </summary>
        /// <returns></returns>
        private string BuildRowText()
        {
            string ret = "";
            var strBuilder = new StringBuilder();

            for (var i = 0; i < this.div.Rows.Count; i++)
            {
                // Column 0 must hold a bool in every row; unchecked rows and rows without a
                // FieldNameKey value are skipped.
                if (!(bool)this.div[0, i].Value)
                {
                    continue;
                }
                if (this.div[FieldNameKey, i].Value == null)
                {
                    continue;
                }
                strBuilder.Append(Convert.ToString(this.div[FieldNameKey, i].Value));
                strBuilder.Append(StringResources.gju(16470));
            }

            // Each name is followed by separator resource 16470, and only the last character is
            // dropped, so this relies on that separator being one character long. With no checked
            // names, an empty string is returned.
            if (strBuilder.Length > 0)
            {
                strBuilder.Remove(strBuilder.Length - 1, 1);
                ret = Convert.ToString(strBuilder);
            }
            return ret;
        }

        private void OnFilterToggled(object sender, EventArgs e)
        {
            this.FilterGroup.Enabled = ((CheckBox)sender).Checked;
        }

        private void UpdateModeState(object sender, EventArgs e)
        {
            var checkBox = (CheckBox)sender;

            // Checking sets resource text 17394 and disables the groups and ExcludeCheck;
            // unchecking restores UncheckedText and re-enables them. RefreshOptionState also sets
            // DetailGroup, so whichever handler runs last decides it.
            this.ModeButton.Text = checkBox.Checked ? StringResources.gju(17394) : UncheckedText;
            this.DetailGroup.Enabled = !checkBox.Checked;
            this.FifthGroupBox.Enabled = !checkBox.Checked;
            this.FourthGroupBox.Enabled = !checkBox.Checked;
            this.ExcludeCheck.Enabled = !checkBox.Checked;
        }

        private string ResolveGroupedValue(string[] values)
        {
            var entries = new List<ImportEntry>();

            foreach (var value in values)
            {
                var entry = new ImportEntry();
                ItemValueSetter.icf(entry, value);
                entries.Add(entry);
            }

            // Entries are grouped by GetEntryText and kept where HasEntries holds, and the first
            // entry of each group is taken. The text of the first such entry, read through
            // ListItemAccessor.icl, is returned; otherwise an empty string is returned, which
            // ImportRecords reads as nothing to report.
            var grouped = entries
                .GroupBy<ImportEntry, string>(GetEntryText)
                .Where(HasEntries)
                .Select<IGrouping<string, ImportEntry>, ImportEntry>(GetFirstEntry)
                .ToList();

            if (grouped.Count() != 0)
            {
                return Convert.ToString(ListItemAccessor.icl(grouped[0]));
            }
            return string.Empty;
        }
    }
}
