/*
 * Handles copy, paste and clear actions for the grid of this form. The copy handlers read one or
 * two cells of the current row, join a pair with one of two separators in either order, and put
 * the text on the clipboard. Paste reads clipboard text, normalizes its separators and writes
 * numeric values downward from the current cell, validating each one. The bulk and delete handlers
 * overwrite cells in four named columns with a shared resource value, and each editing path sets
 * IsModified. The small static classes at the end forward single calls to the grid, the clipboard
 * or the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OWLManager.UT;
using System.Collections.Generic;
using OWLManager.OWLControl;

namespace OWLManager.Acquisition
{
    public partial class ScanPosProperty : Form
    {
        /// <summary>
        /// Copies the current cell's value as text; when the converted text is null or empty
        /// nothing is copied, since Clipboard.SetText throws on such input.
        /// </summary>
        private void ShowFirstCellDetail(object sender, EventArgs e)
        {
            DataGridView grid = dataGrid;

            Point columnAddress = grid.CurrentCellAddress;
            int col = columnAddress.X;
            Point rowAddress = grid.CurrentCellAddress;
            int row = rowAddress.Y;

            string text = StringConverter.gqd(ObjectUnwrapper.hqx(CellValueReader.ibr(grid, col, row)));
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            InstanceHolder464.jya(text);
        }

        /// <summary>
        /// Joins the gju(31755) and gju(31891) column values of the current row with the gju(16470)
        /// separator, in that order; only the current row matters, so any selected column in the
        /// row gives the same text.
        /// </summary>
        private void ShowSecondCellDetail(object sender, EventArgs e)
        {
            DataGridView grid = dataGrid;

            Point address = grid.CurrentCellAddress;
            int row = address.Y;

            string first = StringConverter.gqd(ObjectUnwrapper.hqx(CellValueLookup.ibt(grid, StringResources.gju(31755), row)));
            string second = StringConverter.gqd(ObjectUnwrapper.hqx(CellValueLookup.ibt(grid, StringResources.gju(31891), row)));

            InstanceHolder464.jya(StringFormatter.gpt(first, StringResources.gju(16470), second));
        }

        /// <summary>
        /// Same pair and separator as ShowSecondCellDetail, with the two values swapped.
        /// </summary>
        private void ShowThirdCellDetail(object sender, EventArgs e)
        {
            DataGridView grid = dataGrid;

            Point address = grid.CurrentCellAddress;
            int row = address.Y;

            string first = StringConverter.gqd(ObjectUnwrapper.hqx(CellValueLookup.ibt(grid, StringResources.gju(31755), row)));
            string second = StringConverter.gqd(ObjectUnwrapper.hqx(CellValueLookup.ibt(grid, StringResources.gju(31891), row)));

            InstanceHolder464.jya(StringFormatter.gpt(second, StringResources.gju(16470), first));
        }

        /// <summary>
        /// Same as ShowSecondCellDetail but for the gju(31997) and gju(31933) columns.
        /// </summary>
        private void ShowFourthCellDetail(object sender, EventArgs e)
        {
            DataGridView grid = dataGrid;

            Point address = grid.CurrentCellAddress;
            int row = address.Y;

            string first = StringConverter.gqd(ObjectUnwrapper.hqx(CellValueLookup.ibt(grid, StringResources.gju(31997), row)));
            string second = StringConverter.gqd(ObjectUnwrapper.hqx(CellValueLookup.ibt(grid, StringResources.gju(31933), row)));

            InstanceHolder464.jya(StringFormatter.gpt(first, StringResources.gju(16470), second));
        }

        /// <summary>
        /// Same pair as ShowSecondCellDetail, joined with the gju(25346) separator instead.
        /// </summary>
        private void ShowFifthCellDetail(object sender, EventArgs e)
        {
            DataGridView grid = dataGrid;

            Point address = grid.CurrentCellAddress;
            int row = address.Y;

            string first = StringConverter.gqd(ObjectUnwrapper.hqx(CellValueLookup.ibt(grid, StringResources.gju(31755), row)));
            string second = StringConverter.gqd(ObjectUnwrapper.hqx(CellValueLookup.ibt(grid, StringResources.gju(31891), row)));

            InstanceHolder464.jya(StringFormatter.gpt(first, StringResources.gju(25346), second));
        }

        /// <summary>
        /// Same as ShowFifthCellDetail with the two values swapped.
        /// </summary>
        private void ShowSixthCellDetail(object sender, EventArgs e)
        {
            DataGridView grid = dataGrid;

            Point address = grid.CurrentCellAddress;
            int row = address.Y;

            string first = StringConverter.gqd(ObjectUnwrapper.hqx(CellValueLookup.ibt(grid, StringResources.gju(31755), row)));
            string second = StringConverter.gqd(ObjectUnwrapper.hqx(CellValueLookup.ibt(grid, StringResources.gju(31891), row)));

            InstanceHolder464.jya(StringFormatter.gpt(second, StringResources.gju(25346), first));
        }

        /// <summary>
        /// The gju(31997) and gju(31933) pair joined with the gju(25346) separator.
        /// </summary>
        private void ShowSeventhCellDetail(object sender, EventArgs e)
        {
            DataGridView grid = dataGrid;

            Point address = grid.CurrentCellAddress;
            int row = address.Y;

            string first = StringConverter.gqd(ObjectUnwrapper.hqx(CellValueLookup.ibt(grid, StringResources.gju(31997), row)));
            string second = StringConverter.gqd(ObjectUnwrapper.hqx(CellValueLookup.ibt(grid, StringResources.gju(31933), row)));

            InstanceHolder464.jya(StringFormatter.gpt(first, StringResources.gju(25346), second));
        }

        /// <summary>
        /// Only runs the clipboard paste, through InstanceHolder424.
        /// </summary>
        private void ApplyDisplayLayout(object sender, EventArgs e)
        {
            InstanceHolder424.juy(this);
        }

        /// <summary>
        /// Only runs pDeleteSelectedCells, through InstanceHolder422.
        /// </summary>
        private void ApplyStyleDefaults(object sender, EventArgs e)
        {
            InstanceHolder422.juu(this);
        }

        /// <summary>
        /// Visits every cell of the grid. In each of the four named columns the cell is set to
        /// gju(20797), a per-column setter updates the GpsData obtained from EditGpsDataList and
        /// the grid row index with ResourceTables.GetDouble(0), and the cell is validated with
        /// errors shown; cells in other columns are left alone.
        /// </summary>
        private void RefreshGridCells(object sender, EventArgs e)
        {
            DataGridView grid = dataGrid;

            // Row and column counts are read again on every pass through the wrappers at the end.
            for (int row = 0; row < GridRowCounter.hrz(grid); row++)
            {
                for (int col = 0; col < InstanceHolder465.jyc(grid); col++)
                {
                    DataGridViewColumn column = grid.Columns[col];
                    DataGridViewCell cell = CellValueReader.ibr(grid, col, row);

                    // The column is looked up by name for each cell and compared by reference, so
                    // only the column with that exact name matches.
                    if (column == InstanceHolder316.jmq(grid.Columns, StringResources.gju(31755)))
                    {
                        CellValueSetter.hnv(cell, StringResources.gju(20797));
                        GpsData gpsData = InstanceHolder323.jne(InstanceHolder322.jnc(ChartGeoInfo), row);
                        InstanceHolder366.jqm(gpsData, ResourceTables.GetDouble(0));
                        InstanceHolder334.joa(this, cell, true, true);
                    }
                    else if (column == InstanceHolder316.jmq(grid.Columns, StringResources.gju(31891)))
                    {
                        CellValueSetter.hnv(cell, StringResources.gju(20797));
                        InstanceHolder367.jqo(InstanceHolder323.jne(InstanceHolder322.jnc(ChartGeoInfo), row), ResourceTables.GetDouble(0));
                        InstanceHolder334.joa(this, cell, true, true);
                    }
                    else if (column == InstanceHolder316.jmq(grid.Columns, StringResources.gju(31997)))
                    {
                        CellValueSetter.hnv(cell, StringResources.gju(20797));
                        InstanceHolder369.jqs(InstanceHolder323.jne(InstanceHolder322.jnc(ChartGeoInfo), row), ResourceTables.GetDouble(0));
                        InstanceHolder334.joa(this, cell, true, true);
                    }
                    else if (column == InstanceHolder316.jmq(grid.Columns, StringResources.gju(31933)))
                    {
                        CellValueSetter.hnv(cell, StringResources.gju(20797));
                        InstanceHolder370.jqu(InstanceHolder323.jne(InstanceHolder322.jnc(ChartGeoInfo), row), ResourceTables.GetDouble(0));
                        InstanceHolder334.joa(this, cell, true, true);
                    }
                }
            }

            // After the whole grid has been visited, RefreshRowValues runs for kinds 0 and 1 with
            // force set.
            IsModified = true;
            InstanceHolder421.jus(this, 0, true);
            InstanceHolder421.jus(this, 1, true);
        }

        /// <summary>
        /// Writes clipboard lines down the grid starting at the current cell, one line per row,
        /// with up to two values per line going into adjacent columns.
        /// </summary>
        internal void pPasteDateFromClipBoard()
        {
            DataGridView grid = dataGrid;

            // The anchor is kept in fields; each line i targets row RowIndex + i.
            ColumnIndex = grid.CurrentCellAddress.X;
            RowIndex = grid.CurrentCellAddress.Y;

            string text = InstanceHolder466.jye();
            // The first two replacements map gju(25344) and gju(25357) onto gju(25359); the third
            // turns the gju(16470) separator into gju(25346), the separator of the other copy
            // handlers, so text from both copy formats arrives in one form.
            text = InstanceHolder78.iui(text, StringResources.gju(25344), StringResources.gju(25359));
            text = InstanceHolder78.iui(text, StringResources.gju(25357), StringResources.gju(25359));
            text = InstanceHolder78.iui(text, StringResources.gju(16470), StringResources.gju(25346));

            // Split never returns an empty array, so the last-element test below always has an
            // element, even for empty clipboard text.
            string[] lines = SplitHelper.iar(text, new char[] { (char)ResourceTables.GetInt(28) });

            // A trailing line separator leaves an empty last element, which skip drops; for
            // example "a<sep>b<sep>" splits into three elements and two lines are pasted, and
            // empty text gives one empty element and no passes.
            int skip = 0;
            if (StringKeyChecker.hqn(lines[lines.Length - 1], ""))
            {
                skip = 1;
            }

            for (int i = 0; i < InstanceHolder92.ivk(lines, 0) - skip; i++)
            {
                string[] values = SplitHelper.iar(lines[i], new char[] { (char)ResourceTables.GetInt(5) });

                // The column is taken again from the current cell on every line, so the left steps
                // below never build up across lines.
                int col = InstanceHolder408.jts(InstanceHolder406.jto(grid));
                // When a line holds a pair and the current cell is in the gju(31891) or gju(31933)
                // column, the target moves one column left so the pair fills the preceding column
                // and this one; for example, current column 3 with two values writes columns 2 and
                // 3.
                if (values.Length > 1 &&
                    (col == InstanceHolder338.joi(this, StringResources.gju(31891)) ||
                     col == InstanceHolder338.joi(this, StringResources.gju(31933))))
                {
                    col--;
                }

                int row = RowIndex + i;
                // Lines that would fall below the last grid row end the paste.
                if (row >= GridRowCounter.hrz(grid))
                {
                    break;
                }

                // A read-only first target cell skips the whole line, second value included.
                if (InstanceHolder463.jxy(CellValueReader.ibr(grid, col, row)))
                {
                    continue;
                }

                double value = ResourceTables.GetDouble(0);
                // The cell receives the original text, not the parsed double; text that fails
                // TryParse writes nothing, but the line's second value is still handled.
                if (NumberParser.haf(values[0], ref value))
                {
                    DataGridViewCell cell = CellValueReader.ibr(grid, col, row);
                    CellValueSetter.hnv(cell, values[0]);
                    InstanceHolder334.joa(this, cell, true, true);
                    InstanceHolder412.jua(this);
                }

                // Single-value lines end here; fields after the second are never used.
                if (values.Length <= 1)
                {
                    continue;
                }

                // The same column test runs again on col, after any step taken above.
                if (col == InstanceHolder338.joi(this, StringResources.gju(31891)) ||
                    col == InstanceHolder338.joi(this, StringResources.gju(31933)))
                {
                    col--;
                }

                value = ResourceTables.GetDouble(0);
                if (!NumberParser.haf(values[1], ref value))
                {
                    continue;
                }

                // The second value goes to the column right of col.
                DataGridViewCell nextCell = CellValueReader.ibr(grid, col + 1, row);
                CellValueSetter.hnv(nextCell, values[1]);
                InstanceHolder334.joa(this, nextCell, true, true);
                InstanceHolder412.jua(this);
            }

            // After all lines, the chart data is reloaded and the form is marked modified.
            InstanceHolder358.jpw(this);
            IsModified = true;
            AllowNegative = true;
        }

        /// <summary>
        /// Clears the current cell and keeps its previous value (and for the four coordinate
        /// columns, all four row values) in fields before entering edit mode.
        /// </summary>
        internal void pDeleteSelectedCells()
        {
            DataGridView grid = dataGrid;

            // CurrentCellAddress is (-1,-1) when there is no current cell; the column lookup below
            // needs a valid address.
            ColumnIndex = grid.CurrentCellAddress.X;
            RowIndex = grid.CurrentCellAddress.Y;
            AllowNegative = true;

            DataGridViewColumn column = grid.Columns[ColumnIndex];

            // For the gju(31835) column the old value goes to CachedValue, the cell is set to an
            // empty string, and editing starts without selecting all text.
            if (column == InstanceHolder316.jmq(grid.Columns, StringResources.gju(31835)))
            {
                CachedValue = ObjectUnwrapper.hqx(CellValueReader.ibr(grid, ColumnIndex, RowIndex));
                CellValueSetter.hnv(CellValueReader.ibr(grid, ColumnIndex, RowIndex), "");
                InstanceHolder467.jyg(grid, false);
            }
            else if (column == InstanceHolder316.jmq(grid.Columns, StringResources.gju(31755)) ||
                     column == InstanceHolder316.jmq(grid.Columns, StringResources.gju(31997)) ||
                     column == InstanceHolder316.jmq(grid.Columns, StringResources.gju(31891)) ||
                     column == InstanceHolder316.jmq(grid.Columns, StringResources.gju(31933)))
            {
                // For the coordinate columns the current cell and all four coordinate values of
                // the row are stored before the cell gets gju(20797); a cell in any other column
                // is not changed, yet IsModified is still set.
                CachedValue = ObjectUnwrapper.hqx(CellValueReader.ibr(grid, ColumnIndex, RowIndex));
                PrimaryValue = ObjectUnwrapper.hqx(CellValueLookup.ibt(grid, StringResources.gju(31755), RowIndex));
                SecondaryValue = ObjectUnwrapper.hqx(CellValueLookup.ibt(grid, StringResources.gju(31891), RowIndex));
                TertiaryValue = ObjectUnwrapper.hqx(CellValueLookup.ibt(grid, StringResources.gju(31997), RowIndex));
                QuaternaryValue = ObjectUnwrapper.hqx(CellValueLookup.ibt(grid, StringResources.gju(31933), RowIndex));
                CellValueSetter.hnv(CellValueReader.ibr(grid, ColumnIndex, RowIndex), StringResources.gju(20797));
                InstanceHolder467.jyg(grid, false);
            }

            IsModified = true;
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose; base.Dispose runs in
            // both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    internal static class ObjectUnwrapper { internal static object hqx(DataGridViewCell cell) { return cell.Value; } }
    internal static class CellValueReader { internal static DataGridViewCell ibr(DataGridView grid, int columnIndex, int rowIndex) { return grid[columnIndex, rowIndex]; } }
    /// <summary>
    /// Finds the cell by the column's Name in the given row.
    /// </summary>
    internal static class CellValueLookup { internal static DataGridViewCell ibt(DataGridView grid, string columnName, int rowIndex) { return grid[columnName, rowIndex]; } }
    internal static class CellValueSetter { internal static void hnv(DataGridViewCell cell, object value) { cell.Value = value; } }
    /// <summary>
    /// Clipboard calls need an STA thread, and SetText throws for null or empty text.
    /// </summary>
    internal static class InstanceHolder464 { internal static void jya(string text) { Clipboard.SetText(text); } }
    internal static class StringFormatter { internal static string gpt(string str0, string str1, string str2) { return string.Concat(str0, str1, str2); } }
    internal static class InstanceHolder424 { internal static void juy(ScanPosProperty form) { form.pPasteDateFromClipBoard(); } }
    internal static class InstanceHolder422 { internal static void juu(ScanPosProperty form) { form.pDeleteSelectedCells(); } }
    internal static class GridRowCounter { internal static int hrz(DataGridView grid) { return grid.RowCount; } }
    internal static class InstanceHolder465 { internal static int jyc(DataGridView grid) { return grid.ColumnCount; } }
    internal static class InstanceHolder316 { internal static DataGridViewColumn jmq(DataGridViewColumnCollection columns, string columnName) { return columns[columnName]; } }
    internal static class InstanceHolder322 { internal static List<GpsData> jnc(RyubokuChartGeoInfo geoInfo) { return geoInfo.EditGpsDataList; } }
    internal static class InstanceHolder334 { internal static ScanPosProperty.ERROR_KIND joa(ScanPosProperty form, DataGridViewCell cell, bool fromValue, bool showError) { return form.ValidateCell(cell, fromValue, showError); } }
    internal static class InstanceHolder421 { internal static void jus(ScanPosProperty form, int kind, bool force) { form.RefreshRowValues(kind, force); } }
    internal static class InstanceHolder466 { internal static string jye() { return Clipboard.GetText(); } }
    internal static class SplitHelper { internal static string[] iar(string text, char[] separator) { return text.Split(separator); } }
    internal static class StringKeyChecker { internal static bool hqn(string a, string b) { return a == b; } }
    /// <summary>
    /// For the one-dimensional arrays passed here, GetLength(0) equals Length.
    /// </summary>
    internal static class InstanceHolder92 { internal static int ivk(Array array, int dimension) { return array.GetLength(dimension); } }
    internal static class InstanceHolder406 { internal static Point jto(DataGridView grid) { return grid.CurrentCellAddress; } }
    internal static class InstanceHolder408 { internal static int jts(Point point) { return point.X; } }
    internal static class InstanceHolder338 { internal static int joi(ScanPosProperty form, string columnName) { return form.GetColumnIndex(columnName); } }
    internal static class InstanceHolder463 { internal static bool jxy(DataGridViewCell cell) { return cell.ReadOnly; } }
    /// <summary>
    /// TryParse uses the current culture; on failure it sets value to 0 and returns false.
    /// </summary>
    internal static class NumberParser { internal static bool haf(string text, ref double value) { return double.TryParse(text, out value); } }
    internal static class InstanceHolder412 { internal static void jua(ScanPosProperty form) { form.Refresh(); } }
    internal static class InstanceHolder358 { internal static bool jpw(ScanPosProperty form) { return form.LoadChartData(); } }
    /// <summary>
    /// BeginEdit returns false when the cell cannot enter edit mode; the callers above ignore the
    /// result.
    /// </summary>
    internal static class InstanceHolder467 { internal static bool jyg(DataGridView grid, bool selectAll) { return grid.BeginEdit(selectAll); } }
}
