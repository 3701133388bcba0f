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
	/// The mapping to dbo.ZAMOWIENIE comes from this attribute, not from the class name, which
	/// differs from the table name. Renaming the class leaves the mapping unchanged; changing Name
	/// points every query and insert at another table.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ZAMOWIENIE")]
	public class ZAMOWIENIE80 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single shared instance with an empty property name serves every PropertyChanging
		/// event, so no object is allocated on each write. As a result, listeners to
		/// PropertyChanging learn that the object is about to change but not which property, unlike
		/// PropertyChanged, which gets the name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field for the primary key. It stays 0 on a new object until the database assigns
		/// the identity value on insert.
		/// </summary>
		private decimal _ID_ZAMOWIENIA;
		
		/// <summary>
		/// Nullable fields like this one mirror columns that allow NULL. A null here is written to
		/// the database as NULL, and a NULL column value is read back as null rather than 0.
		/// </summary>
		private System.Nullable<decimal> _ID_KONTRAHENTA;
		
		/// <summary>
		/// Non-nullable decimal fields mirror NOT NULL columns. A new object that never has this
		/// set will carry 0.
		/// </summary>
		private decimal _ID_FIRMY;
		
		private decimal _ID_MAGAZYNU;
		
		private string _NUMER;
		
		private System.Nullable<int> _DATA;
		
		private System.Nullable<int> _DATA_REALIZACJI;
		
		private System.Nullable<decimal> _ZALICZKA;
		
		private System.Nullable<byte> _PRIORYTET;
		
		private System.Nullable<byte> _AUTO_REZERWACJA;
		
		private string _NR_ZAMOWIENIA_KLIENTA;
		
		private System.Nullable<byte> _TYP;
		
		private decimal _AUTONUMER;
		
		private System.Nullable<decimal> _WARTOSC_BRUTTO;
		
		private System.Nullable<decimal> _WARTOSC_NETTO;
		
		private System.Nullable<decimal> _WARTOSC_NETTO_WAL;
		
		private System.Nullable<decimal> _WARTOSC_BRUTTO_WAL;
		
		private System.Nullable<decimal> _PRZELICZNIK_WAL;
		
		private string _SYM_WAL;
		
		private System.Nullable<byte> _DOK_WAL;
		
		private System.Nullable<int> _DATA_KURS_WAL;
		
		private System.Nullable<decimal> _SEMAFOR;
		
		private string _STAN_REALIZ;
		
		private string _STATUS_ZAM;
		
		private System.Nullable<byte> _FLAGA_STANU;
		
		private string _UWAGI;
		
		private System.Nullable<decimal> _ID_PRACOWNIKA;
		
		private System.Nullable<decimal> _ID_UZYTKOWNIKA;
		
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
		
		private System.Nullable<byte> _DOK_ZABLOKOWANY;
		
		private System.Nullable<byte> _TRYBREJESTRACJI;
		
		private System.Nullable<decimal> _RABAT_NARZUT;
		
		private string _OBLICZANIE_WG_CEN;
		
		private decimal _ID_RACHUNKU;
		
		private System.Nullable<decimal> _ID_ETYKIETY;
		
		private string _INFORMACJE_DODATKOWE;
		
		private System.Nullable<byte> _ZAMOWIENIE_INTERNETOWE;
		
		private string _KOD_KRESKOWY;
		
		private string _KONTRAHENT_NAZWA;
		
		private System.Nullable<decimal> _ID_KONTAKTU;
		
		private string _OSOBA_ZAMAWIAJACA;
		
		private string _FORMA_PLATNOSCI;
		
		private System.Nullable<int> _DNI_PLATNOSCI;
		
		private System.Nullable<byte> _FAKTURA_DO_ZAMOWIENIA;

		/// <summary>
		/// Raised before a property value is overwritten; SendPropertyChanging below is the only
		/// place in this class that raises it.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		/// <summary>
		/// Raised after a property value has been stored, carrying that property's name.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Reads the event field, checks it for null (no subscribers), and invokes it with the
		/// shared empty-name args. It is virtual, so a subclass can add work before each write.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds new args on each call because the name varies. The name strings passed by the
		/// setters must match the property names exactly, or bindings listening for a given
		/// property will miss the change.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Leaves every field at its default: decimals are 0, and nullable values and strings are
		/// null. The constructor raises no change events.
		/// </summary>
		public ZAMOWIENIE80()
		{
		}
		
		/// <summary>
		/// The key is an IDENTITY column marked IsDbGenerated, so the database, not the caller,
		/// supplies it. AutoSync.OnInsert makes LINQ to SQL read the generated value back after an
		/// insert is submitted, and Storage lets it write the field directly, bypassing this setter
		/// and its events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_ZAMOWIENIA", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public decimal ID_ZAMOWIENIA
		{
			get
			{
				return this._ID_ZAMOWIENIA;
			}
			set
			{
				// Decimal equality ignores scale, so assigning 5.00m over a stored 5.0m counts as
				// no change: no events fire and the stored scale stays 5.0.
				if ((this._ID_ZAMOWIENIA != value))
				{
					this.SendPropertyChanging();
					this._ID_ZAMOWIENIA = value;
					this.SendPropertyChanged("ID_ZAMOWIENIA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_KONTRAHENTA", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_KONTRAHENTA
		{
			get
			{
				return this._ID_KONTRAHENTA;
			}
			set
			{
				// The comparison is lifted over Nullable: null against null is equal and raises
				// nothing, while null against 7 differs. Clearing a value to null therefore still
				// raises both events.
				if ((this._ID_KONTRAHENTA != value))
				{
					this.SendPropertyChanging();
					this._ID_KONTRAHENTA = value;
					this.SendPropertyChanged("ID_KONTRAHENTA");
				}
			}
		}
		
		/// <summary>
		/// NOT NULL column with no database-generated value. The caller has to set it before
		/// insert, or 0 is stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_FIRMY", DbType="Decimal(18,0) NOT NULL")]
		public decimal ID_FIRMY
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_MAGAZYNU", DbType="Decimal(18,0) NOT NULL")]
		public decimal ID_MAGAZYNU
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
		/// VarChar(30) limits length only in the column type. The setter accepts any length, so a
		/// longer string is held in memory as is and only meets the limit when changes are
		/// submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NUMER", DbType="VarChar(30)")]
		public string NUMER
		{
			get
			{
				return this._NUMER;
			}
			set
			{
				// String != compares contents ordinally. Assigning an equal string from another
				// instance raises nothing, but "ab" against "AB" counts as a change.
				if ((this._NUMER != value))
				{
					this.SendPropertyChanging();
					this._NUMER = value;
					this.SendPropertyChanged("NUMER");
				}
			}
		}
		
		/// <summary>
		/// Int column mapped to a nullable int. The property only stores and compares the number;
		/// it does no conversion.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DATA", DbType="Int")]
		public System.Nullable<int> DATA
		{
			get
			{
				return this._DATA;
			}
			set
			{
				if ((this._DATA != value))
				{
					this.SendPropertyChanging();
					this._DATA = value;
					this.SendPropertyChanged("DATA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DATA_REALIZACJI", DbType="Int")]
		public System.Nullable<int> DATA_REALIZACJI
		{
			get
			{
				return this._DATA_REALIZACJI;
			}
			set
			{
				if ((this._DATA_REALIZACJI != value))
				{
					this.SendPropertyChanging();
					this._DATA_REALIZACJI = value;
					this.SendPropertyChanged("DATA_REALIZACJI");
				}
			}
		}
		
		/// <summary>
		/// Decimal(14,4) holds at most 10 digits before the point and 4 after. For example,
		/// 123.45678 has five decimals, one more than the column keeps, and the setter stores it
		/// without rounding.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZALICZKA", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> ZALICZKA
		{
			get
			{
				return this._ZALICZKA;
			}
			set
			{
				if ((this._ZALICZKA != value))
				{
					this.SendPropertyChanging();
					this._ZALICZKA = value;
					this.SendPropertyChanged("ZALICZKA");
				}
			}
		}
		
		/// <summary>
		/// TinyInt maps to byte, so the type itself limits values to 0 through 255. A wider number
		/// must be cast by the caller before it can be assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRIORYTET", DbType="TinyInt")]
		public System.Nullable<byte> PRIORYTET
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AUTO_REZERWACJA", DbType="TinyInt")]
		public System.Nullable<byte> AUTO_REZERWACJA
		{
			get
			{
				return this._AUTO_REZERWACJA;
			}
			set
			{
				if ((this._AUTO_REZERWACJA != value))
				{
					this.SendPropertyChanging();
					this._AUTO_REZERWACJA = value;
					this.SendPropertyChanged("AUTO_REZERWACJA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NR_ZAMOWIENIA_KLIENTA", DbType="VarChar(30)")]
		public string NR_ZAMOWIENIA_KLIENTA
		{
			get
			{
				return this._NR_ZAMOWIENIA_KLIENTA;
			}
			set
			{
				if ((this._NR_ZAMOWIENIA_KLIENTA != value))
				{
					this.SendPropertyChanging();
					this._NR_ZAMOWIENIA_KLIENTA = value;
					this.SendPropertyChanged("NR_ZAMOWIENIA_KLIENTA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TYP", DbType="TinyInt")]
		public System.Nullable<byte> TYP
		{
			get
			{
				return this._TYP;
			}
			set
			{
				if ((this._TYP != value))
				{
					this.SendPropertyChanging();
					this._TYP = value;
					this.SendPropertyChanged("TYP");
				}
			}
		}
		
		/// <summary>
		/// NOT NULL and not marked database-generated, unlike ID_ZAMOWIENIA. On a new object it
		/// stays 0 unless code sets it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AUTONUMER", DbType="Decimal(18,0) NOT NULL")]
		public decimal AUTONUMER
		{
			get
			{
				return this._AUTONUMER;
			}
			set
			{
				if ((this._AUTONUMER != value))
				{
					this.SendPropertyChanging();
					this._AUTONUMER = value;
					this.SendPropertyChanged("AUTONUMER");
				}
			}
		}
		
		/// <summary>
		/// WARTOSC_BRUTTO and WARTOSC_NETTO are separate columns, and nothing in this class keeps
		/// them consistent with each other or with the _WAL amounts. Each setter raises events only
		/// for its own property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WARTOSC_BRUTTO", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> WARTOSC_BRUTTO
		{
			get
			{
				return this._WARTOSC_BRUTTO;
			}
			set
			{
				if ((this._WARTOSC_BRUTTO != value))
				{
					this.SendPropertyChanging();
					this._WARTOSC_BRUTTO = value;
					this.SendPropertyChanged("WARTOSC_BRUTTO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WARTOSC_NETTO", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> WARTOSC_NETTO
		{
			get
			{
				return this._WARTOSC_NETTO;
			}
			set
			{
				if ((this._WARTOSC_NETTO != value))
				{
					this.SendPropertyChanging();
					this._WARTOSC_NETTO = value;
					this.SendPropertyChanged("WARTOSC_NETTO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WARTOSC_NETTO_WAL", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> WARTOSC_NETTO_WAL
		{
			get
			{
				return this._WARTOSC_NETTO_WAL;
			}
			set
			{
				if ((this._WARTOSC_NETTO_WAL != value))
				{
					this.SendPropertyChanging();
					this._WARTOSC_NETTO_WAL = value;
					this.SendPropertyChanged("WARTOSC_NETTO_WAL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WARTOSC_BRUTTO_WAL", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> WARTOSC_BRUTTO_WAL
		{
			get
			{
				return this._WARTOSC_BRUTTO_WAL;
			}
			set
			{
				if ((this._WARTOSC_BRUTTO_WAL != value))
				{
					this.SendPropertyChanging();
					this._WARTOSC_BRUTTO_WAL = value;
					this.SendPropertyChanged("WARTOSC_BRUTTO_WAL");
				}
			}
		}
		
		/// <summary>
		/// Decimal(14,8) allows 6 digits before the point and 8 after. For example, 4.12345678 fits
		/// exactly, while 1234567 has seven integer digits, one more than the column holds.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRZELICZNIK_WAL", DbType="Decimal(14,8)")]
		public System.Nullable<decimal> PRZELICZNIK_WAL
		{
			get
			{
				return this._PRZELICZNIK_WAL;
			}
			set
			{
				if ((this._PRZELICZNIK_WAL != value))
				{
					this.SendPropertyChanging();
					this._PRZELICZNIK_WAL = value;
					this.SendPropertyChanged("PRZELICZNIK_WAL");
				}
			}
		}
		
		/// <summary>
		/// VarChar(3) column; as elsewhere, the setter does not enforce the length.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOK_WAL", DbType="TinyInt")]
		public System.Nullable<byte> DOK_WAL
		{
			get
			{
				return this._DOK_WAL;
			}
			set
			{
				if ((this._DOK_WAL != value))
				{
					this.SendPropertyChanging();
					this._DOK_WAL = value;
					this.SendPropertyChanged("DOK_WAL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DATA_KURS_WAL", DbType="Int")]
		public System.Nullable<int> DATA_KURS_WAL
		{
			get
			{
				return this._DATA_KURS_WAL;
			}
			set
			{
				if ((this._DATA_KURS_WAL != value))
				{
					this.SendPropertyChanging();
					this._DATA_KURS_WAL = value;
					this.SendPropertyChanged("DATA_KURS_WAL");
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
		
		/// <summary>
		/// VarChar(1) column stored as a string rather than a char, so it can be null or empty
		/// here. Comparisons are string comparisons, so "A" and "a" differ.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STAN_REALIZ", DbType="VarChar(1)")]
		public string STAN_REALIZ
		{
			get
			{
				return this._STAN_REALIZ;
			}
			set
			{
				if ((this._STAN_REALIZ != value))
				{
					this.SendPropertyChanging();
					this._STAN_REALIZ = value;
					this.SendPropertyChanged("STAN_REALIZ");
				}
			}
		}
		
		/// <summary>
		/// Same single-character string shape as STAN_REALIZ, with its own column and its own
		/// change event.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STATUS_ZAM", DbType="VarChar(1)")]
		public string STATUS_ZAM
		{
			get
			{
				return this._STATUS_ZAM;
			}
			set
			{
				if ((this._STATUS_ZAM != value))
				{
					this.SendPropertyChanging();
					this._STATUS_ZAM = value;
					this.SendPropertyChanged("STATUS_ZAM");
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
		/// VarChar(1000) text column. Long values are compared in full on each assignment before
		/// any event fires.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_PRACOWNIKA", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_PRACOWNIKA
		{
			get
			{
				return this._ID_PRACOWNIKA;
			}
			set
			{
				if ((this._ID_PRACOWNIKA != value))
				{
					this.SendPropertyChanging();
					this._ID_PRACOWNIKA = value;
					this.SendPropertyChanged("ID_PRACOWNIKA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_UZYTKOWNIKA", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_UZYTKOWNIKA
		{
			get
			{
				return this._ID_UZYTKOWNIKA;
			}
			set
			{
				if ((this._ID_UZYTKOWNIKA != value))
				{
					this.SendPropertyChanging();
					this._ID_UZYTKOWNIKA = value;
					this.SendPropertyChanged("ID_UZYTKOWNIKA");
				}
			}
		}
		
		/// <summary>
		/// POLE1 through POLE10 share one shape: nullable VarChar(100) columns, each with its own
		/// field and the same compare-then-notify setter.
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
		/// TinyInt column, so the value is a nullable byte. The class reads and writes the number
		/// only; no behaviour here depends on it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOK_ZABLOKOWANY", DbType="TinyInt")]
		public System.Nullable<byte> DOK_ZABLOKOWANY
		{
			get
			{
				return this._DOK_ZABLOKOWANY;
			}
			set
			{
				if ((this._DOK_ZABLOKOWANY != value))
				{
					this.SendPropertyChanging();
					this._DOK_ZABLOKOWANY = value;
					this.SendPropertyChanged("DOK_ZABLOKOWANY");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TRYBREJESTRACJI", DbType="TinyInt")]
		public System.Nullable<byte> TRYBREJESTRACJI
		{
			get
			{
				return this._TRYBREJESTRACJI;
			}
			set
			{
				if ((this._TRYBREJESTRACJI != value))
				{
					this.SendPropertyChanging();
					this._TRYBREJESTRACJI = value;
					this.SendPropertyChanged("TRYBREJESTRACJI");
				}
			}
		}
		
		/// <summary>
		/// Decimal(6,2) leaves 4 digits before the point and 2 after, so the largest magnitude it
		/// can hold is 9999.99. For example, 12.345 has one decimal more than the column stores.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RABAT_NARZUT", DbType="Decimal(6,2)")]
		public System.Nullable<decimal> RABAT_NARZUT
		{
			get
			{
				return this._RABAT_NARZUT;
			}
			set
			{
				if ((this._RABAT_NARZUT != value))
				{
					this.SendPropertyChanging();
					this._RABAT_NARZUT = value;
					this.SendPropertyChanged("RABAT_NARZUT");
				}
			}
		}
		
		/// <summary>
		/// Char(6) is fixed-length. When SQL Server returns a shorter stored value, it comes back
		/// padded with trailing spaces, so "ABC" is read as "ABC   ". Assigning "ABC" afterwards
		/// compares unequal and raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OBLICZANIE_WG_CEN", DbType="Char(6)")]
		public string OBLICZANIE_WG_CEN
		{
			get
			{
				return this._OBLICZANIE_WG_CEN;
			}
			set
			{
				if ((this._OBLICZANIE_WG_CEN != value))
				{
					this.SendPropertyChanging();
					this._OBLICZANIE_WG_CEN = value;
					this.SendPropertyChanged("OBLICZANIE_WG_CEN");
				}
			}
		}
		
		/// <summary>
		/// NOT NULL key-like column with no default here. An inserted object that never set it
		/// carries 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_RACHUNKU", DbType="Decimal(18,0) NOT NULL")]
		public decimal ID_RACHUNKU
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
		/// Nullable Decimal(18,0) column: the value is a whole number or null, with no fraction
		/// digits in the column.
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
		/// VarChar(1000) column like UWAGI, with independent storage and notification.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INFORMACJE_DODATKOWE", DbType="VarChar(1000)")]
		public string INFORMACJE_DODATKOWE
		{
			get
			{
				return this._INFORMACJE_DODATKOWE;
			}
			set
			{
				if ((this._INFORMACJE_DODATKOWE != value))
				{
					this.SendPropertyChanging();
					this._INFORMACJE_DODATKOWE = value;
					this.SendPropertyChanged("INFORMACJE_DODATKOWE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZAMOWIENIE_INTERNETOWE", DbType="TinyInt")]
		public System.Nullable<byte> ZAMOWIENIE_INTERNETOWE
		{
			get
			{
				return this._ZAMOWIENIE_INTERNETOWE;
			}
			set
			{
				if ((this._ZAMOWIENIE_INTERNETOWE != value))
				{
					this.SendPropertyChanging();
					this._ZAMOWIENIE_INTERNETOWE = value;
					this.SendPropertyChanged("ZAMOWIENIE_INTERNETOWE");
				}
			}
		}
		
		/// <summary>
		/// VarChar(20) column; the setter does not check the length or content of the string.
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
		/// VarChar(50) column. The property is a plain value stored on this row, and nothing in
		/// this class ties it to ID_KONTRAHENTA.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KONTRAHENT_NAZWA", DbType="VarChar(50)")]
		public string KONTRAHENT_NAZWA
		{
			get
			{
				return this._KONTRAHENT_NAZWA;
			}
			set
			{
				if ((this._KONTRAHENT_NAZWA != value))
				{
					this.SendPropertyChanging();
					this._KONTRAHENT_NAZWA = value;
					this.SendPropertyChanged("KONTRAHENT_NAZWA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_KONTAKTU", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_KONTAKTU
		{
			get
			{
				return this._ID_KONTAKTU;
			}
			set
			{
				if ((this._ID_KONTAKTU != value))
				{
					this.SendPropertyChanging();
					this._ID_KONTAKTU = value;
					this.SendPropertyChanged("ID_KONTAKTU");
				}
			}
		}
		
		/// <summary>
		/// VarChar(101) column; as with the other strings, the length is not checked on assignment.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OSOBA_ZAMAWIAJACA", DbType="VarChar(101)")]
		public string OSOBA_ZAMAWIAJACA
		{
			get
			{
				return this._OSOBA_ZAMAWIAJACA;
			}
			set
			{
				if ((this._OSOBA_ZAMAWIAJACA != value))
				{
					this.SendPropertyChanging();
					this._OSOBA_ZAMAWIAJACA = value;
					this.SendPropertyChanged("OSOBA_ZAMAWIAJACA");
				}
			}
		}
		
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
		/// Nullable Int column. Negative numbers and zero pass the setter unchanged, since no range
		/// check is made.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DNI_PLATNOSCI", DbType="Int")]
		public System.Nullable<int> DNI_PLATNOSCI
		{
			get
			{
				return this._DNI_PLATNOSCI;
			}
			set
			{
				if ((this._DNI_PLATNOSCI != value))
				{
					this.SendPropertyChanging();
					this._DNI_PLATNOSCI = value;
					this.SendPropertyChanged("DNI_PLATNOSCI");
				}
			}
		}
		
		/// <summary>
		/// Last mapped column, a nullable TinyInt. A property added after it must follow the same
		/// pattern: a ColumnAttribute whose Storage names the field, then a setter that compares,
		/// raises Changing, stores, and raises Changed with the exact property name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FAKTURA_DO_ZAMOWIENIA", DbType="TinyInt")]
		public System.Nullable<byte> FAKTURA_DO_ZAMOWIENIA
		{
			get
			{
				return this._FAKTURA_DO_ZAMOWIENIA;
			}
			set
			{
				if ((this._FAKTURA_DO_ZAMOWIENIA != value))
				{
					this.SendPropertyChanging();
					this._FAKTURA_DO_ZAMOWIENIA = value;
					this.SendPropertyChanged("FAKTURA_DO_ZAMOWIENIA");
				}
			}
		}
	}
}
#pragma warning restore 1591
