/*
 * Maps one row of the dbo.CENA_ARTYKULU table to an object that LINQ to SQL can query, track and
 * write back. Each mapped property wraps the private field named in its ColumnAttribute Storage.
 * Each setter raises PropertyChanging before a real change and PropertyChanged after it, so a
 * DataContext tracking the object sees the edit and sends it in SubmitChanges. The caller sets
 * both key columns, and the database fills the identity column.
 */
namespace erp_api;

using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

#pragma warning disable 1591


	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CENA_ARTYKULU")]
	public class CENA_ARTYKULU : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args instance with an empty property name serves every PropertyChanging
		/// raise. Listeners learn that some property is about to change but not which one, and no
		/// args are allocated per assignment.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private decimal _ID_ARTYKULU;
		
		private decimal _ID_CENY;
		
		private string _SYM_WAL;
		
		private System.Nullable<decimal> _PRZELICZNIK_WAL;
		
		private System.Nullable<byte> _OBL_WG_CEN_ZAK;
		
		private System.Nullable<decimal> _CENA_NETTO;
		
		private System.Nullable<decimal> _CENA_BRUTTO;
		
		private string _UWAGI;
		
		private System.Nullable<byte> _AKT_CEN_PRZY_DOSTAWIE;
		
		private decimal _ID_CENA_ARTYKULU;

		/// <summary>
		/// Leaves every field at its default: both key parts start at 0 and nullable columns at
		/// null. A caller inserting a new row must assign ID_ARTYKULU and ID_CENY itself.
		/// </summary>
		public CENA_ARTYKULU()
		{
		}
		
		/// <summary>
		/// First half of a composite primary key with ID_CENY. LINQ to SQL identifies the row by
		/// the pair, and neither part is generated by the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_ARTYKULU", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public decimal ID_ARTYKULU
		{
			get
			{
				return this._ID_ARTYKULU;
			}
			set
			{
				// Decimal equality ignores scale, so assigning 5.00m over a stored 5m raises no
				// events and the row is not marked changed.
				if ((this._ID_ARTYKULU != value))
				{
					// Changing must fire before the field is overwritten, because a DataContext
					// tracking this object uses it to keep the original values. Writing the
					// backing field directly skips tracking, and SubmitChanges would not send that
					// change.
					this.SendPropertyChanging();
					this._ID_ARTYKULU = value;
					this.SendPropertyChanged("ID_ARTYKULU");
				}
			}
		}
		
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
		/// The setter accepts strings of any length; the three-character limit of VarChar(3)
		/// applies only when the row is written to the database.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRZELICZNIK_WAL", DbType="Decimal(14,8)")]
		public System.Nullable<decimal> PRZELICZNIK_WAL
		{
			get
			{
				return this._PRZELICZNIK_WAL;
			}
			set
			{
				// Lifted != on Nullable: null to null counts as no change, while null to 0 counts
				// as a change and raises both events.
				if ((this._PRZELICZNIK_WAL != value))
				{
					this.SendPropertyChanging();
					this._PRZELICZNIK_WAL = value;
					this.SendPropertyChanged("PRZELICZNIK_WAL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OBL_WG_CEN_ZAK", DbType="TinyInt")]
		public System.Nullable<byte> OBL_WG_CEN_ZAK
		{
			get
			{
				return this._OBL_WG_CEN_ZAK;
			}
			set
			{
				if ((this._OBL_WG_CEN_ZAK != value))
				{
					this.SendPropertyChanging();
					this._OBL_WG_CEN_ZAK = value;
					this.SendPropertyChanged("OBL_WG_CEN_ZAK");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CENA_NETTO", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> CENA_NETTO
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CENA_BRUTTO", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> CENA_BRUTTO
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UWAGI", DbType="VarChar(50)")]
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
		
		/// <summary>
		/// Identity column, not part of the key. IsDbGenerated leaves it out of INSERT statements,
		/// and AutoSync.Always reads it back after each insert and update, overwriting any value
		/// set here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_CENA_ARTYKULU", AutoSync=AutoSync.Always, DbType="Decimal(18,0) NOT NULL IDENTITY", IsDbGenerated=true)]
		public decimal ID_CENA_ARTYKULU
		{
			get
			{
				return this._ID_CENA_ARTYKULU;
			}
			set
			{
				if ((this._ID_CENA_ARTYKULU != value))
				{
					this.SendPropertyChanging();
					this._ID_CENA_ARTYKULU = value;
					this.SendPropertyChanged("ID_CENA_ARTYKULU");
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
#pragma warning restore 1591
