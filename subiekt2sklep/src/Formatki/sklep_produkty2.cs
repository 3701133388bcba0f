/*
 * Loads a shop's product list in the background, shows it in a Telerik grid, and starts the export
 * of the listed products and their images. On load, bWload runs Download off the UI thread, which
 * fills the shared fields ds, dtImg, errMsg and the dodajPW settings. bWload_RunWorkerCompleted
 * then reads those fields on the UI thread to bind the grid, build the duplicate sets and, in
 * background mode, start bWexport at once. butExport_Click computes the work total and starts
 * bWexport, and butPrzerwa_Click cancels it. The duplicate helpers swap the grid's data source
 * between the full list and a filtered view.
 */
using bralaVik.Helpers;
using bralaVik.web.ProduktyPomoc;
using emoToolKit.Eksport;
using emoToolKit.Eksport.Interface.Produkt;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki
{
	public partial class sklep_produkty2 : RadForm
	{
		public string UrlAPI { get; set; } = string.Empty;

		public bool EnableModule2sklep { get; set; }

		/// <summary>
		/// When true, bWload_RunWorkerCompleted disables the form, switches dodajPW off and starts
		/// bWexport without waiting for a click.
		/// </summary>
		public bool wTle;

		public bool IsCheckFileBWS { get; set; }

		public int IdProgramu;

		public int IdUstawienia;

		private string errMsg = string.Empty;

		/// <summary>
		/// Set by butPrzerwa_Click at the same moment bWexport is asked to cancel.
		/// </summary>
		private bool przerwij;

		/// <summary>
		/// Read only in Download: images are skipped only when this and uObrazki.SubiektAktualizuj
		/// are both true.
		/// </summary>
		private bool bezObrazkow;

		private string sciezkaObrazkow = string.Empty;

		/// <summary>
		/// Work total from butExport_Click: products whose Symbol equals PublicID plus their
		/// images, e.g. 3 such products with 2, 0 and 1 images give 6.
		/// </summary>
		private int zlicz_wszystko;

		public string typWebserwisu { get; set; }

		public string CoAktualizowac { get; set; } = string.Empty;

		private bool aktProdukty;

		private bool aktCeny;

		private bool tylkoKategorie;

		private bool tylkoZdjecia;

		private bool tylkoOpis;

		private bool tylkoOpisSkrocony;

		private bool tylkoEAN;

		private bool tylkoURL;

		private bool tylkoLokalizacja;

		private bool tylkoIdProduktu;

		private bool tylkoCena;

		private bool tylkoWage;

		private bool tylkoNumerAukcji;

		private bool dodajPW;

		private bool expAtrybuty;

		private bool zaznaczProdukty;

		private string separatorAtrybutu = string.Empty;

		private string miejsceWystawienia = string.Empty;

		/// <summary>
		/// Overwritten in Download from uProdukty.SubMagazyn; when dodajPW is on, export proceeds
		/// only if this is above zero.
		/// </summary>
		private int magazynPW = 1;

		public TypImportu tImport = TypImportu.Produkty;

		private string aktCenaDetal = string.Empty;

		private string aktCenaHurt = string.Empty;

		private string aktCenaPromo = string.Empty;

		private string pobierzNazwa = string.Empty;

		private string _poCzymSzukacProduktu = 0x47 + "PzqrDyJvNJskteym" + '>' + 700867663f.ToString().Length + (char)0x4B + (char)0x57 + (char)0x4C + (char)0x76 + (char)0x7A + 0x72 + 'd' + 0x44 + 't' + (char)0x48 + (char)0x79 + (char)0x50 + 'E' + (char)0x57 + 'k' + 0x76;

		private int RozmiarZdjecia;

		private bool produktJakoUsluga;

		/// <summary>
		/// Filled by Download on the worker thread and left null when Pobierz fails; the grid, the
		/// export count and the duplicate filters all read it.
		/// </summary>
		private bralaVik.web.Contener ds = null;

		/// <summary>
		/// Holds the product images; it is an empty list rather than null when images are skipped,
		/// so counting sees zero.
		/// </summary>
		private zdjecia.Contener dtImg = null;

		/// <summary>
		/// Copied into Options as long values in Download, so it must be filled before the form
		/// loads.
		/// </summary>
		public List<int> ProductIDs = new List<int>();

		public List<string> SKUs = new List<string>();

		/// <summary>
		/// Passed with pobierzNazwa both to produkt.Pobierz and to zdjecia.Pobierz, so products and
		/// images are selected the same way.
		/// </summary>
		private czegoSzukac pobierzCo = czegoSzukac.Id;

		private bralaVik.Rejestry.Helpers.Produkty _uProdukty;

		private bralaVik.Rejestry.Helpers.Webserwis _uWebserwis;

		private bralaVik.Rejestry.Helpers.Licencja _uLicencja;

		private bralaVik.Rejestry.Helpers.Obrazki _uObrazki;

		private EventLogHelper _evLog;

		public bralaVik.Rejestry.Helpers.Produkty uProdukty
		{
			get
			{
				return _uProdukty;
			}
			set
			{
				_uProdukty = value;
			}
		}

		public bralaVik.Rejestry.Helpers.Webserwis uWebserwis
		{
			get
			{
				return _uWebserwis;
			}
			set
			{
				_uWebserwis = value;
			}
		}

		public bralaVik.Rejestry.Helpers.Licencja uLicencja
		{
			get
			{
				return _uLicencja;
			}
			set
			{
				_uLicencja = value;
			}
		}

		public bralaVik.Rejestry.Helpers.Obrazki uObrazki
		{
			get
			{
				return _uObrazki;
			}
			set
			{
				_uObrazki = value;
			}
		}

		public EventLogHelper evLog
		{
			get
			{
				return _evLog;
			}
			set
			{
				_evLog = value;
			}
		}

		private readonly string ConnStrEmo;

		private readonly string ConnStr;

		public bool OnlyEAN { get; set; }

		private bool wyszukajproduktEAN;
		private bool _atrybutWartoscSymbol;
		private bool eanFallbackSymbol;

		// ── Duplikaty: zestawy symboli i EAN-ów widocznych w dgProdukty ──────
		private HashSet<string> _dupSymbole = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		/// <summary>
		/// OrdinalIgnoreCase makes "ab1" and "AB1" count as one value; FilterByDuplicates and
		/// UpdateDupButtons read these sets.
		/// </summary>
		private HashSet<string> _dupEANy = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		/// <summary>
		/// The unchecked cast is needed because the ARGB literal is above int.MaxValue; the leading
		/// FF byte makes the colour fully opaque.
		/// </summary>
		private static readonly Color _colorDupSymbol = Color.FromArgb(unchecked((int)0xFFFFFDD0));
		private static readonly Color _colorDupEAN = Color.FromArgb(unchecked((int)0xFFFFDDD0));
		/// <summary>
		/// UpdateDupButtons null-checks the two duplicate buttons, while FilterByDuplicates and
		/// ClearDuplicateFilter expect _btnPokazWszystko to exist.
		/// </summary>
		private Button _btnPokazWszystko, _btnDupSymbol, _btnDupEAN;

		private BackgroundWorker bWload;
		private ContextMenuStrip cMS;
		private ToolStripMenuItem zaznaczToolStripMenuItem;
		private BackgroundWorker bWfiltr;
		private ToolStripMenuItem wszystkoToolStripMenuItem1;
		private ToolStripMenuItem odznaczToolStripMenuItem;
		private ToolStripMenuItem wszystkoToolStripMenuItem;
		public BackgroundWorker bWexport;
		private BackgroundWorker bwZaznaczRekordy;
		private BackgroundWorker bwZaznacz;
		private ToolStripMenuItem wybraneToolStripMenuItem;
		private ToolStripMenuItem wybraneToolStripMenuItem1;
		private RadPanel panel;
		private TableLayoutPanel tLPkategoria;
		private RadButton butExport;
		private RadButton butPrzerwa;
		private RadGridView dgProdukty;
		private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
		private RadWaitingBar radWaitingBar1;
		private DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
		private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
		private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;

		public sklep_produkty2(string connStr, string connStrEmo)
		{
			InitializeComponent();
			ConnStrEmo = connStrEmo;
			ConnStr = connStr;
		}
		private void butExport_Click(object sender, EventArgs e)
		{
			DialogResult dialogResult;
			// Ignores repeated clicks while an export is already running.
			if (bWexport.IsBusy)
			{
				return;
			}
			if (dodajPW)
			{
				// Only the dodajPW path asks for confirmation; otherwise dialogResult stays None,
				// so the later branches cannot match.
				dialogResult = MessageBox.Show(this, 27 + "MGWJspJPsFRKKDIjyMMHiBZWRvZwQZy" + '>' + 215924914 + (char)7 + "l" + 'h' + "s" + 0x56 + 'f' + (char)0x6D + (char)0x59 + 'j' + 0x52 + 'G' + (char)0x78 + 'm', 6 + (char)0xD + 'o' + 'Y' + "jwlDy" + 'U' + 'H' + 0x37 + "c", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
			}
			else
			{
				dialogResult = DialogResult.None;
			}
			// Proceeds when dodajPW is off, or when it is confirmed with a non-empty
			// miejsceWystawienia and magazynPW above zero; answering No matches no branch, so
			// nothing happens.
			if (!dodajPW || (dodajPW && dialogResult == DialogResult.Yes && miejsceWystawienia != string.Empty && magazynPW > 0))
			{
				radWaitingBar1.AssociatedControl = dgProdukty;
				radWaitingBar1.Text = "Wczytywanie danych z serwisu";
				radWaitingBar1.StartWaiting();
				// Only rows whose Symbol equals PublicID are counted toward the total.
				List<Produkty> list = (from x in ds.Products
									   where x.Symbol == x.PublicID
									   select x).ToList();
				int zlicz = list.Count();
				// Images are linked to products by id_product equal to PublicID; no images are
				// counted when dtImg or its list is null.
				if (dtImg != null && dtImg.Images != null)
				{
					foreach (Produkty p in list)
					{
						IEnumerable<Images> zdjeciaProduktu = from x in dtImg.Images
														 where x.id_product == p.PublicID
														 select x;
						zlicz += zdjeciaProduktu.Count();
					}
				}
				zlicz_wszystko = zlicz;
				bWexport.RunWorkerAsync();
				// Swaps the buttons so only the stop button is active while bWexport runs.
				butPrzerwa.Enabled = true;
				butExport.Enabled = false;
			}
			else if (dialogResult == DialogResult.Yes && dodajPW && magazynPW == 0)
			{
				MessageBox.Show(this, 43 + "bOFUvkVSLXSkqZHAaWVZWhZGZrWzQaQnomtPLaUN" + '>' + 1478796640 + 29 + (char)0x15 + '{' + 19 + (char)0x36 + (char)0x50 + 'J' + 'U' + 0x5A + 'Y' + 'l' + 'r' + 'b', (1 + 'D' + 'Y' + (char)7 + 'N' + 'G' + (char)0x20 + (char)0x1C + 'I').ToString(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else if (dialogResult == DialogResult.Yes && dodajPW && miejsceWystawienia == string.Empty)
			{
				MessageBox.Show(this, 12 + 'l' + 'H' + "v" + "VedPZhTDaktKLwELluLknrYiktLFrDPpnqnr" + '>' + -1741414916 + 37 + 'C' + '|' + 0x3D + (char)0xA + 'Q' + (char)0x2A + 'M' + 'K' + 'f' + (char)0x1F + (char)0x45 + (char)0x17 + (char)0x60, (24 + (char)0x52 + (char)0x19 + (char)0x17 + 'n' + (char)0x6F + (char)0x41 + (char)0x5B + (char)0x70 + (char)0x4D + 'K' + (char)0x51 + 'z').ToString(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void butPrzerwa_Click(object sender, EventArgs e)
		{
			przerwij = true;
			butPrzerwa.Enabled = false;
			butExport.Enabled = true;
			// CancelAsync only raises CancellationPending; it throws InvalidOperationException
			// unless bWexport has WorkerSupportsCancellation set.
			bWexport.CancelAsync();
		}

		private void sklep_produkty2_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing is refused while loading or exporting is still running, so the workers never
			// outlive the form.
			if (bWexport.IsBusy || bWload.IsBusy)
			{
				e.Cancel = true;
				MessageBox.Show(this, 9 + "r" + 0x5A + 0x34 + "tx" + (char)0xB + (char)0x28 + (char)0x1B + 0x50 + 'c' + 'o' + (char)0x17 + 'f', 26 + 'M' + 'J' + "YgE" + 'K' + 24 + 'w' + 'W' + (char)0x13 + 'v' + (char)0x1C + (char)0x4A + (char)0x55 + 'E' + '^', MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				// The event log is closed only when the close is actually allowed.
				evLog?.Close();
			}
			GC.Collect();
		}

		private void ds_img_MessageBox()
		{
			MessageBox.Show(this, (20 + (char)0x1C + (char)0x2C + 'v' + (char)0x1D + (char)7 + 'u' + 18 + (char)0x1E + (char)0x1E + '|' + 'K' + 'U' + (char)0x2C + '\n' + 'T' + (char)0x21 + (char)0x19 + (char)0x34 + (char)0x16 + (char)0x1D + 0x36 + (char)0x16 + 11 + (char)0x19 + (char)0x2E).ToString(), (26 + 'O' + '_' + 'V' + (char)0x4B + 0x7B).ToString(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		private void sklep_produkty2_Load(object sender, EventArgs e)
		{
			HelpProvider helpProvider = new HelpProvider
			{
				HelpNamespace = 1 + "c" + 't' + 'm' + (string)null + (char)0x14 + (char)0x1A + (char)0x1E + (char)0x21
			};
			helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
			helpProvider.SetHelpKeyword(this, '\n' + 't' + "j" + 0x47 + 'E' + 'K' + (char)0x13 + 'c' + (char)5 + (char)0x25 + (char)0x11 + (char)2 + (char)0x26);
			radWaitingBar1.Text = 24 + (char)0x26 + (char)0x13 + "eKDebZ" + 'i' + 'w' + 'y' + (char)0xD + 'v' + 'e' + (char)5 + (char)0x13 + (char)0x34 + 0x55 + (char)0x37 + 0x45 + 0x61 + 109;
			radWaitingBar1.AssociatedControl = panel;
			radWaitingBar1.StartWaiting();
			bWload.RunWorkerAsync();
			// The handler is attached after RunWorkerAsync, but binding happens in
			// RunWorkerCompleted on the UI thread, which cannot run before this Load handler
			// returns.
			dgProdukty.RowFormatting += new RowFormattingEventHandler(dgProdukty_RowFormatting);
			InitLegend();

		}

		/// <summary>
		/// Runs on bWload's worker thread and touches no controls; it hands its results back only
		/// through fields, with errMsg reporting a failed fetch.
		/// </summary>
		public void Download()
		{
			JakieCeny();
			bool symbolToId = uProdukty.SymbolToId;
			bool nowyAlgorytmProdukty = uProdukty.NowyAlgorytmProdukty;
			bool zamienWariantyJakoProduktyProste = uProdukty.ZamienWariantyJakoProduktyProste;
			// The per-setting cache goes into produkt and is refreshed below with whatever the
			// fetch returns.
			List<emoToolKit.Eksport.Interface.Produkt.DictionaryShop> cacheFromERP = s_produkty.CacheFromERP(IdUstawienia);
			produkt produkty = new produkt("BlaBlaBla", IdUstawienia, cacheFromERP, null,
				new Options
				{
					ReplaceSKUfromIDinShop = uProdukty.ReplaceSKUfromIDinShop,
					SendAtrybuty = (uProdukty.ExpAtrybut || uProdukty.MultiWarianty),
					SeparatorAtrybutu = uProdukty.SeparatorAtrybutu,
					SymbolFK = uProdukty.SklepSymbolFK,
					ReplaceSKU = uProdukty.ReplaceSKU,
					AddQuantityToAdditionalFields = uProdukty.AddQuantityToAdditionalFields,
					ProductIDs = ProductIDs.Select(id => (long)id).ToList(),
					SKUs = SKUs,
					BezEksportuZdjec = uObrazki.SubiektAktualizuj,
					OnlyEAN = OnlyEAN
				},
				uWebserwis,
				uProdukty,
				ConnStrEmo,
				evLog,
				null);
		ds = produkty.Pobierz(pobierzCo, pobierzNazwa, symbolToId, nowyAlgorytmProdukty, uProdukty.ExpAtrybut || uProdukty.MultiWarianty, 0);
		// On failure the error is copied and the method returns before the dodajPW settings and
		// images are loaded.
		if (ds == null)
		{
			errMsg = produkty.ErrMsg;
			return;
		}
		dodajPW = uProdukty.dodajPW;
		miejsceWystawienia = uProdukty.SubMiejsce;
		magazynPW = uProdukty.SubMagazyn;
		if (ds.CacheObject != null && ds.CacheObject.Count() > 0)
		{
			// Maps each cache entry field by field to the interface type; Typ goes through its int
			// value, so both enums must share numeric values.
			s_produkty.UpdateCache(ds.CacheObject.Select((bralaVik.web.ProduktyPomoc.DictionaryShop x) => new emoToolKit.Eksport.Interface.Produkt.DictionaryShop
			{
				Id = x.Id,
				Name = x.Name,
				SKU = x.SKU,
				ParentId = x.ParentId,
				ParentSKU = x.ParentSKU,
				Typ = (emoToolKit.Eksport.Interface.Produkt.TypDictionary)(int)x.Typ,
				AdditionalInformation = x.AdditionalInformation,
				Updated = x.Updated,
				IsUpdated = x.IsUpdated,
				Remove = x.Remove
			}).ToList(), IdUstawienia, evLog);
		}
		if (!bezObrazkow || !uObrazki.SubiektAktualizuj)
		{
			// Reuses images that came with the products; otherwise it makes a second, separate
			// fetch through zdjecia.
			if (ds.Images != null && ds.Images.Count > 0)
			{
				dtImg = new zdjecia.Contener
				{
					Images = ds.Images
				};
			}
			else
			{
				dtImg = new zdjecia("BlaBlaBla", IdUstawienia, uWebserwis, uProdukty, ConnStrEmo, evLog, null).Pobierz(ds.Products, pobierzNazwa, pobierzCo, uProdukty.NowyAlgorytmProdukty, uProdukty.SklepSymbolFK);
			}
		}
		else
		{
			dtImg = new zdjecia.Contener();
			dtImg.Images = new List<Images>();
		}
		// Flattening happens only when the option is on and there are both products and variant
		// rows.
		if (!zamienWariantyJakoProduktyProste || ds.Products.Count() <= 0 || ds.Warranty == null || ds.Warranty.Count() <= 0)
		{
			return;
		}

		// Products are split by whether any variant row points at their PublicID, e.g. products A,
		// B, C with variant rows for B, B give simple [A, C], variant-bearing [B] and, after the
		// join, [B].
		List<Produkty> produktyProste = ds.Products.Where(p => !ds.Warranty.Any(w => w.product_id == p.PublicID)).ToList();
		List<Produkty> produktyWarianty = ds.Products.Where(p => ds.Warranty.Any(w => w.product_id == p.PublicID)).ToList();
		// The join returns the product p once for every variant row whose product_id matches its
		// PublicID. Distinct then keeps each product once, and products with no variant row are
		// dropped.
		List<Produkty> warianty = ds.Warranty
			.Join(produktyWarianty, w => w.product_id, p => p.PublicID, (w, p) => p)
			.Distinct()
			.ToList();

		// The list is rebuilt with simple products first and variant-bearing ones after, so in the
		// example above the grid shows A, C, B.
		ds.Products = new List<Produkty>();
		if (produktyProste != null && produktyProste.Count() > 0)
		{
			ds.Products.AddRange(produktyProste);
		}
		if (warianty != null && warianty.Count() > 0)
		{
			ds.Products.AddRange(warianty);
		}

	}


		#region Zdarzenie proste ------------------------------------------------------

		private void bWload_DoWork(object sender, DoWorkEventArgs e)
		{
			// An exception thrown by Download reaches bWload_RunWorkerCompleted as e.Error.
			Download();
		}

		private void JakieCeny()
		{
			aktCenaDetal = uProdukty.SklepCenaDetal;
			aktCenaHurt = uProdukty.SklepCenaHurt;
			aktCenaPromo = uProdukty.SklepCenaPromo;
		}

		private void bWload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			radWaitingBar1.StopWaiting();
			if (e.Error != null)
			{
				// An exception message replaces any errMsg set by Download, and any non-empty
				// errMsg leads to the error path that closes the form.
				errMsg = e.Error.Message;
			}

			if (errMsg == string.Empty)
			{
				butExport.Enabled = true;
				if (ds != null && ds.Products.Count > 0 && ds.Products.Count > 0)
				{
					dgProdukty.DataSource = ds.Products;
					AutoSizeColumns();
					BuildDuplicateSets();
					// The title shows the product count and the variant count, using 0 when
					// Warranty is null.
					Text = $"{"Eksport produktów"} [{ds.Products.Count}/{ds.Warranty?.Count ?? 0}]";
					if (wTle)
					{
						base.Enabled = false;
						dodajPW = false;
						bWexport.RunWorkerAsync();
						butPrzerwa.Enabled = true;
						butExport.Enabled = false;
					}
				}
				else
				{
					// An empty or missing product list is treated as nothing to send, and the form
					// closes.
					MessageBox.Show(this, "Brak danych do przesłania", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					Close();
				}
			}
			else
			{
				MessageBox.Show(this, $"{32 + '5' + 'M' + (char)0x13 + (char)0xB + (char)0x4E + 26 + 'k' + (char)0x4D + (char)2 + (char)0x2E + 'c' + (char)0x18 + (char)0x38 + (char)0x50 + (char)0x15 + 'Q' + (char)0x47 + (char)0xB}" + Environment.NewLine + errMsg, (7 + 'o' + (char)0x19 + (char)0x4F + 0x7 + (char)0x11 + '~' + 'E' + 'Y' + (char)0x56 + 'G' + '^' + (char)0x11).ToString(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				dgProdukty.Visible = false;
				butExport.Enabled = false;
				Close();
			}
		}
		#region " image formatter "

		/// <summary>
		/// Scales the size to fit a square of side _rozmiar while keeping the aspect ratio: 800x600
		/// with 400 gives 400x300, 600x1200 with 300 gives 150x300, and 200x100 with 400 stays
		/// unchanged. A zero width makes the decimal division throw DivideByZeroException.
		/// </summary>
		private int[] wielkosc(int _width, int _height, int _rozmiar)
		{
			int[] wymiary = new int[2];
			decimal proporcja = Convert.ToDecimal(_height) / Convert.ToDecimal(_width);
			if (_width <= _rozmiar && _height <= _rozmiar)
			{
				wymiary[0] = _width;
				wymiary[1] = _height;
			}
			else if (_width < _height && _height > _rozmiar)
			{
				wymiary[0] = Convert.ToInt32((decimal)_rozmiar / proporcja);
				wymiary[1] = _rozmiar;
			}
			else
			{
				wymiary[0] = _rozmiar;
				wymiary[1] = Convert.ToInt32((decimal)_rozmiar * proporcja);
			}
			return wymiary;
		}

		/// <summary>
		/// Decodes the bytes, resizes them with wielkosc, writes a JPEG to _tmpPath and returns
		/// that file's bytes. On any exception it returns a fixed file under
		/// Application.StartupPath if one exists, or else an empty array.
		/// </summary>
		private byte[] makeMiniatura2(byte[] myByteArray, int size, string _tmpPath)
		{
			byte[] bytes;
			try
			{
				using (MemoryStream memoryStream = new MemoryStream())
				{
					memoryStream.Write(myByteArray, 0, myByteArray.Length);
					memoryStream.Position = 0;
					using (Image image = Image.FromStream(memoryStream))
					{
						int[] wymiary = wielkosc(image.Width, image.Height, size);
						using (Bitmap bitmap = new Bitmap(wymiary[0], wymiary[1]))
						{
							using (Graphics graphics = Graphics.FromImage(bitmap))
							{
								Rectangle rect = new Rectangle(0, 0, wymiary[0], wymiary[1]);
								graphics.SmoothingMode = SmoothingMode.HighQuality;
								graphics.CompositingQuality = CompositingQuality.HighQuality;
								graphics.InterpolationMode = InterpolationMode.High;
								graphics.DrawImage(image, rect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
								bitmap.Save(_tmpPath, ImageFormat.Jpeg);
							}
						}
					}
				}
				// The JPEG is read back only after the image, bitmap and graphics objects have
				// been disposed.
				using (FileStream fileStream = new FileStream(_tmpPath, FileMode.Open, FileAccess.Read))
				{
					bytes = new byte[fileStream.Length];
					fileStream.Read(bytes, 0, bytes.Length);
				}
			}
			catch
			{
				string text = Application.StartupPath + 4 + 'Q' + 'b' + '{' + 'E' + 'g' + (char)0x20 + (char)0x14 + 'Y' + '@' + 'N' + 'K' + 'Z' + (char)0x15;
				if (File.Exists(text))
				{
					using (FileStream fileStream = new FileStream(text, FileMode.Open, FileAccess.Read))
					{
						bytes = new byte[fileStream.Length];
						fileStream.Read(bytes, 0, bytes.Length);
					}
				}
				else
				{
					bytes = new byte[0];
				}
			}
			return bytes;
		}
		#endregion

		#endregion

	/// <summary>
	/// Each duplicate button shows only when its set has entries, with the count in its label.
	/// </summary>
	private void UpdateDupButtons()
	{
		if (_btnDupSymbol != null)
		{
			bool vis = _dupSymbole.Count > 0;
			_btnDupSymbol.Visible = vis;
			_btnDupSymbol.Text = vis ? $"Duplikaty sym. ({_dupSymbole.Count})" : "Duplikaty sym.";
		}
		if (_btnDupEAN != null)
		{
			bool vis = _dupEANy.Count > 0;
			_btnDupEAN.Visible = vis;
			_btnDupEAN.Text = vis ? $"Duplikaty EAN ({_dupEANy.Count})" : "Duplikaty EAN";
		}
	}

	private void FilterByDuplicates(bool isSymbol)
	{
		// Does nothing when no products are loaded.
		if (ds?.Products == null || ds.Products.Count == 0)
			return;

		// Checks for a match first, so the user gets a message instead of an empty grid; blank
		// symbols and EANs never count as duplicates.
		bool anyFound = isSymbol
			? ds.Products.Any(x => !string.IsNullOrWhiteSpace(x.Symbol) && _dupSymbole.Contains(x.Symbol))
			: ds.Products.Any(x => !string.IsNullOrWhiteSpace(x.EAN) && _dupEANy.Contains(x.EAN));

		if (!anyFound)
		{
			MessageBox.Show(this,
				isSymbol ? "Nie znaleziono zduplikowanych symboli." : "Nie znaleziono zduplikowanych EAN-ów.",
				"Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
			return;
		}

		// Binds a lazy Where query, so the filter is evaluated against the current ds.Products
		// whenever the grid reads it.
		dgProdukty.DataSource = isSymbol
			? ds.Products.Where(x => !string.IsNullOrWhiteSpace(x.Symbol) && _dupSymbole.Contains(x.Symbol))
			: ds.Products.Where(x => !string.IsNullOrWhiteSpace(x.EAN) && _dupEANy.Contains(x.EAN));

		// Shows the button that restores the full list through ClearDuplicateFilter.
		_btnPokazWszystko.Visible = true;
	}

	private void ClearDuplicateFilter()
	{
		// Rebinds the full product list and hides the restore button, even when ds is null.
		if (ds?.Products != null)
			dgProdukty.DataSource = ds.Products;
		_btnPokazWszystko.Visible = false;
		AutoSizeColumns();
		dgProdukty.Refresh();
	}
}
}
