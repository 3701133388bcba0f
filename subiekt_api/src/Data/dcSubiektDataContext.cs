/*
 * Maps three tables of the s2s_test3 database for LINQ to SQL through a DataContext subclass and
 * two entity classes, one for rows of dbo.tw_KodKreskowy and one for rows of dbo.tw_JednMiary.
 * Both entity classes have a foreign key to tw__Towar through its tw_Id column. Every column
 * setter raises PropertyChanging before it writes the field and PropertyChanged after, so a
 * context tracking the entity records the edit. The tw__Towar association setters keep the
 * parent's child collection and the foreign key column in step with the assigned object. Once that
 * association has been loaded or assigned, the raw foreign key can no longer be set directly.
 */
#pragma warning disable 1591

namespace subiekt_api.Data
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Names the database the context maps to; the Table and Column attributes below, read through
	/// the attribute mapping source, describe its schema.
	/// </summary>
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="s2s_test3")]
	public class dcSubiektDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// One mapping source shared by every instance built through a constructor that does not
		/// take its own, so attribute metadata is not rebuilt per context.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
    #region Konstruktoren
		
    /// <summary>
    /// Takes the connection string from the application setting s2s_test3ConnectionString.
    /// </summary>
    public dcSubiektDataContext() : 
				base(global::subiekt_api.Properties.Settings.Default.s2s_test3ConnectionString, mappingSource)
		{
		}
		
		public dcSubiektDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public dcSubiektDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// The parameter hides the static field, so the caller's mapping source is used instead of
		/// the shared one.
		/// </summary>
		public dcSubiektDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public dcSubiektDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		#endregion

		#region Tabellen

		/// <summary>
		/// Each read calls GetTable, which gives a queryable table whose LINQ queries are
		/// translated to SQL; no rows are loaded until a query is enumerated.
		/// </summary>
		public System.Data.Linq.Table<subiekt_api.Data.tw_KodKreskowy> tw_KodKreskowies
		{
			get
			{
				return this.GetTable<subiekt_api.Data.tw_KodKreskowy>();
			}
		}
		
		public System.Data.Linq.Table<subiekt_api.Data.tw_JednMiary> tw_JednMiaries
		{
			get
			{
				return this.GetTable<subiekt_api.Data.tw_JednMiary>();
			}
		}
		
		public System.Data.Linq.Table<subiekt_api.Data.tw__Towar> tw__Towars
		{
			get
			{
				return this.GetTable<subiekt_api.Data.tw__Towar>();
			}
		}
		#endregion
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tw_KodKreskowy")]
	public class tw_KodKreskowy : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared argument with an empty property name: SendPropertyChanging always passes it,
		/// so listeners learn that the entity is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _kk_Id;
		
		private int _kk_IdTowar;
		
		private string _kk_Kod;
		
		private System.Nullable<decimal> _kk_Ilosc;
		
		/// <summary>
		/// Holds the related parent once it is loaded or assigned; the default value means neither
		/// has happened yet.
		/// </summary>
		private EntityRef<tw__Towar> _tw__Towar;
		
		public tw_KodKreskowy()
		{
			this._tw__Towar = default(EntityRef<tw__Towar>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_kk_Id", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int kk_Id
		{
			get
			{
				return this._kk_Id;
			}
			set
			{
				// Notifies only when the value actually differs, so assigning the current value
				// does not mark the entity as modified; the other setters follow the same rule.
				if ((this._kk_Id != value))
				{
					this.SendPropertyChanging();
					this._kk_Id = value;
					this.SendPropertyChanged("kk_Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_kk_IdTowar", DbType="Int NOT NULL")]
		public int kk_IdTowar
		{
			get
			{
				return this._kk_IdTowar;
			}
			set
			{
				if ((this._kk_IdTowar != value))
				{
					// After the tw__Towar reference has been loaded or assigned, the key may only
					// change through that property; for example, setting 7 here after assigning a
					// parent throws instead of leaving key and reference out of step.
					if (this._tw__Towar.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._kk_IdTowar = value;
					this.SendPropertyChanged("kk_IdTowar");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_kk_Kod", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string kk_Kod
		{
			get
			{
				return this._kk_Kod;
			}
			set
			{
				if ((this._kk_Kod != value))
				{
					this.SendPropertyChanging();
					this._kk_Kod = value;
					this.SendPropertyChanged("kk_Kod");
				}
			}
		}
		
		/// <summary>
		/// Nullable money column; with lifted != two nulls compare equal, so null over null raises
		/// no notification.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_kk_Ilosc", DbType="Money")]
		public System.Nullable<decimal> kk_Ilosc
		{
			get
			{
				return this._kk_Ilosc;
			}
			set
			{
				if ((this._kk_Ilosc != value))
				{
					this.SendPropertyChanging();
					this._kk_Ilosc = value;
					this.SendPropertyChanged("kk_Ilosc");
				}
			}
		}
		
		/// <summary>
		/// Joins kk_IdTowar on this row to tw_Id on the parent; IsForeignKey marks this side as the
		/// one holding the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tw__Towar_tw_KodKreskowy", Storage="_tw__Towar", ThisKey="kk_IdTowar", OtherKey="tw_Id", IsForeignKey=true)]
		public tw__Towar tw__Towar
		{
			get
			{
				return this._tw__Towar.Entity;
			}
			set
			{
				tw__Towar previousValue = this._tw__Towar.Entity;
				// Runs when the parent differs or when nothing has been loaded or assigned yet, so
				// even a first assignment of null is recorded and zeroes the key.
				if (((previousValue != value) 
							|| (this._tw__Towar.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the row leaves the old parent's
						// collection, so anything reading this property during Remove already sees
						// null.
						this._tw__Towar.Entity = null;
						previousValue.tw_KodKreskowies.Remove(this);
					}
					this._tw__Towar.Entity = value;
					if ((value != null))
					{
						value.tw_KodKreskowies.Add(this);
						// The key is copied from the parent without a separate kk_IdTowar
						// notification; assigning a parent whose tw_Id is 42 sets kk_IdTowar to
						// 42.
						this._kk_IdTowar = value.tw_Id;
					}
					else
					{
						// Detaching the parent resets the key to 0.
						this._kk_IdTowar = default(int);
					}
					this.SendPropertyChanged("tw__Towar");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised before the field is written, always with the shared empty argument.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Builds a new argument carrying the changed property's name on each call.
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
	/// Maps dbo.tw_JednMiary using the same notification and association pattern as tw_KodKreskowy.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tw_JednMiary")]
	public class tw_JednMiary : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _jm_Id;
		
		private int _jm_IdTowar;
		
		private string _jm_IdJednMiary;
		
		private decimal _jm_Przelicznik;
		
		private bool _jm_DlaNaklejek;
		
		private EntityRef<tw__Towar> _tw__Towar;
		
		public tw_JednMiary()
		{
			this._tw__Towar = default(EntityRef<tw__Towar>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_jm_Id", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int jm_Id
		{
			get
			{
				return this._jm_Id;
			}
			set
			{
				if ((this._jm_Id != value))
				{
					this.SendPropertyChanging();
					this._jm_Id = value;
					this.SendPropertyChanged("jm_Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_jm_IdTowar", DbType="Int NOT NULL")]
		public int jm_IdTowar
		{
			get
			{
				return this._jm_IdTowar;
			}
			set
			{
				if ((this._jm_IdTowar != value))
				{
					// The same guard as for kk_IdTowar applies: once the parent is loaded or
					// assigned, change it through tw__Towar instead.
					if (this._tw__Towar.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._jm_IdTowar = value;
					this.SendPropertyChanged("jm_IdTowar");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_jm_IdJednMiary", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string jm_IdJednMiary
		{
			get
			{
				return this._jm_IdJednMiary;
			}
			set
			{
				if ((this._jm_IdJednMiary != value))
				{
					this.SendPropertyChanging();
					this._jm_IdJednMiary = value;
					this.SendPropertyChanged("jm_IdJednMiary");
				}
			}
		}
		
		/// <summary>
		/// Non-nullable money column, so it defaults to 0 on a new object and the database never
		/// receives null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_jm_Przelicznik", DbType="Money NOT NULL")]
		public decimal jm_Przelicznik
		{
			get
			{
				return this._jm_Przelicznik;
			}
			set
			{
				if ((this._jm_Przelicznik != value))
				{
					this.SendPropertyChanging();
					this._jm_Przelicznik = value;
					this.SendPropertyChanged("jm_Przelicznik");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_jm_DlaNaklejek", DbType="Bit NOT NULL")]
		public bool jm_DlaNaklejek
		{
			get
			{
				return this._jm_DlaNaklejek;
			}
			set
			{
				if ((this._jm_DlaNaklejek != value))
				{
					this.SendPropertyChanging();
					this._jm_DlaNaklejek = value;
					this.SendPropertyChanged("jm_DlaNaklejek");
				}
			}
		}
		
		/// <summary>
		/// Joins jm_IdTowar to the parent's tw_Id; the setter below mirrors the one on
		/// tw_KodKreskowy, using the parent's tw_JednMiaries collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tw__Towar_tw_JednMiary", Storage="_tw__Towar", ThisKey="jm_IdTowar", OtherKey="tw_Id", IsForeignKey=true)]
		public tw__Towar tw__Towar
		{
			get
			{
				return this._tw__Towar.Entity;
			}
			set
			{
				tw__Towar previousValue = this._tw__Towar.Entity;
				if (((previousValue != value) 
							|| (this._tw__Towar.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tw__Towar.Entity = null;
						previousValue.tw_JednMiaries.Remove(this);
					}
					this._tw__Towar.Entity = value;
					if ((value != null))
					{
						value.tw_JednMiaries.Add(this);
						// Syncs the key from the parent; a parent with tw_Id 42 gives jm_IdTowar
						// 42, and null gives 0.
						this._jm_IdTowar = value.tw_Id;
					}
					else
					{
						this._jm_IdTowar = default(int);
					}
					this.SendPropertyChanged("tw__Towar");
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
