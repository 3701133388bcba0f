/*
 * Maps rows of the dbo.ARTYKUL table to objects for LINQ to SQL. Each public property is bound by
 * a ColumnAttribute to one column and backed by the private field named in its Storage setting.
 * When a DataContext loads a row, it writes those fields directly, so loading raises no events.
 * When code assigns a different value through a property, the setter raises PropertyChanging
 * through SendPropertyChanging, stores the value, then raises PropertyChanged with the property's
 * name through SendPropertyChanged. The change tracker relies on that order to capture original
 * values before they are overwritten, and the class has no behaviour beyond this mapping and
 * notification.
 */
namespace erp_api
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// The TableAttribute binds the class to dbo.ARTYKUL, so queries through a DataContext table of
	/// this type read that table and SubmitChanges writes inserts, updates and deletes to it. No
	/// member sets IsVersion or UpdateCheck, so LINQ to SQL uses its default and checks each mapped
	/// column's original value in the WHERE clause of updates and deletes. If any column was
	/// changed in the database since the row was read, the submit reports a change conflict instead
	/// of overwriting it.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ARTYKUL")]
	public class ARTYKUL84 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One args object is created once and shared by every instance and every setter, so
		/// raising PropertyChanging allocates nothing. Because it carries no property name, a
		/// PropertyChanging handler cannot learn from these args which member is about to change.
		/// LINQ to SQL's change tracker does not need that, since it keeps a copy of the entity's
		/// current values on the first notification.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field for the primary key column. As a plain decimal it starts at 0 on a new
		/// instance, and the mapping does not mark it as database-generated, so an inserted row
		/// takes whatever value is held here, 0 included, unless it is set first.
		/// </summary>
		private decimal _ID_ARTYKULU;
		
		/// <summary>
		/// Nullable decimal fields such as this one mirror Decimal(18,0) columns that allow NULL.
		/// Null here is written as SQL NULL, and a value with a fractional part, for example 5.5,
		/// does not fit a scale of 0 and cannot be stored as given.
		/// </summary>
		private System.Nullable<decimal> _ID_MAGAZYNU;
		
		private System.Nullable<decimal> _ID_KATEGORII;
		
		private System.Nullable<decimal> _ID_CENY_DOM;
		
		private System.Nullable<decimal> _ID_JEDNOSTKI;
		
		private System.Nullable<decimal> _ID_JEDNOSTKI_ZAK;
		
		private System.Nullable<decimal> _ID_JEDNOSTKI_SPRZ;
		
		/// <summary>
		/// Holds a Char(3) value. SQL Server pads fixed-length char data with trailing spaces, so a
		/// value written as "AB" comes back as "AB " when the row is read again.
		/// </summary>
		private string _VAT_ZAKUPU;
		
		private string _VAT_SPRZEDAZY;
		
		/// <summary>
		/// Starts as null on a new instance even though the column is VarChar(40) NOT NULL and the
		/// property is mapped with CanBeNull=false, so a value must be assigned before the row is
		/// inserted.
		/// </summary>
		private string _NAZWA;
		
		private string _NAZWA_ORYG;
		
		private string _NAZWA2;
		
		/// <summary>
		/// Decimal(16,6) columns, like the one behind this field, keep at most 10 digits before the
		/// decimal point and 6 after it: 1234567890.123456 fits, while 12345678901 has too many
		/// integer digits for the column.
		/// </summary>
		private System.Nullable<decimal> _STAN;
		
		private System.Nullable<decimal> _ILOSC_EDYTOWANA;
		
		private System.Nullable<decimal> _ZAMOWIONO;
		
		private System.Nullable<decimal> _DO_REZERWACJI;
		
		/// <summary>
		/// Unlike the neighbouring Decimal(16,6) fields this one is a plain decimal, matching its
		/// NOT NULL column. It reads as 0 rather than null on a new instance and can never carry a
		/// missing value.
		/// </summary>
		private decimal _ZAREZERWOWANO;
		
		private System.Nullable<decimal> _OD_DOSTAWCOW;
		
		private System.Nullable<decimal> _DO_ODBIORCOW;
		
		private string _INDEKS_KATALOGOWY;
		
		private string _IND_KAT_TOWAR_ZAST;
		
		private string _INDEKS_HANDLOWY;
		
		private string _RODZAJ;
		
		/// <summary>
		/// Nullable int fields map Int columns one to one. The C# int range equals SQL Server's Int
		/// range, so no assigned value can overflow the column.
		/// </summary>
		private System.Nullable<int> _PLU;
		
		private string _SWWKU;
		
		private string _PKWIU;
		
		private string _KOD_KRESKOWY;
		
		private System.Nullable<decimal> _STAN_MINIMALNY;
		
		private System.Nullable<decimal> _STAN_MAKSYMALNY;
		
		/// <summary>
		/// Nullable byte fields back TinyInt columns. Byte and TinyInt both span 0 to 255, so any
		/// value the field can hold fits the column, and the code itself gives the numbers no
		/// meaning.
		/// </summary>
		private System.Nullable<byte> _CERTYFIKAT;
		
		private System.Nullable<int> _DATA_CERTYFIKATU;
		
		private string _NAZWA_CERTYFIKATU;
		
		private string _LOKALIZACJA;
		
		private System.Nullable<decimal> _CENA_ZAKUPU_BRUTTO;
		
		private System.Nullable<decimal> _CENA_ZAKUPU_NETTO;
		
		/// <summary>
		/// A non-nullable int backed by an Int NOT NULL column, so a new instance holds 0 here and
		/// writes 0 unless a value is assigned. The shown code gives no unit or format for the
		/// number.
		/// </summary>
		private int _DATA_ZM_CZ;
		
		private string _OPIS;
		
		private string _OSTRZEZENIE;
		
		private System.Nullable<byte> _POKAZUJ_OSTRZEZENIE;
		
		private System.Nullable<decimal> _SEMAFOR;
		
		private System.Nullable<byte> _FLAGA_STANU;
		
		private System.Nullable<decimal> _ID_ARTYKULU_PROD;
		
		private string _JEDNOSTKA_PROD;
		
		private System.Nullable<decimal> _PRZELICZNIK_PROD;
		
		private System.Nullable<decimal> _ILOSC_PROD;
		
		private string _UWAGI;
		
		private string _KRAJ_POCHODZENIA;
		
		private System.Nullable<decimal> _WAGA;
		
		private string _JED_WAGI;
		
		private System.Nullable<decimal> _WYMIAR_W;
		
		private System.Nullable<decimal> _WYMIAR_S;
		
		private System.Nullable<decimal> _WYMIAR_G;
		
		private string _JED_WYMIARU;
		
		private string _WYROZNIK;
		
		private System.Nullable<decimal> _C_ZAKUPU_NETTO_WAL;
		
		private System.Nullable<decimal> _C_ZAKUPU_BRUTTO_WAL;
		
		private string _SYM_WAL;
		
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
		
		/// <summary>
		/// Maps a nullable UniqueIdentifier column. Nothing in this class fills it, so on a new
		/// instance it stays null until code assigns a Guid.
		/// </summary>
		private System.Nullable<System.Guid> _GUID_ARTYKUL;
		
		private System.Nullable<byte> _PODLEGA_RABATOWANIU;
		
		private string _KOD_CN;
		
		private string _NAZWA_INTRASTAT;
		
		private System.Nullable<decimal> _ID_JEDNOSTKI_REF;
		
		private System.Nullable<int> _PROMOCJA_OD;
		
		private System.Nullable<int> _PROMOCJA_DO;
		
		private System.Nullable<decimal> _CENA_PROMOCJI_N;
		
		private System.Nullable<decimal> _CENA_PROMOCJI_B;
		
		private System.Nullable<decimal> _PROMOCJA_PROCENT;
		
		private System.Nullable<byte> _PROMOCJA_RABAT;
		
		private System.Nullable<byte> _ZABLOKOWANY;
		
		private string _WYLACZ_CENY_IND;
		
		private System.Nullable<byte> _AKT_CEN_PRZY_DOSTAWIE;
		
		private string _PRODUCENT;
		
		private System.Nullable<decimal> _ID_OPAKOWANIA_REF;
		
		private System.Nullable<decimal> _CENA_N_KGO;
		
		private System.Nullable<decimal> _CENA_B_KGO;
		
		private System.Nullable<byte> _JEST_ZDJECIE;
		
		/// <summary>
		/// A non-nullable byte field matching a TinyInt NOT NULL column. A new instance holds 0
		/// here, and the property can never return null.
		/// </summary>
		private byte _AKTYWNY_DLA_SYS_ZEW;
		
		private System.Nullable<decimal> _MIN_NARZUT;
		
		private System.Nullable<byte> _WYMUSZAJ_DOSTAWY;
		
		private System.Nullable<decimal> _ID_FPROM;
		
		private System.Nullable<byte> _MARZOWY;
		
		private System.Nullable<byte> _DOMYSLNY_VAT_ZA_GRANICA;
		
		private System.Nullable<byte> _DOSTEPNY_W_SKLEPIE_INTER;
		
		private string _ZASADA_ZDEJMOWANIA_ZE_STANU;
		
		private System.Nullable<decimal> _ID_ETYKIETY;
		
		private System.Nullable<byte> _AKCYZA;
		
		private string _AKCYZA_JM;
		
		private System.Nullable<decimal> _AKCYZA_PRZELICZNIK;
		
		private System.Nullable<decimal> _AKCYZA_STAWKA_ZA_JM;
		
		private System.Nullable<byte> _ODWROTNY;
		
		private System.Nullable<decimal> _ID_PRODUCENTA;
		
		private System.Nullable<decimal> _ID_DOSTAWCY_PREFEROWANEGO;
		
		private System.Nullable<byte> _DOSTEPNY_W_AUKCJACH;
		
		private string _NAZWA_CALA;
		
		private System.Nullable<decimal> _ID_KATEGORII_TREE;
		
		private System.Nullable<byte> _PRG_LOJAL;
		
		private System.Nullable<decimal> _PRG_ILOSC;
		
		private System.Nullable<decimal> _AKCYZA_PRZELICZNIK_JM_JA;

		/// <summary>
		/// Backs a VarChar(230) NOT NULL column mapped with CanBeNull=false. Like the other NOT
		/// NULL strings, it is null on a new instance until assigned.
		/// </summary>
		private string _INDEKS_PRODUCENTA;

		private System.Nullable<byte> _TYP_OPLATY;

		/// <summary>
		/// The constructor does no work, so every field keeps the default of its type: null for
		/// strings and nullable types, and 0 for the non-nullable decimal, int and byte fields. NOT
		/// NULL string columns therefore need values before insertion.
		/// </summary>
		public ARTYKUL84()
		{
		}
		#pragma warning disable 67
		/// <summary>
		/// Raised by SendPropertyChanging just before a setter stores a new value. With a
		/// DataContext attached, its change tracker subscribes here to learn that the entity is
		/// about to become modified.
		/// </summary>
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		#pragma warning restore 67

		#pragma warning disable 67
		/// <summary>
		/// Raised by SendPropertyChanged after a setter has stored a new value. It carries the
		/// property's name, so data binding and other listeners can refresh the one affected
		/// member.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		#pragma warning restore 67

		/// <summary>
		/// Called at the start of every setter that sees a real change. It is virtual so a derived
		/// type can add behaviour, though an override that skips raising the event would hide
		/// changes from the change tracker.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no subscribers the event is null, and the check avoids a
			// NullReferenceException. A detached instance therefore changes values without any
			// notification.
			if ((this.PropertyChanging != null))
			{
				// Passes the shared args object, so every PropertyChanging notification from this
				// class looks the same whichever property triggered it.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called at the end of every setter, after the field holds the new value. propertyName is
		/// the literal string the setter passes, so it must match the property name exactly for
		/// binding listeners to react.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Unlike the changing notification, this allocates a new PropertyChangedEventArgs
				// per call so each notification names its property. With no subscribers, no object
				// is created.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// IsPrimaryKey makes this column the row identity. LINQ to SQL uses it in the WHERE clause
		/// of updates and deletes and as the key of the DataContext identity cache, so two queries
		/// returning the same ID_ARTYKULU yield the same object within one context.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_ARTYKULU", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public decimal ID_ARTYKULU
		{
			get
			{
				return this._ID_ARTYKULU;
			}
			set
			{
				// Setters act only on an actual change. Assigning the value already held, for
				// example 42 over 42, returns at once and raises neither event, so the entity is
				// not marked as modified.
				if ((this._ID_ARTYKULU != value))
				{
					// The changing notification must come before the assignment. LINQ to SQL keeps
					// the entity's original values when it receives it, and raising it afterwards
					// would record the new value as the original, so the change could go unsaved.
					this.SendPropertyChanging();
					// Assigning through the property is the only route that notifies. Writing the
					// backing field directly, as LINQ to SQL does when it loads a row through the
					// Storage mapping, changes the value silently.
					this._ID_ARTYKULU = value;
					// The name string is written out by hand in each setter. Renaming the property
					// without editing this literal would send notifications under a name no
					// binding recognises.
					this.SendPropertyChanged("ID_ARTYKULU");
				}
			}
		}
		
		/// <summary>
		/// Nullable properties compare with the lifted != operator. Null against null counts as
		/// equal and raises nothing, while null against 7 or 7 against null counts as a change and
		/// raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_MAGAZYNU", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_MAGAZYNU
		{
			get
			{
				return this._ID_MAGAZYNU;
			}
			set
			{
				// Decimal equality ignores trailing zeros, so assigning 3.00 while 3 is held is
				// not treated as a change. The field keeps the old representation and no events
				// are raised.
				if ((this._ID_MAGAZYNU != value))
				{
					this.SendPropertyChanging();
					this._ID_MAGAZYNU = value;
					this.SendPropertyChanged("ID_MAGAZYNU");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_KATEGORII", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_KATEGORII
		{
			get
			{
				return this._ID_KATEGORII;
			}
			set
			{
				if ((this._ID_KATEGORII != value))
				{
					this.SendPropertyChanging();
					this._ID_KATEGORII = value;
					this.SendPropertyChanged("ID_KATEGORII");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_CENY_DOM", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_CENY_DOM
		{
			get
			{
				return this._ID_CENY_DOM;
			}
			set
			{
				if ((this._ID_CENY_DOM != value))
				{
					this.SendPropertyChanging();
					this._ID_CENY_DOM = value;
					this.SendPropertyChanged("ID_CENY_DOM");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_JEDNOSTKI", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_JEDNOSTKI
		{
			get
			{
				return this._ID_JEDNOSTKI;
			}
			set
			{
				if ((this._ID_JEDNOSTKI != value))
				{
					this.SendPropertyChanging();
					this._ID_JEDNOSTKI = value;
					this.SendPropertyChanged("ID_JEDNOSTKI");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_JEDNOSTKI_ZAK", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_JEDNOSTKI_ZAK
		{
			get
			{
				return this._ID_JEDNOSTKI_ZAK;
			}
			set
			{
				if ((this._ID_JEDNOSTKI_ZAK != value))
				{
					this.SendPropertyChanging();
					this._ID_JEDNOSTKI_ZAK = value;
					this.SendPropertyChanged("ID_JEDNOSTKI_ZAK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_JEDNOSTKI_SPRZ", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_JEDNOSTKI_SPRZ
		{
			get
			{
				return this._ID_JEDNOSTKI_SPRZ;
			}
			set
			{
				if ((this._ID_JEDNOSTKI_SPRZ != value))
				{
					this.SendPropertyChanging();
					this._ID_JEDNOSTKI_SPRZ = value;
					this.SendPropertyChanged("ID_JEDNOSTKI_SPRZ");
				}
			}
		}
		
		/// <summary>
		/// VAT_ZAKUPU and VAT_SPRZEDAZY map fixed-length Char(3) columns, whose stored values are
		/// space-padded. A setter compares the padded value it holds with the new one, so after
		/// loading "AB " assigning "AB" counts as a change and marks the entity modified.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VAT_ZAKUPU", DbType="Char(3)")]
		public string VAT_ZAKUPU
		{
			get
			{
				return this._VAT_ZAKUPU;
			}
			set
			{
				// String comparison with != is ordinal and case-sensitive. Assigning "ab" over
				// "AB" is a change, and so is an empty string over null; each raises both events.
				if ((this._VAT_ZAKUPU != value))
				{
					this.SendPropertyChanging();
					this._VAT_ZAKUPU = value;
					this.SendPropertyChanged("VAT_ZAKUPU");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VAT_SPRZEDAZY", DbType="Char(3)")]
		public string VAT_SPRZEDAZY
		{
			get
			{
				return this._VAT_SPRZEDAZY;
			}
			set
			{
				if ((this._VAT_SPRZEDAZY != value))
				{
					this.SendPropertyChanging();
					this._VAT_SPRZEDAZY = value;
					this.SendPropertyChanged("VAT_SPRZEDAZY");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false tells LINQ to SQL the column rejects NULL. The setter itself still
		/// accepts null and does not check the 40-character limit, which only the column enforces.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAZWA", DbType="VarChar(40) NOT NULL", CanBeNull=false)]
		public string NAZWA
		{
			get
			{
				return this._NAZWA;
			}
			set
			{
				if ((this._NAZWA != value))
				{
					this.SendPropertyChanging();
					this._NAZWA = value;
					this.SendPropertyChanged("NAZWA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAZWA_ORYG", DbType="VarChar(100)")]
		public string NAZWA_ORYG
		{
			get
			{
				return this._NAZWA_ORYG;
			}
			set
			{
				if ((this._NAZWA_ORYG != value))
				{
					this.SendPropertyChanging();
					this._NAZWA_ORYG = value;
					this.SendPropertyChanged("NAZWA_ORYG");
				}
			}
		}
		
		/// <summary>
		/// NAZWA2, with a VarChar(190) column, and the other VarChar columns are non-Unicode.
		/// Characters outside the database's code page may not survive a round trip through them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAZWA2", DbType="VarChar(190)")]
		public string NAZWA2
		{
			get
			{
				return this._NAZWA2;
			}
			set
			{
				if ((this._NAZWA2 != value))
				{
					this.SendPropertyChanging();
					this._NAZWA2 = value;
					this.SendPropertyChanged("NAZWA2");
				}
			}
		}
		
		/// <summary>
		/// STAN is one of several Decimal(16,6) members. C# decimal keeps up to 28 fractional
		/// digits, so a value such as 0.1234567 has more places than the column stores and will not
		/// read back unchanged after a save.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STAN", DbType="Decimal(16,6)")]
		public System.Nullable<decimal> STAN
		{
			get
			{
				return this._STAN;
			}
			set
			{
				if ((this._STAN != value))
				{
					this.SendPropertyChanging();
					this._STAN = value;
					this.SendPropertyChanged("STAN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ILOSC_EDYTOWANA", DbType="Decimal(16,6)")]
		public System.Nullable<decimal> ILOSC_EDYTOWANA
		{
			get
			{
				return this._ILOSC_EDYTOWANA;
			}
			set
			{
				if ((this._ILOSC_EDYTOWANA != value))
				{
					this.SendPropertyChanging();
					this._ILOSC_EDYTOWANA = value;
					this.SendPropertyChanged("ILOSC_EDYTOWANA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZAMOWIONO", DbType="Decimal(16,6)")]
		public System.Nullable<decimal> ZAMOWIONO
		{
			get
			{
				return this._ZAMOWIONO;
			}
			set
			{
				if ((this._ZAMOWIONO != value))
				{
					this.SendPropertyChanging();
					this._ZAMOWIONO = value;
					this.SendPropertyChanged("ZAMOWIONO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DO_REZERWACJI", DbType="Decimal(16,6)")]
		public System.Nullable<decimal> DO_REZERWACJI
		{
			get
			{
				return this._DO_REZERWACJI;
			}
			set
			{
				if ((this._DO_REZERWACJI != value))
				{
					this.SendPropertyChanging();
					this._DO_REZERWACJI = value;
					this.SendPropertyChanged("DO_REZERWACJI");
				}
			}
		}
		
		/// <summary>
		/// ZAREZERWOWANO is a plain decimal because its column is NOT NULL. Code that adds it to
		/// nullable members gets a nullable result: 5 plus a null member yields null rather than 5.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZAREZERWOWANO", DbType="Decimal(16,6) NOT NULL")]
		public decimal ZAREZERWOWANO
		{
			get
			{
				return this._ZAREZERWOWANO;
			}
			set
			{
				if ((this._ZAREZERWOWANO != value))
				{
					this.SendPropertyChanging();
					this._ZAREZERWOWANO = value;
					this.SendPropertyChanged("ZAREZERWOWANO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OD_DOSTAWCOW", DbType="Decimal(16,6)")]
		public System.Nullable<decimal> OD_DOSTAWCOW
		{
			get
			{
				return this._OD_DOSTAWCOW;
			}
			set
			{
				if ((this._OD_DOSTAWCOW != value))
				{
					this.SendPropertyChanging();
					this._OD_DOSTAWCOW = value;
					this.SendPropertyChanged("OD_DOSTAWCOW");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DO_ODBIORCOW", DbType="Decimal(16,6)")]
		public System.Nullable<decimal> DO_ODBIORCOW
		{
			get
			{
				return this._DO_ODBIORCOW;
			}
			set
			{
				if ((this._DO_ODBIORCOW != value))
				{
					this.SendPropertyChanging();
					this._DO_ODBIORCOW = value;
					this.SendPropertyChanged("DO_ODBIORCOW");
				}
			}
		}
		
		/// <summary>
		/// INDEKS_KATALOGOWY and INDEKS_HANDLOWY are both VarChar(20) NOT NULL with
		/// CanBeNull=false, so each needs a value of at most 20 characters before insertion.
		/// Nothing in this class enforces either rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INDEKS_KATALOGOWY", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string INDEKS_KATALOGOWY
		{
			get
			{
				return this._INDEKS_KATALOGOWY;
			}
			set
			{
				if ((this._INDEKS_KATALOGOWY != value))
				{
					this.SendPropertyChanging();
					this._INDEKS_KATALOGOWY = value;
					this.SendPropertyChanged("INDEKS_KATALOGOWY");
				}
			}
		}
		
		/// <summary>
		/// IND_KAT_TOWAR_ZAST has the same VarChar(20) length as the NOT NULL index columns but
		/// allows NULL. Leaving it unset on a new instance writes NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IND_KAT_TOWAR_ZAST", DbType="VarChar(20)")]
		public string IND_KAT_TOWAR_ZAST
		{
			get
			{
				return this._IND_KAT_TOWAR_ZAST;
			}
			set
			{
				if ((this._IND_KAT_TOWAR_ZAST != value))
				{
					this.SendPropertyChanging();
					this._IND_KAT_TOWAR_ZAST = value;
					this.SendPropertyChanged("IND_KAT_TOWAR_ZAST");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INDEKS_HANDLOWY", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string INDEKS_HANDLOWY
		{
			get
			{
				return this._INDEKS_HANDLOWY;
			}
			set
			{
				if ((this._INDEKS_HANDLOWY != value))
				{
					this.SendPropertyChanging();
					this._INDEKS_HANDLOWY = value;
					this.SendPropertyChanged("INDEKS_HANDLOWY");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RODZAJ", DbType="VarChar(10)")]
		public string RODZAJ
		{
			get
			{
				return this._RODZAJ;
			}
			set
			{
				if ((this._RODZAJ != value))
				{
					this.SendPropertyChanging();
					this._RODZAJ = value;
					this.SendPropertyChanged("RODZAJ");
				}
			}
		}
		
		/// <summary>
		/// PLU is a nullable int mapped to an Int column. Here 0 and null are different values, and
		/// switching from one to the other raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PLU", DbType="Int")]
		public System.Nullable<int> PLU
		{
			get
			{
				return this._PLU;
			}
			set
			{
				if ((this._PLU != value))
				{
					this.SendPropertyChanging();
					this._PLU = value;
					this.SendPropertyChanged("PLU");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SWWKU", DbType="VarChar(10)")]
		public string SWWKU
		{
			get
			{
				return this._SWWKU;
			}
			set
			{
				if ((this._SWWKU != value))
				{
					this.SendPropertyChanging();
					this._SWWKU = value;
					this.SendPropertyChanged("SWWKU");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PKWIU", DbType="VarChar(14)")]
		public string PKWIU
		{
			get
			{
				return this._PKWIU;
			}
			set
			{
				if ((this._PKWIU != value))
				{
					this.SendPropertyChanging();
					this._PKWIU = value;
					this.SendPropertyChanged("PKWIU");
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STAN_MINIMALNY", DbType="Decimal(16,6)")]
		public System.Nullable<decimal> STAN_MINIMALNY
		{
			get
			{
				return this._STAN_MINIMALNY;
			}
			set
			{
				if ((this._STAN_MINIMALNY != value))
				{
					this.SendPropertyChanging();
					this._STAN_MINIMALNY = value;
					this.SendPropertyChanged("STAN_MINIMALNY");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STAN_MAKSYMALNY", DbType="Decimal(16,6)")]
		public System.Nullable<decimal> STAN_MAKSYMALNY
		{
			get
			{
				return this._STAN_MAKSYMALNY;
			}
			set
			{
				if ((this._STAN_MAKSYMALNY != value))
				{
					this.SendPropertyChanging();
					this._STAN_MAKSYMALNY = value;
					this.SendPropertyChanged("STAN_MAKSYMALNY");
				}
			}
		}
		
		/// <summary>
		/// CERTYFIKAT is the first of many nullable TinyInt members. The C# type allows 0 to 255
		/// and null, and the code applies no narrower rule to what a value may be.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CERTYFIKAT", DbType="TinyInt")]
		public System.Nullable<byte> CERTYFIKAT
		{
			get
			{
				return this._CERTYFIKAT;
			}
			set
			{
				if ((this._CERTYFIKAT != value))
				{
					this.SendPropertyChanging();
					this._CERTYFIKAT = value;
					this.SendPropertyChanged("CERTYFIKAT");
				}
			}
		}
		
		/// <summary>
		/// DATA_CERTYFIKATU holds a plain Int. Whatever encoding callers use, this class stores and
		/// compares it only as a number.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DATA_CERTYFIKATU", DbType="Int")]
		public System.Nullable<int> DATA_CERTYFIKATU
		{
			get
			{
				return this._DATA_CERTYFIKATU;
			}
			set
			{
				if ((this._DATA_CERTYFIKATU != value))
				{
					this.SendPropertyChanging();
					this._DATA_CERTYFIKATU = value;
					this.SendPropertyChanged("DATA_CERTYFIKATU");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAZWA_CERTYFIKATU", DbType="VarChar(50)")]
		public string NAZWA_CERTYFIKATU
		{
			get
			{
				return this._NAZWA_CERTYFIKATU;
			}
			set
			{
				if ((this._NAZWA_CERTYFIKATU != value))
				{
					this.SendPropertyChanging();
					this._NAZWA_CERTYFIKATU = value;
					this.SendPropertyChanged("NAZWA_CERTYFIKATU");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LOKALIZACJA", DbType="VarChar(30)")]
		public string LOKALIZACJA
		{
			get
			{
				return this._LOKALIZACJA;
			}
			set
			{
				if ((this._LOKALIZACJA != value))
				{
					this.SendPropertyChanging();
					this._LOKALIZACJA = value;
					this.SendPropertyChanged("LOKALIZACJA");
				}
			}
		}
		
		/// <summary>
		/// Decimal(14,4) members such as CENA_ZAKUPU_BRUTTO keep 10 integer digits and 4 fractional
		/// ones. 9999999999.9999 is the largest value, and 12.34567 carries one place more than the
		/// column stores.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CENA_ZAKUPU_BRUTTO", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> CENA_ZAKUPU_BRUTTO
		{
			get
			{
				return this._CENA_ZAKUPU_BRUTTO;
			}
			set
			{
				if ((this._CENA_ZAKUPU_BRUTTO != value))
				{
					this.SendPropertyChanging();
					this._CENA_ZAKUPU_BRUTTO = value;
					this.SendPropertyChanged("CENA_ZAKUPU_BRUTTO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CENA_ZAKUPU_NETTO", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> CENA_ZAKUPU_NETTO
		{
			get
			{
				return this._CENA_ZAKUPU_NETTO;
			}
			set
			{
				if ((this._CENA_ZAKUPU_NETTO != value))
				{
					this.SendPropertyChanging();
					this._CENA_ZAKUPU_NETTO = value;
					this.SendPropertyChanged("CENA_ZAKUPU_NETTO");
				}
			}
		}
		
		/// <summary>
		/// Because the type is int rather than int?, reading this property never yields null. A new
		/// instance that is never assigned simply carries 0 into the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DATA_ZM_CZ", DbType="Int NOT NULL")]
		public int DATA_ZM_CZ
		{
			get
			{
				return this._DATA_ZM_CZ;
			}
			set
			{
				if ((this._DATA_ZM_CZ != value))
				{
					this.SendPropertyChanging();
					this._DATA_ZM_CZ = value;
					this.SendPropertyChanged("DATA_ZM_CZ");
				}
			}
		}
		
		/// <summary>
		/// OPIS and UWAGI use the widest string columns in the class, VarChar(1000). The setter
		/// puts no bound on length, so the column alone limits what can be saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OPIS", DbType="VarChar(1000)")]
		public string OPIS
		{
			get
			{
				return this._OPIS;
			}
			set
			{
				if ((this._OPIS != value))
				{
					this.SendPropertyChanging();
					this._OPIS = value;
					this.SendPropertyChanged("OPIS");
				}
			}
		}
		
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
		/// SEMAFOR is an ordinary nullable Decimal(18,0) member. This class reads, compares and
		/// writes it like any other column and gives it no special handling.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_ARTYKULU_PROD", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_ARTYKULU_PROD
		{
			get
			{
				return this._ID_ARTYKULU_PROD;
			}
			set
			{
				if ((this._ID_ARTYKULU_PROD != value))
				{
					this.SendPropertyChanging();
					this._ID_ARTYKULU_PROD = value;
					this.SendPropertyChanged("ID_ARTYKULU_PROD");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JEDNOSTKA_PROD", DbType="VarChar(10)")]
		public string JEDNOSTKA_PROD
		{
			get
			{
				return this._JEDNOSTKA_PROD;
			}
			set
			{
				if ((this._JEDNOSTKA_PROD != value))
				{
					this.SendPropertyChanging();
					this._JEDNOSTKA_PROD = value;
					this.SendPropertyChanged("JEDNOSTKA_PROD");
				}
			}
		}
		
		/// <summary>
		/// PRZELICZNIK_PROD uses Decimal(16,6). A value such as 0.001 fits exactly, while 1m/3m,
		/// which C# holds to 28 places, can only be stored as 0.333333.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRZELICZNIK_PROD", DbType="Decimal(16,6)")]
		public System.Nullable<decimal> PRZELICZNIK_PROD
		{
			get
			{
				return this._PRZELICZNIK_PROD;
			}
			set
			{
				if ((this._PRZELICZNIK_PROD != value))
				{
					this.SendPropertyChanging();
					this._PRZELICZNIK_PROD = value;
					this.SendPropertyChanged("PRZELICZNIK_PROD");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ILOSC_PROD", DbType="Decimal(16,6)")]
		public System.Nullable<decimal> ILOSC_PROD
		{
			get
			{
				return this._ILOSC_PROD;
			}
			set
			{
				if ((this._ILOSC_PROD != value))
				{
					this.SendPropertyChanging();
					this._ILOSC_PROD = value;
					this.SendPropertyChanged("ILOSC_PROD");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UWAGI", DbType="VarChar(1000)")]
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
		/// KRAJ_POCHODZENIA and SYM_WAL are VarChar(3). Unlike the Char(3) members, they are stored
		/// without padding and read back as written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KRAJ_POCHODZENIA", DbType="VarChar(3)")]
		public string KRAJ_POCHODZENIA
		{
			get
			{
				return this._KRAJ_POCHODZENIA;
			}
			set
			{
				if ((this._KRAJ_POCHODZENIA != value))
				{
					this.SendPropertyChanging();
					this._KRAJ_POCHODZENIA = value;
					this.SendPropertyChanged("KRAJ_POCHODZENIA");
				}
			}
		}
		
		/// <summary>
		/// WAGA and the three WYMIAR members use Decimal(20,3), which leaves 17 digits before the
		/// point and 3 after. A value of 1.2345 loses its last place when written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WAGA", DbType="Decimal(20,3)")]
		public System.Nullable<decimal> WAGA
		{
			get
			{
				return this._WAGA;
			}
			set
			{
				if ((this._WAGA != value))
				{
					this.SendPropertyChanging();
					this._WAGA = value;
					this.SendPropertyChanged("WAGA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JED_WAGI", DbType="VarChar(10)")]
		public string JED_WAGI
		{
			get
			{
				return this._JED_WAGI;
			}
			set
			{
				if ((this._JED_WAGI != value))
				{
					this.SendPropertyChanging();
					this._JED_WAGI = value;
					this.SendPropertyChanged("JED_WAGI");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WYMIAR_W", DbType="Decimal(20,3)")]
		public System.Nullable<decimal> WYMIAR_W
		{
			get
			{
				return this._WYMIAR_W;
			}
			set
			{
				if ((this._WYMIAR_W != value))
				{
					this.SendPropertyChanging();
					this._WYMIAR_W = value;
					this.SendPropertyChanged("WYMIAR_W");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WYMIAR_S", DbType="Decimal(20,3)")]
		public System.Nullable<decimal> WYMIAR_S
		{
			get
			{
				return this._WYMIAR_S;
			}
			set
			{
				if ((this._WYMIAR_S != value))
				{
					this.SendPropertyChanging();
					this._WYMIAR_S = value;
					this.SendPropertyChanged("WYMIAR_S");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WYMIAR_G", DbType="Decimal(20,3)")]
		public System.Nullable<decimal> WYMIAR_G
		{
			get
			{
				return this._WYMIAR_G;
			}
			set
			{
				if ((this._WYMIAR_G != value))
				{
					this.SendPropertyChanging();
					this._WYMIAR_G = value;
					this.SendPropertyChanged("WYMIAR_G");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JED_WYMIARU", DbType="VarChar(10)")]
		public string JED_WYMIARU
		{
			get
			{
				return this._JED_WYMIARU;
			}
			set
			{
				if ((this._JED_WYMIARU != value))
				{
					this.SendPropertyChanging();
					this._JED_WYMIARU = value;
					this.SendPropertyChanged("JED_WYMIARU");
				}
			}
		}
		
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
		/// C_ZAKUPU_NETTO_WAL and C_ZAKUPU_BRUTTO_WAL share the Decimal(14,4) shape of
		/// CENA_ZAKUPU_NETTO and CENA_ZAKUPU_BRUTTO. No setter touches any other member, so setting
		/// one leaves every other value as it was.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_C_ZAKUPU_NETTO_WAL", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> C_ZAKUPU_NETTO_WAL
		{
			get
			{
				return this._C_ZAKUPU_NETTO_WAL;
			}
			set
			{
				if ((this._C_ZAKUPU_NETTO_WAL != value))
				{
					this.SendPropertyChanging();
					this._C_ZAKUPU_NETTO_WAL = value;
					this.SendPropertyChanged("C_ZAKUPU_NETTO_WAL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_C_ZAKUPU_BRUTTO_WAL", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> C_ZAKUPU_BRUTTO_WAL
		{
			get
			{
				return this._C_ZAKUPU_BRUTTO_WAL;
			}
			set
			{
				if ((this._C_ZAKUPU_BRUTTO_WAL != value))
				{
					this.SendPropertyChanging();
					this._C_ZAKUPU_BRUTTO_WAL = value;
					this.SendPropertyChanged("C_ZAKUPU_BRUTTO_WAL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SYM_WAL", DbType="VarChar(3)")]
		public string SYM_WAL
		{
			get
			{
				return this._SYM_WAL;
			}
			set
			{
				if ((this._SYM_WAL != value))
				{
					this.SendPropertyChanging();
					this._SYM_WAL = value;
					this.SendPropertyChanged("SYM_WAL");
				}
			}
		}
		
		/// <summary>
		/// POLE1 through POLE10 are ten identical VarChar(100) nullable members. Each raises
		/// notifications under its own name, so a listener can tell them apart only through
		/// PropertyChanged, never through PropertyChanging.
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
		/// GUID_ARTYKUL maps a nullable UniqueIdentifier. Guid equality compares all 16 bytes, so
		/// the setter raises events only when a different Guid is assigned, or null replaces a Guid
		/// or the other way round.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GUID_ARTYKUL", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> GUID_ARTYKUL
		{
			get
			{
				return this._GUID_ARTYKUL;
			}
			set
			{
				if ((this._GUID_ARTYKUL != value))
				{
					this.SendPropertyChanging();
					this._GUID_ARTYKUL = value;
					this.SendPropertyChanged("GUID_ARTYKUL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PODLEGA_RABATOWANIU", DbType="TinyInt")]
		public System.Nullable<byte> PODLEGA_RABATOWANIU
		{
			get
			{
				return this._PODLEGA_RABATOWANIU;
			}
			set
			{
				if ((this._PODLEGA_RABATOWANIU != value))
				{
					this.SendPropertyChanging();
					this._PODLEGA_RABATOWANIU = value;
					this.SendPropertyChanged("PODLEGA_RABATOWANIU");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KOD_CN", DbType="VarChar(20)")]
		public string KOD_CN
		{
			get
			{
				return this._KOD_CN;
			}
			set
			{
				if ((this._KOD_CN != value))
				{
					this.SendPropertyChanging();
					this._KOD_CN = value;
					this.SendPropertyChanged("KOD_CN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAZWA_INTRASTAT", DbType="VarChar(50)")]
		public string NAZWA_INTRASTAT
		{
			get
			{
				return this._NAZWA_INTRASTAT;
			}
			set
			{
				if ((this._NAZWA_INTRASTAT != value))
				{
					this.SendPropertyChanging();
					this._NAZWA_INTRASTAT = value;
					this.SendPropertyChanged("NAZWA_INTRASTAT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_JEDNOSTKI_REF", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_JEDNOSTKI_REF
		{
			get
			{
				return this._ID_JEDNOSTKI_REF;
			}
			set
			{
				if ((this._ID_JEDNOSTKI_REF != value))
				{
					this.SendPropertyChanging();
					this._ID_JEDNOSTKI_REF = value;
					this.SendPropertyChanged("ID_JEDNOSTKI_REF");
				}
			}
		}
		
		/// <summary>
		/// PROMOCJA_OD and PROMOCJA_DO are independent nullable ints. No setter compares them, so
		/// PROMOCJA_DO can be assigned a number below PROMOCJA_OD without any check here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PROMOCJA_OD", DbType="Int")]
		public System.Nullable<int> PROMOCJA_OD
		{
			get
			{
				return this._PROMOCJA_OD;
			}
			set
			{
				if ((this._PROMOCJA_OD != value))
				{
					this.SendPropertyChanging();
					this._PROMOCJA_OD = value;
					this.SendPropertyChanged("PROMOCJA_OD");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PROMOCJA_DO", DbType="Int")]
		public System.Nullable<int> PROMOCJA_DO
		{
			get
			{
				return this._PROMOCJA_DO;
			}
			set
			{
				if ((this._PROMOCJA_DO != value))
				{
					this.SendPropertyChanging();
					this._PROMOCJA_DO = value;
					this.SendPropertyChanged("PROMOCJA_DO");
				}
			}
		}
		
		/// <summary>
		/// CENA_PROMOCJI_N and CENA_PROMOCJI_B are separate Decimal(14,4) members. Assigning one
		/// never recomputes the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CENA_PROMOCJI_N", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> CENA_PROMOCJI_N
		{
			get
			{
				return this._CENA_PROMOCJI_N;
			}
			set
			{
				if ((this._CENA_PROMOCJI_N != value))
				{
					this.SendPropertyChanging();
					this._CENA_PROMOCJI_N = value;
					this.SendPropertyChanged("CENA_PROMOCJI_N");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CENA_PROMOCJI_B", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> CENA_PROMOCJI_B
		{
			get
			{
				return this._CENA_PROMOCJI_B;
			}
			set
			{
				if ((this._CENA_PROMOCJI_B != value))
				{
					this.SendPropertyChanging();
					this._CENA_PROMOCJI_B = value;
					this.SendPropertyChanged("CENA_PROMOCJI_B");
				}
			}
		}
		
		/// <summary>
		/// PROMOCJA_PROCENT is the narrowest decimal column, Decimal(8,4). The largest storable
		/// value is 9999.9999, so 12.5 fits but 10000 does not.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PROMOCJA_PROCENT", DbType="Decimal(8,4)")]
		public System.Nullable<decimal> PROMOCJA_PROCENT
		{
			get
			{
				return this._PROMOCJA_PROCENT;
			}
			set
			{
				if ((this._PROMOCJA_PROCENT != value))
				{
					this.SendPropertyChanging();
					this._PROMOCJA_PROCENT = value;
					this.SendPropertyChanged("PROMOCJA_PROCENT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PROMOCJA_RABAT", DbType="TinyInt")]
		public System.Nullable<byte> PROMOCJA_RABAT
		{
			get
			{
				return this._PROMOCJA_RABAT;
			}
			set
			{
				if ((this._PROMOCJA_RABAT != value))
				{
					this.SendPropertyChanging();
					this._PROMOCJA_RABAT = value;
					this.SendPropertyChanged("PROMOCJA_RABAT");
				}
			}
		}
		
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
		/// WYLACZ_CENY_IND maps Char(10), so stored text is padded to ten characters. "X" comes
		/// back as "X" followed by nine spaces, and comparisons against unpadded strings see a
		/// difference.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WYLACZ_CENY_IND", DbType="Char(10)")]
		public string WYLACZ_CENY_IND
		{
			get
			{
				return this._WYLACZ_CENY_IND;
			}
			set
			{
				if ((this._WYLACZ_CENY_IND != value))
				{
					this.SendPropertyChanging();
					this._WYLACZ_CENY_IND = value;
					this.SendPropertyChanged("WYLACZ_CENY_IND");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AKT_CEN_PRZY_DOSTAWIE", DbType="TinyInt")]
		public System.Nullable<byte> AKT_CEN_PRZY_DOSTAWIE
		{
			get
			{
				return this._AKT_CEN_PRZY_DOSTAWIE;
			}
			set
			{
				if ((this._AKT_CEN_PRZY_DOSTAWIE != value))
				{
					this.SendPropertyChanging();
					this._AKT_CEN_PRZY_DOSTAWIE = value;
					this.SendPropertyChanged("AKT_CEN_PRZY_DOSTAWIE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRODUCENT", DbType="VarChar(50)")]
		public string PRODUCENT
		{
			get
			{
				return this._PRODUCENT;
			}
			set
			{
				if ((this._PRODUCENT != value))
				{
					this.SendPropertyChanging();
					this._PRODUCENT = value;
					this.SendPropertyChanged("PRODUCENT");
				}
			}
		}
		
		/// <summary>
		/// ID_OPAKOWANIA_REF, like the other ID_ members apart from the key, is a plain nullable
		/// decimal with no association mapping. The class exposes no navigation to any related row;
		/// only the number is stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_OPAKOWANIA_REF", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_OPAKOWANIA_REF
		{
			get
			{
				return this._ID_OPAKOWANIA_REF;
			}
			set
			{
				if ((this._ID_OPAKOWANIA_REF != value))
				{
					this.SendPropertyChanging();
					this._ID_OPAKOWANIA_REF = value;
					this.SendPropertyChanged("ID_OPAKOWANIA_REF");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CENA_N_KGO", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> CENA_N_KGO
		{
			get
			{
				return this._CENA_N_KGO;
			}
			set
			{
				if ((this._CENA_N_KGO != value))
				{
					this.SendPropertyChanging();
					this._CENA_N_KGO = value;
					this.SendPropertyChanged("CENA_N_KGO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CENA_B_KGO", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> CENA_B_KGO
		{
			get
			{
				return this._CENA_B_KGO;
			}
			set
			{
				if ((this._CENA_B_KGO != value))
				{
					this.SendPropertyChanging();
					this._CENA_B_KGO = value;
					this.SendPropertyChanged("CENA_B_KGO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JEST_ZDJECIE", DbType="TinyInt")]
		public System.Nullable<byte> JEST_ZDJECIE
		{
			get
			{
				return this._JEST_ZDJECIE;
			}
			set
			{
				if ((this._JEST_ZDJECIE != value))
				{
					this.SendPropertyChanging();
					this._JEST_ZDJECIE = value;
					this.SendPropertyChanged("JEST_ZDJECIE");
				}
			}
		}
		
		/// <summary>
		/// AKTYWNY_DLA_SYS_ZEW is a plain byte on a TinyInt NOT NULL column. It reads 0 on a new
		/// instance and cannot be cleared to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AKTYWNY_DLA_SYS_ZEW", DbType="TinyInt NOT NULL")]
		public byte AKTYWNY_DLA_SYS_ZEW
		{
			get
			{
				return this._AKTYWNY_DLA_SYS_ZEW;
			}
			set
			{
				if ((this._AKTYWNY_DLA_SYS_ZEW != value))
				{
					this.SendPropertyChanging();
					this._AKTYWNY_DLA_SYS_ZEW = value;
					this.SendPropertyChanged("AKTYWNY_DLA_SYS_ZEW");
				}
			}
		}
		
		/// <summary>
		/// MIN_NARZUT uses Decimal(10,2), leaving 8 digits before the point and 2 after. 15.25 fits
		/// exactly, while 15.255 has a third place the column does not keep.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MIN_NARZUT", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> MIN_NARZUT
		{
			get
			{
				return this._MIN_NARZUT;
			}
			set
			{
				if ((this._MIN_NARZUT != value))
				{
					this.SendPropertyChanging();
					this._MIN_NARZUT = value;
					this.SendPropertyChanged("MIN_NARZUT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WYMUSZAJ_DOSTAWY", DbType="TinyInt")]
		public System.Nullable<byte> WYMUSZAJ_DOSTAWY
		{
			get
			{
				return this._WYMUSZAJ_DOSTAWY;
			}
			set
			{
				if ((this._WYMUSZAJ_DOSTAWY != value))
				{
					this.SendPropertyChanging();
					this._WYMUSZAJ_DOSTAWY = value;
					this.SendPropertyChanged("WYMUSZAJ_DOSTAWY");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_FPROM", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_FPROM
		{
			get
			{
				return this._ID_FPROM;
			}
			set
			{
				if ((this._ID_FPROM != value))
				{
					this.SendPropertyChanging();
					this._ID_FPROM = value;
					this.SendPropertyChanged("ID_FPROM");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MARZOWY", DbType="TinyInt")]
		public System.Nullable<byte> MARZOWY
		{
			get
			{
				return this._MARZOWY;
			}
			set
			{
				if ((this._MARZOWY != value))
				{
					this.SendPropertyChanging();
					this._MARZOWY = value;
					this.SendPropertyChanged("MARZOWY");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOMYSLNY_VAT_ZA_GRANICA", DbType="TinyInt")]
		public System.Nullable<byte> DOMYSLNY_VAT_ZA_GRANICA
		{
			get
			{
				return this._DOMYSLNY_VAT_ZA_GRANICA;
			}
			set
			{
				if ((this._DOMYSLNY_VAT_ZA_GRANICA != value))
				{
					this.SendPropertyChanging();
					this._DOMYSLNY_VAT_ZA_GRANICA = value;
					this.SendPropertyChanged("DOMYSLNY_VAT_ZA_GRANICA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOSTEPNY_W_SKLEPIE_INTER", DbType="TinyInt")]
		public System.Nullable<byte> DOSTEPNY_W_SKLEPIE_INTER
		{
			get
			{
				return this._DOSTEPNY_W_SKLEPIE_INTER;
			}
			set
			{
				if ((this._DOSTEPNY_W_SKLEPIE_INTER != value))
				{
					this.SendPropertyChanging();
					this._DOSTEPNY_W_SKLEPIE_INTER = value;
					this.SendPropertyChanged("DOSTEPNY_W_SKLEPIE_INTER");
				}
			}
		}
		
		/// <summary>
		/// ZASADA_ZDEJMOWANIA_ZE_STANU is a VarChar(10) text member. The class stores whatever
		/// string is assigned without checking it against any set of allowed values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZASADA_ZDEJMOWANIA_ZE_STANU", DbType="VarChar(10)")]
		public string ZASADA_ZDEJMOWANIA_ZE_STANU
		{
			get
			{
				return this._ZASADA_ZDEJMOWANIA_ZE_STANU;
			}
			set
			{
				if ((this._ZASADA_ZDEJMOWANIA_ZE_STANU != value))
				{
					this.SendPropertyChanging();
					this._ZASADA_ZDEJMOWANIA_ZE_STANU = value;
					this.SendPropertyChanged("ZASADA_ZDEJMOWANIA_ZE_STANU");
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AKCYZA", DbType="TinyInt")]
		public System.Nullable<byte> AKCYZA
		{
			get
			{
				return this._AKCYZA;
			}
			set
			{
				if ((this._AKCYZA != value))
				{
					this.SendPropertyChanging();
					this._AKCYZA = value;
					this.SendPropertyChanged("AKCYZA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AKCYZA_JM", DbType="VarChar(10)")]
		public string AKCYZA_JM
		{
			get
			{
				return this._AKCYZA_JM;
			}
			set
			{
				if ((this._AKCYZA_JM != value))
				{
					this.SendPropertyChanging();
					this._AKCYZA_JM = value;
					this.SendPropertyChanged("AKCYZA_JM");
				}
			}
		}
		
		/// <summary>
		/// AKCYZA_PRZELICZNIK and AKCYZA_PRZELICZNIK_JM_JA use Decimal(14,6), so values range up to
		/// 99999999.999999, with 8 integer digits and 6 fractional ones.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AKCYZA_PRZELICZNIK", DbType="Decimal(14,6)")]
		public System.Nullable<decimal> AKCYZA_PRZELICZNIK
		{
			get
			{
				return this._AKCYZA_PRZELICZNIK;
			}
			set
			{
				if ((this._AKCYZA_PRZELICZNIK != value))
				{
					this.SendPropertyChanging();
					this._AKCYZA_PRZELICZNIK = value;
					this.SendPropertyChanged("AKCYZA_PRZELICZNIK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AKCYZA_STAWKA_ZA_JM", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> AKCYZA_STAWKA_ZA_JM
		{
			get
			{
				return this._AKCYZA_STAWKA_ZA_JM;
			}
			set
			{
				if ((this._AKCYZA_STAWKA_ZA_JM != value))
				{
					this.SendPropertyChanging();
					this._AKCYZA_STAWKA_ZA_JM = value;
					this.SendPropertyChanged("AKCYZA_STAWKA_ZA_JM");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ODWROTNY", DbType="TinyInt")]
		public System.Nullable<byte> ODWROTNY
		{
			get
			{
				return this._ODWROTNY;
			}
			set
			{
				if ((this._ODWROTNY != value))
				{
					this.SendPropertyChanging();
					this._ODWROTNY = value;
					this.SendPropertyChanged("ODWROTNY");
				}
			}
		}
		
		/// <summary>
		/// ID_PRODUCENTA is a Decimal(18,0) number while PRODUCENT is separate text. Neither setter
		/// updates the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_PRODUCENTA", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_PRODUCENTA
		{
			get
			{
				return this._ID_PRODUCENTA;
			}
			set
			{
				if ((this._ID_PRODUCENTA != value))
				{
					this.SendPropertyChanging();
					this._ID_PRODUCENTA = value;
					this.SendPropertyChanged("ID_PRODUCENTA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_DOSTAWCY_PREFEROWANEGO", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_DOSTAWCY_PREFEROWANEGO
		{
			get
			{
				return this._ID_DOSTAWCY_PREFEROWANEGO;
			}
			set
			{
				if ((this._ID_DOSTAWCY_PREFEROWANEGO != value))
				{
					this.SendPropertyChanging();
					this._ID_DOSTAWCY_PREFEROWANEGO = value;
					this.SendPropertyChanged("ID_DOSTAWCY_PREFEROWANEGO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOSTEPNY_W_AUKCJACH", DbType="TinyInt")]
		public System.Nullable<byte> DOSTEPNY_W_AUKCJACH
		{
			get
			{
				return this._DOSTEPNY_W_AUKCJACH;
			}
			set
			{
				if ((this._DOSTEPNY_W_AUKCJACH != value))
				{
					this.SendPropertyChanging();
					this._DOSTEPNY_W_AUKCJACH = value;
					this.SendPropertyChanged("DOSTEPNY_W_AUKCJACH");
				}
			}
		}
		
		/// <summary>
		/// NAZWA_CALA maps VarChar(230) and allows NULL. No member of this class derives it from
		/// NAZWA, NAZWA2 or any other field, so it changes only when assigned directly.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAZWA_CALA", DbType="VarChar(230)")]
		public string NAZWA_CALA
		{
			get
			{
				return this._NAZWA_CALA;
			}
			set
			{
				if ((this._NAZWA_CALA != value))
				{
					this.SendPropertyChanging();
					this._NAZWA_CALA = value;
					this.SendPropertyChanged("NAZWA_CALA");
				}
			}
		}
		
		/// <summary>
		/// ID_KATEGORII_TREE and ID_KATEGORII are separate members. Changing one leaves the other
		/// untouched.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_KATEGORII_TREE", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_KATEGORII_TREE
		{
			get
			{
				return this._ID_KATEGORII_TREE;
			}
			set
			{
				if ((this._ID_KATEGORII_TREE != value))
				{
					this.SendPropertyChanging();
					this._ID_KATEGORII_TREE = value;
					this.SendPropertyChanged("ID_KATEGORII_TREE");
				}
			}
		}
		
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
		/// PRG_ILOSC uses Decimal(16,2), with 14 integer digits and 2 fractional ones. 2.5 fits,
		/// but 2.555 carries a place the column drops.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRG_ILOSC", DbType="Decimal(16,2)")]
		public System.Nullable<decimal> PRG_ILOSC
		{
			get
			{
				return this._PRG_ILOSC;
			}
			set
			{
				if ((this._PRG_ILOSC != value))
				{
					this.SendPropertyChanging();
					this._PRG_ILOSC = value;
					this.SendPropertyChanged("PRG_ILOSC");
				}
			}
		}
		
		/// <summary>
		/// The Storage value must name the backing field exactly. LINQ to SQL locates the field by
		/// that string when it builds the mapping, and a misspelt name would break it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AKCYZA_PRZELICZNIK_JM_JA", DbType="Decimal(14,6)")]
		public System.Nullable<decimal> AKCYZA_PRZELICZNIK_JM_JA
		{
			get
			{
				return this._AKCYZA_PRZELICZNIK_JM_JA;
			}
			set
			{
				if ((this._AKCYZA_PRZELICZNIK_JM_JA != value))
				{
					this.SendPropertyChanging();
					this._AKCYZA_PRZELICZNIK_JM_JA = value;
					this.SendPropertyChanged("AKCYZA_PRZELICZNIK_JM_JA");
				}
			}
		}
		/// <summary>
		/// INDEKS_PRODUCENTA is a NOT NULL VarChar(230) member with CanBeNull=false. A row loaded
		/// from the database always supplies a value here, but a new instance needs one assigned
		/// before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INDEKS_PRODUCENTA", DbType="VarChar(230) NOT NULL", CanBeNull=false)]
		public string INDEKS_PRODUCENTA
		{
			get
			{
				return this._INDEKS_PRODUCENTA;
			}
			set
			{
				if ((this._INDEKS_PRODUCENTA != value))
				{
					this.SendPropertyChanging();
					this._INDEKS_PRODUCENTA = value;
					this.SendPropertyChanged("INDEKS_PRODUCENTA");
				}
			}
		}
		
		/// <summary>
		/// TYP_OPLATY maps a nullable TinyInt like the other byte members. The class places no
		/// restriction on which of the values 0 to 255 it holds.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TYP_OPLATY", DbType="TinyInt")]
		public System.Nullable<byte> TYP_OPLATY
		{
			get
			{
				return this._TYP_OPLATY;
			}
			set
			{
				// The last setter repeats the steps of all the others: compare, notify changing,
				// store, notify changed. A newly mapped column needs the same four steps to be
				// tracked and saved correctly.
				if ((this._TYP_OPLATY != value))
				{
					this.SendPropertyChanging();
					this._TYP_OPLATY = value;
					this.SendPropertyChanged("TYP_OPLATY");
				}
			}
		}
	}
}
