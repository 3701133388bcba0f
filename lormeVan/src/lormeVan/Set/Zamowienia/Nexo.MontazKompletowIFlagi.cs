/*
 * Plans kit assembly for order lines, reads and changes the custom flag of customer orders, writes
 * custom fields on an order, and checks whether an order's stock is complete. MontazKompletow
 * turns each kit line whose components are all available into component entries in the static
 * TowaryDoRW queue and one kit entry in TowaryDoPW. Those queues live for the whole process and
 * are shared by every instance. Flag and custom-field methods work through the Sfera handle Conn;
 * GetSQLFlag and GetFlag also read the database directly through ConnectionInfo, so it must be
 * filled first. Methods report failures through ErrMsg rather than by throwing, except
 * KompletacjaZamowienia.
 */
using System;
using System.Collections.Generic;
using lormeVan.Set.Faktury;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Moria;
using InsERT.Moria.Sfera;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.PolaWlasne2;
using InsERT.Moria.Dokumenty.Logistyka;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using System.Data.SqlClient;
using System.Linq;

namespace lormeVan.Set.Zamowienia
{
    public partial class Nexo : IZamowienia, IDisposable
    {
        /// <summary>
        /// Used only by GetSQLFlag through BuildConnectionString, so flag lookups fall back or fail
        /// until the server, database and credentials are set here.
        /// </summary>
        public ConnectionInfo ConnectionInfo { get; set; } = new ConnectionInfo();

        /// <summary>
        /// Static, so entries persist across calls and instances; MontazKompletow both appends to
        /// it and sums it to subtract components already reserved by earlier kit lines.
        /// </summary>
        private static Queue<TowarDoRW> TowaryDoRW = new Queue<TowarDoRW>();
        /// <summary>
        /// Static like TowaryDoRW; each entry is one kit to take in, added only when all its
        /// components were queued for issue.
        /// </summary>
        private static Queue<TowarDoPW> TowaryDoPW = new Queue<TowarDoPW>();
        private static Queue<WspolczynnikRotacji> RotacjaMM = new Queue<WspolczynnikRotacji>();

        public class Komplety
        {
            public Asortyment Komplet { get; set; }
            public decimal PoRabacie { get; set; }
            public decimal PrzedRabatem { get; set; }

            public Komplety()
            {

            }
        }

        /// <summary>
        /// Towary do rozchodowania
        /// </summary>
        public class TowarDoRW
        {
            public Asortyment Komplet { get; set; }
            public JednostkaMiaryAsortymentu JM { get; set; }
            public Asortyment Towar { get; set; }
            public decimal Ilosc { get; set; }
            public long SklepId { get; set; }
            public string Guid { get; set; }

            public TowarDoRW()
            {

            }
        }

        /// <summary>
        /// Towary do przyjecia
        /// </summary>
        public class TowarDoPW : TowarDoRW
        {
            public TowarDoPW()
            {

            }
        }

        /// <summary>
        /// Walks the order lines and, for each kit, queues components for issue and the kit for
        /// receipt, but only if every component has enough stock in Ustawienia.Magazyn. The check
        /// is all-or-nothing per line: components are first collected in a local list and enqueued
        /// only when none fails. Does nothing unless Ustawienia.MontazKompletow is set. Errors are
        /// written to ErrMsg and end the loop, so lines handled before the error stay queued.
        /// </summary>
        private void MontazKompletow(List<emo.SharedCode.webAPI.Order.Dokumenty.Linia> Linie, Opcje.Linia Ustawienia, long dokumentSklepId, string guid)
        {

            if (Ustawienia.MontazKompletow)
            {

                var dane = ((InsERT.Moria.Sfera.Uchwyt)Conn).PodajObiektTypu<IAsortymenty>();
                var daneKomplet = ((InsERT.Moria.Sfera.Uchwyt)Conn).PodajObiektTypu<IRodzajeAsortymentu>();

                try
                {

                    // The list from Nieaktywne() is loaded once and used both to exclude the kit
                    // itself and to reject a kit that has any component in this list.
                    var skladniki = dane.Dane.Nieaktywne().ToList();

                    using (SqlConnection con = new SqlConnection(Ustawienia.ConnStr))
                    {
                        con.Open();
                        con.ChangeDatabase(Ustawienia.EprDB);

                        if (con.State == System.Data.ConnectionState.Open)
                        {
                            foreach (var itm in Linie)
                            {
                                bool isExist = false;
                                string komplet = string.Empty;

                                // A null result means no assortment was matched for the line, and
                                // the line is skipped.
                                var towar = SzukajSymbolu(1, itm, dane, Ustawienia, out isExist, out komplet);

                                if (towar != null)
                                {
                                    var jestskladnikem = skladniki.Where(a => a.Symbol == towar.Symbol).FirstOrDefault();

                                    // Only assortments of the default kit kind are assembled, and
                                    // only when the kit's symbol is not in the Nieaktywne() list.
                                    if (towar.Rodzaj.Id == daneKomplet.DaneDomyslne.Komplet.Id && jestskladnikem == null)
                                    {
                                        bool isKit = true;
                                        List<TowarDoRW> temps = new List<TowarDoRW>();

                                        foreach (var sk in towar.SkladnikiKompletu)
                                        {
                                            var skladnik = skladniki.Where(a => a.Id == sk.Skladnik.Id).FirstOrDefault();

                                            TowarDoRW towarSk = new TowarDoRW();
                                            // The component quantity per kit is multiplied by the
                                            // ordered quantity, for example 2 per kit times 3
                                            // ordered gives 6.
                                            towarSk.Ilosc = sk.Ilosc * itm.Ilosc;
                                            towarSk.JM = sk.JednostkaMiaryAsortymentu;
                                            towarSk.Towar = sk.Skladnik;
                                            towarSk.Komplet = towar;
                                            towarSk.SklepId = dokumentSklepId;
                                            towarSk.Guid = guid;

                                            // Available stock is summed over the configured
                                            // warehouse only; the next line adds what earlier
                                            // lines already reserved for the same component.
                                            var l = sk.Skladnik.StanyMagazynowe.Where(a => a.Magazyn.Id == Ustawienia.Magazyn).Sum(a => a.IloscDostepna);
                                            var tmp_ilosc = TowaryDoRW.Where(a => a.Towar.Id == sk.Skladnik.Id).Sum(a => a.Ilosc);

                                            // Example: 10 available, 5 already queued, 6 needed;
                                            // 10 < 11, so this kit is not assembled and none of
                                            // its components are queued.
                                            if (skladnik != null || l < towarSk.Ilosc + tmp_ilosc)
                                            {
                                                isKit = false; break;
                                            }

                                            temps.Add(towarSk);
                                        }

                                        if (isKit)
                                        {
                                            foreach (var m in temps)
                                            {
                                                TowaryDoRW.Enqueue(m);
                                            }

                                            // The line's unit symbol is matched after changing
                                            // "szt." to "szt", so an order unit "szt." finds a kit
                                            // unit "szt".
                                            var JM = towar.JednostkiMiar.Where(a => a.JednostkaMiary.Symbol == itm.JMs.Replace("szt.", "szt")).FirstOrDefault();
                                            // The matched unit is used only when the flag is off
                                            // and the sales unit differs from the line's raw unit
                                            // text; in every other case the kit is received in its
                                            // sales unit.
                                            if (JM != null && Ustawienia.CzyJednostkaSubiekta == false && towar.JednostkaSprzedazy.JednostkaMiary.Symbol != itm.JMs)
                                            {
                                                TowaryDoPW.Enqueue(new TowarDoPW()
                                                {
                                                    JM = JM,
                                                    Ilosc = itm.Ilosc,
                                                    Towar = towar,
                                                    SklepId = dokumentSklepId,
                                                    Guid = guid
                                                });
                                            }
                                            else
                                            {
                                                TowaryDoPW.Enqueue(new TowarDoPW()
                                                {
                                                    JM = towar.JednostkaSprzedazy,
                                                    Ilosc = itm.Ilosc,
                                                    Towar = towar,
                                                    SklepId = dokumentSklepId,
                                                    Guid = guid
                                                });
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // The exception is not rethrown; callers see only ErrMsg, and nothing in the
                    // return value shows the failure.
                    ErrMsg = "Błąd w metodzie MontazKompletow. Opis: " + e.Message;
                }
            }
        }

        public Faktury.Message MontazKompletowSpozaZamowien(Opcje.Linia Ustawienia, int magazyn)
        {
            return new Faktury.Message() { Result = false, Msg = "Nie zaimplementowano" };
        }

        public bool ObliczRotacje(List<Linia> linie, Opcje.Linia ustawienia, Opcje.Dokument ustawieniaDokument)
        {
            return true;
        }

        public void DodajMMDoKolejki(WspolczynnikRotacji rotacja)
        {
        }

        public bool WykonajMMPoRotacji(Opcje.MM Ustawienia, string numerZamowienia)
        {
            return true;
        }

        /// <summary>
        /// Sets the order's custom flag, returning true when the flag already matches, when FlagaId
        /// is not positive, or when ZapiszFlage succeeds. numer gets the full document number only
        /// when the document is loaded through Sfera.
        /// </summary>
        public bool ZmienFlage(int dokId, int status, int idUstawienia, int UzytkownikId, string Dostawa, string Platnosc, int FlagaId, string opis, out string numer)
        {
            DokumentZK dokumentZK = null;
            bool result = false;
            numer = string.Empty;

            try
            {

                // GetSQLFlag returns -1 for no flag and 0 when no row matches, so FlagaId 0 for a
                // missing document also counts as unchanged here.
                int? aaa = GetSQLFlag(dokId);
                if (aaa.HasValue && aaa.Value == FlagaId)
                {
                    ErrMsg = "Flaga w dokumencie pozostaje bez zmian.";
                    result = true;
                }
                else
                {
                    // When the SQL read fails, the flag differs or the values match no document,
                    // the order is loaded through Sfera; a missing order ends with false.
                    dokumentZK = ((InsERT.Moria.Sfera.Uchwyt)Conn).PodajObiektTypu<IZamowieniaOdKlientow>().Dane.Wszystkie().Where(p => p.Id == dokId).FirstOrDefault();

                    if (dokumentZK == null)
                    {
                        ErrMsg = string.Format("Flaga dla dokumentu *{0}* nie możne zostać zmieniona.", dokId);
                        result = false;
                    }
                    else
                    {

                        numer = dokumentZK.NumerWewnetrzny.PelnaSygnatura;

                        // A zero or negative FlagaId saves nothing but still returns true, with an
                        // explanatory ErrMsg.
                        if (FlagaId > 0)
                        {
                            result = ZapiszFlage(dokId, FlagaId, opis);
                        }
                        else
                        {
                            result = true;
                            ErrMsg = "Nie przekazano flagi do zmiany";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, including one from ZapiszFlage, gives false and the message in
                // ErrMsg.
                result = false;
                ErrMsg = "Zmiana flagi. Błąd: " + e.Message;
            }
            finally
            {
                dokumentZK = null;
            }

            return result;
        }

        /// <summary>
        /// Writes advanced custom fields of the order from UserField, matched by field name, and
        /// saves the order only if UserField had entries. Returns true when nothing needed saving,
        /// false when the document is missing, the save fails or an exception occurs.
        /// </summary>
        public bool ZmienPlatnosc(int dokId, List<UwagiPolaWlasne> UserField, out string numer)
        {
            numer = string.Empty;
            bool result = true;

            ErrMsg = string.Empty;

            DokumentZK dokumentZK = null;
            IZamowieniaOdKlientow zamowienia = null;
            IStatusyDokumentow statusy = ((InsERT.Moria.Sfera.Uchwyt)Conn).PodajObiektTypu<IStatusyDokumentow>();
            zamowienia = ((InsERT.Moria.Sfera.Uchwyt)Conn).PodajObiektTypu<IZamowieniaOdKlientow>();

            KonfiguracjaDokumentow dok = ((InsERT.Moria.Sfera.Uchwyt)Conn).PodajObiektTypu<IKonfiguracje>().DaneDomyslne.ZamowienieOdKlienta;

            try
            {
                dokumentZK = zamowienia.Dane.Wszystkie().Where(p => p.Id == dokId).FirstOrDefault();

                if (dokumentZK != null)
                {
                    using (IZamowienieOdKlienta zamowienie = zamowienia.Znajdz(dokumentZK))
                    {
                        numer = zamowienie.Dane.NumerWewnetrzny.PelnaSygnatura;
                        bool editFlag = false;

                        IEnumerable<IZaawansowanePoleWlasne> ZaawansowanePolaWlasne;

                        // Fields are read only when UserField is non-empty and the custom-field
                        // definitions for DokumentZK can be fetched; otherwise nothing is written
                        // or saved.
                        if (UserField != null && UserField.Count > 0 && ((InsERT.Moria.Sfera.Uchwyt)Conn).PodajObiektTypu<IZaawansowanePolaWlasne>().SprobujPobracZaawansowanePolaWlasne<DokumentZK>(out ZaawansowanePolaWlasne))
                        {
                            foreach (var p in UserField)
                            {

                                // Set for every entry, even one whose name matches no field, so
                                // such input still leads to a save.
                                editFlag = true;
                                IZaawansowanePoleWlasne itm = ZaawansowanePolaWlasne.Where(a => a.Nazwa == p.Pole).FirstOrDefault();

                                if (itm != null)
                                {
                                    // A new accessor is created for each matched field, always on
                                    // the same loaded order.
                                    InsERT.Moria.Narzedzia.PolaWlasne2.IPolaWlasneAdv2Accessor accessor = ((InsERT.Moria.Sfera.Uchwyt)Conn).UtworzPolaWlasneAdv2Accessor(zamowienie.Dane, true);

                                    switch (itm.Typ)
                                    {
                                        case InsERT.Moria.PolaWlasne2.TypSkalarnyZaawansowanegoPolaWlasnego.Tekstowe4000:
                                            {
                                                var val = p.Wartosc;

                                                // Text longer than the field limit is cut, for
                                                // example a 300-character value in a 255 field keeps
                                                // its first 255 characters; null passes through.
                                                if (val != null && val.Length > 4000)
                                                {
                                                    val = p.Wartosc.Substring(0, 4000);
                                                }

                                                accessor.UstawWartoscTypuTekst(itm.Nazwa, val);
                                            }
                                            break;
                                        case InsERT.Moria.PolaWlasne2.TypSkalarnyZaawansowanegoPolaWlasnego.Tekstowe255:
                                            {
                                                var val = p.Wartosc;

                                                if (val != null && val.Length > 255)
                                                {
                                                    val = p.Wartosc.Substring(0, 255);
                                                }

                                                accessor.UstawWartoscTypuTekst(itm.Nazwa, val);
                                            }
                                            break;
                                        case InsERT.Moria.PolaWlasne2.TypSkalarnyZaawansowanegoPolaWlasnego.Data:
                                            {
                                                DateTime date;
                                                // Parsing uses the current culture; an unparsable
                                                // date or number leaves the field unchanged without
                                                // any error.
                                                if (DateTime.TryParse(p.Wartosc, out date))
                                                {
                                                    accessor.UstawWartoscTypuData(itm.Nazwa, date);
                                                }
                                            }
                                            break;
                                        case InsERT.Moria.PolaWlasne2.TypSkalarnyZaawansowanegoPolaWlasnego.LiczbaRzeczywista:
                                            {
                                                decimal dec = 0;
                                                if (decimal.TryParse(p.Wartosc, out dec))
                                                {
                                                    accessor.UstawWartoscTypuLiczbaRzeczywista(itm.Nazwa, dec);
                                                }
                                            }
                                            break;
                                        case InsERT.Moria.PolaWlasne2.TypSkalarnyZaawansowanegoPolaWlasnego.LiczbaCalkowita:
                                            {
                                                int dec = 0;

                                                if (int.TryParse(p.Wartosc, out dec))
                                                {
                                                    accessor.UstawWartoscTypuLiczbaCalkowita(itm.Nazwa, dec);
                                                }
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }

                            }
                        }

                        // A failed save sets false and takes the error text from the document;
                        // when that text is empty a fixed message is used instead.
                        if (editFlag)
                            if (!zamowienie.Zapisz())
                            {
                                result = false;

                                _ = zamowienie.Platnosci;

                                ErrMsg = GetDocumentError((InsERT.Moria.Sfera.Uchwyt)Conn, zamowienie);
                                if (ErrMsg == string.Empty) ErrMsg = "API Nexo nie pozwoliło zapisać dokumentu jednak nie podało komunikatu o błędzie.";
                            }
                    }
                }
                else
                {
                    ErrMsg = "Nie znaleziono dokummentu.";
                    result = false;
                }
            }
            catch (Exception ex)
            {
                ErrMsg = "Błąd przy zmianie płatności. Opis : " + ex.Message;
                result = false;
            }

            return result;
        }

        public bool ZmienStatusERP(int dokId, string status)
        {
            ErrMsg = "Obsługa nie została zaimplementowana";
            return false;
        }

        #region Support

        /// <summary>
        /// Builds a SQL Server connection string: integrated security when IsWindowsAuthentication
        /// is true, otherwise the user name and password are embedded. Returns an empty string for
        /// null info.
        /// </summary>
        public static string BuildConnectionString(ConnectionInfo info)
        {
            if (info == null) return string.Empty;
            return info.IsWindowsAuthentication == true ?
                "Data Source=" + info.Server + ";Initial Catalog=" + info.DatabaseName + ";Integrated Security=True;" :
                "Data Source=" + info.Server + ";Initial Catalog=" + info.DatabaseName + ";User ID=" + info.UserName + ";Password=" + info.Password + ";";
        }

        /// <summary>
        /// Reads the flag id straight from the Dokumenty table using ConnectionInfo. Returns -1
        /// when the document has no flag, 0 when no row matches (FirstOrDefault on int), and null
        /// on any exception.
        /// </summary>
        private int? GetSQLFlag(int dokId)
        {
            int? result = null;
            try
            {
                using (var model = new bralaVik.model.modelRegistry(BuildConnectionString(this.ConnectionInfo)))
                {
                    var query = "Select TOP 1 ISNULL(Dokument_FlagaWlasna_Id, -1) from ModelDanychContainer.Dokumenty Where Id=@p0";

                    result = model.Database.SqlQuery<int>(query, dokId).FirstOrDefault();
                }
            }
            catch (Exception e)
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Returns the order's flag id, reading it by SQL first and loading the order through Sfera
        /// only when the SQL read failed. Results: the flag id, -1 for no flag via SQL, 0 for no
        /// flag via Sfera or an unmatched id via SQL, and -1 for a missing document in the fallback
        /// or any exception.
        /// </summary>
        public int GetFlag(int dokId)
        {
            int result = 0;
            DokumentZK dokumentZK = null;
            IZamowieniaOdKlientow zamowienia = null;
            IStatusyDokumentow statusy = ((InsERT.Moria.Sfera.Uchwyt)Conn).PodajObiektTypu<IStatusyDokumentow>();
            zamowienia = ((InsERT.Moria.Sfera.Uchwyt)Conn).PodajObiektTypu<IZamowieniaOdKlientow>();

            KonfiguracjaDokumentow dok = ((InsERT.Moria.Sfera.Uchwyt)Conn).PodajObiektTypu<IKonfiguracje>().DaneDomyslne.ZamowienieOdKlienta;

            try
            {
                // A value, even -1 or 0, is returned as is; only null triggers the Sfera fallback.
                int? flaga = GetSQLFlag(dokId);
                if (flaga.HasValue == false)
                {
                    dokumentZK = zamowienia.Dane.Wszystkie().Where(p => p.Id == dokId).FirstOrDefault();

                    if (dokumentZK != null)
                    {
                        using (IZamowienieOdKlienta zamowienie = zamowienia.Znajdz(dokumentZK))
                        {
                            if (zamowienie.Dane.FlagaWlasna != null)
                            {
                                result = zamowienie.Dane.FlagaWlasna.Id;
                            }
                        }
                    }
                    else
                        result = -1;
                }
                else
                    result = flaga.Value;

            }
            catch (Exception e)
            {
                result = -1;
            }

            return result;
        }

        /// <summary>
        /// Checks by one SQL count whether every line of the order has enough available stock in
        /// the given warehouse. Complete starts true from the CompleteOrder constructor and is set
        /// false for a non-positive order id or any short line.
        /// </summary>
        public static CompleteOrder KompletacjaZamowienia(int zamowienieId, int magazyn, string ConnStr, bool MontazKompletow = false)
        {
            CompleteOrder result = new CompleteOrder();

            try
            {
                if (zamowienieId <= 0)
                {
                    result.Complete = false;
                    return result;
                }

                // This counts the lines whose available stock is below the ordered quantity, with
                // a missing IloscDostepna treated as 0. Because of the LEFT JOIN, a line with no
                // stock row in this warehouse counts as short and blocks completion. A service
                // line (RodzajAsortymentuId 1) with no stock row is not counted.
                string cmdString = "SELECT COUNT(1) " +
                                "FROM [ModelDanychContainer].[PozycjeDokumentu] poz " +
                                "LEFT JOIN [ModelDanychContainer].[StanyMagazynowe] sm " +
                                "    ON sm.Asortyment_Id = poz.AsortymentAktualnyId " +
                                "AND sm.Magazyn_Id = @p1 " +
                                "WHERE poz.Dokument_Id = @p0 " +
                                "  AND ISNULL(sm.IloscDostepna, 0) < poz.Ilosc " +
                                "  AND (sm.Asortyment_Id IS NOT NULL OR poz.RodzajAsortymentuId <> 1)";

                using (var model = new bralaVik.model.modelRegistry(ConnStr))
                {
                    // Order id and warehouse are passed as named parameters matching @p0 and @p1
                    // in the query text.
                    var missingCount = model.Database.SqlQuery<int>(
                        cmdString,
                        new SqlParameter("@p0", zamowienieId),
                        new SqlParameter("@p1", magazyn)).FirstOrDefault();

                    if (missingCount > 0)
                    {
                        result.Complete = false;
                    }
                }
            }
            catch (Exception e)
            {
                result.Complete = false;
                // Unlike the other methods, errors are rethrown with the method name in front and
                // the original exception as inner exception.
                throw new Exception("KompletacjaZamowienia: " + e.Message, e);
            }

            return result;
        }

        /// <summary>
        /// Result of KompletacjaZamowienia; WarehouseReceipt starts empty and is not filled by the
        /// code above.
        /// </summary>
        public class CompleteOrder
        {
            public bool Complete { get; set; }
            public List<DropShippingOrder> WarehouseReceipt { get; set; }

            public CompleteOrder()
            {
                // Defaults to true, so a caller sees an incomplete order only when a check
                // explicitly clears this value.
                Complete = true;
                WarehouseReceipt = new List<DropShippingOrder>();
            }
        }

        #endregion
    }
}
