/*
 * Writes product description, name, catalog and trade index and barcode into the Wapro tables
 * ARTYKUL, ARTYKUL8 and KOD_KRESKOWY. Every method builds its own WaproDataContext on the
 * inherited conn and gives it the inherited trans, so all writes join whatever transaction the
 * caller opened on that connection. Each method returns true on success and false on failure, and
 * most of them copy the exception message into ErrMsg. SetName8s, SetIndeksHandlowy8s and
 * SetKodKreskowy8s first try their own query; when it throws, they retry through SetName,
 * SetIndeksHandlowy or SetKodKreskowy and report that outcome.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Data.SqlClient;

namespace erp_api.wapro.produkt
{
    public partial class produkty : subiekt_api.pro.Produkt
    {
        //ARTYKUL [ID_MAGAZYNU, ID_ARTYKULU, ID_ARTYKULU_PROD, OPIS]
        //ARTYKUL8 [ID_MAGAZYNU, ID_ARTYKULU, ID_ARTYKULU_PROD, NAZWA, NAZWA2, INDEKS_KATALOGOWY, INDEKS_HANDLOWY, KOD_KRESKOWY]
        //KOD_KRESKOWY [ID_ARTYKULU, ID_MAGAZYNU, KOD_KRESKOWY, ID_JEDNOSTKI]
        public bool SetOpis(string _opis, int _magazynID, int _ID_ARTYKULU_PROD)
        {
            // Updates OPIS on every ARTYKUL row for the given ID_ARTYKULU_PROD and warehouse; zero
            // matching rows still counts as success.
            bool res = true;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    // The context joins the object's shared transaction before any command runs,
                    // because SqlClient rejects commands on a connection with an open local
                    // transaction unless they carry it.
                    db.Transaction = trans;

                    // With ANSI_WARNINGS off, SQL Server cuts an overlong OPIS down to the column
                    // size instead of raising a truncation error. The reset in the finally block
                    // restores it even when the update throws.
                    db.ExecuteCommand("SET ANSI_WARNINGS OFF");
                    try
                    {
                    string sql = "UPDATE ARTYKUL SET OPIS = {0} WHERE ID_ARTYKULU_PROD = {1} AND ID_MAGAZYNU = {2}";
                    // ExecuteCommand turns the {0}..{2} placeholders into SQL parameters, so the
                    // argument order must match the placeholder numbers: description, then product
                    // ID, then warehouse ID.
                    db.ExecuteCommand(sql, _opis, _ID_ARTYKULU_PROD, _magazynID);
                    db.SubmitChanges();
                    res = true;
                    }
                    finally
                    {
                        db.ExecuteCommand("SET ANSI_WARNINGS ON");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a broken connection or transaction, ends here, and the
                // caller reads the reason from ErrMsg.
                this.ErrMsg = ex.Message;
                res = false;
            }
            return res;
        }
        /// <summary>
        /// Writes a product name into NAZWA of the matching ARTYKUL rows and spills the words past
        /// the 40-character limit into NAZWA2.
        /// </summary>
        public bool SetName(string _nazwa, int _magazynID, int _ID_ARTYKULU_PROD)
        {
            var data = new
            {
                _ID_ARTYKULU_PROD,
                _magazynID
            };

            bool res = true;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    // The query is deferred: it runs when the foreach below enumerates it, and
                    // each row it yields is tracked for SubmitChanges.
                    var props = db.ARTYKULs.Where(artykul => artykul.ID_ARTYKULU_PROD == data._ID_ARTYKULU_PROD && artykul.ID_MAGAZYNU == data._magazynID);
                    string buffer1 = string.Empty;
                    string buffer2 = string.Empty;

                    // Names of up to 40 characters go into NAZWA whole and leave NAZWA2 untouched;
                    // a null name throws here and ends in the catch.
                    if (_nazwa.Length > 40)
                    {
                        int bufflen = 0;
                        // Splitting the first 40 characters shows which words fit, and the last
                        // piece may be a word cut at the limit, so the loop below drops it. For
                        // example, seven six-letter words make 48 characters and the cut falls
                        // inside the sixth word. Then tab has six pieces, buffer1 gets the first
                        // five words with trailing spaces, and bufflen is 5.
                        string[] tab = _nazwa.Substring(0, 40).Split(' ');
                        string[] tab2 = _nazwa.Split(' ');

                        for (int i = 0; i < tab.Length - 1; i++)
                        {
                            buffer1 += string.Format("{0} ", tab[i]);
                            bufflen++;
                        }
                        // Words come from the full split starting at index bufflen, so the word
                        // cut by the limit reappears whole; in the example, buffer2 gets words six
                        // and seven, each followed by a space.
                        for (int i = 0; i < tab2.Length; i++)
                        {
                            if (i >= bufflen)
                                buffer2 += string.Format("{0} ", tab2[i]);
                        }
                    }
                    else
                    {
                        buffer1 = _nazwa;
                    }

                    foreach (var p in props)
                    {
                        p.NAZWA = buffer1;
                        // An empty buffer2 keeps the existing NAZWA2 instead of clearing it.
                        if (buffer2 != string.Empty)
                            p.NAZWA2 = buffer2;
                    }
                    db.SubmitChanges();
                    res = true;
                }
            }
            catch (Exception ex)
            {
                this.ErrMsg = ex.Message;
                res = false;
            }
            return res;
        }
        /// <summary>
        /// Uses the same name splitting as SetName, applied to ARTYKUL8 rows matched by
        /// ID_ARTYKULU_PROD and warehouse.
        /// </summary>
        public bool SetName8s(string _nazwa, int _magazynID, int _ID_ARTYKULU_PROD)
        {
            var data = new
            {
                _ID_ARTYKULU_PROD,
                _magazynID
            };

            bool res = true;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    var props = db.ARTYKUL8s.Where(artykul => artykul.ID_ARTYKULU_PROD == data._ID_ARTYKULU_PROD && artykul.ID_MAGAZYNU == data._magazynID);
                    string buffer1 = string.Empty;
                    string buffer2 = string.Empty;

                    if (_nazwa.Length > 40)
                    {
                        int bufflen = 0;
                        string[] tab = _nazwa.Substring(0, 40).Split(' ');
                        string[] tab2 = _nazwa.Split(' ');

                        for (int i = 0; i < tab.Length - 1; i++)
                        {
                            buffer1 += string.Format("{0} ", tab[i]);
                            bufflen++;
                        }
                        for (int i = 0; i < tab2.Length; i++)
                        {
                            if (i >= bufflen)
                                buffer2 += string.Format("{0} ", tab2[i]);
                        }
                    }
                    else
                    {
                        buffer1 = _nazwa;
                    }

                    foreach (var p in props)
                    {
                        p.NAZWA = buffer1;
                        if (buffer2 != string.Empty)
                            p.NAZWA2 = buffer2;
                    }
                    db.SubmitChanges();
                    res = true;
                }
            }
            catch (Exception ex)
            {
                // When the ARTYKUL8 update throws, the name is written to ARTYKUL through SetName
                // instead. Success there clears ErrMsg and reports true. Failure stores the
                // message of the first exception, overwriting any message SetName stored.
                if (this.SetName(_nazwa, data._magazynID, data._ID_ARTYKULU_PROD))
                {
                    this.ErrMsg = string.Empty;
                    return true;
                }
                else
                {
                    this.ErrMsg = ex.Message;
                    res = false;
                }
            }
            return res;
        }
        /// <summary>
        /// Sets INDEKS_KATALOGOWY on every ARTYKUL row with this ID_ARTYKULU in every warehouse,
        /// since no ID_MAGAZYNU filter is applied.
        /// </summary>
        public bool SetIndeksKatalogowy(string _IndeksKatalogowy, int _ID_ARTYKULU)
        {
            var data = new
            {
                _ID_ARTYKULU,
                _IndeksKatalogowy
            };
            bool res = true;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    // Rows that already hold the same index are filtered out, so only differing or
                    // null values become updates. If none differ, SubmitChanges sends nothing and
                    // the method still returns true.
                    var props = db.ARTYKULs.Where(artykul => artykul.ID_ARTYKULU == data._ID_ARTYKULU && (artykul.INDEKS_KATALOGOWY == null || artykul.INDEKS_KATALOGOWY != data._IndeksKatalogowy));
                    foreach (var p in props)
                    {
                        p.INDEKS_KATALOGOWY = data._IndeksKatalogowy;
                    }
                    db.SubmitChanges();
                    res = true;
                }
            }
            catch (Exception ex)
            {
                this.ErrMsg = ex.Message;
                res = false;
            }
            return res;
        }
        /// <summary>
        /// Follows the same pattern as SetIndeksKatalogowy, for INDEKS_HANDLOWY in ARTYKUL.
        /// </summary>
        public bool SetIndeksHandlowy(string _IndeksHandlowy, int _ID_ARTYKULU)
        {
            var data = new
            {
                _ID_ARTYKULU,
                _IndeksHandlowy
            };
            bool res = true;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    var props = db.ARTYKULs.Where(artykul => artykul.ID_ARTYKULU == data._ID_ARTYKULU && (artykul.INDEKS_HANDLOWY == null || artykul.INDEKS_HANDLOWY != data._IndeksHandlowy));
                    foreach (var p in props)
                    {
                        p.INDEKS_HANDLOWY = data._IndeksHandlowy;
                    }
                    db.SubmitChanges();
                    res = true;
                }
            }
            catch (Exception ex)
            {
                this.ErrMsg = ex.Message;
                res = false;
            }
            return res;
        }
        public bool SetIndeksHandlowy8s(string _IndeksHandlowy, int _ID_ARTYKULU)
        {
            var data = new
            {
                _ID_ARTYKULU,
                _IndeksHandlowy
            };
            bool res = true;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    // ARTYKUL8 rows are matched by ID_ARTYKULU alone, across all warehouses.
                    var props = db.ARTYKUL8s.Where(artykul => artykul.ID_ARTYKULU == data._ID_ARTYKULU && (artykul.INDEKS_HANDLOWY == null || artykul.INDEKS_HANDLOWY != data._IndeksHandlowy));
                    foreach (var p in props)
                    {
                        p.INDEKS_HANDLOWY = data._IndeksHandlowy;
                    }
                    db.SubmitChanges();
                    res = true;
                }
            }
            catch (Exception ex)
            {
                // A failure on ARTYKUL8 falls back to SetIndeksHandlowy on ARTYKUL, and its
                // success returns true at once. ErrMsg gets the first exception's message only
                // when the fallback also fails.
                if (this.SetIndeksHandlowy(data._IndeksHandlowy, data._ID_ARTYKULU))
                    return true;

                this.ErrMsg = ex.Message;
                res = false;
            }
            return res;
        }
        /// <summary>
        /// Adds a barcode to KOD_KRESKOWY unless that exact code is already listed for the article
        /// and warehouse, then stores it as the main KOD_KRESKOWY of the matching ARTYKUL8 row.
        /// </summary>
        public bool SetKodKreskowy(string _kodkreskowy, int _magazynID, int _ID_ARTYKULU_PROD)
        {
            int _DOM_ILOSC = 1;
            var data = new
            {
                _ID_ARTYKULU_PROD,
                _magazynID
            };
            bool res = true;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    // FirstOrDefault gives null when no row matches. The main-barcode assignment
                    // below is then skipped, while the KOD_KRESKOWY insert still happens.
                    var art = db.ARTYKUL8s.Where(artykul => artykul.ID_ARTYKULU == data._ID_ARTYKULU_PROD && artykul.ID_MAGAZYNU == data._magazynID).FirstOrDefault();

                    //dodać kod kreskowy dodatkowy
                    var kk_d = db.KOD_KRESKOWies.Where(k => k.ID_ARTYKULU == data._ID_ARTYKULU_PROD && k.ID_MAGAZYNU == data._magazynID).ToList();
                    bool istnieje = false;
                    // The list is already loaded by ToList, so this is an ordinal C# string
                    // comparison; a code that differs only in case or spacing counts as new.
                    foreach (var k in kk_d)
                    {
                        if (k.KOD_KRESKOWY1 == _kodkreskowy)
                        {
                            istnieje = true;
                        }
                    }
                    if (!istnieje)
                    {
                        // New rows get DOM_ILOSC 1, ID_JEDNOSTKI 0 and PRZENOS_OPIS 0. The insert
                        // is only queued here and goes out with the ARTYKUL8 change in the same
                        // SubmitChanges, inside the shared transaction.
                        var kk = new KOD_KRESKOWY
                        {
                            ID_ARTYKULU = data._ID_ARTYKULU_PROD,
                            ID_MAGAZYNU = data._magazynID,
                            KOD_KRESKOWY1 = _kodkreskowy,
                            DOM_ILOSC = _DOM_ILOSC,
                            ID_JEDNOSTKI = 0,
                            PRZENOS_OPIS = (byte)0
                        };

                        db.KOD_KRESKOWies.InsertOnSubmit(kk);
                    }


                    // A null or blank code never replaces the main barcode.
                    if (!string.IsNullOrWhiteSpace(_kodkreskowy) && art != null)
                        art.KOD_KRESKOWY = _kodkreskowy;

                    db.SubmitChanges();
                    res = true;
                }
            }
            catch (Exception)
            {
                // This catch does not set ErrMsg, so a caller sees only false and whatever message
                // an earlier call left.
                res = false;
            }
            return res;
        }
        /// <summary>
        /// Works like SetKodKreskowy, but finds the ARTYKUL8 row by ID_ARTYKULU_PROD and uses that
        /// row's ID_ARTYKULU for the KOD_KRESKOWY lookup and insert.
        /// </summary>
        public bool SetKodKreskowy8s(string _kodkreskowy, int _magazynID, int _ID_ARTYKULU_PROD)
        {
            int _DOM_ILOSC = 1;
            var data = new
            {
                _ID_ARTYKULU_PROD,
                _magazynID
            };

            bool res = true;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    db.Transaction = trans;
                    // First throws when no row matches, which sends control to the catch and its
                    // fallback, so art is never null below this line.
                    var art = db.ARTYKUL8s.First(artykul => artykul.ID_ARTYKULU_PROD == data._ID_ARTYKULU_PROD && artykul.ID_MAGAZYNU == data._magazynID);

                    //dodać kod kreskowy dodatkowy
                    var kk_d = db.KOD_KRESKOWies.Where(k => k.ID_ARTYKULU == art.ID_ARTYKULU && k.ID_MAGAZYNU == data._magazynID).ToList();
                    bool istnieje = false;
                    foreach (var k in kk_d)
                    {
                        if (k.KOD_KRESKOWY1 == _kodkreskowy)
                        {
                            istnieje = true;
                        }
                    }
                    if (!istnieje)
                    {
                        var kk = new KOD_KRESKOWY
                        {
                            ID_ARTYKULU = art.ID_ARTYKULU,
                            ID_MAGAZYNU = data._magazynID,
                            KOD_KRESKOWY1 = _kodkreskowy,
                            DOM_ILOSC = _DOM_ILOSC,
                            ID_JEDNOSTKI = 0,
                            PRZENOS_OPIS = (byte)0
                        };

                        db.KOD_KRESKOWies.InsertOnSubmit(kk);
                    }

                    if (!string.IsNullOrWhiteSpace(_kodkreskowy) && art != null)
                        art.KOD_KRESKOWY = _kodkreskowy;

                    db.SubmitChanges();
                    res = true;
                }
            }
            catch (Exception)
            {

                // Any failure, a missing row included, reruns the whole operation through
                // SetKodKreskowy with the same arguments. That method matches ARTYKUL8 by
                // ID_ARTYKULU instead, and its result is returned as is.
                return this.SetKodKreskowy(_kodkreskowy, data._magazynID, data._ID_ARTYKULU_PROD);
            }
            return res;
        }
    }
}
