/*
 * Adds and removes order lines through the database's RM_ stored procedures, working inside a
 * connection and transaction supplied to the constructor. Dodaj reads the database version, works
 * out the reserved quantity and the article's default variant, then picks one of four procedure
 * calls: home or foreign currency, and older or newer procedure signature. For a foreign currency
 * it finds the latest average exchange rate before DataDodania and passes both converted and
 * original prices. Failures are caught, the message is kept in ErrMsg and the method returns
 * false. Line fields such as Ob_Ilosc and Rezerwuj come from the base class.
 */
using System;
using System.Data.SqlClient;
using System.Linq;

namespace erp_api.wapro.dokumenty.zamowienia
{
    public class linie : subiekt_api.dok.linie
    {
        private SqlConnection conn;
        private SqlTransaction trans;
              
        public string Queries
        {
            get { return queries; }
            set { queries = value; }
        }

        public string WalutaSymbol { get; set; }
        

        private string queries = string.Empty;                

        /// <summary>
        /// Sent only to RM_DodajPozycjeZamowienia2, that is on database version 25.861 or later;
        /// older versions never receive it.
        /// </summary>
        public string Typtransakcji { get; set; } = "nie dotyczy";

        public DateTime DataDodania { get; set; } // Data dodania (potrzebna do pobrania kursu waluty)
        public decimal Ob_Przelicznik { get; set; }
        public string ErrMsg { get; set; }
        /// <summary>
        /// Set by Dodaj: reset to false before each article lookup and true only when the article's
        /// RODZAJ is produkt, so IsProdukt describes the last line added.
        /// </summary>
        private bool isProdukt = true;
        public bool IsProdukt
        {
            get { return isProdukt; }           
        }

        public linie(SqlConnection conn, SqlTransaction trans)
        {
            this.conn = conn;
            this.trans = trans;
            // Default conversion factor of 1, passed to every procedure call in Dodaj unless the
            // caller changes it.
            Ob_Przelicznik = 1.0M;
        }

        public override bool Dodaj()
        {
            bool wynik = true;

            try
            {
                using (WaproDataContext context = new WaproDataContext(conn))
                {
                    context.Transaction = trans;

                    // The version decides which procedure signature is called below; the threshold
                    // is 25.861.
                    decimal wersja = sys.ZnajdzWersje(conn, trans);
                    decimal IloscRezerwacji = 0.0M;
                    // The reserved quantity is either the full ordered quantity or zero, and it is
                    // passed twice to the procedure.
                    if (Rezerwuj)
                        IloscRezerwacji = Ob_Ilosc;
                    else
                        IloscRezerwacji = 0.0M;

                    var rodTowaru = context.ARTYKULs.Where(a => a.ID_ARTYKULU == this.Ob_TowId).Select(a => a.RODZAJ).FirstOrDefault();
                    decimal wariantDomyslny = 0.0M;
                    isProdukt = false;
                    if (rodTowaru != null)
                    {
                        // The comparison ignores case and surrounding whitespace, so " Produkt "
                        // also matches.
                        if (rodTowaru.ToLower().Trim() == ("produkt"))
                        {
                            var tempWarianty = context.ExecuteQuery<decimal>("Select Cast(ID_WARIANTU as decimal(15,2)) from PRODUKT_WARIANT Where ID_ARTYKULU={0} and DOMYSLNY=1", Ob_TowId).ToList();
                            // ToList never yields null, so any produkt article sets isProdukt;
                            // with no default variant FirstOrDefault leaves wariantDomyslny at 0.
                            if (tempWarianty != null)
                            {
                                wariantDomyslny = tempWarianty.FirstOrDefault();
                                isProdukt = true;
                            }
                        }
                    }

                    // Only an empty symbol or PLN counts as home currency: prices go in unchanged
                    // and the two foreign price arguments are 0.
                    if (this.WalutaSymbol == string.Empty || WalutaSymbol =="PLN")
                    {
                        if (wersja >= 25.861M)
                        {
                            context.RM_DodajPozycjeZamowienia2(
                                0,
                                Convert.ToInt32(this.Ob_DokId),
                                Convert.ToInt32(this.Ob_TowId),
                                this.Ob_VatId.ToString(),
                                this.Ob_Ilosc,
                                0,
                                IloscRezerwacji,
                                IloscRezerwacji,
                                this.Ob_CenaNetto,
                                this.Ob_CenaBrutto,
                                0,
                                0,
                                this.Ob_Przelicznik,
                                this.Ob_Jm,
                                this.Ob_Rabat,
                                this.Ob_Opis,
                                0,
                                0,
                                0,
                                wariantDomyslny,
                                this.Typtransakcji);
                        }
                        else
                        {
                            context.RM_DodajPozycjeZamowienia(
                                0,
                                Convert.ToInt32(this.Ob_DokId),
                                Convert.ToInt32(this.Ob_TowId),
                                this.Ob_VatId.ToString(),
                                this.Ob_Ilosc,
                                0,
                                IloscRezerwacji,
                                IloscRezerwacji,
                                this.Ob_CenaNetto,
                                this.Ob_CenaBrutto,
                                0,
                                0,
                                this.Ob_Przelicznik,
                                this.Ob_Jm,
                                this.Ob_Rabat,
                                this.Ob_Opis,
                                0,
                                0,
                                0,
                                wariantDomyslny);
                        }
                    }
                    else
                    {
                        DateTime dataTemp;
                        // The short date string round-trip drops the time of day; if parsing
                        // fails, dataTemp is DateTime.MinValue.
                        DateTime.TryParse(DataDodania.ToShortDateString(), out dataTemp);
                        // The OLE Automation day count is shifted by 36161 to match the DATA_NOT
                        // numbering; for example an OADate of 45000 gives data 81161.
                        int data = (Convert.ToInt32(dataTemp.ToOADate()) + 36161);
                        // Pobranie kursu danej waluty           
                        var kursSredni = (from Data in context.DATY_KURSOWs
                                    join kurs in context.KURSY_WALUTs on Data.ID_DATY equals kurs.ID_DATY
                                    where
                                    kurs.SYM_WALUTY == WalutaSymbol &&
                                    Data.DATA_NOT < data
                                    orderby Data.DATA_NOT descending
                                    select kurs.KURS_SREDNI).FirstOrDefault() ?? 1.0M;

                        // The rate comes from the newest DATA_NOT strictly before data, so a rate
                        // dated the same day is not used; with no rate at all kursSredni is 1 and
                        // prices pass unconverted.
                        if (wersja >= 25.861M)
                        {
                            // For example a net price of 10 at a rate of 4.3 is sent as 43 in the
                            // price slots the home-currency branch fills, and as 10 in the two
                            // slots it leaves at 0.
                            context.RM_DodajPozycjeZamowienia2(                                
                                    0,
                                    Convert.ToInt32(this.Ob_DokId),
                                    Convert.ToInt32(this.Ob_TowId),
                                    this.Ob_VatId.ToString(),
                                    this.Ob_Ilosc,
                                    0,
                                    IloscRezerwacji,
                                    IloscRezerwacji,
                                    this.Ob_CenaNetto * kursSredni,
                                    this.Ob_CenaBrutto * kursSredni,
                                    this.Ob_CenaNetto,
                                    this.Ob_CenaBrutto,
                                    this.Ob_Przelicznik,
                                    this.Ob_Jm,
                                    this.Ob_Rabat,
                                    this.Ob_Opis,
                                    0,
                                    0,
                                    0,
                                    wariantDomyslny,
                                    this.Typtransakcji);
                        
                        }                           
                        else
                        {
                            context.RM_DodajPozycjeZamowienia(                                
                                  0,
                                  Convert.ToInt32(this.Ob_DokId),
                                  Convert.ToInt32(this.Ob_TowId),
                                  this.Ob_VatId.ToString(),
                                  this.Ob_Ilosc,
                                  0,
                                  IloscRezerwacji,
                                  IloscRezerwacji,
                                  this.Ob_CenaNetto * kursSredni,
                                  this.Ob_CenaBrutto * kursSredni,
                                  this.Ob_CenaNetto,
                                  this.Ob_CenaBrutto,
                                  this.Ob_Przelicznik,
                                  this.Ob_Jm,
                                  this.Ob_Rabat,
                                  this.Ob_Opis,
                                  0,
                                  0,
                                  0,
                                  wariantDomyslny);
                        }

                        
                    }
                    // The procedure calls run inside trans and nothing here commits it, so the
                    // caller decides whether the line is kept.
                    context.SubmitChanges();
                }
            }
            catch (Exception e)
            {
                // Exceptions from any step, including the version lookup, end here; ErrMsg keeps
                // only the message text.
                ErrMsg = e.Message;
                wynik = false;
            }

            return wynik;
        }

        /// <summary>
        /// Deletes every line of the given order one by one through RM_UsunPozycjeZamowienia. An
        /// order with no lines makes no calls and returns true; if one deletion throws, earlier
        /// ones have already run in trans and the method returns false with ErrMsg set.
        /// </summary>
        public bool UsunPozycjeZamowienie(int dokumentId)
        {
            bool wynik = true;

            try
            {
                using (WaproDataContext context = new WaproDataContext(conn))
                {
                    context.Transaction = trans;

                    var idPozycji = context.POZYCJA_ZAMOWIENIAs.Where(a => Convert.ToInt32(a.ID_ZAMOWIENIA) == dokumentId).Select(a => a.ID_POZYCJI_ZAMOWIENIA).ToList();

                    foreach (var item in idPozycji)
                    {
                        context.RM_UsunPozycjeZamowienia(item);
                    }                    
                                      
                    context.SubmitChanges();
                }
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
                wynik = false;
            }

            return wynik;
        }


        /// <summary>
        /// Returns the ID of the first line for this article on this order, or 0 when there is none
        /// or the query throws; the context passed in must already be bound to the transaction.
        /// </summary>
        private decimal SprawdzPozycje(WaproDataContext context, int dokumentId, int artykulId)
        {
            try
            {
                return context.POZYCJA_ZAMOWIENIAs.Where(a => a.ID_ARTYKULU == artykulId && Convert.ToInt32(a.ID_ZAMOWIENIA) == dokumentId).Select(a => a.ID_POZYCJI_ZAMOWIENIA).FirstOrDefault();
            }
            catch (Exception)
            {
                return decimal.Zero;
            }
        }
    }
}
