/*
 * Copies shop products into the ERP database and keeps their prices, stock rows, features,
 * variants and models in step with the shop data. Most helpers cast Conn and Trans on every call
 * and share them, so the caller must set both before use; DodajPW is the exception and opens its
 * own transaction. Dodaj is the main path. It resolves the product (or a model in multi-variant
 * mode), then, depending on Konfiguracja.Typ, calls DodajProdukt, DodajStan, DodajKategorie and
 * DodajCeny, and finally walks the variants through GetTowarId with DodajRozmiar or
 * DodajRozmiarModel. A separate repricing path runs GetPurchisePrice, which loads prices and then
 * calls ChangeMargin to compute new sale prices; ChangePrice later bulk-writes those prices. Many
 * methods clear ErrMsg on entry and report failure as false plus ErrMsg, and nested helpers
 * overwrite it, so it must be read right after the failing call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Transactions;
using bralaVik.model.GT;
using bralaVik.web;
using bralaVik.web.ProduktyPomoc;
using lormeVan.Get.Query;
using subiekt_api.kat;
using subiekt_api.pro;
using Z.BulkOperations;
using Towar = subiekt_api.pro.Produkt;
using Subiekt = subiekt_api.sys;
namespace lormeVan.Set.Produkty

{
    /// <summary>
    /// An instance carries connection, transaction, settings and the Models cache between calls, so
    /// one instance should serve one connection and one settings object at a time.
    /// </summary>
    public class SubiektGT: iProdukty
    {
        public object UrlAPI { get; set; }
        /// <summary>
        /// Holds the latest error text only. Helpers called from Dodaj clear and overwrite it, so a
        /// message set by an earlier step can be replaced by an empty string if a later helper
        /// starts and succeeds.
        /// </summary>
        public string ErrMsg { get; set; }
        /// <summary>
        /// Must hold an open SqlConnection, because every method casts it directly and a different
        /// type throws InvalidCastException. GetTowarId and DodajRozmiar switch its database to
        /// ralrotro and back during their lookups.
        /// </summary>
        public object Conn { get; set; }
        /// <summary>
        /// Every SqlCommand and helper object here receives this transaction. SqlClient requires it
        /// to belong to Conn whenever Conn has a pending local transaction. DodajPW replaces it
        /// with a transaction of its own.
        /// </summary>
        public object Trans { get; set; }
        /// <summary>
        /// Dodaj checks this for null and stops with an error. The other methods dereference it
        /// without a check. Price-only mode in Dodaj also writes CzyAktualizowacCeny back into this
        /// object.
        /// </summary>
        public Ustawienia Konfiguracja { get; set; }
        /// <summary>
        /// Cache of feature/value name pairs with their ERP ids, filled by Dodaj in multi-variant
        /// mode. It is never cleared, so every later call on the same instance reuses ids created
        /// earlier instead of calling DodajWlasciwoscCeche again.
        /// </summary>
        private List<WlaciwoscCecha> Models = new List<WlaciwoscCecha>();
        public List<Nexo.AtrybutSKU> lAtrybuty { get; set; }
        /// <summary>
        /// Dodaj and DodajProdukt use a local variable or ref parameter of the same name, so
        /// assignments inside them do not reach this property.
        /// </summary>
        public int TowarId { get; set; }

        /// <summary>
        /// Returns a new empty list for any input, including null or an empty list; nothing is
        /// queried.
        /// </summary>
        public List<int> GetGrupa(List<string> skus)
        {
            List<int> zwrot = new List<int>();
            return zwrot;
        }

        /// <summary>
        /// A zero rate looks the VAT up by symbol instead, because several VAT entries can have
        /// rate 0.
        /// </summary>
        public string GetTax(string symbol, decimal tax, string kraj)
        {

            if (tax == 0)
            {
                // A zero rate looks the VAT up by symbol. Both branches convert the looked-up
                // value with ToString, so the caller gets text and must parse it to use it as a
                // number.
                return Subiekt.znajdzVATSymbol(symbol, (SqlConnection)Conn, (SqlTransaction)Trans).ToString();
            }
            else
            {
                // A non-zero rate such as 23 is looked up by its numeric value within the current
                // transaction.
                return Subiekt.znajdzVAT(tax, (SqlConnection)Conn, (SqlTransaction)Trans).ToString();
            }
        }

        /// <summary>
        /// Sets one net price level and its gross, and ignores non-positive prices. A positive
        /// gross argument is used as is; otherwise gross = net * (1 + VAT/100), e.g. 100 at 23% →
        /// 123. Level 0 gets no gross here, and unknown level names change nothing.
        /// </summary>
        public static void JakaCena(string _wybor, decimal _cena, decimal _vat, ref Ceny cena, decimal brutto = 0)
        {
            // A zero or negative price returns before the switch, so an already loaded level is
            // never cleared. This also means a call with price 0, as DodajCeny makes for level 0
            // when NoPurchasePrice is set, changes nothing.
            if (_cena > 0)
            {
                // Level names are matched exactly and case-sensitively against CenaNetto0 to
                // CenaNetto10. The twp_NazwaCenyN names used by ChangePrice do not match here and
                // fall through without effect.
                switch (_wybor)
                {
                    // Level 0 stores only the net value. DodajCeny computes the gross for it
                    // itself, and only when the price row is new.
                    case "CenaNetto0":
                        cena.Tc_cenanetto0 = _cena;
                        break;
                    case "CenaNetto1":
                        cena.Tc_cenanetto1 = _cena;
                        // A caller-supplied gross wins, so a shop gross price stays exact. For
                        // example, net 81.30 with gross 99.99 stores 99.99 rather than the
                        // computed 99.999.
                        if (brutto > 0)
                        {
                            cena.Tc_cenabrutto1 = brutto;
                        }
                        else
                        {
                            // The product is not rounded here. For example, 81.30 at 23% gives
                            // 81.30 * 1.23 = 99.999, and it is stored with full decimal precision
                            // in the Ceny object.
                            cena.Tc_cenabrutto1 = _cena * (1 + (_vat / 100));
                        }

                        break;
                    case "CenaNetto2":
                        cena.Tc_cenanetto2 = _cena;
                        if (brutto > 0)
                        {
                            cena.Tc_cenabrutto2 = brutto;
                        }
                        else
                        {
                            cena.Tc_cenabrutto2 = _cena * (1 + (_vat / 100));
                        }
                        break;
                    case "CenaNetto3":
                        cena.Tc_cenanetto3 = _cena;
                        if (brutto > 0)
                        {
                            cena.Tc_cenabrutto3 = brutto;
                        }
                        else
                        {
                            cena.Tc_cenabrutto3 = _cena * (1 + (_vat / 100));
                        }
                        break;
                    case "CenaNetto4":
                        cena.Tc_cenanetto4 = _cena;
                        if (brutto > 0)
                        {
                            cena.Tc_cenabrutto4 = brutto;
                        }
                        else
                        {
                            cena.Tc_cenabrutto4 = _cena * (1 + (_vat / 100));
                        }
                        break;
                    case "CenaNetto5":
                        cena.Tc_cenanetto5 = _cena;
                        if (brutto > 0)
                        {
                            cena.Tc_cenabrutto5 = brutto;
                        }
                        else
                        {
                            cena.Tc_cenabrutto5 = _cena * (1 + (_vat / 100));
                        }
                        break;
                    case "CenaNetto6":
                        cena.Tc_cenanetto6 = _cena;
                        if (brutto > 0)
                        {
                            cena.Tc_cenabrutto6 = brutto;
                        }
                        else
                        {
                            cena.Tc_cenabrutto6 = _cena * (1 + (_vat / 100));
                        }
                        break;
                    case "CenaNetto7":
                        cena.Tc_cenanetto7 = _cena;
                        if (brutto > 0)
                        {
                            cena.Tc_cenabrutto7 = brutto;
                        }
                        else
                        {
                            cena.Tc_cenabrutto7 = _cena * (1 + (_vat / 100));
                        }
                        break;
                    case "CenaNetto8":
                        cena.Tc_cenanetto8 = _cena;
                        if (brutto > 0)
                        {
                            cena.Tc_cenabrutto8 = brutto;
                        }
                        else
                        {
                            cena.Tc_cenabrutto8 = _cena * (1 + (_vat / 100));
                        }
                        break;
                    case "CenaNetto9":
                        cena.Tc_cenanetto9 = _cena;
                        if (brutto > 0)
                        {
                            cena.Tc_cenabrutto9 = brutto;
                        }
                        else
                        {
                            cena.Tc_cenabrutto9 = _cena * (1 + (_vat / 100));
                        }
                        break;
                    // Level 10 follows the same net-and-gross rule as levels 1 to 9.
                    case "CenaNetto10":
                        cena.Tc_cenanetto10 = _cena;
                        if (brutto > 0)
                        {
                            cena.Tc_cenabrutto10 = brutto;
                        }
                        else
                        {
                            cena.Tc_cenabrutto10 = _cena * (1 + (_vat / 100));
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Level 0 also sets the row's main currency.
        /// </summary>
        public static void JakaWaluta(string _wybor, string waluta, ref Ceny cena)
        {

            // Accepts the same level names as JakaCena and ignores any other name, so a misspelled
            // level leaves every currency field unchanged.
            switch (_wybor)
            {
                case "CenaNetto0":
                    cena.Tc_walutaid = waluta;
                    cena.Tc_idwaluta0 = waluta;
                    break;
                case "CenaNetto1":
                    cena.Tc_idwaluta1 = waluta;
                    break;
                case "CenaNetto2":
                    cena.Tc_idwaluta2 = waluta;
                    break;
                case "CenaNetto3":
                    cena.Tc_idwaluta3 = waluta;
                    break;
                case "CenaNetto4":
                    cena.Tc_idwaluta4 = waluta;
                    break;
                case "CenaNetto5":
                    cena.Tc_idwaluta5 = waluta;
                    break;
                case "CenaNetto6":
                    cena.Tc_idwaluta6 = waluta;
                    break;
                case "CenaNetto7":
                    cena.Tc_idwaluta7 = waluta;
                    break;
                case "CenaNetto8":
                    cena.Tc_idwaluta8 = waluta;
                    break;
                case "CenaNetto9":
                    cena.Tc_idwaluta9 = waluta;
                    break;
                case "CenaNetto10":
                    cena.Tc_idwaluta10 = waluta;
                    break;
            }
        }

        /// <summary>
        /// Ensures a zero stock row for this product in every warehouse and adds only missing rows.
        /// It stops at the first failed insert. With no warehouse list it returns true.
        /// </summary>
        private bool DodajStan(int towar)
        {

            // ErrMsg is cleared on entry, so a message left by an earlier step of Dodaj is lost
            // once this method starts.
            ErrMsg = string.Empty;
            bool ret = true;
            // A single Stan object is reused for all warehouses. Only the product and warehouse
            // ids change on each pass, so the zero quantities set here apply to every inserted
            // row.
            Stan stan = new Stan();
            stan.Conn = (SqlConnection)Conn;
            stan.Transaction = (SqlTransaction)Trans;
            stan.St_stan = 0;
            stan.St_stanmax = 0;
            stan.St_stanmin = 0;
            stan.St_stanrez = 0;

            // The warehouse ids are read inside the current transaction, so warehouses created
            // earlier in the same transaction are included.
            List<int> magazyny = Stan.GetMagazyny((SqlConnection)Conn, (SqlTransaction)Trans);
            // A null list skips the loop and counts as success. An empty list does the same.
            if (magazyny != null)
            {
                foreach (var magazynId in magazyny)
                {
                    stan.St_towid = towar;
                    stan.St_magid = magazynId;

                    // Only a result of 0 from Sprawdz leads to an insert. Any other result skips
                    // the warehouse, so an existing stock level is never reset to zero.
                    if (stan.Sprawdz() == 0)
                    {
                        if (!stan.Dodaj())
                        {
                            ErrMsg = stan.ErrMsg;
                            ret = false;
                            // Rows inserted for earlier warehouses stay in the transaction.
                            // Whether they persist is up to the caller's commit or rollback.
                            break;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Writes the configured retail, wholesale, promo and purchase prices for one product.
        /// Non-positive prices leave a level untouched. An existing price row is updated level by
        /// level; a missing row is inserted with all levels.
        /// </summary>
        private bool DodajCeny(int towar, Cena ceny, decimal StawkaVAT, bool CzyAktualizowacCeny)
        {

            ErrMsg = string.Empty;
            bool zwrot = true;
            // dbCeny collects the final state of the price row: first the loaded values, then the
            // configured overrides from ceny.
            Ceny dbCeny = new Ceny();
            dbCeny.Conn = (SqlConnection)Conn;
            dbCeny.Transaction = (SqlTransaction)Trans;
            dbCeny.Prepare();
            string CenaOrg = string.Empty;
            // Loads the product's existing price row into dbCeny. The code below treats Tc_id of 0
            // as "no row" and then builds and inserts a new one; otherwise it updates the loaded
            // row.
            Ceny.Przypisz(towar, dbCeny, (SqlConnection)Conn, (SqlTransaction)Trans, CenaOrg);
            // A read error stops the method before any price is changed. The Ceny error text is
            // wrapped into ErrMsg.
            if (!string.IsNullOrWhiteSpace(dbCeny.ErrMsg))
            {
                ErrMsg = "Błąd podczas odczytu cen. Opis: " + dbCeny.ErrMsg;
                return false;
            }
            if (dbCeny.Tc_id == 0)
            {
                dbCeny.Tc_cenanetto0 = dbCeny.Tc_cenanetto0;
                dbCeny.Tc_cenanetto1 = dbCeny.Tc_cenanetto1;
                dbCeny.Tc_cenanetto2 = dbCeny.Tc_cenanetto2;
                dbCeny.Tc_cenanetto3 = dbCeny.Tc_cenanetto3;
                dbCeny.Tc_cenanetto4 = dbCeny.Tc_cenanetto4;
                dbCeny.Tc_cenanetto5 = dbCeny.Tc_cenanetto5;
                dbCeny.Tc_cenanetto6 = dbCeny.Tc_cenanetto6;
                dbCeny.Tc_cenanetto7 = dbCeny.Tc_cenanetto7;
                dbCeny.Tc_cenanetto8 = dbCeny.Tc_cenanetto8;
                dbCeny.Tc_cenanetto9 = dbCeny.Tc_cenanetto9;
            }
            // Each level name comes from configuration and must be one of CenaNetto0..CenaNetto10.
            // Unknown names are ignored by JakaCena.
            if (!string.IsNullOrEmpty(Konfiguracja.PoziomCenyDetal) && ceny.Detal > 0)
            {
                // The retail, wholesale and promo levels are applied in this order. If two
                // settings name the same level, the later one overwrites the earlier value.
                JakaCena(Konfiguracja.PoziomCenyDetal, ceny.Detal, StawkaVAT, ref dbCeny, ceny.DetalBrutto);
            }
            if (!string.IsNullOrEmpty(Konfiguracja.PoziomCenyHurt) && ceny.Hurt > 0)
            {
                JakaCena(Konfiguracja.PoziomCenyHurt, ceny.Hurt, StawkaVAT, ref dbCeny, ceny.HurtBrutto);
            }
            if (!string.IsNullOrEmpty(Konfiguracja.PoziomCenyPromo) && ceny.Promocja > 0)
            {
                JakaCena(Konfiguracja.PoziomCenyPromo, ceny.Promocja, StawkaVAT, ref dbCeny, ceny.PromocjaBrutto);
            }
            // NoPurchasePrice takes precedence over a supplied purchase price, so ceny.Zakupu is
            // not applied whenever the flag is on.
            if (Konfiguracja.NoPurchasePrice)
            {
                JakaCena("CenaNetto0", 0, StawkaVAT, ref dbCeny, 0);
            }
            else if (ceny.Zakupu > 0)
            {
                // The purchase price always goes to level 0 with no gross argument. Its gross is
                // set only by the recomputation for a new row.
                JakaCena("CenaNetto0", ceny.Zakupu, StawkaVAT, ref dbCeny, 0);
            }

            // Gross is recomputed from net for all levels only on a new row. For example, net 100
            // at 23% gives 123.00. Existing rows keep the gross that JakaCena set.
            decimal przelicznik = 1 + (StawkaVAT / 100);
            if (dbCeny.Tc_id == 0)
            {
                dbCeny.Tc_cenabrutto0 = dbCeny.Tc_cenanetto0 * przelicznik;
                dbCeny.Tc_cenabrutto1 = dbCeny.Tc_cenanetto1 * przelicznik;
                dbCeny.Tc_cenabrutto2 = dbCeny.Tc_cenanetto2 * przelicznik;
                dbCeny.Tc_cenabrutto3 = dbCeny.Tc_cenanetto3 * przelicznik;
                dbCeny.Tc_cenabrutto4 = dbCeny.Tc_cenanetto4 * przelicznik;
                dbCeny.Tc_cenabrutto5 = dbCeny.Tc_cenanetto5 * przelicznik;
                dbCeny.Tc_cenabrutto6 = dbCeny.Tc_cenanetto6 * przelicznik;
                dbCeny.Tc_cenabrutto7 = dbCeny.Tc_cenanetto7 * przelicznik;
                dbCeny.Tc_cenabrutto8 = dbCeny.Tc_cenanetto8 * przelicznik;
                dbCeny.Tc_cenabrutto9 = dbCeny.Tc_cenanetto9 * przelicznik;
                // A new row is created in PLN and tied to the product here, because an empty
                // loaded row carries neither value.
                dbCeny.Tc_walutaid = "PLN";
                dbCeny.Tc_idtowar = towar;
            }

            // An existing row gets one update per configured level that had a positive price. The
            // last failure's message wins in ErrMsg.
            if (dbCeny.SprawdzPrepare())
            {

                // When CzyAktualizowacCeny is false, an existing row is left untouched and the
                // method still returns true.
                if (CzyAktualizowacCeny)
                {
                    // A level configured as "0" or left empty is skipped. Each remaining level is
                    // written only if its input price was positive, matching the conditions under
                    // which JakaCena changed it above.
                    if (Konfiguracja.PoziomCenyDetal != "0" && !string.IsNullOrEmpty(Konfiguracja.PoziomCenyDetal))
                    {
                        if (ceny.Detal > 0)
                        {
                            if (!dbCeny.ZmienWybranaCene(Konfiguracja.PoziomCenyDetal))
                            {
                                ErrMsg = "Błąd podczas aktualizacji ceny detalicznej. " + "Opis: " + dbCeny.ErrMsg;
                                zwrot = false;
                            }
                        }
                    }
                    // The wholesale level is written under the same rules as the retail level. Its
                    // failure message replaces any earlier one.
                    if (Konfiguracja.PoziomCenyHurt != "0" && !string.IsNullOrEmpty(Konfiguracja.PoziomCenyHurt))
                    {
                        if (ceny.Hurt > 0)
                        {
                            if (!dbCeny.ZmienWybranaCene(Konfiguracja.PoziomCenyHurt))
                            {
                                ErrMsg = "Błąd podczas aktualizacji ceny hurtowej. " + "Opis: " + dbCeny.ErrMsg;
                                zwrot = false;
                            }
                        }
                    }
                    // The promo level is written under the same rules as the retail level.
                    if (Konfiguracja.PoziomCenyPromo != "0" && !string.IsNullOrEmpty(Konfiguracja.PoziomCenyPromo))
                    {
                        if (ceny.Promocja > 0)
                        {
                            if (!dbCeny.ZmienWybranaCene(Konfiguracja.PoziomCenyPromo))
                            {
                                ErrMsg = "Błąd podczas aktualizacji ceny hurtowej. " + "Opis: " + dbCeny.ErrMsg;
                                zwrot = false;
                            }
                        }
                    }
                    // With NoPurchasePrice, level 0 is still written, but since JakaCena did not
                    // change it, it is rewritten with the value loaded from the row.
                    if (ceny.Zakupu > 0 || Konfiguracja.NoPurchasePrice)
                    {
                        if (!dbCeny.ZmienWybranaCene("CenaNetto0"))
                        {
                            ErrMsg = "Błąd podczas aktualizacji ceny zakupu. " + "Opis: " + dbCeny.ErrMsg;
                            zwrot = false;
                        }
                    }
                }
            }
            else
            {
                // The new row's id is taken just before insert, inside the same transaction.
                dbCeny.Tc_id = Subiekt.Identity("tw_Cena", (SqlConnection)Conn, (SqlTransaction)Trans);
                // DodajPrepare inserts all levels at once, including those no setting touched,
                // which keep the defaults of a fresh Ceny object.
                if (!dbCeny.DodajPrepare())
                {
                    ErrMsg = "Błąd podczas dodawania cen. " + "Opis: " + dbCeny.ErrMsg;
                    zwrot = false;
                }
            }

            // True unless a read, update or insert failed. Several failed updates report only the
            // last message.
            return zwrot;
        }

        /// <summary>
        /// Links a product to a category feature. With nowaKategoria, the feature id comes from a
        /// configured query template formatted with the category and settings ids. Otherwise it
        /// comes from ZnajdzPrepare. A feature id of 0 adds nothing and still returns true.
        /// </summary>
        private bool DodajKategorie(int towar, int kategoria, int idProgram, int idUstawienia, bool nowaKategoria)
        {

            ErrMsg = string.Empty;

            bool zwrot = true;

            // The category is stored as a feature link (IdCecha) on the product, using a Cecha
            // object bound to the current connection and transaction.
            Cecha k = new Cecha();

            k.Conn = (SqlConnection)Conn;
            k.Transaction = (SqlTransaction)Trans;
            k.Prepare();

            if (nowaKategoria)
            {

                // The query text is read from program configuration by program id under the key
                // "szukajCechy". It must contain placeholders {0} and {1}, and return the feature
                // id as the first column of its first row.
                string zapytanie = ConfigurationManager.GetWartosc(idProgram, "szukajCechy");

                // The category id fills {0} and the settings id fills {1} as plain text in the
                // SQL.
                zapytanie = string.Format(zapytanie, kategoria, idUstawienia);

                using (SqlCommand cm = new SqlCommand(zapytanie, (SqlConnection)Conn))
                {

                    cm.Transaction = (SqlTransaction)Trans;

                    int cechaIndex = 0;

                    // ExecuteScalar returns null when the query returns no rows, and that leaves
                    // the id at 0. A DBNull value turns into an empty string, which does not parse
                    // and also leaves 0.
                    object o = cm.ExecuteScalar();

                    if (o != null)
                    {
                        // An unreadable scalar leaves the id at 0, so the link is skipped.
                        int.TryParse(o.ToString(), out cechaIndex);
                    }

                    k.IdCecha = cechaIndex;


                }

            }
            else
            {
                // Without the configured query, ZnajdzPrepare maps the category id straight to a
                // feature id.
                k.IdCecha = k.ZnajdzPrepare(kategoria);
            }

            if (k.IdCecha > 0)
            {
                // The link id is reserved before the existence check, so an id is taken even when
                // the link already exists and nothing is inserted.
                k.Id = Subiekt.Identity("tw_CechaTw", (SqlConnection)Conn, (SqlTransaction)Trans);
                k.IdTowar = towar;
                if (k.IdCecha > 0)
                {
                    // An existing link is left alone, so repeated syncs do not add duplicates.
                    if (!k.SprawdzPrepare())
                    {
                        if (!k.DodajPrepare())
                        {
                            zwrot = false;
                            ErrMsg = k.ErrMsg;
                        }
                    }
                }
            }

            k = null;

            // True also when no feature was found or the link already existed. Only a failed
            // insert returns false.
            return zwrot;
        }

        #region Multiwarianty

        /// <summary>
        /// Builds the variant symbol and finds the variant's ERP id. Value ids come from
        /// proc_GetWartoscId in the ralrotro database, so the connection is switched there and back.
        /// For symbol "ABC", separator "-" and value ids 12 and 34, the symbol becomes "ABC-12-34".
        /// With isModel, nothing is built; only an explicit variant symbol is looked up.
        /// </summary>
        private int GetTowarId(bool isModel, Towar prod, Atrybut atr, ref string symbol, Ustawienia Konfiguracja, ref string _dodatkowyOpis2)
        {

            // The parent symbol plus separator, e.g. "ABC-". It is captured before symbol is
            // rewritten and is later used as the prefix for the feature search.
            string seperator = symbol + Konfiguracja.SeperatorAtrybutu;

            // Stays 0 unless the explicit-symbol lookup or the feature search finds a product, so
            // 0 (or a negative lookup result) means the variant is new.
            int towarIndexId = 0;

            int wartoscIndexId = 0;

            int wartoscIndexId2 = 0;

            // Counts how many "Cecha:Wartosc" texts the feature search uses: 2 when both values
            // are present, otherwise 1. With isModel it stays 1 and the text stays empty.
            int szukaj = 1;

            // The current database name is saved so the connection can be switched back to the ERP
            // database after the ralrotro lookups.
            string dbName = ((SqlConnection)Conn).Database;

            ((SqlConnection)Conn).ChangeDatabase("ralrotro");

            string atrybut = atr.Cecha;

            string atrybut2 = atr.Cecha2;

            string atrybutStruktura = string.Empty;

            string atrybutStruktura2 = string.Empty;

            string wartosc = atr.Wartosc;

            string wartosc2 = atr.Wartosc2;

            // Both values present: both value ids are looked up, and both go into the symbol and
            // the name suffix.
            if (!isModel && !string.IsNullOrEmpty(wartosc) && !string.IsNullOrEmpty(wartosc2))
            {

                atrybutStruktura = string.Format("{0}:{1}", atr.Cecha, atr.Wartosc);
                atrybutStruktura2 = string.Format("{0}:{1}", atr.Cecha2, atr.Wartosc2);

                szukaj = 2;

                // proc_GetWartoscId returns the value's id through the output parameter @zwrot,
                // for the given feature name, value text and shop settings id.
                using (SqlCommand cm = new SqlCommand("proc_GetWartoscId", (SqlConnection)Conn))
                {

                    cm.Transaction = (SqlTransaction)Trans;
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.Parameters.Add("@atrybut", SqlDbType.NVarChar, 50).Value = atrybut;
                    cm.Parameters.Add("@wartosc", SqlDbType.NVarChar, 50).Value = wartosc;
                    cm.Parameters.Add("@sklep", SqlDbType.Int).Value = Konfiguracja.IdUstawienia;
                    cm.Parameters.Add("@zwrot", SqlDbType.BigInt).Value = null;
                    cm.Parameters["@zwrot"].Direction = ParameterDirection.Output;
                    cm.ExecuteNonQuery();

                    // A DBNull output turns into an empty string, which does not parse and leaves
                    // the id at 0. For example, an unknown first value gives a symbol such as
                    // "ABC-0-34".
                    int.TryParse(cm.Parameters["@zwrot"].Value.ToString(), out wartoscIndexId);
                }
                using (SqlCommand cm = new SqlCommand("proc_GetWartoscId", (SqlConnection)Conn))
                {

                    cm.Transaction = (SqlTransaction)Trans;
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.Parameters.Add("@atrybut", SqlDbType.NVarChar, 50).Value = atrybut2;
                    cm.Parameters.Add("@wartosc", SqlDbType.NVarChar, 50).Value = wartosc2;
                    cm.Parameters.Add("@sklep", SqlDbType.Int).Value = Konfiguracja.IdUstawienia;
                    cm.Parameters.Add("@zwrot", SqlDbType.BigInt).Value = null;
                    cm.Parameters["@zwrot"].Direction = ParameterDirection.Output;
                    cm.ExecuteNonQuery();

                    int.TryParse(cm.Parameters["@zwrot"].Value.ToString(), out wartoscIndexId2);
                }

                // Two values are always encoded by their ids. AtrybutWartoscSymbol only applies to
                // the single-value case below.
                symbol = string.Format("{0}{3}{1}{3}{2}", symbol, wartoscIndexId, wartoscIndexId2, Konfiguracja.SeperatorAtrybutu);

                // Only the values go into the name suffix, e.g. "-Red-XL". The feature names are
                // passed but not used by the format.
                _dodatkowyOpis2 = string.Format("-{1}-{3}", atr.Cecha, atr.Wartosc, atr.Cecha2, atr.Wartosc2);

            }
            else if (!isModel && !string.IsNullOrEmpty(wartosc) && string.IsNullOrEmpty(wartosc2))
            {

                // Only the first value is present, so a single "Cecha:Wartosc" text is searched.
                atrybutStruktura = string.Format("{0}:{1}", atr.Cecha, atr.Wartosc);
                szukaj = 1;

                using (SqlCommand cm = new SqlCommand("proc_GetWartoscId", (SqlConnection)Conn))
                {

                    cm.Transaction = (SqlTransaction)Trans;
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.Parameters.Add("@atrybut", SqlDbType.NVarChar, 50).Value = atrybut;
                    cm.Parameters.Add("@wartosc", SqlDbType.NVarChar, 50).Value = wartosc;
                    cm.Parameters.Add("@sklep", SqlDbType.Int).Value = Konfiguracja.IdUstawienia;
                    cm.Parameters.Add("@zwrot", SqlDbType.BigInt).Value = null;
                    cm.Parameters["@zwrot"].Direction = ParameterDirection.Output;
                    cm.ExecuteNonQuery();

                    int.TryParse(cm.Parameters["@zwrot"].Value.ToString(), out wartoscIndexId);
                }
                // With AtrybutWartoscSymbol, the raw value text is appended, so "ABC" with value
                // "Red" and separator "-" gives "ABC-Red". Otherwise the id is appended, e.g.
                // "ABC-12".
                symbol = symbol + Konfiguracja.SeperatorAtrybutu + (Konfiguracja.AtrybutWartoscSymbol ? wartosc : wartoscIndexId.ToString());
                _dodatkowyOpis2 = string.Format("-{1}", atr.Cecha, atr.Wartosc);
            }
            else if (!isModel)
            {

                // Reached when the first value is empty. The second feature is used, and if both
                // values are empty the procedure is still called with empty text.
                atrybutStruktura = string.Format("{0}:{1}", atr.Cecha2, atr.Wartosc2);
                szukaj = 1;

                using (SqlCommand cm = new SqlCommand("proc_GetWartoscId", (SqlConnection)Conn))
                {

                    cm.Transaction = (SqlTransaction)Trans;
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.Parameters.Add("@atrybut", SqlDbType.NVarChar, 50).Value = atrybut2;
                    cm.Parameters.Add("@wartosc", SqlDbType.NVarChar, 50).Value = wartosc2;
                    cm.Parameters.Add("@sklep", SqlDbType.Int).Value = Konfiguracja.IdUstawienia;
                    cm.Parameters.Add("@zwrot", SqlDbType.BigInt).Value = null;
                    cm.Parameters["@zwrot"].Direction = ParameterDirection.Output;
                    cm.ExecuteNonQuery();

                    int.TryParse(cm.Parameters["@zwrot"].Value.ToString(), out wartoscIndexId2);
                }
                // The separator is placeholder {2} here, so symbol "ABC", id 34 and "-" give
                // "ABC-34". The value text is never used in this branch, unlike in the first-value
                // branch.
                symbol = string.Format("{0}{2}{1}", symbol, wartoscIndexId2, Konfiguracja.SeperatorAtrybutu);
                _dodatkowyOpis2 = string.Format("-{1}", atr.Cecha2, atr.Wartosc2);
            }
            ((SqlConnection)Conn).ChangeDatabase(dbName);

            // An explicit variant symbol of up to 20 characters takes priority over the built one
            // and replaces it.
            if (atr.Symbol != "" && atr.Symbol.Length <= 20)
            {
                // A symbol of exactly 20 characters still qualifies. A longer one is ignored, and
                // the built symbol is kept.
                towarIndexId = prod.znajdzTowar(atr.Symbol, string.Empty);
                symbol = atr.Symbol;
            }

            // The feature search runs only when the symbol lookup found nothing. It matches by the
            // parent symbol plus separator and the "Cecha:Wartosc" texts.
            if (towarIndexId < 1 && szukaj == 2)
            {
                towarIndexId = Subiekt.znajdzTowarCecha(Konfiguracja.poCzymSzukacProduktu, seperator, atrybutStruktura, atrybutStruktura2, (SqlConnection)Conn, (SqlTransaction)Trans);
            }
            else if (towarIndexId < 1 && szukaj == 1)
            {
                towarIndexId = Subiekt.znajdzTowarCecha(Konfiguracja.poCzymSzukacProduktu, seperator, atrybutStruktura, (SqlConnection)Conn, (SqlTransaction)Trans);
            }

            // Zero or a negative result tells Dodaj that the variant must be created.
            return towarIndexId;
        }


        /// <summary>
        /// Links every positive feature id collected for the variant. Existing links are skipped,
        /// and the first exception stops the loop.
        /// </summary>
        private bool DodajRozmiarModel(int towar, Atrybut atr, int IdUstawienia)
        {
            ErrMsg = string.Empty;

            bool zwrot = true;

            // Any exception ends the loop at once. Links added before it stay in the transaction.
            try
            {

                Cecha k = new Cecha();

                k.Conn = (SqlConnection)Conn;
                k.Transaction = (SqlTransaction)Trans;
                k.Prepare();

                // CechyTowarow is filled by Dodaj from the attribute pairs. Ids of 0 or less are
                // skipped.
                foreach (int item in atr.CechyTowarow)
                {
                    if (item > 0)
                    {


                        // One Cecha object is reused for all ids. Id is reserved fresh before each
                        // insert, so every link gets its own row id.
                        k.IdCecha = item;
                        k.IdTowar = towar;

                        if (k.IdCecha > 0)
                        {

                            if (!k.SprawdzPrepare())
                            {

                                k.Id = Subiekt.Identity("tw_CechaTw", (SqlConnection)Conn, (SqlTransaction)Trans);
                                // A failed insert records the error and the loop continues with
                                // the next id, so one bad feature does not block the others.
                                if (!k.DodajPrepare())
                                {
                                    ErrMsg = "Dodanie cechy / rozmiaru. Opis: " + k.ErrMsg;
                                    zwrot = false;
                                }
                            }
                        }

                    }
                }

                k = null;
            }
            catch (Exception e)
            {
                ErrMsg = "Błąd przy dodawaniu cech modelu. Opis: " + e.Message;
                zwrot = false;
            }



            return zwrot;
        }

        /// <summary>
        /// Returns the model-to-product link id, or 0 when none exists or the query fails.
        /// </summary>
        private int ZnajdzWlasciwoscPowiazanie(int model, int towar)
        {
            int result = 0;
            try
            {
                // TOP 1 without ORDER BY returns whichever matching link SQL Server reads first
                // when several exist. The ids are passed as parameters.
                using (SqlCommand cm = new SqlCommand("Select TOP 1 [mtw_Id] from  [dbo].[sl_ModelTowar] Where mtw_IdModel= @model and [mtw_IdTowar]=@towar", (SqlConnection)Conn))
                {
                    cm.Transaction = (SqlTransaction)Trans;
                    cm.Parameters.Add("@model", SqlDbType.Int).Value = model;
                    cm.Parameters.Add("@towar", SqlDbType.Int).Value = towar;

                    // ExecuteScalar returns null when no link matches. The cast expects an int
                    // column, and any other type throws into the catch below.
                    object o = cm.ExecuteScalar();
                    if (o != null)
                    {
                        return (int)o;
                    }
                    return 0;
                }
            }
            catch (Exception ex)
            {
                // On an error the caller only sees 0, the same as "no link". The message stays in
                // ErrMsg.
                ErrMsg = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Adds the model link only when it is missing, so repeated runs are idempotent. Returns 0
        /// on failure.
        /// </summary>
        private int PrzypiszModel(int model, int towar)
        {
            int id = 0;
            try
            {

                // A lookup error also returns 0, so it leads to an insert attempt.
                id = ZnajdzWlasciwoscPowiazanie(model, towar);
                if (id <= 0)
                {

                    using (SqlCommand cm = new SqlCommand("Insert INTO  [dbo].[sl_ModelTowar] ([mtw_Id], mtw_IdModel, [mtw_IdTowar]) Values (@id, @model, @towar)", (SqlConnection)Conn))
                    {
                        // The id is reserved before the insert runs. If the insert throws, the
                        // catch returns 0, not this id.
                        id = Subiekt.Identity("sl_ModelTowar", (SqlConnection)Conn, (SqlTransaction)Trans);
                        cm.CommandType = CommandType.Text;
                        cm.Transaction = (SqlTransaction)Trans;
                        cm.Parameters.Add("@id", SqlDbType.Int).Value = id;
                        cm.Parameters.Add("@model", SqlDbType.Int).Value = model;
                        cm.Parameters.Add("@towar", SqlDbType.Int).Value = towar;

                        // The reserved id, the model and the product are all passed as parameters.
                        // The new link id is returned to Dodaj, which ignores the return value.
                        cm.ExecuteNonQuery();
                    }

                }
            }
            catch (Exception e)
            {
                ErrMsg = "Błąd przy dodawaniu towarów do mmdelu. Opis: " + e.Message;
                id = 0;
            }

            return id;
        }

        /// <summary>
        /// Registers the variant's values in the ralrotro store, then makes sure the features
        /// "Cecha:Wartosc" exist in the ERP and links them to the product. The second feature is
        /// used only when both of its parts are non-blank.
        /// </summary>
        private bool DodajRozmiar(int towar, Atrybut atr, int IdUstawienia)
        {
            ErrMsg = string.Empty;

            bool zwrot = true;

            // The database name is saved so the connection returns to the ERP database after the
            // ralrotro procedure calls.
            string dbName = ((SqlConnection)Conn).Database;
            ((SqlConnection)Conn).ChangeDatabase("ralrotro");
            // The first text is built even if Cecha or Wartosc is blank. For example, an empty
            // Cecha with value "Red" gives ":Red".
            string atrybutStruktura = string.Format("{0}:{1}", atr.Cecha, atr.Wartosc);
            string atrybutStruktura2 = string.Empty;
            if (!string.IsNullOrWhiteSpace(atr.Cecha2) && !string.IsNullOrWhiteSpace(atr.Wartosc2))
            {
                atrybutStruktura2 = string.Format("{0}:{1}", atr.Cecha2, atr.Wartosc2);
            }
            // proc_SzukajWartosci is called with the shop settings id, the feature and the value.
            // @subiekt is an in-out parameter that starts at 0.
            using (SqlCommand dirty = new SqlCommand("proc_SzukajWartosci", (SqlConnection)Conn))
            {
                dirty.CommandType = CommandType.StoredProcedure;
                dirty.Transaction = (SqlTransaction)Trans;
                dirty.Parameters.Add("@sklep", SqlDbType.Int).Value = IdUstawienia;
                dirty.Parameters.Add("@cecha", SqlDbType.NVarChar, 50).Value = atr.Cecha;
                dirty.Parameters.Add("@wartosc", SqlDbType.NVarChar, 50).Value = atr.Wartosc;
                dirty.Parameters.Add("@subiekt", SqlDbType.Int).Value = 0;
                dirty.Parameters["@subiekt"].Direction = ParameterDirection.InputOutput;
                dirty.ExecuteNonQuery();
            }
            // The second procedure call runs only when both parts of the second pair are
            // non-blank, matching how atrybutStruktura2 was built.
            if (atrybutStruktura2 != string.Empty)
            {
                using (SqlCommand cm = new SqlCommand("proc_SzukajWartosci", (SqlConnection)Conn))
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.Transaction = (SqlTransaction)Trans;
                    cm.Parameters.Add("@sklep", SqlDbType.Int).Value = IdUstawienia;
                    cm.Parameters.Add("@cecha", SqlDbType.NVarChar, 50).Value = atr.Cecha2;
                    cm.Parameters.Add("@wartosc", SqlDbType.NVarChar, 50).Value = atr.Wartosc2;
                    cm.Parameters.Add("@subiekt", SqlDbType.Int).Value = 0;
                    cm.Parameters["@subiekt"].Direction = ParameterDirection.InputOutput;
                    cm.ExecuteNonQuery();
                }
            }
            ((SqlConnection)Conn).ChangeDatabase(dbName);

            int cechaId = 0;

            int cecha2Id = 0;

            // A Kategoria object is used to look up and create the feature by its "Cecha:Wartosc"
            // name in the ERP database.
            subiekt_api.kat.Kategoria kat = new subiekt_api.kat.Kategoria();

            kat.Conn = (SqlConnection)Conn;
            kat.Trans = (SqlTransaction)Trans;

            kat.Nazwa = atrybutStruktura;

            // Existing feature names are reused, so the same value across products maps to one
            // feature.
            cechaId = kat.SprawdzNazwa(atrybutStruktura);
            // The name lookup found nothing, so the feature is created. After DodajNazwa succeeds,
            // kat.Id holds the new id.
            if (cechaId < 1)
            {
                // DodajNazwa uses kat.Nazwa, which was set to the first text just above.
                if (!kat.DodajNazwa())
                {
                    ErrMsg = "Błąd przy dodawaniu cechy. Opis: " + kat.ErrMsg;
                    zwrot = false;
                }
                else
                {
                    cechaId = kat.Id;
                }
            }
            if (atrybutStruktura2 != string.Empty)
            {
                // Nazwa is switched to the second text before the lookup, so DodajNazwa creates
                // the right name if it is missing.
                kat.Nazwa = atrybutStruktura2;
                cecha2Id = kat.SprawdzNazwa(atrybutStruktura2);
                if (cecha2Id < 1)
                {

                    if (!kat.DodajNazwa())
                    {
                        ErrMsg = "Błąd przy dodawaniu cechy. Opis :" + kat.ErrMsg;
                        zwrot = false;
                    }
                    else
                    {
                        cecha2Id = kat.Id;
                    }
                }
            }


            kat = null;

            // After both features are resolved, each positive id is linked to the product. A
            // failed first link does not stop the second, and ErrMsg keeps the later failure.
            Cecha cecha = new Cecha();

            cecha.Conn = (SqlConnection)Conn;
            cecha.Transaction = (SqlTransaction)Trans;
            cecha.Prepare();

            if (cechaId > 0)
            {
                cecha.IdCecha = cechaId;
                cecha.IdTowar = towar;

                if (cecha.IdCecha > 0)
                {

                    if (!cecha.SprawdzPrepare())
                    {

                        cecha.Id = Subiekt.Identity("tw_CechaTw", (SqlConnection)Conn, (SqlTransaction)Trans);
                        if (!cecha.DodajPrepare())
                        {
                            ErrMsg = "Dodanie cechy / rozmiaru. Opis: " + cecha.ErrMsg;
                            zwrot = false;
                        }
                    }
                }
            }
            // The second link reuses the Cecha object. Id is reserved again, so the two links
            // never share an id.
            if (cecha2Id > 0)
            {
                cecha.IdCecha = cecha2Id;
                cecha.IdTowar = towar;

                if (cecha.IdCecha > 0)
                {

                    if (!cecha.SprawdzPrepare())
                    {

                        cecha.Id = Subiekt.Identity("tw_CechaTw", (SqlConnection)Conn, (SqlTransaction)Trans);
                        if (!cecha.DodajPrepare())
                        {
                            ErrMsg = "Dodanie cechy / rozmiaru. Opis: " + cecha.ErrMsg;
                            zwrot = false;
                        }
                    }
                }
            }

            cecha = null;

            return zwrot;
        }

        #endregion
        /// <summary>
        /// Returns the contractor id for a supplier or producer name, creating the contractor when
        /// the code is not found. An existing contractor only gets the address types 2 and 0x0b
        /// when missing. A new one gets types 1, 2 and 0x0b. If the insert fails, the return value
        /// stays at the failed lookup result.
        /// </summary>
        private int GetProducent(string Nazwa)
        {

            // Supplier and producer are both stored as contractors, with Nazwa used as the
            // contractor code.
            subiekt_api.kontr.Kontrahent p = new subiekt_api.kontr.Kontrahent();
            p.Trans = (SqlTransaction)Trans;
            p.Conn = (SqlConnection)Conn;
            p.Prepare();

            // A positive result is an existing contractor. Anything else leads to creating a new
            // one.
            int producent = (int)p.KodKontrahentaPrepare(Nazwa);
            if (producent > 0)
            {
                // Address types 2 and 0x0b are checked separately, so only the missing type is
                // added. Each new address gets its own reserved id.
                if (Subiekt.znajdzAdresGl(producent, 2, (SqlConnection)Conn, (SqlTransaction)Trans) < 1)
                {
                    subiekt_api.kontr.Adres adres = new subiekt_api.kontr.Adres();
                    adres.Conn = (SqlConnection)Conn;
                    adres.Trans = (SqlTransaction)Trans;
                    adres.Adr_Id = Subiekt.Identity("adr__Ewid", (SqlConnection)Conn, (SqlTransaction)Trans);
                    adres.Adr_IdObiektu = producent;
                    adres.Adr_Nazwa = p.Kh_Symbol = Nazwa;
                    adres.Adr_NazwaPelna = adres.Adr_Nazwa;
                    adres.Adr_TypAdresu = 0x02;
                    if (!adres.Dodaj())
                    {
                        ErrMsg = adres.ErrMsg;
                    }
                    adres = null;
                }
                if (Subiekt.znajdzAdresGl(producent, 0x0b, (SqlConnection)Conn, (SqlTransaction)Trans) < 1)
                {
                    subiekt_api.kontr.Adres adres = new subiekt_api.kontr.Adres();
                    adres.Conn = (SqlConnection)Conn;
                    adres.Trans = (SqlTransaction)Trans;
                    adres.Adr_Id = Subiekt.Identity("adr__Ewid", (SqlConnection)Conn, (SqlTransaction)Trans);
                    adres.Adr_IdObiektu = producent;
                    adres.Adr_Nazwa = p.Kh_Symbol = Nazwa;
                    adres.Adr_NazwaPelna = adres.Adr_Nazwa;
                    adres.Adr_TypAdresu = 0x0b;
                    if (!adres.Dodaj())
                    {
                        ErrMsg = adres.ErrMsg;
                    }
                    adres = null;
                }
            }
            else
            {
                // Every contractor created here gets kind 0 and the name as its symbol.
                p.Kh_Symbol = Nazwa;
                p.Kh_Rodzaj = 0;
                // The id is reserved before the insert. On success it becomes the return value.
                p.Kh_Id = Subiekt.Identity("kh__Kontrahent", (SqlConnection)Conn, (SqlTransaction)Trans);
                if (!p.Dodaj())
                {
                    ErrMsg = p.ErrMsg;
                }
                else
                {
                    producent = p.Kh_Id;
                }

                // Addresses are attached to the reserved p.Kh_Id whether or not the contractor
                // insert succeeded, and ErrMsg keeps the last failure.
                subiekt_api.kontr.Adres adres = new subiekt_api.kontr.Adres();
                adres.Conn = (SqlConnection)Conn;
                adres.Trans = (SqlTransaction)Trans;
                adres.Adr_Id = Subiekt.Identity("adr__Ewid", (SqlConnection)Conn, (SqlTransaction)Trans);
                adres.Adr_IdObiektu = p.Kh_Id;
                adres.Adr_Nazwa = Nazwa;
                adres.Adr_NazwaPelna = adres.Adr_Nazwa;
                // A new contractor gets three addresses, of types 0x01, 0x02 and 0x0b, each
                // inserted separately.
                adres.Adr_TypAdresu = 0x01;
                if (!adres.Dodaj())
                {
                    ErrMsg = adres.ErrMsg;
                }

                adres = null;


                adres = new subiekt_api.kontr.Adres();
                adres.Conn = (SqlConnection)Conn;
                adres.Trans = (SqlTransaction)Trans;
                adres.Adr_Id = Subiekt.Identity("adr__Ewid", (SqlConnection)Conn, (SqlTransaction)Trans);
                adres.Adr_IdObiektu = p.Kh_Id;
                adres.Adr_Nazwa = Nazwa;
                adres.Adr_NazwaPelna = adres.Adr_Nazwa;
                adres.Adr_TypAdresu = 0x02;
                if (!adres.Dodaj())
                {
                    ErrMsg = adres.ErrMsg;
                }

                adres = null;

                adres = new subiekt_api.kontr.Adres();
                adres.Conn = (SqlConnection)Conn;
                adres.Trans = (SqlTransaction)Trans;
                adres.Adr_Id = Subiekt.Identity("adr__Ewid", (SqlConnection)Conn, (SqlTransaction)Trans);
                adres.Adr_IdObiektu = p.Kh_Id;
                adres.Adr_Nazwa = Nazwa;
                adres.Adr_NazwaPelna = adres.Adr_Nazwa;
                adres.Adr_TypAdresu = 0x0b;
                if (!adres.Dodaj())
                {
                    ErrMsg = adres.ErrMsg;
                }

                adres = null;
            }
            // Also returned when the lookup returned 0 or less and the insert failed, so callers
            // store that lookup value as the supplier or producer id.
            return producent;
        }

        /// <summary>
        /// Fills p from the shop product and inserts it (TowarId &lt; 1) or updates it. The id
        /// comes from Identity before the insert, so it is known to the caller even on failure. On
        /// success with a new product, TowarId is set and CzyNowyProdukt becomes true.
        /// </summary>
        private bool DodajProdukt(Towar prod, ref int TowarId, Produkt Produkt, ref bool CzyNowyProdukt)
        {
            ErrMsg = string.Empty;
            bool ret = true;

            // An existing id is reused, so the update targets the row that Dodaj loaded into prod.
            // A new id is reserved only when TowarId is below 1.
            prod.Tw_id = (TowarId > 0 ? TowarId : Subiekt.Identity("tw__Towar", (SqlConnection)Conn, (SqlTransaction)Trans));

            // The supplier symbol is set first. It can be overwritten just below when the search
            // field is tw_DostSymbol, because the switch runs afterwards.
            if (!string.IsNullOrEmpty(Produkt.SymbolDostawcy))
            {
                prod.Tw_dostsymbol = Produkt.SymbolDostawcy;
            }

            // The shop symbol goes into the column used for searching, so the next sync finds this
            // product by the same field. Unknown names fall back to tw_Symbol.
            switch (Konfiguracja.poCzymSzukacProduktu)
            {
                case "tw_Symbol":
                    prod.Tw_symbol = Produkt.Symbol;
                    break;
                case "tw_SWW":
                    prod.Tw_sww = Produkt.Symbol;
                    break;
                case "tw_DostSymbol":
                    prod.Tw_dostsymbol = Produkt.Symbol;
                    break;
                case "tw_Pole1":
                    prod.Tw_pole1 = Produkt.Symbol;
                    break;
                case "tw_Pole2":
                    prod.Tw_pole2 = Produkt.Symbol;
                    break;
                case "tw_Pole3":
                    prod.Tw_pole3 = Produkt.Symbol;
                    break;
                case "tw_Pole4":
                    prod.Tw_pole4 = Produkt.Symbol;
                    break;
                case "tw_Pole5":
                    prod.Tw_pole5 = Produkt.Symbol;
                    break;
                case "tw_Pole6":
                    prod.Tw_pole6 = Produkt.Symbol;
                    break;
                case "tw_Pole7":
                    prod.Tw_pole7 = Produkt.Symbol;
                    break;
                case "tw_Pole8":
                    prod.Tw_pole8 = Produkt.Symbol;
                    break;
                default:
                    prod.Tw_symbol = Produkt.Symbol;
                    break;
            }

            // New products always also get tw_Symbol, because the duplicate check below and the
            // ERP need a symbol.
            if (TowarId < 1)
            {
                prod.Tw_symbol = Produkt.Symbol;
            }

            // A blank short description is replaced by the product name.
            if (!string.IsNullOrWhiteSpace(Produkt.KrotkiOpis))
            {
                prod.Tw_opis = Produkt.KrotkiOpis;
            }
            else
            {
                prod.Tw_opis = Produkt.Nazwa;
            }
            // The long description is copied as is, including null or empty text.
            prod.Tw_charakter = Produkt.Opis;

            // An EAN of null is not string.Empty, so it passes this check and is assigned.
            if (Produkt.EAN != string.Empty)
            {
                prod.Tw_podstkodkresk = Produkt.EAN;
            }
            // Each name resolves to a contractor id, and a missing contractor is created. This
            // writes to the database before the product itself is saved.
            if (!string.IsNullOrEmpty(Produkt.Dostawca))
            {
                prod.Tw_idpodstdostawca = GetProducent(Produkt.Dostawca);
            }

            if (!string.IsNullOrEmpty(Produkt.Producent))
            {
                prod.Tw_idproducenta = GetProducent(Produkt.Producent);
            }

            prod.Tw_masa = Produkt.Waga;
            // Every product written here is flagged for the online shop.
            prod.Tw_sklepinternet = true;
            prod.Tw_nazwa = Produkt.Nazwa;
            // One unit of measure is used for stock, sales and purchase.
            prod.Tw_jednmiary = Produkt.JM;
            prod.Tw_jednmiarysprz = Produkt.JM;
            prod.Tw_jednmiaryzak = Produkt.JM;
            // The sale and purchase VAT use the same id, found from the shop's numeric rate.
            int idVat = Subiekt.znajdzVAT(Produkt.StawkaVAT, (SqlConnection)Conn, (SqlTransaction)Trans);
            prod.Tw_idvatsp = idVat;
            prod.Tw_idvatzak = idVat;

            if (TowarId < 1)
            {
                // Insert is refused when a product with this tw_Symbol already exists, even if it
                // was searched by another field.
                if (Subiekt.znajdzTowar(prod.Tw_symbol, (SqlConnection)Conn, (SqlTransaction)Trans) > 0)
                {
                    ErrMsg = "Błąd przy dodawanu produktu do bazy. W bazie znajduje się już produkt o symbolu: " + prod.Tw_symbol;
                    ret = false;
                }
                else if (string.IsNullOrWhiteSpace(Produkt.Symbol))
                {
                    ErrMsg = string.Format("Produkt nie może mieć pustego symbolu, nazwa produktu: \"{0}\" ", Produkt.Nazwa);
                    if (!string.IsNullOrWhiteSpace(Produkt.EAN))
                    {
                        ErrMsg += string.Format("{0}Kod kreskowy: {1}", Environment.NewLine, Produkt.EAN);
                    }
                    ret = false;
                }
                else
                {
                    // Kind 2 marks a service. CzyUsluga below treats kind 2 the same way.
                    prod.Tw_rodzaj = (Konfiguracja.produktJakoUsluga ? 2 : 1);
                    // The product kind is set only on insert, so switching produktJakoUsluga later
                    // does not change existing products.
                    if (!prod.DodajPrepare())
                    {
                        ErrMsg = prod.ErrMsg;
                        ret = false;
                    }
                    else
                    {
                        // TowarId is a ref parameter, so Dodaj receives the new id for the stock,
                        // category and price steps.
                        TowarId = prod.Tw_id;
                        CzyNowyProdukt = true;
                    }
                }
            }
            else
            {
                // An existing product is written only when product updating is allowed.
                // ZmienPrepare sends every field prepared above.
                if (Konfiguracja.CzyAktualizowacProdukty)
                {
                    if (!prod.ZmienPrepare())
                    {
                        ErrMsg = "Błąd przy zmianie produktów. Opis: " + prod.ErrMsg;
                        ret = false;
                    }
                }
                else
                {
                    // With only price updating allowed, the method returns true without writing,
                    // so the caller can still update prices.
                    if (!Konfiguracja.CzyAktualizowacProdukty && !Konfiguracja.CzyAktualizowacCeny)
                    {
                        ErrMsg = "Ustawienia programu nie pozwalają na aktualizację produktu.";
                        ret = false;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Entry point for one shop product. It finds or creates the ERP product (or, in
        /// multi-variant mode, a model), then applies the part selected by Konfiguracja.Typ.
        /// Afterwards it handles extra fields and variants. Returns false with ErrMsg set on the
        /// first failing step that the flow checks; steps after a failure are skipped through the
        /// ret guards.
        /// </summary>
        public bool Dodaj(Produkt produkt)
        {

            ErrMsg = string.Empty;
            bool ret = true;

            // The parent product id. It shadows the class property of the same name inside this
            // method.
            int TowarId = 0;
            // Set only in multi-variant mode, and later passed to PrzypiszModel for each variant.
            int ModelId = 0;
            bool CzyNowyProdukt = false;
            // Marks multi-variant mode. In that mode TowarId stays 0, so the parent itself is
            // never written as a product; only its variants are.
            bool prog = false;

            if (Konfiguracja != null)
            {
                // One Towar object p serves all lookups and writes of this call. Fields set for
                // one variant remain on it for the next unless they are overwritten.
                Towar p = new Towar();
                p.Transaction = (SqlTransaction)Trans;
                p.Conn = (SqlConnection)Conn;

                // A known ERP id skips every lookup.
                if (produkt.ProgramId > 0)
                {
                    TowarId = produkt.ProgramId;
                }
                else if (Konfiguracja.MultiWarianty && produkt.Atrybuty != null && produkt.Atrybuty.Count > 0)
                {
                    prog = true;
                    p.Prepare();
                    // The model is looked up by the parent symbol, created when missing, then read
                    // back to get its id.
                    ModelId = p.znajdzModel(produkt.Symbol);
                    if (ModelId <= 0)
                    {
                        if (p.DodajModel(produkt.Symbol))
                        {
                            ModelId = p.znajdzModel(produkt.Symbol);
                        }
                        else
                        {
                            ret = false;
                            ErrMsg = "Błąd przy tworzeniu modelu. Opis" + p.ErrMsg;
                            return false;
                        }
                    }

                    #region Pętla Atrtybutów dla modeli oraz wymiarów.

                    // For each variant, this builds the name suffix and the CechyTowarow id list
                    // before any variant product is written.
                    foreach (var item in produkt.Atrybuty)
                    {

                        // Reflection pairs every property whose name contains "Cecha" with the
                        // property "Wartosc" plus the same suffix. For example, Cecha2 pairs with
                        // Wartosc2. A new attribute pair therefore needs both properties, named
                        // this way.
                        PropertyInfo[] pinfo = item.GetType().GetProperties();
                        if (pinfo != null)
                        {
                            foreach (var valueItem in pinfo)
                            {
                                string name = string.Empty;
                                string wlasciwoscName = string.Empty;
                                string wlasciwosc = string.Empty;

                                // Properties such as Cecha and Cecha2 qualify. The property's
                                // value text becomes the feature name; a null or empty value is
                                // skipped.
                                if (valueItem.Name.Contains("Cecha"))
                                {

                                    object n = valueItem.GetValue(item);
                                    if (n != null)
                                    {
                                        name = n.ToString();

                                        if (!string.IsNullOrEmpty(name))
                                        {

                                            wlasciwoscName = string.Format("Wartosc{0}", valueItem.Name.Replace("Cecha", string.Empty));
                                            wlasciwosc = pinfo.Where(a => a.Name == wlasciwoscName).FirstOrDefault().GetValue(item).ToString();

                                            // Values are appended with a trailing space. The
                                            // result becomes the variant name suffix in the
                                            // variant loop below.
                                            item.Name += string.Format("{0} ", wlasciwosc);

                                            // Models caches property/value ids for the lifetime of
                                            // this instance, so repeated pairs do not call
                                            // DodajWlasciwoscCeche again.
                                            WlaciwoscCecha check = Models.Where(a => a.Wlasciwosc == name && a.Cecha == wlasciwosc).FirstOrDefault();
                                            if (check == null)
                                            {
                                                // Returns two ids: [0] is the feature id and [1] is
                                                // the value id. The value id is the one linked to
                                                // the variant through CechyTowarow.
                                                int[] wlasciowscCecha = p.DodajWlasciwoscCeche(name, wlasciwosc);

                                                // Both ids must be positive. Otherwise the whole
                                                // call fails at once, before any variant is written.
                                                if (wlasciowscCecha[0] <= 0 || wlasciowscCecha[1] <= 0)
                                                {
                                                    ErrMsg = p.ErrMsg;
                                                    return false;
                                                }
                                                else
                                                {
                                                    WlaciwoscCecha wlasciwoscCechaDane = new WlaciwoscCecha();
                                                    wlasciwoscCechaDane.Wlasciwosc = name;
                                                    wlasciwoscCechaDane.WlasciwoscId = wlasciowscCecha[0];
                                                    wlasciwoscCechaDane.Cecha = wlasciwosc;
                                                    wlasciwoscCechaDane.CechaId = wlasciowscCecha[1];

                                                    Models.Add(wlasciwoscCechaDane);

                                                    // Checked so that each value id is linked only once
                                                    // per variant.
                                                    if (item.CechyTowarow.Where(a => a == wlasciwoscCechaDane.CechaId).Count() == 0)
                                                    {
                                                        item.CechyTowarow.Add(wlasciwoscCechaDane.CechaId);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (item.CechyTowarow.Where(a => a == check.CechaId).Count() == 0)
                                                {
                                                    item.CechyTowarow.Add(check.CechaId);
                                                }
                                            }



                                        }

                                    }

                                }
                            }
                        }

                    }

                    #endregion

                }
                else
                {

                    // Non-variant path: the product is found by EAN when that is enabled,
                    // otherwise by the configured search field.
                    if (Konfiguracja.wyszukajproduktEAN && produkt.EAN != string.Empty)
                    {
                        // EAN lookup replaces the incoming symbol with the ERP symbol, so the
                        // search is always by tw_Symbol. An unknown EAN leaves whatever
                        // znajdzSymbolpoEAN returns as the symbol.
                        produkt.Symbol = Subiekt.znajdzSymbolpoEAN(produkt.EAN, (SqlConnection)Conn, (SqlTransaction)Trans);
                        p.SzukajPo = "tw_Symbol";
                    }
                    else
                    {
                        p.SzukajPo = Konfiguracja.poCzymSzukacProduktu;
                    }
                    p.Prepare();
                    // A result of 0 or less means the product is not found, and DodajProdukt then
                    // creates it in full mode.
                    TowarId = p.znajdzTowar(produkt.Symbol);
                }

                // The modes below exclude each other. Every mode except All and TylkoModel needs
                // an existing product, and otherwise falls to the final else with a not-found
                // error.
                if (Konfiguracja.Typ == TypAktualizacji.All)
                {
                    #region X

                    if (TowarId > 0)
                    {
                        // CenaOrg is only a holder for the error text read back from p after
                        // Przypisz.
                        string CenaOrg = string.Empty;

                        // Existing data is loaded into p first, so DodajProdukt changes only the
                        // fields it sets and keeps the rest.
                        Towar.Przypisz(TowarId, p, (SqlConnection)Conn, (SqlTransaction)Trans, CenaOrg);
                        CenaOrg = p.ErrMsg;

                        if (!string.IsNullOrWhiteSpace(CenaOrg))
                        {
                            ErrMsg = "Błąd podczas przepisywania produktow. Opis:" + CenaOrg;
                            return false;
                        }
                    }

                    // Order matters: the product must exist before stock rows, categories and
                    // prices can reference its id.
                    if (!prog && DodajProdukt(p, ref TowarId, produkt, ref CzyNowyProdukt))
                    {
                        if (ret)
                        {
                            if (!DodajStan(TowarId))
                            {
                                ret = false;
                            }
                        }

                        // Categories and prices are touched on existing products only when their
                        // update flag is on; new products always get them.
                        if (ret && (Konfiguracja.CzyAktualizowacProdukty || CzyNowyProdukt))
                        {
                            // Category 0 means none, so no link is attempted in full mode.
                            if (produkt.Kategoria > 0)
                            {
                                if (!DodajKategorie(TowarId, produkt.Kategoria, Konfiguracja.IdProgramu, Konfiguracja.IdUstawienia, Konfiguracja.CzyNowyAlgorymKategorii))
                                {
                                    ret = false;
                                }
                            }
                        }

                        if (ret && (Konfiguracja.CzyAktualizowacCeny || CzyNowyProdukt))
                        {
                            // The update flag passed here equals the condition just above, so it
                            // is always true at this point.
                            if (!DodajCeny(TowarId, produkt.Ceny, produkt.StawkaVAT, CzyNowyProdukt || Konfiguracja.CzyAktualizowacCeny))
                            {
                                ret = false;
                            }
                        }
                    }
                    else
                    {
                        // Multi-variant mode reaches this else with ret unchanged, so its variants
                        // are still written below.
                        if (!prog)
                        ret = false;
                    }

                    #endregion
                }
                else if (Konfiguracja.Typ == TypAktualizacji.TylkoCena && TowarId > 0)
                {
                    #region X

                    // The parent's prices are written with updating forced on, whatever
                    // CzyAktualizowacCeny says.
                    if (!DodajCeny(TowarId, produkt.Ceny, produkt.StawkaVAT, true))
                    {
                        ret = false;
                    }

                    // This changes the shared configuration object, so price updating stays
                    // enabled for later calls on the same settings.
                    Konfiguracja.CzyAktualizowacCeny = true;

                    string symbolWariantu = produkt.Symbol;

                    // Each variant is found through GetTowarId, and only its prices are written;
                    // no product fields change.
                    foreach (var item in produkt.Atrybuty)
                    {
                        try
                        {
                            int TowarIndexId = 0;

                            // Reset to the parent symbol because GetTowarId rewrites it through
                            // the ref argument.
                            symbolWariantu = produkt.Symbol;

                            string tempStr = String.Empty;

                            // prog is false in this mode, so GetTowarId builds the variant symbol
                            // from the attribute values before looking it up.
                            TowarIndexId = GetTowarId(prog, p, item, ref symbolWariantu, Konfiguracja, ref tempStr);

                            #region X

                            // A variant's own retail price wins over the parent's. The other
                            // levels copy the parent's values.
                            Produkt product = new Produkt()
                            {
                                Atrybuty = null,
                                Ceny = new Cena()
                                {
                                    Detal = (item.Cena.Detal > 0 ? item.Cena.Detal : produkt.Ceny.Detal),
                                    Hurt = produkt.Ceny.Hurt,
                                    Promocja = produkt.Ceny.Promocja,
                                    Zakupu = produkt.Ceny.Zakupu,
                                    Poziom3 = produkt.Ceny.Poziom3,
                                    Poziom4 = produkt.Ceny.Poziom4,
                                    Poziom5 = produkt.Ceny.Poziom5,                                        
                                    Poziom3Brutto = produkt.Ceny.Poziom3Brutto,
                                    Poziom4Brutto = produkt.Ceny.Poziom4Brutto,
                                    Poziom5Brutto = produkt.Ceny.Poziom4Brutto
                                },
                                Dostawca = produkt.Dostawca,
                                EAN = (item.EAN != string.Empty ? item.EAN : produkt.EAN),
                                Eksport = produkt.Eksport,
                                Id = produkt.Id,
                                Ilosc = produkt.Ilosc,
                                JM = produkt.JM,
                                Kategoria = produkt.Kategoria,
                                Nazwa = produkt.Nazwa + tempStr,
                                Opis = produkt.Opis,
                                KrotkiOpis = produkt.KrotkiOpis,
                                PKWiU = produkt.PKWiU,
                                Producent = produkt.Producent,
                                ProgramId = produkt.ProgramId,
                                Sparowany = produkt.Sparowany,
                                StawkaVAT = produkt.StawkaVAT,
                                Symbol = symbolWariantu,
                                SymbolDostawcy = produkt.SymbolDostawcy,
                                SymbolSubiektGT = produkt.SymbolSubiektGT,
                                Waga = produkt.Waga
                            };

                            // Any id of 1 or less is treated as new, not only 0.
                            CzyNowyProdukt = (TowarIndexId <= 1 ? true : false);

                            // Once ret is false, later variants are still looked up, but their
                            // prices are skipped.
                            if (ret && (Konfiguracja.CzyAktualizowacCeny || CzyNowyProdukt))
                            {
                                if (!DodajCeny(TowarIndexId, product.Ceny, produkt.StawkaVAT, CzyNowyProdukt || Konfiguracja.CzyAktualizowacCeny))
                                {
                                    ret = false;
                                }
                            }
                            #endregion

                        }
                        catch (Exception ex)
                        {
                            ErrMsg = string.Format("Błąd przy dodawaniu wariantu *{0}* dla produktu *{2}*. Opis: {1}", item.Symbol, ex.Message, produkt.Symbol);
                            ret = false;
                        }

                    }

                    #endregion
                }
                else if (Konfiguracja.Typ == TypAktualizacji.TylkoNazwa && TowarId > 0)
                {
                    #region X

                    // Only the name column chosen by poleNazwy is changed. The id comes from the
                    // lookup above.
                    p.Tw_id = TowarId;
                    p.Tw_nazwa = produkt.Nazwa;
                    // Each failing precondition gets its own message. A valid name and field
                    // writes only the name column chosen by poleNazwy.
                    if (!string.IsNullOrEmpty(produkt.Nazwa) && !string.IsNullOrEmpty(Konfiguracja.poleNazwy))
                    {
                        if (!p.ZmienNazwe(Konfiguracja.poleNazwy))
                        {

                            ErrMsg = p.ErrMsg;
                            ret = false;
                        }
                    }
                    else
                    if (string.IsNullOrEmpty(produkt.Nazwa))
                    {
                        ErrMsg = string.Format("Brak nazwy lub błędne ustawienia! Produkt: {0}. Opis: {1}", produkt.Symbol, p.ErrMsg);
                        ret = false;
                    }
                    else
                    if (string.IsNullOrEmpty(Konfiguracja.poleNazwy))
                    {
                        ErrMsg = string.Format("Błędne konfiguracja programu. Nie ustawiono pola nazwa ! Produkt: {0}. Opis: {1}", produkt.Symbol, p.ErrMsg);
                        ret = false;
                    }

                    #endregion
                }
                else if (Konfiguracja.Typ == TypAktualizacji.TylkoWaga && TowarId > 0)
                {
                    #region X

                    p.Tw_id = TowarId;
                    p.Tw_masa = produkt.Waga;
                    // Only a positive weight is written. Zero is reported as an error, and a
                    // negative weight is skipped without a message.
                    if (produkt.Waga > 0)
                    {
                        if (!p.ZmienMase())
                        {
                            ErrMsg = string.Format("Błąd przy aktualizacji wagi dla produktu: {0}. Opis: {1}", produkt.Symbol, p.ErrMsg);
                            ret = false;
                        }
                    }
                    else if (produkt.Waga == 0)
                    {
                        ErrMsg = string.Format("Waga zero ! Produkt: {0}. Opis: {1}", produkt.Symbol, p.ErrMsg);
                        ret = false;
                    }

                    #endregion
                }
                else if (Konfiguracja.Typ == TypAktualizacji.TylkoOpis && TowarId > 0)
                {
                    #region X
                    p.Tw_id = TowarId;
                    p.Tw_charakter = produkt.Opis;
                    // A blank description is skipped without an error, and the method still
                    // returns true.
                    if (!string.IsNullOrWhiteSpace(p.Tw_charakter))
                    {
                        if (!p.ZmienOpis())
                        {
                            ret = false;
                            ErrMsg = string.Format("Błąd podczas aktualizacji opisu. Symbol: {0}. Opis: {1}", produkt.Symbol, p.ErrMsg);
                        }
                    }
                    #endregion
                }
                else if (Konfiguracja.Typ == TypAktualizacji.TylkoKategorie && TowarId > 0)
                {
                    #region X
                    // Unlike full mode, this runs even when produkt.Kategoria is 0.
                    if (!DodajKategorie(TowarId, produkt.Kategoria, Konfiguracja.IdProgramu, Konfiguracja.IdUstawienia, Konfiguracja.CzyNowyAlgorymKategorii))
                    {
                        ret = false;
                        // Wraps the message that DodajKategorie left in ErrMsg, together with the
                        // product symbol.
                        ErrMsg = string.Format("Błąd podczas dodawania kategorii. Symbol: {0}. Opis: {1}", produkt.Symbol, ErrMsg);
                    }
                    #endregion
                }
                else if (Konfiguracja.Typ == TypAktualizacji.TylkoOpisSkrocony && TowarId > 0)
                {
                    #region X
                    p.Tw_id = TowarId;
                    p.Tw_opis = produkt.KrotkiOpis;
                    // A blank short description is skipped without an error.
                    if (!string.IsNullOrWhiteSpace(p.Tw_opis))
                    {

                        if (!p.ZmienOpisSkrocony())
                        {
                            ret = false;
                            ErrMsg = string.Format("Błąd podczas aktualizacji krótkiego opisu. Symbol: {0}. Opis: {1}", produkt.Symbol, p.ErrMsg);
                        }
                    }
                    #endregion
                }
                else if (Konfiguracja.Typ == TypAktualizacji.TylkoEAN && TowarId > 0)
                {
                    #region X
                    p.Tw_id = TowarId;
                    p.Tw_podstkodkresk = produkt.EAN;
                    // The parent's EAN is written first. A blank EAN skips only the parent, not
                    // its variants.
                    if (!string.IsNullOrWhiteSpace(p.Tw_podstkodkresk))
                    {
                        if (!p.ZmienKodKreskowy())
                        {
                            ret = false;
                            ErrMsg = string.Format("Błąd podczas aktualizacji kodu kreskowego(EAN). Symbol: {0}. Opis: {1}", produkt.Symbol, p.ErrMsg);
                        }
                    }
                    // Variants are found by their own symbol. A missing variant id (0) is still
                    // passed to ZmienKodKreskowy.
                    foreach (var item in produkt.Atrybuty)
                    {
                        string _symbol = item.Symbol;
                        // The lookup uses the search field p was prepared with above, not
                        // necessarily tw_Symbol.
                        int _idProduktu = p.znajdzTowar(_symbol);
                        p.Tw_id = _idProduktu;
                        p.Tw_podstkodkresk = item.EAN;

                        if (!string.IsNullOrWhiteSpace(p.Tw_podstkodkresk))
                        {
                            if (!p.ZmienKodKreskowy())
                            {
                                ret = false;
                                ErrMsg = string.Format("Błąd podczas aktualizacji wariantu kodu kreskowego(EAN). Symbol: {0}. Opis: {1}", _symbol, p.ErrMsg);
                            }
                        }
                    }

                    #endregion
                }
                else if (Konfiguracja.Typ == TypAktualizacji.TylkoURL && TowarId > 0)
                {
                    #region X
                    p.Tw_id = TowarId;
                    p.Tw_www = produkt.ProductUrl;
                    if (!string.IsNullOrWhiteSpace(p.Tw_www))
                    {
                        if (!p.ZmienURLProduktu())
                        {
                            ret = false;
                            ErrMsg = string.Format("Błąd podczas aktualizacji adresu URL do produktu. Symbol: {0}. Opis: {1}", produkt.Symbol, p.ErrMsg);
                        }
                    }
                    foreach (var item in produkt.Atrybuty)
                    {
                        string _symbol = item.Symbol;
                        int _idProduktu = p.znajdzTowar(_symbol);
                        p.Tw_id = _idProduktu;
                        // Variants receive the parent's URL, not one of their own.
                        p.Tw_www = produkt.ProductUrl;
                        if (!string.IsNullOrWhiteSpace(p.Tw_www))
                        {
                            if (!p.ZmienURLProduktu())
                            {
                                ret = false;
                                ErrMsg = string.Format("Błąd podczas aktualizacji wariantu adresu URL do produktu. Symbol: {0}. Opis: {1}", _symbol, p.ErrMsg);
                            }
                        }
                    }

                    #endregion
                }
                else if (Konfiguracja.Typ == TypAktualizacji.TylkoModel)
                {
                    #region X
                    // TylkoModel writes nothing for the parent. The variant loop further below
                    // links the existing variants to the model.
                    if (!prog)
                    {
                        ErrMsg = string.Format("Nie odnaleziono produktu: {0}. Wybrana opcja \"tylko model\" nie pozwala na jego aktualizację.", produkt.Symbol);
                        ret = false;
                    }
                    #endregion
                }
                else
                {
                    // Reached when the selected mode needs an existing product and none was found.
                    ErrMsg = string.Format("Nie odnaleziono produktu: {0}. Wybrana opcja nie pozwala na jego aktualizację.", produkt.Symbol);
                    ret = false;
                }

                // Extra fields apply only to a single product in full mode. "0" or blank in the
                // configuration means the field is not mapped.
                if (!prog)
                {
                    if (ret && Konfiguracja.Typ == TypAktualizacji.All)
                    {
                        if (!string.IsNullOrWhiteSpace(Konfiguracja.PoleDodatkowe1))
                        {

                            // Each field is written only when it is mapped and the shop value is
                            // non-empty. After a failure, fields 2 to 4 are skipped by their ret
                            // check.
                            if ((Konfiguracja.PoleDodatkowe1 != "0") && !string.IsNullOrEmpty(produkt.PoleDodatkowe1))
                            {
                                if (!string.IsNullOrEmpty(Konfiguracja.PoleDodatkowe1))
                                {
                                    // The configured value is the target tw__Towar column name.
                                    // ZmienPoleDodatkowe checks it against an identifier pattern.
                                    if (!ZmienPoleDodatkowe(Konfiguracja.PoleDodatkowe1, produkt.PoleDodatkowe1, TowarId))
                                    {
                                        ret = false;
                                    }
                                }
                            }
                        }
                        if (!string.IsNullOrWhiteSpace(Konfiguracja.PoleDodatkowe2))
                        {
                            if (Konfiguracja.PoleDodatkowe2 != "0")
                            {
                                if (ret && !string.IsNullOrEmpty(produkt.PoleDodatkowe2))
                                {
                                    if (!string.IsNullOrEmpty(Konfiguracja.PoleDodatkowe2))
                                    {
                                        if (!ZmienPoleDodatkowe(Konfiguracja.PoleDodatkowe2, produkt.PoleDodatkowe2, TowarId))
                                        {
                                            ret = false;
                                        }
                                    }
                                }
                            }
                        }
                        if (!string.IsNullOrWhiteSpace(Konfiguracja.PoleDodatkowe3))
                        {
                            if (Konfiguracja.PoleDodatkowe3 != "0")
                            {
                                if (ret && !string.IsNullOrEmpty(produkt.PoleDodatkowe3))
                                {
                                    if (!string.IsNullOrEmpty(Konfiguracja.PoleDodatkowe3))
                                    {
                                        if (!ZmienPoleDodatkowe(Konfiguracja.PoleDodatkowe3, produkt.PoleDodatkowe3, TowarId))
                                        {
                                            ret = false;
                                        }
                                    }
                                }
                            }
                        }
                        if (!string.IsNullOrWhiteSpace(Konfiguracja.PoleDodatkowe4))
                        {
                            if (Konfiguracja.PoleDodatkowe4 != "0")
                            {
                                if (ret && !string.IsNullOrEmpty(produkt.PoleDodatkowe4))
                                {
                                    if (!string.IsNullOrEmpty(Konfiguracja.PoleDodatkowe4))
                                    {
                                        if (!ZmienPoleDodatkowe(Konfiguracja.PoleDodatkowe4, produkt.PoleDodatkowe4, TowarId))
                                        {
                                            ret = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Variants are written in full mode when attribute mode has a separator set, or
                // always in multi-variant mode.
                if (ret && (Konfiguracja.Typ == TypAktualizacji.All) && produkt.Atrybuty != null && ((Konfiguracja.CzyAtrybut && !string.IsNullOrEmpty(Konfiguracja.SeperatorAtrybutu)) || prog))
                {
                    string symbolWariantu = produkt.Symbol;

                    // Each variant becomes a product of its own, built from the parent's data with
                    // the variant's symbol, name suffix, EAN and retail price.
                    foreach (var item in produkt.Atrybuty)
                    {
                        try
                        {

                            int TowarIndexId = 0;

                            // A fresh suffix holder for each variant, so a suffix from the
                            // previous pass cannot leak into this one.
                            symbolWariantu = produkt.Symbol;
                            string _dodatkowyOpis2 = string.Empty;
                            // GetTowarId rewrites symbolWariantu into the variant symbol, so it is
                            // reset to the parent symbol on every pass.
                            TowarIndexId = GetTowarId(prog, p, item, ref symbolWariantu, Konfiguracja, ref _dodatkowyOpis2);


                            // In multi-variant mode the suffix is item.Name, built by the
                            // reflection loop above. Otherwise it is the GetTowarId suffix, e.g.
                            // "Shirt" becomes "Shirt -Red-XL".
                            Produkt product = new Produkt()
                            {
                                CechyTowarow = item.CechyTowarow,
                                Atrybuty = null,
                                Ceny = new Cena()
                                {
                                    Detal = (item.Cena.Detal > 0 ? item.Cena.Detal : produkt.Ceny.Detal),
                                    Hurt = produkt.Ceny.Hurt,
                                    Promocja = produkt.Ceny.Promocja,
                                    Zakupu = produkt.Ceny.Zakupu
                                },
                                Dostawca = produkt.Dostawca,
                                EAN = (item.EAN != string.Empty ? item.EAN : produkt.EAN),
                                Eksport = produkt.Eksport,
                                Id = produkt.Id,
                                Ilosc = produkt.Ilosc,
                                JM = produkt.JM,
                                Kategoria = produkt.Kategoria,
                                Nazwa = (prog ? produkt.Nazwa + " " + item.Name : produkt.Nazwa + " " + _dodatkowyOpis2),
                                Opis = produkt.Opis,
                                KrotkiOpis = produkt.KrotkiOpis,
                                PKWiU = produkt.PKWiU,
                                Producent = produkt.Producent,
                                ProgramId = produkt.ProgramId,
                                Sparowany = produkt.Sparowany,
                                StawkaVAT = produkt.StawkaVAT,
                                Symbol = symbolWariantu,
                                SymbolDostawcy = produkt.SymbolDostawcy,
                                SymbolSubiektGT = produkt.SymbolSubiektGT,
                                Waga = produkt.Waga
                            };

                            // Recomputed for each variant. DodajProdukt sets it to true after a
                            // successful insert.
                            CzyNowyProdukt = (TowarIndexId <= 1 ? true : false);


                            // Variant symbols longer than 20 characters are skipped without an
                            // error.
                            if (ret && product.Symbol.Length <= 20 && DodajProdukt(p, ref TowarIndexId, product, ref CzyNowyProdukt))
                            {
                                if (ret)
                                {
                                    // A variant gets its stock rows first, then its category and
                                    // prices, in the same order as the parent.
                                    if (!DodajStan(TowarIndexId))
                                    {
                                        ret = false;
                                    }
                                }

                                // As with the parent, an existing variant's category is touched
                                // only when product updating is on.
                                if (ret && (Konfiguracja.CzyAktualizowacProdukty || CzyNowyProdukt))
                                {
                                    if (produkt.Kategoria > 0)
                                    {
                                        if (!DodajKategorie(TowarIndexId, produkt.Kategoria, Konfiguracja.IdProgramu, Konfiguracja.IdUstawienia, Konfiguracja.CzyNowyAlgorymKategorii))
                                        {
                                            ret = false;
                                        }
                                    }
                                }

                                if (ret && (Konfiguracja.CzyAktualizowacCeny || CzyNowyProdukt))
                                {
                                    if (!DodajCeny(TowarIndexId, product.Ceny, produkt.StawkaVAT, CzyNowyProdukt || Konfiguracja.CzyAktualizowacCeny))
                                    {
                                        ret = false;
                                    }
                                }
                                if (ret)
                                {
                                    if (prog)
                                    {
                                        // The variant is linked to the model only after its
                                        // features were stored. A failed link sets ErrMsg but does
                                        // not change ret.
                                        if (DodajRozmiarModel(TowarIndexId, item, Konfiguracja.IdUstawienia))
                                        {
                                            PrzypiszModel(ModelId, TowarIndexId);
                                        }
                                    }
                                    else
                                    {
                                        // Attribute mode stores the variant's values as features
                                        // through DodajRozmiar. A failure stops the later
                                        // variants.
                                        if (!DodajRozmiar(TowarIndexId, item, Konfiguracja.IdUstawienia))
                                        {
                                            ret = false;
                                        }
                                    }
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            // An exception in one variant is recorded and ret stays false. The
                            // remaining variants are still looked up but skipped by the ret
                            // checks.
                            ErrMsg = string.Format("Błąd przy dodawaniu wariantu *{0}* dla produktu *{2}*. Opis: {1}", item.Symbol, ex.Message, produkt.Symbol);
                            ret = false;
                        }
                    }
                }
                else if (ret && Konfiguracja.Typ == TypAktualizacji.TylkoModel && produkt.Atrybuty != null && prog)
                {
                    // dodawanie rozmiarów i modeli
                    string symbolWariantu = produkt.Symbol;

                    // Each variant is looked up by its explicit symbol and linked to the model
                    // only if it already exists.
                    foreach (var item in produkt.Atrybuty)
                    {

                        try
                        {
                            int TowarIndexId = 0;

                            symbolWariantu = produkt.Symbol;

                            string _dodatkowyOpis3 = string.Empty;
                            // prog is true here, so no symbol is built from values. The variant is
                            // looked up by its explicit symbol, then by a feature search with
                            // empty feature text.
                            TowarIndexId = GetTowarId(prog, p, item, ref symbolWariantu, Konfiguracja, ref _dodatkowyOpis3);

                            Produkt product = new Produkt()
                            {
                                CechyTowarow = item.CechyTowarow,
                                Atrybuty = null,
                                Ceny = new Cena()
                                {
                                    Detal = (item.Cena.Detal > 0 ? item.Cena.Detal : produkt.Ceny.Detal),
                                    Hurt = produkt.Ceny.Hurt,
                                    Promocja = produkt.Ceny.Promocja,
                                    Zakupu = produkt.Ceny.Zakupu
                                },
                                Dostawca = produkt.Dostawca,
                                EAN = (item.EAN != string.Empty ? item.EAN : produkt.EAN),
                                Eksport = produkt.Eksport,
                                Id = produkt.Id,
                                Ilosc = produkt.Ilosc,
                                JM = produkt.JM,
                                Kategoria = produkt.Kategoria,
                                Nazwa = (prog ? produkt.Nazwa + " " + item.Name : produkt.Nazwa + " " + _dodatkowyOpis3),
                                Opis = produkt.Opis,
                                KrotkiOpis = produkt.KrotkiOpis,
                                PKWiU = produkt.PKWiU,
                                Producent = produkt.Producent,
                                ProgramId = produkt.ProgramId,
                                Sparowany = produkt.Sparowany,
                                StawkaVAT = produkt.StawkaVAT,
                                Symbol = symbolWariantu,
                                SymbolDostawcy = produkt.SymbolDostawcy,
                                SymbolSubiektGT = produkt.SymbolSubiektGT,
                                Waga = produkt.Waga
                            };

                            // An id of 1 or less counts as missing, so such a variant is reported
                            // as not found.
                            CzyNowyProdukt = (TowarIndexId <= 1 ? true : false);

                            // This mode only links existing variants. A variant not yet in the ERP
                            // is reported, and ret stays false for the remaining items.
                            if (ret && product.Symbol.Length <= 20 && !CzyNowyProdukt)
                            {
                                // The model link is made only when all the variant's features were
                                // linked without error.
                                if (ret && DodajRozmiarModel(TowarIndexId, item, Konfiguracja.IdUstawienia))
                                {
                                    PrzypiszModel(ModelId, TowarIndexId);
                                }
                            }
                            else
                            {
                                ErrMsg = string.Format("Nie znaleziono wariantu {0} dla produktu {1}. Opcja dodawania wyłącznie modeli nie pozwala na dodawanie wariantów modeli do Subiekta GT. Aby dodać warianty, należy wybrać opcję aktualizacji produktów i cen.", item.Symbol, produkt.Symbol);
                                ret = false;
                            }

                        }
                        catch (Exception ex)
                        {
                            ErrMsg = string.Format("Błąd przy dodawaniu wariantu *{0}* dla produktu *{2}*. Opis: {1}", item.Symbol, ex.Message, produkt.Symbol);
                            ret = false;
                        }
                    }
                }

                p = null;
            }
            else
            {
                // Without settings nothing is read or written.
                ret = false;
                ErrMsg = "Brak ustawień";
            }
            return ret;
        }

        /// <summary>
        /// Posts one stock-receipt document with a line and a warehouse movement for every exported
        /// product (or variant) that has a positive quantity and a found product id. It opens its
        /// own transaction on Conn and stores it in Trans, where it stays after return. The
        /// transaction commits only when every step succeeded and at least one line was written;
        /// otherwise it rolls back.
        /// </summary>
        public bool DodajPW(Contener ds, BackgroundWorker bw)
        {

            // ErrMsg is cleared on entry, so the result of an earlier call is not carried over.
            ErrMsg = string.Empty;

            bool ret = true;

            // Running totals for the document header, summed from the rounded line values.
            decimal wartoscBrutto = 0;

            decimal wartoscNetto = 0;
            try
            {
                // If an exception is thrown, Commit is never reached. Disposing the uncommitted
                // SqlTransaction rolls it back, and only ErrMsg is set.
                using (SqlTransaction transaction = ((SqlConnection)Conn).BeginTransaction())
                {

                    // Trans is replaced so that the document, lines, movements and id reservations
                    // all join this transaction.
                    Trans = transaction;
                    subiekt_api.dok.dokument dokument = new subiekt_api.dok.dokument();
                    dokument.Conn = (SqlConnection)Conn;
                    dokument.Trans = (SqlTransaction)Trans;
                    dokument.Dok_Typ = 12;
                    dokument.Dok_NrPelnyOryg = "Import ze sklepu";
                    dokument.Dok_Tytul = "Import stanów ze sklepu.";
                    dokument.Dok_CenyPoziom = -1;
                    dokument.Dok_KatId = 10;
                    dokument.Dok_JestVatAuto = false;
                    dokument.Dok_MscWyst = Konfiguracja.miejsceWystawienia;
                    // The issue, warehouse and receipt dates share one timestamp, taken once.
                    dokument.Dok_DataWyst = DateTime.Now;
                    dokument.Dok_DataMag = dokument.Dok_DataWyst;
                    dokument.Dok_DataOtrzym = dokument.Dok_DataWyst;
                    dokument.Dok_CenyTyp = 1;
                    dokument.Dok_Waluta = "PLN";
                    dokument.Dok_WalutaKurs = 1;
                    dokument.Dok_Status = 1;
                    dokument.Dok_JestRuchMag = true;
                    // The receipt goes to the warehouse configured as magazynPW, and every
                    // movement below uses the same warehouse.
                    dokument.Dok_MagId = Konfiguracja.magazynPW;
                    // The header is inserted first with zero totals, because lines and movements
                    // reference its id. The totals are written by AktualizujKwoty after the loop.
                    dokument.Dok_Id = Subiekt.Identity("dok__Dokument", (SqlConnection)Conn, (SqlTransaction)Trans);
                    // A failed header insert is recorded in ErrMsg, but the lines below still run.
                    if (!dokument.Dodaj())
                    {
                        ret = false;
                        ErrMsg = dokument.ErrMsg;
                    }

                    subiekt_api.dok.linie linie = new subiekt_api.dok.linie();
                    linie.Conn = (SqlConnection)Conn;
                    linie.Trans = (SqlTransaction)Trans;

                    // Line numbers start at 1 and advance only after a line is stored
                    // successfully.
                    int db_lp = 0x01;

                    // Counts parent products for progress reporting, starting at 0.
                    int licznik = 0;

                    // Set once any line has a positive quantity and a found product. Without it
                    // the transaction rolls back, even if nothing failed.
                    bool Pomyslnie = false;

                    // Only products marked for export are posted. Their variants are matched by a
                    // Produkt field equal to the parent's Id.
                    foreach (var item in ds.Products.Where(a => a.Eksport == true))
                    {

                        decimal Ilosc = item.Ilosc;

                        // Materialized once per parent, so the count check and the loop see the
                        // same list.
                        var warianty = ds.Warranty.Where(a => a.Produkt == item.Id).ToList();

                        // When variants exist and attribute mode is configured, quantities come
                        // from each variant and the parent's own quantity is ignored.
                        if (Konfiguracja.CzyAtrybut && !string.IsNullOrEmpty(Konfiguracja.SeperatorAtrybutu) && warianty.Count > 0)
                        {

                            foreach (var atr in warianty)
                            {
                                Ilosc = 0;

                                decimal iloscInner = atr.Ilosc;

                                string atrybutStruktura = string.Empty;

                                string atrybutStruktura2 = string.Empty;

                                string wartosc = atr.Wartosc;

                                string wartosc2 = atr.Wartosc2;

                                int a = 0;

                                // The same "Cecha:Wartosc" text that DodajRozmiar stores as a
                                // feature name, used here to find the variant product.
                                if (wartosc != "" && wartosc2 != "")
                                {
                                    atrybutStruktura = string.Format("{0}:{1}", atr.Cecha, atr.Wartosc);
                                    atrybutStruktura2 = string.Format("{0}:{1}", atr.Cecha2, atr.Wartosc2);
                                }
                                else if (wartosc2 != "")
                                {
                                    atrybutStruktura = string.Format("{0}:{1}", atr.Cecha2, atr.Wartosc2);
                                }
                                else
                                {
                                    atrybutStruktura = string.Format("{0}:{1}", atr.Cecha, atr.Wartosc);
                                }


                                // Two texts are used only when both values were present; otherwise
                                // the one-text search runs.
                                if (atrybutStruktura != string.Empty && atrybutStruktura2 != string.Empty)
                                {
                                    a = Subiekt.znajdzTowarCecha(Konfiguracja.poCzymSzukacProduktu, item.Symbol, atrybutStruktura, atrybutStruktura2, (SqlConnection)Conn, (SqlTransaction)Trans);
                                }
                                else
                                {
                                    a = Subiekt.znajdzTowarCecha(Konfiguracja.poCzymSzukacProduktu, item.Symbol.ToString(), atrybutStruktura, (SqlConnection)Conn, (SqlTransaction)Trans);
                                }

                                // -1 from the feature search falls back to a plain lookup by the
                                // variant's own symbol.
                                if (a == -1)
                                {
                                    // The fallback uses the configured search field with the
                                    // variant's own symbol.
                                    a = Subiekt.znajdzTowar(Konfiguracja.poCzymSzukacProduktu, atr.Symbol, (SqlConnection)Conn, (SqlTransaction)Trans);
                                }

                                // A variant with zero or negative quantity, or with no matching
                                // product, is skipped without a message.
                                if (iloscInner > 0 && a > 0)
                                {
                                    Pomyslnie = true;
                                    // Prices and VAT come from the parent product, so every
                                    // variant line uses the parent's purchase price.
                                    decimal nettoPrice = item.CenaZakup;
                                    decimal bruttoPrice = 0;
                                    int idVat = 0;
                                    decimal stawkaVat = item.StawkaVAT;
                                    // A zero purchase price falls back to the net sale price.
                                    if (nettoPrice == 0)
                                    {
                                        nettoPrice = item.CenaNetto;
                                    }
                                    bruttoPrice = nettoPrice * (Convert.ToDecimal("1") + (item.StawkaVAT / 100));
                                    // A zero VAT rate leaves the VAT id at 0.
                                    if (stawkaVat > 0)
                                    {
                                        // The VAT id is looked up once per line within the
                                        // transaction.
                                        idVat = Subiekt.znajdzVAT(item.StawkaVAT, (SqlConnection)Conn, (SqlTransaction)Trans);
                                    }
                                    linie = new subiekt_api.dok.linie();
                                    linie.Conn = (SqlConnection)Conn;
                                    linie.Trans = (SqlTransaction)Trans;

                                    // The line, the movement and the document all reserve their
                                    // ids through Identity in the same transaction.
                                    linie.Ob_Id = Subiekt.Identity("dok_Pozycja", (SqlConnection)Conn, (SqlTransaction)Trans);
                                    linie.Ob_Znak = 1;
                                    linie.Ob_DokMagId = dokument.Dok_Id;
                                    linie.Ob_TowId = a;
                                    // The same running number serves as both the trade and the
                                    // warehouse position of the line.
                                    linie.Ob_DokHanLp = db_lp;
                                    linie.Ob_DokMagLp = db_lp;
                                    linie.Ob_Ilosc = iloscInner;
                                    linie.Ob_IloscMag = iloscInner;
                                    linie.Ob_TowRodzaj = 1;
                                    linie.Ob_CenaNetto = nettoPrice;
                                    linie.Ob_VatId = idVat;
                                    linie.Ob_Rabat = 0;
                                    linie.Ob_CenaWaluta = linie.Ob_CenaNetto;
                                    linie.Ob_CenaBrutto = bruttoPrice;
                                    // Gross and net are rounded separately and VAT is taken as
                                    // their difference, so the parts always add up. For example,
                                    // net 12.30 at 23% and qty 3: gross 15.129 * 3 = 45.387 →
                                    // 45.39, net 36.90, VAT 8.49.
                                    linie.Ob_WartBrutto = Math.Round(linie.Ob_CenaBrutto * iloscInner, 2);
                                    linie.Ob_WartNetto = Math.Round(linie.Ob_CenaNetto * iloscInner, 2);
                                    // Computing the VAT as a difference means the rounded net plus
                                    // VAT always equals the rounded gross, with no extra rounding
                                    // step.
                                    linie.Ob_WartVat = linie.Ob_WartBrutto - linie.Ob_WartNetto;
                                    // Net plus VAT equals the rounded gross again, so this
                                    // assignment does not change the value.
                                    linie.Ob_WartBrutto = linie.Ob_WartNetto + linie.Ob_WartVat;
                                    // Warehouse value and warehouse price are both net.
                                    linie.Ob_WartMag = linie.Ob_WartNetto;
                                    linie.Ob_CenaMag = linie.Ob_CenaNetto;

                                    // Totals are added before Dodaj runs, so a failed line still
                                    // counts in the header totals. In that case ret is false and
                                    // the transaction rolls back anyway.
                                    wartoscBrutto += linie.Ob_WartBrutto;
                                    wartoscNetto += linie.Ob_WartNetto;

                                    if (linie.Dodaj())
                                    {
                                        // ret is reset on every successful line, so an earlier
                                        // failure can be overwritten by a later success.
                                        ret = true;
                                        db_lp = db_lp + 1;
                                    }
                                    else
                                    {
                                        ret = false;
                                        ErrMsg = linie.ErrMsg;
                                    }

                                    if (ret)
                                    {
                                        subiekt_api.dok.ruchMag ruch = new subiekt_api.dok.ruchMag();
                                        ruch.Conn = (SqlConnection)Conn;
                                        ruch.Trans = (SqlTransaction)Trans;
                                        // A new movement id is reserved for each line, after the
                                        // line itself was stored.
                                        ruch.Mr_Id = Subiekt.Identity("dok_MagRuch", (SqlConnection)Conn, (SqlTransaction)Trans);
                                        ruch.Mr_PozId = linie.Ob_Id;
                                        ruch.Mr_TowId = linie.Ob_TowId;
                                        ruch.Mr_MagId = Konfiguracja.magazynPW;
                                        // Each receipt movement is its own batch: the series id
                                        // equals the movement id.
                                        ruch.Mr_SeriaId = ruch.Mr_Id;
                                        ruch.Mr_Ilosc = iloscInner;
                                        // The remaining quantity starts equal to the received
                                        // quantity.
                                        ruch.Mr_Pozostalo = iloscInner;
                                        ruch.Mr_Cena = linie.Ob_CenaMag;
                                        // DateTime.MinValue stands for "no expiry date" as passed
                                        // to ruchMag.
                                        ruch.Mr_Termin = DateTime.MinValue;

                                        // The three movement steps run even if an earlier one
                                        // failed, and ErrMsg keeps the last failure.
                                        if (!ruch.Dodaj())
                                        {
                                            ErrMsg = ruch.ErrMsg;
                                            ret = false;
                                        }
                                        // Stock is raised and the warehouse value updated only
                                        // after the movement row exists, in that order.
                                        if (!ruch.Zwieksz_stany())
                                        {
                                            ret = false;
                                            ErrMsg = ruch.ErrMsg;
                                        }
                                        if (!ruch.Mag_Wartosc())
                                        {
                                            ErrMsg = ruch.ErrMsg;
                                            ret = false;
                                        }
                                    }

                                }
                            }
                        }
                        else
                        {
                            // A product with no variants, or outside attribute mode, posts one
                            // line with its own quantity, found by the configured search field.
                            int a = Subiekt.znajdzTowar(Konfiguracja.poCzymSzukacProduktu, item.Symbol, (SqlConnection)Conn, (SqlTransaction)Trans);
                            // The same quantity and product checks apply as for variants, so a
                            // zero quantity or missing product adds nothing.
                            if (Ilosc > 0 && a > 0)
                            {
                                Pomyslnie = true;
                                decimal nettoPrice = item.CenaZakup;
                                decimal bruttoPrice = 0;
                                int idVat = 0;
                                decimal stawkaVat = item.StawkaVAT;

                                if (nettoPrice == 0)
                                {
                                    nettoPrice = item.CenaNetto;
                                }

                                bruttoPrice = nettoPrice * (Convert.ToDecimal("1") + (item.StawkaVAT / 100));

                                if (stawkaVat > 0)
                                {
                                    idVat = Subiekt.znajdzVAT(item.StawkaVAT, (SqlConnection)Conn, (SqlTransaction)Trans);
                                }

                                linie = new subiekt_api.dok.linie();
                                linie.Conn = (SqlConnection)Conn;
                                linie.Trans = (SqlTransaction)Trans;

                                linie.Ob_Id = Subiekt.Identity("dok_Pozycja", (SqlConnection)Conn, (SqlTransaction)Trans);
                                linie.Ob_Znak = 1;
                                linie.Ob_DokMagId = dokument.Dok_Id;
                                linie.Ob_TowId = a;
                                linie.Ob_DokHanLp = db_lp;
                                linie.Ob_DokMagLp = db_lp;
                                linie.Ob_Ilosc = Ilosc;
                                linie.Ob_IloscMag = Ilosc;
                                linie.Ob_TowRodzaj = 1;
                                linie.Ob_CenaNetto = nettoPrice;
                                linie.Ob_VatId = idVat;
                                linie.Ob_Rabat = 0;
                                linie.Ob_CenaWaluta = linie.Ob_CenaNetto;
                                linie.Ob_CenaBrutto = bruttoPrice;
                                linie.Ob_WartBrutto = Math.Round(linie.Ob_CenaBrutto * Ilosc, 2);
                                linie.Ob_WartNetto = Math.Round(linie.Ob_CenaNetto * Ilosc, 2);
                                linie.Ob_WartVat = linie.Ob_WartBrutto - linie.Ob_WartNetto;
                                linie.Ob_WartBrutto = linie.Ob_WartNetto + linie.Ob_WartVat;
                                linie.Ob_WartMag = linie.Ob_WartNetto;
                                linie.Ob_CenaMag = linie.Ob_CenaNetto;


                                wartoscBrutto += linie.Ob_WartBrutto;
                                wartoscNetto += linie.Ob_WartNetto;

                                if (linie.Dodaj())
                                {
                                    ret = true;
                                    db_lp = db_lp + 1;
                                }
                                else
                                {
                                    ret = false;
                                    ErrMsg = linie.ErrMsg;
                                }

                                if (ret)
                                {
                                    subiekt_api.dok.ruchMag ruch = new subiekt_api.dok.ruchMag();
                                    ruch.Conn = (SqlConnection)Conn;
                                    ruch.Trans = (SqlTransaction)Trans;
                                    ruch.Mr_Id = Subiekt.Identity("dok_MagRuch", (SqlConnection)Conn, (SqlTransaction)Trans);
                                    ruch.Mr_PozId = linie.Ob_Id;
                                    ruch.Mr_TowId = linie.Ob_TowId;
                                    ruch.Mr_MagId = Konfiguracja.magazynPW;
                                    ruch.Mr_SeriaId = ruch.Mr_Id;
                                    ruch.Mr_Ilosc = Ilosc;
                                    ruch.Mr_Pozostalo = Ilosc;
                                    ruch.Mr_Cena = linie.Ob_CenaMag;
                                    ruch.Mr_Termin = DateTime.MinValue;

                                    if (!ruch.Dodaj())
                                    {
                                        ErrMsg = ruch.ErrMsg;
                                        ret = false;
                                    }
                                    if (!ruch.Zwieksz_stany())
                                    {
                                        ret = false;
                                        ErrMsg = ruch.ErrMsg;
                                    }
                                    if (!ruch.Mag_Wartosc())
                                    {
                                        ErrMsg = ruch.ErrMsg;
                                        ret = false;
                                    }
                                }
                            }
                        }

                        // Progress is reported once per parent product, whether or not it produced
                        // a line.
                        if (bw != null)
                        {
                            // The progress value is the count of parents already processed, so the
                            // first report is 0.
                            bw.ReportProgress(licznik, string.Format("Krok {0}", licznik.ToString()));
                        }

                        licznik = licznik + 1;
                    }

                    // Conn and Trans are reassigned to the same values before the totals are
                    // written.
                    dokument.Conn = (SqlConnection)Conn;
                    dokument.Trans = (SqlTransaction)Trans;

                    // All the net header fields get the same sum. The VAT is the difference
                    // between the gross and net sums, following the same rule as each line.
                    dokument.Dok_WartTwNetto = wartoscNetto;
                    dokument.Dok_WartNetto = wartoscNetto;
                    dokument.Dok_WartMag = wartoscNetto;
                    dokument.Dok_WartMagP = wartoscNetto;
                    dokument.Dok_WartTwBrutto = wartoscBrutto;
                    dokument.Dok_WartBrutto = wartoscBrutto;
                    dokument.Dok_WartVat = (wartoscBrutto - wartoscNetto);
                    dokument.Dok_KwWartosc = wartoscBrutto;

                    // A failed totals update also blocks the commit.
                    if (!dokument.AktualizujKwoty())
                    {
                        ret = false;
                    }

                    // The commit needs both a clean ret and at least one posted line.
                    if (ret && Pomyslnie)
                    {
                        ((SqlTransaction)Trans).Commit();
                    }
                    else
                    {
                        ((SqlTransaction)Trans).Rollback();
                    }

                }
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
            }

            return ret;
        }


        /// <summary>
        /// Resolves an EAN to symbol and id. Any exception yields Id -1 with an empty symbol.
        /// </summary>
        public SearchSKU SzukajEAN(string EAN, int magazyn)
        {

            // Id 0 means the product was not found, and -1 means the lookup threw an exception.
            SearchSKU result = new SearchSKU() { Id = 0, Symbol = string.Empty };

            Towar p = null;
            try
            {
                p = new Towar();
                p.Conn = (SqlConnection)Conn;
                p.Transaction = (SqlTransaction)Trans;

                result.Symbol = Subiekt.znajdzSymbolpoEAN(EAN, (SqlConnection)Conn, (SqlTransaction)Trans);

                // As in Dodaj, the EAN path always searches tw_Symbol, using the symbol found for
                // the EAN.
                p.SzukajPo = "tw_Symbol";
                p.Prepare();
                result.Id = p.znajdzTowar(result.Symbol);

            }
            catch (Exception)
            {
                result.Id = -1;
                result.Symbol = string.Empty;
            }
            finally
            {
                p = null;
            }

            return result;
        }

        /// <summary>
        /// Returns the product id found by symbol. With wyszukajproduktEAN and a non-empty EAN, the
        /// symbol argument is first replaced by the one found for the EAN.
        /// </summary>
        public int Szukaj(string symbol, string EAN, string poCzymSzkac, bool wyszukajproduktEAN)
        {

            int zwrot = 0;

            subiekt_api.pro.Produkt p = new subiekt_api.pro.Produkt();

            p.Conn = (SqlConnection)Conn;
            p.Transaction = (SqlTransaction)Trans;

            // A null EAN is not string.Empty, so it takes the EAN path.
            if (wyszukajproduktEAN && EAN != string.Empty)
            {
                symbol = Subiekt.znajdzSymbolpoEAN(EAN, (SqlConnection)Conn, (SqlTransaction)Trans);
                p.SzukajPo = "tw_Symbol";
            }
            else
            {
                p.SzukajPo = poCzymSzkac;
            }
            p.Prepare();
            // The result is 0 or less when nothing matches, as the callers in this class assume.
            zwrot = p.znajdzTowar(symbol);

            p = null;

            return zwrot;
        }

        /// <summary>
        /// Inserts the picture only when Sprawdz returns false, reserving a new id first. Otherwise
        /// it returns true without writing.
        /// </summary>
        public bool DodajZdjecie(int TowarId, DaneZdjecia dane)
        {

            ErrMsg = string.Empty;

            bool zwrot = true;

            subiekt_api.pro.Zdjecie zdjecie = new subiekt_api.pro.Zdjecie();
            zdjecie.Conn = (SqlConnection)Conn;
            zdjecie.Transaction = (SqlTransaction)Trans;

            zdjecie.Zd_idtowar = TowarId;
            zdjecie.Zd_crc = dane.CRC;
            zdjecie.Zd_glowne = dane.Domyslne;
            zdjecie.Zd_zdjecie = dane.Zdjecie;

            // The product id, CRC, main flag and picture data are all set before Sprawdz runs.
            if (!zdjecie.Sprawdz())
            {
                zdjecie.Zd_id = Subiekt.Identity("tw_ZdjecieTw", (SqlConnection)Conn, (SqlTransaction)Trans);
                if (!zdjecie.Dodaj())
                {
                    ErrMsg = zdjecie.ErrMsg;
                    zwrot = false;
                }
            }

            return zwrot;
        }

        /// <summary>
        /// Sets or clears the online-shop flag of one product through ZmienSklep. It returns false
        /// with ErrMsg when the write fails.
        /// </summary>
        public bool SetSklepInternet(int TowarId, bool znacznik)
        {

            ErrMsg = string.Empty;

            bool zwrot = true;

            subiekt_api.pro.Produkt p = new subiekt_api.pro.Produkt();

            p.Conn = (SqlConnection)Conn;
            p.Transaction = (SqlTransaction)Trans;
            p.Tw_id = TowarId;
            p.Tw_sklepinternet = znacznik;
            if (!p.ZmienSklep())
            {
                ErrMsg = p.ErrMsg;
                zwrot = false;
            }

            p = null;

            return zwrot;
        }

        /// <summary>
        /// Writes a single tw__Towar column for one product. The column name cannot be a SQL
        /// parameter, so only a plain identifier, optionally in brackets, is accepted. The value is
        /// sent as nvarchar(50).
        /// </summary>
        public bool ZmienPoleDodatkowe(string pole, string wartosc, int produkt)
        {

            ErrMsg = string.Empty;

            bool ret = false;

            try
            {

                // The pattern accepts names such as tw_Pole1 or [tw_Pole1], but rejects spaces,
                // dots, quotes and semicolons.
                if (string.IsNullOrWhiteSpace(pole) || !Regex.IsMatch(pole, @"^\[?[A-Za-z_][A-Za-z0-9_]*\]?$"))
                {
                    ErrMsg = "ZmienPoleDodatkowe. Opis : Nieprawidłowa nazwa pola.";
                    return false;
                }

                // Only the value and the id filter are parameters. The column name is placed into
                // the text after the check above.
                using (SqlCommand cm = new SqlCommand(string.Format("Update [tw__Towar] set {0}=@wartosc Where [tw_Id]=@towar", pole), (SqlConnection)Conn))
                {
                    cm.Transaction = (SqlTransaction)Trans;
                    cm.CommandType = CommandType.Text;
                    // SqlClient trims an input value longer than the 50 characters declared for
                    // the parameter.
                    cm.Parameters.Add("@wartosc", SqlDbType.NVarChar, 50).Value = wartosc;
                    cm.Parameters.Add("@towar", SqlDbType.Int).Value = produkt;

                    // The affected row count is not checked, so an unknown product id still
                    // returns true.
                    cm.ExecuteNonQuery();
                }

                ret = true;

            }
            catch (Exception ex)
            {
                ErrMsg = "ZmienPoleDodatkowe. Opis : " + ex.Message;
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Fixed shop line names (delivery, payment, discount) always count as services. Anything
        /// else is a service when its ERP kind is 2.
        /// </summary>
        public bool CzyUsluga(string symbol, string poCzymSzukac, int magazyn)
        {
            bool ret = false;
            // Symbols are matched exactly, including case and spaces, so "Rabat" or "Koszty
            // dostawy" go to the database lookup.
            switch (symbol)
            {
                case "koszty dostawy":
                case "koszty dostawy 5":
                case "koszty dostawy 8":
                case "koszty dostawy 23":
                    ret = true;
                    break;
                case "kosztydostawy":
                    ret = true;
                    break;
                case "skleppobranie":
                    ret = true;
                    break;
                case "skleponline":
                    ret = true;
                    break;
                case "rabat":
                    ret = true;
                    break;
                default:
                    // The kind is looked up by the given search field. Kind 2 is also what
                    // DodajProdukt sets for products saved as services.
                    ret = (Subiekt.znajdzRodzajTowaru(poCzymSzukac, symbol, (SqlConnection)Conn, (SqlTransaction)Trans) == 2);
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Writes the sale prices chosen by ChangeMargin back into the price table. Only products
        /// that are marked IsNewPrice and IsComparePrice and already have a price row are written.
        /// All configured levels, retail, wholesale and promo, receive the same SalePrice. The net
        /// price is derived from gross: 123.00 / 1.23 = 100.00.
        /// </summary>
        public bool ChangePrice(List<BulkProdukt> products)
        {
            ErrMsg = string.Empty;

            bool ret = false;

            // The dbGT context is built from Conn's connection string rather than from Conn
            // itself, and Trans is not passed to it.
            string rawConnString = ((SqlConnection)Conn).ConnectionString;

            List<bralaVik.model.GT.tw_Cena> updatedata = new List<bralaVik.model.GT.tw_Cena>();

            try
            {

                using (dbGT db = new dbGT(rawConnString))
                {

                    // Items are filtered by ERP.IsNewPrice as set by ChangeMargin. Products that
                    // are not compared are excluded again by the next check.
                    foreach (var prod in products.Where(a => a.ERP.IsNewPrice))
                    {

                        if (prod.IsComparePrice)
                        {

                            // Takes the product's first price row. A product without one is
                            // skipped without a message.
                            bralaVik.model.GT.tw_Cena xCena = db.tw_Cena.Where(a => a.tc_IdTowar == prod.Id).FirstOrDefault();
                            if (xCena != null)
                            {

                                bralaVik.model.GT.tw__Towar xTowar = db.tw__Towar.Where(a => a.tw_Id == prod.Id).FirstOrDefault();

                                // The VAT rate comes from the product's sale VAT id, so net and
                                // gross stay consistent with what the ERP uses for sales.
                                bralaVik.model.GT.sl_StawkaVAT taxItem = db.sl_StawkaVAT.Where(a => a.vat_Id == xTowar.tw_IdVatSp).FirstOrDefault();

                                // Stays false when no level matched, and the row is then not
                                // queued.
                                bool update = false;

                                // The level names here use the twp_NazwaCenyN form, unlike the
                                // CenaNettoN names used by JakaCena.
                                string LevelPrice = Konfiguracja.PoziomCenyDetal;
                                string LevelPriceLow = Konfiguracja.PoziomCenyHurt;
                                string LevelPricePromo = Konfiguracja.PoziomCenyPromo;

                                if (Konfiguracja.PriceWithProduct)
                                {
                                    // With PriceWithProduct, each product's own level replaces the
                                    // configured retail level. Wholesale and promo still come from
                                    // the configuration.
                                    LevelPrice = prod.LvlKupTeraz;
                                }

                                // A blank retail level is skipped. Unlike wholesale and promo, "0"
                                // is not treated as "unused" here and falls to the default branch.
                                if (!string.IsNullOrWhiteSpace(LevelPrice))
                                {
                                    switch (LevelPrice)
                                    {
                                        case "twp_NazwaCeny1":
                                            xCena.tc_CenaBrutto1 = Math.Round(prod.ERP.SalePrice, 2);
                                            // The gross is rounded to 2 places, and the net is
                                            // derived from the unrounded sale price. For example,
                                            // 99.99 at 23% gives 99.99 / 1.23 = 81.29.
                                            xCena.tc_CenaNetto1 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        case "twp_NazwaCeny2":
                                            xCena.tc_CenaBrutto2 = Math.Round(prod.ERP.SalePrice, 2);
                                            xCena.tc_CenaNetto2 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        case "twp_NazwaCeny3":
                                            xCena.tc_CenaBrutto3 = Math.Round(prod.ERP.SalePrice, 2);
                                            xCena.tc_CenaNetto3 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        case "twp_NazwaCeny4":
                                            xCena.tc_CenaBrutto4 = Math.Round(prod.ERP.SalePrice, 2);
                                            xCena.tc_CenaNetto4 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        case "twp_NazwaCeny5":
                                            xCena.tc_CenaBrutto5 = Math.Round(prod.ERP.SalePrice, 2);
                                            xCena.tc_CenaNetto5 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        case "twp_NazwaCeny6":
                                            xCena.tc_CenaBrutto6 = Math.Round(prod.ERP.SalePrice, 2);
                                            xCena.tc_CenaNetto6 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        case "twp_NazwaCeny7":
                                            xCena.tc_CenaBrutto7 = Math.Round(prod.ERP.SalePrice, 2);
                                            xCena.tc_CenaNetto7 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        case "twp_NazwaCeny8":
                                            xCena.tc_CenaBrutto8 = Math.Round(prod.ERP.SalePrice, 2);
                                            xCena.tc_CenaNetto8 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        case "twp_NazwaCeny9":
                                            xCena.tc_CenaBrutto9 = Math.Round(prod.ERP.SalePrice, 2);
                                            xCena.tc_CenaNetto9 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        case "twp_NazwaCeny10":
                                            xCena.tc_CenaBrutto10 = Math.Round(prod.ERP.SalePrice, 2);
                                            xCena.tc_CenaNetto10 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        // ret set here is later replaced by the bulk result, so an
                                        // unknown level shows only in ErrMsg. The other levels are
                                        // still written.
                                        default:
                                            ErrMsg = string.Format("Nieznany poziom ceny detalicznej.Nazwa:{0}", Konfiguracja.PoziomCenyDetal);
                                            ret = false;
                                            break;
                                    }
                                }
                                // "0" and blank both mean the level is not used.
                                if (!string.IsNullOrWhiteSpace(LevelPriceLow) && LevelPriceLow != "0")
                                {

                                    // If the wholesale level names the same column as retail, the
                                    // same values are written again. All three levels receive the
                                    // one SalePrice.
                                    switch (LevelPriceLow)
                                    {
                                        case "twp_NazwaCeny1":
                                            xCena.tc_CenaBrutto1 = Math.Round(prod.ERP.SalePrice, 2);
                                            xCena.tc_CenaNetto1 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        case "twp_NazwaCeny2":
                                            xCena.tc_CenaBrutto2 = Math.Round(prod.ERP.SalePrice, 2);
                                            xCena.tc_CenaNetto2 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        case "twp_NazwaCeny3":
                                            xCena.tc_CenaBrutto3 = Math.Round(prod.ERP.SalePrice, 2);
                                            xCena.tc_CenaNetto3 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        case "twp_NazwaCeny4":
                                            xCena.tc_CenaBrutto4 = Math.Round(prod.ERP.SalePrice, 2);
                                            xCena.tc_CenaNetto4 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        case "twp_NazwaCeny5":
                                            xCena.tc_CenaBrutto5 = Math.Round(prod.ERP.SalePrice, 2);
                                            xCena.tc_CenaNetto5 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        case "twp_NazwaCeny6":
                                            xCena.tc_CenaBrutto6 = Math.Round(prod.ERP.SalePrice, 2);
                                            xCena.tc_CenaNetto6 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        case "twp_NazwaCeny7":
                                            xCena.tc_CenaBrutto7 = Math.Round(prod.ERP.SalePrice, 2);
                                            xCena.tc_CenaNetto7 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        case "twp_NazwaCeny8":
                                            xCena.tc_CenaBrutto8 = Math.Round(prod.ERP.SalePrice, 2);
                                            xCena.tc_CenaNetto8 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        case "twp_NazwaCeny9":
                                            xCena.tc_CenaBrutto9 = Math.Round(prod.ERP.SalePrice, 2);
                                            xCena.tc_CenaNetto9 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        case "twp_NazwaCeny10":
                                            xCena.tc_CenaBrutto10 = Math.Round(prod.ERP.SalePrice, 2);
                                            xCena.tc_CenaNetto10 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        default:
                                            ErrMsg = string.Format("Nieznany poziom ceny detalicznej.Nazwa:{0}", Konfiguracja.PoziomCenyHurt);
                                            ret = false;
                                            break;
                                    }
                                }
                                if (!string.IsNullOrWhiteSpace(LevelPricePromo) && LevelPricePromo != "0")
                                {

                                    // The promo level gets the same SalePrice, with the same net
                                    // derivation as above.
                                    switch (LevelPricePromo)
                                    {
                                        case "twp_NazwaCeny1":
                                            xCena.tc_CenaBrutto1 = Math.Round(prod.ERP.SalePrice, 2);
                                            xCena.tc_CenaNetto1 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        case "twp_NazwaCeny2":
                                            xCena.tc_CenaBrutto2 = Math.Round(prod.ERP.SalePrice, 2);
                                            xCena.tc_CenaNetto2 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        case "twp_NazwaCeny3":
                                            xCena.tc_CenaBrutto3 = Math.Round(prod.ERP.SalePrice, 2);
                                            xCena.tc_CenaNetto3 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        case "twp_NazwaCeny4":
                                            xCena.tc_CenaBrutto4 = Math.Round(prod.ERP.SalePrice, 2);
                                            xCena.tc_CenaNetto4 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        case "twp_NazwaCeny5":
                                            xCena.tc_CenaBrutto5 = Math.Round(prod.ERP.SalePrice, 2);
                                            xCena.tc_CenaNetto5 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        case "twp_NazwaCeny6":
                                            xCena.tc_CenaBrutto6 = Math.Round(prod.ERP.SalePrice, 2);
                                            xCena.tc_CenaNetto6 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        case "twp_NazwaCeny7":
                                            xCena.tc_CenaBrutto7 = Math.Round(prod.ERP.SalePrice, 2);
                                            xCena.tc_CenaNetto7 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        case "twp_NazwaCeny8":
                                            xCena.tc_CenaBrutto8 = Math.Round(prod.ERP.SalePrice, 2);
                                            xCena.tc_CenaNetto8 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        case "twp_NazwaCeny9":
                                            xCena.tc_CenaBrutto9 = Math.Round(prod.ERP.SalePrice, 2);
                                            xCena.tc_CenaNetto9 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        case "twp_NazwaCeny10":
                                            xCena.tc_CenaBrutto10 = Math.Round(prod.ERP.SalePrice, 2);
                                            xCena.tc_CenaNetto10 = Math.Round(prod.ERP.SalePrice / (1 + (taxItem.vat_Stawka / 100)), 2);
                                            update = true;
                                            break;
                                        default:
                                            ErrMsg = string.Format("Nieznany poziom ceny detalicznej.Nazwa:{0}", Konfiguracja.PoziomCenyPromo);
                                            ret = false;
                                            break;
                                    }
                                }
                                // Rows are collected and written in one bulk update at the end.
                                // Nothing is written before the loop finishes, and an exception
                                // drops the whole batch.
                                if (update)
                                {
                                    // The tracked entity itself is queued, so BulkUpdate writes
                                    // the changed price columns back by key.
                                    updatedata.Add(xCena);
                                }
                            }
                        }
                    }

                    if (updatedata.Count > 0)
                    {
                        // Sent in batches of 1000 rows. ret becomes true only if at least one row
                        // was queued.
                        db.BulkUpdate(updatedata, options =>
                        {
                            options.BatchSize = 1000;
                        });

                        // Success depends only on the bulk call returning. An earlier
                        // unknown-level message can still remain in ErrMsg.
                        ret = true;
                    }
                    else
                    {
                        ErrMsg = "Brak produktów do aktualizacji cen.";
                        ret = false;
                    }

                }
            }
            catch (Exception e)
            {
                ret = false;
                ErrMsg = "Błąd podczas aktualizacji cen: " + e.Message;
            }
            return ret;
        }


        /// <summary>
        /// Sets tw__Towar columns named by CustomFields keys through reflection. Keys with no
        /// matching property are skipped. A value whose type does not match the property throws,
        /// which aborts the whole bulk update. A product is queued even if none of its keys
        /// matched.
        /// </summary>
        public bool ChangeCustomFields(List<BulkProdukt> products)
        {
            ErrMsg = string.Empty;

            bool ret = false;

            string rawConnString = ((SqlConnection)Conn).ConnectionString;

            List<bralaVik.model.GT.tw__Towar> updateData = new List<bralaVik.model.GT.tw__Towar>();

            try
            {
                using (dbGT db = new dbGT(rawConnString))
                {
                    // Only items with ERP.UpdateCustomFields are processed. Items whose product
                    // row is missing are skipped.
                    foreach (var prod in products.Where(p => p.ERP.UpdateCustomFields))
                    {
                        bralaVik.model.GT.tw__Towar xTowar = db.tw__Towar.Where(t => t.tw_Id == prod.Id).FirstOrDefault();
                        if (xTowar != null)
                        {
                            foreach (var item in prod.CustomFields)
                            {
                                // Keys are matched to property names case-sensitively, as
                                // Type.GetProperty does by default.
                                var prop = typeof(bralaVik.model.GT.tw__Towar).GetProperty(item.Key);
                                if (prop != null)
                                {
                                    // Values are assigned without conversion. For example, a
                                    // string for an int property makes SetValue throw
                                    // ArgumentException, and the catch drops the whole batch.
                                    prop.SetValue(xTowar, item.Value);
                                }
                            }
                            updateData.Add(xTowar);
                        }

                    }

                    if (updateData.Count > 0)
                    {
                        // Rows are sent in batches of 1000. Nothing is written before every
                        // product has been processed.
                        db.BulkUpdate(updateData, opt =>
                        {
                            opt.BatchSize = 1000;
                        });
                        ret = true;
                    }
                    else
                    {
                        ErrMsg = "Brak produktów do aktualizacji pól własnych.";
                        ret = false;
                    }
                }
            }
            catch (Exception e)
            {
                ErrMsg = "Błąd podczas aktualizacji pól własnych: " + e.Message;
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Recomputes each compared product's sale price from its purchase price, the best
        /// competitor offer and the margin limits. Margin is a share of the sale price, not a
        /// markup on cost. For purchase 80 and margin 20%: 80 / (1 - 0.20) = 100.00, and (100 - 80)
        /// / 100 * 100 = 20. A failure in one product sets IsError on it and the loop goes on;
        /// every input item is returned.
        /// </summary>
        public static List<BulkProdukt> ChangeMargin(List<BulkProdukt> products, Ustawienia Konfiguracja)
        {
            // Products are changed in place, and the same instances are returned in input order.
            List<BulkProdukt> result = new List<BulkProdukt>();

            foreach (var prod in products)
            {
                try
                {
                    if (prod.IsComparePrice)
                    {

                        // This starting value is always replaced by one of the branches below.
                        decimal marginCheck = prod.Margin.GetValueOrDefault();

                        // Margins are percentages, e.g. 20 stands for 20%, because every formula
                        // below divides them by 100.
                        decimal maxMarginCheck = Konfiguracja.CompareMarginMax;

                        // A positive per-product maximum taken from a field overrides the
                        // configured CompareMarginMax.
                        if (prod.ERP.MarginMaxFromField > 0)
                        {
                            maxMarginCheck = prod.ERP.MarginMaxFromField;
                            prod.Logs.Add(string.Format("Marża maksymalna z pola: {0}", prod.ERP.MarginMaxFromField.ToString("N2")));
                        }

                        // Minimum margin priority: a positive field value wins, then the ERP
                        // margin (only when CompareERPMargin is on and that margin is positive),
                        // then CompareMarginMin.
                        if (Konfiguracja.CompareERPMargin && prod.ERP.Margin > 0)
                        {
                            marginCheck = prod.ERP.Margin;
                            if (prod.ERP.MarginMinFromField > 0)
                            {
                                marginCheck = prod.ERP.MarginMinFromField;
                                prod.Logs.Add(string.Format("Marża minimalna z pola: {0}", prod.ERP.MarginMinFromField.ToString("N2")));
                            }
                            else
                            {
                                prod.Logs.Add(string.Format("Marża minimalna z ERP: {0}", prod.ERP.Margin.ToString("N2")));
                            }
                        }
                        else
                        {
                            marginCheck = Konfiguracja.CompareMarginMin;
                            if (prod.ERP.MarginMinFromField > 0)
                            {
                                marginCheck = prod.ERP.MarginMinFromField;
                                prod.Logs.Add(string.Format("Marża minimalna z pola: {0}", prod.ERP.MarginMinFromField.ToString("N2")));
                            }
                            else
                            {
                                prod.Logs.Add(string.Format("Marża minimalna: {0}", Konfiguracja.CompareMarginMin.ToString("N2")));
                            }

                        }

                        // Last guard. A zero or negative minimum from any source falls back to
                        // CompareMarginMin, which itself can still be zero.
                        if (marginCheck <= 0)
                        {
                            marginCheck = Konfiguracja.CompareMarginMin;
                            prod.Logs.Add(string.Format("Zabezpieczenie na marżę minimalną."));
                        }

                        // Without a positive purchase price no price is computed and IsNewPrice
                        // keeps whatever value it came in with.
                        if (prod.ERP.PurchisePrice > 0)
                        {

                            // A current price of zero is replaced so the later "changed or not"
                            // checks compare against a real value. The best offer is used if there
                            // is one; otherwise the minimum-margin price, e.g. 80 / (1 - 0.25) =
                            // 106.67.
                            if (prod.Price == 0)
                            {
                                // A zero current price is logged and replaced before the branch
                                // choice below.
                                prod.Logs.Add(string.Format("Zabezpieczenie cena zero."));

                                if (prod.BestOffer > 0)
                                {
                                    prod.Price = prod.BestOffer;
                                    prod.Logs.Add(string.Format("Cena ustawiona na najlepszą ofertę: {0}", prod.BestOffer.ToString("N2")));
                                }
                                else
                                {
                                    // Rounded to 2 places, like every price computed in this
                                    // method.
                                    prod.Price = Math.Round(prod.ERP.PurchisePrice / (1 - (marginCheck / 100)), 2);
                                    prod.Logs.Add(string.Format("Brak ceny zakupu dla produktu {0}. Ustawienie ceny na minimalną {1}.", prod.SKU, prod.Price.ToString("N2")));
                                }
                            }

                            // Branch for products already holding the best offer. Here the price
                            // may only move toward the best offer, and afterwards the minimum
                            // price and margin limits are enforced.
                            if (prod.MyPriceisBest)
                            {

                                // IsPriceEqual matches the offer exactly; otherwise the price is
                                // one grosz below it. For example, best 49.99 gives 49.98.
                                if (prod.ERP.SalePrice < prod.BestOffer)
                                {
                                    if (prod.ERP.IsPriceEqual)
                                    {
                                        prod.ERP.SalePrice = Math.Round(prod.BestOffer, 2);
                                    }
                                    else
                                    {
                                        // With a best offer of 49.99 and no equality flag, the
                                        // sale price becomes 49.98.
                                        prod.ERP.SalePrice = Math.Round(prod.BestOffer - 0.01m, 2);
                                    }
                                    // Margin recomputed from the new price, e.g. (49.98 - 40) /
                                    // 49.98 * 100 = 19.97. This divides by SalePrice, so a zero
                                    // sale price throws and lands in the catch.
                                    prod.ERP.Margin = Math.Round(((prod.ERP.SalePrice - prod.ERP.PurchisePrice) / prod.ERP.SalePrice) * 100, 2);
                                    prod.Logs.Add(string.Format("Cena została ustawiona na podstawie najlepszej oferty: {0}. Marża: {1}", prod.ERP.SalePrice.ToString("N2"), prod.ERP.Margin.ToString("N2")));

                                    // The new price is written only if it differs from the current
                                    // one, compared after rounding to 2 places.
                                    if (prod.ERP.SalePrice != prod.Price)
                                    {

                                        prod.Logs.Add(string.Format("Cena sprzedaży zostanie zmieniona w ERP. Nowa cena: {0}. Obecna cena: {1}", prod.ERP.SalePrice.ToString("N2"), prod.Price.ToString("N2")));
                                        prod.ERP.IsNewPrice = true;
                                    }
                                    else
                                    {
                                        prod.Logs.Add(string.Format("Cena sprzedaży nie zostanie zmieniona w ERP. Nowa cena: {0}. Obecna cena: {1}", prod.ERP.SalePrice.ToString("N2"), prod.Price.ToString("N2")));
                                    }
                                }
                                else
                                {
                                    // When the best offer is at or below the sale price, the
                                    // current shop price is kept and only the margin is
                                    // recomputed. For example, price 50 and purchase 40 give (50 -
                                    // 40) / 50 * 100 = 20.
                                    prod.ERP.SalePrice = prod.Price;
                                    prod.ERP.Margin = Math.Round(((prod.ERP.SalePrice - prod.ERP.PurchisePrice) / prod.ERP.SalePrice) * 100, 2);
                                    prod.Logs.Add(string.Format("Najlepsza cena. Cena została ustawiona na: {0}. Marża: {1}", prod.ERP.SalePrice.ToString("N2"), prod.ERP.Margin.ToString("N2")));
                                }

                                // The configured floor price is checked before the minimum margin.
                                // A floor that gives too low a margin is therefore raised again by
                                // the next step.
                                if (prod.ERP.SalePrice < Konfiguracja.ComparePriceMin)
                                {
                                    prod.Logs.Add(string.Format("Zabezpiecznie przed ceną minimalną. Obecna cena: {0}, cena minimalna: {1}", prod.ERP.SalePrice.ToString("N2"), Konfiguracja.ComparePriceMin.ToString("N2")));
                                    // The floor price is rounded to 2 places and replaces the sale
                                    // price, and the margin is recomputed from it.
                                    prod.ERP.SalePrice = Math.Round(Konfiguracja.ComparePriceMin, 2);
                                    prod.ERP.Margin = Math.Round(((prod.ERP.SalePrice - prod.ERP.PurchisePrice) / prod.ERP.SalePrice) * 100, 2);
                                    prod.Logs.Add(string.Format("Cena została ustawiona na: {0}. Marża: {1}", prod.ERP.SalePrice.ToString("N2"), prod.ERP.Margin.ToString("N2")));
                                }

                                // minimum marży bo minimum kosztów.
                                if (prod.ERP.Margin < marginCheck)
                                {
                                    prod.Logs.Add(string.Format("Zabezpiecznie przed marżą minimalną. Obecna marża: {0}, marża minimalna: {1}", prod.ERP.Margin.ToString("N2"), marginCheck.ToString("N2")));
                                    // Price that gives exactly the minimum margin. With purchase
                                    // 40 and minimum 30%: 40 / 0.70 = 57.14.
                                    prod.ERP.SalePrice = Math.Round(prod.ERP.PurchisePrice / (1 - (marginCheck / 100)), 2);
                                    // The margin is set to the target value rather than recomputed
                                    // from the rounded price.
                                    prod.ERP.Margin = marginCheck;
                                    prod.Logs.Add(string.Format("Cena została ustawiona na: {0}. Marża: {1}", prod.ERP.SalePrice.ToString("N2"), prod.ERP.Margin.ToString("N2")));
                                }

                                // In this branch the price is always marked for writing, even when
                                // it ends up equal to the current one.
                                prod.ERP.IsNewPrice = true;

                                // max marża
                                if (prod.ERP.Margin > 0 && maxMarginCheck > 0 && maxMarginCheck < prod.ERP.Margin)
                                {
                                    // The maximum margin caps the price only when both it and the
                                    // current margin are positive. For example, purchase 40 with
                                    // maximum 50 gives 40 / 0.5 = 80.00.
                                    prod.ERP.SalePrice = Math.Round(prod.ERP.PurchisePrice / (1 - (maxMarginCheck / 100)), 2);
                                    prod.ERP.Margin = maxMarginCheck;
                                    prod.Logs.Add(string.Format("Cena została ustawiona na: {0}. Marża maksymalna: {1}", prod.ERP.SalePrice.ToString("N2"), prod.ERP.Margin.ToString("N2")));
                                }
                            }
                            else
                            {

                                // Branch for products that are not the best offer. It starts from
                                // the minimum-margin price, then lifts it to the floor price or
                                // toward the best offer.
                                prod.ERP.SalePrice = Math.Round(prod.ERP.PurchisePrice / (1 - (marginCheck / 100)), 2);
                                // The margin takes the target value rather than being recomputed
                                // from the rounded price.
                                prod.ERP.Margin = marginCheck;
                                prod.Logs.Add(string.Format("Cena została ustawiona na: {0}. Marża: {1}", prod.ERP.SalePrice.ToString("N2"), prod.ERP.Margin.ToString("N2")));

                                if (prod.ERP.SalePrice < Konfiguracja.ComparePriceMin)
                                {
                                    prod.Logs.Add(string.Format("Zabezpiecznie przed ceną minimalną. Obecna cena: {0}, cena minimalna: {1}", prod.ERP.SalePrice.ToString("N2"), Konfiguracja.ComparePriceMin.ToString("N2")));
                                    prod.ERP.SalePrice = Math.Round(Konfiguracja.ComparePriceMin, 2);
                                    prod.ERP.Margin = Math.Round(((prod.ERP.SalePrice - prod.ERP.PurchisePrice) / prod.ERP.SalePrice) * 100, 2);
                                    // Raising the price to the floor always marks it for writing.
                                    prod.ERP.IsNewPrice = true;
                                    prod.Logs.Add(string.Format("Cena została ustawiona na: {0}. Marża: {1}", prod.ERP.SalePrice.ToString("N2"), prod.ERP.Margin.ToString("N2")));
                                }

                                // A computed price under the best offer is raised to it (or one
                                // grosz below), so the shop does not sell cheaper than necessary.
                                if (prod.ERP.SalePrice < prod.BestOffer)
                                {

                                    if (prod.ERP.IsPriceEqual)
                                    {
                                        prod.ERP.SalePrice = Math.Round(prod.BestOffer, 2);
                                    }
                                    else
                                    {
                                        prod.ERP.SalePrice = Math.Round(prod.BestOffer - 0.01m, 2);
                                    }

                                    prod.ERP.Margin = Math.Round(((prod.ERP.SalePrice - prod.ERP.PurchisePrice) / prod.ERP.SalePrice) * 100, 2);
                                    prod.Logs.Add(string.Format("Cena została ustawiona na podstawie najlepszej oferty: {0}. Marża: {1}", prod.ERP.SalePrice.ToString("N2"), prod.ERP.Margin.ToString("N2")));
                                    // As in the other branch, the offer-based price is written
                                    // only if it differs from the current price.
                                    if (prod.ERP.SalePrice != prod.Price)
                                    {
                                        prod.Logs.Add(string.Format("Cena sprzedaży zostanie zmieniona w ERP. Nowa cena: {0}. Obecna cena: {1}", prod.ERP.SalePrice.ToString("N2"), prod.Price.ToString("N2")));
                                        prod.ERP.IsNewPrice = true;
                                    }
                                    else
                                    {
                                        prod.Logs.Add(string.Format("Cena sprzedaży nie zostanie zmieniona w ERP. Nowa cena: {0}. Obecna cena: {1}", prod.ERP.SalePrice.ToString("N2"), prod.Price.ToString("N2")));
                                    }
                                }
                                else 
                                if (prod.ERP.SalePrice != prod.Price)
                                {
                                    // At or above the best offer, the price is written whenever it
                                    // differs from the current one.
                                    prod.Logs.Add(string.Format("Cena sprzedaży zostanie zmieniona w ERP. Nowa cena: {0}. Obecna cena: {1}", prod.ERP.SalePrice.ToString("N2"), prod.Price.ToString("N2")));
                                    prod.ERP.IsNewPrice = true;
                                }
                                else
                                {
                                    prod.Logs.Add(string.Format("Cena sprzedaży nie zostanie zmieniona w ERP. Nowa cena: {0}. Obecna cena : {1}", prod.ERP.SalePrice.ToString("N2"), prod.Price.ToString("N2")));
                                }

                                // max marża
                                if (prod.ERP.Margin > 0 && maxMarginCheck > 0 && maxMarginCheck < prod.ERP.Margin)
                                {
                                    // The cap is applied after the change decision, so a capped
                                    // price keeps whatever IsNewPrice was set above.
                                    prod.ERP.SalePrice = Math.Round(prod.ERP.PurchisePrice / (1 - (maxMarginCheck / 100)), 2);
                                    prod.ERP.Margin = maxMarginCheck;
                                    prod.Logs.Add(string.Format("Cena została ustawiona na: {0}. Marża maksymalna: {1}", prod.ERP.SalePrice.ToString("N2"), prod.ERP.Margin.ToString("N2")));
                                }

                                // Only with AllowPriceIncrease is a price that came out higher
                                // than the current one marked for writing when nothing above
                                // marked it.
                                if (Konfiguracja.AllowPriceIncrease && prod.Price < prod.ERP.SalePrice && !prod.ERP.IsNewPrice)
                                {
                                    prod.ERP.IsNewPrice = true;
                                    prod.Logs.Add(string.Format("Cena sprzedaży zostanie zmieniona w ERP: Nowa cena: {0}. Obecna cena: {1}", prod.ERP.SalePrice.ToString("N2"), prod.Price.ToString("N2")));
                                }

                            }
                        }
                        else
                        {
                            // No price is computed without a purchase price, and IsNewPrice keeps
                            // its incoming value.
                            prod.Logs.Add(string.Format("Symbol:{0}. Brak ceny zakupu.{1}", prod.SKU, Environment.NewLine));
                        }
                    }
                    else
                    {
                        prod.Logs.Add(string.Format("Produkt {0} ({1}) nie jest porównywany z cenami konkurencji.", prod.SKU, prod.Id));
                        // Non-compared products are explicitly excluded from ChangePrice, which
                        // only writes IsNewPrice items.
                        prod.ERP.IsNewPrice = false;
                    }
                }
                catch (Exception e)
                {
                    // The product is still returned, flagged, with the exception text in its log.
                    // GetPurchisePrice turns these into ErrMsg lines.
                    prod.IsError = true;
                    prod.Logs.Add(string.Format("Błąd podczas przetwarzania produktu {0} ({1}): {2}", prod.SKU, prod.Id, e.Message));
                }
                result.Add(prod);
            }
            return result;
        }

        /// <summary>
        /// Loads purchase prices, current sale prices and margin settings for the given products,
        /// then runs ChangeMargin. Duplicates by Id are dropped first, keeping the first
        /// occurrence, so later lookups by Id are unambiguous. An empty list skips both queries and
        /// returns an empty result.
        /// </summary>
        public List<BulkProdukt> GetPurchisePrice(List<BulkProdukt> products, int magazyn)
        {
            // Cleared first because the later check uses an empty ErrMsg to decide whether
            // ChangeMargin runs.
            ErrMsg = string.Empty;
            if (products.Count() > 0)
            {
                products = products.GroupBy(p => p.Id).Select(g => g.First()).ToList();
                string connString = ((SqlConnection)Conn).ConnectionString;
                try
                {
                    // Both queries run in a dbGT context built from Conn's connection string,
                    // outside Trans.
                    using (dbGT db = new dbGT(connString))
                    {
                        // All VAT rates are loaded once, for the gross-up lookups in the loop
                        // below.
                        List<sl_StawkaVAT> taxData = db.sl_StawkaVAT.ToList();
                        // For each product, takes the warehouse movement with the latest date in
                        // the given warehouse. Only movements are used whose line is linked to a
                        // document of type 1 and whose mr_DoId and ob_DoId are null. Only products
                        // with tw_SerwisAukcyjny = 1 are included. The warehouse id is formatted
                        // into the text as an integer.
                        string spName = string.Format(@"WITH CTE_LastPrice AS (
    SELECT 
        mr_TowId AS Id,
        mr_Data AS DataPZ,
        mr_Cena AS PurchisePrice,
		ROW_NUMBER() OVER(PARTITION BY mr_TowId ORDER BY mr_Data DESC) AS rn
    FROM [dbo].[dok_MagRuch] 
	INNER JOIN dok_Pozycja on (ob_Id=mr_PozId and ob_DoId is null) 
	INNER  JOIN dok__Dokument on (dok_Id=ob_DokHanId and dok_Typ=1)
    WHERE 
		mr_MagId = {0}
        AND mr_DoId IS NULL 
) 
SELECT 
    Id,
    DataPZ,
    PurchisePrice,
	tw_IdVatSp as IdVatSp
FROM CTE_LastPrice Inner JOIN tw__Towar on (tw_Id = Id and tw_SerwisAukcyjny=1)
WHERE rn = 1
ORDER BY Id", magazyn);
                        // Wykonanie zapytania SQL
                        var sqlResult = db.Database.SqlQuery<PriceERP>(spName).ToList();

                        // Przypisanie cen zakupu do produktów
                        foreach (var prod in sqlResult)
                        {
                            // The deduplication above makes this match unique for each id. Rows
                            // for products not passed in find nothing and are ignored.
                            BulkProdukt product = products.FirstOrDefault(a => a.Id == prod.Id);
                            // Movement prices are net and are grossed up with the product's sale
                            // VAT rate. For example, 100.00 at 23% gives 123.00. If a VAT id is
                            // present but unknown, PurchisePrice stays at its previous value.
                            if (product != null && prod.PurchisePrice != null)
                            {
                                // A null purchase price is skipped, so the fallback from the
                                // second query can fill it later.
                                if (prod.IdVatSp != null)
                                {
                                    var offerItem = taxData.Where(a => a.vat_Id == prod.IdVatSp).FirstOrDefault();
                                    if (offerItem != null)
                                    {
                                        product.ERP.PurchisePrice = Math.Round(prod.PurchisePrice.Value * (1 + (offerItem.vat_Stawka / 100)), 2);
                                    }
                                }
                                else
                                {
                                    // With no VAT id, the net price is used as is, rounded to 2
                                    // places.
                                    product.ERP.PurchisePrice = Math.Round(prod.PurchisePrice.Value * 1m, 2);
                                }  
                            }
                        }

                        // Pobieranie cen produktów

                        string LevelPrices = string.Empty;

                        if (Konfiguracja.PriceWithProduct)
                        {

                            // With per-product price levels, one extra column is added for each
                            // distinct level used by compared products.
                            var checkGroups = products.Where(a => a.IsComparePrice).GroupBy(a => a.LvlKupTeraz).ToList();

                            if (checkGroups.Count > 0)
                            {
                                // Starts with a comma, so the extra columns follow the
                                // IsPriceEqual column in the SELECT list.
                                LevelPrices = ",";
                                foreach (var item in checkGroups)
                                {
                                    // Only names of the form twp_NazwaCeny<digits> reach the SQL
                                    // text. Anything else, including null, is skipped.
                                    if (item.Key == null || !Regex.IsMatch(item.Key, @"^twp_NazwaCeny\d+$"))
                                    {
                                        // A skipped level adds no column, so its ProductPriceN
                                        // stays null and falls back to the retail price below.
                                        continue;
                                    }
                                    // For example, twp_NazwaCeny3 adds ",tc_CenaBrutto3
                                    // [ProductPrice3]". The alias must match a
                                    // PriceERP.ProductPriceN property to be filled.
                                    LevelPrices += string.Format("{0} [{1}],", item.Key.Replace("twp_NazwaCeny", "tc_CenaBrutto"), item.Key.Replace("twp_NazwaCeny", "ProductPrice"));
                                }

                                // Drops the trailing comma. If every group was skipped, the lone
                                // leading comma is trimmed too and nothing is added.
                                LevelPrices = LevelPrices.TrimEnd(new char[] { ',' });

                            }

                        }

                        // Placeholders: {0} and {1} are the gross price and margin columns of the
                        // retail level. {2}, {3} and {5} are config fields accepted only when they
                        // match tw_<word>, otherwise the literal '0'. {4} holds the optional
                        // per-level columns.
                        spName = string.Format(@"Select tc_IdTowar as Id,
 Cast(tc_CenaBrutto0 as decimal(15,2)) as PurchisePrice,
Cast({0} as decimal(15,2)) as Price,
Cast({1} as decimal(15,2))  as Margin,
Cast({2} as nvarchar(50)) as MarginMinFromField,
Cast({3} as nvarchar(50)) as MarginMaxFromField,
Cast(case when UPPER(Cast({5} as nvarchar(50))) = 'TAK' then 1 else 0 end  as bit) as IsPriceEqual

 {4} 

 from tw_Cena 
 Inner JOIN tw__Towar on (tc_IdTowar = tw_Id and tw_SerwisAukcyjny=1) "
,
                            Konfiguracja.PoziomCenyDetal.Replace("twp_NazwaCeny", "tc_CenaBrutto"), //// poziom cenowy brutto sprzedazy
                            Konfiguracja.PoziomCenyDetal.Replace("twp_NazwaCeny", "tc_Marza"), //// Marża co jest w polu subieka.
                            Regex.IsMatch(Konfiguracja.MarginFromField, @"^tw_\w+$") ? Konfiguracja.MarginFromField : "'0'", //// Marża z pola
                              Regex.IsMatch(Konfiguracja.MarginMaxFromField, @"^tw_\w+$") ? Konfiguracja.MarginMaxFromField : "'0'", //// Marża Max z pola
                              LevelPrices,
                              Regex.IsMatch(Konfiguracja.FieldEqualPrice, @"^tw_\w+$") ? Konfiguracja.FieldEqualPrice : "'0'" //// Pole równej ceny
                                                                                                                  );

                        // This reads the price row of every product with tw_SerwisAukcyjny = 1,
                        // not only those passed in. Placeholders {0} and {1} only rename the
                        // twp_NazwaCeny prefix of PoziomCenyDetal, so that setting must already
                        // name a level in that form.
                        var cenyERP = db.Database.SqlQuery<PriceERP>(spName).ToList();

                        foreach (var prod in cenyERP)
                        {
                            // Rows for products outside the input list are skipped.
                            BulkProdukt product = products.Where(a => a.Id == prod.Id).FirstOrDefault();
                            if (product != null)
                            {
                                // The gross tc_CenaBrutto0 is only a fallback when no receipt
                                // price was found above.
                                if (product.ERP.PurchisePrice == 0)
                                {
                                    if (prod.PurchisePrice != null)
                                    {
                                        // Both purchase sources are gross: the receipt price was
                                        // grossed up above, and tc_CenaBrutto0 is a gross column.
                                        product.ERP.PurchisePrice = prod.PurchisePrice.Value;
                                    }
                                }

                                if (Konfiguracja.PriceWithProduct)
                                {
                                    // A level with no column of its own falls back to the retail
                                    // level price. An unlisted level leaves both prices unchanged.
                                    switch (product.LvlKupTeraz)
                                    {
                                        case "twp_NazwaCeny1":
                                            // Prefers the level's own column. If that is null and
                                            // the retail price is also null, Price.Value throws
                                            // and the outer catch records the error.
                                            product.ERP.Price = prod.ProductPrice1!=null?prod.ProductPrice1.GetValueOrDefault():prod.Price.Value;
                                            product.Price = prod.ProductPrice1 != null ? prod.ProductPrice1.GetValueOrDefault() : prod.Price.Value;
                                            break;
                                        case "twp_NazwaCeny2":
                                            product.ERP.Price = prod.ProductPrice2 != null ? prod.ProductPrice2.GetValueOrDefault() : prod.Price.Value;
                                            product.Price = prod.ProductPrice2 != null ? prod.ProductPrice2.GetValueOrDefault() : prod.Price.Value;
                                            break;
                                        case "twp_NazwaCeny3":
                                            product.ERP.Price = prod.ProductPrice3 != null ? prod.ProductPrice3.GetValueOrDefault() : prod.Price.Value;
                                            product.Price = prod.ProductPrice3 != null ? prod.ProductPrice3.GetValueOrDefault() : prod.Price.Value;
                                            break;
                                        case "twp_NazwaCeny4":
                                            product.ERP.Price = prod.ProductPrice4 != null ? prod.ProductPrice4.GetValueOrDefault() : prod.Price.Value;
                                            product.Price = prod.ProductPrice4 != null ? prod.ProductPrice4.GetValueOrDefault() : prod.Price.Value;
                                            break;
                                        case "twp_NazwaCeny5":
                                            product.ERP.Price = prod.ProductPrice5 != null ? prod.ProductPrice5.GetValueOrDefault() : prod.Price.Value;
                                            product.Price = prod.ProductPrice5 != null ? prod.ProductPrice5.GetValueOrDefault() : prod.Price.Value;
                                            break;
                                        case "twp_NazwaCeny6":
                                            product.ERP.Price = prod.ProductPrice6 != null ? prod.ProductPrice6.GetValueOrDefault() : prod.Price.Value;
                                            product.Price = prod.ProductPrice6 != null ? prod.ProductPrice6.GetValueOrDefault() : prod.Price.Value;
                                            break;
                                        case "twp_NazwaCeny7":
                                            product.ERP.Price = prod.ProductPrice7 != null ? prod.ProductPrice7.GetValueOrDefault() : prod.Price.Value;
                                            product.Price = prod.ProductPrice7 != null ? prod.ProductPrice7.GetValueOrDefault() : prod.Price.Value;
                                            break;
                                        case "twp_NazwaCeny8":
                                            product.ERP.Price = prod.ProductPrice8 != null ? prod.ProductPrice8.GetValueOrDefault() : prod.Price.Value;
                                            product.Price = prod.ProductPrice8 != null ? prod.ProductPrice8.GetValueOrDefault() : prod.Price.Value;
                                            break;
                                        case "twp_NazwaCeny9":
                                            product.ERP.Price = prod.ProductPrice9 != null ? prod.ProductPrice9.GetValueOrDefault() : prod.Price.Value;
                                            product.Price = prod.ProductPrice9 != null ? prod.ProductPrice9.GetValueOrDefault() : prod.Price.Value;
                                            break;
                                        case "twp_NazwaCeny10":
                                            product.ERP.Price = prod.ProductPrice10 != null ? prod.ProductPrice10.GetValueOrDefault() : prod.Price.Value;
                                            product.Price = prod.ProductPrice10 != null ? prod.ProductPrice10.GetValueOrDefault() : prod.Price.Value;
                                            break;
                                        // An unknown level name leaves both prices at their
                                        // incoming values.
                                        default:
                                            break;
                                    }
                                }
                                else
                                {
                                    // A missing retail price becomes 0, which ChangeMargin then
                                    // replaces from the best offer or the minimum margin.
                                    product.ERP.Price = (prod.Price != null ? prod.Price.Value : 0);
                                    // The ERP price and the product's current price are set to the
                                    // same retail value.
                                    product.Price = (prod.Price != null ? prod.Price.Value : 0);

                                }

                                
                                if (Konfiguracja.CompareERPMargin)
                                {
                                    // Without CompareERPMargin the ERP margin is left as it came
                                    // in.
                                    product.ERP.Margin = (prod.Margin != null ? prod.Margin.Value : 0);
                                } 

                                // Reset for each row. If a parse fails, the product keeps its
                                // incoming MarginMinFromField and MarginMaxFromField values.
                                decimal _minMargin = decimal.Zero;
                                decimal _maxMargin = decimal.Zero;

                                // Non-numeric field text, or the literal '0', leaves
                                // MarginMinFromField without a positive value, so it is ignored by
                                // the "> 0" checks in ChangeMargin.
                                if (decimal.TryParse(prod.MarginMinFromField, out _minMargin))
                                {
                                    product.ERP.MarginMinFromField = _minMargin;
                                }

                                if (decimal.TryParse(prod.MarginMaxFromField, out _maxMargin))
                                {
                                    product.ERP.MarginMaxFromField = _maxMargin;
                                }

                                // A null flag counts as false, so only a field equal to TAK in any
                                // letter case turns on exact matching of the best offer.
                                product.ERP.IsPriceEqual = prod.IsPriceEqual.GetValueOrDefault();

                            }
                        }


                    }
                }
                catch (Exception ex)
                {
                    // The message is appended to any earlier text. Any error here skips
                    // ChangeMargin below.
                    ErrMsg = ErrMsg + "Błąd podczas pobierania produktów. Opis:" + ex.Message;
                }
            }

            var result = new List<BulkProdukt>();

            // Margins are recomputed only when loading raised no error. Otherwise an empty list is
            // returned.
            if (string.IsNullOrEmpty(ErrMsg))
            {
                // Also runs for an empty input list and then returns an empty list.
                result = ChangeMargin(products, Konfiguracja);


                var checkError = result.Where(a => a.IsError).ToList();
                if (checkError.Count > 0)
                {
                    // Each flagged product adds one block with its SKU, id and full log, separated
                    // by line breaks.
                    foreach (var errItem in checkError)
                    {
                        // Per-product errors are appended to ErrMsg together with that product's
                        // full log.
                        ErrMsg += string.Format("Błąd podczas przetwarzania produktu {0} ({1}): {2}{3}",
                             errItem.SKU, errItem.Id, string.Join(Environment.NewLine, errItem.Logs), Environment.NewLine);
                    }
                }
            }
            // When loading failed, this is the empty list created above, and ErrMsg explains why.
            return result;

        }
        /// <summary>
        /// Always fails with a fixed message, and no picture is removed.
        /// </summary>
        public bool UsunZdjecia(int TowarId)
        {
            ErrMsg = "Usuwanie zdjęć nie jest obsługiwane w tej implementacji.";
            return false;
        }

        /// <summary>
        /// Target of raw SQL queries. Property names must match the column aliases in
        /// GetPurchisePrice. ProductPrice1..10 are filled only when that level's column was added.
        /// </summary>
        public class PriceERP
        {
            /// <summary>
            /// Holds tc_IdTowar in the price query and mr_TowId in the purchase query.
            /// </summary>
            public int Id { get; set; }
            /// <summary>
            /// The gross retail-level price in the second query; null when the column is null.
            /// </summary>
            public decimal? Price { get; set; }
            /// <summary>
            /// The net receipt price in the first query, and the gross tc_CenaBrutto0 in the second
            /// query.
            /// </summary>
            public decimal? PurchisePrice { get; set; }
            /// <summary>
            /// The margin column of the retail level, used only when CompareERPMargin is on.
            /// </summary>
            public decimal? Margin { get; set; }
            /// <summary>
            /// Text because the source is any tw__Towar column cast to nvarchar. It is parsed later
            /// with decimal.TryParse.
            /// </summary>
            public string MarginMinFromField { get; set; }
            /// <summary>
            /// Parsed like MarginMinFromField. The literal '0' parses to 0, which ChangeMargin
            /// ignores.
            /// </summary>
            public string MarginMaxFromField { get; set; }
            /// <summary>
            /// The product's sale VAT id, filled only by the first query.
            /// </summary>
            public int? IdVatSp { get; set; }
            /// <summary>
            /// Date of the movement chosen as the latest purchase, filled only by the first query.
            /// </summary>
            public DateTime? DataPZ { get; set; }
            public bool IsNewPrice { get; set; }
            public decimal? ProductPrice1 { get; set; }
            public decimal? ProductPrice2 { get; set; }
            public decimal? ProductPrice3 { get; set; }
            public decimal? ProductPrice4 { get; set; }
            public decimal? ProductPrice5 { get; set; }
            public decimal? ProductPrice6 { get; set; }
            public decimal? ProductPrice7 { get; set; }
            public decimal? ProductPrice8 { get; set; }
            public decimal? ProductPrice9 { get; set; }
            public decimal? ProductPrice10 { get; set; }
            /// <summary>
            /// Set by the TAK comparison in the second query. GetPurchisePrice treats null as
            /// false.
            /// </summary>
            public bool? IsPriceEqual { get; set; }
        }
    }
}
