/*
 * Maps three database tables to LINQ to SQL entity classes: one row type holding a named image per
 * catalog index, and two lookup tables of document types. Each class keeps one private field per
 * column. The ColumnAttribute on each property names that field as Storage, so the DataContext
 * fills it directly when reading rows and uses the given DbType when building SQL. Every setter
 * first compares the new value with the field. Only on a difference does it raise
 * PropertyChanging, store the value and then raise PropertyChanged with the property name, so
 * change tracking sees each edit before and after it happens.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace erp_api
{
	#region Klasy encji

	/// <summary>
	/// Entity for one stored image row; several rows may share the same INDEKS_KATALOGOWY, since
	/// only ID_BLOBA is the key.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ARTYKUL_BLOB")]
	public class ARTYKUL_BLOB : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One args object is created per class and reused by every instance, so raising
		/// PropertyChanging allocates nothing; its empty name means listeners learn only that the
		/// object is about to change, not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Backing fields are written by the DataContext through Storage without passing the
		/// setters, so loading a row raises no events.
		/// </summary>
		private decimal _ID_BLOBA;
		private string _INDEKS_KATALOGOWY;
		private System.Data.Linq.Binary _ZDJECIE;
		private string _NAZWA;
		private System.Nullable<byte> _DOMYSLNE;

		public ARTYKUL_BLOB()
		{
		}

		/// <summary>
		/// The database assigns this identity value; AutoSync.OnInsert makes the DataContext read
		/// the generated number back into _ID_BLOBA after the insert, so any value set before
		/// SubmitChanges is not what ends up stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_BLOBA", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public decimal ID_BLOBA
		{
			get
			{
				return this._ID_BLOBA;
			}
			set
			{
				// Assigning the value the field already holds is a no-op: no events fire and the
				// entity is not marked as changed.
				if ((this._ID_BLOBA != value))
				{
					// PropertyChanging must fire while the field still holds the old value,
					// because a tracking listener can copy the original state at that moment;
					// raising it after the assignment would lose the value needed to compare and
					// update.
					this.SendPropertyChanging();
					this._ID_BLOBA = value;
					this.SendPropertyChanged("ID_BLOBA");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false marks the column as required, but the setter itself accepts null and any
		/// length; the 20-character limit exists only in the database column.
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
		/// UpdateCheck.Never leaves the image out of the WHERE clause of optimistic concurrency
		/// checks, so a changed picture in the database does not by itself cause a conflict when
		/// another column of this row is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZDJECIE", DbType="Image", UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary ZDJECIE
		{
			get
			{
				return this._ZDJECIE;
			}
			set
			{
				if ((this._ZDJECIE != value))
				{
					this.SendPropertyChanging();
					this._ZDJECIE = value;
					this.SendPropertyChanged("ZDJECIE");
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
		/// Nullable TinyInt: holds null or 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOMYSLNE", DbType="TinyInt")]
		public System.Nullable<byte> DOMYSLNE
		{
			get
			{
				return this._DOMYSLNE;
			}
			set
			{
				// Lifted comparison treats null as different from every number, so changing null
				// to 0 counts as a change and raises both events, while 0 to 0 raises none.
				if ((this._DOMYSLNE != value))
				{
					this.SendPropertyChanging();
					this._DOMYSLNE = value;
					this.SendPropertyChanged("DOMYSLNE");
				}
			}
		}
		
		/// <summary>
		/// Raised through SendPropertyChanging from each setter, before the field is written.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a derived entity can hook every property change in one place; with no
		/// subscribers the call does nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object is built on each call because it carries the property name, unlike the
		/// shared changing args.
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
	/// Lookup entity for one commercial document type; ID_TYPU is the key, and the remaining
	/// columns are plain values loaded and saved as they stand.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TYP_DOKUMENTU_HANDLOWEGO")]
	public class TYP_DOKUMENTU_HANDLOWEGO : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private decimal _ID_TYPU;
		private string _SYGNATURA;
		private System.Nullable<decimal> _ID_FIRMY;
		private string _NAZWA;
		private System.Nullable<byte> _CZY_SYSTEMOWY;
		private string _SUMOWANIE;
		private string _TYP_DOKUMENTU;
		private decimal _KOLEJNOSC;
		private System.Nullable<byte> _AKTYWNY;

		public TYP_DOKUMENTU_HANDLOWEGO()
		{
		}

		/// <summary>
		/// Unlike ID_BLOBA this key is not database-generated, so the caller has to set a unique
		/// ID_TYPU before inserting a new row; a fresh object otherwise carries 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_TYPU", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public decimal ID_TYPU
		{
			get
			{
				return this._ID_TYPU;
			}
			set
			{
				if ((this._ID_TYPU != value))
				{
					this.SendPropertyChanging();
					this._ID_TYPU = value;
					this.SendPropertyChanged("ID_TYPU");
				}
			}
		}
		
		/// <summary>
		/// Required signature of at most five characters; no length check happens before the value
		/// reaches the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SYGNATURA", DbType="VarChar(5) NOT NULL", CanBeNull=false)]
		public string SYGNATURA
		{
			get
			{
				return this._SYGNATURA;
			}
			set
			{
				if ((this._SYGNATURA != value))
				{
					this.SendPropertyChanging();
					this._SYGNATURA = value;
					this.SendPropertyChanged("SYGNATURA");
				}
			}
		}
		
		/// <summary>
		/// Nullable column: null is a valid stored value and is written as SQL NULL.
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
				// As with the byte flags, null to 0 and 0 to null both count as changes here.
				if ((this._ID_FIRMY != value))
				{
					this.SendPropertyChanging();
					this._ID_FIRMY = value;
					this.SendPropertyChanged("ID_FIRMY");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CZY_SYSTEMOWY", DbType="TinyInt")]
		public System.Nullable<byte> CZY_SYSTEMOWY
		{
			get
			{
				return this._CZY_SYSTEMOWY;
			}
			set
			{
				if ((this._CZY_SYSTEMOWY != value))
				{
					this.SendPropertyChanging();
					this._CZY_SYSTEMOWY = value;
					this.SendPropertyChanged("CZY_SYSTEMOWY");
				}
			}
		}
		
		/// <summary>
		/// No CanBeNull=false, so null is accepted for this optional column of up to ten
		/// characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SUMOWANIE", DbType="VarChar(10)")]
		public string SUMOWANIE
		{
			get
			{
				return this._SUMOWANIE;
			}
			set
			{
				if ((this._SUMOWANIE != value))
				{
					this.SendPropertyChanging();
					this._SUMOWANIE = value;
					this.SendPropertyChanged("SUMOWANIE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TYP_DOKUMENTU", DbType="VarChar(2)")]
		public string TYP_DOKUMENTU
		{
			get
			{
				return this._TYP_DOKUMENTU;
			}
			set
			{
				if ((this._TYP_DOKUMENTU != value))
				{
					this.SendPropertyChanging();
					this._TYP_DOKUMENTU = value;
					this.SendPropertyChanged("TYP_DOKUMENTU");
				}
			}
		}
		
		/// <summary>
		/// Non-nullable decimal with scale 0: a new object starts at 0, and that 0 is inserted if
		/// the caller never assigns an order value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KOLEJNOSC", DbType="Decimal(18,0) NOT NULL")]
		public decimal KOLEJNOSC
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
		
		/// <summary>
		/// The events and helpers below repeat those of ARTYKUL_BLOB for this class.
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
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	/// <summary>
	/// Lookup entity for one warehouse document type, shaped like the commercial type but with
	/// kind, valuation and invoice columns added.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TYP_DOKUMENTU_MAGAZYNOWEGO")]
	public class TYP_DOKUMENTU_MAGAZYNOWEGO : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private decimal _ID_TYPU;
		private string _SYGNATURA;
		private System.Nullable<decimal> _ID_FIRMY;
		private string _NAZWA;
		private string _RODZAJ;
		private System.Nullable<byte> _CZY_SYSTEMOWY;
		private string _WYCENA;
		private string _SUMOWANIE;
		private System.Nullable<byte> _FAKTURA;
		private decimal _KOLEJNOSC;

		public TYP_DOKUMENTU_MAGAZYNOWEGO()
		{
		}

		/// <summary>
		/// Caller-assigned key, as in the commercial type table; it is not generated on insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_TYPU", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public decimal ID_TYPU
		{
			get
			{
				return this._ID_TYPU;
			}
			set
			{
				if ((this._ID_TYPU != value))
				{
					this.SendPropertyChanging();
					this._ID_TYPU = value;
					this.SendPropertyChanged("ID_TYPU");
				}
			}
		}
		
		/// <summary>
		/// Char(3) is fixed width, so the database pads shorter values with spaces: writing "AB"
		/// and reading the row back yields "AB ", which the setter then treats as a different
		/// string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SYGNATURA", DbType="Char(3) NOT NULL", CanBeNull=false)]
		public string SYGNATURA
		{
			get
			{
				return this._SYGNATURA;
			}
			set
			{
				if ((this._SYGNATURA != value))
				{
					this.SendPropertyChanging();
					this._SYGNATURA = value;
					this.SendPropertyChanged("SYGNATURA");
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
				if ((this._ID_FIRMY != value))
				{
					this.SendPropertyChanging();
					this._ID_FIRMY = value;
					this.SendPropertyChanged("ID_FIRMY");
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
		/// Required text of up to twenty characters, like SYGNATURA and NAZWA.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RODZAJ", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CZY_SYSTEMOWY", DbType="TinyInt")]
		public System.Nullable<byte> CZY_SYSTEMOWY
		{
			get
			{
				return this._CZY_SYSTEMOWY;
			}
			set
			{
				if ((this._CZY_SYSTEMOWY != value))
				{
					this.SendPropertyChanging();
					this._CZY_SYSTEMOWY = value;
					this.SendPropertyChanged("CZY_SYSTEMOWY");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WYCENA", DbType="VarChar(10)")]
		public string WYCENA
		{
			get
			{
				return this._WYCENA;
			}
			set
			{
				if ((this._WYCENA != value))
				{
					this.SendPropertyChanging();
					this._WYCENA = value;
					this.SendPropertyChanged("WYCENA");
				}
			}
		}
		
		/// <summary>
		/// This column allows fifteen characters, against ten for the same-named column of the
		/// commercial type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SUMOWANIE", DbType="VarChar(15)")]
		public string SUMOWANIE
		{
			get
			{
				return this._SUMOWANIE;
			}
			set
			{
				if ((this._SUMOWANIE != value))
				{
					this.SendPropertyChanging();
					this._SUMOWANIE = value;
					this.SendPropertyChanged("SUMOWANIE");
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt flag; the setter stores any byte value and does not limit it to 0 or 1.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FAKTURA", DbType="TinyInt")]
		public System.Nullable<byte> FAKTURA
		{
			get
			{
				return this._FAKTURA;
			}
			set
			{
				if ((this._FAKTURA != value))
				{
					this.SendPropertyChanging();
					this._FAKTURA = value;
					this.SendPropertyChanged("FAKTURA");
				}
			}
		}
		
		/// <summary>
		/// Defaults to 0 on a new object, as in the commercial type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KOLEJNOSC", DbType="Decimal(18,0) NOT NULL")]
		public decimal KOLEJNOSC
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Same pattern as the other two classes: the shared empty args go to every
		/// PropertyChanging subscriber.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Passes the property name so listeners can tell which column changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	#endregion
}
