/*
 * Handles a cell edit in the tree grid. It parses the edited row's cells into numbers, copies them
 * onto the Ryuboku object held in the row's Tag, and derives a class diameter, two volumes and two
 * converted values through CalcManager. It writes those results back into the owner's grid,
 * rebuilds the summary and repaints the plot. Small holder classes supply predicates that match
 * grid rows, Ryuboku items or Kui items by id, or that set Kui visibility.
 */
namespace OWLManager.OWLControl
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using OWLManager;
    using OWLManager.Acquisition;
    using OWLManager.UT;

    public partial class OWLRyubokuChart : UserControl
    {
        internal sealed partial class CellEditHandler
        {
            public void HandleCellEdit(object sender, DataGridViewCellEventArgs e)
            {
                // The handler does its work only while the owner's isBusy flag is true; otherwise
                // the edit is ignored.
                if (!this.Owner.isBusy)
                {
                    return;
                }
                int rowIndex = e.RowIndex;
                DataGridView grid = (DataGridView)sender;
                int columnIndex = e.ColumnIndex;
                // Columns whose index is below the threshold from ResourceTables.GetInt(1) are
                // skipped entirely.
                if (columnIndex < ResourceTables.GetInt(1))
                {
                    return;
                }
                string columnName = grid.Columns[columnIndex].Name;
                // An edit to any of these ten columns recomputes the whole row, because the
                // derived values depend on several of them together.
                if (columnName == OWLRyubokuChart.JyukoColumn
                    || columnName == OWLRyubokuChart.ChokeiColumn
                    || columnName == OWLRyubokuChart.JyushuColumn
                    || columnName == OWLRyubokuChart.EdashitakoColumn
                    || columnName == OWLRyubokuChart.StatusColumn
                    || columnName == OWLRyubokuChart.JissokuChokeiColumn
                    || columnName == OWLRyubokuChart.KatuyakuChokeiColumn
                    || columnName == OWLRyubokuChart.YachoNoColumn
                    || columnName == OWLRyubokuChart.XColumn
                    || columnName == OWLRyubokuChart.YColumn)
                {
                    float diameter;
                    // TryParse leaves 0 when parsing fails, so an empty or non-numeric cell such
                    // as "abc" becomes 0 instead of throwing.
                    float.TryParse(GetCellText(grid, OWLRyubokuChart.ChokeiColumn, rowIndex), out diameter);
                    float height;
                    float.TryParse(GetCellText(grid, OWLRyubokuChart.JyukoColumn, rowIndex), out height);
                    float reading;
                    float.TryParse(GetCellText(grid, OWLRyubokuChart.JissokuChokeiColumn, rowIndex), out reading);
                    int grade;
                    int.TryParse(GetCellText(grid, OWLRyubokuChart.YachoNoColumn, rowIndex), out grade);
                    // A grade below -1 is clamped; for example, -5 becomes -1, and the cell is
                    // overwritten with a resource string so the grid matches the stored value.
                    if (grade < -1)
                    {
                        grade = -1;
                        grid.Rows[rowIndex].Cells[OWLRyubokuChart.YachoNoColumn].Value = StringResources.GetString(30186);
                    }
                    float positionX;
                    float.TryParse(GetCellText(grid, OWLRyubokuChart.XColumn, rowIndex), out positionX);
                    float positionY;
                    float.TryParse(GetCellText(grid, OWLRyubokuChart.YColumn, rowIndex), out positionY);

                    // The class diameter is derived from the parsed diameter using the katuyaku
                    // type stored in chosaData, then shown in its own cell.
                    int diameterClass = OwlUtility.GetKatuyakuValue(diameter, (OwlUtility.KatuyakuType)this.Owner.chosaData.UseKatuyakuType);
                    grid.Rows[rowIndex].Cells[OWLRyubokuChart.KatuyakuChokeiColumn].Value = diameterClass;
                    // These direct casts require the cells to hold boxed ints; a null or any other
                    // type throws InvalidCastException.
                    int speciesIndex = (int)grid.Rows[rowIndex].Cells[OWLRyubokuChart.JyushuColumn].Value;
                    int category = (int)grid.Rows[rowIndex].Cells[OWLRyubokuChart.StatusColumn].Value;

                    // The row's Tag carries its Ryuboku, so the parsed values are copied onto it
                    // to keep the model and the grid in step.
                    Ryuboku ryuboku = (Ryuboku)grid.Rows[rowIndex].Tag;
                    ryuboku.Height = height;
                    ryuboku.SpeciesIndex = speciesIndex;
                    ryuboku.Category = category;
                    ryuboku.Diameter = diameter;
                    ryuboku.Reading = reading;
                    ryuboku.Grade = grade;
                    ryuboku.PosX = positionX;
                    ryuboku.PosY = positionY;

                    // The diameter is multiplied by a factor from ResourceTables.GetDouble(13) and
                    // rounded to one decimal; for example, a product of 24.68 is stored as 24.7.
                    float roundedValue = (float)Math.Round((float)(ryuboku.Diameter * ResourceTables.GetDouble(13)), 1);
                    this.Owner.ryubokuGrid.Rows[rowIndex].Cells[OWLRyubokuChart.ShuiColumn].Value = roundedValue;

                    // Species index 0 means no species is chosen, so all four results take
                    // ResourceTables.GetDouble(0) and the name is cleared.
                    if (speciesIndex == 0)
                    {
                        this.BaseValue = ResourceTables.GetDouble(0);
                        this.MaxX = ResourceTables.GetDouble(0);
                        this.MinY = ResourceTables.GetDouble(0);
                        this.FourthValue = ResourceTables.GetDouble(0);
                        ryuboku.SpeciesName = string.Empty;
                    }
                    else
                    {
                        // Nonzero indices are 1-based into RyubokuItems, hence the -1.
                        string speciesName = Convert.ToString(this.Owner.RyubokuItems[speciesIndex - 1]);
                        // The volume is computed twice: once from the measured diameter into
                        // BaseValue and once from the class diameter into MaxX. These are handler
                        // fields filled by ref.
                        this.CalcManager.CalcZaiseki(this.Owner.ReportTitle, this.Owner.ReportSubtitle, speciesName, diameter, height, ref this.BaseValue);
                        this.CalcManager.CalcZaiseki(this.Owner.ReportTitle, this.Owner.ReportSubtitle, speciesName, diameterClass, height, ref this.MaxX);
                        // CalcTanso reads BaseValue and MaxX, so it must run after the two
                        // CalcZaiseki calls have filled them.
                        this.CalcManager.CalcTanso(this.BaseValue, ResourceTables.GetInt(1), speciesName, ref this.MinY);
                        this.CalcManager.CalcTanso(this.MaxX, ResourceTables.GetInt(1), speciesName, ref this.FourthValue);
                        ryuboku.SpeciesName = speciesName;
                    }

                    // Each result is narrowed to float, stored on the model and displayed in its
                    // cell of the owner's grid at the same row index.
                    ryuboku.Volume = (float)this.BaseValue;
                    this.Owner.ryubokuGrid.Rows[rowIndex].Cells[OWLRyubokuChart.ZaisekiColumn].Value = ryuboku.Volume;
                    ryuboku.ClassVolume = (float)this.MaxX;
                    this.Owner.ryubokuGrid.Rows[rowIndex].Cells[OWLRyubokuChart.KatuyakuZaisekiColumn].Value = ryuboku.ClassVolume;
                    ryuboku.ConvertedVolume = (float)this.MinY;
                    this.Owner.ryubokuGrid.Rows[rowIndex].Cells[OWLRyubokuChart.TansoColumn].Value = ryuboku.ConvertedVolume;
                    ryuboku.ClassConvertedVolume = (float)this.FourthValue;
                    this.Owner.ryubokuGrid.Rows[rowIndex].Cells[OWLRyubokuChart.KatuyakuTansoColumn].Value = ryuboku.ClassConvertedVolume;

                    // The summary is rebuilt and the plot invalidated so that totals and the chart
                    // reflect the new values.
                    this.Owner.BuildSummaryItems();
                    this.Owner.ryubokuPlot.Invalidate();
                }
                else if (columnName == OWLRyubokuChart.CommentColumn)
                {
                    Ryuboku ryuboku = (Ryuboku)grid.Rows[rowIndex].Tag;
                    ryuboku.Note = Convert.ToString(grid.Rows[rowIndex].Cells[OWLRyubokuChart.CommentColumn].Value);
                }

                // The edited flag is set only when the column matches currentColumnKey. The key is
                // then cleared, so a later edit counts only if the key is set again.
                if (this.Owner.currentColumnKey == columnName)
                {
                    this.Owner.IsEdited = true;
                    this.Owner.currentColumnKey = string.Empty;
                }
            }

            // Returns the text of a cell of the row, or an empty string when the cell is empty.
            private static string GetCellText(DataGridView grid, string columnName, int rowIndex)
            {
                return Convert.ToString(grid.Rows[rowIndex].Cells[columnName].Value);
            }
        }

        /// <summary>
        /// Matches the grid row whose Id cell equals Target's id. object.Equals compares the boxed
        /// values, so a match requires the cell to hold the same type as RyubokuId.
        /// </summary>
        internal sealed class RyubokuRowFilter
        {
            public Ryuboku Target;

            public bool MatchesRow(DataGridViewRow row)
            {
                return object.Equals(row.Cells[OWLRyubokuChart.IdColumn].Value, (object)this.Target.RyubokuId);
            }
        }

        internal sealed class RyubokuHolder
        {
            public Ryuboku Target;

            public bool MatchesRyuboku(Ryuboku ryuboku)
            {
                return ryuboku.RyubokuId == this.Target.RyubokuId;
            }
        }

        internal sealed class KuiListHolder
        {
            public List<Kui> KuiList;
        }

        internal sealed class KuiIndexFilter
        {
            public KuiListHolder Holder;
            public int Index;

            /// <summary>
            /// Compares against the id of the item at Index in the holder's list. The list is read
            /// at call time, so replacing the holder's list changes what is matched.
            /// </summary>
            public bool MatchesKui(Kui kui)
            {
                return kui.KuiId == this.Holder.KuiList[this.Index].KuiId;
            }
        }

        internal sealed class KuiFlagFilter
        {
            public bool IncludeFlag;

            /// <summary>
            /// Sets every Kui's Visible to IncludeFlag as a side effect and returns that same flag,
            /// so a filter using it keeps all items or none.
            /// </summary>
            public bool MatchesFlag(Kui kui)
            {
                bool flag;
                kui.Visible = flag = this.IncludeFlag;
                return flag;
            }
        }

        internal sealed class RyubokuListHolder
        {
            public List<Ryuboku> RyubokuList;
        }

        internal sealed class RyubokuIndexFilter
        {
            public RyubokuListHolder Holder;
            public int Index;

            public bool MatchesIndex(DataGridViewRow row)
            {
                // The Id cell is cast straight to int, so a null or non-int cell throws
                // InvalidCastException.
                return (int)row.Cells[OWLRyubokuChart.IdColumn].Value == this.Holder.RyubokuList[this.Index].RyubokuId;
            }
        }
    }
}
