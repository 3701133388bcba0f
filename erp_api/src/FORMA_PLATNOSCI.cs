/*
 * Maps rows of the dbo.FORMA_PLATNOSCI table to objects for LINQ to SQL, with one property per
 * column backed by the private field named in its column attribute's Storage. Each setter compares
 * the new value with its field. Only when they differ does it raise PropertyChanging before the
 * write and PropertyChanged with the property name after it. This lets a DataContext tracking the
 * object snapshot the original values and mark the object modified. ID_FORMY is the primary key,
 * filled in by the database on insert.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace erp_api
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FORMA_PLATNOSCI")]
	public class FORMA_PLATNOSCI : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// event, so listeners cannot learn from it which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private decimal _ID_FORMY;
		
		private string _NAZWA;
		
		private System.Nullable<byte> _SYSTEMOWY;
		
		private System.Nullable<int> _DNI_NALEZNOSCI;
		
		private System.Nullable<int> _DNI_ZOBOWIAZAN;
		
		private string _KOD;
		
		private System.Nullable<byte> _AKTYWNA;
		
		private System.Nullable<decimal> _ID_FIRMY;
		
		public FORMA_PLATNOSCI()
		{
		}
		
		/// <summary>
		/// With IsDbGenerated and AutoSync.OnInsert, the value assigned here is not inserted; after
		/// the row is inserted, the identity value is read back into _ID_FORMY through Storage.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_FORMY", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public decimal ID_FORMY
		{
			get
			{
				return this._ID_FORMY;
			}
			set
			{
				// Equal values skip the block, so reassigning the current value raises no events
				// and does not mark the object as changed.
				if ((this._ID_FORMY != value))
				{
					this.SendPropertyChanging();
					this._ID_FORMY = value;
					this.SendPropertyChanged("ID_FORMY");
				}
			}
		}
		
		/// <summary>
		/// NAZWA is the only string column declared NOT NULL, so a null left here fails when the
		/// row is written.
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
				// String != compares contents, so assigning an equal string raises nothing;
				// changing null to an empty string does count as a change.
				if ((this._NAZWA != value))
				{
					this.SendPropertyChanging();
					this._NAZWA = value;
					this.SendPropertyChanged("NAZWA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SYSTEMOWY", DbType="TinyInt")]
		public System.Nullable<byte> SYSTEMOWY
		{
			get
			{
				return this._SYSTEMOWY;
			}
			set
			{
				// The lifted comparison treats null and 0 as different, so setting 0 on a null
				// value raises both events, while null to null raises none.
				if ((this._SYSTEMOWY != value))
				{
					this.SendPropertyChanging();
					this._SYSTEMOWY = value;
					this.SendPropertyChanged("SYSTEMOWY");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DNI_NALEZNOSCI", DbType="Int")]
		public System.Nullable<int> DNI_NALEZNOSCI
		{
			get
			{
				return this._DNI_NALEZNOSCI;
			}
			set
			{
				if ((this._DNI_NALEZNOSCI != value))
				{
					this.SendPropertyChanging();
					this._DNI_NALEZNOSCI = value;
					this.SendPropertyChanged("DNI_NALEZNOSCI");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DNI_ZOBOWIAZAN", DbType="Int")]
		public System.Nullable<int> DNI_ZOBOWIAZAN
		{
			get
			{
				return this._DNI_ZOBOWIAZAN;
			}
			set
			{
				if ((this._DNI_ZOBOWIAZAN != value))
				{
					this.SendPropertyChanging();
					this._DNI_ZOBOWIAZAN = value;
					this.SendPropertyChanged("DNI_ZOBOWIAZAN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KOD", DbType="VarChar(3)")]
		public string KOD
		{
			get
			{
				return this._KOD;
			}
			set
			{
				if ((this._KOD != value))
				{
					this.SendPropertyChanging();
					this._KOD = value;
					this.SendPropertyChanged("KOD");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AKTYWNA", DbType="TinyInt")]
		public System.Nullable<byte> AKTYWNA
		{
			get
			{
				return this._AKTYWNA;
			}
			set
			{
				if ((this._AKTYWNA != value))
				{
					this.SendPropertyChanging();
					this._AKTYWNA = value;
					this.SendPropertyChanged("AKTYWNA");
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Setters call this before writing the field so a tracker can still read the old value;
		/// keep the changing, write, changed order in every setter.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object is built per call so that listeners receive the name of the changed
		/// column.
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
