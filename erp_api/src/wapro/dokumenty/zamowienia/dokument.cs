/*
 * Creates, edits, checks and confirms order records (ZAMOWIENIE) and removes their line items in
 * the warehouse database through a LINQ-to-SQL data context. The instance methods open a new
 * WaproDataContext on the connection given to the constructor and set its Transaction to the
 * stored one, so all work runs inside the caller's transaction and committing or rolling back
 * stays with the caller. Dodaj stores the new order's id in Dok_Id, which Zmien and ZatwierdzZam
 * then use to find the order. Failures are caught and returned as false, -1 or an empty string;
 * Dodaj and ZatwierdzZam also keep the exception message in ErrMsgWF.
 */
using System;
using subiekt_api;
using subiekt_api.dok;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace erp_api.wapro.dokumenty.zamowienia
{
    /// <summary>
    /// Order implementation of the shared document base class; the connection and transaction are
    /// held for the object's lifetime and are never opened, closed or committed here.
    /// </summary>
    public class dokument : subiekt_api.dok.dokument
    {
        private SqlConnection conn;
        private SqlTransaction trans;

        /// <summary>
        /// Holds the message of the last exception caught by Dodaj or ZatwierdzZam; nothing clears
        /// it on success, so a message from an earlier failure can remain.
        /// </summary>
        public string ErrMsgWF { get; set; }

        private decimal dok_FirmaId;
        public decimal Dok_FirmaId
        {
            get { return dok_FirmaId; }
            set { dok_FirmaId = value; }
        }

        /// <summary>
        /// Price basis; Dodaj and Zmien normalize it so that any value other than "netto" in any
        /// letter case, including the empty default, becomes "Brutto".
        /// </summary>
        private string dok_oblWgCen = string.Empty;
        public string Dok_oblWgCen
        {
            get { return dok_oblWgCen; }
            set { dok_oblWgCen = value; }
        }

        private decimal dok_UzytkownikId;
        public decimal Dok_UzytkownikId
        {
            get { return dok_UzytkownikId; }
            set { dok_UzytkownikId = value; }
        }

        private string dok_Numer = string.Empty;
        public string Dok_Numer
        {
            get { return dok_Numer; }
            set { dok_Numer = value; }
        }

        private string dok_Sygnatura = string.Empty;
        public string Dok_Sygnatura
        {
            get { return dok_Sygnatura; }
            set { dok_Sygnatura = value; }
        }

        private string queries = string.Empty;
        public string Queries
        {
            get { return queries; }
            set { queries = value; }
        }


        /// <summary>
        /// Neither argument is checked; a null or unusable connection shows up only when a method's
        /// data context first queries, inside that method's try block.
        /// </summary>
        public dokument(SqlConnection conn, SqlTransaction trans)
        {
            this.conn = conn;
            this.trans = trans;
        }

        /// <summary>
        /// Sprawdza dokument zamówienia.
        /// </summary>
        /// <param name="_id">Id dokumentu.</param>
        /// <returns>Wartośc 1 - istnieje dokument, 0 - nie istnieje; -1 błąd.</returns>
        public int SprawdzDok(int _id)
        {
            // Starts at 0 and becomes 1 when at least one order has the id; any exception,
            // including a failed connection, gives -1 instead.
            int sprawdz = 0;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    decimal _dokId = _id;
                    var result = db.ZAMOWIENIEs.Where(ile => ile.ID_ZAMOWIENIA == _dokId).Count();
                    if (result > 0)
                    {
                        sprawdz = 1;
                    }
                }
            }
            catch
            {
                sprawdz = -1;
            }

            return sprawdz;
        }

        /// <summary>
        /// Sprawdza dokument zamówienia.
        /// </summary>
        /// <param name="nrZam">Numer zamówienia.</param>
        /// <returns>Status zamówienia.</returns>
        public string SprawdzStatusZam(int nrZam)
        {
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    decimal _numer = nrZam;
                    // Only an order whose STATUS_ZAM is the empty string matches; First throws
                    // when none does, and the catch turns that into an empty string, the same
                    // result as an empty STAN_REALIZ.
                    var result = db.ZAMOWIENIEs.Where(zam => zam.ID_ZAMOWIENIA == _numer && zam.STATUS_ZAM == "").Select(zam => zam.STAN_REALIZ).First();
                    
                    return result;
                }
            }
            catch
            {
                return string.Empty;
            }
        }


        public override bool Dodaj()
        {
            bool dodano = true;

            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    // Ustaw datę wystawienia.
                    DateTime dzienWystawienia;
                    // Passing the date through its short-date string drops the time part. If
                    // parsing fails, dzienWystawienia stays DateTime.MinValue and a wrong day number is stored
                    // without any error.
                    DateTime.TryParse(Dok_DataWyst.ToShortDateString(), out dzienWystawienia);
                    // The warehouse database stores dates as a day count offset 36161 from the OLE
                    // Automation day number; e.g. OA day 45000 is stored as 81161. Convert.ToInt32
                    // rounds, but dzienWystawienia holds only a date here, so there is no fraction to round.
                    int dataWystawienia = Convert.ToInt32(dzienWystawienia.ToOADate()) + 36161;
                    // Example: "NETTO" becomes "Netto", while "net" or "" becomes "Brutto".
                    dok_oblWgCen = dok_oblWgCen.ToLower() == "netto" ? "Netto" : "Brutto";

                    db.Transaction = trans;
                    // Versions from 24.8511 on return the new order's id through the output parameter.
                    if (wapro.sys.ZnajdzWersje(conn, trans) >= 24.8511M)
                    {
                        // Starts at 0 and is overwritten through ref by the procedure; if it comes
                        // back null, Value throws and Dodaj returns false. The early return still
                        // disposes the context, and SubmitChanges is not called on this path.
                        decimal? idZamowienia = 0;
                        db.RM_DodajZamowienie_Server(Dok_FirmaId, Dok_OdbiorcaId, Dok_MagId,
                                    1, dataWystawienia, Dok_UzytkownikId, 0, dok_oblWgCen, 1, ref idZamowienia, 1);
                        Dok_Id = (int)idZamowienia.Value;
                        return dodano;
                    }
                    db.RM_DodajZamowienie(Dok_FirmaId, Dok_OdbiorcaId, Dok_MagId,
                                    1, dataWystawienia, Dok_UzytkownikId, 0, dok_oblWgCen);
                    
                    // The id lookup below runs on the same connection and transaction, so it sees
                    // the row the procedure just inserted before commit; First throws when no
                    // matching order exists, which makes Dodaj return false.
                    db.SubmitChanges();

                    // Older versions return no id, so the new order's id is taken as the highest
                    // ID_ZAMOWIENIA among the orders of this firm, customer, warehouse and user, so
                    // an order another session inserts in between is not taken.
                    Dok_Id = db.ZAMOWIENIEs.Where(zam => zam.ID_FIRMY == Dok_FirmaId && zam.ID_KONTRAHENTA == Dok_OdbiorcaId && zam.ID_MAGAZYNU == Dok_MagId && zam.ID_UZYTKOWNIKA == Dok_UzytkownikId).OrderByDescending(zam => zam.ID_ZAMOWIENIA).Select(zam => Convert.ToInt32(zam.ID_ZAMOWIENIA)).First();
                }
            }
            catch (Exception ex)
            {
                ErrMsgWF = ex.Message;
                dodano = false;
            }

            return dodano;
        }

        /// <summary>
        /// Static, so it takes the connection and transaction as arguments. status_zam chooses the
        /// column: true writes status to STATUS_ZAM, false writes it to STAN_REALIZ.
        /// </summary>
        public static bool ZmienStatus(bool status_zam, string status, int dokId, SqlConnection conn, SqlTransaction trans)
        {
            bool sprawdz = true;
            try
            {
                // Edytuj wartości dokumentu magazynowego.
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    ZAMOWIENIE zamowienie = db.ZAMOWIENIEs.FirstOrDefault(zam => zam.ID_ZAMOWIENIA == dokId);
                    // An unknown dokId is not an error: nothing is written and true is returned.
                    if (zamowienie != null)
                    {
                        if (status_zam)
                        {
                            zamowienie.STATUS_ZAM = status;
                        }
                        else
                        {
                            zamowienie.STAN_REALIZ = status;
                        }
                        db.SubmitChanges();
                    }
                }
            }
            catch
            {
                sprawdz = false;
            }

            return sprawdz;
        }

        /// <summary>
        /// Overwrites customer, warehouse, issue date, user and price basis of order Dok_Id with
        /// this object's values; the firm id is left as stored.
        /// </summary>
        public override bool Zmien()
        {
            bool dodano = true;
            try
            {
                dok_oblWgCen = dok_oblWgCen.ToLower() == "netto" ? "Netto" : "Brutto";

                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    // Ustaw datę wystawienia.
                    DateTime dzienWystawienia;
                    DateTime.TryParse(Dok_DataWyst.ToShortDateString(), out dzienWystawienia);
                    int dataWystawienia = Convert.ToInt32(dzienWystawienia.ToOADate()) + 36161;
                    // The order is then loaded with Single, which throws for an unknown Dok_Id, so
                    // Zmien returns false without recording a message.
                    db.Transaction = trans;

                    // Edytuj wartości dokumentu magazynowego.
                    var zamowienie = db.ZAMOWIENIEs.Single(zam => zam.ID_ZAMOWIENIA == Dok_Id);
                    zamowienie.ID_KONTRAHENTA = Dok_OdbiorcaId;
                    zamowienie.ID_MAGAZYNU = Dok_MagId;
                    zamowienie.DATA = dataWystawienia;
                    zamowienie.ID_UZYTKOWNIKA = Dok_UzytkownikId;
                    zamowienie.OBLICZANIE_WG_CEN = dok_oblWgCen;
                    db.SubmitChanges();
                }
            }
            catch
            {
                dodano = false;
            }

            return dodano;
        }

        /// <summary>
        /// Removes every line item of order _id by calling the per-item procedure once per item;
        /// rezerwacja, whatIsSKU and items are not read here.
        /// </summary>
        public override bool UsunPozycje(int _id, int rezerwacja, string whatIsSKU, ref List<subiekt_api.dok.dokument.RemoveItem> items)
        {
            bool sprawdz = true;
            try
            {
                using (var database = new WaproDataContext(conn))
                {
                    database.Transaction = trans;

                    // ToList reads all item ids before the first procedure call, so no command is
                    // issued while the query is still being read.
                    foreach (var pozycja in database.POZYCJA_ZAMOWIENIAs.Where(pozycja => pozycja.ID_ZAMOWIENIA == _id).ToList())
                    {
                        database.RM_UsunPozycjeZamowienia(pozycja.ID_POZYCJI_ZAMOWIENIA);
                    }

                    database.SubmitChanges();
                }
            }
            catch (Exception ex)
            {
                // Failures are told apart by message text: only an exception whose message equals
                // this empty-sequence text counts as success, so this works only when exception
                // messages come in that language. An order without items does not throw at all,
                // because the loop runs zero times.
                if (ex.Message != "Sekwencja nie zawiera elementów.")
                {
                    sprawdz = false;
                }
            }

            return sprawdz;
        }

        /// <summary>
        /// Confirms order Dok_Id: reads the document type id for Dok_Sygnatura and its numbering
        /// format and, for a foreign currency, the latest average rate, then passes them with the
        /// order's data to RM_ZatwierdzZamowienie.
        /// </summary>
        public bool ZatwierdzZam()
        {
            int operacja = 2;
            bool sprawdz = true;
            try
            {
                // Edytuj wartości dokumentu magazynowego.
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    // odczytaj ręcznie wymagane dane

                    String numer = string.Empty;
                    // Filled through ref by the numbering procedure below; numer is trimmed
                    // afterwards, so it must not come back null.
                    byte? symbol_pos = 0;
                    byte? tryb = 0;
                    byte? zatw_od_razu = 0;

                    // Ustaw datę wystawienia.
                    DateTime dzienWystawienia;
                    DateTime.TryParse(Dok_DataWyst.ToShortDateString(), out dzienWystawienia);
                    int dataWystawienia = Convert.ToInt32(dzienWystawienia.ToOADate()) + 36161;

                    // Both sides are trimmed, so padded signatures still match; First throws when
                    // the firm has no type with this signature, which returns false with the
                    // message kept.
                    int typId = db.TYP_DOKUMENTU_MAGAZYNOWEGOs.Where(typ => typ.ID_FIRMY == dok_FirmaId && typ.SYGNATURA.Trim() == Dok_Sygnatura.Trim()).Select(typ => Convert.ToInt32(typ.ID_TYPU)).First();

                    // The query is deferred and runs only when the currency is neither PLN nor
                    // empty. It takes the rate of the newest rate date strictly before the issue
                    // day, e.g. with rates for days 81159 and 81161 and issue day 81161, the 81159
                    // rate is used; no rate yields null and the call falls back to 1.
                    var dok_waluta_kursy = from data in db.DATY_KURSOWs
                                           join kurs in db.KURSY_WALUTs on data.ID_DATY equals kurs.ID_DATY
                                           where kurs.SYM_WALUTY == Dok_Waluta && data.DATA_NOT < dataWystawienia
                                           orderby data.DATA_NOT descending
                                           select kurs.KURS_SREDNI;


                    // Of the values read back, only the trimmed numer and symbol_pos are passed
                    // on; tryb and zatw_od_razu are not read afterwards.
                    db.JL_PobierzFormatNumeracji_Server(Convert.ToInt32(dok_FirmaId), 2, typId, 0, ref numer, ref symbol_pos, ref tryb, ref zatw_od_razu);

                    // For PLN or an empty currency, the call passes rate 1, rate day 0, an empty
                    // symbol and flag 0. Otherwise it passes the looked-up rate, the day before
                    // issue (81160 for issue day 81161), the currency symbol and flag 1. The issue
                    // day is also passed twice as the two date arguments.
                    db.RM_ZatwierdzZamowienie(Dok_Id, Convert.ToDecimal(Dok_OdbiorcaId), operacja,
                                    "<auto>",
                                    numer.Trim(),
                                    symbol_pos,
                                    1,
                                    2,
                                    0,
                                    dok_FirmaId, Convert.ToDecimal(Dok_MagId), dataWystawienia, dataWystawienia,
                                    0,
                                    2,
                                    1,
                                    Dok_NrPelnyOryg,
                                    1,
                                    Convert.ToDecimal(Dok_PersonelId),
                                    Dok_Waluta == "PLN" || Dok_Waluta == string.Empty ? 1 : dok_waluta_kursy.FirstOrDefault().GetValueOrDefault(1.0M),
                                    Dok_Waluta == "PLN" || Dok_Waluta == string.Empty ? 0 : dataWystawienia - 1,
                                    Dok_Waluta == "PLN" || Dok_Waluta == string.Empty ? string.Empty : Dok_Waluta,
                                    Dok_Waluta == "PLN" || Dok_Waluta == string.Empty ? (byte)0 : (byte)1,
                                    1,
                                    0,
                                    0,
                                    0,
                                    Dok_Uwagi, 0, null, null, null, null, null, null, null, null);

                    db.SubmitChanges();
                }
            }
            catch(Exception ex)
            {
                ErrMsgWF = ex.Message;
                sprawdz = false;
            }

            return sprawdz;
        }
    }
}
