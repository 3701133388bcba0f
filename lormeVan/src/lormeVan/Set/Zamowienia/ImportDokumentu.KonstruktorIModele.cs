/*
 * Part of the order import class: a shared table of numbered import outcomes, small data models,
 * and helpers that resolve custom-field values, VAT symbols, warehouses, document numbers and
 * stock rotation rules. GetVAT, GetMagazyn and GetNumery each get a program-specific
 * implementation from Fabryka, hand it the caller's connection, transaction and API URL, and
 * delegate to it. The two rotation checks switch the caller's open SqlConnection to another
 * database, query rotacja_mapa inside the caller's transaction, and then switch back. Their errors
 * are swallowed and reported as "no match".
 */
using emo.Context;
using bralaVik;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using bralaVik.web;
using lormeVan.Set.Faktury;
using lormeVan.Set.Magazyny;
using InsERT;
using Newtonsoft.Json;
using System.Linq;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SqlClient;

namespace lormeVan.Set.Zamowienia
    {
    public partial class ImportDokumentu : System.IDisposable
        {
        public ImportDokumentu()
            {

            }



        /// <summary>
        /// Outcome catalogue keyed by Id, numbered 1 to 35 with no gaps. Each entry pairs a message
        /// with a RemoveQueue flag. The list is a public static field, so every instance and caller
        /// shares and can change the same list.
        /// </summary>
        public static List<Event> Events = new List<Event>()
            {
            new Event() { Id = 1, Name = "Status dokumentu nie pozwala na aktualizację.", RemoveQueue = true },
            new Event() { Id = 2, Name = "Zamówienie istnieje już w bazie ERP.", RemoveQueue = true },
            new Event() { Id = 3, Name = "Błąd podczas aktualizacji dokumentu.", RemoveQueue = false },
            new Event() { Id = 4, Name = "Zamówienie istnieje i nie można go aktualizować.", RemoveQueue = true },
            new Event() { Id = 5, Name = "Włączono blokadę niedodawania zamówień w przypadku nowego produktu.", RemoveQueue = true },
            new Event() { Id = 6, Name = "Nieudana kompletacja.", RemoveQueue = false },
            new Event() { Id = 7, Name = "Usunięcie zamówienia zakończone powodzeniem.", RemoveQueue = true },
            new Event() { Id = 8, Name = "Usunięcie zamówienia nie powiodło się.", RemoveQueue = false },
            new Event() { Id = 9, Name = "RW zakończyło się powodzeniem.", RemoveQueue = true },
            new Event() { Id = 10, Name = "Wykonanie RW nie powiodło się.", RemoveQueue = false },
            new Event() { Id = 11, Name = "Zamówienie zostało skasowane z bazy ERP.", RemoveQueue = true },
            new Event() { Id = 12, Name = "W bazie danych znajduje się już dokument z numerem wewnętrzym.", RemoveQueue = true },
            new Event() { Id = 13, Name = "Zamówienie zostało już zrealizowane.", RemoveQueue = true },
            new Event() { Id = 14, Name = "Błąd przy dodawaniu dokumentów.", RemoveQueue = false },
            new Event() { Id = 15, Name = "Błąd przy dodawaniu flag.", RemoveQueue = false },
            new Event() { Id = 16, Name = "Produkt jest nieaktywny i nie można dodać go do zamówienia.", RemoveQueue = true },
            new Event() { Id = 17, Name = "Nie znaleziono jednostki miary dla produktu.", RemoveQueue = false },
            new Event() { Id = 18, Name = "Nie znaleziono produktu.", RemoveQueue = false },
            new Event() { Id = 19, Name = "Zapytanie dotyczące rozbijania składników nie zwróciło rekordów.", RemoveQueue = false },
            new Event() { Id = 20, Name = "Cena składnika w komplecie jest równa zero.", RemoveQueue = false },
            new Event() { Id = 21, Name = "Błąd przy dodawaniu pól rozszerzonych do zamówienia.", RemoveQueue = false },
            new Event() { Id = 22, Name = "Brak symbolu produktu.", RemoveQueue = true },
            new Event() { Id = 23, Name = "Błąd przy montażu kompletu.", RemoveQueue = false },
            new Event() { Id = 24, Name = "Błąd przy rozbijaniu kompletu.", RemoveQueue = false },
            new Event() { Id = 25, Name = "Symbol przekroczył dozwoloną ilość znaków.", RemoveQueue = true },
            new Event() { Id = 26, Name = "Podczas drukowania dokumentu nie wygenerowano pliku PDF.", RemoveQueue = false },
            new Event() { Id = 27, Name = "Blokowanie zamówienia w przypadku braku towaru na magazynie.", RemoveQueue = true },
            new Event() { Id = 28, Name = "Usuwanego dokumentu nie ma w bazie ERP.", RemoveQueue = true },
            new Event() { Id = 29, Name = "Nie rozpoznano płatności na dokument KP.", RemoveQueue = false },
            new Event() { Id = 30, Name = "Kontrahent z takim symbolem istnieje.", RemoveQueue = false },
            new Event() { Id = 31, Name = "Kod pocztowy jest za długi.", RemoveQueue = false },
            new Event() { Id = 32, Name = "Adres e-mail nie jest w prawidłowym formacie.", RemoveQueue = false },
            new Event() { Id = 33, Name = "Różnica na pozycjach dokumentu w stosunku do zamówienia.", RemoveQueue = false },
            new Event() { Id = 34, Name = "Na magazynie nie ma wystarczającej ilości towaru do realizacji zamówienia na dokument handlowy.", RemoveQueue = true },
            new Event() { Id = 35, Name = "Brak zaznaczonych pozycji zamówienia przy przenoszeniu na dokument handlowy.", RemoveQueue = true }
            };

        private List<Opcje.PlatnosciDataTable> dtPlatnosci = new List<Opcje.PlatnosciDataTable>();
        /// <summary>
        /// Warehouse entry passed to GetMagazyn, which copies each property into a
        /// lormeVan.Set.Magazyny.Warehouse before delegating.
        /// </summary>
        public class WarehouseOrder
            {
            public string Nazwa { get; set; }
            public string Wykluczenia { get; set; }
            public int Magazyn { get; set; }
            public int Order { get; set; }
            public bool AlwaysMM { get; set; }
            }

        /// <summary>
        /// dok_Typ and dok_Status of the order the import builds (Subiekt GT codes): 16 is an
        /// order from a customer, 7 an order with reservation, 6 one without.
        /// </summary>
        private enum TypDokumentu
            {
            erpZamKli = 16
            }

        private enum StatusDokumentu
            {
            wstepny = 6,
            wydany = 7
            }

        /// <summary>
        /// Result of resolving a counterparty for the imported order: the Ok flag plus database ids
        /// for recipient, addresses, country and payer, and the delivery address object.
        /// </summary>
        private class WynikKontrahenta
            {
            public bool Ok;
            public int OdbiorcaId;
            public int AdresId;
            public int AdresDostawyId;
            public int CountryId;
            public int PlatnikId;
            public int PlatnikAdresId;
            public lormeVan.Set.Kontrahent.Adres AdrD;
            }

        public ConnectionInfo ConnectionInfo { get; set; } = new ConnectionInfo();
        /// <summary>
        /// Replaces each field's display value with the matching id. It reads the field's pw_Pole
        /// row by object type and name, and rewrites that row's pwp_Select so it returns Id and
        /// Name columns. It runs the rewritten query and sets Wartosc to the Id of the row whose
        /// Name matches case-insensitively. The list is changed in place and also returned. Any
        /// exception ends the loop silently, so fields before the failure keep their new values and
        /// the rest stay unchanged.
        /// </summary>
        public static List<UwagiPolaWlasne> ReplaceFields(string ConnStr, List<UwagiPolaWlasne> fields, int typeField)
            {
            try
                {
                using (dcDataContext dc = new dcDataContext(ConnStr))
                    {
                    foreach (UwagiPolaWlasne field in fields)
                        {
                        string sql = @"Select pwp_Nazwa, pwp_Select from pw_Pole Where pwp_TypObiektu=@p0 and pwp_Nazwa=@p1";

                        List<PoleDodatkowe> pd = dc.ExecuteQuery<PoleDodatkowe>(sql, typeField, field.Pole).ToList();

                        if (pd != null && pd.Count > 0)
                            {
                            PoleDodatkowe pole = pd.FirstOrDefault();
                            // Fields without a stored select query keep their value as is.
                            if (!string.IsNullOrEmpty(pole.pwp_Select))
                                {
                                sql = pole.pwp_Select;

                                // Case-sensitive, so a query written with lowercase select or from
                                // does not match and the field is left alone. Greedy matching
                                // splits at the last comma before FROM, so with three columns the
                                // first two go into group 1 and only the last becomes Name.
                                Regex regxSql = new Regex(@"SELECT([ A-Za-z0-9_,]+),([ A-Za-z0-9_,]+)FROM");
                                Match matchSql = regxSql.Match(sql);
                                if (matchSql.Success)
                                    {
                                    // Keeps "SELECT" and everything from FROM onward, replacing
                                    // only the column list. Example: "SELECT kod, nazwa FROM t"
                                    // becomes "SELECT Cast(kod as nvarchar(50)) as Id , Cast(nazwa
                                    // as nvarchar(250)) as Name FROM t".
                                    sql = sql.Substring(0, matchSql.Groups[1].Index) + string.Format(" Cast({0} as nvarchar(50)) as Id , Cast({1} as nvarchar(250)) as Name ", matchSql.Groups[1].Value.Trim(), matchSql.Groups[2].Value.Trim()) + sql.Substring(matchSql.Groups[2].Index + matchSql.Groups[2].Length);

                                    List<PoleDodatkoweWynik> dod = dc.ExecuteQuery<PoleDodatkoweWynik>(sql).ToList();
                                    if (dod != null)
                                        {
                                        // A row with a null Name, or a field with a null Wartosc,
                                        // throws here, and the outer catch then stops processing.
                                        PoleDodatkoweWynik wyn = dod.Where(a => a.Name.ToLower() == field.Wartosc.ToLower()).FirstOrDefault();
                                        if (wyn != null)
                                            field.Wartosc = wyn.Id;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            catch { }

            return fields;
            }

        /// <summary>
        /// Resolves the VAT symbol through the program's product implementation. The tax value is
        /// multiplied by 100 before the lookup, so 0.23 is passed as 23.
        /// </summary>
        private string GetVAT(string symbol, decimal tax, int program, string country, Object Conn, Object Trans, Object UrlAPI)
            {
            Set.Produkty.iProdukty produkt = Fabryka.GetProdukt(program);
            produkt.Conn = Conn;
            produkt.Trans = Trans;
            produkt.UrlAPI = UrlAPI;

            // A zero tax always forces symbol "0", so ("23", 0) is looked up as ("0", 0).
            if (symbol != "0" && tax == 0)
                symbol = "0";

            return produkt.GetTax(symbol, tax * 100, country);
            }

        /// <summary>
        /// Finds the warehouse for a product by SKU or EAN using the program's warehouse
        /// implementation. The search mode, allowed warehouses and ordered warehouse list are all
        /// set on it before GetMagazyn is called. A null warehouses list throws in the Select.
        /// </summary>
        private CheckMagazyn GetMagazyn(string sku, string EAN, string poCzymSzkac, int magazyn, int firma, string jakieMagazyny, List<WarehouseOrder> warehouses, int program, Object Conn, Object Trans, Object UrlAPI)
            {
            lormeVan.Set.Magazyny.IMagazyn produkt = Fabryka.GetMagazyn(program);
            produkt.Conn = Conn;
            produkt.Trans = Trans;
            produkt.UrlAPI = UrlAPI;
            produkt.JakieMagazyny = jakieMagazyny;
            produkt.PoCzymSzukac = poCzymSzkac;
            produkt.Warehouses = warehouses.Select(a => new lormeVan.Set.Magazyny.Warehouse() { AlwaysMM = a.AlwaysMM, Magazyn = a.Magazyn, Nazwa = a.Nazwa, Order = a.Order, Wykluczenia = a.Wykluczenia }).ToList();

            return produkt.GetMagazyn(new lormeVan.Set.Magazyny.MagazynInput() { SKU = sku, EAN = EAN, Magazyn = magazyn, Firma = firma });
            }

        public class PoleDodatkowe
            {
            public string pwp_Nazwa { get; set; }
            public string pwp_Select { get; set; }
            }

        public class PoleDodatkoweWynik
            {
            public string Name { get; set; }
            public string Id { get; set; }
            }

        /// <summary>
        /// Reads the full, invoice and order numbers of order idZam through the program's order
        /// implementation. That implementation is disposed when the reads finish.
        /// </summary>
        public static Numery GetNumery(int idProgramu, int idZam, lormeVan.Set.Connection.iConnection iConn)
            {
            Numery zwroc = new Numery();
            using (IZamowienia iFaktura = Fabryka.GetZamowienia(idProgramu))
                {
                iFaktura.Conn = iConn.Dane.Conn;
                iFaktura.Trans = iConn.Dane.Trans;
                iFaktura.UrlAPI = iConn.Dane.UrlAPI;
                zwroc.NrPelny = iFaktura.GetNumber(idZam);
                zwroc.NrPelnyFa = iFaktura.GetNumberFa(idZam);
                zwroc.NrZamowienia = iFaktura.GetNumberZam(idZam);
                }

            return zwroc;
            }

        /// <summary>
        /// Returns the Subiekt warehouse id from the first active type-2 map for this setting whose
        /// delivery name occurs inside the order's delivery text. It returns 0 when nothing matches
        /// or anything throws. The connection's database is changed for the query and restored
        /// afterwards.
        /// </summary>
        private int CzySpelniaWarunekMagazynuOdbioru(dok zDok, SqlConnection lConn, SqlTransaction trans, int idUstawienia, string bazaEMO)
            {
            string bazaTMPSubiekt = lConn.Database;
            // The connection is shared with the caller's Subiekt work, so the current database
            // name is saved first and restored below.
            lConn.ChangeDatabase(bazaEMO);

            int idMagazynu = 0;

            try
                {
                using (dcDataContext dcLocal = new dcDataContext(lConn))
                    {
                    dcLocal.Transaction = trans;
                    // Only the type-2 maps for the setting are loaded; the substring match below
                    // runs in memory.
                    List<rotacja_mapa> list = dcLocal.rotacja_mapas.Where(a => a.rotm_Aktywny != null && a.rotm_Aktywny == true && a.rotm_Ustawienie == idUstawienia && a.rotm_Typ == 2).ToList();

                    // Contains is an ordinal, case-sensitive substring test. A map named "DPD"
                    // matches delivery text "Kurier DPD pobranie", and the first such map in query
                    // order wins. A null delivery text throws and yields 0.
                    rotacja_mapa mapa = list.Where(a => zDok.Dok_DostawaTekst.Contains(a.rotm_NazwaDostawa)).FirstOrDefault();

                    if (mapa != null)
                        {
                        idMagazynu = mapa.rotm_SubiektMagazynId;
                        }


                    }

                }
            catch (Exception ex)
                {
                }

            // Restores the original database even after a swallowed error, so later queries on the
            // same connection run against Subiekt again.
            lConn.ChangeDatabase(bazaTMPSubiekt);
            return idMagazynu;
            }

        /// <summary>
        /// True when an active type-1 map for this setting has exactly the order's delivery text as
        /// its delivery name. Unlike the pickup check, this comparison runs in SQL, so the database
        /// collation decides case sensitivity. It returns false on any error.
        /// </summary>
        private bool CzySpelniaWarunekRotacji(dok zDok, SqlConnection lConn, SqlTransaction trans, int idUstawienia, string bazaEMO)
            {
            string bazaTMPSubiekt = lConn.Database;
            lConn.ChangeDatabase(bazaEMO);

            bool spelnia = false;

            try
                {
                using (dcDataContext dcLocal = new dcDataContext(lConn))
                    {
                    dcLocal.Transaction = trans;
                    if (dcLocal.rotacja_mapas.Where(a => a.rotm_NazwaDostawa == zDok.Dok_DostawaTekst && a.rotm_Aktywny != null && a.rotm_Aktywny == true && a.rotm_Ustawienie == idUstawienia && a.rotm_Typ == 1).FirstOrDefault() != null)
                        spelnia = true;
                    }

                }
            catch (Exception ex)
                {
                }

            lConn.ChangeDatabase(bazaTMPSubiekt);
            return spelnia;
            }

        /// <summary>
        /// Picks the entry with the highest Wspolczynnik. When several share that value, the one
        /// with the earliest DataRuchu wins. An empty list returns null, because the tie check
        /// counts nothing and the lambda never dereferences the null.
        /// </summary>
        private WspolczynnikRotacji ZwrocNajgorszaRotacje(List<WspolczynnikRotacji> rotacja)
            {
            WspolczynnikRotacji _najgorszaRotacja = rotacja.OrderByDescending(a => a.Wspolczynnik).FirstOrDefault();
            if (rotacja.Where(a => a.Wspolczynnik == _najgorszaRotacja.Wspolczynnik).Count() > 1)
                {
                return rotacja.Where(a => a.Wspolczynnik == _najgorszaRotacja.Wspolczynnik).OrderBy(a => a.DataRuchu).FirstOrDefault();
                }
            return _najgorszaRotacja;
            }

        /// <summary>
        /// Only suppresses finalization; no resources are held or released here.
        /// </summary>
        public void Dispose()
            {
            GC.SuppressFinalize(this);
            }
        }

    public class DistributorSearch
        {
        public string Name { get; set; }
        public string TaxID { get; set; }
        }

    /// <summary>
    /// Drop-shipping line with purchase prices and distributor data. The constructor defaults to
    /// distributor 0, stock effect 1, net prices, PLN and shop 0, and the unit defaults to "szt.".
    /// </summary>
    public class DropShippingOrder
        {
        public string Distributor { get; set; }
        public int DistributorId { get; set; }
        public string DistributoraTaxID { get; set; }
        public decimal PurchasePrice { get; set; }
        public decimal PurchasePriceB { get; set; }
        public string SKU { get; set; }
        public int Item { get; set; }

        public decimal Qty { get; set; }
        public int Warehouse { get; set; }
        public string Unit { get; set; } = "szt.";
        public string OrderNumber { get; set; }
        public int OrderWarehouse { get; set; }
        public string Waluta { get; set; }
        public int Cennik {  get; set; }
        public bool CenyNetto { get; set; }
        public int SkutekMagazynowy { get; set; }
        public long ShopId { get; set; }
        public int? TaxID { get; set; }

        public DropShippingOrder()
            {
            DistributorId = 0;
            SkutekMagazynowy = 1;
            CenyNetto = true;
            Waluta = "PLN";
            ShopId = 0;
            }
        }
    /// <summary>
    /// Numbers read by GetNumery. NrPelny and NrPelnyFa start as empty strings, while NrZamowienia
    /// starts as null until it is assigned.
    /// </summary>
    public class Numery
    {
        public string NrPelny {  get; set; }
        public string NrPelnyFa { get; set; }
        public string NrZamowienia { get; set; }
        public Numery()
            {
            NrPelny = NrPelnyFa = string.Empty;
            }

    }

    /// <summary>
    /// Input for setting a status and flag on document DokId, together with the setting, user and
    /// program ids and the delivery and payment texts.
    /// </summary>
    public class DaneInputFlag
        {
        public int DokId { get; set; }
        public int Status { get; set; }
        public int Flaga { get; set; }
        public int IdUstawienia { get; set; }
        public int IdUzytkownika { get; set; }
        public int IdProgramu { get; set; }

        public string Dostawa { get; set; }

        public string Platnosc { get; set; }
        }
    /// <summary>
    /// Input for setting an ERP status, given as text, on document DokId.
    /// </summary>
    public class DaneInputStatsERP
        {
        public int DokId { get; set; }
        public string Status { get; set; }
        public int IdUstawienia { get; set; }
        public int IdUzytkownika { get; set; }
        public int IdProgramu { get; set; }
    }
    /// <summary>
    /// Input for recording a payment amount on document DokId, with the same status, flag, setting,
    /// user and program fields as the flag input.
    /// </summary>
    public class DaneInputPlatnosc
        {
        public int DokId { get; set; }
        public decimal Platnosc { get; set; }
        /// <summary>
        /// Defaults to empty so the transaction reference is never null unless set so.
        /// </summary>
        public string PlatnoscTransakcja { get; set; } = string.Empty;
        public int Status { get; set; }
        public int Flaga { get; set; }

        public int IdUstawienia { get; set; }
        public int IdUzytkownika { get; set; }
        public int IdProgramu { get; set; }
        }
    /// <summary>
    /// VAT mapping rule: the source VAT symbol, country and company flag map to NewVAT, with an
    /// optional transaction and category. Category is nullable but defaults to 0 rather than null.
    /// </summary>
    public class VatMap
        {
        public string VAT { get; set; }

        public int Country { get; set; }

        public string CountryISO { get; set; }

        public string NewVAT { get; set; }

        public bool IsCompany { get; set; }

        public int? Category { get; set; } = 0;

        public string Transakcja { get; set; }

        public int? KodTransakcji { get; set; }

        public bool NegativeVerified { get; set; }

        public bool IsNet { get; set; }
        }
    }
