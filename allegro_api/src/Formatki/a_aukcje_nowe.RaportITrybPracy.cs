/*
 * Reports which offers an update run touched, either as an HTML email or as an event log entry.
 * The file also holds the form's helpers: mode labels, single-offer stock and price writes,
 * background-worker handlers, and the menu and key handlers that choose a work mode. Each menu
 * handler sets TrybPracy and, for the batch mode, the WithoutPrice/WithoutQty flags before
 * starting bWload; GetTrybPracyOpis later reads those same fields to name the mode.
 * AktualizacjaStan and AktualizacjaCeny stamp au_AktData, which WyslijRaport reads back as the
 * update time. When export finishes, the collected showRaport list is shown in a dialog, or the
 * form closes in background mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Web;
using System.Windows.Forms;
using bralaVik.Rejestry;
using allegro_api.obiekty.Allegro;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using allegro_api.Models;
using valroDex;
using bralaVik;
using bralaVik.Rejestry.Helpers;
using emoToolKit.ERP;
using emoToolKit.ExtensionMethods;
using Telerik.WinControls.UI;
using Telerik.WinControls.GridView;
using Telerik.WinControls.Styles;
using Telerik.WinControls.Tooltips;
using AllegroDescriptionEditor;
using lormeVan.Get;
using lormeVan.Get.Produkty;
using Drawing = System.Drawing;
using Telerik.WinControls.Enumerations;
using allegro_api.Formatki.Allegro;

namespace allegro_api.Formatki
{
    public partial class a_aukcje_nowe : RadForm
    {
        /// <summary>
        /// xList only supplies the symbol+number keys that narrow which stored offer rows are
        /// loaded; the report rows themselves come from the form's showRaport list. With
        /// wyslijRaport set, at least one report row produces an email; without it, the rows
        /// produce an event log entry. If anything inside the try throws, the method returns having
        /// neither sent nor logged anything.
        /// </summary>
        void WyslijRaport(List<RapProdukt> xList, bool wyslijRaport, string metoda)
        {
            // One context serves the shop name lookup, the offer rows and the newest update date,
            // and it is disposed when the method ends.
            using (var dc = new AllegroContext(ConnStrEmo))
            {
                // Pobierz nazwę sklepu
                var sklepNazwa = dc.sklepies
                    .Where(x => x.s_Id == IdUstawienia)
                    .Select(x => x.s_Nazwa)
                    .FirstOrDefault();

                // Zbuduj HashSet kluczy symbol+numer z listy wejściowej
                var klucze = new HashSet<string>(
                    xList.Select(x => $"{x.Symbol}|{x.Numer}")
                );

                // Pobierz rekordy allegro_aukcje dla tego sklepu,
                // filtrując po kluczach symbol+numer
                var rekordy = dc.allegro_aukcje
                    .Where(x => x.au_Sklep == IdUstawienia)
                    .ToList() // wymuszamy materializację przed filtrowaniem batch
                    .Where(x => klucze.Contains($"{x.au_Symbol}|{x.au_Aukcja}"))
                    .ToList();

                // Data ostatniej aktualizacji całego batcha
                var dataAktualizacji = dc.allegro_aukcje
                    .Where(x => x.au_Sklep == IdUstawienia)
                    .Max(x => x.au_AktData);

                // Elapsed time runs from the shop's newest au_AktData to now, and is zero when the
                // shop has no rows and Max returns null. Example: newest update 10:00:00 and now
                // 10:02:30 give 150000 ms, which GetTime turns into the text shown in the email
                // and the log.
                var aktualnaData = DateTime.Now;
                var roznica = aktualnaData - (dataAktualizacji ?? aktualnaData);
                string tempCzasTryb = ((long)roznica.TotalMilliseconds).GetTime();
                double tempTotalSec = Math.Round(roznica.TotalSeconds, 2);

                try
                {
                    // GroupJoin keeps every showRaport entry, even one with no match. The trimmed
                    // symbol is the only join key, so the symbol+number filter above only limits
                    // which rows can take part. An entry whose symbol is null gets an empty group,
                    // because LINQ join lookups skip null keys; it then shows its own name.
                    var records = showRaport
                        .GroupJoin(
                            rekordy,
                            rap => rap.Symbol?.Trim(),
                            prod => prod.au_Symbol?.Trim(),
                            (rap, prodGroup) =>
                            {
                                // When several offers share a symbol, the newest au_AktData wins.
                                // With no match, the name falls back to rap.Nazwa and the date
                                // falls back to the current time.
                                allegro_aukcje wpis = prodGroup.OrderByDescending(p => p.au_AktData).FirstOrDefault();
                                // The Symbol column falls back to Numer when the symbol is null or
                                // empty. Example: an entry with no symbol and number 123456 shows
                                // "123456".
                                return new
                                {
                                    Symbol = string.IsNullOrEmpty(rap.Symbol) ? rap.Numer : rap.Symbol,
                                    NazwaProduktu = wpis?.au_Nazwa ?? rap.Nazwa,
                                    DataAktualizacji = (wpis?.au_AktData ?? DateTime.Now).ToString("yyyy-MM-dd HH:mm")
                                };
                            }
                        )
                        .ToList();

                    // An empty join result sends and logs nothing, whichever way wyslijRaport is
                    // set.
                    if (records != null && records.Count() > 0 && wyslijRaport)
                    {
                        // ── Parametry e-mail ──────────────────────────────────
                        email _email = new email(uSMTP.Pwd, uSMTP.User, uSMTP.Mail, uSMTP.Host, uSMTP.To, uSMTP.SMTPSSL, uSMTP.SMTPTLS, uSMTP.Port);
                        // A null shop name becomes an empty gap in the subject, because
                        // interpolation prints null as nothing.
                        _email.Subject = $"[calbetro.pl] Allegro - {sklepNazwa} - Raport aktualizacji produktów: {metoda}";

                        // ── Logika wyboru treści vs załącznika ───────────────
                        bool zagregowanie = records.Count() > 100;

                        // W treści wstawiamy pełną listę lub pierwsze 50 pozycji
                        var rekordyWTresci = zagregowanie
                            ? records.Take(50).ToList()
                            : records.ToList();

                        // ── Budowa treści HTML ────────────────────────────────
                        var sb = new StringBuilder();

                        // Nagłówek + body
                        sb.AppendLine( "<!DOCTYPE html><html><head><meta charset=\"utf-8\"></head><body style=\"margin:0;padding:0;background-color:#f4f4f4;font-family:Arial,sans-serif;\">");

                        // Kontener
                        sb.AppendLine( "<table width=\"100%\" cellpadding=\"0\" cellspacing=\"0\" style=\"background-color:#f4f4f4;\">");
                        // The whole layout is nested tables with inline styles. Every table and
                        // row opened here is closed in reverse order near the end of the body, so
                        // a new section must keep that nesting balanced or the email renders
                        // broken.
                        sb.AppendLine( "<tr><td align=\"center\" style=\"padding:20px 0;\">");

                        // Główna tabela kontenera
                        sb.AppendLine( "<table width=\"750\" cellpadding=\"0\" cellspacing=\"0\" style=\"background-color:#ffffff;\">");

                        // ── HEADER ────────────────────────────────────────────
                        sb.AppendLine( "<tr><td style=\"background-color:#ffffff;border-top:4px solid #e67e22;padding:16px 24px;\">");
                        sb.AppendLine( "<table width=\"100%\" cellpadding=\"0\" cellspacing=\"0\">");
                        sb.AppendLine( "<tr>");
                        sb.AppendLine( "<td style=\"vertical-align:middle;\">");
                        // The logo is fetched from a remote address when the email is opened; it
                        // is not embedded in the message.
                        sb.AppendLine( "<img src=\"https://www.calbetro.com.pl/Content/img/logo.png\" width=\"223\" height=\"60\" alt=\"calbetro.pl\" style=\"display:block;border:0;\">");
                        sb.AppendLine( "</td>");
                        sb.AppendLine( "<td align=\"right\" style=\"vertical-align:middle;\">");
                        sb.AppendLine( "<span style=\"font-size:13px;color:#888888;\">Raport aktualizacji produktów</span><br>");
                        // This timestamp is the moment the email is built, not the moment of the
                        // last offer update.
                        sb.AppendLine($"<span style=\"font-size:11px;color:#aaaaaa;\">{DateTime.Now:yyyy-MM-dd HH:mm}</span>");
                        sb.AppendLine( "</td>");
                        sb.AppendLine( "</tr>");
                        sb.AppendLine( "</table>");
                        sb.AppendLine( "</td></tr>");

                        // ── TREŚĆ ─────────────────────────────────────────────
                        sb.AppendLine( "<tr><td style=\"padding:20px 24px;\">");

                        // Podsumowanie
                        sb.AppendLine( "<table width=\"100%\" cellpadding=\"0\" cellspacing=\"0\" style=\"margin-bottom:20px;\">");
                        sb.AppendLine( "<tr>");
                        sb.AppendLine( "<td width=\"160\" style=\"background-color:#ffffff;border:2px solid #e67e22;padding:12px 16px;text-align:center;vertical-align:middle;\">");
                        // The badge shows the total number of records, even when the body lists
                        // only the first 50.
                        sb.AppendLine($"<span style=\"font-size:32px;font-weight:bold;color:#e67e22;\">{records.Count()}</span><br>");
                        sb.AppendLine( "<span style=\"font-size:11px;color:#888888;\">rekordów</span>");
                        sb.AppendLine( "</td>");
                        sb.AppendLine( "<td style=\"background-color:#ecf0f1;padding:12px 16px;vertical-align:middle;\">");
                        sb.AppendLine($"<span style=\"font-size:13px;color:#555555;\">Metoda: <strong>{metoda}</strong></span><br>");
                        // tempCzasTryb is the time since the newest stored update, not how long
                        // the run took.
                        sb.AppendLine($"<span style=\"font-size:12px;color:#888888;\">Czas: {tempCzasTryb}</span>");
                        sb.AppendLine( "</td>");
                        sb.AppendLine( "</tr>");
                        sb.AppendLine( "</table>");

                        // Informacja o załączniku gdy > 100
                        if (zagregowanie)
                        {
                            // This notice applies only above 100 records. Example: 101 records
                            // give 50 rows in the body plus an attachment with all 101, while
                            // exactly 100 records put all 100 rows in the body with no attachment.
                            sb.AppendLine( "<table width=\"100%\" cellpadding=\"0\" cellspacing=\"0\" style=\"margin-bottom:16px;\">");
                            sb.AppendLine( "<tr><td style=\"background-color:#fff3cd;border:1px solid #ffc107;padding:10px 14px;font-size:12px;color:#856404;\">");
                            sb.AppendLine($"&#9888; Lista zawiera {records.Count()} rekordów. " +
                                           "Poniżej pierwsze 50 pozycji. Pełna lista dostępna w załączniku HTML.");
                            sb.AppendLine( "</td></tr>");
                            sb.AppendLine( "</table>");
                        }
                        else
                        {
                            // At 100 records or fewer, the body carries the complete list and this
                            // notice says so.
                            sb.AppendLine( "<table width=\"100%\" cellpadding=\"0\" cellspacing=\"0\" style=\"margin-bottom:16px;\">");
                            sb.AppendLine( "<tr><td style=\"background-color:#fff3cd;border:1px solid #ffc107;padding:10px 14px;font-size:12px;color:#856404;\">");
                            sb.AppendLine($"&#9432; Poniżej pełna lista {records.Count()} zaktualizowanych rekordów.");
                            sb.AppendLine( "</td></tr>");
                            sb.AppendLine( "</table>");
                        }

                        // ── TABELA PRODUKTÓW ──────────────────────────────────
                        sb.AppendLine( "<table width=\"750\" cellpadding=\"0\" cellspacing=\"0\" style=\"border-collapse:collapse;\">");

                        // Nagłówki kolumn
                        sb.AppendLine( "<tr style=\"background-color:#e67e22;\">");
                        sb.AppendLine( "<th style=\"padding:8px 10px;text-align:left;color:#ffffff;font-size:12px;font-weight:bold;white-space:nowrap;\">Symbol</th>");
                        sb.AppendLine( "<th style=\"padding:8px 10px;text-align:left;color:#ffffff;font-size:12px;font-weight:bold;\">Nazwa produktu</th>");
                        sb.AppendLine( "<th style=\"padding:8px 10px;text-align:left;color:#ffffff;font-size:12px;font-weight:bold;white-space:nowrap;\">Data aktualizacji</th>");
                        sb.AppendLine( "</tr>");

                        // The flag flips after every row, so rows alternate backgrounds starting
                        // with the first colour. Example: rows 1, 3 and 5 share one colour, and
                        // rows 2 and 4 share the other.
                        bool naprzemienny = false;
                        foreach (var r in rekordyWTresci)
                        {
                            string bgKolor = naprzemienny ? "#f9f9f9" : "#ffffff";
                            sb.AppendLine($"<tr style=\"background-color:{bgKolor};\">");
                            sb.AppendLine($"<td style=\"padding:6px 10px;font-size:12px;color:#e67e22;font-weight:bold;white-space:nowrap;border-bottom:1px solid #eeeeee;\">{r.Symbol}</td>");
                            sb.AppendLine($"<td style=\"padding:6px 10px;font-size:12px;color:#333333;border-bottom:1px solid #eeeeee;\">{r.NazwaProduktu}</td>");
                            sb.AppendLine($"<td style=\"padding:6px 10px;font-size:12px;color:#555555;white-space:nowrap;border-bottom:1px solid #eeeeee;\">{r.DataAktualizacji}</td>");
                            sb.AppendLine( "</tr>");
                            naprzemienny = !naprzemienny;
                        }

                        sb.AppendLine( "</table>"); // /tabela produktów
                        sb.AppendLine( "</td></tr>"); // /padding content

                        // ── FOOTER ────────────────────────────────────────────
                        sb.AppendLine( "<tr><td style=\"background-color:#f8f8f8;border-top:1px solid #eeeeee;padding:12px 24px;text-align:center;\">");
                        sb.AppendLine( "<span style=\"font-size:11px;color:#aaaaaa;\">Wygenerowano automatycznie przez oprogramowanie Allegro &mdash; calbetro.pl</span>");
                        sb.AppendLine( "</td></tr>");

                        sb.AppendLine( "</table>"); // /główna tabela
                        sb.AppendLine( "</td></tr></table>"); // /centrowanie + /kontener
                        sb.AppendLine( "</body></html>");

                        // ── Przypisanie treści HTML ───────────────────────────
                        _email.isHTML = true;
                        // isHTML is set before the markup is assigned, so the body goes out as
                        // HTML rather than plain text.
                        _email.HTML = sb.ToString();

                        // ── Załącznik gdy dane zagregowane ────────────────────
                        email.AttachFile attachFile = null;

                        if (zagregowanie)
                        {
                            // The attachment is a standalone page that always lists every record.
                            // Each cell is HTML-encoded, and the page carries its own search box
                            // and column sorting script.
                            var atSb = new StringBuilder();

                            atSb.AppendLine("<!DOCTYPE html><html><head><meta charset=\"utf-8\">");
                            atSb.AppendLine("<title>Raport aktualizacji produktów</title>");
                            atSb.AppendLine("<style>");
                            atSb.AppendLine("body{font-family:Arial,sans-serif;margin:20px;background:#f4f4f4;}");
                            atSb.AppendLine("h2{color:#e67e22;}");
                            atSb.AppendLine("input{padding:6px 10px;width:300px;margin-bottom:10px;border:1px solid #ccc;font-size:13px;}");
                            atSb.AppendLine("table{border-collapse:collapse;width:100%;background:#fff;}");
                            atSb.AppendLine("th{background:#e67e22;color:#fff;padding:8px 10px;text-align:left;cursor:pointer;}");
                            atSb.AppendLine("td{padding:6px 10px;border-bottom:1px solid #eee;font-size:12px;}");
                            atSb.AppendLine("tr:nth-child(even){background:#f9f9f9;}");
                            atSb.AppendLine("</style></head><body>");
                            // The shop name is encoded here, so characters such as < or & in it
                            // display as text.
                            atSb.AppendLine("<h2>Raport aktualizacji produktów &mdash; " + HttpUtility.HtmlEncode(sklepNazwa) + "</h2>");
                            atSb.AppendLine($"<p>Metoda: <strong>{HttpUtility.HtmlEncode(metoda)}</strong> | Rekordów: <strong>{records.Count()}</strong> | Czas: {tempCzasTryb}</p>");
                            atSb.AppendLine("<input type=\"text\" id=\"szukaj\" placeholder=\"Szukaj...\" onkeyup=\"filtruj()\">");
                            atSb.AppendLine("<table id=\"tabela\">");
                            atSb.AppendLine("<thead><tr>");
                            atSb.AppendLine("<th onclick=\"sortuj(0)\">Symbol</th>");
                            atSb.AppendLine("<th onclick=\"sortuj(1)\">Nazwa produktu</th>");
                            atSb.AppendLine("<th onclick=\"sortuj(2)\">Data aktualizacji</th>");
                            atSb.AppendLine("</tr></thead><tbody>");

                            foreach (var r in records)
                            {
                                atSb.AppendLine("<tr>");
                                atSb.AppendLine("<td>" + HttpUtility.HtmlEncode(r.Symbol) + "</td>");
                                atSb.AppendLine("<td>" + HttpUtility.HtmlEncode(r.NazwaProduktu) + "</td>");
                                atSb.AppendLine("<td>" + HttpUtility.HtmlEncode(r.DataAktualizacji) + "</td>");
                                atSb.AppendLine("</tr>");
                            }

                            atSb.AppendLine("</tbody></table>");
                            atSb.AppendLine("<script>");
                            // Filtering lowercases both the search text and each row's text and
                            // hides rows that do not contain it. Example: typing "abc" keeps a row
                            // with symbol "ABC-1"; clearing the box shows every row again.
                            atSb.AppendLine("function filtruj(){var v=document.getElementById('szukaj').value.toLowerCase();var rows=document.querySelectorAll('#tabela tbody tr');rows.forEach(function(r){r.style.display=r.innerText.toLowerCase().includes(v)?'':'none';});}");
                            // Sorting is always ascending by cell text; appending the already
                            // attached rows moves them into the new order. Because dates use
                            // yyyy-MM-dd HH:mm, sorting by the date column as text also sorts it
                            // chronologically.
                            atSb.AppendLine("function sortuj(col){var t=document.getElementById('tabela');var rows=Array.from(t.querySelectorAll('tbody tr'));rows.sort(function(a,b){return a.cells[col].innerText.localeCompare(b.cells[col].innerText);});rows.forEach(function(r){t.querySelector('tbody').appendChild(r);});}");
                            atSb.AppendLine("</script>");
                            atSb.AppendLine("</body></html>");

                            // Spaces in the shop name become underscores, and a null name falls
                            // back to a fixed word. Example: shop "Sklep Glowny" yields
                            // raport_<day>_Sklep_Glowny.html.
                            string fileName = string.Format("raport_{0}_{1}.html",
                                DateTime.Now.ToString("yyyy-MM-dd"),
                                (sklepNazwa ?? "allegro").Replace(" ", "_"));

                            // The page is encoded as UTF-8 to match its meta charset, so Polish
                            // characters survive.
                            attachFile = new email.AttachFile
                            {
                                Content = Encoding.UTF8.GetBytes(atSb.ToString()),
                                FileName = fileName
                            };
                        }

                        // attachFile is still null here when there are 100 records or fewer.
                        _email.Send(uSMTP.To, attachFile);
                    }
                    else if (records != null && records.Count() > 0 && !wyslijRaport)
                    {
                        // Without email, only the count and elapsed time are recorded, and only
                        // when evLog exists; metoda is passed as the entry's second argument.
                        if (evLog != null)
                            evLog.WriteEntry(
                                $"Uruchomiono proces aktualizacji. Ilość zaktualizowanych rekordów: {records.Count()}. {tempCzasTryb}",
                                metoda, EventType.Information);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// A positive _wirtualne id reads the description from the virtual offer row; otherwise the
        /// product row is found by its Subiekt id. A missing row or any exception yields an empty
        /// string, and the exception is written to the evLog passed in, which hides the form's own
        /// evLog.
        /// </summary>
        private string CurrentDescription(int _id, int _wirtualne, AllegroContext dc, EventLogHelper evLog)
        {
            string tempOpis = string.Empty;

            try
            {
                if (_wirtualne > 0)
                {
                    allegro_wirtualne tempRekord = dc.allegro_wirtualne.Where(a => a.aw_Id == _wirtualne).FirstOrDefault();
                    if (tempRekord != null)
                        tempOpis = tempRekord.aw_NowyOpisAllegro;
                }
                else
                {
                    allegro_produkty tempRekord = dc.allegro_produkty.Where(a => a.ap_Subiekt == _id).FirstOrDefault();
                    if (tempRekord != null)
                        tempOpis = tempRekord.ap_NowyOpisAllegro;
                }

            }
            catch (Exception ex)
            {
                if (evLog != null)
                    evLog.WriteEntry("Błąd przy pobieraniu opisu allegro. Opis:" + ex.Message, EventType.Error);
                tempOpis = string.Empty;
            }

            return tempOpis;
        }

        /// <summary>
        /// Maps a mode id to its Polish label. The batch mode's label also depends on the
        /// WithoutPrice/WithoutQty flags set by the batch menu handlers, and any unmapped id gets
        /// the unknown-mode text.
        /// </summary>
        public string GetTrybPracyOpis(int id)
        {
            switch (id)
            {
                case (int)szablon.TrybPracy.AktualizacjaCen:
                    return "Aktualizacja cen";
                case (int)szablon.TrybPracy.AktualizacjaStanow:
                    return "Aktualizacja stanów";
                case (int)szablon.TrybPracy.AktualizacjaCalejOferty:
                    return "Pełna aktualizacja oferty - metoda dokładna";
                case (int)szablon.TrybPracy.ZakonczPrzedCzasem:
                    return "Zakończenie aukcji przed czasem";
                case (int)szablon.TrybPracy.AktualizacjaPrzyrostowa:
                    return "Aktualizacja przyrostowa";
                case (int)szablon.TrybPracy.SprawdzAukcje:
                    return "Sprawdzenie aukcji";
                case (int)szablon.TrybPracy.Wznawianie:
                    return "Wznawianie aukcji";
                case (int)szablon.TrybPracy.Porownywanie:
                    return "Porównywanie oferty";
                case (int)szablon.TrybPracy.Produktyzacja:
                    return "Produktyzacja danych";
                case (int)szablon.TrybPracy.AktualizacjaPrzyrostowaBatch:
                    // WithoutPrice is checked first, so if both flags were set the stock label
                    // would win. Example: the stock batch menu sets WithoutPrice and gets the
                    // stock label; the price batch menu sets WithoutQty and gets the price label.
                    if (WithoutPrice)
                        return "Aktualizacja stanów (NewFast batch)";
                    else if (WithoutQty)
                        return "Aktualizacja cen (NewFast batch)";
                    else
                        return "Aktualizacja przyrostowa (NewFast batch)";
                default:
                    return "Nieznany tryb pracy";
            }
        }

        /// <summary>
        /// Looks up the offer by offer id within the current shop (IdUstawienia); if none exists,
        /// nothing is written. The new quantity and the current time are saved together through
        /// SingleUpdate. Errors go to evLog and are not rethrown, so the caller cannot tell that a
        /// save failed.
        /// </summary>
        public void AktualizacjaStan(long idoferty, int ilosc)
        {
            try
            {
                using (var dc = new AllegroContext(ConnStrEmo))
                {
                    var rekord = dc.allegro_aukcje.Where(x => x.au_Aukcja == idoferty && x.au_Sklep == IdUstawienia).FirstOrDefault();
                    if (rekord != null)
                    {
                        rekord.au_AktIlosc = ilosc;
                        rekord.au_AktData = DateTime.Now;
                        dc.SingleUpdate(rekord);
                    }
                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                    evLog.WriteEntry($"Allegro: Błąd podczas zapisu do bazy programu stanu aukcji. Opis: {ex.Message}", EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Same lookup and error handling as AktualizacjaStan, but writes the price. The refreshed
        /// au_AktData feeds both the newest-update time and the per-row date in WyslijRaport.
        /// </summary>
        public void AktualizacjaCeny(long idoferty, decimal cena)
        {
            try
            {
                using (var dc = new AllegroContext(ConnStrEmo))
                {
                    var rekord = dc.allegro_aukcje.Where(x => x.au_Aukcja == idoferty && x.au_Sklep == IdUstawienia).FirstOrDefault();
                    if (rekord != null)
                    {
                        rekord.au_AktCena = cena;
                        rekord.au_AktData = DateTime.Now;
                        dc.SingleUpdate(rekord);
                    }
                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                    evLog.WriteEntry($"Allegro: Błąd podczas zapisu do bazy programu ceny aukcji. Opis: {ex.Message}", EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// ProgressPercentage is treated as a count of processed items, not a percentage. It is
        /// divided by the number of rows in the filtered view when one exists, otherwise by
        /// Auctions. Example: 30 of 120 gives 25.00%. When size is 0, the text is left unchanged.
        /// </summary>
        private void bWexport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            decimal percentage = 0;
            int size = Auctions.Count();
            if (dataView != null)
                size = dataView.Indexer.Items.Count;

            if (size > 0)
            {
                percentage = Math.Round((((decimal)e.ProgressPercentage / (decimal)size) * 100), 2);
                radWaitingBar1.Text = $"{percentage}%";
            }
        }

        /// <summary>
        /// Re-enables export and disables abort before anything else. In background mode (wTle) the
        /// form simply closes. Otherwise the report dialog opens only if showRaport has entries,
        /// and then the user chooses between reloading and repainting the grid.
        /// </summary>
        private void bWexport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            butExport.Enabled = true;
            butPrzerwij.Enabled = false;
            radWaitingBar1.StopWaiting();
            if (wTle)
            {
                Close();
            }
            else
            {
                if (showRaport.Count > 0)
                {
                    a_raport temp = new a_raport();
                    temp.xProducts = showRaport;
                    temp.ShowDialog();
                }

                if (MessageBox.Show("Czy chcesz odświeżyć listę produktów?", "Odśwież", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // If the loader is already running, answering Yes does nothing.
                    if (!(bWload.IsBusy))
                    {
                        radWaitingBar1.Text = "Trwa ładowanie danych...";
                        radWaitingBar1.AssociatedControl = panel;
                        radWaitingBar1.StartWaiting();
                        bWload.RunWorkerAsync();
                    }
                }
                else
                {
                    dGProdukty.MasterTemplate.Refresh();
                    dGProdukty.Refresh();
                }
            }
        }

        /// <summary>
        /// This runs on the worker thread. Selecting or clearing sets ap_Wystaw on every grid row
        /// through Invoke on the UI thread and reports one progress step per row. DownloadField
        /// collects the distinct Kategoria values and hands them, together with this worker, to
        /// Kategorie.PobierzPolaKat.
        /// </summary>
        private void bwZaznacz_DoWork(object sender, DoWorkEventArgs e)
        {
            if (TypeAction == Action.Odznacz || TypeAction == Action.Zaznacz)
            {
                int tempInex = 0;
                int tempSize = dGProdukty.Rows.Count;

                foreach (GridViewRowInfo item in dGProdukty.Rows)
                {
                    bool tempWartosc = TypeAction == Action.Odznacz ? false : true;
                    // Invoke waits until the UI thread has written the value, so rows are updated
                    // one at a time in grid order.
                    dGProdukty.Invoke((MethodInvoker)(() => { item.Cells["ap_Wystaw"].Value = tempWartosc; }));
                    bwZaznacz.ReportProgress(tempInex, $"Krok {tempInex}/{tempSize}.");
                    tempInex++;
                }
            }
            else if (TypeAction == Action.DownloadField)
            {

                // GroupBy followed by selecting Key gives each category text once, however many
                // rows share it.
                var queryGroup = dGProdukty.Rows.Cast<GridViewRowInfo>().GroupBy(a => a.Cells["Kategoria"].Value.ToString()).Select(a => a.Key).ToList();

                Kategorie tempKat = new Kategorie(ConnStrEmo, AppName, IdUstawienia);
                tempKat.uAllegro = uAllegro;

                List<string> lista = new List<string>();
                foreach (var item in queryGroup)
                {
                    lista.Add(item);
                }
                tempKat.PobierzPolaKat(lista, bwZaznacz);
            }
        }

        /// <summary>
        /// Only the waiting bar is stopped; the grid keeps whatever values the worker wrote.
        /// </summary>
        private void bwZaznacz_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            radWaitingBar1.StopWaiting();
        }

        private void bwZaznacz_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        /// <summary>
        /// Every mode handler follows the same order: set the window title and TrybPracy first,
        /// then start the waiting bar over the panel, and only then start bWload.
        /// </summary>
        private void cenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Text = "Wystaw aukcje - [Aktualizacja cen]";
            TrybPracy = (int)szablon.TrybPracy.AktualizacjaCen;
            radWaitingBar1.Text = "Trwa ładowanie danych...";
            radWaitingBar1.AssociatedControl = panel;
            radWaitingBar1.StartWaiting();
            bWload.RunWorkerAsync();
        }

        private void ilośćPrzedmiotówToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Text = "Wystaw aukcje - [Aktualizacja ilości]";
            TrybPracy = (int)szablon.TrybPracy.AktualizacjaStanow;
            radWaitingBar1.Text = "Trwa ładowanie danych...";
            radWaitingBar1.AssociatedControl = panel;
            radWaitingBar1.StartWaiting();
            bWload.RunWorkerAsync();
        }

        private void calaOfertaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Text = "Wystaw aukcje - [Aktualizacja dokładna]";
            TrybPracy = (int)szablon.TrybPracy.AktualizacjaCalejOferty;
            radWaitingBar1.Text = "Trwa ładowanie danych...";
            radWaitingBar1.AssociatedControl = panel;
            radWaitingBar1.StartWaiting();
            bWload.RunWorkerAsync();
        }

        private void przyrostowaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Text = "Wystaw aukcje - [Aktualizacja przyrostowa]";
            TrybPracy = (int)szablon.TrybPracy.AktualizacjaPrzyrostowa;
            radWaitingBar1.Text = "Trwa ładowanie danych...";
            radWaitingBar1.AssociatedControl = panel;
            radWaitingBar1.StartWaiting();
            bWload.RunWorkerAsync();
        }

        /// <summary>
        /// Both batch flags are set explicitly because they keep their values between menu choices.
        /// Example: after the stock batch, choosing this item resets WithoutPrice, so
        /// GetTrybPracyOpis reports the combined mode.
        /// </summary>
        private void przyrostowaBatchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Text = "Wystaw aukcje - [Cena + ilość (NewFast batch)]";
            TrybPracy = (int)szablon.TrybPracy.AktualizacjaPrzyrostowaBatch;
            WithoutPrice = false;
            WithoutQty = false;
            radWaitingBar1.Text = "Trwa ładowanie danych...";
            radWaitingBar1.AssociatedControl = panel;
            radWaitingBar1.StartWaiting();
            bWload.RunWorkerAsync();
        }

        /// <summary>
        /// Setting WithoutPrice marks this batch run as stock only.
        /// </summary>
        private void stanyBatchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Text = "Wystaw aukcje - [Ilość przedmiotów (NewFast batch)]";
            TrybPracy = (int)szablon.TrybPracy.AktualizacjaPrzyrostowaBatch;
            WithoutPrice = true;
            WithoutQty = false;
            radWaitingBar1.Text = "Trwa ładowanie danych...";
            radWaitingBar1.AssociatedControl = panel;
            radWaitingBar1.StartWaiting();
            bWload.RunWorkerAsync();
        }

        /// <summary>
        /// Setting WithoutQty marks this batch run as price only.
        /// </summary>
        private void cenyBatchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Text = "Wystaw aukcje - [Ceny (NewFast batch)]";
            TrybPracy = (int)szablon.TrybPracy.AktualizacjaPrzyrostowaBatch;
            WithoutPrice = false;
            WithoutQty = true;
            radWaitingBar1.Text = "Trwa ładowanie danych...";
            radWaitingBar1.AssociatedControl = panel;
            radWaitingBar1.StartWaiting();
            bWload.RunWorkerAsync();
        }

        /// <summary>
        /// F5 reruns the form's Load handler only while the loader is idle. Escape only requests
        /// cancellation, and BackgroundWorker stops only when the running work checks
        /// CancellationPending.
        /// </summary>
        private void a_aukcje_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5 && (bWload.IsBusy == false))
            {
                a_aukcje_nowe_Load(this, e);
            }
            else if (e.KeyCode == Keys.Escape && bWload.IsBusy == true)
            {
                bWload.CancelAsync();
            }
        }

        /// <summary>
        /// Applies the same F5 and Escape handling as the form handler, but for key presses raised
        /// by the product grid.
        /// </summary>
        private void dGProdukty_KeyDown_1(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5 && (bWload.IsBusy == false))
            {
                a_aukcje_nowe_Load(this, e);
            }
            else if (e.KeyCode == Keys.Escape && bWload.IsBusy == true)
            {
                bWload.CancelAsync();
            }
        }
    }
}
