/*
 * Product operations for a WAPRO database, done through erp_api.wapro helpers and a LINQ to SQL
 * context. The working methods cast Conn and Trans to SqlConnection and SqlTransaction. Four
 * methods do real work: VAT code lookup, the external-system active flag, EAN search and the
 * service check. The other members throw NotSupportedException, return an empty list, or return
 * false or their unchanged input with ErrMsg set.
 */
using erp_api;
using System;
using System.Collections.Generic;
using System.Linq;
using lormeVan;
using System.Data.SqlClient;
using System.ComponentModel;

namespace lormeVan.Set.Produkty
{
    class WFMAG : iProdukty
    {
        public object UrlAPI
        {
            get;
            set;
        }

        public string ErrMsg
        {
            get;
            set;
        }

        public object Conn
        {
            get;
            set;
        }
        public object Trans
        {
            get;
            set;
        }

        public Ustawienia Konfiguracja { get; set; }
        public List<Nexo.AtrybutSKU> lAtrybuty { get; set; }
        public int TowarId { get; set; }

        public bool UsunZdjecia(int TowarId)
        {
            ErrMsg = "Usuwanie zdjęć nie jest obsługiwane w tej implementacji.";
            return false;
        }

        /// <summary>
        /// Returns a new empty list for any input, so callers get no group ids.
        /// </summary>
        public List<int> GetGrupa(List<string> skus)
        {
            return new List<int>();
        }

        public bool Dodaj(Produkt Produkt)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A rate of 0 is looked up by symbol and any other rate by its value: 23 searches by 23,
        /// while 0 searches by symbol. The code found is returned as a string.
        /// </summary>
        public string GetTax(string symbol, decimal tax, string kraj)
        {
            if (tax == 0)
            {
                return erp_api.wapro.sys.znajdzKodVAT(symbol, (SqlConnection)Conn, (SqlTransaction)Trans).ToString();
            }
            else
            {
                return erp_api.wapro.sys.znajdzKodVAT(tax, (SqlConnection)Conn, (SqlTransaction)Trans).ToString();
            }
        }

        public bool DodajPW(global::bralaVik.web.Contener ds, BackgroundWorker bw)
        {
            throw new NotSupportedException();
        }

        public bool DodajZdjecie(int TowarId, DaneZdjecia dane)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Tries the ARTYKUL8s table first and falls back to ARTYKULs on any exception, including
        /// the NullReferenceException raised when no row has the id. The flag is stored as 1 for
        /// true and 0 for false. Only the second failure's message reaches ErrMsg.
        /// </summary>
        public bool SetSklepInternet(int TowarId, bool znacznik)
        {
            try
            {
                using (WaproDataContext db = new WaproDataContext((SqlConnection)Conn))
                {
                    // The lambda uses the TowarId parameter, which hides the property of the same
                    // name.
                    db.ARTYKUL8s.Where(a => a.ID_ARTYKULU == TowarId).FirstOrDefault().AKTYWNY_DLA_SYS_ZEW = Convert.ToByte(znacznik);
                    db.SubmitChanges();
                    return true;
                }
            }
            catch (Exception)
            {   try
                {
                    using (WaproDataContext db = new WaproDataContext((SqlConnection)Conn))
                    {
                        db.ARTYKULs.Where(a => a.ID_ARTYKULU == TowarId).FirstOrDefault().AKTYWNY_DLA_SYS_ZEW = Convert.ToByte(znacznik);
                        db.SubmitChanges();
                        return true;
                    }
                }
                catch (Exception e)
                {
                    ErrMsg = e.Message;
                }
            }
            return false;
        }

        /// <summary>
        /// There are three outcomes: Id and Symbol from the match, Id 0 with an empty symbol when
        /// nothing is found, and Id -1 when the search throws. ErrMsg is not set in any of them.
        /// </summary>
        public SearchSKU SzukajEAN(string EAN, int magazyn)
        {
            SearchSKU s = new SearchSKU()
            {
                Id = 0,
                Symbol = string.Empty
            };

            try
            {
                erp_api.wapro.sys.SearchSKU sku = erp_api.wapro.sys.SearchEAN(EAN, magazyn, (SqlConnection)Conn, (SqlTransaction)Trans);
                if (sku != null)
                {
                    s.Id = sku.Id;
                    s.Symbol = sku.Symbol;
                }
            }
            catch (Exception)
            {
                s.Id = -1;
                s.Symbol = string.Empty;
            }

            return s;
        }

        public int Szukaj(string symbol, string EAN, string poCzymSzkac, bool wyszukajproduktEAN)
        {
            throw new NotSupportedException();
        }

        public bool ZmienPoleDodatkowe(string pole, string wartosc, int produkt)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The fixed symbols below count as services without touching the database. Matching is
        /// exact and case-sensitive, so Koszty dostawy goes to the lookup. A null symbol also falls
        /// through to the lookup, where it is sent as an empty string.
        /// </summary>
        public bool CzyUsluga(string symbol, string poCzymSzukac, int magazyn)
        {
            bool Usluga = false;
            switch (symbol)
            {
                case "koszty dostawy":
                case "koszty dostawy 5":
                case "koszty dostawy 8":
                case "koszty dostawy 23":
                    {
                        Usluga = true;
                    }
                    break;
                case "kosztydostawy":
                    {
                        Usluga = true;
                    }
                    break;
                case "skleppobranie":
                    {
                        Usluga = true;
                    }
                    break;
                case "skleponline":
                    {
                        Usluga = true;
                    }
                    break;
                case "rabat":
                    {
                        Usluga = true;
                    }
                    break;
                default:
                    {
                        try
                        {
                            // The column compared with the symbol comes from poCzymSzukac and is
                            // written into the SQL text, while symbol and warehouse are passed as
                            // parameters. ISNULL turns a missing row into an empty string, so an
                            // unknown article is not a service; only the exact kind Usługa counts.
                            // A query error, such as more than one matching row, ends with ErrMsg
                            // set and false returned.
                            using (SqlCommand s = new SqlCommand(string.Format("Select ISNULL((Select Rodzaj from Artykul Where {0}=@symbol and ID_MAGAZYNU=@magazyn), '')", poCzymSzukac), (SqlConnection)Conn))
                            {
                                s.Transaction = (SqlTransaction)Trans;
                                s.Parameters.AddWithValue("@symbol", (object)symbol ?? string.Empty);
                                s.Parameters.AddWithValue("@magazyn", magazyn);
                                Usluga = (s.ExecuteScalar().ToString() == "Usługa");
                            }
                        }
                        catch (Exception ex)
                        {
                            ErrMsg = ex.Message;
                            Usluga = false;
                        }
                    }
                    break;
            }
            return Usluga;
        }
        public bool ChangePrice(List<BulkProdukt> products)
        {
            //Usługa nie zaimplementowana
            ErrMsg = "Metoda nie jest zaimplementowana";
            return false;
        }

        public bool ChangeCustomFields(List<BulkProdukt> products)
        {
            //Usługa nie zaimplementowana
            ErrMsg = "Metoda nie jest zaimplementowana";
            return false;
        }

        /// <summary>
        /// Returns the same list it received, without filling in any purchase price.
        /// </summary>
        public List<BulkProdukt> GetPurchisePrice(List<BulkProdukt> products, int magazyn)
        {
            //Usługa nie zaimplementowana
            ErrMsg = "Metoda nie jest zaimplementowana";
            return products;
        }
    }
}
