using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows;
using System.Linq;
using System.Data;
using DotSpatial.Data;
using DotSpatial.Topology;
using DotSpatial.Projections;
using System.Collections.Generic;
using OWLManager.Acquisition;
using OWLManager.OWLControl;
using OWLManager.UT;

namespace OWLManager.OWLControl
{
    public partial class OWLRyubokuChart : UserControl
    {
        internal sealed partial class RyubokuSelection
        {
            public void HandleHitTest(object sender, EventArgs e)
            {
                HitTestContext context = new HitTestContext();
                context.handler = this;
                if (SingletonHolder349.lik(Owner))
                {
                    return;
                }
                context.hitTestArgs = e as RyubokuHitTestEventArgs;
                if (InstanceHolder125.ixy(SingletonHolder424.loe(context.hitTestArgs)) <= 0)
                {
                    return;
                }

                List<Ryuboku> hitItems = Items.Where(context.MatchesHitTest).ToList();

                if (SingletonHolder425.log(context.hitTestArgs))
                {
                    if (SingletonHolder426.loi(Owner.quickChangePanel))
                    {
                        SingletonHolder373.lkg(Owner, hitItems, true);
                    }
                    else
                    {
                        MessageBoxService.gwv(StringResources.gju(1758), StringResources.gju(1833), MessageBoxButtons.OK, (MessageBoxIcon)ResourceTables.GetInt(33));
                    }
                }
                else if (SingletonHolder427.lok(context.hitTestArgs))
                {
                    for (int idIndex = 0; idIndex < InstanceHolder125.ixy(SingletonHolder424.loe(context.hitTestArgs)); idIndex++)
                    {
                        for (int rowIndex = 0; rowIndex < GridRowCounter.hrz(Owner.ryubokuGrid); rowIndex++)
                        {
                            if ((int)ObjectUnwrapper.hqx(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.IdColumn, rowIndex)) == adq.inb(SingletonHolder424.loe(context.hitTestArgs), idIndex))
                            {
                                RowHighlighter.ibb(ColumnAccessor.hnp(GridCellsAccessor.hnj(Owner.ryubokuGrid), rowIndex), true);
                                if (SingletonHolder428.lom(Owner.ryubokuGrid, true) > 0)
                                {
                                    SingletonHolder429.lop(Owner.ryubokuGrid, rowIndex);
                                }
                                kb.haj(Owner.ryubokuGrid);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    RyubokuPropertyDialog dialog = SingletonHolder430.lor(pj.hkp(Owner.selectedNode));
                    SingletonHolder432.lov(dialog, hitItems, SingletonHolder424.loe(context.hitTestArgs), Owner.RyubokuItems, SingletonHolder431.lot(Owner));
                    SingletonHolder359.lje(dialog, MessageFormatter2.gql(pj.hkp(Owner.selectedNode), System.IO.Path.DirectorySeparatorChar.ToString()));
                    SingletonHolder360.ljg(Owner, true);
                    if (uz.hvv(dialog) == DialogResult.OK)
                    {
                        if (ListCounter2.gwt(SingletonHolder361.lji(dialog)) > 0)
                        {
                            bool needsRefresh = false;
                            SingletonHolder221.kym(Owner, DataGridViewAutoSizeColumnsMode.None);
                            for (int editIndex = 0; editIndex < ListCounter2.gwt(SingletonHolder361.lji(dialog)); editIndex++)
                            {
                                RyubokuMatchContext match = new RyubokuMatchContext();
                                match.context = context;
                                match.handler = this;
                                match.target = RyubokuAccess.gwp(SingletonHolder361.lji(dialog), editIndex);
                                for (int rowIndex = 0; rowIndex < GridRowCounter.hrz(Owner.ryubokuGrid); rowIndex++)
                                {
                                    if ((int)ObjectUnwrapper.hqx(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.IdColumn, rowIndex)) != InstanceHolder242.jgy(match.target))
                                    {
                                        continue;
                                    }

                                    if (SingletonHolder434.loz(match.target))
                                    {
                                        SingletonHolder435.lpb(Owner, match.target, rowIndex);
                                        needsRefresh = true;
                                        continue;
                                    }

                                    string chosaText = SingletonHolder082.knu(match.target);
                                    string diameterText = SingletonHolder083.knw(match.target);
                                    string axisText = SingletonHolder084.kny(match.target);
                                    string exportText = SingletonHolder176.kva(match.target);
                                    int numericValue = SingletonHolder095.kou(match.target);
                                    string numericText = IntFormatter.hft(ref numericValue);
                                    string statusText = SingletonHolder177.kvc(match.target);
                                    string depthText = SingletonHolder178.kve(match.target);

                                    bool unchanged = true;
                                    if (StringChecks.huh(StringConverter.gqd(InstanceHolder445.jwo(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.ChokeiColumn, rowIndex))), chosaText)
                                        || StringChecks.huh(StringConverter.gqd(InstanceHolder445.jwo(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.JyukoColumn, rowIndex))), diameterText)
                                        || StringChecks.huh(StringConverter.gqd(InstanceHolder445.jwo(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.EdashitakoColumn, rowIndex))), axisText)
                                        || StringChecks.huh(StringConverter.gqd(InstanceHolder445.jwo(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.JissokuChokeiColumn, rowIndex))), exportText)
                                        || StringChecks.huh(StringConverter.gqd(InstanceHolder445.jwo(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.YachoNoColumn, rowIndex))), numericText)
                                        || StringChecks.huh(StringConverter.gqd(InstanceHolder445.jwo(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.XColumn, rowIndex))), statusText)
                                        || StringChecks.huh(StringConverter.gqd(InstanceHolder445.jwo(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.YColumn, rowIndex))), depthText))
                                    {
                                        unchanged = false;
                                    }

                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.ChokeiColumn, rowIndex), chosaText);
                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.JyukoColumn, rowIndex), diameterText);
                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.EdashitakoColumn, rowIndex), axisText);
                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.JissokuChokeiColumn, rowIndex), exportText);
                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.YachoNoColumn, rowIndex), numericText);
                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.XColumn, rowIndex), statusText);
                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.YColumn, rowIndex), depthText);
                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.KanbatuColumn, rowIndex), SingletonHolder085.koa(match.target));
                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.DeleteColumn, rowIndex), FlagCheckerD.hgl(match.target));
                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.PendingColumn, rowIndex), SingletonHolder086.koc(match.target));
                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.KyokaiColumn, rowIndex), SingletonHolder087.koe(match.target));
                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.JyushuColumn, rowIndex), RyubokuCounter.hgp(match.target));
                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.StatusColumn, rowIndex), RyubokuStatus.hgr(match.target));
                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.CommentColumn, rowIndex), SingletonHolder094.kos(match.target));
                                    float roundedValue = InstanceHolder17.ipq((float)(ChokeiValues.hht(match.target) * ResourceTables.GetDouble(13)), 1);
                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.ShuiColumn, rowIndex), roundedValue);

                                    Ryuboku item = SingletonHolder436.lpd(Items, match.MatchesTarget);
                                    RyubokuFlags.gxl(item, (Ryuboku.Flag)ResourceTables.GetInt(17), SingletonHolder085.koa(match.target));
                                    RyubokuFlags.gxl(item, (Ryuboku.Flag)ResourceTables.GetInt(47), FlagCheckerD.hgl(match.target));
                                    RyubokuFlags.gxl(item, (Ryuboku.Flag)ResourceTables.GetInt(37), SingletonHolder086.koc(match.target));
                                    RyubokuFlags.gxl(item, (Ryuboku.Flag)ResourceTables.GetInt(19), SingletonHolder087.koe(match.target));
                                    InstanceHolder204.jea(item, SingletonHolder094.kos(match.target));
                                    InstanceHolder190.jcy(item, SingletonHolder437.lpf(match.target));
                                    SingletonHolder390.llo(Owner, InstanceHolder242.jgy(item));
                                    SingletonHolder392.lls(Owner, SingletonHolder391.llq(item));

                                    if (!unchanged)
                                    {
                                        InstanceHolder189.jcw(item, JyukoValues.hhv(match.target));
                                        InstanceHolder194.jdg(item, RyubokuCounter.hgp(match.target));
                                        InstanceHolder203.jdy(item, RyubokuStatus.hgr(match.target));
                                        InstanceHolder188.jcu(item, ChokeiValues.hht(match.target));
                                        CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.KatuyakuChokeiColumn, rowIndex), item.GetKatuyakuText((OwlUtility.KatuyakuType)acj.ikp(SingletonHolder133.krs(Owner))));
                                        SingletonHolder439.lpj(item, SingletonHolder438.lph(match.target));
                                        double baseVolume = ResourceTables.GetDouble(0);
                                        double selectedVolume = ResourceTables.GetDouble(0);
                                        double baseResult = ResourceTables.GetDouble(0);
                                        double selectedResult = ResourceTables.GetDouble(0);
                                        if (RyubokuCounter.hgp(item) == 0)
                                        {
                                            InstanceHolder195.jdi(item, string.Empty);
                                        }
                                        else
                                        {
                                            string speciesName = StringConverter.gqd(ListIndexer.hzl(Owner.RyubokuItems, RyubokuCounter.hgp(item) - 1));
                                            ZaisekiCalcManager calcManager = RecordContext.hzd();
                                            InstanceHolder197.jdm(calcManager, Owner.ReportTitle, Owner.ReportSubtitle, speciesName, ChokeiValues.hht(item), JyukoValues.hhv(item), ref baseVolume);
                                            InstanceHolder197.jdm(calcManager, Owner.ReportTitle, Owner.ReportSubtitle, speciesName, ChokeiSelector.hhp(match.target, (OwlUtility.KatuyakuType)acj.ikp(SingletonHolder133.krs(Owner))), JyukoValues.hhv(match.target), ref selectedVolume);
                                            InstanceHolder199.jdq(calcManager, baseVolume, 0, speciesName, ref baseResult);
                                            InstanceHolder199.jdq(calcManager, selectedVolume, 0, speciesName, ref selectedResult);
                                            InstanceHolder195.jdi(item, speciesName);
                                        }
                                        InstanceHolder196.jdk(item, (float)baseVolume);
                                        CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.ZaisekiColumn, rowIndex), SingletonHolder171.kuq(item));
                                        InstanceHolder198.jdo(item, (float)selectedVolume);
                                        CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.KatuyakuZaisekiColumn, rowIndex), SingletonHolder172.kus(item));
                                        InstanceHolder200.jds(item, (float)baseResult);
                                        CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.TansoColumn, rowIndex), SingletonHolder173.kuu(item));
                                        InstanceHolder201.jdu(item, (float)selectedResult);
                                        CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.KatuyakuTansoColumn, rowIndex), SingletonHolder174.kuw(item));
                                        SingletonHolder198.kws(Owner);
                                    }

                                    if (SingletonHolder258.lbj(Owner.ryubokuPlot))
                                    {
                                        int chokei = ChokeiSelector.hhp(item, (OwlUtility.KatuyakuType)acj.ikp(SingletonHolder133.krs(Owner)));
                                        bool outOfRange = CheckBoxCheckedReader.gux(Owner.firstFlagBox)
                                            && ((float)chokei < (float)SingletonHolder237.kzs(Owner.SecondRangeBar) || (float)chokei > (float)SingletonHolder238.kzu(Owner.SecondRangeBar));
                                        RyubokuFlags.gxl(item, (Ryuboku.Flag)ResourceTables.GetInt(43), outOfRange);
                                    }
                                    else
                                    {
                                        float chokeiValue = ChokeiValues.hht(item);
                                        bool outOfRange = CheckBoxCheckedReader.gux(Owner.firstFlagBox)
                                            && (chokeiValue < SingletonHolder237.kzs(Owner.SecondRangeBar) || chokeiValue > SingletonHolder238.kzu(Owner.SecondRangeBar));
                                        RyubokuFlags.gxl(item, (Ryuboku.Flag)ResourceTables.GetInt(43), outOfRange);
                                    }

                                    float jyuko = JyukoValues.hhv(item);
                                    bool heightOutOfRange = CheckBoxCheckedReader.gux(Owner.secondFlagBox)
                                        && (jyuko < (float)SingletonHolder237.kzs(Owner.heightRangeBar) * SingletonHolder288.ldr(Owner.heightRangeBar) || jyuko > (float)SingletonHolder238.kzu(Owner.heightRangeBar) * SingletonHolder288.ldr(Owner.heightRangeBar));
                                    RyubokuFlags.gxl(item, (Ryuboku.Flag)ResourceTables.GetInt(105), heightOutOfRange);

                                    SingletonHolder222.kyo(Owner, ColumnAccessor.hnp(GridCellsAccessor.hnj(Owner.ryubokuGrid), rowIndex));
                                    RowHighlighter.ibb(ColumnAccessor.hnp(GridCellsAccessor.hnj(Owner.ryubokuGrid), rowIndex), true);
                                    if (SingletonHolder428.lom(Owner.ryubokuGrid, true) > 0)
                                    {
                                        SingletonHolder429.lop(Owner.ryubokuGrid, rowIndex);
                                    }
                                    if (SingletonHolder393.llu())
                                    {
                                        SingletonHolder394.llw(InstanceHolder242.jgy(item), (int)SingletonHolder391.llq(item));
                                    }
                                    break;
                                }
                            }
                            if (needsRefresh)
                            {
                                SingletonHolder198.kws(Owner);
                            }
                            ju.gzv(Owner.ryubokuPlot);
                            SingletonHolder129.krk(Owner, true);
                        }
                        SingletonHolder221.kym(Owner, (DataGridViewAutoSizeColumnsMode)ResourceTables.GetInt(23));
                    }
                    SingletonHolder360.ljg(Owner, false);
                }

                for (int i = 0; i < ListCounter2.gwt(hitItems); i++)
                {
                    RyubokuFlags.gxl(RyubokuAccess.gwp(hitItems, i), (Ryuboku.Flag)ResourceTables.GetInt(0), false);
                }
            }

            internal sealed class HitTestContext
            {
                public RyubokuSelection handler;
                public RyubokuHitTestEventArgs hitTestArgs;

                public bool MatchesHitTest(Ryuboku e)
                {
                    return SingletonHolder440.lpl(SingletonHolder424.loe(hitTestArgs), InstanceHolder242.jgy(e));
                }
            }

            internal sealed class RyubokuMatchContext
            {
                public HitTestContext context;
                public RyubokuSelection handler;
                public Ryuboku target;

                public bool MatchesTarget(Ryuboku e)
                {
                    return InstanceHolder242.jgy(e) == InstanceHolder242.jgy(target);
                }
            }
        }

        internal sealed class NearestPointFinder
        {
            public double Value;

            public bool MatchesValue(ChartRow e)
            {
                return SingletonHolder375.lkk(e) == Value;
            }
        }

        internal sealed partial class CellEditHandler
        {
            public double BaseValue;
            public double MaxX;
            public double MinY;
            public double FourthValue;
            public ZaisekiCalcManager CalcManager;
            public OWLRyubokuChart Owner;
        }
    }

    internal static class SingletonHolder349 { internal static bool lik(OWLRyubokuChart chart) { return chart.IsRyubokuPropertyDialogOpen; } }
    internal static class SingletonHolder360 { internal static void ljg(OWLRyubokuChart chart, bool value) { chart.IsRyubokuPropertyDialogOpen = value; } }
    internal static class SingletonHolder424 { internal static List<int> loe(RyubokuHitTestEventArgs args) { return args.SelectedRyubokuList; } }
    internal static class InstanceHolder125 { internal static int ixy(List<int> list) { return list.Count; } }
    internal static class adq { internal static int inb(List<int> list, int index) { return list[index]; } }
    internal static class SingletonHolder440 { internal static bool lpl(List<int> list, int item) { return list.Contains(item); } }
    internal static class SingletonHolder425 { internal static bool log(RyubokuHitTestEventArgs args) { return args.IsCtrlKeyDown; } }
    internal static class SingletonHolder427 { internal static bool lok(RyubokuHitTestEventArgs args) { return args.IsShiftKeyDown; } }
    internal static class SingletonHolder426 { internal static bool loi(RyubokuQuickChangePanel panel) { return panel.ValidateQuickChange(); } }
    internal static class SingletonHolder373 { internal static void lkg(OWLRyubokuChart chart, List<Ryuboku> ryubokuList, bool isUpdating) { chart.RebuildGrid(ryubokuList, isUpdating); } }
    internal static class MessageBoxService { internal static DialogResult gwv(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return System.Windows.Forms.MessageBox.Show(text, caption, buttons, icon); } }
    internal static class RowHighlighter { internal static void ibb(DataGridViewRow row, bool value) { row.Selected = value; } }
    internal static class SingletonHolder428 { internal static int lom(DataGridView grid, bool includePartialRow) { return grid.DisplayedRowCount(includePartialRow); } }
    internal static class SingletonHolder429 { internal static void lop(DataGridView grid, int rowIndex) { grid.FirstDisplayedScrollingRowIndex = rowIndex; } }
    internal static class SingletonHolder430 { internal static RyubokuPropertyDialog lor(string chosaDataFilePath) { return new RyubokuPropertyDialog(chosaDataFilePath); } }
    internal static class SingletonHolder431 { internal static ChosaData lot(OWLRyubokuChart chart) { return chart.MasterMeasureChosaData; } }
    internal static class SingletonHolder432 { internal static void lov(RyubokuPropertyDialog dialog, List<Ryuboku> ryubokuList, List<int> selectIDList, System.Collections.ArrayList jyushuArayList, ChosaData masterMasureData) { dialog.Initialize(ryubokuList, selectIDList, jyushuArayList, masterMasureData); } }
    internal static class SingletonHolder359 { internal static void lje(RyubokuPropertyDialog dialog, string value) { dialog.PcdFolderPath = value; } }
    internal static class SingletonHolder361 { internal static List<Ryuboku> lji(RyubokuPropertyDialog dialog) { return dialog.EditedRyubokuList; } }
    internal static class SingletonHolder221 { internal static void kym(OWLRyubokuChart chart, DataGridViewAutoSizeColumnsMode mode) { chart.SetColumnAutoSize(mode); } }
    internal static class SingletonHolder434 { internal static bool loz(Ryuboku ryuboku) { return ryuboku.ConvertRyubokuToKui; } }
    internal static class SingletonHolder435 { internal static void lpb(OWLRyubokuChart chart, Ryuboku ryuboku, int rowIndex) { chart.AddKuiToRyuboku(ryuboku, rowIndex); } }
    internal static class SingletonHolder082 { internal static string knu(Ryuboku ryuboku) { return ryuboku.GetFloorChokeiString(); } }
    internal static class SingletonHolder083 { internal static string knw(Ryuboku ryuboku) { return ryuboku.GetFloorJyukoString(); } }
    internal static class SingletonHolder084 { internal static string kny(Ryuboku ryuboku) { return ryuboku.GetFloorEdashitakoString(); } }
    internal static class SingletonHolder176 { internal static string kva(Ryuboku ryuboku) { return ryuboku.GetFloorMeasuredChokeiString(); } }
    internal static class SingletonHolder177 { internal static string kvc(Ryuboku ryuboku) { return ryuboku.PosX.ToString(""); } }
    internal static class SingletonHolder178 { internal static string kve(Ryuboku ryuboku) { return ryuboku.PosY.ToString(""); } }
    internal static class SingletonHolder171 { internal static string kuq(Ryuboku ryuboku) { return ryuboku.GetFloorZaisekiString(); } }
    internal static class SingletonHolder172 { internal static string kus(Ryuboku ryuboku) { return ryuboku.GetFloorKatuyakuZaisekiString(); } }
    internal static class SingletonHolder173 { internal static string kuu(Ryuboku ryuboku) { return ryuboku.GetFloorBiomassString(); } }
    internal static class SingletonHolder174 { internal static string kuw(Ryuboku ryuboku) { return ryuboku.GetFloorKatuyakuBiomassString(); } }
    internal static class InstanceHolder445 { internal static object jwo(DataGridViewCell cell) { return cell.FormattedValue; } }
    internal static class SingletonHolder436 { internal static Ryuboku lpd(List<Ryuboku> list, Predicate<Ryuboku> match) { return list.Find(match); } }
    internal static class InstanceHolder204 { internal static void jea(Ryuboku ryuboku, string value) { ryuboku.Comment = value; } }
    internal static class InstanceHolder190 { internal static void jcy(Ryuboku ryuboku, float value) { ryuboku.Yadaka = value; } }
    internal static class SingletonHolder390 { internal static void llo(OWLRyubokuChart chart, int value) { chart.editedRyubokuId = value; } }
    internal static class SingletonHolder391 { internal static uint llq(Ryuboku ryuboku) { return ryuboku.StatusFlag; } }
    internal static class SingletonHolder392 { internal static void lls(OWLRyubokuChart chart, uint value) { chart.editedRyubokuFlag = value; } }
    internal static class SingletonHolder393 { internal static bool llu() { return System.Diagnostics.Process.GetProcessesByName(Const.OWL_WALKER_PROCESS_NAME).Length > 0; } }
    internal static class SingletonHolder394 { internal static OwlMessaging.WalkerClient.ansKind llw(int id, int flag) { return OwlMessaging.WalkerClient.SetRyubokuStatus(id, flag); } }
    internal static class InstanceHolder188 { internal static void jcu(Ryuboku ryuboku, float value) { ryuboku.Chokei = value; } }
    internal static class InstanceHolder189 { internal static void jcw(Ryuboku ryuboku, float value) { ryuboku.Jyuko = value; } }
    internal static class InstanceHolder194 { internal static void jdg(Ryuboku ryuboku, int value) { ryuboku.JyushuId = value; } }
    internal static class InstanceHolder203 { internal static void jdy(Ryuboku ryuboku, int value) { ryuboku.StatusId = value; } }
    internal static class SingletonHolder438 { internal static float lph(Ryuboku ryuboku) { return ryuboku.Edashitako; } }
    internal static class SingletonHolder439 { internal static void lpj(Ryuboku ryuboku, float value) { ryuboku.Edashitako = value; } }
    internal static class InstanceHolder195 { internal static void jdi(Ryuboku ryuboku, string value) { ryuboku.JyushuName = value; } }
    internal static class InstanceHolder196 { internal static void jdk(Ryuboku ryuboku, float value) { ryuboku.Zaiseki = value; } }
    internal static class InstanceHolder198 { internal static void jdo(Ryuboku ryuboku, float value) { ryuboku.KatuyakuZaiseki = value; } }
    internal static class InstanceHolder200 { internal static void jds(Ryuboku ryuboku, float value) { ryuboku.Biomass = value; } }
    internal static class InstanceHolder201 { internal static void jdu(Ryuboku ryuboku, float value) { ryuboku.KatuyakuBiomass = value; } }
    internal static class InstanceHolder197 { internal static bool jdm(ZaisekiCalcManager calcManager, string prof, string area, string jyushu, float chokei, float jyuko, ref double zaiseki) { return calcManager.CalcZaiseki(prof, area, jyushu, chokei, jyuko, ref zaiseki); } }
    internal static class InstanceHolder199 { internal static void jdq(ZaisekiCalcManager calcManager, double zaiseki, int rinrei, string jyushu, ref double biomass) { calcManager.CalcTanso(zaiseki, rinrei, jyushu, ref biomass); } }
    internal static class acj { internal static int ikp(ChosaData data) { return data.UseKatuyakuType; } }
    internal static class SingletonHolder375 { internal static double lkk(OWLRyubokuChart.ChartRow row) { return row.GetValue(); } }
}
