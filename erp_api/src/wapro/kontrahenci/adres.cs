/*
 * Saves one contractor address into KONTRAHENT, its dated history in ADRESY_KONTRAHENTA, or a
 * delivery place in MIEJSCE_DOSTAWY, using LINQ to SQL on a connection and transaction that the
 * caller supplies. WybierzAkcje is the entry point. It picks one of four write routines by a
 * numeric version and, for the newest versions, by the SQL type of KONTRAHENT.LOJAL_PKT read from
 * INFORMATION_SCHEMA. Each routine opens its own data context on the shared connection and joins
 * the shared transaction. It turns ANSI_WARNINGS off for its statements and back on in a finally
 * block, then branches on Adr_TypAdresu: 1 writes the main address, and 3 writes a delivery place
 * (in Dodaj2, the *_KOR columns). MakeAdres builds the street-and-number string that every routine
 * stores and compares, and failures come back as false with the message in ErrMsg rather than as
 * exceptions.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Data.SqlClient;
using subiekt_api.kontr;

namespace erp_api.wapro.kontrahenci
{
    /// <summary>
    /// Adds database writing to Adres. The inherited Adr_* values (Id, TypAdresu, Nazwa,
    /// Miejscowosc, Kod, adres, NrDomu, NrLokalu and others) are the input. The inherited ErrMsg
    /// receives the exception message when a write fails.
    /// </summary>
    public class adres : Adres
    {
        /// <summary>
        /// Every data context in this class is built on conn and given trans, so all writes from
        /// one instance share the caller's transaction. Nothing here commits, rolls back or closes
        /// either of them.
        /// </summary>
        SqlConnection conn;
        SqlTransaction trans;

        /// <summary>
        /// Only the newer routines read this flag. Dodaj2 never changes the contractor's names,
        /// whatever its value.
        /// </summary>
        public bool ReplaceCompanyName { get; set; }
        public decimal Pk_IdFirmy
        {
            get { return pk_IdFirmy; }
            set { pk_IdFirmy = value; }
        }
        private decimal pk_IdFirmy;


        /// <summary>
        /// Reads and writes the same storage as the adr_KrajSymbol field. The routines use both
        /// names interchangeably for SYM_KRAJU.
        /// </summary>
        public string Adr_KrajSybmol
        {
            get { return adr_KrajSymbol; }
            set { adr_KrajSymbol = value; }
        }
        /// <summary>
        /// Starts as an empty string, so SYM_KRAJU is written as "" rather than null when no
        /// country symbol was set.
        /// </summary>
        private string adr_KrajSymbol = string.Empty;

        private decimal adr_idHistoria;
        public decimal Adr_idHistoria
        {
            get { return adr_idHistoria; }
            set { adr_idHistoria = value; }
        }

        private decimal miejsceDostawyId;
        /// <summary>
        /// Output of a delivery-place write: the ID of the matched or newly inserted
        /// MIEJSCE_DOSTAWY row. Dodaj3 and Dodaj3Decimal read it again for the KOD_PUNKTU update.
        /// It keeps its previous value (0 on a fresh instance) when no delivery place was written.
        /// </summary>
        public decimal MiejsceDostawyId
        {
            get { return miejsceDostawyId; }
            set { miejsceDostawyId = value; }
        }

        /// <summary>
        /// A non-empty value sets TYP_ADRESU to 1 on the delivery place. In Dodaj3 and
        /// Dodaj3Decimal it also triggers the KOD_PUNKTU update.
        /// </summary>
        public string DeliveryPoint { get; set; }
        /// <summary>
        /// Only stores the connection and transaction; no database work happens until a write
        /// method runs. DeliveryPoint starts empty, which means "no delivery point code".
        /// </summary>
        public adres(SqlConnection conn, SqlTransaction trans)
        {
            this.DeliveryPoint = string.Empty;
            this.conn = conn;
            this.trans = trans;
        }

        /// <summary>
        /// Decides which contractor mapping the newest routines use. It returns false only when
        /// INFORMATION_SCHEMA reports LOJAL_PKT as exactly "int". A missing column (null result),
        /// any other type name, or any exception all give true, which selects the decimal mapping.
        /// </summary>
        private bool CheckTypeDecimal()
        {
            bool jestDecimal = true;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    string ColumnType = db.ExecuteQuery<string>(@"SELECT DATA_TYPE FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'KONTRAHENT' AND  COLUMN_NAME = 'LOJAL_PKT'").FirstOrDefault();
                    // The comparison is exact, so a type name in other letter case would still
                    // count as decimal.
                    if (ColumnType != null && ColumnType == "int") jestDecimal = false;
                }
            }
            catch
            {
                // A failed schema query falls back to the decimal mapping instead of reporting an
                // error.
                jestDecimal = true;
            }
            return jestDecimal;
        }

        /// <summary>
        /// Entry point. Only TrybPracy.Dodaj and TrybPracy.Zmien write anything, and both run the
        /// same routine. Any other mode returns true without touching the database.
        /// </summary>
        public bool WybierzAkcje(decimal wersja, TrybPracy trybPracy)
        {
            bool zapisano = true;
            // Branches from the highest threshold down. For example, 21.9 goes to Dodaj3 or
            // Dodaj3Decimal, 18.0 to Dodaj, and 16.0 to Dodaj2; a version of exactly 16.7714
            // already counts as the middle range.
            if (wersja >= 21.8202M)
            {
                if (CheckTypeDecimal())
                {
                    if (trybPracy == TrybPracy.Dodaj || trybPracy == TrybPracy.Zmien)
                    {
                        zapisano = Dodaj3Decimal();
                    }
                }
                else
                {
                    if (trybPracy == TrybPracy.Dodaj || trybPracy == TrybPracy.Zmien)
                    {
                        zapisano = Dodaj3();
                    }
                }

            }
            else if (wersja >= 16.7714M)
            {
                if (trybPracy == TrybPracy.Dodaj || trybPracy == TrybPracy.Zmien)
                {
                    zapisano = Dodaj();
                }
            }
            else
            {
                if (trybPracy == TrybPracy.Dodaj || trybPracy == TrybPracy.Zmien)
                {
                    zapisano = Dodaj2();
                }
            }

            // true means either the write succeeded or no write was needed for the mode.
            return zapisano;
        }

        /// <summary>
        /// Middle-version routine. Type 1 updates KONTRAHENT and, if the address changed, appends
        /// an ADRESY_KONTRAHENTA history row. Type 3 updates or inserts a MIEJSCE_DOSTAWY row. Any
        /// other Adr_TypAdresu writes nothing and still returns true. ErrMsg is set only on
        /// failure, so after a success it keeps any earlier message.
        /// </summary>
        public override bool Dodaj()
        {
            bool zapisano = true;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    // Without this assignment the context's commands would run outside the
                    // caller's transaction on the same connection.
                    db.Transaction = trans;
                    // With ANSI_WARNINGS off, SQL Server cuts strings that are too long for a
                    // column instead of failing the statement. The same applies to some arithmetic
                    // errors. The ON in the finally block restores it, also after an
                    // exception.
                    db.ExecuteCommand(@"SET ANSI_WARNINGS OFF");
                    try
                    {

                    // przypadek 16.7714
                    if (this.Adr_TypAdresu == 1)
                    {
                        // If no contractor has Adr_Id, kontrahent is null. The following
                        // assignments then throw, and the outer catch turns that into false.
                        KONTRAHENT kontrahent = db.KONTRAHENTs.Where(k => k.ID_KONTRAHENTA == this.Adr_Id).FirstOrDefault();
                        if (ReplaceCompanyName)
                        {
                            kontrahent.NAZWA = this.Adr_Nazwa;
                            kontrahent.NAZWA_PELNA = this.Adr_NazwaPelna;
                        }
                        kontrahent.MIEJSCOWOSC = this.Adr_Miejscowosc;
                        kontrahent.KOD_POCZTOWY = this.Adr_Kod;
                        // NAZWA_PELNA is assigned here whatever ReplaceCompanyName says, so on
                        // this path the flag only decides whether NAZWA changes.
                        kontrahent.NAZWA_PELNA = this.Adr_NazwaPelna;
                        kontrahent.ULICA_LOKAL = MakeAdres(this.Adr_adres, this.Adr_NrDomu, this.Adr_NrLokalu);
                        kontrahent.SYM_KRAJU = this.adr_KrajSymbol;
                        // The contractor row is saved before the history is read, so a later
                        // failure still leaves this update in the caller's transaction. This
                        // method does not roll back.
                        db.SubmitChanges();

                        // Picks the newest history row for the contractor, ordered by DATA_OD
                        // descending, as the reference for change detection.
                        ADRESY_KONTRAHENTA adres = db.ADRESY_KONTRAHENTAs.Where(a => a.ID_KONTRAHENTA == this.Adr_Id).OrderByDescending(a => a.DATA_OD).FirstOrDefault();
                        if (adres != null)
                        {
                            // Locality and street are compared trimmed and case-insensitively; the
                            // postal code is only trimmed. For example, stored "Kraków " against
                            // input "kraków" counts as unchanged, so no row is added. A null on
                            // either side throws and ends in the catch.
                            if (adres.MIEJSCOWOSC.Trim().ToLower() != this.Adr_Miejscowosc.Trim().ToLower() || adres.ULICA_LOKAL.Trim().ToLower() != MakeAdres(this.Adr_adres, this.Adr_NrDomu, this.Adr_NrLokalu).Trim().ToLower() || adres.KOD_POCZTOWY.Trim() != this.Adr_Kod.Trim())
                            {

                                // DATA_OD is the OLE Automation day number plus 36163 (2415019 −
                                // 2378856). Convert.ToInt32 rounds the time-of-day fraction to the
                                // nearest whole day instead of truncating it.
                                ADRESY_KONTRAHENTA noweAdresyKontrahenta = new ADRESY_KONTRAHENTA
                                                                                                {
                                                                                                    ID_KONTRAHENTA = (decimal)this.Adr_Id,
                                                                                                    DATA_OD = Convert.ToInt32(DateTime.Now.ToOADate()) + 2415019 - 2378856,
                                                                                                    MIEJSCOWOSC = this.Adr_Miejscowosc,
                                                                                                    SYM_KRAJU = this.Adr_KrajSybmol,
                                                                                                    KOD_POCZTOWY = this.Adr_Kod,
                                                                                                    ULICA_LOKAL = MakeAdres(this.Adr_adres, this.Adr_NrDomu, this.Adr_NrLokalu),
                                                                                                    NIP = this.Adr_NIP,
                                                                                                    NAZWA_PELNA = this.Adr_NazwaPelna
                                                                                                };

                                db.ADRESY_KONTRAHENTAs.InsertOnSubmit(noweAdresyKontrahenta);
                            }
                        }
                        else
                        {
                            // A contractor with no history yet always gets a first row, with the
                            // same fields as a change row.
                            ADRESY_KONTRAHENTA noweAdresyKontrahenta = new ADRESY_KONTRAHENTA
                                                                                                {
                                                                                                    ID_KONTRAHENTA = (decimal)this.Adr_Id,
                                                                                                    DATA_OD = Convert.ToInt32(DateTime.Now.ToOADate()) + 2415019 - 2378856,
                                                                                                    MIEJSCOWOSC = this.Adr_Miejscowosc,
                                                                                                    SYM_KRAJU = this.Adr_KrajSybmol,
                                                                                                    KOD_POCZTOWY = this.Adr_Kod,
                                                                                                    ULICA_LOKAL = MakeAdres(this.Adr_adres, this.Adr_NrDomu, this.Adr_NrLokalu),
                                                                                                    NIP = this.Adr_NIP,
                                                                                                    NAZWA_PELNA = this.Adr_NazwaPelna
                                                                                                };
                            db.ADRESY_KONTRAHENTAs.InsertOnSubmit(noweAdresyKontrahenta);
                        }
                        db.SubmitChanges();
                    }

                    // miejsce dostawy
                    if (this.Adr_TypAdresu == 3)
                    {
                        // Finds an existing delivery place by exact street string, postal code and
                        // contractor. A different house-number spelling produces a new row instead
                        // of an update.
                        MIEJSCE_DOSTAWY MIEJSCE_DOSTAWY = db.MIEJSCE_DOSTAWies.Where(md => md.ULICA_LOKAL == this.MakeAdres(this.Adr_adres, this.Adr_NrDomu, this.Adr_NrLokalu) && md.KOD_POCZTOWY == this.Adr_Kod && md.ID_KONTRAHENTA == (decimal?)this.Adr_Id).FirstOrDefault();
                        string firma = string.Empty;
                        // Truncates the company name to 50 characters; for example, a 60-character
                        // Adr_Nazwa keeps its first 50. A null Adr_Nazwa throws here.
                        if (this.Adr_Nazwa.Length > 50)
                            firma = this.Adr_Nazwa.Substring(0, 50);
                        else
                            firma = this.Adr_Nazwa;

                        if (MIEJSCE_DOSTAWY != null)
                        {
                            // The matched row's ID is taken before the update, so MiejsceDostawyId
                            // is set even though the row keeps its key.
                            this.miejsceDostawyId = MIEJSCE_DOSTAWY.ID_MIEJSCA_DOSTAWY;
                            MIEJSCE_DOSTAWY.SYM_KRAJU = this.Adr_KrajSybmol;
                            MIEJSCE_DOSTAWY.MIEJSCOWOSC = this.Adr_Miejscowosc;
                            MIEJSCE_DOSTAWY.KOD_POCZTOWY = this.Adr_Kod;
                            MIEJSCE_DOSTAWY.ULICA_LOKAL = MakeAdres(this.Adr_adres, this.Adr_NrDomu, this.Adr_NrLokalu);
                            MIEJSCE_DOSTAWY.FIRMA = firma;
                            // 1 when a delivery point code is present, otherwise 0.
                            MIEJSCE_DOSTAWY.TYP_ADRESU = !String.IsNullOrEmpty(DeliveryPoint) ? 1 : 0;
                            MIEJSCE_DOSTAWY.TEL = this.Adr_Telefon;
                            MIEJSCE_DOSTAWY.ODBIORCA = this.Adr_Osoba;
                            db.SubmitChanges();
                        }
                        else
                        {
                            // On this path a new row gets the truncated company name as ODBIORCA.
                            // An existing row instead gets Adr_Osoba, as both rows do in Dodaj3
                            // and Dodaj3Decimal.
                            MIEJSCE_DOSTAWY NieuweMIEJSCE_DOSTAWY = new MIEJSCE_DOSTAWY
                                                                    {
                                                                        ID_KONTRAHENTA = (decimal?)this.Adr_Id,
                                                                        SYM_KRAJU = this.Adr_KrajSybmol,
                                                                        MIEJSCOWOSC = this.Adr_Miejscowosc,
                                                                        KOD_POCZTOWY = this.Adr_Kod,
                                                                        ULICA_LOKAL = MakeAdres(this.Adr_adres, this.Adr_NrDomu, this.Adr_NrLokalu),
                                                                        FIRMA = firma,
                                                                        TYP_ADRESU = !String.IsNullOrEmpty(DeliveryPoint) ? 1 : 0,
                                                                        TEL = this.Adr_Telefon,
                                                                        ODBIORCA = firma
                                                                    };
                            db.MIEJSCE_DOSTAWies.InsertOnSubmit(NieuweMIEJSCE_DOSTAWY);
                            db.SubmitChanges();
                            // Read only after SubmitChanges, because a key generated by the
                            // database can only be copied back once the insert has run.
                            this.miejsceDostawyId = NieuweMIEJSCE_DOSTAWY.ID_MIEJSCA_DOSTAWY;
                        }
                    }

                    }
                    finally
                    {
                        // Runs on success and on failure, so the connection does not keep
                        // ANSI_WARNINGS off for the caller's later statements.
                        db.ExecuteCommand(@"SET ANSI_WARNINGS ON");
                    }
                }
            }
            catch (Exception exc)
            {
                // Every failure ends here, including one from the finally block, so the method
                // never throws to its caller.
                zapisano = false;
                this.ErrMsg = exc.Message;
            }
            return zapisano;
        }

        /// <summary>
        /// Joins street, house and flat numbers into one ULICA_LOKAL string and skips numbers the
        /// street text already holds. For example, ("Polna", "5", "2") gives "Polna 5/2", ("Polna
        /// 5/2", "5", "2") stays "Polna 5/2", and ("Polna", "5", "") gives "Polna 5". A flat number
        /// without a house number is dropped.
        /// </summary>
        private string MakeAdres(string Adr_adres, string Adr_NrDomu, string Adr_NrLokalu)
        {
            string ulicaLokal;
            if (!string.IsNullOrEmpty(Adr_NrDomu) && !string.IsNullOrEmpty(Adr_NrLokalu))
            {
                if (Adr_adres.Contains(string.Format("{0}/{1}", Adr_NrDomu, Adr_NrLokalu)))
                    ulicaLokal = Adr_adres;
                else
                    ulicaLokal = string.Format("{0} {1}/{2}", Adr_adres, Adr_NrDomu, Adr_NrLokalu);
            }
            else if (!string.IsNullOrEmpty(Adr_NrDomu))
            {
                // The leading space means the house number is only treated as present when it
                // follows a space. "Polna 5" with "5" is returned unchanged.
                if (Adr_adres.Contains(string.Format(" {0}", Adr_NrDomu)))
                    ulicaLokal = Adr_adres;
                else
                    ulicaLokal = string.Format("{0} {1}", Adr_adres, Adr_NrDomu);
            }
            else
                ulicaLokal = Adr_adres;
            return ulicaLokal;
        }

        /// <summary>
        /// Newest-version routine for an integer LOJAL_PKT, chosen when CheckTypeDecimal returns
        /// false. Type 1 writes through the KONTRAHENT8210Int mapping and adds no
        /// ADRESY_KONTRAHENTA history. Type 3 matches Dodaj, and the delivery point code is written
        /// last.
        /// </summary>
        public bool Dodaj3()
        {
            bool zapisano = true;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    db.ExecuteCommand(@"SET ANSI_WARNINGS OFF");
                    try
                    {

                    if (this.Adr_TypAdresu == 1)
                    {
                        // A missing contractor leaves this null, and the next assignment throws
                        // into the catch, as in Dodaj.
                        KONTRAHENT8210Int kontrahenci = db.KONTRAHENT8210Ints.Where(k => k.ID_KONTRAHENTA == this.Adr_Id).FirstOrDefault();

                        if (ReplaceCompanyName)
                        {
                            kontrahenci.NAZWA = this.Adr_Nazwa;
                            kontrahenci.NAZWA_PELNA = this.Adr_NazwaPelna;
                        }

                        kontrahenci.MIEJSCOWOSC = this.Adr_Miejscowosc;
                        kontrahenci.KOD_POCZTOWY = this.Adr_Kod;
                        kontrahenci.ULICA_LOKAL = MakeAdres(this.Adr_adres, this.Adr_NrDomu, this.Adr_NrLokalu);
                        kontrahenci.SYM_KRAJU = this.adr_KrajSymbol;
                        db.SubmitChanges();
                    }

                    // miejsce dostawy
                    if (this.Adr_TypAdresu == 3)
                    {
                        MIEJSCE_DOSTAWY MIEJSCE_DOSTAWY = db.MIEJSCE_DOSTAWies.Where(md => md.ULICA_LOKAL == this.MakeAdres(this.Adr_adres, this.Adr_NrDomu, this.Adr_NrLokalu) && md.KOD_POCZTOWY == this.Adr_Kod && md.ID_KONTRAHENTA == (decimal?)this.Adr_Id).FirstOrDefault();
                        string firma = string.Empty;
                        if (this.Adr_Nazwa.Length > 50)
                            firma = this.Adr_Nazwa.Substring(0, 50);
                        else
                            firma = this.Adr_Nazwa;

                        if (MIEJSCE_DOSTAWY != null)
                        {
                            this.miejsceDostawyId = MIEJSCE_DOSTAWY.ID_MIEJSCA_DOSTAWY;
                            MIEJSCE_DOSTAWY.SYM_KRAJU = this.Adr_KrajSybmol;
                            MIEJSCE_DOSTAWY.MIEJSCOWOSC = this.Adr_Miejscowosc;
                            MIEJSCE_DOSTAWY.KOD_POCZTOWY = this.Adr_Kod;
                            MIEJSCE_DOSTAWY.ULICA_LOKAL = this.MakeAdres(this.Adr_adres, this.Adr_NrDomu, this.Adr_NrLokalu);
                            MIEJSCE_DOSTAWY.FIRMA = firma;
                            MIEJSCE_DOSTAWY.TYP_ADRESU = !String.IsNullOrEmpty(DeliveryPoint) ? 1 : 0;
                            MIEJSCE_DOSTAWY.TEL = this.Adr_Telefon;
                            MIEJSCE_DOSTAWY.ODBIORCA = this.Adr_Osoba;
                            db.SubmitChanges();
                        }
                        else
                        {
                            // Unlike Dodaj, a new delivery place here gets Adr_Osoba as ODBIORCA.
                            MIEJSCE_DOSTAWY nowamiejscedostawy = new MIEJSCE_DOSTAWY
                                                                    {
                                                                        ID_KONTRAHENTA = (decimal?)this.Adr_Id,
                                                                        SYM_KRAJU = this.Adr_KrajSybmol,
                                                                        MIEJSCOWOSC = this.Adr_Miejscowosc,
                                                                        KOD_POCZTOWY = this.Adr_Kod,
                                                                        ULICA_LOKAL = MakeAdres(this.Adr_adres, this.Adr_NrDomu, this.Adr_NrLokalu),
                                                                        FIRMA = firma,
                                                                        TYP_ADRESU = !String.IsNullOrEmpty(DeliveryPoint) ? 1 : 0,
                                                                        TEL = this.Adr_Telefon,
                                                                        ODBIORCA = this.Adr_Osoba
                                                                    };
                            db.MIEJSCE_DOSTAWies.InsertOnSubmit(nowamiejscedostawy);
                            db.SubmitChanges();
                            this.miejsceDostawyId = nowamiejscedostawy.ID_MIEJSCA_DOSTAWY;
                        }
                    }

                    // Guarded by sys.CheckColumn for KOD_PUNKTU on MIEJSCE_DOSTAWY, and run
                    // whatever Adr_TypAdresu is. When no delivery place was written in this call,
                    // it updates the row whose ID MiejsceDostawyId still holds, 0 on a fresh
                    // instance.
                    if (!String.IsNullOrEmpty(DeliveryPoint) && sys.CheckColumn(db, "KOD_PUNKTU", "MIEJSCE_DOSTAWY"))
                    {
                        // DeliveryPoint and the ID go in as @p0 and @p1 command parameters, not as
                        // text pasted into the SQL. KOD_OPERATORA is always set to the literal
                        // 'SHIPX'.
                        db.ExecuteCommand(@"Update MIEJSCE_DOSTAWY SET KOD_PUNKTU = @p0, KOD_OPERATORA = 'SHIPX' Where ID_MIEJSCA_DOSTAWY = @p1;", DeliveryPoint, this.miejsceDostawyId);
                    }

                    }
                    finally
                    {
                        db.ExecuteCommand(@"SET ANSI_WARNINGS ON");
                    }
                }
            }
            catch (Exception exc)
            {
                zapisano = false;
                this.ErrMsg = exc.Message;
            }
            return zapisano;
        }

        /// <summary>
        /// Same steps as Dodaj3, but writes the contractor through the KONTRAHENT8210Decimal
        /// mapping. CheckTypeDecimal selects it when LOJAL_PKT is not reported as int, or when the
        /// check fails.
        /// </summary>
        public bool Dodaj3Decimal()
        {
            // Clears any earlier error first, so after this routine ErrMsg is empty exactly when
            // it succeeded; the other routines do not do this.
            this.ErrMsg = string.Empty;
            bool zapisano = true;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    db.ExecuteCommand(@"SET ANSI_WARNINGS OFF");
                    try
                    {

                    if (this.Adr_TypAdresu == 1)
                    {
                        // As in Dodaj3, a missing contractor throws on the next assignment and the
                        // method returns false.
                        KONTRAHENT8210Decimal kontrahenci = db.KONTRAHENT8210Decimals.Where(k => k.ID_KONTRAHENTA == this.Adr_Id).FirstOrDefault();

                        if (ReplaceCompanyName)
                        {
                            kontrahenci.NAZWA = this.Adr_Nazwa;
                            kontrahenci.NAZWA_PELNA = this.Adr_NazwaPelna;
                        }

                        kontrahenci.MIEJSCOWOSC = this.Adr_Miejscowosc;
                        kontrahenci.KOD_POCZTOWY = this.Adr_Kod;
                        kontrahenci.ULICA_LOKAL = MakeAdres(this.Adr_adres, this.Adr_NrDomu, this.Adr_NrLokalu);
                        kontrahenci.SYM_KRAJU = this.adr_KrajSymbol;
                        db.SubmitChanges();
                    }

                    // miejsce dostawy
                    if (this.Adr_TypAdresu == 3)
                    {
                        MIEJSCE_DOSTAWY MIEJSCE_DOSTAWY = db.MIEJSCE_DOSTAWies.Where(md => md.ULICA_LOKAL == this.MakeAdres(this.Adr_adres, this.Adr_NrDomu, this.Adr_NrLokalu) && md.KOD_POCZTOWY == this.Adr_Kod && md.ID_KONTRAHENTA == (decimal?)this.Adr_Id).FirstOrDefault();
                        string firma = string.Empty;
                        if (this.Adr_Nazwa.Length > 50)
                            firma = this.Adr_Nazwa.Substring(0, 50);
                        else
                            firma = this.Adr_Nazwa;

                        if (MIEJSCE_DOSTAWY != null)
                        {
                            this.miejsceDostawyId = MIEJSCE_DOSTAWY.ID_MIEJSCA_DOSTAWY;
                            MIEJSCE_DOSTAWY.SYM_KRAJU = this.Adr_KrajSybmol;
                            MIEJSCE_DOSTAWY.MIEJSCOWOSC = this.Adr_Miejscowosc;
                            MIEJSCE_DOSTAWY.KOD_POCZTOWY = this.Adr_Kod;
                            MIEJSCE_DOSTAWY.ULICA_LOKAL = this.MakeAdres(this.Adr_adres, this.Adr_NrDomu, this.Adr_NrLokalu);
                            MIEJSCE_DOSTAWY.FIRMA = firma;
                            MIEJSCE_DOSTAWY.TYP_ADRESU = !String.IsNullOrEmpty(DeliveryPoint) ? 1 : 0;
                            MIEJSCE_DOSTAWY.TEL = this.Adr_Telefon;
                            MIEJSCE_DOSTAWY.ODBIORCA = this.Adr_Osoba;
                            db.SubmitChanges();
                        }
                        else
                        {
                            MIEJSCE_DOSTAWY NieuweMIEJSCE_DOSTAWY = new MIEJSCE_DOSTAWY
                                                                    {
                                                                        ID_KONTRAHENTA = (decimal?)this.Adr_Id,
                                                                        SYM_KRAJU = this.Adr_KrajSybmol,
                                                                        MIEJSCOWOSC = this.Adr_Miejscowosc,
                                                                        KOD_POCZTOWY = this.Adr_Kod,
                                                                        ULICA_LOKAL = MakeAdres(this.Adr_adres, this.Adr_NrDomu, this.Adr_NrLokalu),
                                                                        FIRMA = firma,
                                                                        TYP_ADRESU = !String.IsNullOrEmpty(DeliveryPoint) ? 1 : 0,
                                                                        TEL = this.Adr_Telefon,
                                                                        ODBIORCA = this.Adr_Osoba
                                                                    };
                            db.MIEJSCE_DOSTAWies.InsertOnSubmit(NieuweMIEJSCE_DOSTAWY);
                            db.SubmitChanges();
                            this.miejsceDostawyId = NieuweMIEJSCE_DOSTAWY.ID_MIEJSCA_DOSTAWY;
                        }
                    }

                    // Same guard and update as in Dodaj3, again independent of Adr_TypAdresu.
                    if (!String.IsNullOrEmpty(DeliveryPoint) && sys.CheckColumn(db, "KOD_PUNKTU", "MIEJSCE_DOSTAWY"))
                    {
                        db.ExecuteCommand(@"Update MIEJSCE_DOSTAWY SET KOD_PUNKTU = @p0, KOD_OPERATORA = 'SHIPX' Where ID_MIEJSCA_DOSTAWY = @p1;", DeliveryPoint, this.miejsceDostawyId);
                    }

                    }
                    finally
                    {
                        db.ExecuteCommand(@"SET ANSI_WARNINGS ON");
                    }
                }
            }
            catch (Exception exc)
            {
                this.ErrMsg = exc.Message;
                zapisano = false;
            }
            return zapisano;
        }

        /// <summary>
        /// Oldest-version routine, used below 16.7714. It writes KONTRAHENT through raw UPDATE
        /// statements instead of tracked entities, so ReplaceCompanyName has no effect here. Type 3
        /// means the *_KOR address on the contractor plus an ADRESY_KONTRAHENTA row, not a
        /// MIEJSCE_DOSTAWY row.
        /// </summary>
        private bool Dodaj2()
        {
            bool zapisano = true;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    db.ExecuteCommand(@"SET ANSI_WARNINGS OFF");
                    try
                    {

                    if (this.Adr_TypAdresu == 1)
                    {
                        // DataContext.ExecuteCommand sends the {0}…{4} values as SQL parameters. A
                        // nonexistent Adr_Id updates no rows and raises no error.
                        db.ExecuteCommand(@"UPDATE KONTRAHENT SET MIEJSCOWOSC={0}, KOD_POCZTOWY={1}, ULICA_LOKAL={2}, SYM_KRAJU={3} WHERE ID_KONTRAHENTA={4}", this.Adr_Miejscowosc, this.Adr_Kod, MakeAdres(this.Adr_adres, this.Adr_NrDomu, this.Adr_NrLokalu), this.adr_KrajSymbol, this.Adr_Id);
                        db.SubmitChanges();
                        ADRESY_KONTRAHENTA adres = db.ADRESY_KONTRAHENTAs.Where(a => a.ID_KONTRAHENTA == this.Adr_Id).OrderByDescending(a => a.DATA_OD).FirstOrDefault();

                        if (adres != null)
                        {
                            // Same change test as in Dodaj. A changed address gets a new history
                            // row that includes NIP.
                            if (adres.MIEJSCOWOSC.Trim().ToLower() != this.Adr_Miejscowosc.Trim().ToLower() || adres.ULICA_LOKAL.Trim().ToLower() != MakeAdres(this.Adr_adres, this.Adr_NrDomu, this.Adr_NrLokalu).Trim().ToLower() || adres.KOD_POCZTOWY.Trim() != this.Adr_Kod.Trim())
                            {

                                ADRESY_KONTRAHENTA noweAdresyKontrahenta = new ADRESY_KONTRAHENTA
                                                                                                {
                                                                                                    ID_KONTRAHENTA = (decimal)this.Adr_Id,
                                                                                                    DATA_OD = Convert.ToInt32(DateTime.Now.ToOADate()) + 2415019 - 2378856,
                                                                                                    MIEJSCOWOSC = this.Adr_Miejscowosc,
                                                                                                    SYM_KRAJU = this.Adr_KrajSybmol,
                                                                                                    KOD_POCZTOWY = this.Adr_Kod,
                                                                                                    ULICA_LOKAL = MakeAdres(this.Adr_adres, this.Adr_NrDomu, this.Adr_NrLokalu),
                                                                                                    NIP = this.Adr_NIP,
                                                                                                    NAZWA_PELNA = this.Adr_NazwaPelna
                                                                                                };

                                db.ADRESY_KONTRAHENTAs.InsertOnSubmit(noweAdresyKontrahenta);
                            }
                        }
                        else
                        {
                            // The first history row on this path is written without NIP, unlike
                            // the change row above.
                            ADRESY_KONTRAHENTA noweAdresyKontrahenta = new ADRESY_KONTRAHENTA
                                                                                                {
                                                                                                    ID_KONTRAHENTA = (decimal)this.Adr_Id,
                                                                                                    DATA_OD = Convert.ToInt32(DateTime.Now.ToOADate()) + 2415019 - 2378856,
                                                                                                    MIEJSCOWOSC = this.Adr_Miejscowosc,
                                                                                                    SYM_KRAJU = this.Adr_KrajSybmol,
                                                                                                    KOD_POCZTOWY = this.Adr_Kod,
                                                                                                    ULICA_LOKAL = MakeAdres(this.Adr_adres, this.Adr_NrDomu, this.Adr_NrLokalu),
                                                                                                    NAZWA_PELNA = this.Adr_NazwaPelna
                                                                                                };
                            db.ADRESY_KONTRAHENTAs.InsertOnSubmit(noweAdresyKontrahenta);
                        }
                        db.SubmitChanges();
                    }

                    // miejsce dostawy - dodatkowy adres
                    if (this.Adr_TypAdresu == 3)
                    {
                        // Type 3 stores the address in the contractor's *_KOR columns rather than
                        // in a delivery-place table.
                        db.ExecuteCommand(@"UPDATE KONTRAHENT SET MIEJSCOWOSC_KOR={0}, KOD_POCZTOWY_KOR={1}, ULICA_LOKAL_KOR={2}, SYM_KRAJU_KOR={3} WHERE ID_KONTRAHENTA={4}", this.Adr_Miejscowosc, this.Adr_Kod, MakeAdres(this.Adr_adres, this.Adr_NrDomu, this.Adr_NrLokalu), this.adr_KrajSymbol, this.Adr_Id);
                        db.SubmitChanges();
                        // If history rows exist, the first one returned (no ordering is applied)
                        // is overwritten in place rather than a dated row being added. Only
                        // locality, country, postal code and street change on it.
                        if (db.ADRESY_KONTRAHENTAs.Where(adresy => adresy.ID_KONTRAHENTA == this.Adr_Id).Count() >= 1)
                        {
                            ADRESY_KONTRAHENTA noweAdresyKontrahenta = db.ADRESY_KONTRAHENTAs.Where(adresy => adresy.ID_KONTRAHENTA == this.Adr_Id).FirstOrDefault();
                            noweAdresyKontrahenta.MIEJSCOWOSC = this.Adr_Miejscowosc;
                            noweAdresyKontrahenta.SYM_KRAJU = this.Adr_KrajSybmol;
                            noweAdresyKontrahenta.KOD_POCZTOWY = this.Adr_Kod;
                            noweAdresyKontrahenta.ULICA_LOKAL = MakeAdres(this.Adr_adres, this.Adr_NrDomu, this.Adr_NrLokalu);
                        }
                        else
                        {
                            // With no history yet, the inserted row carries only the address
                            // fields and DATA_OD, with no NIP or NAZWA_PELNA.
                            ADRESY_KONTRAHENTA noweAdresyKontrahenta = new ADRESY_KONTRAHENTA
                                                                                                {
                                                                                                    ID_KONTRAHENTA = (decimal)this.Adr_Id,
                                                                                                    DATA_OD = Convert.ToInt32(DateTime.Now.ToOADate()) + 2415019 - 2378856,
                                                                                                    MIEJSCOWOSC = this.Adr_Miejscowosc,
                                                                                                    SYM_KRAJU = this.Adr_KrajSybmol,
                                                                                                    KOD_POCZTOWY = this.Adr_Kod,
                                                                                                    ULICA_LOKAL = MakeAdres(this.Adr_adres, this.Adr_NrDomu, this.Adr_NrLokalu)
                                                                                                };
                            db.ADRESY_KONTRAHENTAs.InsertOnSubmit(noweAdresyKontrahenta);
                        }
                        // Saves either the in-place change or the insert from the branches above.
                        db.SubmitChanges();
                    }
                    }
                    finally
                    {
                        db.ExecuteCommand(@"SET ANSI_WARNINGS ON");
                    }
                }
            }
            catch (Exception exc)
            {
                // Any error, including a failed UPDATE or a null input string, ends here. Updates
                // submitted earlier in this call stay in the caller's transaction.
                this.ErrMsg = exc.Message;
                zapisano = false;
            }
            return zapisano;
        }
    }
}
