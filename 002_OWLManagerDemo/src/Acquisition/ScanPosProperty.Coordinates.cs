/*
 * Handles the coordinate buttons and the survey processing of the scan position form. Two click
 * handlers convert grid rows in opposite directions: latitude and longitude into the MX and MY
 * columns, and back. Both use the coordinate system number in ChartGeoInfo.Kei, which
 * ApplySourceSelection sets from the combo box. Each handler converts every valid row first, then
 * reports the first invalid row and stops; only when no row is invalid does it run ValidateRows
 * with its mode. ProcessChosaData rebuilds ChartGeoInfo's lists from a coordinate-allocated copy
 * of the survey, refills the grid and clears IsModified, and the static classes at the end forward
 * the single calls and property accesses it uses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OWLManager.OWLControl;
using OWLManager.UT;

namespace OWLManager.Acquisition
{
	public partial class ScanPosProperty : Form
	{
		/// <summary>
		/// Checks each row's latitude and longitude cells. For a row where both are valid, it
		/// writes the converted MX and MY values, rounded to Const.MXMY_ROUND_DIGIT, into their
		/// cells. A cell is flagged when the check of its ErrorText against an empty string
		/// succeeds, when its text does not parse, or when the parsed value is exactly 0.0, so a
		/// coordinate of zero is always rejected.
		/// </summary>
		private void OnPrimaryScanClick(object sender, EventArgs e)
		{
			// Per row, index 1 marks a bad latitude and index 0 a bad longitude; the second pass
			// reads these flags only after all conversions are done.
			bool[,] invalid = new bool[dataGrid.Rows.Count, 2];
			for (int i = 0; i < dataGrid.Rows.Count; i++)
			{
				DataGridViewCellCollection cells = dataGrid.Rows[i].Cells;
				bool hasError = false;
				double latitude = 0.0;
				double longitude = 0.0;
				invalid[i, 0] = false;
				invalid[i, 1] = false;

				if (StringChecks.huh(InstanceHolder418.jum(cells[StringResources.gju(31755)]), "")
					|| !NumberParser.haf(StringConverter.gqd(ObjectUnwrapper.hqx(cells[StringResources.gju(31755)])), ref latitude))
				{
					hasError = true;
					invalid[i, 1] = true;
				}
				if (latitude == 0.0)
				{
					hasError = true;
					invalid[i, 1] = true;
				}

				if (StringChecks.huh(InstanceHolder418.jum(cells[StringResources.gju(31891)]), "")
					|| !NumberParser.haf(StringConverter.gqd(ObjectUnwrapper.hqx(cells[StringResources.gju(31891)])), ref longitude))
				{
					hasError = true;
					invalid[i, 0] = true;
				}
				if (longitude == 0.0)
				{
					hasError = true;
					invalid[i, 0] = true;
				}

				if (!hasError)
				{
					double mx = 0.0;
					double my = 0.0;
					// If this conversion call returns false, the row is left unchanged and is not
					// flagged, so no message follows for it.
					if (InstanceHolder419.juo(latitude, longitude, ChartGeoInfo.Kei, ref mx, ref my, false))
					{
						CellValueSetter.hnv(cells[StringResources.gju(31997)], Math.Round(mx, Const.MXMY_ROUND_DIGIT));
						CellValueSetter.hnv(cells[StringResources.gju(31933)], Math.Round(my, Const.MXMY_ROUND_DIGIT));
						InstanceHolder334.joa(this, cells[StringResources.gju(31997)], true, true);
						InstanceHolder334.joa(this, cells[StringResources.gju(31933)], true, true);
						// IsModified is raised only when InstanceHolder358.jpw reports true for
						// this form.
						if (InstanceHolder358.jpw(this))
							IsModified = true;
					}
				}
			}

			// Length counts both flag columns, so halving it gives the row count: 3 rows make
			// Length 6 and 3 iterations. Rows converted in the first pass keep their new values
			// even when a later row stops this loop with a message.
			for (int i = 0; i < invalid.Length / 2; i++)
			{
				if (!invalid[i, 1] && !invalid[i, 0])
					continue;
				// When both flags are set, the ErrorText checks are read again. If neither
				// succeeds, the row is skipped without a message; otherwise the latitude cell is
				// passed to InstanceHolder357.jpu, and one of two messages is chosen by whether
				// both checks or only one succeeded.
				if (invalid[i, 1] && invalid[i, 0])
				{
					DataGridViewCellCollection cells = dataGrid.Rows[i].Cells;
					bool latitudeEmpty = StringChecks.huh(InstanceHolder418.jum(cells[StringResources.gju(31755)]), "");
					bool longitudeEmpty = StringChecks.huh(InstanceHolder418.jum(cells[StringResources.gju(31891)]), "");
					if (!latitudeEmpty && !longitudeEmpty)
						continue;
					InstanceHolder357.jpu(CellValueReader.ibr(dataGrid, LatColumnIndex, i), true);
					if (latitudeEmpty && longitudeEmpty)
					{
						MessageBox.Show(StringResources.gju(30872), StringResources.gju(31958), MessageBoxButtons.OK, (MessageBoxIcon)ResourceTables.GetInt(33));
						return;
					}
					MessageBox.Show(StringResources.gju(30941), StringResources.gju(31958), MessageBoxButtons.OK, (MessageBoxIcon)ResourceTables.GetInt(33));
					return;
				}
				// Exactly one flag is set here. With latitude 35.5 and longitude 0, only index 0
				// is set, so the longitude column cell of that row is used and the handler returns
				// after the message.
				if (invalid[i, 1])
					InstanceHolder357.jpu(CellValueReader.ibr(dataGrid, LatColumnIndex, i), true);
				else
					InstanceHolder357.jpu(CellValueReader.ibr(dataGrid, LonColumnIndex, i), true);
				MessageBox.Show(StringResources.gju(30941), StringResources.gju(31958), MessageBoxButtons.OK, (MessageBoxIcon)ResourceTables.GetInt(33));
				return;
			}

			// Reached only when no row carries a flag; ValidateRows runs in mode 1, and its
			// message appears only when it returns true.
			if (InstanceHolder364.jqi(this, 1))
				MessageBox.Show(StringResources.gju(26486), StringResources.gju(31958), MessageBoxButtons.OK, (MessageBoxIcon)ResourceTables.GetInt(47));
		}

		/// <summary>
		/// Works like the primary handler in the other direction. MX and MY cells are parsed and,
		/// for a valid row, converted through GeoOwl.CalcLatLon into latitude and longitude rounded
		/// to Const.LONLAT_ROUND_DIGIT. Index 1 of the flag array marks MX and index 0 marks MY,
		/// and a value of exactly 0.0 is flagged the same way as one that fails to parse.
		/// </summary>
		private void OnSecondaryScanClick(object sender, EventArgs e)
		{
			bool[,] invalid = new bool[dataGrid.Rows.Count, 2];
			for (int i = 0; i < dataGrid.Rows.Count; i++)
			{
				DataGridViewCellCollection cells = dataGrid.Rows[i].Cells;
				bool hasError = false;
				double mx = 0.0;
				double my = 0.0;
				invalid[i, 0] = false;
				invalid[i, 1] = false;

				if (StringChecks.huh(InstanceHolder418.jum(cells[StringResources.gju(31997)]), "")
					|| !NumberParser.haf(StringConverter.gqd(ObjectUnwrapper.hqx(cells[StringResources.gju(31997)])), ref mx))
				{
					hasError = true;
					invalid[i, 1] = true;
				}
				if (mx == 0.0)
				{
					hasError = true;
					invalid[i, 1] = true;
				}

				if (StringChecks.huh(InstanceHolder418.jum(cells[StringResources.gju(31933)]), "")
					|| !NumberParser.haf(StringConverter.gqd(ObjectUnwrapper.hqx(cells[StringResources.gju(31933)])), ref my))
				{
					hasError = true;
					invalid[i, 0] = true;
				}
				if (my == 0.0)
				{
					hasError = true;
					invalid[i, 0] = true;
				}

				if (!hasError)
				{
					double latitude = 0.0;
					double longitude = 0.0;
					if (InstanceHolder420.juq(mx, my, ChartGeoInfo.Kei, ref latitude, ref longitude, false))
					{
						CellValueSetter.hnv(cells[StringResources.gju(31755)], Math.Round(latitude, Const.LONLAT_ROUND_DIGIT));
						CellValueSetter.hnv(cells[StringResources.gju(31891)], Math.Round(longitude, Const.LONLAT_ROUND_DIGIT));
						InstanceHolder334.joa(this, cells[StringResources.gju(31755)], true, true);
						InstanceHolder334.joa(this, cells[StringResources.gju(31891)], true, true);
						if (InstanceHolder358.jpw(this))
							IsModified = true;
					}
				}
			}

			// Same reporting pass as in the primary handler, with its own messages and the MX
			// column taking the place of the latitude column.
			for (int i = 0; i < invalid.Length / 2; i++)
			{
				if (!invalid[i, 1] && !invalid[i, 0])
					continue;
				if (invalid[i, 1] && invalid[i, 0])
				{
					DataGridViewCellCollection cells = dataGrid.Rows[i].Cells;
					bool mxEmpty = StringChecks.huh(InstanceHolder418.jum(cells[StringResources.gju(31997)]), "");
					bool myEmpty = StringChecks.huh(InstanceHolder418.jum(cells[StringResources.gju(31933)]), "");
					if (!mxEmpty && !myEmpty)
						continue;
					InstanceHolder357.jpu(CellValueReader.ibr(dataGrid, MxColumnIndex, i), true);
					if (mxEmpty && myEmpty)
					{
						MessageBox.Show(StringResources.gju(26549), StringResources.gju(31958), MessageBoxButtons.OK, (MessageBoxIcon)ResourceTables.GetInt(33));
						return;
					}
					MessageBox.Show(StringResources.gju(26608), StringResources.gju(31958), MessageBoxButtons.OK, (MessageBoxIcon)ResourceTables.GetInt(33));
					return;
				}
				// With only the MY flag set, the cell taken is the one at column index CountKind.
				if (invalid[i, 1])
					InstanceHolder357.jpu(CellValueReader.ibr(dataGrid, MxColumnIndex, i), true);
				else
					InstanceHolder357.jpu(CellValueReader.ibr(dataGrid, CountKind, i), true);
				MessageBox.Show(StringResources.gju(26608), StringResources.gju(31958), MessageBoxButtons.OK, (MessageBoxIcon)ResourceTables.GetInt(33));
				return;
			}

			// ValidateRows runs in mode 2 here.
			if (InstanceHolder364.jqi(this, 2))
				MessageBox.Show(StringResources.gju(26135), StringResources.gju(31958), MessageBoxButtons.OK, (MessageBoxIcon)ResourceTables.GetInt(47));
		}

		/// <summary>
		/// Maps the selected combo item's text to a coordinate system number and stores it in
		/// ChartGeoInfo.Kei; choosing the system already in use leaves IsModified untouched.
		/// </summary>
		private void ApplySourceSelection(object sender, EventArgs e)
		{
			int kei = InstanceHolder113.ixa(StringConverter.gqd(sourceComboBox.Items[sourceComboBox.SelectedIndex]));
			if (kei != ChartGeoInfo.Kei)
			{
				ChartGeoInfo.Kei = kei;
				IsModified = true;
			}
		}

		/// <summary>
		/// Runs ProcessChosaData with a resource caption and reads allCheckBox.Checked; both
		/// results are discarded.
		/// </summary>
		private void OnResetClick(object sender, EventArgs e)
		{
			InstanceHolder359.jpy(this, StringResources.gju(26204));
			CheckBoxCheckedReader.gux(allCheckBox);
		}

		/// <summary>
		/// Returns false after a message when CountUncheckedRows is not 2 or when
		/// GeoOwl.CoordinateAllocation fails. It returns true without changing anything when
		/// InstanceHolder358.jpw reports false. Otherwise it works on the copy from
		/// CreateSurveyCopy, so ChartGeoInfo is only changed after allocation has succeeded.
		/// </summary>
		internal bool ProcessChosaData(string caption = "座標自動算出")
		{
			int state = InstanceHolder430.jvk(this);
			if (state != 2)
			{
				// The message is formatted with the count that was actually found.
				MessageBox.Show(MessageFormatter.inj(StringResources.gju(26187), state, StringResources.gju(26262)), caption, MessageBoxButtons.OK, (MessageBoxIcon)ResourceTables.GetInt(47));
				return false;
			}
			if (!InstanceHolder358.jpw(this))
				return true;

			ChosaData chosaData = InstanceHolder362.jqe(this);
			double offset = 0.0;
			// Allocation writes a rotation angle into offset, which is later passed on negated.
			if (!InstanceHolder431.jvm(chosaData, ChartGeoInfo, ref offset, false))
			{
				MessageBox.Show(StringResources.gju(26310), caption, MessageBoxButtons.OK, (MessageBoxIcon)ResourceTables.GetInt(47));
				return false;
			}

			// Fresh lists are assigned to ChartGeoInfo before the copy steps below, so the
			// CopyList calls fill these new lists and not the previous ones.
			InstanceHolder433.jvq(ChartGeoInfo, InstanceHolder432.jvo());
			// The bound is the size of the list returned by jnc. Each row's check cell value goes
			// to InstanceHolder435.jvu along with the list from jvs; the unboxing cast throws if
			// that value is not a boxed bool.
			for (int i = 0; i < InstanceHolder212.jeq(InstanceHolder322.jnc(ChartGeoInfo)); i++)
			{
				bool isChecked = (bool)ObjectUnwrapper.hqx(CellValueLookup.ibt(dataGrid, StringResources.gju(31924), i));
				InstanceHolder435.jvu(InstanceHolder434.jvs(ChartGeoInfo), isChecked);
			}
			InstanceHolder436.jvw(ChartGeoInfo, GpsListFactory.hgz());
			InstanceHolder437.jvy(ChartGeoInfo, RyubokuListFactory.hhf());
			InstanceHolder438.jwa(ChartGeoInfo, PointListFactory2.hhb());
			InstanceHolder439.jwc(ChartGeoInfo, VertexListFactory.hhh());
			InstanceHolder440.jwe(ChartGeoInfo, KuiListFactory.hhj());
			// Passes the negated allocation angle and the origin from CalcOriginRelativePos to
			// GeoOwl.CalcAngleValue on the survey copy; its result is ignored.
			InstanceHolder442.jwi(chosaData, -offset, InstanceHolder441.jwg(ChartGeoInfo));
			// Each CopyList call copies a list of the survey copy into the matching ChartGeoInfo
			// list, source first and target second.
			InstanceHolder393.jso(InstanceHolder171.jbm(chosaData), InstanceHolder322.jnc(ChartGeoInfo));
			InstanceHolder394.jsq(MaskBlockReader.gwn(chosaData), InstanceHolder371.jqw(ChartGeoInfo));
			InstanceHolder396.jsu(InstanceHolder167.jbe(chosaData), InstanceHolder395.jss(ChartGeoInfo));
			InstanceHolder398.jsy(MaskPairReader.gtx(chosaData), InstanceHolder397.jsw(ChartGeoInfo));
			InstanceHolder399.jta(InstanceHolder224.jfo(chosaData), InstanceHolder381.jrq(ChartGeoInfo));
			InstanceHolder443.jwk(this, chosaData);

			// After FillGrid has run, the check column is written back from the jvs list by row
			// index, so that list must hold at least as many entries as the loop bound.
			for (int i = 0; i < InstanceHolder212.jeq(InstanceHolder322.jnc(ChartGeoInfo)); i++)
			{
				CellValueSetter.hnv(CellValueLookup.ibt(dataGrid, StringResources.gju(31924), i), InstanceHolder444.jwm(InstanceHolder434.jvs(ChartGeoInfo), i));
			}
			// IsModified is cleared only on this full path; the early true return above leaves it
			// as it was.
			IsModified = false;
			return true;
		}

		/// <summary>
		/// Marks the form modified whenever its event fires; sender and arguments are ignored.
		/// </summary>
		private void ClearScanFlag(object sender, EventArgs e)
		{
			IsModified = true;
		}
	}

	/// <summary>
	/// Each static class below wraps a single call, property read or assignment, so the code above
	/// reaches form methods, GeoOwl and ChartGeoInfo members through one-line static methods.
	/// </summary>
	internal static class InstanceHolder418 { internal static string jum(DataGridViewCell cell) { return cell.ErrorText; } }
	/// <summary>
	/// CalcLatLon reports its results through out parameters, which are forwarded here into the
	/// caller's ref variables.
	/// </summary>
	internal static class InstanceHolder420 { internal static bool juq(double mX, double mY, int kei, ref double lon, ref double lat, bool isJapan) { return GeoOwl.CalcLatLon(mX, mY, kei, out lon, out lat, isJapan); } }
	internal static class InstanceHolder364 { internal static bool jqi(ScanPosProperty form, int mode) { return form.ValidateRows(mode); } }
	internal static class InstanceHolder359 { internal static bool jpy(ScanPosProperty form, string caption) { return form.ProcessChosaData(caption); } }
	internal static class CheckBoxCheckedReader { internal static bool gux(CheckBox checkBox) { return checkBox.Checked; } }
	internal static class InstanceHolder430 { internal static int jvk(ScanPosProperty form) { return form.CountUncheckedRows(); } }
	internal static class InstanceHolder362 { internal static ChosaData jqe(ScanPosProperty form) { return form.CreateSurveyCopy(); } }
	internal static class InstanceHolder431 { internal static bool jvm(ChosaData data, RyubokuChartGeoInfo geoInfo, ref double rotateAngle, bool isJapan) { return GeoOwl.CoordinateAllocation(data, geoInfo, out rotateAngle, isJapan); } }
	internal static class InstanceHolder437 { internal static void jvy(RyubokuChartGeoInfo geoInfo, List<Ryuboku> list) { geoInfo.EditRyubokuList = list; } }
	internal static class InstanceHolder439 { internal static void jwc(RyubokuChartGeoInfo geoInfo, List<VertexList> list) { geoInfo.EditRyubokuSelectVertexListEx = list; } }
	internal static class InstanceHolder440 { internal static void jwe(RyubokuChartGeoInfo geoInfo, List<Kui> list) { geoInfo.EditKuiList = list; } }
	internal static class InstanceHolder441 { internal static PointF jwg(RyubokuChartGeoInfo geoInfo) { return geoInfo.CalcOriginRelativePos; } }
	internal static class InstanceHolder442 { internal static bool jwi(ChosaData data, double changeAngle, PointF originPos) { return GeoOwl.CalcAngleValue(data, changeAngle, originPos); } }
	/// <summary>
	/// CopyList takes the source list first and the target second.
	/// </summary>
	internal static class InstanceHolder393 { internal static void jso(List<GpsData> from, List<GpsData> to) { CollectionUtil.CopyList(from, to); } }
	internal static class InstanceHolder394 { internal static void jsq(List<Ryuboku> from, List<Ryuboku> to) { CollectionUtil.CopyList(from, to); } }
	internal static class InstanceHolder371 { internal static List<Ryuboku> jqw(RyubokuChartGeoInfo geoInfo) { return geoInfo.EditRyubokuList; } }
	internal static class InstanceHolder396 { internal static void jsu(List<PointF> from, List<PointF> to) { CollectionUtil.CopyList(from, to); } }
	internal static class InstanceHolder398 { internal static void jsy(List<VertexList> from, List<VertexList> to) { CollectionUtil.CopyList(from, to); } }
	internal static class InstanceHolder397 { internal static List<VertexList> jsw(RyubokuChartGeoInfo geoInfo) { return geoInfo.EditRyubokuSelectVertexListEx; } }
	internal static class InstanceHolder399 { internal static void jta(List<Kui> from, List<Kui> to) { CollectionUtil.CopyList(from, to); } }
	internal static class InstanceHolder381 { internal static List<Kui> jrq(RyubokuChartGeoInfo geoInfo) { return geoInfo.EditKuiList; } }
	internal static class InstanceHolder443 { internal static bool jwk(ScanPosProperty form, ChosaData data) { return form.FillGrid(data); } }
	/// <summary>
	/// Indexes straight into the list, so an index past its end throws ArgumentOutOfRangeException.
	/// </summary>
	internal static class InstanceHolder444 { internal static bool jwm(List<bool> list, int index) { return list[index]; } }
}
