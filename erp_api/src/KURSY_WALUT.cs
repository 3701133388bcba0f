/*
 * Maps rows of dbo.KURSY_WALUT for LINQ to SQL: a key, a nullable ID_DATY with the same numeric
 * type as the DATY_KURSOW key, a three-character VarChar and three nullable decimal columns. Every
 * setter runs the same sequence of compare, notify-changing, write and notify-changed. Assigning
 * an equal value, such as null over null, raises nothing.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.KURSY_WALUT")]
	public class KURSY_WALUT : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private decimal _ID_KURSU;
		private System.Nullable<decimal> _ID_DATY;
		private string _SYM_WALUTY;
		private System.Nullable<decimal> _KURS_ZAKUPU;
		private System.Nullable<decimal> _KURS_SPRZEDAZY;
		private System.Nullable<decimal> _KURS_SREDNI;
		
		public KURSY_WALUT()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_KURSU", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public decimal ID_KURSU
		{
			get
			{
				return this._ID_KURSU;
			}
			set
			{
				if ((this._ID_KURSU != value))
				{
					this.SendPropertyChanging();
					this._ID_KURSU = value;
					this.SendPropertyChanged("ID_KURSU");
				}
			}
		}
		
		/// <summary>
		/// No Association is declared, so a row is related to DATY_KURSOW by comparing this value
		/// with DATY_KURSOW.ID_DATY in a query. A null here matches no row there, because that key
		/// is non-nullable.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_DATY", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_DATY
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
		
		/// <summary>
		/// The setter does not check length, and the VarChar(3) limit exists only in the column
		/// definition. A longer string is accepted here and is limited only by the database on
		/// submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SYM_WALUTY", DbType="VarChar(3)")]
		public string SYM_WALUTY
		{
			get
			{
				return this._SYM_WALUTY;
			}
			set
			{
				if ((this._SYM_WALUTY != value))
				{
					this.SendPropertyChanging();
					this._SYM_WALUTY = value;
					this.SendPropertyChanged("SYM_WALUTY");
				}
			}
		}
		
		/// <summary>
		/// Decimal(14,4) allows up to ten digits before the point and four after, e.g.
		/// 1234567890.1234. The setter compares with !=, so 4.5 and 4.50 count as equal and raise
		/// no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KURS_ZAKUPU", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> KURS_ZAKUPU
		{
			get
			{
				return this._KURS_ZAKUPU;
			}
			set
			{
				if ((this._KURS_ZAKUPU != value))
				{
					this.SendPropertyChanging();
					this._KURS_ZAKUPU = value;
					this.SendPropertyChanged("KURS_ZAKUPU");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KURS_SPRZEDAZY", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> KURS_SPRZEDAZY
		{
			get
			{
				return this._KURS_SPRZEDAZY;
			}
			set
			{
				if ((this._KURS_SPRZEDAZY != value))
				{
					this.SendPropertyChanging();
					this._KURS_SPRZEDAZY = value;
					this.SendPropertyChanged("KURS_SPRZEDAZY");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KURS_SREDNI", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> KURS_SREDNI
		{
			get
			{
				return this._KURS_SREDNI;
			}
			set
			{
				if ((this._KURS_SREDNI != value))
				{
					this.SendPropertyChanging();
					this._KURS_SREDNI = value;
					this.SendPropertyChanged("KURS_SREDNI");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// PropertyChanging must fire before the field is written. If a setter reversed the order,
		/// a subscribed tracker would record the new value as the original one.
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
}
#pragma warning restore 1591
