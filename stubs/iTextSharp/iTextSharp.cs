// Stand-in for iTextSharp (PDF library): the members src/LeaveReport.aspx.cs calls.
// HTMLWorker reads the HTML a GridView renders: each table row becomes a line of cells, other text
// a line of text; Document.Close writes them as a PDF to the stream given to PdfWriter.GetInstance.
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using Microsoft.Reporting.WebForms;

namespace iTextSharp.text
{
    public class Rectangle
    {
        public Rectangle(float width, float height) { Width = width; Height = height; }
        public float Width { get; private set; }
        public float Height { get; private set; }
    }

    public static class PageSize
    {
        public static readonly Rectangle A4 = new Rectangle(595, 842);
    }

    public class Document
    {
        private readonly Rectangle pageSize;
        private readonly float marginLeft;
        internal readonly List<string[]> Lines = new List<string[]>();
        internal Stream Output;
        private bool open;

        /// <summary>
        /// marginRight, marginTop and marginBottom are ignored in this stub, and Close raises the
        /// left margin to at least 20. iTextSharp lays pages out with all four margins as given.
        /// </summary>
        public Document(Rectangle pageSize, float marginLeft, float marginRight, float marginTop, float marginBottom)
        {
            this.pageSize = pageSize;
            this.marginLeft = marginLeft;
        }

        public void Open() { open = true; }

        /// <summary>Writes the PDF to the writer's stream (the stream stays open).</summary>
        public void Close()
        {
            if (!open) return;
            open = false;
            SimplePdf pdf = new SimplePdf(pageSize.Width, pageSize.Height, System.Math.Max(marginLeft, 20));
            foreach (string[] cells in Lines)
                pdf.AddLine(null, 9, cells);
            byte[] bytes = pdf.ToBytes();
            if (Output != null) Output.Write(bytes, 0, bytes.Length);
        }
    }
}

namespace iTextSharp.text.pdf
{
    public class PdfWriter
    {
        public static PdfWriter GetInstance(Document document, Stream os)
        {
            document.Output = os;
            // The returned writer has no members in this stub. In iTextSharp, GetInstance returns
            // a working PdfWriter that listens to the document and writes its content as it is
            // added.
            return new PdfWriter();
        }
    }
}

namespace iTextSharp.text.html.simpleparser
{
    public class HTMLWorker
    {
        private readonly Document document;

        public HTMLWorker(Document document) { this.document = document; }

        /// <summary>
        /// This stub flattens the HTML to text. Each table row becomes a line of plain cell
        /// strings, with tags stripped and entities decoded. The text between tables becomes a
        /// single line. Widths, fonts and styles are dropped, whereas iTextSharp's HTMLWorker
        /// builds styled paragraphs and tables from the markup.
        /// </summary>
        public void Parse(TextReader reader)
        {
            string html = reader.ReadToEnd();
            int pos = 0;
            foreach (Match table in Regex.Matches(html, @"<table\b.*?</table>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
            {
                AddText(html.Substring(pos, table.Index - pos));
                foreach (Match row in Regex.Matches(table.Value, @"<tr\b.*?</tr>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
                {
                    List<string> cells = new List<string>();
                    foreach (Match cell in Regex.Matches(row.Value, @"<t[hd]\b[^>]*>(.*?)</t[hd]>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
                        cells.Add(PlainText(cell.Groups[1].Value));
                    document.Lines.Add(cells.ToArray());
                }
                pos = table.Index + table.Length;
            }
            AddText(html.Substring(pos));
        }

        private void AddText(string html)
        {
            string text = PlainText(html);
            if (text.Length > 0) document.Lines.Add(new[] { text });
        }

        private static string PlainText(string html)
        {
            string text = Regex.Replace(html, "<[^>]*>", " ");
            return Regex.Replace(HttpUtility.HtmlDecode(text), @"\s+", " ").Trim();
        }
    }
}
