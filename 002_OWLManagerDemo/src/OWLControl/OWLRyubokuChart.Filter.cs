/*
 * Filters, rotates and restyles the survey data that OWLRyubokuChart shows. MapRotate turns each
 * Ryuboku, survey point, Kui, plot line, plot vertex and VertexList entry by the difference
 * between the stored north angle and the requested one, then stores the new angle and has
 * UpdatePlotView reset the extent and redraw. The three flag check boxes and three range bars
 * drive filtering: their handlers save the enable state into ChosaData, call ApplyRyubokuFlags
 * with every bar's MinValue and MaxValue to set or clear flags on each Ryuboku, then SetFlagStates
 * and mark the chart edited. RefreshRangeBars goes the other way, loading bar bounds and values
 * from ChosaData. The static classes at the end are one-line wrappers over the properties and
 * methods the chart calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using OWLManager.Acquisition;
using OWLManager.UT;

namespace OWLManager.OWLControl
{
    public partial class OWLRyubokuChart : UserControl
    {
        //回転
        //調査データを指定角度分だけ回転する
        public void MapRotate(double newAngle)
        {
            //回転後の座標格納変数、初期化
            double rotatedX = ResourceTables.GetDouble(0);
            // Both outputs are shared by every loop below. Each rotation call fills both through
            // an out parameter before they are read, so no value carries over from one element to
            // the next.
            double rotatedY = ResourceTables.GetDouble(0);

            //現在の北面角と指定角度の差（ラジアン角に変換）
            double diffAngle = ResourceTables.GetDouble(13) * (InstanceHolder352.jpk(SingletonHolder133.krs(this)) - newAngle) / ResourceTables.GetDouble(14);

            //流木要素を指定角度分回転
            for (int index1 = 0; index1 < ListCounter2.gwt(MaskBlockReader.gwn(SingletonHolder133.krs(this))); index1++)
            {
                // The Ryuboku list is fetched again through the ChosaData property on every
                // access, so the loop bound and each element are read afresh on each pass.
                SingletonHolder245.lai(InstanceHolder279.jju(RyubokuAccess.gwp(MaskBlockReader.gwn(SingletonHolder133.krs(this)), index1)), InstanceHolder275.jjm(RyubokuAccess.gwp(MaskBlockReader.gwn(SingletonHolder133.krs(this)), index1)), diffAngle, ref rotatedX, ref rotatedY);

                //回転後の座標で更新
                Ryuboku ryuboku = RyubokuAccess.gwp(MaskBlockReader.gwn(SingletonHolder133.krs(this)), index1);
                // X and Y are written back as float, so the double results of the rotation lose
                // precision here.
                InstanceHolder186.jcq(ryuboku, (float)rotatedX);
                InstanceHolder187.jcs(RyubokuAccess.gwp(MaskBlockReader.gwn(SingletonHolder133.krs(this)), index1), (float)rotatedY);
            }

            //調査データの点列を指定角度分回転
            for (int index1 = 0; index1 < InstanceHolder356.jps(InstanceHolder167.jbe(SingletonHolder133.krs(this))); index1++)
            {
                // PointF is a struct, so each read gives a copy. Two separate copies are taken
                // because the X and Y readers take their argument by ref.
                PointF source = InstanceHolder332.jnw(InstanceHolder167.jbe(SingletonHolder133.krs(this)), index1);
                double sourceX = InstanceHolder291.jks(ref source);
                PointF sourceForY = InstanceHolder332.jnw(InstanceHolder167.jbe(SingletonHolder133.krs(this)), index1);
                SingletonHolder245.lai(sourceX, InstanceHolder292.jku(ref sourceForY), diffAngle, ref rotatedX, ref rotatedY);

                //回転後の座標で更新
                PointF point = InstanceHolder332.jnw(InstanceHolder167.jbe(SingletonHolder133.krs(this)), index1);
                // These setters change only the local copy, and the point reaches the list only
                // through the write-back on the next step.
                InstanceHolder206.jee(ref point, (float)rotatedX);
                InstanceHolder207.jeg(ref point, (float)rotatedY);
                // Without this write-back the rotated point would be lost, because the list still
                // holds its own copy of the struct.
                SingletonHolder246.lak(InstanceHolder167.jbe(SingletonHolder133.krs(this)), index1, point);
            }

            //杭要素を指定角度分回転
            for (int index1 = 0; index1 < InstanceHolder390.jsi(InstanceHolder224.jfo(SingletonHolder133.krs(this))); index1++)
            {
                // Kui elements are rotated about the same origin and by the same angle as the
                // Ryuboku, which keeps stakes and driftwood aligned after the turn.
                SingletonHolder245.lai(SingletonHolder247.lam(InstanceHolder380.jro(InstanceHolder224.jfo(SingletonHolder133.krs(this)), index1)), SingletonHolder248.lao(InstanceHolder380.jro(InstanceHolder224.jfo(SingletonHolder133.krs(this)), index1)), diffAngle, ref rotatedX, ref rotatedY);

                //回転後の座標で更新
                InstanceHolder228.jfw(InstanceHolder380.jro(InstanceHolder224.jfo(SingletonHolder133.krs(this)), index1), (float)rotatedX);
                InstanceHolder229.jfy(InstanceHolder380.jro(InstanceHolder224.jfo(SingletonHolder133.krs(this)), index1), (float)rotatedY);
            }

            //プロットの線（１本目）を回転
            if (DesignTime.gvr(PlotFirstLineReader.hap(ryubokuPlot), null))
            {
                // This is a null check on the plot's ReferencePolygon, so the plot can have no
                // first line and the rotation simply skips it.
                for (int count = SingletonHolder249.laq(PlotFirstLineReader.hap(ryubokuPlot)).Length, index1 = 0; index1 < count; index1++)
                {
                    // The coordinate array is fetched three times for each point: once to read X
                    // and Y, and once each to write the results into element index1.
                    SingletonHolder245.lai(SingletonHolder249.laq(PlotFirstLineReader.hap(ryubokuPlot))[index1].X, SingletonHolder249.laq(PlotFirstLineReader.hap(ryubokuPlot))[index1].Y, diffAngle, ref rotatedX, ref rotatedY);
                    SingletonHolder249.laq(PlotFirstLineReader.hap(ryubokuPlot))[index1].X = rotatedX;
                    SingletonHolder249.laq(PlotFirstLineReader.hap(ryubokuPlot))[index1].Y = rotatedY;
                }
            }

            //プロットの線（２本目）を回転
            if (DesignTime.gvr(PlotSecondLineReader.gvp(ryubokuPlot), null))
            {
                // Same pattern as the first line, applied to the plot's Geometry property after
                // its own null check.
                for (int count = SingletonHolder249.laq(PlotSecondLineReader.gvp(ryubokuPlot)).Length, index1 = 0; index1 < count; index1++)
                {
                    SingletonHolder245.lai(SingletonHolder249.laq(PlotSecondLineReader.gvp(ryubokuPlot))[index1].X, SingletonHolder249.laq(PlotSecondLineReader.gvp(ryubokuPlot))[index1].Y, diffAngle, ref rotatedX, ref rotatedY);
                    SingletonHolder249.laq(PlotSecondLineReader.gvp(ryubokuPlot))[index1].X = rotatedX;
                    SingletonHolder249.laq(PlotSecondLineReader.gvp(ryubokuPlot))[index1].Y = rotatedY;
                }
            }

            //プロットの点列を回転
            for (int index1 = 0; index1 < InstanceHolder356.jps(SingletonHolder250.las(ryubokuPlot)); index1++)
            {
                // Plot vertices are a List<PointF>, so they follow the same copy, set and
                // write-back steps as the survey points above.
                PointF source = InstanceHolder332.jnw(SingletonHolder250.las(ryubokuPlot), index1);
                double sourceX = InstanceHolder291.jks(ref source);
                PointF sourceForY = InstanceHolder332.jnw(SingletonHolder250.las(ryubokuPlot), index1);
                SingletonHolder245.lai(sourceX, InstanceHolder292.jku(ref sourceForY), diffAngle, ref rotatedX, ref rotatedY);

                //回転後の座標で更新
                PointF point = InstanceHolder332.jnw(SingletonHolder250.las(ryubokuPlot), index1);
                InstanceHolder206.jee(ref point, (float)rotatedX);
                InstanceHolder207.jeg(ref point, (float)rotatedY);
                SingletonHolder246.lak(SingletonHolder250.las(ryubokuPlot), index1, point);
            }

            //調査データの対要素を回転
            for (int index1 = 0; index1 < PointListCounter.gtz(MaskPairReader.gtx(SingletonHolder133.krs(this))); index1++)
            {
                // Each VertexList entry is rotated through its own X and Y accessors and then
                // updated in place.
                SingletonHolder245.lai(SingletonHolder252.lax(SingletonHolder251.lav(MaskPairReader.gtx(SingletonHolder133.krs(this)), index1)), SingletonHolder253.laz(SingletonHolder251.lav(MaskPairReader.gtx(SingletonHolder133.krs(this)), index1)), diffAngle, ref rotatedX, ref rotatedY);

                //回転後の座標で更新
                SingletonHolder254.lbb(SingletonHolder251.lav(MaskPairReader.gtx(SingletonHolder133.krs(this)), index1), (float)rotatedX);
                SingletonHolder255.lbd(SingletonHolder251.lav(MaskPairReader.gtx(SingletonHolder133.krs(this)), index1), (float)rotatedY);
            }

            //北面角の設定
            InstanceHolder401.jte(SingletonHolder133.krs(this), newAngle);

            //表示を更新
            SingletonHolder256.lbf(this, true, true);
        }

        //地図の表示を更新（範囲の再設定、再描画）
        internal void UpdatePlotView(bool isSetExtent, bool isRedraw)
        {
            // The extent is set before the refresh, so the redraw already uses the new extent.
            if (isSetExtent)
            {
                PlotSetExtent();
            }
            if (isRedraw)
            {
                ryubokuPlot.Refresh();
            }
        }

        //調査流木テーブルエディット開始
        public void isCycleDGVEditedStart()
        {
            // Pairs with isCycleDGVEditedEnd; isBusy stays set until the matching end call clears
            // it.
            isBusy = true;
        }

        //調査流木テーブルエディット終了
        public void isCycleDGVEditedEnd()
        {
            isBusy = false;
        }

        //列幅の自動調整モードを設定
        internal void SetColumnAutoSize(DataGridViewAutoSizeColumnsMode e)
        {
            // Whatever column mode is passed in, row auto-sizing is turned off and header height
            // resizing is disabled on each call.
            ryubokuGrid.AutoSizeColumnsMode = e;
            ryubokuGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            ryubokuGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        }

        //フィルタパネルの表示切替
        private void OnFilterPanelToggled(object e, EventArgs x)
        {
            // The sender is cast to CheckBox without a check, so the handler must be attached only
            // to a CheckBox.
            CheckBox checkBox = (CheckBox)e;

            // An unchecked box hides the filter panel. A checked box shows it and repaints both
            // range bars through Refresh.
            if (!CheckBoxCheckedReader.gux(checkBox))
            {
                PanelToggleHelper.hif(filterPanel);
            }
            else
            {
                InstanceHolder80.ium(filterPanel);
                RangeBarResetHelper.haj(SecondRangeBar);
                RangeBarResetHelper.haj(heightRangeBar);
            }
        }

        //強調表示チェックの変更
        private void OnHighlightCheckChanged(object e, EventArgs x)
        {
            // Whatever the change, the box is forced back to unchecked. Setting Checked to false
            // when it is already false raises no further change, so this does not loop.
            AutoCheckSetter.guv(highlightBox, false);
        }

        //１番目のフラグの変更
        private void OnFirstFlagChanged(object e, EventArgs x)
        {
            // The first flag maps to ChosaData.IsEnableChokeiFilter and gates the Chokei flag
            // inside ApplyRyubokuFlags.
            CheckBox checkBox = (CheckBox)e;

            //調査データに設定を保存
            SingletonHolder257.lbh(SingletonHolder133.krs(this), CheckBoxCheckedReader.gux(checkBox));

            //流木のフラグを更新
            SingletonHolder239.kzw(this, SingletonHolder237.kzs(SecondRangeBar), SingletonHolder238.kzu(SecondRangeBar), SingletonHolder237.kzs(heightRangeBar), SingletonHolder238.kzu(heightRangeBar), SingletonHolder237.kzs(rgWidth), SingletonHolder238.kzu(rgWidth), SingletonHolder258.lbj(ryubokuPlot), false);

            //範囲バーの状態を更新
            SingletonHolder259.lbl(this, CheckBoxCheckedReader.gux(checkBox), CheckBoxCheckedReader.gux(secondFlagBox), CheckBoxCheckedReader.gux(showEmptyCheckBox));

            // Order matters: the setting is saved first, then the flags are recomputed with the
            // new check state, then the bar state is updated, and only then is the chart marked
            // edited. The final false in the call above means ApplyRyubokuFlags does not
            // repopulate the list or rebuild the summary.
            SingletonHolder129.krk(this, true);
        }

        //２番目のフラグの変更
        private void OnSecondFlagChanged(object e, EventArgs x)
        {
            // The second flag maps to IsEnableJyukoFilter. heightRangeBar supplies its bounds, and
            // secondFlagBox gates the Jyuko flag.
            CheckBox checkBox = (CheckBox)e;

            //調査データに設定を保存
            SingletonHolder260.lbn(SingletonHolder133.krs(this), CheckBoxCheckedReader.gux(checkBox));

            //流木のフラグを更新
            SingletonHolder239.kzw(this, SingletonHolder237.kzs(SecondRangeBar), SingletonHolder238.kzu(SecondRangeBar), SingletonHolder237.kzs(heightRangeBar), SingletonHolder238.kzu(heightRangeBar), SingletonHolder237.kzs(rgWidth), SingletonHolder238.kzu(rgWidth), SingletonHolder258.lbj(ryubokuPlot), false);

            //範囲バーの状態を更新
            SingletonHolder259.lbl(this, CheckBoxCheckedReader.gux(firstFlagBox), CheckBoxCheckedReader.gux(checkBox), CheckBoxCheckedReader.gux(showEmptyCheckBox));

            // Marks the chart as edited after the flags and bar states have been updated.
            SingletonHolder129.krk(this, true);
        }

        //３番目のフラグの変更
        private void OnThirdFlagChanged(object e, EventArgs x)
        {
            // The third flag is stored as IsEnableYadakaFilter. ApplyRyubokuFlags reads the Yadaka
            // gate from showEmptyCheckBox, and RefreshRangeBars loads showEmptyCheckBox from this
            // same setting.
            CheckBox checkBox = (CheckBox)e;

            //調査データに設定を保存
            SingletonHolder261.lbp(SingletonHolder133.krs(this), CheckBoxCheckedReader.gux(checkBox));

            //流木のフラグを更新
            SingletonHolder239.kzw(this, SingletonHolder237.kzs(SecondRangeBar), SingletonHolder238.kzu(SecondRangeBar), SingletonHolder237.kzs(heightRangeBar), SingletonHolder238.kzu(heightRangeBar), SingletonHolder237.kzs(rgWidth), SingletonHolder238.kzu(rgWidth), SingletonHolder258.lbj(ryubokuPlot), false);

            //範囲バーの状態を更新
            SingletonHolder259.lbl(this, CheckBoxCheckedReader.gux(firstFlagBox), CheckBoxCheckedReader.gux(secondFlagBox), CheckBoxCheckedReader.gux(checkBox));

            // Marks the chart as edited after the flags and bar states have been updated.
            SingletonHolder129.krk(this, true);
        }

        //調査データの設定から範囲バーを更新
        internal void RefreshRangeBars()
        {
            //フラグのチェック状態を調査データから設定
            AutoCheckSetter.guv(firstFlagBox, SingletonHolder262.lbr(SingletonHolder133.krs(this)));
            // In WinForms, setting Checked raises CheckedChanged only when the value actually
            // changes, so any handler attached to these boxes runs only on a real change.
            AutoCheckSetter.guv(secondFlagBox, SingletonHolder263.lbt(SingletonHolder133.krs(this)));
            // The third box is loaded from the Yadaka enable setting.
            AutoCheckSetter.guv(showEmptyCheckBox, SingletonHolder264.lbv(SingletonHolder133.krs(this)));

            //範囲バーの状態を更新
            SingletonHolder259.lbl(this, CheckBoxCheckedReader.gux(firstFlagBox), CheckBoxCheckedReader.gux(secondFlagBox), CheckBoxCheckedReader.gux(showEmptyCheckBox));

            //範囲バーの範囲を設定
            if (SingletonHolder265.lbx(SingletonHolder133.krs(this)) >= 0)
            {
                // A negative stored minimum leaves the bar's Minimum as it is. Otherwise the bar's
                // Minimum becomes the smaller of ChokeiFilterMinimum and ChokeiFilterMin, so the
                // saved lower value always fits. For example, Minimum 5 and Min 3 give a bar
                // Minimum of 3.
                SingletonHolder267.lcb(SecondRangeBar, SingletonHolder265.lbx(SingletonHolder133.krs(this)) >= SingletonHolder266.lbz(SingletonHolder133.krs(this)) ? SingletonHolder266.lbz(SingletonHolder133.krs(this)) : SingletonHolder265.lbx(SingletonHolder133.krs(this)));
            }
            if (SingletonHolder268.lcd(SingletonHolder133.krs(this)) >= 0)
            {
                // Picks the larger of ChokeiFilterMaximum and ChokeiFilterMax, so the saved upper
                // value fits under the bar's Maximum. For example, Maximum 100 and Max 120 give
                // 120. A negative stored maximum skips this.
                SingletonHolder270.lch(SecondRangeBar, SingletonHolder268.lcd(SingletonHolder133.krs(this)) <= SingletonHolder269.lcf(SingletonHolder133.krs(this)) ? SingletonHolder269.lcf(SingletonHolder133.krs(this)) : SingletonHolder268.lcd(SingletonHolder133.krs(this)));
            }
            if (SingletonHolder271.lcj(SingletonHolder133.krs(this)) >= 0)
            {
                // Same smaller-of-two rule for the height bar's Minimum, using the Jyuko settings.
                SingletonHolder267.lcb(heightRangeBar, SingletonHolder271.lcj(SingletonHolder133.krs(this)) >= SingletonHolder272.lcl(SingletonHolder133.krs(this)) ? SingletonHolder272.lcl(SingletonHolder133.krs(this)) : SingletonHolder271.lcj(SingletonHolder133.krs(this)));
            }
            if (SingletonHolder273.lcn(SingletonHolder133.krs(this)) >= 0)
            {
                // Same larger-of-two rule for the height bar's Maximum, using the Jyuko settings.
                SingletonHolder270.lch(heightRangeBar, SingletonHolder273.lcn(SingletonHolder133.krs(this)) <= SingletonHolder274.lcp(SingletonHolder133.krs(this)) ? SingletonHolder274.lcp(SingletonHolder133.krs(this)) : SingletonHolder273.lcn(SingletonHolder133.krs(this)));
            }

            //範囲バー（２番目）の値を設定
            if (SingletonHolder269.lcf(SingletonHolder133.krs(this)) == 0)
            {
                // A stored Max of 0 is treated as unset and replaced by the bar's Maximum, which
                // was just adjusted above. This also writes the value back into ChosaData.
                SingletonHolder276.lct(SingletonHolder133.krs(this), SingletonHolder275.lcr(SecondRangeBar));
            }
            // Worked case: stored Min 0 and Max 0 on a bar of 0..120 gives Max 120. MinValue
            // starts at 0 and is then reset to Minimum 0, so the bar covers the whole range.
            SingletonHolder277.lcv(SecondRangeBar, SingletonHolder266.lbz(SingletonHolder133.krs(this)));
            SingletonHolder278.lcx(SecondRangeBar, SingletonHolder269.lcf(SingletonHolder133.krs(this)));
            // A MinValue of zero or below snaps to the bar's Minimum. MinValue is not clamped on
            // the upper side.
            if (SingletonHolder237.kzs(SecondRangeBar) <= 0)
            {
                SingletonHolder277.lcv(SecondRangeBar, SingletonHolder279.lcz(SecondRangeBar));
            }
            // A MaxValue of zero or below snaps to the bar's Maximum.
            if (SingletonHolder238.kzu(SecondRangeBar) <= 0)
            {
                SingletonHolder278.lcx(SecondRangeBar, SingletonHolder275.lcr(SecondRangeBar));
            }
            // A MaxValue above the bar's Maximum is pulled down to it. Equal values are rewritten
            // with the same number.
            if (SingletonHolder238.kzu(SecondRangeBar) >= SingletonHolder275.lcr(SecondRangeBar))
            {
                SingletonHolder278.lcx(SecondRangeBar, SingletonHolder275.lcr(SecondRangeBar));
            }
            // Subscribes the change, thumb release and double-click handlers to this bar with +=.
            SingletonHolder280.ldb(SecondRangeBar, new RangeBarValueChangedEventHandler(OnFirstRangeBarChanged));
            SingletonHolder281.ldd(SecondRangeBar, new RangeBarThumbMouseUpEventHandler(OnFirstRangeBarThumbMouseUp));
            SingletonHolder282.ldf(SecondRangeBar, new RangeBarDoubleClickEventHandler(OnSecondRangeBarSettingsClick));

            //高さの範囲バーの値を設定
            if (SingletonHolder274.lcp(SingletonHolder133.krs(this)) == 0)
            {
                // A JyukoFilterMax of 0 is treated as unset and replaced by the height bar's
                // Maximum.
                SingletonHolder283.ldh(SingletonHolder133.krs(this), SingletonHolder275.lcr(heightRangeBar));
            }
            // Loads the height bar's values from the Jyuko settings, then applies the same three
            // clamps as for the first bar.
            SingletonHolder277.lcv(heightRangeBar, SingletonHolder272.lcl(SingletonHolder133.krs(this)));
            SingletonHolder278.lcx(heightRangeBar, SingletonHolder274.lcp(SingletonHolder133.krs(this)));
            if (SingletonHolder237.kzs(heightRangeBar) <= 0)
            {
                SingletonHolder277.lcv(heightRangeBar, SingletonHolder279.lcz(heightRangeBar));
            }
            if (SingletonHolder238.kzu(heightRangeBar) <= 0)
            {
                SingletonHolder278.lcx(heightRangeBar, SingletonHolder275.lcr(heightRangeBar));
            }
            if (SingletonHolder238.kzu(heightRangeBar) >= SingletonHolder275.lcr(heightRangeBar))
            {
                SingletonHolder278.lcx(heightRangeBar, SingletonHolder275.lcr(heightRangeBar));
            }
            // Subscribes the change, thumb release and double-click handlers to the height bar.
            SingletonHolder280.ldb(heightRangeBar, new RangeBarValueChangedEventHandler(OnSecondRangeBarChanged));
            SingletonHolder281.ldd(heightRangeBar, new RangeBarThumbMouseUpEventHandler(OnSecondRangeBarThumbMouseUp));
            SingletonHolder282.ldf(heightRangeBar, new RangeBarDoubleClickEventHandler(OnFirstRangeBarSettingsClick));

            //流木のフラグを更新
            SingletonHolder239.kzw(this, SingletonHolder237.kzs(SecondRangeBar), SingletonHolder238.kzu(SecondRangeBar), SingletonHolder237.kzs(heightRangeBar), SingletonHolder238.kzu(heightRangeBar), SingletonHolder237.kzs(rgWidth), SingletonHolder238.kzu(rgWidth), SingletonHolder258.lbj(ryubokuPlot), false);
            // This pass uses rgWidth's current MinValue and MaxValue, before rgWidth is loaded
            // below. It also replaces the color that SetFlagStates chose with the color for a
            // false argument.
            SingletonHolder284.ldj(this, false);

            //３番目の範囲バーの値を設定
            if (SingletonHolder285.ldl(SingletonHolder133.krs(this)) == 0)
            {
                // A YadakaFilterMax of 0 is treated as unset and replaced by rgWidth's Maximum.
                // rgWidth's own bounds are not loaded from ChosaData.
                SingletonHolder286.ldn(SingletonHolder133.krs(this), SingletonHolder275.lcr(rgWidth));
            }
            // Loads rgWidth's values from the Yadaka settings, then applies the same clamps as for
            // the other bars.
            SingletonHolder277.lcv(rgWidth, SingletonHolder287.ldp(SingletonHolder133.krs(this)));
            SingletonHolder278.lcx(rgWidth, SingletonHolder285.ldl(SingletonHolder133.krs(this)));
            if (SingletonHolder237.kzs(rgWidth) <= 0)
            {
                SingletonHolder277.lcv(rgWidth, SingletonHolder279.lcz(rgWidth));
            }
            if (SingletonHolder238.kzu(rgWidth) <= 0)
            {
                SingletonHolder278.lcx(rgWidth, SingletonHolder275.lcr(rgWidth));
            }
            if (SingletonHolder238.kzu(rgWidth) >= SingletonHolder275.lcr(rgWidth))
            {
                SingletonHolder278.lcx(rgWidth, SingletonHolder275.lcr(rgWidth));
            }
            // Subscribes the change, thumb release and double-click handlers to rgWidth.
            SingletonHolder280.ldb(rgWidth, new RangeBarValueChangedEventHandler(OnThirdRangeBarChanged));
            SingletonHolder281.ldd(rgWidth, new RangeBarThumbMouseUpEventHandler(OnThirdRangeBarThumbMouseUp));
            SingletonHolder282.ldf(rgWidth, new RangeBarDoubleClickEventHandler(OnThirdRangeBarSettingsClick));

            //流木のフラグを更新
            SingletonHolder239.kzw(this, SingletonHolder237.kzs(SecondRangeBar), SingletonHolder238.kzu(SecondRangeBar), SingletonHolder237.kzs(heightRangeBar), SingletonHolder238.kzu(heightRangeBar), SingletonHolder237.kzs(rgWidth), SingletonHolder238.kzu(rgWidth), SingletonHolder258.lbj(ryubokuPlot), false);
            // The second pass recomputes every flag now that rgWidth holds its loaded values, so
            // the Yadaka flags match the settings. It then resets the highlight color again.
            SingletonHolder284.ldj(this, false);
        }

        //フラグの状態を範囲バーに適用
        internal void SetFlagStates(bool e, bool x, bool y)
        {
            // The three arguments go to the Chokei, Jyuko and Yadaka bars in that order.
            CheckBoxCheckedSetter.guz(SecondRangeBar, e);
            CheckBoxCheckedSetter.guz(heightRangeBar, x);
            CheckBoxCheckedSetter.guz(rgWidth, y);

            // The color gets a false argument only when e and x are false and y is true. For
            // example, (false, false, true) can show orange if any Ryuboku is special, while
            // (true, false, true) always gives the plain control color.
            SingletonHolder284.ldj(this, e || x || !y);
        }

        //強調表示チェックの色を更新
        internal void UpdateHighlightColor(bool e = false)
        {
            CheckBox checkBox = highlightBox;
            // Reads the chosaData field directly rather than the ChosaData property used elsewhere
            // in this file.
            List<Ryuboku> ryubokuList = MaskBlockReader.gwn(chosaData);

            Color color;
            // Orange requires both at least one Ryuboku that passes IsSpecialRyuboku and a false
            // argument. Otherwise the system control color is used.
            if (ryubokuList.Any(IsSpecialRyuboku) && !e)
            {
                color = SingletonHolder110.kpy();
            }
            else
            {
                color = ImageProvider.haz();
            }

            // Hands the chosen color and highlightBox to ControlVisibilityHelper.gur.
            ControlVisibilityHelper.gur(checkBox, color);
        }

        //範囲バーの値から流木のフラグを設定
        internal void ApplyRyubokuFlags(double e, double x, double y, double z, double @as, double by, bool @do, bool id = true)
        {
            // The loop count comes from GetRyubokuCount, while the elements are indexed from the
            // Ryuboku list. That count must not be larger than the list length.
            int count = InstanceHolder272.jjg(chosaData);

            for (int index1 = 0; index1 < count; index1++)
            {
                Ryuboku ryuboku = RyubokuAccess.gwp(MaskBlockReader.gwn(chosaData), index1);

                // @do is the plot's class mode. In class mode Chokei is an int taken from
                // GetKatuyakuChokei, using the ChosaData UseKatuyakuType cast to KatuyakuType.
                // Otherwise a float value is read directly.
                if (@do)
                {
                    int chokei = ChokeiSelector.hhp(ryuboku, (OwlUtility.KatuyakuType)KatuyakuTypeReader.ikp(SingletonHolder133.krs(this)));
                    // The flag is set only when the first box is checked and the value lies
                    // strictly outside [e, x], so values equal to a bound are not flagged. For
                    // example, e=10 and x=50 flag 55 but not 50. An unchecked box clears the flag
                    // on every Ryuboku.
                    RyubokuFlags.gxl(ryuboku, (Ryuboku.Flag)ResourceTables.GetInt(43), CheckBoxCheckedReader.gux(firstFlagBox) && (chokei < (float)e || chokei > (float)x));
                }
                else
                {
                    float chokei = ChokeiValues.hht(ryuboku);
                    RyubokuFlags.gxl(ryuboku, (Ryuboku.Flag)ResourceTables.GetInt(43), CheckBoxCheckedReader.gux(firstFlagBox) && (chokei < (float)e || chokei > (float)x));
                }

                float jyuko = JyukoValues.hhv(ryuboku);
                // Jyuko bounds are the bar integers multiplied by heightRangeBar.ValueRatio. For
                // example, y=2, z=8 and a ratio of 0.5 give 1..4, so a Jyuko of 4.5 is flagged
                // when secondFlagBox is checked.
                RyubokuFlags.gxl(ryuboku, (Ryuboku.Flag)ResourceTables.GetInt(105), CheckBoxCheckedReader.gux(secondFlagBox) && (jyuko < (float)y * SingletonHolder288.ldr(heightRangeBar) || jyuko > (float)z * SingletonHolder288.ldr(heightRangeBar)));

                float third = SingletonHolder289.ldt(ryuboku);
                // Yadaka uses the same scaled test with rgWidth's ratio, gated by
                // showEmptyCheckBox.
                RyubokuFlags.gxl(ryuboku, (Ryuboku.Flag)ResourceTables.GetInt(187), CheckBoxCheckedReader.gux(showEmptyCheckBox) && (third < (float)@as * SingletonHolder288.ldr(rgWidth) || third > (float)by * SingletonHolder288.ldr(rgWidth)));
            }

            // AllRefresh runs after every flag has been set, so it sees the whole new state.
            SingletonHolder197.kwq(this);

            //テーブルの行を更新
            if (!isInitialized)
            {
                // Row styles are reapplied only while isInitialized is false.
                for (int row = 0; row < RowCountGetter.hqv(GridCellsAccessor.hnj(ryubokuGrid)); row++)
                {
                    SingletonHolder222.kyo(this, ColumnAccessor.hnp(GridCellsAccessor.hnj(ryubokuGrid), row));
                }
                ryubokuGrid.Invalidate(); // Mono は行のスタイルを変えても描き直さない
            }

            //チャートを再描画
            if (id)
            {
                // Only when id is true is the list repopulated and the summary rebuilt. The
                // handlers in this file pass false here.
                SingletonHolder123.kqy(this, false);
                SingletonHolder198.kws(this);
            }
        }

        //流木から杭を追加
        internal void AddKuiToRyuboku(Ryuboku e, int x)
        {
            // The holder carries the target Ryuboku so that its MatchesRyuboku method can serve as
            // the removal predicate below.
            RyubokuHolder holder = SingletonHolder290.ldv();
            holder.Target = e;

            Kui kui = InstanceHolder226.jfs();

            //杭の順番を決定
            int order = 1;
            // Max on an empty sequence throws, so the count check is needed. With no Kui the order
            // is 1, and existing orders 1, 2 and 5 give 6.
            if (InstanceHolder390.jsi(InstanceHolder224.jfo(chosaData)) > 0)
            {
                order = InstanceHolder224.jfo(chosaData).Max(new Func<Kui, int>(GetKuiOrder)) + 1;
            }
            InstanceHolder227.jfu(kui, order);

            //流木の座標を杭に設定
            InstanceHolder228.jfw(kui, InstanceHolder279.jju(holder.Target));
            InstanceHolder229.jfy(kui, InstanceHolder275.jjm(holder.Target));
            // The new Kui takes the Ryuboku's two coordinates and its GroundZ.
            InstanceHolder230.jga(kui, SingletonHolder179.kvg(holder.Target));

            //杭を追加し、流木を削除
            InstanceHolder232.jge(InstanceHolder224.jfo(chosaData), kui);
            // RemoveAll drops every Ryuboku that matches the holder, so more than one can be
            // removed.
            SingletonHolder291.ldx(MaskBlockReader.gwn(chosaData), new Predicate<Ryuboku>(holder.MatchesRyuboku));

            //テーブルの行を削除
            RowRemover.ibl(GridCellsAccessor.hnj(ryubokuGrid), ColumnAccessor.hnp(GridCellsAccessor.hnj(ryubokuGrid), x));
        }
    }

    /// <summary>
    /// Setting Checked this way raises CheckedChanged when the value changes.
    /// </summary>
    internal static class AutoCheckSetter { internal static void guv(CheckBox checkBox, bool value) { checkBox.Checked = value; } }
    internal static class ChokeiSelector { internal static int hhp(Ryuboku ryuboku, OwlUtility.KatuyakuType katuyakuType) { return ryuboku.GetKatuyakuChokei(katuyakuType); } }
    internal static class GridCellsAccessor { internal static DataGridViewRowCollection hnj(DataGridView grid) { return grid.Rows; } }
    internal static class ColumnAccessor { internal static DataGridViewRow hnp(DataGridViewRowCollection rows, int index) { return rows[index]; } }
    /// <summary>
    /// Compares two object references with !=, so with null on the right it works as a null check.
    /// </summary>
    internal static class DesignTime { internal static bool gvr(object left, object right) { return left != right; } }
    internal static class ImageProvider { internal static Color haz() { return SystemColors.Control; } }
    /// <summary>
    /// Takes the PointF by ref because it is a struct. Callers must still store the point back into
    /// its list.
    /// </summary>
    internal static class InstanceHolder206 { internal static void jee(ref PointF point, float value) { point.X = value; } }
    internal static class InstanceHolder207 { internal static void jeg(ref PointF point, float value) { point.Y = value; } }
    internal static class JyukoValues { internal static float hhv(Ryuboku ryuboku) { return ryuboku.Jyuko; } }
    /// <summary>
    /// Sets the flag or clears it according to value, so one call covers both cases.
    /// </summary>
    internal static class RyubokuFlags { internal static void gxl(Ryuboku ryuboku, Ryuboku.Flag flag, bool value) { ryuboku.SetStatusFlag(flag, value); } }
    internal static class RyubokuValidator { internal static bool hgn(Ryuboku ryuboku) { return ryuboku.IsFilter(); } }
    internal static class SingletonHolder120 { internal static void kqs(ToolStripMenuItem item, bool value) { item.Checked = value; } }
    internal static class SingletonHolder123 { internal static void kqy(OWLRyubokuChart chart, bool isDisplayCheckChanged) { chart.PopulateRyubokuList(isDisplayCheckChanged); } }
    internal static class SingletonHolder129 { internal static void krk(OWLRyubokuChart chart, bool value) { chart.IsEdited = value; } }
    internal static class SingletonHolder133 { internal static ChosaData krs(OWLRyubokuChart chart) { return chart.ChosaData; } }
    internal static class SingletonHolder179 { internal static float kvg(Ryuboku ryuboku) { return ryuboku.GroundZ; } }
    internal static class SingletonHolder194 { internal static Control kwk(DataGridView grid) { return grid.EditingControl; } }
    internal static class SingletonHolder198 { internal static void kws(OWLRyubokuChart chart) { chart.BuildSummaryItems(); } }
    internal static class SingletonHolder222 { internal static void kyo(OWLRyubokuChart chart, DataGridViewRow row) { chart.ApplyRowStyle(row); } }
    internal static class SingletonHolder237 { internal static int kzs(RangeBar bar) { return bar.MinValue; } }
    internal static class SingletonHolder238 { internal static int kzu(RangeBar bar) { return bar.MaxValue; } }
    internal static class SingletonHolder239 { internal static void kzw(OWLRyubokuChart chart, double chokeiMin, double chokeiMax, double jyukoMin, double jyukoMax, double yadakaMin, double yadakaMax, bool isClassMode, bool redraw) { chart.ApplyRyubokuFlags(chokeiMin, chokeiMax, jyukoMin, jyukoMax, yadakaMin, yadakaMax, isClassMode, redraw); } }
    /// <summary>
    /// Returns the geometry's Coordinates array, which MapRotate edits element by element.
    /// </summary>
    internal static class SingletonHolder249 { internal static NetTopologySuite.Geometries.Coordinate[] laq(NetTopologySuite.Geometries.Geometry geometry) { return geometry.Coordinates; } }
    internal static class SingletonHolder258 { internal static bool lbj(OWLRyubokuPlot plot) { return plot.IsClassMode; } }
    internal static class SingletonHolder267 { internal static void lcb(RangeBar bar, int value) { bar.Minimum = value; } }
    internal static class SingletonHolder270 { internal static void lch(RangeBar bar, int value) { bar.Maximum = value; } }
    internal static class SingletonHolder275 { internal static int lcr(RangeBar bar) { return bar.Maximum; } }
    internal static class SingletonHolder276 { internal static void lct(ChosaData data, int value) { data.ChokeiFilterMax = value; } }
    internal static class SingletonHolder277 { internal static void lcv(RangeBar bar, int value) { bar.MinValue = value; } }
    internal static class SingletonHolder278 { internal static void lcx(RangeBar bar, int value) { bar.MaxValue = value; } }
    internal static class SingletonHolder279 { internal static int lcz(RangeBar bar) { return bar.Minimum; } }
    internal static class SingletonHolder283 { internal static void ldh(ChosaData data, int value) { data.JyukoFilterMax = value; } }
    internal static class SingletonHolder284 { internal static void ldj(OWLRyubokuChart chart, bool value) { chart.UpdateHighlightColor(value); } }
    internal static class SingletonHolder286 { internal static void ldn(ChosaData data, int value) { data.YadakaFilterMax = value; } }
    internal static class SingletonHolder288 { internal static double ldr(RangeBar bar) { return bar.ValueRatio; } }
    internal static class ju { internal static void gzv(OWLRyubokuPlot plot) { plot.Refresh(); } }
    internal static class kb { internal static void haj(Control control) { control.Refresh(); } }
    internal static class pj { internal static string hkp(OWLManager.TreeNodeItem.OWLNode node) { return node.GetPhysicalPath(); } }
    internal static class uz { internal static DialogResult hvv(Form form) { return form.ShowDialog(); } }
    /// <summary>
    /// Adapts the out parameters of RotatePoint to ref parameters, so callers can reuse one pair of
    /// variables across loops.
    /// </summary>
    internal static class SingletonHolder245 { internal static void lai(double x, double y, double angle, ref double posX, ref double posY) { CommonUtil.RotatePoint(x, y, angle, out posX, out posY); } }
    internal static class PlotFirstLineReader { internal static NetTopologySuite.Geometries.Polygon hap(OWLRyubokuPlot plot) { return plot.ReferencePolygon; } }
    internal static class PlotSecondLineReader { internal static NetTopologySuite.Geometries.Geometry gvp(OWLRyubokuPlot plot) { return plot.Geometry; } }
    internal static class SingletonHolder250 { internal static List<PointF> las(OWLRyubokuPlot plot) { return plot.Vertices; } }
    internal static class PointListCounter { internal static int gtz(List<VertexList> list) { return list.Count; } }
    internal static class SingletonHolder256 { internal static void lbf(OWLRyubokuChart chart, bool isSetExtent, bool isRedraw) { chart.UpdatePlotView(isSetExtent, isRedraw); } }
    internal static class PanelToggleHelper { internal static void hif(Control control) { control.Hide(); } }
    internal static class InstanceHolder80 { internal static void ium(Control control) { control.Show(); } }
    internal static class RangeBarResetHelper { internal static void haj(Control control) { control.Refresh(); } }
    internal static class SingletonHolder257 { internal static void lbh(ChosaData data, bool value) { data.IsEnableChokeiFilter = value; } }
    /// <summary>
    /// The three booleans reach SetFlagStates in Chokei, Jyuko and Yadaka order.
    /// </summary>
    internal static class SingletonHolder259 { internal static void lbl(OWLRyubokuChart chart, bool chokei, bool jyuko, bool yadaka) { chart.SetFlagStates(chokei, jyuko, yadaka); } }
    internal static class SingletonHolder260 { internal static void lbn(ChosaData data, bool value) { data.IsEnableJyukoFilter = value; } }
    internal static class SingletonHolder261 { internal static void lbp(ChosaData data, bool value) { data.IsEnableYadakaFilter = value; } }
    internal static class SingletonHolder262 { internal static bool lbr(ChosaData data) { return data.IsEnableChokeiFilter; } }
    internal static class SingletonHolder263 { internal static bool lbt(ChosaData data) { return data.IsEnableJyukoFilter; } }
    internal static class SingletonHolder264 { internal static bool lbv(ChosaData data) { return data.IsEnableYadakaFilter; } }
    internal static class SingletonHolder265 { internal static int lbx(ChosaData data) { return data.ChokeiFilterMinimum; } }
    internal static class SingletonHolder266 { internal static int lbz(ChosaData data) { return data.ChokeiFilterMin; } }
    internal static class SingletonHolder268 { internal static int lcd(ChosaData data) { return data.ChokeiFilterMaximum; } }
    internal static class SingletonHolder269 { internal static int lcf(ChosaData data) { return data.ChokeiFilterMax; } }
    internal static class SingletonHolder271 { internal static int lcj(ChosaData data) { return data.JyukoFilterMinimum; } }
    internal static class SingletonHolder272 { internal static int lcl(ChosaData data) { return data.JyukoFilterMin; } }
    internal static class SingletonHolder273 { internal static int lcn(ChosaData data) { return data.JyukoFilterMaximum; } }
    internal static class SingletonHolder274 { internal static int lcp(ChosaData data) { return data.JyukoFilterMax; } }
    internal static class SingletonHolder280 { internal static void ldb(RangeBar bar, RangeBarValueChangedEventHandler handler) { bar.RangeBarValueChanged += handler; } }
    internal static class SingletonHolder281 { internal static void ldd(RangeBar bar, RangeBarThumbMouseUpEventHandler handler) { bar.ThumbMouseUp += handler; } }
    internal static class SingletonHolder282 { internal static void ldf(RangeBar bar, RangeBarDoubleClickEventHandler handler) { bar.RangeBarDoubleClick += handler; } }
    internal static class SingletonHolder285 { internal static int ldl(ChosaData data) { return data.YadakaFilterMax; } }
    internal static class SingletonHolder287 { internal static int ldp(ChosaData data) { return data.YadakaFilterMin; } }
    internal static class SingletonHolder110 { internal static Color kpy() { return Color.Orange; } }
    internal static class InstanceHolder272 { internal static int jjg(ChosaData data) { return data.GetRyubokuCount(); } }
    internal static class KatuyakuTypeReader { internal static int ikp(ChosaData data) { return data.UseKatuyakuType; } }
    internal static class SingletonHolder289 { internal static float ldt(Ryuboku ryuboku) { return ryuboku.Yadaka; } }
    internal static class SingletonHolder197 { internal static void kwq(OWLRyubokuChart chart) { chart.AllRefresh(); } }
    internal static class RowCountGetter { internal static int hqv(DataGridViewRowCollection rows) { return rows.Count; } }
    internal static class SingletonHolder290 { internal static OWLRyubokuChart.RyubokuHolder ldv() { return new OWLRyubokuChart.RyubokuHolder(); } }
    internal static class InstanceHolder227 { internal static void jfu(Kui kui, int value) { kui.KuiId = value; } }
    internal static class InstanceHolder230 { internal static void jga(Kui kui, float value) { kui.GroundZ = value; } }
    /// <summary>
    /// Returns how many items were removed. AddKuiToRyuboku ignores this count.
    /// </summary>
    internal static class SingletonHolder291 { internal static int ldx(List<Ryuboku> list, Predicate<Ryuboku> match) { return list.RemoveAll(match); } }
    /// <summary>
    /// Removes the given row object from the collection, not a row by index.
    /// </summary>
    internal static class RowRemover { internal static void ibl(DataGridViewRowCollection rows, DataGridViewRow row) { rows.Remove(row); } }
}
