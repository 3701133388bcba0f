/*
 * Maps a row of dbo.KATEGORIA_ARTYKULU_TREE to a LINQ to SQL entity. Private fields sit behind
 * properties whose setters raise PropertyChanging before and PropertyChanged after any real
 * change, which lets a tracking DataContext collect edits for SubmitChanges. Its key is an
 * identity column that the database assigns on insert, so the caller never supplies it.
 */
namespace erp_api;

using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

#pragma warning disable 1591


	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.KATEGORIA_ARTYKULU_TREE")]
	public class KATEGORIA_ARTYKULU_TREE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private decimal _ID_FIRMY;
		
		private decimal _ID_MAGAZYNU;
		
		private decimal _ID_KATEGORII_TREE;
		
		private string _NAZWA;
		
		private string _KOD_TREE;
		
		private System.Nullable<int> _POZIOM;
		
		private System.Nullable<int> _ROZWIN_ZWIN;

		public KATEGORIA_ARTYKULU_TREE()
		{
		}
		
		/// <summary>
		/// ID_FIRMY and ID_MAGAZYNU are non-nullable decimals, so an unset value is sent as 0,
		/// never NULL.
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
		/// Identity primary key. IsDbGenerated keeps it out of INSERT, and AutoSync.OnInsert copies
		/// the generated value back only after insert. Until then a new object holds 0, and later
		/// updates do not refresh it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_KATEGORII_TREE", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public decimal ID_KATEGORII_TREE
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
		
		/// <summary>
		/// Declared NOT NULL with CanBeNull=false, yet the setter still accepts null; only the
		/// write to the database rejects it.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KOD_TREE", DbType="VarChar(30)")]
		public string KOD_TREE
		{
			get
			{
				return this._KOD_TREE;
			}
			set
			{
				if ((this._KOD_TREE != value))
				{
					this.SendPropertyChanging();
					this._KOD_TREE = value;
					this.SendPropertyChanged("KOD_TREE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POZIOM", DbType="Int")]
		public System.Nullable<int> POZIOM
		{
			get
			{
				return this._POZIOM;
			}
			set
			{
				if ((this._POZIOM != value))
				{
					this.SendPropertyChanging();
					this._POZIOM = value;
					this.SendPropertyChanged("POZIOM");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ROZWIN_ZWIN", DbType="Int")]
		public System.Nullable<int> ROZWIN_ZWIN
		{
			get
			{
				return this._ROZWIN_ZWIN;
			}
			set
			{
				if ((this._ROZWIN_ZWIN != value))
				{
					this.SendPropertyChanging();
					this._ROZWIN_ZWIN = value;
					this.SendPropertyChanged("ROZWIN_ZWIN");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Checks for subscribers before raising, so with no listeners a set costs only the
		/// comparison and the field write.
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
#pragma warning restore 1591
