/*
 * Holds the form's handlers for loading and exporting documents, plus static helpers for other
 * import code. When the load worker finishes, errMsg decides the outcome. If it is empty, xViewer
 * is bound to the grid, and then either the export worker starts at once (background mode, wTle)
 * or the user starts it from the export button. If it is not empty, the error is shown or logged
 * and the form closes. The static helpers read settings through a ralrotro context and return an
 * empty list or null on any exception. Uwagi feeds order fields into an Uwagi builder and then
 * calls Stworz.
 */
using bralaVik;
using bralaVik.Helpers;
using bralaVik.web;
using lormeVan.Set.Faktury;
using lormeVan.Set.Zamowienia;
using emoToolKit;
using Microsoft.Win32.TaskScheduler;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.Sklep
{
    public partial class sklep_invoice : RadForm
    {
        /// <summary>
        /// Load progress is ignored; all grid and button updates wait for completion.
        /// </summary>
        private void bWload_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        /// <summary>
        /// This handler runs after the load worker ends, and errMsg selects between the success
        /// path and the error path.
        /// </summary>
        private void bWload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The form may have been closed while the worker ran, and touching its controls after
            // disposal would throw.
            if (IsDisposed || Disposing) return;

            // Because the comparison is against string.Empty, a null errMsg takes the error
            // branch.
            if (errMsg == string.Empty)
            {
                try
                {
                    dGVzam.DataSource = xViewer;
                    Text += string.Format("̶n̶a̶j̶n̶o̶w̶s̶z̶e̶ ̶ @ 2_1 _ 7 _ zamówień ({0})", iloscZamowien);

                    // In background mode there is no user, so export starts straight after loading
                    // and the whole form is disabled while it runs.
                    if (wTle)
                    {
                        butPrzerwa.Enabled = true;
                        butExport.Enabled = false;

                        // Sends the status text through the export worker's progress channel
                        // before the worker is started.
                        bWexport.ReportProgress(1, "Trwa eksport kartotek - ZANIM POJAWI SIĘ OKNO DIALOGOWE SPRAWDŹ CZY ZAKOŃCZYŁ SIĘ EKSPORT FAKTUR DO SENDMAGIC!");

                        Enabled = false;

                        bWexport.RunWorkerAsync();
                    }
                    else
                    {
                        // In interactive mode the grid gets delayed auto-filtering, and export
                        // waits for the button.
                        s_produkty.TimeAutoFilterDelay(dGVzam, 1000);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while binding disables export and closes the form, and the
                    // exception is not reported.
                    butExport.Enabled = false;

                    Close();
                }
            }
            else
            {
                // An interactive user gets a message box; background mode writes to the event log
                // only when evLog is set. Both paths close the form.
                if (!wTle)
                {
                    MessageBox.Show(this, "Wystąpił problem z pobraniem faktur!" + Environment.NewLine + errMsg, "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    butExport.Enabled = false;

                    Close();
                }
                else
                {
                    if (evLog != null)
                    {
                        evLog.WriteEntry("Wystąpił problem z pobraniem faktur!" + Environment.NewLine + errMsg, System.Diagnostics.EventLogEntryType.Error);
                    }

                    Close();
                }
            }

            // This is reached on every branch, so the waiting bar is stopped and hidden whatever
            // the outcome.
            radWaitingBar1.StopWaiting();

            radWaitingBar1.Visible = false;
        }

        private void butExport_Click(object sender, EventArgs e)
        {
            // Export needs at least one row marked Import and an idle worker, because
            // RunWorkerAsync on a busy BackgroundWorker throws InvalidOperationException.
            if (xViewer.Where(x => x.Import).Count() > 0 && !bWexport.IsBusy)
            {
                radWaitingBar1.Text = "Import faktur";
                radWaitingBar1.AssociatedControl = dGVzam;
                radWaitingBar1.StartWaiting();

                butPrzerwa.Enabled = true;
                butExport.Enabled = false;

                bWexport.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show(this, "̶B̶ł̶ę̶d̶n̶a̶ ̶k̶o̶n̶f̶i̶g̶u̶r̶a̶c̶j̶a̶", "̶B̶ł̶ę̶d̶ ̶p̶r̶z̶y̶ ̶w̶c̶z̶y̶t̶y̶w̶a̶n̶i̶u̶ ̶p̶l̶i̶k̶u̶ ̶i̶n̶i̶.̶.̶.̶", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Stopping is cooperative: it sets the przerwij flag and requests cancellation, and the
        /// export worker has to check one of them to stop.
        /// </summary>
        private void butPrzerwa_Click(object sender, EventArgs e)
        {
            przerwij = true;

            bWexport.CancelAsync();
        }

        /// <summary>
        /// Returns the print templates for a setting, ordered by PrintMethod. An exception yields
        /// an empty list, so callers cannot tell a failure from a setting with no templates.
        /// </summary>
        public static List<WzorzecWydruku> GetWzorceWydrukow(int IdUstawienia, string ConnStrEmo)
        {
            List<WzorzecWydruku> listTempZam = new List<WzorzecWydruku>();
            try
            {
                using (ralrotro dc = new ralrotro(ConnStrEmo))
                {
                    string sqlCommand = @"SELECT IDWZORZEC, KOD, NAZWA, OPIS, LABEL, SORT, PrintMethod FROM WzorceWydrukow WITH(NOLOCK) WHERE IDUSTAWIENIA = {0} ORDER BY PrintMethod";

                    listTempZam = dc.Database.SqlQuery<WzorzecWydruku>(string.Format(sqlCommand, IdUstawienia)).ToList();
                }
            }
            catch (Exception ex)
            {
                listTempZam = new List<WzorzecWydruku>();
            }
            return listTempZam;
        }

        /// <summary>
        /// Looks up a payment mapping through ImportDokumentu.GetMapaPlatnosci, with the map kind
        /// fixed to "PAYMENT", on the caller's connection and transaction.
        /// </summary>
        public static int GetPaymentId(SqlConnection conn, SqlTransaction trans, int IdUstawienia, string payment, string currency, string delivery, int typeDok)
        {
            return ImportDokumentu.GetMapaPlatnosci(
                conn,
                trans,
                IdUstawienia,
                "PAYMENT",
                payment,
                currency,
                delivery,
                typeDok
            );
        }

        /// <summary>
        /// Builds the remarks text and the custom-field list by adding each order value under a
        /// named key and then calling Stworz with the receipt and invoice flags.
        /// </summary>
        public static UwagiDokumentu Uwagi(dok dok, SqlConnection conn, SqlTransaction trans, int IdUstawienia, bool invoice, bool receipt, bool KontrahentFirmaImieNazwisko, object numerFaktury = null, bool UwagiWithoutNewLine = false)
        {
            UwagiDokumentu result = new UwagiDokumentu()
            {
                Uwagi = String.Empty,
                UwagiPoleWlasne = new List<UwagiPolaWlasne>()
            };

            Uwagi uwagi = new Uwagi(conn, trans, IdUstawienia, "Sklep");

            // Additional fields are passed on only when there is at least one.
            if (dok.AdditionalFields != null && dok.AdditionalFields.Count > 0)
            {
                uwagi.AdditionalValues = dok.AdditionalFields;
            }

            // Only a document with exactly three addresses gets this block; the third address
            // (index 2) is used as the delivery address.
            if (dok.Adresy.Count == 3)
            {
                var adres_typ = string.Empty;
                var adres_dostawa = (adres)dok.Adresy[2];
                // For example, Ulica "Polna" and Numer "5" give "Polna 5"; Lokal "3" gives "Polna
                // 5/3"; an empty Numer gives just "Polna", ignoring Lokal. A null Lokal is not
                // equal to String.Empty, so it takes the second branch.
                if (adres_dostawa.Lokal == String.Empty && adres_dostawa.Numer != String.Empty)
                {
                    adres_typ = String.Format("{0} {1}", adres_dostawa.Ulica, adres_dostawa.Numer);
                }
                else if (adres_dostawa.Lokal != String.Empty && adres_dostawa.Numer != String.Empty)
                {
                    adres_typ = String.Format("{0} {1}/{2}", adres_dostawa.Ulica, adres_dostawa.Numer, adres_dostawa.Lokal);
                }
                else
                {
                    adres_typ = adres_dostawa.Ulica;
                }
                var adres_temp = (adres)dok.Adresy[2];
                // The text is "street, code city", then a new line, then "NIP: " with the NIP,
                // then the name, and the country is appended straight after the name with no
                // separator. The name gets first and last name added when F_NIP differs from
                // String.Empty and KontrahentFirmaImieNazwisko is set.
                uwagi.DodajElement(
                    "Pole_dodatkowe_3",
                    String.Format(@"{0}, {1} {2}{3}NIP: {4}{5}{6}", adres_typ, adres_dostawa.Kod, adres_dostawa.Miasto, Environment.NewLine, adres_dostawa.NIP, ((dok.F_NIP != String.Empty) && KontrahentFirmaImieNazwisko) ? String.Format("{0} {1} {2}", adres_temp.Nazwa, adres_temp.Imie, adres_temp.Nazwisko) : adres_temp.Nazwa, adres_dostawa.Kraj)
                );
            }

            // The delivery method is taken from the order lines only when the order has no
            // delivery text.
            if (dok.Dok_DostawaTekst == String.Empty)
            {
                foreach (dok_line dprod in dok.Linie)
                {
                    // The name is lowercased, the "poczta polska s.a.;" text is removed, and the
                    // result is trimmed.
                    var nazwa_ = dprod.Nazwa.ToLower().Replace("poczta polska s.a.;", "").Trim();
                    // Lines with Id 999999 count as delivery lines. A name longer than 15
                    // characters loses its first 15, so a 20-character name contributes its last
                    // 5. Each matching line adds its own element.
                    if ((dprod.Id == 999999L) && (nazwa_.Length > 15) && (nazwa_.Length > 0))
                    {
                        uwagi.DodajElement("Dostawa_sposób_dostawy", nazwa_.Substring(15));
                    }
                    else if ((dprod.Id == 999999L) && (nazwa_.Length > 0))
                    {
                        uwagi.DodajElement("Dostawa_sposób_dostawy", nazwa_);
                    }
                    else if (dprod.Nazwa.ToLower().Contains("paczkomaty 24/7 inpost s.a.") && (nazwa_.Length > 0))
                    {
                        uwagi.DodajElement("Dostawa_kurier_inpost", nazwa_);
                    }
                }
            }
            else
            {
                uwagi.DodajElement("Dostawa_sposób_dostawy", dok.Dok_DostawaTekst);
            }

            uwagi.DodajElement("Godziny_otwarcia", dok.CompanyOpenHours);
            uwagi.DodajElement("Dostawa_wysyłka", dok.UwagaShipping);
            // Pole_dodatkowe_3 may already hold the delivery address from above; how a repeated
            // key is combined is up to the Uwagi class.
            uwagi.DodajElement("Pole_dodatkowe_3", dok.PlatnoscTekst);
            uwagi.DodajElement("Uwaga_dostawa_od_RYNKA", dok.KGO);
            uwagi.DodajElement("Numer_listu_przewozowego", dok.Dok_NumerPrzesylki);
            uwagi.DodajElement("Uwaga", dok.Uwaga);
            uwagi.DodajElement("Uwaga_dla_handlowca", dok.UwagaHandlowiec);

            uwagi.DodajElement("Telefon", dok.F_Telefon);

            uwagi.DodajElement("Pole_dodatkowe_8", dok.Dok_Dokument);
            uwagi.DodajElement("Czy_zaplacono", dok.Dok_Zaplacono.ToString());

            uwagi.DodajElement("ID_paczkomatu_InPost", dok.Dok_Paczkomat);

            uwagi.DodajElement("Adres_Email", dok.F_Mail);
            uwagi.DodajElement("Status_platnosci", dok.PlatnoscStatus);
            uwagi.DodajElement("Login Allegro", dok.Allegro_nick);

            uwagi.DodajElement("Punkty_odbioru", dok.Dok_PunktOdbioru);

            // A package count of zero becomes 1, and this writes back into the passed dok, so the
            // caller sees the change.
            if (dok.Dok_IloscPaczek == 0)
            {
                dok.Dok_IloscPaczek = 1;
            }

            uwagi.DodajElement("Dostawa_ilosc_paczek", dok.Dok_IloscPaczek.ToString());

            uwagi.DodajElement("Payment_transaction_ID", dok.NumerTransakcji);
            uwagi.DodajElement("Payment_transaction_number", dok.PlatnoscTransakcja);
            uwagi.DodajElement("Pole_dodatkowe_9", dok.ZrodloDokumentu);
            uwagi.DodajElement("Pole_dodatkowe_4", dok.KosztyDostawy.ToString());
            uwagi.DodajElement("Pole_dodatkowe_5", dok.DataTransakcji.ToString());
            uwagi.DodajElement("Numer_zamowienia_sklep", dok.Numer);
            uwagi.DodajElement("Pole_dodatkowe_1", dok.Id.ToString());

            uwagi.DodajElement("Pole_dodatkowe_9", dok.ZrodloDokumentu);
            uwagi.DodajElement("NIP_klienta_Sklep", dok.F_NIP);
            uwagi.DodajElement("Pole_dodatkowe_11", dok.KosztyDostawy.ToString());
            uwagi.DodajElement("Pole_dodatkowe_12", dok.DataTransakcji.ToString());

            // NumerReplace, when non-empty, takes the place of the order number in
            // Pole_dodatkowe_10.
            if (!string.IsNullOrEmpty(dok.NumerReplace))
            {
                uwagi.DodajElement("Pole_dodatkowe_10", dok.NumerReplace);
            }
            else
            {
                uwagi.DodajElement("Pole_dodatkowe_10", dok.Numer);
            }

            // For example, Numer "123" and delivery text "Kurier" give "123 - Kurier"; empty
            // delivery text leaves "123 - ".
            uwagi.DodajElement("Corel_3", string.Format("{0} - {1}", dok.Numer, dok.Dok_DostawaTekst));

            // Falls back to the numeric Id when the order has no GUID.
            if (!string.IsNullOrEmpty(dok.GUID))
            {
                uwagi.DodajElement("Corel_3_GUID", dok.GUID);
            }
            else
            {
                uwagi.DodajElement("Corel_3_GUID", dok.Id.ToString());
            }

            uwagi.DodajElement("Pole_dodatkowe_14", dok.PoleDodatkowe1);
            uwagi.DodajElement("Pole_dodatkowe_15", dok.PoleDodatkowe2);
            uwagi.DodajElement("Pole_dodatkowe_16", dok.CzyDostawaPobranie);

            // The invoice number is added only when the caller passes one.
            if (numerFaktury != null)
            {
                uwagi.DodajElement("Pole_dodatkowe_18", numerFaktury.ToString());
            }

            // Stworz has to run after every DodajElement call, and UwagiPoleWlasne is read after
            // it.
            result.Uwagi = uwagi.Stworz(IdUstawienia, UwagiWithoutNewLine, receipt, invoice);
            result.UwagiPoleWlasne = uwagi.UwagiPoleWlasne;

            return result;
        }

        /// <summary>
        /// Returns the deliveries for a setting that have a non-null name, or an empty list on any
        /// exception.
        /// </summary>
        public static List<Delivery> GetDeliveries(int IdUstawienia, string ConnStrEmo)
        {
            var dostawy = new List<Delivery>();
            try
            {
                using (ralrotro dc = new ralrotro(ConnStrEmo))
                {
                    dostawy = dc.Deliveries.Where(x => x.delivery_Name != null
                                            && x.delivery_Setting == IdUstawienia).ToList();
                }
            }
            catch (Exception ex)
            {
                dostawy = new List<Delivery>();
            }
            return dostawy;
        }

        public static List<VAT_Marza> GetPodlegaObrotowiVATMarza(string[] skus, int IdProgramu, string ConnStr)
        {
            List<VAT_Marza> result = new List<VAT_Marza>();
            try
            {
                using (ralrotro dc = new ralrotro(ConnStr))
                {
                    // Builds one parameter per SKU, @sku0, @sku1 and so on, with a null SKU sent
                    // as an empty string. For example, ["A","B"] gives "IN (@sku0,@sku1)". An
                    // empty array gives "IN ()", which SQL Server rejects; the catch then returns
                    // an empty list.
                    SqlParameter[] parametry = skus.Select((sku, i) => new SqlParameter("@sku" + i, sku ?? string.Empty)).ToArray();
                    string listaParametrow = string.Join(",", parametry.Select(x => x.ParameterName));

                    string sqlComm = string.Format(@"    SELECT tw_PodlegaObrotowiVATMarza FROM tw__Towar WITH(NOLOCK) WHERE tw_Symbol IN ({0}) AND tw_PodlegaObrotowiVATMarza = 1", listaParametrow);

                    // With IdProgramu 2, the SKUs are matched against product symbols in
                    // _bpsc_TowarBPSC for module 'WF/Sklep' instead of against tw_Symbol.
                    if (IdProgramu == 2)
                    {
                        sqlComm = string.Format(@"    SELECT tw_PodlegaObrotowiVATMarza FROM _bpsc_TowarBPSC sab WITH(NOLOCK)
                                    JOIN tw__Towar t WITH(NOLOCK) ON t.tw_Id = sab.sab_ProduktId
                                    WHERE sab_ProduktSymbol IN ({0}) AND sab_ModulNazwa = 'WF/Sklep' AND tw_PodlegaObrotowiVATMarza = 1", listaParametrow);
                    }

                    // Only rows with the flag set to 1 come back, so a non-empty result means at
                    // least one SKU is flagged.
                    result = dc.Database.SqlQuery<VAT_Marza>(sqlComm, parametry).ToList();
                }
            }
            catch (Exception ex)
            {
                result = new List<VAT_Marza>();
            }
            return result;
        }

        public static List<documents_map> GetDocumentMap(int IdUstawienia, int inputDoc, bool inErpDok, string ConnStrEmo)
        {
            var dokumenty = new List<documents_map>();
            try
            {
                // inErpDok selects map type 2; otherwise type 1 is used.
                int type = (inErpDok) ? 2 : 1;
                using (ralrotro dc = new ralrotro(ConnStrEmo))
                {
                    dokumenty = dc.documents_maps.Where(x => x.docm_Sklep == IdUstawienia && x.docm_Type == type && x.docm_Input == inputDoc).ToList();
                }
            }
            catch (Exception ex)
            {
                dokumenty = new List<documents_map>();
            }
            return dokumenty;
        }

        /// <summary>
        /// Returns the first Document for the setting and input number. The result is null both
        /// when none exists and when the query throws.
        /// </summary>
        public static Document GetDocument(int IdUstawienia, int inputDoc, string ConnStrEmo)
        {
            Document document = null;
            try
            {
                using (ralrotro dc = new ralrotro(ConnStrEmo))
                {
                    document = dc.Documents.Where(x => x.doc_SklepId == IdUstawienia && x.dok_NumberId == inputDoc).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                document = null;
            }
            return document;
        }

        /// <summary>
        /// The match is case-insensitive through ToLower, and a null sku throws because nothing
        /// here catches it. Both InPost spellings, with an underscore and with a slash, are listed
        /// with their trailing semicolon.
        /// </summary>
        public static bool CzyUsluga(string sku)
        {
            bool usluga = false;
            switch (sku.ToLower())
            {
                case "uw":

                    usluga = true;
                    break;

                case "pobranie_i_dostawa":

                    usluga = true;
                    break;

                case "dostawa":

                    usluga = true;
                    break;

                case "paczkomaty_24_7_inpost_sa;":

                    usluga = true;
                    break;

                case "paczkomaty_24/7_inpost_sa;":

                    usluga = true;
                    break;
                default:
                    usluga = false;
                    break;
            }
            return usluga;
        }
    }
}
