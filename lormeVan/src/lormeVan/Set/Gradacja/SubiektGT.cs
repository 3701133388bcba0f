/*
 * Clears data in bulk through the subiekt_api Cecha and Kategoria helpers, running each on the
 * caller's connection and transaction held in Conn and Trans, which must contain a SqlConnection
 * and a SqlTransaction before any call.
 */
using subiekt_api.pro;
using System.Data.SqlClient;

namespace lormeVan.Set.Gradacja
{
    public class SubiektGT : iGradacja
    {
        public string ErrMsg { get; set; }
        public object Conn { get; set; }

        public object Trans { get; set; }
        public bool UsunMasowoProdukty(string Nazwa)
        {
            // ErrMsg is reset on each call and takes the helper's ErrMsg only when the helper
            // reports failure; the returned bool mirrors that result.
            ErrMsg = string.Empty;
            bool ret = true;

            subiekt_api.pro.Cecha lCecha = new subiekt_api.pro.Cecha();
            lCecha.Conn = (SqlConnection)Conn;
            lCecha.Transaction =(SqlTransaction)Trans;

            if (!lCecha.UsunMasowo(Nazwa))
            {
                ErrMsg = lCecha.ErrMsg;
                ret = false;
            }

            lCecha = null;
            return ret;
        }

        public bool UsunMasowoCechy(string Nazwa)
        {
            ErrMsg = string.Empty;
            bool ret = true;

            subiekt_api.kat.Kategoria lKat = new subiekt_api.kat.Kategoria();
            lKat.Conn = (SqlConnection)Conn;
            lKat.Trans = (SqlTransaction)Trans;

            if (!lKat.UsunMasowo("Gradacja"))
            {
                ErrMsg = lKat.ErrMsg;
                ret = false;
            }

            lKat = null;
            return ret;
        }
    }
}
