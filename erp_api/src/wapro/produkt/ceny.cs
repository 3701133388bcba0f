/*
 * Writes and reads per-article price rows (CENA_ARTYKULU) through a LINQ to SQL data context tied
 * to a connection and transaction that the caller supplies. Each method opens its own
 * WaproDataContext on the shared conn and attaches trans, so every write joins the caller's
 * transaction and commits or rolls back with it. The inherited Tc_ properties carry the article
 * id, the prices, the currency and the next row id. Dodaj and Dodaj2 create rows for matching
 * price types, Zmien and Zmien2 change existing rows, Sprawdz and A2sGTSprawdzCzySaCeny test
 * whether any row exists, and Przypisz copies stored columns into the properties by reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Reflection;

namespace erp_api.wapro.produkt
{
    public class ceny : subiekt_api.pro.Ceny
    {
        /// <summary>
        /// Category id whose CENA_KATEGORII rows Dodaj turns into article prices. Set it through
        /// Tc_ZamKat before calling Dodaj.
        /// </summary>
        private int tc_ZamKat;

        /// <summary>
        /// The class neither closes nor commits these; it only hands them to each data context it
        /// creates.
        /// </summary>
        private SqlConnection conn;
        private SqlTransaction trans;

        /// <summary>
        /// Defaults to price type 1, which Zmien, Zmien2 and Dodaj2 use unless the caller sets
        /// IdCeny.
        /// </summary>
        private decimal idCeny = 1;

        public decimal IdCeny
        {
            get { return idCeny; }
            set { idCeny = value; }
        }

        /// <summary>
        /// Holds the message of the last caught exception. It is not cleared on success, so read it
        /// only after a method has returned false.
        /// </summary>
        public string ErrMsg { get; set; }

        public int Tc_ZamKat
        {
            get { return tc_ZamKat; }
            set { tc_ZamKat = value; }
        }

        /// <summary>
        /// Company filter that Dodaj2 applies to CENA rows.
        /// </summary>
        public int IdFirmy { get; set; }

        public ceny(SqlConnection conn, SqlTransaction trans)
        {
            this.conn = conn;
            this.trans = trans;
        }

        /// <summary>
        /// Inserts one article price for each price type in category tc_ZamKat, applying that
        /// category's markup to the level-0 prices. Each row is submitted on its own, so one
        /// failure does not stop the loop; the method still returns false. A category with no rows
        /// inserts nothing and returns true.
        /// </summary>
        public override bool Dodaj()
        {
            bool result = true;
            using (WaproDataContext db = new WaproDataContext(conn))
            {
                db.Transaction = trans;
                foreach (CENA_KATEGORII item in db.CENA_KATEGORIIs.Where(gkat => gkat.ID_KATEGORII == this.tc_ZamKat))
                {
                    CENA_ARTYKULU cenaArtykulu = new CENA_ARTYKULU()
                    {
                        ID_CENY = item.ID_CENY
                    };
                    // A zero exchange rate is stored as 1, so a price with no rate set converts
                    // one to one.
                    cenaArtykulu.PRZELICZNIK_WAL = Tc_walutakurs == 0 ? 1 : Tc_walutakurs;
                    // DOMYSLNY_NARZUT acts as a fraction here; a markup of 0 keeps the base price
                    // unchanged.
                    cenaArtykulu.CENA_NETTO = Tc_cenanetto0 + (Tc_cenanetto0 * item.DOMYSLNY_NARZUT);
                    // The markup is applied to each amount, so gross stays net plus VAT. With net
                    // 100, gross 123 and markup 0.2, net becomes 120 and gross 147.60.
                    cenaArtykulu.CENA_BRUTTO = Tc_cenabrutto0 + (Tc_cenabrutto0 * item.DOMYSLNY_NARZUT);
                    // Tc_id is the new row's key, so the caller must set it to a free id. It
                    // advances only after a successful submit, so the next row retries the same id
                    // after a failure.
                    cenaArtykulu.ID_CENA_ARTYKULU = Tc_id;
                    cenaArtykulu.ID_ARTYKULU = Tc_idtowar;
                    cenaArtykulu.OBL_WG_CEN_ZAK = (byte)0;
                    cenaArtykulu.AKT_CEN_PRZY_DOSTAWIE = (byte)1;
                    cenaArtykulu.SYM_WAL = Tc_walutajedn;
                    try
                    {
                        db.CENA_ARTYKULUs.InsertOnSubmit(cenaArtykulu);
                        db.SubmitChanges();
                        Tc_id = Tc_id + 1;
                    }
                    catch (Exception e)
                    {
                        // Dropping the failed row from the pending inserts keeps the next
                        // SubmitChanges in this loop from sending it again.
                        db.CENA_ARTYKULUs.DeleteOnSubmit(cenaArtykulu);
                        ErrMsg = e.Message;
                        result = false;
                    }


                }

            }
            return result;
        }

        /// <summary>
        /// Inserts the level-1 prices unchanged, with no markup, for each CENA row of company
        /// IdFirmy and price type IdCeny. Failures are handled row by row, as in Dodaj.
        /// </summary>
        public bool Dodaj2(int _magazyn)
        {
            bool result = true;
            using (WaproDataContext db = new WaproDataContext(conn))
            {
                db.Transaction = trans;
                // ID_FIRMY is nullable, so rows with no company are left out before the value is
                // cast for comparison.
                foreach (CENA item in db.CENAs.Where(gkat => gkat.ID_FIRMY.HasValue && (int)gkat.ID_FIRMY.Value == this.IdFirmy)
                    .Where(x => x.ID_CENY == this.IdCeny))
                {

                    CENA_ARTYKULU cenaArtykulu = new CENA_ARTYKULU()
                    {
                        ID_CENY = item.ID_CENY
                    };
                    cenaArtykulu.PRZELICZNIK_WAL = Tc_walutakurs == 0 ? 1 : Tc_walutakurs;
                    cenaArtykulu.CENA_NETTO = Tc_cenanetto1;
                    cenaArtykulu.CENA_BRUTTO = Tc_cenabrutto1;
                    cenaArtykulu.ID_CENA_ARTYKULU = Tc_id;
                    cenaArtykulu.ID_ARTYKULU = Tc_idtowar;
                    cenaArtykulu.OBL_WG_CEN_ZAK = (byte)0;
                    cenaArtykulu.AKT_CEN_PRZY_DOSTAWIE = (byte)1;
                    cenaArtykulu.SYM_WAL = Tc_walutajedn;
                    db.CENA_ARTYKULUs.InsertOnSubmit(cenaArtykulu);
                    // Here Tc_id is advanced before saving, so a failed insert still consumes the
                    // id. The failed row is taken out of the context so it is not sent again on
                    // the next SubmitChanges.
                    Tc_id = Tc_id + 1;
                    try
                    {
                        db.SubmitChanges();
                    }
                    catch (Exception e)
                    {
                        db.CENA_ARTYKULUs.DeleteOnSubmit(cenaArtykulu);
                        ErrMsg = e.Message;
                        result = false;
                    }

                }
            }
            return result;
        }

        /// <summary>
        /// Overwrites net and gross with the level-0 prices on the row for Tc_idtowar and idCeny;
        /// currency and rate keep their stored values. Single throws when no row or more than one
        /// row matches, which yields false with ErrMsg set.
        /// </summary>
        public override bool Zmien()
        {
            bool result = true;
            try
            {

                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    CENA_ARTYKULU cenaArtykulu = db.CENA_ARTYKULUs.Single(ceny => ceny.ID_ARTYKULU == Tc_idtowar && ceny.ID_CENY == idCeny);
                    cenaArtykulu.CENA_NETTO = Tc_cenanetto0;
                    cenaArtykulu.CENA_BRUTTO = Tc_cenabrutto0;
                    db.SubmitChanges();
                }
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Updates the row for Tc_idtowar and idCeny with the level-1 prices, or inserts it if it
        /// is missing. The result stays false unless SubmitChanges completes.
        /// </summary>
        public bool Zmien2(int _magazyn)
        {
            bool result = false;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    CENA_ARTYKULU cenaArtykulu = db.CENA_ARTYKULUs.Where(ceny => ceny.ID_ARTYKULU == Tc_idtowar && ceny.ID_CENY == idCeny).FirstOrDefault();
                    // An existing row only has its two prices changed; its currency and rate stay
                    // as stored.
                    if (cenaArtykulu != null)
                    {
                        cenaArtykulu.CENA_NETTO = Tc_cenanetto1;
                        cenaArtykulu.CENA_BRUTTO = Tc_cenabrutto1;

                    }
                    else
                    {
                        // Builds the new row the same way as Dodaj2 does, keyed by Tc_id. Tc_id is
                        // not advanced here, so the caller must move it on before another insert.
                        cenaArtykulu = new CENA_ARTYKULU()
                        {
                            ID_CENY = this.IdCeny
                        };
                        cenaArtykulu.PRZELICZNIK_WAL = Tc_walutakurs == 0 ? 1 : Tc_walutakurs;
                        cenaArtykulu.CENA_NETTO = Tc_cenanetto1;
                        cenaArtykulu.CENA_BRUTTO = Tc_cenabrutto1;
                        cenaArtykulu.ID_CENA_ARTYKULU = Tc_id;
                        cenaArtykulu.ID_ARTYKULU = Tc_idtowar;
                        cenaArtykulu.OBL_WG_CEN_ZAK = (byte)0;
                        cenaArtykulu.AKT_CEN_PRZY_DOSTAWIE = (byte)1;
                        cenaArtykulu.SYM_WAL = Tc_walutajedn;
                        db.CENA_ARTYKULUs.InsertOnSubmit(cenaArtykulu);

                    }
                    db.SubmitChanges();
                    result = true;

                }
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Returns true when the article has at least one price row of any price type. A database
        /// error also returns false and leaves ErrMsg unset, so it looks the same as having no
        /// prices.
        /// </summary>
        public override bool Sprawdz()
        {
            bool result = true;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    if (db.CENA_ARTYKULUs.Count(id => id.ID_ARTYKULU == Tc_idtowar) > 0)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            catch
            {
                result = false;
            }

            return result;

        }

        /// <summary>
        /// Loads every price row of article _id and writes each column into the property of _cena
        /// whose name matches it, ignoring case. With several rows, each later row overwrites the
        /// earlier values, so _cena ends up holding the last row returned. Columns with no matching
        /// property or an unlisted type are skipped.
        /// </summary>
        public static void Przypisz(int _id, ceny _cena, SqlConnection _conn, SqlTransaction _trans, string _ErrMsg)
        {
            DataSet ds;
            try
            {
                ds = new DataSet();
                SqlCommand cmd = new SqlCommand(@"Select * from [dbo].[CENA_ARTYKULU] Where ID_ARTYKULU=@id", _conn);
                cmd.Transaction = _trans;
                cmd.Parameters.Add("@id", SqlDbType.Int).Value = _id;
                SqlDataAdapter adap = new SqlDataAdapter(cmd);
                adap.Fill(ds, "cena");

                Type objType = typeof(ceny);
                foreach (DataRow item in ds.Tables["cena"].Rows)
                {
                    foreach (DataColumn dtColumn in ds.Tables["cena"].Columns)
                    {
                        // GetProperties also returns the public properties inherited from the base
                        // class, so columns can fill the Tc_ fields as well.
                        PropertyInfo[] propTable_fC = objType.GetProperties();
                        if (propTable_fC != null)
                        {

                            foreach (PropertyInfo prop2 in propTable_fC)
                            {

                                if (prop2.Name.ToLower() == dtColumn.ColumnName.ToLower())
                                {
                                    // Values go through ToString and TryParse. A NULL column
                                    // becomes an empty string, fails to parse, and leaves 0 or
                                    // false: a NULL CENA_NETTO sets a Decimal property to 0. Both
                                    // steps use the current culture, so decimal separators
                                    // round-trip.
                                    switch (prop2.PropertyType.Name)
                                    {
                                        case "Int16":
                                            int tInt16 = 0;
                                            int.TryParse(item[dtColumn.ColumnName].ToString(), out tInt16);
                                            prop2.SetValue(_cena, tInt16, null);
                                            break;
                                        case "Int32":
                                            int tInt32 = 0;
                                            int.TryParse(item[dtColumn.ColumnName].ToString(), out tInt32);
                                            prop2.SetValue(_cena, tInt32, null);
                                            break;
                                        case "Int64":
                                            int tInt64 = 0;
                                            int.TryParse(item[dtColumn.ColumnName].ToString(), out tInt64);
                                            prop2.SetValue(_cena, tInt64, null);
                                            break;
                                        case "String":
                                            prop2.SetValue(_cena, item[dtColumn.ColumnName].ToString(), null);
                                            break;
                                        case "Decimal":
                                            decimal tdecimal;
                                            tdecimal = 0;
                                            decimal.TryParse(item[dtColumn.ColumnName].ToString(), out tdecimal);
                                            prop2.SetValue(_cena, tdecimal, null);
                                            break;
                                        case "bool":
                                            bool tbool = false;
                                            bool.TryParse(item[dtColumn.ColumnName].ToString(), out tbool);
                                            prop2.SetValue(_cena, tbool, null);
                                            break;
                                        case "Boolean":
                                            Boolean tBoolean = false;
                                            Boolean.TryParse(item[dtColumn.ColumnName].ToString(), out tBoolean);
                                            prop2.SetValue(_cena, tBoolean, null);
                                            break;
                                        case "DateTime":
                                            DateTime tDateTime = DateTime.Parse("2000-01-01");
                                            DateTime.TryParse(item[dtColumn.ColumnName].ToString(), out tDateTime);
                                            prop2.SetValue(_cena, tDateTime, null);
                                            break;

                                        case "Byte[]":
                                            // DBNull converts to an empty string, so a NULL binary
                                            // column sets the property to null instead of failing
                                            // the byte[] cast.
                                            if (item[dtColumn.ColumnName] != null && item[dtColumn.ColumnName].ToString() != string.Empty)
                                            {
                                                byte[] byteArray = (byte[])item[dtColumn.ColumnName];
                                                prop2.SetValue(_cena, byteArray, null);
                                            }
                                            else
                                            {
                                                prop2.SetValue(_cena, null, null);
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                    // A column matches at most one property, so the search stops
                                    // at the first match.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // _ErrMsg is passed by value, so the message is also stored in _cena.ErrMsg for
                // the caller.
                _ErrMsg = ex.Message;
                if (_cena != null)
                {
                    _cena.ErrMsg = ex.Message;
                }
            }
            finally
            {
                ds = null;
            }
        }

        public bool A2sGTSprawdzCzySaCeny()
        {
            bool result = true;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    db.CENA_ARTYKULUs.Count(id => id.ID_ARTYKULU == Tc_idtowar);
                    List<CENA_ARTYKULU> ceny = db.ExecuteQuery<CENA_ARTYKULU>(@"Select * from CENA_ARTYKULU Where ID_ARTYKULU=@p0 ", this.Tc_idtowar).ToList<CENA_ARTYKULU>();
                    // ToList always returns a list, so the row count alone decides the result.
                    if (ceny != null && ceny.Count() > 0)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            catch
            {
                result = false;
            }

            return result;

        }


    }
}
