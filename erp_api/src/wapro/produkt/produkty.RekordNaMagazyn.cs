/*
 * Writes product rows of the ARTYKUL table, each picked by article id and warehouse id. There are
 * single-column updates for stock, producer, preferred supplier, purchase prices, CN/GTU codes,
 * VAT rate and a caller-named column, plus methods that insert or fully rewrite a record from the
 * object's Tw_ properties. Every method opens its own WaproDataContext over the shared conn and
 * enlists it in the shared trans, so the caller must have both open; none of these methods commits
 * or rolls back. Most methods switch ANSI_WARNINGS off for the session and back on in a finally
 * block. Each returns a bool and puts a failure message in ErrMsg, turning any exception into
 * false; four of them also treat zero affected rows as failure.
 */
using subiekt_api.pro;
using System;
using System.Data.SqlClient;
using System.Data.Linq;


namespace erp_api.wapro.produkt
{
    public partial class produkty : Produkt
    {
        #region Functions
            #region Metody aktualizujące dodatkowe parametry produktu
        /// <param name="_magazynID">Id Magazynu na którym ma być aktualizowany stan wirtualny</param>
        /// <param name="pole">Pole które aktualizujemy - ASORTYMENT, GRUPA, PODGRUPA</param>
        /// <param name="wartosc">Wartość (długi ciąg) - ścieżka katalogów do ostatniej klasy (GRUPA jako MAIN_GROUP|~|SUB_GROUP|~|ANOTHER_GROUP</param>
        /// <param name="_IdProduktu">Id produktu do aktualizacji</param>
        /// <returns>Status true/false</returns>
        public bool A2sGTSetPoleDodatkowe(int _magazynID, string pole, string wartosc, int _IdProduktu)
        {
            // Writes wartosc into the column named by pole for one article in one warehouse. It
            // returns true once the statement runs without an exception, whether or not any row
            // matched, and leaves ErrMsg untouched on success.
            bool status = true;

            try
            {
                using (var db = new WaproDataContext(conn))
                {
                    // The context must be bound to the shared transaction before its first
                    // command: SqlClient rejects a command that lacks the transaction while the
                    // connection has a pending local transaction, and without it the work would
                    // also fall outside the caller's commit or rollback.
                    db.Transaction = trans;
                    // With ANSI_WARNINGS off, SQL Server truncates a string that is too long for
                    // its column instead of failing the statement. The setting belongs to the
                    // session, so it stays in force on the shared connection until the finally
                    // block turns it back on.
                    db.ExecuteCommand("SET ANSI_WARNINGS OFF");
                    try
                    {
                    string sql = string.Empty;

                    // A column name cannot be a parameter, so it is formatted into the text. The
                    // doubled braces come out of Format as {0}, {1} and {2}, which ExecuteCommand
                    // then binds as parameters. Upper-casing and doubling ']' keep the name inside
                    // one bracketed identifier. For example, pole "grupa" gives "UPDATE ARTYKUL
                    // SET [GRUPA] = {0} WHERE ...". A null pole throws here and ends up as false.
                    sql = string.Format("UPDATE ARTYKUL SET [{0}] = {{0}} WHERE ID_ARTYKULU ={{1}} and ID_MAGAZYNU ={{2}}", pole.ToUpper().Replace("]", "]]"));

                    // A null wartosc is stored as an empty string rather than as NULL.
                    db.ExecuteCommand(sql, wartosc ?? string.Empty, _IdProduktu, _magazynID);

                    db.SubmitChanges();

                    // The finally block restores warnings also when an exception is thrown.
                    }
                    finally
                    {
                        db.ExecuteCommand("SET ANSI_WARNINGS ON");
                    }

                    status = true;
                }
            }
            catch(Exception e)
            {
                status = false;
                // Only the exception text is recorded; the caller must check the returned false,
                // since ErrMsg is not cleared at the start of this method.
                ErrMsg = e.Message;
            }

            return status;
        }
            #endregion

        #region Aktualizacja produktów
        /// <param name="_stan">Stan do aktualizacji</param>
        /// <param name="_magazynID">Id magazynu na którym ma być aktualizowany stan</param>
        /// <returns>Status wykonania true/false</returns>
        public bool A2sGTSSetStanWirtualny(decimal _stan, int _magazynID, int _IdProduktu)
        {
            // Sets the STAN quantity of one article in one warehouse, writing the value straight
            // into the SQL text. The result is true only when at least one row was changed.
            bool status = true;
            string sql = "";
                try
                {
                    using (var db = new WaproDataContext(conn))
                    {
                    db.Transaction = trans;
                    db.ExecuteCommand("SET ANSI_WARNINGS OFF");
                    try
                    {
                    // The format arguments come in the order stock, warehouse, article, so {1} is
                    // the warehouse and {2} is the article. The decimal goes through double and
                    // the invariant culture, so the decimal point is always '.'; for example,
                    // 12.50m becomes '12.5'. The number is quoted, and the server converts the
                    // string to the column type.
                    sql = string.Format("UPDATE ARTYKUL SET STAN ='{0}' WHERE ID_ARTYKULU ={2} and ID_MAGAZYNU ={1}", ((double)_stan).ToString(System.Globalization.CultureInfo.InvariantCulture), _magazynID, _IdProduktu);

                        // ExecuteCommand returns the affected row count. Zero means no row has
                        // this article and warehouse pair, which is reported as a failure.
                        if (db.ExecuteCommand(sql) > 0)
                        {
                            status = true;
                            // On success ErrMsg is set to "OK", overwriting any earlier message.
                            this.ErrMsg = "OK";
                        }
                        else
                        {
                            status = false;
                            this.ErrMsg = "Błąd podczas aktualizacji stanu na magazynie Wirtualnym (EMO)";
                        }

                    }
                    finally
                    {
                        db.ExecuteCommand("SET ANSI_WARNINGS ON");
                    }
                    }
                }
            catch (Exception e)
                {
                   // The exception text replaces both "OK" and the row-count message, so ErrMsg
                   // always describes the last failure.
                   this.ErrMsg = e.Message;
                   status = false;
                }

            return status;
        }

        /// <param name="_IdProduktu">Id produktu w tabeli ARTYKUL</param>
        /// <param name="_magazynID">Id Magazynu, dla którego aktualizujemy dane</param>
        /// <param name="_NazwaProducenta">Producent - Nazwa</param>
        /// <param name="_producentID">Producent - Id</param>
        public bool A2sGTSetProducent(int _IdProduktu, int _magazynID, string _NazwaProducenta, int _producentID)
        {
            // Writes the producer name and producer id for one article in one warehouse,
            // succeeding only when at least one row was updated.
            bool status = true;
            string sql = "";
                try
                {
                    using (var db = new WaproDataContext(conn))
                    {
                    db.Transaction = trans;
                    db.ExecuteCommand("SET ANSI_WARNINGS OFF");
                    try
                    {


                    // Single quotes in the name are doubled, so A'B is written as 'A''B' inside
                    // the literal. A null name throws on Replace and is reported through the
                    // catch. The producer id is quoted, and the server converts it to the column
                    // type.
                    sql = string.Format("UPDATE ARTYKUL SET PRODUCENT = '{0}', ID_PRODUCENTA = '{1}' WHERE ID_ARTYKULU= {2} and ID_MAGAZYNU={3}", _NazwaProducenta.Replace("'","''"), _producentID, _IdProduktu, _magazynID);

                    if (db.ExecuteCommand(sql) > 0)
                    {
                        status = true;
                        this.ErrMsg = "OK";
                    }
                    else
                    {
                        status = false;
                        this.ErrMsg = "Błąd podczas aktualizacji producenta do produktu na magazynie Wirtualnym / Głównym";
                    }

                    }
                    finally
                    {
                        db.ExecuteCommand("SET ANSI_WARNINGS ON");
                    }
                    // The status from the row-count check is returned, so the method returns
                    // false when no row was updated, with ErrMsg carrying the error text.
                    }
                }
            catch (Exception e)
                {
                   this.ErrMsg = e.Message;
                   status = false;
                }

            return status;
        }

        /// <summary>
        /// Sets the preferred supplier id. All three values are integers and are formatted straight
        /// into the text.
        /// </summary>
        public bool A2sGTSetDostawca(int _IdProduktu, int _magazynID, int _dostawcaID)
        {
            bool status = true;

                try
                {
                    using (var db = new WaproDataContext(conn))
                    {

                    db.Transaction = trans;
                    db.ExecuteCommand("SET ANSI_WARNINGS OFF");
                    try
                    {
                    string sql = string.Empty;

                    // Argument order is article, warehouse, supplier, so {2}, the supplier,
                    // appears first in the SET clause, and {0} and {1} appear in the WHERE clause.
                    sql = string.Format("UPDATE ARTYKUL SET ID_DOSTAWCY_PREFEROWANEGO ={2} WHERE ID_ARTYKULU={0} and ID_MAGAZYNU={1}", _IdProduktu, _magazynID, _dostawcaID);

                    // The affected row count is ignored here, so an unknown article or warehouse
                    // still yields true.
                    db.ExecuteCommand(sql);

                    db.SubmitChanges();

                    }
                    finally
                    {
                        db.ExecuteCommand("SET ANSI_WARNINGS ON");
                    }
                    status = true;
                    }
                }
            catch (Exception e)
                {
                    this.ErrMsg = e.Message;
                    status = false;
                }

            return status;

        }

        /// <summary>
        /// Stores the net purchase price and a gross price computed from it and the VAT percentage.
        /// </summary>
        public bool A2sGTSetCenaZakupu(int _IdProduktu, int _magazynID, decimal _cenaZakupu, decimal _vat)
        {
            bool status = true;
                try
                {
                    using (var db = new WaproDataContext(conn))
                    {
                    db.Transaction = trans;
                    db.ExecuteCommand("SET ANSI_WARNINGS OFF");
                    try
                    {


                    decimal CenaZakBrutto = new decimal();
                    CenaZakBrutto = 0;

                    // The VAT is a percentage, not a fraction, and the decimal result is not
                    // rounded. For example, 100 at 23 gives 100 * 1.23 = 123.00, and 10.99 at 23
                    // gives 13.5177. Passing 0.23 by mistake would give 100.23.
                    CenaZakBrutto = _cenaZakupu * (1 + (_vat / 100));

                    // decimal.ToString() uses the current culture and writes no group separators.
                    // Replacing ',' with '.' turns output such as "123,00" from a comma-decimal
                    // culture into "123.00" for the SQL text.
                    string CenaZakNettoString = _cenaZakupu.ToString().Replace(',', '.');
                    string CenaZakBruttoString = CenaZakBrutto.ToString().Replace(',', '.');

                    string sql = string.Empty;

                    // Both prices go in as quoted strings that the server converts. The article id
                    // and warehouse id are formatted in as integers.
                    sql = String.Format("UPDATE ARTYKUL SET CENA_ZAKUPU_NETTO = '{0}' , CENA_ZAKUPU_BRUTTO = '{1}' WHERE ID_ARTYKULU = {2} and ID_MAGAZYNU = {3}",CenaZakNettoString, CenaZakBruttoString, _IdProduktu, _magazynID);

                    // As in the supplier update, the affected row count is not checked, so the
                    // method returns true even when no row matched.
                    db.ExecuteCommand(sql);

                    db.SubmitChanges();

                    }
                    finally
                    {
                        db.ExecuteCommand("SET ANSI_WARNINGS ON");
                    }
                    status = true;
                    }
                }
            catch (Exception e)
                {
                    this.ErrMsg = e.Message;
                    status = false;
                }

            return status;
        }

        /// <summary>
        /// Writes the CN code into KOD_CN and the GTU code into RODZAJ_TRANSAKCJI_HANDLOWEJ for one
        /// article in one warehouse. ErrMsg is cleared first, so it ends up holding "OK", the
        /// row-count message or the exception text from this call.
        /// </summary>
        public bool A2sGTSetDodatkoweKody(int _IdProduktu, int _magazynID, string PKWiUCode, string GTUJPKCode, string CNCode)
        {
            ErrMsg = string.Empty;
            bool status = true;
                try
                {
                    using (var db = new WaproDataContext(conn))
                    {
                    db.Transaction = trans;
                    // The command timeout for this context is raised to 500 seconds. This method
                    // does not change ANSI_WARNINGS, so it runs under whatever setting the session
                    // currently has.
                    db.CommandTimeout = 500;

                    // All four placeholders are bound as parameters by ExecuteCommand, not
                    // formatted into the text.
                    string sql = "Update [dbo].[ARTYKUL] set KOD_CN = {0}, RODZAJ_TRANSAKCJI_HANDLOWEJ = {1}  where ID_ARTYKULU = {2} and [ID_MAGAZYNU] = {3}";
                    // Null codes are stored as empty strings. Success requires at least one
                    // affected row.
                    if (db.ExecuteCommand(sql, CNCode ?? string.Empty, GTUJPKCode ?? string.Empty, _IdProduktu, _magazynID) > 0)
                    {
                        status = true;
                        this.ErrMsg = "OK";
                    }
                    else
                    {
                        status = false;
                        this.ErrMsg = "Błąd podczas aktualizacji kodów CN oraz GTU w bazie danych WFMAG";
                    }
                    
                    }
                }
            catch (Exception e)
                {
                    this.ErrMsg = e.Message;
                    status = false;
                }
            return status;
        }

        /// <summary>
        /// Writes one VAT rate id into both the purchase and the sales VAT columns. It clears
        /// ErrMsg first and succeeds only when a row was changed.
        /// </summary>
        public bool A2sGTSetStawkaVAT(int _IdProduktu, int _magazynID, int _idStawkiVAT)
        {
            ErrMsg = string.Empty;
            bool status = true;

                try
                {
                    using (var db = new WaproDataContext(conn))
                    {

                    db.Transaction = trans;
                    db.CommandTimeout = 500;

                    // The same argument fills both columns, but only VAT_SPRZEDAZY is quoted. For
                    // example, rate 5, article 100 and warehouse 1 give "set VAT_ZAKUPU = 5,
                    // VAT_SPRZEDAZY = '5' where ID_ARTYKULU = 100 and [ID_MAGAZYNU] = 1". The
                    // insert method also stores both VAT columns as strings through ToString.
                    string sql = string.Format("Update [dbo].[ARTYKUL] set VAT_ZAKUPU = {0}, VAT_SPRZEDAZY = '{0}'  where ID_ARTYKULU = {1} and [ID_MAGAZYNU] = {2}", _idStawkiVAT, _IdProduktu, _magazynID);
                    if (db.ExecuteCommand(sql) > 0)
                    {
                        status = true;
                        this.ErrMsg = "OK";
                    }
                    else
                    {
                        status = false;
                        this.ErrMsg = "Błąd podczas aktualizacji stawki VAT do produktu w bazie danych WFMAG";
                    }

                }
                    }
            catch (Exception e)
                {
                    this.ErrMsg = e.Message;
                    status = false;
                }
            return status;
        }
            #endregion
            #region Operacje na produktach - działania Wfmag u Klienta
        /// <param name="_NumerNaMagazynie">Numer Na Magazynie pobrany za pomocą sys.IdentityTw</param>
        /// <param name="_MagazynID">Id Magazynu na którym tworzymy rekord</param>
        public bool A2sGTDodajRekordNaMagazyn(int _NumerNaMagazynie, int _MagazynID, ref int _produktNowyIdMagazynGlowny, int _ID_ARTYKULU_PROD)
        {
            // Used as PRZELICZNIK_PROD on insert. The update method writes the same literal 1.
            int productDivisor = 1;
            bool status = true;
                try
                {
                // The new article id is fetched first, on the same connection and transaction, and
                // is written to the ref argument at once. The caller therefore sees this id even
                // when a later step fails, for example when the symbol is too long.
                _produktNowyIdMagazynGlowny = sys.IdentityTw(conn, trans);

                // An id of zero or less ends the method with false and leaves ErrMsg as it was, so
                // the caller gets no message for this case.
                if (_produktNowyIdMagazynGlowny > 0)
                {
                    using (var db = new WaproDataContext(conn))
                    {
                        db.Transaction = trans;
                        db.ExecuteCommand("SET ANSI_WARNINGS OFF");
                        try
                        {
                        string name = string.Empty;
                        string name2 = string.Empty;

                        // Names over 40 characters are split at a word boundary into NAZWA and
                        // NAZWA2, and both parts end with a space. For example, a 48-character
                        // name made of words of 10, 10, 10, 10 and 4 letters is cut after 40
                        // characters in the fourth word. NAZWA gets the first three words, and
                        // NAZWA2 gets the fourth and fifth.
                        if (this.Tw_nazwa.Length > 40)
                        {
                            int counter = 0;
                            string[] n1 = this.Tw_nazwa.Substring(0, 40).Split(new char[] { ' ' });
                            string[] n2 = this.Tw_nazwa.Split(new char[] { ' ' });

                            // The last piece of the 40-character prefix is always dropped because
                            // it may be a cut word. If the 41st character is a space, a complete
                            // word still moves to NAZWA2. If the first 40 characters hold no
                            // space, NAZWA stays empty and NAZWA2 gets the whole name.
                            for (int i = 0; i < n1.Length - 1; i++)
                            {
                                name += string.Format("{0} ", n1[i]);
                                counter++;
                            }

                            // The words kept from the prefix are the same as the leading words of
                            // the full split. Starting at index counter therefore continues with
                            // the first word not already in NAZWA.
                            for (int i = 0; i < n2.Length; i++)
                            {
                                if (i >= counter)
                                {
                                    name2 += string.Format("{0} ", n2[i]);
                                }
                            }
                        }
                        else
                        {
                            // A name of up to 40 characters is stored whole, and NAZWA2 stays
                            // empty.
                            name = this.Tw_nazwa;
                        }

                        // Symbols over 20 characters are rejected only after the name has been
                        // split, and before any write. The new id has already been taken at that
                        // point. The finally block switches ANSI_WARNINGS back on after this return.
                        if (this.Tw_symbol.Length > 20)
                        {
                            this.ErrMsg = string.Format("SKU *{0}* zawiera zbyt duża ilosć znaków : {1}. Maksymalna ilość to 20.", this.Tw_symbol, this.Tw_symbol.Length);

                            return false;
                        }

                        // Builds the new row with zero stock and reserved or ordered quantities
                        // and a fresh GUID, and with country PL. The full name goes into
                        // NAZWA_ORYG and NAZWA_INTRASTAT, and Tw_symbol goes into both
                        // INDEKS_KATALOGOWY and INDEKS_PRODUCENTA. ID_ARTYKULU_PROD points to the
                        // row itself when 0 is passed: new id 1234 with 0 gives 1234, while 55
                        // gives 55.
                        var artykul = new ARTYKUL84()
                        {
                            ID_ARTYKULU = _produktNowyIdMagazynGlowny,
                            ID_MAGAZYNU = new decimal?(_MagazynID),
                            ID_ARTYKULU_PROD = new decimal?((_ID_ARTYKULU_PROD == 0 ? _produktNowyIdMagazynGlowny : _ID_ARTYKULU_PROD)),
                            ID_KATEGORII = new decimal?(tw_IdKategorii),
                            ID_KATEGORII_TREE = new decimal?(Tw_IdKategoriiTree),
                            ID_CENY_DOM = new decimal?(tw_IdCenyDom),
                            ID_JEDNOSTKI = new decimal?(tw_IdJednostki),
                            ILOSC_EDYTOWANA = 0,
                            ZAMOWIONO = 0,
                            DO_REZERWACJI = 0,
                            ZAREZERWOWANO = 0,
                            OD_DOSTAWCOW = 0,
                            DO_ODBIORCOW = 0,
                            PLU = 0,
                            OPIS = this.Tw_charakter,
                            STAN_MINIMALNY = 0,
                            STAN_MAKSYMALNY = 0,
                            CERTYFIKAT = (byte)0,
                            DATA_CERTYFIKATU = 0,
                            POKAZUJ_OSTRZEZENIE = (byte)0,
                            FLAGA_STANU = (byte)0,
                            PRZELICZNIK_PROD = productDivisor,
                            ILOSC_PROD = 0,
                            WAGA = this.Tw_masa,
                            WYMIAR_G = 0,
                            WYMIAR_S = 0,
                            WYMIAR_W = 0,
                            NAZWA = name,
                            NAZWA2 = name2,
                            NAZWA_ORYG = this.Tw_nazwa,
                            STAN = 0,
                            RODZAJ = tw_RodzajSlownie,
                            VAT_ZAKUPU = this.Tw_idvatzak.ToString(),
                            VAT_SPRZEDAZY = this.Tw_idvatsp.ToString(),
                            INDEKS_KATALOGOWY = this.Tw_symbol,
                            INDEKS_HANDLOWY = this.Tw_dostsymbol,
                            INDEKS_PRODUCENTA = this.Tw_symbol,
                            CENA_ZAKUPU_NETTO = new decimal?(tw_cena_zakupu_netto),
                            CENA_ZAKUPU_BRUTTO = new decimal?(tw_cena_zakupu_brutto),
                            C_ZAKUPU_NETTO_WAL = 0,
                            C_ZAKUPU_BRUTTO_WAL = 0,
                            AKT_CEN_PRZY_DOSTAWIE = (byte)1,
                            PODLEGA_RABATOWANIU = (byte)1,
                            PROMOCJA_DO = 0,
                            PROMOCJA_OD = 0,
                            PROMOCJA_RABAT = (byte)0,
                            ZABLOKOWANY = (byte)0,
                            WYLACZ_CENY_IND = "0",
                            ID_OPAKOWANIA_REF = 0,
                            CENA_B_KGO = 0,
                            CENA_N_KGO = 0,
                            JEST_ZDJECIE = (byte)0,
                            AKTYWNY_DLA_SYS_ZEW = 1,
                            MIN_NARZUT = 0,
                            WYMUSZAJ_DOSTAWY = (byte)0,
                            ID_FPROM = 0,
                            PRG_ILOSC = 0,
                            PRG_LOJAL = (byte)0,
                            KOD_KRESKOWY = "",
                            NAZWA_INTRASTAT = this.Tw_nazwa,
                            GUID_ARTYKUL = new Guid?(Guid.NewGuid()),
                            WYROZNIK = tw_Wyroznik,
                            SWWKU = this.Tw_sww,
                            PKWIU = this.Tw_pkwiu,
                            MARZOWY = (byte)0,
                            CENA_PROMOCJI_B = 0,
                            CENA_PROMOCJI_N = 0,
                            KRAJ_POCHODZENIA = "PL",
                        };

                        db.ARTYKUL84s.InsertOnSubmit(artykul);
                        
                        // SubmitChanges sends the queued INSERT inside the shared transaction. It
                        // becomes permanent only when the caller commits.
                        db.SubmitChanges();
                        }
                        finally
                        {
                            db.ExecuteCommand("SET ANSI_WARNINGS ON");
                        }
                    }
                          
                    // Reached only when the insert completed, because a failed insert throws to
                    // the catch instead.
                    status = true;
                }
                else
                {
                    // The new id was not usable, so nothing is inserted and the ref argument keeps
                    // that value.
                    status = false;
                }
                }
            catch (Exception e)
                {
                    this.ErrMsg = e.Message;
                    status = false;
                }

            return status;
        }

        /// <param name="_NumerNaMagazynie">Id produktu do edycji na magazynie</param>
        /// <param name="_MagazynID">Id Magazynu, dla którego aktualizujemy dane</param>
        public bool A2sGTAktualizujRekordNaMagazyn(int _NumerNaMagazynie, int _MagazynID)
        {
            // Rewrites an existing row, found by _NumerNaMagazynie and _MagazynID, from the
            // object's Tw_ properties. It leaves the stock, reserved and ordered quantities as
            // they are.
            bool status = true;
                try
                {
    
                    using (var db = new WaproDataContext(conn))
                    {
                        db.Transaction = trans;
                        db.ExecuteCommand("SET ANSI_WARNINGS OFF");
                        try
                        {
                    string name = string.Empty;
                    string name2 = string.Empty;

                    // This splits the name the same way as the insert method, so NAZWA and NAZWA2
                    // match between the two paths. A change to one split should be made in both.
                    if (this.Tw_nazwa.Length > 40)
                    {
                        int counter = 0;
                        string[] n1 = this.Tw_nazwa.Substring(0, 40).Split(new char[] { ' ' });
                        string[] n2 = this.Tw_nazwa.Split(new char[] { ' ' });

                        for (int i = 0; i < n1.Length - 1; i++)
                        {
                            name += string.Format("{0} ", n1[i]);
                            counter++;
                        }

                        for (int i = 0; i < n2.Length; i++)
                        {
                            if (i >= counter)
                            {
                                name2 += string.Format("{0} ", n2[i]);
                            }
                        }
                    }
                    else
                    {
                        name = this.Tw_nazwa;
                    }

                    // Unlike the insert method, no id has been taken at this point. The finally
                    // block still switches ANSI_WARNINGS back on after this early return.
                    if (this.Tw_symbol.Length > 20)
                    {
                        this.ErrMsg = string.Format("SKU *{0}* zawiera zbyt duża ilosć znaków : {1}. Maksymalna ilość to 20.", this.Tw_symbol, this.Tw_symbol.Length);

                        return false;
                    }

                    // Every placeholder is bound as a parameter by ExecuteCommand. {8} is used
                    // twice, for NAZWA_ORYG and NAZWA_INTRASTAT, and {13} (Tw_dostsymbol) fills
                    // both INDEKS_HANDLOWY and INDEKS_PRODUCENTA. On insert, INDEKS_PRODUCENTA
                    // takes Tw_symbol instead, so the two paths store different producer indexes.
                    // Stock, reserved and ordered quantities are left as they are; GUID_ARTYKUL is
                    // replaced on every update.
                    string sql = @"
                        UPDATE ARTYKUL SET
                            ID_KATEGORII         = {0},
                            ID_KATEGORII_TREE    = {1},
                            ID_CENY_DOM          = {2},
                            ID_JEDNOSTKI         = {3},
                            ILOSC_EDYTOWANA      = 0,
                            PLU                  = 0,
                            OPIS                 = {4},
                            STAN_MINIMALNY       = 0,
                            STAN_MAKSYMALNY      = 0,
                            CERTYFIKAT           = 0,
                            DATA_CERTYFIKATU     = 0,
                            POKAZUJ_OSTRZEZENIE  = 0,
                            FLAGA_STANU          = 0,
                            PRZELICZNIK_PROD     = 1,
                            ILOSC_PROD           = 0,
                            WAGA                 = {5},
                            WYMIAR_G             = 0,
                            WYMIAR_S             = 0,
                            WYMIAR_W             = 0,
                            NAZWA                = {6},
                            NAZWA2               = {7},
                            NAZWA_ORYG           = {8},
                            RODZAJ               = {9},
                            VAT_ZAKUPU           = {10},
                            VAT_SPRZEDAZY        = {11},
                            INDEKS_KATALOGOWY    = {12},
                            INDEKS_HANDLOWY      = {13},
                            INDEKS_PRODUCENTA    = {13},
                            CENA_ZAKUPU_NETTO    = {14},
                            CENA_ZAKUPU_BRUTTO   = {15},
                            C_ZAKUPU_NETTO_WAL   = 0,
                            C_ZAKUPU_BRUTTO_WAL  = 0,
                            AKT_CEN_PRZY_DOSTAWIE = 1,
                            PODLEGA_RABATOWANIU  = 1,
                            PROMOCJA_DO          = 0,
                            PROMOCJA_OD          = 0,
                            PROMOCJA_RABAT       = 0,
                            ZABLOKOWANY          = 0,
                            WYLACZ_CENY_IND      = '0',
                            ID_OPAKOWANIA_REF    = 0,
                            CENA_B_KGO           = 0,
                            CENA_N_KGO           = 0,
                            JEST_ZDJECIE         = 0,
                            AKTYWNY_DLA_SYS_ZEW  = 1,
                            MIN_NARZUT           = 0,
                            WYMUSZAJ_DOSTAWY     = 0,
                            ID_FPROM             = 0,
                            PRG_ILOSC            = 0,
                            PRG_LOJAL            = 0,
                            KOD_KRESKOWY         = '',
                            NAZWA_INTRASTAT      = {8},
                            GUID_ARTYKUL         = {16},
                            WYROZNIK             = {17},
                            SWWKU                = {18},
                            PKWIU                = {19},
                            MARZOWY              = 0,
                            CENA_PROMOCJI_B      = 0,
                            CENA_PROMOCJI_N      = 0,
                            KRAJ_POCHODZENIA     = 'PL'
                        WHERE ID_ARTYKULU = {20} AND ID_MAGAZYNU = {21}";
                    // The affected row count is ignored, so the method returns true even when no
                    // row has this article and warehouse pair. Each call stores a new GUID.
                    db.ExecuteCommand(sql,
                        tw_IdKategorii,
                        Tw_IdKategoriiTree,
                        tw_IdCenyDom,
                        tw_IdJednostki,
                        this.Tw_charakter,
                        this.Tw_masa,
                        name,
                        name2,
                        this.Tw_nazwa,
                        this.tw_RodzajSlownie,
                        this.Tw_idvatzak.ToString(),
                        this.Tw_idvatsp.ToString(),
                        this.Tw_symbol,
                        this.Tw_dostsymbol,
                        this.tw_cena_zakupu_netto,
                        this.tw_cena_zakupu_brutto,
                        Guid.NewGuid(),
                        this.tw_Wyroznik,
                        this.Tw_sww,
                        this.Tw_pkwiu,
                        _NumerNaMagazynie,
                        _MagazynID
                        );

                        }
                        finally
                        {
                            db.ExecuteCommand("SET ANSI_WARNINGS ON");
                        }
                    }
                }
            catch (Exception e)
                {
                    // Every failure in this method, including a missing Tw_nazwa or Tw_symbol,
                    // arrives here as an exception, and its text is placed in ErrMsg.
                    this.ErrMsg = e.Message;
                    status = false;
                }

            // Returns true unless an exception was caught. The symbol-length check has already
            // returned false on its own.
            return status;
        }
        
        #endregion
        #endregion
    }

}
