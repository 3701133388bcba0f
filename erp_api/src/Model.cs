/*
 * Declares LINQ to SQL entity classes. Each class is bound by its Table attribute to one dbo
 * table, and its Column attributes record each column's SQL type, nullability and primary-key
 * role. A DataContext fills rows by writing the private fields named in Storage directly, so
 * loading a row raises no events. When calling code assigns a property, the setter compares the
 * old and new value, and only if they differ raises PropertyChanging before the write and
 * PropertyChanged after it. The change tracker relies on that order to keep original values and to
 * choose the columns for an UPDATE. Each class has its own copy of the notification helpers and
 * shares no state with the others.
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
	/// Rows of dbo.CENA, keyed by a single decimal ID_CENY that the caller supplies; apart from the
	/// key, NAZWA is the only column that rejects NULL.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CENA")]
	public class CENA : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One static args instance with an empty property name is reused for every
		/// PropertyChanging raise in this class. Listeners learn that the object is about to
		/// change, but not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Starts at 0 in a new instance; the key is not database-generated, so the caller must
		/// assign a unique value before insert.
		/// </summary>
		private decimal _ID_CENY;

		/// <summary>
		/// Nullable fields start as null, which is written as SQL NULL on insert unless assigned.
		/// </summary>
		private System.Nullable<decimal> _ID_FIRMY;

		private string _NAZWA;

		private string _OPIS;

		private System.Nullable<byte> _DLA_WSZYSTKICH;

		private System.Nullable<decimal> _SEMAFOR;

		private System.Nullable<byte> _FLAGA_STANU;

		private System.Nullable<int> _ZAOKR_CENY_ZAL;

		private System.Nullable<byte> _AKT_CEN_PRZY_DOSTAWIE;

		private System.Nullable<decimal> _ID_CENY_ZAL;

		private System.Nullable<decimal> _PROCENT_CENY_ZAL;

		private System.Nullable<decimal> _KOLEJNOSC;

		/// <summary>
		/// Leaves every field at its default: decimals at 0, nullable members and strings at null.
		/// NAZWA must therefore be assigned before an insert, because its column is NOT NULL.
		/// </summary>
		public CENA()
		{
		}

		/// <summary>
		/// This member defines the object's identity, so LINQ to SQL refuses a changed value on an
		/// object it already tracks when changes are submitted; a different ID means a different
		/// row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_CENY", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public decimal ID_CENY
		{
			get
			{
				return this._ID_CENY;
			}
			set
			{
				// Equal values skip both events, so assigning the current value again leaves the
				// object unmodified in the change tracker.
				if ((this._ID_CENY != value))
				{
					// PropertyChanging must fire before the field is written, because a tracker
					// listening here copies the original values at this moment; reversing the
					// order would record the new value as the original.
					this.SendPropertyChanging();
					this._ID_CENY = value;
					this.SendPropertyChanged("ID_CENY");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_FIRMY", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_FIRMY
		{
			get
			{
				return this._ID_FIRMY;
			}
			set
			{
				// Lifted comparison on nullable decimals: null against null counts as equal and
				// raises nothing, while null against 0 is a change, so going from null to 0 raises
				// both events.
				if ((this._ID_FIRMY != value))
				{
					this.SendPropertyChanging();
					this._ID_FIRMY = value;
					this.SendPropertyChanged("ID_FIRMY");
				}
			}
		}

		/// <summary>
		/// CanBeNull=false matches the NOT NULL column, and VarChar(50) limits the stored text to
		/// 50 characters.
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
				// String != compares content ordinally, so an equal string from another instance
				// raises nothing, but a difference only in letter case counts as a change.
				if ((this._NAZWA != value))
				{
					this.SendPropertyChanging();
					this._NAZWA = value;
					this.SendPropertyChanged("NAZWA");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OPIS", DbType="VarChar(100)")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DLA_WSZYSTKICH", DbType="TinyInt")]
		public System.Nullable<byte> DLA_WSZYSTKICH
		{
			get
			{
				return this._DLA_WSZYSTKICH;
			}
			set
			{
				if ((this._DLA_WSZYSTKICH != value))
				{
					this.SendPropertyChanging();
					this._DLA_WSZYSTKICH = value;
					this.SendPropertyChanged("DLA_WSZYSTKICH");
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZAOKR_CENY_ZAL", DbType="Int")]
		public System.Nullable<int> ZAOKR_CENY_ZAL
		{
			get
			{
				return this._ZAOKR_CENY_ZAL;
			}
			set
			{
				if ((this._ZAOKR_CENY_ZAL != value))
				{
					this.SendPropertyChanging();
					this._ZAOKR_CENY_ZAL = value;
					this.SendPropertyChanged("ZAOKR_CENY_ZAL");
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_CENY_ZAL", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_CENY_ZAL
		{
			get
			{
				return this._ID_CENY_ZAL;
			}
			set
			{
				if ((this._ID_CENY_ZAL != value))
				{
					this.SendPropertyChanging();
					this._ID_CENY_ZAL = value;
					this.SendPropertyChanged("ID_CENY_ZAL");
				}
			}
		}

		/// <summary>
		/// Decimal(8,4) allows four digits on each side of the point: 1234.5678 fits, while 12345
		/// has too many integer digits for this column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PROCENT_CENY_ZAL", DbType="Decimal(8,4)")]
		public System.Nullable<decimal> PROCENT_CENY_ZAL
		{
			get
			{
				return this._PROCENT_CENY_ZAL;
			}
			set
			{
				if ((this._PROCENT_CENY_ZAL != value))
				{
					this.SendPropertyChanging();
					this._PROCENT_CENY_ZAL = value;
					this.SendPropertyChanged("PROCENT_CENY_ZAL");
				}
			}
		}

		/// <summary>
		/// Decimal(18,0) has scale 0, so the column holds whole numbers of up to 18 digits only.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KOLEJNOSC", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> KOLEJNOSC
		{
			get
			{
				return this._KOLEJNOSC;
			}
			set
			{
				if ((this._KOLEJNOSC != value))
				{
					this.SendPropertyChanging();
					this._KOLEJNOSC = value;
					this.SendPropertyChanged("KOLEJNOSC");
				}
			}
		}

		/// <summary>
		/// Raised by the setters before a write; a DataContext that tracks the object listens here
		/// to learn that a change is coming.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Checks for subscribers first, so an object with no listeners updates its field without
		/// raising anything. The method is virtual, so a derived class can hook in before each
		/// change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Unlike the changing event, each raise builds fresh args carrying the name the setter
		/// passes, so listeners can tell which member changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// Rows of dbo.KRAJE, keyed by the string SYM_KRAJU instead of a number.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.KRAJE")]
	public class KRAJE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty-name args, reused for every changing notification of this class as in CENA.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private string _SYM_KRAJU;

		private string _NAZWA;

		private System.Nullable<byte> _KRAJUE;

		public KRAJE()
		{
		}

		/// <summary>
		/// VarChar(3) keeps the key to at most three characters without padding. ADRESY_KONTRAHENTA
		/// and STAWKA_VAT_UE each carry a column of the same name and width.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SYM_KRAJU", DbType="VarChar(3) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string SYM_KRAJU
		{
			get
			{
				return this._SYM_KRAJU;
			}
			set
			{
				// Because this is the key, assigning a different string to a tracked object is an
				// identity change that LINQ to SQL refuses when changes are submitted.
				if ((this._SYM_KRAJU != value))
				{
					this.SendPropertyChanging();
					this._SYM_KRAJU = value;
					this.SendPropertyChanged("SYM_KRAJU");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAZWA", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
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

		/// <summary>
		/// TinyInt maps to byte, so the stored range is 0 to 255, or NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KRAJUE", DbType="TinyInt")]
		public System.Nullable<byte> KRAJUE
		{
			get
			{
				return this._KRAJUE;
			}
			set
			{
				if ((this._KRAJUE != value))
				{
					this.SendPropertyChanging();
					this._KRAJUE = value;
					this.SendPropertyChanged("KRAJUE");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Same subscriber check and virtual hook as in CENA, so overriding it affects only this
		/// class.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// Rows of dbo.ADRESY_KONTRAHENTA, keyed by an identity column that the database generates;
	/// ID_KONTRAHENTA and DATA_OD are required non-null values.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ADRESY_KONTRAHENTA")]
	public class ADRESY_KONTRAHENTA : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private decimal _ID_ADRESY_KONTRAHENTA;

		private decimal _ID_KONTRAHENTA;

		private int _DATA_OD;

		private string _NAZWA_PELNA;

		private string _SYM_KRAJU;

		private string _KOD_POCZTOWY;

		private string _MIEJSCOWOSC;

		private string _ULICA_LOKAL;

		private string _WOJEWODZTWO;

		private string _NIP;

		/// <summary>
		/// _ID_KONTRAHENTA and _DATA_OD start at 0 and are inserted as 0 if left unset, since these
		/// value-typed fields have no null state.
		/// </summary>
		public ADRESY_KONTRAHENTA()
		{
		}

		/// <summary>
		/// IsDbGenerated keeps this value out of the INSERT; the database assigns the IDENTITY
		/// value, and AutoSync.OnInsert makes LINQ to SQL read it back into the field after
		/// SubmitChanges, so a new object shows 0 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_ADRESY_KONTRAHENTA", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public decimal ID_ADRESY_KONTRAHENTA
		{
			get
			{
				return this._ID_ADRESY_KONTRAHENTA;
			}
			set
			{
				if ((this._ID_ADRESY_KONTRAHENTA != value))
				{
					this.SendPropertyChanging();
					this._ID_ADRESY_KONTRAHENTA = value;
					this.SendPropertyChanged("ID_ADRESY_KONTRAHENTA");
				}
			}
		}

		/// <summary>
		/// Decimal(18,0) NOT NULL with no generation, so every address row needs this value set by
		/// the caller.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_KONTRAHENTA", DbType="Decimal(18,0) NOT NULL")]
		public decimal ID_KONTRAHENTA
		{
			get
			{
				return this._ID_KONTRAHENTA;
			}
			set
			{
				if ((this._ID_KONTRAHENTA != value))
				{
					this.SendPropertyChanging();
					this._ID_KONTRAHENTA = value;
					this.SendPropertyChanged("ID_KONTRAHENTA");
				}
			}
		}

		/// <summary>
		/// A plain int under NOT NULL, so there is no null state and a new instance holds 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DATA_OD", DbType="Int NOT NULL")]
		public int DATA_OD
		{
			get
			{
				return this._DATA_OD;
			}
			set
			{
				if ((this._DATA_OD != value))
				{
					this.SendPropertyChanging();
					this._DATA_OD = value;
					this.SendPropertyChanged("DATA_OD");
				}
			}
		}

		/// <summary>
		/// VarChar(200), the widest text column in this class; longer text does not fit the column.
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
		/// Nullable here, unlike the key column of the same name in KRAJE, so an address may be
		/// stored without it.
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
		/// Kept as text of up to 30 characters rather than a number, so leading zeros and any
		/// separators are stored exactly as assigned.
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
		/// Raised by every setter in this class before its write, including the identity key's
		/// setter when calling code assigns it.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Sends the column's property name as passed by the setter; a wrong literal there would
		/// report a different member to listeners.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// Rows of dbo.STAWKA_VAT, keyed by the fixed-width KOD_VAT.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.STAWKA_VAT")]
	public class STAWKA_VAT : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private string _KOD_VAT;

		private string _NAZWA;

		private System.Nullable<decimal> _STAWKA;

		private System.Nullable<byte> _AKTYWNY;

		public STAWKA_VAT()
		{
		}

		/// <summary>
		/// Char(3) is fixed-width: SQL Server pads shorter values with trailing spaces, so a
		/// two-character code comes back from the database with a space appended. The setter's
		/// string comparison then treats the unpadded form as a different value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KOD_VAT", DbType="Char(3) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAZWA", DbType="VarChar(20)")]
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

		/// <summary>
		/// Decimal(9,2) keeps two fractional digits and up to seven integer digits, so values range
		/// up to 9999999.99.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STAWKA", DbType="Decimal(9,2)")]
		public System.Nullable<decimal> STAWKA
		{
			get
			{
				return this._STAWKA;
			}
			set
			{
				if ((this._STAWKA != value))
				{
					this.SendPropertyChanging();
					this._STAWKA = value;
					this.SendPropertyChanged("STAWKA");
				}
			}
		}

		/// <summary>
		/// A nullable byte, so the column can hold NULL or any value from 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AKTYWNY", DbType="TinyInt")]
		public System.Nullable<byte> AKTYWNY
		{
			get
			{
				return this._AKTYWNY;
			}
			set
			{
				if ((this._AKTYWNY != value))
				{
					this.SendPropertyChanging();
					this._AKTYWNY = value;
					this.SendPropertyChanged("AKTYWNY");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Same pattern as in the other classes: no listeners means no raise and no allocation.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// Rows of dbo.STAWKA_VAT_UE, with a composite key: ID_VATUE, SYM_KRAJU and KOD_VAT all carry
	/// IsPrimaryKey, so identity and updates match on the three values together.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.STAWKA_VAT_UE")]
	public class STAWKA_VAT_UE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private decimal _ID_VATUE;

		private string _SYM_KRAJU;

		private string _KOD_VAT;

		private string _NAZWA;

		private System.Nullable<decimal> _STAWKA;

		private System.Nullable<byte> _AKTYWNY;

		public STAWKA_VAT_UE()
		{
		}

		/// <summary>
		/// Not database-generated, so like the other two key parts it must be set by the caller
		/// before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_VATUE", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public decimal ID_VATUE
		{
			get
			{
				return this._ID_VATUE;
			}
			set
			{
				if ((this._ID_VATUE != value))
				{
					this.SendPropertyChanging();
					this._ID_VATUE = value;
					this.SendPropertyChanged("ID_VATUE");
				}
			}
		}

		/// <summary>
		/// Part of the key here, so unlike ADRESY_KONTRAHENTA.SYM_KRAJU it cannot be null and
		/// cannot change on a tracked object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SYM_KRAJU", DbType="VarChar(3) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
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
		/// Char(3) pads shorter values with trailing spaces here as in STAWKA_VAT.KOD_VAT, which
		/// matters when key values are compared in memory.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KOD_VAT", DbType="Char(3) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAZWA", DbType="VarChar(20)")]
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

		/// <summary>
		/// Same Decimal(9,2) range as STAWKA_VAT.STAWKA: two fractional digits, at most 9999999.99.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STAWKA", DbType="Decimal(9,2)")]
		public System.Nullable<decimal> STAWKA
		{
			get
			{
				return this._STAWKA;
			}
			set
			{
				if ((this._STAWKA != value))
				{
					this.SendPropertyChanging();
					this._STAWKA = value;
					this.SendPropertyChanged("STAWKA");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AKTYWNY", DbType="TinyInt")]
		public System.Nullable<byte> AKTYWNY
		{
			get
			{
				return this._AKTYWNY;
			}
			set
			{
				if ((this._AKTYWNY != value))
				{
					this.SendPropertyChanging();
					this._AKTYWNY = value;
					this.SendPropertyChanged("AKTYWNY");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// Rows of dbo.CENA_KATEGORII, with a two-part key of ID_KATEGORII plus ID_CENY, so each pair
	/// of those values identifies one row.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CENA_KATEGORII")]
	public class CENA_KATEGORII : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private decimal _ID_KATEGORII;

		private decimal _ID_CENY;

		private System.Nullable<decimal> _DOMYSLNY_NARZUT;

		private System.Nullable<byte> _AKT_CEN_PRZY_DOSTAWIE;

		public CENA_KATEGORII()
		{
		}

		/// <summary>
		/// The first key part; with both parts fixed once tracked, moving a row to another pair
		/// means deleting it and inserting a new one.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_KATEGORII", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public decimal ID_KATEGORII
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

		/// <summary>
		/// Same type as CENA.ID_CENY; the value sits in both tables, and any link between them is
		/// by value only.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_CENY", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public decimal ID_CENY
		{
			get
			{
				return this._ID_CENY;
			}
			set
			{
				if ((this._ID_CENY != value))
				{
					this.SendPropertyChanging();
					this._ID_CENY = value;
					this.SendPropertyChanged("ID_CENY");
				}
			}
		}

		/// <summary>
		/// Decimal(8,2) holds up to six integer digits and two fractional ones, so 999999.99 is the
		/// largest storable value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOMYSLNY_NARZUT", DbType="Decimal(8,2)")]
		public System.Nullable<decimal> DOMYSLNY_NARZUT
		{
			get
			{
				return this._DOMYSLNY_NARZUT;
			}
			set
			{
				if ((this._DOMYSLNY_NARZUT != value))
				{
					this.SendPropertyChanging();
					this._DOMYSLNY_NARZUT = value;
					this.SendPropertyChanged("DOMYSLNY_NARZUT");
				}
			}
		}

		/// <summary>
		/// Same byte-or-NULL range as the column of the same name in CENA.
		/// </summary>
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

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Reuses this class's own static empty-name args, so a changing notification never says
		/// which of the four columns is about to change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Builds new args per call with the setter's name, so the changed notification says which
		/// column changed.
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
