/*
 * Creates and updates product rows (ARTYKUL) and their barcodes through a LINQ to SQL
 * WaproDataContext that each method opens on the shared conn and enlists in the shared trans, so
 * every write joins the caller's transaction and nothing here commits it. Every method turns
 * ANSI_WARNINGS off before its statements and back on in a finally block, which also runs on early
 * returns. Exceptions are caught inside each method and turned into a false or -1 result, mostly
 * with the message left in ErrMsg. New rows are built either from this object's Tw_ and tw_ fields
 * or by copying an existing virtual-warehouse row into the main warehouse. Names longer than 40
 * characters are split into NAZWA and NAZWA2 by the same word-boundary rule in two places.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using subiekt_api.pro;

namespace erp_api.wapro.produkt
{
    public partial class produkty : Produkt
    {

        /// <summary>
        /// Copies the row with ID_ARTYKULU _NumerNaMagaznieWirtualnym in warehouse
        /// _MagazynEmoWirtualny into warehouse _MagazynGlowny under a new id. Names, VAT, indexes,
        /// purchase prices, barcode and similar descriptive fields come from the source. Stock and
        /// order counters, category ids and promotion fields are reset to 0, and ID_ARTYKULU_PROD
        /// points back at the source id. Returns false with ErrMsg set if the source row is missing
        /// or anything throws.
        /// </summary>
        public bool SeltatorGTDodajRekordNaGlownyMagazyn( int _NumerNaMagaznieWirtualnym, int _MagazynEmoWirtualny, int _MagazynGlowny, ref int _produktNowyIdMagazynGlowny )
        {
            int tw_iloscwopak = 1;
            bool _retVal = true;
            try
            {
                // The new id comes from sys.IdentityTw on the same connection and transaction. It
                // is written to the ref argument before the insert, so the caller sees it even
                // when the source is missing or the copy later fails.
                int _idMax = sys.IdentityTw(conn, trans);
                _produktNowyIdMagazynGlowny = _idMax;
                using( WaproDataContext wapro = new WaproDataContext( conn ) )
                {
                    // Enlists the context in the class's shared transaction, so SubmitChanges
                    // below runs inside it.
                    wapro.Transaction = trans;
                    // With ANSI_WARNINGS OFF, SQL Server truncates strings that are too long for a
                    // column instead of failing the insert. It is switched back ON in the finally
                    // block, also after an error.
                    wapro.ExecuteCommand("SET ANSI_WARNINGS OFF");
                    try
                    {
                    // The two ids are bound as the parameters @p0 and @p1 in argument order. If
                    // several rows match, only the first is used.
                    var itemsToChange = wapro.ExecuteQuery<ARTYKUL84>("Select * from ARTYKUL Where ID_ARTYKULU=@p0 and ID_MAGAZYNU=@p1", _NumerNaMagaznieWirtualnym, _MagazynEmoWirtualny).ToList();
                    if (itemsToChange != null && itemsToChange.Count() > 0)
                    {
                        ARTYKUL84 ArtykulEMO = itemsToChange.FirstOrDefault();
                        // PRZELICZNIK_PROD is fixed at 1 through tw_iloscwopak, and each copy gets
                        // a freshly generated GUID_ARTYKUL.
                        ARTYKUL84 _new_produkt = new ARTYKUL84()
                           {
                               ID_ARTYKULU = _idMax,
                               ID_MAGAZYNU = _MagazynGlowny,
                               ID_ARTYKULU_PROD = ArtykulEMO.ID_ARTYKULU,
                               ID_KATEGORII = 0,
                               ID_KATEGORII_TREE = 0,
                               ID_CENY_DOM = ArtykulEMO.ID_CENY_DOM,
                               ID_JEDNOSTKI = ArtykulEMO.ID_JEDNOSTKI,
                               ILOSC_EDYTOWANA = 0,
                               ZAMOWIONO = 0,
                               DO_REZERWACJI = 0,
                               ZAREZERWOWANO = 0,
                               OD_DOSTAWCOW = 0,
                               DO_ODBIORCOW = 0,
                               PLU = 0,
                               OPIS = ArtykulEMO.OPIS,
                               STAN_MINIMALNY = 0,
                               STAN_MAKSYMALNY = 0,
                               CERTYFIKAT = 0,
                               DATA_CERTYFIKATU = 0,
                               POKAZUJ_OSTRZEZENIE = 0,
                               FLAGA_STANU = 0,
                               PRZELICZNIK_PROD = tw_iloscwopak,
                               ILOSC_PROD = 0,
                               WAGA = 0,
                               WYMIAR_G = 0,
                               WYMIAR_S = 0,
                               WYMIAR_W = 0,
                               NAZWA = ArtykulEMO.NAZWA,
                               NAZWA2 = ArtykulEMO.NAZWA2,
                               NAZWA_ORYG = ArtykulEMO.NAZWA_ORYG,
                               STAN = 0,
                               RODZAJ = ArtykulEMO.RODZAJ,
                               VAT_ZAKUPU = ArtykulEMO.VAT_ZAKUPU,
                               VAT_SPRZEDAZY = ArtykulEMO.VAT_SPRZEDAZY,
                               INDEKS_KATALOGOWY = ArtykulEMO.INDEKS_KATALOGOWY,
                               INDEKS_HANDLOWY = ArtykulEMO.INDEKS_HANDLOWY,
                               CENA_ZAKUPU_NETTO = ArtykulEMO.CENA_ZAKUPU_NETTO,
                               CENA_ZAKUPU_BRUTTO = ArtykulEMO.CENA_ZAKUPU_BRUTTO,
                               C_ZAKUPU_NETTO_WAL = 0,
                               C_ZAKUPU_BRUTTO_WAL = 0,
                               AKT_CEN_PRZY_DOSTAWIE = 1,
                               PODLEGA_RABATOWANIU = 1,
                               PROMOCJA_DO = 0,
                               PROMOCJA_OD = 0,
                               PROMOCJA_RABAT = 0,
                               ZABLOKOWANY = 0,
                               WYLACZ_CENY_IND = ArtykulEMO.WYLACZ_CENY_IND,
                               ID_OPAKOWANIA_REF = 0,
                               CENA_B_KGO = 0,
                               CENA_N_KGO = 0,
                               JEST_ZDJECIE = 0,
                               AKTYWNY_DLA_SYS_ZEW = 1,
                               MIN_NARZUT = 0,
                               WYMUSZAJ_DOSTAWY = 0,
                               ID_FPROM = 0,
                               PRG_ILOSC = 0,
                               PRG_LOJAL = 0,
                               KOD_KRESKOWY = ArtykulEMO.KOD_KRESKOWY,
                               NAZWA_INTRASTAT = ArtykulEMO.NAZWA_INTRASTAT,
                               GUID_ARTYKUL = Guid.NewGuid(),
                               WYROZNIK = ArtykulEMO.WYROZNIK,
                               SWWKU = ArtykulEMO.SWWKU,
                               PKWIU = ArtykulEMO.PKWIU,
                               MARZOWY = 0,
                               CENA_PROMOCJI_B = 0,
                               CENA_PROMOCJI_N = 0,
                               KRAJ_POCHODZENIA = ArtykulEMO.KRAJ_POCHODZENIA,
                               INDEKS_PRODUCENTA = ArtykulEMO.INDEKS_PRODUCENTA,
                               KOD_CN = ArtykulEMO.KOD_CN
                           };
                        wapro.ARTYKUL84s.InsertOnSubmit( _new_produkt );
                        wapro.SubmitChanges();
                    }
                    else
                    {
                        // Returning here still runs the finally block, so ANSI_WARNINGS is
                        // restored. The ref id has already been set by this point.
                        ErrMsg = "Brak produktu do skopiowania.";
                        return false;
                    }

                    }
                    finally
                    {
                        wapro.ExecuteCommand("SET ANSI_WARNINGS ON");
                    }
                }
            }
            catch( Exception ex )
            {
                // Failures from sys.IdentityTw, which runs before the context is opened, also end
                // here.
                ErrMsg = ex.Message;
                _retVal = false;


            }
            return _retVal;
        }
        /// <summary>
        /// Returns the ID_CENY of the CENA row for FirmaId with the lowest KOLEJNOSC. Returns 0
        /// when the company has no such row and -1 when anything throws; ErrMsg is not touched.
        /// </summary>
        public int SeltatorGTPobierzIdCenaDomyslna()
        {
            int? _idCeny = 0;
            string qry = "";
            try
            {
                using (WaproDataContext wapro = new WaproDataContext(conn))
                {
                    wapro.Transaction = trans;
                    wapro.ExecuteCommand("SET ANSI_WARNINGS OFF");
                    try
                    {
                     qry = "SELECT TOP 1 ID_CENY from CENA where ID_FIRMY ={0} order by KOLEJNOSC";
                    // ExecuteQuery turns {0} into a query parameter, so FirmaId is not spliced
                    // into the SQL text.
                    var cena= wapro.ExecuteQuery<CENA>(qry, FirmaId).FirstOrDefault();
                    if(cena != null)
                    {
                        _idCeny = (int)cena.ID_CENY;
                    }
                    // The result is taken before the finally block resets ANSI_WARNINGS.
                    return (int)_idCeny;
                    }
                    finally
                    {
                        wapro.ExecuteCommand("SET ANSI_WARNINGS ON");
                    }
                }
            }
            catch( Exception )
            {
                return -1;
            }
        }

        /// <summary>
        /// Inserts this object as a new ARTYKUL row in warehouse _MagazynWirtualnyId under id
        /// Tw_id. When KopiujNaMagazyn is set, it also inserts a second row in _MagazynGlownyId
        /// under a fresh id, unless that warehouse already holds a row with the same
        /// INDEKS_KATALOGOWY. The inserted ids are reported through the two ref arguments. Returns
        /// false with ErrMsg when Tw_symbol is over 20 characters or the virtual insert throws.
        /// </summary>
        public bool SeltatorGTDodajProdukt( int _MagazynWirtualnyId, int _MagazynGlownyId, ref int _NumerNaMagazynieWirtualnym, ref int _NumerNaMagazynieGlownym)
        {
            int tw_iloscwopak = 1;
            bool _retVal = true;
            try
            {
                using( WaproDataContext wapro = new WaproDataContext( conn ) )
                {
                    wapro.Transaction = trans;
                    wapro.ExecuteCommand("SET ANSI_WARNINGS OFF");
                    try
                    {
                    String _new_nazwa = String.Empty;
                    String _new_nazwa2 = String.Empty;
                    // Names over 40 characters are split at the last space inside the first 40
                    // characters. Words fully within that prefix go to NAZWA and the rest to
                    // NAZWA2, each followed by a space. Example: the 42-character "Heavy duty
                    // copper power cable 3x2.5mm grey" is cut to "... 3x2.5mm gr". Six whole words
                    // give NAZWA "Heavy duty copper power cable 3x2.5mm " (38 characters), and
                    // NAZWA2 becomes "grey ".
                    if (this.Tw_nazwa.Length > 40)
                    {
                        int iloscWyrazenPoPodzieleniu = 0;
                        string[] stringSeparators = this.Tw_nazwa.Substring(0, 40).Split(' ');
                        string[] caloscstringSeparators = this.Tw_nazwa.Split(' ');
                        // The last fragment of the prefix is skipped because it may be a word cut
                        // at character 40. If the prefix has no space at all, NAZWA stays empty
                        // and the whole name lands in NAZWA2.
                        for (int i = 0; i < stringSeparators.Length - 1; i++)
                        {
                            _new_nazwa += String.Format("{0} ", stringSeparators[i]);
                            iloscWyrazenPoPodzieleniu++;
                        }
                        // Both splits use the same separator, so index iloscWyrazenPoPodzieleniu
                        // in the full split is the first word not already copied to NAZWA.
                        for (int i = 0; i < caloscstringSeparators.Length; i++)
                        {
                            if (i >= iloscWyrazenPoPodzieleniu)
                            {
                                _new_nazwa2 += String.Format("{0} ", caloscstringSeparators[i]);
                            }
                        }
                    }
                    else
                    {
                        _new_nazwa = this.Tw_nazwa;
                    }
                    // Checked after the name split but before any insert, so an over-long symbol
                    // writes nothing. A null Tw_nazwa or Tw_symbol throws and ends in the outer
                    // catch instead.
                    if( this.Tw_symbol.Length > 20 )
                    {
                        this.ErrMsg = string.Format( "SKU *{0}* zawiera zbyt duża ilosć znaków : {1}. Maksymalna ilość to 20.", this.Tw_symbol, this.Tw_symbol.Length );
                        return false;
                    }

                    // This row uses Tw_id both as its own id and as ID_ARTYKULU_PROD, leaves
                    // KOD_KRESKOWY empty and sets KRAJ_POCHODZENIA to "PL". It stores the full
                    // unsplit name in NAZWA_ORYG and NAZWA_INTRASTAT and keeps the VAT ids in
                    // their string form.
                    ARTYKUL8 _new_produkt = new ARTYKUL8()
                        {
                            ID_ARTYKULU = this.Tw_id,
                            ID_MAGAZYNU = _MagazynWirtualnyId,
                            ID_ARTYKULU_PROD = this.Tw_id,
                            ID_KATEGORII = tw_IdKategorii,
                            ID_KATEGORII_TREE = Tw_IdKategoriiTree,
                            ID_CENY_DOM = tw_IdCenyDom,
                            ID_JEDNOSTKI = tw_IdJednostki,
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
                            CERTYFIKAT = 0,
                            DATA_CERTYFIKATU = 0,
                            POKAZUJ_OSTRZEZENIE = 0,
                            FLAGA_STANU = 0,
                            PRZELICZNIK_PROD = tw_iloscwopak,
                            ILOSC_PROD = 0,
                            WAGA = this.Tw_masa,
                            WYMIAR_G = 0,
                            WYMIAR_S = 0,
                            WYMIAR_W = 0,
                            NAZWA = _new_nazwa,
                            NAZWA2 = _new_nazwa2,
                            NAZWA_ORYG = Tw_nazwa,
                            STAN = 0,
                            RODZAJ = tw_RodzajSlownie,
                            VAT_ZAKUPU = this.Tw_idvatzak.ToString(),
                            VAT_SPRZEDAZY = this.Tw_idvatsp.ToString(),
                            INDEKS_KATALOGOWY = this.Tw_symbol,
                            INDEKS_HANDLOWY = this.Tw_dostsymbol,
                            CENA_ZAKUPU_NETTO = (tw_cena_zakupu_netto),
                            CENA_ZAKUPU_BRUTTO = (tw_cena_zakupu_brutto),
                            C_ZAKUPU_NETTO_WAL = 0,
                            C_ZAKUPU_BRUTTO_WAL = 0,
                            AKT_CEN_PRZY_DOSTAWIE = 1,
                            PODLEGA_RABATOWANIU = 1,
                            PROMOCJA_DO = 0,
                            PROMOCJA_OD = 0,
                            PROMOCJA_RABAT = 0,
                            ZABLOKOWANY = 0,
                            WYLACZ_CENY_IND = "0",
                            ID_OPAKOWANIA_REF = 0,
                            CENA_B_KGO = 0,
                            CENA_N_KGO = 0,
                            JEST_ZDJECIE = 0,
                            AKTYWNY_DLA_SYS_ZEW = 1,
                            MIN_NARZUT = 0,
                            WYMUSZAJ_DOSTAWY = 0,
                            ID_FPROM = 0,
                            PRG_ILOSC = 0,
                            PRG_LOJAL = 0,
                            KOD_KRESKOWY = "",
                            NAZWA_INTRASTAT = this.Tw_nazwa,
                            GUID_ARTYKUL = Guid.NewGuid(),
                            WYROZNIK = tw_Wyroznik,
                            SWWKU = this.Tw_sww,
                            PKWIU = this.Tw_pkwiu,
                            MARZOWY = 0,
                            CENA_PROMOCJI_B = 0,
                            CENA_PROMOCJI_N = 0,
                            KRAJ_POCHODZENIA = "PL",
                        };
                    wapro.ARTYKUL8s.InsertOnSubmit( _new_produkt );
                    wapro.SubmitChanges();
                    // Reads back ID_ARTYKULU from the entity after SubmitChanges and reports it
                    // through _NumerNaMagazynieWirtualnym.
                    this.Tw_id = (int)_new_produkt.ID_ARTYKULU;
                    _NumerNaMagazynieWirtualnym = this.Tw_id;

                    if (KopiujNaMagazyn)
                    {
                        // Any exception from the main-warehouse copy is caught and discarded. The
                        // method then still returns true, and _NumerNaMagazynieGlownym keeps the
                        // value the caller passed in.
                        try
                        {
                            // The existence check is by INDEKS_KATALOGOWY within the main
                            // warehouse only. When a match exists, nothing is inserted and the ref
                            // argument is left unchanged.
                            if (wapro.ARTYKUL8s.Where(a => a.INDEKS_KATALOGOWY == this.Tw_symbol && a.ID_MAGAZYNU == _MagazynGlownyId).Count() == 0)
                            {
                                int _idGlowny = sys.IdentityTw(conn, trans);
                                // Unlike the virtual row, this one takes a fresh id from
                                // sys.IdentityTw, points ID_ARTYKULU_PROD at itself and carries
                                // Tw_kodtowaru as its barcode.
                                ARTYKUL8 _new_produktGlowny = new ARTYKUL8()
                                    {
                                        ID_ARTYKULU = _idGlowny,
                                        ID_MAGAZYNU = _MagazynGlownyId,
                                        ID_ARTYKULU_PROD = _idGlowny,
                                        ID_KATEGORII = tw_IdKategorii,
                                        ID_KATEGORII_TREE = Tw_IdKategoriiTree,
                                        ID_CENY_DOM = tw_IdCenyDom,
                                        ID_JEDNOSTKI = tw_IdJednostki,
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
                                        CERTYFIKAT = 0,
                                        DATA_CERTYFIKATU = 0,
                                        POKAZUJ_OSTRZEZENIE = 0,
                                        FLAGA_STANU = 0,
                                        PRZELICZNIK_PROD = tw_iloscwopak,
                                        ILOSC_PROD = 0,
                                        WAGA = this.Tw_masa,
                                        WYMIAR_G = 0,
                                        WYMIAR_S = 0,
                                        WYMIAR_W = 0,
                                        NAZWA = _new_nazwa,
                                        NAZWA2 = _new_nazwa2,
                                        NAZWA_ORYG = Tw_nazwa,
                                        STAN = 0,
                                        RODZAJ = tw_RodzajSlownie,
                                        VAT_ZAKUPU = this.Tw_idvatzak.ToString(),
                                        VAT_SPRZEDAZY = this.Tw_idvatsp.ToString(),
                                        INDEKS_KATALOGOWY = this.Tw_symbol,
                                        INDEKS_HANDLOWY = this.Tw_dostsymbol,
                                        CENA_ZAKUPU_NETTO = (tw_cena_zakupu_netto),
                                        CENA_ZAKUPU_BRUTTO = (tw_cena_zakupu_brutto),
                                        C_ZAKUPU_NETTO_WAL = 0,
                                        C_ZAKUPU_BRUTTO_WAL = 0,
                                        AKT_CEN_PRZY_DOSTAWIE = 1,
                                        PODLEGA_RABATOWANIU = 1,
                                        PROMOCJA_DO = 0,
                                        PROMOCJA_OD = 0,
                                        PROMOCJA_RABAT = 0,
                                        ZABLOKOWANY = 0,
                                        WYLACZ_CENY_IND = "0",
                                        ID_OPAKOWANIA_REF = 0,
                                        CENA_B_KGO = 0,
                                        CENA_N_KGO = 0,
                                        JEST_ZDJECIE = 0,
                                        AKTYWNY_DLA_SYS_ZEW = 1,
                                        MIN_NARZUT = 0,
                                        WYMUSZAJ_DOSTAWY = 0,
                                        ID_FPROM = 0,
                                        PRG_ILOSC = 0,
                                        PRG_LOJAL = 0,
                                        KOD_KRESKOWY = this.Tw_kodtowaru,
                                        NAZWA_INTRASTAT = this.Tw_nazwa,
                                        GUID_ARTYKUL = Guid.NewGuid(),
                                        WYROZNIK = tw_Wyroznik,
                                        SWWKU = this.Tw_sww,
                                        PKWIU = this.Tw_pkwiu,
                                        MARZOWY = 0,
                                        CENA_PROMOCJI_B = 0,
                                        CENA_PROMOCJI_N = 0,
                                        KRAJ_POCHODZENIA = "PL"
                                    };
                                wapro.ARTYKUL8s.InsertOnSubmit(_new_produktGlowny);
                                wapro.SubmitChanges();
                                // Tw_id is overwritten with the main-warehouse id, so after a copy
                                // this object refers to the main row rather than the virtual one.
                                this.Tw_id = (int)_new_produktGlowny.ID_ARTYKULU;
                                _NumerNaMagazynieGlownym = this.Tw_id;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    }
                    finally
                    {
                        wapro.ExecuteCommand("SET ANSI_WARNINGS ON");
                    }
                }
            }
            catch( Exception ex )
            {
                _retVal = false;
                ErrMsg = ex.Message;
            }
            return _retVal;
        }

        /// <summary>
        /// Adds _kodKreskowy to the KOD_KRESKOWY table for the article in the given warehouse,
        /// unless the identical code is already listed there. It also writes the code to the
        /// article's own KOD_KRESKOWY column. Both changes are saved by one SubmitChanges inside
        /// the shared transaction.
        /// </summary>
        public bool SeltatorGTDodajKodKreskowy( string _kodKreskowy, int _magazynID, int _IdProduktu )
        {
            int konvertJedn = 1;
            bool _retVal = true;
            string qry = "";
            bool IsEqual = false;
            try 
            {
                using( WaproDataContext wapro = new WaproDataContext( conn ) )
                {
                    wapro.Transaction = trans;
                    wapro.ExecuteCommand("SET ANSI_WARNINGS OFF");
                    try
                    {
                    qry = "SELECT * from ARTYKUL where ID_ARTYKULU ={0} and ID_MAGAZYNU={1}";
                    // First throws when no article matches. That failure lands in the catch and
                    // returns false with the exception message.
                    var artykulKodKreskowy = wapro.ExecuteQuery<ARTYKUL8>(qry, _IdProduktu, _magazynID).First();
                    qry = "SELECT * from [KOD_KRESKOWY] where ID_ARTYKULU={0} and ID_MAGAZYNU ={1}";
                    List<KOD_KRESKOWY> KoduKresKowe = wapro.ExecuteQuery<KOD_KRESKOWY>(qry, _IdProduktu, _magazynID).ToList();
                    if (KoduKresKowe != null && KoduKresKowe.Count() > 0)
                    {
                        foreach (KOD_KRESKOWY kk in KoduKresKowe)
                        {
                            // The comparison is exact, case-sensitive string equality, and one
                            // match is enough to skip the insert.
                            if (kk.KOD_KRESKOWY1 == _kodKreskowy)
                            {
                                IsEqual = true;
                            }
                        }

                    }
                    // Blank codes are not filtered here, so an empty or whitespace code is still
                    // inserted when it is not already listed.
                    if (!IsEqual)
                    {
                        KOD_KRESKOWY _new_kodKresKowy = new KOD_KRESKOWY()
                        {
                            ID_ARTYKULU = _IdProduktu,
                            ID_MAGAZYNU = _magazynID,
                            KOD_KRESKOWY1 = _kodKreskowy,
                            DOM_ILOSC = konvertJedn,
                            ID_JEDNOSTKI = 0,
                            PRZENOS_OPIS = 0
                        };
                        wapro.KOD_KRESKOWies.InsertOnSubmit(_new_kodKresKowy);
                    }
                    // The article's own barcode is only replaced for a non-blank code and a
                    // positive id; otherwise only the table row is saved.
                    if (!String.IsNullOrWhiteSpace(_kodKreskowy) && _IdProduktu > 0)
                    {
                        artykulKodKreskowy.KOD_KRESKOWY = _kodKreskowy;
                    }
                    wapro.SubmitChanges();
                    
                    return true;
                    }
                    finally
                    {
                        wapro.ExecuteCommand("SET ANSI_WARNINGS ON");
                    }
                }
            }
            catch( Exception ex )
            {
                _retVal = false;
                // When the message contains "duplicate key", ErrMsg gets a fixed text naming the
                // code, but the method still returns true. Every other failure returns false with
                // the raw exception message.
                if (ex.Message.Contains("duplicate key"))
                {
                    ErrMsg = "Kod kreskowy *" + _kodKreskowy + "* jest już uzupełniony do innego produktu w WF-MAG'u.";
                    _retVal = true;
                }
                else
                {
                    ErrMsg = ex.Message;
                }
                
            }
            return _retVal;

        }

        /// <summary>
        /// Renames article _IdProduktu in warehouse _magazynID. Names over 40 characters are split
        /// into NAZWA and NAZWA2 by the same rule as in SeltatorGTDodajProdukt: words wholly inside
        /// the first 40 characters go to NAZWA and the remainder goes to NAZWA2.
        /// </summary>
        public bool SeltatorGTZmienNazweProduktu(string _nazwaProduktu, int _magazynID, int _IdProduktu)
        {
            
            bool _retVal = true;
            string qry = "";
            try
            {
                using( WaproDataContext wapro = new WaproDataContext( conn ) )
                {
                    wapro.Transaction = trans;
                    wapro.ExecuteCommand("SET ANSI_WARNINGS OFF");
                    try
                    {
                    qry = "SELECT * from ARTYKUL where ID_ARTYKULU = {0} and ID_MAGAZYNU={1}";
                    // First throws when the article does not exist, so the method returns false
                    // with ErrMsg set.
                    var _produktDoZmiany = wapro.ExecuteQuery<ARTYKUL8>(qry, _IdProduktu, _magazynID).First();
                    string _new_nazwa = string.Empty;
                    string _new_nazwa2 = string.Empty;
                    if (_nazwaProduktu.Length > 40)
                    {
                        int iloscWyrazen = 0;
                        string[] _podzialPierwsza = _nazwaProduktu.Substring(0, 40).Split(' ');
                        string[] _podzialDruga = _nazwaProduktu.Split(' ');
                        // The cut-off last fragment of the prefix is skipped. iloscWyrazen counts
                        // the words kept in NAZWA and marks where NAZWA2 starts in the full split.
                        for (int i = 0; i < _podzialPierwsza.Length - 1; i++)
                        {
                            _new_nazwa += String.Format("{0} ", _podzialPierwsza[i]);
                            iloscWyrazen++;

                        }
                        for (int i = 0; i < _podzialDruga.Length; i++)
                        {
                            if (i >= iloscWyrazen)
                            {
                                _new_nazwa2 += String.Format("{0} ", _podzialDruga[i]);
                            }
                        }
                    }
                    else
                    {
                        _new_nazwa = _nazwaProduktu;
                       
                    }
                    _produktDoZmiany.NAZWA = _new_nazwa;
                    // NAZWA2 is only written when the split produced a second part. Renaming to a
                    // name of 40 characters or fewer therefore keeps whatever NAZWA2 held before.
                    if (_new_nazwa2 != string.Empty)
                    {
                        _produktDoZmiany.NAZWA2 = _new_nazwa2;
                    }
                    wapro.SubmitChanges();
                    return true;
                   
                    }
                    finally
                    {
                        wapro.ExecuteCommand("SET ANSI_WARNINGS ON");
                    }
                }
            }
            catch( Exception ex )
            {
                // A null _nazwaProduktu, a missing article or a failed SubmitChanges all end here
                // as false, with the exception message in ErrMsg.
                ErrMsg = ex.Message;
                return false;
            }
        }

    }
}
