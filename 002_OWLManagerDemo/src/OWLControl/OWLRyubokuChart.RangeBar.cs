/*
 * Wires OWLRyubokuChart's three range bars to the chart, its plot and chosaData, and fills the
 * class's static column-name and file-name strings from StringResources. Each bar has three
 * handlers. A changed handler pushes the values of all three bars through kzw and into chosaData.
 * A thumb mouse-up handler runs the kqy and kws pair. A settings-click handler shows a dialog and,
 * on OK, writes four values back to the bar and runs both of those steps at once. The file also
 * holds a combo-cell click handler, small comparison and order helpers, two holder types and
 * one-line wrapper classes that the handlers call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using OWLManager.Acquisition;
using OWLManager.UT;

namespace OWLManager.OWLControl
{
    public partial class OWLRyubokuChart : UserControl
    {
        /// <summary>
        /// Runs once, before any static member is read or any instance is created, so these names
        /// are set before other code uses them. Each value is fetched from StringResources.gju by a
        /// numeric index.
        /// </summary>
        static OWLRyubokuChart()
        {
            IdColumn = StringResources.gju(1955);
            NoColumn = StringResources.gju(2028);
            ChokeiColumn = StringResources.gju(2004);
            KatuyakuChokeiColumn = StringResources.gju(1966);
            JissokuChokeiColumn = StringResources.gju(1937);
            YachoNoColumn = StringResources.gju(2015);
            XColumn = StringResources.gju(1999);
            YColumn = StringResources.gju(1595);
            JyukoColumn = StringResources.gju(1583);
            TakasaColumn = StringResources.gju(8014);
            KyokoShuiColumn = StringResources.gju(8174);
            ZaisekiColumn = StringResources.gju(1688);
            KatuyakuZaisekiColumn = StringResources.gju(1664);
            JyushuColumn = StringResources.gju(1621);
            StatusColumn = StringResources.gju(1628);
            EdashitakoColumn = StringResources.gju(1560);
            DeleteColumn = StringResources.gju(1539);
            PendingColumn = StringResources.gju(1577);
            KyokaiColumn = StringResources.gju(1553);
            KanbatuColumn = StringResources.gju(1607);
            ChushiColumn = StringResources.gju(1615);
            CommentColumn = StringResources.gju(31835);
            TansoColumn = StringResources.gju(1750);
            KatuyakuTansoColumn = StringResources.gju(1776);
            KakuninColumn = StringResources.gju(1760);
            VisibleColumn = StringResources.gju(8160);
            ShuiColumn = StringResources.gju(1587);
            WALKTHROUGH_TMP_FILENAME = StringResources.gju(1546);
            CSV_FILE_SCAN_POS = StringResources.gju(1661);
            CSV_FILE_RYUBOKU = StringResources.gju(1714);
            CSV_FILE_CALC = StringResources.gju(1706);
            CSV_FILE_KUI = StringResources.gju(1920);
            CSV_FILE_TAKASA_CHOKEI = StringResources.gju(2035);
        }

        /// <summary>
        /// コンボボックス列のセルがクリックされたら編集を開始し、ドロップダウンを開く。
        /// </summary>
        private static void HandleComboCellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            // InstanceHolder406 is a different class from SingletonHolder406 below. A null jto
            // result, or a click in the row header column (ColumnIndex -1), ends the handler.
            if (InstanceHolder406.jto(grid) == null || aay.iht(e) < 0)
            {
                return;
            }
            // The column's runtime type must equal DataGridViewComboBoxColumn exactly, through
            // Type equality rather than an is-check, so a class derived from it does not match.
            // The negative-index check above keeps -1 away from oo's indexer.
            if (!SingletonHolder396.lma(StringHasher2.hyz(oo.hjd(oj.hiv(grid), aay.iht(e))), typeof(DataGridViewComboBoxColumn)))
            {
                return;
            }
            // The editing control is fetched only after jyg(grid, true). If kwk returns null or a
            // control of another type, the as-cast yields null and the drop-down stays closed.
            InstanceHolder467.jyg(grid, true);
            DataGridViewComboBoxEditingControl comboBox = SingletonHolder194.kwk(grid) as DataGridViewComboBoxEditingControl;
            if (comboBox != null)
            {
                SingletonHolder397.lmc(comboBox, true);
            }
        }

        /// <summary>
        /// The two kvg results are scaled by the same ResourceTables factor before the cast, and
        /// the cast truncates toward zero. A scaled difference of 2.9 returns 2, and one of -0.5
        /// returns 0, so the two items compare equal.
        /// </summary>
        private static int CompareByDepth(Acquisition.Ryuboku left, Acquisition.Ryuboku right)
        {
            return (int)(SingletonHolder179.kvg(left) * ResourceTables.GetFloat(27) - SingletonHolder179.kvg(right) * ResourceTables.GetFloat(27));
        }

        /// <summary>
        /// The sender's lower and upper values fill kzw's first pair, the slot the settings
        /// handlers fill from SecondRangeBar. They are also stored in chosaData's Chokei fields,
        /// the same fields OnSecondRangeBarSettingsClick writes. heightRangeBar and rgWidth pass
        /// their current values unchanged.
        /// </summary>
        private void OnFirstRangeBarChanged(object sender, EventArgs e)
        {
            RangeBar rangeBar = (RangeBar)sender;
            // kzw takes the kzs and kzu values of the three bars in a fixed order, plus the plot's
            // lbj value. Every changed handler passes false as the last argument, and every
            // settings handler passes true.
            SingletonHolder239.kzw(this,
                SingletonHolder237.kzs(rangeBar), SingletonHolder238.kzu(rangeBar),
                SingletonHolder237.kzs(heightRangeBar), SingletonHolder238.kzu(heightRangeBar),
                SingletonHolder237.kzs(rgWidth), SingletonHolder238.kzu(rgWidth),
                SingletonHolder258.lbj(ryubokuPlot), false);
            SingletonHolder398.lme(chosaData, SingletonHolder237.kzs(rangeBar));
            SingletonHolder276.lct(chosaData, SingletonHolder238.kzu(rangeBar));
            // Only ldj and krk run on each change. kqy and kws run later, in the thumb mouse-up
            // handler.
            SingletonHolder284.ldj(this, false);
            SingletonHolder129.krk(this, true);
        }

        private void OnFirstRangeBarThumbMouseUp(object sender, RangeBarThumbMouseUpEventArgs e)
        {
            // TouchThumb is compared as an int. Only values 1 and 2 run kqy and kws, and any other
            // value, such as 0, returns without doing anything. The other two bars' mouse-up
            // handlers make no such check.
            if ((int)SingletonHolder399.lmg(e) == 2 || (int)SingletonHolder399.lmg(e) == 1)
            {
                SingletonHolder123.kqy(this, false);
                SingletonHolder198.kws(this);
            }
        }

        /// <summary>
        /// Shows SecondRangeBar's values unscaled, unlike the two other settings handlers, which
        /// scale by ldr. Any result other than OK leaves the bar and chosaData unchanged.
        /// </summary>
        private void OnSecondRangeBarSettingsClick(object sender, MouseEventArgs e)
        {
            // The dialog is filled in a fixed order. The color comes first, then MinValue and
            // MaxValue from kzs and kzu, then Minimum and Maximum from lcz and lcr. Inilialize
            // runs only after all of them are set.
            RangeBarSettingDialog dialog = SingletonHolder400.lmi();
            TextSetter.gpv(dialog, StringResources.gju(1806));
            SingletonHolder402.lmm(dialog, SingletonHolder401.lmk(SecondRangeBar));
            SingletonHolder403.lmo(dialog, SingletonHolder237.kzs(SecondRangeBar));
            SingletonHolder404.lmq(dialog, SingletonHolder238.kzu(SecondRangeBar));
            SingletonHolder405.lms(dialog, SingletonHolder279.lcz(SecondRangeBar));
            SingletonHolder406.lmu(dialog, SingletonHolder275.lcr(SecondRangeBar));
            SingletonHolder407.lmw(dialog);
            if (uz.hvv(dialog) != DialogResult.OK)
            {
                return;
            }
            // Only the four numeric values are read back, each cast to int; the dialog's color is
            // not copied to the bar. kb.haj runs after all four setters and before kzw reads the
            // bar again.
            SingletonHolder277.lcv(SecondRangeBar, (int)SingletonHolder408.lmy(dialog));
            SingletonHolder278.lcx(SecondRangeBar, (int)SingletonHolder409.lna(dialog));
            SingletonHolder267.lcb(SecondRangeBar, (int)SingletonHolder410.lnc(dialog));
            SingletonHolder270.lch(SecondRangeBar, (int)SingletonHolder411.lne(dialog));
            kb.haj(SecondRangeBar);
            SingletonHolder239.kzw(this,
                SingletonHolder237.kzs(SecondRangeBar), SingletonHolder238.kzu(SecondRangeBar),
                SingletonHolder237.kzs(heightRangeBar), SingletonHolder238.kzu(heightRangeBar),
                SingletonHolder237.kzs(rgWidth), SingletonHolder238.kzu(rgWidth),
                SingletonHolder258.lbj(ryubokuPlot), true);
            // Runs the changed-handler steps (ldj, krk) and the mouse-up steps (kqy, kws)
            // together.
            SingletonHolder284.ldj(this, false);
            SingletonHolder123.kqy(this, false);
            SingletonHolder198.kws(this);
            SingletonHolder129.krk(this, true);
            // chosaData is written last and is read from the bar rather than the dialog, so it
            // gets the bar's values after the setters and kb.haj. All four Chokei fields are set
            // here, including the two limits that no changed handler writes.
            SingletonHolder398.lme(chosaData, SingletonHolder237.kzs(SecondRangeBar));
            SingletonHolder276.lct(chosaData, SingletonHolder238.kzu(SecondRangeBar));
            SingletonHolder412.lng(chosaData, SingletonHolder279.lcz(SecondRangeBar));
            SingletonHolder413.lni(chosaData, SingletonHolder275.lcr(SecondRangeBar));
        }

        /// <summary>
        /// The sender fills kzw's second pair, the slot the settings handlers fill from
        /// heightRangeBar. Its values are also stored in chosaData's Jyuko fields, the same fields
        /// OnFirstRangeBarSettingsClick writes.
        /// </summary>
        private void OnSecondRangeBarChanged(object sender, EventArgs e)
        {
            RangeBar rangeBar = (RangeBar)sender;
            SingletonHolder239.kzw(this,
                SingletonHolder237.kzs(SecondRangeBar), SingletonHolder238.kzu(SecondRangeBar),
                SingletonHolder237.kzs(rangeBar), SingletonHolder238.kzu(rangeBar),
                SingletonHolder237.kzs(rgWidth), SingletonHolder238.kzu(rgWidth),
                SingletonHolder258.lbj(ryubokuPlot), false);
            SingletonHolder414.lnk(chosaData, SingletonHolder237.kzs(rangeBar));
            SingletonHolder283.ldh(chosaData, SingletonHolder238.kzu(rangeBar));
            SingletonHolder284.ldj(this, false);
            SingletonHolder129.krk(this, true);
        }

        /// <summary>
        /// Runs the same pair as OnFirstRangeBarThumbMouseUp, but for every thumb type.
        /// </summary>
        private void OnSecondRangeBarThumbMouseUp(object sender, RangeBarThumbMouseUpEventArgs e)
        {
            SingletonHolder123.kqy(this, false);
            SingletonHolder198.kws(this);
        }

        /// <summary>
        /// Follows the same flow as OnSecondRangeBarSettingsClick, but for heightRangeBar. Values
        /// are multiplied by ldr and truncated to int on the way into the dialog, then divided by
        /// ldr and truncated again on the way back.
        /// </summary>
        private void OnFirstRangeBarSettingsClick(object sender, MouseEventArgs e)
        {
            RangeBarSettingDialog dialog = SingletonHolder400.lmi();
            TextSetter.gpv(dialog, StringResources.gju(1889));
            SingletonHolder402.lmm(dialog, SingletonHolder401.lmk(heightRangeBar));
            // Both conversions truncate. With an ldr of 0.5, a bar value of 7 shows as 3 (3.5
            // truncated), and an unchanged 3 on OK is written back to the bar as 6.
            SingletonHolder403.lmo(dialog, (int)(SingletonHolder237.kzs(heightRangeBar) * SingletonHolder288.ldr(heightRangeBar)));
            SingletonHolder404.lmq(dialog, (int)(SingletonHolder238.kzu(heightRangeBar) * SingletonHolder288.ldr(heightRangeBar)));
            SingletonHolder405.lms(dialog, (int)(SingletonHolder279.lcz(heightRangeBar) * SingletonHolder288.ldr(heightRangeBar)));
            SingletonHolder406.lmu(dialog, (int)(SingletonHolder275.lcr(heightRangeBar) * SingletonHolder288.ldr(heightRangeBar)));
            SingletonHolder407.lmw(dialog);
            if (uz.hvv(dialog) != DialogResult.OK)
            {
                return;
            }
            SingletonHolder277.lcv(heightRangeBar, (int)(SingletonHolder408.lmy(dialog) / SingletonHolder288.ldr(heightRangeBar)));
            SingletonHolder278.lcx(heightRangeBar, (int)(SingletonHolder409.lna(dialog) / SingletonHolder288.ldr(heightRangeBar)));
            SingletonHolder267.lcb(heightRangeBar, (int)(SingletonHolder410.lnc(dialog) / SingletonHolder288.ldr(heightRangeBar)));
            SingletonHolder270.lch(heightRangeBar, (int)(SingletonHolder411.lne(dialog) / SingletonHolder288.ldr(heightRangeBar)));
            kb.haj(heightRangeBar);
            SingletonHolder239.kzw(this,
                SingletonHolder237.kzs(SecondRangeBar), SingletonHolder238.kzu(SecondRangeBar),
                SingletonHolder237.kzs(heightRangeBar), SingletonHolder238.kzu(heightRangeBar),
                SingletonHolder237.kzs(rgWidth), SingletonHolder238.kzu(rgWidth),
                SingletonHolder258.lbj(ryubokuPlot), true);
            SingletonHolder284.ldj(this, false);
            SingletonHolder123.kqy(this, false);
            SingletonHolder198.kws(this);
            SingletonHolder129.krk(this, true);
            // chosaData receives bar units, not the scaled figures the dialog showed, including
            // JyukoFilterMinimum and JyukoFilterMaximum.
            SingletonHolder414.lnk(chosaData, SingletonHolder237.kzs(heightRangeBar));
            SingletonHolder283.ldh(chosaData, SingletonHolder238.kzu(heightRangeBar));
            SingletonHolder415.lnm(chosaData, SingletonHolder279.lcz(heightRangeBar));
            SingletonHolder416.lno(chosaData, SingletonHolder275.lcr(heightRangeBar));
        }

        /// <summary>
        /// The sender fills kzw's third pair, the slot the other handlers fill from rgWidth. Its
        /// values are also stored in chosaData's Yadaka fields.
        /// </summary>
        private void OnThirdRangeBarChanged(object sender, EventArgs e)
        {
            RangeBar rangeBar = (RangeBar)sender;
            SingletonHolder239.kzw(this,
                SingletonHolder237.kzs(SecondRangeBar), SingletonHolder238.kzu(SecondRangeBar),
                SingletonHolder237.kzs(heightRangeBar), SingletonHolder238.kzu(heightRangeBar),
                SingletonHolder237.kzs(rangeBar), SingletonHolder238.kzu(rangeBar),
                SingletonHolder258.lbj(ryubokuPlot), false);
            SingletonHolder417.lnq(chosaData, SingletonHolder237.kzs(rangeBar));
            SingletonHolder286.ldn(chosaData, SingletonHolder238.kzu(rangeBar));
            SingletonHolder284.ldj(this, false);
            SingletonHolder129.krk(this, true);
        }

        /// <summary>
        /// Same as OnSecondRangeBarThumbMouseUp, with no thumb-type check.
        /// </summary>
        private void OnThirdRangeBarThumbMouseUp(object sender, RangeBarThumbMouseUpEventArgs e)
        {
            SingletonHolder123.kqy(this, false);
            SingletonHolder198.kws(this);
        }

        /// <summary>
        /// Mirrors OnFirstRangeBarSettingsClick for rgWidth, including ldr scaling in both
        /// directions and all four Yadaka fields of chosaData.
        /// </summary>
        private void OnThirdRangeBarSettingsClick(object sender, MouseEventArgs e)
        {
            RangeBarSettingDialog dialog = SingletonHolder400.lmi();
            TextSetter.gpv(dialog, StringResources.gju(1856));
            SingletonHolder402.lmm(dialog, SingletonHolder401.lmk(rgWidth));
            SingletonHolder403.lmo(dialog, (int)(SingletonHolder237.kzs(rgWidth) * SingletonHolder288.ldr(rgWidth)));
            SingletonHolder404.lmq(dialog, (int)(SingletonHolder238.kzu(rgWidth) * SingletonHolder288.ldr(rgWidth)));
            SingletonHolder405.lms(dialog, (int)(SingletonHolder279.lcz(rgWidth) * SingletonHolder288.ldr(rgWidth)));
            SingletonHolder406.lmu(dialog, (int)(SingletonHolder275.lcr(rgWidth) * SingletonHolder288.ldr(rgWidth)));
            SingletonHolder407.lmw(dialog);
            if (uz.hvv(dialog) != DialogResult.OK)
            {
                return;
            }
            SingletonHolder277.lcv(rgWidth, (int)(SingletonHolder408.lmy(dialog) / SingletonHolder288.ldr(rgWidth)));
            SingletonHolder278.lcx(rgWidth, (int)(SingletonHolder409.lna(dialog) / SingletonHolder288.ldr(rgWidth)));
            SingletonHolder267.lcb(rgWidth, (int)(SingletonHolder410.lnc(dialog) / SingletonHolder288.ldr(rgWidth)));
            SingletonHolder270.lch(rgWidth, (int)(SingletonHolder411.lne(dialog) / SingletonHolder288.ldr(rgWidth)));
            kb.haj(rgWidth);
            SingletonHolder239.kzw(this,
                SingletonHolder237.kzs(SecondRangeBar), SingletonHolder238.kzu(SecondRangeBar),
                SingletonHolder237.kzs(heightRangeBar), SingletonHolder238.kzu(heightRangeBar),
                SingletonHolder237.kzs(rgWidth), SingletonHolder238.kzu(rgWidth),
                SingletonHolder258.lbj(ryubokuPlot), true);
            SingletonHolder284.ldj(this, false);
            SingletonHolder123.kqy(this, false);
            SingletonHolder198.kws(this);
            SingletonHolder129.krk(this, true);
            SingletonHolder417.lnq(chosaData, SingletonHolder237.kzs(rgWidth));
            SingletonHolder286.ldn(chosaData, SingletonHolder238.kzu(rgWidth));
            SingletonHolder418.lns(chosaData, SingletonHolder279.lcz(rgWidth));
            SingletonHolder419.lnu(chosaData, SingletonHolder275.lcr(rgWidth));
        }

        /// <summary>
        /// hgn is called only when hgl is false; when hgl is true the method returns false without
        /// calling hgn. The result therefore equals !hgl &amp;&amp; hgn.
        /// </summary>
        private static bool IsSpecialRyuboku(Acquisition.Ryuboku ryuboku)
        {
            if (!FlagCheckerD.hgl(ryuboku))
            {
                return RyubokuValidator.hgn(ryuboku);
            }
            return false;
        }

        private static int GetKuiOrder(Acquisition.Kui kui)
        {
            // Passes lnw's int through unchanged, with no null check or caching here.
            return SingletonHolder420.lnw(kui);
        }

        private static int GetRyubokuOrder(Acquisition.Ryuboku ryuboku)
        {
            // Passes jgy's int through unchanged, with no null check or caching here.
            return InstanceHolder242.jgy(ryuboku);
        }

        /// <summary>
        /// チャートの一行分の値と流木。
        /// </summary>
        internal class ChartRow
        {
            /// <summary>
            /// Starts at 0 and null. The accessors check nothing, so a row can hold a value with no
            /// tree, and SetTree stores the reference it is given.
            /// </summary>
            private double Value;
            private Acquisition.Ryuboku tree;

            public double GetValue()
            {
                return Value;
            }

            public void SetValue(double value)
            {
                Value = value;
            }

            public Acquisition.Ryuboku GetTree()
            {
                return tree;
            }

            public void SetTree(Acquisition.Ryuboku ryuboku)
            {
                tree = ryuboku;
            }
        }

        /// <summary>
        /// All four public fields must be assigned before OnMenuOpening runs, because that method
        /// dereferences Chart and each menu item. It reads the current state each time the menu
        /// opens and never sets e.Cancel.
        /// </summary>
        internal sealed class ContextMenuHandler
        {
            public ToolStripMenuItem ShowPlotMenuItem;
            public ToolStripMenuItem ExportMenuItem;
            public ToolStripMenuItem AutoScaleMenuItem;
            public OWLRyubokuChart Chart;

            public void OnMenuOpening(object sender, CancelEventArgs e)
            {
                // ExportMenuItem's Enabled follows DesignTime.gvr applied to the plot's
                // ReferencePolygon and null.
                SingletonHolder421.lny(ExportMenuItem, DesignTime.gvr(ke.hap(Chart.ryubokuPlot), null));
                // AutoScaleMenuItem is enabled only while Panel2 is shown; when Panel2Collapsed is
                // true it is disabled.
                SingletonHolder421.lny(AutoScaleMenuItem, !SingletonHolder422.loa(Chart.mainSplitContainer));
                // ShowPlotMenuItem gets the plot's PlotVisible flag through kqs on every opening.
                SingletonHolder120.kqs(ShowPlotMenuItem, SingletonHolder344.lia(Chart.ryubokuPlot));
            }
        }

        internal sealed partial class RyubokuSelection
        {
            /// <summary>
            /// Neither field has an initializer in its declaration, so Items stays null until a
            /// constructor or caller assigns it.
            /// </summary>
            public List<Acquisition.Ryuboku> Items;
            public OWLRyubokuChart Owner;
        }
    }

    /// <summary>
    /// Each class from here to the end wraps a single expression used by the handlers above: a
    /// property read or write, an indexer, a GetType call, a Type comparison, a constructor or a
    /// method call.
    /// </summary>
    internal static class oj { internal static DataGridViewColumnCollection hiv(DataGridView grid) { return grid.Columns; } }
    internal static class aay { internal static int iht(DataGridViewCellEventArgs e) { return e.ColumnIndex; } }
    /// <summary>
    /// Indexes the collection directly, so an index outside the column range throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    internal static class oo { internal static DataGridViewColumn hjd(DataGridViewColumnCollection columns, int index) { return columns[index]; } }
    /// <summary>
    /// GetType is called on the argument, so a null argument throws NullReferenceException.
    /// </summary>
    internal static class StringHasher2 { internal static Type hyz(object value) { return value.GetType(); } }
    /// <summary>
    /// Compares Type objects with ==, which matches only the exact type; a derived type compares
    /// unequal.
    /// </summary>
    internal static class SingletonHolder396 { internal static bool lma(Type left, Type right) { return left == right; } }
    /// <summary>
    /// Setting DroppedDown to true on the combo editing control opens its list.
    /// </summary>
    internal static class SingletonHolder397 { internal static void lmc(ComboBox comboBox, bool value) { comboBox.DroppedDown = value; } }
    internal static class SingletonHolder398 { internal static void lme(ChosaData data, int value) { data.ChokeiFilterMin = value; } }
    /// <summary>
    /// Returns the enum unchanged; OnFirstRangeBarThumbMouseUp casts it to int and compares it with
    /// 1 and 2.
    /// </summary>
    internal static class SingletonHolder399 { internal static RangeBarThumbMouseUpEventArgs.ThumbType lmg(RangeBarThumbMouseUpEventArgs e) { return e.TouchThumb; } }
    internal static class SingletonHolder400 { internal static RangeBarSettingDialog lmi() { return new RangeBarSettingDialog(); } }
    internal static class TextSetter { internal static void gpv(Control control, string text) { control.Text = text; } }
    internal static class SingletonHolder401 { internal static System.Drawing.Color lmk(RangeBar bar) { return bar.InsideColor; } }
    internal static class SingletonHolder402 { internal static void lmm(RangeBarSettingDialog dialog, System.Drawing.Color value) { dialog.RangeBarInsedeColor = value; } }
    /// <summary>
    /// The dialog's value properties are doubles, but every caller passes an int-truncated figure,
    /// so no fractional part reaches the dialog from these handlers.
    /// </summary>
    internal static class SingletonHolder403 { internal static void lmo(RangeBarSettingDialog dialog, double value) { dialog.MinValue = value; } }
    internal static class SingletonHolder404 { internal static void lmq(RangeBarSettingDialog dialog, double value) { dialog.MaxValue = value; } }
    internal static class SingletonHolder405 { internal static void lms(RangeBarSettingDialog dialog, double value) { dialog.Minimum = value; } }
    internal static class SingletonHolder406 { internal static void lmu(RangeBarSettingDialog dialog, double value) { dialog.Maximum = value; } }
    /// <summary>
    /// The handlers call this after the color and all four values are set, and before uz.hvv reads
    /// the dialog result.
    /// </summary>
    internal static class SingletonHolder407 { internal static void lmw(RangeBarSettingDialog dialog) { dialog.Inilialize(); } }
    /// <summary>
    /// Read only after an OK result. The caller casts the double to int, dropping any fraction, so
    /// 4.9 becomes 4.
    /// </summary>
    internal static class SingletonHolder408 { internal static double lmy(RangeBarSettingDialog dialog) { return dialog.MinValue; } }
    internal static class SingletonHolder409 { internal static double lna(RangeBarSettingDialog dialog) { return dialog.MaxValue; } }
    internal static class SingletonHolder410 { internal static double lnc(RangeBarSettingDialog dialog) { return dialog.Minimum; } }
    internal static class SingletonHolder411 { internal static double lne(RangeBarSettingDialog dialog) { return dialog.Maximum; } }
    /// <summary>
    /// ChokeiFilterMinimum and ChokeiFilterMaximum are written only from
    /// OnSecondRangeBarSettingsClick, never from a changed handler.
    /// </summary>
    internal static class SingletonHolder412 { internal static void lng(ChosaData data, int value) { data.ChokeiFilterMinimum = value; } }
    internal static class SingletonHolder413 { internal static void lni(ChosaData data, int value) { data.ChokeiFilterMaximum = value; } }
    internal static class SingletonHolder414 { internal static void lnk(ChosaData data, int value) { data.JyukoFilterMin = value; } }
    internal static class SingletonHolder415 { internal static void lnm(ChosaData data, int value) { data.JyukoFilterMinimum = value; } }
    internal static class SingletonHolder416 { internal static void lno(ChosaData data, int value) { data.JyukoFilterMaximum = value; } }
    internal static class SingletonHolder417 { internal static void lnq(ChosaData data, int value) { data.YadakaFilterMin = value; } }
    internal static class SingletonHolder418 { internal static void lns(ChosaData data, int value) { data.YadakaFilterMinimum = value; } }
    internal static class SingletonHolder419 { internal static void lnu(ChosaData data, int value) { data.YadakaFilterMaximum = value; } }
    internal static class SingletonHolder421 { internal static void lny(ToolStripItem item, bool value) { item.Enabled = value; } }
    /// <summary>
    /// True when Panel2 is hidden; the menu handler negates it to decide whether AutoScaleMenuItem
    /// is enabled.
    /// </summary>
    internal static class SingletonHolder422 { internal static bool loa(SplitContainer splitContainer) { return splitContainer.Panel2Collapsed; } }
    internal static class SingletonHolder344 { internal static bool lia(OWLRyubokuPlot plot) { return plot.PlotVisible; } }
    /// <summary>
    /// Returns the plot's NetTopologySuite polygon as is; the menu handler passes it to
    /// DesignTime.gvr.
    /// </summary>
    internal static class ke { internal static NetTopologySuite.Geometries.Polygon hap(OWLRyubokuPlot plot) { return plot.ReferencePolygon; } }
}
