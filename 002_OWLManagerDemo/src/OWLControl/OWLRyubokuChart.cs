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
using OWLManager.Yuragi;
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
                            if ((int)ObjectUnwrapper.hqx(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.CellNameKey, rowIndex)) == adq.inb(SingletonHolder424.loe(context.hitTestArgs), idIndex))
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
                    SingletonHolder359.lje(dialog, MessageFormatter2.gql(pj.hkp(Owner.selectedNode), StringResources.gju(23013)));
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
                                    if ((int)ObjectUnwrapper.hqx(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.CellNameKey, rowIndex)) != InstanceHolder242.jgy(match.target))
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
                                    if (StringChecks.huh(StringConverter.gqd(InstanceHolder445.jwo(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.ChosaSortColumn, rowIndex))), chosaText)
                                        || StringChecks.huh(StringConverter.gqd(InstanceHolder445.jwo(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.DiameterLabel, rowIndex))), diameterText)
                                        || StringChecks.huh(StringConverter.gqd(InstanceHolder445.jwo(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.AxisTitle, rowIndex))), axisText)
                                        || StringChecks.huh(StringConverter.gqd(InstanceHolder445.jwo(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.ExportFileName, rowIndex))), exportText)
                                        || StringChecks.huh(StringConverter.gqd(InstanceHolder445.jwo(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.NumericSortKey, rowIndex))), numericText)
                                        || StringChecks.huh(StringConverter.gqd(InstanceHolder445.jwo(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.StatusText, rowIndex))), statusText)
                                        || StringChecks.huh(StringConverter.gqd(InstanceHolder445.jwo(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.DepthLabel, rowIndex))), depthText))
                                    {
                                        unchanged = false;
                                    }

                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.ChosaSortColumn, rowIndex), chosaText);
                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.DiameterLabel, rowIndex), diameterText);
                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.AxisTitle, rowIndex), axisText);
                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.ExportFileName, rowIndex), exportText);
                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.NumericSortKey, rowIndex), numericText);
                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.StatusText, rowIndex), statusText);
                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.DepthLabel, rowIndex), depthText);
                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.BaseFlagColumn, rowIndex), SingletonHolder085.koa(match.target));
                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.AreaColumnKey, rowIndex), FlagCheckerD.hgl(match.target));
                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.ColumnTitleDepth, rowIndex), SingletonHolder086.koc(match.target));
                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.ColumnTitleWidth, rowIndex), SingletonHolder087.koe(match.target));
                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.ColorName, rowIndex), RyubokuCounter.hgp(match.target));
                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.ExemptColumnAlt, rowIndex), RyubokuStatus.hgr(match.target));
                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.DialogCaption, rowIndex), SingletonHolder094.kos(match.target));
                                    float roundedValue = InstanceHolder17.ipq((float)(ChokeiValues.hht(match.target) * ResourceTables.GetDouble(13)), 1);
                                    CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.DefaultLabel, rowIndex), roundedValue);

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
                                        CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.AgeLabel, rowIndex), SingletonHolder171.kuq(item));
                                        InstanceHolder198.jdo(item, (float)selectedVolume);
                                        CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.DetailFileName, rowIndex), SingletonHolder172.kus(item));
                                        InstanceHolder200.jds(item, (float)baseResult);
                                        CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.ErrorMessageText, rowIndex), SingletonHolder173.kuu(item));
                                        InstanceHolder201.jdu(item, (float)selectedResult);
                                        CellValueSetter.hnv(CellValueLookup.ibt(Owner.ryubokuGrid, OWLRyubokuChart.InfoText, rowIndex), SingletonHolder174.kuw(item));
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
}
