/*
 * Loads payments from the ERP query stored under "platnosci", with Days passed as @p0. Each row is
 * posted to the shop's "platnosci" endpoint, and each sent document is recorded in
 * eksport_platnosci for the current setting. NotSent connects the two steps: it adds a condition
 * that ekpl_Data is null, and that is the column Wyslij sets after a successful post.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using subiekt2sklep.model;

namespace subiekt2sklep.Formatki.Subiekt
{
    /// <summary>
    /// Płatności (należności) z ERP do sklepu z ostatnich Days dni (zapytanie ERP "platnosci"); z NotSent tylko te,
    /// których jeszcze nie wysłano. Wysłaną płatność zapisuje w tabeli eksport_platnosci bazy programu.
    /// </summary>
    public class s_platnosci : EksportDoSklepu
    {
        public int Days { get; set; }
        public bool NotSent { get; set; }

        public s_platnosci() : base("Płatności do sklepu")
        {
        }

        protected override DataTable Wczytaj()
        {
            string zapytanie = lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "platnosci");
            // The NotSent condition goes in only where the stored query has a {0} placeholder.
            // Without one, NotSent has no effect.
            if (zapytanie.Contains("{0}"))
                zapytanie = string.Format(zapytanie, NotSent ? " and ekpl.ekpl_Data is null" : string.Empty);
            return Zapytanie(zapytanie, new SqlParameter("@p0", Days));
        }

        protected override bool Wyslij(DataRow wiersz, Sklep sklep)
        {
            // Every column is sent under its own name, with DBNull turned into null, so the
            // payload follows whatever columns the query returns.
            var platnosc = wiersz.Table.Columns.Cast<DataColumn>().ToDictionary(k => k.ColumnName, k => wiersz[k] == DBNull.Value ? null : wiersz[k]);
            if (!sklep.Post("platnosci", platnosc))
            {
                Blad(string.Format("Płatność {0}: {1}", wiersz["Id"], sklep.ErrMsg));
                return false;
            }
            // Without a non-null Dokument the payment still counts as sent, but nothing is written
            // to eksport_platnosci.
            if (wiersz.Table.Columns.Contains("Dokument") && wiersz["Dokument"] != DBNull.Value)
            {
                int dokument = Convert.ToInt32(wiersz["Dokument"]);
                using (var db = new ralrotro(ConnStrEmo))
                {
                    // There is one record per document and setting: an existing one is updated,
                    // otherwise a new one is added. Sending again only moves ekpl_Data to the
                    // current time.
                    var zapis = db.eksport_platnosci.FirstOrDefault(x => x.ekpl_Id == dokument && x.ekpl_Sklep == IdUstawienia);
                    if (zapis == null)
                        db.eksport_platnosci.Add(zapis = new eksport_platnosci { ekpl_Id = dokument, ekpl_Sklep = IdUstawienia });
                    zapis.ekpl_Eksport = true;
                    zapis.ekpl_Data = DateTime.Now;
                    db.SaveChanges();
                }
            }
            return true;
        }
    }
}
