/*
 * Inserts one delivery-method row through a LINQ data context that uses the caller's connection
 * and transaction, then copies the row's id back into IdFormyDostawy. WybierzAkcje chooses what to
 * do from the program version and the work mode, and only adding is wired. Dodaj reports any
 * exception as false.
 */
using System;

namespace erp_api.wapro.dokumenty
{
    public class formaDostawy
    {
        private System.Data.SqlClient.SqlConnection conn; // polaczenie
        private System.Data.SqlClient.SqlTransaction trans; // transakcja
        private Decimal idFormyDostawy;
        public Decimal IdFormyDostawy { get => idFormyDostawy; set => idFormyDostawy = value; }

        private Decimal idFirmy;
        public Decimal IdFirmy { get => idFirmy; set => idFirmy = value; }

        private String nazwa;
        public String Nazwa { get => nazwa; set => nazwa = value; }
        private String typDostawy;
        public String TypDostawy { get => typDostawy; set => typDostawy = value; }

        private Int32 systemowa;
        public Int32 Systemowa { get => systemowa; set => systemowa = value; }

        public formaDostawy(System.Data.SqlClient.SqlConnection conn, System.Data.SqlClient.SqlTransaction trans) {
            this.conn = conn;
            this.trans = trans;
        }

        public bool WybierzAkcje(Decimal wersja, TrybPracy trybPracy) {
            bool ok = true;
            // Below version 16.7714 nothing is written and true is returned. For example, wersja
            // 16.77 gives true with no insert. Any mode other than Dodawanie also returns true
            // without doing anything.
            if (wersja >= 16.7714M) {
                switch (trybPracy)
                {
                    case TrybPracy.Dodawanie: ok = Dodaj(); break;
                    default: break;
                }
            } else {
                ok = true;
            }
            return ok;
        }

        public bool Dodaj()
        {
            bool ok = true;
            try
            {
                using (WaproDataContext db = new WaproDataContext(conn))
                {
                    // Enlisting in the caller's transaction makes the insert commit or roll back
                    // with the caller's other work.
                    db.Transaction = trans;
                    // Systemowa is narrowed to byte, so it must lie between 0 and 255 to be stored
                    // as given.
                    FORMA_DOSTAWY formaDostawy = new FORMA_DOSTAWY {
                        ID_FIRMY = idFirmy, NAZWA = nazwa, SYSTEMOWA = (byte)systemowa
                    };
                    db.FORMA_DOSTAWies.InsertOnSubmit(formaDostawy);
                    db.SubmitChanges();
                    // The id is read from the entity after SubmitChanges, so the caller can read
                    // it through IdFormyDostawy.
                    idFormyDostawy = formaDostawy.ID_FORMY_DOSTAWY;
                }
            } catch
            {
                // Any failure, in the insert or in opening the context, ends as false.
                ok = false;
            }
            return ok;
        }
    }
}
