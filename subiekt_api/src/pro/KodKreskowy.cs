/*
 * Adds a barcode to a product through a LINQ to SQL context bound to the caller's Conn and
 * Transaction. It writes a tw_KodKreskowy row only when that product and code pair is not there
 * yet, with kk_Id taken from sys.Identity.
 */
using System;
using System.Data.SqlClient;
using subiekt_api.Data;
using System.Linq;

namespace subiekt_api.pro
{
    public class KodKreskowy
    {

        #region Pola prywatne
        #endregion

        #region Właściwości

        public SqlConnection Conn { get; set; }
        public SqlTransaction Transaction { get; set; }
        public string ErrMsg { get; set; }

        #endregion

        public bool Dodaj(int produkt, string KodKreskowy)
        {
            bool r = true;
            try
            {
                #region Kod metody

                using (var db = new dcSubiektDataContext(Conn))
                {
                    db.Transaction = Transaction;
                    // An existing pair is left untouched and nothing is written, so two calls with
                    // the same code add one row.
                    if (db.tw_KodKreskowies.Where(a => a.kk_IdTowar == produkt && a.kk_Kod == KodKreskowy).Count() == 0)
                    {
                        var _towar = new subiekt_api.Data.tw_KodKreskowy() { kk_Id= sys.Identity("tw_KodKreskowy", Conn, Transaction), kk_IdTowar = produkt, kk_Kod = KodKreskowy};
                        db.tw_KodKreskowies.InsertOnSubmit(_towar);
                        db.SubmitChanges();
                    }
                   
                }

                #endregion
            }
            catch (Exception ex)
            {
                // The exception message is kept in ErrMsg for the caller to read.
                ErrMsg = ex.Message;
            }

            return r;
        }

    }
}
