/*
 * Writes order changes from the shop into the database named by ConnStrEmo. Each method opens its
 * own ralrotro context and updates every zamowienia row whose lz_IdSklepu equals the given id. The
 * public methods also add a wyslane log row with a fixed type code. The private Zmien methods
 * swallow any exception, while the public Set methods report failure by returning false. SetFlaga
 * is the only public method that logs without updating an order row.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using subiekt2sklep.model;
using static emoToolKit.Parcel.Formatki.UniversalControl;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_zam : Telerik.WinControls.UI.RadForm    
    {
        /// <summary>
        /// A null zaplacono writes null into lz_Zaplacono. An id that matches no row changes
        /// nothing and raises no error, and an id that matches several rows updates them all.
        /// </summary>
        private static void ZmienPlatnosc(long id, decimal? zaplacono, string ConnStrEmo)
        {
            // Any failure, from opening the connection to running the update, is swallowed, so
            // callers cannot tell whether the change was stored.
            try
            {
                using (ralrotro db = new ralrotro(ConnStrEmo))
                {
                    db.zamowienia.Where(z => z.lz_IdSklepu == id)
                        .UpdateFromQuery(z => new zamowienia { lz_Zaplacono = zaplacono });
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Follows the ZmienPlatnosc pattern, setting lz_Status directly with no status lookup and
        /// no log entry.
        /// </summary>
        private static void ZmienStatus(long id, int status, string ConnStrEmo)
        {
            try
            {
                using (ralrotro db = new ralrotro(ConnStrEmo))
                {
                    db.zamowienia.Where(z => z.lz_IdSklepu == id)
                        .UpdateFromQuery(z => new zamowienia { lz_Status = status });
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only ever sets lz_Zrealizowano to true; nothing in these methods sets it back.
        /// </summary>
        private static void ZmienRealizacja(long id, string ConnStrEmo)
        {
            try
            {
                using (ralrotro db = new ralrotro(ConnStrEmo))
                {
                    db.zamowienia.Where(z => z.lz_IdSklepu == id)
                        .UpdateFromQuery(z => new zamowienia { lz_Zrealizowano = true });
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Like ZmienRealizacja, this marks lz_Usunieto as true and offers no way to reverse it.
        /// </summary>
        private static void ZmienUsunieto(long id, string ConnStrEmo)
        {
            try
            {
                using (ralrotro db = new ralrotro(ConnStrEmo))
                {
                    db.zamowienia.Where(z => z.lz_IdSklepu == id)
                        .UpdateFromQuery(z => new zamowienia { lz_Usunieto = true });
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stores paczka as lz_NumerListu for dok_Id and logs it under type 9 against OrderERP and
        /// IdUstawienia. Returns false if either database call throws.
        /// </summary>
        public static bool SetPaczka(string paczka, long dok_Id, int OrderERP, int IdUstawienia, string ConnStrEmo)
        {
            bool wynik = true;
            try
            {
                using (ralrotro db = new ralrotro(ConnStrEmo))
                {
                    // Runs before the log insert, so a failed update leaves no log row. The two
                    // calls share no transaction here, so a failed insert leaves the new number
                    // stored while the method still returns false.
                    db.zamowienia.Where(z => z.lz_IdSklepu == dok_Id)
                        .UpdateFromQuery(z => new zamowienia { lz_NumerListu = paczka });

                    db.SingleInsert(new wyslane
                    {
                        log_Data = DateTime.Now,
                        log_Dokument = OrderERP,
                        log_Sklep = IdUstawienia,
                        log_Typ = 9,
                        log_Msg = string.Format("{0}", paczka)
                    });
                }
            }
            catch (Exception)
            {
                wynik = false;
            }
            return wynik;
        }

        public static bool SetStatus(int flag, int status, long dok_Id, int OrderERP, int IdUstawienia, string ConnStrEmo, List<emoToolKit.Parcel.Formatki.UniversalControl.Flag> flags, List<statusy> states)
        {
            bool wynik = true;
            try
            {
                using (ralrotro db = new ralrotro(ConnStrEmo))
                {
                    string msg = string.Empty;

                    // An unknown status id still yields a message, just without a name. With
                    // states holding id 3 named A and flags holding id 2 named B, the message is
                    // "A (3); B (2)"; if neither is found it is "3; 2". A null states or flags
                    // list throws inside the try, so the method returns false before anything is
                    // written.
                    statusy stan = states.Where(s => s.st_Id == status).FirstOrDefault();
                    if (stan != null)
                        msg += string.Format("{0} ({1}); ", stan.st_Nazwa, status);
                    else
                        msg += string.Format("{0}; ", status);

                    emoToolKit.Parcel.Formatki.UniversalControl.Flag flaga = flags.Where(f => f.Id == flag).FirstOrDefault();
                    if (flaga != null)
                        msg += string.Format("{0} ({1})", flaga.Name, flag);
                    else
                        msg += string.Format("{0}", flag);

                    // The status is written before the type 10 log row, in the same order and with
                    // the same partial-failure outcome as SetPaczka.
                    db.zamowienia.Where(z => z.lz_IdSklepu == dok_Id)
                        .UpdateFromQuery(z => new zamowienia { lz_Status = status });

                    db.SingleInsert(new wyslane
                    {
                        log_Data = DateTime.Now,
                        log_Dokument = OrderERP,
                        log_Sklep = IdUstawienia,
                        log_Typ = 10,
                        log_Msg = msg
                    });
                }
            }
            catch (Exception)
            {
                wynik = false;
            }
            return wynik;
        }

        /// <summary>
        /// Only logs the flag under type 34, formatted as in SetStatus; no zamowienia column is
        /// changed.
        /// </summary>
        public static bool SetFlaga(int flag, long dok_Id, int OrderERP, int IdUstawienia, string ConnStrEmo, List<emoToolKit.Parcel.Formatki.UniversalControl.Flag> flags)
        {
            bool wynik = true;
            try
            {
                using (ralrotro db = new ralrotro(ConnStrEmo))
                {
                    string msg = string.Empty;

                    emoToolKit.Parcel.Formatki.UniversalControl.Flag flaga = flags.Where(f => f.Id == flag).FirstOrDefault();
                    if (flaga != null)
                        msg += string.Format("{0} ({1})", flaga.Name, flag);
                    else
                        msg += string.Format("{0}", flag);

                    db.SingleInsert(new wyslane
                    {
                        log_Data = DateTime.Now,
                        log_Dokument = OrderERP,
                        log_Sklep = IdUstawienia,
                        log_Typ = 34,
                        log_Msg = msg
                    });
                }
            }
            catch (Exception)
            {
                wynik = false;
            }
            return wynik;
        }

        public static bool SetZaplacono(int flag, decimal zaplacono, long dok_Id, int OrderERP, int IdUstawienia, string ConnStrEmo, List<emoToolKit.Parcel.Formatki.UniversalControl.Flag> flags)
        {
            bool wynik = true;
            try
            {
                using (ralrotro db = new ralrotro(ConnStrEmo))
                {
                    string msg = string.Empty;

                    emoToolKit.Parcel.Formatki.UniversalControl.Flag flaga = flags.Where(f => f.Id == flag).FirstOrDefault();
                    // The placeholders are reordered so that the name comes before the flag id.
                    // For example, zaplacono 150 with flag 2 named B gives "150; B (2)", and the
                    // amount uses the current culture's number format.
                    if (flaga != null)
                        msg += string.Format("{0}; {2} ({1})", zaplacono, flag, flaga.Name);
                    else
                        msg += string.Format("{0}; {1}", zaplacono, flag);

                    // zaplacono is non-nullable here, so unlike ZmienPlatnosc this path cannot
                    // clear the column.
                    db.zamowienia.Where(z => z.lz_IdSklepu == dok_Id)
                        .UpdateFromQuery(z => new zamowienia { lz_Zaplacono = zaplacono });

                    db.SingleInsert(new wyslane
                    {
                        log_Data = DateTime.Now,
                        log_Dokument = OrderERP,
                        log_Sklep = IdUstawienia,
                        log_Typ = 11,
                        log_Msg = msg
                    });
                }
            }
            catch (Exception)
            {
                wynik = false;
            }
            return wynik;
        }
    }
}
