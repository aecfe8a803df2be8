using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NetTopologySuite.Geometries;
using OWLManager.Acquisition;

namespace OWLManager.OWLControl
{
    public partial class OWLRyubokuChart : UserControl
    {
        /// <summary>
        /// 地図の範囲選択：範囲を描くモードのメニュー、選択の終わりと解除、調査データに残した範囲の表示
        /// </summary>
        private void InitializeAreaSelection(ContextMenuStrip contextMenu)
        {
            ToolStripMenuItem areaItem = new ToolStripMenuItem("範囲を選択");
            areaItem.DropDownItems.Add("矩形", null, delegate { ryubokuPlot.SetAreaSelectMode(OWLRyubokuPlot.MouseMode.RECTANGLE); });
            areaItem.DropDownItems.Add("円", null, delegate { ryubokuPlot.SetAreaSelectMode(OWLRyubokuPlot.MouseMode.CIRCLE); });
            areaItem.DropDownItems.Add("多角形", null, delegate { ryubokuPlot.SetAreaSelectMode(OWLRyubokuPlot.MouseMode.POLYGON); });
            areaItem.DropDownItems.Add("矩形（幅と高さを入力）", null, delegate { ryubokuPlot.SetAreaSelectMode(OWLRyubokuPlot.MouseMode.Area_Rectangle); });
            areaItem.DropDownItems.Add("円（直径を入力）", null, delegate { ryubokuPlot.SetAreaSelectMode(OWLRyubokuPlot.MouseMode.Area_Circle); });
            areaItem.DropDownItems.Add("すべての立木", null, delegate { ryubokuPlot.SetAreaSelectMode(OWLRyubokuPlot.MouseMode.SELECT); ryubokuPlot.RyubokuAllSelect(); });
            areaItem.DropDownItems.Add("範囲の編集を終了", null, delegate { ryubokuPlot.SetAreaSelectMode(OWLRyubokuPlot.MouseMode.SELECT); });
            contextMenu.Items.Add(areaItem);
            // 次のクリックの位置に立木を追加する（EditStep 1）
            contextMenu.Items.Add("立木を追加", null, delegate { ryubokuPlot.StartEdit(1); });
            ryubokuPlot.featureSelectEndDelegate += OnRyubokuFeatureSelectEnd;
            ryubokuPlot.featureSelectInvalidEndDelegate += OnRyubokuFeatureSelectEnd;
            resetButton.Click += delegate
            {
                ryubokuPlot.SetAreaSelectMode(OWLRyubokuPlot.MouseMode.SELECT);
                ryubokuPlot.ResetRyubokuSelect();
                OnRyubokuFeatureSelectEnd(ryubokuPlot, null);
            };

            List<VertexList> vertices = chosaData.RyubokuSelectVertexListEx;
            if (vertices.Count > 2)
            {
                List<Coordinate> ring = vertices.ConvertAll(vertex => new Coordinate(vertex.PosX, vertex.PosY));
                ring.Add(ring[0]);
                ryubokuPlot.ReferencePolygon = new GeometryFactory().CreatePolygon(ring.ToArray());
            }
        }

        /// <summary>
        /// 範囲の選択が終わった（範囲内に立木がない、範囲を解除したときも）：範囲内の立木を一覧で選択し、範囲を調査データに残して集計し直す
        /// </summary>
        private void OnRyubokuFeatureSelectEnd(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in ryubokuGrid.Rows)
            {
                row.Selected = ((Ryuboku)row.Tag).IsSelected;
                ApplyRowStyle(row);
            }
            chosaData.RyubokuSelectVertexListEx = new List<VertexList>();
            Polygon polygon = ryubokuPlot.ReferencePolygon;
            for (int i = 0; polygon != null && i < polygon.Coordinates.Length - 1; i++)
            {
                chosaData.RyubokuSelectVertexListEx.Add(new VertexList((float)polygon.Coordinates[i].X, (float)polygon.Coordinates[i].Y));
            }
            chartRatio = chosaData.SelectedFeatureArea = polygon == null ? 0 : polygon.Area;
            isEdited = true;
            BuildSummaryItems();
        }
    }
}
