/*
 * Holds one delivery record's keys and dates and, at or above a database version threshold,
 * inserts it into the DOSTAWA table inside a caller-supplied connection and transaction. The
 * caller sets the properties, then calls WybierzAkcje, which forwards to Dodaj only in Dodaj mode.
 * Dodaj skips the insert when a row with the same four IDs already exists, and otherwise takes a
 * new ID from GetLicznik. Both methods open their own WaproDataContext on the shared conn and
 * attach trans, so the counter query sees rows written earlier in the same transaction.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

namespace erp_api.wapro.dokumenty.zamowienia
{
    public class dostawa
    {
        /// <summary>
        /// Supplied by the caller and reused by every context this class creates; nothing here
        /// commits or rolls back the transaction.
        /// </summary>
        private SqlConnection conn;
        private SqlTransaction trans;

        /// <summary>
        /// Not read by Dodaj: the inserted row gets its ID from GetLicznik whatever is set here.
        /// </summary>
        private decimal idDostawy;
        private decimal idMiejscaDostawy; 
        private decimal idDokMagazynowego;     
        private decimal idZamowienia;
        private decimal idFormyDostawy;
        /// <summary>
        /// Dates, time and the received flag are plain integers copied unchanged into the row; they
        /// stay 0 unless set.
        /// </summary>
        private int dataPlanowana;
        private int dataOdbioru;        
        private int godzinaOdbioru;
        private int odebrano;

        /// <summary>
        /// ID_DOSTAWY
        /// </summary>
        public decimal IdDostawy
        {
            get { return idDostawy; }
            set { idDostawy = value; }
        }

        /// <summary>
        /// ID_MIEJSCA_DOSTAWY
        /// WYMAGANO
        /// </summary>
        public decimal IdMiejscaDostawy
        {
            get { return idMiejscaDostawy; }
            set { idMiejscaDostawy = value; }
        }

        /// <summary>
        /// ID_DOK_MAGAZYNOWEGO
        /// WYMAGANO
        /// </summary>
        public decimal IdDokMagazynowego
        {
            get { return idDokMagazynowego; }
            set { idDokMagazynowego = value; }
        }

        /// <summary>
        /// ID_ZAMOWIENIA
        /// WYMAGANO
        /// </summary>        
        public decimal IdZamowienia
        {
            get { return idZamowienia; }
            set { idZamowienia = value; }
        }

        /// <summary>
        /// ID_FORMY_DOSTAWY
        /// WYMAGANO        
        /// </summary>
        public decimal IdFormyDostawy
        {
            get { return idFormyDostawy; }
            set { idFormyDostawy = value; }
        }

        /// <summary>
        /// DATA_PLANOWANA
        /// DEFAULT 0        
        /// </summary>
        public int DataPlanowana
        {
            get { return dataPlanowana; }
            set { dataPlanowana = value; }
        }

        /// <summary>
        /// DATA_ODBIORU
        /// DEFAULT 0
        /// </summary>
        public int DataOdbioru
        {
            get { return dataOdbioru; }
            set { dataOdbioru = value; }
        }

        /// <summary>
        /// GODZINA_ODBIORU
        /// DEFAULT 0
        /// </summary>
        public int GodzinaOdbioru
        {
            get { return godzinaOdbioru; }
            set { godzinaOdbioru = value; }
        }

        /// <summary>
        /// ODEBRANO
        /// DEFAULT 0
        /// </summary>
        public int Odebrano
        {
            get { return odebrano; }
            set { odebrano = value; }
        }        

        public dostawa(SqlConnection conn, SqlTransaction trans)
        {            
            this.conn = conn;
            this.trans = trans;
        }

        /// <summary>
        /// Metoda wybiera funkcję w zależności od wersji
        /// </summary>
        /// <param name="wersja"></param>
        /// <returns></returns>
        public bool WybierzAkcje(decimal wersja, TrybPracy trybPracy)
        {
            bool wynik = true;
            // Below version 16.7714 nothing is written and the result is still true, so a true
            // result does not mean a row was written.
            if (wersja >= 16.7714M)
            {
                // Only Dodaj has a case; Zmien, Usun and their aliases leave wynik true without
                // touching the database.
                switch (trybPracy)
                {
                    case TrybPracy.Dodaj:
                        wynik = this.Dodaj();
                        break;
                }
            }          
            else
            {
                wynik = true;
            }

            return wynik;
        }

        public bool Dodaj()
        {
            bool wynik = true;

            try
            {
                using (WaproDataContext context = new WaproDataContext(conn))
                {
                    context.Transaction = trans;

                    // Duplicate check on the four foreign keys; if a match exists nothing is
                    // inserted and Dodaj still returns true.
                    if (context.DOSTAWAs.Where(a => a.ID_DOK_MAGAZYNOWEGO == idDokMagazynowego && a.ID_MIEJSCA_DOSTAWY == idMiejscaDostawy && a.ID_ZAMOWIENIA == idZamowienia && a.ID_FORMY_DOSTAWY == idFormyDostawy).ToList().Count == 0)
                    {

                        // DATA_PLANOWANA and DATA_ODBIORU are taken from dataPlanowana and
                        // dataOdbioru.
                        DOSTAWA d = new DOSTAWA()
                        {
                            ID_DOSTAWY = GetLicznik(),
                            ID_DOK_MAGAZYNOWEGO = idDokMagazynowego,
                            ID_MIEJSCA_DOSTAWY = idMiejscaDostawy,
                            ID_ZAMOWIENIA = idZamowienia,
                            ID_FORMY_DOSTAWY = idFormyDostawy,
                            DATA_PLANOWANA = dataPlanowana,
                            DATA_ODBIORU = dataOdbioru,
                            GODZINA_ODBIORU = godzinaOdbioru,
                            ODEBRANO = (byte)odebrano,                                                        
                        };

                        context.DOSTAWAs.InsertOnSubmit(d);
                        // Writes within trans; any failure here or earlier is caught below and the
                        // caller only sees false.
                        context.SubmitChanges();
                    }
                }
            }
            catch (Exception)
            {
                wynik = false;
            }

            return wynik;
        }

        /// <summary>
        /// The next ID is the current maximum ID_DOSTAWY plus one, e.g. 41 when the highest is 40.
        /// </summary>
        public decimal GetLicznik()
        {
            decimal id;

            try
            {
                using (WaproDataContext context = new WaproDataContext(conn))
                {
                    context.Transaction = trans;

                    id = context.DOSTAWAs.Max(a => a.ID_DOSTAWY) + 1;
                }
            }
            catch (Exception)
            {
                // Any exception from the query yields 1, the value used when no maximum can be
                // read.
                id = 1;
            }

            return id;
        }
    }
}
