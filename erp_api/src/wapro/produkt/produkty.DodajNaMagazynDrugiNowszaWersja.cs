/*
 * Inserts one product row into the ARTYKUL8 table on the class's connection and transaction, then
 * can copy it into a second warehouse. The method first splits Tw_nazwa into two name lines, the
 * first no longer than 40 characters, and rejects a Tw_symbol longer than 20. It then builds the
 * row from the class's Tw_/tw_ members, with most stock, price and flag columns set to zero. After
 * SubmitChanges it reads the stored ID back into Tw_id. When KopiujNaMagazyn is set, warehouse
 * magazynDrugi of company FirmaId gets a copy with ID Tw_id + 1, unless that warehouse already
 * holds the same INDEKS_KATALOGOWY; if the ARTYKUL8 attempt throws, the copy falls back to the
 * ARTYKUL table. The body runs with ANSI_WARNINGS off, and failure is reported through the return
 * value and ErrMsg.
 */
using subiekt_api.pro;
using System;
using System.Data;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;

namespace erp_api.wapro.produkt
{
    public partial class produkty : Produkt
    {
        /// <summary>
        /// Metoda dodająca produkty do wappro od wersji 2.8 wyżej.
        /// </summary>
        public bool Dodaj2_8s(int magazynDrugi)
        {
            // ilosc_prod goes into PRZELICZNIK_PROD of every row built here, so each gets a factor
            // of 1. ok stays true unless the outer catch runs; the long-SKU return bypasses it and
            // returns false directly.
            int ilosc_prod = 1;
            bool ok = true;
            try
            {
                // The context is opened on the existing connection conn. Nothing in this method
                // commits or rolls back, so the rows become permanent only when the caller
                // finishes trans.
                using (WaproDataContext dbc = new WaproDataContext(conn))
                {
                    // A zero tw_IdProd is replaced by the current Tw_id, so the new row's
                    // ID_ARTYKULU_PROD equals the ID it is inserted with. This is set before the
                    // insert and is not changed when Tw_id is read back, and the copy reuses the
                    // same value.
                    if (tw_IdProd == decimal.Zero)
                    {
                        tw_IdProd = Tw_id;
                    }
                    // While trans is an open local transaction on conn, SqlClient rejects commands
                    // that are not enlisted in it. That is why the transaction is attached before
                    // the first ExecuteCommand, so the duplicate checks and every SubmitChanges
                    // also run inside it.
                    dbc.Transaction = trans;
                    // With ANSI_WARNINGS off, SQL Server truncates string values that are too long
                    // for their column instead of failing the insert. This affects fields such as
                    // NAZWA2 and NAZWA_INTRASTAT, whose text length is not checked here.
                    dbc.ExecuteCommand("SET ANSI_WARNINGS OFF");
                    try
                    {

                    // Both lines start empty because the loops below append to them. A null
                    // Tw_nazwa throws at the Length check, and the outer catch turns that into a
                    // false result.
                    string nameLine1 = String.Empty;
                    string nameLine2 = String.Empty;
                    // Names longer than 40 characters are split on single spaces. Example: a
                    // 49-character name of five 9-letter words has its cut right after the fourth
                    // word's space; line one gets the first four words and line two gets the
                    // fifth. A word that the cut crosses moves whole to line two.
                    if (Tw_nazwa.Length > 40)
                    {
                        int temp = 0;
                        string[] words_to_40 = Tw_nazwa.Substring(0, 40).Split(' ');
                        string[] all_words = Tw_nazwa.Split(' ');
                        // The last entry of the truncated split is always skipped, because it is
                        // either the word the cut crossed or the empty entry after a trailing
                        // space. temp counts the kept words, and each kept word is followed by a
                        // space, so line one ends with a space.
                        for (int i = 0; i < words_to_40.Length - 1; i++)
                        {
                            nameLine1 += $"{words_to_40[i]} ";
                            temp = temp + 1;
                        }

                        // The first temp entries of the full split match the kept words, so
                        // starting at index temp continues right after line one. If the first 40
                        // characters contain no space, temp is 0, line one stays empty and the
                        // whole name goes to line two.
                        for (int y = 0; y < all_words.Length; y++)
                        {
                            if (y >= temp)
                            {
                                nameLine2 += $"{all_words[y]} ";
                            }
                        }
                    }
                    else
                    {
                        // Names of 40 characters or fewer go to line one unchanged.
                        nameLine1 = Tw_nazwa;
                        nameLine2 = string.Empty;
                    }
                    // The SKU check runs after the name split but before any insert, so a rejected
                    // symbol leaves no row. ErrMsg carries the symbol and its length.
                    if (Tw_symbol.Length > 20)
                    {
                        ErrMsg = $"SKU *{Tw_symbol}* zawiera zbyt duża ilosć znaków : {Tw_symbol.Length}. Maksymalna ilość to 20.";
                        return false;
                    }

                    // Stock, dimension, promotion and foreign-currency columns start at zero,
                    // while AKT_CEN_PRZY_DOSTAWIE, PODLEGA_RABATOWANIU and AKTYWNY_DLA_SYS_ZEW
                    // start at 1. NAZWA_ORYG and NAZWA_INTRASTAT take the whole unsplit name, and
                    // the VAT columns take the ToString text of the VAT members. The same list is
                    // repeated for the copy and for the ARTYKUL fallback, so a new column must be
                    // set in all three.
                    ARTYKUL8 product = new ARTYKUL8
                    {

                        ID_ARTYKULU = Tw_id,
                        ID_MAGAZYNU = Tw_IdMagazynu,
                        ID_ARTYKULU_PROD = tw_IdProd,
                        ID_KATEGORII = tw_IdKategorii,
                        ID_KATEGORII_TREE = Tw_IdKategoriiTree,
                        ID_CENY_DOM = tw_IdCenyDom,
                        ID_JEDNOSTKI = tw_IdJednostki,


                        ILOSC_EDYTOWANA = decimal.Zero,
                        ZAMOWIONO = decimal.Zero,
                        DO_REZERWACJI = decimal.Zero,
                        ZAREZERWOWANO = decimal.Zero,
                        OD_DOSTAWCOW = decimal.Zero,
                        DO_ODBIORCOW = decimal.Zero,
                        PLU = 0,
                        OPIS = Tw_charakter,
                        STAN_MINIMALNY = decimal.Zero,
                        STAN_MAKSYMALNY = decimal.Zero,
                        CERTYFIKAT = 0,
                        DATA_CERTYFIKATU = 0,
                        POKAZUJ_OSTRZEZENIE = 0,
                        FLAGA_STANU = 0,
                        PRZELICZNIK_PROD = ilosc_prod,
                        ILOSC_PROD = decimal.Zero,
                        WAGA = Tw_masa,
                        WYMIAR_G = decimal.Zero,
                        WYMIAR_S = decimal.Zero,
                        WYMIAR_W = decimal.Zero,
                        NAZWA = nameLine1,
                        NAZWA2 = nameLine2,
                        NAZWA_ORYG = Tw_nazwa,
                        STAN = decimal.Zero,
                        RODZAJ = tw_RodzajSlownie,
                        VAT_ZAKUPU = Tw_idvatzak.ToString(),
                        VAT_SPRZEDAZY = Tw_idvatsp.ToString(),
                        INDEKS_KATALOGOWY = Tw_symbol,
                        INDEKS_HANDLOWY = Tw_dostsymbol,
                        CENA_ZAKUPU_NETTO = tw_cena_zakupu_netto,
                        CENA_ZAKUPU_BRUTTO = tw_cena_zakupu_brutto,
                        C_ZAKUPU_NETTO_WAL = decimal.Zero,
                        C_ZAKUPU_BRUTTO_WAL = decimal.Zero,
                        AKT_CEN_PRZY_DOSTAWIE = 1,
                        PODLEGA_RABATOWANIU = 1,
                        PROMOCJA_DO = 0,
                        PROMOCJA_OD = 0,
                        PROMOCJA_RABAT = 0,
                        ZABLOKOWANY = 0,
                        WYLACZ_CENY_IND = "0",
                        ID_OPAKOWANIA_REF = decimal.Zero,
                        CENA_B_KGO = decimal.Zero,
                        CENA_N_KGO = decimal.Zero,
                        JEST_ZDJECIE = 0,
                        AKTYWNY_DLA_SYS_ZEW = 1,
                        MIN_NARZUT = decimal.Zero,
                        WYMUSZAJ_DOSTAWY = 0,
                        ID_FPROM = decimal.Zero,
                        PRG_ILOSC = decimal.Zero,
                        PRG_LOJAL = 0,
                        KOD_KRESKOWY = Tw_kodtowaru,
                        NAZWA_INTRASTAT = Tw_nazwa,
                        GUID_ARTYKUL = Guid.NewGuid(),
                        WYROZNIK = tw_Wyroznik,
                        SWWKU = Tw_sww,
                        PKWIU = Tw_pkwiu,
                        MARZOWY = 0,
                        CENA_PROMOCJI_B = decimal.Zero,
                        CENA_PROMOCJI_N = decimal.Zero,
                        KRAJ_POCHODZENIA = "PL",
                    };
                    // InsertOnSubmit only queues the row, and SubmitChanges sends it within trans.
                    // A failure at this point goes to the outer catch, and the method returns
                    // false.
                    dbc.ARTYKUL8s.InsertOnSubmit(product);
                    dbc.SubmitChanges();

                    // The ID stored with the row is written back to Tw_id, so the caller and the
                    // copy below both use it.
                    Tw_id = (int)product.ID_ARTYKULU;
                    // Copy failures never change the return value. An ARTYKUL8 failure switches to
                    // the ARTYKUL fallback, and a fallback failure is discarded, so true only
                    // confirms that the first row was stored.
                    if (KopiujNaMagazyn)
                    {
                        // The query matches magazynDrugi only when that warehouse belongs to the
                        // company in FirmaId. A number from another company, or an unknown number,
                        // yields no rows and so no copy.
                        var magazyny = dbc.MAGAZYNs.Where(m => m.ID_MAGAZYNU == magazynDrugi && m.ID_FIRMY== (decimal)this.FirmaId);

                        foreach (var magazyn in magazyny)
                        {
                            decimal magId = magazyn.ID_MAGAZYNU;

                            try
                            {
                                // If a row with the same INDEKS_KATALOGOWY is already in the
                                // target warehouse, the copy is skipped, so repeated calls for one
                                // SKU add no second copy there.
                                var checkQ = dbc.ARTYKUL8s.Where(a => a.INDEKS_KATALOGOWY == Tw_symbol && a.ID_MAGAZYNU == (decimal?)magId).Count();

                                if (checkQ == 0)
                                {
                                    // The copy differs from the first row only in its warehouse,
                                    // its own GUID and its ID, which is the stored Tw_id plus one.
                                    // Any failure of this insert sends control to the catch below.
                                    ARTYKUL8 productNowy = new ARTYKUL8
                                    {

                                        ID_ARTYKULU = Tw_id+1,
                                        ID_MAGAZYNU = magazyn.ID_MAGAZYNU,
                                        ID_ARTYKULU_PROD = tw_IdProd,
                                        ID_KATEGORII = tw_IdKategorii,
                                        ID_KATEGORII_TREE = Tw_IdKategoriiTree,
                                        ID_CENY_DOM = tw_IdCenyDom,
                                        ID_JEDNOSTKI = tw_IdJednostki,


                                        ILOSC_EDYTOWANA = decimal.Zero,
                                        ZAMOWIONO = decimal.Zero,
                                        DO_REZERWACJI = decimal.Zero,
                                        ZAREZERWOWANO = decimal.Zero,
                                        OD_DOSTAWCOW = decimal.Zero,
                                        DO_ODBIORCOW = decimal.Zero,
                                        PLU = 0,
                                        OPIS = Tw_charakter,
                                        STAN_MINIMALNY = decimal.Zero,
                                        STAN_MAKSYMALNY = decimal.Zero,
                                        CERTYFIKAT = 0,
                                        DATA_CERTYFIKATU = 0,
                                        POKAZUJ_OSTRZEZENIE = 0,
                                        FLAGA_STANU = 0,
                                        PRZELICZNIK_PROD = ilosc_prod,
                                        ILOSC_PROD = decimal.Zero,
                                        WAGA = Tw_masa,
                                        WYMIAR_G = decimal.Zero,
                                        WYMIAR_S = decimal.Zero,
                                        WYMIAR_W = decimal.Zero,
                                        NAZWA = nameLine1,
                                        NAZWA2 = nameLine2,
                                        NAZWA_ORYG = Tw_nazwa,
                                        STAN = decimal.Zero,
                                        RODZAJ = tw_RodzajSlownie,
                                        VAT_ZAKUPU = Tw_idvatzak.ToString(),
                                        VAT_SPRZEDAZY = Tw_idvatsp.ToString(),
                                        INDEKS_KATALOGOWY = Tw_symbol,
                                        INDEKS_HANDLOWY = Tw_dostsymbol,
                                        CENA_ZAKUPU_NETTO = tw_cena_zakupu_netto,
                                        CENA_ZAKUPU_BRUTTO = tw_cena_zakupu_brutto,
                                        C_ZAKUPU_NETTO_WAL = decimal.Zero,
                                        C_ZAKUPU_BRUTTO_WAL = decimal.Zero,
                                        AKT_CEN_PRZY_DOSTAWIE = 1,
                                        PODLEGA_RABATOWANIU = 1,
                                        PROMOCJA_DO = 0,
                                        PROMOCJA_OD = 0,
                                        PROMOCJA_RABAT = 0,
                                        ZABLOKOWANY = 0,
                                        WYLACZ_CENY_IND = "0",
                                        ID_OPAKOWANIA_REF = decimal.Zero,
                                        CENA_B_KGO = decimal.Zero,
                                        CENA_N_KGO = decimal.Zero,
                                        JEST_ZDJECIE = 0,
                                        AKTYWNY_DLA_SYS_ZEW = 1,
                                        MIN_NARZUT = decimal.Zero,
                                        WYMUSZAJ_DOSTAWY = 0,
                                        ID_FPROM = decimal.Zero,
                                        PRG_ILOSC = decimal.Zero,
                                        PRG_LOJAL = 0,
                                        KOD_KRESKOWY = Tw_kodtowaru,
                                        NAZWA_INTRASTAT = Tw_nazwa,
                                        GUID_ARTYKUL = Guid.NewGuid(),
                                        WYROZNIK = tw_Wyroznik,
                                        SWWKU = Tw_sww,
                                        PKWIU = Tw_pkwiu,
                                        MARZOWY = 0,
                                        CENA_PROMOCJI_B = decimal.Zero,
                                        CENA_PROMOCJI_N = decimal.Zero,
                                        KRAJ_POCHODZENIA = "PL",
                                    };
                                    dbc.ARTYKUL8s.InsertOnSubmit(productNowy);
                                    dbc.SubmitChanges();
                                }

                            }
                            catch (Exception)
                            {
                                // After a failed SubmitChanges, the failed row is still queued as
                                // an insert on this context, and the fallback's SubmitChanges
                                // would send it again. That is why every pending ARTYKUL8 insert
                                // is passed to DeleteOnSubmit first. This catch also runs when the
                                // duplicate check itself throws, before anything was queued.
                                foreach (var pending in dbc.GetChangeSet().Inserts.OfType<ARTYKUL8>().ToList())
                                {
                                    dbc.ARTYKUL8s.DeleteOnSubmit(pending);
                                }
                                try
                                {
                                    // The fallback repeats the duplicate check and the insert
                                    // against the ARTYKUL table, with the same ID Tw_id + 1 and
                                    // the same values, except that PRG_ILOSC and PRG_LOJAL are not
                                    // set.
                                    var checkQ = dbc.ARTYKULs.Where(a => a.INDEKS_KATALOGOWY == Tw_symbol && a.ID_MAGAZYNU == (decimal?)magazyn.ID_MAGAZYNU).Count();

                                    if (checkQ == 0)
                                    {
                                        ARTYKUL productNowy = new ARTYKUL
                                        {

                                            ID_ARTYKULU = Tw_id + 1,
                                            ID_MAGAZYNU = magazyn.ID_MAGAZYNU,
                                            ID_ARTYKULU_PROD = tw_IdProd,
                                            ID_KATEGORII = tw_IdKategorii,
                                            ID_KATEGORII_TREE = Tw_IdKategoriiTree,
                                            ID_CENY_DOM = tw_IdCenyDom,
                                            ID_JEDNOSTKI = tw_IdJednostki,


                                            ILOSC_EDYTOWANA = decimal.Zero,
                                            ZAMOWIONO = decimal.Zero,
                                            DO_REZERWACJI = decimal.Zero,
                                            ZAREZERWOWANO = decimal.Zero,
                                            OD_DOSTAWCOW = decimal.Zero,
                                            DO_ODBIORCOW = decimal.Zero,
                                            PLU = 0,
                                            OPIS = Tw_charakter,
                                            STAN_MINIMALNY = decimal.Zero,
                                            STAN_MAKSYMALNY = decimal.Zero,
                                            CERTYFIKAT = 0,
                                            DATA_CERTYFIKATU = 0,
                                            POKAZUJ_OSTRZEZENIE = 0,
                                            FLAGA_STANU = 0,
                                            PRZELICZNIK_PROD = ilosc_prod,
                                            ILOSC_PROD = decimal.Zero,
                                            WAGA = Tw_masa,
                                            WYMIAR_G = decimal.Zero,
                                            WYMIAR_S = decimal.Zero,
                                            WYMIAR_W = decimal.Zero,
                                            NAZWA = nameLine1,
                                            NAZWA2 = nameLine2,
                                            NAZWA_ORYG = Tw_nazwa,
                                            STAN = decimal.Zero,
                                            RODZAJ = tw_RodzajSlownie,
                                            VAT_ZAKUPU = Tw_idvatzak.ToString(),
                                            VAT_SPRZEDAZY = Tw_idvatsp.ToString(),
                                            INDEKS_KATALOGOWY = Tw_symbol,
                                            INDEKS_HANDLOWY = Tw_dostsymbol,
                                            CENA_ZAKUPU_NETTO = tw_cena_zakupu_netto,
                                            CENA_ZAKUPU_BRUTTO = tw_cena_zakupu_brutto,
                                            C_ZAKUPU_NETTO_WAL = decimal.Zero,
                                            C_ZAKUPU_BRUTTO_WAL = decimal.Zero,
                                            AKT_CEN_PRZY_DOSTAWIE = 1,
                                            PODLEGA_RABATOWANIU = 1,
                                            PROMOCJA_DO = 0,
                                            PROMOCJA_OD = 0,
                                            PROMOCJA_RABAT = 0,
                                            ZABLOKOWANY = 0,
                                            WYLACZ_CENY_IND = "0",
                                            ID_OPAKOWANIA_REF = decimal.Zero,
                                            CENA_B_KGO = decimal.Zero,
                                            CENA_N_KGO = decimal.Zero,
                                            JEST_ZDJECIE = 0,
                                            AKTYWNY_DLA_SYS_ZEW = 1,
                                            MIN_NARZUT = decimal.Zero,
                                            WYMUSZAJ_DOSTAWY = 0,
                                            ID_FPROM = decimal.Zero,
                                            KOD_KRESKOWY = Tw_kodtowaru,
                                            NAZWA_INTRASTAT = Tw_nazwa,
                                            GUID_ARTYKUL = Guid.NewGuid(),
                                            WYROZNIK = tw_Wyroznik,
                                            SWWKU = Tw_sww,
                                            PKWIU = Tw_pkwiu,
                                            MARZOWY = 0,
                                            CENA_PROMOCJI_B = decimal.Zero,
                                            CENA_PROMOCJI_N = decimal.Zero,
                                            KRAJ_POCHODZENIA = "PL",
                                        };
                                        // A failure here is swallowed by the empty catch, so the
                                        // loop continues and the method still returns true, with
                                        // no copy in that warehouse.
                                        dbc.ARTYKULs.InsertOnSubmit(productNowy);
                                        dbc.SubmitChanges();
                                    }

                                }
                                catch (Exception)
                                {
                                }
                               


                            }
                        }


                    }
                    // ANSI warnings are turned back on in the finally block, also after an early
                    // return or an exception.
                    }
                    finally
                    {
                        // If this command throws, the outer catch reports its message instead.
                        // When an exception is already propagating, the new one replaces it.
                        dbc.ExecuteCommand("SET ANSI_WARNINGS ON");
                    }
                }
            }
            catch (Exception er)
            {
                // Exceptions from the main insert, the read-back or the warning commands end up
                // here, and ErrMsg keeps only their Message. Rows already submitted stay in trans
                // for the caller to commit or roll back.
                ok = false;
                ErrMsg = er.Message;
            }
            return ok;
        }
    }
}
