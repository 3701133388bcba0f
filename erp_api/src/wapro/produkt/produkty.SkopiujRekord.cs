/*
 * Copies one article row into another warehouse as a new row, and finds an article id by one of
 * several index columns. Both copy methods take a new id from sys.IdentityTw, then read and write
 * through a WaproDataContext bound to the class's shared conn and trans, so every change runs
 * inside the caller's transaction. SkopiujRekord8s writes through the ARTYKUL8 mapping and, on any
 * exception, repeats the copy with SkopiujRekord. The copy methods report failure as false with
 * ErrMsg set, and the lookup returns 0; none of them lets an exception escape.
 */
using erp_api;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace erp_api.wapro.produkt
{
    public partial class produkty : subiekt_api.pro.Produkt
    {
        /// <summary>
        /// Copies the article _produkt held in warehouse _magazyn into warehouse _magazynEmo under
        /// a newly drawn id, returned through _produktNowy. Descriptive data is copied, while
        /// stock, reservation and order counters start at zero.
        /// </summary>
        public bool SkopiujRekord(int _produkt, int _magazyn, int _magazynEmo, bool _kopiujNoweId, ref int _produktNowy)
        {
            // Written to the copy's PRZELICZNIK_PROD, so every copy starts with a factor of 1.
            int ilosc = 1;

            try
            {
                // The id is drawn before the source row is checked, and _produktNowy is set at
                // once, so the caller receives the new id even when the method later returns
                // false.
                int idProduktu = sys.IdentityTw(conn, trans);
                _produktNowy = idProduktu;

                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    // Without this line SubmitChanges would not use the caller's open transaction
                    // on the shared connection.
                    db.Transaction = trans;

                    ARTYKUL artykul = null;

                    // The source must exist in _magazyn. Count and First each send a separate
                    // query for the same filter.
                    if (db.ARTYKULs.Where(p => p.ID_ARTYKULU == _produkt && p.ID_MAGAZYNU == _magazyn).Count() > 0)
                    {
                        artykul = db.ARTYKULs.Where(p => p.ID_ARTYKULU == _produkt && p.ID_MAGAZYNU == _magazyn).First();

                        //kopiuj. Nowe id
                        if (_kopiujNoweId)
                        {
                            // The source entity is tracked by the context, so this change is
                            // written to the source row by the SubmitChanges call below, together
                            // with the insert.
                            artykul.ID_ARTYKULU_PROD = idProduktu;
                        }
                    }
                    else
                    {
                        // This path returns without an exception, but the id from IdentityTw has
                        // already been taken and placed in _produktNowy.
                        ErrMsg = "Brak produktu do skopiowania.";
                        return false;
                    }

                    // Example: source 10 in warehouse 1, target warehouse 2, new id 500. With
                    // _kopiujNoweId true, the copy is 500 in warehouse 2 with ID_ARTYKULU_PROD
                    // 500, and source 10 also gets ID_ARTYKULU_PROD 500. With false, the copy's
                    // ID_ARTYKULU_PROD is 10 and the source row keeps its value. Categories are
                    // reset to 0, the sales flags are set to 1, and GUID_ARTYKUL is always new.
                    ARTYKUL artykulEmo = new ARTYKUL()
                    {
                        ID_ARTYKULU = idProduktu,

                        ID_MAGAZYNU = _magazynEmo,
                        ID_ARTYKULU_PROD = _kopiujNoweId ? idProduktu : artykul.ID_ARTYKULU,


                        //artykul zdublowany 
                        ID_KATEGORII = 0,
                        ID_KATEGORII_TREE = 0,
                        ID_CENY_DOM = artykul.ID_CENY_DOM,
                        ID_JEDNOSTKI = artykul.ID_JEDNOSTKI,
                        ILOSC_EDYTOWANA = 0,
                        ZAMOWIONO = 0,
                        DO_REZERWACJI = 0,
                        ZAREZERWOWANO = 0,
                        OD_DOSTAWCOW = 0,
                        DO_ODBIORCOW = 0,
                        PLU = 0,
                        OPIS = artykul.OPIS,
                        STAN_MINIMALNY = 0,
                        STAN_MAKSYMALNY = 0,
                        CERTYFIKAT = 0,
                        DATA_CERTYFIKATU = 0,
                        POKAZUJ_OSTRZEZENIE = 0,
                        FLAGA_STANU = 0,
                        PRZELICZNIK_PROD = ilosc,
                        ILOSC_PROD = 0,
                        WAGA = 0,
                        WYMIAR_G = 0,
                        WYMIAR_S = 0,
                        WYMIAR_W = 0,
                        NAZWA = artykul.NAZWA,
                        NAZWA2 = artykul.NAZWA2,
                        NAZWA_ORYG = artykul.NAZWA_ORYG,
                        STAN = 0,
                        RODZAJ = artykul.RODZAJ,
                        VAT_ZAKUPU = artykul.VAT_ZAKUPU,
                        VAT_SPRZEDAZY = artykul.VAT_SPRZEDAZY,
                        INDEKS_KATALOGOWY = artykul.INDEKS_KATALOGOWY,
                        INDEKS_HANDLOWY = artykul.INDEKS_HANDLOWY,
                        CENA_ZAKUPU_NETTO = artykul.CENA_ZAKUPU_NETTO,
                        CENA_ZAKUPU_BRUTTO = artykul.CENA_ZAKUPU_BRUTTO,
                        C_ZAKUPU_NETTO_WAL = 0,
                        C_ZAKUPU_BRUTTO_WAL = 0,
                        AKT_CEN_PRZY_DOSTAWIE = 1,
                        PODLEGA_RABATOWANIU = 1,
                        PROMOCJA_DO = 0,
                        PROMOCJA_OD = 0,
                        PROMOCJA_RABAT = (byte?)0,
                        ZABLOKOWANY = (byte?)0,
                        WYLACZ_CENY_IND = artykul.WYLACZ_CENY_IND,
                        ID_OPAKOWANIA_REF = (decimal?)0,
                        CENA_B_KGO = (decimal?)0,
                        CENA_N_KGO = (decimal?)0,
                        JEST_ZDJECIE = (byte?)0,
                        AKTYWNY_DLA_SYS_ZEW = (byte)1,
                        MIN_NARZUT = (decimal?)0,
                        WYMUSZAJ_DOSTAWY = (byte?)0,
                        ID_FPROM = (decimal?)0,
                        KOD_KRESKOWY = artykul.KOD_KRESKOWY,

                        NAZWA_INTRASTAT = artykul.NAZWA_INTRASTAT,
                        GUID_ARTYKUL = Guid.NewGuid(),
                        WYROZNIK = artykul.WYROZNIK,
                        SWWKU = artykul.SWWKU,
                        PKWIU = artykul.PKWIU,

                        MARZOWY = (byte?)0,
                        CENA_PROMOCJI_B = (decimal?)0,
                        CENA_PROMOCJI_N = (decimal?)0,

                        KRAJ_POCHODZENIA = artykul.KRAJ_POCHODZENIA

                    };

                    // The insert is only queued here. Nothing reaches the database until
                    // SubmitChanges runs.
                    db.ARTYKULs.InsertOnSubmit(artykulEmo);
                    // One call writes both the queued insert and any change to the tracked source
                    // row.
                    db.SubmitChanges();
                }
            }
            catch (Exception e)
            {
                // Any exception from IdentityTw, either query or SubmitChanges ends up here. The
                // exception text is kept in ErrMsg, and _produktNowy keeps any id that was already
                // assigned.
                ErrMsg = e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same copy through the ARTYKUL8 mapping, which also has the PRG_ILOSC and PRG_LOJAL
        /// columns. If anything in this path throws, the work is repeated with SkopiujRekord.
        /// </summary>
        public bool SkopiujRekord8s(int _produkt, int _magazyn, int _magazynEmo, bool _kopiujNoweId, ref int _produktNowy)
        {
            int ilosc = 1;

            try
            {
                int idProduktu = sys.IdentityTw(conn, trans);
                _produktNowy = idProduktu;

                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;

                    // Unlike SkopiujRekord, a missing source row returns false here without the
                    // SkopiujRekord fallback, because that fallback runs only on an exception.
                    ARTYKUL8 artykul = null;

                    if (db.ARTYKUL8s.Where(p => p.ID_ARTYKULU == _produkt && p.ID_MAGAZYNU == _magazyn).Count() > 0)
                    {
                        artykul = db.ARTYKUL8s.Where(p => p.ID_ARTYKULU == _produkt && p.ID_MAGAZYNU == _magazyn).First();

                        //kopiuj. Nowe id
                        if (_kopiujNoweId)
                        {
                            artykul.ID_ARTYKULU_PROD = idProduktu;
                        }
                    }
                    else
                    {
                        ErrMsg = "Brak produktu do skopiowania.";
                        return false;
                    }

                    // Fields match SkopiujRekord, with two additions: PRG_ILOSC and PRG_LOJAL are
                    // both zero.
                    ARTYKUL8 artykulEmo = new ARTYKUL8()
                    {
                        ID_ARTYKULU = idProduktu,

                        ID_MAGAZYNU = _magazynEmo,
                        ID_ARTYKULU_PROD = _kopiujNoweId ? idProduktu : artykul.ID_ARTYKULU,


                        //artykul zdublowany 
                        ID_KATEGORII = 0,
                        ID_KATEGORII_TREE = 0,
                        ID_CENY_DOM = artykul.ID_CENY_DOM,
                        ID_JEDNOSTKI = artykul.ID_JEDNOSTKI,
                        ILOSC_EDYTOWANA = 0,
                        ZAMOWIONO = 0,
                        DO_REZERWACJI = 0,
                        ZAREZERWOWANO = 0,
                        OD_DOSTAWCOW = 0,
                        DO_ODBIORCOW = 0,
                        PLU = 0,
                        OPIS = artykul.OPIS,
                        STAN_MINIMALNY = 0,
                        STAN_MAKSYMALNY = 0,
                        CERTYFIKAT = 0,
                        DATA_CERTYFIKATU = 0,
                        POKAZUJ_OSTRZEZENIE = 0,
                        FLAGA_STANU = 0,
                        PRZELICZNIK_PROD = ilosc,
                        ILOSC_PROD = 0,
                        WAGA = 0,
                        WYMIAR_G = 0,
                        WYMIAR_S = 0,
                        WYMIAR_W = 0,
                        NAZWA = artykul.NAZWA,
                        NAZWA2 = artykul.NAZWA2,
                        NAZWA_ORYG = artykul.NAZWA_ORYG,
                        STAN = 0,
                        RODZAJ = artykul.RODZAJ,
                        VAT_ZAKUPU = artykul.VAT_ZAKUPU,
                        VAT_SPRZEDAZY = artykul.VAT_SPRZEDAZY,
                        INDEKS_KATALOGOWY = artykul.INDEKS_KATALOGOWY,
                        INDEKS_HANDLOWY = artykul.INDEKS_HANDLOWY,
                        CENA_ZAKUPU_NETTO = artykul.CENA_ZAKUPU_NETTO,
                        CENA_ZAKUPU_BRUTTO = artykul.CENA_ZAKUPU_BRUTTO,
                        C_ZAKUPU_NETTO_WAL = 0,
                        C_ZAKUPU_BRUTTO_WAL = 0,
                        AKT_CEN_PRZY_DOSTAWIE = 1,
                        PODLEGA_RABATOWANIU = 1,
                        PROMOCJA_DO = 0,
                        PROMOCJA_OD = 0,
                        PROMOCJA_RABAT = (byte?)0,
                        ZABLOKOWANY = (byte?)0,
                        WYLACZ_CENY_IND = artykul.WYLACZ_CENY_IND,
                        ID_OPAKOWANIA_REF = (decimal?)0,
                        CENA_B_KGO = (decimal?)0,
                        CENA_N_KGO = (decimal?)0,
                        JEST_ZDJECIE = (byte?)0,
                        AKTYWNY_DLA_SYS_ZEW = (byte)1,
                        MIN_NARZUT = (decimal?)0,
                        WYMUSZAJ_DOSTAWY = (byte?)0,
                        ID_FPROM = (decimal?)0,

                        PRG_ILOSC = (decimal?)0,
                        PRG_LOJAL = (byte?)0,
                        KOD_KRESKOWY = artykul.KOD_KRESKOWY,

                        NAZWA_INTRASTAT = artykul.NAZWA_INTRASTAT,
                        GUID_ARTYKUL = Guid.NewGuid(),
                        WYROZNIK = artykul.WYROZNIK,
                        SWWKU = artykul.SWWKU,
                        PKWIU = artykul.PKWIU,

                        MARZOWY = (byte?)0,
                        CENA_PROMOCJI_B = (decimal?)0,
                        CENA_PROMOCJI_N = (decimal?)0,

                        KRAJ_POCHODZENIA = artykul.KRAJ_POCHODZENIA

                    };

                    db.ARTYKUL8s.InsertOnSubmit(artykulEmo);
                    db.SubmitChanges();
                }
            }
            catch (Exception)
            {
                // The fallback calls IdentityTw again and overwrites _produktNowy with whatever
                // that call returns. It runs on the same trans, and a failure there sets ErrMsg
                // from the fallback alone, because the first exception is discarded.
                if (SkopiujRekord(_produkt, _magazyn, _magazynEmo, _kopiujNoweId, ref _produktNowy))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Znajduje indeks towaru w bazie subiekta. Zwraca 0 w przypadku braku szukanego towaru.
        /// </summary>
        /// <param name="_symbolProduktu">Symbol produktu</param>
        /// <param name="_magazynID">identyfikator magazynu w subiekcie (w większości subiektów = 1)</param>
        /// <param name="_PN">kod producenta</param>
        /// <param name="_KodKreskowy">Kod kreskowy towaru</param>
        /// <param name="_szukajPo">sposób wyszukiwania towaru</param>
        /// <returns>identyfikator artykułu lub 0</returns>
        public int SeltatorGTZnajdzTowar(string _symbolProduktu, int _magazynID, string _PN = "", string _KodKreskowy = "", string _szukajPo = "")
        {

            // Stays 0 unless the query returns a row and the cast succeeds. 0 is therefore also
            // the result for every error.
            int idArtykulu = 0;
            // If _szukajPo matches no case, command stays this empty string and parametry stays
            // empty, and the query is still executed with them.
            string command = "";
            object[] parametry = new object[0];

            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    // Changes a session setting on the shared connection, so it is switched back
                    // in the finally block below.
                    db.ExecuteCommand("SET ANSI_WARNINGS OFF");
                    // Selects the column set by exact string match. Null input strings are
                    // replaced with "", so no parameter is ever null. The {n} placeholders are
                    // sent by ExecuteQuery as SQL parameters, not spliced into the text.
                    switch (_szukajPo)
                    {
                        case "IndeksProducenta":
                            // This mode matches INDEKS_PRODUCENTA against _symbolProduktu, not
                            // against _PN.
                            command = "Select ID_ARTYKULU from [dbo].[ARTYKUL] where ID_MAGAZYNU={0} and INDEKS_PRODUCENTA={1}";
                            parametry = new object[] { _magazynID, _symbolProduktu ?? "" };
                            break;
                        case "IndeksKatalogowyHandlowy":
                            // This query and its parameters are the same as those of
                            // PoSymboluIKodDostawcy below: _symbolProduktu is compared with
                            // INDEKS_KATALOGOWY and _PN with INDEKS_HANDLOWY.
                            command = "Select ID_ARTYKULU from [dbo].[ARTYKUL] where ID_MAGAZYNU={0} and INDEKS_KATALOGOWY={1} AND INDEKS_HANDLOWY ={2}";
                            parametry = new object[] { _magazynID, _symbolProduktu ?? "", _PN ?? "" };
                            break;
                        case "KodKreskowy":
                            command = "Select ID_ARTYKULU from [dbo].[ARTYKUL] where ID_MAGAZYNU={0} and KOD_KRESKOWY={1}";
                            parametry = new object[] { _magazynID, _KodKreskowy ?? "" };
                            break;
                        case "PoSymboluIKodDostawcy":
                            command = "Select ID_ARTYKULU from [dbo].[ARTYKUL] where ID_MAGAZYNU={0} and INDEKS_KATALOGOWY={1} AND INDEKS_HANDLOWY ={2}";
                            parametry = new object[] { _magazynID, _symbolProduktu ?? "", _PN ?? "" };
                            break;
                        case "PoSymbolu":
                            command = "Select ID_ARTYKULU from [dbo].[ARTYKUL] where ID_MAGAZYNU={0} and INDEKS_KATALOGOWY={1}";
                            parametry = new object[] { _magazynID, _symbolProduktu ?? "" };
                            break;
                    }

                    try
                    {
                        // First throws when no row matches, which gives 0. When several rows
                        // match, there is no ORDER BY, so which id is returned is not fixed. The
                        // explicit decimal-to-int cast throws for values outside the int range,
                        // which also gives 0.
                        decimal idArtykuluPom = db.ExecuteQuery<decimal>(command, parametry).First();

                        idArtykulu = (int)idArtykuluPom;
                    }
                    finally
                    {
                        // Runs whether or not the query throws, so the connection is not left with
                        // the setting switched off.
                        db.ExecuteCommand("SET ANSI_WARNINGS ON");
                    }
                }
            }
            catch (Exception)
            {
                // Covers a missing row, a failed cast and any database error. These are all
                // reported the same way, as "not found".
                idArtykulu = 0;
            }

            return idArtykulu;
        }
    }
}
