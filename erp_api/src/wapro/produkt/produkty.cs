/*
 * Writes one product as a new article row through a data context that runs in the connection and
 * transaction the caller passed in. Dodaj splits a name longer than 40 characters into two parts,
 * then checks which columns the article table has and builds one of three entity shapes that carry
 * almost the same values. The insert runs with ANSI_WARNINGS switched off for the session and
 * switched back on afterwards. Dodaj does not throw on failure: it returns false and leaves the
 * exception text in ErrMsg, and committing or rolling back stays with the owner of the
 * transaction.
 */
namespace erp_api.wapro.produkt
{
    using global::System;
    using global::System.Data;
    using global::System.Data.SqlClient;
    using global::System.Linq;
    using global::System.Text;
    using subiekt_api.pro;

    public partial class produkty : Produkt
    {
        /// <summary>
        /// Identifiers and prices copied as-is into the matching ID_ and CENA_ZAKUPU_ columns of
        /// the inserted row; nothing here checks that they point at existing rows.
        /// </summary>
        private decimal tw_cena_zakupu_netto;
        private decimal tw_cena_zakupu_brutto;
        private decimal tw_IdKategorii;
        private decimal tw_IdKategoriiTree;
        private decimal tw_IdMagazynu;
        private decimal tw_IdCenyDom;
        private decimal tw_IdJednostki;
        private decimal tw_IdProd;
        /// <summary>
        /// Set only by the constructor and shared by Dodaj and CheckColumn, so every data context
        /// in this class joins the same transaction.
        /// </summary>
        private SqlConnection conn;
        private SqlTransaction trans;
        /// <summary>
        /// Stored as 1 or 0 in AKTYWNY_DLA_SYS_ZEW through Convert.ToByte.
        /// </summary>
        public bool AktywnyWSystemachZewnetrznych;

        /// <summary>
        /// Net and gross purchase prices are set independently; neither is derived from the other
        /// or from the VAT fields.
        /// </summary>
        public decimal Tw_cena_zakupu_netto { get => this.tw_cena_zakupu_netto; set => this.tw_cena_zakupu_netto = value; }
        public decimal Tw_cena_zakupu_brutto { get => this.tw_cena_zakupu_brutto; set => this.tw_cena_zakupu_brutto = value; }

        private string tw_ProducentNazwa = string.Empty;
        public string Tw_ProducentNazwa { get => this.tw_ProducentNazwa; set => this.tw_ProducentNazwa = value; }
        public decimal Tw_IdKategorii { get => this.tw_IdKategorii; set => this.tw_IdKategorii = value; }
        public decimal Tw_IdKategoriiTree { get => this.tw_IdKategoriiTree; set => this.tw_IdKategoriiTree = value; }
        public decimal Tw_IdMagazynu { get => this.tw_IdMagazynu; set => this.tw_IdMagazynu = value; }
        public decimal Tw_IdCenyDom { get => this.tw_IdCenyDom; set => this.tw_IdCenyDom = value; }
        public decimal Tw_IdJednostki { get => this.tw_IdJednostki; set => this.tw_IdJednostki = value; }

        private string tw_Wyroznik = string.Empty;
        /// <summary>
        /// Tw_Wyroznki exposes tw_Wyroznik, which goes to WYROZNIK in every shape.
        /// </summary>
        public string Tw_Wyroznki { get => this.tw_Wyroznik; set => this.tw_Wyroznik = value; }
        public decimal Tw_IdProd { get => this.tw_IdProd; set => this.tw_IdProd = value; }

        private string tw_RodzajSlownie = string.Empty;
        /// <summary>
        /// Tw_RodziajSlownie exposes tw_RodzajSlownie, which goes to RODZAJ.
        /// </summary>
        public string Tw_RodziajSlownie { get => this.tw_RodzajSlownie; set => this.tw_RodzajSlownie = value; }

        /// <summary>
        /// Filled with the exception message when Dodaj fails; a successful call does not clear it,
        /// so read it only after a false result.
        /// </summary>
        public string ErrMsg { get; set; }
        public bool KopiujNaMagazyn { get; set; }
        public int FirmaId { get; set; }

        public string INDEKS_PRODUCENTA { get; set; }

        /// <summary>
        /// Keeps references to the connection and transaction and does nothing else; they must be
        /// usable when Dodaj or CheckColumn runs.
        /// </summary>
        public produkty(SqlConnection conn, SqlTransaction trans)
        {
            this.conn = conn;
            this.trans = trans;
        }

        /// <summary>
        /// Returns true unless some step throws, including the column checks, the insert and the
        /// final SET command, in which case the catch turns the failure into false.
        /// </summary>
        public override bool Dodaj()
        {
            // Written to PRZELICZNIK_PROD in all three shapes, so new articles always start with a
            // factor of 1.
            var przelicznikProd = 1;
            var dodano = true;
            try
            {
                using (var db = new WaproDataContext(conn))
                {
                    // SqlClient rejects commands on a connection with a pending transaction unless
                    // they are enlisted in it, so this must be set before the first
                    // ExecuteCommand.
                    db.Transaction = trans;
                    // With ANSI_WARNINGS off, SQL Server truncates character data that is too long
                    // for its column instead of failing the insert, which affects the name parts,
                    // symbol and other strings below.
                    db.ExecuteCommand("SET ANSI_WARNINGS OFF");
                    try
                    {

                    var Nazwa = string.Empty;
                    var NazwaII = string.Empty;

                    // A null name throws here and makes Dodaj return false. Names of 40 characters
                    // or fewer go whole into Nazwa and leave NazwaII empty.
                    if (this.Tw_nazwa.Length > 40)
                    {
                        // Counts how many words went into Nazwa, so the second loop can skip the
                        // same number of words.
                        var cnt = 0;
                        // The first 40 characters are a prefix of the full name, so the words of
                        // both splits line up by index, except for the last one from the prefix,
                        // which may be cut.
                        var slowaPoczatku = this.Tw_nazwa.Substring(0, 40).Split(' ');
                        var slowaNazwy = this.Tw_nazwa.Split(' ');
                        // If the first 40 characters contain no space, slowaPoczatku has one element. Nazwa
                        // then stays empty and the whole name goes to NazwaII.
                        for (int i = 0; i < slowaPoczatku.Length - 1; i++)
                        {
                            // Example: for "AAAAAAAAAA BBBBBBBBBB CCCCCCCCCC DDDDDDDDDD EEEE" (48
                            // characters) the prefix splits into A, B, C and a cut "DDDDDDD"; the
                            // loop keeps three words, so Nazwa is "AAAAAAAAAA BBBBBBBBBB
                            // CCCCCCCCCC " with a trailing space and cnt is 3.
                            Nazwa += string.Format("{0} ", slowaPoczatku[i]);
                            cnt++;
                        }

                        // Continuing the example, words from index 3 on give NazwaII "DDDDDDDDDD
                        // EEEE ", so the cut word appears whole in the second part. The last
                        // prefix word moves to NazwaII even when it ends exactly at character 40.
                        for (int i = 0; i < slowaNazwy.Length; i++)
                        {
                            if (i >= cnt)
                                NazwaII += string.Format("{0} ", slowaNazwy[i]);
                        }
                    }
                    else
                        Nazwa = this.Tw_nazwa;

                    // Checks run from the widest shape down: INDEKS_PRODUCENTA selects ARTYKUL84,
                    // otherwise NAZWA_CALA selects ARTYKUL8, otherwise the base ARTYKUL is used.
                    // Each check opens its own data context, so this can cost two extra queries.
                    if (CheckColumn("INDEKS_PRODUCENTA", "Artykul"))
                    {
                        // INDEKS_PRODUCENTA is filled from Tw_symbol, the same value as
                        // INDEKS_KATALOGOWY and INDEKS_HANDLOWY. A new GUID is created for each
                        // call, and KRAJ_POCHODZENIA is fixed to "PL".
                        var artykul = new ARTYKUL84
                        {
                            ID_ARTYKULU = this.Tw_id,
                            ID_MAGAZYNU = this.Tw_IdMagazynu,
                            ID_ARTYKULU_PROD = this.tw_IdProd,
                            ID_KATEGORII = this.Tw_IdKategorii,
                            ID_KATEGORII_TREE = this.Tw_IdKategoriiTree,
                            ID_CENY_DOM = this.Tw_IdCenyDom,
                            ID_JEDNOSTKI = this.Tw_IdJednostki,
                            ILOSC_EDYTOWANA = 0,
                            ZAMOWIONO = 0,
                            DO_REZERWACJI = 0,
                            ZAREZERWOWANO = decimal.Zero,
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
                            PRZELICZNIK_PROD = przelicznikProd,
                            ILOSC_PROD = 0,
                            WAGA = this.Tw_masa,
                            WYMIAR_G = 0,
                            WYMIAR_S = 0,
                            WYMIAR_W = 0,
                            NAZWA = Nazwa,
                            NAZWA2 = NazwaII,
                            NAZWA_ORYG = this.Tw_nazwa,
                            STAN = 0,
                            RODZAJ = this.tw_RodzajSlownie,
                            VAT_ZAKUPU = this.Tw_idvatzak.ToString(),
                            VAT_SPRZEDAZY = this.Tw_idvatsp.ToString(),
                            INDEKS_KATALOGOWY = this.Tw_symbol,
                            INDEKS_HANDLOWY = this.Tw_symbol,
                            CENA_ZAKUPU_NETTO = this.tw_cena_zakupu_netto,
                            CENA_ZAKUPU_BRUTTO = this.tw_cena_zakupu_brutto,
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
                            AKTYWNY_DLA_SYS_ZEW = Convert.ToByte(this.AktywnyWSystemachZewnetrznych),
                            MIN_NARZUT = 0,
                            WYMUSZAJ_DOSTAWY = 0,
                            ID_FPROM = 0,
                            PRG_ILOSC = 0,
                            PRG_LOJAL = 0,
                            KOD_KRESKOWY = this.Tw_kodtowaru,
                            NAZWA_INTRASTAT = this.Tw_nazwa,
                            GUID_ARTYKUL = Guid.NewGuid(),
                            WYROZNIK = this.tw_Wyroznik,
                            SWWKU = this.Tw_sww,
                            PKWIU = this.Tw_pkwiu,
                            MARZOWY = 0,
                            CENA_PROMOCJI_B = 0,
                            CENA_PROMOCJI_N = 0,
                            KRAJ_POCHODZENIA = "PL",
                            INDEKS_PRODUCENTA = this.Tw_symbol
                        };


                        // Only queues the row; nothing reaches the database until SubmitChanges.
                        db.ARTYKUL84s.InsertOnSubmit(artykul);
                    }
                    else if (CheckColumn("NAZWA_CALA", "Artykul"))
                    {
                        // Same values as the ARTYKUL84 shape, minus INDEKS_PRODUCENTA.
                        var artykul = new ARTYKUL8
                        {
                            ID_ARTYKULU = this.Tw_id,
                            ID_MAGAZYNU = this.Tw_IdMagazynu,
                            ID_ARTYKULU_PROD = this.tw_IdProd,
                            ID_KATEGORII = this.Tw_IdKategorii,
                            ID_KATEGORII_TREE = this.Tw_IdKategoriiTree,
                            ID_CENY_DOM = this.Tw_IdCenyDom,
                            ID_JEDNOSTKI = this.Tw_IdJednostki,
                            ILOSC_EDYTOWANA = 0,
                            ZAMOWIONO = 0,
                            DO_REZERWACJI = 0,
                            ZAREZERWOWANO = decimal.Zero,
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
                            PRZELICZNIK_PROD = przelicznikProd,
                            ILOSC_PROD = 0,
                            WAGA = this.Tw_masa,
                            WYMIAR_G = 0,
                            WYMIAR_S = 0,
                            WYMIAR_W = 0,
                            NAZWA = Nazwa,
                            NAZWA2 = NazwaII,
                            NAZWA_ORYG = this.Tw_nazwa,
                            STAN = 0,
                            RODZAJ = this.tw_RodzajSlownie,
                            VAT_ZAKUPU = this.Tw_idvatzak.ToString(),
                            VAT_SPRZEDAZY = this.Tw_idvatsp.ToString(),
                            INDEKS_KATALOGOWY = this.Tw_symbol,
                            INDEKS_HANDLOWY = this.Tw_symbol,
                            CENA_ZAKUPU_NETTO = this.tw_cena_zakupu_netto,
                            CENA_ZAKUPU_BRUTTO = this.tw_cena_zakupu_brutto,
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
                            AKTYWNY_DLA_SYS_ZEW = Convert.ToByte(this.AktywnyWSystemachZewnetrznych),
                            MIN_NARZUT = 0,
                            WYMUSZAJ_DOSTAWY = 0,
                            ID_FPROM = 0,
                            PRG_ILOSC = 0,
                            PRG_LOJAL = 0,
                            KOD_KRESKOWY = this.Tw_kodtowaru,
                            NAZWA_INTRASTAT = this.Tw_nazwa,
                            GUID_ARTYKUL = Guid.NewGuid(),
                            WYROZNIK = this.tw_Wyroznik,
                            SWWKU = this.Tw_sww,
                            PKWIU = this.Tw_pkwiu,
                            MARZOWY = 0,
                            CENA_PROMOCJI_B = 0,
                            CENA_PROMOCJI_N = 0,
                            KRAJ_POCHODZENIA = "PL"
                        };

                        db.ARTYKUL8s.InsertOnSubmit(artykul);
                    }
                    else
                    {
                        // Same values again, minus INDEKS_PRODUCENTA, PRG_ILOSC and PRG_LOJAL,
                        // which this shape does not set.
                        var artykul = new ARTYKUL
                        {
                            ID_ARTYKULU = this.Tw_id,
                            ID_MAGAZYNU = this.Tw_IdMagazynu,
                            ID_ARTYKULU_PROD = this.tw_IdProd,
                            ID_KATEGORII = this.Tw_IdKategorii,
                            ID_KATEGORII_TREE = this.Tw_IdKategoriiTree,
                            ID_CENY_DOM = this.Tw_IdCenyDom,
                            ID_JEDNOSTKI = this.Tw_IdJednostki,
                            ILOSC_EDYTOWANA = 0,
                            ZAMOWIONO = 0,
                            DO_REZERWACJI = 0,
                            ZAREZERWOWANO = decimal.Zero,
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
                            PRZELICZNIK_PROD = przelicznikProd,
                            ILOSC_PROD = 0,
                            WAGA = this.Tw_masa,
                            WYMIAR_G = 0,
                            WYMIAR_S = 0,
                            WYMIAR_W = 0,
                            NAZWA = Nazwa,
                            NAZWA2 = NazwaII,
                            NAZWA_ORYG = this.Tw_nazwa,
                            STAN = 0,
                            RODZAJ = this.tw_RodzajSlownie,
                            VAT_ZAKUPU = this.Tw_idvatzak.ToString(),
                            VAT_SPRZEDAZY = this.Tw_idvatsp.ToString(),
                            INDEKS_KATALOGOWY = this.Tw_symbol,
                            INDEKS_HANDLOWY = this.Tw_symbol,
                            CENA_ZAKUPU_NETTO = this.tw_cena_zakupu_netto,
                            CENA_ZAKUPU_BRUTTO = this.tw_cena_zakupu_brutto,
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
                            AKTYWNY_DLA_SYS_ZEW = Convert.ToByte(this.AktywnyWSystemachZewnetrznych),
                            MIN_NARZUT = 0,
                            WYMUSZAJ_DOSTAWY = 0,
                            ID_FPROM = 0,
                            KOD_KRESKOWY = this.Tw_kodtowaru,
                            NAZWA_INTRASTAT = this.Tw_nazwa,
                            GUID_ARTYKUL = Guid.NewGuid(),
                            WYROZNIK = this.tw_Wyroznik,
                            SWWKU = this.Tw_sww,
                            PKWIU = this.Tw_pkwiu,
                            MARZOWY = 0,
                            CENA_PROMOCJI_B = 0,
                            CENA_PROMOCJI_N = 0,
                            KRAJ_POCHODZENIA = "PL"
                        };

                        db.ARTYKULs.InsertOnSubmit(artykul);
                    }

                    // Sends the queued insert inside trans; on error the exception passes through
                    // the finally block and then reaches the outer catch.
                    db.SubmitChanges();
                    // The finally block below restores the setting, also when an exception is
                    // thrown.
                    }
                    finally
                    {
                        // Runs on success and on failure. If this command itself throws, its
                        // exception replaces the one from the insert, and ErrMsg reports it.
                        db.ExecuteCommand("SET ANSI_WARNINGS ON");
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception type ends here; the caller gets only false and the message, not
                // the exception.
                dodano = false;
                ErrMsg = e.Message;
            }
            return dodano;
        }

        /// <summary>
        /// True when the table has the column, checked in the caller's transaction.
        /// </summary>
        private bool CheckColumn(string kolumna, string tabela)
        {
            // Uses a separate, short-lived data context on the shared connection, so the result
            // reflects the schema seen inside the caller's transaction.
            using (var db = new WaproDataContext(conn))
            {
                // Needed for the same reason as in Dodaj: without the pending transaction, the
                // query would be rejected on this connection.
                db.Transaction = trans;
                return sys.CheckColumn(db, kolumna, tabela);
            }
        }
    }
}
