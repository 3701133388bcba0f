/*
 * Sets the phone number on an existing contact row chosen by Tel_idadresu, within the caller's
 * transaction.
 */
using System.Linq;

namespace erp_api.wapro.kontrahenci {
    public class telefon: subiekt_api.kontr.Telefon {
        private System.Data.SqlClient.SqlConnection conn; // polaczenie
        private System.Data.SqlClient.SqlTransaction trans; // transakcja
        public telefon(System.Data.SqlClient.SqlConnection conn, System.Data.SqlClient.SqlTransaction trans) {
            this.conn = conn;
            this.trans = trans;
        }

        public override bool Dodaj() {
            bool ok = false;
            try {
                using (WaproDataContext db = new WaproDataContext(conn)) {
                    db.Transaction = trans;
                    // Single throws when no contact or several contacts have this id. That is
                    // caught, so nothing changes and false is returned.
                    KONTAKT kontakt = db.KONTAKTs.Single(k => k.ID_KONTAKTU == Tel_idadresu);
                    kontakt.TEL = Tel_numer;
                    db.SubmitChanges();
                    // Success is set only after SubmitChanges has returned.
                    ok = true;
                }
            } catch {
                ok = false;
            }
            return ok;
        }

    }
}
