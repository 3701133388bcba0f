/*
 * Plain data holders nested in the form class, used to carry document headers, document lines,
 * delivery addresses, flags, shop numbers, extra fields, e-mail addresses and per-document report
 * rows. Every property only reads or writes its own backing field, with no validation, trimming,
 * conversion or change notification, so whatever a caller assigns is returned unchanged. Values
 * that belong together are never kept in step by this code. Nullable properties keep null apart
 * from zero or an empty value, while non-nullable ones read as their type default until assigned.
 * The only constructor that sets anything is the one on Documents.
 */
using System;
using System.ComponentModel;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.Subiekt
{
	public partial class s_faktury : RadForm
	{
		public partial class Documents
		{
			/// <summary>
			/// The adrh_ and Dostawa properties hold two separate sets of address values. Nothing
			/// copies one set into the other, so on a new instance where only adrh_Kraj was set,
			/// DostawaKraj still reads null.
			/// </summary>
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

			/// <summary>
			/// Being int?, fp_Termin keeps "not set" (null) apart from a stored 0.
			/// </summary>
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

			/// <summary>
			/// dok_CenyKurs reads 0 on a new instance, and the setter accepts any decimal,
			/// including zero or negative values, without a check.
			/// </summary>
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

			/// <summary>
			/// Data is non-nullable and reads default(DateTime) until assigned, whereas LastUpdate
			/// and eksz_Data use null to mean no value.
			/// </summary>
			public DateTime Data
			{
				get
				{
					return _data;
				}
				set
				{
					_data = value;
				}
			}

			public string SK
			{
				get
				{
					return _sk;
				}
				set
				{
					_sk = value;
				}
			}

			public DateTime? LastUpdate
			{
				get
				{
					return _lastUpdate;
				}
				set
				{
					_lastUpdate = value;
				}
			}

			/// <summary>
			/// ShopOrderId is long?, while PaymentId, ShopState and ErpOrderId are int?.
			/// Identifiers above int.MaxValue fit only in the long property.
			/// </summary>
			public long? ShopOrderId
			{
				get
				{
					return _shopOrderId;
				}
				set
				{
					_shopOrderId = value;
				}
			}

			public string ShopOrderNumber
			{
				get
				{
					return _shopOrderNumber;
				}
				set
				{
					_shopOrderNumber = value;
				}
			}

			public string ShopOrderGUID
			{
				get
				{
					return _shopOrderGuid;
				}
				set
				{
					_shopOrderGuid = value;
				}
			}

			public int? PaymentId
			{
				get
				{
					return _paymentId;
				}
				set
				{
					_paymentId = value;
				}
			}

			/// <summary>
			/// Eksport and Zrealizowano are plain bools that read false until set. Neither is
			/// derived from any other property here.
			/// </summary>
			public bool Eksport
			{
				get
				{
					return _eksport;
				}
				set
				{
					_eksport = value;
				}
			}

			public string kh_Pole8
			{
				get
				{
					return _khPole8;
				}
				set
				{
					_khPole8 = value;
				}
			}

			public string kh_Symbol
			{
				get
				{
					return _khSymbol;
				}
				set
				{
					_khSymbol = value;
				}
			}

			public string TypTekst
			{
				get
				{
					return _typTekst;
				}
				set
				{
					_typTekst = value;
				}
			}

			public string Uwagi
			{
				get
				{
					return _uwagi;
				}
				set
				{
					_uwagi = value;
				}
			}

			/// <summary>
			/// dok_MagId reads 0 until set. The Magazyn, ToMagazyn, MagazynSKU and ToMagazynSKU
			/// strings are stored on their own and are not looked up from it.
			/// </summary>
			public int dok_MagId
			{
				get
				{
					return _dokMagId;
				}
				set
				{
					_dokMagId = value;
				}
			}

			public string Magazyn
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

			public string ToMagazyn
			{
				get
				{
					return _toMagazyn;
				}
				set
				{
					_toMagazyn = value;
				}
			}

			public string MagazynSKU
			{
				get
				{
					return _magazynSku;
				}
				set
				{
					_magazynSku = value;
				}
			}

			public string ToMagazynSKU
			{
				get
				{
					return _toMagazynSku;
				}
				set
				{
					_toMagazynSku = value;
				}
			}

			public bool Zrealizowano
			{
				get
				{
					return _zrealizowano;
				}
				set
				{
					_zrealizowano = value;
				}
			}

			public DateTime? eksz_Data
			{
				get
				{
					return _ekszData;
				}
				set
				{
					_ekszData = value;
				}
			}

			/// <summary>
			/// InvoiceId is long? and stays null until a caller assigns it.
			/// </summary>
			public long? InvoiceId
			{
				get
				{
					return _invoiceId;
				}
				set
				{
					_invoiceId = value;
				}
			}

			public string NumerZewnetrzny
			{
				get
				{
					return _numerZewnetrzny;
				}
				set
				{
					_numerZewnetrzny = value;
				}
			}

			/// <summary>
			/// The constructor makes a new Documents return an empty string here rather than null.
			/// The setter still accepts null afterwards.
			/// </summary>
			public string eOrder
			{
				get
				{
					return _eOrder;
				}
				set
				{
					_eOrder = value;
				}
			}

			public int? ShopState
			{
				get
				{
					return _shopState;
				}
				set
				{
					_shopState = value;
				}
			}

			public int? ErpOrderId
			{
				get
				{
					return _erpOrderId;
				}
				set
				{
					_erpOrderId = value;
				}
			}

			/// <summary>
			/// dok_FormaDokumentowania is a non-nullable int, so an unassigned value reads 0 and
			/// cannot be told apart from an explicit 0.
			/// </summary>
			public int dok_FormaDokumentowania
			{
				get
				{
					return _dokFormaDokumentowania;
				}
				set
				{
					_dokFormaDokumentowania = value;
				}
			}

			public string NumerKSeF
			{
				get
				{
					return _numerKsef;
				}
				set
				{
					_numerKsef = value;
				}
			}

			/// <summary>
			/// Only _eOrder is initialised here. Every other field keeps its type default: null for
			/// strings and nullable types, 0 for numbers, false for bools.
			/// </summary>
			public Documents()
			{
				_eOrder = string.Empty;
			}
		}

		/// <summary>
		/// Pairs an SKU with a Name. Both are null until assigned, and neither is checked against
		/// the other.
		/// </summary>
		public class KosztyDostawy
		{
			private string _sku;

			private string _name;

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

			public KosztyDostawy()
			{
			}
		}

		/// <summary>
		/// Keeps a delivery address both as separate parts (Ulica, NrDomu, NrLokalu, Miejscowosc,
		/// KodPocztowy, Kraj) and as lines. No property builds LiniaCalosc from the parts or splits
		/// it back, so the two forms can disagree if only one is updated.
		/// </summary>
		public class MiejsceDostawy
		{
			private int _id;

			private string _nazwa;

			private string _linia1;

			private string _linia2;

			private string _linia3;

			private string _liniaCalosc;

			private string _ulica;

			private string _nrDomu;

			private string _nrLokalu;

			private string _kraj;

			private string _miejscowosc;

			private string _kodPocztowy;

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

			public string Nazwa
			{
				get
				{
					return _nazwa;
				}
				set
				{
					_nazwa = value;
				}
			}

			public string Linia1
			{
				get
				{
					return _linia1;
				}
				set
				{
					_linia1 = value;
				}
			}

			public string Linia2
			{
				get
				{
					return _linia2;
				}
				set
				{
					_linia2 = value;
				}
			}

			public string Linia3
			{
				get
				{
					return _linia3;
				}
				set
				{
					_linia3 = value;
				}
			}

			public string LiniaCalosc
			{
				get
				{
					return _liniaCalosc;
				}
				set
				{
					_liniaCalosc = value;
				}
			}

			public string Ulica
			{
				get
				{
					return _ulica;
				}
				set
				{
					_ulica = value;
				}
			}

			public string NrDomu
			{
				get
				{
					return _nrDomu;
				}
				set
				{
					_nrDomu = value;
				}
			}

			public string NrLokalu
			{
				get
				{
					return _nrLokalu;
				}
				set
				{
					_nrLokalu = value;
				}
			}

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

			public string Miejscowosc
			{
				get
				{
					return _miejscowosc;
				}
				set
				{
					_miejscowosc = value;
				}
			}

			public string KodPocztowy
			{
				get
				{
					return _kodPocztowy;
				}
				set
				{
					_kodPocztowy = value;
				}
			}

			/// <summary>
			/// DocumentId is an auto-property that reads 0 until set. It is separate from Id, so
			/// one instance can carry both its own identifier and the identifier of the document it
			/// belongs to.
			/// </summary>
			public int DocumentId { get; set; }

			public MiejsceDostawy()
			{
			}
		}

		/// <summary>
		/// An Id and Name pair. Id reads 0 and Name reads null until assigned.
		/// </summary>
		public class Flag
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

			public Flag()
			{
			}
		}

		/// <summary>
		/// Id is int? here, while Documents.ShopOrderId is long?. Number and GUID correspond in
		/// shape to ShopOrderNumber and ShopOrderGUID, but no conversion between the two types
		/// exists in this code.
		/// </summary>
		public class ShopNumber
		{
			private int? _id;

			private string _number;

			private string _guid;

			public int? Id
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

			public string Number
			{
				get
				{
					return _number;
				}
				set
				{
					_number = value;
				}
			}

			public string GUID
			{
				get
				{
					return _guid;
				}
				set
				{
					_guid = value;
				}
			}

			public ShopNumber()
			{
			}
		}

		/// <summary>
		/// One result row per processed document. The DisplayName attributes supply the labels that
		/// components reading DisplayNameAttribute, such as property grids and grid column
		/// generation, show instead of the property names. SendEmail, Send and Result are
		/// independent flags: Result is not computed from the other two.
		/// </summary>
		public class ReportInvoice
		{
			private int _id;

			private bool _sendEmail;

			private bool _send;

			private bool _result;

			private string _numer;

			private string _kontrahent;

			private string _komunikat;

			/// <summary>
			/// The label matches the property name, so changing it alters only what is displayed,
			/// not what binding code looks up.
			/// </summary>
			[DisplayName("Id")]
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

			[DisplayName("Wysyłka e-mail")]
			public bool SendEmail
			{
				get
				{
					return _sendEmail;
				}
				set
				{
					_sendEmail = value;
				}
			}

			[DisplayName("Wysyłanie do sklepu")]
			public bool Send
			{
				get
				{
					return _send;
				}
				set
				{
					_send = value;
				}
			}

			[DisplayName("Powodzenie")]
			public bool Result
			{
				get
				{
					return _result;
				}
				set
				{
					_result = value;
				}
			}

			[DisplayName("Numer dokumentu")]
			public string Numer
			{
				get
				{
					return _numer;
				}
				set
				{
					_numer = value;
				}
			}

			[DisplayName("Kontrahent")]
			public string Kontrahent
			{
				get
				{
					return _kontrahent;
				}
				set
				{
					_kontrahent = value;
				}
			}

			/// <summary>
			/// Komunikat is a free-text string that stays null unless a caller assigns a message.
			/// </summary>
			[DisplayName("Komunikat")]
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

			public ReportInvoice()
			{
			}
		}

		/// <summary>
		/// Groups three strings, Prefiks, FieldID and Kolumna. All three are null until set, and
		/// none is derived from the others.
		/// </summary>
		public class Field
		{
			private string _prefiks;

			private string _fieldId;

			private string _kolumna;

			public string Prefiks
			{
				get
				{
					return _prefiks;
				}
				set
				{
					_prefiks = value;
				}
			}

			public string FieldID
			{
				get
				{
					return _fieldId;
				}
				set
				{
					_fieldId = value;
				}
			}

			public string Kolumna
			{
				get
				{
					return _kolumna;
				}
				set
				{
					_kolumna = value;
				}
			}

			public Field()
			{
			}
		}

		/// <summary>
		/// Pairs an OrderID with a pole/wartosc string pair. Nothing stops several instances from
		/// sharing the same OrderID and pole.
		/// </summary>
		public class AdditionalField
		{
			private int _orderId;

			private string _pole;

			private string _wartosc;

			public int OrderID
			{
				get
				{
					return _orderId;
				}
				set
				{
					_orderId = value;
				}
			}

			public string pole
			{
				get
				{
					return _pole;
				}
				set
				{
					_pole = value;
				}
			}

			public string wartosc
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

			public AdditionalField()
			{
			}
		}

		/// <summary>
		/// Kontrahent is int?, so an e-mail entry can exist with no counterpart id (null).
		/// DocumentId is a plain int that reads 0 until set, and several instances may share one
		/// DocumentId.
		/// </summary>
		public class MultipleEmail
		{
			private int? _kontrahent;

			private string _email;

			public int? Kontrahent
			{
				get
				{
					return _kontrahent;
				}
				set
				{
					_kontrahent = value;
				}
			}

			public string Email
			{
				get
				{
					return _email;
				}
				set
				{
					_email = value;
				}
			}

			public int DocumentId { get; set; }

			public MultipleEmail()
			{
			}
		}

		/// <summary>
		/// One document line. Prices, values and VAT are stored exactly as assigned and never
		/// recomputed. For example, on a new instance, setting ob_CenaNetto to 10 and ob_Ilosc to 3
		/// leaves ob_WartNetto at 0 until it is assigned separately.
		/// </summary>
		public class faktury_linie
		{
			private int _dokId;

			private int _obDokHanLp;

			private string _twSymbol;

			private string _model;

			private string _lokalizacja;

			/// <summary>
			/// Because ob_Ilosc is decimal, fractional quantities such as 2.5 are kept exactly,
			/// without floating-point rounding.
			/// </summary>
			private decimal _obIlosc;

			private decimal _obCenaMag;

			private decimal _obCenaNetto;

			private decimal _obCenaBrutto;

			private decimal _obWartNetto;

			private decimal _obWartBrutto;

			private decimal _obWartVat;

			/// <summary>
			/// ob_VatProc is stored on its own and is not used to work out ob_WartVat from
			/// ob_WartNetto or ob_WartBrutto.
			/// </summary>
			private decimal _obVatProc;

			private decimal _obRabat;

			private decimal _obCenaWaluta;

			private int _dokCenyTyp;

			private string _twNazwa;

			private string _obJm;

			private string _twPole8;

			/// <summary>
			/// Masa is nullable, so a line with no weight reads null rather than 0.
			/// </summary>
			private decimal? _masa;

			private string _ean;

			private string _obOpis;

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

			public int ob_DokHanLp
			{
				get
				{
					return _obDokHanLp;
				}
				set
				{
					_obDokHanLp = value;
				}
			}

			public string tw_Symbol
			{
				get
				{
					return _twSymbol;
				}
				set
				{
					_twSymbol = value;
				}
			}

			public string Model
			{
				get
				{
					return _model;
				}
				set
				{
					_model = value;
				}
			}

			public string Lokalizacja
			{
				get
				{
					return _lokalizacja;
				}
				set
				{
					_lokalizacja = value;
				}
			}

			public decimal ob_Ilosc
			{
				get
				{
					return _obIlosc;
				}
				set
				{
					_obIlosc = value;
				}
			}

			public decimal ob_CenaMag
			{
				get
				{
					return _obCenaMag;
				}
				set
				{
					_obCenaMag = value;
				}
			}

			public decimal ob_CenaNetto
			{
				get
				{
					return _obCenaNetto;
				}
				set
				{
					_obCenaNetto = value;
				}
			}

			public decimal ob_CenaBrutto
			{
				get
				{
					return _obCenaBrutto;
				}
				set
				{
					_obCenaBrutto = value;
				}
			}

			public decimal ob_WartNetto
			{
				get
				{
					return _obWartNetto;
				}
				set
				{
					_obWartNetto = value;
				}
			}

			public decimal ob_WartBrutto
			{
				get
				{
					return _obWartBrutto;
				}
				set
				{
					_obWartBrutto = value;
				}
			}

			public decimal ob_WartVat
			{
				get
				{
					return _obWartVat;
				}
				set
				{
					_obWartVat = value;
				}
			}

			public decimal ob_VatProc
			{
				get
				{
					return _obVatProc;
				}
				set
				{
					_obVatProc = value;
				}
			}

			public decimal ob_Rabat
			{
				get
				{
					return _obRabat;
				}
				set
				{
					_obRabat = value;
				}
			}

			public decimal ob_CenaWaluta
			{
				get
				{
					return _obCenaWaluta;
				}
				set
				{
					_obCenaWaluta = value;
				}
			}

			public int dok_CenyTyp
			{
				get
				{
					return _dokCenyTyp;
				}
				set
				{
					_dokCenyTyp = value;
				}
			}

			public string tw_Nazwa
			{
				get
				{
					return _twNazwa;
				}
				set
				{
					_twNazwa = value;
				}
			}

			public string ob_Jm
			{
				get
				{
					return _obJm;
				}
				set
				{
					_obJm = value;
				}
			}

			public string tw_Pole8
			{
				get
				{
					return _twPole8;
				}
				set
				{
					_twPole8 = value;
				}
			}

			public decimal? Masa
			{
				get
				{
					return _masa;
				}
				set
				{
					_masa = value;
				}
			}

			public string EAN
			{
				get
				{
					return _ean;
				}
				set
				{
					_ean = value;
				}
			}

			public string ob_Opis
			{
				get
				{
					return _obOpis;
				}
				set
				{
					_obOpis = value;
				}
			}

			/// <summary>
			/// SklepId is a long auto-property that reads 0 until set. Being non-nullable, an
			/// unassigned value cannot be told apart from an explicit 0.
			/// </summary>
			public long SklepId { get; set; }

			public faktury_linie()
			{
			}
		}
	}
}
