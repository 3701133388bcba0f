/*
 * Updates customer orders (DokumentZK) through the InsERT Moria handle held in Conn. It writes
 * shipment numbers and custom field values, and assigns flags that are either given directly or
 * chosen by a SQL rule table. Helper lookups resolve delivery methods, document categories,
 * countries and regions, and create delivery methods and categories when they are missing. The
 * instance lookups and writes catch their exceptions and report through ErrMsg, so a caller checks
 * ErrMsg after a false or null result. Conn must hold a Uchwyt before any instance method runs.
 * Trans must be null or a SqlTransaction for the rule-based flag lookup.
 */
using bralaVik;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Narzedzia.PolaWlasne2;
using InsERT.Moria.PolaWlasne2;
using InsERT.Moria.Sfera;
using InsERT.Mox.DatabaseAccess;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Mox.Validation;
using Microsoft.SqlServer.Server;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.NetworkInformation;
using static System.Net.WebRequestMethods;

namespace lormeVan.Set.Zamowienia
{
    public partial class Nexo : IZamowienia, IDisposable
    {

        public object UrlAPI { get; set; }

        public int EventID { get; set; }

        public List<emo.SharedCode.webAPI.Order.Dokumenty.Linia> NoweLinie { get; set; }



        /// <summary>
        /// Cast to Uchwyt on every use, so anything else stored here makes each instance method
        /// fail inside its catch and report through ErrMsg.
        /// </summary>
        public object Conn { get; set; }


        /// <summary>
        /// Read only by the rule-based ZapiszFlage, which casts it to SqlTransaction and runs its
        /// query on that transaction.
        /// </summary>
        public object Trans { get; set; }



        /// <summary>
        /// Holds the last message from any method and is overwritten rather than accumulated,
        /// except in ZmienNumerPrzesylki, which appends save errors to its opening message.
        /// </summary>
        public string ErrMsg { get; set; }
        public List<ImportDokumentu.WarehouseOrder> KolejnoscMagazynow { get; set; }

        /// <summary>
        /// changes the shipment number
        /// </summary>
        /// <param name="dane">details</param>
        /// <param name="numer">Out - the full document number</param>
        /// <returns>the status of the action</returns>
        public bool ZmienNumerPrzesylki(SetPaczka dane, out string numer)
        {
            // Presets a generic failure message and a false result. Any path below that sets
            // neither leaves them in place, for example when no delivery method resolves but a
            // package number was given.
            IZamowieniaOdKlientow orders = null;
            numer = string.Empty;
            var tmpRetVal = false;
            ErrMsg = "Błąd przy zapisie numeru przesyłki.";

            try
            {
                orders = ((Uchwyt)Conn).PodajObiektTypu<IZamowieniaOdKlientow>();

                // Loads all orders and filters by Id in memory, then opens the matching one for
                // editing with Znajdz. The using block disposes it after the save.
                var findDok = orders.Dane.Wszystkie().Where(p => p.Id == dane.DokId).FirstOrDefault();
                if (findDok != null)
                {
                    using (var order = orders.Znajdz(findDok))
                    {
                        numer = order.Dane.NumerWewnetrzny.PelnaSygnatura;

                        SposobDostawy dostawa = null;
                        bool CreateNexoDostawa = false;

                        //try to write in the field
                        if (dane.DostawcaId > 0)
                        {
                            dostawa = getDostawa(dane.DostawcaId);
                            CreateNexoDostawa = true;
                        }
                        else
                        {
                            dostawa = getDostawa(dane.Dostawca);
                        }

                        if (dostawa == null)
                            dostawa = getDostawa(order.Dane.SposobDostawyId == null ? 0 : (int)order.Dane.SposobDostawyId);
                        // The shipment number is written only when the delivery method shows it
                        // (WidocznyNumerPrzesylki == 1) and a package number was given. Methods
                        // created by getDostawa(string) always meet the first condition.
                        if ((dostawa != null) && (dostawa.WidocznyNumerPrzesylki == 1) && (!string.IsNullOrEmpty(dane.NumerPaczki)))
                        {
                            //need to recreate in case user change courier
                            if (CreateNexoDostawa)
                                order.Dane.SposobDostawy = dostawa;


                            var packageNum = string.Empty;
                            // New numbers are appended to any existing ones. For example, existing
                            // "A1" plus package "B2" becomes "A1, B2". A result longer than 64
                            // characters is cut to its first 63.
                            if (!string.IsNullOrEmpty(order.Dane.NumerPrzesylki))
                            {
                                packageNum = string.Format("{0}, {1}", order.Dane.NumerPrzesylki, dane.NumerPaczki);
                            }
                            else
                            {
                                packageNum = dane.NumerPaczki;
                            }
                            if (packageNum.Length > 64)
                            {
                                packageNum = packageNum.Substring(0, 63);
                            }
                            order.Dane.NumerPrzesylki = packageNum;

                            // Custom fields are written only when advanced custom fields for
                            // DokumentZK can be read. The order's own shipment number is already
                            // set at this point, so reusing packageNum below does not affect it.
                            if (((Uchwyt)Conn).PodajObiektTypu<IZaawansowanePolaWlasne>().SprobujPobracZaawansowanePolaWlasne<DokumentZK>(out IEnumerable<IZaawansowanePoleWlasne> polaWlasne))
                            {
                                // AddValue true appends to the field's current text with ", ".
                                // AddValue false replaces it. Entries whose value is null or empty
                                // are skipped by the filter below.
                                List<UwagiPolaWlasne> UpdateFields = new List<UwagiPolaWlasne>();
                                UpdateFields.Add(new UwagiPolaWlasne { Pole = "Listy przewozowe", Wartosc = dane.NumerPaczki, AddValue = true });
                                UpdateFields.Add(new UwagiPolaWlasne { Pole = "EmoUser", Wartosc = dane.EmoUser, AddValue = false });

                                foreach (var updField in UpdateFields.Where(a => !string.IsNullOrEmpty(a.Wartosc)))
                                {
                                    // Field names are matched after trimming and lower-casing both
                                    // sides, so " Listy Przewozowe" still matches. Only text and
                                    // multi-line text fields are written. Other field types are
                                    // left untouched.
                                    var polaWlasneAdv = polaWlasne.Where(a => a.Nazwa.Trim().ToLower() == updField.Pole.Trim().ToLower()).FirstOrDefault();
                                    if (polaWlasneAdv != null)
                                    {
                                        var polaWlasneAdvAcc = ((Uchwyt)Conn).UtworzPolaWlasneAdv2Accessor(order.Dane, true);
                                        switch (polaWlasneAdv.Typ)
                                        {
                                            case TypSkalarnyZaawansowanegoPolaWlasnego.Tekst:
                                                {

                                                    packageNum = polaWlasneAdvAcc.PobierzWartoscTypuTekst(polaWlasneAdv.Nazwa);
                                                    if (!string.IsNullOrEmpty(packageNum) && updField.AddValue)
                                                    {
                                                        packageNum = string.Format("{0}, {1}", packageNum, updField.Wartosc);
                                                    }
                                                    else
                                                    {
                                                        packageNum = updField.Wartosc;
                                                    }
                                                    // Single-line text ends up at most 255 characters
                                                    // long. The 4000 cut happens first and the 255 cut
                                                    // then applies to whatever remains.
                                                    if (packageNum != null && packageNum.Length > 4000)
                                                        packageNum = packageNum.Substring(0, 4000);

                                                    if (packageNum != null && packageNum.Length > 255)
                                                        packageNum = packageNum.Substring(0, 255);

                                                    polaWlasneAdvAcc.UstawWartoscTypuTekst(polaWlasneAdv.Nazwa, packageNum);
                                                    break;
                                                }
                                            case TypSkalarnyZaawansowanegoPolaWlasnego.TekstWielowierszowy:
                                                {

                                                    packageNum = polaWlasneAdvAcc.PobierzWartoscTypuTekst(polaWlasneAdv.Nazwa);
                                                    if (!string.IsNullOrEmpty(packageNum) && updField.AddValue)
                                                    {
                                                        packageNum = string.Format("{0}, {1}", packageNum, updField.Wartosc);
                                                    }
                                                    else
                                                    {
                                                        packageNum = updField.Wartosc;
                                                    }
                                                    // Multi-line text is capped at 4000 characters only.
                                                    if (packageNum != null && packageNum.Length > 4000)
                                                        packageNum = packageNum.Substring(0, 4000);

                                                    polaWlasneAdvAcc.UstawWartoscTypuTekst(polaWlasneAdv.Nazwa, packageNum);
                                                    break;

                                                }
                                        }
                                    }
                                }

                            }

                            // Nothing reaches the database until this save. On failure the
                            // document's errors are appended under the opening message and the
                            // result stays false.
                            if (!order.Zapisz())
                            {
                                //errors
                                ErrMsg = ErrMsg + Environment.NewLine + GetDocumentError((Uchwyt)Conn, order);

                            }
                            else
                            {
                                ErrMsg = "OK";
                                tmpRetVal = true;
                            }
                        }
                        else
                        {
                            // Reached when the method hides shipment numbers or the package number
                            // is empty. A null method with a non-empty package number matches
                            // neither branch and keeps the generic failure message.
                            if ((dostawa != null) && (dostawa.WidocznyNumerPrzesylki != 1))
                            {
                                ErrMsg = "Zmiana przesyłki nie jest widoczna ponieważ dostawca jej nie umożliwia. Proszę zmienić ustawienia w NEXO.";
                                tmpRetVal = false;
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(dane.NumerPaczki))
                                {
                                    ErrMsg = "Brak numeru przesyłki.";
                                    tmpRetVal = false;
                                }
                            }

                        }

                    }
                }
                else
                {
                    // A missing document counts as success, and ErrMsg names the missing Id.
                    // Callers that need to tell this case apart must inspect ErrMsg.
                    tmpRetVal = true;
                    ErrMsg = string.Format("Dokument nie istnieje. ID: {0}.", dane.DokId);
                }



            }
            catch (Exception ex)
            {
                // Any exception becomes a false result with the document Id and exception message
                // in ErrMsg.
                ErrMsg = string.Format("Błąd podcza zmiany numeru przesyłki dla dokumentu {0}. Opis: {1}", dane.DokId, ex.Message);
                tmpRetVal = false;
            }


            return tmpRetVal;
        }

        /// <summary>
        /// gets the category
        /// </summary>
        /// <param name="Kategoria">Category to find</param>
        /// <param name="addCategory">should we add category if one not found</param>
        /// <returns>the category</returns>
        private KategoriaDokumentu GetKategoria(string Kategoria, int KategoriaId, bool addCategory = false)
        {
            // Despite its name, this variable holds the category that is returned.
            KategoriaDokumentu customer = null;
            InsERT.Moria.Dokumenty.Logistyka.IKategorieDokumentow categories = null;
            KategoriaDokumentu foundDokCat = null;
            try
            {
                categories = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IKategorieDokumentow>();



                // Name lookup is exact and case-sensitive. An empty name skips straight to the Id
                // lookup below.
                if (!string.IsNullOrEmpty(Kategoria))
                {
                    foundDokCat = categories.Dane.Wszystkie().Where(k => k.Nazwa == Kategoria).FirstOrDefault();
                    if (addCategory && foundDokCat == null)
                    {
                        using (var kat = categories.Utworz())
                        {
                            //category name
                            kat.Dane.Nazwa = Kategoria;

                            // On a failed save, ErrMsg keeps only the last member error. Execution
                            // then falls through to the Id lookup, so a category can still be
                            // returned by KategoriaId.
                            if (!kat.Zapisz())
                            {
                                foreach (var item in kat.Bledy)
                                {
                                    foreach (var bl in item.MemberErrors)
                                    {
                                        ErrMsg = string.Format("Błąd podczas importu zamówień do Subiekt Nexo. Kategoria: {0},  opis błędu: {1}", kat.Dane.Nazwa, bl.Key);
                                    }
                                }
                            }
                            else
                            {
                                customer = kat.Dane;
                                return customer;
                            }
                        }
                    }
                }
                // When no name match and no successful creation occur, the category with
                // KategoriaId is used, or null if that Id also does not exist.
                if (foundDokCat != null)
                {
                    customer = foundDokCat;
                }
                else
                {
                    foundDokCat = categories.Dane.Wszystkie().Where(k => k.Id == KategoriaId).FirstOrDefault();
                    if (foundDokCat != null)
                    {
                        customer = foundDokCat;
                    }
                }



            }
            catch (Exception ex)
            {
                customer = null;
                ErrMsg = ex.Message;
            }
            finally
            {
                categories = null;
                foundDokCat = null;
            }
            return customer;
        }

        /// <summary>
        /// Releases nothing. Conn and Trans stay owned by whoever set them.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// saves a flag
        /// </summary>
        /// <param name="flaga">flag id</param>
        /// <param name="dokId">id of the document</param>
        /// <returns>save status</returns>
        private bool ZapiszFlage(int dokId, int flaga, string opis)
        {
            // A flag Id of zero or less, or one not found among the custom flags, is a no-op that
            // still returns true.
            bool result = true;
            try
            {
                if (flaga > 0)
                {
                    InsERT.Moria.Flagi.IFlagiWlasne flagiWlas = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Flagi.IFlagiWlasne>();
                    var flgW = flagiWlas.Dane.Wszystkie().Where(a => a.Id == flaga).FirstOrDefault();

                    if (flgW != null)
                    {
                        InsERT.Mox.Formatting.DescriptiveBoolean nadano;

                        // A non-empty description selects the NadajFlage overload that stores it.
                        // Otherwise the flag is assigned without one.
                        if (!string.IsNullOrEmpty(opis))
                        {
                            nadano = flagiWlas.NadajFlage(flgW.Id, opis, typeof(InsERT.Moria.ModelDanych.DokumentZK), dokId);
                        }
                        else
                        {
                            nadano = flagiWlas.NadajFlage(flgW.Id, typeof(InsERT.Moria.ModelDanych.DokumentZK), dokId);
                        }

                        result = nadano.Value;
                    }
                }
            }
            catch (Exception ex)
            {
                result = false;
                ErrMsg = ex.Message;
            }
            return result;
        }
        /// <summary>
        /// With a positive flaga the flag is assigned directly. Otherwise the flag is chosen from
        /// rule rows for the shop by order status, payment text and delivery text. Result stays
        /// true when nothing matches or the chosen flag does not exist.
        /// </summary>
        private bool ZapiszFlage(IOferta dok, int status, int sklep, string PlatnoscTekst, string DostawaTekst, int flaga)
        {
            bool result = true;
            try
            {
                if (flaga > 0)
                {
                    InsERT.Moria.Flagi.IFlagiWlasne flagiWlas = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Flagi.IFlagiWlasne>();
                    var flgW = flagiWlas.Dane.Wszystkie().Where(a => a.Id == flaga).FirstOrDefault();

                    if (flgW != null)
                    {
                        result = flagiWlas.NadajFlage(flgW.Id, typeof(InsERT.Moria.ModelDanych.DokumentZK), dok.Dane.Id).Value;
                    }
                }
                else
                {
                    var dbFactory = ((Uchwyt)Conn).PodajObiektTypu<IDbConnectionFactory>();
                    // Active rules for @sklep match in four ways. A rule with no payment and no
                    // delivery text matches only on status. Rules with payment text, delivery text
                    // or both match those exactly and accept either the status or a status row
                    // whose st_SklepId is null or 0. For example, a rule with payment "card",
                    // empty delivery and st_SklepId 0 matches every card order. ISNULL yields 0
                    // when nothing matches, and the first row the server returns is used.
                    string cmdText = "set @flaga = ISNULL((select TOP 1 flagw_Flaga from ralrotro.dbo.flaga_wejscie INNER JOIN ralrotro.[dbo].[statusy] on ([st_Id]=flagw_Status) Where flagw_Aktywna=1 and flagw_Sklep=@sklep and "
                                    + " (     ([st_SklepId]=@status and LEN(ISNULL(flagw_Dostawa,''))=0 and LEN(ISNULL(flagw_Platnosc,''))=0)"
                                    + "  or (([st_SklepId]=@status or ISNULL([st_SklepId], 0) =0) and flagw_Platnosc=@platnosc and LEN(ISNULL(flagw_Dostawa,''))=0)"
                                    + "  or (([st_SklepId]=@status or ISNULL([st_SklepId], 0) =0) and flagw_Dostawa=@dostawa and LEN(ISNULL(flagw_Platnosc,''))=0) "
                                    + " or (([st_SklepId]=@status or ISNULL([st_SklepId], 0) =0) and flagw_Dostawa=@dostawa and flagw_Platnosc=@platnosc) ) ), 0);";

                    // A pooled connection is always opened. It carries the command only when Trans
                    // has no connection to supply.
                    using (System.Data.Common.DbConnection conn = dbFactory.CreateConnection(DbConnectionFlags.Pooling))
                    {
                        conn.Open();
                        using (System.Data.Common.DbCommand cmd = (Trans as SqlTransaction)?.Connection?.CreateCommand() ?? conn.CreateCommand())
                        {
                            cmd.CommandText = cmdText;
                            // The command is put on the caller's transaction and runs on that
                            // transaction's connection when there is one. This cast fails if Trans
                            // is not a SqlTransaction, and the catch below then reports it through
                            // ErrMsg.
                            cmd.Transaction = (SqlTransaction)Trans;

                            var prms = cmd.CreateParameter();
                            prms.ParameterName = "@dostawa";
                            prms.Value = DostawaTekst;
                            prms.DbType = DbType.String;
                            cmd.Parameters.Add(prms);

                            prms = cmd.CreateParameter();
                            prms.ParameterName = "@platnosc";
                            prms.Value = PlatnoscTekst;
                            prms.DbType = DbType.String;
                            cmd.Parameters.Add(prms);
                            prms = cmd.CreateParameter();

                            prms.ParameterName = "@status";
                            prms.Value = status;
                            prms.DbType = DbType.Int32;
                            cmd.Parameters.Add(prms);
                            prms = cmd.CreateParameter();

                            prms.ParameterName = "@sklep";
                            prms.Value = sklep;
                            prms.DbType = DbType.Int32;
                            cmd.Parameters.Add(prms);

                            prms = cmd.CreateParameter();

                            prms.ParameterName = "@flaga";
                            prms.Value = 0;
                            // InputOutput lets the SET statement return the chosen flag Id through
                            // this parameter without a result set.
                            prms.Direction = ParameterDirection.InputOutput;
                            prms.DbType = DbType.Int32;
                            cmd.Parameters.Add(prms);

                            cmd.ExecuteNonQuery();
                            var flagaW = 0;
                            // TryParse leaves flagaW at 0 if the value does not parse, and 0 skips
                            // the assignment.
                            int.TryParse(cmd.Parameters["@flaga"].Value.ToString(), out flagaW);
                            if (flagaW > 0)
                            {
                                InsERT.Moria.Flagi.IFlagiWlasne flagiWlas = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Flagi.IFlagiWlasne>();
                                var flgW = flagiWlas.Dane.Wszystkie().Where(a => a.Id == flagaW).FirstOrDefault();

                                if (flgW != null)
                                {
                                    result = flagiWlas.NadajFlage(flgW.Id, typeof(InsERT.Moria.ModelDanych.DokumentZK), dok.Dane.Id).Value;
                                }
                            }
                        }
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                result = false;
                ErrMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// An empty name returns the default Poland entry. Otherwise the country is matched
        /// case-insensitively by full name or EU code, for example "de" or "Niemcy", and falls back
        /// to Poland when nothing matches.
        /// </summary>
        public static Panstwo getKraj(string Kraj, Uchwyt Conn)
        {
            IPanstwa daneCountry = Conn.PodajObiektTypu<IPanstwa>();
            Panstwo CrmCountry = daneCountry.DaneDomyslne.PL;
            if (Kraj != string.Empty)
            {
                CrmCountry = daneCountry.Dane.Wszystkie().Where(a => a.Nazwa.ToLower() == Kraj.ToLower() || a.KodPanstwaUE.ToLower() == Kraj.ToLower()).FirstOrDefault();
                if (CrmCountry == null)
                {
                    CrmCountry = daneCountry.DaneDomyslne.PL;
                }
            }
            return CrmCountry;
        }

        /// <summary>
        /// Blank input returns null. Otherwise the region is matched by the country's Id and a
        /// case-insensitive name.
        /// </summary>
        public static Wojewodztwo getWojewodztwo(string wojewodztwo, Panstwo panstwo, Uchwyt Conn)
        {
            IWojewodztwa daneVoivode = Conn.PodajObiektTypu<IWojewodztwa>();
            Wojewodztwo crmPlVoivodene = null;
            if (string.IsNullOrWhiteSpace(wojewodztwo))
            {
                return null;
            }
            crmPlVoivodene = daneVoivode.Dane.Wszystkie().Where(a => a.Panstwo.Id == panstwo.Id && a.Nazwa.ToLower() == wojewodztwo.ToLower()).FirstOrDefault();
            // An unmatched region for a non-Polish country becomes a new Wojewodztwo object with
            // the trimmed name. It is only built in memory here, not saved. An unmatched Polish
            // region returns null.
            if (crmPlVoivodene == null && panstwo != null
                && !string.Equals(panstwo.KodPanstwaUE, "PL", StringComparison.OrdinalIgnoreCase)
                && !string.Equals(panstwo.Nazwa, "Polska", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    crmPlVoivodene = new Wojewodztwo { Nazwa = wojewodztwo.Trim(), Panstwo = panstwo };
                }
                catch (Exception ex)
                {
                    // A failure to build the object is written to standard error, and null is
                    // returned.
                    Console.Error.WriteLine("[Nexo] Auto-create Wojewodztwo '" + wojewodztwo + "' (kraj=" + panstwo.KodPanstwaUE + ") nie powiodło się: " + ex.Message);
                }
            }
            return crmPlVoivodene;
        }

        /// <summary>
        /// Returns the country's CzlonekUE flag, or false when the input is empty or matches no
        /// country.
        /// </summary>
        public static bool IsEUCountry(string Kraj, Uchwyt Conn)
        {
            IPanstwa daneCountry = Conn.PodajObiektTypu<IPanstwa>();
            bool EuCountry = false;
            if (Kraj != string.Empty)
            {
                // Name matching applies only to inputs longer than two characters, so two-letter
                // codes such as "DE" go straight to the EU-code lookup below.
                var foundDok = daneCountry.Dane.Wszystkie().Where(a => a.Nazwa.ToLower() == Kraj.ToLower() && Kraj.Length>2).FirstOrDefault();

                if (foundDok == null)
                {
                    foundDok = daneCountry.Dane.Wszystkie().Where(a => a.KodPanstwaUE.ToLower() == Kraj.ToLower()).FirstOrDefault();
                }

                if (foundDok != null)
                    EuCountry = foundDok.CzlonekUE;
            }
            return (EuCountry);
        }

        /// <summary>
        /// getting the transport method
        /// </summary>
        /// <param name="dostawa">shipping</param>
        /// <returns>the way of shipping</returns>
        private SposobDostawy getDostawa(string dostawa)
        {
            InsERT.Moria.Dokumenty.Logistyka.ISposobyDostaw deliveries = null;
            SposobDostawy sposobDostawy = null;
            try
            {
                deliveries = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.ISposobyDostaw>();
                // Matches the delivery method name case-insensitively. An unknown name creates a
                // new method instead of returning null.
                sposobDostawy = deliveries.Dane.Wszystkie().Where(d => d.Nazwa.ToLower() == dostawa.ToLower()).FirstOrDefault();
                if (sposobDostawy == null)
                {
                    using (var newDost = deliveries.Utworz())
                    {
                        newDost.Dane.Nazwa = dostawa;
                        // A new method shows shipment numbers, so ZmienNumerPrzesylki accepts it
                        // without further setup.
                        newDost.Dane.WidocznyNumerPrzesylki = 1;
                        // On a failed save the result stays null and ErrMsg keeps only the last
                        // member error. Any exception also yields null with its message in ErrMsg.
                        if (!newDost.Zapisz())
                        {
                            foreach (var item in newDost.Bledy)
                            {
                                foreach (var bl in item.MemberErrors)
                                {
                                    ErrMsg = string.Format("Błąd podczas importu zamówień do Subiekt Nexo. Dostawa: {0},  opis błędu: {1}", newDost.Dane.Nazwa, bl.Key);
                                }
                            }
                        }
                        else
                            sposobDostawy = newDost.Dane;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                sposobDostawy = null;
            }
            finally
            {
                deliveries = null;
            }
            return sposobDostawy;
        }
    }
}
