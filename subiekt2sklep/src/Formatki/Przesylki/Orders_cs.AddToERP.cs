/*
 * Supports the parcel window with the constructor that stores connection settings, the window's
 * public options, and static helpers that scale a product photo, normalise a delivery address and
 * write tracking numbers into ERP documents. AddToERP opens one ERP connection and then handles
 * each order in its own transaction: first the tracking number is saved, then the flag when one is
 * requested. A commit is followed by Zapisano, which updates the program database through
 * connStrEmo. A failure rolls back only that order and records a message on it. Results travel
 * back on the same order objects that were passed in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using bralaVik.Helpers;
using lormeVan.Set.Connection;
using lormeVan.Set.Zamowienia;
using subiekt2sklep.model;
using Telerik.WinControls.UI;
using valroDex.Connection.Configuration;
using Z.EntityFramework.Extensions;

namespace subiekt2sklep.Formatki.Przesylki
{
    public partial class Orders_cs : RadForm
    {
        /// <summary>
        /// These readonly fields are set only in the constructor below and cannot change
        /// afterwards.
        /// </summary>
        private readonly string ConnStr;
        private readonly string ConnStrEmo;
        private readonly string ErpDatabase;
        private readonly IDbConnectionConfigurationParameters ConfigParams;
        private readonly string UrlAPI;
        private readonly bool OnlyOneConnection;

        /// <summary>
        /// Okno przesyłek dokumentów ERP otwierane z menu: baza ERP (connStr), baza programu
        /// (connStrEmo), nazwa bazy ERP, ustawienia połączenia i adres WebAPI dla zapisu w ERP.
        /// </summary>
        public Orders_cs(string connStr, string connStrEmo, string erpDatabase, IDbConnectionConfigurationParameters configParams, string urlAPI, bool onlyOneConnection)
            : this()
        {
            // The constructor chains to the parameterless constructor first, so these assignments
            // run after whatever it sets up.
            ConnStr = connStr;
            ConnStrEmo = connStrEmo;
            ErpDatabase = erpDatabase;
            ConfigParams = configParams;
            UrlAPI = urlAPI;
            OnlyOneConnection = onlyOneConnection;
        }

        /// <summary>
        /// Starts as an empty list, so callers can add IDs without a null check.
        /// </summary>
        public List<int> OrderIDs { get; set; } = new List<int>();
        public bool AdresDostawyzKontrahenta { get; set; }
        public Guid? EmoUserID { get; set; }
        public int MyFlagId { get; set; }
        public string UserPrinter { get; set; }
        public int UserTypePrinter { get; set; }
        public bool UserIsAddressEditable { get; set; }
        public int Days { get; set; }
        public string EmoAppVersion { get; set; }
        public string EmoProgramName { get; set; }
        public bool IsCheckFileBWS { get; set; }
        public string PolePaczki { get; set; }
        public string PoleSpedytor { get; set; }
        public string QueryCreatingParcel { get; set; }
        public string QueryDeliveryAddress { get; set; }
        public string QueryFlag { get; set; }
        public string QueryPakowanieItem { get; set; }
        public string QueryPakowanieItemField { get; set; }
        public string QueryPakowanieItemJoin { get; set; }
        public string QueryPakowanieLocation { get; set; }
        public string QueryPakowanieLocationJoin { get; set; }
        /// <summary>
        /// Like OrderIDs, starts as an empty list rather than null.
        /// </summary>
        public List<int> Settings { get; set; } = new List<int>();
        public string UserBSW { get; set; }
        public int UserID { get; set; }

        /// <summary>Ustawienia przesyłek programu (to samo co uDelivery).</summary>
        public bralaVik.Rejestry.Helpers.Delivery uDeliveryMain
        {
            // Reads and writes the uDelivery field directly, so setting this property replaces
            // uDelivery itself.
            get => uDelivery;
            set => uDelivery = value;
        }

        /// <summary>
        /// Miniatura zdjęcia towaru (bok size pikseli, proporcje zachowane); null, gdy nie ma
        /// zdjęcia albo nie da się go odczytać.
        /// </summary>
        public static Image CreateThumbnail(byte[] image, int size)
        {
            // Returns null before any decoding when there are no bytes or the requested size is
            // not positive.
            if (image == null || image.Length == 0 || size <= 0)
            {
                return null;
            }
            // Any decoding or drawing failure, for example bytes that are not an image, is caught
            // below and yields null.
            try
            {
                using (var ms = new System.IO.MemoryStream(image))
                using (Image src = Image.FromStream(ms))
                {
                    // Uses the smaller of the two ratios so that both sides fit within size;
                    // decimal avoids integer division. Example: 400x200 at size 100 gives
                    // min(0.25, 0.5) = 0.25, which produces 100x50.
                    decimal skala = Math.Min((decimal)size / src.Width, (decimal)size / src.Height);
                    // Math.Max keeps each side at least one pixel. Example: 1000x5 at size 100
                    // gives skala 0.1, and a height of 0.5 would truncate to 0, so 1 is used.
                    int w = Math.Max(1, (int)(src.Width * skala));
                    int h = Math.Max(1, (int)(src.Height * skala));
                    // Returns a new Bitmap drawn from src, so it stays usable after the stream and
                    // the source image are disposed.
                    return new Bitmap(src, w, h);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Adres odbiorcy do listu przewozowego z miejsca dostawy ERP: ulica, numer domu i lokalu,
        /// kod i miejscowość; gdy miejsce ich nie ma, są brane z linii adresu (Linia2/Linia3).
        /// </summary>
        public static UniversalControl.MiejsceDostawy PrepereAddress(UniversalControl.MiejsceDostawy sprzedawca, EventLogHelper evLog)
        {
            try
            {
                // Every part starts empty, so parts that cannot be found come out as empty strings
                // rather than null.
                string street = string.Empty;
                string postalCode = string.Empty;
                string city = string.Empty;
                string company = string.Empty;
                string number = string.Empty;
                string flatNumber = string.Empty;
                company = sprzedawca.Nazwa;
                // House and flat numbers are taken only together with a street; without a street
                // they are filled from Linia2 further down.
                if (!string.IsNullOrEmpty(sprzedawca.Ulica))
                {
                    street = sprzedawca.Ulica;
                    if (!string.IsNullOrEmpty(sprzedawca.NrDomu))
                    {
                        number = sprzedawca.NrDomu;
                    }
                    if (!string.IsNullOrEmpty(sprzedawca.NrLokalu))
                    {
                        flatNumber = sprzedawca.NrLokalu;
                    }
                }
                if (!string.IsNullOrEmpty(sprzedawca.KodPocztowy))
                {
                    postalCode = sprzedawca.KodPocztowy;
                }
                if (!string.IsNullOrEmpty(sprzedawca.Miejscowosc))
                {
                    city = sprzedawca.Miejscowosc;
                }
                // The line fallback runs only when there is no city. It then overwrites any postal
                // code already taken from KodPocztowy.
                if (string.IsNullOrEmpty(city))
                {
                    // Linia3 is tried before Linia2.
                    if (!string.IsNullOrEmpty(sprzedawca.Linia3))
                    {
                        string[] split = sprzedawca.Linia3.Split(' ');
                        if (split.Length > 0)
                        {
                            // Takes the first word as the postal code. Example: Linia3 "00-001
                            // Warszawa Polska" with Kraj "Polska" gives postalCode "00-001" and
                            // city "Warszawa".
                            postalCode = split[0];
                            if (!string.IsNullOrWhiteSpace(postalCode))
                            {
                                // This changes Linia3 on the passed-in object itself, and the
                                // stripped text is what later goes into the result's Linia3.
                                // Replace removes every occurrence of the code, not just the
                                // first.
                                sprzedawca.Linia3 = sprzedawca.Linia3.Replace(postalCode, "");
                            }
                            // Removes Kraj when it is set, and also the literal "Polska" whatever
                            // Kraj holds, before trimming.
                            city = (string.IsNullOrEmpty(sprzedawca.Kraj) ? sprzedawca.Linia3 : sprzedawca.Linia3.Replace(sprzedawca.Kraj, ""))
                                .Replace("Polska", "")
                                .Trim();
                        }
                    }
                    else if (!string.IsNullOrEmpty(sprzedawca.Linia2))
                    {
                        string[] split = sprzedawca.Linia2.Split(' ');
                        if (split.Length > 0)
                        {
                            postalCode = split[0];
                            // Unlike the Linia3 branch, this works on copies, so Linia2 is left
                            // unchanged, and only Kraj is removed, not "Polska". Example: "00-001
                            // Kraków" gives city "Kraków".
                            city = (string.IsNullOrEmpty(sprzedawca.Kraj) ? sprzedawca.Linia2.Replace(postalCode, "") : sprzedawca.Linia2.Replace(postalCode, "")
                                .Replace(sprzedawca.Kraj, ""))
                                .Trim();
                        }
                    }
                }
                // When there is no street field, the first word of Linia2 becomes the street and
                // the rest becomes the number. Example: "Polna 5/3" gives street "Polna" and
                // number "5/3".
                if (string.IsNullOrEmpty(street))
                {
                    // If Linia1 or Linia2 is null on this path, the exception is caught below and
                    // the input is returned unparsed.
                    if (string.IsNullOrEmpty(sprzedawca.Nazwa) || sprzedawca.Nazwa.Trim().ToLower() == sprzedawca.Linia1.ToLower().Trim())
                    {
                        string[] split = sprzedawca.Linia2.Split(' ');
                        if (split.Length > 0)
                        {
                            street = split[0];
                            number = sprzedawca.Linia2.Replace(street, "")
                                .Trim();
                        }
                    }
                    else
                    {
                        company = sprzedawca.Nazwa;
                        string[] split = sprzedawca.Linia2.Split(' ');
                        if (split.Length > 0)
                        {
                            street = split[0];
                            number = sprzedawca.Linia2.Replace(street, "")
                                .Trim();
                        }
                    }
                }
                // Builds a new object. Id, Kraj and the address lines are copied as they stand
                // after the edits above.
                return new UniversalControl.MiejsceDostawy
                {
                    Id = sprzedawca.Id,
                    Nazwa = company,
                    Ulica = street,
                    NrDomu = number,
                    NrLokalu = flatNumber,
                    KodPocztowy = postalCode,
                    Miejscowosc = city,
                    Kraj = sprzedawca.Kraj,
                    Linia1 = sprzedawca.Linia1,
                    Linia2 = sprzedawca.Linia2,
                    Linia3 = sprzedawca.Linia3,
                    LiniaCalosc = sprzedawca.LiniaCalosc
                };
            }
            catch (Exception ex)
            {
                evLog?.WriteEntry("Nie udało się przygotować adresu dostawy: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                // On failure the caller gets back the input object, possibly with Linia3 already
                // stripped.
                return sprzedawca;
            }
        }

        /// <summary>
        /// Dopisuje do dokumentów ERP (Id zamówień z lOrders) numer przesyłki (pola PolePaczki i
        /// PoleSpedytor) i flagę ChangeFlag, każdy dokument we własnej transakcji. Udany zapis
        /// ustawia IsOrderUpdate, zdejmuje z listu znacznik LaterAddToERP i trafia do historii;
        /// nieudany zostawia komunikat w Message. Zwraca zamówienia z wynikami.
        /// </summary>
        public static List<UniversalControl.Order> AddToERP(UniversalControl.InuputMakeShipping input, string connStrEmo)
        {
            // Starts at 1, so each report gives the number of orders handled so far, whether they
            // succeeded or failed.
            int progress = 1;
            // The factory picks the connection type by program id; the using block disposes the
            // connection after the last order.
            using (iConnection conn = lormeVan.Set.Fabryka.GetConn(input.IdProgramu))
            {
                // GUID is a fresh value on each call when OnlyOneConnection is set, and empty
                // otherwise.
                conn.Dane = new Wejcie
                {
                    AppConfig = input.AppConfig,
                    DefaultConfig = new DbConfigParametersDefault(),
                    IdUstawienia = input.IdUstawienia,
                    ErpDB = input.ERPDB,
                    ErrorLogCmd = input.ErrorCmdLog,
                    evLog = input.evLog,
                    UrlAPI = input.UrlAPI,
                    GUID = input.OnlyOneConnection ? Guid.NewGuid().ToString() : string.Empty
                };
                // If the connection cannot be opened, every order gets the same error message,
                // none is marked updated and no progress is reported.
                if (!conn.Open())
                {
                    foreach (UniversalControl.Order item in input.lOrders)
                    {
                        item.Message = "Brak połączenia z ERP: " + conn.ErrMsg;
                    }
                    input.evLog?.WriteEntry("Zapis przesyłek w ERP: brak połączenia: " + conn.ErrMsg, System.Diagnostics.EventLogEntryType.Error);
                    return input.lOrders;
                }
                // A transaction per order means one failure rolls back only that document;
                // documents committed earlier stay saved.
                foreach (UniversalControl.Order item in input.lOrders)
                {
                    // A new ImportDokumentu for each order makes the ErrMsg read on failure belong
                    // to that order alone.
                    ImportDokumentu import = new ImportDokumentu();
                    conn.BeginTransaction();
                    bool ok = import.ZmienNumerPrzesylki(conn, new emo.SharedCode.webAPI.Order.Dokumenty.SetPaczka
                    {
                        IdProgramu = input.IdProgramu,
                        DokId = item.Id,
                        NumerPaczki = item.TrackingNumber,
                        DostawcaId = item.ChangeShippingERP,
                        FlagId = item.ChangeFlag,
                        UserId = input.UserID,
                        PolePaczki = input.PolePaczki ?? string.Empty,
                        PoleSpedytor = input.PoleSpedytor ?? string.Empty,
                        EmoUser = item.EmoUser ?? string.Empty
                    }, out DaneOut wynik);
                    // The flag is changed only after the tracking number has been saved, and only
                    // for ChangeFlag above 0. The flag call's result replaces wynik.
                    if (ok && item.ChangeFlag > 0)
                    {
                        ok = import.ZmienFlage(conn, new DaneInputFlag
                        {
                            DokId = item.Id,
                            Flaga = item.ChangeFlag,
                            IdUstawienia = input.IdUstawienia,
                            IdUzytkownika = input.UserID,
                            IdProgramu = input.IdProgramu
                        }, out wynik);
                    }
                    // The ERP commit comes before Zapisano, which uses a separate database. A
                    // failure there is only logged and does not undo the commit.
                    if (ok)
                    {
                        conn.Commit();
                        item.IsOrderUpdate = true;
                        item.Message = "Zapisano numer przesyłki w ERP";
                        Zapisano(item, input, connStrEmo);
                    }
                    else
                    {
                        conn.Rollback();
                        item.Message = "Nie udało się zapisać przesyłki w ERP: " + import.ErrMsg;
                        input.evLog?.WriteEntry(string.Format("Dokument {0}: {1}", item.Number, item.Message), System.Diagnostics.EventLogEntryType.Error);
                    }
                    // BackgroundWorker.ReportProgress throws when WorkerReportsProgress is false,
                    // so reports are sent only when the worker allows them.
                    if (input.bw != null && input.bw.WorkerReportsProgress)
                    {
                        input.bw.ReportProgress(progress);
                    }
                    progress++;
                }
            }
            // Returns the same list that was passed in, with each item's Message and IsOrderUpdate
            // set in place.
            return input.lOrders;
        }

        /// <summary>Zdejmuje znacznik LaterAddToERP z listów dokumentu i zapisuje wpis historii (typ 5).</summary>
        private static void Zapisano(UniversalControl.Order item, UniversalControl.InuputMakeShipping input, string connStrEmo)
        {
            // Exceptions are caught so that a history failure cannot affect an ERP save that is
            // already committed; the order stays marked as updated.
            try
            {
                using (ralrotro db = new ralrotro(connStrEmo))
                {
                    // UpdateFromQuery runs one set-based update in the database without loading
                    // entities, and it touches only this setting's waybills for this document that
                    // are still flagged.
                    db.Waybills.Where(w => w.Setting == input.IdUstawienia && w.DocumentId == item.Id && w.LaterAddToERP)
                        .UpdateFromQuery(w => new waybill { LaterAddToERP = false, UpdateDate = DateTime.Now });
                    // SingleInsert writes the history row straight away; log_Msg keeps the
                    // tracking number that was saved.
                    db.SingleInsert(new wyslane
                    {
                        log_Data = DateTime.Now,
                        log_Dokument = item.Id,
                        log_Sklep = input.IdUstawienia,
                        log_Typ = 5,
                        log_Msg = item.TrackingNumber
                    });
                }
            }
            catch (Exception ex)
            {
                input.evLog?.WriteEntry("Zapis historii przesyłki: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
        }
    }
}
