/*
 * Copies product edits from this object's Tw_* fields into article rows through WaproDataContext,
 * and finds article IDs by index and warehouse. Each method opens its own data context on the
 * shared conn field, and every method except ZmienSklep also attaches the shared trans field.
 * Zmien first updates the ARTYKUL8s row; if that attempt fails for any reason, it repeats the
 * update on ARTYKULs. The update methods return true or false and leave any failure text in
 * ErrMsg. The lookup methods return the article ID, or -1 when no row matches or the query fails.
 */
using subiekt_api.pro;
using System;
using System.Linq;
using System.Data.SqlClient;


namespace erp_api.wapro.produkt
{
    public partial class produkty : Produkt
    {
        /// <summary>
        /// Returns true if either the ARTYKUL8s attempt or the ARTYKULs fallback saves the row. Set
        /// bezCenyZakupu to keep the stored purchase prices, but only in the first attempt. Both
        /// attempts build NAZWA and NAZWA2 the same way and overwrite the other columns from the
        /// Tw_* fields.
        /// </summary>
        public bool Zmien(bool bezCenyZakupu = false)
        {
            bool rtn = true;
            
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    // Assigning trans makes the SET commands, the query and SubmitChanges run
                    // inside that transaction on conn.
                    db.Transaction = trans;
                    // With ANSI_WARNINGS off, SQL Server truncates strings that are too long for a
                    // column instead of raising an error. It is switched back on in the finally
                    // block, whether or not SubmitChanges succeeds.
                    db.ExecuteCommand("SET ANSI_WARNINGS OFF");
                    try
                    {

                        string nazwa1 = string.Empty;
                        string nazwa2 = string.Empty;

                        // Splits the name at a word boundary so that NAZWA gets the whole words
                        // that fit in the first 40 characters and NAZWA2 gets the rest. The word
                        // cut at position 40 moves whole into NAZWA2. Example: "aaaaaaaaaa
                        // bbbbbbbbbb cccccccccc dddddddddd eeee" (48 chars) gives nazwa1 =
                        // "aaaaaaaaaa bbbbbbbbbb cccccccccc " (33 chars, 3 words) and nazwa2 =
                        // "dddddddddd eeee ". Both parts keep a trailing space. If there is no
                        // space in the first 40 characters, nazwa1 stays empty and the whole name
                        // goes to nazwa2.
                        if (this.Tw_nazwa.Length > 40)
                        {
                            int dlugosc = 0;
                            string[] tab = this.Tw_nazwa.Substring(0, 40).Split(' ');
                            string[] tab1 = this.Tw_nazwa.Split(' ');
                            // Stopping at tab.Length - 1 drops the last piece of the 40-character
                            // prefix. That piece is either the word cut at position 40, or an
                            // empty string when the prefix ends in a space, in which case no whole
                            // word is lost.
                            for (int i = 0; i < tab.Length - 1; i++)
                            {
                                nazwa1 += string.Format("{0} ", tab[i]);
                                dlugosc++;
                            }
                            // dlugosc counts the words placed in nazwa1. Both arrays are split on
                            // single spaces from the start of the same string, so index dlugosc in
                            // tab1 is the first word not yet used.
                            for (int i = 0; i < tab1.Length; i++)
                            {
                                if (i >= dlugosc)
                                    nazwa2 += string.Format("{0} ", tab1[i]);
                            }
                        }
                        else
                            nazwa1 = this.Tw_nazwa;

                    // Single throws when no row, or more than one row, has this ID. The catch
                    // below turns that into the fallback attempt on ARTYKULs.
                    ARTYKUL8 art = db.ARTYKUL8s.Single(artykuly => artykuly.ID_ARTYKULU == this.Tw_id);

                    if (art != null)
                    {
                        art.ID_MAGAZYNU = this.Tw_IdMagazynu;
                        art.ID_ARTYKULU_PROD = this.tw_IdProd;
                        // A category ID of zero or below leaves the stored category unchanged; the
                        // same rule applies to the tree category.
                        if(tw_IdKategorii > 0)
                            art.ID_KATEGORII = this.tw_IdKategorii;
                        if(tw_IdKategoriiTree > 0)
                            art.ID_KATEGORII_TREE = this.tw_IdKategoriiTree;
                        art.ID_CENY_DOM = tw_IdCenyDom;
                        art.ID_JEDNOSTKI = tw_IdJednostki;
                        art.NAZWA = nazwa1;
                        art.NAZWA2 = nazwa2;
                        art.NAZWA_ORYG = this.Tw_nazwa;
                        art.VAT_ZAKUPU = this.Tw_idvatzak.ToString();
                        art.VAT_SPRZEDAZY = this.Tw_idvatsp.ToString();
                        art.INDEKS_KATALOGOWY = this.Tw_symbol;
                        art.INDEKS_HANDLOWY = this.Tw_dostsymbol;
                        art.NAZWA_INTRASTAT = this.Tw_nazwa;
                        art.OPIS = this.Tw_charakter;
                        // When bezCenyZakupu is true, only the two purchase price columns keep
                        // their stored values.
                        if (!bezCenyZakupu)
                        {
                            art.CENA_ZAKUPU_NETTO = this.tw_cena_zakupu_netto;
                            art.CENA_ZAKUPU_BRUTTO = this.tw_cena_zakupu_brutto;
                        }
                        art.SWWKU = this.Tw_sww;
                        art.PKWIU = this.Tw_pkwiu;
                        art.WYROZNIK = this.tw_Wyroznik;
                        art.WAGA = Convert.ToDecimal(this.Tw_masa);
                        art.PRODUCENT = this.tw_ProducentNazwa;
                        // Any database error raised while saving is caught below and also leads to
                        // the fallback attempt.
                        db.SubmitChanges();
                    }
                    else
                    {
                        rtn = false;
                        ErrMsg = "Nie znaleziono produktu o identyfikatorze: " + this.Tw_id.ToString();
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
                rtn = false;
                ErrMsg = e.Message;
            }
            if (!rtn)
            {
                // rtn is reset so that the result now depends only on the ARTYKULs attempt.
                rtn = true;
                try
                {
                    using (WaproDataContext db = new WaproDataContext(conn))
                    {
                        db.Transaction = trans;
                        db.ExecuteCommand("SET ANSI_WARNINGS OFF");
                        try
                        {

                        string nazwa1 = string.Empty;
                        string nazwa2 = string.Empty;

                        if (this.Tw_nazwa.Length > 40)
                        {
                            int dlugosc = 0;
                            string[] tab = this.Tw_nazwa.Substring(0, 40).Split(' ');
                            string[] tab1 = this.Tw_nazwa.Split(' ');
                            for (int i = 0; i < tab.Length - 1; i++)
                            {
                                nazwa1 += string.Format("{0} ", tab[i]);
                                dlugosc++;
                            }
                            for (int i = 0; i < tab1.Length; i++)
                            {
                                if (i >= dlugosc)
                                    nazwa2 += string.Format("{0} ", tab1[i]);
                            }
                        }
                        else
                            nazwa1 = this.Tw_nazwa;

                        // The ID is the same one used against ARTYKUL8s; Single throws here under
                        // the same conditions.
                        ARTYKUL art = db.ARTYKULs.Single(artykuly => artykuly.ID_ARTYKULU == this.Tw_id);

                        if (art != null)
                        {
                            art.ID_MAGAZYNU = this.Tw_IdMagazynu;                            
                            art.ID_ARTYKULU_PROD = this.tw_IdProd;
                            if(tw_IdKategorii > 0)
                                art.ID_KATEGORII = this.tw_IdKategorii;
                            if (tw_IdKategoriiTree > 0)
                                art.ID_KATEGORII_TREE = this.tw_IdKategoriiTree;
                            art.ID_CENY_DOM = tw_IdCenyDom;
                            art.ID_JEDNOSTKI = tw_IdJednostki;
                            art.NAZWA = nazwa1;
                            art.NAZWA2 = nazwa2;
                            art.NAZWA_ORYG = this.Tw_nazwa;
                            art.VAT_ZAKUPU = this.Tw_idvatzak.ToString();
                            art.VAT_SPRZEDAZY = this.Tw_idvatsp.ToString();
                            art.INDEKS_KATALOGOWY = this.Tw_symbol;
                            art.INDEKS_HANDLOWY = this.Tw_dostsymbol;
                            // Unlike the first attempt, this one also writes KOD_KRESKOWY. It
                            // writes the purchase prices below whatever bezCenyZakupu says.
                            art.KOD_KRESKOWY = this.Tw_kodtowaru;
                            art.NAZWA_INTRASTAT = this.Tw_nazwa;
                            art.OPIS = this.Tw_charakter;
                            art.CENA_ZAKUPU_NETTO = this.tw_cena_zakupu_netto;
                            art.CENA_ZAKUPU_BRUTTO = this.tw_cena_zakupu_brutto;
                            art.SWWKU = this.Tw_sww;
                            art.PKWIU = this.Tw_pkwiu;
                            art.WYROZNIK = this.tw_Wyroznik;
                            art.WAGA = Convert.ToDecimal(this.Tw_masa);
                            art.PRODUCENT = this.tw_ProducentNazwa;
                            db.SubmitChanges();
                        }
                        else
                        {
                            rtn = false;
                            ErrMsg = "Nie znaleziono produktu o identyfikatorze: " + this.Tw_id.ToString();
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
                    rtn = false;
                    ErrMsg = e.Message;
                }
                // A successful fallback clears ErrMsg, so the caller sees true with no trace of
                // the first attempt's error.
                if (rtn)
                    ErrMsg = string.Empty;
            }
            return rtn;
        }

        /// <summary>
        /// Sets the ARTYKUL8s row's AKTYWNY_DLA_SYS_ZEW flag from Tw_sklepinternet. No fallback to
        /// ARTYKULs is made, and trans is not assigned to this context. A missing ID makes Single
        /// throw, which returns false with the exception message in ErrMsg.
        /// </summary>
        public override bool ZmienSklep()
        {
            bool rtn;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {

                    // The flag is stored as a byte: 1 when Tw_sklepinternet equals true, otherwise
                    // 0.
                    db.ARTYKUL8s.Single(artykuly => artykuly.ID_ARTYKULU == this.Tw_id).AKTYWNY_DLA_SYS_ZEW = (this.Tw_sklepinternet == true) ? Convert.ToByte("1") : Convert.ToByte("0");
                    db.SubmitChanges();
                    rtn = true;
                }
            }
            catch (Exception e)
            {
                rtn = false;
                ErrMsg = e.Message;
            }
            return rtn;
        }

        /// <summary>
        /// Rewrites only OPIS on the ARTYKUL8s row. It uses the same ANSI_WARNINGS handling as
        /// Zmien, so a description too long for the column is truncated instead of rejected. There
        /// is no fallback to ARTYKULs: a missing ID makes Single throw, and the method returns
        /// false with the message in ErrMsg.
        /// </summary>
        public override bool ZmienOpis()
        {
            bool rtn;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    db.ExecuteCommand("SET ANSI_WARNINGS OFF");
                    try
                    {
                    db.ARTYKUL8s.Single(artykuly => artykuly.ID_ARTYKULU == this.Tw_id).OPIS = this.Tw_charakter;
                    db.SubmitChanges();
                    rtn = true;
                    }
                    finally
                    {
                        db.ExecuteCommand("SET ANSI_WARNINGS ON");
                    }
                }
            }
            catch (Exception e)
            {
                rtn = false;
                ErrMsg = e.Message;
            }
            return rtn;
        }

        /// <summary>
        /// Finds an ARTYKULs row by exact INDEKS_KATALOGOWY and ID_MAGAZYNU. First throws when
        /// nothing matches, and the catch turns that into -1, as it does every other error, so -1
        /// does not tell a missing article from a failed query. No order is given, so with several
        /// matches the row returned is whichever the database yields first.
        /// </summary>
        public int znajdzTowar(string _symbol, int _magID)
        {
            decimal? idTowaru = 0;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    idTowaru = db.ARTYKULs.Where(artykul => artykul.INDEKS_KATALOGOWY == _symbol &&
                        artykul.ID_MAGAZYNU == _magID).Select(artykul => artykul.ID_ARTYKULU).First();
                    // The explicit cast from decimal? throws on a null ID and on a value outside
                    // the int range, and both cases end as -1. A fractional part would be
                    // truncated.
                    return (int)idTowaru;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Does the same lookup as znajdzTowar(string, int), but against ARTYKUL8s, with the same
        /// -1 result for no match or error.
        /// </summary>
        public int znajdzTowar8s(string _symbol, int _magID)
        {
            decimal? idTowaru = 0;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    idTowaru = db.ARTYKUL8s.Where(artykul => artykul.INDEKS_KATALOGOWY == _symbol
                                                            && artykul.ID_MAGAZYNU == _magID)
                                                            .Select(artykul => artykul.ID_ARTYKULU)
                                                            .First();
                    return (int)idTowaru;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Also requires INDEKS_HANDLOWY to equal _pn, so an article stored with a different or
        /// empty trade index is not found and the result is -1.
        /// </summary>
        public int znajdzTowar(string _symbol, string _pn, int _magID)
        {
            decimal? idTowaru = 0;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    idTowaru = db.ARTYKULs.Where(artykul => artykul.INDEKS_KATALOGOWY == _symbol
                        && artykul.INDEKS_HANDLOWY == _pn
                        && artykul.ID_MAGAZYNU == _magID)
                        .Select(artykul => artykul.ID_ARTYKULU).First();
                    return (int)idTowaru;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Does the same three-field match as znajdzTowar(string, string, int), but on ARTYKUL8s.
        /// </summary>
        public int znajdzTowar8s(string _symbol, string _pn, int _magID)
        {
            decimal? idTowaru = 0;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    idTowaru = db.ARTYKUL8s.Where(artykul => artykul.INDEKS_KATALOGOWY == _symbol
                                                        && artykul.INDEKS_HANDLOWY == _pn 
                                                        && artykul.ID_MAGAZYNU == _magID)
                                           .Select(artykul => artykul.ID_ARTYKULU)
                                           .First();
                    return (int)idTowaru;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Matches _symbol against INDEKS_PRODUCENTA in ARTYKUL84s rather than against the
        /// catalogue index.
        /// </summary>
        public int znajdzTowarIndeksProducent8s(string _symbol, int _magID)
        {
            decimal? idTowaru = 0;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    // Casting the ID to decimal? lets FirstOrDefault yield null when no row
                    // matches instead of throwing. The null check below then returns -1 without
                    // passing through the catch.
                    idTowaru = db.ARTYKUL84s.Where(artykul => artykul.INDEKS_PRODUCENTA == _symbol
                        && artykul.ID_MAGAZYNU == _magID)
                        .Select(artykul => (decimal?)artykul.ID_ARTYKULU).FirstOrDefault();
                    if (idTowaru != null)
                        return (int)idTowaru;
                    return -1;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }
    }
}
