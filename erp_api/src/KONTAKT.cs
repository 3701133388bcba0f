/*
 * Maps rows of the dbo.KONTAKT table to objects for LINQ to SQL, with one property per column.
 * Every property setter follows the same steps: it compares the new value with the stored one,
 * raises PropertyChanging, writes the backing field, and then raises PropertyChanged with the
 * property name. A DataContext listening to these events can track which entities were edited
 * before SubmitChanges.
 */
namespace erp_api {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	
	[Table(Name="dbo.KONTAKT")]
	public class KONTAKT : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is reused for every changing
		/// notification, so listeners learn that the entity is about to change but not which
		/// property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		
		/// <summary>
		/// Defaults to 0 on a new object until the database assigns the identity on insert.
		/// </summary>
		private decimal _ID_KONTAKTU;
		
		/// <summary>
		/// Null here corresponds to SQL NULL in the Decimal(18,0) column.
		/// </summary>
		private System.Nullable<decimal> _ID_KONTRAHENTA;
		
		private string _NAZWISKO;
		
		private string _IMIE;
		
		private string _TYTUL;
		
		private string _STANOWISKO;
		
		private string _TEL;
		
		private string _TEL_KOM;
		
		private string _FAX;
		
		private string _E_MAIL;
		
		private string _UWAGI;
		
		/// <summary>
		/// TinyInt holds 0 to 255, and null stands for SQL NULL.
		/// </summary>
		private System.Nullable<byte> _DOMYSLNY;
		
		public KONTAKT()
		{
		}
		
		/// <summary>
		/// Because of IsDbGenerated, LINQ to SQL leaves this column out of the INSERT, and
		/// AutoSync.OnInsert copies the generated identity back into the field afterwards.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_KONTAKTU", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public decimal ID_KONTAKTU
		{
			get
			{
				return this._ID_KONTAKTU;
			}
			set
			{
				// Assigning the current value raises no events, so the entity is not reported as
				// modified.
				if ((this._ID_KONTAKTU != value))
				{
					// PropertyChanging fires before the write so a tracker can still capture the
					// original value.
					this.SendPropertyChanging();
					this._ID_KONTAKTU = value;
					this.SendPropertyChanged("ID_KONTAKTU");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_KONTRAHENTA", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_KONTRAHENTA
		{
			get
			{
				return this._ID_KONTRAHENTA;
			}
			set
			{
				// The comparison is lifted for Nullable: null against null is equal and does
				// nothing, while null against 5 counts as a change.
				if ((this._ID_KONTRAHENTA != value))
				{
					this.SendPropertyChanging();
					this._ID_KONTRAHENTA = value;
					this.SendPropertyChanged("ID_KONTRAHENTA");
				}
			}
		}
		
		/// <summary>
		/// The setter does not check the VarChar(50) length from DbType.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAZWISKO", DbType="VarChar(50)")]
		public string NAZWISKO
		{
			get
			{
				return this._NAZWISKO;
			}
			set
			{
				// String inequality compares the text ordinally, so "Nowak" replaced by an equal
				// copy is no change, but "nowak" is one.
				if ((this._NAZWISKO != value))
				{
					this.SendPropertyChanging();
					this._NAZWISKO = value;
					this.SendPropertyChanged("NAZWISKO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IMIE", DbType="VarChar(50)")]
		public string IMIE
		{
			get
			{
				return this._IMIE;
			}
			set
			{
				if ((this._IMIE != value))
				{
					this.SendPropertyChanging();
					this._IMIE = value;
					this.SendPropertyChanged("IMIE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TYTUL", DbType="VarChar(20)")]
		public string TYTUL
		{
			get
			{
				return this._TYTUL;
			}
			set
			{
				if ((this._TYTUL != value))
				{
					this.SendPropertyChanging();
					this._TYTUL = value;
					this.SendPropertyChanged("TYTUL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STANOWISKO", DbType="VarChar(50)")]
		public string STANOWISKO
		{
			get
			{
				return this._STANOWISKO;
			}
			set
			{
				if ((this._STANOWISKO != value))
				{
					this.SendPropertyChanging();
					this._STANOWISKO = value;
					this.SendPropertyChanged("STANOWISKO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TEL", DbType="VarChar(50)")]
		public string TEL
		{
			get
			{
				return this._TEL;
			}
			set
			{
				if ((this._TEL != value))
				{
					this.SendPropertyChanging();
					this._TEL = value;
					this.SendPropertyChanged("TEL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TEL_KOM", DbType="VarChar(50)")]
		public string TEL_KOM
		{
			get
			{
				return this._TEL_KOM;
			}
			set
			{
				if ((this._TEL_KOM != value))
				{
					this.SendPropertyChanging();
					this._TEL_KOM = value;
					this.SendPropertyChanged("TEL_KOM");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FAX", DbType="VarChar(50)")]
		public string FAX
		{
			get
			{
				return this._FAX;
			}
			set
			{
				if ((this._FAX != value))
				{
					this.SendPropertyChanging();
					this._FAX = value;
					this.SendPropertyChanged("FAX");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_E_MAIL", DbType="VarChar(50)")]
		public string E_MAIL
		{
			get
			{
				return this._E_MAIL;
			}
			set
			{
				if ((this._E_MAIL != value))
				{
					this.SendPropertyChanging();
					this._E_MAIL = value;
					this.SendPropertyChanged("E_MAIL");
				}
			}
		}
		
		/// <summary>
		/// This column allows up to 200 characters, which is longer than the 50 allowed for the
		/// other text columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UWAGI", DbType="VarChar(200)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOMYSLNY", DbType="TinyInt")]
		public System.Nullable<byte> DOMYSLNY
		{
			get
			{
				return this._DOMYSLNY;
			}
			set
			{
				// Lifted byte comparison works as it does for the decimal key: a change from 0 to
				// null is a change.
				if ((this._DOMYSLNY != value))
				{
					this.SendPropertyChanging();
					this._DOMYSLNY = value;
					this.SendPropertyChanged("DOMYSLNY");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// The method is virtual, so a subclass can alter or extend the notification.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no subscribers the call does nothing, so changes made before the entity is
			// attached are not reported.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Unlike the changing event, this one allocates fresh args carrying the exact
				// property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
