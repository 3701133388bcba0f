/*
 * Produces invoice PDFs and returns them in a Message. PrintInvoice picks a path by the sign of
 * IdRaportu: a positive id launches an external report executable from AppPath, and a negative id
 * renders a local Crystal Reports template through GeneratePDFFile. GeneratePDFFile copies the
 * template for a print setting, points every table of the report and its subreports at the
 * configured SQL Server database, and fills parameters from a fixed dictionary with name-based
 * fallbacks. It then exports to PDF and, except for the WZ template, stamps a KSeF QR code and
 * identifier onto the last page. Once the invoice succeeds, a WZ document can follow the same two
 * paths. Every step appends to one debug string passed by ref, which PrintInvoice returns and may
 * also write to debug.txt.
 */
using erp_api;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using InsERT;
using System.Xml.XPath;
using System.Transactions;
using Newtonsoft.Json;
using System.Reflection;
using System.Runtime.CompilerServices;
using InsERT.Moria.Dokumenty;
using System.Collections.Concurrent;
using System.Net.Http;

namespace lormeVan.Set.Faktury
{
    partial class WFMAG : IFaktura
    {
        #region Metody


        /// <summary>
        /// Renders one document from a local .rpt template into input.PDFFile. It reports problems
        /// only as text appended to debugCmd and never returns a status, so the caller judges
        /// success solely by whether the PDF file exists afterwards.
        /// </summary>
        private void GeneratePDFFile(InputRPT input, ref string debugCmd)


        {
            // Wartość zastępcza dla parametrów, których nie ma w słowniku:
            //   - nazwy zawierające „druk”    ⇒ "Tak"
            //   - nazwy zawierające „okres”   ⇒ "Nie"
            object Fallback(string paramName)
            {
                // The "druk" test runs first, so a name containing both words, such as "Drukuj
                // okresy", gets "Tak". Matching ignores case, so "Drukować ..." also matches.
                if (paramName.IndexOf("druk", StringComparison.OrdinalIgnoreCase) >= 0)
                    return "Tak";
                if (paramName.IndexOf("okres", StringComparison.OrdinalIgnoreCase) >= 0)
                    return "Nie";
                // A null result means no substitute value is available for this parameter name.
                return null;  // w przeciwnym wypadku: bez wartości zastępczej
            }

            try
            {
                // Builds the same folder chain under CommonApplicationData as PrintInvoice does,
                // creating each level that is missing. Templates are looked up in the second
                // level.
                string commondir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "calbetro.pl");
                if (!Directory.Exists(commondir))
                {
                    Directory.CreateDirectory(commondir);
                }
                commondir = Path.Combine(commondir, "wapro2sklep");
                if (!Directory.Exists(commondir))
                {
                    Directory.CreateDirectory(commondir);
                }
                // filepath stays at the base folder unless a print setting is given. In that case
                // it gains a per-setting subfolder.
                string filepath = commondir;

                // ==================================================================
                // Wybór pliku raportu
                // ==================================================================
                string filereport = string.Format(@"{0}\{1}", commondir, GetFileReport(input.IdRaportu, input.TypePrint));
                // The base template must exist even when a per-setting copy will be used, because
                // it is the source of that copy.
                if (File.Exists(filereport))
                {
                    // Gdy mamy ustawienie druku (IdUstawienia) - wykonaj podmianę pliku
                    if (input.IdUstawienia > 0)
                    {
                        // For example, IdUstawienia 7 gives the subfolder "Ustawienia_7" next to
                        // the base template.
                        string fropath = string.Format("Ustawienia_{0}", input.IdUstawienia.ToString());
                        filepath = Path.Combine(filepath, fropath);
                        if (!Directory.Exists(filepath))
                        {
                            Directory.CreateDirectory(filepath);
                        }
                        // Ścieżka do pliku konkretnego raportu (inny niż wzorcowy)
                        string filereportdir = string.Format(@"{1}\{0}", GetFileReport(input.IdRaportu, input.TypePrint), filepath);
                        // The copy is made only when absent, and overwrite is false. A per-setting
                        // copy therefore keeps its own content, and later changes to the base
                        // template do not reach it.
                        if (!File.Exists(filereportdir))
                        {
                            File.Copy(filereport, filereportdir, false);
                        }
                        filereport = filereportdir;
                    }
                }
                else
                {
                    // Returning here leaves no PDF, so PrintInvoice reports the missing file as a
                    // failure.
                    debugCmd += string.Format(@"Plik z raportem nie istnieje *{0}*", filereport);
                    return;
                }

                // ==================================================================
                // Wczytanie raportu i ustawienie połączenia
                // ==================================================================
                using (ReportDocument rpt = new ReportDocument())
                {
                    // The template must be loaded before its tables and subreports can be
                    // enumerated below.
                    rpt.Load(filereport);
                    // Ustawienia połączenia z bazą danych – używamy obiektu ConnectionInfo
                    var consetings = new CrystalDecisions.Shared.ConnectionInfo();
                    // The Crystal type is named with its namespace above because the unqualified
                    // name ConnectionInfo in this class refers to the database settings read here.
                    consetings.ServerName = ConnectionInfo.Server;
                    consetings.DatabaseName = ConnectionInfo.DatabaseName;
                    consetings.Type = ConnectionInfoType.SQL;
                    // With Windows authentication, the report logs on with integrated security and
                    // an empty user and password.
                    if (ConnectionInfo.IsWindowsAuthentication)
                    {
                        consetings.IntegratedSecurity = true;
                        consetings.UserID = string.Empty;
                        consetings.Password = string.Empty;
                    }
                    else
                    {
                        consetings.IntegratedSecurity = false;
                        consetings.UserID = ConnectionInfo.UserName;
                        consetings.Password = ConnectionInfo.Password;
                    }

                    // Keys ignore case, so report parameter names match regardless of letter case.
                    // The currency test is a case-sensitive comparison with "PLN": "PLN" gives
                    // "PLN"/"Nie", while "pln", "EUR" or null all give "Obcej"/"Tak".
                    Dictionary<string, object> dictionary = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
                    {
                        { "Id", input.IdDokumentu },
                        { "Drukować kod kreskowy", "Nie" },
                        { "Okresy", "Nie" },
                        { "Okresy2", "Nie" },
                        { "Drukuj w walucie", input.Currency != "PLN" ? "Obcej" : "PLN" },
                        { "Dokument w walucie", input.Currency != "PLN" ? "Obcej" : "PLN" },
                        { "Nazwy i indeksy indywidualne", "Nie" },
                        { "Drukuj \"Kopia Oryginał Duplikat\"", "Nie" },
                        { "Ukryj kolumnę rabat", "Tak" },
                        { "Ukrywaj miejsca po przecinku w ilościach", "Nie" },
                        { "Numery zrealizowanych zamówień", "Nie" },
                        { "Drukuj kurs waluty", "Tak" },
                        { "Drukuj wystawiającego", "Nie" },
                        { "Drukuj symbole", "Nie" },
                        { "Drukować adres dostawy", "Nie" },
                        { "Drukuj specyfikację objętości", "Nie" },
                        { "Drukuj kod QR", "Nie" },
                        { "Drukuj uwagi", "Nie" },
                        { "Wartości w walucie", input.Currency == "PLN" ? "Nie" : "Tak" },
                        { "Drukuj płatności", "Nie" },
                        { "Nazwa artykułu", "Kartotekowa" },
                        { "Drukuj pod nazwą:", "Indeks katalogowy" },
                        { "Drukuj adres dostawy", "Nie" },
                    };

                    // Lista parametrów, którym nie przypisano wartości
                    var missing = new List<(string scope, string name, string reason)>();

                    // 1) Przypisanie połączenia do tabel głównego raportu
                    try
                    {
                        // Each main-report table gets the connection separately. A failure on one
                        // table is logged and the loop moves on to the next.
                        foreach (CrystalDecisions.CrystalReports.Engine.Table x in rpt.Database.Tables)
                        {
                            try
                            {
                                TableLogOnInfo tableLogOnInfo = x.LogOnInfo;
                                tableLogOnInfo.ConnectionInfo = consetings;
                                x.ApplyLogOnInfo(tableLogOnInfo);
                                // A line is logged for every table, whether or not debug output
                                // was requested.
                                debugCmd += string.Format("Orginał: *{2}*.Tabela *{0}*. OK.{1}", x.Name, Environment.NewLine, x.Location);
                            }
                            catch (Exception table_exc)
                            {
                                debugCmd += string.Format("Błąd generowanie raportu w w2s. Tabela polaczenia *{2}*. Opis: {0}{1}", table_exc.Message, Environment.NewLine, x.Name);
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        debugCmd += string.Format("Błąd generowanie raportu w w2s. Tabela polaczenia. Opis: {0}{1}", exc.Message, Environment.NewLine);
                    }

                    // 2) Przypisanie połączenia do tabel wszystkich subraportów
                    foreach (Section section in rpt.ReportDefinition.Sections)
                    {
                        foreach (ReportObject reportObj in section.ReportObjects)
                        {
                            // Only subreport objects carry their own tables, so other report
                            // objects are skipped.
                            if (reportObj.Kind == ReportObjectKind.SubreportObject)
                            {
                                SubreportObject sb = (SubreportObject)reportObj;
                                ReportDocument subreportDoc = sb.OpenSubreport(sb.SubreportName);
                                // tableName holds the location of the last table tried, so the
                                // error names it. Unlike the main report, one failing table here
                                // stops the remaining tables of that subreport.
                                string tableName = string.Empty;
                                // Przypisz do wszystkich tabel w subraporcie
                                try
                                {
                                    foreach (CrystalDecisions.CrystalReports.Engine.Table x in subreportDoc.Database.Tables)
                                    {
                                        tableName = x.Location;
                                        TableLogOnInfo tableLogOnInfo = x.LogOnInfo;
                                        tableLogOnInfo.ConnectionInfo = consetings;
                                        x.ApplyLogOnInfo(tableLogOnInfo);
                                    }
                                }
                                catch (Exception exc)
                                {
                                    debugCmd += string.Format("Błąd logowania do bazy w subraporcie '{2}' dla tabeli '{3}. Szczegóły: {0}{1}", exc.Message, Environment.NewLine, subreportDoc.Name, tableName);
                                }
                            }
                        }
                    }


                    // 3) Ustawienie logowania dla głównego raportu i weryfikacja bazy
                    rpt.SetDatabaseLogon(
                        ConnectionInfo.UserName,
                        ConnectionInfo.Password,
                        ConnectionInfo.Server,
                        ConnectionInfo.DatabaseName
                    );
                    // An exception from the logon or verification is caught by the outer handler,
                    // which means nothing is exported and no PDF appears.
                    rpt.VerifyDatabase();

                    // 4) Przypisanie parametrów wg nazwy z wartością zastępczą
                    ApplyForParameterCollection(
                        rpt,
                        null,
                        rpt.DataDefinition.ParameterFields,
                        dictionary,
                        Fallback,
                        missing);


                    // 5) Log parametrów bez wartości
                    if (missing.Count > 0)
                    {
                        // Missing parameters are only logged; the export below still runs.
                        debugCmd += string.Format("Parametry bez wartości:{0}", Environment.NewLine);
                        foreach (var warn in missing)
                        {
                            debugCmd += " - " + warn.scope + " :: " + warn.name + " :: " + warn.reason + " " + Environment.NewLine;
                        }
                    }




                    //DODATKOWY PARAMETR FORMUŁY
                    foreach (FormulaFieldDefinition field in rpt.DataDefinition.FormulaFields)
                    {
                        // Only the first formula named exactly "id_obiektu" (a case-sensitive
                        // comparison) is set. Its text becomes the document id as a numeric
                        // literal, for example "1234".
                        if (field.Name == "id_obiektu")
                        {
                            field.Text = input.IdDokumentu.ToString();
                            break;
                        }
                    }

                    // Lists the parameter state just before export. This happens on every call,
                    // not only when debugging.
                    LogMissingParameters(rpt, ref debugCmd);

                    // ==================================================================
                    // Eksport raportu do pliku PDF
                    // ==================================================================
                    rpt.ExportToDisk(ExportFormatType.PortableDocFormat, input.PDFFile);

                    // ==================================================================
                    // Nałóż blok KSeF (QR + tekst) na PDF z faktura
                    // ==================================================================
                    // The WZ template (-3) is given a warehouse document's id, and the KSeF
                    // lookup takes sales document ids, so the WZ gets no KSeF block.
                    if (input.IdRaportu != -3)
                        NalozKSeFNaPDF(input.PDFFile, input.IdDokumentu, ref debugCmd);

                    // ==================================================================
                    // Zwolnienie tabel, Dispose obiektów i zamknięcie raportu
                    // ==================================================================
                    foreach (CrystalDecisions.CrystalReports.Engine.Table table in rpt.Database.Tables)
                    {
                        // Release happens after the export and the KSeF overlay, because the
                        // overlay works on the exported file rather than on the report object.
                        table.Dispose();
                    }
                    rpt.Database.Dispose();
                    rpt.Close();
                    rpt.Dispose();
                    GC.Collect();

                    debugCmd += string.Format(" ***** Prawidłowo wygenerowany plik Raportu za pomoc w2s. ***** {0}", Environment.NewLine);
                }
            }
            catch (Exception e)
            {
                // Only the message and the first inner exception's message are recorded. No stack
                // trace is kept.
                debugCmd += string.Format("Błąd przy generowaniu pliku Raportu za pomoc w2s. {0}. Opis : {1}", Environment.NewLine, e.Message);
                if (e.InnerException != null)
                {
                    debugCmd += e.InnerException.Message;
                }
            }
        }

        /// <summary>
        /// Row shape for the KSeF query; the query's column aliases KsefId, Link and KodQR match
        /// these property names.
        /// </summary>
        [System.Reflection.Obfuscation]
        private class KSeFDaneWydruku
        {
            [Obfuscation]
            public string KsefId { get; set; }

            [Obfuscation]
            public string Link { get; set; }

            [Obfuscation]
            public byte[] KodQR { get; set; }
        }

        /// <summary>
        /// Adds the KSeF block only when the PDF exists and a confirmed KSeF record with a
        /// non-empty id is found for the sales document. Every error is logged and swallowed, so
        /// the PDF already exported is kept as it is.
        /// </summary>
        private void NalozKSeFNaPDF(string pdfFile, int idDokumentu, ref string debugCmd)
        {
            try
            {
                if (!File.Exists(pdfFile))
                    return;

                // Opens a separate connection with the connection string of Conn, which must be a
                // SqlConnection. The connection is closed when the using block ends.
                using (var sqlConn = new SqlConnection(((SqlConnection)Conn).ConnectionString))
                {
                    sqlConn.Open();
                    var dataContext = new WaproDataContext(sqlConn);
                    // The query may run for up to 120 seconds before timing out.
                    dataContext.CommandTimeout = 120;
                    using (var ctxData = dataContext)
                    {
                        // The LEFT JOIN still returns a row when no QR buffer exists, with Link
                        // and KodQR null. Only buffers of typ 0 whose extension is BMP or null are
                        // joined, and one row is taken.
                        var dane = ctxData.ExecuteQuery<KSeFDaneWydruku>(@"
                            SELECT TOP 1
                                dk.KSEF_ID    AS KsefId,
                                bk.LINK       AS Link,
                                bk.KODQR      AS KodQR
                            FROM DOKUMENT_HANDLOWY_KSEF dk
                            LEFT JOIN BUF_KODQR bk ON bk.ID_BUF_DOKUMENT = dk.ID_BUF_DOKUMENT
                                AND bk.typ = 0
                                AND ISNULL(bk.ROZSZERZENIE, 'BMP') = 'BMP'
                            WHERE dk.ID_DOKUMENTU_HANDLOWEGO = @p0
                              AND dk.STATUSKSEF_KOD = 'CONFIRMED'
                              AND dk.KSEF_ID IS NOT NULL AND dk.KSEF_ID <> ''",
                            idDokumentu).FirstOrDefault();

                        // Because the query already requires a non-empty KSEF_ID, this skip
                        // normally means that no confirmed KSeF record was found.
                        if (dane == null || (string.IsNullOrEmpty(dane.KsefId) && dane.KodQR == null))
                        {
                            debugCmd += "KSeF: brak danych QR/KSEF_ID — pomijam nakładanie." + Environment.NewLine;
                            return;
                        }

                        NalozKSeFNaPDFiText(pdfFile, dane, ref debugCmd);
                    }
                }
            }
            catch (Exception e)
            {
                debugCmd += string.Format("KSeF PDF overlay błąd: {0}{1}", e.Message, Environment.NewLine);
            }
        }

        /// <summary>
        /// Writes the stamped copy to "&lt;pdf&gt;.tmp.pdf" and then replaces the original with it.
        /// If anything throws, the temporary file is removed and the original PDF is left as
        /// exported.
        /// </summary>
        private void NalozKSeFNaPDFiText(string pdfFile, KSeFDaneWydruku dane, ref string debugCmd)
        {
            string tmpPath = pdfFile + ".tmp.pdf";
            try
            {
                // The using blocks dispose the stamper first, which finishes writing the temporary
                // file, and then the stream and the reader. All of them must be closed before the
                // original file is deleted.
                using (var reader = new iTextSharp.text.pdf.PdfReader(pdfFile))
                using (var fs = new FileStream(tmpPath, FileMode.Create))
                using (var stamper = new iTextSharp.text.pdf.PdfStamper(reader, fs))
                {
                    // Only the last page gets the block. Coordinates are PDF points measured from
                    // the lower-left corner.
                    int ostatniaStrona = reader.NumberOfPages;
                    var cb = stamper.GetOverContent(ostatniaStrona);
                    var rozmiarStrony = reader.GetPageSizeWithRotation(ostatniaStrona);

                    float marginLewy = 36f;   // pół cala od lewej krawędzi
                    float marginDol = 36f;    // pół cala od dolnej krawędzi
                    float rozmiarQr = 80f;    // 80x80 pt
                    // Despite its name, this is the horizontal start of the text column: 36 + 80 +
                    // 10 = 126 pt from the left edge.
                    float posY = marginLewy + rozmiarQr + 10f; // tekst na prawo od QR

                    // QR code
                    if (dane.KodQR != null && dane.KodQR.Length > 0)
                    {
                        // ScaleToFit keeps the aspect ratio within 80×80 pt, and the image's
                        // lower-left corner is placed at (36, 36).
                        var qrImg = iTextSharp.text.Image.GetInstance(dane.KodQR);
                        qrImg.ScaleToFit(rozmiarQr, rozmiarQr);
                        qrImg.SetAbsolutePosition(marginLewy, marginDol);
                        cb.AddImage(qrImg);

                        // KSeF ID pod QR code
                        if (!string.IsNullOrEmpty(dane.KsefId))
                        {
                            // The id is drawn in 6 pt grey at y = 26, just under the QR image.
                            // This only happens when QR bytes exist.
                            var fontSmall = iTextSharp.text.FontFactory.GetFont("Helvetica", 6, iTextSharp.text.BaseColor.DarkGray);
                            cb.BeginText();
                            cb.SetFontAndSize(fontSmall.BaseFont, 6);
                            cb.SetColorFill(iTextSharp.text.BaseColor.DarkGray);
                            cb.SetTextMatrix(marginLewy, marginDol - 10f);
                            cb.ShowText(dane.KsefId);
                            cb.EndText();
                        }
                    }

                    // KSeF text block
                    var fontKsef = iTextSharp.text.FontFactory.GetFont("Helvetica", 8, iTextSharp.text.BaseColor.Black);
                    var fontHeader = iTextSharp.text.FontFactory.GetFont("Helvetica-Bold", 8, iTextSharp.text.BaseColor.Black);
                    var fontLarge = iTextSharp.text.FontFactory.GetFont("Helvetica-Bold", 10, iTextSharp.text.BaseColor.Black);

                    float lineHeight = 12f;
                    // Text starts at y = 116, the top edge of the QR image, and each line moves 12
                    // pt lower. With a short link, the header is at 116, the link at 104 and the
                    // KSeF id at 90. With a split link, the id ends at 78; with no link, it ends
                    // at 102.
                    float startY = marginDol + rozmiarQr; // na wysokości górnej krawędzi QR (kolejne linie w dół)

                    cb.BeginText();
                    cb.SetFontAndSize(fontHeader.BaseFont, 8);
                    cb.SetColorFill(iTextSharp.text.BaseColor.Black);
                    cb.SetTextMatrix(posY, startY);
                    cb.ShowText("Link weryfikacyjny faktury w KSeF.");
                    cb.EndText();
                    startY -= lineHeight;

                    if (!string.IsNullOrEmpty(dane.Link))
                    {
                        cb.BeginText();
                        cb.SetFontAndSize(fontKsef.BaseFont, 8);
                        cb.SetColorFill(iTextSharp.text.BaseColor.Black);
                        cb.SetTextMatrix(posY, startY);
                        string link = dane.Link;
                        // A link longer than 55 characters is split once at character 55. A
                        // 130-character link becomes lines of 55 and 75 characters, and the second
                        // part is not wrapped again.
                        if (link.Length > 55)
                        {
                            cb.ShowText(link.Substring(0, 55));
                            // The first text block is closed before moving down. The font is then
                            // set again because a new text block is opened.
                            cb.EndText();
                            startY -= lineHeight;
                            cb.BeginText();
                            cb.SetFontAndSize(fontKsef.BaseFont, 8);
                            cb.SetTextMatrix(posY, startY);
                            cb.ShowText(link.Substring(55));
                        }
                        else
                        {
                            cb.ShowText(link);
                        }
                        // Closes whichever text block is still open, either the single-line one or
                        // the second half of a split link.
                        cb.EndText();
                        startY -= lineHeight;
                    }

                    if (!string.IsNullOrEmpty(dane.KsefId))
                    {
                        cb.BeginText();
                        cb.SetFontAndSize(fontLarge.BaseFont, 10);
                        cb.SetColorFill(iTextSharp.text.BaseColor.Black);
                        // The 10 pt bold id is placed 2 pt below the current line position.
                        cb.SetTextMatrix(posY, startY - 2f);
                        cb.ShowText(dane.KsefId);
                        cb.EndText();
                    }
                }

                // The original is deleted before the move because File.Move throws when the target
                // already exists.
                File.Delete(pdfFile);
                File.Move(tmpPath, pdfFile);
                debugCmd += "KSeF: QR code i numer KSeF dodane do PDF." + Environment.NewLine;
            }
            catch (Exception e)
            {
                debugCmd += string.Format("KSeF iText overlay błąd: {0}{1}", e.Message, Environment.NewLine);
                if (File.Exists(tmpPath)) File.Delete(tmpPath);
            }
        }

        // Do debugowania: wypisanie parametrów raportu (nie zmienia przypisania)
        private void LogMissingParameters(ReportDocument rpt, ref string debugCmd)
        {
            // Lists only report and stored-procedure parameters, first for the main report and
            // then for each subreport. For each one it gives the name, the report, whether a
            // current value exists, the value count, the optional flag and the usage. The text is
            // collected and appended to debugCmd in one piece.
            var sb = new StringBuilder();

                    void LogParams(string scope, ParameterFieldDefinitions pdefs)
                    {
                        foreach (ParameterFieldDefinition pd in pdefs)
                        {
                            if (pd.ParameterType != ParameterType.ReportParameter &&
                                pd.ParameterType != ParameterType.StoreProcedureParameter)
                                continue;

                            bool cvAllNull = pd.HasCurrentValue;
                            int cvCount    = pd.CurrentValues.Count;

                            sb.AppendLine(
                                $"{scope} Param='{pd.Name}', Report='{pd.ReportName}', " +
                                $"HasCurrentValue={pd.HasCurrentValue}, CurrentValues.Count={cvCount}, " +
                                $"IsOptional={pd.IsOptionalPrompt}, Usage={pd.ParameterFieldUsage}");
                        }
                    }

                    sb.AppendLine("=== PARAMETRY RAPORTU (przed ExportToDisk) ===");
                    LogParams("[MAIN]", rpt.DataDefinition.ParameterFields);

                    // Subreports are listed under a scope label that carries their name, for
                    // example "[SUB:Pozycje]".
                    foreach (ReportDocument sub in rpt.Subreports)
                    {
                        LogParams($"[SUB:{sub.Name}]", sub.DataDefinition.ParameterFields);
                    }

                    sb.AppendLine("=== KONIEC LISTY PARAMETRÓW ===");
                    debugCmd += sb.ToString();
                }

        /// <summary>
        /// Replaces every occurrence of the password with "***". For example, "srv,db,user,pw"
        /// becomes "srv,db,user,***". Any other text equal to the password is masked too. The text
        /// is returned unchanged when it or the password is empty.
        /// </summary>
        private string MaskPassword(string text)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(ConnectionInfo.Password))
                return text;
            return text.Replace(ConnectionInfo.Password, "***");
        }

        /// <summary>
        /// Publiczna metoda drukowania faktury.
        /// Generuje PDF (i opcjonalnie dokument WZ) oraz zwraca wynik w formacie Message.
        /// </summary>
        public Message PrintInvoice(IvoicePrintInput input)
        {
            // That is 120 000 ms, or two minutes. After the wait, the code goes on and checks for
            // the file without ending the external process.
            const int MAX_WAIT_FOR_COUNTERCHECK = 120000;
            // Result starts as true with a licence message. It stays that way when no branch sets
            // Msg, for example when IdRaportu is 0 and no WZ file is produced.
            Message result = new Message() { Msg = "Nie można wygenerować faktury, prawdopodobny brak licencji.", Result = true };
            string debugCmd = string.Empty;
            // Dodawanie logowania użytkownika (input.WindowsUserName) do modułu debug.
            if (input.DebugPrint)
            {
                debugCmd += string.Format("Login: {0}{1}", input.WindowsUserName, Environment.NewLine);
            }
            // Becomes true only when DebugPrint is set and the folders were created. It later
            // decides whether the log goes to debug.txt or is appended to Msg.
            bool isDebugged = false;

            try
            {
                //Sprawdzenie i utworzenie katalogów
                string commondir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "calbetro.pl");
                if (!Directory.Exists(commondir))
                {
                    Directory.CreateDirectory(commondir);
                }
                commondir = Path.Combine(commondir, "wapro2sklep");
                if (!Directory.Exists(commondir))
                {
                    Directory.CreateDirectory(commondir);
                }
                commondir = Path.Combine(commondir, "PDF");
                if (!Directory.Exists(commondir))
                {
                    Directory.CreateDirectory(commondir);
                }
                // debugowanie, jeśli jest zaznaczone
                if (input.DebugPrint)
                {
                    isDebugged = true;
                    debugCmd += "Katalog z plikami PDF założony." + Environment.NewLine;
                }
                // Konfiguracja i wywołanie procesu crystalrap.exe - generacja PDF'a FA
                string pdfFile = string.Empty;
                // ustawione zawsze, także do zapytań
                string ctSqlConn = string.Format("{0},{1},{2},{3}", ConnectionInfo.Server, ConnectionInfo.DatabaseName, ConnectionInfo.UserName, ConnectionInfo.Password);
                // For Windows authentication, user and password are left empty but the four
                // comma-separated fields are kept, as in "SRV,DB,,".
                if (ConnectionInfo.IsWindowsAuthentication)
                {
                    ctSqlConn = string.Format("{0},{1},,", ConnectionInfo.Server, ConnectionInfo.DatabaseName);
                }
                if (input.DebugPrint)
                {
                    debugCmd += "SQL: " + MaskPassword(ctSqlConn) + Environment.NewLine;
                }
                // The sign of IdRaportu selects the path: positive uses the external executable,
                // negative uses the local template. Zero renders no invoice, so only a WZ can be
                // produced.
                if (input.IdRaportu > 0)
                {
                    ProcessStartInfo apprun = new ProcessStartInfo();
                    apprun.FileName = string.Format(@"{0}\crystalrap.exe", input.AppPath);
                    // The arguments are, in order: the connection string, report id, document id,
                    // firm id, warehouse id, an empty value, user id, an empty value, the literal
                    // FakturaPDF and the output folder.
                    apprun.Arguments = string.Format(@"""{0}"" ""{1}"" ""{2}"" ""{3}"" ""{4}"" ""{5}"" ""{6}"" ""{7}"" ""FakturaPDF"", ""{8}""",
                        ctSqlConn, input.IdRaportu, input.IdDokumentu, input.IdFirmy, input.IdMagazynu, string.Empty, input.IdUzytkownika, string.Empty, input.PDFPath);
                    apprun.UseShellExecute = false;
                    // Output is redirected and read asynchronously by BeginOutputReadLine. No
                    // OutputDataReceived handler is attached here, so the lines are read and
                    // discarded.
                    apprun.RedirectStandardOutput = true;
                    apprun.CreateNoWindow = false;
                    apprun.WorkingDirectory = input.AppPath;
                    if (input.DebugPrint)
                    {
                        debugCmd += string.Format("Drukowanie FA.{0}", Environment.NewLine);
                        debugCmd += string.Format("WorkingDirectory: {0}{1}", apprun.WorkingDirectory, Environment.NewLine);
                        debugCmd += string.Format("Arguments: {0}{1}", MaskPassword(apprun.Arguments), Environment.NewLine);
                        debugCmd += string.Format("FileName: {0}{1}", apprun.FileName, Environment.NewLine);
                    }
                    // Nazwa pliku z faktura
                    // ...\PDF\PlikEksportu_FS_00013_21.pdf
                    pdfFile = string.Format(@"{0}\PlikEksportu_{1}.pdf", input.PDFPath, input.InvoiceNumber.Replace(" ", "_").Replace("/", "_").Trim());
                    if (File.Exists(pdfFile))
                    {
                        File.Delete(pdfFile);
                    }
                    // wykonanie procesu i oczekiwanie na jego zakończenie
                    using (Process app = Process.Start(apprun))
                    {
                        // Reading output must start before waiting, so that the child's output is
                        // drained during the wait.
                        app.BeginOutputReadLine();
                        app.WaitForExit(MAX_WAIT_FOR_COUNTERCHECK);
                    }
                }
                else if (input.IdRaportu < 0)
                {
                    // ...\PDF\PlikEksportu_FS_13_22.pdf
                    pdfFile = string.Format(@"{0}\PlikEksportu_{1}.pdf", input.PDFPath, input.InvoiceNumber.Replace(" ", "_").Replace("/", "_").Trim());
                    if (File.Exists(pdfFile))
                    {
                        File.Delete(pdfFile);
                    }
                    // Correction takes precedence over FUE. The print type is 1 for a correction,
                    // 2 for FUE and 0 otherwise, and it is passed on as TypePrint to choose the
                    // template.
                    int tDruku = 0;
                    if (input.IsCorrectionDocument)
                        tDruku = 1;
                    else if (input.IsFUE)
                        tDruku = 2;
                    else
                        tDruku = 0;

                    // GeneratePDFFile does not throw on rendering errors. Its outcome is read from
                    // the file check that follows.
                    GeneratePDFFile(new InputRPT() { IdUstawienia = input.IdUstawienia, IdRaportu = input.IdRaportu, IdDokumentu = input.IdDokumentu, IdDokumentuKorygowanego = input.IdDokumentuKorygowanego, PDFFile = pdfFile, TypePrint = tDruku, Currency = input.Currency }, ref debugCmd);
                    if (File.Exists(pdfFile))
                    {
                        result.Msg = "OK";
                        result.OutPDFFile = pdfFile;
                        result.ContentFile = File.ReadAllBytes(pdfFile);
                        debugCmd += string.Format("PDF OK.  Plik : {0}{1}", pdfFile, Environment.NewLine);
                    }
                    else
                    {
                        result.EventID = 26;
                        // Msg receives the log as it stands at this point, before the failure
                        // lines below are added.
                        result.Msg = debugCmd;
                        debugCmd += string.Format("PDF NOK !!! Plik : {0}{1}", pdfFile, Environment.NewLine);
                        result.Result = false;
                        debugCmd += string.Format("Crystal Error: {0}{1}", "Brak pliku", Environment.NewLine);
                    }

                }
                // For the external path, success is judged only by whether the expected file
                // appeared within the wait time.
                if (input.IdRaportu > 0)
                {
                    if (File.Exists(pdfFile))
                    {
                        result.Msg = "OK";
                        result.OutPDFFile = pdfFile;
                        result.ContentFile = File.ReadAllBytes(pdfFile);
                        debugCmd += string.Format("PDF OK.  Plik : {0}{1}", pdfFile, Environment.NewLine);
                    }
                    else
                    {
                        result.EventID = 26;
                        debugCmd += string.Format("PDF NOK !!! Plik : {0}{1}", pdfFile, Environment.NewLine);
                        result.Result = false;
                        if (input.IdRaportu > 0)
                        {
                            // On failure, the log also records the text returned by GetError for
                            // this input.
                            debugCmd += string.Format("WAPRO Error: {0}{1}", GetError(input), Environment.NewLine);
                        }
                    }
                }
                // Jeżeli IdRaportuWZ > 0 i wywołanie zakończyło się sukcesem - obsługa WZ
                string pdfWZFile = string.Empty;
                // A WZ is attempted only while the invoice step left Result true and WZId is
                // positive. The sign of IdRaportuWZ picks the path in the same way as for the
                // invoice.
                if (result.Result && input.IdRaportuWZ > 0 && input.WZId > 0)
                {
                    // The WZ file name is built from NumerWZ with the same replacement of spaces
                    // and slashes.
                    pdfWZFile = string.Format(@"{0}\PlikEksportu_{1}.pdf", input.PDFPath, input.NumerWZ.Replace(" ", "_").Replace("/", "_").Trim());
                    ProcessStartInfo apprun = new ProcessStartInfo();
                    apprun.FileName = string.Format(@"{0}\crystalrap.exe", input.AppPath);
                    apprun.Arguments = string.Format(@"""{0}"" ""{1}"" ""{2}"" ""{3}"" ""{4}"" ""{5}"" ""{6}"" ""{7}"" ""FakturaPDF"", ""{8}""",
                          ctSqlConn, input.IdRaportuWZ, input.WZId, input.IdFirmy, input.IdMagazynu, string.Empty, input.IdUzytkownika, string.Empty, input.PDFPath);
                    apprun.UseShellExecute = false;
                    apprun.RedirectStandardOutput = true;
                    apprun.CreateNoWindow = false;
                    apprun.WorkingDirectory = input.AppPath;
                    if (input.DebugPrint)
                    {
                        debugCmd += "Drukowanie WZ." + Environment.NewLine;
                        debugCmd += string.Format("WorkingDirectory: {0}{1}", apprun.WorkingDirectory, Environment.NewLine);
                        debugCmd += string.Format("Arguments: {0}{1}", MaskPassword(apprun.Arguments), Environment.NewLine);
                        debugCmd += string.Format("FileName: {0}{1}", apprun.FileName, Environment.NewLine);
                    }
                    if (File.Exists(pdfWZFile))
                    {
                        File.Delete(pdfWZFile);
                    }

                    // The external WZ run has the same two-minute wait; its file is checked below.
                    using (Process app = Process.Start(apprun))
                    {
                        app.BeginOutputReadLine();
                        app.WaitForExit(MAX_WAIT_FOR_COUNTERCHECK);
                    }
                }
                // When IdRaportuWZ is negative, the report id passed to GeneratePDFFile below is
                // fixed and IdRaportuWZ itself is not passed.
                if (result.Result && input.IdRaportuWZ < 0 && input.WZId > 0)
                {
                    // IdRaportuWZ < 0 - WZ generowana z własnego pliku raportu
                    pdfWZFile = string.Format(@"{0}\PlikEksportu_{1}.pdf", input.PDFPath, input.NumerWZ.Replace(" ", "_").Replace("/", "_").Trim());
                    if (File.Exists(pdfWZFile))
                    {
                        File.Delete(pdfWZFile);
                    }
                    // WZ from a local template always uses report id -3 and TypePrint 0. It is
                    // passed the WZ's id, WZId.
                    GeneratePDFFile(new InputRPT() { IdUstawienia = input.IdUstawienia, IdRaportu = -3, IdDokumentu = input.WZId, IdDokumentuKorygowanego = input.IdDokumentuKorygowanego, PDFFile = pdfWZFile, TypePrint = 0, Currency = input.Currency }, ref debugCmd);
                }
                // Odczytanie pliku WZ (jeśli został wygenerowany)
                if (File.Exists(pdfWZFile))
                {
                    // When no invoice was requested (IdRaportu 0), the WZ becomes the main output
                    // file and Msg is set to "OK".
                    result.ContentWZ = File.ReadAllBytes(pdfWZFile);
                    if (input.IdRaportu == 0)
                    { 
                        result.OutPDFFile = pdfWZFile;
                        result.Msg = "OK";
                    }
                    debugCmd += string.Format("PDF WZ OK.  Plik : {0}{1}", pdfWZFile, Environment.NewLine);
                }
                else if (result.Result && input.IdRaportuWZ !=0 && input.WZId > 0)
                {
                    // A missing WZ only sets EventID 26 and logs the path. Result stays true, and
                    // the invoice PDF is still returned.
                    debugCmd += string.Format("PDF WZ NOK !!! Plik : {0}{1}", pdfWZFile, Environment.NewLine);
                    result.EventID = 26;
                }
            }
            catch (Exception e)
            {
                // Any exception marks the call as failed and replaces Msg. The stack trace is
                // logged only in debug mode.
                result.Msg = "Wyjątek przy drukowaniu. Opis: " + e.Message;
                result.Result = false;
                if (input.DebugPrint)
                {
                    debugCmd += string.Format("Wyjątek: {0}{1}", e.Message, Environment.NewLine);
                    debugCmd += string.Format("{0}{1}", e.StackTrace, Environment.NewLine);
                }
            }
            // Ustawienie informacji wyjściowych
            result.OutDebugMsg = debugCmd;
            try
            {
                if (input.DebugPrint)
                {
                    if (isDebugged)
                    {
                        result.OutDebugMsg = debugCmd;
                        // debug.txt in PDFPath is deleted before writing, so each call leaves only
                        // its own log.
                        string filePath = String.Format(@"{0}\debug.txt", input.PDFPath);
                        if (File.Exists(filePath))
                        {
                            File.Delete(filePath);
                        }
                        File.AppendAllText(filePath, debugCmd);
                    }
                    else
                    {
                        // When debugging was requested but failed before the folders were ready,
                        // the log is appended to Msg instead of being written to a file.
                        result.Msg = result.Msg + Environment.NewLine + debugCmd;
                    }
                }
            }
            catch(Exception ex)
            {
                // A failure while writing the log is reported in Msg and does not change Result.
                result.Msg = result.Msg + " Błąd przy debugowaniu. Opis: " + ex.Message;
            }
            return result;
        }
        #endregion
        #region Modele
        [System.Reflection.Obfuscation]
        public class PaymentViewModel
        {
            [Obfuscation]
            public string Nazwa { get; set; }

            [Obfuscation]
            public int Dni { get; set; }

            [Obfuscation]
            public int Platnik { get; set; }

            [Obfuscation]
            public int GEN_AUTO_ROZLICZ { get; set; }
        }
        [System.Reflection.Obfuscation]
        public class OrderViewModel
        {
            [Obfuscation]
            public string Number { get; set; }

            [Obfuscation]
            public int ID_DOKUMENTU_HANDLOWEGO { get; set; }
        }
        [System.Reflection.Obfuscation]
        public class BuforowanieDoBufora
        {
            [Obfuscation]
            public long BufId { get; set; }

            [Obfuscation]
            public string ErrMsg { get; set; }
        }

        public class CheckPozycja
        {
            public int? ID_POZ_DOK_MAG { get; set; }
            public int? ID_DOK_MAGAZYNOWEGO { get; set; }
            public int? ID_ARTYKULU { get; set; }
            public int? ID_DOK_HANDLOWEGO { get; set; }
            public decimal? Qty { get; set; }
            public decimal? Wydano { get; set; }
            public decimal? Net { get; set; }
            public decimal? Gross { get; set; }
        }
        public class CheckDok
        {
            public int ID { get; set; }
            public string Numer { get; set; }
        }
        public class DaneZam
        {
            public string Numer { get; set; }
            public decimal Brutto { get; set; }
            public decimal Netto { get; set; }
        }
        public class Zaliczki
        {
            public string numer { get; set; }
            public decimal kwota { get; set; }
            public int id_poz { get; set; }
            public string Opis { get; set; }
        }

        /// <summary>
        /// Carries one local-template render request. IdRaportu and TypePrint pick the template,
        /// and an IdUstawienia above 0 selects a per-setting copy. IdDokumentu feeds the Id
        /// parameter and the id_obiektu formula, Currency decides the currency parameters, and
        /// PDFFile is the export target.
        /// </summary>
        public class InputRPT
        {
            public int IdUstawienia { get; set; }
            public int IdRaportu { get; set; }
            public int IdDokumentu { get; set; }
            public int IdDokumentuKorygowanego { get; set; }
            public string PDFFile { get; set; }
            /// <summary>
            /// Set by PrintInvoice to 0 for a normal document, 1 for a correction and 2 for FUE.
            /// The local WZ always uses 0.
            /// </summary>
            public int TypePrint { get; set; }
            public string Currency { get; set; }
        }
        #endregion
    }

}
