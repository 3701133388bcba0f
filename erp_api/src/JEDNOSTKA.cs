/*
 * Maps rows of the dbo.JEDNOSTKA table to objects for LINQ to SQL. The TableAttribute on the class
 * names the table, and each ColumnAttribute binds a public property to a private backing field and
 * a SQL type. Every setter follows one pattern. It does nothing when the new value equals the
 * stored one. Otherwise it raises PropertyChanging, writes the field, then raises PropertyChanged
 * with the property name, so change tracking and bound views see each real edit once.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace erp_api
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.JEDNOSTKA")]
	public class JEDNOSTKA : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Created once per class and passed with every PropertyChanging event, so a setter
		/// allocates nothing for that event. It carries no property name, so a listener learns
		/// which property changed only from the PropertyChanged that follows.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private decimal _ID_JEDNOSTKI;
		
		private System.Nullable<decimal> _ID_ARTYKULU;
		
		private System.Nullable<decimal> _ID_FIRMY;
		
		private string _NAZWA;
		
		private string _SKROT;
		
		private System.Nullable<decimal> _PRZELICZNIK;
		
		private System.Nullable<byte> _PODZIELNA;
		
		private System.Nullable<byte> _WZORZEC_INNEJ;
		
		/// <summary>
		/// Sets nothing, so every field keeps its default. NAZWA and SKROT start null even though
		/// their columns are NOT NULL, and they stay null until assigned.
		/// </summary>
		public JEDNOSTKA()
		{
		}
		
		/// <summary>
		/// The key comes from an IDENTITY column. LINQ to SQL leaves a database-generated member
		/// out of the INSERT. Through AutoSync.OnInsert it copies the generated value back into
		/// this property after the insert, so any value set beforehand is replaced.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ID_JEDNOSTKI", AutoSync = AutoSync.OnInsert, DbType = "Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
		public decimal ID_JEDNOSTKI
		{
			get
			{
				return this._ID_JEDNOSTKI;
			}
			set
			{
				if ((this._ID_JEDNOSTKI != value))
				{
					this.SendPropertyChanging();
					this._ID_JEDNOSTKI = value;
					this.SendPropertyChanged("ID_JEDNOSTKI");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ID_FIRMY", DbType = "Decimal(18,0)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_NAZWA", DbType = "VarChar(20) NOT NULL", CanBeNull = false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SKROT", DbType = "VarChar(10) NOT NULL", CanBeNull = false)]
		public string SKROT
		{
			get
			{
				return this._SKROT;
			}
			set
			{
				if ((this._SKROT != value))
				{
					this.SendPropertyChanging();
					this._SKROT = value;
					this.SendPropertyChanged("SKROT");
				}
			}
		}
		
		/// <summary>
		/// Decimal(16,6) holds up to ten digits before the point and six after. Decimal equality
		/// ignores trailing zeros: with 2.5 stored, setting 2.50 compares equal, raises no events
		/// and keeps the stored 2.5.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_PRZELICZNIK", DbType = "Decimal(16,6)")]
		public System.Nullable<decimal> PRZELICZNIK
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_PODZIELNA", DbType = "TinyInt")]
		public System.Nullable<byte> PODZIELNA
		{
			get
			{
				return this._PODZIELNA;
			}
			set
			{
				if ((this._PODZIELNA != value))
				{
					this.SendPropertyChanging();
					this._PODZIELNA = value;
					this.SendPropertyChanged("PODZIELNA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_WZORZEC_INNEJ", DbType = "TinyInt")]
		public System.Nullable<byte> WZORZEC_INNEJ
		{
			get
			{
				return this._WZORZEC_INNEJ;
			}
			set
			{
				if ((this._WZORZEC_INNEJ != value))
				{
					this.SendPropertyChanging();
					this._WZORZEC_INNEJ = value;
					this.SendPropertyChanged("WZORZEC_INNEJ");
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
