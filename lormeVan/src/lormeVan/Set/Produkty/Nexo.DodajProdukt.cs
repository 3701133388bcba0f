/*
 * Creates or updates Subiekt Nexo assortment items from imported `Produkt` data, reads boolean
 * advanced custom fields, finds existing variant items from attribute values, and attaches
 * attribute features to items, all through the InsERT Sfera API. The methods share the partial
 * class's `Conn` handle, `Konfiguracja` settings and `ErrMsg` text. `GetTowarId` can also query
 * SQL Server directly. It calls a stored procedure that turns each attribute value into a numeric
 * id, builds a composite variant symbol from those ids, and hands that symbol and a value suffix
 * back through `ref` parameters. The static helpers delegate feature creation and assignment to
 * `lormeVan.Set.Atrybut.Nexo`, with `DodajRozmiar` saving the item once after both features are
 * assigned.
 */
#define TRACE
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Newtonsoft.Json;
using lormeVan.Set.Zamowienia;
using InsERT.Mox.DataAccess;
using System.Data;
using InsERT.Moria.Sfera;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Mox.Validation;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.Narzedzia.PolaWlasne2;
using InsERT.Moria.PolaWlasne2;
using InsERT.Mox.DataAccess.EntityFramework;

namespace lormeVan.Set.Produkty
{
    public partial class Nexo : iProdukty
    {
        /// <summary>
        /// Returns the item's value of a boolean advanced custom field. It returns false when the
        /// definitions can't be fetched, no definition has the stripped name, the field is not of
        /// logical type, the stored value is null, or any exception is thrown, since the catch
        /// swallows everything.
        /// </summary>
        private static bool CheckPole(string poleWlasne, IAsortyment jestTowar, Uchwyt Conn)
        {
            bool pole = false;
            try
            {
                IEnumerable<IZaawansowanePoleWlasne> pola;
                // Try-pattern fetch of the advanced field definitions for assortment items; when
                // it fails, `pole` keeps its initial false.
                if (Conn.PodajObiektTypu<IZaawansowanePolaWlasne>().SprobujPobracZaawansowanePolaWlasne<Asortyment>(out pola))
                {
                    // The configured name may carry a "pa." prefix. It is stripped so that
                    // "pa.Outlet" matches a definition named "Outlet".
                    string idField = poleWlasne.Replace("pa.", string.Empty);
                    // Names are compared with exact, case-sensitive equality, and the first
                    // matching definition wins.
                    IZaawansowanePoleWlasne poleDef = pola.Where(a => a.Nazwa == idField).FirstOrDefault();

                    if (poleDef != null)
                    {
                        IPolaWlasneAdv2Accessor polaWlasneAdv2Accessor = Conn.UtworzPolaWlasneAdv2Accessor(jestTowar.Dane, true);
                        // Only logical fields are read, so a text or numeric field with the same
                        // name yields false rather than being converted.
                        if (poleDef.Typ == TypSkalarnyZaawansowanegoPolaWlasnego.TypLogiczny)
                        {
                            bool? wartoscTypuLogicznego = polaWlasneAdv2Accessor.PobierzWartoscTypuLogicznego(poleDef.Nazwa);
                            if (wartoscTypuLogicznego != null)
                            {
                                pole = (bool)wartoscTypuLogicznego;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {

            }
            return pole;
        }

        /// <summary>
        /// Adds a new item when `TowarId` is zero or negative, otherwise updates the item found by
        /// symbol. A successful create writes the new Id back through `TowarId`. `CzyNowyProdukt`
        /// is set true as soon as creation starts, even if the save then fails. It returns false on
        /// a failed save, with the reasons appended to `ErrMsg`.
        /// </summary>
        private bool DodajProdukt(IAsortymenty menedzerAsortymentow, JednostkaMiary sztuka, ref int TowarId, Produkt produkt, ref bool CzyNowyProdukt)
        {
            // Cleared first so the messages appended below describe only this product.
            ErrMsg = string.Empty;
            var wynikDodaniaTowaru = true;
            // Resolved once and applied as both the sales and the purchase rate in either branch;
            // the product's rate is divided by 100 before the lookup.
            var VAT = Zamowienia.Nexo.getVAT(produkt.StawkaVAT / 100, (Uchwyt)Conn, false);

                                        if (TowarId <= 0)
                                        {
                                            #region |*** dodawanie nowego asortymentu ***|
                                            // The new item is disposed at the end of this block,
                                            // so its Id is read inside it right after a successful
                                            // save.
                                            using (var jestTowar = menedzerAsortymentow.Utworz())
                                            {
                                                CzyNowyProdukt = true;
                                                jestTowar.Dane.Symbol = produkt.Symbol;
                                                jestTowar.Dane.Nazwa = produkt.Nazwa;
                                                jestTowar.JednostkiMiary.DodajPodstawowaJednostkeMiary(sztuka);
                                                jestTowar.Dane.StawkaVatSprzedaz = VAT;
                                                jestTowar.Dane.StawkaVatKupno = VAT;
                                                // A zero or negative purchase price leaves the
                                                // evidence price at the value the new item starts
                                                // with.
                                                if (produkt.Ceny.Zakupu > decimal.Zero)
                                                {
                                                    jestTowar.Dane.CenaEwidencyjna = produkt.Ceny.Zakupu;
                                                }
                                                jestTowar.Dane.SklepInternetowy = true;

                                                IRodzajeAsortymentu rodzAsortymentu = ((Uchwyt)Conn).PodajObiektTypu<IRodzajeAsortymentu>();

                                                if (!string.IsNullOrEmpty(produkt.EAN))
                                                {
                                                    KodKreskowy kod = new KodKreskowy();
                                                    kod.Kod = produkt.EAN;
                                                    // Scans the whole assortment for any item whose
                                                    // basic unit already has this barcode. The code is
                                                    // attached only when no item has it, so a duplicate
                                                    // EAN leaves the new item without a barcode and
                                                    // raises no error.
                                                    var idx = menedzerAsortymentow.Dane.Wszystkie().Where(produktNexo => produktNexo.PodstawowaJednostkaMiaryAsortymentu.KodyKreskowe.Any(x => x.Kod == kod.Kod)).Count();
                                                    if (idx == 0)
                                                    {
                                                        jestTowar.Dane.PodstawowaJednostkaMiaryAsortymentu.KodyKreskowe.Add(kod);

                                                        // The added code also becomes the basic unit's
                                                        // primary barcode.
                                                        jestTowar.Dane.PodstawowaJednostkaMiaryAsortymentu.PodstawowyKodKreskowy = kod;
                                                    }


                                                }

                                                // The kind is chosen only at creation:
                                                // `ReplaceItemToSet` makes the item a set
                                                // (`Komplet`), otherwise a plain item; the update
                                                // branch never changes it.
                                                if (Konfiguracja.ReplaceItemToSet)
                                                {
                                                    jestTowar.Dane.Rodzaj = rodzAsortymentu.DaneDomyslne.Komplet;
                                                }
                                                else
                                                {
                                                    jestTowar.Dane.Rodzaj = rodzAsortymentu.DaneDomyslne.Towar;
                                                }

                                                // When the save fails, each member error of each
                                                // reported error appends one message built from its
                                                // `Key` and turns the result false; on success the
                                                // new Id goes back to the caller.
                                                if (!jestTowar.Zapisz())
                                                {
                                                    foreach (var error in jestTowar.Bledy)
                                                    {
                                                        foreach (var errorList in error.MemberErrors)
                                                        {
                                                            ErrMsg += string.Format("Błąd podczas importu produktu do Subiekt Nexo w sekcji odpowiedzialnej za dodawnie produktu. Produkt: {0},  opis błędu: {1}", produkt.Symbol, errorList.Key);
                                                            wynikDodaniaTowaru = false;
                                                        }
                                                    }
                                                }
                                                else
                                                    TowarId = jestTowar.Dane.Id;
                                            }

                                            #endregion
                                        }
                                        else if (TowarId > 0)
                                        {
                                            #region |*** modyfikacja istniejącego towaru ***|
                                            // The existing item is located by `produkt.Symbol`;
                                            // `TowarId` only chose this branch and is not used for
                                            // the lookup.
                                            using (var jestTowar = menedzerAsortymentow.Znajdz(produkt.Symbol))
                                            {
                                                //tu aktualizacja towaru:
                                                if (Konfiguracja.CzyAktualizowacCeny && produkt.Ceny.Zakupu > decimal.Zero)
                                                {
                                                    // The evidence price is overwritten only when price
                                                    // updates are enabled in `CzyAktualizowacCeny` and
                                                    // the purchase price is positive; name, symbol and
                                                    // unit are left as stored.
                                                    jestTowar.Dane.CenaEwidencyjna = produkt.Ceny.Zakupu;
                                                }
                                                // The online-shop flag and both VAT rates are
                                                // reasserted on every update, whatever the
                                                // configuration.
                                                jestTowar.Dane.SklepInternetowy = true;
                                                jestTowar.Dane.StawkaVatSprzedaz = VAT;
                                                jestTowar.Dane.StawkaVatKupno = VAT;

                                                if (!string.IsNullOrEmpty(produkt.EAN))
                                                {
                                                    KodKreskowy kod = new KodKreskowy();
                                                    kod.Kod = produkt.EAN;

                                                    // Same assortment-wide barcode scan as on creation;
                                                    // it also finds this item itself once it holds the
                                                    // code, so repeated imports don't add the barcode
                                                    // twice.
                                                    var idx = menedzerAsortymentow.Dane.Wszystkie().Where(produktNexo => produktNexo.PodstawowaJednostkaMiaryAsortymentu.KodyKreskowe.Any(x => x.Kod == kod.Kod)).Count();
                                                    if (idx == 0)
                                                    {
                                                        jestTowar.Dane.PodstawowaJednostkaMiaryAsortymentu.KodyKreskowe.Add(kod);

                                                        jestTowar.Dane.PodstawowaJednostkaMiaryAsortymentu.PodstawowyKodKreskowy = kod;
                                                    }
                                                }

                                                // `wynikDodaniaTowaru` has not changed since it was
                                                // set true, so the save runs whenever this branch is
                                                // reached. A failure appends one message per member
                                                // error and makes the method return false.
                                                if (wynikDodaniaTowaru == true && !jestTowar.Zapisz())
                                                {
                                                    foreach (var error in jestTowar.Bledy)
                                                    {
                                                        foreach (var errorList in error.MemberErrors)
                                                        {
                                                            ErrMsg += string.Format("Błąd podczas importu produktu do Subiekt Nexo. Produkt: {0},  opis błędu: {1}", produkt.Symbol, errorList.Key);
                                                        }
                                                    }

                                                    wynikDodaniaTowaru = false;
                                                }

                                            }
                                            #endregion
                                        }

            return wynikDodaniaTowaru;
        }

        /// <summary>
        /// Finds an existing variant item for the attribute data in `atr`. In `MultiWarianty` mode
        /// it only matches `atr.Symbol` exactly. Otherwise it builds a composite symbol from
        /// stored-procedure ids and tries exact and then feature-based matches. An item is returned
        /// only by the return statements inside the try; the finally clears `jestTowar`, so
        /// reaching the last return yields null.
        /// </summary>
        private InsERT.Moria.ModelDanych.Asortyment GetTowarId(Atrybut atr, ref string symbol, Ustawienia Konfiguracja, ref string _dodatkowyOpis2)
        {
            int IdAtrybutu = 0;
            int IdAtrybutowego = 0;
            // Records how many attribute values went into the composite symbol (1 or 2), which
            // picks the feature-based fallback search below.
            int count = 1;
            // Keeps the base symbol before the `ref` parameter is rewritten, for the "contains"
            // search in the fallback.
            string likeSymbol = symbol;
            string Atrybut = atr.Cecha;
            string Atrybutowe = atr.Cecha2;
            string pelnyAtrybut = string.Empty;
            string pelnyAtrybutowe = string.Empty;
            string wartosc = atr.Wartosc;
            string wartoscowa = atr.Wartosc2;

            IAsortymenty menedzerAsortymentow = null;
            ICechyAsortymentu menedzerAtrybutu = null;
            InsERT.Moria.ModelDanych.Asortyment jestTowar = null;
            ICechaAsortymentu jestAtrybut = null;
            ICechaAsortymentu jestAtrybutowe = null;
            CechaAsortymentu atrybut = null;
            CechaAsortymentu atrybutowe = null;

            try
            {
                // No SQL is run in this mode, and `symbol` and `_dodatkowyOpis2` are left
                // untouched; when no item carries `atr.Symbol` the method ends with null.
                if (Konfiguracja.MultiWarianty == true)
                {
                    menedzerAsortymentow = ((Uchwyt)Conn).PodajObiektTypu<IAsortymenty>();

                    jestTowar = menedzerAsortymentow.Dane.Wszystkie().Where(a => a.Symbol == atr.Symbol).FirstOrDefault();
                    if (jestTowar != null)
                        return jestTowar;
                }
                else
                {
                    using (SqlConnection conn = new SqlConnection(Konfiguracja.ConnString))
                    {
                        conn.Open();
                        // The stored procedure lives in the "ralrotro" database, whatever database
                        // the connection string names.
                        conn.ChangeDatabase("ralrotro");
                        // The branch is chosen by which values are non-empty. Comparing with
                        // `string.Empty` means a null value counts as present. An empty first
                        // value always goes to the last branch, even when the second value is
                        // empty too.
                        if (wartosc != string.Empty && wartoscowa != string.Empty)
                        {
                            pelnyAtrybut = String.Format("{0}:{1}", atr.Cecha, atr.Wartosc);
                            pelnyAtrybutowe = String.Format("{0}:{1}", atr.Cecha2, atr.Wartosc2);
                            count = 2;

                            // The procedure maps an attribute name and value, for the shop given
                            // by `IdUstawienia`, to a numeric id returned in the output parameter
                            // `@zwrot`. With `Transaction` null, the command runs outside any
                            // transaction.
                            using (SqlCommand cmdS1C = new SqlCommand("proc_GetWartoscId", conn))
                            {
                                cmdS1C.Transaction = null;
                                cmdS1C.CommandType = CommandType.StoredProcedure;
                                cmdS1C.Parameters.Add("@atrybut", SqlDbType.NVarChar, 50).Value = Atrybut;
                                cmdS1C.Parameters.Add("@wartosc", SqlDbType.NVarChar, 50).Value = wartosc;
                                cmdS1C.Parameters.Add("@sklep", SqlDbType.Int).Value = Konfiguracja.IdUstawienia;
                                cmdS1C.Parameters.Add("@zwrot", SqlDbType.BigInt).Value = null;
                                cmdS1C.Parameters["@zwrot"].Direction = ParameterDirection.Output;
                                cmdS1C.ExecuteNonQuery();
                                // The output is read through `ToString` and `TryParse`. A DBNull
                                // gives an empty string, and a bigint beyond the int range fails
                                // to parse; both leave the id at 0, and that 0 then goes into the
                                // symbol.
                                int.TryParse(cmdS1C.Parameters["@zwrot"].Value.ToString(), out IdAtrybutu);
                            }
                            using (SqlCommand cmdS1C = new SqlCommand("proc_GetWartoscId", conn))
                            {
                                cmdS1C.Transaction = null;
                                cmdS1C.CommandType = CommandType.StoredProcedure;
                                cmdS1C.Parameters.Add("@atrybut", SqlDbType.NVarChar, 50).Value = Atrybutowe;
                                cmdS1C.Parameters.Add("@wartosc", SqlDbType.NVarChar, 50).Value = wartoscowa;
                                cmdS1C.Parameters.Add("@sklep", SqlDbType.Int).Value = Konfiguracja.IdUstawienia;
                                cmdS1C.Parameters.Add("@zwrot", SqlDbType.BigInt).Value = null;
                                cmdS1C.Parameters["@zwrot"].Direction = ParameterDirection.Output;
                                cmdS1C.ExecuteNonQuery();
                                int.TryParse(cmdS1C.Parameters["@zwrot"].Value.ToString(), out IdAtrybutowego);
                            }

                            // Example: base "ABC", separator "-", ids 12 and 7 give "ABC-12-7";
                            // placeholder {3} places the separator twice.
                            symbol = String.Format("{0}{3}{1}{3}{2}", symbol, IdAtrybutu, IdAtrybutowego, Konfiguracja.SeperatorAtrybutu);
                            // Only the values are used and the attribute names are ignored, so
                            // values "Red" and "XL" give "-Red-XL".
                            _dodatkowyOpis2 = String.Format("-{1}-{3}", atr.Cecha, atr.Wartosc, atr.Cecha2, atr.Wartosc2);
                        }
                        else if (wartosc != string.Empty && wartoscowa == string.Empty)
                        {
                            pelnyAtrybut = String.Format("{0}:{1}", atr.Cecha, atr.Wartosc);
                            count = 1;

                            using (SqlCommand cmdS1C = new SqlCommand("proc_GetWartoscId", conn))
                            {
                                cmdS1C.Transaction = null;
                                cmdS1C.CommandType = CommandType.StoredProcedure;
                                cmdS1C.Parameters.Add("@atrybut", SqlDbType.NVarChar, 50).Value = Atrybut;
                                cmdS1C.Parameters.Add("@wartosc", SqlDbType.NVarChar, 50).Value = wartosc;
                                cmdS1C.Parameters.Add("@sklep", SqlDbType.Int).Value = Konfiguracja.IdUstawienia;
                                cmdS1C.Parameters.Add("@zwrot", SqlDbType.BigInt).Value = null;
                                cmdS1C.Parameters["@zwrot"].Direction = ParameterDirection.Output;
                                cmdS1C.ExecuteNonQuery();
                                int.TryParse(cmdS1C.Parameters["@zwrot"].Value.ToString(), out IdAtrybutu);
                            }

                            // Example: base "ABC", separator "-", id 12 gives "ABC-12".
                            symbol = String.Format("{0}{2}{1}", symbol, IdAtrybutu, Konfiguracja.SeperatorAtrybutu);
                            _dodatkowyOpis2 = String.Format("-{1}", atr.Cecha, atr.Wartosc);
                        }
                        else
                        {
                            // Uses the second pair; when both values are empty, the procedure is
                            // still called with an empty value.
                            pelnyAtrybut = String.Format("{0}:{1}", atr.Cecha2, atr.Wartosc2);
                            count = 1;

                            using (SqlCommand cmdS1C = new SqlCommand("proc_GetWartoscId", conn))
                            {
                                cmdS1C.Transaction = null;
                                cmdS1C.CommandType = CommandType.StoredProcedure;
                                cmdS1C.Parameters.Add("@atrybut", SqlDbType.NVarChar, 50).Value = Atrybutowe;
                                cmdS1C.Parameters.Add("@wartosc", SqlDbType.NVarChar, 50).Value = wartoscowa;
                                cmdS1C.Parameters.Add("@sklep", SqlDbType.Int).Value = Konfiguracja.IdUstawienia;
                                cmdS1C.Parameters.Add("@zwrot", SqlDbType.BigInt).Value = null;
                                cmdS1C.Parameters["@zwrot"].Direction = ParameterDirection.Output;
                                cmdS1C.ExecuteNonQuery();
                                int.TryParse(cmdS1C.Parameters["@zwrot"].Value.ToString(), out IdAtrybutowego);
                            }

                            symbol = String.Format("{0}{2}{1}", symbol, IdAtrybutowego, Konfiguracja.SeperatorAtrybutu);
                            _dodatkowyOpis2 = String.Format("-{1}", atr.Cecha2, atr.Wartosc2);
                        }
                        conn.Close();
                    }

                    // From here on the search runs against the Sfera data, with `symbol` now
                    // holding the composite symbol.
                    menedzerAsortymentow = ((Uchwyt)Conn).PodajObiektTypu<IAsortymenty>();
                    // A caller-supplied `atr.Symbol` takes priority. When it matches, the
                    // composite symbol is replaced by it. When it doesn't, the composite symbol is
                    // not tried exactly and the search moves on to the feature fallback.
                    if (atr.Symbol != string.Empty)
                    {
                        jestTowar = menedzerAsortymentow.Dane.Wszystkie().Where(a => a.Symbol == atr.Symbol).FirstOrDefault();

                        if (jestTowar != null)
                        {
                            symbol = atr.Symbol;
                            return jestTowar;
                        }
                    }
                    else if (symbol != string.Empty)
                    {
                        // The copy is needed because a lambda cannot capture a `ref` parameter
                        // such as `symbol`.
                        String lSymbol = symbol;
                        jestTowar = menedzerAsortymentow.Dane.Wszystkie().Where(a => a.Symbol == lSymbol).FirstOrDefault();
                        if (jestTowar != null)
                            return jestTowar;
                    }

                    // The fallback runs only when no exact match was found, using the value count
                    // set in the SQL branch above.
                    if ((jestTowar == null || jestTowar.Id < 1) && count == 2)
                    {
                        // The base symbol plus separator, for example "ABC-", is matched with
                        // `Contains`, so it can occur anywhere in a stored symbol, not only at the
                        // start.
                        likeSymbol = likeSymbol + Konfiguracja.SeperatorAtrybutu;
                        menedzerAtrybutu = ((Uchwyt)Conn).PodajObiektTypu<ICechyAsortymentu>();

                        // Features are looked up by their "Cecha:Wartosc" names, the same format
                        // that `DodajRozmiar` creates.
                        jestAtrybut = menedzerAtrybutu.Znajdz(pelnyAtrybut);
                        jestAtrybutowe = menedzerAtrybutu.Znajdz(pelnyAtrybutowe);

                        if (jestAtrybut != null)
                        {
                            // Reloaded as entities by Id so the query below can test membership in
                            // each item's `Cechy` collection.
                            atrybut = menedzerAtrybutu.Dane.Wszystkie().Where(a => a.Id == jestAtrybut.Dane.Id).FirstOrDefault();
                        }
                        if (jestAtrybutowe != null)
                        {
                            atrybutowe = menedzerAtrybutu.Dane.Wszystkie().Where(a => a.Id == jestAtrybutowe.Dane.Id).FirstOrDefault();
                        }

                        if (atrybutowe != null && atrybut != null)
                        {
                            // Takes the first item containing the base symbol that carries both
                            // features. On a hit, `symbol` becomes `atr.Symbol`, which is empty
                            // when the caller gave none.
                            jestTowar = menedzerAsortymentow.Dane.Wszystkie().Where(a => a.Symbol.Contains(likeSymbol) && a.Cechy.Contains(atrybut) && a.Cechy.Contains(atrybutowe)).FirstOrDefault();
                            if (jestTowar != null)
                            {
                                symbol = atr.Symbol;
                                return jestTowar;
                            }
                        }

                    }
                    else if ((jestTowar == null || jestTowar.Id < 1) && count == 1)
                    {
                        // One-feature version of the search; `pelnyAtrybut` holds the second pair
                        // when the first value was empty.
                        likeSymbol = likeSymbol + Konfiguracja.SeperatorAtrybutu;
                        menedzerAtrybutu = ((Uchwyt)Conn).PodajObiektTypu<ICechyAsortymentu>();
                        jestAtrybut = menedzerAtrybutu.Znajdz(pelnyAtrybut);
                        if (jestAtrybut != null)
                        {
                            atrybut = menedzerAtrybutu.Dane.Wszystkie().Where(a => a.Id == jestAtrybut.Dane.Id).FirstOrDefault();
                        }
                        if (atrybut != null)
                        {
                            jestTowar = menedzerAsortymentow.Dane.Wszystkie().Where(a => a.Symbol.Contains(likeSymbol) && a.Cechy.Contains(atrybut)).FirstOrDefault();
                            if (jestTowar != null)
                            {
                                symbol = atr.Symbol;
                                return jestTowar;
                            }
                        }

                    }
                }

            }
            catch (Exception e)
            {
                // Connection, procedure and lookup failures all end here: the message goes into
                // `ErrMsg` and null is returned.
                jestTowar = null;
                ErrMsg = e.Message;
            }
            finally
            {
                // The finally runs after a return value inside the try has been evaluated, so
                // clearing `jestTowar` doesn't change an item already being returned.
                menedzerAsortymentow = null;
                menedzerAtrybutu = null;
                jestTowar = null;
                jestAtrybut = null;
                jestAtrybutowe = null;
                atrybut = null;
                atrybutowe = null;
            }

            return jestTowar;
        }

        /// <summary>
        /// Delegates to the attribute helper, using the shared `Uchwyt` and no transaction, and
        /// returns the id that `Dodaj` reports through its out parameter; callers only use ids
        /// above zero.
        /// </summary>
        public static int DodajZnajdzCechaAtrybut(string cechaNazwa, Uchwyt Conn)
        {
            int cechaId = 0;
            new lormeVan.Set.Atrybut.Nexo()
            {
                Conn = Conn,
                Trans = null
            }.Dodaj(cechaNazwa, out cechaId);

            return cechaId;
        }

        /// <summary>
        /// Only assigns the feature to the item through the helper; nothing is saved here, so the
        /// caller has to call `Zapisz`, as `DodajRozmiar` does.
        /// </summary>
        public static void PrzypiszAtrybutProdukt(IAsortyment jestTowar, int CechaId, Uchwyt Conn)
        {
            new lormeVan.Set.Atrybut.Nexo()
            {
                Conn = Conn,
                Trans = null
            }.DodajAtrybut(jestTowar, CechaId);
        }

        /// <summary>
        /// `CechaA` is always built, even from empty parts: `Cecha` "Kolor" with an empty `Wartosc`
        /// gives "Kolor:". `CechaB` is filled only when both second parts are non-empty.
        /// </summary>
        public static bool DodajRozmiar(IAsortyment jestTowar, Atrybut atr, int IdUstawienia, Uchwyt Conn, string ConnString, ref string ErrMsg)
        {
            bool result = true;
            string CechaA = string.Format("{0}:{1}", atr.Cecha, atr.Wartosc);
            string CechaB = string.Empty;
            if (atr.Cecha2 != string.Empty && atr.Wartosc2 != string.Empty)
            {
                CechaB = string.Format("{0}:{1}", atr.Cecha2, atr.Wartosc2);
            }

            int cech1 = DodajZnajdzCechaAtrybut(CechaA, Conn);
            // `CechaB` may still be an empty string when passed to the helper; only ids above zero
            // are assigned below.
            int cech2 = DodajZnajdzCechaAtrybut(CechaB, Conn);

            if (cech1 > 0)
                PrzypiszAtrybutProdukt(jestTowar, cech1, Conn);
            if (cech2 > 0)
                PrzypiszAtrybutProdukt(jestTowar, cech2, Conn);

            // The item is saved once after both assignments. On failure each member error
            // overwrites `ErrMsg` rather than appending, so only the last message survives, and
            // the method returns false.
            if (!jestTowar.Zapisz())
            {
                result = false;
                foreach (ITypedDataErrorInfo error in jestTowar.Bledy)
                {
                    foreach (var errorList in error.MemberErrors)
                    {
                        ErrMsg = string.Format("Błąd podczas importu produktu do Subiekt Nexo w sekcji odpowiedzialnej za cenę produktu. Produkt: {0},  opis błędu: {1}", jestTowar.Dane.Symbol, errorList.Key);
                    }
                }
            }

            return result;
        }
    }
}
