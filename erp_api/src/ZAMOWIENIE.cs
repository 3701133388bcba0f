/*
 * Maps one row of the dbo.ZAMOWIENIE table to a LINQ to SQL entity, with one property per column
 * and a private field behind each one. LINQ to SQL fills and reads the private fields named in
 * each Storage setting when it loads or saves a row, so loading a row skips the setters. When
 * application code assigns a different value, the setter raises PropertyChanging, stores the
 * value, and then raises PropertyChanged with the property name. A DataContext tracking the entity
 * listens for these events to learn which rows to update on SubmitChanges.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace erp_api
{
	/// <summary>
	/// The table name here and the column names in each ColumnAttribute must match the database
	/// exactly, because LINQ to SQL builds its SQL from them. Renaming a property is harmless, but
	/// changing a Storage string without renaming the field breaks the mapping.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ZAMOWIENIE")]
	public class ZAMOWIENIE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// event. Handlers therefore learn only that some column is about to change, never which
		/// one. This is enough for a change tracker that copies the entity's state before the first
		/// edit.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Holds the database-assigned key. It stays 0 on a new object until an insert has been
		/// submitted and read back.
		/// </summary>
		private decimal _ID_ZAMOWIENIA;
		
		/// <summary>
		/// Nullable because the column allows NULL. A missing value is null here, which is distinct
		/// from 0.
		/// </summary>
		private System.Nullable<decimal> _ID_KONTRAHENTA;
		
		/// <summary>
		/// A non-nullable decimal for a NOT NULL column. If code never sets it, a new object
		/// carries 0, and that 0 is what gets inserted.
		/// </summary>
		private decimal _ID_FIRMY;
		
		private decimal _ID_MAGAZYNU;
		
		private string _NUMER;
		
		/// <summary>
		/// Stored as a plain Int column, not a SQL date type, so no date conversion happens in this
		/// class.
		/// </summary>
		private System.Nullable<int> _DATA;
		
		private System.Nullable<int> _DATA_REALIZACJI;
		
		/// <summary>
		/// Matches Decimal(14,4): at most 10 digits before the point and 4 after, for example
		/// 1234567890.1234.
		/// </summary>
		private System.Nullable<decimal> _ZALICZKA;
		
		/// <summary>
		/// TinyInt columns map to byte, so values are limited to 0 through 255 before they ever
		/// reach the database.
		/// </summary>
		private System.Nullable<byte> _PRIORYTET;
		
		private System.Nullable<byte> _AUTO_REZERWACJA;
		
		private string _NR_ZAMOWIENIA_KLIENTA;
		
		private System.Nullable<byte> _TYP;
		
		/// <summary>
		/// NOT NULL but not marked IsDbGenerated, so the value on the object is the one sent on
		/// insert, including the default 0.
		/// </summary>
		private decimal _AUTONUMER;
		
		private System.Nullable<decimal> _WARTOSC_BRUTTO;
		
		private System.Nullable<decimal> _WARTOSC_NETTO;
		
		private System.Nullable<decimal> _WARTOSC_NETTO_WAL;
		
		private System.Nullable<decimal> _WARTOSC_BRUTTO_WAL;
		
		/// <summary>
		/// Has more fractional room than the other money fields, matching Decimal(14,8): 6 whole
		/// digits and 8 decimals, for example 123456.12345678.
		/// </summary>
		private System.Nullable<decimal> _PRZELICZNIK_WAL;
		
		/// <summary>
		/// The column holds at most 3 characters. No length check happens here, so a longer string
		/// is only rejected or cut by the database on submit.
		/// </summary>
		private string _SYM_WAL;
		
		private System.Nullable<byte> _DOK_WAL;
		
		private System.Nullable<int> _DATA_KURS_WAL;
		
		private System.Nullable<decimal> _SEMAFOR;
		
		/// <summary>
		/// A VarChar(1) column, so any stored value longer than one character only fails when
		/// changes are submitted.
		/// </summary>
		private string _STAN_REALIZ;
		
		private string _STATUS_ZAM;
		
		private System.Nullable<byte> _FLAGA_STANU;
		
		/// <summary>
		/// The widest text column in this table, at up to 1000 characters.
		/// </summary>
		private string _UWAGI;
		
		private System.Nullable<decimal> _ID_PRACOWNIKA;
		
		private System.Nullable<decimal> _ID_UZYTKOWNIKA;
		
		/// <summary>
		/// POLE1 through POLE10 share the same VarChar(100) shape and setter pattern. Each has its
		/// own field and its own event name.
		/// </summary>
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
		
		/// <summary>
		/// Decimal(6,2) allows values up to 9999.99 in magnitude. A value such as 12.345 has more
		/// scale than the column keeps.
		/// </summary>
		private System.Nullable<decimal> _RABAT_NARZUT;
		
		/// <summary>
		/// The Char(6) column is fixed length, so the database stores and returns values padded
		/// with trailing spaces to six characters.
		/// </summary>
		private string _OBLICZANIE_WG_CEN;
		
		/// <summary>
		/// NOT NULL and not database-generated, so callers must set it before insert; otherwise 0
		/// is written.
		/// </summary>
		private decimal _ID_RACHUNKU;
		
		private System.Nullable<decimal> _ID_ETYKIETY;
		
		/// <summary>
		/// Leaves every field at its default: nullable and string fields null, and non-nullable
		/// decimals 0. LINQ to SQL also uses this constructor when it builds objects from query
		/// results.
		/// </summary>
		public ZAMOWIENIE()
		{
		}
		
		/// <summary>
		/// IsDbGenerated keeps this column out of INSERT statements, and AutoSync.OnInsert makes
		/// LINQ to SQL write the new identity value into _ID_ZAMOWIENIA after the insert.
		/// IsPrimaryKey makes it the key that identity tracking and UPDATE/DELETE statements use.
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
				// Assigning a value equal to the current one raises no events, so the entity is
				// not marked as changed and no UPDATE is produced for it.
				if ((this._ID_ZAMOWIENIA != value))
				{
					// PropertyChanging must fire before the field is overwritten. A tracker that
					// snapshots the entity on this event would otherwise record the new value as
					// the original.
					this.SendPropertyChanging();
					this._ID_ZAMOWIENIA = value;
					// The name passed must equal the property name, because PropertyChanged
					// listeners such as data bindings look the property up by that string.
					this.SendPropertyChanged("ID_ZAMOWIENIA");
				}
			}
		}
		
		/// <summary>
		/// On Nullable&lt;decimal&gt;, != is lifted: null versus null counts as equal and raises
		/// nothing, while null versus 0 counts as different and raises both events.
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
				// Setting this from null to a value, or back to null, counts as a change and marks
				// the row for update.
				if ((this._ID_KONTRAHENTA != value))
				{
					this.SendPropertyChanging();
					this._ID_KONTRAHENTA = value;
					this.SendPropertyChanged("ID_KONTRAHENTA");
				}
			}
		}
		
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
		/// Compares strings with the string != operator, which checks contents ordinally. Null and
		/// an empty string count as different, so replacing null with "" raises both events.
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
				// Because the comparison is by content, assigning a new string instance with the
				// same characters is treated as no change.
				if ((this._NUMER != value))
				{
					this.SendPropertyChanging();
					this._NUMER = value;
					this.SendPropertyChanged("NUMER");
				}
			}
		}
		
		/// <summary>
		/// Same lifted comparison as the other nullable fields: null to 0 is a change, while 5 to 5
		/// is not.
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
		/// Precision and scale come from DbType only for schema purposes; the setter accepts any
		/// decimal, and values outside Decimal(14,4) surface when changes are submitted.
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
		/// The C# type already caps the value at 255, so no range check is needed in the setter.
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
		/// Unlike ID_ZAMOWIENIA, this NOT NULL key-like column has no IsDbGenerated flag, so the
		/// database does not fill it from this mapping.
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
		/// Setting 1.5m and later 1.50m raises no events, because decimal equality ignores trailing
		/// zeros.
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
		/// The three-character limit on the column is not enforced by the setter.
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
		/// STAN_REALIZ and STATUS_ZAM are single-character text columns mapped to string, not char,
		/// so null is a valid value.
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
		/// Text beyond 1000 characters passes the setter and only meets the column limit when
		/// changes are submitted.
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
		/// Each POLE property raises its own name in PropertyChanged, even though all ten share one
		/// field shape.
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
		/// With scale 2, a value such as 12.345 can only be stored with two decimals once it
		/// reaches the column.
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
		/// The column pads values to six characters, so "ABC" written here comes back as "ABC   "
		/// on a later load. A later assignment of "ABC" then compares unequal and marks the row as
		/// changed.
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
				// The comparison is exact, so trailing spaces count. Trimmed and padded forms of
				// the same text are seen as different values.
				if ((this._OBLICZANIE_WG_CEN != value))
				{
					this.SendPropertyChanging();
					this._OBLICZANIE_WG_CEN = value;
					this.SendPropertyChanged("OBLICZANIE_WG_CEN");
				}
			}
		}
		
		/// <summary>
		/// Must be assigned before insert; the C# default of 0 is otherwise sent, since the column
		/// is neither nullable nor generated.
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
		/// The last mapped column, nullable like the other optional identifiers. Only the fields
		/// with a ColumnAttribute take part in loading and saving.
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
		/// Raised before any mapped field changes, always with empty event arguments.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a mapped field changes, with the property name, so listeners can refresh
		/// just that value.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a derived entity can hook in before every change. Each setter calls it before
		/// assigning, with no arguments, because the shared event arguments carry no name.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Sends the single static instance rather than creating a new one for each call,
				// so no allocation happens per change.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called by each setter only after its field already holds the new value, so handlers
		/// reading the property see the updated value.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new PropertyChangedEventArgs is created on each call because the name differs
				// for each property.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
