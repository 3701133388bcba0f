// Part of the Crystal Reports runtime stand-in: writes the one-page PDF that ReportDocument.ExportToDisk renders
// (plain text lines in Helvetica, letters outside Latin-1 folded to ASCII).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace CrystalDecisions.CrystalReports.Engine
{
    internal static class PdfPage
    {
        public static void Write(string path, IList<string> lines)
        {
            var content = new StringBuilder("BT /F1 10 Tf 14 TL 50 790 Td\n");
            foreach (string line in lines)
            {
                content.Append('(').Append(Escape(line)).Append(") Tj T*\n");
            }
            content.Append("ET\n");
            byte[] stream = Latin1.GetBytes(content.ToString());

            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"
            };

            using (var output = new MemoryStream())
            {
                var offsets = new List<long>();
                WriteText(output, "%PDF-1.4\n");
                for (int i = 0; i < objects.Count; i++)
                {
                    offsets.Add(output.Position);
                    WriteText(output, string.Format(CultureInfo.InvariantCulture, "{0} 0 obj\n{1}\nendobj\n", i + 1, objects[i]));
                }
                offsets.Add(output.Position);
                WriteText(output, string.Format(CultureInfo.InvariantCulture, "{0} 0 obj\n<< /Length {1} >>\nstream\n", objects.Count + 1, stream.Length));
                output.Write(stream, 0, stream.Length);
                WriteText(output, "\nendstream\nendobj\n");

                long xref = output.Position;
                var trailer = new StringBuilder();
                trailer.AppendFormat(CultureInfo.InvariantCulture, "xref\n0 {0}\n0000000000 65535 f \n", offsets.Count + 1);
                foreach (long offset in offsets)
                {
                    trailer.AppendFormat(CultureInfo.InvariantCulture, "{0:D10} 00000 n \n", offset);
                }
                trailer.AppendFormat(CultureInfo.InvariantCulture, "trailer\n<< /Size {0} /Root 1 0 R >>\nstartxref\n{1}\n%%EOF\n", offsets.Count + 1, xref);
                WriteText(output, trailer.ToString());
                File.WriteAllBytes(path, output.ToArray());
            }
        }

        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        private static void WriteText(Stream output, string text)
        {
            byte[] bytes = Latin1.GetBytes(text);
            output.Write(bytes, 0, bytes.Length);
        }

        private static string Escape(string text)
        {
            var sb = new StringBuilder();
            foreach (char c in (text ?? string.Empty).Replace('ł', 'l').Replace('Ł', 'L').Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark)
                {
                    continue;
                }
                if (c == '(' || c == ')' || c == '\\')
                {
                    sb.Append('\\');
                }
                sb.Append(c < 32 || c > 255 ? '?' : c);
            }
            return sb.ToString();
        }
    }
}
