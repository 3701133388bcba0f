/*
 * Dialog for choosing how an order's items are shipped, with one of two modes chosen at Load by
 * whether lPackages has entries. With entries, the manual panel is removed and replaced by a
 * column of package-size buttons and a column of Allegro type buttons, and a size click or a
 * scanned size name records IdPackage and SKUPackage and closes the form at once. Without entries,
 * the manual panel shows COD and insurance fields, the type buttons and an editable grid of
 * parcels seeded from the items' summed weight and largest dimensions. The caller sets the public
 * members and may call LoadData before showing the form, then reads IsOK and GetManyPackages after
 * it closes. The item grid's column layout is restored once the background worker completes and
 * saved when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using static emoToolKit.Parcel.Shipping;
using static emoToolKit.Parcel.Formatki.UniversalControl;
using Telerik.WinControls.UI.Data;

namespace allegro_api.Formatki
{
    public partial class PackageSizes_cs : RadForm
    {
        /// <summary>
        /// A non-empty list switches Load to button mode; each entry becomes one size button and is
        /// also what the scanner box matches by Name.
        /// </summary>
        public List<PackageType> lPackages { get; set; } = new List<PackageType>();
        /// <summary>
        /// Items shown in dGVItem; whenever a parcel is built from them, their weights are summed
        /// and the largest of each dimension is taken.
        /// </summary>
        public List<ItemPack> lItems { get; set; } = new List<ItemPack>();
        /// <summary>
        /// Parcels handed back by GetManyPackages and bound to rGVPackages in manual mode; Load,
        /// butAddLine and GetManyPackages add to it, while butRemove and a confirmed exit remove
        /// from it.
        /// </summary>
        private List<PackagePack> ManyPackages { get; set; } = new List<PackagePack>();
        /// <summary>
        /// Seeds txtCOD and txtInsurance at Load and the Amount of a parcel built in
        /// GetManyPackages; LoadData leaves it at the last loaded parcel's amount.
        /// </summary>
        public decimal Amount;
        /// <summary>
        /// Set by butEnd, or by FormClosing in button mode; stays false when the user confirms
        /// leaving manual mode.
        /// </summary>
        public bool IsOK;
        public int NumberOfPackage = 1;
        /// <summary>
        /// Id of the size picked by a button or by the scanner; zero means nothing was picked, and
        /// GetManyPackages builds a parcel from the items only when it is above zero.
        /// </summary>
        private int IdPackage;

        /// <summary>
        /// Codes offered as Allegro type buttons; the first becomes AllegroPackage at Load, and
        /// null gives no buttons.
        /// </summary>
        public string[] AllegroTypes { get; set; }
        public bool IsCOD { get; set; }
        public string Currency { get; set; } = "PLN";
        public bool IsInsurance { get; set; }
        public int PackageSizeId { get; set; }
        public string OrderTitle { get; set; } = string.Empty;
        private string SKUPackage = string.Empty; //częć macież w metodzie zwrotnej
        private string AllegroPackage = string.Empty; //tu macież wartość
        private bralaVik.Helpers.EventLogHelper evLog;
        public string DescriptionDocument = string.Empty;
        private string EmoProgramName = "s2s";
        private string ConnStrEmo = "s2s";
        private int row = 1;
        public int IdUstawienia { get; set; }

        /// <summary>
        /// Keeps the program name and log, which the load and save of dGVItem's column layout use
        /// later.
        /// </summary>
        public PackageSizes_cs(string emoProgramu, string connStrEmo, int idUstawienia, bralaVik.Helpers.EventLogHelper EVLog)
        {
            InitializeComponent();
            EmoProgramName = emoProgramu;
            evLog = EVLog;
            ConnStrEmo = connStrEmo;
            IdUstawienia = idUstawienia;
        }

        /// <summary>
        /// Must run before the form loads to have any effect there: Load seeds a parcel only when
        /// ManyPackages is empty, and it shows Amount, which ends as the last pack's amount (packs
        /// of 50 and 80 leave 80). Packs are appended after any already present.
        /// </summary>
        public void LoadData(List<PackagePack> LoadManyPackages)
        {
            foreach (PackagePack pack in LoadManyPackages)
            {
                ManyPackages.Add(pack);
                Amount = pack.Amount;
            }
        }

        /// <summary>
        /// With packages present, every package gets the amount currently in txtCOD, overwriting
        /// what LoadData brought in; an empty txtCOD keeps the amounts as they are.
        /// </summary>
        public List<PackagePack> GetManyPackages()
        {
            if (ManyPackages.Count > 0)
            {
                foreach (PackagePack pack in ManyPackages)
                {
                    // Applied whether or not chkCOD is checked; TxtCOD_TextChanging keeps the box
                    // to number characters, so Convert.ToDecimal gets text such as "120".
                    if (!string.IsNullOrEmpty(txtCOD.Text))
                        pack.Amount = Convert.ToDecimal(txtCOD.Text);
                }
                return ManyPackages;
            }
            else
            {
                // Reached when no parcel exists yet, as in button mode without LoadData; a picked
                // size then yields one parcel carrying the chosen Allegro type, Amount and item
                // totals. For items of 1.5 and 2 kg with heights 10 and 30 cm, Weight is 3.5 and
                // Height 30. Sum and Max skip nulls, and GetValueOrDefault turns an empty or
                // all-null result into 0.
                if (IdPackage > 0)
                {
                    var Weight = lItems.Sum(a => a.Weight);
                    var Height = lItems.Max(a => a.Height);
                    var Width = lItems.Max(a => a.Width);
                    var Length = lItems.Max(a => a.Length);

                    ManyPackages.Add(new PackagePack()
                    {
                        TypePackage = AllegroPackage,
                        Amount = Amount,
                        IdPackage = IdPackage,
                        SKUPackage = SKUPackage,
                        Height = Height.GetValueOrDefault(),
                        Weight = Weight.GetValueOrDefault(),
                        Length = Length.GetValueOrDefault(),
                        Width = Width.GetValueOrDefault()
                    });

                    return ManyPackages;
                }
                else
                    return ManyPackages;
            }


        }

        /// <summary>
        /// Six fixed sizes in two delivery groups of three; within a group only Height differs (8,
        /// 19, 41), and the groups differ in Weight, 25 against 20.
        /// </summary>
        public static List<PackageType> PackageTypes = new List<PackageType>()
        {
            new PackageType(){ Id=1, DeliveryTypeID="paczkomaty", Name="A", SKU="A", Length=64, Height=8, Width=38, Weight=25 },
            new PackageType(){ Id=2, DeliveryTypeID="paczkomaty", Name="B", SKU="B", Length=64, Height= 19, Width=38, Weight=25 },
            new PackageType(){ Id=3, DeliveryTypeID="paczkomaty", Name="C", SKU="C", Length=64, Height=41, Width=38, Weight=25 },
            new PackageType(){ Id=4, DeliveryTypeID="one box", Name="S", SKU="S", Length=64, Height=8, Width=38, Weight=20 },
            new PackageType(){ Id=5, DeliveryTypeID="one box", Name="M", SKU="M", Length=64, Height= 19, Width=38, Weight=20 },
            new PackageType(){ Id=6, DeliveryTypeID="one box", Name="L", SKU="L", Length=64, Height=41, Width=38, Weight=20 }
        };

        public class PackageType
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public string SKU { get; set; }
            public string DeliveryTypeID { get; set; }
            public decimal Weight { get; set; }
            public decimal Height { get; set; }
            public decimal Width { get; set; }
            public decimal Length { get; set; }
        }

        /// <summary>
        /// Button that carries the SKU and size id it stands for, so the click handlers read the
        /// choice straight from the sender.
        /// </summary>
        public class EmoButton : Telerik.WinControls.UI.RadButton
        {
            public string SKU { get; set; }
            public int IdPackage { get; set; }
        }

        /// <summary>
        /// Maps the four known Allegro codes to button captions; any other code yields an empty
        /// string and so a button with no text.
        /// </summary>
        public string GetAllegroName(string SKU)
        {
            var name = string.Empty;
            switch (SKU)
            {
                case "PACKAGE": name = "Paczka"; break;
                case "DOX": name = "List"; break;
                case "PALLET": name = "Paleta"; break;
                case "OTHER": name = "Inne"; break;
            }
            return name;
        }

        /// <summary>
        /// Załadowanie pierwotne , mała kontrolka typu paczki
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PackageSizes_cs_Load(object sender, EventArgs e)
        {
            var size = lPackages.Count;
            dGVItem.DataSource = lItems;
            // Button mode: WithOutConfirm lets the form close without the prompt and marks IsOK,
            // because picking a size closes the form at once.
            if (size > 0)
            {
                WithOutConfirm = true;
                rPPackages.Controls.Remove(tlpManual);
                // Sizes fill the left half and Allegro types the right half. Button heights share
                // the panel after a 10-pixel gap above each button and below the last: at 410
                // pixels high with 3 sizes, eH is (410 - 40) / 3 = 123, so the tops are 10, 143
                // and 276.
                int w = rPPackages.Width / 2;
                int eW = w - 60;
                int eH = (rPPackages.Height - (10 * (size + 1))) / size;
                int eT = 10;
                bool first = false;

                foreach (var a in lPackages)
                {
                    EmoButton but = new EmoButton();
                    but.ThemeName = "windows8Theme1";
                    but.SKU = a.SKU;
                    but.Name = $"Size_{a.Id}";
                    but.IdPackage = a.Id;
                    but.Click += But_Click;
                    but.Left = 30;
                    but.Width = eW;
                    but.Top = eT;
                    but.Height = eH;
                    but.Text = a.Name;
                    if (first)
                    {
                        but.Font = new Font(but.Font.FontFamily, 20, FontStyle.Regular);
                        but.ForeColor = Color.Green;
                    }
                    else
                    {
                        but.Font = new Font(but.Font.FontFamily, 10, FontStyle.Bold);
                        but.ForeColor = Color.Black;
                    }

                    rPPackages.Controls.Add(but);
                    eT = eT + eH + 10;
                }

                size = AllegroTypes?.Length ?? 0;
                eW = w - 60;
                // Guarded so that a null or empty AllegroTypes causes no division by zero and
                // simply draws no type buttons.
                eH = size > 0 ? (rPPackages.Height - (10 * (size + 1))) / size : 0;
                eT = 10;
                first = false;
                foreach (var a in AllegroTypes ?? new string[0])
                {
                    // Only the first code finds AllegroPackage empty, so it becomes the
                    // preselected type and is drawn large and green.
                    if (string.IsNullOrEmpty(AllegroPackage))
                    {
                        first = true;
                        AllegroPackage = a;
                    }
                    else
                        first = false;

                    EmoButton but = new EmoButton();
                    but.ThemeName = "windows8Theme1";
                    but.Name = $"Allegro_{a}";
                    but.SKU = a;
                    but.Click += But_Click2;
                    but.Left = w + 30;
                    but.Width = eW;
                    but.Top = eT;
                    but.Height = eH;
                    but.Text = GetAllegroName(a);
                    if (first)
                    {
                        but.Font = new Font(but.Font.FontFamily, 20, FontStyle.Bold);
                        but.ForeColor = Color.Green;
                    }
                    else
                    {
                        but.Font = new Font(but.Font.FontFamily, 10, FontStyle.Regular);
                        but.ForeColor = Color.Black;
                    }
                    rPPackages.Controls.Add(but);
                    eT = eT + eH + 10;
                }
            }
            else
            {
                // Manual mode: the scanner is disabled and the type buttons go into panelTypePack,
                // laid out with the same gap arithmetic.
                rPScaner.Enabled = false;
                tlpManual.Dock = DockStyle.Fill;

                bool first = false;
                var w = panelTypePack.Width;
                if(AllegroTypes == null)
                    size = 0;
                else
                {
                    size = AllegroTypes.Length;
                    var eW = w - 60;
                    var eH = (panelTypePack.Height - (10 * (size + 1))) / size;
                    var eT = 10;
                    foreach (var a in AllegroTypes)
                    {
                        if (string.IsNullOrEmpty(AllegroPackage))
                        {
                            first = true;
                            AllegroPackage = a;
                        }
                        else
                            first = false;

                        EmoButton but = new EmoButton();
                        but.ThemeName = "windows8Theme1";
                        but.Name = $"Allegro_{a}";
                        but.SKU = a;
                        but.Click += But_Click2;
                        but.Left = 30;
                        but.Width = eW;
                        but.Top = eT;
                        but.Height = eH;
                        but.Text = GetAllegroName(a);
                        if (first)
                        {
                            but.Font = new Font(but.Font.FontFamily, 20, FontStyle.Bold);
                            but.ForeColor = Color.Green;
                        }
                        else
                        {
                            but.Font = new Font(but.Font.FontFamily, 10, FontStyle.Regular);
                            but.ForeColor = Color.Black;
                        }
                        panelTypePack.Controls.Add(but);
                        eT = eT + eH + 10;
                    }
                }

                #region ustawienie pierwszej paczki
                txtCurrency.Text = Currency;
                txtCOD.Enabled = IsCOD;
                // The filter is attached before the text is set, so the seeded amount also passes
                // through it; F0 rounds, so an Amount of 123.6 shows as 124.
                txtCOD.TextChanging += TxtCOD_TextChanging;
                txtCOD.Text = Amount.ToString("F0");
                // Attached before Checked is set, so any change made here goes through the handler
                // and keeps IsCOD and the box's Enabled state in step.
                chkCOD.ToggleStateChanged += ChkCOD_ToggleStateChanged;
                chkCOD.Checked = IsCOD;

                txtInsurance.Enabled = IsInsurance;
                txtInsurance.Text = Amount.ToString("F0");
                txtInsurance.TextChanging += TxtCOD_TextChanging;
                chkInsurance.ToggleStateChanged += ChkInsurance_ToggleStateChanged;
                chkInsurance.Checked = IsInsurance;

                txtUwagiOryginal.Text = DescriptionDocument;

                // Seeds one parcel from the item totals unless LoadData has already supplied some.
                if (ManyPackages.Count == 0)
                {
                    var Weight = lItems.Sum(a => a.Weight);
                    var Height = lItems.Max(a => a.Height);
                    var Width = lItems.Max(a => a.Width);
                    var Length = lItems.Max(a => a.Length);

                    ManyPackages.Add(new PackagePack()
                    {
                        TypePackage = AllegroPackage,
                        Height = Height.GetValueOrDefault(),
                        Weight = Weight.GetValueOrDefault(),
                        Length = Length.GetValueOrDefault(),
                        Width = Width.GetValueOrDefault()
                    });
                }
                rGVPackages.DataSource = ManyPackages;
                rGVPackages.MasterTemplate.Refresh();
                rGVPackages.MasterTemplate.BestFitColumns();


                #endregion
            }
            // The worker does no work; its completion, raised back on the UI thread, loads the
            // grid layout and stops the waiting bar.
            radWaitingBar1.AssociatedControl = tLPMain;
            radWaitingBar1.StartWaiting();
            bwLoad.RunWorkerAsync();
        }

        /// <summary>
        /// Cancels any edit whose new text holds a non-number character, so "12.50" or "-5" is
        /// refused, while clearing the box is allowed because Any on an empty string is false.
        /// txtInsurance uses the same filter.
        /// </summary>
        private void TxtCOD_TextChanging(object sender, TextChangingEventArgs e)
        {
            e.Cancel = e.NewValue.Any(character => !char.IsNumber(character));
        }

        private void ChkInsurance_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            if ((sender as RadCheckBox).Checked)
            {
                IsInsurance = true;
                txtInsurance.Enabled = true;
            }
            else
            {
                IsInsurance = false;
                txtInsurance.Enabled = false;
            }
           
        }

        private void ChkCOD_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            if ((sender as RadCheckBox).Checked)
            {
                IsCOD = true;
                txtCOD.Enabled = true;
            }
            else
            {
                IsCOD = false;
                txtCOD.Enabled = false;
            }
               
        }

        /// <summary>
        /// Selects an Allegro type: it becomes AllegroPackage and the TypePackage of every parcel
        /// already listed. Among the buttons directly in rPPackages, the one with the same name
        /// turns large and green and the rest small and black.
        /// </summary>
        private void But_Click2(object sender, EventArgs e)
        {
            EmoButton but = (EmoButton)sender;
            AllegroPackage = but.SKU;
            if (AllegroTypes != null)
            {
                foreach (string a in AllegroTypes)
                {
                    foreach (object a2 in rPPackages.Controls)
                    {
                        if (a2 is RadButton)
                        {
                            RadButton but2 = (RadButton)a2;
                            if (but2.Name == but.Name)
                            {
                                but2.Font = new Font(but2.Font.FontFamily, 20, FontStyle.Bold);
                                but2.ForeColor = Color.Green;
                            }
                            else
                            {
                                but2.Font = new Font(but2.Font.FontFamily, 10, FontStyle.Regular);
                                but2.ForeColor = Color.Black;
                            }
                        }
                    }
                }
            }
            foreach (var b in ManyPackages)
            {
                b.TypePackage = but.SKU;
            }

            System.Media.SystemSounds.Beep.Play();
        }

        /// <summary>
        /// Size choice in button mode; closing here passes through FormClosing without a prompt,
        /// and GetManyPackages later turns IdPackage into a parcel.
        /// </summary>
        private void But_Click(object sender, EventArgs e)
        {
            EmoButton but = (EmoButton)sender;
            SKUPackage = but.SKU; // zmienna zwrotna
            IdPackage = but.IdPackage;
            System.Media.SystemSounds.Beep.Play();
            Close();
        }

        /// <summary>
        /// Fires on every text change and compares the whole text with size Names, ignoring case,
        /// so a scanned "b" picks size B; text that matches nothing, or an emptied box, plays the
        /// error sound.
        /// </summary>
        private void rTBScaner_TextChanged(object sender, EventArgs e)
        {
            RadTextBox tb = (RadTextBox)sender;
            if (string.IsNullOrEmpty(tb.Text) == false)
            {
                PackageType p = lPackages.Where(a => a.Name.ToUpper() == tb.Text.ToUpper()).FirstOrDefault();
                if (p != null)
                {
                    IdPackage = p.Id;
                    SKUPackage = p.SKU;

                    System.Media.SystemSounds.Beep.Play();
                    Close();
                }
                else
                    System.Media.SystemSounds.Hand.Play();
            }
            else
                System.Media.SystemSounds.Hand.Play();
        }

        /// <summary>
        /// Appends a parcel sized from the same item totals as the first; its type and amount are
        /// left to a later type click and to GetManyPackages.
        /// </summary>
        private void butAddLine_Click(object sender, EventArgs e)
        {
            var Weight = lItems.Sum(a => a.Weight);
            var Height = lItems.Max(a => a.Height);
            var Width = lItems.Max(a => a.Width);
            var Length = lItems.Max(a => a.Length);
            ManyPackages.Add(new PackagePack()
            {
                Height = Height.GetValueOrDefault(),
                Weight = Weight.GetValueOrDefault(),
                Length = Length.GetValueOrDefault(),
                Width = Width.GetValueOrDefault()
            });
            // A plain List raises no change notifications, so the grid is unbound and rebound to
            // show the new row.
            rGVPackages.DataSource = null;
            rGVPackages.DataSource = ManyPackages;
            rGVPackages.MasterTemplate.Refresh();
        }

        private void butRemove_Click(object sender, EventArgs e)
        {
            // At least one parcel is always kept; the most recently added one is the one removed.
            if (ManyPackages.Count > 1)
            {
                var l = ManyPackages.LastOrDefault();
                ManyPackages.Remove(l);
                rGVPackages.DataSource = null;
                rGVPackages.DataSource = ManyPackages;
                rGVPackages.MasterTemplate.Refresh();
            }
            else
            {
                MessageBox.Show("Nie można usunąć pierwszej przesyłki.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void butEnd_Click(object sender, EventArgs e)
        {
            IsOK = true;
            Close();
        }

        private bool WithOutConfirm;
        private void PackageSizes_cs_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Leaving manual mode without Zakończ asks first; confirming empties ManyPackages, and
            // since manual mode sets no size id, GetManyPackages then returns an empty list.
            if (IsOK == false && WithOutConfirm == false)
            {
                if (MessageBox.Show("Wyjście spowoduje usunięcie wprowadzonych danych. Czy na pewno chcesz wyjść?", "Pytanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ManyPackages.Clear();
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                // In button mode any close, including the window's close box, reports IsOK even if
                // no size was picked.
                if (WithOutConfirm)
                    IsOK = true;
            }
        }

        private void PackageSizes_cs_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saves the item grid's column layout to a file named after the form, the same file
            // bwLoad_RunWorkerCompleted reads; NoSaveGrid is passed along.
            emoToolKit.formatki.FormVisibilityColumns.SaveTableOrder($"{Name}.xml", EmoProgramName, dGVItem, evLog, NoSaveGrid);
        }
        public bool NoSaveGrid { get; set; } // nie zapisuj data grida ( gdy jest grupowanie dla trasnsakcji wtedy to grid maszisć innie kolumny)
        private void bwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
           
        }

        private void bwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after the empty DoWork. A failure to load the saved layout is
            // only logged, so the form stays usable, and the waiting bar is stopped either way.
            dGVItem.ContextMenuOpening += emoToolKit.formatki.FormVisibilityColumns.ContextMenuOpening;
            try
            {
                emoToolKit.formatki.FormVisibilityColumns.LoadTableOrder($"{Name}.xml", EmoProgramName, dGVItem, evLog);
            }
            catch (Exception s)
            {
                evLog.WriteEntry($"Błąd przy wczytywanie danych na formatce PackageSize. Opis: {s.Message}", bralaVik.Helpers.New.EventType.Error);
            }
            radWaitingBar1.StopWaiting();
        }
    }
}
