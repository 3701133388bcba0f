using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using subiekt2sklep.Formatki;
using subiekt2sklep.Formatki.Automat;
using subiekt2sklep.Formatki.HarmonogramZadan;
using Telerik.WinControls.UI;
using Xunit;
using static Tests.TestHelpers;
using State = emoToolKit.AutomaticAction.Automat.State;
using Automat = emoToolKit.AutomaticAction.Automat;
using PoleReguly = emoToolKit.AutomaticAction.Control;

namespace Tests
{
    /// <summary>Shop settings, task scheduler and automation rules of part 003 (no SQL Server, no task service).</summary>
    public class SubiektSettingsTests
    {
        private const string NoSql = "Data Source=127.0.0.1,1;Initial Catalog=ralrotro;Connect Timeout=1";

        // The scheduler registers a task whose action runs the program with the command line of the chosen job:
        // the settings, the job's switch and the switches of its ticked options, as Form1 reads them.
        [Fact]
        public void SchedulerBuildsTheCommandLineOfTheChosenJob()
        {
            using (var okno = new TaskScheduler(NoSql, 1) { SklepId = 7 })
            {
                // Without the saved connection (SubiektStartTests reads a task's connection back).
                Pole<CheckBox>(okno, "cBAddSQLConn").Checked = false;
                Pole<RadRadioButton>(okno, "rBProducts").IsChecked = true;
                Pole<RadRadioButton>(okno, "rBUpdateFast").IsChecked = true;
                Pole<CheckBox>(okno, "cBHideQuantityZero").Checked = true;
                Pole<CheckBox>(okno, "cBOnlyModified").Checked = true;
                Assert.Equal("--shop=7 --stanyBSW -paczkip -UseTransactionBSW --PlatnosciaZapis ", Wywolaj(okno, "GetArguments"));

                Pole<RadRadioButton>(okno, "rBOrders").IsChecked = true;
                Pole<CheckBox>(okno, "cBUpdateOrdersOnlyPayment").Checked = true;
                Assert.Equal("--shop=7 --zamowienia -UseTransactionBSW_Payment ", Wywolaj(okno, "GetArguments"));

                // A queued action keeps its label and arguments; the task then gets one program run per action.
                Wywolaj(okno, "btnDodajAkcje_Click", okno, EventArgs.Empty);
                var lista = Pole<ListBox>(okno, "lbAkcje");
                Assert.Equal("1. Sklep do Subiekt GT - zamówienia", lista.Items[0]);
                Assert.Contains("--zamowienia", (string)Wywolaj(okno, "BuildPowerShellCommand", "app.exe", Wywolaj(okno, "GetArguments")));
            }
        }

        // The BSW, invoice, receipt and B2B tabs stay only when the licence flags the main window passes allow them.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SettingsShowModuleTabsOnlyWhenLicensed(bool licencja)
        {
            using (var okno = new sklep_ustawienia(NoSql, NoSql, 1)
            {
                EnableBSW = licencja, EnableModuleInvoice = licencja, EnableB2B = licencja,
                uProdukty = BezBazy<bralaVik.Rejestry.Helpers.Produkty>(),
                uWebserwis = BezBazy<bralaVik.Rejestry.Helpers.Webserwis>()
            })
            {
                okno.LoadControls();
                var glowne = Pole<TabControl>(okno, "tabUstawienia").TabPages;
                var subiekt = Pole<TabControl>(okno, "tabSubSubiekt").TabPages;
                Assert.Equal(licencja, glowne.Contains(Pole<TabPage>(okno, "tabBSW")));
                Assert.Equal(licencja, subiekt.Contains(Pole<TabPage>(okno, "tabInvoice")));
                Assert.Equal(licencja, subiekt.Contains(Pole<TabPage>(okno, "tabReceipt")));
                Assert.Equal(licencja, subiekt.Contains(Pole<TabPage>(okno, "tabB2B")));
            }
        }

        // The languages step of the settings load's completion, with the tables the load gives (the completion itself
        // stops earlier here, at its first grid column named by a hidden string): each language shows its name, whether
        // it is shown and the name of its field. Each status list shows its checked statuses green, the others red.
        [Fact]
        public void SettingsShowLanguagesWithTheirFieldAndColourCheckedStatuses()
        {
            using (var okno = new sklep_ustawienia(NoSql, NoSql, 1) { IdProgramu = 1, uProdukty = BezBazy<bralaVik.Rejestry.Helpers.Produkty>(), uWebserwis = BezBazy<bralaVik.Rejestry.Helpers.Webserwis>() })
            {
                Assert.NotEqual(IntPtr.Zero, okno.Handle);
                // The languages and their field choices as LadowanieJezykow2 and LadowanieJezykow load them.
                var dane = new DataSet();
                DataTable jezyki = dane.Tables.Add("ds_wersja"), pola = dane.Tables.Add("ds_wersja_pole");
                jezyki.Columns.Add("Id", typeof(long));
                jezyki.Columns.Add("Wersja");
                jezyki.Columns.Add("Widok", typeof(bool));
                jezyki.Columns.Add("Pole");
                jezyki.Rows.Add(2L, "Angielski", true, "tw_Pole2");
                pola.Columns.Add("wartosc");
                pola.Columns.Add("nazwa");
                pola.Rows.Add("0", "Brak");
                pola.Rows.Add("tw_Pole2", "Nazwa EN");
                Ustaw(okno, "DSA", dane);
                Wywolaj(okno, "ZaladujJezyki", 1);
                var siatka = Pole<DataGridView>(okno, "dGVJezyki");
                Assert.Equal(new[] { "2", "Angielski", "True", "tw_Pole2" }, siatka.Rows[0].Cells.Cast<DataGridViewCell>().Select(k => k.Value));
                // The field by its name, as the combo cell shows it (Mono's cell shows the value itself).
                var pole = (DataGridViewComboBoxCell)siatka.Rows[0].Cells["colLang"];
                Assert.Equal("Nazwa EN", ((DataView)pole.DataSource).Cast<DataRowView>().Single(w => Equals(w[pole.ValueMember], pole.Value))[pole.DisplayMember]);

                foreach (string nazwa in new[] { "cBStatusDownload", "radCheckedUpdateChangeStatus", "cbStatusRW", "cbStatusRemove", "cbReceiptStatus", "cbReceiptOrderStatus", "cbInvoiceStatus", "cbInvoiceOrderStatus" })
                {
                    var lista = Pole<RadCheckedDropDownList>(okno, nazwa);
                    lista.DataSource = new[] { new { Id = 4, Name = "Nowe" }, new { Id = 9, Name = "Wysłane" } };
                    lista.DisplayMember = "Name";
                    lista.Items.First().Checked = true;
                    Wywolaj(lista, "OnDropDown", EventArgs.Empty);
                    var popup = Pole<ToolStripDropDown>(lista, "popup");
                    var wiersze = ((ListView)((ToolStripControlHost)popup.Items[0]).Control).Items;
                    Assert.Equal(new[] { Color.Green, Color.Red }, wiersze.Cast<ListViewItem>().Select(w => w.ForeColor));
                    popup.Close();
                }
            }
        }

        // Saving the window copies back the shop-status choices its load shows: each list's checked ids, each
        // single choice's id; the ERP-state lists by the checked items' text, as the load ticks them.
        [Fact]
        public void SettingsSaveTheShopStatusChoices()
        {
            using (var okno = new sklep_ustawienia(NoSql, NoSql, 1) { IdProgramu = 1, uProdukty = BezBazy<bralaVik.Rejestry.Helpers.Produkty>(), uWebserwis = BezBazy<bralaVik.Rejestry.Helpers.Webserwis>() })
            {
                Assert.NotEqual(IntPtr.Zero, okno.Handle);
                var statusy = new[] { new { Id = 4, Name = "Nowe" }, new { Id = 9, Name = "Wysłane" } };
                foreach (string nazwa in new[] { "cBStatusDownload", "radCheckedUpdateChangeStatus", "cbStatusRW", "cbStatusRemove", "cbReceiptStatus", "cbInvoiceStatus", "cBStatusPrzyjecia", "cBStatusZakonczenia", "cBStatusUniewaznienia", "cbInvoicePrintTypes", "cbInvoiceOrderStatus", "cbReceiptOrderStatus" })
                {
                    var lista = Pole<RadDropDownList>(okno, nazwa);
                    lista.DataSource = statusy;
                    lista.DisplayMember = "Name";
                    lista.ValueMember = "Id";
                    if (lista is RadCheckedDropDownList wielokrotna)
                        wielokrotna.Items.Last().Checked = true;
                    else
                        lista.SelectedValue = 9;
                }
                Assert.Empty(ZamykajacOkna(() => Wywolaj(okno, "Zapisz"), (f, _) => f.Modal, f => Pole<string>(f, "msgbox_text")));
                var u = okno.uProdukty;
                foreach (var lista in new[] { u.StatusPobrania, u.StatusAktualizacji, u.StatusRW, u.StatusRemove, u.ReceiptStatus, u.InvoiceStatus, u.InvoicePrintTypes })
                    Assert.Equal(new[] { 9 }, lista);
                Assert.Equal(new[] { 9, 9, 9 }, new[] { u.StatusPrzyjecia, u.StatusZakonczenia, u.StatusUniewaznienia });
                Assert.Equal(new[] { "Wysłane", "Wysłane" }, u.InvoiceErpStatus.Concat(u.ReceiptErpStatus));
            }
        }

        // The status button's completion binds the cancellation choice to the shop's statuses anew and selects the
        // saved one, so a save after it keeps it.
        [Fact]
        public void SettingsKeepTheCancellationStatusAfterTheStatusButton()
        {
            var u = BezBazy<bralaVik.Rejestry.Helpers.Produkty>();
            u.StatusUniewaznienia = 12;
            using (var okno = new sklep_ustawienia(NoSql, NoSql, 1) { IdProgramu = 1, uProdukty = u, uWebserwis = BezBazy<bralaVik.Rejestry.Helpers.Webserwis>() })
            {
                Assert.NotEqual(IntPtr.Zero, okno.Handle);
                Pole<List<emoToolKit.Eksport.Interface.Status.ShopStatus>>(okno, "<lShopStatus>k__BackingField").AddRange(new[] { 4, 12 }.Select(id => new emoToolKit.Eksport.Interface.Status.ShopStatus { Id = id }));
                Wywolaj(okno, "bWStatus_RunWorkerCompleted", okno, new RunWorkerCompletedEventArgs(null, null, false));
                Assert.Empty(ZamykajacOkna(() => Wywolaj(okno, "Zapisz"), (f, _) => f.Modal, f => Pole<string>(f, "msgbox_text")));
                Assert.Equal(12, u.StatusUniewaznienia);
            }
        }

        // The default categories are kept for the shop that loaded them: a second shop's window loads its own (here,
        // without a database, none) instead of showing the first shop's.
        [Fact]
        public void SettingsDefaultCategoriesAreThoseOfTheirShop()
        {
            try
            {
                using (var pierwszy = new sklep_ustawienia(NoSql, NoSql, 1) { IdProgramu = 1, uProdukty = BezBazy<bralaVik.Rejestry.Helpers.Produkty>(), uWebserwis = BezBazy<bralaVik.Rejestry.Helpers.Webserwis>() })
                    Wywolaj(pierwszy, "KategoriaDomyslna", (System.Data.SqlClient.SqlConnection)null);
                sklep_ustawienia.lDefaultCategory.Add(new emoToolKit.Eksport.kategorie.Category { Id = 5, Path = "Buty" });
                using (var drugi = new sklep_ustawienia(NoSql, NoSql, 2) { IdProgramu = 1, uProdukty = BezBazy<bralaVik.Rejestry.Helpers.Produkty>(), uWebserwis = BezBazy<bralaVik.Rejestry.Helpers.Webserwis>() })
                {
                    var tabela = (DataTable)Wywolaj(drugi, "KategoriaDomyslna", (System.Data.SqlClient.SqlConnection)null);
                    Assert.Equal(new[] { "0" }, tabela.Rows.Cast<DataRow>().Select(w => w["id"]));
                }
            }
            finally
            {
                sklep_ustawienia.lDefaultCategory = null;
            }
        }

        // The settings load's worker has the other options laid out on the window's own thread (the framework's check
        // finds no control used from another thread), in two columns.
        [Fact]
        public void SettingsLoadLaysOutTheOtherOptionsOnTheWindowsThread()
        {
            // The ERP database of the load: here a local port that hangs up at once.
            var serwer = BazaKtoraSieRozlacza();
            bool sprawdzaj = Control.CheckForIllegalCrossThreadCalls;
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                using (var okno = new sklep_ustawienia(NoSql, NoSql, 1) { IdProgramu = 1, uProdukty = BezBazy<bralaVik.Rejestry.Helpers.Produkty>(), uWebserwis = BezBazy<bralaVik.Rejestry.Helpers.Webserwis>() })
                {
                    Assert.NotEqual(IntPtr.Zero, okno.Handle);
                    var panel = Pole<Panel>(okno, "panelInne");
                    Assert.All(panel.Controls.Cast<Control>(), c => Assert.NotEqual(IntPtr.Zero, c.Handle));
                    Exception blad = null;
                    var watek = new System.Threading.Thread(() => { try { Wywolaj(okno, "bWLoad_DoWork", okno, new DoWorkEventArgs(null)); } catch (Exception ex) { blad = ex; } });
                    watek.Start();
                    while (!watek.Join(10))
                        Application.DoEvents();
                    Assert.Null(blad);
                    Assert.Equal(new[] { 10, panel.Width / 2 }, panel.Controls.Cast<Control>().Select(c => c.Left).Distinct().OrderBy(l => l));
                }
            }
            finally
            {
                Control.CheckForIllegalCrossThreadCalls = sprawdzaj;
                subiekt2sklep.DbConfigParameters.cmdServer = null;
                serwer.Stop();
            }
        }

        // Unchecking the email change clears the default-contact option that depends on it and stays unchecked, also
        // when the one-time customer option unchecks it.
        [Fact]
        public void SettingsEmailChangeStaysUncheckedWithTheDefaultContactOption()
        {
            using (var okno = new sklep_ustawienia(NoSql, NoSql, 1) { IdProgramu = 1, uProdukty = BezBazy<bralaVik.Rejestry.Helpers.Produkty>(), uWebserwis = BezBazy<bralaVik.Rejestry.Helpers.Webserwis>() })
            {
                Assert.NotEqual(IntPtr.Zero, okno.Handle);
                RadCheckBox email = Pole<RadCheckBox>(okno, "chkAllowChangeEmail"), kontakt = Pole<RadCheckBox>(okno, "chkAllowChangeEmailAsDefaultContact");
                email.Checked = true;
                kontakt.Checked = true;
                email.Checked = false;
                Assert.Equal(new[] { false, false }, new[] { email.Checked, kontakt.Checked });
                email.Checked = true;
                kontakt.Checked = true;
                Pole<RadCheckBox>(okno, "chkJednorazowy").Checked = true;
                Assert.Equal(new[] { false, false }, new[] { email.Checked, kontakt.Checked });
            }
        }

        // The "only this field" product options exclude each other: ticking the categories one clears the images one; an IF
        // option excludes them too: ticking it clears the model one.
        [Fact]
        public void SettingsOnlyThisFieldOptionsExcludeEachOther()
        {
            using (var okno = new sklep_ustawienia(NoSql, NoSql, 1) { IdProgramu = 1, uProdukty = BezBazy<bralaVik.Rejestry.Helpers.Produkty>(), uWebserwis = BezBazy<bralaVik.Rejestry.Helpers.Webserwis>() })
            {
                Assert.NotEqual(IntPtr.Zero, okno.Handle);
                RadCheckBox kategorie = Pole<RadCheckBox>(okno, "chkTylkoKategorie"), obrazki = Pole<RadCheckBox>(okno, "chkTylkoObrazki");
                obrazki.Checked = true;
                kategorie.Checked = true;
                Wywolaj(okno, "chkTylkoWage_CheckedChanged", kategorie, EventArgs.Empty);
                Assert.Equal(new[] { true, false }, new[] { kategorie.Checked, obrazki.Checked });

                RadCheckBox model = Pole<RadCheckBox>(okno, "chkTylkoModel"), produktIF = Pole<RadCheckBox>(okno, "chkProduktIF");
                model.Checked = true;
                produktIF.Checked = true;
                Wywolaj(okno, "chkProduktIF_CheckedChanged", produktIF, EventArgs.Empty);
                Assert.Equal(new[] { true, false }, new[] { produktIF.Checked, model.Checked });
            }
        }

        // A right click on the VAT column of the deliveries grid offers the bulk VAT rate change of the selected deliveries.
        [Fact]
        public void SettingsDeliveriesMenuChangesTheVatRateOfTheSelected()
        {
            using (var okno = new sklep_ustawienia(NoSql, NoSql, 1) { IdProgramu = 1, uProdukty = BezBazy<bralaVik.Rejestry.Helpers.Produkty>(), uWebserwis = BezBazy<bralaVik.Rejestry.Helpers.Webserwis>() })
            {
                Assert.NotEqual(IntPtr.Zero, okno.Handle);
                var dane = new DataSet();
                DataTable stawki = dane.Tables.Add("Taks");
                stawki.Columns.Add("VAT");
                stawki.Columns.Add("description");
                stawki.Rows.Add("23", "23%");
                Ustaw(okno, "DSA", dane);
                var siatka = Pole<RadGridView>(okno, "RGVDeliveries");
                siatka.DataSource = new List<subiekt2sklep.model.Delivery> { new subiekt2sklep.model.Delivery { delivery_Id = 3, delivery_Name = "Kurier", delivery_TAX = "8" } };
                var wewnetrzna = Pole<DataGridView>(siatka, "grid");
                Rectangle komorka = wewnetrzna.GetCellDisplayRectangle(wewnetrzna.Columns["delivery_TAX"].Index, 0, false);
                Wywolaj(okno, "RGVDeliveries_MouseClick", siatka, new MouseEventArgs(MouseButtons.Right, 1, wewnetrzna.Left + komorka.X + 2, wewnetrzna.Top + komorka.Y + 2, 0));
                // The shown menu, among the tool strips Mono's ToolStripManager keeps.
                var menu = Pole<List<WeakReference>>(null, "toolstrips", typeof(ToolStripManager)).Select(w => w.Target).OfType<ContextMenuStrip>().Single(m => m.Visible);
                Assert.Equal(new[] { "Zmień stawkę VAT dla zaznaczonych" }, ZamykajacOkna(() => menu.Items[0].PerformClick(), (f, _) => f.Modal, f => f.Text));
                menu.Close();
            }
        }

        // An automation rule stores the chosen value of each parameter list: "Brak" is no value, a state is stored
        // by its SKU, or by its id when it has none.
        [Fact]
        public void AutomationRuleTakesTheValueOfEachParameter()
        {
            using (var okno = new f_add_action(NoSql, NoSql))
            {
                var lista = new f_add_action.RadDropDownListEmo { Name = "Status" };
                okno.Controls.Add(lista);
                lista.DataSource = new List<State> { new State { Id = 4, SKU = "SENT", Name = "Wysłane" }, new State { Id = 9, SKU = "", Name = "Nowe" } };
                lista.DisplayMember = "Name";
                lista.SelectedIndex = 0;
                Assert.Equal("SENT", okno.GetControl(lista).PropValue);
                lista.SelectedIndex = 1;
                Assert.Equal(9, okno.GetControl(lista).PropValue);

                var brak = new RadDropDownList { Name = "Flaga" };
                okno.Controls.Add(brak);
                brak.DataSource = new List<string> { "Brak", "Pilne" };
                brak.SelectedIndex = 0;
                var wynik = okno.GetControl(brak);
                Assert.True(wynik.IsUpdate);
                Assert.Null(wynik.PropValue);
            }
        }

        // A rule's list field offers the choices its method names: cash on delivery offers with and without it, the
        // field choice the rule fields, the marketplace list the setting's marketplaces (none without the database).
        [Fact]
        public void AutomationRuleListOffersTheChoicesOfItsMethod()
        {
            using (var okno = new f_add_action(NoSql, NoSql))
            {
                Assert.Equal(new[] { "1", "0" }, ((List<State>)Wywolaj(okno, "GetSources", "GetCOD")).Select(s => s.SKU).ToArray());
                Assert.Equal(Automat.GetWhatFields.Select(s => s.SKU).ToArray(), ((List<State>)Wywolaj(okno, "GetSources", "GetWhatFields")).Select(s => s.SKU).ToArray());
                Assert.Equal(new[] { "Brak" }, ((List<State>)Wywolaj(okno, "GetSources", "GetMarketPlaces")).Select(s => s.Name).ToArray());
            }
        }

        // Editing a rule whose load failed (here, without the database) shows the error and closes the window, so its
        // empty defaults cannot be saved over the rule.
        [Fact]
        public void AutomationRuleThatFailedToLoadIsNotOfferedForEditing()
        {
            using (var okno = new f_add_action(NoSql, NoSql, 5))
            {
                Wywolaj(okno, "bwLoad_DoWork", okno, new DoWorkEventArgs(null));
                Assert.Equal(new[] { "Wystąpił problem" }, ZamykajacOkna(() => Wywolaj(okno, "bwLoad_RunWorkerCompleted", okno, new RunWorkerCompletedEventArgs(null, null, false)),
                    (f, _) => f.Modal, f => f.Text));
                Assert.True(okno.IsDisposed);
            }
        }

        // Saving a rule with no action chosen asks for one.
        [Fact]
        public void AutomationRuleSavedWithoutAnActionAsksForOne()
        {
            using (var okno = new f_add_action(NoSql, NoSql))
            {
                Pole<RadTextBox>(okno, "txtGroup").Text = "Grupa";
                Pole<RadTextBox>(okno, "txtName").Text = "Reguła";
                Assert.Equal(new[] { "Błąd walidacji" }, ZamykajacOkna(() => Wywolaj(okno, "butSave_Click", okno, EventArgs.Empty), (f, _) => f.Modal, f => f.Text));
            }
        }

        // A field left at "Brak" is no condition: a rule saved from the screen's own fields, with the order event's payment
        // and delivery at "Brak", sets the flag of any order.
        [Fact]
        public void AutomationRuleWithConditionsAtBrakAppliesToAnyOrder()
        {
            using (var okno = new f_add_action(NoSql, NoSql))
            {
                Pole<List<lormeVan.Get.Ustawienia.Record>>(okno, "lFlags").Add(new lormeVan.Get.Ustawienia.Record { Id = 3, Name = "Pilne" });
                // A rule of the order download event and the set-flag action, its fields left as the screen builds them.
                Ustaw(okno, "RecordEvent", 1);
                Ustaw(okno, "RecordAction", 1);
                Wywolaj(okno, "bwLoad_RunWorkerCompleted", okno, new RunWorkerCompletedEventArgs(null, null, false));
                // The Telerik stand-in, a combo box, raises no change for the bound lists' ValueMember and fills a list only once
                // it has a binding context; Telerik does both at once.
                foreach (string lista in new[] { "ddlEvent", "ddlAction" })
                    Wywolaj(okno, lista + "_SelectedValueChanged", Pole<RadDropDownList>(okno, lista), EventArgs.Empty);
                foreach (string panel in new[] { "panelEvent", "panelAction" })
                    foreach (var lista in Pole<RadPanel>(okno, panel).Controls[0].Controls.OfType<RadDropDownList>())
                        lista.BindingContext = new BindingContext();
                // What the save stores (the fields with a value, by name), as the invoice and order loads read it back.
                Func<string, List<PoleReguly>> zapisane = panel => Pole<RadPanel>(okno, panel).Controls[0].Controls.Cast<object>().Select(okno.GetControl)
                    .Where(p => p.IsUpdate && p.PropValue != null).Select(p => { var c = Automat.Childrens.Single(x => x.ControlName == p.Name); c.PropValue = p.PropValue.ToString(); return c; }).ToList();
                var zamowienie = new bralaVik.web.dok { PlatnoscTekst = "Przelew", Dok_DostawaTekst = "Kurier" };
                Automat.ShopOrderProcess(new List<Automat.ToDo> { new Automat.ToDo { EventControl = zapisane("panelEvent"), ActionControl = zapisane("panelAction") } },
                    new List<bralaVik.web.dok> { zamowienie }, null, false);
                Assert.Equal(3, zamowienie.FlagaWejscie);
            }
        }

        // The shop connection check asks the shop's service with the keys typed in the window, as the engine does:
        // a wrong application secret gets no token and the check fails; the right one gets it, and the service answers.
        [Fact]
        public void ShopConnectionCheckRefusesWrongKeys()
        {
            using (var sklep = new Serwer((p, z) => p != "/oauth/token" ? (200, "pong")
                : z.Contains("\"client_secret\":\"dobry\"") ? (200, "{\"access_token\":\"T\",\"expires_in\":3600}") : (401, "zle klucze")))
            using (var okno = new emoToolKit.formatki.sklep_http(7, NoSql, false) { uWebserwis = BezBazy<bralaVik.Rejestry.Helpers.Webserwis>(), Widok_Zrodla = true })
            {
                okno.uWebserwis.Serwis = sklep.Adres;
                Wywolaj(okno, "Zbuduj");
                Pole<TextBox>(okno, "txtClientID").Text = "app";
                Pole<TextBox>(okno, "txtSecret").Text = "zly";
                Func<List<string>> sprawdz = () => ZamykajacOkna(() => Wywolaj(okno, "Sprawdz"), (f, _) => f.Modal, f => Pole<string>(f, "msgbox_text"));
                Assert.Equal(new[] { "Brak połączenia: Kod odpowiedzi: 401. Odpowiedź: zle klucze" }, sprawdz());
                Assert.Empty(sklep.Do("/ping"));
                Pole<TextBox>(okno, "txtSecret").Text = "dobry";
                Assert.Equal(new[] { "Połączenie działa." }, sprawdz());
                Assert.Single(sklep.Do("/ping"));
            }
        }

        // Without the database the customer identity repair reports failure instead of claiming success.
        [Fact]
        public void CustomerIdentityRepairFailsWithoutDatabase()
        {
            Assert.False(subiekt2sklep.Helpers.KontrahenciIdentityHelper.BumpIdentityByOffset(NoSql, null, 10000));
        }

        // Warehouses for the stock export (Sklep - magazyny): an export whose save failed tells the user so
        // instead of reporting that it was done.
        [Fact]
        public void WarehouseExportThatFailedIsNotReportedAsDone()
        {
            using (var okno = new sklep_mag(NoSql, NoSql))
            {
                Assert.NotEqual(IntPtr.Zero, okno.Handle);
                var blad = new RunWorkerCompletedEventArgs(null, new InvalidOperationException("brak bazy"), false);
                Assert.Equal(new[] { "Eksport" }, ZamykajacOkna(() => Wywolaj(okno, "bWeksport_RunWorkerCompleted", okno, blad), (f, _) => f.Modal, f => f.Text));
            }
        }

        // Image settings: moving from the Sklep tab to the Inne tab keeps what was typed on the Sklep tab.
        [Fact]
        public void ImageSettingsKeepTheShopTabEditsOnTheOtherTab()
        {
            using (var okno = new sklep_img(NoSql, Ustawienia<bralaVik.Rejestry.Helpers.Obrazki>()))
            {
                Assert.NotEqual(IntPtr.Zero, okno.Handle);
                Pole<RadCheckBox>(okno, "chkDelete").Checked = true;
                var zakladki = Pole<TabControl>(okno, "tabControl1");
                zakladki.SelectedTab = Pole<TabPage>(okno, "tPInne");
                Assert.Single(ZamykajacOkna(() => Wywolaj(okno, "tabControl1_SelectedIndexChanged", zakladki, EventArgs.Empty), (f, _) => f.Modal, f => f.Text));
                Assert.True(Pole<RadCheckBox>(okno, "chkDelete").Checked);
            }
        }

        // The SQL window runs its first query on the database chosen in its list, not on the default one (the run
        // itself fails here, without a server, and its message is closed).
        [Fact]
        public void SqlQueryRunsOnTheChosenDatabase()
        {
            using (var okno = new sql_query())
            {
                Pole<RadDropDownList>(okno, "cbBaza").SelectedIndex = 1;
                Pole<RadTextBox>(okno, "txtQuery").Text = "SELECT 1";
                var przycisk = Pole<RadButton>(okno, "butWykonaj");
                string baza = null;
                ZamykajacOkna(() =>
                {
                    Wywolaj(okno, "butWykonaj_Click", okno, EventArgs.Empty);
                    baza = Pole<string>(okno, "sql_db");
                    for (var koniec = DateTime.Now.AddSeconds(30); !przycisk.Enabled && DateTime.Now < koniec; )
                        Application.DoEvents();
                }, (f, _) => f.Modal, f => f.Text);
                Assert.Equal("HDN", baza);
            }
        }
    }
}
