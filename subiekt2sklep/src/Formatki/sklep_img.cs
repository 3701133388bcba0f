/*
 * Lets the user edit image settings held in a shared Obrazki object, spread over three tabs: shop
 * image options, Subiekt GT options, and a second image location. On load, Zaladuj, ZaladujSubiekt
 * and ZaladujInne fill each tab's controls from uObrazki, and the matching Zapisz methods copy the
 * controls back into it. Switching tabs can copy the tab being left into uObrazki and then
 * refreshes the target tab. Within this form only the Zapisz button calls uObrazki.Save(), after
 * copying all three tabs. The Inne tab also lists selectable fields read from the database at
 * ConnStr.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

using bralaVik.Rejestry.Helpers;

using lormeVan.Get.Query;

using System.Diagnostics;
using bralaVik.Rejestry;
using static bralaVik.Rejestry.Helpers.Obrazki;
using bralaVik.Helpers;
using System.Data.Entity.Core.Objects.ELinq;

namespace subiekt2sklep.Formatki
{
	public partial class sklep_img : RadForm
	{

		private int idUstawiania;
		/// <summary>
		/// Passed to ConfigurationManager.GetWartosc in ZaladujInne to look up the field query, so
		/// it must be set before the form loads; otherwise it is 0.
		/// </summary>
		private int idProgramu;
		/// <summary>
		/// Name of the tab selected last, as recorded by the tab-change handler; it stays null
		/// until the first switch, so the first switch never counts as leaving the Subiekt tab.
		/// </summary>
		private string poprzedniaZakladka;
		private EventLogHelper evLogSf;
		public int IdUstawiania { get => idUstawiania; set => idUstawiania = value; }
		public int IdProgramu { get => idProgramu; set => idProgramu = value; }
		/// <summary>
		/// Optional; ZapiszInne writes to it only when it is not null.
		/// </summary>
		public EventLogHelper evLog { get => evLogSf; set => evLogSf = value; }
		/// <summary>
		/// Shared settings object that every load and save method reads and writes; the form keeps
		/// the caller's instance rather than a copy of its own.
		/// </summary>
		Obrazki uObrazki;
		private readonly string ConnStr;
		public sklep_img(string connStr, Obrazki uObra)
		{
			InitializeComponent();
			uObrazki = uObra;
			ConnStr = connStr;
		}

		private void sklep_img_Load(object sender, EventArgs e)
		{
			// Pressing F1 opens the img.htm topic of pomoc.chm.
			HelpProvider hp = new HelpProvider
			{
				HelpNamespace = "pomoc.chm"
			};
			hp.SetHelpNavigator(this, HelpNavigator.Topic);
			hp.SetHelpKeyword(this, "img.htm");
			// Fills the shop tab, then the Subiekt tab, then the Inne tab.
			Zaladuj();
			ZaladujSubiekt();
			ZaladujInne();
		}

		private void ZaladujInne()
		{
			// These two are set before the try block, so they keep their stored values even if the
			// query below fails.
			chkInne.Checked = uObrazki.Inne;
			txtSciezkaInne.Text = uObrazki.InneSciezka;
			string pole = uObrazki.InnePole;
			try
			{
				string Query = ConfigurationManager.GetWartosc(IdProgramu, "select");
				using (SqlConnection sqlCon = new SqlConnection(ConnStr))
				{
					sqlCon.Open();
					if (sqlCon.State == System.Data.ConnectionState.Open)
					{
						using (SqlCommand sqlCmd = new SqlCommand(Query, sqlCon))
						{
							using (SqlDataAdapter sda = new SqlDataAdapter(sqlCmd))
							{
								using (DataTable dtbl = new DataTable())
								{
									sda.Fill(dtbl);
									// The dropdown shows the Nazwa column and stores the Pole
									// column; the saved field name is matched against Pole.
									cbInne.DataSource = dtbl.DefaultView;
									cbInne.ValueMember = "Pole";
									cbInne.DisplayMember = "Nazwa";
									// An empty stored field selects the value "-1"; ZapiszInne
									// stores an empty string when nothing is selected, so that
									// round-trips back here.
									if (pole == string.Empty)
									{
										cbInne.SelectedValue = "-1";
									}
									else
									{
										cbInne.SelectedValue = pole;
									}
								}
							}
						}
						sqlCon.Close();
					}
				}
			}

			catch (Exception ex)
			{
				// Any failure, from the query lookup, the connection or the fill, is only shown to
				// the user; the dropdown is then left unfilled.
				MessageBox.Show(this, ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void ZaladujSubiekt()
		{
			chkSubAktualizacja.Checked = uObrazki.SubiektAktualizuj;
			txtSciezka.Text = uObrazki.SubiektSciezka;
			txtRozmiar.Text = uObrazki.SubiektRozmiar.ToString();
			chkRemoveAllPhotos.Checked = uObrazki.RemoveAllPhotos;
			
		}

		private void Zaladuj()
		{
			chkDelete.Checked = uObrazki.Delete;
			chkAktualizuj.Checked = uObrazki.Aktualizuj;
			// All three dropdowns share the same ImagesType list as their source.
			cbImgAvg.DataSource = Obrazki.ImagesType;
			cbImgMax.DataSource = Obrazki.ImagesType;
			cbImgMin.DataSource = Obrazki.ImagesType;

			cbImgMin.DataMember = "Id";
			cbImgMax.DataMember = "Id";
			cbImgAvg.DataMember = "Id";

			cbImgMin.DisplayMember = "Name";
			cbImgMax.DisplayMember = "Name";
			cbImgAvg.DisplayMember = "Name";


			
				// When the dropdown reports its value as a Format object, the stored id is matched
				// by Id (for example Avg = 2 selects the Format whose Id is 2) and that object is
				// selected; with no match the current selection stays. Otherwise the raw id is
				// assigned directly.
				if (cbImgAvg.SelectedValue is Format) 
				{
					var val = Obrazki.ImagesType.Where(x => x.Id == uObrazki.Avg).FirstOrDefault();
					if(val!=null) cbImgAvg.SelectedValue = val;
				}
					else
				{
					cbImgAvg.SelectedValue = uObrazki.Avg;
				}

			if (cbImgMax.SelectedValue is Obrazki.Format)
			{
				var val = Obrazki.ImagesType.Where(x => x.Id == uObrazki.Max).FirstOrDefault();
				if (val != null) cbImgMax.SelectedValue = val;
			}
			else
			{
				cbImgMax.SelectedValue = uObrazki.Max;
			}

			if (cbImgMin.SelectedValue is Obrazki.Format )
			{
				var val = Obrazki.ImagesType.Where(x => x.Id == uObrazki.Min).FirstOrDefault();
				if (val != null) cbImgMin.SelectedValue = val;
			}
			else
			{
				cbImgMin.SelectedValue = uObrazki.Min;
			}
			chkProstokat.Checked = uObrazki.Prostokat;
			chkMinVM.Checked = uObrazki.VMmin;
			chkWybraneZdjecia.Checked = uObrazki.WybraneZdjecia;
			chkZbiezImgAtrybuty.Checked = uObrazki.ZbiezAtrybutyZdjecia;
			chkWyslijTylkoJednoZdjecieAtrybuty.Checked = uObrazki.OnePictureOnlyAttributes;

			txtRozmiarMax.Text = uObrazki.RozmiarMax.ToString() ;
			txtRozmiarAvg.Text = uObrazki.RozmiarAvg.ToString() ;
			txtRozmiarMin.Text = uObrazki.RozmiarMin.ToString() ;
			txtLogoRozmiar.Text = uObrazki.RozmiarLogo.ToString() ;
			chkPrzezroczystosc.Checked = uObrazki.Przezroczysty;
			nUDprzezroczystosc.Value = uObrazki.PrzezroczystyWartosc;
			txtImage.Text = uObrazki.TekstImg;
			txtLogo.Text = uObrazki.LogoImg;
			chkUsunZbedneZdjeciaFTP.Checked = uObrazki.UsunZbedneZdjeciaFTP;
			chkDoNotGetImagesFromDescription.Checked = uObrazki.NiePobierajZdjecZOpisuProduktu;
			chkDoNotRemovetImagesFromDescription.Checked = uObrazki.NieKasujZdjecZOpisuProduktu;
		}

		private void butZapisz_Click(object sender, EventArgs e)
		{
			// Copies all three tabs into uObrazki before Save() writes them, so edits on any tab
			// are kept even if they were declined when switching tabs.
			Zapisz();
			ZapiszSubiekt();
			ZapiszInne();
			uObrazki.Save();

			// Answering No leaves the form open; the settings have already been saved either way.
			if (MessageBox.Show(this, "Zmiany zostaną zapisane do pliku konfiguracyjnego\nbez konieczności ponownego określenia schematu połączeń.\n\nCzy zamknąć okno?", "Zapisywanie ustawień", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				Close();
			}
		}
		private void ZapiszSubiekt()
		{
			int rozmiar = 0;
			// Text that does not parse becomes 0 and is written back to the box; for example "12x"
			// is saved as 0 and the box then shows "0".
			int.TryParse(txtRozmiar.Text, out rozmiar);
			txtRozmiar.Text = rozmiar.ToString();
			uObrazki.SubiektAktualizuj = chkSubAktualizacja.Checked;
			uObrazki.SubiektSciezka = txtSciezka.Text;
			uObrazki.SubiektRozmiar = rozmiar;
			uObrazki.RemoveAllPhotos = chkRemoveAllPhotos.Checked;

		}

		private void ZapiszInne()
		{
			uObrazki.Inne = chkInne.Checked;
			uObrazki.InneSciezka = txtSciezkaInne.Text;
			try
			{
				// A missing selection is stored as an empty string; an error while reading the
				// value is only logged, and InnePole then keeps its previous value.
				uObrazki.InnePole = cbInne.SelectedValue == null ? string.Empty : cbInne.SelectedValue.ToString();
			}
			catch (Exception ex)
			{
				if (evLog != null) evLog.WriteEntry("Problem z zapisem ustawień: " + ex.Message, EventLogEntryType.Error);
			}
		}

		private void Zapisz()
		{
			uObrazki.TekstImg = txtImage.Text.ToString();
			uObrazki.LogoImg = txtLogo.Text.ToString();
			uObrazki.Delete = chkDelete.Checked;
			uObrazki.Aktualizuj = chkAktualizuj.Checked;
			uObrazki.Przezroczysty = chkPrzezroczystosc.Checked;
			int wielkosc = 0;
			// Each size box falls back to 0 when its text does not parse as an integer; wielkosc
			// is reset before each parse for that reason.
			int.TryParse(txtRozmiarMax.Text, out wielkosc);
			uObrazki.RozmiarMax = wielkosc;
			wielkosc = 0;
			int.TryParse(txtRozmiarAvg.Text, out wielkosc);
			uObrazki.RozmiarAvg = wielkosc;
			wielkosc = 0;
			int.TryParse(txtRozmiarMin.Text, out wielkosc);
			uObrazki.RozmiarMin = wielkosc;
			wielkosc = 0;
			int.TryParse(txtLogoRozmiar.Text, out wielkosc);
			uObrazki.RozmiarLogo = wielkosc;
			wielkosc = 0;
			uObrazki.Prostokat = chkProstokat.Checked;
			uObrazki.VMmin = chkMinVM.Checked;
			uObrazki.WybraneZdjecia = chkWybraneZdjecia.Checked;
			uObrazki.ZbiezAtrybutyZdjecia = chkZbiezImgAtrybuty.Checked;
			uObrazki.OnePictureOnlyAttributes = chkWyslijTylkoJednoZdjecieAtrybuty.Checked;
			uObrazki.UsunZbedneZdjeciaFTP = chkUsunZbedneZdjeciaFTP.Checked;
			uObrazki.NiePobierajZdjecZOpisuProduktu = chkDoNotGetImagesFromDescription.Checked;
			uObrazki.NieKasujZdjecZOpisuProduktu = chkDoNotRemovetImagesFromDescription.Checked;
			// With transparency off, the stored value is 100 whatever the spinner shows.
			if (chkPrzezroczystosc.Checked)
			{
				uObrazki.PrzezroczystyWartosc = (int)nUDprzezroczystosc.Value;
			}
			else
			{
				uObrazki.PrzezroczystyWartosc = 100;
			}
			// Each dropdown's selection is read as a Format and its Id is stored; no selection
			// stores 0.
			uObrazki.Max = cbImgMax.SelectedValue != null?((Format)cbImgMax.SelectedValue).Id:0;
			uObrazki.Min = cbImgMin.SelectedValue != null ? ((Format)cbImgMin.SelectedValue).Id :0;
			uObrazki.Avg = cbImgAvg.SelectedValue != null ? ((Format)cbImgAvg.SelectedValue).Id: 0;
		}

		private void tabControl1_Selected(object sender, TabControlEventArgs e)
		{
			TabPage tab = e.TabPage;
			string tytul = tab.Text;
		}

		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			TabControl TC = sender as TabControl;

			
			// Any tab other than tPsubiekt, including the "Inne" tab, is named "Sklep" in the prompt.
			// Yes copies the tab being left into uObrazki, and then the target tab is reloaded
			// from uObrazki. Nothing is written to file until uObrazki.Save().
			DialogResult dr = MessageBox.Show(this,
				string.Format("Czy zapisać ustawienia zakładki {0}?",
					TC.SelectedTab.Name == "tPsubiekt"? "'Subiekt GT'": "'Sklep'"),
				"Zapisywanie ustawień", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			// This has to be read before poprzedniaZakladka is overwritten with the new tab.
			bool zSubiektu = poprzedniaZakladka == "tPsubiekt";
			poprzedniaZakladka = TC.SelectedTab.Name;
			if (TC.SelectedTab.Name == "tPsubiekt")
			{
				if (dr == DialogResult.Yes)
				{
					Zapisz();
				}
				// The Subiekt controls are always reloaded from uObrazki, so any edits left there
				// unsaved on an earlier visit are replaced.
				ZaladujSubiekt();
			}
			else if (!zSubiektu && TC.SelectedTab.Contains(cbInne))
			{
				if (dr == DialogResult.Yes)
				{
					Zapisz();
				}
			}
			else
			{
				if (dr == DialogResult.Yes)
				{
					ZapiszSubiekt();
				}
				// Covers entering the shop tab, and also entering the Inne tab from Subiekt. The
				// shop controls are reloaded from uObrazki, which replaces unsaved edits made
				// there earlier.
				Zaladuj();
			}
		}

		private void butUstaw_Click(object sender, EventArgs e)
		{
			if (oFDLogo.ShowDialog() == DialogResult.OK)
			{
				txtLogo.Text = oFDLogo.FileName;
			}
		}

		private void butSciezkaInne_Click(object sender, EventArgs e)
		{
			if(fBDsciezka.ShowDialog() == DialogResult.OK)
				{
				txtSciezkaInne.Text = fBDsciezka.SelectedPath;
				}
		}

		private void chkDoNotGetImagesFromDescription_CheckedChanged(object sender, EventArgs e)
		{
			RadCheckBox chk = (RadCheckBox)sender;
			// Unhooks the other box's handler while changing it, so that handler does not run and
			// change this box back. Removing a new delegate works because it equals the one that
			// was added. Either way the other box ends up unchecked, which keeps the two options
			// from both being set.
			chkDoNotRemovetImagesFromDescription.CheckStateChanged -= new System.EventHandler(chkDoNotRemovetImagesFromDescription_CheckedChanged);
			if (chk.Checked)
			{
				chkDoNotRemovetImagesFromDescription.Enabled = false;
				chkDoNotRemovetImagesFromDescription.Checked = false;
			}
			else
			{
				chkDoNotRemovetImagesFromDescription.Enabled = true;
				chkDoNotRemovetImagesFromDescription.Checked = false;
			}
			this.chkDoNotRemovetImagesFromDescription.CheckStateChanged += new System.EventHandler(this.chkDoNotRemovetImagesFromDescription_CheckedChanged);
		}

		private void chkDoNotRemovetImagesFromDescription_CheckedChanged(object sender, EventArgs e)
		{
			RadCheckBox chk = (RadCheckBox)sender;
			// Mirror of the handler above: checking this box disables and clears the other, and
			// unchecking re-enables the other, left unchecked.
			chkDoNotGetImagesFromDescription.CheckStateChanged -= new System.EventHandler(chkDoNotGetImagesFromDescription_CheckedChanged);
			if (chk.Checked)
			{
				chkDoNotGetImagesFromDescription.Enabled = false;
				chkDoNotGetImagesFromDescription.Checked = false;
			}
			else
			{
				chkDoNotGetImagesFromDescription.Enabled = true;
				chkDoNotGetImagesFromDescription.Checked = false;
			}
			this.chkDoNotGetImagesFromDescription.CheckStateChanged += new System.EventHandler(this.chkDoNotGetImagesFromDescription_CheckedChanged);
		}

		private void chkZbiezImgAtrybuty_CheckStateChanged(object sender, EventArgs e)
		{
			RadCheckBox chk = (RadCheckBox)sender;
			// Checking this box disables and clears the single-picture option; unchecking
			// re-enables it but leaves both options cleared.
			if (chk.Checked)
			{
				chkZbiezImgAtrybuty.Enabled = true;
				chkZbiezImgAtrybuty.Checked = true;
				chkWyslijTylkoJednoZdjecieAtrybuty.Enabled = false;
				chkWyslijTylkoJednoZdjecieAtrybuty.Checked = false;
			}
			else
			{
				chkZbiezImgAtrybuty.Enabled = true;
				chkZbiezImgAtrybuty.Checked = false;
				chkWyslijTylkoJednoZdjecieAtrybuty.Enabled = true;
				chkWyslijTylkoJednoZdjecieAtrybuty.Checked = false;
			}
		}

		private void chkWyslijTylkoJednoZdjecieAtrybuty_CheckStateChanged(object sender, EventArgs e)
		{
			RadCheckBox chk = (RadCheckBox)sender;
			// Mirror of the attribute-matching handler: while this box is checked the other box is
			// disabled and cleared.
			if (chk.Checked)
			{
				chkZbiezImgAtrybuty.Enabled = false;
				chkZbiezImgAtrybuty.Checked = false;
				chkWyslijTylkoJednoZdjecieAtrybuty.Enabled = true;
				chkWyslijTylkoJednoZdjecieAtrybuty.Checked = true;
			}
			else
			{
				chkZbiezImgAtrybuty.Enabled = true;
				chkZbiezImgAtrybuty.Checked = false;
				chkWyslijTylkoJednoZdjecieAtrybuty.Enabled = true;
				chkWyslijTylkoJednoZdjecieAtrybuty.Checked = false;
			}
		}
	}
}
