/*
 * Holds two document filters on the form, plus plain data types for seller addresses, removal
 * entries and document rows. IsInOneOrder checks whether a row's shop order id is in the form's
 * OneOrderIDs collection. IsPrintable allows every document type except 2 and 6, and checks those
 * two against uProdukty.InvoicePrintTypes. Seller, RemoveDoc, DocumentsSK and Documents only store
 * values through get/set properties. They run no checks and share no state with each other or with
 * the form.
 */
using System;
using System.Linq;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.Subiekt
{
	public partial class s_faktury : RadForm
	{
		/// <summary>
		/// Returns true only when the row has a shop order id and that id is in OneOrderIDs. A row
		/// with no shop order id is never counted as part of one order.
		/// </summary>
		private bool IsInOneOrder(Documents a)
		{
			// ShopOrderId is a nullable long, so the null case must be ruled out before Value is
			// read. Reading Value on null would throw.
			if (a.ShopOrderId.HasValue)
			{
				// The long id is cast to int before the lookup, so the comparison runs on int
				// values. For example, a ShopOrderId of 1500 matches only if OneOrderIDs holds
				// 1500.
				return OneOrderIDs.Contains((int)a.ShopOrderId.Value);
			}
			return false;
		}
		/// <summary>
		/// Decides whether a document row may be printed, based only on its dok_Typ and
		/// dok_FormaDokumentowania.
		/// </summary>
		private bool IsPrintable(Documents a)
		{
			// Any type other than 2 and 6 is printable with no further check, whatever its
			// documentation form is.
			if (a.dok_Typ != 2 && a.dok_Typ != 6)
			{
				return true;
			}
			// For types 2 and 6, the documentation form decides. For example, a row with dok_Typ 6
			// is printable only if its dok_FormaDokumentowania value is in InvoicePrintTypes;
			// otherwise the result is false.
			return uProdukty.InvoicePrintTypes.Contains(a.dok_FormaDokumentowania);
		}
		/// <summary>
		/// Address and identity record for a seller. Every property reads and writes its own
		/// backing field, so the object holds exactly what was last assigned.
		/// </summary>
		public class Seller
		{
			/// <summary>
			/// These three ids are auto-properties that are not nullable, so an unset Seller
			/// reports 0 for each rather than null.
			/// </summary>
			public int adrh_DStoreID { get; set; }
			public int adrh_DMagID { get; set; }
			public int adrh_DUserID { get; set; }

			/// <summary>
			/// The country is stored twice: as the text in _kraj and as the nullable id in
			/// _adrhIdPanstwo. Nothing here keeps the two in step, so callers must set both.
			/// </summary>
			private string _kraj;

			private int _adrhId;

			private string _adrhNazwa;

			private string _adrhNazwaPelna;

			private string _adrhTelefon;

			private string _adrhFaks;

			private string _adrhUlica;

			private string _adrhNrDomu;

			private string _adrhNrLokalu;

			private string _adrhAdres;

			private string _adrhKod;

			private string _adrhMiejscowosc;

			/// <summary>
			/// Region, country, commune, version and changed-by ids are nullable, so null here
			/// means no value was given, which is different from id 0.
			/// </summary>
			private int? _adrhIdWojewodztwo;

			private int? _adrhIdPanstwo;

			private string _adrhNip;

			private string _adrhPoczta;

			private string _adrhGmina;

			private string _adrhPowiat;

			private string _adrhSkrytka;

			private string _adrhSymbol;

			private int? _adrhIdGminy;

			private int? _adrhIdWersja;

			private int? _adrhIdZmienil;

			/// <summary>
			/// Change date is nullable. It stays null until assigned, unlike the DateTime fields in
			/// the document classes, which default to DateTime.MinValue.
			/// </summary>
			private DateTime? _adrhDataZmiany;

			/// <summary>
			/// Each property below passes straight through to its field with no trimming or
			/// validation. Null, empty or over-long strings are stored as given.
			/// </summary>
			public string Kraj
			{
				get
				{
					return _kraj;
				}
				set
				{
					_kraj = value;
				}
			}

			public int adrh_Id
			{
				get
				{
					return _adrhId;
				}
				set
				{
					_adrhId = value;
				}
			}

			public string adrh_Nazwa
			{
				get
				{
					return _adrhNazwa;
				}
				set
				{
					_adrhNazwa = value;
				}
			}

			public string adrh_NazwaPelna
			{
				get
				{
					return _adrhNazwaPelna;
				}
				set
				{
					_adrhNazwaPelna = value;
				}
			}

			public string adrh_Telefon
			{
				get
				{
					return _adrhTelefon;
				}
				set
				{
					_adrhTelefon = value;
				}
			}

			public string adrh_Faks
			{
				get
				{
					return _adrhFaks;
				}
				set
				{
					_adrhFaks = value;
				}
			}

			public string adrh_Ulica
			{
				get
				{
					return _adrhUlica;
				}
				set
				{
					_adrhUlica = value;
				}
			}

			public string adrh_NrDomu
			{
				get
				{
					return _adrhNrDomu;
				}
				set
				{
					_adrhNrDomu = value;
				}
			}

			public string adrh_NrLokalu
			{
				get
				{
					return _adrhNrLokalu;
				}
				set
				{
					_adrhNrLokalu = value;
				}
			}

			public string adrh_Adres
			{
				get
				{
					return _adrhAdres;
				}
				set
				{
					_adrhAdres = value;
				}
			}

			public string adrh_Kod
			{
				get
				{
					return _adrhKod;
				}
				set
				{
					_adrhKod = value;
				}
			}

			public string adrh_Miejscowosc
			{
				get
				{
					return _adrhMiejscowosc;
				}
				set
				{
					_adrhMiejscowosc = value;
				}
			}

			public int? adrh_IdWojewodztwo
			{
				get
				{
					return _adrhIdWojewodztwo;
				}
				set
				{
					_adrhIdWojewodztwo = value;
				}
			}

			public int? adrh_IdPanstwo
			{
				get
				{
					return _adrhIdPanstwo;
				}
				set
				{
					_adrhIdPanstwo = value;
				}
			}

			/// <summary>
			/// The tax number is kept as a string, so formatting such as dashes or a country prefix
			/// is stored unchanged.
			/// </summary>
			public string adrh_NIP
			{
				get
				{
					return _adrhNip;
				}
				set
				{
					_adrhNip = value;
				}
			}

			public string adrh_Poczta
			{
				get
				{
					return _adrhPoczta;
				}
				set
				{
					_adrhPoczta = value;
				}
			}

			public string adrh_Gmina
			{
				get
				{
					return _adrhGmina;
				}
				set
				{
					_adrhGmina = value;
				}
			}

			public string adrh_Powiat
			{
				get
				{
					return _adrhPowiat;
				}
				set
				{
					_adrhPowiat = value;
				}
			}

			public string adrh_Skrytka
			{
				get
				{
					return _adrhSkrytka;
				}
				set
				{
					_adrhSkrytka = value;
				}
			}

			public string adrh_Symbol
			{
				get
				{
					return _adrhSymbol;
				}
				set
				{
					_adrhSymbol = value;
				}
			}

			public int? adrh_IdGminy
			{
				get
				{
					return _adrhIdGminy;
				}
				set
				{
					_adrhIdGminy = value;
				}
			}

			public int? adrh_IdWersja
			{
				get
				{
					return _adrhIdWersja;
				}
				set
				{
					_adrhIdWersja = value;
				}
			}

			public int? adrh_IdZmienil
			{
				get
				{
					return _adrhIdZmienil;
				}
				set
				{
					_adrhIdZmienil = value;
				}
			}

			public DateTime? adrh_DataZmiany
			{
				get
				{
					return _adrhDataZmiany;
				}
				set
				{
					_adrhDataZmiany = value;
				}
			}
		}
		/// <summary>
		/// Pairs a long id with a nullable int. It only stores the two values and does not remove
		/// anything itself.
		/// </summary>
		public class RemoveDoc
		{
			/// <summary>
			/// Nullable, so an entry can exist without this value. Callers must handle null before
			/// using it as an int.
			/// </summary>
			private int? _duSubiekt;

			/// <summary>
			/// The id is a long and the other value is an int?, so the two cannot be swapped
			/// without a narrowing cast.
			/// </summary>
			private long _duId;

			public int? du_Subiekt
			{
				get
				{
					return _duSubiekt;
				}
				set
				{
					_duSubiekt = value;
				}
			}

			public long du_Id
			{
				get
				{
					return _duId;
				}
				set
				{
					_duId = value;
				}
			}
		}
		/// <summary>
		/// Flat document row holding numbers, parties, totals and both the main-address and
		/// delivery-address fields. Properties are plain pass-throughs.
		/// </summary>
		public class DocumentsSK
		{
			private int _dokId;

			private string _dokNrPelny;

			private int _dokTyp;

			private string _dokDoDokNrPelny;

			private string _adrhNazwaPelna;

			private string _dostawaNazwa;

			/// <summary>
			/// Export type and the linked document id are nullable, so a row with no link holds
			/// null rather than 0.
			/// </summary>
			private int? _dokTypEksport;

			private int? _dokDoDokId;

			/// <summary>
			/// Issue date and payment due date are non-nullable DateTime. An unassigned row reports
			/// DateTime.MinValue, which callers must not mistake for a real date.
			/// </summary>
			private DateTime _dokDataWyst;

			private string _khEmail;

			private string _telefon;

			private int? _dokPlatnikId;

			private int? _dokPlatnikAdreshId;

			private int? _dokOdbiorcaId;

			private int? _dokOdbiorcaAdreshId;

			private DateTime _dokPlatTermin;

			/// <summary>
			/// Net, VAT and gross totals are stored independently. Nothing here checks that net
			/// plus VAT equals gross; for example, 100 net, 23 VAT and 150 gross is accepted as is.
			/// </summary>
			private decimal _dokWartNetto;

			private decimal _dokWartVat;

			private decimal _dokWartBrutto;

			/// <summary>
			/// Each main-address field (adrh_) has a matching delivery field (Dostawa). Neither
			/// falls back to the other, so an empty delivery street stays empty even when
			/// adrh_Ulica is set.
			/// </summary>
			private string _adrhUlica;

			private string _dostawaUlica;

			private string _adrhKod;

			private string _dostawaKod;

			private string _dostawaKraj;

			private string _adrhKraj;

			private string _adrhMiejscowosc;

			private string _dostawaMiejscowosc;

			private string _adrhNip;

			private string _dostawaNip;

			/// <summary>
			/// Payment-form term is nullable. Null means no term was given, not a term of zero
			/// days.
			/// </summary>
			private int? _fpTermin;

			private string _fpNazwa;

			private string _dokWaluta;

			/// <summary>
			/// Price exchange rate defaults to 0 when unset. Any code that divides by it or
			/// multiplies with it must set it first.
			/// </summary>
			private decimal _dokCenyKurs;

			/// <summary>
			/// Properties from here on only read and write the fields above, one to one.
			/// </summary>
			public int dok_Id
			{
				get
				{
					return _dokId;
				}
				set
				{
					_dokId = value;
				}
			}

			public string dok_NrPelny
			{
				get
				{
					return _dokNrPelny;
				}
				set
				{
					_dokNrPelny = value;
				}
			}

			public int dok_Typ
			{
				get
				{
					return _dokTyp;
				}
				set
				{
					_dokTyp = value;
				}
			}

			public string dok_DoDokNrPelny
			{
				get
				{
					return _dokDoDokNrPelny;
				}
				set
				{
					_dokDoDokNrPelny = value;
				}
			}

			public string adrh_NazwaPelna
			{
				get
				{
					return _adrhNazwaPelna;
				}
				set
				{
					_adrhNazwaPelna = value;
				}
			}

			public string DostawaNazwa
			{
				get
				{
					return _dostawaNazwa;
				}
				set
				{
					_dostawaNazwa = value;
				}
			}

			public int? dok_TypEksport
			{
				get
				{
					return _dokTypEksport;
				}
				set
				{
					_dokTypEksport = value;
				}
			}

			public int? dok_DoDokId
			{
				get
				{
					return _dokDoDokId;
				}
				set
				{
					_dokDoDokId = value;
				}
			}

			public DateTime dok_DataWyst
			{
				get
				{
					return _dokDataWyst;
				}
				set
				{
					_dokDataWyst = value;
				}
			}

			public string kh_Email
			{
				get
				{
					return _khEmail;
				}
				set
				{
					_khEmail = value;
				}
			}

			public string Telefon
			{
				get
				{
					return _telefon;
				}
				set
				{
					_telefon = value;
				}
			}

			public int? dok_PlatnikId
			{
				get
				{
					return _dokPlatnikId;
				}
				set
				{
					_dokPlatnikId = value;
				}
			}

			public int? dok_PlatnikAdreshId
			{
				get
				{
					return _dokPlatnikAdreshId;
				}
				set
				{
					_dokPlatnikAdreshId = value;
				}
			}

			public int? dok_OdbiorcaId
			{
				get
				{
					return _dokOdbiorcaId;
				}
				set
				{
					_dokOdbiorcaId = value;
				}
			}

			public int? dok_OdbiorcaAdreshId
			{
				get
				{
					return _dokOdbiorcaAdreshId;
				}
				set
				{
					_dokOdbiorcaAdreshId = value;
				}
			}

			public DateTime dok_PlatTermin
			{
				get
				{
					return _dokPlatTermin;
				}
				set
				{
					_dokPlatTermin = value;
				}
			}

			public decimal dok_WartNetto
			{
				get
				{
					return _dokWartNetto;
				}
				set
				{
					_dokWartNetto = value;
				}
			}

			public decimal dok_WartVat
			{
				get
				{
					return _dokWartVat;
				}
				set
				{
					_dokWartVat = value;
				}
			}

			public decimal dok_WartBrutto
			{
				get
				{
					return _dokWartBrutto;
				}
				set
				{
					_dokWartBrutto = value;
				}
			}

			public string adrh_Ulica
			{
				get
				{
					return _adrhUlica;
				}
				set
				{
					_adrhUlica = value;
				}
			}

			public string DostawaUlica
			{
				get
				{
					return _dostawaUlica;
				}
				set
				{
					_dostawaUlica = value;
				}
			}

			public string adrh_Kod
			{
				get
				{
					return _adrhKod;
				}
				set
				{
					_adrhKod = value;
				}
			}

			public string DostawaKod
			{
				get
				{
					return _dostawaKod;
				}
				set
				{
					_dostawaKod = value;
				}
			}

			public string DostawaKraj
			{
				get
				{
					return _dostawaKraj;
				}
				set
				{
					_dostawaKraj = value;
				}
			}

			public string adrh_Kraj
			{
				get
				{
					return _adrhKraj;
				}
				set
				{
					_adrhKraj = value;
				}
			}

			public string adrh_Miejscowosc
			{
				get
				{
					return _adrhMiejscowosc;
				}
				set
				{
					_adrhMiejscowosc = value;
				}
			}

			public string DostawaMiejscowosc
			{
				get
				{
					return _dostawaMiejscowosc;
				}
				set
				{
					_dostawaMiejscowosc = value;
				}
			}

			public string adrh_NIP
			{
				get
				{
					return _adrhNip;
				}
				set
				{
					_adrhNip = value;
				}
			}

			public string DostawaNIP
			{
				get
				{
					return _dostawaNip;
				}
				set
				{
					_dostawaNip = value;
				}
			}

			public int? fp_Termin
			{
				get
				{
					return _fpTermin;
				}
				set
				{
					_fpTermin = value;
				}
			}

			public string fp_Nazwa
			{
				get
				{
					return _fpNazwa;
				}
				set
				{
					_fpNazwa = value;
				}
			}

			public string dok_Waluta
			{
				get
				{
					return _dokWaluta;
				}
				set
				{
					_dokWaluta = value;
				}
			}

			public decimal dok_CenyKurs
			{
				get
				{
					return _dokCenyKurs;
				}
				set
				{
					_dokCenyKurs = value;
				}
			}
		}
		public partial class Documents
		{
			/// <summary>
			/// Documents carries the same core fields as DocumentsSK, plus marketplace, flag,
			/// delivery-method, shop, warehouse and status data. Values are not shared or copied
			/// between a DocumentsSK and a Documents instance.
			/// </summary>
			private int _marketPlaceId;

			private int _flagaId;

			private string _sposobDostawy;

			/// <summary>
			/// Fields from here to _dokCenyKurs mirror the DocumentsSK fields by name and type, so
			/// a row can be filled with the same column set.
			/// </summary>
			private int _dokId;

			private string _dokNrPelny;

			private int _dokTyp;

			private string _dokDoDokNrPelny;

			private string _adrhNazwaPelna;

			private string _dostawaNazwa;

			private int? _dokTypEksport;

			private int? _dokDoDokId;

			private DateTime _dokDataWyst;

			private string _khEmail;

			private string _telefon;

			private int? _dokPlatnikId;

			private int? _dokPlatnikAdreshId;

			private int? _dokOdbiorcaId;

			private int? _dokOdbiorcaAdreshId;

			private DateTime _dokPlatTermin;

			private decimal _dokWartNetto;

			private decimal _dokWartVat;

			private decimal _dokWartBrutto;

			private string _adrhUlica;

			private string _dostawaUlica;

			private string _adrhKod;

			private string _dostawaKod;

			private string _dostawaKraj;

			private string _adrhKraj;

			private string _adrhMiejscowosc;

			private string _dostawaMiejscowosc;

			private string _adrhNip;

			private string _dostawaNip;

			private int? _fpTermin;

			private string _fpNazwa;

			private string _dokWaluta;

			private decimal _dokCenyKurs;

			/// <summary>
			/// Non-nullable, so this date defaults to DateTime.MinValue when unassigned, while
			/// _lastUpdate and _ekszData below default to null.
			/// </summary>
			private DateTime _data;

			private string _sk;

			private DateTime? _lastUpdate;

			/// <summary>
			/// Nullable long shop order id. IsInOneOrder reads it through ShopOrderId and treats
			/// null as not being in one order.
			/// </summary>
			private long? _shopOrderId;

			private string _shopOrderNumber;

			private string _shopOrderGuid;

			private int? _paymentId;

			/// <summary>
			/// Flag fields default to false, so an unassigned row reads as not exported and not
			/// completed.
			/// </summary>
			private bool _eksport;

			private string _khPole8;

			private string _khSymbol;

			private string _typTekst;

			private string _uwagi;

			private int _dokMagId;

			private string _magazyn;

			private string _toMagazyn;

			private string _magazynSku;

			private string _toMagazynSku;

			private bool _zrealizowano;

			private DateTime? _ekszData;

			/// <summary>
			/// Invoice, shop state and ERP order ids are nullable, so null marks a missing link
			/// rather than id 0.
			/// </summary>
			private long? _invoiceId;

			private string _numerZewnetrzny;

			private string _eOrder;

			private int? _shopState;

			private int? _erpOrderId;

			/// <summary>
			/// Documentation form. IsPrintable reads it through dok_FormaDokumentowania, but only
			/// when dok_Typ is 2 or 6.
			/// </summary>
			private int _dokFormaDokumentowania;

			private string _numerKsef;

			/// <summary>
			/// Marketplace and flag ids are plain ints with a default of 0. There is no separate
			/// "unset" state.
			/// </summary>
			public int MarketPlaceID
			{
				get
				{
					return _marketPlaceId;
				}
				set
				{
					_marketPlaceId = value;
				}
			}

			public int FlagaId
			{
				get
				{
					return _flagaId;
				}
				set
				{
					_flagaId = value;
				}
			}

			public string SposobDostawy
			{
				get
				{
					return _sposobDostawy;
				}
				set
				{
					_sposobDostawy = value;
				}
			}

			public int dok_Id
			{
				get
				{
					return _dokId;
				}
				set
				{
					_dokId = value;
				}
			}

			public string dok_NrPelny
			{
				get
				{
					return _dokNrPelny;
				}
				set
				{
					_dokNrPelny = value;
				}
			}

			/// <summary>
			/// IsPrintable compares this value with 2 and 6. Changing the value a row carries
			/// changes whether its documentation form is checked at all.
			/// </summary>
			public int dok_Typ
			{
				get
				{
					return _dokTyp;
				}
				set
				{
					_dokTyp = value;
				}
			}

			public string dok_DoDokNrPelny
			{
				get
				{
					return _dokDoDokNrPelny;
				}
				set
				{
					_dokDoDokNrPelny = value;
				}
			}

			public string adrh_NazwaPelna
			{
				get
				{
					return _adrhNazwaPelna;
				}
				set
				{
					_adrhNazwaPelna = value;
				}
			}

			public string DostawaNazwa
			{
				get
				{
					return _dostawaNazwa;
				}
				set
				{
					_dostawaNazwa = value;
				}
			}

			public int? dok_TypEksport
			{
				get
				{
					return _dokTypEksport;
				}
				set
				{
					_dokTypEksport = value;
				}
			}

			public int? dok_DoDokId
			{
				get
				{
					return _dokDoDokId;
				}
				set
				{
					_dokDoDokId = value;
				}
			}

			public DateTime dok_DataWyst
			{
				get
				{
					return _dokDataWyst;
				}
				set
				{
					_dokDataWyst = value;
				}
			}

			public string kh_Email
			{
				get
				{
					return _khEmail;
				}
				set
				{
					_khEmail = value;
				}
			}

			public string Telefon
			{
				get
				{
					return _telefon;
				}
				set
				{
					_telefon = value;
				}
			}

			public int? dok_PlatnikId
			{
				get
				{
					return _dokPlatnikId;
				}
				set
				{
					_dokPlatnikId = value;
				}
			}

			public int? dok_PlatnikAdreshId
			{
				get
				{
					return _dokPlatnikAdreshId;
				}
				set
				{
					_dokPlatnikAdreshId = value;
				}
			}

			public int? dok_OdbiorcaId
			{
				get
				{
					return _dokOdbiorcaId;
				}
				set
				{
					_dokOdbiorcaId = value;
				}
			}

			public int? dok_OdbiorcaAdreshId
			{
				get
				{
					return _dokOdbiorcaAdreshId;
				}
				set
				{
					_dokOdbiorcaAdreshId = value;
				}
			}

			public DateTime dok_PlatTermin
			{
				get
				{
					return _dokPlatTermin;
				}
				set
				{
					_dokPlatTermin = value;
				}
			}

			/// <summary>
			/// As in DocumentsSK, the net, VAT and gross values are set independently, and none is
			/// derived from the others.
			/// </summary>
			public decimal dok_WartNetto
			{
				get
				{
					return _dokWartNetto;
				}
				set
				{
					_dokWartNetto = value;
				}
			}

			public decimal dok_WartVat
			{
				get
				{
					return _dokWartVat;
				}
				set
				{
					_dokWartVat = value;
				}
			}

			public decimal dok_WartBrutto
			{
				get
				{
					return _dokWartBrutto;
				}
				set
				{
					_dokWartBrutto = value;
				}
			}

			public string adrh_Ulica
			{
				get
				{
					return _adrhUlica;
				}
				set
				{
					_adrhUlica = value;
				}
			}

			/// <summary>
			/// Delivery street is kept apart from adrh_Ulica. Reading one never returns the other,
			/// even when one of them is null.
			/// </summary>
			public string DostawaUlica
			{
				get
				{
					return _dostawaUlica;
				}
				set
				{
					_dostawaUlica = value;
				}
			}
		}
	}
}
