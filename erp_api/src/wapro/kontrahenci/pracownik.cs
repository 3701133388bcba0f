using System;

namespace erp_api.wapro.kontrahenci {
    /// <summary>
    /// Adds a contact person to the customer given by Pk_khId, using the caller's connection and
    /// transaction; Pk_IdFirmy is not written to the row.
    /// </summary>
    public class pracownik: subiekt_api.kontr.Pracownik {

        private System.Data.SqlClient.SqlConnection conn; // polaczenie
        private System.Data.SqlClient.SqlTransaction trans; // transakcja
        private Decimal pk_IdFirmy;
        public Decimal Pk_IdFirmy {
            get { return pk_IdFirmy; }
            set { pk_IdFirmy = value; } }

        public pracownik(System.Data.SqlClient.SqlConnection conn, System.Data.SqlClient.SqlTransaction trans) {
            this.conn = conn;
            this.trans = trans;
        }

        public override bool Dodaj() {
            bool ok = true;
            try {
                using (WaproDataContext db = new WaproDataContext(conn)) {
                    db.Transaction = trans;
                    // ANSI_WARNINGS is switched off for the insert, so an over-long value is cut
                    // to fit rather than raising an error. The ON in the finally block restores it
                    // even when the insert throws.
                    db.ExecuteCommand("SET ANSI_WARNINGS OFF");
                    try
                    {
                    KONTAKT kontakt = new KONTAKT {
                        ID_KONTAKTU = Pk_Id, ID_KONTRAHENTA = Pk_khId, IMIE = Pk_Imie, NAZWISKO = Pk_Nazwisko,
                        TEL = Pk_Telefon, TEL_KOM = Pk_TelKomorka, E_MAIL = Pk_EMail, DOMYSLNY = 0
                    };
                    db.KONTAKTs.InsertOnSubmit(kontakt);
                    db.SubmitChanges();
                    }
                    finally
                    {
                        db.ExecuteCommand("SET ANSI_WARNINGS ON");
                    }
                }
            } catch {
                // Any exception gives false; the caller's transaction is neither committed nor
                // rolled back here.
                ok = false;
            }
            return ok;
        }

    }
}
