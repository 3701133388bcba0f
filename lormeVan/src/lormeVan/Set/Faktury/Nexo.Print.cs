/*
 * Fiscalizes sales documents on a fiscal device and exports sales documents, corrections and
 * customer orders to PDF through the connection held in Conn. It also runs an external executable
 * for batch processing. PrintReceipt starts fiscalization, then blocks while it polls isFiscal
 * until one of the event handlers marks the matching entry finished. It can then export the
 * document to PDF. PrintInvoice finds the document, picks a printout type and template, exports a
 * PDF to the temp folder and returns its bytes. ProcessAll starts the executable with arguments
 * quoted by EscapeArgument and reads back the JSON messages it leaves.
 */
using lormeVan.Set.Connection;
using lormeVan.Set.Zamowienia;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using InsERT.Moria.Urzadzenia;
using InsERT.Moria.Urzadzenia.Core;
using InsERT.Moria.Wydruki;
using InsERT.Moria.Wydruki.Enums;
using InsERT.Moria.Wydruki.Parametry;
using InsERT.Mox.Devices;
using InsERT.Mox.ObiektyBiznesowe;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace lormeVan.Set.Faktury
{
    internal partial class Nexo : IFaktura
    {
        /// <summary>
        /// Pending fiscalizations shared by PrintReceipt's polling loop and the event handlers.
        /// Each entry is keyed by device id plus document id, and the handlers find it through the
        /// printer entity id and document id in their event's task.
        /// </summary>
        List<EndFiscal> isFiscal = new List<EndFiscal>();
        /// <summary>
        /// Runs two phases: fiscalization when Printer is above zero, then a PDF export when
        /// PrintName is set and not "0". A found document makes the export overwrite Result and
        /// Msg, so a failed export reports failure after a successful fiscalization. A missing
        /// document leaves the fiscal outcome unchanged.
        /// </summary>
        public Message PrintReceipt(ReceiptPrintInput input)
        {
            Message result = new Message
            {
                Result = false,
                Msg = string.Empty,
            };
            try
            {
                if (input.Printer > 0)
                {
                    Uchwyt uchwyt = (Uchwyt)Conn;
                    uchwyt.PodajObiektTypu<IUrzadzeniaZewnetrzne>();
                    IFiskalizacjaDokumentu fiskalizacjaDokumentu = uchwyt.PodajObiektTypu<IFiskalizacjaDokumentu>();
                    IDokumentySprzedazy dokumentySprzedazy = uchwyt.PodajObiektTypu<IDokumentySprzedazy>();
                    int idUrzadzenia = input.Printer;
                    // Printer is already above zero here, so only a DokId of zero or less reaches
                    // the else branch.
                    if (input.DokId > 0 && idUrzadzenia > 0)
                    {
                        // In the shown code only the completed and blocked handlers set Status to
                        // true, and the loop below ends only when one of them does.
                        fiskalizacjaDokumentu.ZakonczonoFiskalizacje += Fiskalizacja_ZakonczonoFiskalizacje;
                        fiskalizacjaDokumentu.FiskalizacjaZablokowana += Fiskalizacja_FiskalizacjaZablokowana;
                        // Dropping any earlier entry for this device and document before adding a
                        // fresh one with Status false keeps the poll from reading an entry already
                        // finished by a previous call for the same pair.
                        this.isFiscal.RemoveAll(a => a.DeviceId == idUrzadzenia && a.DokumentId == input.DokId);
                        this.isFiscal.Add(new EndFiscal() { DeviceId = idUrzadzenia, DokumentId = input.DokId, Status = false });
                        fiskalizacjaDokumentu.Fiskalizuj(input.DokId, idUrzadzenia);
                        var end = false;
                        var end_msg = string.Empty;
                        do
                        {
                            // Time is the polling interval in milliseconds. For example, 500
                            // checks the entry twice a second, and the calling thread stays
                            // blocked for the whole wait.
                            Thread.Sleep(input.Time);
                            var dr = this.isFiscal.Where(a => a.DeviceId == idUrzadzenia && a.DokumentId == input.DokId).FirstOrDefault();
                            end = dr.Status;
                            end_msg = dr.Msg;
                        }
                        while (!end);
                        // Result is true whether fiscalization completed or was blocked. Msg tells
                        // them apart: "OK" possibly followed by device error text, or the blocking
                        // exception's message.
                        result = new Message() { Result = true, Msg = end_msg, StackTrace = string.Empty };
                    }
                    else
                    {
                        result = new Message() { Result = false, Msg = "Nieznaleziono drukarki fiskalnej.", StackTrace = string.Empty };
                    }
                }
                else
                {
                    result = new Message() { Result = true, Msg = "Dokumentu nie fiskalizujemy.", StackTrace = string.Empty };
                }

                // The expected file is <temp folder>\<DokId>.pdf, matching the folder, document
                // name and ".pdf" format handed to the export below.
                if (!string.IsNullOrEmpty(input.PrintName) && input.PrintName != "0")
                {
                    string path = Path.GetTempPath();
                    string file = string.Format("{0}.pdf", input.DokId);
                    string fileName = Path.Combine(path, file);
                    Uchwyt uchwyt = (Uchwyt)Conn;
                    IDokumentySprzedazy dokumentySprzedazy = uchwyt.PodajObiektTypu<IDokumentySprzedazy>();
                    // Only sales documents are searched; if none matches, nothing is exported and
                    // the fiscal result stands.
                    Dokument dokument = dokumentySprzedazy.Dane.Wszystkie().Where(a => a.Id == input.DokId).FirstOrDefault();
                    if (dokument != null)
                    {

                        IWydruki wdruki = uchwyt.PodajObiektTypu<IWydruki>();
                        TypWzorcaWydruku typ = TypWzorcaWydruku.FakturaVATStandard;
                        // ReceiptType 1 selects FakturaVATUproszczona; any other value keeps
                        // FakturaVATStandard.
                        if (input.ReceiptType == 1)
                        {
                            typ = TypWzorcaWydruku.FakturaVATUproszczona;
                        }
                        using (IWydruk wydruk = wdruki.Utworz(typ))
                        {
                            wydruk.ObiektDoWydruku = dokument;
                            var wzorce = wydruk.ParametryDrukowania.DostepneWzorce.ToList();

                            if (input.WybranyWzorzec != null)
                            {
                                // Each WybranyWzorzec entry maps a country id (Kraj) to a template
                                // id. Entries whose Kraj equals the buyer address's country id
                                // give the candidate ids, and the first available template with
                                // one of them wins. A missing address or country makes the
                                // compared id null. Example: entries 5→12 and 7→30 with the buyer
                                // in country 7 give [30], so template 30 is used if it is among
                                // DostepneWzorce.
                                var sWzroce = input.WybranyWzorzec.Where(a => a.Kraj == dokument.AdresKontrahenta?.Panstwo?.Id).Select(a => a.Wzorzec).ToList();
                                var wzorzec = wzorce.Where(a => sWzroce.Contains(a.Id)).FirstOrDefault();
                                if (wzorzec != null)
                                {
                                    wydruk.ParametryDrukowania.WybranyWzorzec = wzorzec;
                                }
                                else
                                {
                                    // Falls back to the first available template, which is null
                                    // when none are available.
                                    wydruk.ParametryDrukowania.WybranyWzorzec = wzorce.FirstOrDefault();
                                }
                            }
                            else
                            {
                                wydruk.ParametryDrukowania.WybranyWzorzec = wzorce.FirstOrDefault();
                            }
                            wydruk.ParametryDrukowania.FormatEksportu = ".pdf";
                            wydruk.ParametryDrukowania.NazwaDokumentuUzytkownika = input.DokId.ToString();
                            wydruk.ParametryDrukowania.SciezkaEksportu = path;
                            // After a successful export the file is read into ContentFile and
                            // deleted, so the temp folder does not keep one PDF per document id.
                            wydruk.Eksport();
                            var err = wydruk.PobierzListeBledow();
                            // Any printout error makes the result a failure, with the errors
                            // joined by "." as Msg.
                            if (err.Count() == 0)
                            {
                                result.Result = true;
                                result.Msg = "OK";
                                result.ContentFile = File.ReadAllBytes(fileName);
                                if (File.Exists(fileName))
                                {
                                    File.Delete(fileName);
                                }
                            }
                            else
                            {
                                result.Result = false;
                                result.Msg = string.Join(".", err);
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // An exception in either phase replaces the whole result, including a fiscal
                // outcome already obtained, and keeps the stack trace.
                result = new Message() { Result = false, Msg = ex.Message, StackTrace = ex.StackTrace };
            }
            return result;
        }

        /// <summary>
        /// Marks the matching entry finished and stores the exception message, which ends the
        /// polling loop and becomes PrintReceipt's Msg.
        /// </summary>
        private void Fiskalizacja_FiskalizacjaZablokowana(object sender, FiskalizacjaZablokowanaEventArgs e)
        {
            var end = this.isFiscal.Where(a => a.DeviceId == e.Zadanie.EncjaDrukarki.Id && a.DokumentId == e.Zadanie.DokumentId).FirstOrDefault();
            end.Status = true;
            end.Msg = e.Wyjatek.Message;
        }

        private void Fiskalizacja_RozpoczetoFiskalizacje(object sender, FiskalizacjaRozpoczetaEventArgs e)
        {
            var end = this.isFiscal.Where(a => a.DeviceId == e.Zadanie.EncjaDrukarki.Id && a.DokumentId == e.Zadanie.DokumentId).FirstOrDefault();
            end.Status = false;
        }

        /// <summary>
        /// Msg starts as "OK", and each error's general and detailed comments are appended with
        /// nothing between errors. Two errors (g1, d1) and (g2, d2) give "OKg1, d1g2, d2".
        /// </summary>
        private void Fiskalizacja_ZakonczonoFiskalizacje(object sender, FiskalizacjaZakonczonaEventArgs e)
        {
            var end = this.isFiscal.Where(a => a.DeviceId == e.Zadanie.EncjaDrukarki.Id && a.DokumentId == e.Zadanie.DokumentId).FirstOrDefault();
            end.Msg = "OK";
            if (e.Wynik != null && e.Wynik.Errors != null && e.Wynik.Errors.Count() > 0)
            {
                foreach (var error in e.Wynik.Errors)
                {
                    end.Msg += string.Format("{0}, {1}", error.GeneralComment, error.DetailedComment);
                }
            }
            end.Status = true;
        }

        /// <summary>
        /// One pending fiscalization: the document and device it belongs to, whether it finished
        /// (completed or blocked), and its outcome text.
        /// </summary>
        public class EndFiscal
        {
            public int DokumentId { get; set; }
            public int DeviceId { get; set; }
            public bool Status { get; set; }
            public string Msg { get; set; } = string.Empty;
        }


        /// <summary>
        /// Returns the document's PDF bytes in ContentFile, and id 0 succeeds at once without a
        /// printout. Sales documents are searched first. If nothing is found, customer orders are
        /// searched when IsOrder is set, otherwise corrections when IsCorrectionDocument is set. A
        /// request with both flags therefore never searches corrections.
        /// </summary>
        public Message PrintInvoice(IvoicePrintInput input)
        {
            Message result = new Message { Result = false, Msg = string.Empty };
            try
            {

                string path = Path.GetTempPath();
                string file = string.Format("{0}.pdf", input.IdDokumentu);
                string fileName = Path.Combine(path, file);
                Uchwyt uchwyt = (Uchwyt)Conn;
                var dokumentySprzedazy = uchwyt.PodajObiektTypu<IDokumentySprzedazy>();
                var korektyDokumentowSprzedazy = uchwyt.KorektyDokumentowSprzedazy();
                var zamowieniaOdKlientow = uchwyt.PodajObiektTypu<IZamowieniaOdKlientow>();
                if (input.IdDokumentu == 0)
                {
                    result.Result = true;
                    result.Msg = "Bez wydruku. ID = 0"; //Nie wymagamy wydruku dla id '0'
                    return result;
                }

                Dokument dokument = dokumentySprzedazy.Dane.Wszystkie().Where(a => a.Id == input.IdDokumentu).FirstOrDefault();


                if (dokument == null && input.IsOrder)
                {
                    dokument = zamowieniaOdKlientow.Dane.Wszystkie().Where(a => a.Id == input.IdDokumentu).FirstOrDefault();
                }
                else if (dokument == null && input.IsCorrectionDocument)
                {
                    dokument = korektyDokumentowSprzedazy.Dane.Pierwszy(x => x.Id == input.IdDokumentu);
                }
                if (dokument != null)
                {
                    // Orders always use ZamowienieKlienta. Otherwise IsDetal and
                    // IsCorrectionDocument choose the type. For example, IsDetal 2 gives
                    // FakturaVATUproszczona, or KorektaSprzedazyUproszczonaNew for a correction.
                    // Any value outside 1 to 3, such as 0, gives FakturaVATStandardNew, or
                    // KorektaSprzedazyVATStandard for a correction.
                    TypWzorcaWydruku typ = TypWzorcaWydruku.FakturaVATStandardNew;
                    if (input.IsOrder)
                    {
                        typ = TypWzorcaWydruku.ZamowienieKlienta;
                    }
                    else
                    {

                        switch (input.IsDetal)
                        {
                            case 1:
                                if (input.IsCorrectionDocument)
                                {
                                    typ = TypWzorcaWydruku.KorektaSprzedazyUproszczona;
                                }
                                else
                                {
                                    typ = TypWzorcaWydruku.FakturaRachunekUproszczonyNew;
                                }
                                break;
                            case 2:
                                if (input.IsCorrectionDocument)
                                {
                                    typ = TypWzorcaWydruku.KorektaSprzedazyUproszczonaNew;
                                }
                                else
                                {
                                    typ = TypWzorcaWydruku.FakturaVATUproszczona;
                                }
                                break;
                            case 3:
                                if (input.IsCorrectionDocument)
                                {
                                    typ = TypWzorcaWydruku.KorektaSprzedazyVATStandardNew;
                                }
                                else
                                {
                                    typ = TypWzorcaWydruku.FakturaVATStandard;
                                }
                                break;
                            default:
                                if (input.IsCorrectionDocument)
                                {
                                    typ = TypWzorcaWydruku.KorektaSprzedazyVATStandard;
                                }
                                else
                                {
                                    typ = TypWzorcaWydruku.FakturaVATStandardNew;
                                }
                                break;
                        }

                    }

                    // Corrections are printed from the business object opened with Znajdz rather
                    // than from the entity found above. This branch returns on its own, so the
                    // code after it handles only other documents.
                    if (input.IsCorrectionDocument)
                    {
                        var korekta = korektyDokumentowSprzedazy.Dane.Pierwszy(x => x.Id == input.IdDokumentu);
                        // k stays open until the printout that reads k.Dane has been exported, and
                        // is disposed after that.
                        using (var k = korektyDokumentowSprzedazy.Znajdz(korekta))
                        {
                            using (var wydruk = uchwyt.Wydruki().Utworz(typ))
                            {
                                wydruk.ObiektDoWydruku = k.Dane;
                                var wzorce = wydruk.ParametryDrukowania.DostepneWzorce.ToList();
                                // An empty mapping is treated like a missing one here. Without a
                                // mapping, the template flagged Domyslny is preferred, then the
                                // first available. With a mapping, the country comes from the
                                // document found earlier, and no match falls back to the first
                                // available template, not the default one.
                                if (input.WybranyWzorzec != null && input.WybranyWzorzec.Count > 0)
                                {
                                    var wybierz = input.WybranyWzorzec.Where(a => a.Kraj == dokument.AdresKontrahenta?.Panstwo?.Id).Select(a => a.Wzorzec).ToList();
                                    var wzorzec = wzorce.Where(a => wybierz.Contains(a.Id)).FirstOrDefault();
                                    if (wzorzec != null)
                                    {
                                        wydruk.ParametryDrukowania.WybranyWzorzec = wzorzec;
                                    }
                                    else
                                    {
                                        wydruk.ParametryDrukowania.WybranyWzorzec = wzorce.FirstOrDefault();
                                    }
                                }
                                else
                                {
                                    var wzorzec = wzorce.Where(a => a.Domyslny).FirstOrDefault();
                                    if (wzorzec != null)
                                    {
                                        wydruk.ParametryDrukowania.WybranyWzorzec = wzorzec;
                                    }
                                    else
                                    {
                                        wydruk.ParametryDrukowania.WybranyWzorzec = wzorce.FirstOrDefault();
                                    }
                                }
                                // Same export contract as the other printouts: <temp
                                // folder>\<IdDokumentu>.pdf is read into ContentFile and then
                                // deleted.
                                wydruk.ParametryDrukowania.FormatEksportu = ".pdf";
                                wydruk.ParametryDrukowania.NazwaDokumentuUzytkownika = input.IdDokumentu.ToString();
                                wydruk.ParametryDrukowania.SciezkaEksportu = path;
                                wydruk.Eksport();
                                var err = wydruk.PobierzListeBledow();
                                if (err.Count() == 0)
                                {
                                    result.Result = true;
                                    result.Msg = "OK";
                                    result.ContentFile = File.ReadAllBytes(fileName);
                                    if (File.Exists(fileName))
                                    {
                                        File.Delete(fileName);
                                    }
                                }
                                else
                                {
                                    result.Result = false;
                                    result.Msg = string.Join(".", err);
                                }
                            }
                        }
                        return result;

                    }


                    // Sales documents and customer orders are printed directly from the entity
                    // found above, with the same template rules as the correction branch.
                    using (IWydruk wydruk = uchwyt.PodajObiektTypu<IWydruki>().Utworz(typ))
                    {
                        wydruk.ObiektDoWydruku = dokument;
                        var wzorce = wydruk.ParametryDrukowania.DostepneWzorce.ToList();
                        if (input.WybranyWzorzec != null && input.WybranyWzorzec.Count > 0)
                        {
                            var wybierz = input.WybranyWzorzec.Where(a => a.Kraj == dokument.AdresKontrahenta?.Panstwo?.Id).Select(a => a.Wzorzec).ToList();
                            var wzorzec = wzorce.Where(a => wybierz.Contains(a.Id)).FirstOrDefault();
                            if (wzorzec != null)
                            {
                                wydruk.ParametryDrukowania.WybranyWzorzec = wzorzec;
                            }
                            else
                            {
                                wydruk.ParametryDrukowania.WybranyWzorzec = wzorce.FirstOrDefault();
                            }
                        }
                        else
                        {
                            var wzorzec = wzorce.Where(a => a.Domyslny).FirstOrDefault();
                            if (wzorzec != null)
                            {
                                wydruk.ParametryDrukowania.WybranyWzorzec = wzorzec;
                            }
                            else
                            {
                                wydruk.ParametryDrukowania.WybranyWzorzec = wzorce.FirstOrDefault();
                            }
                        }
                        wydruk.ParametryDrukowania.FormatEksportu = ".pdf";
                        wydruk.ParametryDrukowania.NazwaDokumentuUzytkownika = input.IdDokumentu.ToString();
                        wydruk.ParametryDrukowania.SciezkaEksportu = path;
                        wydruk.Eksport();
                        var err = wydruk.PobierzListeBledow();
                        if (err.Count() == 0)
                        {
                            result.Result = true;
                            result.Msg = "OK";
                            result.ContentFile = File.ReadAllBytes(fileName);
                            if (File.Exists(fileName))
                            {
                                File.Delete(fileName);
                            }
                        }
                        else
                        {
                            result.Result = false;
                            result.Msg = string.Join(".", err);
                        }
                    }
                }
                else
                {
                    result.Result = false;
                    result.Msg = "Nie znaleziono dokumentu. Id:" + input.IdDokumentu;
                }
            }
            catch (Exception ex)
            {
                // Fields set before the exception are kept, and the message names the document id.
                result.Result = false;
                result.StackTrace = ex.StackTrace;
                result.Msg = string.Format("Dokument Id:{0}. Błąd: {1}", input.IdDokumentu, ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Runs the external document tool on the batch in output-&lt;FileID&gt;.json (a file name
        /// in the tool's log folder, which pathToFile names) and collects the messages it writes
        /// back over that file.
        /// </summary>
        public List<Message> ProcessAll(string guid, string pathToFile, string typeDoc)
        {
            var result = new List<Message>();
            try
            {
                // The executable is started from PathDeploy, with that folder as working
                // directory. Each value sits inside double quotes in the format string, so
                // EscapeArgument must escape it for that position.
                ProcessStartInfo start = new ProcessStartInfo();
                start.FileName = string.Format("{0}\\emo.Nexo.Documents.exe", ConnectionInfo.PathDeploy);
                start.Arguments = string.Format("-IsWindowsAuthentication=\"{0}\" -Server=\"{1}\" -DatabaseName=\"{2}\" -UserName=\"{3}\" -Password=\"{4}\" -AppUserName=\"{5}\" -AppPassword=\"{6}\" -inputFilePath=\"{7}\" -TypeDoc=\"{8}\""
                    , EscapeArgument(ConnectionInfo.IsWindowsAuthentication)
                    , EscapeArgument(ConnectionInfo.Server)
                    , EscapeArgument(ConnectionInfo.DatabaseName)
                    , EscapeArgument(ConnectionInfo.UserName)
                    , EscapeArgument(ConnectionInfo.Password)
                    , EscapeArgument(ConnectionInfo.AppUserName)
                    , EscapeArgument(ConnectionInfo.AppPassword)
                    , EscapeArgument(string.Format("output-{0}.json", ConnectionInfo.FileID))
                    , EscapeArgument(typeDoc));
                start.UseShellExecute = false;
                // Output is redirected and read asynchronously with BeginOutputReadLine, which
                // drains the pipe so the process does not stall on a full output buffer.
                start.RedirectStandardOutput = true;
                start.CreateNoWindow = true;
                start.WorkingDirectory = ConnectionInfo.PathDeploy;
                // WaitForExit returns after at most 20 minutes (20 × 60 × 1000 = 1,200,000 ms)
                // whether or not the process has exited. The output file is read in either case,
                // and disposing the Process object does not end the process.
                int timeout = 20 * 60 * 1000; //20min
                using (Process process = Process.Start(start))
                {
                    process.BeginOutputReadLine();
                    process.WaitForExit(timeout);
                }
                // If the file is absent, the list is returned empty.
                string fileOutput = string.Format("{0}\\output-{1}.json", pathToFile, ConnectionInfo.FileID.ToString());
                if (File.Exists(fileOutput))
                {
                    try
                    {
                        // The file must hold a JSON array of Message objects. A parse failure
                        // becomes a single Message with Id 0, worded differently from a start
                        // failure, which the outer catch reports.
                        var output = JsonConvert.DeserializeObject<List<Message>>(File.ReadAllText(fileOutput));
                        result.AddRange(output);
                    }
                    catch (Exception ex)
                    {
                        result.Add(new Message() { Id = 0, Msg = "Błąd przy deserialziacji faktur. Opis : " + ex.Message, StackTrace = ex.StackTrace });
                    }

                }
            }
            catch (Exception ex)
            {
                result.Add(new Message() { Id = 0, Msg = "Błąd przy emo.Nexo.Documents.exe. Opis : " + ex.Message, StackTrace = ex.StackTrace });

            }
            return result;
        }

        /// <summary>
        /// Escapes a value for a Windows command line, where the surrounding double quotes come
        /// from the caller's format string. Backslashes stay as they are unless they precede a
        /// double quote or the closing quote; there they are doubled, and each embedded quote gets
        /// one extra backslash. Null becomes an empty string.
        /// </summary>
        private static string EscapeArgument(object value)
        {
            string text = value == null ? string.Empty : value.ToString();
            var sb = new StringBuilder();
            int backslashes = 0;
            // Backslashes are counted rather than copied, because how many to write depends on the
            // next character.
            foreach (char ch in text)
            {
                if (ch == '\\')
                {
                    backslashes++;
                    continue;
                }
                // Example: in a\"b one backslash is pending before the quote, so 1*2+1 = 3 are
                // written and the result a\\\"b parses back to a\"b. Before an ordinary character
                // the count is written unchanged.
                sb.Append('\\', ch == '"' ? backslashes * 2 + 1 : backslashes);
                backslashes = 0;
                sb.Append(ch);
            }
            // Trailing backslashes are doubled because a closing quote follows them. C:\dir\
            // becomes C:\dir\\, which, followed by the quote, parses back to C:\dir\.
            sb.Append('\\', backslashes * 2);
            return sb.ToString();
        }

        /// <summary>
        /// Returns a success Message without reading input.
        /// </summary>
        public Message MakeKSeF(KSeFInput input)
        {
            return new Message() { Result = true };
        }


    }
}
