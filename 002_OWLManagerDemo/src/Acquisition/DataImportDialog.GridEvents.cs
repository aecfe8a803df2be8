/*
 * Runs a data-import dialog's grid behaviour: check-box toggling in column 0, reordering rows by
 * dragging, custom sorting, and closing the form from a few events. Dragging is a chain of
 * handlers that share IsImporting, HasChanges and SelectedIndex. Mouse-down arms a drag,
 * mouse-move starts it, drag-over tracks the hovered row and the cell painter marks it, and drop
 * moves values through FillRowValues and then calls RefreshFileList. Texts and one integer are
 * read from resource tables once, in the static constructor.
 */
namespace OWLManager.Acquisition
{
    using OwlMessaging;
    using OWLManager.UT;

    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    public partial class DataImportDialog : Form
    {
        #region Constructors

        /// <summary>
        /// Runs once, before the type is first used, so every handler below can read these static
        /// texts.
        /// </summary>
        static DataImportDialog()
        {
            DefaultImportTitle = StringResources.GetString(18908);
            DefaultImportFolder = StringResources.GetString(18549);
            ColumnHeaderName = StringResources.GetString(18542);
            ResourceText04 = StringResources.GetString(30514);
            ResourceText05 = StringResources.GetString(30504);
            ResourceText06 = StringResources.GetString(18504);
            EmptyRowMessage = StringResources.GetString(18582);
            ErrorCaption = StringResources.GetString(18671);
            // Unlike the rest, this value comes from the integer table, not the string table.
            DefaultSortColumn = ResourceTables.GetInt(190);
            MessageCaption = StringResources.GetString(17309);
            ConfirmMessage = StringResources.GetString(18639);
            EmptyPathText = StringResources.GetString(19266);
            DefaultPathText = StringResources.GetString(18891);
            DateColumnName = StringResources.GetString(18500);
            FieldNameKey = StringResources.GetString(18499);
            ResourceText15 = StringResources.GetString(18570);
            ResourceText16 = StringResources.GetString(18685);
            ModifiedColumnName = StringResources.GetString(18679);
        }

        #endregion

        #region Methods

        #region Event Handlers

        private void OnGridCellClick(object e, DataGridViewCellEventArgs x)
        {
            if (!IsEditMode)
                return;
            // Only clicks in column 0, the check-box column, change which files are listed; other
            // columns are ignored here.
            if (x.ColumnIndex == 0)
            {
                RefreshFileList();
            }
        }

        private void OnGridKeyDownToggleCheckbox(object e, KeyEventArgs x)
        {
            if (!IsEditMode)
                return;
            var dataGrid = (DataGridView)e;
            // Space flips the check box of the first selected row; other keys and an empty
            // selection are ignored.
            if (x.KeyCode != Keys.Space)
                return;
            if (dataGrid.SelectedRows.Count <= 0)
                return;
            int selectedIndex = dataGrid.SelectedRows[0].Index;
            if (selectedIndex < 0)
                return;
            var checkBoxCell = dataGrid[0, selectedIndex] as DataGridViewCheckBoxCell;
            if (checkBoxCell != null)
                checkBoxCell.Value = (bool)checkBoxCell.Value != true;
        }

        private void OnGridCellMouseDownToggle(object e, DataGridViewCellMouseEventArgs x)
        {
            if (!IsEditMode || x.RowIndex < 0)
                return;
            var dataGrid = (DataGridView)e;
            var checkBoxCell = dataGrid[0, x.RowIndex] as DataGridViewCheckBoxCell;
            if (checkBoxCell == null)
                return;
            // A click on the check box cell itself is left to the grid, which toggles it on its
            // own; flipping it here as well would undo that click.
            if (!(dataGrid[x.ColumnIndex, x.RowIndex] is DataGridViewCheckBoxCell))
            {
                checkBoxCell.Value = (bool)checkBoxCell.Value != true;
            }
            // Ends editing so the new check value is committed at once.
            dataGrid.EndEdit();
        }

        private void OnGridDataError(object e, EventArgs x)
        {
            if (!IsEditMode)
                return;
            var dataGrid = (DataGridView)e;
            var currentCellAddress = dataGrid.CurrentCellAddress;
            // A dirty check box in column 0 is committed straight away, rather than when the cell
            // loses focus, so its value is current.
            if (currentCellAddress.X == 0 && dataGrid.IsCurrentCellDirty)
            {
                dataGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void OnGridStateChanged(object e, EventArgs x)
        {
            var dataGrid = (DataGridView)e;
            RefreshFileList();
            // After refreshing, the first row is selected.
            dataGrid.Rows[0].Selected = true;
        }

        private void OnFirstComboChanged(object e, EventArgs x)
        {
            var comboBox = (ComboBox)e;
            // The text box is enabled only while the combo's index equals
            // Const.REFLECTER_BEHAVIOR_COMMENT; the next two handlers follow the same rule for
            // their own boxes.
            EighthTextBox.Enabled = (comboBox.SelectedIndex == Const.REFLECTER_BEHAVIOR_COMMENT);
        }

        private void OnThirdComboChanged(object e, EventArgs x)
        {
            var comboBox = (ComboBox)e;
            SecondValueBox.Enabled = (comboBox.SelectedIndex == Const.REFLECTER_BEHAVIOR_COMMENT);
        }

        private void OnSecondComboChanged(object e, EventArgs x)
        {
            var comboBox = (ComboBox)e;
            FirstValueBox.Enabled = (comboBox.SelectedIndex == Const.REFLECTER_BEHAVIOR_COMMENT);
        }

        private void OnGridMouseDown(object e, MouseEventArgs x)
        {
            if ((x.Button & MouseButtons.Left) != MouseButtons.Left)
                return;
            var dataGrid = (DataGridView)e;
            var hitTestInfo = dataGrid.HitTest(x.X, x.Y);
            // A left press on a data cell outside column 0 arms a drag; header hits (row -1) and
            // column 0 do not, so check-box clicks never start one.
            if (hitTestInfo.Type == DataGridViewHitTestType.Cell && hitTestInfo.ColumnIndex > 0 && hitTestInfo.RowIndex > -1)
            {
                IsImporting = true;
            }
        }

        private void OnGridMouseUp(object e, MouseEventArgs x)
        {
            // Releasing the button disarms a drag that never started.
            IsImporting = false;
        }

        private void OnGridMouseMove(object e, MouseEventArgs x)
        {
            if ((x.Button & MouseButtons.Left) != MouseButtons.Left)
                return;
            var dataGrid = (DataGridView)e;
            var hitTestInfo = dataGrid.HitTest(x.X, x.Y);
            if (hitTestInfo.Type != DataGridViewHitTestType.Cell)
                return;
            if (hitTestInfo.ColumnIndex <= 0)
                return;
            // The drag starts only if mouse-down armed it; disarming here ensures that a single
            // press starts at most one drag.
            if (!IsImporting)
                return;
            IsImporting = false;
            HasChanges = true;
            SelectedIndex = hitTestInfo.RowIndex;
            // The row index is the drag payload, boxed as an int; OnGridDragOver and
            // OnGridDragDrop read it back by that type.
            dataGrid.DoDragDrop(hitTestInfo.RowIndex, DragDropEffects.Move);
        }

        private void OnGridDragDrop(object e, DragEventArgs x)
        {
            var dataGrid = (DataGridView)e;
            var clientPoint = dataGrid.PointToClient(new Point(x.X, x.Y));
            var hitTestInfo = dataGrid.HitTest(clientPoint.X, clientPoint.Y);
            // Clears the marker flag first so the painter stops drawing the drop line once the
            // drop is handled.
            HasChanges = false;
            var source = (int)x.Data.GetData(typeof(int));
            var rowTarget = hitTestInfo.RowIndex;
            // Dropping a row onto itself, or outside any row (index -1), changes nothing. For
            // example, dragging row 2 onto row 5 calls FillRowValues(2, 5).
            if (source != hitTestInfo.RowIndex && rowTarget > -1)
            {
                FillRowValues(source, rowTarget);
                RefreshFileList();
            }
            dataGrid.Invalidate();
        }

        private void OnGridCellPainting(object e, DataGridViewCellPaintingEventArgs x)
        {
            // While a drag is in progress, the hovered row gets a 4-pixel dark grey line along its
            // bottom edge as the drop marker.
            if (HasChanges && x.RowIndex == SelectedIndex)
            {
                var pen = new Pen(Color.DarkGray, 4f);
                x.Graphics.DrawLine(pen, x.CellBounds.Left, x.CellBounds.Bottom - 1, x.CellBounds.Right, x.CellBounds.Bottom - 1);
                pen.Dispose();
            }
        }

        private void OnGridDragOver(object e, DragEventArgs x)
        {
            var dataGrid = (DataGridView)e;
            var clientPoint = dataGrid.PointToClient(new Point(x.X, x.Y));
            var hitTestInfo = dataGrid.HitTest(clientPoint.X, clientPoint.Y);
            // Only data carrying exactly one format, the full name of int, is treated as a row
            // drag; any other data leaves the effect unchanged.
            if (x.Data.GetFormats().Length == 1 && x.Data.GetFormats()[0] == typeof(int).FullName)
            {
                var source = (int)x.Data.GetData(typeof(int));
                SelectedIndex = hitTestInfo.RowIndex;
                // Move is allowed only over a real row different from the source row.
                if (SelectedIndex > -1 && source != SelectedIndex)
                {
                    x.Effect = DragDropEffects.Move;
                }
                else
                {
                    x.Effect = DragDropEffects.None;
                }
            }
            // Repainting makes OnGridCellPainting move the marker to the row now in SelectedIndex.
            dataGrid.Invalidate();
        }

        private void ResetDragRowIndex(object e, EventArgs x)
        {
            var dataGrid = (DataGridView)e;
            // Setting -1 matches no row, so the marker disappears.
            SelectedIndex = -1;
            dataGrid.Invalidate();
        }
        #endregion

        private static void OnGridSortCompare(object e, DataGridViewSortCompareEventArgs x)
        {
            DataGridView dataGrid = (DataGridView)e;
            int direction;
            if (dataGrid.SortOrder == SortOrder.Ascending)
            {
                // Sort order first by check state: an ascending sort gives direction -1, so a
                // checked row scores 1 * -1 = -1 and comes before an unchecked one.
                direction = -1;
            }
            else
            {
                direction = 1;
            }
            bool flag = bool.Parse(Convert.ToString(dataGrid.Rows[x.RowIndex1].Cells[0].Value));
            bool flag1 = bool.Parse(Convert.ToString(dataGrid.Rows[x.RowIndex2].Cells[0].Value));
            x.SortResult = (flag == flag1 ? 0 : (flag ? 1 : -1)) * direction;
            // Rows with equal check states fall back to a logical string compare of the sorted
            // cells; this result is not multiplied by direction.
            if (x.SortResult == 0)
            {
                x.SortResult = LogicalStringComparer.Instance.Compare(Convert.ToString(x.CellValue1), Convert.ToString(x.CellValue2));
            }
            // Marks the comparison as handled so the grid uses SortResult instead of its own
            // comparison.
            x.Handled = true;
        }

        private static int CompareFilesByName(FileInfo fileInfoX, FileInfo fileInfoY)
        {
            return LogicalStringComparer.Instance.Compare(fileInfoX.Name, fileInfoY.Name);
        }

        private static string GetEntryText(ImportEntry entry)
        {
            return entry.GetText();
        }

        /// <summary>
        /// Returns true only when the group holds two or more entries; a group with one entry
        /// returns false.
        /// </summary>
        private static bool HasEntries(IGrouping<string, ImportEntry> group)
        {
            return group.Count() > 1;
        }

        private static ImportEntry GetFirstEntry(IGrouping<string, ImportEntry> group)
        {
            // Returns the group's first entry, or null for a group with no entries.
            return group.FirstOrDefault();
        }
        #endregion

        void OnRefreshClicked(object sender, EventArgs e)
        {
            Close();
        }

        void OnFormKeyDown(object sender, KeyEventArgs e)
        {
            var keyData = e.KeyCode;
            var keys = Keys.Escape;
            // Escape closes the dialog; every other key is ignored.
            if (keyData == keys)
            {
                Close();
            }
        }

        void OnReloadRequested(object sender, EventArgs e)
        {
            Close();
        }

        internal class ImportEntry
        {
            private string text;

            public string GetText()
            {
                return text;
            }

            public void SetText(string value)
            {
                text = value;
            }
        }

        /// <summary>
        /// Wired to two TextBox events: CaptureText stores the box's text, and CheckTextUnchanged
        /// closes owner if the text has changed since then.
        /// </summary>
        internal sealed class DialogEventHandlers
        {
            public string lastText;
            public DataImportDialog owner;

            public void CaptureText(object sender, EventArgs e)
            {
                lastText = ((TextBox)sender).Text;
            }

            public void CheckTextUnchanged(object sender, EventArgs e)
            {
                if (lastText != ((TextBox)sender).Text)
                {
                    owner.Close();
                }
            }
        }

        internal sealed class RowFilter
        {
            public string expectedValue;

            public bool Matches(DataGridViewRow row)
            {
                // Compares the cell in the column named FieldNameKey with expectedValue;
                // Convert.ToString turns a null cell value into an empty string.
                return Convert.ToString(row.Cells[DataImportDialog.FieldNameKey].Value) == expectedValue;
            }
        }

        internal sealed class RowFilter2
        {
            public string targetValue;

            public bool Matches(DataGridViewRow row)
            {
                return Convert.ToString(row.Cells[DataImportDialog.FieldNameKey].Value) == targetValue;
            }
        }
    }
}
