/*
 * Maps a row of dbo.KATEGORIA_ARTYKULU to an object that LINQ to SQL can load, track and write
 * back. Every column is a property over a private field. Each setter compares the new value with
 * the stored one and, only when they differ, raises PropertyChanging, stores the value and raises
 * PropertyChanged with the property name; this is how a tracking DataContext finds edits for
 * SubmitChanges. The single key column ID_KATEGORII is not generated by the database, so the
 * caller supplies it.
 */
namespace erp_api;

using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

#pragma warning disable 1591


	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.KATEGORIA_ARTYKULU")]
	public class KATEGORIA_ARTYKULU : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every setter of this class; its empty property name tells PropertyChanging
		/// listeners that a change is coming without naming the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private decimal _ID_KATEGORII;
		
		private System.Nullable<decimal> _ID_MAGAZYNU;
		
		private string _KOD_VAT;
		
		private string _NAZWA;
		
		private System.Nullable<int> _NUMER_DZIALU;
		
		private string _MASKA_I_KATALOG;
		
		private string _MASKA_I_HANDL;
		
		private System.Nullable<decimal> _ID_DOMYSLNEJ_CENY;
		
		private System.Nullable<decimal> _SEMAFOR;
		
		private System.Nullable<byte> _FLAGA_STANU;
		
		private string _KONTO_FK_KATEGORII;
		
		private string _KOD_VAT_ZAK;
		
		private System.Nullable<System.Guid> _GUID_KATEGORIA;
		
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
		
		private System.DateTime _LAST_MODIFIED;

		/// <summary>
		/// Sets nothing, so NAZWA stays null although its column is NOT NULL, and LAST_MODIFIED
		/// stays at the DateTime default. Both must be assigned before the object is inserted.
		/// </summary>
		public KATEGORIA_ARTYKULU()
		{
		}
		
		/// <summary>
		/// Sole primary key and not IsDbGenerated: the value assigned here is what INSERT sends, so
		/// callers must pick a key the table does not already hold.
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
		/// Char(3) is fixed length, so a shorter value such as "AB" comes back from the database
		/// padded to "AB ". Assigning "AB" again then counts as a change and raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KOD_VAT", DbType="Char(3)")]
		public string KOD_VAT
		{
			get
			{
				return this._KOD_VAT;
			}
			set
			{
				// String != compares values ordinally, and null and "" count as different, so
				// switching between them raises both events.
				if ((this._KOD_VAT != value))
				{
					this.SendPropertyChanging();
					this._KOD_VAT = value;
					this.SendPropertyChanged("KOD_VAT");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false and NOT NULL declare the column non-nullable, but the setter still
		/// stores null; the problem only shows when the row is written.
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
				if ((this._NAZWA != value))
				{
					this.SendPropertyChanging();
					this._NAZWA = value;
					this.SendPropertyChanged("NAZWA");
				}
			}
		}
		
		/// <summary>
		/// Nullable int: null and 0 are different values here, so moving between them is a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NUMER_DZIALU", DbType="Int")]
		public System.Nullable<int> NUMER_DZIALU
		{
			get
			{
				return this._NUMER_DZIALU;
			}
			set
			{
				if ((this._NUMER_DZIALU != value))
				{
					this.SendPropertyChanging();
					this._NUMER_DZIALU = value;
					this.SendPropertyChanged("NUMER_DZIALU");
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_DOMYSLNEJ_CENY", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_DOMYSLNEJ_CENY
		{
			get
			{
				return this._ID_DOMYSLNEJ_CENY;
			}
			set
			{
				if ((this._ID_DOMYSLNEJ_CENY != value))
				{
					this.SendPropertyChanging();
					this._ID_DOMYSLNEJ_CENY = value;
					this.SendPropertyChanged("ID_DOMYSLNEJ_CENY");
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
		/// TinyInt maps to byte, so the C# type itself limits the value to 0–255 or null.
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
		/// VarChar(70) limit is not checked by the setter; longer strings are held until the
		/// database sees them on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KONTO_FK_KATEGORII", DbType="VarChar(70)")]
		public string KONTO_FK_KATEGORII
		{
			get
			{
				return this._KONTO_FK_KATEGORII;
			}
			set
			{
				if ((this._KONTO_FK_KATEGORII != value))
				{
					this.SendPropertyChanging();
					this._KONTO_FK_KATEGORII = value;
					this.SendPropertyChanged("KONTO_FK_KATEGORII");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KOD_VAT_ZAK", DbType="Char(3)")]
		public string KOD_VAT_ZAK
		{
			get
			{
				return this._KOD_VAT_ZAK;
			}
			set
			{
				if ((this._KOD_VAT_ZAK != value))
				{
					this.SendPropertyChanging();
					this._KOD_VAT_ZAK = value;
					this.SendPropertyChanged("KOD_VAT_ZAK");
				}
			}
		}
		
		/// <summary>
		/// Nullable Guid: null is written as a NULL column value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GUID_KATEGORIA", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> GUID_KATEGORIA
		{
			get
			{
				return this._GUID_KATEGORIA;
			}
			set
			{
				if ((this._GUID_KATEGORIA != value))
				{
					this.SendPropertyChanging();
					this._GUID_KATEGORIA = value;
					this.SendPropertyChanged("GUID_KATEGORIA");
				}
			}
		}
		
		/// <summary>
		/// First of ten identically mapped VarChar(100) string columns, POLE1 through POLE10. Each
		/// setter follows the same compare-then-notify pattern, and none checks the 100-character
		/// limit.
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
		/// Plain DateTime that is neither nullable nor database-generated, so the value held here
		/// is always sent on insert. Left unset, it is DateTime.MinValue, which is below the
		/// earliest value the SQL DateTime type accepts, so the insert fails.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LAST_MODIFIED", DbType="DateTime NOT NULL")]
		public System.DateTime LAST_MODIFIED
		{
			get
			{
				return this._LAST_MODIFIED;
			}
			set
			{
				// DateTime equality compares ticks and ignores Kind, so assigning the same instant
				// with a different Kind raises no events and leaves the stored Kind unchanged.
				if ((this._LAST_MODIFIED != value))
				{
					this.SendPropertyChanging();
					this._LAST_MODIFIED = value;
					this.SendPropertyChanged("LAST_MODIFIED");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises PropertyChanging only when a handler is subscribed. It is protected virtual, so a
		/// subclass can act before every field write.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates fresh args carrying the property name on each raise, unlike the shared empty
		/// args used for the changing event.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
#pragma warning restore 1591
