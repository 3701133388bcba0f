/*
 * Maps rows of dbo.POZYCJA_ZAMOWIENIA to objects for LINQ to SQL, with one property per column
 * bound through ColumnAttribute to a private field and a SQL type. NOT NULL numeric columns use
 * plain decimal and nullable ones use Nullable types, while strings stay string either way. Each
 * setter compares the new value with the stored one. Only on a difference does it raise
 * PropertyChanging, write the field and raise PropertyChanged with its name. Other rows are
 * referenced only through plain ID values; no association is mapped, so nothing related is loaded
 * with a row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace erp_api
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.POZYCJA_ZAMOWIENIA")]
	public class POZYCJA_ZAMOWIENIA : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance reused for every PropertyChanging event of every object of this
		/// class. It names no property, so a listener that needs the name has to wait for
		/// PropertyChanged.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private decimal _ID_POZYCJI_ZAMOWIENIA;

		private System.Nullable<decimal> _ID_ZAMOWIENIA;

		private System.Nullable<decimal> _ID_ARTYKULU;

		private string _KOD_VAT;

		/// <summary>
		/// Fields mapped to NOT NULL numeric columns are plain decimals that start at 0. A new
		/// object inserted without setting them therefore writes zeros, not nulls.
		/// </summary>
		private decimal _ZAMOWIONO;

		private decimal _ZREALIZOWANO;

		private decimal _DO_REALIZACJI;

		private decimal _ZAREZERWOWANO;

		private decimal _DO_REZERWACJI;

		private decimal _CENA_NETTO;

		private decimal _CENA_BRUTTO;

		private System.Nullable<decimal> _CENA_NETTO_WAL;

		private System.Nullable<decimal> _CENA_BRUTTO_WAL;

		private decimal _PRZELICZNIK;

		private string _JEDNOSTKA;

		private decimal _NARZUT;

		private decimal _DO_REZ_USER;

		private System.Nullable<decimal> _DO_REZ_POP;

		private decimal _STAN_ZREALIZOWANO;

		private System.Nullable<byte> _TYP;

		private string _OPIS;

		private System.Nullable<byte> _TRYBREJESTRACJI;

		private System.Nullable<decimal> _ID_DOSTAWY_REZ;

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

		private System.Nullable<decimal> _ID_WARIANTU;

		public POZYCJA_ZAMOWIENIA()
		{
		}
		
		/// <summary>
		/// Primary key from an IDENTITY column. LINQ to SQL omits it from the INSERT and, through
		/// AutoSync.OnInsert, reads the generated number back into this property once the insert
		/// has run. A value assigned before that is overwritten.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ID_POZYCJI_ZAMOWIENIA", AutoSync = AutoSync.OnInsert, DbType = "Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
		public decimal ID_POZYCJI_ZAMOWIENIA
		{
			get
			{
				return this._ID_POZYCJI_ZAMOWIENIA;
			}
			set
			{
				// Compare-then-set guard shared by every setter: assigning the value already held
				// raises neither event, so change tracking and bound views see only real edits.
				if ((this._ID_POZYCJI_ZAMOWIENIA != value))
				{
					// PropertyChanging comes before the write, so a listener still reads the old
					// value; PropertyChanged comes after, so it reads the new one.
					this.SendPropertyChanging();
					this._ID_POZYCJI_ZAMOWIENIA = value;
					this.SendPropertyChanged("ID_POZYCJI_ZAMOWIENIA");
				}
			}
		}
		
		/// <summary>
		/// This is a lifted comparison on Nullable&lt;decimal&gt;. Null against null counts as
		/// equal and raises nothing, while null against 0 counts as different, so both clearing and
		/// setting a value raise both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ID_ZAMOWIENIA", DbType = "Decimal(18,0)")]
		public System.Nullable<decimal> ID_ZAMOWIENIA
		{
			get
			{
				return this._ID_ZAMOWIENIA;
			}
			set
			{
				if ((this._ID_ZAMOWIENIA != value))
				{
					this.SendPropertyChanging();
					this._ID_ZAMOWIENIA = value;
					this.SendPropertyChanged("ID_ZAMOWIENIA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ID_ARTYKULU", DbType = "Decimal(18,0)")]
		public System.Nullable<decimal> ID_ARTYKULU
		{
			get
			{
				return this._ID_ARTYKULU;
			}
			set
			{
				if ((this._ID_ARTYKULU != value))
				{
					this.SendPropertyChanging();
					this._ID_ARTYKULU = value;
					this.SendPropertyChanged("ID_ARTYKULU");
				}
			}
		}

		/// <summary>
		/// String != here is ordinal and case-sensitive. Changing only the letter case counts as a
		/// change and raises both events, and null and an empty string also count as different.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_KOD_VAT", DbType = "VarChar(3)")]
		public string KOD_VAT
		{
			get
			{
				return this._KOD_VAT;
			}
			set
			{
				if ((this._KOD_VAT != value))
				{
					this.SendPropertyChanging();
					this._KOD_VAT = value;
					this.SendPropertyChanged("KOD_VAT");
				}
			}
		}
		
		/// <summary>
		/// Decimal(16,6) allows ten integer digits and six fractional ones. The five columns from
		/// ZAMOWIONO to DO_REZERWACJI share this type, as do PRZELICZNIK, DO_REZ_USER, DO_REZ_POP
		/// and STAN_ZREALIZOWANO.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ZAMOWIONO", DbType = "Decimal(16,6) NOT NULL")]
		public decimal ZAMOWIONO
		{
			get
			{
				return this._ZAMOWIONO;
			}
			set
			{
				// Decimal equality ignores scale: with 5.0 stored, setting 5.000000 compares
				// equal, so no event fires and the field keeps 5.0.
				if ((this._ZAMOWIONO != value))
				{
					this.SendPropertyChanging();
					this._ZAMOWIONO = value;
					this.SendPropertyChanged("ZAMOWIONO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ZREALIZOWANO", DbType = "Decimal(16,6) NOT NULL")]
		public decimal ZREALIZOWANO
		{
			get
			{
				return this._ZREALIZOWANO;
			}
			set
			{
				if ((this._ZREALIZOWANO != value))
				{
					this.SendPropertyChanging();
					this._ZREALIZOWANO = value;
					this.SendPropertyChanged("ZREALIZOWANO");
				}
			}
		}
		
		/// <summary>
		/// The setters keep no relation between these amounts. DO_REALIZACJI is stored exactly as
		/// given and is not derived here from ZAMOWIONO or ZREALIZOWANO.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DO_REALIZACJI", DbType = "Decimal(16,6) NOT NULL")]
		public decimal DO_REALIZACJI
		{
			get
			{
				return this._DO_REALIZACJI;
			}
			set
			{
				if ((this._DO_REALIZACJI != value))
				{
					this.SendPropertyChanging();
					this._DO_REALIZACJI = value;
					this.SendPropertyChanged("DO_REALIZACJI");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ZAREZERWOWANO", DbType = "Decimal(16,6) NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DO_REZERWACJI", DbType = "Decimal(16,6) NOT NULL")]
		public decimal DO_REZERWACJI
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
		/// Decimal(14,4) gives ten integer digits and four fractional ones. CENA_NETTO and
		/// CENA_BRUTTO are set independently; neither setter recomputes the other or reads KOD_VAT.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CENA_NETTO", DbType = "Decimal(14,4) NOT NULL")]
		public decimal CENA_NETTO
		{
			get
			{
				return this._CENA_NETTO;
			}
			set
			{
				if ((this._CENA_NETTO != value))
				{
					this.SendPropertyChanging();
					this._CENA_NETTO = value;
					this.SendPropertyChanged("CENA_NETTO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CENA_BRUTTO", DbType = "Decimal(14,4) NOT NULL")]
		public decimal CENA_BRUTTO
		{
			get
			{
				return this._CENA_BRUTTO;
			}
			set
			{
				if ((this._CENA_BRUTTO != value))
				{
					this.SendPropertyChanging();
					this._CENA_BRUTTO = value;
					this.SendPropertyChanged("CENA_BRUTTO");
				}
			}
		}
		
		/// <summary>
		/// Nullable, unlike CENA_NETTO. A row can therefore hold null here, while CENA_NETTO always
		/// holds a number, which is 0 by default.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CENA_NETTO_WAL", DbType = "Decimal(14,4)")]
		public System.Nullable<decimal> CENA_NETTO_WAL
		{
			get
			{
				return this._CENA_NETTO_WAL;
			}
			set
			{
				if ((this._CENA_NETTO_WAL != value))
				{
					this.SendPropertyChanging();
					this._CENA_NETTO_WAL = value;
					this.SendPropertyChanged("CENA_NETTO_WAL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CENA_BRUTTO_WAL", DbType = "Decimal(14,4)")]
		public System.Nullable<decimal> CENA_BRUTTO_WAL
		{
			get
			{
				return this._CENA_BRUTTO_WAL;
			}
			set
			{
				if ((this._CENA_BRUTTO_WAL != value))
				{
					this.SendPropertyChanging();
					this._CENA_BRUTTO_WAL = value;
					this.SendPropertyChanged("CENA_BRUTTO_WAL");
				}
			}
		}
		
		/// <summary>
		/// Same name and DbType as PRZELICZNIK on the JEDNOSTKA class, but NOT NULL here. It is
		/// therefore a plain decimal that defaults to 0 rather than null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_PRZELICZNIK", DbType = "Decimal(16,6) NOT NULL")]
		public decimal PRZELICZNIK
		{
			get
			{
				return this._PRZELICZNIK;
			}
			set
			{
				if ((this._PRZELICZNIK != value))
				{
					this.SendPropertyChanging();
					this._PRZELICZNIK = value;
					this.SendPropertyChanged("PRZELICZNIK");
				}
			}
		}
		
		/// <summary>
		/// Free text of VarChar(10), the same width as SKROT on the JEDNOSTKA class. It is a plain
		/// string, not a key or an association to that class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_JEDNOSTKA", DbType = "VarChar(10)")]
		public string JEDNOSTKA
		{
			get
			{
				return this._JEDNOSTKA;
			}
			set
			{
				if ((this._JEDNOSTKA != value))
				{
					this.SendPropertyChanging();
					this._JEDNOSTKA = value;
					this.SendPropertyChanged("JEDNOSTKA");
				}
			}
		}
		
		/// <summary>
		/// Decimal(8,4) leaves only four digits before the point, so stored values stay below 10000
		/// in magnitude. Larger values fit the decimal field but not the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_NARZUT", DbType = "Decimal(8,4) NOT NULL")]
		public decimal NARZUT
		{
			get
			{
				return this._NARZUT;
			}
			set
			{
				if ((this._NARZUT != value))
				{
					this.SendPropertyChanging();
					this._NARZUT = value;
					this.SendPropertyChanged("NARZUT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DO_REZ_USER", DbType = "Decimal(16,6) NOT NULL")]
		public decimal DO_REZ_USER
		{
			get
			{
				return this._DO_REZ_USER;
			}
			set
			{
				if ((this._DO_REZ_USER != value))
				{
					this.SendPropertyChanging();
					this._DO_REZ_USER = value;
					this.SendPropertyChanged("DO_REZ_USER");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DO_REZ_POP", DbType = "Decimal(16,6)")]
		public System.Nullable<decimal> DO_REZ_POP
		{
			get
			{
				return this._DO_REZ_POP;
			}
			set
			{
				if ((this._DO_REZ_POP != value))
				{
					this.SendPropertyChanging();
					this._DO_REZ_POP = value;
					this.SendPropertyChanged("DO_REZ_POP");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_STAN_ZREALIZOWANO", DbType = "Decimal(16,6) NOT NULL")]
		public decimal STAN_ZREALIZOWANO
		{
			get
			{
				return this._STAN_ZREALIZOWANO;
			}
			set
			{
				if ((this._STAN_ZREALIZOWANO != value))
				{
					this.SendPropertyChanging();
					this._STAN_ZREALIZOWANO = value;
					this.SendPropertyChanged("STAN_ZREALIZOWANO");
				}
			}
		}
		
		/// <summary>
		/// Nullable&lt;byte&gt; for a TinyInt column, with a range of 0 to 255. Null compares
		/// unequal to 0 in the setter, so switching between them raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TYP", DbType = "TinyInt")]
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
		/// VarChar(500), the widest text column in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_OPIS", DbType = "VarChar(500)")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TRYBREJESTRACJI", DbType = "TinyInt")]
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
		/// Another plain ID value like ID_ZAMOWIENIA and ID_ARTYKULU. As Decimal(18,0) it holds
		/// whole numbers only, and no related object is loaded through it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ID_DOSTAWY_REZ", DbType = "Decimal(18,0)")]
		public System.Nullable<decimal> ID_DOSTAWY_REZ
		{
			get
			{
				return this._ID_DOSTAWY_REZ;
			}
			set
			{
				if ((this._ID_DOSTAWY_REZ != value))
				{
					this.SendPropertyChanging();
					this._ID_DOSTAWY_REZ = value;
					this.SendPropertyChanged("ID_DOSTAWY_REZ");
				}
			}
		}
		
		/// <summary>
		/// POLE1 through POLE10 are ten optional VarChar(100) columns with the same setter pattern.
		/// Each raises PropertyChanged with its own name, which is how listeners tell them apart.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_POLE1", DbType = "VarChar(100)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_POLE2", DbType = "VarChar(100)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_POLE3", DbType = "VarChar(100)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_POLE4", DbType = "VarChar(100)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_POLE5", DbType = "VarChar(100)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_POLE6", DbType = "VarChar(100)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_POLE7", DbType = "VarChar(100)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_POLE8", DbType = "VarChar(100)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_POLE9", DbType = "VarChar(100)")]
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
		/// The name string passed to SendPropertyChanged must match the property name, since
		/// INotifyPropertyChanged listeners such as bindings look the property up by that text.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_POLE10", DbType = "VarChar(100)")]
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
		/// The attribute sets no Name, so LINQ to SQL takes the column name from the property name.
		/// Renaming the property therefore changes the column it maps to.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ID_WARIANTU", DbType = "Decimal(18,0)")]
		public System.Nullable<decimal> ID_WARIANTU
		{
			get
			{
				return this._ID_WARIANTU;
			}
			set
			{
				if ((this._ID_WARIANTU != value))
				{
					this.SendPropertyChanging();
					this._ID_WARIANTU = value;
					this.SendPropertyChanged("ID_WARIANTU");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a subclass can add work. The null test skips the call when nothing has
		/// subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates a new PropertyChangedEventArgs on each call, unlike the shared changing args,
		/// because each one carries the name of the property that was set.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
