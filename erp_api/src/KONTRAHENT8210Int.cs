#pragma warning disable 1591

namespace erp_api
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.ComponentModel;
	
	
	/// <summary>
	/// Tabela zawierająca dane o kontrahentach.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.KONTRAHENT")]
	public class KONTRAHENT8210Int : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One args instance is created for the type and handed to every PropertyChanging
		/// notification, so raising it allocates nothing. Because it is shared it carries no
		/// particular property name, and a listener that needs to know which member changed has to
		/// wait for PropertyChanged.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		
		/// <summary>
		/// Backing field for the primary key. LINQ to SQL writes it directly from the reader
		/// through Storage, and on a freshly constructed object it holds 0 until assigned.
		/// </summary>
		private decimal _ID_KONTRAHENTA;
		
		private System.Nullable<decimal> _ID_GRUPY;
		
		private System.Nullable<decimal> _ID_FIRMY;
		
		private System.Nullable<decimal> _ID_TABELI_ODSETEK;
		
		private System.Nullable<decimal> _ID_RACHUNKU;
		
		private System.Nullable<decimal> _ID_KLASYFIKACJI;
		
		private string _NAZWA;
		
		private string _SYM_KRAJU;
		
		private System.Nullable<decimal> _ID_PLATNIKA;
		
		private string _WOJEWODZTWO;
		
		private string _NAZWA_PELNA;
		
		private System.Nullable<byte> _ODBIORCA;
		
		private System.Nullable<byte> _DOSTAWCA;
		
		private string _NIP;
		
		private string _REGON;
		
		private System.Nullable<byte> _PLATNIK_VAT;
		
		private System.Nullable<decimal> _LIMIT_KUPIECKI;
		
		private string _FORMA_PLATNOSCI;
		
		private System.Nullable<int> _TERMIN_NALEZNOSCI;
		
		private System.Nullable<int> _TERMIN_ZOBOWIAZAN;
		
		private System.Nullable<short> _PRIORYTET;
		
		private string _KOD_KRESKOWY;
		
		private System.Nullable<byte> _DRUKUJ_OSTRZEZENIE;
		
		private System.Nullable<byte> _POKAZUJ_OSTRZEZENIE;
		
		private string _OSTRZEZENIE;
		
		private string _UWAGI;
		
		private System.Nullable<int> _KOD_KONTRAHENTA;
		
		private string _KOD_POCZTOWY;
		
		private string _MIEJSCOWOSC;
		
		private string _ULICA_LOKAL;
		
		private string _ADRES_WWW;
		
		private System.Nullable<decimal> _SEMAFOR;
		
		private System.Nullable<byte> _FLAGA_STANU;
		
		private string _NIPL;
		
		private string _DOS_KOD;
		
		private System.Nullable<byte> _ZGODA_NA_PRZETWARZANIE;
		
		private string _KTO_WPISAL;
		
		private string _KTO_POPRAWIL;
		
		private System.Nullable<decimal> _DOMYSLNY_RABAT;
		
		private string _ADRES_EMAIL;
		
		private System.Nullable<decimal> _ID_HANDLOWCA;
		
		private string _WYROZNIK;
		
		private string _POLE1;
		
		private string _POLE2;
		
		private string _POLE3;
		
		private string _POLE4;
		
		private string _POLE5;
		
		private string _POLE6;
		
		private string _POLE7;
		
		private string _POLE8;
		
		private string _POLE9;
		
		private string _POLE10;
		
		private System.Nullable<byte> _KontrahentUE;
		
		private string _KLUCZ;
		
		/// <summary>
		/// Non-nullable byte, so a new instance holds 0 here, and that 0 is what an insert sends
		/// unless the property is set.
		/// </summary>
		private byte _UTWORZONY_W_SYSTEMIE_ZEWNETRZNYM;
		
		private System.Nullable<decimal> _ID_KONTRAHENTA_JST;
		
		private string _SYM_KRAJU_KOR;
		
		private string _KOD_POCZTOWY_KOR;
		
		private string _MIEJSCOWOSC_KOR;
		
		private string _ULICA_LOKAL_KOR;
		
		private string _WOJEWODZTWO_KOR;
		
		private string _PESEL;
		
		private string _DOKUMENT_TOZSAMOSCI_NAZWA;
		
		private string _DOKUMENT_TOZSAMOSCI_NUMER;
		
		private string _DOKUMENT_WYDANY_PRZEZ;
		
		private System.Nullable<int> _DOKUMENT_DATA_WYDANIA;
		
		private string _RAKS_KOD_KONTRAHENTA;
		
		private System.Nullable<byte> _BLOKOWANIE;
		
		private System.Nullable<decimal> _KP_ID_Zdarzenia;
		
		private System.Nullable<byte> _Incydentalny;
		
		private System.Nullable<byte> _ZABLOKOWANY;
		
		private System.Nullable<byte> _AUTOFISKALIZACJA;
		
		private System.Nullable<byte> _ZBIORCZE_PLATNOSCI;
		
		private System.Nullable<int> _LOJAL_PKT;
		
		private System.Nullable<decimal> _LOJAL_WARTOSC;
		
		private System.Nullable<byte> _MP;
		
		private System.Nullable<byte> _PODLEGA_PROMOCJI;
		
		private System.Nullable<byte> _WEWNETRZNY;
		
		private System.Nullable<byte> _OPERATOR_PLATNOSCI;
		
		private System.Nullable<byte> _ZGODA_NA_FAKTURY_ELEKTRONICZNE;
		
		private System.Nullable<decimal> _ID_FORMY_DOSTAWY_DOM;
		
		private System.Nullable<decimal> _ID_MIEJSCA_DOSTAWY_DOM;
		
		private System.Nullable<decimal> _ID_ETYKIETY;
		
		/// <summary>
		/// Starts as null on a new instance even though the mapped column is NOT NULL, so callers
		/// must assign a string before the object is inserted.
		/// </summary>
		private string _NR_AKCYZOWY;
		
		/// <summary>
		/// Like the other non-nullable byte field, this defaults to 0 and is written as 0 by an
		/// insert unless changed.
		/// </summary>
		private byte _AKCYZA_ZWOLNIONY;
		
		private string _DOM_SYM_WAL;
		
		private System.Nullable<byte> _VAT_CZYNNY;
		
		private string _TELEFON_FIRMOWY;
		
		private System.Nullable<byte> _KTORY_MAIL_DO_RAPORTOW;
		
		private System.Nullable<byte> _DOSTEPNY_W_B2B;
		
		private string _POWIAT;
		
		private string _POWIAT_KOR;
		
		private string _ID_ALLEGRO;
		
		private string _LOGIN_ALLEGRO;
		
		private System.Nullable<byte> _PRG_LOJAL;
		
		private System.Nullable<decimal> _PRG_LOJAL_KWOTA;
		
		private System.Nullable<int> _DNI_PO_TERMINIE;
		
		/// <summary>
		/// Leaves every field at its CLR default: 0 for the key and the two non-nullable bytes, and
		/// null for all strings and nullable numbers. Nothing here registers the object with a
		/// DataContext.
		/// </summary>
		public KONTRAHENT8210Int()
		{
		}
		
		/// <summary>
		/// LINQ to SQL keys its identity cache on this member and uses it in the WHERE clause of
		/// updates and deletes, so it should hold the row's real key before the object is attached
		/// or inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_KONTRAHENTA", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public decimal ID_KONTRAHENTA
		{
			// Getters return the field without raising any event, so reading a property never
			// marks the object as changed.
			get
			{
				return this._ID_KONTRAHENTA;
			}
			set
			{
				// Decimal equality ignores trailing zeros, so assigning 5.00m over a stored 5m
				// counts as no change: no events fire and the stored value keeps its old scale.
				if ((this._ID_KONTRAHENTA != value))
				{
					// Raised before the assignment so a tracking DataContext can copy the
					// still-unchanged values as the row's original state. Raising it afterwards
					// would record the new value as original, and the UPDATE would miss this
					// column.
					this.SendPropertyChanging();
					this._ID_KONTRAHENTA = value;
					// Raised after the assignment, so a handler that reads ID_KONTRAHENTA back
					// sees the new value. The string must match the property name exactly for
					// bindings to react.
					this.SendPropertyChanged("ID_KONTRAHENTA");
				}
			}
		}
		
		/// <summary>
		/// Nullable decimal mapped to Decimal(18,0). The column keeps no fraction digits, so only
		/// whole numbers of up to 18 digits round-trip unchanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_GRUPY", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_GRUPY
		{
			get
			{
				return this._ID_GRUPY;
			}
			set
			{
				// Lifted comparison on Nullable<decimal>: null over null is equal and skips the
				// events, 7 over null or null over 7 differs and raises them, and 7.0 over 7 is
				// equal.
				if ((this._ID_GRUPY != value))
				{
					this.SendPropertyChanging();
					this._ID_GRUPY = value;
					this.SendPropertyChanged("ID_GRUPY");
				}
			}
		}
		
		/// <summary>
		/// Same Decimal(18,0) mapping and null handling as ID_GRUPY; the setter does not check that
		/// the number matches a row anywhere else.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_FIRMY", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_FIRMY
		{
			get
			{
				return this._ID_FIRMY;
			}
			set
			{
				if ((this._ID_FIRMY != value))
				{
					this.SendPropertyChanging();
					this._ID_FIRMY = value;
					this.SendPropertyChanged("ID_FIRMY");
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(18,0) column. Assigning null writes NULL on the next submit, which is a
		/// different stored state from assigning 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_TABELI_ODSETEK", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_TABELI_ODSETEK
		{
			get
			{
				return this._ID_TABELI_ODSETEK;
			}
			set
			{
				if ((this._ID_TABELI_ODSETEK != value))
				{
					this.SendPropertyChanging();
					this._ID_TABELI_ODSETEK = value;
					this.SendPropertyChanged("ID_TABELI_ODSETEK");
				}
			}
		}
		
		/// <summary>
		/// Another Decimal(18,0) column. Because the setter compares values first, assigning the
		/// same number twice raises change events at most once.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_RACHUNKU", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_RACHUNKU
		{
			get
			{
				return this._ID_RACHUNKU;
			}
			set
			{
				if ((this._ID_RACHUNKU != value))
				{
					this.SendPropertyChanging();
					this._ID_RACHUNKU = value;
					this.SendPropertyChanged("ID_RACHUNKU");
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(18,0) column that holds null on new instances until it is set or
		/// loaded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_KLASYFIKACJI", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_KLASYFIKACJI
		{
			get
			{
				return this._ID_KLASYFIKACJI;
			}
			set
			{
				if ((this._ID_KLASYFIKACJI != value))
				{
					this.SendPropertyChanging();
					this._ID_KLASYFIKACJI = value;
					this.SendPropertyChanged("ID_KLASYFIKACJI");
				}
			}
		}
		
		/// <summary>
		/// VarChar(50). The setter accepts strings of any length, so a value longer than 50
		/// characters only meets the column limit when the database receives it on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAZWA", DbType="VarChar(50)")]
		public string NAZWA
		{
			get
			{
				return this._NAZWA;
			}
			set
			{
				// String != compares contents ordinally, so assigning an equal string held in a
				// different instance raises no events. "Abc" over "abc", or "" over null, counts
				// as a change.
				if ((this._NAZWA != value))
				{
					this.SendPropertyChanging();
					this._NAZWA = value;
					this.SendPropertyChanged("NAZWA");
				}
			}
		}
		
		/// <summary>
		/// VarChar(3) column. A four-character string passes the setter but exceeds the column
		/// width when submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SYM_KRAJU", DbType="VarChar(3)")]
		public string SYM_KRAJU
		{
			get
			{
				return this._SYM_KRAJU;
			}
			set
			{
				if ((this._SYM_KRAJU != value))
				{
					this.SendPropertyChanging();
					this._SYM_KRAJU = value;
					this.SendPropertyChanged("SYM_KRAJU");
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(18,0) column with the standard compare, notify, store setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_PLATNIKA", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_PLATNIKA
		{
			get
			{
				return this._ID_PLATNIKA;
			}
			set
			{
				if ((this._ID_PLATNIKA != value))
				{
					this.SendPropertyChanging();
					this._ID_PLATNIKA = value;
					this.SendPropertyChanged("ID_PLATNIKA");
				}
			}
		}
		
		/// <summary>
		/// VarChar(30) column. Null and the empty string are kept distinct here and reach the
		/// database as NULL and '' respectively.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WOJEWODZTWO", DbType="VarChar(30)")]
		public string WOJEWODZTWO
		{
			get
			{
				return this._WOJEWODZTWO;
			}
			set
			{
				if ((this._WOJEWODZTWO != value))
				{
					this.SendPropertyChanging();
					this._WOJEWODZTWO = value;
					this.SendPropertyChanged("WOJEWODZTWO");
				}
			}
		}
		
		/// <summary>
		/// VarChar(200). The setter does no trimming, so leading or trailing spaces are stored as
		/// given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAZWA_PELNA", DbType="VarChar(200)")]
		public string NAZWA_PELNA
		{
			get
			{
				return this._NAZWA_PELNA;
			}
			set
			{
				if ((this._NAZWA_PELNA != value))
				{
					this.SendPropertyChanging();
					this._NAZWA_PELNA = value;
					this.SendPropertyChanged("NAZWA_PELNA");
				}
			}
		}
		
		/// <summary>
		/// TinyInt maps to byte, so the column takes 0 through 255, and any value in that range
		/// passes the setter; no narrower set of codes is enforced here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ODBIORCA", DbType="TinyInt")]
		public System.Nullable<byte> ODBIORCA
		{
			get
			{
				return this._ODBIORCA;
			}
			set
			{
				if ((this._ODBIORCA != value))
				{
					this.SendPropertyChanging();
					this._ODBIORCA = value;
					this.SendPropertyChanged("ODBIORCA");
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt. Null is distinct from 0, and switching between them fires both
		/// notifications.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOSTAWCA", DbType="TinyInt")]
		public System.Nullable<byte> DOSTAWCA
		{
			get
			{
				return this._DOSTAWCA;
			}
			set
			{
				if ((this._DOSTAWCA != value))
				{
					this.SendPropertyChanging();
					this._DOSTAWCA = value;
					this.SendPropertyChanged("DOSTAWCA");
				}
			}
		}
		
		/// <summary>
		/// VarChar(30); the setter stores the string exactly as passed, with no format check or
		/// normalisation.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NIP", DbType="VarChar(30)")]
		public string NIP
		{
			get
			{
				return this._NIP;
			}
			set
			{
				if ((this._NIP != value))
				{
					this.SendPropertyChanging();
					this._NIP = value;
					this.SendPropertyChanged("NIP");
				}
			}
		}
		
		/// <summary>
		/// VarChar(20) column, stored verbatim by the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_REGON", DbType="VarChar(20)")]
		public string REGON
		{
			get
			{
				return this._REGON;
			}
			set
			{
				if ((this._REGON != value))
				{
					this.SendPropertyChanging();
					this._REGON = value;
					this.SendPropertyChanged("REGON");
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt column with the same 0 to 255 range as the other byte columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PLATNIK_VAT", DbType="TinyInt")]
		public System.Nullable<byte> PLATNIK_VAT
		{
			get
			{
				return this._PLATNIK_VAT;
			}
			set
			{
				if ((this._PLATNIK_VAT != value))
				{
					this.SendPropertyChanging();
					this._PLATNIK_VAT = value;
					this.SendPropertyChanged("PLATNIK_VAT");
				}
			}
		}
		
		/// <summary>
		/// Decimal(14,4) holds at most 10 digits before the point and 4 after, so 1234567890.1234
		/// fits while 12345678901 does not. The setter checks neither limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LIMIT_KUPIECKI", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> LIMIT_KUPIECKI
		{
			get
			{
				return this._LIMIT_KUPIECKI;
			}
			set
			{
				if ((this._LIMIT_KUPIECKI != value))
				{
					this.SendPropertyChanging();
					this._LIMIT_KUPIECKI = value;
					this.SendPropertyChanged("LIMIT_KUPIECKI");
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) text column rather than a numeric id, so the setter compares strings here,
		/// not numbers.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FORMA_PLATNOSCI", DbType="VarChar(50)")]
		public string FORMA_PLATNOSCI
		{
			get
			{
				return this._FORMA_PLATNOSCI;
			}
			set
			{
				if ((this._FORMA_PLATNOSCI != value))
				{
					this.SendPropertyChanging();
					this._FORMA_PLATNOSCI = value;
					this.SendPropertyChanged("FORMA_PLATNOSCI");
				}
			}
		}
		
		/// <summary>
		/// Int column mapped to Nullable&lt;int&gt;; any 32-bit value, negative ones included,
		/// passes the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TERMIN_NALEZNOSCI", DbType="Int")]
		public System.Nullable<int> TERMIN_NALEZNOSCI
		{
			get
			{
				return this._TERMIN_NALEZNOSCI;
			}
			set
			{
				if ((this._TERMIN_NALEZNOSCI != value))
				{
					this.SendPropertyChanging();
					this._TERMIN_NALEZNOSCI = value;
					this.SendPropertyChanged("TERMIN_NALEZNOSCI");
				}
			}
		}
		
		/// <summary>
		/// Same nullable Int mapping as TERMIN_NALEZNOSCI. The two are independent, and changing
		/// one raises no event for the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TERMIN_ZOBOWIAZAN", DbType="Int")]
		public System.Nullable<int> TERMIN_ZOBOWIAZAN
		{
			get
			{
				return this._TERMIN_ZOBOWIAZAN;
			}
			set
			{
				if ((this._TERMIN_ZOBOWIAZAN != value))
				{
					this.SendPropertyChanging();
					this._TERMIN_ZOBOWIAZAN = value;
					this.SendPropertyChanged("TERMIN_ZOBOWIAZAN");
				}
			}
		}
		
		/// <summary>
		/// SmallInt maps to short, so values run from -32768 to 32767. Wider numbers must be
		/// narrowed by the caller before they can be assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRIORYTET", DbType="SmallInt")]
		public System.Nullable<short> PRIORYTET
		{
			get
			{
				return this._PRIORYTET;
			}
			set
			{
				if ((this._PRIORYTET != value))
				{
					this.SendPropertyChanging();
					this._PRIORYTET = value;
					this.SendPropertyChanged("PRIORYTET");
				}
			}
		}
		
		/// <summary>
		/// VarChar(20) column; the setter validates neither characters nor length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KOD_KRESKOWY", DbType="VarChar(20)")]
		public string KOD_KRESKOWY
		{
			get
			{
				return this._KOD_KRESKOWY;
			}
			set
			{
				if ((this._KOD_KRESKOWY != value))
				{
					this.SendPropertyChanging();
					this._KOD_KRESKOWY = value;
					this.SendPropertyChanged("KOD_KRESKOWY");
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DRUKUJ_OSTRZEZENIE", DbType="TinyInt")]
		public System.Nullable<byte> DRUKUJ_OSTRZEZENIE
		{
			get
			{
				return this._DRUKUJ_OSTRZEZENIE;
			}
			set
			{
				if ((this._DRUKUJ_OSTRZEZENIE != value))
				{
					this.SendPropertyChanging();
					this._DRUKUJ_OSTRZEZENIE = value;
					this.SendPropertyChanged("DRUKUJ_OSTRZEZENIE");
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt column, independent of DRUKUJ_OSTRZEZENIE; setting one does not update
		/// the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POKAZUJ_OSTRZEZENIE", DbType="TinyInt")]
		public System.Nullable<byte> POKAZUJ_OSTRZEZENIE
		{
			get
			{
				return this._POKAZUJ_OSTRZEZENIE;
			}
			set
			{
				if ((this._POKAZUJ_OSTRZEZENIE != value))
				{
					this.SendPropertyChanging();
					this._POKAZUJ_OSTRZEZENIE = value;
					this.SendPropertyChanged("POKAZUJ_OSTRZEZENIE");
				}
			}
		}
		
		/// <summary>
		/// VarChar(500), one of the two widest text columns here. Long strings are compared
		/// character by character on each set before the setter decides whether to notify.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OSTRZEZENIE", DbType="VarChar(500)")]
		public string OSTRZEZENIE
		{
			get
			{
				return this._OSTRZEZENIE;
			}
			set
			{
				if ((this._OSTRZEZENIE != value))
				{
					this.SendPropertyChanging();
					this._OSTRZEZENIE = value;
					this.SendPropertyChanged("OSTRZEZENIE");
				}
			}
		}
		
		/// <summary>
		/// VarChar(500), with the same width and setter behaviour as OSTRZEZENIE.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UWAGI", DbType="VarChar(500)")]
		public string UWAGI
		{
			get
			{
				return this._UWAGI;
			}
			set
			{
				if ((this._UWAGI != value))
				{
					this.SendPropertyChanging();
					this._UWAGI = value;
					this.SendPropertyChanged("UWAGI");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int column, separate from the Decimal(18,0) primary key; nothing here keeps the
		/// two in step.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KOD_KONTRAHENTA", DbType="Int")]
		public System.Nullable<int> KOD_KONTRAHENTA
		{
			get
			{
				return this._KOD_KONTRAHENTA;
			}
			set
			{
				if ((this._KOD_KONTRAHENTA != value))
				{
					this.SendPropertyChanging();
					this._KOD_KONTRAHENTA = value;
					this.SendPropertyChanged("KOD_KONTRAHENTA");
				}
			}
		}
		
		/// <summary>
		/// VarChar(20) column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KOD_POCZTOWY", DbType="VarChar(20)")]
		public string KOD_POCZTOWY
		{
			get
			{
				return this._KOD_POCZTOWY;
			}
			set
			{
				if ((this._KOD_POCZTOWY != value))
				{
					this.SendPropertyChanging();
					this._KOD_POCZTOWY = value;
					this.SendPropertyChanged("KOD_POCZTOWY");
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) column. The _KOR properties further down map separate columns with the same
		/// types and widths as their counterparts here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MIEJSCOWOSC", DbType="VarChar(50)")]
		public string MIEJSCOWOSC
		{
			get
			{
				return this._MIEJSCOWOSC;
			}
			set
			{
				if ((this._MIEJSCOWOSC != value))
				{
					this.SendPropertyChanging();
					this._MIEJSCOWOSC = value;
					this.SendPropertyChanged("MIEJSCOWOSC");
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ULICA_LOKAL", DbType="VarChar(50)")]
		public string ULICA_LOKAL
		{
			get
			{
				return this._ULICA_LOKAL;
			}
			set
			{
				if ((this._ULICA_LOKAL != value))
				{
					this.SendPropertyChanging();
					this._ULICA_LOKAL = value;
					this.SendPropertyChanged("ULICA_LOKAL");
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) column, stored as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADRES_WWW", DbType="VarChar(50)")]
		public string ADRES_WWW
		{
			get
			{
				return this._ADRES_WWW;
			}
			set
			{
				if ((this._ADRES_WWW != value))
				{
					this.SendPropertyChanging();
					this._ADRES_WWW = value;
					this.SendPropertyChanged("ADRES_WWW");
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(18,0) column. The setter treats it like any other value and does no
		/// locking or incrementing of its own.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SEMAFOR", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> SEMAFOR
		{
			get
			{
				return this._SEMAFOR;
			}
			set
			{
				if ((this._SEMAFOR != value))
				{
					this.SendPropertyChanging();
					this._SEMAFOR = value;
					this.SendPropertyChanged("SEMAFOR");
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FLAGA_STANU", DbType="TinyInt")]
		public System.Nullable<byte> FLAGA_STANU
		{
			get
			{
				return this._FLAGA_STANU;
			}
			set
			{
				if ((this._FLAGA_STANU != value))
				{
					this.SendPropertyChanging();
					this._FLAGA_STANU = value;
					this.SendPropertyChanged("FLAGA_STANU");
				}
			}
		}
		
		/// <summary>
		/// VarChar(30) column, mapped separately from NIP; nothing here derives one from the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NIPL", DbType="VarChar(30)")]
		public string NIPL
		{
			get
			{
				return this._NIPL;
			}
			set
			{
				if ((this._NIPL != value))
				{
					this.SendPropertyChanging();
					this._NIPL = value;
					this.SendPropertyChanged("NIPL");
				}
			}
		}
		
		/// <summary>
		/// VarChar(5) column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOS_KOD", DbType="VarChar(5)")]
		public string DOS_KOD
		{
			get
			{
				return this._DOS_KOD;
			}
			set
			{
				if ((this._DOS_KOD != value))
				{
					this.SendPropertyChanging();
					this._DOS_KOD = value;
					this.SendPropertyChanged("DOS_KOD");
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt column. As far as the setter is concerned, null, 0 and 1 are three
		/// distinct stored states.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZGODA_NA_PRZETWARZANIE", DbType="TinyInt")]
		public System.Nullable<byte> ZGODA_NA_PRZETWARZANIE
		{
			get
			{
				return this._ZGODA_NA_PRZETWARZANIE;
			}
			set
			{
				if ((this._ZGODA_NA_PRZETWARZANIE != value))
				{
					this.SendPropertyChanging();
					this._ZGODA_NA_PRZETWARZANIE = value;
					this.SendPropertyChanged("ZGODA_NA_PRZETWARZANIE");
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) column. The setter does not fill it in automatically, so it changes only
		/// when a caller assigns it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KTO_WPISAL", DbType="VarChar(50)")]
		public string KTO_WPISAL
		{
			get
			{
				return this._KTO_WPISAL;
			}
			set
			{
				if ((this._KTO_WPISAL != value))
				{
					this.SendPropertyChanging();
					this._KTO_WPISAL = value;
					this.SendPropertyChanged("KTO_WPISAL");
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) column, set only by explicit assignment, like KTO_WPISAL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KTO_POPRAWIL", DbType="VarChar(50)")]
		public string KTO_POPRAWIL
		{
			get
			{
				return this._KTO_POPRAWIL;
			}
			set
			{
				if ((this._KTO_POPRAWIL != value))
				{
					this.SendPropertyChanging();
					this._KTO_POPRAWIL = value;
					this.SendPropertyChanged("KTO_POPRAWIL");
				}
			}
		}
		
		/// <summary>
		/// Decimal(6,2) holds at most 4 digits before the point and 2 after. So 9999.99 is the
		/// largest value the column holds, and 12.345 carries one fraction digit too many.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOMYSLNY_RABAT", DbType="Decimal(6,2)")]
		public System.Nullable<decimal> DOMYSLNY_RABAT
		{
			get
			{
				return this._DOMYSLNY_RABAT;
			}
			set
			{
				if ((this._DOMYSLNY_RABAT != value))
				{
					this.SendPropertyChanging();
					this._DOMYSLNY_RABAT = value;
					this.SendPropertyChanged("DOMYSLNY_RABAT");
				}
			}
		}
		
		/// <summary>
		/// VarChar(255), the widest of the shorter text columns; no address format is checked.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADRES_EMAIL", DbType="VarChar(255)")]
		public string ADRES_EMAIL
		{
			get
			{
				return this._ADRES_EMAIL;
			}
			set
			{
				if ((this._ADRES_EMAIL != value))
				{
					this.SendPropertyChanging();
					this._ADRES_EMAIL = value;
					this.SendPropertyChanged("ADRES_EMAIL");
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(18,0) column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_HANDLOWCA", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_HANDLOWCA
		{
			get
			{
				return this._ID_HANDLOWCA;
			}
			set
			{
				if ((this._ID_HANDLOWCA != value))
				{
					this.SendPropertyChanging();
					this._ID_HANDLOWCA = value;
					this.SendPropertyChanged("ID_HANDLOWCA");
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WYROZNIK", DbType="VarChar(50)")]
		public string WYROZNIK
		{
			get
			{
				return this._WYROZNIK;
			}
			set
			{
				if ((this._WYROZNIK != value))
				{
					this.SendPropertyChanging();
					this._WYROZNIK = value;
					this.SendPropertyChanged("WYROZNIK");
				}
			}
		}
		
		/// <summary>
		/// VarChar(100). POLE1 through POLE10 are ten independent columns with identical mappings
		/// and setters, each raising change events under its own name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POLE1", DbType="VarChar(100)")]
		public string POLE1
		{
			get
			{
				return this._POLE1;
			}
			set
			{
				if ((this._POLE1 != value))
				{
					this.SendPropertyChanging();
					this._POLE1 = value;
					this.SendPropertyChanged("POLE1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POLE2", DbType="VarChar(100)")]
		public string POLE2
		{
			get
			{
				return this._POLE2;
			}
			set
			{
				if ((this._POLE2 != value))
				{
					this.SendPropertyChanging();
					this._POLE2 = value;
					this.SendPropertyChanged("POLE2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POLE3", DbType="VarChar(100)")]
		public string POLE3
		{
			get
			{
				return this._POLE3;
			}
			set
			{
				// Each POLE setter compares only its own field, so copying one POLE value into
				// another raises events just for the target property.
				if ((this._POLE3 != value))
				{
					this.SendPropertyChanging();
					this._POLE3 = value;
					this.SendPropertyChanged("POLE3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POLE4", DbType="VarChar(100)")]
		public string POLE4
		{
			get
			{
				return this._POLE4;
			}
			set
			{
				if ((this._POLE4 != value))
				{
					this.SendPropertyChanging();
					this._POLE4 = value;
					this.SendPropertyChanged("POLE4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POLE5", DbType="VarChar(100)")]
		public string POLE5
		{
			get
			{
				return this._POLE5;
			}
			set
			{
				if ((this._POLE5 != value))
				{
					this.SendPropertyChanging();
					this._POLE5 = value;
					this.SendPropertyChanged("POLE5");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POLE6", DbType="VarChar(100)")]
		public string POLE6
		{
			get
			{
				return this._POLE6;
			}
			set
			{
				if ((this._POLE6 != value))
				{
					this.SendPropertyChanging();
					this._POLE6 = value;
					this.SendPropertyChanged("POLE6");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POLE7", DbType="VarChar(100)")]
		public string POLE7
		{
			get
			{
				return this._POLE7;
			}
			set
			{
				if ((this._POLE7 != value))
				{
					this.SendPropertyChanging();
					this._POLE7 = value;
					this.SendPropertyChanged("POLE7");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POLE8", DbType="VarChar(100)")]
		public string POLE8
		{
			get
			{
				return this._POLE8;
			}
			set
			{
				if ((this._POLE8 != value))
				{
					this.SendPropertyChanging();
					this._POLE8 = value;
					this.SendPropertyChanged("POLE8");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POLE9", DbType="VarChar(100)")]
		public string POLE9
		{
			get
			{
				return this._POLE9;
			}
			set
			{
				if ((this._POLE9 != value))
				{
					this.SendPropertyChanging();
					this._POLE9 = value;
					this.SendPropertyChanged("POLE9");
				}
			}
		}
		
		/// <summary>
		/// Last of the ten VarChar(100) columns. Its setter passes "POLE10" as the changed name,
		/// which must stay in step with the property name for observers to match it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POLE10", DbType="VarChar(100)")]
		public string POLE10
		{
			get
			{
				return this._POLE10;
			}
			set
			{
				if ((this._POLE10 != value))
				{
					this.SendPropertyChanging();
					this._POLE10 = value;
					this.SendPropertyChanged("POLE10");
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt column. The property keeps the column's mixed case, and the string
		/// passed to SendPropertyChanged matches it exactly.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KontrahentUE", DbType="TinyInt")]
		public System.Nullable<byte> KontrahentUE
		{
			get
			{
				return this._KontrahentUE;
			}
			set
			{
				if ((this._KontrahentUE != value))
				{
					this.SendPropertyChanging();
					this._KontrahentUE = value;
					this.SendPropertyChanged("KontrahentUE");
				}
			}
		}
		
		/// <summary>
		/// VarChar(200) column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KLUCZ", DbType="VarChar(200)")]
		public string KLUCZ
		{
			get
			{
				return this._KLUCZ;
			}
			set
			{
				if ((this._KLUCZ != value))
				{
					this.SendPropertyChanging();
					this._KLUCZ = value;
					this.SendPropertyChanged("KLUCZ");
				}
			}
		}
		
		/// <summary>
		/// TinyInt NOT NULL mapped to plain byte, so it can never be null here; an unset new object
		/// submits 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UTWORZONY_W_SYSTEMIE_ZEWNETRZNYM", DbType="TinyInt NOT NULL")]
		public byte UTWORZONY_W_SYSTEMIE_ZEWNETRZNYM
		{
			get
			{
				return this._UTWORZONY_W_SYSTEMIE_ZEWNETRZNYM;
			}
			set
			{
				// Plain byte comparison: assigning 0 to a freshly created object finds the same 0
				// and raises nothing, while the first assignment of 1 raises both events.
				if ((this._UTWORZONY_W_SYSTEMIE_ZEWNETRZNYM != value))
				{
					this.SendPropertyChanging();
					this._UTWORZONY_W_SYSTEMIE_ZEWNETRZNYM = value;
					this.SendPropertyChanged("UTWORZONY_W_SYSTEMIE_ZEWNETRZNYM");
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(18,0) column, separate from the ID_KONTRAHENTA primary key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_KONTRAHENTA_JST", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_KONTRAHENTA_JST
		{
			get
			{
				return this._ID_KONTRAHENTA_JST;
			}
			set
			{
				if ((this._ID_KONTRAHENTA_JST != value))
				{
					this.SendPropertyChanging();
					this._ID_KONTRAHENTA_JST = value;
					this.SendPropertyChanged("ID_KONTRAHENTA_JST");
				}
			}
		}
		
		/// <summary>
		/// VarChar(3), the same width as SYM_KRAJU; the two are stored independently.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SYM_KRAJU_KOR", DbType="VarChar(3)")]
		public string SYM_KRAJU_KOR
		{
			get
			{
				return this._SYM_KRAJU_KOR;
			}
			set
			{
				if ((this._SYM_KRAJU_KOR != value))
				{
					this.SendPropertyChanging();
					this._SYM_KRAJU_KOR = value;
					this.SendPropertyChanged("SYM_KRAJU_KOR");
				}
			}
		}
		
		/// <summary>
		/// VarChar(20) column, same width as KOD_POCZTOWY.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KOD_POCZTOWY_KOR", DbType="VarChar(20)")]
		public string KOD_POCZTOWY_KOR
		{
			get
			{
				return this._KOD_POCZTOWY_KOR;
			}
			set
			{
				if ((this._KOD_POCZTOWY_KOR != value))
				{
					this.SendPropertyChanging();
					this._KOD_POCZTOWY_KOR = value;
					this.SendPropertyChanged("KOD_POCZTOWY_KOR");
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) column, same width as MIEJSCOWOSC.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MIEJSCOWOSC_KOR", DbType="VarChar(50)")]
		public string MIEJSCOWOSC_KOR
		{
			get
			{
				return this._MIEJSCOWOSC_KOR;
			}
			set
			{
				if ((this._MIEJSCOWOSC_KOR != value))
				{
					this.SendPropertyChanging();
					this._MIEJSCOWOSC_KOR = value;
					this.SendPropertyChanged("MIEJSCOWOSC_KOR");
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) column, same width as ULICA_LOKAL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ULICA_LOKAL_KOR", DbType="VarChar(50)")]
		public string ULICA_LOKAL_KOR
		{
			get
			{
				return this._ULICA_LOKAL_KOR;
			}
			set
			{
				if ((this._ULICA_LOKAL_KOR != value))
				{
					this.SendPropertyChanging();
					this._ULICA_LOKAL_KOR = value;
					this.SendPropertyChanged("ULICA_LOKAL_KOR");
				}
			}
		}
		
		/// <summary>
		/// VarChar(30) column, same width as WOJEWODZTWO.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WOJEWODZTWO_KOR", DbType="VarChar(30)")]
		public string WOJEWODZTWO_KOR
		{
			get
			{
				return this._WOJEWODZTWO_KOR;
			}
			set
			{
				if ((this._WOJEWODZTWO_KOR != value))
				{
					this.SendPropertyChanging();
					this._WOJEWODZTWO_KOR = value;
					this.SendPropertyChanged("WOJEWODZTWO_KOR");
				}
			}
		}
		
		/// <summary>
		/// VarChar(20) column stored verbatim; the setter performs no checksum or length check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PESEL", DbType="VarChar(20)")]
		public string PESEL
		{
			get
			{
				return this._PESEL;
			}
			set
			{
				if ((this._PESEL != value))
				{
					this.SendPropertyChanging();
					this._PESEL = value;
					this.SendPropertyChanged("PESEL");
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOKUMENT_TOZSAMOSCI_NAZWA", DbType="VarChar(50)")]
		public string DOKUMENT_TOZSAMOSCI_NAZWA
		{
			get
			{
				return this._DOKUMENT_TOZSAMOSCI_NAZWA;
			}
			set
			{
				if ((this._DOKUMENT_TOZSAMOSCI_NAZWA != value))
				{
					this.SendPropertyChanging();
					this._DOKUMENT_TOZSAMOSCI_NAZWA = value;
					this.SendPropertyChanged("DOKUMENT_TOZSAMOSCI_NAZWA");
				}
			}
		}
		
		/// <summary>
		/// VarChar(30) column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOKUMENT_TOZSAMOSCI_NUMER", DbType="VarChar(30)")]
		public string DOKUMENT_TOZSAMOSCI_NUMER
		{
			get
			{
				return this._DOKUMENT_TOZSAMOSCI_NUMER;
			}
			set
			{
				if ((this._DOKUMENT_TOZSAMOSCI_NUMER != value))
				{
					this.SendPropertyChanging();
					this._DOKUMENT_TOZSAMOSCI_NUMER = value;
					this.SendPropertyChanged("DOKUMENT_TOZSAMOSCI_NUMER");
				}
			}
		}
		
		/// <summary>
		/// VarChar(100) column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOKUMENT_WYDANY_PRZEZ", DbType="VarChar(100)")]
		public string DOKUMENT_WYDANY_PRZEZ
		{
			get
			{
				return this._DOKUMENT_WYDANY_PRZEZ;
			}
			set
			{
				if ((this._DOKUMENT_WYDANY_PRZEZ != value))
				{
					this.SendPropertyChanging();
					this._DOKUMENT_WYDANY_PRZEZ = value;
					this.SendPropertyChanged("DOKUMENT_WYDANY_PRZEZ");
				}
			}
		}
		
		/// <summary>
		/// Int column mapped to Nullable&lt;int&gt; rather than a date type. Callers pass and
		/// receive a plain integer, and any conversion happens outside this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOKUMENT_DATA_WYDANIA", DbType="Int")]
		public System.Nullable<int> DOKUMENT_DATA_WYDANIA
		{
			get
			{
				return this._DOKUMENT_DATA_WYDANIA;
			}
			set
			{
				if ((this._DOKUMENT_DATA_WYDANIA != value))
				{
					this.SendPropertyChanging();
					this._DOKUMENT_DATA_WYDANIA = value;
					this.SendPropertyChanged("DOKUMENT_DATA_WYDANIA");
				}
			}
		}
		
		/// <summary>
		/// VarChar(70) column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RAKS_KOD_KONTRAHENTA", DbType="VarChar(70)")]
		public string RAKS_KOD_KONTRAHENTA
		{
			get
			{
				return this._RAKS_KOD_KONTRAHENTA;
			}
			set
			{
				if ((this._RAKS_KOD_KONTRAHENTA != value))
				{
					this.SendPropertyChanging();
					this._RAKS_KOD_KONTRAHENTA = value;
					this.SendPropertyChanged("RAKS_KOD_KONTRAHENTA");
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BLOKOWANIE", DbType="TinyInt")]
		public System.Nullable<byte> BLOKOWANIE
		{
			get
			{
				return this._BLOKOWANIE;
			}
			set
			{
				if ((this._BLOKOWANIE != value))
				{
					this.SendPropertyChanging();
					this._BLOKOWANIE = value;
					this.SendPropertyChanged("BLOKOWANIE");
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(18,0) column. The mixed-case name is used unchanged in the change
		/// notification.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KP_ID_Zdarzenia", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> KP_ID_Zdarzenia
		{
			get
			{
				return this._KP_ID_Zdarzenia;
			}
			set
			{
				if ((this._KP_ID_Zdarzenia != value))
				{
					this.SendPropertyChanging();
					this._KP_ID_Zdarzenia = value;
					this.SendPropertyChanged("KP_ID_Zdarzenia");
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt column with a mixed-case name that the notification string repeats
		/// exactly.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Incydentalny", DbType="TinyInt")]
		public System.Nullable<byte> Incydentalny
		{
			get
			{
				return this._Incydentalny;
			}
			set
			{
				if ((this._Incydentalny != value))
				{
					this.SendPropertyChanging();
					this._Incydentalny = value;
					this.SendPropertyChanged("Incydentalny");
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt column, stored independently of BLOKOWANIE.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZABLOKOWANY", DbType="TinyInt")]
		public System.Nullable<byte> ZABLOKOWANY
		{
			get
			{
				return this._ZABLOKOWANY;
			}
			set
			{
				if ((this._ZABLOKOWANY != value))
				{
					this.SendPropertyChanging();
					this._ZABLOKOWANY = value;
					this.SendPropertyChanged("ZABLOKOWANY");
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AUTOFISKALIZACJA", DbType="TinyInt")]
		public System.Nullable<byte> AUTOFISKALIZACJA
		{
			get
			{
				return this._AUTOFISKALIZACJA;
			}
			set
			{
				if ((this._AUTOFISKALIZACJA != value))
				{
					this.SendPropertyChanging();
					this._AUTOFISKALIZACJA = value;
					this.SendPropertyChanged("AUTOFISKALIZACJA");
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZBIORCZE_PLATNOSCI", DbType="TinyInt")]
		public System.Nullable<byte> ZBIORCZE_PLATNOSCI
		{
			get
			{
				return this._ZBIORCZE_PLATNOSCI;
			}
			set
			{
				if ((this._ZBIORCZE_PLATNOSCI != value))
				{
					this.SendPropertyChanging();
					this._ZBIORCZE_PLATNOSCI = value;
					this.SendPropertyChanged("ZBIORCZE_PLATNOSCI");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int column. It and LOJAL_WARTOSC are separate columns, and setting one does not
		/// recompute the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LOJAL_PKT", DbType="Int")]
		public System.Nullable<int> LOJAL_PKT
		{
			get
			{
				return this._LOJAL_PKT;
			}
			set
			{
				if ((this._LOJAL_PKT != value))
				{
					this.SendPropertyChanging();
					this._LOJAL_PKT = value;
					this.SendPropertyChanged("LOJAL_PKT");
				}
			}
		}
		
		/// <summary>
		/// Decimal(14,4), the same range as LIMIT_KUPIECKI: up to 10 integer digits and 4 fraction
		/// digits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LOJAL_WARTOSC", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> LOJAL_WARTOSC
		{
			get
			{
				return this._LOJAL_WARTOSC;
			}
			set
			{
				if ((this._LOJAL_WARTOSC != value))
				{
					this.SendPropertyChanging();
					this._LOJAL_WARTOSC = value;
					this.SendPropertyChanged("LOJAL_WARTOSC");
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MP", DbType="TinyInt")]
		public System.Nullable<byte> MP
		{
			get
			{
				return this._MP;
			}
			set
			{
				if ((this._MP != value))
				{
					this.SendPropertyChanging();
					this._MP = value;
					this.SendPropertyChanged("MP");
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PODLEGA_PROMOCJI", DbType="TinyInt")]
		public System.Nullable<byte> PODLEGA_PROMOCJI
		{
			get
			{
				return this._PODLEGA_PROMOCJI;
			}
			set
			{
				if ((this._PODLEGA_PROMOCJI != value))
				{
					this.SendPropertyChanging();
					this._PODLEGA_PROMOCJI = value;
					this.SendPropertyChanged("PODLEGA_PROMOCJI");
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WEWNETRZNY", DbType="TinyInt")]
		public System.Nullable<byte> WEWNETRZNY
		{
			get
			{
				return this._WEWNETRZNY;
			}
			set
			{
				if ((this._WEWNETRZNY != value))
				{
					this.SendPropertyChanging();
					this._WEWNETRZNY = value;
					this.SendPropertyChanged("WEWNETRZNY");
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OPERATOR_PLATNOSCI", DbType="TinyInt")]
		public System.Nullable<byte> OPERATOR_PLATNOSCI
		{
			get
			{
				return this._OPERATOR_PLATNOSCI;
			}
			set
			{
				if ((this._OPERATOR_PLATNOSCI != value))
				{
					this.SendPropertyChanging();
					this._OPERATOR_PLATNOSCI = value;
					this.SendPropertyChanged("OPERATOR_PLATNOSCI");
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZGODA_NA_FAKTURY_ELEKTRONICZNE", DbType="TinyInt")]
		public System.Nullable<byte> ZGODA_NA_FAKTURY_ELEKTRONICZNE
		{
			get
			{
				return this._ZGODA_NA_FAKTURY_ELEKTRONICZNE;
			}
			set
			{
				if ((this._ZGODA_NA_FAKTURY_ELEKTRONICZNE != value))
				{
					this.SendPropertyChanging();
					this._ZGODA_NA_FAKTURY_ELEKTRONICZNE = value;
					this.SendPropertyChanged("ZGODA_NA_FAKTURY_ELEKTRONICZNE");
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(18,0) column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_FORMY_DOSTAWY_DOM", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_FORMY_DOSTAWY_DOM
		{
			get
			{
				return this._ID_FORMY_DOSTAWY_DOM;
			}
			set
			{
				if ((this._ID_FORMY_DOSTAWY_DOM != value))
				{
					this.SendPropertyChanging();
					this._ID_FORMY_DOSTAWY_DOM = value;
					this.SendPropertyChanged("ID_FORMY_DOSTAWY_DOM");
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(18,0) column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_MIEJSCA_DOSTAWY_DOM", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_MIEJSCA_DOSTAWY_DOM
		{
			get
			{
				return this._ID_MIEJSCA_DOSTAWY_DOM;
			}
			set
			{
				if ((this._ID_MIEJSCA_DOSTAWY_DOM != value))
				{
					this.SendPropertyChanging();
					this._ID_MIEJSCA_DOSTAWY_DOM = value;
					this.SendPropertyChanged("ID_MIEJSCA_DOSTAWY_DOM");
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(18,0) column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_ETYKIETY", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_ETYKIETY
		{
			get
			{
				return this._ID_ETYKIETY;
			}
			set
			{
				if ((this._ID_ETYKIETY != value))
				{
					this.SendPropertyChanging();
					this._ID_ETYKIETY = value;
					this.SendPropertyChanged("ID_ETYKIETY");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false and the NOT NULL DbType tell LINQ to SQL the column takes no NULL. The
		/// setter itself still accepts null, so that only surfaces when the change is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NR_AKCYZOWY", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
		public string NR_AKCYZOWY
		{
			get
			{
				return this._NR_AKCYZOWY;
			}
			set
			{
				// Comparing null with a string counts as different, so assigning any non-null
				// string to a new instance notifies.
				if ((this._NR_AKCYZOWY != value))
				{
					this.SendPropertyChanging();
					this._NR_AKCYZOWY = value;
					this.SendPropertyChanged("NR_AKCYZOWY");
				}
			}
		}
		
		/// <summary>
		/// TinyInt NOT NULL as plain byte, defaulting to 0 on new instances.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AKCYZA_ZWOLNIONY", DbType="TinyInt NOT NULL")]
		public byte AKCYZA_ZWOLNIONY
		{
			get
			{
				return this._AKCYZA_ZWOLNIONY;
			}
			set
			{
				if ((this._AKCYZA_ZWOLNIONY != value))
				{
					this.SendPropertyChanging();
					this._AKCYZA_ZWOLNIONY = value;
					this.SendPropertyChanged("AKCYZA_ZWOLNIONY");
				}
			}
		}
		
		/// <summary>
		/// VarChar(3) column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOM_SYM_WAL", DbType="VarChar(3)")]
		public string DOM_SYM_WAL
		{
			get
			{
				return this._DOM_SYM_WAL;
			}
			set
			{
				if ((this._DOM_SYM_WAL != value))
				{
					this.SendPropertyChanging();
					this._DOM_SYM_WAL = value;
					this.SendPropertyChanged("DOM_SYM_WAL");
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VAT_CZYNNY", DbType="TinyInt")]
		public System.Nullable<byte> VAT_CZYNNY
		{
			get
			{
				return this._VAT_CZYNNY;
			}
			set
			{
				if ((this._VAT_CZYNNY != value))
				{
					this.SendPropertyChanging();
					this._VAT_CZYNNY = value;
					this.SendPropertyChanged("VAT_CZYNNY");
				}
			}
		}
		
		/// <summary>
		/// VarChar(20) column stored as given, with no digit or format check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TELEFON_FIRMOWY", DbType="VarChar(20)")]
		public string TELEFON_FIRMOWY
		{
			get
			{
				return this._TELEFON_FIRMOWY;
			}
			set
			{
				if ((this._TELEFON_FIRMOWY != value))
				{
					this.SendPropertyChanging();
					this._TELEFON_FIRMOWY = value;
					this.SendPropertyChanged("TELEFON_FIRMOWY");
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt column holding null or a number from 0 to 255; which numbers are
		/// meaningful is not decided here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KTORY_MAIL_DO_RAPORTOW", DbType="TinyInt")]
		public System.Nullable<byte> KTORY_MAIL_DO_RAPORTOW
		{
			get
			{
				return this._KTORY_MAIL_DO_RAPORTOW;
			}
			set
			{
				if ((this._KTORY_MAIL_DO_RAPORTOW != value))
				{
					this.SendPropertyChanging();
					this._KTORY_MAIL_DO_RAPORTOW = value;
					this.SendPropertyChanged("KTORY_MAIL_DO_RAPORTOW");
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOSTEPNY_W_B2B", DbType="TinyInt")]
		public System.Nullable<byte> DOSTEPNY_W_B2B
		{
			get
			{
				return this._DOSTEPNY_W_B2B;
			}
			set
			{
				if ((this._DOSTEPNY_W_B2B != value))
				{
					this.SendPropertyChanging();
					this._DOSTEPNY_W_B2B = value;
					this.SendPropertyChanged("DOSTEPNY_W_B2B");
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POWIAT", DbType="VarChar(50)")]
		public string POWIAT
		{
			get
			{
				return this._POWIAT;
			}
			set
			{
				if ((this._POWIAT != value))
				{
					this.SendPropertyChanging();
					this._POWIAT = value;
					this.SendPropertyChanged("POWIAT");
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) column, same width as POWIAT.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POWIAT_KOR", DbType="VarChar(50)")]
		public string POWIAT_KOR
		{
			get
			{
				return this._POWIAT_KOR;
			}
			set
			{
				if ((this._POWIAT_KOR != value))
				{
					this.SendPropertyChanging();
					this._POWIAT_KOR = value;
					this.SendPropertyChanged("POWIAT_KOR");
				}
			}
		}
		
		/// <summary>
		/// VarChar(30) text column despite the ID prefix, so equality is string equality: "007" and
		/// "7" are different values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_ALLEGRO", DbType="VarChar(30)")]
		public string ID_ALLEGRO
		{
			get
			{
				return this._ID_ALLEGRO;
			}
			set
			{
				if ((this._ID_ALLEGRO != value))
				{
					this.SendPropertyChanging();
					this._ID_ALLEGRO = value;
					this.SendPropertyChanged("ID_ALLEGRO");
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LOGIN_ALLEGRO", DbType="VarChar(50)")]
		public string LOGIN_ALLEGRO
		{
			get
			{
				return this._LOGIN_ALLEGRO;
			}
			set
			{
				if ((this._LOGIN_ALLEGRO != value))
				{
					this.SendPropertyChanging();
					this._LOGIN_ALLEGRO = value;
					this.SendPropertyChanged("LOGIN_ALLEGRO");
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRG_LOJAL", DbType="TinyInt")]
		public System.Nullable<byte> PRG_LOJAL
		{
			get
			{
				return this._PRG_LOJAL;
			}
			set
			{
				if ((this._PRG_LOJAL != value))
				{
					this.SendPropertyChanging();
					this._PRG_LOJAL = value;
					this.SendPropertyChanged("PRG_LOJAL");
				}
			}
		}
		
		/// <summary>
		/// Decimal(16,2) holds up to 14 digits before the point and 2 after, with 12345678901234.56
		/// at the top of that digit layout.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRG_LOJAL_KWOTA", DbType="Decimal(16,2)")]
		public System.Nullable<decimal> PRG_LOJAL_KWOTA
		{
			get
			{
				return this._PRG_LOJAL_KWOTA;
			}
			set
			{
				// Decimal equality treats 10.5m and 10.50m as equal, so such an assignment neither
				// notifies nor replaces the stored value.
				if ((this._PRG_LOJAL_KWOTA != value))
				{
					this.SendPropertyChanging();
					this._PRG_LOJAL_KWOTA = value;
					this.SendPropertyChanged("PRG_LOJAL_KWOTA");
				}
			}
		}
		
		/// <summary>
		/// Nullable Int column. It is stored, not computed, so nothing here updates it as time
		/// passes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DNI_PO_TERMINIE", DbType="Int")]
		public System.Nullable<int> DNI_PO_TERMINIE
		{
			get
			{
				return this._DNI_PO_TERMINIE;
			}
			set
			{
				if ((this._DNI_PO_TERMINIE != value))
				{
					this.SendPropertyChanging();
					this._DNI_PO_TERMINIE = value;
					this.SendPropertyChanged("DNI_PO_TERMINIE");
				}
			}
		}

		/// <summary>
		/// LINQ to SQL's change tracker subscribes here when the object is attached. With no
		/// subscribers SendPropertyChanging does nothing, and edits made before attaching are not
		/// recorded as changes.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		/// <summary>
		/// Raised after each real value change with the property's name. UI bindings and other
		/// observers use it, while the DataContext relies on PropertyChanging.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Virtual so a subclass can add work. An override that skips the base call stops
		/// PropertyChanging, and with it the DataContext's original-value snapshot for this object.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// The null check skips raising when nobody has subscribed, which is the normal state
			// for an object not attached to a DataContext.
			if ((this.PropertyChanging != null))
			{
				// Passes the shared args rather than a name, so every setter looks the same to the
				// listener at this stage.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Called by every setter after storing. Like SendPropertyChanging it is virtual, and an
		/// override must call the base to keep PropertyChanged firing.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new args object is allocated per notification because each one carries a
				// different property name, unlike the shared changing args.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
