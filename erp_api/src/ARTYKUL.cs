/*
 * Maps one row of the dbo.ARTYKUL table to an object for LINQ to SQL, with one backing field and
 * one public property per mapped column. The column attributes give the DataContext each column's
 * database type and the field to fill, so rows loaded by a query are written straight into the
 * fields without running the setters. Every setter follows one pattern: compare the new value with
 * the stored one, and only when they differ raise PropertyChanging, store the value, then raise
 * PropertyChanged with the property's name. A tracking DataContext relies on the changing
 * notification to record original values before the first edit, while bound views or other
 * listeners react to the changed notification. The class holds no business logic, validation or
 * derived values.
 */
#pragma warning disable 1591

namespace erp_api
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// The table name ties the class to dbo.ARTYKUL, and only properties carrying a ColumnAttribute
	/// take part in queries, inserts and updates. No column is marked as a version member and none
	/// sets UpdateCheck, so LINQ to SQL's default optimistic check applies. An update puts the
	/// original value of each mapped column in its WHERE clause, and any other writer's change to
	/// the row since it was loaded makes the submit report a conflict.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ARTYKUL")]
	public class ARTYKUL : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared argument object is passed on every PropertyChanging notification, so no
		/// allocation happens per setter call. It carries no column name, so a listener learns that
		/// this object is about to change but not which column.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// This is the backing field for the primary key column. It is a non-nullable decimal, so a
		/// fresh object holds 0 here until the key is assigned or loaded.
		/// </summary>
		private decimal _ID_ARTYKULU;
		
		/// <summary>
		/// Nullable fields mirror columns that allow NULL. A database NULL loads as null here
		/// rather than as 0, so callers must check HasValue before doing arithmetic with these
		/// values.
		/// </summary>
		private System.Nullable<decimal> _ID_MAGAZYNU;
		
		private System.Nullable<decimal> _ID_KATEGORII;
		
		private System.Nullable<decimal> _ID_CENY_DOM;
		
		private System.Nullable<decimal> _ID_JEDNOSTKI;
		
		private System.Nullable<decimal> _ID_JEDNOSTKI_ZAK;
		
		private System.Nullable<decimal> _ID_JEDNOSTKI_SPRZ;
		
		/// <summary>
		/// String fields have no initializer and stay null until assigned or loaded. This holds
		/// both for nullable columns and for those declared NOT NULL.
		/// </summary>
		private string _VAT_ZAKUPU;
		
		private string _VAT_SPRZEDAZY;
		
		private string _NAZWA;
		
		private string _NAZWA_ORYG;
		
		private string _NAZWA2;
		
		private System.Nullable<decimal> _STAN;
		
		private System.Nullable<decimal> _ILOSC_EDYTOWANA;
		
		private System.Nullable<decimal> _ZAMOWIONO;
		
		private System.Nullable<decimal> _DO_REZERWACJI;
		
		/// <summary>
		/// Unlike its neighbours, this field is a plain decimal, matching its NOT NULL column. A
		/// new object therefore carries 0 here instead of null.
		/// </summary>
		private decimal _ZAREZERWOWANO;
		
		private System.Nullable<decimal> _OD_DOSTAWCOW;
		
		private System.Nullable<decimal> _DO_ODBIORCOW;
		
		private string _INDEKS_KATALOGOWY;
		
		private string _IND_KAT_TOWAR_ZAST;
		
		private string _INDEKS_HANDLOWY;
		
		private string _RODZAJ;
		
		private System.Nullable<int> _PLU;
		
		private string _SWWKU;
		
		private string _PKWIU;
		
		private string _KOD_KRESKOWY;
		
		private System.Nullable<decimal> _STAN_MINIMALNY;
		
		private System.Nullable<decimal> _STAN_MAKSYMALNY;
		
		private System.Nullable<byte> _CERTYFIKAT;
		
		private System.Nullable<int> _DATA_CERTYFIKATU;
		
		private string _NAZWA_CERTYFIKATU;
		
		private string _LOKALIZACJA;
		
		private System.Nullable<decimal> _CENA_ZAKUPU_BRUTTO;
		
		private System.Nullable<decimal> _CENA_ZAKUPU_NETTO;
		
		/// <summary>
		/// This plain int backs an Int NOT NULL column and starts at 0 on a new object; it can
		/// never be null.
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
		/// A nullable Guid with no initializer. Nothing in the class generates a value, so it stays
		/// null until set or loaded.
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
		/// This plain byte backs a TinyInt NOT NULL column, so it starts at 0 and can never hold
		/// null.
		/// </summary>
		private byte _AKTYWNY_DLA_SYS_ZEW;
		
		private System.Nullable<decimal> _MIN_NARZUT;
		
		private System.Nullable<byte> _WYMUSZAJ_DOSTAWY;
		
		private System.Nullable<decimal> _ID_FPROM;
		
		private System.Nullable<byte> _MARZOWY;
		
		private System.Nullable<decimal> _ID_KATEGORII_TREE;
		
		private System.Nullable<byte> _PRG_LOJAL;
		
		private System.Nullable<int> _PRG_ILOSC;
		
    /// <summary>
    /// The constructor initialises nothing, so every field keeps its CLR default: 0 for decimal,
    /// int and byte fields, and null for strings and nullable fields. No change events fire during
    /// construction. LINQ to SQL calls this parameterless constructor when it builds objects from
    /// query results, then fills the fields through their Storage names.
    /// </summary>
    public ARTYKUL()
    {
    }

		/// <summary>
		/// This is the only primary key column. The DataContext keys its identity cache on it, so
		/// two queries returning the same ID_ARTYKULU yield the same tracked instance.
		/// Decimal(18,0) stores whole numbers of up to 18 digits, so a value such as 5.5 has no
		/// exact place in the column. LINQ to SQL refuses to submit a change to an identity member
		/// of a tracked object, so assign the key only before the object is attached.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_ARTYKULU", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public decimal ID_ARTYKULU
		{
			// The getter returns the field directly, with no lazy loading or computation. Every
			// getter in the class works the same way.
			get
			{
				return this._ID_ARTYKULU;
			}
			set
			{
				// This guard skips no-op writes: when the value is equal, no events fire and a
				// tracking DataContext sees no change. For example, setting 1001 when the field
				// already holds 1001 does nothing, while setting 1002 runs the three steps below.
				if ((this._ID_ARTYKULU != value))
				{
					// The changing event fires before the field is written, so a tracking
					// DataContext can copy the object's original values while they still hold the
					// old data. If the assignment came first, the copy would already contain the
					// new value and the change could go undetected on submit.
					this.SendPropertyChanging();
					// The field is written directly here. Because the getter and the Storage
					// mapping both use this same field, it holds the only copy of the value.
					this._ID_ARTYKULU = value;
					// The changed event fires only after the field holds the new value, so a
					// handler that reads ID_ARTYKULU sees the updated number. The name is passed
					// as a literal string and must be edited by hand if the property is renamed.
					this.SendPropertyChanged("ID_ARTYKULU");
				}
			}
		}
		
		/// <summary>
		/// For nullable columns like this one, the != check on Nullable&lt;decimal&gt; treats two
		/// nulls as equal and treats null against any number as different. So setting null over
		/// null raises nothing, while setting 0 over null raises both events.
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
				if ((this._ID_MAGAZYNU != value))
				{
					this.SendPropertyChanging();
					this._ID_MAGAZYNU = value;
					this.SendPropertyChanged("ID_MAGAZYNU");
				}
			}
		}
		
		/// <summary>
		/// Like the other ID_ columns except the key, this is a bare Decimal(18,0) number with no
		/// AssociationAttribute. LINQ to SQL therefore offers no navigation property for it, and
		/// related rows must be fetched with an explicit join or lookup.
		/// </summary>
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
		/// Char(3) is fixed-length: SQL Server pads shorter values with trailing spaces. A value
		/// stored as "X" comes back as "X  ", and assigning the unpadded "X" again counts as a
		/// change under the setter's string comparison.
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
				// Strings are compared by value here, not by reference, so an equal string from
				// another source raises no events. The comparison is also case-sensitive and
				// culture-free, so "abc" over "ABC" counts as a change.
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
		/// The column is declared NOT NULL with CanBeNull=false and holds at most 40 characters.
		/// The setter itself checks neither rule and accepts null or longer strings, so nothing
		/// enforces these limits until the row is submitted.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAZWA2", DbType="VarChar(40)")]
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
		/// Decimal(16,6) leaves 10 digits before the point and 6 after, so 1234567890.123456 uses
		/// the full width. A .NET decimal can carry more digits on either side than the column
		/// holds. STAN_MINIMALNY, STAN_MAKSYMALNY and the other quantity columns use the same type.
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
		/// Unlike the neighbouring quantity columns, this one is NOT NULL. The property is
		/// therefore a plain decimal that cannot express a missing value, and a new object carries
		/// 0 here.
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
		/// INDEKS_KATALOGOWY and INDEKS_HANDLOWY below are, besides NAZWA, the only string columns
		/// declared NOT NULL with CanBeNull=false. Each holds at most 20 characters, and a new
		/// object leaves both null until they are assigned.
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
		/// Int maps to a nullable 32-bit int. Null over null raises nothing, and 0 is a real value
		/// distinct from null.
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
		/// TinyInt holds 0 to 255, the same range as byte, so every value the property accepts fits
		/// the column without a range check.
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
		/// This is an Int column rather than a date type. The property passes the number through
		/// unchanged and applies no conversion or validation.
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
		/// Decimal(14,4) keeps 10 digits before the point and 4 after, so 19.99999 has one more
		/// fractional digit than the column stores. No setter derives one price from another, so
		/// each price column keeps whatever was last assigned to it.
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
		/// Int NOT NULL maps to a plain int, so a new object carries 0. When this value changes,
		/// the column joins the update and the optimistic check like any other.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OPIS", DbType="VarChar(200)")]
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
		
		/// <summary>
		/// This holds another key as a plain number, with no association declared. LINQ to SQL does
		/// nothing to check that the referenced row exists.
		/// </summary>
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
		/// Decimal(20,3) is the widest numeric mapping here, with 17 digits before the point and 3
		/// after. WYMIAR_W, WYMIAR_S and WYMIAR_G below use the same type.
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
		/// This column has the same Decimal(14,4) shape as CENA_ZAKUPU_NETTO and
		/// CENA_ZAKUPU_BRUTTO. SYM_WAL below is a separate VarChar(3) column, and nothing in the
		/// class ties these values together.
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
		/// POLE1 through POLE10 share one shape: nullable VarChar(100) columns with the same
		/// change-guarded setter. The mapping gives them no further meaning.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GUID_ARTYKUL", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> GUID_ARTYKUL
		{
			get
			{
				return this._GUID_ARTYKUL;
			}
			set
			{
				// Nullable<Guid> comparison uses Guid value equality. Two separately created Guid
				// values with the same 16 bytes count as equal and raise no events.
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
		/// PROMOCJA_OD and PROMOCJA_DO are separate nullable ints, and each setter checks only its
		/// own field. Nothing here keeps one ordered relative to the other or requires both to be
		/// set together.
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
		/// This is another fixed-length Char column, ten characters wide. Values shorter than ten
		/// come back space-padded from SQL Server, so compare trimmed values when checking its
		/// content.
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
		/// This column is a plain byte for TinyInt NOT NULL and defaults to 0 on a new object. The
		/// setter's != is an ordinary byte comparison with no null case.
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
		/// Decimal(10,2) keeps 8 digits before the point and 2 after, so 12.345 has one more
		/// fractional digit than the column stores.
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
		/// This is the last mapped column. A column added to the table needs its own field,
		/// attributed property and literal name in SendPropertyChanged, following the same pattern,
		/// before LINQ to SQL reads or writes it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRG_ILOSC", DbType="Int")]
		public System.Nullable<int> PRG_ILOSC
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
		/// SendPropertyChanging raises this event before any mapped value changes. A tracking
		/// DataContext subscribes to it once the object is attached.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// This event is raised after a mapped value has changed and carries that property's name.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// The method is protected and virtual, so a subclass can add behaviour around the
		/// notification. An override that skips the base call would hide edits from a tracking
		/// DataContext, and those edits could go unsaved.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// The call is skipped when nobody has subscribed, which is the state of an object that
			// is neither attached to a DataContext nor bound to a view.
			if ((this.PropertyChanging != null))
			{
				// The shared argument object is sent here, so every changing notification from
				// this class carries the same empty property name, whichever setter triggered it.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// The parameter is the name of the property that just changed. Setters pass it as a
		/// literal that matches the property name exactly, so listeners can filter by name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new argument object is allocated for each notification, unlike on the changing
				// side, because each one carries its own property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
