// Stand-in for Microsoft.ReportViewer.WebForms (namespace Microsoft.Reporting.WebForms), the report
// viewer web control and its local report. The .rdlc layouts are not read: the viewer shows each
// data source handed to LocalReport as a plain HTML table under the report's name, and
// LocalReport.Render gives the same tables as a simple PDF or as a spreadsheet Excel opens.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.Reporting.WebForms
{
    /// <summary>The viewer control: a div holding the report's tables.</summary>
    [ParseChildren(true), PersistChildren(false)]
    public class ReportViewer : WebControl
    {
        private readonly LocalReport localReport = new LocalReport();

        public ReportViewer() : base(HtmlTextWriterTag.Div) { }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public LocalReport LocalReport { get { return localReport; } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, string.IsNullOrEmpty(CssClass) ? "reportviewer" : CssClass);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write(localReport.ToHtml());
        }
    }

    /// <summary>A report processed here: its path (for the name) and its data sources.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class LocalReport
    {
        private readonly ReportDataSourceCollection dataSources = new ReportDataSourceCollection();

        public string ReportPath { get; set; }
        public bool EnableExternalImages { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ReportDataSourceCollection DataSources { get { return dataSources; } }

        /// <summary>The report's name: the layout file's name without folder and extension.</summary>
        public string DisplayName
        {
            get { return string.IsNullOrEmpty(ReportPath) ? "Report" : Path.GetFileNameWithoutExtension(ReportPath); }
        }

        /// <summary>The viewer reads the data sources when it renders, so nothing is to do here.</summary>
        public void Refresh() { }

        /// <summary>"PDF" gives a PDF document of the tables; "Excel" (and "EXCELOPENXML") an HTML
        /// spreadsheet that Excel opens. Other formats are not supported.</summary>
        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding,
            out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            streams = new string[0];
            warnings = new Warning[0];
            string f = (format ?? "").ToUpperInvariant();
            if (f == "PDF")
            {
                mimeType = "application/pdf";
                encoding = null;
                fileNameExtension = "pdf";
                return ToPdf();
            }
            if (f == "EXCEL" || f == "EXCELOPENXML")
            {
                mimeType = "application/vnd.ms-excel";
                encoding = "utf-8";
                fileNameExtension = "xls";
                string html = "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"></head><body>"
                    + ToHtml() + "</body></html>";
                return Encoding.UTF8.GetBytes(html);
            }
            throw new NotSupportedException("Render format not supported: " + format);
        }

        internal string ToHtml()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<h2 class=\"report-name\">").Append(HttpUtility.HtmlEncode(DisplayName)).Append("</h2>");
            foreach (ReportDataSource ds in dataSources)
            {
                DataTable table = ds.Table;
                sb.Append("<h3 class=\"report-dataset\">").Append(HttpUtility.HtmlEncode(ds.Name)).Append("</h3>");
                sb.Append("<table class=\"report-table\" border=\"1\" cellspacing=\"0\" cellpadding=\"3\" data-name=\"")
                  .Append(HttpUtility.HtmlAttributeEncode(ds.Name)).Append("\">");
                if (table != null)
                {
                    sb.Append("<tr>");
                    foreach (DataColumn c in table.Columns)
                        sb.Append("<th>").Append(HttpUtility.HtmlEncode(c.ColumnName)).Append("</th>");
                    sb.Append("</tr>");
                    foreach (DataRow r in table.Rows)
                    {
                        sb.Append("<tr>");
                        foreach (DataColumn c in table.Columns)
                            sb.Append("<td>").Append(HttpUtility.HtmlEncode(CellText(r[c]))).Append("</td>");
                        sb.Append("</tr>");
                    }
                }
                sb.Append("</table>");
            }
            return sb.ToString();
        }

        internal static string CellText(object value)
        {
            if (value == null || value == DBNull.Value) return "";
            IFormattable f = value as IFormattable;
            return f != null ? f.ToString(null, CultureInfo.CurrentCulture) : value.ToString();
        }

        private byte[] ToPdf()
        {
            SimplePdf pdf = new SimplePdf();
            pdf.AddLine(DisplayName, 14, null);
            foreach (ReportDataSource ds in dataSources)
            {
                pdf.AddLine("", 9, null);
                pdf.AddLine(ds.Name, 11, null);
                DataTable table = ds.Table;
                if (table == null) continue;
                string[] cells = new string[table.Columns.Count];
                for (int i = 0; i < cells.Length; i++) cells[i] = table.Columns[i].ColumnName;
                pdf.AddLine(null, 8, cells);
                foreach (DataRow r in table.Rows)
                {
                    cells = new string[table.Columns.Count];
                    for (int i = 0; i < cells.Length; i++) cells[i] = CellText(r[i]);
                    pdf.AddLine(null, 8, cells);
                }
            }
            return pdf.ToBytes();
        }
    }

    /// <summary>A named data table handed to a report.</summary>
    public class ReportDataSource
    {
        public ReportDataSource() { }
        public ReportDataSource(string name) { Name = name; }
        public ReportDataSource(string name, DataTable dataSourceValue) { Name = name; Value = dataSourceValue; }

        public string Name { get; set; }
        public object Value { get; set; }

        internal DataTable Table
        {
            get
            {
                if (Value is DataTable) return (DataTable)Value;
                if (Value is DataView) return ((DataView)Value).ToTable();
                if (Value is DataSet && ((DataSet)Value).Tables.Count > 0) return ((DataSet)Value).Tables[0];
                return null;
            }
        }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    /// <summary>A message about rendering (this stand-in gives none).</summary>
    public class Warning
    {
        public string Code { get; set; }
        public string Message { get; set; }
    }
}
