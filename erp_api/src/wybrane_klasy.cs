/*
 * LINQ to SQL entity classes map four tables, and three of them form two one-to-many links.
 * DOSTAWA holds EntityRef references to MIEJSCE_DOSTAWY and FORMA_DOSTAWY, and each parent holds
 * an EntitySet of DOSTAWA rows. The parent collection's attach and detach callbacks and the
 * child's reference setters call each other, so changing either side updates the other side and
 * the child's foreign-key field. Every property setter returns early when the value is unchanged.
 * Otherwise it raises PropertyChanging before writing the field and PropertyChanged after it,
 * which is the order a DataContext change tracker relies on.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
namespace erp_api
{
	/// <summary>
	/// Maps one row of dbo.WAPRODBSTATE with plain columns and no associations, using the same
	/// change-notification pattern as the other entities here.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WAPRODBSTATE")]
	public class WAPRODBSTATE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared args instance with an empty property name is reused for every changing
		/// notification, so no allocation occurs, but a listener cannot tell from it which property
		/// is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private decimal _IDTAB;
		private short _PRGKOD;
		private string _PRGNAZWA;
		private string _PRGWER;
		private decimal _DBWER;
		private byte _START;
		private string _ConfigInfo;
		public WAPRODBSTATE()
		{
		}
		/// <summary>
		/// IsDbGenerated leaves the value to the database identity column, and AutoSync.OnInsert
		/// copies the generated value back into this property after the row is inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IDTAB", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public decimal IDTAB
		{
			get
			{
				return this._IDTAB;
			}
			set
			{
				// An equal value raises no events, so writing back the current value does not mark
				// the entity as modified.
				if ((this._IDTAB != value))
				{
					// The changing notification must come before the field write so a listener can
					// capture the original state before it is overwritten.
					this.SendPropertyChanging();
					this._IDTAB = value;
					this.SendPropertyChanged("IDTAB");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRGKOD", DbType="SmallInt NOT NULL")]
		public short PRGKOD
		{
			get
			{
				return this._PRGKOD;
			}
			set
			{
				if ((this._PRGKOD != value))
				{
					this.SendPropertyChanging();
					this._PRGKOD = value;
					this.SendPropertyChanged("PRGKOD");
				}
			}
		}
		/// <summary>
		/// The setter itself accepts null; the only non-null rule for this string is in the
		/// mapping's CanBeNull=false and the NOT NULL column type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRGNAZWA", DbType="VarChar(257) NOT NULL", CanBeNull=false)]
		public string PRGNAZWA
		{
			get
			{
				return this._PRGNAZWA;
			}
			set
			{
				if ((this._PRGNAZWA != value))
				{
					this.SendPropertyChanging();
					this._PRGNAZWA = value;
					this.SendPropertyChanged("PRGNAZWA");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRGWER", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string PRGWER
		{
			get
			{
				return this._PRGWER;
			}
			set
			{
				if ((this._PRGWER != value))
				{
					this.SendPropertyChanging();
					this._PRGWER = value;
					this.SendPropertyChanged("PRGWER");
				}
			}
		}
		/// <summary>
		/// Decimal(14,4) keeps four digits after the point and up to ten before it, so values
		/// outside that precision have to fit the column when saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DBWER", DbType="Decimal(14,4) NOT NULL")]
		public decimal DBWER
		{
			get
			{
				return this._DBWER;
			}
			set
			{
				if ((this._DBWER != value))
				{
					this.SendPropertyChanging();
					this._DBWER = value;
					this.SendPropertyChanged("DBWER");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_START", DbType="TinyInt NOT NULL")]
		public byte START
		{
			get
			{
				return this._START;
			}
			set
			{
				if ((this._START != value))
				{
					this.SendPropertyChanging();
					this._START = value;
					this.SendPropertyChanged("START");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConfigInfo", DbType="VarChar(50)")]
		public string ConfigInfo
		{
			get
			{
				return this._ConfigInfo;
			}
			set
			{
				if ((this._ConfigInfo != value))
				{
					this.SendPropertyChanging();
					this._ConfigInfo = value;
					this.SendPropertyChanged("ConfigInfo");
				}
			}
		}
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raised with the shared empty-name args, so it signals only that some property of this
		/// instance is about to change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		/// <summary>
		/// Unlike the changing event, this one carries the property name, and a new args object is
		/// allocated on each call.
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
#pragma warning restore 1591

namespace erp_api
{
	/// <summary>
	/// Maps dbo.MIEJSCE_DOSTAWY and acts as the parent side of the MIEJSCE_DOSTAWY_DOSTAWA
	/// association, keeping its child DOSTAWA rows in _DOSTAWAs.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MIEJSCE_DOSTAWY")]
	public class MIEJSCE_DOSTAWY : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private decimal _ID_MIEJSCA_DOSTAWY;
		/// <summary>
		/// Nullable to match the nullable column; no association is declared on this key.
		/// </summary>
		private System.Nullable<decimal> _ID_KONTRAHENTA;
		private string _SYM_KRAJU;
		private string _KOD_POCZTOWY;
		private string _MIEJSCOWOSC;
		private string _ULICA_LOKAL;
		private string _FIRMA;
		private string _ODBIORCA;
		private string _TEL;
		private string _OPIS;
		private int _TYP_ADRESU;
		private EntitySet<DOSTAWA> _DOSTAWAs;
		public MIEJSCE_DOSTAWY()
		{
			// The set is created here with the attach and detach callbacks because the DOSTAWAs
			// setter calls Assign on it and expects it to already exist.
			this._DOSTAWAs = new EntitySet<DOSTAWA>(new Action<DOSTAWA>(this.attach_DOSTAWAs), new Action<DOSTAWA>(this.detach_DOSTAWAs));
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_MIEJSCA_DOSTAWY", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public decimal ID_MIEJSCA_DOSTAWY
		{
			get
			{
				return this._ID_MIEJSCA_DOSTAWY;
			}
			set
			{
				if ((this._ID_MIEJSCA_DOSTAWY != value))
				{
					this.SendPropertyChanging();
					this._ID_MIEJSCA_DOSTAWY = value;
					this.SendPropertyChanged("ID_MIEJSCA_DOSTAWY");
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
				// Nullable comparison treats null and any number as different, so a change from
				// null to a value, or back, raises both events.
				if ((this._ID_KONTRAHENTA != value))
				{
					this.SendPropertyChanging();
					this._ID_KONTRAHENTA = value;
					this.SendPropertyChanged("ID_KONTRAHENTA");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SYM_KRAJU", DbType="Char(3)")]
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
		/// <summary>
		/// FIRMA and ODBIORCA are declared non-null in the mapping, while the other address strings
		/// allow null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FIRMA", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string FIRMA
		{
			get
			{
				return this._FIRMA;
			}
			set
			{
				if ((this._FIRMA != value))
				{
					this.SendPropertyChanging();
					this._FIRMA = value;
					this.SendPropertyChanged("FIRMA");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ODBIORCA", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string ODBIORCA
		{
			get
			{
				return this._ODBIORCA;
			}
			set
			{
				if ((this._ODBIORCA != value))
				{
					this.SendPropertyChanging();
					this._ODBIORCA = value;
					this.SendPropertyChanged("ODBIORCA");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TEL", DbType="VarChar(20)")]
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
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OPIS", DbType="VarChar(500)")]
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
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TYP_ADRESU", DbType="Int NOT NULL")]
		public int TYP_ADRESU
		{
			get
			{
				return this._TYP_ADRESU;
			}
			set
			{
				if ((this._TYP_ADRESU != value))
				{
					this.SendPropertyChanging();
					this._TYP_ADRESU = value;
					this.SendPropertyChanged("TYP_ADRESU");
				}
			}
		}
		
		/// <summary>
		/// Without IsForeignKey this is the many side seen from the parent: children match when
		/// their ID_MIEJSCA_DOSTAWY equals this row's key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MIEJSCE_DOSTAWY_DOSTAWA", Storage="_DOSTAWAs", ThisKey="ID_MIEJSCA_DOSTAWY", OtherKey="ID_MIEJSCA_DOSTAWY")]
		public EntitySet<DOSTAWA> DOSTAWAs
		{
			get
			{
				return this._DOSTAWAs;
			}
			set
			{
				// Assign replaces the set's contents with the given items. Each item removed goes
				// through detach_DOSTAWAs and each item added goes through attach_DOSTAWAs, so the
				// children's references and keys follow.
				this._DOSTAWAs.Assign(value);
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
		/// <summary>
		/// Runs when a DOSTAWA enters this set. Setting the child's reference re-enters DOSTAWA's
		/// setter, which calls DOSTAWAs.Add(this) only if the reference differed. When the child's
		/// setter started the add, its reference already equals this, so the re-entry does nothing
		/// and the recursion ends.
		/// </summary>
		private void attach_DOSTAWAs(DOSTAWA entity)
		{
			this.SendPropertyChanging();
			entity.MIEJSCE_DOSTAWY = this;
		}
		/// <summary>
		/// Runs when a DOSTAWA leaves this set. If the child's setter started the removal, its
		/// reference was already cleared to null, so this null assignment finds nothing to change
		/// and stops.
		/// </summary>
		private void detach_DOSTAWAs(DOSTAWA entity)
		{
			this.SendPropertyChanging();
			entity.MIEJSCE_DOSTAWY = ((MIEJSCE_DOSTAWY)(null));
		}
	}
}
#pragma warning restore 1591

namespace erp_api
{
	/// <summary>
	/// Maps dbo.DOSTAWA, the child row that refers to one MIEJSCE_DOSTAWY and one FORMA_DOSTAWY,
	/// each through a nullable key column paired with an EntityRef.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DOSTAWA")]
	public class DOSTAWA : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private decimal _ID_DOSTAWY;
		private System.Nullable<decimal> _ID_MIEJSCA_DOSTAWY;
		private System.Nullable<decimal> _ID_DOK_MAGAZYNOWEGO;
		private System.Nullable<decimal> _ID_ZAMOWIENIA;
		private System.Nullable<decimal> _ID_FORMY_DOSTAWY;
		private System.Nullable<int> _DATA_PLANOWANA;
		private System.Nullable<int> _DATA_ODBIORU;
		private System.Nullable<int> _GODZINA_ODBIORU;
		private System.Nullable<byte> _ODEBRANO;
		/// <summary>
		/// These references mirror _ID_MIEJSCA_DOSTAWY and _ID_FORMY_DOSTAWY; the association
		/// setters keep each pair in step.
		/// </summary>
		private EntityRef<MIEJSCE_DOSTAWY> _MIEJSCE_DOSTAWY;
		private EntityRef<FORMA_DOSTAWY> _FORMA_DOSTAWY;
		public DOSTAWA()
		{
			// A default EntityRef holds no entity and reports HasLoadedOrAssignedValue as false
			// until it is loaded or assigned.
			this._MIEJSCE_DOSTAWY = default(EntityRef<MIEJSCE_DOSTAWY>);
			this._FORMA_DOSTAWY = default(EntityRef<FORMA_DOSTAWY>);
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_DOSTAWY", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public decimal ID_DOSTAWY
		{
			get
			{
				return this._ID_DOSTAWY;
			}
			set
			{
				if ((this._ID_DOSTAWY != value))
				{
					this.SendPropertyChanging();
					this._ID_DOSTAWY = value;
					this.SendPropertyChanged("ID_DOSTAWY");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_MIEJSCA_DOSTAWY", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_MIEJSCA_DOSTAWY
		{
			get
			{
				return this._ID_MIEJSCA_DOSTAWY;
			}
			set
			{
				if ((this._ID_MIEJSCA_DOSTAWY != value))
				{
					// Once the reference is loaded or assigned, changing the raw key would make it
					// disagree with the referenced entity, so the setter throws instead. To move
					// the row, assign MIEJSCE_DOSTAWY.
					if (this._MIEJSCE_DOSTAWY.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ID_MIEJSCA_DOSTAWY = value;
					this.SendPropertyChanged("ID_MIEJSCA_DOSTAWY");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_DOK_MAGAZYNOWEGO", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_DOK_MAGAZYNOWEGO
		{
			get
			{
				return this._ID_DOK_MAGAZYNOWEGO;
			}
			set
			{
				if ((this._ID_DOK_MAGAZYNOWEGO != value))
				{
					this.SendPropertyChanging();
					this._ID_DOK_MAGAZYNOWEGO = value;
					this.SendPropertyChanged("ID_DOK_MAGAZYNOWEGO");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_ZAMOWIENIA", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_ZAMOWIENIA
		{
			get
			{
				return this._ID_ZAMOWIENIA;
			}
			set
			{
				if ((this._ID_ZAMOWIENIA != value))
				{
					this.SendPropertyChanging();
					this._ID_ZAMOWIENIA = value;
					this.SendPropertyChanged("ID_ZAMOWIENIA");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_FORMY_DOSTAWY", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_FORMY_DOSTAWY
		{
			get
			{
				return this._ID_FORMY_DOSTAWY;
			}
			set
			{
				if ((this._ID_FORMY_DOSTAWY != value))
				{
					// The same guard applies here; once FORMA_DOSTAWY is loaded or assigned,
					// change it through that property rather than through the key.
					if (this._FORMA_DOSTAWY.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ID_FORMY_DOSTAWY = value;
					this.SendPropertyChanged("ID_FORMY_DOSTAWY");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DATA_PLANOWANA", DbType="Int")]
		public System.Nullable<int> DATA_PLANOWANA
		{
			get
			{
				return this._DATA_PLANOWANA;
			}
			set
			{
				if ((this._DATA_PLANOWANA != value))
				{
					this.SendPropertyChanging();
					this._DATA_PLANOWANA = value;
					this.SendPropertyChanged("DATA_PLANOWANA");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DATA_ODBIORU", DbType="Int")]
		public System.Nullable<int> DATA_ODBIORU
		{
			get
			{
				return this._DATA_ODBIORU;
			}
			set
			{
				if ((this._DATA_ODBIORU != value))
				{
					this.SendPropertyChanging();
					this._DATA_ODBIORU = value;
					this.SendPropertyChanged("DATA_ODBIORU");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GODZINA_ODBIORU", DbType="Int")]
		public System.Nullable<int> GODZINA_ODBIORU
		{
			get
			{
				return this._GODZINA_ODBIORU;
			}
			set
			{
				if ((this._GODZINA_ODBIORU != value))
				{
					this.SendPropertyChanging();
					this._GODZINA_ODBIORU = value;
					this.SendPropertyChanged("GODZINA_ODBIORU");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ODEBRANO", DbType="TinyInt")]
		public System.Nullable<byte> ODEBRANO
		{
			get
			{
				return this._ODEBRANO;
			}
			set
			{
				if ((this._ODEBRANO != value))
				{
					this.SendPropertyChanging();
					this._ODEBRANO = value;
					this.SendPropertyChanged("ODEBRANO");
				}
			}
		}
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MIEJSCE_DOSTAWY_DOSTAWA", Storage="_MIEJSCE_DOSTAWY", ThisKey="ID_MIEJSCA_DOSTAWY", OtherKey="ID_MIEJSCA_DOSTAWY", IsForeignKey=true)]
		public MIEJSCE_DOSTAWY MIEJSCE_DOSTAWY
		{
			get
			{
				return this._MIEJSCE_DOSTAWY.Entity;
			}
			set
			{
				// The previous entity is read first because it must be unlinked from its own
				// collection before the new one is linked.
				MIEJSCE_DOSTAWY previousValue = this._MIEJSCE_DOSTAWY.Entity;
				// The second condition lets an assignment through even when the value is equal, as
				// long as nothing was loaded yet. For example, assigning null to an unloaded
				// reference still runs and clears the key.
				if (((previousValue != value) 
							|| (this._MIEJSCE_DOSTAWY.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove so that detach_DOSTAWAs, called
						// back by Remove, sees null already set and does not loop.
						this._MIEJSCE_DOSTAWY.Entity = null;
						previousValue.DOSTAWAs.Remove(this);
					}
					// The new entity is stored before Add so that attach_DOSTAWAs, called back by
					// Add, finds the same value and returns without re-entering.
					this._MIEJSCE_DOSTAWY.Entity = value;
					if ((value != null))
					{
						value.DOSTAWAs.Add(this);
						// The key field is written directly rather than through
						// ID_MIEJSCA_DOSTAWY, so the loaded-reference exception and that
						// property's own events are skipped; the value copied is the parent's key
						// at this moment.
						this._ID_MIEJSCA_DOSTAWY = value.ID_MIEJSCA_DOSTAWY;
					}
					else
					{
						// With no parent, the key becomes null, so the saved row refers to no
						// delivery place.
						this._ID_MIEJSCA_DOSTAWY = default(Nullable<decimal>);
					}
					// Only the reference's name is reported as changed, even though the key field
					// changed as well.
					this.SendPropertyChanged("MIEJSCE_DOSTAWY");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FORMA_DOSTAWY_DOSTAWA", Storage="_FORMA_DOSTAWY", ThisKey="ID_FORMY_DOSTAWY", OtherKey="ID_FORMY_DOSTAWY", IsForeignKey=true)]
		public FORMA_DOSTAWY FORMA_DOSTAWY
		{
			get
			{
				return this._FORMA_DOSTAWY.Entity;
			}
			set
			{
				// Same sequence as MIEJSCE_DOSTAWY: unlink from the old parent's set with the
				// reference already cleared, store the new reference, link it, then copy or clear
				// ID_FORMY_DOSTAWY.
				FORMA_DOSTAWY previousValue = this._FORMA_DOSTAWY.Entity;
				if (((previousValue != value) 
							|| (this._FORMA_DOSTAWY.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._FORMA_DOSTAWY.Entity = null;
						previousValue.DOSTAWAs.Remove(this);
					}
					this._FORMA_DOSTAWY.Entity = value;
					if ((value != null))
					{
						value.DOSTAWAs.Add(this);
						// Written straight to the field, bypassing the guard in the
						// ID_FORMY_DOSTAWY setter.
						this._ID_FORMY_DOSTAWY = value.ID_FORMY_DOSTAWY;
					}
					else
					{
						this._ID_FORMY_DOSTAWY = default(Nullable<decimal>);
					}
					this.SendPropertyChanged("FORMA_DOSTAWY");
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

namespace erp_api
{
	/// <summary>
	/// Maps dbo.FORMA_DOSTAWY, the second parent of DOSTAWA, with the same EntitySet and callback
	/// arrangement as MIEJSCE_DOSTAWY.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FORMA_DOSTAWY")]
	public class FORMA_DOSTAWY : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private decimal _ID_FORMY_DOSTAWY;
		private decimal _ID_FIRMY;
		private string _NAZWA;
		private string _TYP_DOSTAWY;
		private byte _SYSTEMOWA;
		private EntitySet<DOSTAWA> _DOSTAWAs;
		public FORMA_DOSTAWY()
		{
			// The callbacks bound here keep each child's FORMA_DOSTAWY reference and key in step
			// when the set changes.
			this._DOSTAWAs = new EntitySet<DOSTAWA>(new Action<DOSTAWA>(this.attach_DOSTAWAs), new Action<DOSTAWA>(this.detach_DOSTAWAs));
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_FORMY_DOSTAWY", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public decimal ID_FORMY_DOSTAWY
		{
			get
			{
				return this._ID_FORMY_DOSTAWY;
			}
			set
			{
				if ((this._ID_FORMY_DOSTAWY != value))
				{
					this.SendPropertyChanging();
					this._ID_FORMY_DOSTAWY = value;
					this.SendPropertyChanged("ID_FORMY_DOSTAWY");
				}
			}
		}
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
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TYP_DOSTAWY", DbType="VarChar(10)")]
		public string TYP_DOSTAWY
		{
			get
			{
				return this._TYP_DOSTAWY;
			}
			set
			{
				if ((this._TYP_DOSTAWY != value))
				{
					this.SendPropertyChanging();
					this._TYP_DOSTAWY = value;
					this.SendPropertyChanged("TYP_DOSTAWY");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SYSTEMOWA", DbType="TinyInt NOT NULL")]
		public byte SYSTEMOWA
		{
			get
			{
				return this._SYSTEMOWA;
			}
			set
			{
				if ((this._SYSTEMOWA != value))
				{
					this.SendPropertyChanging();
					this._SYSTEMOWA = value;
					this.SendPropertyChanged("SYSTEMOWA");
				}
			}
		}
		
		/// <summary>
		/// Children belong to this row when their ID_FORMY_DOSTAWY equals this row's
		/// ID_FORMY_DOSTAWY.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FORMA_DOSTAWY_DOSTAWA", Storage="_DOSTAWAs", ThisKey="ID_FORMY_DOSTAWY", OtherKey="ID_FORMY_DOSTAWY")]
		public EntitySet<DOSTAWA> DOSTAWAs
		{
			get
			{
				return this._DOSTAWAs;
			}
			set
			{
				this._DOSTAWAs.Assign(value);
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
		/// <summary>
		/// Setting the child's reference to this re-enters DOSTAWA's FORMA_DOSTAWY setter; when
		/// that setter started the add, the values already match and nothing more happens.
		/// </summary>
		private void attach_DOSTAWAs(DOSTAWA entity)
		{
			this.SendPropertyChanging();
			entity.FORMA_DOSTAWY = this;
		}
		/// <summary>
		/// Clearing the child's reference also clears its ID_FORMY_DOSTAWY field through the
		/// child's setter, unless that setter already did so and started this removal.
		/// </summary>
		private void detach_DOSTAWAs(DOSTAWA entity)
		{
			this.SendPropertyChanging();
			entity.FORMA_DOSTAWY = ((FORMA_DOSTAWY)(null));
		}
	}
}
#pragma warning restore 1591
