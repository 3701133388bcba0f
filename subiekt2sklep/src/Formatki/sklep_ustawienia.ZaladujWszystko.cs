/*
 * Loads everything the settings form needs for one shop setting, identified by IdUstawienia, and
 * brings that setting's stored rows up to date. It first fills a new DataSet DSA and a set of list
 * fields from an IUstawienia object obtained from Fabryka over an open ERP SqlConnection, and
 * reconciles the parametry rows with the parameters that object returns. After the connection
 * closes, it runs the form's other loaders and builds PaymentsErp from the "idf" table. It then
 * works in one ralrotro context on ConnStrEmo, inserting missing status, payment, delivery map,
 * lead time and flag rows before reading each list, so that every read sees the rows just added.
 * Nested try blocks log failures to evLog when it is set and carry on, while any failure the inner
 * blocks do not catch ends the whole load at the outer catch.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using Telerik.WinControls.UI.Localization;
using lormeVan.Get;
using lormeVan.Get.Ustawienia;
using emoToolKit.Eksport;
using emoToolKit.Eksport.Interface.Status;

namespace subiekt2sklep.Formatki
{
    using subiekt2sklep.model;

    public partial class sklep_ustawienia : RadForm
    {
        /// <summary>
        /// Takes no input and returns nothing; every result lands in instance fields. Steps run in
        /// a fixed order because later steps read tables and lists filled by earlier ones, for
        /// example PaymentsErp from DSA's "idf" table and the statusy_flaga inserts from lFlaga.
        /// The timings appended to stringBuilder are kept in a local and are not returned.
        /// </summary>
        private void ZaladujWszystko()
        {
            try
            {
                // A fresh DataSet is created on every call, so table names from an earlier load
                // cannot collide with the ones added below. DataTableCollection.Add throws when a
                // table of the same name is already present.
                this.DSA = new DataSet();
                Stopwatch stopwatch = Stopwatch.StartNew();
                StringBuilder stringBuilder = new StringBuilder();
                // elapsedMilliseconds is the last checkpoint; each timing line records the
                // stopwatch reading minus that checkpoint and then moves the checkpoint forward.
                // For example, a reading of 1200 after a checkpoint of 800 logs 400 for that step.
                long elapsedMilliseconds = 0L;
                // Runs before the ERP connection is opened, so its time is logged separately from
                // the connection time.
                this.LadowanieWebserwisu();
                stringBuilder.AppendLine(string.Format("Ładowanie webserwisu [+/-][{0}]", stopwatch.ElapsedMilliseconds - elapsedMilliseconds));
                elapsedMilliseconds = stopwatch.ElapsedMilliseconds;
                // The using block disposes the connection even when a load throws. Such an
                // exception still leaves this block and reaches the outer catch, which skips every
                // remaining step.
                using (SqlConnection sqlConnection = new SqlConnection(Form1.GetConnStr(0)))
                {
                    sqlConnection.Open();
                    stringBuilder.AppendLine(string.Format("Połączenie z ERP [+/-][{0}]", stopwatch.ElapsedMilliseconds - elapsedMilliseconds));
                    elapsedMilliseconds = stopwatch.ElapsedMilliseconds;
                    // IdUstawienia and the opened connection are assigned to ustawienia before any
                    // load call is made on it.
                    IUstawienia ustawienia = Fabryka.GetUstawienia(this.IdProgramu, this.ConnStr, this.ConnStrEmo);
                    ustawienia.IdUstawienia = this.IdUstawienia;
                    ustawienia.Conn = sqlConnection;
                    // Each DataTable result is added to DSA as it arrives. A table whose name is
                    // already in DSA makes Add throw, which ends the whole load at the outer
                    // catch.
                    this.DSA.Tables.Add(ustawienia.LadowanieDodatkoweTypy());
                    this.lFiskalne = ustawienia.LadowanieUrzadzenFiskalnych();
                    this.DSA.Tables.Add(ustawienia.LadowanieAtrybutow());
                    this.DSA.Tables.Add(ustawienia.LadowanieCzasDostepnosc(true));
                    this.DSA.Tables.Add(ustawienia.LadowanieCzasuRealizacji());
                    this.DSA.Tables.Add(ustawienia.LadowanieDostepnoscProduktu());
                    this.DSA.Tables.Add(ustawienia.LadowanieFormyPlatnosci("idf"));
                    this.lCustomerGroup = ustawienia.LadowanieGrupyKh();
                    this.lGrupaTw = ustawienia.LadowanieGrupyTw(null, "grut_id");
                    this.DSA.Tables.Add(ustawienia.LadowaniePanstwa());
                    this.DSA.Tables.Add(ustawienia.LadowanieTransakcji());
                    this.DSA.Tables.Add(ustawienia.LadowanieStawkaVAT());
                    this.DSA.Tables.Add(ustawienia.LadowanieStawkaVAT2());
                    this.DSA.Tables.Add(ustawienia.LadowanieKontroliRezerwacji());
                    this.DSA.Tables.Add(ustawienia.LadowanieHandlowcow());
                    this.DSA.Tables.Add(ustawienia.LadowanieHandlowcowS2S());
                    this.DSA.Tables.Add(ustawienia.LadowanieJezykow());
                    this.DSA.Tables.Add(ustawienia.LadowanieJezykow2());
                    this.lCategoryOrder = ustawienia.LadowanieKategorii();
                    this.lCategoryDoc = ustawienia.LadowanieKategoriiInv();
                    // SubOddzial is cast to int before being passed, so the warehouse list depends
                    // on the sub-branch set on uProdukty at the time of the call.
                    this.lWarehouses = ustawienia.LadowanieMagazynow((int)this.uProdukty.SubOddzial);
                    this.DSA.Tables.Add(ustawienia.LadowanieNazwyProducenta());
                    this.DSA.Tables.Add(ustawienia.LadowanieNazwyProduktu());
                    this.lFlagaAll = ustawienia.FlagaAll();
                    this.lRWIssueMethod = ustawienia.RWIssueMethod();
                    this.lReservationType = ustawienia.Rezerwacja();
                    // Contains is an ordinal, case-sensitive match on "Oddział " including its
                    // trailing space. A name such as "Oddział 2" matches, while "oddział 2" does
                    // not.
                    List<Record> list = (from f in this.lReservationType
                                         where f.Name.Contains("Oddział ")
                                         select f).ToList<Record>();
                    if (list.Count > 0)
                    {
                        foreach (Record record in list)
                        {
                            // A record with a null Id is added with Id 0 through
                            // GetValueOrDefault. lReservation is appended to and is not cleared
                            // here.
                            this.lReservation.Add(new ShopStatus
                            {
                                Id = record.Id.GetValueOrDefault(),
                                Name = record.Name
                            });
                        }
                    }
                    this.lUserDocuments = ustawienia.UserDocuments();
                    this.lFieldPackageNumber = ustawienia.PoleNumeruPaczki();
                    this.lFieldPackageDate = ustawienia.PoleDatyPaczki();
                    this.lFieldPackageSpedytor = ustawienia.PoleSpedytoraPaczki();
                    this.lFieldPackagePayment = ustawienia.PolePlatnosciPaczki();
                    this.lFieldPackageNumberInv = ustawienia.PoleNumeruFakturyPaczki();
                    this.lFieldPackageDateInv = ustawienia.PoleDatyFakturyPaczki();
                    this.lFieldPackageSpedytorInv = ustawienia.PoleSpedytoraFakturyPaczki();
                    this.lFieldPackagePaymentInv = ustawienia.PolePlatnosciFakturyPaczki();
                    this.lFieldMM = ustawienia.PoleMM();
                    try
                    {
                        // This context is separate from the one used later and is disposed as soon
                        // as the parameter reconciliation ends. A failure to open it is logged by
                        // the catch below, and loading goes on.
                        using (ralrotro ralrotro = new ralrotro(this.ConnStrEmo))
                        {
                            this.lAPIs = ralrotro.WebAPIs.ToList<subiekt2sklep.model.WebAPI>();
                            // zachowaneParametry collects every parameter row that should survive: rows that
                            // already existed and matched, plus rows inserted here. Any row of
                            // this shop that is not in zachowaneParametry is deleted afterwards.
                            List<parametry> zachowaneParametry = new List<parametry>();
                            // These are the parameter rows already stored for this shop. They are
                            // read once, before any insert, so rows inserted in the loop below
                            // never appear in this list.
                            List<parametry> zapisaneParametry = (from f in ralrotro.parametry
                                                     where f.par_Sklep == (int?)this.IdUstawienia
                                                     select f).ToList<parametry>();
                            foreach (lormeVan.Get.Ustawienia.AddProductParametr parametr in ustawienia.DodawanieParametrow())
                            {
                                // Each parameter has its own try. A failed insert skips only that
                                // parameter; the parameter stays out of zachowaneParametry, and since it was
                                // never in zapisaneParametry it is not deleted either.
                                try
                                {
                                    int id = parametr.Id;
                                    bool pole = parametr.Pole;
                                    // The match is by par_SubId against the ERP parameter Id. When
                                    // two stored rows share one SubId, only the first in list
                                    // order is kept. For example, stored rows with par_Id 5 and 9
                                    // both hold SubId 3, so row 5 is kept and row 9 is deleted
                                    // below.
                                    parametry parametry = zapisaneParametry.FirstOrDefault((parametry f) => f.par_SubId == id);
                                    if (parametry == null)
                                    {
                                        // A new row starts with export off, order 0 and the ERP's
                                        // custom-field flag. For a row that already exists,
                                        // par_PoleWlasne is left as stored even when parametr.Pole
                                        // now differs.
                                        parametry parametry2 = new parametry();
                                        parametry2.par_Eksport = new bool?(false);
                                        parametry2.par_Order = new int?(0);
                                        parametry2.par_PoleWlasne = new bool?(pole);
                                        parametry2.par_Sklep = new int?(this.IdUstawienia);
                                        parametry2.par_SubId = new int?(id);
                                        ralrotro.SingleInsert<parametry>(parametry2);
                                        zachowaneParametry.Add(parametry2);
                                    }
                                    else
                                    {
                                        zachowaneParametry.Add(parametry);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    if (this.evLog != null)
                                    {
                                        this.evLog.WriteEntry("Dodawanie parametrów [+] >>" + ex.Message, EventLogEntryType.Error);
                                    }
                                }
                            }
                            try
                            {
                                // Deletes this shop's stored parameters whose par_Id was not
                                // collected in zachowaneParametry, which means the ERP no longer returned them.
                                // If the delete loop fails partway, the rows already deleted stay
                                // deleted.
                                foreach (parametry rem in zapisaneParametry)
                                {
                                    // Rows are compared by par_Id, so a stored row survives only
                                    // if the matching step above picked that exact row. Matching
                                    // SubId alone is not enough.
                                    if (zachowaneParametry.FirstOrDefault((parametry f) => f.par_Id == rem.par_Id) == null)
                                    {
                                        ralrotro.SingleDelete<parametry>(rem);
                                    }
                                }
                            }
                            catch (Exception ex2)
                            {
                                if (this.evLog != null)
                                {
                                    this.evLog.WriteEntry("Dodawanie parametrów [-] >>" + ex2.Message, EventLogEntryType.Error);
                                }
                            }
                        }
                    }
                    catch (Exception ex3)
                    {
                        if (this.evLog != null)
                        {
                            this.evLog.WriteEntry("Dodawanie parametrów >>" + ex3.Message, EventLogEntryType.Error);
                        }
                    }
                    // Called only after the parametry rows have been reconciled, so the order of
                    // these two steps matters.
                    this.lProductParametr = ustawienia.LadowanieParametrow("");
                    this.DSA.Tables.Add(ustawienia.LadowaniePlatnosciSubiekt());
                    this.DSA.Tables.Add(ustawienia.LadowaniePolWlasnychKontrahentow("kh_k"));
                    this.DSA.Tables.Add(ustawienia.LadowaniePolWlasnychKontrahentow("kh_s1"));
                    this.DSA.Tables.Add(ustawienia.LadowanieRaportow("RW%', 'WZ%', 'FS%', 'FWW%', 'FW%', 'MM%', 'MMW%', 'PA"));
                    this.DSA.Tables.Add(ustawienia.LadowanieWalut("idc"));
                    this.lFieldDodatkowe = ustawienia.LadowaniePolWlasnych(lormeVan.Get.Ustawienia.TypeField.Dodatkowe);
                    // This line times everything since the ERP connection opened, which covers all
                    // the loads from GetUstawienia up to here, whatever its label says.
                    stringBuilder.AppendLine(string.Format("Ładowanie User Layout [+/-][{0}]", stopwatch.ElapsedMilliseconds - elapsedMilliseconds));
                    elapsedMilliseconds = stopwatch.ElapsedMilliseconds;
                    this.DSA.Tables.Add(ustawienia.LadowanieLokalizacja("idl"));
                    this.DSA.Tables.Add(ustawienia.LadowanieEmoStan());
                    this.DSA.Tables.Add(ustawienia.LadowanieEmoDostawca());
                    this.DSA.Tables.Add(ustawienia.LadowanieVirtualField());
                    // The same method is called twice: true fills lPriceList and false fills
                    // lPriceLevel.
                    this.lPriceList = ustawienia.LadowaniePoziomowCen(true);
                    this.lPriceLevel = ustawienia.LadowaniePoziomowCen(false);
                    this.DSA.Tables.Add(ustawienia.LadowaniePracownikow("ope_kod"));
                    this.DSA.Tables.Add(ustawienia.LadowaniePracownikow("ope_login"));
                    this.DSA.Tables.Add(ustawienia.LadowanieSkroconegoOpisu());
                    this.DSA.Tables.Add(ustawienia.LadowanieSpedytorow());
                    this.lConfigureShop = ustawienia.LadowanieStatusow();
                    this.DSA.Tables.Add(ustawienia.LadowanieSymboluProduktu(false));
                    this.DSA.Tables.Add(ustawienia.LadowanieUstawien());
                    this.DSA.Tables.Add(ustawienia.LadowanieWag());
                    this.DSA.Tables.Add(ustawienia.Filtr("kh_Id"));
                    this.DSA.Tables.Add(ustawienia.Filtr("tw_Id"));
                    this.DSA.Tables.Add(ustawienia.Filtr("dok_Id"));
                    // KategoriaDomyslna and LadowanieOddzialow below are methods of this form.
                    // They take the same open connection rather than going through ustawienia.
                    this.DSA.Tables.Add(this.KategoriaDomyslna(sqlConnection));
                    this.DSA.Tables.Add(ustawienia.LadowanieOpisu());
                    this.DSA.Tables.Add(this.LadowanieOddzialow(sqlConnection));
                    // FlagaInsert runs before Flaga, so lFlaga is read after that call. lFlaga
                    // later decides which statusy_flaga rows are created.
                    ustawienia.FlagaInsert();
                    this.lFlaga = ustawienia.Flaga();
                    this.lDostepne = ustawienia.GetDostepne();
                    this.DSA.Tables.Add(ustawienia.FlagaWejscie());
                    this.DSA.Tables.Add(ustawienia.LadowanieRotacjiSubiekt());
                    this.DSA.Tables.Add(ustawienia.LadowanieRotacjiSubiektTypy());
                    this.lCurrencies = ustawienia.LadowanieWalut();
                    this.DSA.Tables.Add(ustawienia.LadowanieMapyWzorcowWydrukow());
                    this.DSA.Tables.Add(ustawienia.LadowanieWzorcowWydrukow());
                    this.lKodyTransakcji = ustawienia.KodyTransakcji();
                    this.lBankAccounts = ustawienia.RachunkiBankowe();
                    this.lAssignmentOfContract = ustawienia.AssignmentOfContract();
                    // ErrMsg is checked only once, after all the loads, so only the text it holds
                    // at that point is logged. Nothing is logged when evLog is null.
                    if (!string.IsNullOrWhiteSpace(ustawienia.ErrMsg) && this.evLog != null)
                    {
                        this.evLog.WriteEntry("Ładowanie danych z programu >>" + ustawienia.ErrMsg, EventLogEntryType.Error);
                    }
                    // From here on ustawienia is released and set to null, so nothing after this
                    // point can call it.
                    ustawienia.Dispose();
                    ustawienia = null;
                    stringBuilder.AppendLine(string.Format("Ładowanie danych z programu [+/-][{0}]", stopwatch.ElapsedMilliseconds - elapsedMilliseconds));
                    elapsedMilliseconds = stopwatch.ElapsedMilliseconds;
                    sqlConnection.Close();
                }
                // The version text is built from Major, Minor and Build. For example, version
                // 3.2.15 fills the template placeholders as "3.2.15" ahead of " S2S".
                Version version = Assembly.GetExecutingAssembly().GetName().Version;
                string text = "Allegro Integrator 2015 {0}.{1}.{2} S2S";
                object[] array = new object[3];
                int num = 0;
                num = version.Major;
                array[0] = num.ToString();
                num = version.Minor;
                array[1] = num.ToString();
                num = version.Build;
                array[2] = num.ToString();
                // This call is not inside its own try. A throw here skips every later step and
                // goes straight to the outer catch.
                getEngine.GetAndSave(string.Format(text, array), new getEngine.Wejscie
                {
                    App = "APP_ID",
                    SoftID = 2,
                    ConnStr = this.ConnStrEmo,
                    uLicencja = this.uLicencja
                });
                this.ZaladujDBName();
                stringBuilder.AppendLine(string.Format("ZaladujDBName [+/-][{0}]", stopwatch.ElapsedMilliseconds - elapsedMilliseconds));
                elapsedMilliseconds = stopwatch.ElapsedMilliseconds;
                this.ZaladujSMS();
                this.ZaladujSello();
                this.ZaladujUwagi();
                this.ZaladujSerie();
                // This single timing covers all four loaders above it: SMS, Sello, Uwagi and
                // Serie.
                stringBuilder.AppendLine(string.Format("ZaladujSMSSello [+/-][{0}]", stopwatch.ElapsedMilliseconds - elapsedMilliseconds));
                elapsedMilliseconds = stopwatch.ElapsedMilliseconds;
                this.ZaladujPlatnosci();
                stringBuilder.AppendLine(string.Format("ZaladujPlatności [+/-][{0}]", stopwatch.ElapsedMilliseconds - elapsedMilliseconds));
                elapsedMilliseconds = stopwatch.ElapsedMilliseconds;
                // The same OtherSKU call is made with "SKU" and with "EAN". The EAN result is
                // stored in lOtherJM.
                this.lOtherSKU = emoToolKit.Eksport.produkt.OtherSKU(this.uWebserwis, this.uProdukty, this.IdUstawienia, "SKU");
                this.lOtherJM = emoToolKit.Eksport.produkt.OtherSKU(this.uWebserwis, this.uProdukty, this.IdUstawienia, "EAN");
                stringBuilder.AppendLine(string.Format("ZaladujOtherSKUJM [-/+][{0}]", stopwatch.ElapsedMilliseconds - elapsedMilliseconds));
                elapsedMilliseconds = stopwatch.ElapsedMilliseconds;
                // This relies on DSA holding a table named "idf". If no table has that name, the
                // DataTableCollection indexer returns null, the Rows access throws, and the outer
                // catch skips the rest of the load.
                foreach (object obj in this.DSA.Tables["idf"].Rows)
                {
                    DataRow dataRow = (DataRow)obj;
                    int idPlatnosci = 0;
                    // When parsing fails, TryParse leaves idPlatnosci at 0. For example, an id of
                    // "abc", or a DBNull that ToString turns into "", gives an ERPPayment with Id
                    // 0. PaymentsErp is appended to and is not cleared here.
                    int.TryParse(dataRow["id"].ToString(), out idPlatnosci);
                    this.PaymentsErp.Add(new ERPPayment
                    {
                        Name = dataRow["nazwa"].ToString(),
                        Id = idPlatnosci
                    });
                }
                try
                {
                    // All reads and inserts from here to the end share this one context. Any
                    // exception not caught by an inner try ends the block at its catch and skips
                    // every later read.
                    using (ralrotro ralrotro2 = new ralrotro(this.ConnStrEmo))
                    {
                        this.lFlags = (from f in ralrotro2.Flags
                                       where f.flag_Setting == (int?)this.IdUstawienia
                                       select f).ToList<Flag>();
                        List<ErpOddzial> oddzialy = new List<ErpOddzial>();
                        foreach (object obj2 in this.DSA.Tables["ErpOddzialy"].Rows)
                        {
                            DataRow dataRow2 = (DataRow)obj2;
                            // The (int) cast needs an Id column that holds a boxed int. A DBNull
                            // or any other type throws InvalidCastException, which ends this block
                            // at its catch.
                            oddzialy.Add(new ErpOddzial
                            {
                                Id = (int)dataRow2["Id"],
                                Name = dataRow2["Name"].ToString()
                            });
                        }
                        this.lOnceUse = (from f in ralrotro2.jednorazowys
                                         where f.jedno_Sklep == (int?)this.IdUstawienia
                                         select f).ToList<jednorazowy>();
                        // For each event defined by ImportDokumentu, a status_msg row with status
                        // 0 is inserted when this shop has none. That is one lookup query per
                        // event, and events that already have a row are left as they are.
                        using (List<lormeVan.Set.Zamowienia.Event>.Enumerator enumerator7 = lormeVan.Set.Zamowienia.ImportDokumentu.Events.GetEnumerator())
                        {
                            while (enumerator7.MoveNext())
                            {
                                lormeVan.Set.Zamowienia.Event evente = enumerator7.Current;
                                if ((from f in ralrotro2.status_msgs
                                     where f.msgs_Sklep == (int?)this.IdUstawienia && f.msgs_Message == (int?)evente.Id
                                     select f).FirstOrDefault<status_msg>() == null)
                                {
                                    ralrotro2.SingleInsert<status_msg>(new status_msg
                                    {
                                        msgs_Message = new int?(evente.Id),
                                        msgs_Status = new int?(0),
                                        msgs_Sklep = new int?(this.IdUstawienia)
                                    });
                                }
                            }
                        }
                        this.lShops = ralrotro2.sklepy.ToList<sklepy>();
                        // A user who is not an admin sees only the shops linked to their Id
                        // through AppSettings. With no EmoUser, or with an admin, every shop is
                        // listed.
                        if (Form1.EmoUser != null && !Form1.EmoUser.IsAdmin)
                        {
                            this.lAllShops = (from f in ralrotro2.AppSettings
                                              where f.UserId == Form1.EmoUser.Id
                                              select f.Sklepy).ToList<sklepy>();
                        }
                        else
                        {
                            // This assigns the same list object, so lAllShops and lShops then
                            // refer to one list, and a change through either field shows in both.
                            this.lAllShops = this.lShops;
                        }
                        this.lEvents = (from f in ralrotro2.status_msgs
                                        where f.msgs_Sklep == (int?)this.IdUstawienia
                                        select f).ToList<status_msg>();
                        this.lPrintTemplates = (from f in ralrotro2.wzorce_wydruku_mapas
                                                where f.wwm_Ustawienie == (int?)this.IdUstawienia
                                                select f).ToList<wzorce_wydruku_mapa>();
                        this.lSources = (from f in ralrotro2.sources
                                         where f.source_Sklep == (int?)this.IdUstawienia
                                         select f).ToList<Source>();
                        this.lRotMaps = (from f in ralrotro2.rotacja_mapas
                                         where f.rotm_Ustawienie == (int?)this.IdUstawienia
                                         select f).ToList<rotacja_mapa>();
                        // The key is the trimmed payment name, compared ignoring case. If two
                        // stored payments of this setting differ only in case or surrounding
                        // spaces, ToDictionary throws ArgumentException, and this whole block
                        // stops at its catch.
                        Dictionary<string, Payment> dictionary = (from f in ralrotro2.Payments
                                                                  where f.payment_Setting == (int?)this.IdUstawienia
                                                                  select f).ToDictionary((Payment f) => f.payment_Name.Trim(), StringComparer.OrdinalIgnoreCase);
                        // Type 1 payment maps are created only when this setting has no payment
                        // maps at all. Otherwise mapyPlatnosci is null and the map step inside the loop is
                        // skipped for every row.
                        List<PaymentMap> mapyPlatnosci = (ralrotro2.PaymentMaps.Count((PaymentMap f) => f.pmap_Setting == (int?)this.IdUstawienia) != 0) ? null :
                            (from f in ralrotro2.PaymentMaps
                             where f.pmap_Setting == (int?)this.IdUstawienia && f.pmap_Type == new int?(1)
                             select f).ToList<PaymentMap>();
                        // Each payment row has its own try, so a bad row is logged and skipped
                        // while the other rows are still processed.
                        foreach (object obj3 in this.DSA.Tables["forma_Platnosci_User"].Rows)
                        {
                            DataRow dataRow3 = (DataRow)obj3;
                            try
                            {
                                // Trimming and the case-insensitive dictionary make " Przelew "
                                // and "przelew" resolve to the same Payment row.
                                string value = dataRow3["nazwa"].ToString().Trim();
                                string walutaName = dataRow3["Waluta"].ToString().Trim();
                                Payment checkPay;
                                if (!dictionary.TryGetValue(value, out checkPay))
                                {
                                    checkPay = new Payment
                                    {
                                        payment_Setting = new int?(this.IdUstawienia),
                                        payment_Name = value
                                    };
                                    ralrotro2.SingleInsert<Payment>(checkPay);
                                    // The new payment is added to the dictionary, so later rows
                                    // with the same name reuse it instead of inserting a second
                                    // Payment.
                                    dictionary.Add(checkPay.payment_Name.Trim(), checkPay);
                                }
                                // At most one type 1 map is made for each currency and payment
                                // pair. The new map is added to mapyPlatnosci so that repeated rows do not
                                // insert it again.
                                if (mapyPlatnosci != null && mapyPlatnosci.FirstOrDefault((PaymentMap f) => f.pmap_Currency.Trim() == walutaName.Trim() && f.pmap_Payment == checkPay.payment_Id) == null)
                                {
                                    int erpId;
                                    // When typ cannot be parsed, erpId stays 0 and the map is
                                    // still inserted with ERP id 0.
                                    int.TryParse(dataRow3["typ"].ToString(), out erpId);
                                    PaymentMap paymentMap = new PaymentMap
                                    {
                                        pmap_Currency = walutaName,
                                        pmap_Payment = new int?(checkPay.payment_Id),
                                        pmap_Delivery = null,
                                        pmap_ERPId = erpId,
                                        pmap_Setting = new int?(this.IdUstawienia),
                                        pmap_Type = new int?(1)
                                    };
                                    ralrotro2.SingleInsert<PaymentMap>(paymentMap);
                                    mapyPlatnosci.Add(paymentMap);
                                }
                            }
                            catch (Exception ex4)
                            {
                                if (this.evLog != null)
                                {
                                    this.evLog.WriteEntry("Dodawanie płatności >>" + ex4.Message, EventLogEntryType.Error);
                                }
                            }
                        }
                        // ZaladujGridaFields is given this same context, and the timing line after
                        // it counts its time under the payment label.
                        this.ZaladujGridaFields(ralrotro2);
                        stringBuilder.AppendLine(string.Format("Dodawanie płatności [+/-][{0}]", stopwatch.ElapsedMilliseconds - elapsedMilliseconds));
                        elapsedMilliseconds = stopwatch.ElapsedMilliseconds;
                        this.ZaladujGridaSetow(ralrotro2);
                        stringBuilder.AppendLine(string.Format("Dodawanie setów [+/-][{0}]", stopwatch.ElapsedMilliseconds - elapsedMilliseconds));
                        elapsedMilliseconds = stopwatch.ElapsedMilliseconds;
                        this.lAppUsers = ralrotro2.AppUsers.ToList<AppUser>();
                        this.lUnits = (from f in ralrotro2.Units
                                       where f.Setting == (int?)this.IdUstawienia
                                       select f).ToList<unit>();
                        this.lAvailability = (from f in ralrotro2.sl_czas_realizacji
                                              where f.scr_Sklep == (int?)this.IdUstawienia
                                              select f).ToList<sl_czas_realizacji>();
                        // Each of these five lists is a separate copy. Adding or removing items in
                        // one does not change the others, but they all hold the same
                        // sl_czas_realizacji objects, so an edit to an item shows in every list.
                        this.lAvailabilityG = new List<sl_czas_realizacji>(this.lAvailability);
                        this.lAvailabilityG2 = new List<sl_czas_realizacji>(this.lAvailability);
                        this.lAvailabilityCB = new List<sl_czas_realizacji>(this.lAvailability);
                        this.lAvailabilityCB2 = new List<sl_czas_realizacji>(this.lAvailability);
                        this.lAvailabilityG3 = new List<sl_czas_realizacji>(this.lAvailability);
                        this.lCurrencyRates = (from f in ralrotro2.Currency_rates
                                               where f.currency_Setting == (int?)this.IdUstawienia
                                               select f).ToList<currency_rate>();
                        // Read after the payment inserts above, so payments created in this call
                        // are included.
                        this.lPayments = (from f in ralrotro2.Payments
                                          where f.payment_Setting == (int?)this.IdUstawienia
                                          select f).ToList<Payment>();
                        this.lDeliveries = (from f in ralrotro2.Deliveries
                                            where f.delivery_Setting == (int?)this.IdUstawienia
                                            select f).ToList<Delivery>();
                        foreach (Delivery delivery in this.lDeliveries)
                        {
                            // A tax value is rewritten only when it is non-blank and not already
                            // upper case. For example, "a23" is saved as "A23", while "A23" and
                            // blank values cause no update.
                            if (!string.IsNullOrWhiteSpace(delivery.delivery_TAX) && delivery.delivery_TAX.ToUpper() != delivery.delivery_TAX)
                            {
                                delivery.delivery_TAX = delivery.delivery_TAX.ToUpper();
                                ralrotro2.SingleUpdate<Delivery>(delivery);
                            }
                        }
                        // Shop deliveries are fetched only while the list is empty, so a list
                        // already filled by an earlier call is kept as it is.
                        if (this.lShopDeliveries.Count == 0)
                        {
                            this.lShopDeliveries = new emoToolKit.Eksport.statusy("", this.IdUstawienia, this.uWebserwis, this.uProdukty, this.ConnStrEmo, null).GetDeliveries();
                        }
                        // The mapping runs when a market place is set, or when more than one shop
                        // delivery has Id 324. With MarketPlaceId 0 and two such deliveries it
                        // still runs, and the maps it creates carry market place 0. When it does
                        // not run, lDeliveryMaps is left unchanged.
                        if (this.MarketPlaceId > 0 || this.lShopDeliveries.Count((ShopStatus f) => f.Id == 324) > 1)
                        {
                            foreach (Delivery d in this.lDeliveries)
                            {
                                // Ensures exactly one DeliveryMap for each delivery and market
                                // place pair. A new map starts with empty ERP and shop SKUs.
                                if ((from f in ralrotro2.DeliveryMaps
                                     where f.Delivery.delivery_Setting == (int?)this.IdUstawienia && f.dm_MarketPlaceId == (int?)this.MarketPlaceId && f.dm_Delivery == d.delivery_Id
                                     select f).FirstOrDefault<DeliveryMap>() == null)
                                {
                                    ralrotro2.SingleInsert<DeliveryMap>(new DeliveryMap
                                    {
                                        dm_MarketPlaceId = new int?(this.MarketPlaceId),
                                        dm_Delivery = new int?(d.delivery_Id),
                                        dm_ErpSKU = "",
                                        dm_ShopSKU = ""
                                    });
                                }
                            }
                            // Read after the inserts and before ZaladujDeliveryMap, which runs
                            // only on this branch.
                            this.lDeliveryMaps = (from f in ralrotro2.DeliveryMaps
                                                  where f.Delivery.delivery_Setting == (int?)this.IdUstawienia && f.dm_MarketPlaceId == (int?)this.MarketPlaceId
                                                  select f).ToList<DeliveryMap>();
                            this.ZaladujDeliveryMap();
                        }
                        // Read after the payment map inserts, so maps created in this call are
                        // included.
                        this.lMaps = (from f in ralrotro2.PaymentMaps
                                      where f.pmap_Setting == (int?)this.IdUstawienia
                                      select f).ToList<PaymentMap>();
                        this.lPaymentType = ralrotro2.PaymentType.ToList<PaymentType>();
                        this.lLogin = ralrotro2.LoginAllegro.ToList<LoginAllegro>();
                        // Warehouse maps are filtered through their related Delivery's setting,
                        // not through a column of their own.
                        this.lWarehouseMaps = (from f in ralrotro2.magazyny_maps
                                               where f.Delivery.delivery_Setting == (int?)this.IdUstawienia
                                               select f).ToList<magazyny_map>();
                        this.lTaxMaps = (from f in ralrotro2.tax_maps
                                         where f.tax_Sklep == (int?)this.IdUstawienia
                                         select f).ToList<tax_map>();
                        this.lDocsExports = (from f in ralrotro2.documents_exports
                                             where f.doce_Sklep == (int?)this.IdUstawienia
                                             select f).ToList<documents_export>();
                        // Statuses are sorted by name for display.
                        this.lStatusy = (from f in ralrotro2.statusy
                                         where f.st_Sklep == (int?)this.IdUstawienia
                                         select f).OrderBy((statusy f) => f.st_Nazwa).ToList<statusy>();
                        this.lStatusyFlaga = (from f in ralrotro2.Statusy_Flagas
                                              where f.sf_UstawieniaId == (int?)this.IdUstawienia
                                              select f).ToList<statusy_flaga>();
                        this.lFlagaWejscie = (from f in ralrotro2.flaga_wejscie
                                              where f.flagw_Sklep == (int?)this.IdUstawienia
                                              select f).ToList<flaga_wejscie>();
                        this.lTyp = ralrotro2.czas_typ.ToList<czas_typ>();
                        // The lead time rows below are seeded only when IdProgramu is 2 or 7, and
                        // only when a non-empty EmoDostawca other than "0" is set.
                        if (2 == this.IdProgramu || 7 == this.IdProgramu)
                        {
                            if (!string.IsNullOrEmpty(this.uProdukty.EmoDostawca) && this.uProdukty.EmoDostawca != "0")
                            {
                                // EmoDostawca is used as the Data Source of a SQL Server
                                // OPENDATASOURCE query with Windows authentication. Its single
                                // quotes are doubled so that the value stays inside the connection
                                // string literal.
                                string zapytanie = string.Format("SELECT mag FROM OPENDATASOURCE( 'SQLNCLI', 'Data Source={0};Integrated Security=SSPI').{1}.dbo.sl_Magazyn", this.uProdukty.EmoDostawca.Replace("'", "''"), Form1.GetERPDatabase());
                                foreach (string symbolMagazynu in ralrotro2.Database.SqlQuery<string>(zapytanie, Array.Empty<object>()).ToList<string>())
                                {
                                    // Warehouse symbols are prefixed, so the symbol "MAG1" becomes
                                    // "preorder_MAG1". This keeps them apart from the plain names
                                    // seeded below.
                                    string magazyn = string.Format("preorder_{0}", symbolMagazynu);
                                    // A type 2 row is inserted only if this shop has no type 2 row
                                    // with the same availability text. Running the load again
                                    // therefore adds nothing new.
                                    if ((from f in ralrotro2.czas_realizacji
                                         where f.czasr_Sklep == (int?)this.IdUstawienia && f.czasr_Typ == new int?(2) && f.czasr_Dostepnosc == magazyn
                                         select f).FirstOrDefault<czas_realizacji>() == null)
                                    {
                                        ralrotro2.SingleInsert<czas_realizacji>(new czas_realizacji
                                        {
                                            czasr_Dostepnosc = magazyn,
                                            czasr_Jest = new int?(0),
                                            czasr_Niema = new int?(0),
                                            czasr_Kolejnosc = null,
                                            czasr_Sklep = new int?(this.IdUstawienia),
                                            czasr_Typ = new int?(2),
                                            czasr_WartoscJest = string.Empty,
                                            czasr_WartoscNieMa = string.Empty
                                        });
                                    }
                                }
                                // Names from the service configuration table are also seeded as
                                // type 2, with zeroed counts and empty values, just like the
                                // warehouse entries.
                                zapytanie = string.Format("SELECT DISTINCT nazwa FROM OPENDATASOURCE( 'SQLNCLI', 'Data Source={0};Integrated Security=SSPI').{1}.dbo.KONFIGURACJA_SERWISU", this.uProdukty.EmoDostawca.Replace("'", "''"), Form1.GetERPDatabase());
                                foreach (string g in ralrotro2.Database.SqlQuery<string>(zapytanie, Array.Empty<object>()).ToList<string>())
                                {
                                    if ((from f in ralrotro2.czas_realizacji
                                         where f.czasr_Sklep == (int?)this.IdUstawienia && f.czasr_Typ == new int?(2) && f.czasr_Dostepnosc == g
                                         select f).FirstOrDefault<czas_realizacji>() == null)
                                    {
                                        ralrotro2.SingleInsert<czas_realizacji>(new czas_realizacji
                                        {
                                            czasr_Dostepnosc = g,
                                            czasr_Jest = new int?(0),
                                            czasr_Niema = new int?(0),
                                            czasr_Kolejnosc = null,
                                            czasr_Sklep = new int?(this.IdUstawienia),
                                            czasr_Typ = new int?(2),
                                            czasr_WartoscJest = string.Empty,
                                            czasr_WartoscNieMa = string.Empty
                                        });
                                    }
                                }
                                // Names from the shop configuration table are seeded as type 1. A
                                // name found in both tables therefore gets one row of each type.
                                zapytanie = string.Format("SELECT DISTINCT nazwa FROM OPENDATASOURCE( 'SQLNCLI', 'Data Source={0};Integrated Security=SSPI').{1}.dbo.KONFIGURACJA_SKLEPU", this.uProdukty.EmoDostawca.Replace("'", "''"), Form1.GetERPDatabase());
                                foreach (string g2 in ralrotro2.Database.SqlQuery<string>(zapytanie, Array.Empty<object>()).ToList<string>())
                                {
                                    if ((from f in ralrotro2.czas_realizacji
                                         where f.czasr_Sklep == (int?)this.IdUstawienia && f.czasr_Typ == new int?(1) && f.czasr_Dostepnosc == g2
                                         select f).FirstOrDefault<czas_realizacji>() == null)
                                    {
                                        ralrotro2.SingleInsert<czas_realizacji>(new czas_realizacji
                                        {
                                            czasr_Dostepnosc = g2,
                                            czasr_Jest = new int?(0),
                                            czasr_Niema = new int?(0),
                                            czasr_Kolejnosc = null,
                                            czasr_Sklep = new int?(this.IdUstawienia),
                                            czasr_Typ = new int?(1),
                                            czasr_WartoscJest = string.Empty,
                                            czasr_WartoscNieMa = string.Empty
                                        });
                                    }
                                }
                            }
                        }
                        // Read after all the lead time inserts above, so seeded rows are included.
                        this.lCzasRealizacji = (from f in ralrotro2.czas_realizacji
                                                where f.czasr_Sklep == (int?)this.IdUstawienia
                                                select f).ToList<czas_realizacji>();
                        // For each flag in lFlaga, a statusy_flaga row with a null status is
                        // inserted when this shop has none for that flag. A flag with a null Id is
                        // treated as 0.
                        foreach (Record record2 in this.lFlaga)
                        {
                            int flaga = record2.Id.GetValueOrDefault();
                            if ((from f in ralrotro2.Statusy_Flagas
                                 where f.sf_Flaga == (int?)flaga && f.sf_UstawieniaId == (int?)this.IdUstawienia
                                 select f).FirstOrDefault<statusy_flaga>() == null)
                            {
                                // ralrotro3 refers to the same context object as ralrotro2, so the
                                // insert goes through the shared context.
                                subiekt2sklep.model.ralrotro ralrotro3 = ralrotro2;
                                statusy_flaga statusy_flaga = new statusy_flaga();
                                statusy_flaga.sf_Flaga = new int?(flaga);
                                statusy_flaga.sf_Status = null;
                                statusy_flaga.sf_UstawieniaId = new int?(this.IdUstawienia);
                                ralrotro3.SingleInsert<statusy_flaga>(statusy_flaga);
                            }
                        }
                    }
                }
                catch (Exception ex5)
                {
                    if (this.evLog != null)
                    {
                        this.evLog.WriteEntry("Dodawanie danych z ralrotro >>" + ex5.Message, EventLogEntryType.Error);
                    }
                }
                stopwatch.Stop();
                // This last line records the total time since the start of the call, not the time
                // since the previous checkpoint.
                stringBuilder.AppendLine(string.Format("Sprawdzanie i dodawanie danych do ralrotro [+/-][{0}]", stopwatch.ElapsedMilliseconds));
            }
            catch (Exception ex6)
            {
                // Catches anything not handled by the inner try blocks, including failures in the
                // ERP loads or in getEngine. Whatever was loaded before the failure stays in the
                // fields, and the steps after it are skipped.
                if (this.evLog != null)
                {
                    this.evLog.WriteEntry("Ładowanie wszystkiego >>" + ex6.Message, EventLogEntryType.Error);
                }
            }
        }
    }
}
