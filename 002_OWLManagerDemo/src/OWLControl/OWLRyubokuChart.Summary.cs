/*
 * Tallies the Ryuboku entries of chosaData into counts, sums, averages and ratios, and writes them
 * as text into the value column of the option list view; small helpers also set grid check marks,
 * enable the editing controls and repaint the control. BuildSummaryItems works in two passes.
 * First it derives a ratio from chartRatio and accumulates totals over the Ryuboku that pass the
 * map-range and flag filters. Then it walks the list items, matches each item's OptionItemModel
 * name against resource strings, and formats the matching figure. Role membership and
 * histgramCheckBox decide which Zaiseki variant each item shows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using OWLManager;
using OWLManager.Acquisition;
using OWLManager.OptionItem;
using OWLManager.UT;
using System.Windows.Forms.DataVisualization.Charting;
namespace OWLManager.OWLControl
{
    public partial class OWLRyubokuChart : UserControl
    {
        /// <summary>
        /// 一覧の龍伏木の選択状態を設定する
        /// </summary>
        internal void SetSelection(bool select)
        {
            // Every grid row's Tag must hold a Ryuboku, because the cast throws
            // InvalidCastException for any other object; each row is passed to
            // SetCheckBoxForDatagrid with the same check state.
            for (int i = 0; i < this.ryubokuGrid.Rows.Count; i++)
            {
                Ryuboku ryuboku = (Ryuboku)this.ryubokuGrid.Rows[i].Tag;
                this.SetCheckBoxForDatagrid(ryuboku, select);
            }
        }

        /// <summary>
        /// 操作部品の有効状態を設定する
        /// @param flag
        /// </summary>
        internal void SetControlsEnabled(bool flag)
        {
            // gridCheckBox2 does not follow flag. It follows whether gridCheckBox is checked, so
            // it can stay enabled while the other controls are disabled.
            this.gridCheckBox.Enabled = flag;
            this.gridCheckBox2.Enabled = this.gridCheckBox.Checked;
            this.exportButton.Enabled = flag;
            this.editButton.Enabled = flag;
            this.applyButton.Enabled = flag;
        }

        /// <summary>
        /// 画面を更新する
        /// </summary>
        public void AllRefresh()
        {
            // Invalidate(true) marks this control and all its children for repainting, and Refresh
            // then paints them at once instead of waiting for the message loop.
            this.Invalidate(true);
            this.Refresh();
        }

        /// <summary>
        /// 集計値を一覧に表示する
        /// </summary>
        internal void BuildSummaryItems()
        {
            // Fetched once and reused for every role check while the list items are walked below.
            RoleManager roleManager = RoleManager.GetInstance();

            float ratio = (float)this.chartRatio;
            // Adding an offset, scaling, casting to int and dividing snaps the ratio to a fixed
            // step. The int cast truncates toward zero, so a scaled value of 123.9 becomes 123
            // before the division. The divisor is a float, so the division is not integer
            // division.
            ratio = (int)((ratio + ResourceTables.GetDouble(2)) * ResourceTables.GetDouble(3)) / ResourceTables.GetFloat(4);
            // scaledRatio is the divisor for every per-ratio figure below (density and the
            // per-ratio Zaiseki and dictionary totals); ratio itself is only displayed.
            float scaledRatio = ratio / ResourceTables.GetFloat(25);

            float chokeiSum = 0;
            float katuyakuChokeiSum = 0;
            float kenteiZaisekiSum = 0;
            float kenteiRiyoZaisekiSum = 0;
            float zaisekiSum = 0;
            float riyoZaisekiSum = 0;
            float jyukoSum = 0;
            float edakaSum = 0;
            int kenteiCount = 0;
            int count = 0;
            int kosonCount = 0;
            float kosonZaisekiSum = 0;
            float kosonRiyoZaisekiSum = 0;
            int byochugaiCount = 0;
            float byochugaiZaisekiSum = 0;
            float byochugaiRiyoZaisekiSum = 0;
            Dictionary<string, float> dic1 = new Dictionary<string, float>();
            Dictionary<string, float> dic2 = new Dictionary<string, float>();
            // Tested after the snapping, so a small positive chartRatio that snaps to 0 still
            // counts as having no ratio, and every ratio-dependent item then shows the placeholder
            // string.
            bool hasRatio = ratio > 0;
            OptionsModel optionsModel;
            OptionItemsModel optionList;

            // The loop takes its bound from GetRyubokuCount but indexes GetRyubokuList, so both
            // must describe the same list.
            int ryubokuCount = this.chosaData.GetRyubokuCount();
            for (int i = 0; i < ryubokuCount; i++)
            {
                Ryuboku ryuboku = this.chosaData.GetRyubokuList()[i];
                // 地図で範囲を選択していれば、範囲内の立木を集計する
                if (this.ryubokuPlot.ReferencePolygon != null && !this.IsTargetRyuboku(ryuboku))
                {
                    continue;
                }
                // Entries that are filtered, deleted, reflectors or of jyusyu FUMEI add to no
                // figure at all, not even to the two per-jyusyu dictionaries.
                if (!ryuboku.IsFilter() && !ryuboku.IsDeleted && !ryuboku.IsReflector() && ryuboku.GetJyusyu() != Const.RYUBOKU_JYUSHU_FUMEI)
                {
                    // Only NORMAL and BYOCHUGAI entries feed count and the main sums, so the
                    // averages and the per-ratio density leave out KOSON and any other status.
                    if (ryuboku.GetStatus() == Const.RYUBOKU_STATUS_NORMAL || ryuboku.GetStatus() == Const.RYUBOKU_STATUS_BYOCHUGAI)
                    {
                        chokeiSum += ryuboku.Chokei;
                        katuyakuChokeiSum += ryuboku.GetKatuyakuChokei((OwlUtility.KatuyakuType)this.chosaData.UseKatuyakuType);
                        jyukoSum += ryuboku.Jyuko;
                        edakaSum += ryuboku.GetEdaka();
                        zaisekiSum += ryuboku.GetZaiseki();
                        riyoZaisekiSum += ryuboku.GetRiyoZaiseki();
                        count++;

                        // BYOCHUGAI entries count twice: once in the main sums above and once
                        // here. This keeps byochugaiCount at or below count.
                        if (ryuboku.GetStatus() == Const.RYUBOKU_STATUS_BYOCHUGAI)
                        {
                            byochugaiZaisekiSum += ryuboku.GetZaiseki();
                            byochugaiRiyoZaisekiSum += ryuboku.GetRiyoZaiseki();
                            byochugaiCount++;
                        }

                        // The kentei figures are gathered only inside the NORMAL/BYOCHUGAI branch,
                        // so kenteiCount can never exceed count.
                        if (ryuboku.IsKyokai())
                        {
                            kenteiZaisekiSum += ryuboku.GetZaiseki();
                            kenteiRiyoZaisekiSum += ryuboku.GetRiyoZaiseki();
                            kenteiCount++;
                        }
                    }
                    else if (ryuboku.GetStatus() == Const.RYUBOKU_STATUS_KOSON)
                    {
                        kosonZaisekiSum += ryuboku.GetZaiseki();
                        kosonRiyoZaisekiSum += ryuboku.GetRiyoZaiseki();
                        kosonCount++;
                    }

                    // GetJyusyu is used as a 1-based index into RyubokuItems, so code 1 maps to
                    // RyubokuItems[0]; a code of 0 or above the item count would throw. This runs
                    // for every status that passed the flag filter, KOSON included.
                    string jyusyuName = this.RyubokuItems[ryuboku.GetJyusyu() - 1].ToString();
                    if (dic1.ContainsKey(jyusyuName))
                    {
                        // dic1 accumulates GetZ5 per jyusyu name. Two codes whose items print the
                        // same text share one key.
                        dic1[jyusyuName] = dic1[jyusyuName] + ryuboku.GetZ5();
                    }
                    else
                    {
                        dic1.Add(jyusyuName, ryuboku.GetZ5());
                    }
                    if (dic2.ContainsKey(jyusyuName))
                    {
                        // dic2 accumulates GetMenseki per jyusyu name in the same way as dic1.
                        dic2[jyusyuName] = dic2[jyusyuName] + ryuboku.GetMenseki();
                    }
                    else
                    {
                        dic2.Add(jyusyuName, ryuboku.GetMenseki());
                    }
                }
            }

            int roundScale = ResourceTables.GetInt(102);
            // Only the two main Zaiseki sums are rounded here, after the loop. The kentei, KOSON
            // and BYOCHUGAI sums stay unrounded, so the ratio items below divide an unrounded part
            // by a rounded whole.
            zaisekiSum = (float)(int)((zaisekiSum + ResourceTables.GetDouble(5)) * roundScale) / (float)roundScale;
            riyoZaisekiSum = (float)(int)((riyoZaisekiSum + ResourceTables.GetDouble(5)) * roundScale) / (float)roundScale;

            optionsModel = OptionModelManager.GetInstance().GetOptionsModel(Const.OPTION_DATA_MODEL_CHOSA_DATA);
            optionList = optionsModel.GetItemsModel(Const.OPTION_DATA_ITEM_MODEL_DEFAULT_ITEM_LIST);

            // Digit settings for formatting come from the first Ryuboku in the list, whether or
            // not it passed the filters. With an empty list, a default-constructed Ryuboku
            // supplies them.
            Ryuboku ryuboku_check = new Ryuboku();
            if (this.chosaData.GetRyubokuList().Count > 0)
            {
                ryuboku_check = this.chosaData.GetRyubokuList()[0];
            }

            // Each item is matched against the names in the chain below in order, and the first
            // match decides the text; a name that matches none leaves str null.
            for (int i = 0; i < this.currentListItem.ListView.Items.Count; i++)
            {
                ListViewItem item = this.currentListItem.ListView.Items[i];
                // The value is written to the second column, so each item needs at least two
                // subitems.
                ListViewItem.ListViewSubItem subitem = item.SubItems[1];
                // Each item's Tag must be an OptionItemModel, and its Name is compared with
                // resource strings rather than with fixed literals.
                string opname = ((OptionItemModel)item.Tag).Name;

                string str = null;

                if (opname.Equals(StringResources.GetString(8172)))
                {
                    if (hasRatio)
                    {
                        // With no ratio, this item and the other ratio-dependent items show the
                        // placeholder string 22739 instead of a number.
                        str = ratio.ToString(StringResources.GetString(8147));
                    }
                    else
                    {
                        str = StringResources.GetString(22739);
                    }
                }
                else if (opname.Equals(StringResources.GetString(8158)))
                {
                    str = StringResources.GetString(22739);
                    // The area is shown only when a ratio exists and the area is not negative.
                    // Otherwise the placeholder set just above stays. GetSummaryValue is read
                    // twice here.
                    if (hasRatio && this.GetSummaryValue() >= 0)
                    {
                        float value = this.GetSummaryValue();
                        str = value.ToString(StringResources.GetString(8147));
                    }
                }
                else if (opname.Equals(StringResources.GetString(8140)))
                {
                    if (hasRatio)
                    {
                        str = count.ToString();
                    }
                    else
                    {
                        str = StringResources.GetString(22739);
                    }
                }
                else if (opname.Equals(StringResources.GetString(7736)))
                {
                    if (hasRatio)
                    {
                        // Trees per unit of scaledRatio. For example, 40 counted trees and a
                        // scaledRatio of 0.5 give 80.
                        float density = count / scaledRatio;
                        str = density.ToString(StringResources.GetString(7701));
                    }
                    else
                    {
                        str = StringResources.GetString(22739);
                    }
                }
                else if (opname.Equals(StringResources.GetString(7696)))
                {
                    // The Zaiseki items come in pairs. Without the verify role, the plain variant
                    // is filled only while histgramCheckBox is unchecked. When the condition
                    // fails, str stays null and the item keeps its previous text instead of being
                    // cleared.
                    if (roleManager.HasRole(RoleManager.ROLE_ENABLE_VERIFY) || !this.histgramCheckBox.Checked)
                    {
                        if (hasRatio)
                        {
                            float value = (float)zaisekiSum / scaledRatio;
                            // The format string is resource 28940 followed by ZaisekiDigit, so the
                            // number of decimals follows ryuboku_check.
                            str = value.ToString(StringResources.GetString(28940) + ryuboku_check.ZaisekiDigit);
                        }
                        else
                        {
                            str = StringResources.GetString(22739);
                        }
                    }
                }
                else if (opname.Equals(StringResources.GetString(7681)))
                {
                    // The Riyo variant uses the opposite checkbox test, so without the verify role
                    // exactly one item of each pair is refreshed.
                    if (roleManager.HasRole(RoleManager.ROLE_ENABLE_VERIFY) || this.histgramCheckBox.Checked)
                    {
                        if (hasRatio)
                        {
                            float value = (float)riyoZaisekiSum / scaledRatio;
                            str = value.ToString(StringResources.GetString(28940) + ryuboku_check.ZaisekiDigit);
                        }
                        else
                        {
                            str = StringResources.GetString(22739);
                        }
                    }
                }
                else if (opname.Equals(StringResources.GetString(7783)))
                {
                    if (roleManager.HasRole(RoleManager.ROLE_ENABLE_VERIFY) || !this.histgramCheckBox.Checked)
                    {
                        if (count > 0)
                        {
                            // The average is rounded with OwlUtility.Round to ChokeiDigit before
                            // it is formatted with the same digit count. The count > 0 guard
                            // prevents a division by zero.
                            float average = chokeiSum / count;
                            float value = OwlUtility.Round(average, ryuboku_check.ChokeiDigit);
                            str = value.ToString(StringResources.GetString(28940) + ryuboku_check.ChokeiDigit);
                        }
                        else
                        {
                            str = StringResources.GetString(22739);
                        }
                    }
                }
                else if (opname.Equals(StringResources.GetString(7764)))
                {
                    if (roleManager.HasRole(RoleManager.ROLE_ENABLE_VERIFY) || this.histgramCheckBox.Checked)
                    {
                        if (count > 0)
                        {
                            // Same as the plain Chokei average, but over the katuyaku values
                            // collected with chosaData's UseKatuyakuType.
                            float average = katuyakuChokeiSum / count;
                            float value = OwlUtility.Round(average, ryuboku_check.ChokeiDigit);
                            str = value.ToString(StringResources.GetString(28940) + ryuboku_check.ChokeiDigit);
                        }
                        else
                        {
                            str = StringResources.GetString(22739);
                        }
                    }
                }
                else if (opname.Equals(StringResources.GetString(7754)))
                {
                    // The Jyuko and Edaka averages are not gated by role or checkbox; their only
                    // guard is count > 0.
                    if (count > 0)
                    {
                        float value = jyukoSum / count;
                        str = value.ToString(StringResources.GetString(28940) + ryuboku_check.JyukoDigit);
                    }
                    else
                    {
                        str = StringResources.GetString(22739);
                    }
                }
                else if (opname.Equals(StringResources.GetString(7866)))
                {
                    if (count > 0)
                    {
                        float value = edakaSum / count;
                        str = value.ToString(StringResources.GetString(28940) + ryuboku_check.EdashitakoDigit);
                    }
                    else
                    {
                        str = StringResources.GetString(22739);
                    }
                }
                else if (opname.Equals(StringResources.GetString(7831)))
                {
                    if (roleManager.HasRole(RoleManager.ROLE_ENABLE_VERIFY) || !this.histgramCheckBox.Checked)
                    {
                        if (hasRatio)
                        {
                            // Unlike the per-ratio item, this prints the rounded total itself, but
                            // it still needs a ratio to be shown.
                            str = zaisekiSum.ToString(StringResources.GetString(28940) + ryuboku_check.ZaisekiDigit);
                        }
                        else
                        {
                            str = StringResources.GetString(22739);
                        }
                    }
                }
                else if (opname.Equals(StringResources.GetString(7811)))
                {
                    if (roleManager.HasRole(RoleManager.ROLE_ENABLE_VERIFY) || this.histgramCheckBox.Checked)
                    {
                        if (hasRatio)
                        {
                            str = riyoZaisekiSum.ToString(StringResources.GetString(28940) + ryuboku_check.ZaisekiDigit);
                        }
                        else
                        {
                            str = StringResources.GetString(22739);
                        }
                    }
                }
                else if (opname.Equals(StringResources.GetString(7908)))
                {
                    // A zero count shows the placeholder rather than "0"; the KOSON and BYOCHUGAI
                    // counts below do the same.
                    if (kenteiCount > 0)
                    {
                        str = kenteiCount.ToString();
                    }
                    else
                    {
                        str = StringResources.GetString(22739);
                    }
                }
                else if (opname.Equals(StringResources.GetString(7888)))
                {
                    if (kenteiCount > 0)
                    {
                        // kenteiCount > 0 implies count > 0, so the denominator is never zero. The
                        // quotient is scaled by resource factor 27 before formatting.
                        float value = (float)kenteiCount / (float)count * ResourceTables.GetFloat(27);
                        str = value.ToString(StringResources.GetString(8147));
                    }
                    else
                    {
                        str = StringResources.GetString(22739);
                    }
                }
                else if (opname.Equals(StringResources.GetString(7886)))
                {
                    if (kenteiCount > 0)
                    {
                        // This is the kentei share of the rounded zaisekiSum, scaled by the same
                        // factor 27 as the count share.
                        float value = (float)kenteiZaisekiSum / (float)zaisekiSum * ResourceTables.GetFloat(27);
                        str = value.ToString(StringResources.GetString(8147));
                    }
                    else
                    {
                        str = StringResources.GetString(22739);
                    }
                }
                else if (opname.Equals(StringResources.GetString(7460)))
                {
                    if (roleManager.HasRole(RoleManager.ROLE_ENABLE_VERIFY) || !this.histgramCheckBox.Checked)
                    {
                        if (kenteiCount > 0)
                        {
                            // The kentei Zaiseki totals use the same pairing of role and checkbox
                            // as the main Zaiseki items.
                            str = kenteiZaisekiSum.ToString(StringResources.GetString(28940) + ryuboku_check.ZaisekiDigit);
                        }
                        else
                        {
                            str = StringResources.GetString(22739);
                        }
                    }
                }
                else if (opname.Equals(StringResources.GetString(7454)))
                {
                    if (roleManager.HasRole(RoleManager.ROLE_ENABLE_VERIFY) || this.histgramCheckBox.Checked)
                    {
                        if (kenteiCount > 0)
                        {
                            str = kenteiRiyoZaisekiSum.ToString(StringResources.GetString(28940) + ryuboku_check.ZaisekiDigit);
                        }
                        else
                        {
                            str = StringResources.GetString(22739);
                        }
                    }
                }
                else if (opname.Equals(StringResources.GetString(7537)))
                {
                    if (kosonCount > 0)
                    {
                        str = kosonCount.ToString();
                    }
                    else
                    {
                        str = StringResources.GetString(22739);
                    }
                }
                else if (opname.Equals(StringResources.GetString(7531)))
                {
                    if (roleManager.HasRole(RoleManager.ROLE_ENABLE_VERIFY) || !this.histgramCheckBox.Checked)
                    {
                        if (kosonCount > 0)
                        {
                            // KOSON totals come only from KOSON entries, which are not part of
                            // count or the main sums.
                            str = kosonZaisekiSum.ToString(StringResources.GetString(28940) + ryuboku_check.ZaisekiDigit);
                        }
                        else
                        {
                            str = StringResources.GetString(22739);
                        }
                    }
                }
                else if (opname.Equals(StringResources.GetString(7491)))
                {
                    if (roleManager.HasRole(RoleManager.ROLE_ENABLE_VERIFY) || this.histgramCheckBox.Checked)
                    {
                        if (kosonCount > 0)
                        {
                            str = kosonRiyoZaisekiSum.ToString(StringResources.GetString(28940) + ryuboku_check.ZaisekiDigit);
                        }
                        else
                        {
                            str = StringResources.GetString(22739);
                        }
                    }
                }
                else if (opname.Equals(StringResources.GetString(7584)))
                {
                    if (byochugaiCount > 0)
                    {
                        str = byochugaiCount.ToString();
                    }
                    else
                    {
                        str = StringResources.GetString(22739);
                    }
                }
                else if (opname.Equals(StringResources.GetString(7578)))
                {
                    if (roleManager.HasRole(RoleManager.ROLE_ENABLE_VERIFY) || !this.histgramCheckBox.Checked)
                    {
                        if (byochugaiCount > 0)
                        {
                            // The BYOCHUGAI totals are also included in zaisekiSum and
                            // riyoZaisekiSum, because those entries pass through the main branch.
                            str = byochugaiZaisekiSum.ToString(StringResources.GetString(28940) + ryuboku_check.ZaisekiDigit);
                        }
                        else
                        {
                            str = StringResources.GetString(22739);
                        }
                    }
                }
                else if (opname.Equals(StringResources.GetString(7666)))
                {
                    if (roleManager.HasRole(RoleManager.ROLE_ENABLE_VERIFY) || this.histgramCheckBox.Checked)
                    {
                        if (byochugaiCount > 0)
                        {
                            str = byochugaiRiyoZaisekiSum.ToString(StringResources.GetString(28940) + ryuboku_check.ZaisekiDigit);
                        }
                        else
                        {
                            str = StringResources.GetString(22739);
                        }
                    }
                }
                else if (opname.Equals(StringResources.GetString(7635)))
                {
                    if (byochugaiCount > 0)
                    {
                        // byochugaiCount is always at most count, so this share stays within 0 to
                        // 1 before scaling by factor 27.
                        float value = (float)byochugaiCount / (float)count * ResourceTables.GetFloat(27);
                        str = value.ToString(StringResources.GetString(8147));
                    }
                    else
                    {
                        str = StringResources.GetString(22739);
                    }
                }
                else if (opname.Equals(StringResources.GetString(7631)))
                {
                    if (byochugaiCount > 0)
                    {
                        // The BYOCHUGAI Zaiseki share divides an unrounded part by the rounded
                        // zaisekiSum.
                        float value = (float)byochugaiZaisekiSum / (float)zaisekiSum * ResourceTables.GetFloat(27);
                        str = value.ToString(StringResources.GetString(8147));
                    }
                    else
                    {
                        str = StringResources.GetString(22739);
                    }
                }
                else if (opname.Equals(StringResources.GetString(7203)))
                {
                    if (hasRatio)
                    {
                        float total = 0;
                        // Summing every dictionary value gives the Z5 total across all jyusyu, so
                        // the grouping by name has no effect on this figure. The total is then
                        // divided by resource factor 20.
                        foreach (KeyValuePair<string, float> value in dic1)
                        {
                            total += value.Value;
                        }
                        float zyuseki = total / ResourceTables.GetFloat(20);
                        str = zyuseki.ToString(StringResources.GetString(28940) + ryuboku_check.RituDigit);
                    }
                    else
                    {
                        str = StringResources.GetString(22739);
                    }
                }
                else if (opname.Equals(StringResources.GetString(7189)))
                {
                    if (hasRatio)
                    {
                        float total = 0;
                        // This is the same total as the dic1 item, but over the GetMenseki values.
                        foreach (KeyValuePair<string, float> value in dic2)
                        {
                            total += value.Value;
                        }
                        float zyuseki = total / ResourceTables.GetFloat(20);
                        str = zyuseki.ToString(StringResources.GetString(28940) + ryuboku_check.RituDigit);
                    }
                    else
                    {
                        str = StringResources.GetString(22739);
                    }
                }
                else if (opname.Equals(StringResources.GetString(7180)))
                {
                    if (hasRatio)
                    {
                        float total = 0;
                        foreach (KeyValuePair<string, float> value in dic1)
                        {
                            total += value.Value;
                        }
                        // The per-ratio variant divides by scaledRatio first and by factor 20
                        // second. For example, a total of 10 with a scaledRatio of 2 becomes 5
                        // before the second division.
                        total /= scaledRatio;
                        float zyuseki = total / ResourceTables.GetFloat(20);
                        str = zyuseki.ToString(StringResources.GetString(28940) + ryuboku_check.RituDigit);
                    }
                    else
                    {
                        str = StringResources.GetString(22739);
                    }
                }
                else if (opname.Equals(StringResources.GetString(7293)))
                {
                    if (hasRatio)
                    {
                        float total = 0;
                        foreach (KeyValuePair<string, float> value in dic2)
                        {
                            total += value.Value;
                        }
                        // This is the per-ratio variant of the dic2 total, divided in the same
                        // order as the dic1 variant.
                        total /= scaledRatio;
                        float zyuseki = total / ResourceTables.GetFloat(20);
                        str = zyuseki.ToString(StringResources.GetString(28940) + ryuboku_check.RituDigit);
                    }
                    else
                    {
                        str = StringResources.GetString(22739);
                    }
                }

                // A null str means no name matched, or the role and checkbox test failed, and in
                // both cases the existing cell text is left unchanged.
                if (str != null)
                {
                    subitem.Text = str;
                }
            }
            // Repaints chosaInfoListView after every cell has been written.
            this.chosaInfoListView.Refresh();
        }

        /// <summary>
        /// 地図で選択した範囲の面積（未選択は負の値）
        /// </summary>
        private float GetSummaryValue()
        {
            // A negative value means no area is selected, and BuildSummaryItems then shows its
            // placeholder.
            return (float)this.chosaData.SelectedFeatureArea;
        }
    }
}
