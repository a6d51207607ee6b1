// Stand-in for the report engine's viewer control (namespace CrystalDecisions.Windows.Forms), which
// no registry serves. It is a plain renderer: each time it paints, it draws its report's current
// state as lines of text. See CrystalDecisions.cs for the engine stand-in.
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : Panel
    {
        private object _reportSource;

        public CrystalReportViewer()
        {
            BackColor = Color.White;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public int ActiveViewIndex { get; set; }
        public bool DisplayGroupTree { get; set; }
        public string SelectionFormula { get; set; }
        public bool ShowGroupTreeButton { get; set; }
        public bool ShowRefreshButton { get; set; }
        public string ViewTimeSelectionFormula { get; set; }
        public ParameterFields ParameterFieldInfo { get; set; }

        public object ReportSource
        {
            get { return _reportSource; }
            set { _reportSource = value; Invalidate(); }
        }

        /// <summary>
        /// Draws the sections in order, the details once for each row. Each object that is not
        /// suppressed is placed across by its Left and down by its line in the section.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ReportDocument report = _reportSource as ReportDocument;
            if (report == null)
                return;
            int lineHeight = Font.Height + 2, top = 8, width = 0;
            foreach (Section section in report.ReportDefinition.Sections)
            {
                int lines = section.ReportObjects.Select(o => o.Line + 1).DefaultIfEmpty(0).Max();
                int rows = section.Details ? (report.Data == null ? 0 : report.Data.Rows.Count) : 1;
                for (int row = 0; row < rows; row++)
                {
                    foreach (ReportObject o in section.ReportObjects.Where(o => !o.ObjectFormat.EnableSuppress))
                    {
                        string text = TextOf(o, report.Data, row);
                        Point at = new Point(8 + o.Left + AutoScrollPosition.X, top + o.Line * lineHeight + AutoScrollPosition.Y);
                        e.Graphics.DrawString(text, Font, Brushes.Black, at);
                        width = Math.Max(width, 16 + o.Left + (int)e.Graphics.MeasureString(text, Font).Width);
                    }
                    top += lines * lineHeight + lineHeight / 2;
                }
            }
            Size content = new Size(width, top);
            if (AutoScrollMinSize.Width < content.Width || AutoScrollMinSize.Height < content.Height)
                AutoScrollMinSize = new Size(Math.Max(AutoScrollMinSize.Width, content.Width), Math.Max(AutoScrollMinSize.Height, content.Height));
        }

        /// <summary>
        /// A text's words; a field's value in the row; a parameter's value from ParameterFieldInfo,
        /// where a later field of the same name overrides an earlier one; a chart's title, then the
        /// count of rows for each value of its column.
        /// </summary>
        private string TextOf(ReportObject o, DataTable rows, int row)
        {
            if (o.Kind == "field")
                return Convert.ToString(rows.Rows[row][o.Value]);
            if (o.Kind == "parameter")
            {
                string value = "";
                foreach (ParameterField field in ParameterFieldInfo ?? new ParameterFields())
                    if (field.Name == o.Value && field.CurrentValues.Count > 0)
                        value = Convert.ToString(field.CurrentValues[field.CurrentValues.Count - 1].Value);
                return value;
            }
            if (o.Kind == "chart")
            {
                string[] columnAndTitle = o.Value.Split(new[] { ' ' }, 2);
                var counts = (rows == null ? Enumerable.Empty<DataRow>() : rows.Rows.Cast<DataRow>())
                    .GroupBy(r => Convert.ToString(r[columnAndTitle[0]]))
                    .OrderBy(g => g.Key)
                    .Select(g => g.Key + ": " + g.Count());
                return columnAndTitle[1] + "  " + string.Join("   ", counts);
            }
            return o.Value;
        }
    }
}
