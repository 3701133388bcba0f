/*
 * Declares plain data classes nested in the partial product form; they carry values between stock,
 * price, sales, kit, variant, unit and settings code. None holds logic beyond storing values,
 * apart from one constructor. Many classes give one backing field a second or third property name,
 * so writing through any alias changes the value every other alias returns. The same record can
 * therefore be filled under one set of names and read under another without copying.
 */
using valroDex;
using lormeVan.Get.Produkty;
using subiekt2sklep;
using static subiekt2sklep.Formatki.Subiekt.sub_stany;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Diagnostics.Eventing.Reader;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using static subiekt2sklep.Formatki.s_produkty;

namespace subiekt2sklep.Formatki
{
	public partial class s_produkty : RadForm
	{
		public partial class ExportCzasRealizacji : ExportStany
		{
			/// <summary>
			/// Runs after the ExportStany constructor, so these six text values start as empty
			/// strings whatever the base constructor left in them.
			/// </summary>
			public ExportCzasRealizacji()
			{
				CzasDostepny = string.Empty;
				CzasNiedostepny = string.Empty;
				WartoscJest = string.Empty;
				WartoscNiema = string.Empty;
				OpisDostepnosciJest = string.Empty;
				OpisDostepnosciNieMa = string.Empty;
			}
		}

		/// <summary>
		/// Pairs an integer with a text value; each value can be reached under two property names.
		/// </summary>
		public class SearchParametr
		{
			/// <summary>
			/// Both aliases forward to the single backing field, so SerParam_ProduktId = 7 makes Id
			/// read 7, and setting Cecha changes what ParNazwa returns.
			/// </summary>
			public int SerParam_ProduktId { get => Id; set => Id = value; }
			public string ParNazwa { get => Cecha; set => Cecha = value; }

			private int _id;

			private string _cecha;

			public int Id
			{
				get
				{
					return _id;
				}
				set
				{
					_id = value;
				}
			}

			public string Cecha
			{
				get
				{
					return _cecha;
				}
				set
				{
					_cecha = value;
				}
			}
		}

		/// <summary>
		/// One stock row; several alias properties let the same row be bound or filled under
		/// different column names.
		/// </summary>
		public class StanyN
		{
			/// <summary>
			/// SKU, Tw_Symbol and symbol all go through Symbol to the single _symbol field; after
			/// SKU = "A1", reading Tw_Symbol or symbol gives "A1".
			/// </summary>
			public string SKU { get => Symbol; set => Symbol = value; }
			/// <summary>
			/// Read-only alias, so Symbol can be read under this name but only written through the
			/// other names.
			/// </summary>
			public string symbol => Symbol;
			public string Tw_Symbol { get => Symbol; set => Symbol = value; }
			/// <summary>
			/// Qty, QtyRez, IdMagazynu and Pole forward to Stan, Rezerwacja, Magazyn and StanPole;
			/// setting Qty = 5 then reading Stan gives 5.
			/// </summary>
			public decimal Qty { get => Stan; set => Stan = value; }
			public decimal QtyRez { get => Rezerwacja; set => Rezerwacja = value; }
			public int IdMagazynu { get => Magazyn; set => Magazyn = value; }
			/// <summary>
			/// An auto-property with its own storage, not tied to any other member of the row.
			/// </summary>
			public decimal Wirtualny { get; set; }
			/// <summary>
			/// Nullable like StanPole, which it forwards to, so a row can carry no value here as
			/// opposed to zero.
			/// </summary>
			public decimal? Pole { get => StanPole; set => StanPole = value; }

			private int _id;

			private int _magazyn;

			private string _nazwaMagazynu;

			private string _symbol;

			private decimal _stan;

			private decimal _rezerwacja;

			private decimal _skladniki;

			private decimal? _stanPole;

			private string _dbName;

			public int Id
			{
				get
				{
					return _id;
				}
				set
				{
					_id = value;
				}
			}

			public int Magazyn
			{
				get
				{
					return _magazyn;
				}
				set
				{
					_magazyn = value;
				}
			}

			public string NazwaMagazynu
			{
				get
				{
					return _nazwaMagazynu;
				}
				set
				{
					_nazwaMagazynu = value;
				}
			}

			public string Symbol
			{
				get
				{
					return _symbol;
				}
				set
				{
					_symbol = value;
				}
			}

			public decimal Stan
			{
				get
				{
					return _stan;
				}
				set
				{
					_stan = value;
				}
			}

			public decimal Rezerwacja
			{
				get
				{
					return _rezerwacja;
				}
				set
				{
					_rezerwacja = value;
				}
			}

			public decimal Skladniki
			{
				get
				{
					return _skladniki;
				}
				set
				{
					_skladniki = value;
				}
			}

			/// <summary>
			/// Null stands apart from 0 in this nullable decimal, and reading .Value on a null
			/// instance throws InvalidOperationException.
			/// </summary>
			public decimal? StanPole
			{
				get
				{
					return _stanPole;
				}
				set
				{
					_stanPole = value;
				}
			}

			public string DBName
			{
				get
				{
					return _dbName;
				}
				set
				{
					_dbName = value;
				}
			}
		}

		/// <summary>
		/// One kit line; its alias properties share storage with Komplet_Id, SKU and Ilosc.
		/// </summary>
		public class KompletN
		{
			/// <summary>
			/// KompletId, SymbolProduktu and qty forward to Komplet_Id, SKU and Ilosc, so setting
			/// qty = 2 makes Ilosc read 2.
			/// </summary>
			public int KompletId { get => Komplet_Id; set => Komplet_Id = value; }
			public string SymbolProduktu { get => SKU; set => SKU = value; }
			public decimal qty { get => Ilosc; set => Ilosc = value; }
			public string NazwaProduktu { get; set; }
			/// <summary>
			/// NazwaProduktu and SposobLiczeniaKompletow are separate auto-properties with no
			/// alias, and Skladnik_Id has no alias either.
			/// </summary>
			public int SposobLiczeniaKompletow { get; set; }

			private int _kompletId;

			private int _skladnikId;

			private decimal _ilosc;

			private string _sku;

			public int Komplet_Id
			{
				get
				{
					return _kompletId;
				}
				set
				{
					_kompletId = value;
				}
			}

			public int Skladnik_Id
			{
				get
				{
					return _skladnikId;
				}
				set
				{
					_skladnikId = value;
				}
			}

			public decimal Ilosc
			{
				get
				{
					return _ilosc;
				}
				set
				{
					_ilosc = value;
				}
			}

			public string SKU
			{
				get
				{
					return _sku;
				}
				set
				{
					_sku = value;
				}
			}
		}

		/// <summary>
		/// Private to the form: a boolean flag together with a message string.
		/// </summary>
		private class Zestaw
		{
			private bool _check;

			private string _komunikat;

			public bool Check
			{
				get
				{
					return _check;
				}
				set
				{
					_check = value;
				}
			}

			public string Komunikat
			{
				get
				{
					return _komunikat;
				}
				set
				{
					_komunikat = value;
				}
			}
		}

		/// <summary>
		/// A price record keyed by Id, reachable also as ProduktId; _rn is exposed through the
		/// lowercase rn property.
		/// </summary>
		public class CenaZakupu
		{
			public int ProduktId { get => Id; set => Id = value; }
			/// <summary>
			/// AtrybutId has its own storage and is not linked to Id.
			/// </summary>
			public int AtrybutId { get; set; }

			private int _id;

			private string _symbol;

			private decimal _cena;

			private decimal _cenaBrutto;

			private decimal _rn;

			public int Id
			{
				get
				{
					return _id;
				}
				set
				{
					_id = value;
				}
			}

			public string Symbol
			{
				get
				{
					return _symbol;
				}
				set
				{
					_symbol = value;
				}
			}

			public decimal Cena
			{
				get
				{
					return _cena;
				}
				set
				{
					_cena = value;
				}
			}

			public decimal CenaBrutto
			{
				get
				{
					return _cenaBrutto;
				}
				set
				{
					_cenaBrutto = value;
				}
			}

			public decimal rn
			{
				get
				{
					return _rn;
				}
				set
				{
					_rn = value;
				}
			}
		}

		/// <summary>
		/// Symbol is an auto-property, while Id, Towar and Cecha are backed by explicit fields;
		/// nothing here is aliased.
		/// </summary>
		public class NowaPromocja
		{
			public string Symbol { get; set; }

			private int _id;

			private int _towar;

			private string _cecha;

			public int Id
			{
				get
				{
					return _id;
				}
				set
				{
					_id = value;
				}
			}

			public int Towar
			{
				get
				{
					return _towar;
				}
				set
				{
					_towar = value;
				}
			}

			public string Cecha
			{
				get
				{
					return _cecha;
				}
				set
				{
					_cecha = value;
				}
			}
		}

		/// <summary>
		/// Same key layout as CenaZakupu: ProduktId forwards to Id, while AtrybutId is stored
		/// separately.
		/// </summary>
		public class SredniaCena
		{
			public int ProduktId { get => Id; set => Id = value; }
			public int AtrybutId { get; set; }

			private int _id;

			private decimal _cena;

			private decimal _cenaBrutto;

			public int Id
			{
				get
				{
					return _id;
				}
				set
				{
					_id = value;
				}
			}

			public decimal Cena
			{
				get
				{
					return _cena;
				}
				set
				{
					_cena = value;
				}
			}

			public decimal CenaBrutto
			{
				get
				{
					return _cenaBrutto;
				}
				set
				{
					_cenaBrutto = value;
				}
			}
		}

		/// <summary>
		/// A quantity per product: ProduktId is an alias of Id, and AtrybutId is independent.
		/// </summary>
		public class Sprzedano
		{
			public int ProduktId { get => Id; set => Id = value; }
			public int AtrybutId { get; set; }

			private int _id;

			private string _symbol;

			private decimal _ilosc;

			public int Id
			{
				get
				{
					return _id;
				}
				set
				{
					_id = value;
				}
			}

			public string Symbol
			{
				get
				{
					return _symbol;
				}
				set
				{
					_symbol = value;
				}
			}

			public decimal Ilosc
			{
				get
				{
					return _ilosc;
				}
				set
				{
					_ilosc = value;
				}
			}
		}

		/// <summary>
		/// Five auto-properties sit next to three field-backed ones, Subiekt, Atrybut and Wartosc;
		/// every member is read and written on its own.
		/// </summary>
		public class xAtrybut
		{
			public int Aktywny { get; set; }
			public decimal Ilosc { get; set; }
			public int IdWarehouse { get; set; }
			public int Typ { get; set; }
			public int Widmagazyn { get; set; }

			private int _subiekt;

			private string _atrybut;

			private string _wartosc;

			public int Subiekt
			{
				get
				{
					return _subiekt;
				}
				set
				{
					_subiekt = value;
				}
			}

			public string Atrybut
			{
				get
				{
					return _atrybut;
				}
				set
				{
					_atrybut = value;
				}
			}

			public string Wartosc
			{
				get
				{
					return _wartosc;
				}
				set
				{
					_wartosc = value;
				}
			}
		}

		/// <summary>
		/// Three auto-properties plus two field-backed ones whose property names differ from their
		/// field names.
		/// </summary>
		public class WarratyWarehouse
		{
			public int STOCId { get; set; }
			public string Symbol { get; set; }
			public decimal Ilosc { get; set; }

			private int _towarId;

			private string _magazynNazwa;

			/// <summary>
			/// tw_Id stores into _towarId and mag_Nazwa into _magazynNazwa, so renaming either
			/// property leaves the fields unchanged.
			/// </summary>
			public int tw_Id
			{
				get
				{
					return _towarId;
				}
				set
				{
					_towarId = value;
				}
			}

			public string mag_Nazwa
			{
				get
				{
					return _magazynNazwa;
				}
				set
				{
					_magazynNazwa = value;
				}
			}
		}

		/// <summary>
		/// Every property name here differs from its backing field; cht_IdTowar maps to _idTowar,
		/// c_Nazwa to _cechaNazwa and cw_Nazwa to _wartoscNazwa.
		/// </summary>
		public class Atrybuty
		{
			private int _idTowar;

			private string _cechaNazwa;

			private string _wartoscNazwa;

			private string _cecha;

			public int cht_IdTowar
			{
				get
				{
					return _idTowar;
				}
				set
				{
					_idTowar = value;
				}
			}

			public string c_Nazwa
			{
				get
				{
					return _cechaNazwa;
				}
				set
				{
					_cechaNazwa = value;
				}
			}

			public string cw_Nazwa
			{
				get
				{
					return _wartoscNazwa;
				}
				set
				{
					_wartoscNazwa = value;
				}
			}

			public string Cecha
			{
				get
				{
					return _cecha;
				}
				set
				{
					_cecha = value;
				}
			}
		}

		/// <summary>
		/// Symbol forwards to SKU, so the two names always return the same string.
		/// </summary>
		public class SubiektZamiennik
		{
			public string Symbol { get => SKU; set => SKU = value; }

			private decimal _stan;

			private string _sku;

			private Guid _grupa;

			public decimal Stan
			{
				get
				{
					return _stan;
				}
				set
				{
					_stan = value;
				}
			}

			public string SKU
			{
				get
				{
					return _sku;
				}
				set
				{
					_sku = value;
				}
			}

			/// <summary>
			/// A Guid is a value type, so an unassigned Grupa reads as Guid.Empty, never null.
			/// </summary>
			public Guid Grupa
			{
				get
				{
					return _grupa;
				}
				set
				{
					_grupa = value;
				}
			}
		}

		/// <summary>
		/// A variant record holding its own Id and Symbol, plus its parent's name, symbol and Id
		/// and three nullable long identifiers.
		/// </summary>
		public class SubiektWariant
		{
			private int _id;

			private string _symbol;

			private string _opis;

			private string _wariant;

			private string _wartosc;

			private string _parentName;

			private string _parentSymbol;

			private int _parentId;

			/// <summary>
			/// These three are nullable longs, so null can mean "not assigned" separately from 0;
			/// ParentId, by contrast, is a plain int that defaults to 0.
			/// </summary>
			private long? _parentShopId;

			private long? _myShopId;

			private long? _myShopAttrId;

			public int Id
			{
				get
				{
					return _id;
				}
				set
				{
					_id = value;
				}
			}

			public string Symbol
			{
				get
				{
					return _symbol;
				}
				set
				{
					_symbol = value;
				}
			}

			public string Opis
			{
				get
				{
					return _opis;
				}
				set
				{
					_opis = value;
				}
			}

			public string Wariant
			{
				get
				{
					return _wariant;
				}
				set
				{
					_wariant = value;
				}
			}

			public string Wartosc
			{
				get
				{
					return _wartosc;
				}
				set
				{
					_wartosc = value;
				}
			}

			public string ParentName
			{
				get
				{
					return _parentName;
				}
				set
				{
					_parentName = value;
				}
			}

			public string ParentSymbol
			{
				get
				{
					return _parentSymbol;
				}
				set
				{
					_parentSymbol = value;
				}
			}

			public int ParentId
			{
				get
				{
					return _parentId;
				}
				set
				{
					_parentId = value;
				}
			}

			public long? ParentShopID
			{
				get
				{
					return _parentShopId;
				}
				set
				{
					_parentShopId = value;
				}
			}

			public long? MyShopID
			{
				get
				{
					return _myShopId;
				}
				set
				{
					_myShopId = value;
				}
			}

			public long? MyShopAttrID
			{
				get
				{
					return _myShopAttrId;
				}
				set
				{
					_myShopAttrId = value;
				}
			}
		}

		/// <summary>
		/// Unit record whose Symbol property forwards to SKU.
		/// </summary>
		public class NewUnit
		{
			public string Symbol { get => SKU; set => SKU = value; }

			private int _id;

			private string _sku;

			private string _unitName;

			private decimal _conversionFactor;

			public int Id
			{
				get
				{
					return _id;
				}
				set
				{
					_id = value;
				}
			}

			public string SKU
			{
				get
				{
					return _sku;
				}
				set
				{
					_sku = value;
				}
			}

			public string UnitName
			{
				get
				{
					return _unitName;
				}
				set
				{
					_unitName = value;
				}
			}

			/// <summary>
			/// The property name differs from its field _conversionFactor; an unassigned factor is
			/// decimal 0.
			/// </summary>
			public decimal ConversioFactor
			{
				get
				{
					return _conversionFactor;
				}
				set
				{
					_conversionFactor = value;
				}
			}
		}

		/// <summary>
		/// An Id and Name pair.
		/// </summary>
		public class LiczenieKompletow
		{
			private int _id;

			private string _name;

			public int Id
			{
				get
				{
					return _id;
				}
				set
				{
					_id = value;
				}
			}

			public string Name
			{
				get
				{
					return _name;
				}
				set
				{
					_name = value;
				}
			}
		}

		public partial class inputRetrive
		{
			/// <summary>
			/// A settings holder: each private field is read and written only through its matching
			/// property, with no checks or conversions in between.
			/// </summary>
			private string _wyborZnacznika;

			private string _typDost;

			private string _typNieDost;

			private string _czasDost;

			private string _czasNieDost;

			private bool _sendQuantitySold;

			/// <summary>
			/// These list properties hand out the stored reference itself, so callers that add to
			/// the returned list change the list this object holds.
			/// </summary>
			private List<Sprzedano> _lSprzedano;

			private List<Sprzedano> _lSprzedano60days;

			private List<CenaZakupu> _lCenaZakupu;

			private List<SredniaCena> _lSredniaCena;

			private bool _sendPurchasePrice;

			private bool _exportAtrybutu;

			private string _separatorAtrybutu;

			private int _metodaAktualizacji;

			private List<ProductViewModel> _lProdukty;

			private int _idProgramu;

			private int _idUstawienia;

			private int _kategoriaDomyslna;

			private string _typWebserwisu;

			private bool _stanBezRezerwacji;

			private bool _ukryjNiedostepne;

			private bool _czyDomyslnaWartoscWidocznosc;

			private bool _domyslnaWartoscWidocznosc;

			private bool _aktEksportBrutto;

			private bool _kategoriaOff;

			private bool _nowaKategoria;

			private bool _grupyOff;

			private bool _bezZdjec;

			private bool _bezZdjecZOpisuProduktu;

			private bool _bezUsuwaniaZdjecZOpisuProduktu;

			private bool _imgWybraneZdjecia;

			private bool _imgZdjeciaAtrybut;

			private bool _przezroczystosc;

			private int _przezroczystoscWartosc;

			private int _imgRozmiarLoga;

			private string _imgImage;

			private string _tekstImage;

			private string _source;

			private string _aktSymbolProduktu;

			private string _jakieMagazyny;

			private bool _seoERP;

			private bool _imgZdjeciaAtrybutTylkoJednoZdjecie;

			public string wyborZnacznika
			{
				get
				{
					return _wyborZnacznika;
				}
				set
				{
					_wyborZnacznika = value;
				}
			}

			public string typDost
			{
				get
				{
					return _typDost;
				}
				set
				{
					_typDost = value;
				}
			}

			public string typNieDost
			{
				get
				{
					return _typNieDost;
				}
				set
				{
					_typNieDost = value;
				}
			}

			public string czasDost
			{
				get
				{
					return _czasDost;
				}
				set
				{
					_czasDost = value;
				}
			}

			public string czasNieDost
			{
				get
				{
					return _czasNieDost;
				}
				set
				{
					_czasNieDost = value;
				}
			}

			/// <summary>
			/// A boolean setting with no side effect on its setter; assigning it only stores the
			/// value.
			/// </summary>
			public bool SendQuantitySold
			{
				get
				{
					return _sendQuantitySold;
				}
				set
				{
					_sendQuantitySold = value;
				}
			}

			public List<Sprzedano> lSprzedano
			{
				get
				{
					return _lSprzedano;
				}
				set
				{
					_lSprzedano = value;
				}
			}

			public List<Sprzedano> lSprzedano60days
			{
				get
				{
					return _lSprzedano60days;
				}
				set
				{
					_lSprzedano60days = value;
				}
			}

			public List<CenaZakupu> lCenaZakupu
			{
				get
				{
					return _lCenaZakupu;
				}
				set
				{
					_lCenaZakupu = value;
				}
			}

			public List<SredniaCena> lSredniaCena
			{
				get
				{
					return _lSredniaCena;
				}
				set
				{
					_lSredniaCena = value;
				}
			}

			public bool SendPurchasePrice
			{
				get
				{
					return _sendPurchasePrice;
				}
				set
				{
					_sendPurchasePrice = value;
				}
			}

			public bool exportAtrybutu
			{
				get
				{
					return _exportAtrybutu;
				}
				set
				{
					_exportAtrybutu = value;
				}
			}

			public string separatorAtrybutu
			{
				get
				{
					return _separatorAtrybutu;
				}
				set
				{
					_separatorAtrybutu = value;
				}
			}

			/// <summary>
			/// Stored as a plain int; the setter accepts any value with no range check.
			/// </summary>
			public int metodaAktualizacji
			{
				get
				{
					return _metodaAktualizacji;
				}
				set
				{
					_metodaAktualizacji = value;
				}
			}

			/// <summary>
			/// Returns the stored List of ProductViewModel by reference, the same as the other list
			/// properties.
			/// </summary>
			public List<ProductViewModel> lProdukty
			{
				get
				{
					return _lProdukty;
				}
				set
				{
					_lProdukty = value;
				}
			}
		}
	}
}
