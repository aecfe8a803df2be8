/*
 * Builds a column chart of how many logs fall into each elapsed-time bin, or shows a label instead
 * when none qualify. The caller creates the form and then calls Initialize with the survey data
 * and a flag; Initialize stores both and, if the log list is non-empty, runs SetColumnData.
 * SetColumnData reads the bin width and the allowed time range from OWLSetting, filters and bins
 * the logs, and fills a single series. The OK button closes the form.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using OWLManager.UT;

#endregion

namespace OWLManager.Acquisition
{
	/// <summary>
	/// 調査結果の値から、ヒストグラムのグラフを作成して表示するフォーム
	/// </summary>
	public class ChokeiHistgramDialog : Form
	{
		#region Form_methods

		#region Constructor

		/// <summary>
		/// コンストラクタです
		/// </summary>
		public ChokeiHistgramDialog()
		{
			InitializeComponent();
		}

		#endregion

		/// <summary>
		/// Set from isKatuyakuChokei in Initialize; when true and the user lacks the verify role,
		/// the per-type time is charted instead of the raw Time.
		/// </summary>
		private bool verify;
		private ChosaData session = new ChosaData();
		private double barWidth = ResourceTables.GetDouble(8);
		private double axisYInterval = ResourceTables.GetDouble(8);

		/// <summary>
		/// セッションを指定して初期化
		/// </summary>
		/// <param name="chosaData"></param>
		public void Initialize(
			ChosaData chosaData,
			bool isKatuyakuChokei
			)
		{
			// Stored before SetColumnData runs, because that method reads session.KatuyakuType.
			this.session = chosaData;
			this.verify = isKatuyakuChokei;
			if (chosaData.RyubokuList != null
				&& chosaData.RyubokuList.Count > 0
				)
			{
				SetColumnData(chosaData.RyubokuList);
			}
		}

		/// <summary>
		/// グラフに表示するデータを設定
		/// </summary>
		/// <param name="ryubokuList"></param>
		private void SetColumnData(
			List<Ryuboku> ryubokuList
			)
		{
			OWLSetting setting = OWLSetting.LoadSetting();

			// Replaces the field's initial width, so the bin size always comes from the saved
			// setting.
			this.barWidth = setting.CountStep;
			int minRank = (int)setting.HenkaJikanPlus;
			int maxRank = (int)setting.HenkaJikan2880;
			int maxCount = -1;
			RoleManager roleMgr = RoleManager.GetInstance();
			Dictionary<int, int> rankDic = new Dictionary<int, int>();
			for (int i = 0; i < ryubokuList.Count; i++)
			{
				// Only non-null logs that are neither IsKanryo nor IsKeruDead and whose JyushuNo
				// is not the unknown-species constant are counted.
				if (ryubokuList[i] != null
					&& !ryubokuList[i].IsKanryo
					&& !ryubokuList[i].IsKeruDead
					&& ryubokuList[i].JyushuNo != Const.RYUBOKU_JYUSHU_FUMEI
					)
				{
					double time = 0.0;
					if (roleMgr.HasRole(RoleManager.ROLE_ENABLE_VERIFY) || !this.verify)
					{
						time = ryubokuList[i].Time;
					}
					else
					{
						time = ryubokuList[i].GetHenkaJikanDoubleByType(
							(OwlUtility.KatuyakuType)session.KatuyakuType);
					}

					// The cast to int drops the fractional part of the time.
					int rank = (int)(time / ResourceTables.GetDouble(3) * ResourceTables.GetDouble(3));
					// Both bounds are inclusive, so times equal to HenkaJikanPlus or
					// HenkaJikan2880 are kept.
					if (rank < minRank || rank > maxRank)
					{
						continue;
					}
					// Snaps the rank down to the start of its bin. For example, with a width of
					// 30, a rank of 95 becomes 95 - 5 = 90.
					rank -= rank % (int)this.barWidth;

					if (rankDic.ContainsKey(rank))
					{
						rankDic[rank]++;
					}
					else
					{
						rankDic.Add(rank, 1);
					}

					if (minRank > rank)
					{
						minRank = rank;
					}

					if (maxRank < rank)
					{
						maxRank = rank;
					}

					if (maxCount < rankDic[rank])
					{
						maxCount = rankDic[rank];
					}
				}
			}
			// If every log was filtered out, the chart is hidden and the label is shown instead.
			if (rankDic.Count <= 0)
			{
				this.colchart.Visible = false;
				this.resultText.Visible = true;
				return;
			}

			this.resultText.Visible = false;

			String seriesName = "経過時間";

			//グラフリセット
			colchart.Series.Clear();
			colchart.Series.Add(seriesName);
			colchart.Series[seriesName].IsVisibleInLegend = false;
			colchart.Series[seriesName].ChartType = SeriesChartType.Column;
			colchart.Series[seriesName].LegendText = seriesName;

			colchart.ChartAreas[0].AxisX.MajorGrid.Enabled = false;
			colchart.ChartAreas[0].AxisX.MinorGrid.Enabled = false;

			//AxisXのタイトルを設定
			colchart.ChartAreas[0].AxisX.Title = "伐倒木の数\n" +
								"※伐倒木数-木ごとに最後に入力された変化時間の分布を示しています";
			colchart.ChartAreas[0].AxisX.LabelStyle.Interval = this.barWidth;
			colchart.ChartAreas[0].AxisX.LabelStyle.Angle = ResourceTables.GetInt(63);

			colchart.ChartAreas[0].AxisY.Title = seriesName;
			colchart.ChartAreas[0].AxisY.LabelStyle.Interval = this.axisYInterval;
			colchart.ChartAreas[0].AxisY.MajorGrid.Enabled = false;
			colchart.ChartAreas[0].AxisY.MinorGrid.Enabled = false;

			int[] rankDicKeyList = new int[rankDic.Count];
			int[] rankDicValueList = new int[rankDic.Count];
			List<int> scaleList = new List<int>();
			foreach (var item in rankDic)
			{
				scaleList.Add(item.Key);
			}

			// Dictionary enumeration order is not defined, so the keys are sorted to add the
			// columns from left to right.
			scaleList.Sort();

			int cnt = 0;
			foreach (var item in scaleList)
			{
				rankDicKeyList[cnt] = item;
				rankDicValueList[cnt] = rankDic[item];
				cnt++;
			}


			for (int i = 0; i < rankDicKeyList.Length; i++)
			{
				DataPoint point = new DataPoint();
				point.SetValueXY(rankDicKeyList[i], rankDicValueList[i]);
				point.IsValueShownAsLabel = true;
				// The label shows the bin's range, for example "90～120" for key 90 with a width of
				// 30.
				point.AxisLabel = rankDicKeyList[i] + "～" + (rankDicKeyList[i] + barWidth);

				colchart.Series[seriesName].Points.Add(point);
			}
		}

		private void CloseForm(object sender, EventArgs e)
		{
			Close();
		}

		#endregion

		#region windows_menu

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		private System.Windows.Forms.DataVisualization.Charting.Chart colchart;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label resultText;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// デザイナ サポートに必要なメソッドです 
		/// このメソッドの内容をコード エディタで変更しないでください
		/// </summary>
		private void InitializeComponent()
		{
			ChartArea chartArea1 = new ChartArea();
			Legend legend1 = new Legend();
			Series series1 = new Series();
			this.colchart = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.button1 = new System.Windows.Forms.Button();
			this.resultText = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.colchart)).BeginInit();
			this.SuspendLayout();
			// 
			// colchart
			// 
			this.colchart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
					| System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right)));
			this.colchart.BackColor = System.Drawing.Color.Transparent;
			this.colchart.BackGradientStyle = GradientStyle.DiagonalLeft;
			chartArea1.Name = "MainArea";
			this.colchart.ChartAreas.Add(chartArea1);
			legend1.Name = "Legend";
			this.colchart.Legends.Add(legend1);
			this.colchart.Location = new System.Drawing.Point(4, 3);
			this.colchart.Name = "colchart";
			this.colchart.Palette = ChartColorPalette.Pastel;
			series1.ChartArea = "MainArea";
			series1.IsValueShownAsLabel = true;
			series1.Legend = "Legend";
			series1.Name = "Legend";
			this.colchart.Series.Add(series1);
			this.colchart.Size = new System.Drawing.Size(ResourceTables.GetInt(191), ResourceTables.GetInt(192));
			this.colchart.TabIndex = ResourceTables.GetInt(193);
			this.colchart.Text = "Chart1";
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.Location = new System.Drawing.Point(ResourceTables.GetInt(194), ResourceTables.GetInt(195));
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(ResourceTables.GetInt(161), ResourceTables.GetInt(67));
			this.button1.TabIndex = ResourceTables.GetInt(196);
			this.button1.Text = "OK";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.CloseForm);
			// 
			// resultText
			// 
			this.resultText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
					| System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right)));
			this.resultText.BackColor = System.Drawing.Color.Transparent;
			this.resultText.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.resultText.Font = new System.Drawing.Font("MS UI Gothic", ResourceTables.GetFloat(1), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(ResourceTables.GetInt(43))));
			this.resultText.Location = new System.Drawing.Point(4, 3);
			this.resultText.Name = "resultText";
			this.resultText.Size = new System.Drawing.Size(ResourceTables.GetInt(191), ResourceTables.GetInt(192));
			this.resultText.TabIndex = ResourceTables.GetInt(37);
			this.resultText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ChokeiHistgramDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(ResourceTables.GetFloat(0), ResourceTables.GetFloat(1));
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(ResourceTables.GetInt(197), ResourceTables.GetInt(198));
			this.Controls.Add(this.resultText);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.colchart);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(ResourceTables.GetInt(199), ResourceTables.GetInt(200));
			this.Name = "ChokeiHistgramDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "調査の結果";
			((System.ComponentModel.ISupportInitialize)(this.colchart)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		#endregion
	}
}
