/*
 * Writes extra units of measure for products through a LINQ to SQL context that runs on the
 * connection and transaction the caller puts in Conn and Transaction. Dodaj adds a product and
 * unit pair with its conversion factor, or updates the factor if the pair exists. ZmienProdukt
 * sets tw_JMSprzInna and stores the unit as the product's tw_JednMiarySprz. Both methods catch
 * every exception, put its message in ErrMsg and return false, so callers check the bool and then
 * read ErrMsg.
 */
using System;
using System.Data.SqlClient;
using subiekt_api.Data;
using System.Linq;

namespace subiekt_api.pro
{
    public class DodatkowaJednostka
    {

        #region Pola prywatne
        #endregion

        #region Właściwości

        public SqlConnection Conn { get; set; }
        public SqlTransaction Transaction { get; set; }
        public string ErrMsg { get; set; }

        #endregion

        public bool Dodaj(int produkt, string jednostka,decimal przelicznik)
        {
            bool r = true;
            try
            {
                #region Kod metody

                using (var db = new dcSubiektDataContext(Conn))
                {
                    // Attaching the caller's transaction makes the query and SubmitChanges run
                    // inside it, so these writes commit or roll back with the caller's own work.
                    db.Transaction = Transaction;
                    if (db.tw_JednMiaries.Where(a => a.jm_IdTowar == produkt && a.jm_IdJednMiary == jednostka).Count() == 0)
                    {
                        // The new row's jm_Id comes from sys.Identity on the same connection and
                        // transaction; the context does not generate it.
                        var _towar = new subiekt_api.Data.tw_JednMiary() { jm_Id=sys.Identity("tw_JednMiary", Conn, Transaction), jm_IdTowar = produkt, jm_IdJednMiary = jednostka, jm_Przelicznik = przelicznik };
                        db.tw_JednMiaries.InsertOnSubmit(_towar);
                        db.SubmitChanges();
                    }
                    else
                    {
                        // Take(1) before Single means a pair stored more than once does not throw,
                        // and only the first row returned is updated; product 5 with "kg" already
                        // present just gets its factor set to, say, 1000.
                        var _tw_JednMiary = db.tw_JednMiaries.Where(a => a.jm_IdTowar == produkt && a.jm_IdJednMiary == jednostka).Take(1).Single();
                        _tw_JednMiary.jm_Przelicznik = przelicznik;
                        db.SubmitChanges();
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                // The method returns false after an exception and ErrMsg holds the reason.
                ErrMsg = ex.Message;
                r = false;
            }

            return r;
        }

        public bool ZmienProdukt(int produkt, string jednostka)
        {
            bool r = true;
            try
            {
                #region Kod metody

                using (var db = new dcSubiektDataContext(Conn))
                {
                    db.Transaction = Transaction;
                    // Single throws when no product has this id; that lands in the catch, which
                    // sets ErrMsg and returns false.
                    var _towar = db.tw__Towars.Where(a => a.tw_Id == produkt).Single();
                    _towar.tw_JMSprzInna = true;
                    _towar.tw_JednMiarySprz = jednostka;
                    db.SubmitChanges();
                }

                #endregion
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                r = false;
            }

            return r;
        }

    }
}
