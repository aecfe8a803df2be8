using System;
using System.Linq;
using System.Windows.Forms;
using OWLManager.OWLControl;

namespace OWLManager.Acquisition
{
    public partial class DataImportDialog : Form
    {
        /// <summary>
        /// Returns the first entry of names that no grid row holds in its FieldNameKey cell, or
        /// empty when every name is already used.
        /// </summary>
        private string FindValue(string[] names)
        {
            // An empty grid returns empty rather than the first name.
            if (gridViewConns.Rows.Count == 0) return string.Empty;
            foreach (var name in names)
            {
                var rows = gridViewConns.Rows.Cast<DataGridViewRow>().Where(r =>
                    r.Cells.Count > 0 && Convert.ToString(r.Cells[FieldNameKey].Value) == name);
                if (rows.Count() == 0)
                    return name;
            }
            return string.Empty;
        }

        private void SetTableCompositeHeader(string[] headers, string header)
        {
            int headerIndex = Array.IndexOf(headers, header);
            if (headerIndex < 0) return;
            int headerPos = 0;
            // Adds each earlier header's length plus one separator character, so for headers
            // {"ab","cde"} and header "cde" the offset is 3.
            for (int i = 0; i < headerIndex; ++i)
            {
                headerPos += headers[i].Length + 1;
            }
            TextBoxStateSetter.icp(FourthTextBox, false);
            ControlRefresher.hsd(FourthTextBox);
            // Passes the header's character offset and length within FourthTextBox.
            TextBoxWriter.icr(FourthTextBox, headerPos, header.Length);
            TextBoxResetter.ict(FourthTextBox);
        }

        protected override void Dispose(bool disposing)
        {
            // Guarded because components can be null.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
