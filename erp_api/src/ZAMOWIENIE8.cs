/*
 * Maps rows of the dbo.ZAMOWIENIE table to objects for LINQ to SQL and reports each change made
 * through a property setter to listeners. Each mapped property pairs a private backing field with
 * a Column attribute whose Storage names that field, so the DataContext fills fields directly when
 * it loads a row and the setters run only when other code assigns values. Every setter follows one
 * sequence: compare, SendPropertyChanging, assign, then SendPropertyChanged with the property's
 * name. The DataContext relies on the changing event to record original values before an update,
 * and on the key and identity settings of ID_ZAMOWIENIA to track and insert rows.
 */
namespace erp_api
{
	using System.Data.Linq.Mapping;
	using System.Data.Linq;
	using System;
	using System.ComponentModel;

	/// <summary>
	/// The Table attribute binds the class to dbo.ZAMOWIENIE. The two interfaces let a DataContext
	/// subscribe to change events instead of keeping a full copy of each loaded object to compare
	/// against at SubmitChanges.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ZAMOWIENIE")]
	public class ZAMOWIENIE8 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging raise, so
		/// an assignment allocates no new arguments. Listeners learn which object is about to
		/// change but not which property, and that is enough for LINQ to SQL to snapshot the whole
		/// object.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private decimal _ID_ZAMOWIENIA;
		
		private System.Nullable<decimal> _ID_KONTRAHENTA;
		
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
		
		private string _NUMER_PRZESYLKI;
		
		private System.Nullable<decimal> _ID_OPERATORA_PRZESYLKI;
		/// <summary>
		/// Raised just before a backing field is overwritten, always with the shared empty-name
		/// arguments.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after the backing field holds the new value, carrying the property's name, so
		/// binding consumers can refresh only that property.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Leaves every field at its default: nullable fields start as null, and plain decimals
		/// start at 0. LINQ to SQL needs a parameterless constructor to create objects for queried
		/// rows.
		/// </summary>
		public ZAMOWIENIE8()
		{
		}
		
		/// <summary>
		/// The key is an IDENTITY column. IsDbGenerated keeps it out of the INSERT, and
		/// AutoSync.OnInsert reads the generated value back into _ID_ZAMOWIENIA after SubmitChanges
		/// inserts the row. A new object therefore reads 0 before submit and the server-assigned
		/// number afterwards. IsPrimaryKey makes this the value the DataContext uses to tell
		/// objects apart.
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
				// Only a different value proceeds. Decimal equality ignores trailing zeros, so
				// assigning 7.00 where 7 is held counts as no change, and no event fires.
				if ((this._ID_ZAMOWIENIA != value))
				{
					// Changing must fire before the assignment so that a listening DataContext can
					// copy the original values while they are still intact. If it fired after the
					// write, the new value would look original and the update could go unsent.
					this.SendPropertyChanging();
					this._ID_ZAMOWIENIA = value;
					// The string must match the property name exactly, since listeners look
					// properties up by it. A renamed property with a stale string would notify
					// under the wrong name.
					this.SendPropertyChanged("ID_ZAMOWIENIA");
				}
			}
		}
		
		/// <summary>
		/// Nullable columns map to Nullable&lt;T&gt; fields, so a database NULL round-trips as null
		/// rather than being read as 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_KONTRAHENTA", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_KONTRAHENTA
		{
			get
			{
				return this._ID_KONTRAHENTA;
			}
			set
			{
				// With lifted comparison, null compared with null is equal, but null compared with
				// 0 is not. Changing a stored 0 to null therefore raises both events and is saved
				// as NULL.
				if ((this._ID_KONTRAHENTA != value))
				{
					this.SendPropertyChanging();
					this._ID_KONTRAHENTA = value;
					this.SendPropertyChanged("ID_KONTRAHENTA");
				}
			}
		}
		
		/// <summary>
		/// NOT NULL columns use plain decimal, which cannot hold null. A new object that never
		/// assigns this property inserts 0 here.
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
		/// The setter does no length check, so keeping the value within 30 characters is left to
		/// the caller and the database.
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
				// String inequality compares contents ordinally, not references. An empty string
				// and null differ, so swapping one for the other raises the events and marks the
				// object changed.
				if ((this._NUMER != value))
				{
					this.SendPropertyChanging();
					this._NUMER = value;
					this.SendPropertyChanged("NUMER");
				}
			}
		}
		
		/// <summary>
		/// The Int column is exposed as int?. The setter stores any int without a range or format
		/// check.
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
		/// Decimal(14,4) keeps four fractional digits and at most ten before the point, so the
		/// largest value is 9999999999.9999. A value such as 1.23456 carries more fractional digits
		/// than the column can hold exactly.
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
		/// TinyInt maps to byte, so both sides share the range 0 to 255, and no byte value falls
		/// outside what the column accepts.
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
		/// This is NOT NULL but, unlike ID_ZAMOWIENIA, not marked IsDbGenerated. Whatever the field
		/// holds, 0 if never set, is written on insert.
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
		/// Decimal(14,8) leaves only six digits before the point, so the column tops out at
		/// 999999.99999999. A value of 1000000 fits a C# decimal but not this column.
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
		/// Capped at three characters by the column type. Nothing in the setter enforces that.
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
		/// The column holds a single character, yet the property is a string, so a longer value can
		/// still be assigned here.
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
		/// This column and INFORMACJE_DODATKOWE are the widest text columns on the class, at 1000
		/// characters each.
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
		/// POLE1 to POLE10 share one mapping, nullable VarChar(100), and differ only in the column
		/// and field they bind.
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
		/// Decimal(6,2) is the narrowest numeric range on the class, from -9999.99 to 9999.99 in
		/// steps of 0.01.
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
		/// Char(6) is fixed width, so SQL Server pads shorter values with spaces. Saving "AB" loads
		/// back as "AB" followed by four spaces. Assigning "AB" to that loaded object then counts
		/// as a change, because the strings differ.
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
		/// NOT NULL and not generated, so a new object should receive a real value before insert,
		/// or 0 is written.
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
		/// Stored as a plain int? with no range check, so zero and negative numbers pass through
		/// unchanged.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NUMER_PRZESYLKI", DbType="VarChar(50)")]
		public string NUMER_PRZESYLKI
		{
			get
			{
				return this._NUMER_PRZESYLKI;
			}
			set
			{
				if ((this._NUMER_PRZESYLKI != value))
				{
					this.SendPropertyChanging();
					this._NUMER_PRZESYLKI = value;
					this.SendPropertyChanged("NUMER_PRZESYLKI");
				}
			}
		}
		
		/// <summary>
		/// This is the last mapped column. A new column needs its own field, a Column attribute
		/// whose Storage matches that field, and a setter that follows the same compare, notify,
		/// assign, notify sequence.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_OPERATORA_PRZESYLKI", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_OPERATORA_PRZESYLKI
		{
			get
			{
				return this._ID_OPERATORA_PRZESYLKI;
			}
			set
			{
				if ((this._ID_OPERATORA_PRZESYLKI != value))
				{
					this.SendPropertyChanging();
					this._ID_OPERATORA_PRZESYLKI = value;
					this.SendPropertyChanged("ID_OPERATORA_PRZESYLKI");
				}
			}
		}
		
		/// <summary>
		/// Protected virtual, so a derived entity can extend or replace the notification. Every
		/// setter calls it without saying which property is changing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no subscriber, such as an object never attached to a DataContext or bound to
			// anything, the call does nothing, and the assignment still goes ahead.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called after each real assignment, receiving the property's name as a literal string.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Unlike the changing event, this builds new arguments each time, because they
				// carry the specific property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
