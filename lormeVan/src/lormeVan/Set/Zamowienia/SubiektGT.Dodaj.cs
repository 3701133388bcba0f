/*
 * Creates or removes orders and checks whether an existing document may still be updated. Dodaj is
 * the entry point: it sends a removal request to RemoveOrder and anything else to MakeOrder. It
 * then turns the outcome into a bool, an ErrMsg text and an EventID code, which callers read
 * afterwards. RemoveOrder does its COM work on a separate STA thread and waits for it. IsCompleted
 * and the personnel lookup query the database through the shared Conn/Trans or a connection
 * string.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using subiekt = subiekt_api;

namespace lormeVan.Set.Zamowienia
{
    public partial class SubiektGT : IZamowienia, IDisposable
    {
        /// <summary>
        /// Builds the warehouse order. Without a configured order it returns only the default
        /// warehouse. Otherwise the inner join drops ids that have no order entry, the result is
        /// sorted by Order, and the default warehouse is excluded. For example, ids {1,2,3}, order
        /// {3→1, 1→2} and default 1 give {3}. The query is deferred and runs only when the caller
        /// enumerates it.
        /// </summary>
        private IEnumerable<int> PrzygotujMagazynyKolejnosc(IEnumerable<int> magazynyId, int domyslnyMagazyn)
        {
            if (KolejnoscMagazynow == null)
            {
                return new List<int> { domyslnyMagazyn };
            }

            var magazynyKolejnosc = magazynyId
                .Join(KolejnoscMagazynow, magId => magId, magOrder => magOrder.Magazyn, (magId, magOrder) => new { MagazynId = magId, Kolejnosc = magOrder.Order })
                .OrderBy(x => x.Kolejnosc)
                .Select(x => x.MagazynId)
                .Where(x => x != domyslnyMagazyn);

            return magazynyKolejnosc;
        }

        public bool IsCompleted(int ID, string Numer)
        {
            bool zwrot = false;
            subiekt.dok.dokument dokument = new subiekt_api.dok.dokument();
            dokument.Conn = (SqlConnection)Conn;
            dokument.Trans = (SqlTransaction)Trans;
            // Both status reads come before the existence check, so they run even for a missing
            // ID.
            int statusid = dokument.SprawdzStatus(ID);
            int statusexists = dokument.SprawdzStatusEx(ID);
            if (dokument.Exists(ID) > 0)
            {
                // True means the update is blocked: the status is neither 6 nor 7, or the extended
                // status check found a row. A document that does not exist always yields false.
                if ((statusid != 6 & statusid != 7) || statusexists > 0)
                {
                    zwrot = true;
                    ErrMsg = "Aktualizacja dokumentu: Status dokumentu nie pozwala na aktualizację. Dokument: " + Numer;
                    EventID = 1;
                }
            }
            return zwrot;
        }

        public bool Dodaj(Dane dane, Kontrahent.Adres adrDostawy)
        {
            ErrMsg = string.Empty;
            bool zwrot = true;
            // When removal fails, EventID 28 (order not found, set inside RemoveOrder) is kept.
            // Any other failure becomes 8.
            if (dane.RemoveOrder)
            {
                zwrot = RemoveOrder(dane, adrDostawy);
                dane.IsUpdateShopStatus = true;
                if (zwrot)
                {
                    EventID = 7;
                }
                else
                {
                    if (EventID != 28)
                    {
                        EventID = 8;
                    }
                }
            }
            else
            {
                zwrot = MakeOrder(dane, adrDostawy);
                // This applies only when MakeOrder left EventID at 0. It reports failure with
                // EventID 27 even if MakeOrder returned true, and in that case no RW step runs.
                if (dane.WithoutStockOnWarehouse && !dane.Kompletacja && EventID == 0)
                {
                    EventID = 27;
                    ErrMsg = string.Format("Zamówienie: *{0}* . Włączono blokadę importu zamówień z powodu braku towaru.", dane.NrShop);
                    zwrot = false;
                }
                else
                {
                    // The RW step runs only after a successful MakeOrder. It also clears
                    // IsUpdateShopStatus.
                    if (dane.MakeRW & zwrot)
                    {
                        zwrot = AddRW(dane.Id, dane.NrPelnyOryg);
                        dane.IsUpdateShopStatus = false;
                        if (zwrot)
                        {
                            EventID = 9;
                        }
                        else
                        {
                            EventID = 10;
                        }
                    }
                }
            }
            return zwrot;
        }

        private bool RemoveOrder(Dane dane, Kontrahent.Adres adrDostawy)
        {
            ErrMsg = string.Empty;
            bool zwrot = true;
            // The thread is set to STA before Start because the COM objects are used inside it.
            // Join makes the captured zwrot and ErrMsg writes complete before they are read.
            Thread t = new Thread(delegate ()
            {
                InsERT.Subiekt GT = null;
                try
                {
                    GT = SetConnection();
                    if (GT != null)
                    {
                        GT.MagazynId = dane.Magazyn;
                        InsERT.SuDokument dok = GT.SuDokumentyManager.Wczytaj(dane.Id);
                        // If the document is not found, EventID 28 is set. Control then reaches
                        // the else branch below, which keeps zwrot false and replaces ErrMsg,
                        // while EventID stays 28.
                        if (dok == null)
                        {
                            zwrot = false;
                            EventID = 28;
                            ErrMsg = string.Format("Błąd przy usuwaniu zamówienia *{0}*. Opis:  Nie znaleziono zamówienia do usunięcia.", dane.NrPelnyOryg);
                        }
                        if (dane.Id > 0)
                        {
                            dok = GT.SuDokumentyManager.Wczytaj(dane.Id);
                        }
                        if (dane.Id > 0 && dok != null)
                        {
                            // A cancelled order is kept and marked cancelled. Any other order is
                            // deleted.
                            if (dane.Anulowany)
                            {
                                dok.StatusDokumentu = InsERT.SubiektDokumentStatusEnum.gtaSubiektDokumentStatusAnulowany;
                                dok.Zapisz();
                            }
                            else
                            {
                                dok.Usun(false);
                            }
                        }
                        else
                        {
                            zwrot = false;
                            ErrMsg = string.Format("Błąd przy usuwaniu zamówienia *{0}* z bazy Subiekta GT. Opis: Prawdopodobnie zamówienie zostało usunięte z bazy danych.", dane.Id);
                        }
                        GT.Zakoncz();
                    }
                    else
                    {
                        zwrot = false;
                        // This wraps the ErrMsg left by SetConnection, so its text survives in the
                        // message.
                        ErrMsg = string.Format("Błąd przy usuwaniu zamówienia *{0}* z bazy Subiekta GT. Opis brak połączenia ze Sferą. Opis: {1}", dane.Id, ErrMsg);
                    }
                }
                catch (Exception e)
                {
                    ErrMsg = string.Format("Błąd przy usuwaniu zamówienia *{0}*. Opis: {1}.", dane.NrPelnyOryg, e.Message);
                    zwrot = false;
                }
                // This sits outside the try/catch, so the COM object is released after both
                // success and a caught exception.
                if (GT != null)
                {
                    Marshal.ReleaseComObject(GT);
                }
            });

            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();

            return zwrot;
        }

        private bool AddRW(int Id, string numer)
        {
            ErrMsg = "Funckjonalność nie została zaimplemetowana";
            return false;
        }

        /// <summary>
        /// Returns the id of an active user whose "first last" or "last first" name equals
        /// userName. FirstOrDefault yields 0 when there is no row, and 0 maps to null. With several
        /// matches, the first row returned is taken, because the query has no ORDER BY.
        /// </summary>
        int? znajdzPersonelId(string userName, SqlConnection _conn)
        {
            int? persId = null;
            try
            {
                using (bralaVik.model.modelRegistry model_reg = new bralaVik.model.modelRegistry(_conn.ConnectionString))
                {
                    string sqlQuery = "SELECT uz_Id FROM pd_Uzytkownik Where uz_Status = 1 and (CONCAT(uz_Imie, ' ', uz_Nazwisko)=@p0 or CONCAT(uz_Nazwisko, ' ', uz_Imie)=@p0)";
                    int personel_id = model_reg.Database.SqlQuery<int>(sqlQuery, userName).FirstOrDefault();
                    if (personel_id > 0)
                        persId = personel_id;
                }
            }
            catch
            {
                // Any failure in the lookup, including connection errors, is reported as no match.
                persId = null;
            }
            return persId;
        }
    }
}
