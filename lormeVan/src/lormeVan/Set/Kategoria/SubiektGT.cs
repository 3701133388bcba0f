/*
 * Maps shop categories onto Subiekt categories and product features through subiekt_api Kategoria
 * and Cecha objects. Each object is built per call and bound to the SqlConnection and
 * SqlTransaction in Conn and Trans, so those must be set first, and every write shares the
 * caller's transaction. Category lookups and add-or-update return an id, using -1 for failure or
 * not found. Assign and delete return a bool and leave the helper's error text in ErrMsg.
 * Dane.NowyAlgorytm chooses between shop-name based and id based lookups.
 */
using lormeVan.Get.Query;
using System.Data.SqlClient;
using subiekt_api.pro;
using subiekt_api.kat;

namespace lormeVan.Set.Kategoria
{
    public class SubiektGT : iKategoria
    {
        public object UrlAPI { get; set; }
        public string ErrMsg { get; set; }

        public object Conn { get; set; }

        public object Trans { get; set; }
        public int SprawdzDodajZmien(Dane dane)
        {
            ErrMsg = string.Empty;
            int IdKategoria = 0;

            subiekt_api.kat.Kategoria lKat = new subiekt_api.kat.Kategoria();

            lKat.Conn = (SqlConnection)Conn;
            lKat.Trans = (SqlTransaction)Trans;
            lKat.Id = dane.Id;
            lKat.Nazwa = dane.Nazwa;

            bool check = false;

            // With NowyAlgorytm, the name-based SprawdzSklep runs only when SprawdzSklepCount
            // succeeds for the name. Otherwise check stays false and the category is added rather
            // than changed.
            if (dane.NowyAlgorytm)
            {
                if (lKat.SprawdzSklepCount(dane.Nazwa)) check = lKat.SprawdzSklep(lKat.Nazwa);
            }
            else
            {
                check = lKat.Sprawdz();
            }

            if (!check)
            {
                // Both algorithms report failure as -1, with ErrMsg copied from the helper. On
                // success, the new algorithm reads the id from lKat after Dodaj(1), while the old
                // one looks the id up again by dane.Id.
                if (dane.NowyAlgorytm)
                {
                    if (lKat.Dodaj(1))
                    {
                        IdKategoria = lKat.Id;
                    }
                    else
                    {
                        IdKategoria = -1;
                        ErrMsg = lKat.ErrMsg;
                    }
                }
                else
                {
                    if (lKat.Dodaj())
                    {
                        IdKategoria = lKat.GetId(dane.Id.ToString());
                    }
                    else
                    {
                        IdKategoria = -1;
                        ErrMsg = lKat.ErrMsg;
                    }
                }
            }
            else
            {
                // On the update path, the new algorithm re-reads the id by shop name and the old
                // one by dane.Id.
                if (dane.NowyAlgorytm)
                {
                    if (lKat.Zmien(1))
                    {
                        IdKategoria = lKat.GetIdSklep(dane.Nazwa.ToString());
                    }
                    else
                    {
                        IdKategoria = -1;
                        ErrMsg = lKat.ErrMsg;
                    }
                }
                else
                {
                    if (lKat.Zmien())
                    {
                        IdKategoria = lKat.GetId(dane.Id.ToString());
                    }
                    else
                    {
                        IdKategoria = -1;
                        ErrMsg = lKat.ErrMsg;
                    }
                }
            }
            return IdKategoria;
        }
        public bool UsunMasowo()
        {
            ErrMsg = string.Empty;
            bool ret = true;

            subiekt_api.kat.Kategoria lKat = new subiekt_api.kat.Kategoria();
            subiekt_api.pro.Cecha lCecha = new subiekt_api.pro.Cecha();

            lKat.Conn = (SqlConnection)Conn;
            lCecha.Conn = (SqlConnection)Conn;

            lKat.Trans = (SqlTransaction)Trans;
            lCecha.Transaction = (SqlTransaction)Trans;

            // Both deletions run even when the first one fails, and feature rows are removed
            // before categories. When both fail, only the Cecha error is appended to ErrMsg.
            bool ret1 = lCecha.UsunMasowo();
            bool ret2 = lKat.UsunMasowo();

            if (ret1 & ret2)
            {
                ret = true;
            }
            else
            {
                if (!ret1) ErrMsg += "Bład podczas metody UsunMasowo(). Opis:" + lCecha.ErrMsg;
                else if (!ret2) ErrMsg += "Bład podczas metody UsunMasowo. Opis:" + lKat.ErrMsg;

                ret = false;
            }

            lCecha = null;
            lKat = null;
            return ret;
        }
        public bool PrzypiszKategorieProdukt(Dane dane)
        {
            bool ret = false;

            subiekt_api.pro.Cecha lCecha = new subiekt_api.pro.Cecha();
            lCecha.Conn = (SqlConnection)Conn;
            lCecha.Transaction = (SqlTransaction)Trans;
            // A tw_CechaTw identity is fetched for Id on every call, on the same transaction,
            // before it is known whether the link needs to be added.
            lCecha.Prepare();
            lCecha.Id = subiekt_api.sys.Identity("tw_CechaTw", (SqlConnection)Conn, (SqlTransaction)Trans);
            lCecha.IdTowar = dane.Towar;
            lCecha.IdCecha = dane.Id;

            // When IdCecha is above zero, the link is added only if SprawdzPrepare finds none, so
            // a repeated call returns true without a second row. Zero is reported as an error, and
            // a negative id returns true with nothing written.
            if (lCecha.IdCecha > 0)
            {
                if (!lCecha.SprawdzPrepare())
                {
                    if (!lCecha.DodajPrepare())
                    {
                        ret = false;
                        ErrMsg = lCecha.ErrMsg;
                    }
                    else
                    {
                        ret = true;
                    }
                }
                else
                {
                    ret = true;
                }
            }
            else if (lCecha.IdCecha == 0)
            {
                ErrMsg = "Nie przekazano identyfikatora kategorii";
                ret = false;
            }
            else
            {
                ret = true;
            }
            return ret;
        }
        /// <summary>
        /// This runs on Conn and Trans, like the assign path.
        /// </summary>
        public bool UsunKategorieProdukt(Dane dane)
        {

            bool ret = false;

            subiekt_api.pro.Cecha lCecha = new subiekt_api.pro.Cecha();
            lCecha.Conn = (SqlConnection)Conn;
            lCecha.Transaction = (SqlTransaction)Trans;
            lCecha.IdCecha = dane.Id;
            lCecha.IdTowar = dane.Towar;

            // Usun works from the IdCecha and IdTowar taken from dane; on failure the helper's
            // ErrMsg is kept.
            if (lCecha.Usun())
            {
                ret = true;
            }
            else
            {
                ErrMsg = lCecha.ErrMsg;
                ret = false;
            }
            lCecha = null;
            return ret;
        }

        public int Check(Dane dane)
        {
            int IdKategoria = 0;
            if (dane.NowyAlgorytm)
            {
                // The SQL text comes from configuration key szukajCechy for dane.IdProgramu, with
                // KategoriaSklepowa filling {0} and IdUstawienia filling {1}.
                var query = string.Format(ConfigurationManager.GetWartosc(dane.IdProgramu, "szukajCechy"), dane.KategoriaSklepowa, dane.IdUstawienia);

                SqlCommand cmd = new SqlCommand(query, (SqlConnection)Conn);
                cmd.Transaction = (SqlTransaction)Trans;
                int val = 0;

                object ret = cmd.ExecuteScalar();
                // No row gives null, and a non-numeric or DBNull value fails TryParse, so each
                // leaves val at 0 and yields -1. A scalar of 17 returns 17.
                if (ret != null)
                {
                    int.TryParse(ret.ToString(), out val);
                }

                if (val > 0)
                {
                    IdKategoria = val;
                }
                else
                {
                    IdKategoria = -1;
                }
            }
            else
            {
                // Under the old algorithm, the id comes straight from Kategoria.GetId on the shop
                // category's string form, with no mapping to -1.
                subiekt_api.kat.Kategoria lKat = new subiekt_api.kat.Kategoria();
                lKat.Conn = (SqlConnection)Conn;
                lKat.Trans = (SqlTransaction)Trans;
                IdKategoria = lKat.GetId(dane.KategoriaSklepowa.ToString());

            }
            return IdKategoria;
        }

        /// <summary>
        /// This runs on Conn and Trans.
        /// </summary>
        public bool UsunCecha(int Cecha)
        {
            bool ret = false;

            subiekt_api.pro.Cecha lCecha = new subiekt_api.pro.Cecha();
            lCecha.Conn = (SqlConnection)Conn;
            lCecha.Transaction = (SqlTransaction)Trans;
            lCecha.IdCecha = Cecha;

            // The id is both set on lCecha and passed to UsunCeche; on failure the helper's ErrMsg
            // is copied.
            if (lCecha.UsunCeche(Cecha))
            {
                ret = true;
            }
            else
            {
                ErrMsg = lCecha.ErrMsg;
                ret = false;
            }
            lCecha = null;
            return ret;
        }
    }
}
