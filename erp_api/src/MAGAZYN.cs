/*
 * Maps rows of dbo.MAGAZYN for LINQ to SQL, one property per column. The columns are a
 * database-generated key, a nullable ID_FIRMY, three required strings, a required ID_RACHUNKU,
 * many optional strings and two nullable TinyInt columns. Every setter runs the same sequence of
 * compare, PropertyChanging, field write and PropertyChanged as DATY_KURSOW and KURSY_WALUT, so a
 * change reaches a subscribed tracker while the old value is still in place. A new instance has
 * every field at its default, so the caller must fill the NOT NULL columns before the row is
 * inserted.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MAGAZYN")]
	public class MAGAZYN : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared by every instance. The changing notification never names the property, while the
		/// changed notification always does.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// The Storage names in the attributes point LINQ to SQL at these fields. Loading a row
		/// therefore bypasses the setters and raises no events.
		/// </summary>
		private decimal _ID_MAGAZYNU;
		private System.Nullable<decimal> _ID_FIRMY;
		private string _NAZWA;
		private string _SYMBOL;
		private string _LOKALIZACJA;
		private string _OPIS;
		private string _STAN_MAGAZYNU;
		private string _KONTO_FK_MAGAZYNU;
		private string _KONTO_FK_OPAKOWAN;
		private string _KONTO_FK_TOWWDRODZE;
		private string _NAGLOWEK;
		private string _MIEJSCE_WYSTAWIENIA;
		private string _WYROZNIK_SYNCHRONIZACJI;
		/// <summary>
		/// A value type, so it starts at 0 rather than null.
		/// </summary>
		private decimal _ID_RACHUNKU;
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
		/// byte? fields for TinyInt columns; they take null or a value from 0 to 255.
		/// </summary>
		private System.Nullable<byte> _REMANENT_CZASTKOWY;
		private System.Nullable<byte> _WSPOLNA_NUM_INDEKSOW;
		private string _MASKA_I_KATALOG;
		private string _MASKA_I_HANDL;
		
		public MAGAZYN()
		{
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert: the database assigns the identity, and any value
		/// set before the insert is not sent. After SubmitChanges inserts the row, the new key is
		/// written back into _ID_MAGAZYNU. Until then a new instance reads 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_MAGAZYNU", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
		/// Nullable Decimal(18,0), the same shape as the other keys. No Association is declared, so
		/// links to other tables are made in queries.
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
		/// CanBeNull=false matches the NOT NULL column, yet the constructor leaves _NAZWA null, so
		/// it must be assigned before insert. SYMBOL and WYROZNIK_SYNCHRONIZACJI below follow the
		/// same rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAZWA", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string NAZWA
		{
			get
			{
				return this._NAZWA;
			}
			set
			{
				// String != compares contents ordinally, so assigning an equal but separate string
				// raises nothing. Null and the empty string count as different values, so
				// switching between them raises both events.
				if ((this._NAZWA != value))
				{
					this.SendPropertyChanging();
					this._NAZWA = value;
					this.SendPropertyChanged("NAZWA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SYMBOL", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string SYMBOL
		{
			get
			{
				return this._SYMBOL;
			}
			set
			{
				if ((this._SYMBOL != value))
				{
					this.SendPropertyChanging();
					this._SYMBOL = value;
					this.SendPropertyChanged("SYMBOL");
				}
			}
		}
		
		/// <summary>
		/// Optional column: null is allowed and maps to NULL. The setter does not check the
		/// VarChar(100) limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LOKALIZACJA", DbType="VarChar(100)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STAN_MAGAZYNU", DbType="VarChar(10)")]
		public string STAN_MAGAZYNU
		{
			get
			{
				return this._STAN_MAGAZYNU;
			}
			set
			{
				if ((this._STAN_MAGAZYNU != value))
				{
					this.SendPropertyChanging();
					this._STAN_MAGAZYNU = value;
					this.SendPropertyChanged("STAN_MAGAZYNU");
				}
			}
		}
		
		/// <summary>
		/// Three VarChar(70) columns with identical handling; length is not enforced here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KONTO_FK_MAGAZYNU", DbType="VarChar(70)")]
		public string KONTO_FK_MAGAZYNU
		{
			get
			{
				return this._KONTO_FK_MAGAZYNU;
			}
			set
			{
				if ((this._KONTO_FK_MAGAZYNU != value))
				{
					this.SendPropertyChanging();
					this._KONTO_FK_MAGAZYNU = value;
					this.SendPropertyChanged("KONTO_FK_MAGAZYNU");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KONTO_FK_OPAKOWAN", DbType="VarChar(70)")]
		public string KONTO_FK_OPAKOWAN
		{
			get
			{
				return this._KONTO_FK_OPAKOWAN;
			}
			set
			{
				if ((this._KONTO_FK_OPAKOWAN != value))
				{
					this.SendPropertyChanging();
					this._KONTO_FK_OPAKOWAN = value;
					this.SendPropertyChanged("KONTO_FK_OPAKOWAN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KONTO_FK_TOWWDRODZE", DbType="VarChar(70)")]
		public string KONTO_FK_TOWWDRODZE
		{
			get
			{
				return this._KONTO_FK_TOWWDRODZE;
			}
			set
			{
				if ((this._KONTO_FK_TOWWDRODZE != value))
				{
					this.SendPropertyChanging();
					this._KONTO_FK_TOWWDRODZE = value;
					this.SendPropertyChanged("KONTO_FK_TOWWDRODZE");
				}
			}
		}
		
		/// <summary>
		/// At VarChar(500) this is the widest column in the class; like every string setter here,
		/// it stores whatever it is given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAGLOWEK", DbType="VarChar(500)")]
		public string NAGLOWEK
		{
			get
			{
				return this._NAGLOWEK;
			}
			set
			{
				if ((this._NAGLOWEK != value))
				{
					this.SendPropertyChanging();
					this._NAGLOWEK = value;
					this.SendPropertyChanged("NAGLOWEK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MIEJSCE_WYSTAWIENIA", DbType="VarChar(50)")]
		public string MIEJSCE_WYSTAWIENIA
		{
			get
			{
				return this._MIEJSCE_WYSTAWIENIA;
			}
			set
			{
				if ((this._MIEJSCE_WYSTAWIENIA != value))
				{
					this.SendPropertyChanging();
					this._MIEJSCE_WYSTAWIENIA = value;
					this.SendPropertyChanged("MIEJSCE_WYSTAWIENIA");
				}
			}
		}
		
		/// <summary>
		/// NOT NULL with CanBeNull=false. A new instance holds null here until it is set, and a
		/// null left in place would violate the NOT NULL constraint on insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WYROZNIK_SYNCHRONIZACJI", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string WYROZNIK_SYNCHRONIZACJI
		{
			get
			{
				return this._WYROZNIK_SYNCHRONIZACJI;
			}
			set
			{
				if ((this._WYROZNIK_SYNCHRONIZACJI != value))
				{
					this.SendPropertyChanging();
					this._WYROZNIK_SYNCHRONIZACJI = value;
					this.SendPropertyChanged("WYROZNIK_SYNCHRONIZACJI");
				}
			}
		}
		
		/// <summary>
		/// Non-nullable decimal over a NOT NULL column that the database does not generate, so 0 is
		/// stored if it is never assigned. For example, a new MAGAZYN with only NAZWA, SYMBOL and
		/// WYROZNIK_SYNCHRONIZACJI set is inserted with ID_RACHUNKU 0.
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
		/// POLE1 through POLE10 are ten identical optional VarChar(100) columns. Each raises its
		/// own name in PropertyChanged, so a handler can tell them apart.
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
		
		/// <summary>
		/// Last of the ten numbered columns. Adding another needs a field, a ColumnAttribute naming
		/// that field as Storage, and a setter that raises the new name.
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
		/// TinyInt maps to byte?, so values outside 0 to 255 cannot be assigned without an explicit
		/// cast. Lifted != treats null and 0 as different values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_REMANENT_CZASTKOWY", DbType="TinyInt")]
		public System.Nullable<byte> REMANENT_CZASTKOWY
		{
			get
			{
				return this._REMANENT_CZASTKOWY;
			}
			set
			{
				if ((this._REMANENT_CZASTKOWY != value))
				{
					this.SendPropertyChanging();
					this._REMANENT_CZASTKOWY = value;
					this.SendPropertyChanged("REMANENT_CZASTKOWY");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WSPOLNA_NUM_INDEKSOW", DbType="TinyInt")]
		public System.Nullable<byte> WSPOLNA_NUM_INDEKSOW
		{
			get
			{
				return this._WSPOLNA_NUM_INDEKSOW;
			}
			set
			{
				if ((this._WSPOLNA_NUM_INDEKSOW != value))
				{
					this.SendPropertyChanging();
					this._WSPOLNA_NUM_INDEKSOW = value;
					this.SendPropertyChanged("WSPOLNA_NUM_INDEKSOW");
				}
			}
		}
		
		/// <summary>
		/// VarChar(30) columns; the setter keeps the string as given, with no length or format
		/// check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MASKA_I_KATALOG", DbType="VarChar(30)")]
		public string MASKA_I_KATALOG
		{
			get
			{
				return this._MASKA_I_KATALOG;
			}
			set
			{
				if ((this._MASKA_I_KATALOG != value))
				{
					this.SendPropertyChanging();
					this._MASKA_I_KATALOG = value;
					this.SendPropertyChanged("MASKA_I_KATALOG");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MASKA_I_HANDL", DbType="VarChar(30)")]
		public string MASKA_I_HANDL
		{
			get
			{
				return this._MASKA_I_HANDL;
			}
			set
			{
				if ((this._MASKA_I_HANDL != value))
				{
					this.SendPropertyChanging();
					this._MASKA_I_HANDL = value;
					this.SendPropertyChanged("MASKA_I_HANDL");
				}
			}
		}
		
		/// <summary>
		/// Both events are plain field-like events. With no subscribers the Send methods below do
		/// nothing, so setters still update fields when nobody listens.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Protected virtual, so a subclass can override it to add logic. Every setter calls this
		/// before writing its field, so an override that throws stops the write.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds new args on each call, carrying the property name that the setter passes as a
		/// string literal. Renaming a property without updating that literal would send
		/// notifications under the old name.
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
#pragma warning restore 1591
