/*
 * Keeps shop categories and their product links in the kategorie_sklep and kategorie_mapa_produkty
 * tables through a LINQ to SQL data context. The context is opened on the SqlConnection in Conn
 * and enlisted in the transaction in Trans, so rows written here commit or roll back with the
 * caller's work. Check finds or creates the category row. The assign and remove methods treat an
 * already existing or already missing link as success.
 */
using lormeVan.Get.Query;
using System;
using System.Linq;
using erp_api;
namespace lormeVan.Set.Kategoria
{
    class WFMAG : iKategoria
    {
        public object UrlAPI { get; set; }
        public string ErrMsg { get; set; }

        public object Conn { get; set; }

        public object Trans { get; set; }
        public int Check(Dane dane)
        {
            try
            {
                using (emow2sDataContext emodl = new emow2sDataContext((System.Data.SqlClient.SqlConnection)Conn))
                {
                    // Setting Transaction makes the query and SubmitChanges run inside the
                    // caller's transaction.
                    emodl.Transaction = (System.Data.Common.DbTransaction)Trans;
                    // A category is keyed by shop category id plus setting id, so the same shop id
                    // under another IdUstawienia gets its own row.
                    kategorie_sklep kat = emodl.kategorie_skleps.Where(o => o.kats_SklepId == dane.KategoriaSklepowa && o.kats_Ustawienie == dane.IdUstawienia).FirstOrDefault();

                    if (kat != null)
                    {
                        return kat.kats_Id;
                    }
                    else
                    {
                        kat = new kategorie_sklep();
                        kat.kats_Nazwa = dane.Nazwa;
                        kat.kats_SklepId = (int)dane.KategoriaSklepowa;
                        kat.kats_Ustawienie = dane.IdUstawienia;
                        emodl.kategorie_skleps.InsertOnSubmit(kat);
                        // The new row's kats_Id is returned after SubmitChanges. Any exception,
                        // including a failed insert, returns 0 and leaves ErrMsg untouched.
                        emodl.SubmitChanges();
                        return kat.kats_Id;
                    }
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public bool PrzypiszKategorieProdukt(Dane dane)
        {
            try
            {
                using (emow2sDataContext emodl = new emow2sDataContext((System.Data.SqlClient.SqlConnection)Conn))
                {
                    emodl.Transaction = (System.Data.Common.DbTransaction)Trans;
                    // The lookup ignores dane.Id, so an existing link for this shop category and
                    // product returns true even if it points to a different kmp_Kategoria.
                    kategorie_mapa_produkty prod = emodl.kategorie_mapa_produkties.Where(o => o.kmp_KategoriaSklep == dane.KategoriaSklepowa && o.kmp_ProduktId == dane.Towar).FirstOrDefault();

                    if (prod == null)
                    {
                        prod = new kategorie_mapa_produkty();
                        prod.kmp_Kategoria = dane.Id;
                        prod.kmp_KategoriaSklep = (int)dane.KategoriaSklepowa;
                        prod.kmp_ProduktId = dane.Towar;
                        emodl.kategorie_mapa_produkties.InsertOnSubmit(prod);
                        emodl.SubmitChanges();
                        return true;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                return false;
            }
        }


        public int SprawdzDodajZmien(Dane dane)
        {
            return 0;
        }

        public bool UsunCecha(int Cecha)
        {
            return false;
        }

        public bool UsunKategorieProdukt(Dane dane)
        {
            try
            {
                using (emow2sDataContext emodl = new emow2sDataContext((System.Data.SqlClient.SqlConnection)Conn))
                {
                    emodl.Transaction = (System.Data.Common.DbTransaction)Trans;
                    // Deletion matches on shop category, category and product together. When no
                    // such row exists, nothing is written and true is returned, while an exception
                    // sets ErrMsg and returns false.
                    kategorie_mapa_produkty prod = emodl.kategorie_mapa_produkties.Where(o => o.kmp_KategoriaSklep == dane.KategoriaSklepowa && o.kmp_Kategoria == dane.Id && o.kmp_ProduktId == dane.Towar).FirstOrDefault();

                    if (prod != null)
                    {
                        emodl.kategorie_mapa_produkties.DeleteOnSubmit(prod);
                        emodl.SubmitChanges();
                        return true;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                return false;
            }
        }

        public bool UsunMasowo()
        {
            return false;
        }
    }
}
