/*
 * Database lookups behind a WAPRO-based IFaktura implementation. Most helpers open an
 * erp_api.WaproDataContext on a caller-supplied SqlConnection and enlist it in the supplied
 * SqlTransaction. Each then runs one parameterized SQL query and returns the first value, or a
 * default when no row comes back. The instance helpers cast the Conn and Trans properties instead,
 * so those must be set first. The counting helpers reuse a context the caller already configured.
 * AddFlag and SetPZ do no database work and report failure.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace lormeVan.Set.Faktury
{
    internal partial class WFMAG : IFaktura 
    {
        public object UrlAPI { get; set; }
        public Zamowienia.ConnectionInfo ConnectionInfo { get; set; }
        public string ErrMsg { get; set; }

        /// <summary>
        /// Kept as object but cast to SqlConnection and SqlTransaction by GetKontrahent,
        /// GetMagazynName, GetMagazynId and ReceiptNumber, so they must hold those types before any
        /// of those runs.
        /// </summary>
        public object Conn { get; set; }
        public object Trans { get; set; }

        public Connection.Wejcie Dane { get; set; }

        /// <summary>
        /// Always returns a Message with Result false and a fixed text, whatever the input.
        /// </summary>
        public Message AddFlag(FlagInput input)
        {
            return new Message() { Msg = "Nie zaimplementowano", Result = false };
        }

        /// <summary>
        /// Same fixed failure reply as AddFlag, with Id 0 and an empty StackTrace.
        /// </summary>
        public Message SetPZ(int dokID)
        {
            return new Message() { Msg = "Nie zaimplementowano", Result = false, Id=0, StackTrace=string.Empty };
        }
        /// <summary>
        /// Finds a contractor id in up to two lookups. A non-empty nip searches by NIP. Otherwise,
        /// when a phone is given and MailHelper.IsExcluded(mail) is true, it searches by phone. If
        /// that finds nothing, it searches by email. Example: nip "", telefon "123" and an excluded
        /// mail search by phone, and a result of 0 then falls back to the email search. A null nip
        /// is not equal to string.Empty, so it takes the NIP branch and skips the email fallback.
        /// </summary>
        private int GetKontrahent(string nip, string mail, string telefon, bool czyNIPemail, int FirmaId = 0)
        {
            // ErrMsg is cleared here and not set again by this method.
            ErrMsg = string.Empty;
            int id = 0;

            if (nip != string.Empty)
            {
                id = erp_api.wapro.sys.ZnajdzKontrahenta(nip, string.Empty, FirmaId, (SqlConnection)Conn, (SqlTransaction)Trans);
            }
            else if (!string.IsNullOrEmpty(telefon) && lormeVan.Set.Kontrahent.MailHelper.IsExcluded(mail))
            {
                id = erp_api.wapro.sys.ZnajdzKontrahentaTelefon(telefon, FirmaId, (SqlConnection)Conn, (SqlTransaction)Trans);
            }

            // The email search runs only when nothing was found yet, a mail is present and nip is
            // exactly empty, so an id found by NIP or phone is kept.
            if (id < 1 && mail != string.Empty && nip == string.Empty)
            {
                id = erp_api.wapro.sys.ZnajdzKontrahentaEmail(mail, FirmaId, (SqlConnection)Conn, (SqlTransaction)Trans);
            }

            return id;
        }

        /// <summary>
        /// Returns the commercial document type id for a firm and signature, or 0 when no row
        /// matches, because FirstOrDefault on an empty int list yields 0.
        /// </summary>
        public static int GetTypeId(int firmaId, string sygnatura, SqlConnection Conn, SqlTransaction Trans)
        {
            int id = 0;
            using (var db = new erp_api.WaproDataContext(Conn))
            {
                // SqlClient refuses to run a command on a connection with a pending local
                // transaction unless the command is enlisted in it. Setting the context's
                // Transaction makes the query part of the caller's transaction and lets it see
                // that transaction's uncommitted rows.
                db.Transaction = Trans;

                var cur = db.ExecuteQuery<int>
                  ("Select Cast([ID_TYPU] as int) from dbo.TYP_DOKUMENTU_HANDLOWEGO Where ID_FIRMY=@p0 and Sygnatura=@p1", firmaId, sygnatura).ToList();
                if (cur != null)
                    id = cur.FirstOrDefault();
            }
            return id;
        }

        /// <summary>
        /// Reads SYM_KRAJU from the KONTRAHENT row whose ID_KONTRAHENTA equals the firmaId
        /// argument.
        /// </summary>
        public static string GetCountryISO(int firmaId, SqlConnection Conn, SqlTransaction Trans)
        {
            string id = "PL";
            using (var db = new erp_api.WaproDataContext(Conn))
            {
                db.Transaction = Trans;

                var cur = db.ExecuteQuery<string>
                  ("Select SYM_KRAJU from [dbo].[KONTRAHENT] Where [ID_KONTRAHENTA]=@p0 ", firmaId).ToList();
                if (cur != null)
                    id = cur.FirstOrDefault();
            }
            return id;
        }

        /// <summary>
        /// Returns the NUMER of the warehouse document with the given id, taking the first row
        /// returned.
        /// </summary>
        public static string GetNumerWZ(int dokumentId, SqlConnection Conn, SqlTransaction Trans)
        {
            string id = string.Empty;
            using (var db = new erp_api.WaproDataContext(Conn))
            {
                db.Transaction = Trans;

                var cur = db.ExecuteQuery<string>
                  ("Select NUMER from [dbo].[DOKUMENT_MAGAZYNOWY] Where [ID_DOK_MAGAZYNOWEGO]=@p0 ", dokumentId).ToList();
                if (cur != null)
                    id = cur.FirstOrDefault();
            }
            return id;
        }

        /// <summary>
        /// Warehouse-document counterpart of GetTypeId. The query is enumerated directly by
        /// FirstOrDefault without ToList, and 0 results when nothing matches.
        /// </summary>
        public static int GetTypeIdWZ(int firmaId, string sygnatura, SqlConnection Conn, SqlTransaction Trans)
        {
            int id = 0;
            using (var db = new erp_api.WaproDataContext(Conn))
            {
                db.Transaction = Trans;

                var cur = db.ExecuteQuery<int>
                  ("Select Cast([ID_TYPU] as int) from dbo.TYP_DOKUMENTU_MAGAZYNOWEGO Where ID_FIRMY=@p0 and Sygnatura=@p1", firmaId, sygnatura);

                if (cur != null)
                    id = cur.FirstOrDefault();
            }
            return id;
        }

        /// <summary>
        /// Takes the first ID_UZYTKOWNIKA from UZYTKOWNIK with no filter or ORDER BY, so the user
        /// returned depends on the row order SQL Server produces. The decimal column is narrowed to
        /// int, and 0 results when the table is empty.
        /// </summary>
        public static int GetUserId(SqlConnection Conn, SqlTransaction Trans)
        {
            int id = 0;
            using (var db = new erp_api.WaproDataContext(Conn))
            {
                db.Transaction = Trans;

                var cur = db.ExecuteQuery<decimal>
                  ("Select [ID_UZYTKOWNIKA] from dbo.UZYTKOWNIK", 1);

                if (cur != null)
                    id = (int)(cur.FirstOrDefault());
            }
            return id;
        }

        /// <summary>
        /// Employee id linked to the given firm and user, read as decimal and narrowed to int; 0
        /// when no employee matches.
        /// </summary>
        public static int GetPracownkId(int firma, int idUzytkownika, SqlConnection Conn, SqlTransaction Trans)
        {
            int id = 0;
            using (var db = new erp_api.WaproDataContext(Conn))
            {
                db.Transaction = Trans;

                var cur = db.ExecuteQuery<decimal>
                  ("Select [ID_Pracownika] from dbo.Pracownik Where ID_FIRMY=@p0 and ID_UZYTKOWNIKA=@p1", firma, idUzytkownika);

                if (cur != null)
                    id = (int)(cur.FirstOrDefault());
            }
            return id;
        }

        /// <summary>
        /// First cash register of the firm, with no ordering, so a firm with several registers gets
        /// whichever row comes first; 0 when none exist.
        /// </summary>
        public static int GetKasaId(int firma,SqlConnection Conn, SqlTransaction Trans)
        {
            int id = 0;
            using (var db = new erp_api.WaproDataContext(Conn))
            {
                db.Transaction = Trans;

                var cur = db.ExecuteQuery<decimal>
                  ("Select [ID_KASY] from dbo.KASY_FIRMY WHERE ID_FIRMY=@p0", firma);

                if (cur != null)
                    id = (int)(cur.FirstOrDefault());
            }
            return id;
        }

        /// <summary>
        /// Looks the commercial document up by its own id.
        /// </summary>
        public static string GetNumerID(int dokument, SqlConnection Conn, SqlTransaction Trans)
        {
            string numer= string.Empty;
            using (var db = new erp_api.WaproDataContext(Conn))
            {
                db.Transaction = Trans;

                var cur = db.ExecuteQuery<string>
                  ("Select NUMER from dbo.DOKUMENT_HANDLOWY WHERE [ID_DOKUMENTU_HANDLOWEGO]=@p0", dokument);

                if (cur != null)
                    numer = cur.FirstOrDefault();
            }
            return numer;
        }

        /// <summary>
        /// Unlike GetNumerID, matches ID_DOK_ORYGINALNEGO, so it returns the number of a document
        /// that points to the given one as its original.
        /// </summary>
        public static string GetNumer(int dokument, SqlConnection Conn, SqlTransaction Trans)
        {
            string numer = string.Empty;
            using (var db = new erp_api.WaproDataContext(Conn))
            {
                db.Transaction = Trans;

                var cur = db.ExecuteQuery<string>
                  ("Select NUMER from dbo.DOKUMENT_HANDLOWY WHERE [ID_DOK_ORYGINALNEGO]=@p0", dokument);

                if (cur != null)
                    numer = cur.FirstOrDefault();
            }
            return numer;
        }

        /// <summary>
        /// Bank account of the firm in the given currency. Sorting by DOMYSLNY_WAL descending puts
        /// the account flagged as that currency's default first. Example: two EUR accounts flagged
        /// 1 and 0 give the id of the one flagged 1. Returns 0 when the firm has no account in that
        /// currency.
        /// </summary>
        public static int GetRachunek(int IdFirmy, string Waluta, SqlConnection Conn, SqlTransaction Trans)
        {
            int id = 0;
            using (var db = new erp_api.WaproDataContext(Conn))
            {
                db.Transaction = Trans;

                var cur = db.ExecuteQuery<int>
                  ("Select cast ([ID_RACHUNKU] as int) from dbo.[RACHUNEK_FIRMY] WHERE [ID_FIRMY]=@p0 and [SYM_WALUTY]=@p1 order by [DOMYSLNY_WAL] desc", IdFirmy, Waluta);
                if (cur != null)
                    id = cur.FirstOrDefault();
            }
            return id;
        }

        /// <summary>
        /// Overload without a currency: reads the account id stored on the FIRMA row itself.
        /// </summary>
        public static int GetRachunek(int IdFirmy,SqlConnection Conn, SqlTransaction Trans)
        {
            int id = 0;
            using (var db = new erp_api.WaproDataContext(Conn))
            {
                db.Transaction = Trans;
                var cur = db.ExecuteQuery<int>
               ("Select CAST(ID_RACHUNKU as int) from FIRMA Where ID_FIRMY=@p0", IdFirmy);
                if (cur != null)
                    id = cur.FirstOrDefault();
            }
            return id;
        }

        /// <summary>
        /// Buying rate of a currency for a date given as an int and compared with DATA_NOT. An
        /// exact-date rate wins; otherwise the newest stored rate is used.
        /// </summary>
        public static decimal GetKurs(string waluta, int data, SqlConnection Conn, SqlTransaction Trans)
        {
            // Defaults to 1, so an unknown currency yields a rate of 1; database errors are
            // passed on to the caller.
            decimal id = 1;
            try
            {
                using (var db = new erp_api.WaproDataContext(Conn))
                {
                    db.Transaction = Trans;
                    var cur = db.ExecuteQuery<decimal>
                       ("Select Cast (k.KURS_ZAKUPU as decimal(15,4)) from KURSY_WALUT k Inner JOIN DATY_KURSOW d on ( d.ID_DATY=k.ID_DATY) WHERE  k.SYM_WALUTY=@p0 and d.DATA_NOT=@p1 "
                        , waluta, data).ToList();

                    if (cur != null && cur.Count() > 0)
                    {
                        id = cur.FirstOrDefault();
                    }
                    else
                    {
                       // Fallback when the exact date has no rate. TOP 1 by DATA_NOT descending
                       // takes the latest rate for the currency, however far its date is from the
                       // requested one.
                       var cur2 = db.ExecuteQuery<decimal>(
                         "Select TOP 1 Cast (k.KURS_ZAKUPU as decimal(15,4)) from KURSY_WALUT k Inner JOIN DATY_KURSOW d  on ( d.ID_DATY=k.ID_DATY)WHERE  k.SYM_WALUTY=@p0  Order by d.DATA_NOT desc " ,waluta,data).ToList();

                        if (cur2 != null && cur2.Count() > 0)
                        {
                            id = cur2.FirstOrDefault();
                        }
                    }
                }
            }
            catch (Exception){ throw; }
            return id;
        }

        /// <summary>
        /// Payment-form terms. The default carries the caller's Payment name with zero days, payer
        /// and auto-settle flag. A found row replaces it entirely, including Nazwa from the
        /// database. ISNULL in the query maps null columns to 0 before they reach the int
        /// properties.
        /// </summary>
        public static PaymentViewModel GetDniNaleznosci(int IdPayment, string Payment, SqlConnection Conn, SqlTransaction Trans)
        {
            PaymentViewModel item = new PaymentViewModel()
            {
                Dni = 0,
                Platnik = 0,
                GEN_AUTO_ROZLICZ = 0,
                Nazwa = Payment
            };
            using (var db = new erp_api.WaproDataContext(Conn))
            {
                db.Transaction = Trans;
                var cur = db.ExecuteQuery<PaymentViewModel>
                    ("Select Nazwa, cast (ISNULL([DNI_NALEZNOSCI],0) as int) dni, Cast (ISNULL(ID_PLATNIKA,0) as int ) Platnik, cast(ISNULL(GEN_AUTO_ROZLICZ,0) as int)  as GEN_AUTO_ROZLICZ  from dbo.[FORMA_PLATNOSCI] WHERE [ID_FORMY]=@p0", IdPayment).ToList();
                if (cur != null && cur.Count() > 0)
                {
                     item = cur.FirstOrDefault();
                }
            }
            return item;
        }

        /// <summary>
        /// Counts order lines whose article exists in ARTYKUL; the inner join drops lines without a
        /// matching article. It runs on the caller's context, so it joins whatever transaction that
        /// context already has.
        /// </summary>
        private int CheckLinesCount(int orderId, erp_api.WaproDataContext db)
        {
            int count = 0;
            var cur = db.ExecuteQuery<int>
                ("Select cast(Count(*) as int) as ile from pozycja_zamowienia P Inner JOIN ARTYKUL A on (P.ID_ARTYKULU = A.ID_ARTYKULU) where P.id_zamowienia=@p0 ", orderId).ToList();
            if (cur != null && cur.Count() > 0)
                count = cur.FirstOrDefault();
            return count;

        }

        /// <summary>
        /// Counts warehouse lines tied to the commercial document that have no warehouse document
        /// yet. Subtracting this from CheckCountLinesInDocuments gives the lines that already have
        /// one. Example: 5 total and 2 here means 3 are assigned.
        /// </summary>
        public static int CheckDocuments(int documentId, erp_api.WaproDataContext db)
        {
            int count = 0;
            var cur = db.ExecuteQuery<int>
                ("Select cast(Count(*) as int) as ile from pozycja_dokumentu_magazynowego where id_dok_handlowego=@p0 and id_dok_magazynowego is null", documentId).ToList();
            if (cur != null && cur.Count() > 0)
                count = cur.FirstOrDefault();
            return count;
        }

        /// <summary>
        /// Counts every warehouse line tied to the commercial document, assigned or not.
        /// </summary>
        private static int CheckCountLinesInDocuments(int documentId, erp_api.WaproDataContext db)
        {
            int count = 0;
            var cur = db.ExecuteQuery<int>
                ("Select cast(Count(*) as int) as ile from pozycja_dokumentu_magazynowego where id_dok_handlowego=@p0", documentId).ToList();
            if (cur != null && cur.Count() > 0)
                count = cur.FirstOrDefault();
            return count;
        }

        /// <summary>
        /// Warehouse name for the id, or an empty string when no MAGAZYN row matches.
        /// </summary>
        private string GetMagazynName(int magazynId)
        {
            string name=string.Empty;
            using (var db = new erp_api.WaproDataContext((SqlConnection)Conn))
            {
                db.Transaction = (SqlTransaction)Trans;

                var cur = db.ExecuteQuery<string>
                  ("Select Nazwa from MAGAZYN Where ID_Magazynu=@p0", magazynId).ToList();
                if (cur != null && cur.Count() > 0)
                    name = cur.FirstOrDefault();
            }
            return name;
        }

        /// <summary>
        /// The argument is matched against ZAMOWIENIE.ID_ZAMOWIENIA, so it takes an order id and
        /// returns that order's warehouse, or 0.
        /// </summary>
        private int GetMagazynId(int documentId)
        {
            int id=0;
            using (var db = new erp_api.WaproDataContext((SqlConnection)Conn))
            {
                db.Transaction = (SqlTransaction)Trans;

                var cur = db.ExecuteQuery<int>
                  ("Select cast(ID_MAGAZYNU as int) from ZAMOWIENIE Where ID_ZAMOWIENIA=@p0", documentId).ToList();
                if (cur != null && cur.Count() > 0)
                    id = cur.FirstOrDefault();
            }
            return id;
        }

        /// <summary>
        /// Treats the argument as an order id. It follows tabela_powiazan_zamowien rows with
        /// rez_realiz = 2 and zrealizowano &gt; 0 to their warehouse lines, then to the commercial
        /// document those lines belong to, and returns the first distinct number/id pair.
        /// </summary>
        private OrderViewModel ReceiptNumber(int number)
        {
            OrderViewModel item = new OrderViewModel()
            {
                ID_DOKUMENTU_HANDLOWEGO = 0,
                Number = string.Empty
            };
            try
            {
                using (var db = new erp_api.WaproDataContext((SqlConnection)Conn))
                {
                    db.Transaction = (SqlTransaction)Trans;
                    var cur = db.ExecuteQuery<OrderViewModel>("select Distinct dh.NUMER as Number, cast (ID_DOKUMENTU_HANDLOWEGO as int) ID_DOKUMENTU_HANDLOWEGO from POZYCJA_DOKUMENTU_MAGAZYNOWEGO pdm left join DOKUMENT_HANDLOWY dh on(pdm.ID_DOK_HANDLOWEGO = dh.ID_DOKUMENTU_HANDLOWEGO) where pdm.id_poz_dok_mag in (select id_poz_dok_mag from tabela_powiazan_zamowien where rez_realiz = 2 and zrealizowano > 0 and id_zamowienia = @p0)", number).ToList();
                    if (cur != null && cur.Count() > 0)
                    {
                        item = cur.FirstOrDefault();
                    }
                }
            }
            catch
            {
                item = new OrderViewModel()
                {
                    ID_DOKUMENTU_HANDLOWEGO = 0,
                    Number = string.Empty
                }; ;
            }

            return item;
        }

        /// <summary>
        /// Counts order lines whose article kind starts with U. UPPER makes the test
        /// case-insensitive, and a result above 0 means the order has at least one such line.
        /// </summary>
        public static int checkServices2(int documentId, erp_api.WaproDataContext db)
        {
            int count = 0;
            var cur = db.ExecuteQuery<int>
                ("Select cast(count(*) as int) as ile from POZYCJA_ZAMOWIENIA P Inner JOIN ARTYKUL A ON (A.ID_ARTYKULU = P.ID_ARTYKULU) Where P.ID_ZAMOWIENIA = @p0 and UPPER(Left(A.RODZAJ, 1)) = 'U'", documentId).ToList();
            if (cur != null && cur.Count() > 0)
                count = cur.FirstOrDefault();
            return count;
        }

        /// <summary>
        /// Counts lines of the warehouse document that have no commercial document attached.
        /// </summary>
        public static int CheckDocuments2(int documentId, erp_api.WaproDataContext db)
        {
            int count = 0;
            var cur = db.ExecuteQuery<int>
                ("Select cast(Count(*) as int) as ile from pozycja_dokumentu_magazynowego where id_dok_handlowego IS null and id_dok_magazynowego=@p0 ", documentId).ToList();
            if (cur != null && cur.Count() > 0)
                count = cur.FirstOrDefault();
            return count;
        }

        /// <summary>
        /// In-memory variant of checkServices2 over the given lines. Each line is matched by SKU,
        /// or by EAN when the EAN is non-empty, within one warehouse, using its own database query.
        /// It returns true at the first match whose kind starts with an uppercase "U", and false
        /// for an empty list or no such match.
        /// </summary>
        public static bool checkServices(erp_api.WaproDataContext db, List<Lines> lines,int magazyn)
        {
            var obj = new { magazyn = magazyn };
            bool IsShipping = false;
            foreach (var line in lines)
            {
                // ID_MAGAZYNU is decimal in the mapped entity, so the int warehouse id is cast
                // inside the predicate for the comparison.
                erp_api.ARTYKUL8 article = db.ARTYKUL8s.FirstOrDefault(a => (a.ID_MAGAZYNU == (decimal)obj.magazyn) && (a.INDEKS_KATALOGOWY == line.SKU || (a.KOD_KRESKOWY == line.EAN && line.EAN!=string.Empty)));
                if (article != null && article.RODZAJ.Substring(0, 1) == "U")
                {
                    return true;
                }
            }
            return IsShipping;
        }

        /// <summary>
        /// Lines of a warehouse document, with quantities and prices cast to decimal(15,2), so SQL
        /// Server rounds them to two places before mapping to CheckPozycja.
        /// </summary>
        public static List<CheckPozycja> GetPozycje(int dokument, SqlConnection Conn, SqlTransaction Trans)
        {
            List<CheckPozycja> list = new List<CheckPozycja>();
            try
            {
                using (var db = new erp_api.WaproDataContext(Conn))
                {
                    db.Transaction = Trans;

                    var cur = db.ExecuteQuery<CheckPozycja>
                      ("select CAST(ID_POZ_DOK_MAG as int) as ID_POZ_DOK_MAG, CAST(ID_DOK_MAGAZYNOWEGO as int) as ID_DOK_MAGAZYNOWEGO, CAST(ID_ARTYKULU  as int) as ID_ARTYKULU, CAST(ID_DOK_HANDLOWEGO  as int) as ID_DOK_HANDLOWEGO, CAST(ILOSC  as decimal(15,2)) as Qty, CAST(WYDANO  as decimal(15,2)) as Wydano, CAST(CENA_NETTO  as decimal(15,2)) as Net, CAST(CENA_BRUTTO  as decimal(15,2)) as Gross from POZYCJA_DOKUMENTU_MAGAZYNOWEGO pdm where pdm.ID_DOK_MAGAZYNOWEGO =@p0 "
                    , dokument).ToList();
                    if (cur != null && cur.Count() > 0)
                        list = cur.ToList<CheckPozycja>();
                }
            }
            catch
            {
                list = new List<CheckPozycja>();
            }
            return list;
        }

    }
}
