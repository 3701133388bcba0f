/*
 * Reports on a finished export of products to a shop. It sends an HTML email summary, or writes an
 * event-log entry when the email is turned off. The elapsed time since dataEksportu and a text for
 * metodaAktualizacji are computed first. The shop name and that package's product-shop rows are
 * then read from the database and joined with the caller's product list to get the names. For
 * exports over 100 rows, the email body lists only 50 and a CSV with every row is attached. It
 * relies on form state set elsewhere: dataEksportu, metodaAktualizacji, IdUstawienia, ConnStrEmo,
 * uSMTP and evLog.
 */
namespace subiekt2sklep.Formatki
{
    using valroDex;
    using bralaVik.Helpers;
    using bralaVik.Helpers.New;
    using bralaVik.Rejestry.Helpers;
    using emoToolKit;
    using emoToolKit.Data.S2S;
    using emoToolKit.ERP;
    using emoToolKit.ExtensionMethods;
    using Microsoft.Win32;
    using subiekt2sklep.model;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Linq;
    using System.Net.Http;
    using System.ServiceProcess;
    using System.Text;
    using System.Transactions;
    using System.Windows.Forms;
    using Telerik.WinControls;
    using Telerik.WinControls.UI;
    using Z.EntityFramework.Extensions;

    public partial class s_produkty : RadForm
    {
        /// <summary>
        /// paczkaSK picks which rows of produkty_sklep belong to this run. wyslijRaport chooses
        /// between email and event log. xProdukty only supplies product names; it does not decide
        /// which rows are reported.
        /// </summary>
        private void WyslijRaport(string paczkaSK, bool wyslijRaport, List<ProductModelView> xProdukty)
        {
            // zliczanie różnic w obiekcie DateTime i przeksztalcenie do milisekund oraz sekund
            var timerDuration = DateTime.Now - dataEksportu;
            // The whole milliseconds elapsed since dataEksportu are passed through GetTime. That
            // result is the duration shown in the email table, the CSV header and the log entry.
            var appExportTimerDuration = ((long)timerDuration.TotalMilliseconds).GetTime();

            var metodaAktualizacjiEmail = String.Empty;

            #region Przypisanie nazwy metody aktualizacji
            // Values 2 and 3 get their own text. Anything else, including 0 or negative values,
            // falls back to the text for method 1.
            if (metodaAktualizacji == 2)
            {
                metodaAktualizacjiEmail = CommonTexts.eng_metodaAkualizacji_2;
            }
            else if (metodaAktualizacji == 3)
            {
                metodaAktualizacjiEmail = CommonTexts.eng_metodaAkualizacji_3;
            }
            // 1)  i każdy inny wartość
            else
            {
                metodaAktualizacjiEmail = CommonTexts.eng_metodaAkualizacji_1;
            }
            #endregion

            // The context is disposed when the block ends, including on the early returns inside
            // the try.
            using (ralrotro db = new ralrotro(ConnStrEmo))
            {
                #region LINQ

                var nameSklep = db.sklepy
                    .Where(a => a.s_Id == IdUstawienia)
                    .Select(a => a.s_Nazwa).FirstOrDefault().ToString();

                // ToList runs the query here, so the join below happens in memory against
                // xProdukty.
                var prodystedyB = db.produkty_sklep
                    .Where(b => b.psk_Sklep == IdUstawienia && b.psk_Paczka == paczkaSK)
                    .ToList();
                #endregion

                try
                {
                    // This is a left join. Every produkty_sklep row is kept, and NazwaProduktu is
                    // null when no product with the same code is in xProdukty. Null entries in
                    // xProdukty are skipped first. If codes repeat in xProdukty, the first match's
                    // name is used.
                    var pdDate =
                        (from q1 in prodystedyB
                         join q2 in xProdukty.Where(x => x != null) on q1.psk_Kod equals q2.ProductCode into q2g
                         select new
                         {
                             Symbol = q1.psk_Kod,
                             NazwaProduktu = q2g.Select(p => p.Name).FirstOrDefault(),
                             DataAktualizacji = Convert.ToString(q1.psk_Modyfikacja)
                         }).ToList();

                    // Nothing is sent or logged when no rows match the package. A report is
                    // produced only if at least one row exists.
                    if (pdDate != null && pdDate.Count() > 0 && wyslijRaport == true)
                    {
                        var email = new email(uSMTP.Pwd, uSMTP.User, uSMTP.Mail, uSMTP.Host, uSMTP.To, uSMTP.SMTPSSL, uSMTP.SMTPTLS, uSMTP.Port);

                        email.Subject = String.Format(subiekt2sklep.CommonTexts.eng_raport_1, nameSklep, metodaAktualizacjiEmail);

                        var message = new StringBuilder();


                        bool takeSection = false;
                        //Skracanie listy produktów w treści wiadomości przy dużym eksporcie
                        if(pdDate.Count() > 100)
                        {
                            takeSection = true;
                        }

                        // The cutoff is strict. For example, 150 rows put the first 50 in the body
                        // and all 150 in the CSV. Exactly 100 rows are all listed in the body with
                        // no attachment.
                        var newpd = takeSection ? pdDate.Take(50).ToList() : pdDate;

                        // This string is used both as the attachment file name and as an argument
                        // to the truncated-list heading. Backslashes in the shop name are replaced
                        // with hyphens.
                        string nowFormatted = string.Format(subiekt2sklep.CommonTexts.eng_DT_Format_1, DateTime.Now.ToString("yyyyMMdd"), nameSklep.ToString().Replace(@"\", "-"));

                        message.Append("<style type=\"text/css\"> .tg3  {border-collapse:collapse;border-spacing:0;border-style:solid;border-width:1px;margin-bottom:20px;} .tg3 td{border-color:black;border-style:solid;border-width:1px;font-family:Arial;} </style>");
                        message.Append("Witaj, <br/> <br/>");
                        message.Append("użytkownik Jaldefen.pl zakończył eksport produktów do sklepu.");
                        message.Append("<br/><br/>");
                        message.Append("<table class=\"tg3\">");
                        message.Append(string.Format("<tr><td><strong>Sklep: </strong> <td> <strong>{0}</strong></tr></td>", nameSklep));
                        message.Append("<tr>");
                        message.Append("<td><strong>Status: </strong>");
                        message.Append("<td>Zakończony</tr></td>");
                        message.Append(string.Format("<tr>" +
                            "<td><strong>" +
                            subiekt2sklep.CommonTexts.eng_ProductsOverallQty_1 +
                            ":</strong> <td>{0}</tr></td>", pdDate.Count()));
                        // The same duration and method text appear here and in the CSV, so the two
                        // outputs match.
                        message.Append(string.Format("<tr><td><strong>Czas wykonania: </strong> <td>{0}</tr></td><tr><td><strong>Metoda aktualizacji: </strong> <td>{1}</tr></td>", appExportTimerDuration, metodaAktualizacjiEmail));
                        message.Append("<tr><td><strong>Raport z: </strong><td> <strong>Jaldefen Subiekt2Sklep</strong></tr></td></table>");


                        // Both headings get the full row count. Only the truncated one also gets
                        // the attachment name.
                        if (takeSection == true)
                        {
                            message.Append(string.Format("<br/>" + subiekt2sklep.CommonTexts.eng_lastProductsReport_1 + ":</br>", pdDate.Count(), nowFormatted));
                        }
                        else
                        {
                            message.Append(string.Format("<br/>" + subiekt2sklep.CommonTexts.eng_AProductsReport_1 + ":</br>", pdDate.Count()));
                        }
                        message.Append("<table class=\"tg3\">");
                        message.Append("<tr><th><strong>Kod produktu</strong></th><th><strong>Nazwa produktu</strong></th><th><strong>Data eksportu</strong></th>");
                        message.Append("</tr>");

                        var j = 0;
                        foreach (var item in newpd)
                        {
                            // Rows alternate background colours, starting with white for the first
                            // row, which has j equal to 0.
                            string color = (j % 2 == 0) ? "#FFFFFF" : "#FFF8DC";

                            message.AppendLine(string.Format("<tr bgcolor=\"{0}\"> <td>{1}</td> <td>{2}</td> <td>{3}</td> </tr>", 
                                color, item.Symbol, item.NazwaProduktu, item.DataAktualizacji));
                            j++;
                        }

                        message.Append("</table>");

                        message.Append("<br/><hr/>");

                        message.Append("<br/>Pozdrawiamy, <br/>Zespół Jaldefen.pl");

                        // isHTML must be true so the body built above is sent as HTML rather than
                        // plain text.
                        email.isHTML = true;

                        email.HTML = message.ToString();

                        email.AttachFile attach = null;
                        // attach stays null for smaller exports, and Send is then called with no
                        // attachment.
                        if (takeSection == true)
                        {
                            //Generowanie pliku *.csv
                            StringBuilder strcsv = new StringBuilder();
                            strcsv.Append(string.Format("Sklep: {0}; Data: {1}" + Environment.NewLine, nameSklep, DateTime.Now.ToString("yyyy-MM-dd")));
                            strcsv.Append(string.Format("Liczba produktów: {0}; Czas wykonania: {1}; Metoda aktualizacji: {2}; Wygenerowano: {3}" + Environment.NewLine,
                                pdDate.Count(), appExportTimerDuration, metodaAktualizacjiEmail, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
                            // The count is passed to this format text as well, so the CSV states
                            // the full row count.
                            strcsv.AppendLine(string.Format(subiekt2sklep.CommonTexts.eng_lastProductsReportCount_1, pdDate.Count) + Environment.NewLine);
                            strcsv.AppendLine("Kod produktu; Nazwa produktu; Data eksportu" + Environment.NewLine);
                            foreach (var item in pdDate)
                            {
                                strcsv.AppendLine(string.Format("{0}; {1}; {2}", item.Symbol, item.NazwaProduktu, item.DataAktualizacji));
                            }

                            // The CSV text is encoded to bytes as UTF-8 before it is attached.
                            attach = new email.AttachFile()
                            {
                                Content = Encoding.UTF8.GetBytes(strcsv.ToString()),
                                FileName = nowFormatted
                            };
                        }

                        // The message goes to the configured uSMTP.To address, with the CSV
                        // attached when it was built.
                        email.Send(uSMTP.To, attach);

                    }else if (pdDate != null && pdDate.Count() > 0 && wyslijRaport == false && evLog != null)
                    {
                        // This runs only when wyslijRaport is false and an event log was supplied.
                        // It records the row count and duration, with the method text as the
                        // second argument.
                        evLog.WriteEntry(String.Format(CommonTexts.eng_metodaAkualizacji_4, pdDate.Count(), appExportTimerDuration), metodaAktualizacjiEmail, EventType.Information);
                    }
                    return;
                }
                catch (Exception)
                {
                    // Any exception thrown inside the try, whether from the join, building the
                    // message or sending, ends the method silently without a report or log entry.
                    return;
                }
            }
        }
    }
}
