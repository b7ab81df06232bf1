// Part of the stand-in for Microsoft.ReportViewer.WebForms (also compiled into the iTextSharp stand-in): a minimal PDF writer (A4 landscape unless
// told, Helvetica) for LocalReport.Render("PDF"). Each line is a heading or a row of table cells placed
// in equal columns; text that does not fit a column is cut.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Microsoft.Reporting.WebForms
{
    /// <summary>
    /// Builds a PDF by hand: AddLine writes each heading or row of cells onto the current page,
    /// opening a new page when the next line would cross the bottom margin, and ToBytes numbers the
    /// catalog, page tree and font as objects 1 to 3, then a page and its content per page, and
    /// records each object's byte offset for the xref table. Characters above 255 come out as '?'.
    /// A row of three cells at size 8 on the default page keeps 59 characters per cell.
    /// </summary>
    internal class SimplePdf
    {
        private readonly float PageWidth, PageHeight, Margin;
        private readonly List<StringBuilder> pages = new List<StringBuilder>();

        public SimplePdf() : this(842, 595, 30) { }
        public SimplePdf(float pageWidth, float pageHeight, float margin)
        {
            PageWidth = pageWidth; PageHeight = pageHeight; Margin = margin;
        }
        private StringBuilder page;
        private float y;

        public void AddLine(string text, float size, string[] cells)
        {
            float lineHeight = size * 1.4f;
            if (page == null || y - lineHeight < Margin)
            {
                page = new StringBuilder();
                pages.Add(page);
                y = PageHeight - Margin;
            }
            y -= lineHeight;
            if (cells == null)
            {
                Text(Margin, y, size, text ?? "");
                return;
            }
            float colWidth = (PageWidth - 2 * Margin) / System.Math.Max(cells.Length, 1);
            int maxChars = System.Math.Max(1, (int)(colWidth / (size * 0.55f)));
            for (int i = 0; i < cells.Length; i++)
            {
                string cell = cells[i] ?? "";
                if (cell.Length > maxChars) cell = cell.Substring(0, maxChars);
                Text(Margin + i * colWidth, y, size, cell);
            }
        }

        private void Text(float x, float yPos, float size, string text)
        {
            page.Append("BT /F1 ").Append(Num(size)).Append(" Tf ").Append(Num(x)).Append(' ').Append(Num(yPos))
                .Append(" Td (").Append(Escape(text)).Append(") Tj ET\n");
        }

        private static string Num(float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }

        private static string Escape(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in s)
            {
                if (c == '(' || c == ')' || c == '\\') sb.Append('\\').Append(c);
                else if (c < 32) sb.Append(' ');
                else if (c > 255) sb.Append('?');
                else sb.Append(c);
            }
            return sb.ToString();
        }

        public byte[] ToBytes()
        {
            if (pages.Count == 0) AddLine("", 10, null);
            // objects: 1 catalog, 2 pages, 3 font, then a page and its content per page
            List<string> objects = new List<string>();
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            StringBuilder kids = new StringBuilder();
            for (int i = 0; i < pages.Count; i++) kids.Append(4 + 2 * i).Append(" 0 R ");
            objects.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            for (int i = 0; i < pages.Count; i++)
            {
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + Num(PageWidth) + " " + Num(PageHeight)
                    + "] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * i) + " 0 R >>");
                string content = pages[i].ToString();
                objects.Add("<< /Length " + Latin1(content).Length + " >>\nstream\n" + content + "endstream");
            }

            MemoryStream ms = new MemoryStream();
            List<long> offsets = new List<long>();
            Write(ms, "%PDF-1.4\n");
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(ms.Position);
                Write(ms, (i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
            }
            long xref = ms.Position;
            StringBuilder sb = new StringBuilder();
            sb.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (long o in offsets) sb.Append(o.ToString("D10")).Append(" 00000 n \n");
            sb.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n")
              .Append(xref).Append("\n%%EOF\n");
            Write(ms, sb.ToString());
            return ms.ToArray();
        }

        private static byte[] Latin1(string s)
        {
            byte[] b = new byte[s.Length];
            for (int i = 0; i < s.Length; i++) b[i] = (byte)(s[i] > 255 ? '?' : s[i]);
            return b;
        }

        private static void Write(Stream s, string text)
        {
            byte[] b = Latin1(text);
            s.Write(b, 0, b.Length);
        }
    }
}
