/*
 * Builds the delivery-services settings window, a themed form whose navigation view holds two
 * pages, "Przesyłki" and "Paczki". Each page's fields come from the ParcelControls entries whose
 * Parcel text equals that page's Text. MakeField, imported from UniversalControl, generates those
 * fields both when the form loads and whenever the selected page changes. The button wired into
 * the generated fields copies the edited values into the shared Delivery object with UpdatePole
 * and then saves it. A page with no matching entries shows a read-only placeholder box instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using bralaVik.Helpers;
using bralaVik.Rejestry.Helpers;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using static subiekt2sklep.Formatki.Przesylki.UniversalControl;

namespace subiekt2sklep.Formatki.Przesylki
{
    /// <summary>
    ///     Klasa odpowiedzialna za tworzenie obszaru ustawień usług dostawczych 
    /// </summary>
    public class config_cs : RadForm
    {
        /// <summary>
        ///     Obiekt obsługi 
        /// </summary>
        private EventLogHelper _evLog;

        /// <summary>
        ///     Obiekt obslugi uDelivery
        /// </summary>
        private Delivery _uDelivery;

        /// <summary>
        ///     Lista pomocnicza danych wyswietlanych na polach odziału
        ///     dla danych usług dostawczych
        /// </summary>
        private List<ParcelControl> ParcelControls;

        private IContainer components;
        /// <summary>
        /// Its ThemeName is passed to MakeField so that generated fields use the same theme as the
        /// form.
        /// </summary>
        private Windows8Theme windows8Theme1;
        private RadNavigationView radNVSettings;
        private RadPageViewPage radPVPMain;
        private RadPageViewPage radPVPPackage;

        /// <summary>
        ///     Konstruktor klasy
        /// </summary>
        public config_cs()
        {
            // The list is filled before InitializeComponent runs. All ten entries carry Parcel
            // "Przesyłki", so every one lands on the radPVPMain page and none on "Paczki".
            ParcelControls = new List<ParcelControl>
            {
                new ParcelControl
                {
                    Parcel = "Przesyłki",
                    Name = "InPost",
                    Decription = "Ustawienia przesyłek InPost"
                },
                new ParcelControl
                {
                    Parcel = "Przesyłki",
                    Name = "POCZTEX",
                    Decription = "Ustawienia przesyłek POCZTEX"
                },
                new ParcelControl
                {
                    Parcel = "Przesyłki",
                    Name = "DPD",
                    Decription = "Ustawienia przesyłek DPD"
                },
                new ParcelControl
                {
                    Parcel = "Przesyłki",
                    Name = "DHL",
                    Decription = "Ustawienia przesyłek DHL"
                },
                new ParcelControl
                {
                    Parcel = "Przesyłki",
                    Name = "GLS",
                    Decription = "Ustawienia przesyłek GLS"
                },
                new ParcelControl
                {
                    Parcel = "Przesyłki",
                    Name = "InPost",
                    Decription = "Ustawienia przesyłek InPost Paczkomaty"
                },
                new ParcelControl
                {
                    Parcel = "Przesyłki",
                    Name = "paczkomaty.pl",
                    Decription = "Ustawienia przesyłek paczkomaty.pl"
                },
                new ParcelControl
                {
                    Parcel = "Przesyłki",
                    Name = "Odbiorca",
                    Decription = "Ustawienia przesyłek Odbiorca"
                },
                new ParcelControl
                {
                    Parcel = "Przesyłki",
                    Name = "Osobisty",
                    Decription = "Ustawienia przesyłek Osoboiste"
                },
                new ParcelControl
                {
                    Parcel = "Przesyłki",
                    Name = "Inny",
                    Decription = "Ustawienia wybranej usługi"
                }
            };

            InitializeComponent();
        }

        private readonly string ConnStrEmo;
        private readonly string ConnStr;
        private readonly string ErpDatabase;
        private readonly int IdUstawienia;
        private readonly int IdProgramu;

        /// <summary>
        ///     Okno ustawień otwierane z menu: baza programu, baza ERP, nazwa bazy ERP, sklep i program
        /// </summary>
        public config_cs(string connStrEmo, string connStr, string erpDatabase, int idUstawienia, int idProgramu)
            : this()
        {
            // The chained this() has already built ParcelControls and the controls, so only these
            // readonly values remain to store. With the parameterless constructor they stay null
            // or zero.
            ConnStrEmo = connStrEmo;
            ConnStr = connStr;
            ErpDatabase = erpDatabase;
            IdUstawienia = idUstawienia;
            IdProgramu = idProgramu;
        }

        /// <summary>
        ///     Zapytanie o flagi dokumentów ERP
        /// </summary>
        public string QueryFlag { get; set; }

        /// <summary>
        ///     Nazwa programu ERP o numerze idProgramu (numeracja bralaVik.Programy.ERP)
        /// </summary>
        public static string GetProgramName(int idProgramu)
        {
            // Each case label must be a compile-time constant from bralaVik.Programy.ERP. Any
            // number matching none of them falls through to the generic "Program"; for example,
            // WebAPI yields "Subiekt nexo WebAPI".
            switch (idProgramu)
            {
                case bralaVik.Programy.ERP.SubiektGT: return "Subiekt GT";
                case bralaVik.Programy.ERP.Nexo: return "Subiekt nexo";
                case bralaVik.Programy.ERP.WFMAG: return "WF-MAG";
                case bralaVik.Programy.ERP.A2C: return "A2C";
                case bralaVik.Programy.ERP.SferaGT: return "Sfera GT";
                case bralaVik.Programy.ERP.Navireo: return "Navireo";
                case bralaVik.Programy.ERP.WebAPI: return "Subiekt nexo WebAPI";
                default: return "Program";
            }
        }

        /// <summary>
        ///     Obiekst obsługi
        /// </summary>
        public EventLogHelper evLog
        {
            // This is a plain pass-through to _evLog. The value is handed to MakeField when fields
            // are generated, so it must be assigned before the form loads or a page is switched.
            get { return _evLog; }
            set { _evLog = value; }
        }

        /// <summary>
        ///     Obiekt obsługi uDelivery
        /// </summary>
        public Delivery uDelivery
        {
            // This is a plain pass-through to _uDelivery. The load handler, the page-change
            // handler and but_Click all use this same object, so assign it before the form is
            // shown.
            get { return _uDelivery; }
            set { _uDelivery = value; }
        }

        /// <summary>
        ///     Zdarzenie ładowania formy
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void config_cs_Load(object sender, EventArgs e)
        {
            // InitializeComponent sets SelectedPage to radPVPMain before attaching
            // SelectedPageChanged, so no change event fires for the first page. Load therefore
            // builds its fields here.
            var selectPage = radNVSettings.SelectedPage;

            // Pobieranie ustawień dla wybranej zakładki
            var parcel = ParcelControls.Where(x => x.Parcel == selectPage.Text).ToList();

            // Generowanie pól w formce
            if (parcel.Count > 0)
                MakeField(selectPage, parcel, but_Click, null, windows8Theme1.ThemeName, uDelivery, evLog, false);
        }

        /// <summary>
        ///     Zdarzenie przycisku aktualizującego uDelivery
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void but_Click(object sender, EventArgs e)
        {
            // The field values must be copied into uDelivery before Save, otherwise the previously
            // stored settings would be written back.
            UpdatePole(radNVSettings.SelectedPage, uDelivery);
            uDelivery.Save();
            // Passing this as owner keeps the confirmation modal over the settings window.
            MessageBox.Show(this, "Zaktualizowano ustawienia", "Zmiana ustawień", MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        /// <summary>
        ///     Zdazenie wniesienia zmiany zakładki
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radNVSettings_SelectedPageChanged(object sender, EventArgs e)
        {
            var rdn = sender as RadNavigationView;
            // The handler does nothing when the sender is not a RadNavigationView.
            if (rdn != null)
            {
                var selectPage = rdn.SelectedPage;
                // Entries are matched by the page's displayed Text, so renaming a page's Text
                // moves or drops its fields. With the "Paczki" page this list is empty.
                var parcel = ParcelControls.Where(x => x.Parcel == selectPage.Text).ToList();

                if (parcel.Count > 0)
                    MakeField(selectPage, parcel, but_Click, null, windows8Theme1.ThemeName, uDelivery, evLog, false);
                else
                {
                    // Clearing first stops repeated visits to an empty page from stacking
                    // placeholder boxes.
                    selectPage.Controls.Clear();
                    var box = new TextBox();
                    // The leading line break and tabs push the message down and inward inside the
                    // filled box.
                    box.Text = "\r\n\t\t\tZakładka została celowo zostawiona pusta";
                    box.Multiline = true;
                    box.ReadOnly = true;
                    box.Dock = DockStyle.Fill;
                    selectPage.Controls.Add(box);
                }
            }
        }

        /// <summary>
        ///     Zwalnianie zasobów
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit dispose, and always before
            // the base form disposes itself.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Inicjalizacja kontrolek formy
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(config_cs));
            windows8Theme1 = new Windows8Theme();
            radNVSettings = new RadNavigationView();
            radPVPMain = new RadPageViewPage();
            radPVPPackage = new RadPageViewPage();
            ((ISupportInitialize)radNVSettings).BeginInit();
            radNVSettings.SuspendLayout();
            ((ISupportInitialize)this).BeginInit();
            SuspendLayout();

            // radNVSettings
            radNVSettings.Controls.Add(radPVPMain);
            radNVSettings.Controls.Add(radPVPPackage);
            radNVSettings.Dock = DockStyle.Fill;
            radNVSettings.HeaderHeight = 24;
            radNVSettings.Location = new Point(0, 0);
            radNVSettings.Name = "radNVSettings";
            radNVSettings.SelectedPage = radPVPMain;
            radNVSettings.Size = new Size(884, 432);
            radNVSettings.TabIndex = 0;
            radNVSettings.ThemeName = "Windows8";
            radNVSettings.SelectedPageChanged += radNVSettings_SelectedPageChanged;

            // radPVPMain
            radPVPMain.Image = (Image)resources.GetObject("radPVPMain.Image");
            radPVPMain.ItemSize = new SizeF(97f, 38f);
            radPVPMain.Location = new Point(281, 25);
            radPVPMain.Name = "radPVPMain";
            radPVPMain.Size = new Size(602, 406);
            radPVPMain.Text = "Przesyłki";

            // radPVPPackage
            radPVPPackage.Image = (Image)resources.GetObject("radPVPPackage.Image");
            radPVPPackage.ItemSize = new SizeF(97f, 38f);
            radPVPPackage.Location = new Point(0, 0);
            radPVPPackage.Name = "radPVPPackage";
            radPVPPackage.Size = new Size(200, 100);
            radPVPPackage.Text = "Paczki";

            // config_cs
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(884, 432);
            Controls.Add(radNVSettings);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "config_cs";
            Text = "Ustawienia usług dostawczych";
            ThemeName = "Windows8";
            Load += config_cs_Load;
            ((ISupportInitialize)radNVSettings).EndInit();
            radNVSettings.ResumeLayout(false);
            ((ISupportInitialize)this).EndInit();
            ResumeLayout(false);
        }
    }
}
