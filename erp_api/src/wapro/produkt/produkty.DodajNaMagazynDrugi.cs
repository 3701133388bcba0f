/*
 * Adds a product to the Wapro article tables as one new row for its own warehouse and, when
 * KopiujNaMagazyn is set, a second row for another warehouse of the same firm. Dodaj2 reads every
 * value from the fields of the produkty object and splits a long name into two parts. It then
 * chooses the ARTYKUL84 or ARTYKUL8 mapping from the result of sys.CheckColumn, inserts and
 * submits the main row, and then adds the copy unless that warehouse already holds the catalogue
 * index. All statements run on conn inside the caller's transaction trans, so both must be set
 * before the call. Any exception comes back as a false result with its message in ErrMsg.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using subiekt_api.pro;
using subiekt_api;

namespace erp_api.wapro.produkt
{
    public partial class produkty : Produkt
    {
        /// <summary>
        /// Returns true only when every insert and the warnings statements ran without an
        /// exception; otherwise it returns false with ErrMsg set. magazynDrugi is the ID_MAGAZYNU
        /// of the target warehouse for the optional copy, and it is ignored when KopiujNaMagazyn is
        /// false.
        /// </summary>
        public bool Dodaj2(int magazynDrugi)
        {
            // przelicznikProd is written to PRZELICZNIK_PROD of every inserted row, so each row gets the factor
            // 1.
            int przelicznikProd = 1;
            // ok starts true and is only changed in the catch block, so an empty or skipped copy
            // step still reports success.
            bool ok = true;
            // This outer try also covers building the data context and the final SET ANSI_WARNINGS
            // ON, so even a failure there ends in ErrMsg rather than an exception for the caller.
            try
            {
                // A new data context is opened on conn for each call and disposed at the end of
                // the using block; it does not close or end trans.
                using (WaproDataContext dc = new WaproDataContext(conn))
                {
                    // A zero tw_IdProd means no separate product id was given, so the article
                    // points to itself.
                    if (tw_IdProd == 0)
                    {
                        // The assignment stays on the object after the call, so a second call sees
                        // the filled value and no longer treats it as zero.
                        tw_IdProd = Tw_id;
                    }
                    // Every ExecuteCommand and SubmitChanges below runs inside trans. This method
                    // never commits or rolls it back; that is left to whoever owns the
                    // transaction.
                    dc.Transaction = trans;
                    // With ANSI_WARNINGS off, SQL Server truncates strings that are too long for
                    // their column instead of raising an error, which matters for the name,
                    // description and index fields below. It is switched back on in the finally
                    // block, also when an exception is thrown.
                    dc.ExecuteCommand("SET ANSI_WARNINGS OFF");
                    // The inner try exists only so its finally can restore the warnings setting on
                    // the same context before the context is disposed.
                    try
                    {
                    // nazwa1 feeds NAZWA and nazwa2 feeds NAZWA2, while the full name also goes
                    // unchanged to NAZWA_ORYG and NAZWA_INTRASTAT.
                    string nazwa1 = string.Empty;
                    // For names of up to 40 characters nazwa2 stays empty.
                    string nazwa2 = string.Empty;
                    // Example: "Przewod miedziany jednozylowy izolowany 2,5mm" has 45 characters,
                    // and its first 40 end with the space after "izolowany". That gives nazwa1
                    // "Przewod miedziany jednozylowy izolowany " and nazwa2 "2,5mm ".
                    if (Tw_nazwa.Length > 40)
                    {
                        int j = 0;
                        // This splits only the 40-character prefix. Its last element is whatever
                        // lies after the last space in that prefix: a word cut at character 40, a
                        // whole word that happens to end there, or an empty string when character
                        // 40 is a space.
                        string[] tabSByte = Tw_nazwa.Substring(0, 40).Split(' ');
                        // The full name is split separately because its first j pieces match those
                        // of the prefix split. Both come from the same text up to the last space
                        // in the prefix.
                        string[] tabSbyte2 = Tw_nazwa.Split(' ');
                        // Stopping at Length - 1 drops the last prefix piece, so a word crossing
                        // the 40-character mark never lands in nazwa1. j counts the pieces kept.
                        for (int i = 0; i < tabSByte.Length - 1; i++)
                        {
                            // Each kept piece gets a trailing space, so nazwa1 always ends with a
                            // space. Double spaces in the name produce empty pieces, which add one
                            // extra space each.
                            nazwa1 += string.Format("{0} ", tabSByte[i]);
                            j++;
                        }
                        // This loop walks the whole name but only copies from index j on, so the
                        // words already placed in nazwa1 are skipped.
                        for (int i = 0; i < tabSbyte2.Length; i++)
                        {
                            if (i >= j)
                            {
                                // nazwa2 also ends with a space. If the first 40 characters
                                // contain no space at all, j stays 0, nazwa1 is empty and the
                                // whole name goes into nazwa2.
                                nazwa2 += string.Format("{0} ", tabSbyte2[i]);
                            }
                        }
                    }
                    else
                    {
                        // A name of exactly 40 characters or fewer goes into nazwa1 untouched,
                        // with no trailing space added.
                        nazwa1 = Tw_nazwa;
                    }
                    // The result of sys.CheckColumn for INDEKS_PRODUCENTA on ARTYKUL picks the
                    // mapping. A true result uses ARTYKUL84, which also carries INDEKS_PRODUCENTA,
                    // PRG_ILOSC and PRG_LOJAL; a false result uses ARTYKUL8 for the main row.
                    if (sys.CheckColumn(dc, "INDEKS_PRODUCENTA", "ARTYKUL"))
                    {
                        // The main row takes the product's own id and warehouse. All quantities,
                        // reservations, limits, dimensions and promotions start at 0, price
                        // updates on delivery and discounting are set to 1, the country is "PL"
                        // and the row gets a fresh GUID.
                        ARTYKUL84 wpisArtykul84 = new ARTYKUL84
                        {
                            ID_ARTYKULU = Tw_id,
                            ID_MAGAZYNU = Tw_IdMagazynu,
                            ID_ARTYKULU_PROD = tw_IdProd,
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
                            OPIS = Tw_charakter,
                            STAN_MINIMALNY = 0,
                            STAN_MAKSYMALNY = 0,
                            CERTYFIKAT = 0,
                            DATA_CERTYFIKATU = 0,
                            POKAZUJ_OSTRZEZENIE = 0,
                            FLAGA_STANU = 0,
                            PRZELICZNIK_PROD = przelicznikProd,
                            ILOSC_PROD = 0,
                            WAGA = 0,
                            WYMIAR_G = 0,
                            WYMIAR_S = 0,
                            WYMIAR_W = 0,
                            NAZWA = nazwa1,
                            NAZWA2 = nazwa2,
                            NAZWA_ORYG = Tw_nazwa,
                            STAN = 0,
                            RODZAJ = tw_RodzajSlownie,
                            VAT_ZAKUPU = Tw_idvatzak.ToString(),
                            VAT_SPRZEDAZY = Tw_idvatsp.ToString(),
                            INDEKS_KATALOGOWY = Tw_symbol,
                            INDEKS_HANDLOWY = Tw_dostsymbol,
                            CENA_ZAKUPU_NETTO = tw_cena_zakupu_netto,
                            CENA_ZAKUPU_BRUTTO = tw_cena_zakupu_brutto,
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
                            KOD_KRESKOWY = Tw_kodtowaru,
                            NAZWA_INTRASTAT = Tw_nazwa,
                            GUID_ARTYKUL = Guid.NewGuid(),
                            WYROZNIK = tw_Wyroznik,
                            SWWKU = Tw_sww,
                            PKWIU = Tw_pkwiu,
                            MARZOWY = 0,
                            CENA_PROMOCJI_B = 0,
                            CENA_PROMOCJI_N = 0,
                            KRAJ_POCHODZENIA = "PL",
                            INDEKS_PRODUCENTA = INDEKS_PRODUCENTA
                        };
                        // The row is only queued here; nothing reaches the database until
                        // SubmitChanges.
                        dc.ARTYKUL84s.InsertOnSubmit(wpisArtykul84);
                        // Submitting before the copy step means that, if magazynDrugi equals
                        // Tw_IdMagazynu, the count on the next query already finds this row by its
                        // catalogue index, and the copy is skipped.
                        dc.SubmitChanges();
                        // With the flag off, the method ends after the single main row.
                        if (KopiujNaMagazyn == true)
                        {
                            // Both the warehouse id and FirmaId must match. If magazynDrugi
                            // belongs to another firm or does not exist, the loop body never runs,
                            // no copy is made and the method still returns true.
                            foreach (MAGAZYN mag in dc.MAGAZYNs.Where(m => m.ID_MAGAZYNU == magazynDrugi && m.ID_FIRMY == FirmaId))
                            {
                                // The id is copied into a plain local, and the query below
                                // compares against that local.
                                decimal magId = mag.ID_MAGAZYNU;
                                // The existing-row check compares only INDEKS_KATALOGOWY
                                // (Tw_symbol) within the target warehouse. Any match, including
                                // one from an unrelated product with the same symbol, makes the
                                // method skip the copy without reporting it.
                                if (dc.ARTYKUL84s.Count(a => a.INDEKS_KATALOGOWY == Tw_symbol && a.ID_MAGAZYNU == magId) == 0)
                                {
                                    // The copy differs from the main row in its warehouse, its
                                    // fresh GUID and ID_ARTYKULU set to Tw_id + 1. For example,
                                    // Tw_id 120 gives the copy id 121; every other value repeats
                                    // the main row.
                                    ARTYKUL84 wpisArtykul8 = new ARTYKUL84
                                    {
                                        ID_ARTYKULU = Tw_id + 1,
                                        ID_MAGAZYNU = mag.ID_MAGAZYNU,
                                        ID_ARTYKULU_PROD = tw_IdProd,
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
                                        OPIS = Tw_charakter,
                                        STAN_MINIMALNY = 0,
                                        STAN_MAKSYMALNY = 0,
                                        CERTYFIKAT = 0,
                                        DATA_CERTYFIKATU = 0,
                                        POKAZUJ_OSTRZEZENIE = 0,
                                        FLAGA_STANU = 0,
                                        PRZELICZNIK_PROD = przelicznikProd,
                                        ILOSC_PROD = 0,
                                        WAGA = 0,
                                        WYMIAR_G = 0,
                                        WYMIAR_S = 0,
                                        WYMIAR_W = 0,
                                        NAZWA = nazwa1,
                                        NAZWA2 = nazwa2,
                                        NAZWA_ORYG = Tw_nazwa,
                                        STAN = 0,
                                        RODZAJ = tw_RodzajSlownie,
                                        VAT_ZAKUPU = Tw_idvatzak.ToString(),
                                        VAT_SPRZEDAZY = Tw_idvatsp.ToString(),
                                        INDEKS_KATALOGOWY = Tw_symbol,
                                        INDEKS_HANDLOWY = Tw_dostsymbol,
                                        CENA_ZAKUPU_NETTO = tw_cena_zakupu_netto,
                                        CENA_ZAKUPU_BRUTTO = tw_cena_zakupu_brutto,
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
                                        KOD_KRESKOWY = Tw_kodtowaru,
                                        NAZWA_INTRASTAT = Tw_nazwa,
                                        GUID_ARTYKUL = Guid.NewGuid(),
                                        WYROZNIK = tw_Wyroznik,
                                        SWWKU = Tw_sww,
                                        PKWIU = Tw_pkwiu,
                                        MARZOWY = 0,
                                        CENA_PROMOCJI_B = 0,
                                        CENA_PROMOCJI_N = 0,
                                        KRAJ_POCHODZENIA = "PL",
                                        INDEKS_PRODUCENTA = INDEKS_PRODUCENTA
                                    };
                                    dc.ARTYKUL84s.InsertOnSubmit(wpisArtykul8);
                                    // Each copy is submitted as soon as it is built, inside trans,
                                    // before the loop moves on to the next matching warehouse row.
                                    dc.SubmitChanges();
                                }
                            }
                        }
                    }
                    else
                    {
                        // The main row in this branch carries the same values as the ARTYKUL84
                        // case, minus INDEKS_PRODUCENTA, PRG_ILOSC and PRG_LOJAL.
                        ARTYKUL8 wpisArtykul = new ARTYKUL8
                        {
                            ID_ARTYKULU = Tw_id,
                            ID_MAGAZYNU = Tw_IdMagazynu,
                            ID_ARTYKULU_PROD = tw_IdProd,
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
                            OPIS = Tw_charakter,
                            STAN_MINIMALNY = 0,
                            STAN_MAKSYMALNY = 0,
                            CERTYFIKAT = 0,
                            DATA_CERTYFIKATU = 0,
                            POKAZUJ_OSTRZEZENIE = 0,
                            FLAGA_STANU = 0,
                            PRZELICZNIK_PROD = przelicznikProd,
                            ILOSC_PROD = 0,
                            WAGA = 0,
                            WYMIAR_G = 0,
                            WYMIAR_S = 0,
                            WYMIAR_W = 0,
                            NAZWA = nazwa1,
                            NAZWA2 = nazwa2,
                            NAZWA_ORYG = Tw_nazwa,
                            STAN = 0,
                            RODZAJ = tw_RodzajSlownie,
                            VAT_ZAKUPU = Tw_idvatzak.ToString(),
                            VAT_SPRZEDAZY = Tw_idvatsp.ToString(),
                            INDEKS_KATALOGOWY = Tw_symbol,
                            INDEKS_HANDLOWY = Tw_dostsymbol,
                            CENA_ZAKUPU_NETTO = tw_cena_zakupu_netto,
                            CENA_ZAKUPU_BRUTTO = tw_cena_zakupu_brutto,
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
                            KOD_KRESKOWY = Tw_kodtowaru,
                            NAZWA_INTRASTAT = Tw_nazwa,
                            GUID_ARTYKUL = Guid.NewGuid(),
                            WYROZNIK = tw_Wyroznik,
                            SWWKU = Tw_sww,
                            PKWIU = Tw_pkwiu,
                            MARZOWY = 0,
                            CENA_PROMOCJI_B = 0,
                            CENA_PROMOCJI_N = 0,
                            KRAJ_POCHODZENIA = "PL"
                        };
                        dc.ARTYKUL8s.InsertOnSubmit(wpisArtykul);
                        // As in the other branch, the main row is submitted before the copy step
                        // runs, so the copy check can already see it.
                        dc.SubmitChanges();
                        // The copy rules match the ARTYKUL84 branch: only when the flag is set,
                        // only for magazynDrugi within FirmaId, and only if the catalogue index is
                        // absent there.
                        if (KopiujNaMagazyn == true)
                        {
                            foreach (MAGAZYN mag in dc.MAGAZYNs.Where(m => m.ID_MAGAZYNU == magazynDrugi && m.ID_FIRMY == FirmaId))
                            {
                                decimal magId = mag.ID_MAGAZYNU;
                                // In this branch the existing-row check and the copy both go
                                // through the ARTYKUL mapping, not ARTYKUL8.
                                if (dc.ARTYKULs.Count(a => a.INDEKS_KATALOGOWY == Tw_symbol && a.ID_MAGAZYNU == magId) == 0)
                                {
                                    // This copy uses ID_ARTYKULU = Tw_id + 1 like the other
                                    // branch. It sets neither PRG_ILOSC nor PRG_LOJAL, so those
                                    // columns take whatever the ARTYKUL mapping and the table
                                    // supply.
                                    ARTYKUL wpisArtykul8 = new ARTYKUL
                                    {
                                        ID_ARTYKULU = Tw_id + 1,
                                        ID_MAGAZYNU = mag.ID_MAGAZYNU,
                                        ID_ARTYKULU_PROD = tw_IdProd,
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
                                        OPIS = Tw_charakter,
                                        STAN_MINIMALNY = 0,
                                        STAN_MAKSYMALNY = 0,
                                        CERTYFIKAT = 0,
                                        DATA_CERTYFIKATU = 0,
                                        POKAZUJ_OSTRZEZENIE = 0,
                                        FLAGA_STANU = 0,
                                        PRZELICZNIK_PROD = przelicznikProd,
                                        ILOSC_PROD = 0,
                                        WAGA = 0,
                                        WYMIAR_G = 0,
                                        WYMIAR_S = 0,
                                        WYMIAR_W = 0,
                                        NAZWA = nazwa1,
                                        NAZWA2 = nazwa2,
                                        NAZWA_ORYG = Tw_nazwa,
                                        STAN = 0,
                                        RODZAJ = tw_RodzajSlownie,
                                        VAT_ZAKUPU = Tw_idvatzak.ToString(),
                                        VAT_SPRZEDAZY = Tw_idvatsp.ToString(),
                                        INDEKS_KATALOGOWY = Tw_symbol,
                                        INDEKS_HANDLOWY = Tw_dostsymbol,
                                        CENA_ZAKUPU_NETTO = tw_cena_zakupu_netto,
                                        CENA_ZAKUPU_BRUTTO = tw_cena_zakupu_brutto,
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
                                        KOD_KRESKOWY = Tw_kodtowaru,
                                        NAZWA_INTRASTAT = Tw_nazwa,
                                        GUID_ARTYKUL = Guid.NewGuid(),
                                        WYROZNIK = tw_Wyroznik,
                                        SWWKU = Tw_sww,
                                        PKWIU = Tw_pkwiu,
                                        MARZOWY = 0,
                                        CENA_PROMOCJI_B = 0,
                                        CENA_PROMOCJI_N = 0,
                                        KRAJ_POCHODZENIA = "PL"
                                    };
                                    dc.ARTYKULs.InsertOnSubmit(wpisArtykul8);
                                    // The copy is submitted straight away, inside the same
                                    // transaction as the main row.
                                    dc.SubmitChanges();
                                }
                            }
                        }
                    }
                    }
                    finally
                    {
                        // This runs whether the inserts succeeded or threw, on the same context
                        // and transaction. If this statement fails in turn, its exception replaces
                        // any earlier one and reaches the outer catch.
                        dc.ExecuteCommand("SET ANSI_WARNINGS ON");
                    }
                }
            }
            catch (Exception ex)
            {
                // Rows submitted before the failure are not removed here; they stay pending in
                // trans until its owner commits or rolls it back.
                ok = false;
                // Only the message is kept. The exception type and stack are dropped, so callers
                // must rely on ErrMsg together with the false result.
                ErrMsg = ex.Message;
            }
            // A true result covers the case where no copy was made because the warehouse did not
            // match or the index already existed.
            return ok;
        }
    }
}
