/*
 * Maps rows of the dbo.DATY_KURSOW table to objects for LINQ to SQL, with one property per column.
 * Each setter skips an equal value, raises PropertyChanging before it writes the backing field,
 * and raises PropertyChanged with the column name afterwards. Because of that order, a change
 * tracker subscribed to these events sees the old value before it is replaced.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DATY_KURSOW")]
	public class DATY_KURSOW : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One static args instance with an empty property name is reused for every changing
		/// notification. Handlers learn only that some property on the sender is about to change,
		/// not which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private decimal _ID_DATY;
		private System.Nullable<decimal> _ID_BANKU;
		private System.Nullable<int> _DATA_NOT;
		private System.Nullable<int> _GODZ_NOT;
		
		public DATY_KURSOW()
		{
		}
		
		/// <summary>
		/// Storage names the private field, so LINQ to SQL reads and writes _ID_DATY directly when
		/// it loads rows, and no events fire then. The key is not database-generated, so the caller
		/// must supply it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_DATY", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public decimal ID_DATY
		{
			get
			{
				return this._ID_DATY;
			}
			set
			{
				if ((this._ID_DATY != value))
				{
					this.SendPropertyChanging();
					this._ID_DATY = value;
					this.SendPropertyChanged("ID_DATY");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_BANKU", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_BANKU
		{
			get
			{
				return this._ID_BANKU;
			}
			set
			{
				if ((this._ID_BANKU != value))
				{
					this.SendPropertyChanging();
					this._ID_BANKU = value;
					this.SendPropertyChanged("ID_BANKU");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DATA_NOT", DbType="Int")]
		public System.Nullable<int> DATA_NOT
		{
			get
			{
				return this._DATA_NOT;
			}
			set
			{
				if ((this._DATA_NOT != value))
				{
					this.SendPropertyChanging();
					this._DATA_NOT = value;
					this.SendPropertyChanged("DATA_NOT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GODZ_NOT", DbType="Int")]
		public System.Nullable<int> GODZ_NOT
		{
			get
			{
				return this._GODZ_NOT;
			}
			set
			{
				if ((this._GODZ_NOT != value))
				{
					this.SendPropertyChanging();
					this._GODZ_NOT = value;
					this.SendPropertyChanged("GODZ_NOT");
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
}
#pragma warning restore 1591
