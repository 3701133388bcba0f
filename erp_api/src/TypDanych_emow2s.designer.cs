namespace erp_api
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="emow2s")]
	public class emow2sDataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		public emow2sDataContext() : 
				base(global::erp_api.Properties.Settings.Default.emow2sConnectionString, mappingSource)
		{
		}
		
		public emow2sDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public emow2sDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		public emow2sDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public emow2sDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}


        public System.Data.Linq.Table<kategorie_sklep> kategorie_skleps
		{
			get
			{
				return this.GetTable<kategorie_sklep>();
			}
		}
		
		public System.Data.Linq.Table<kategorie_mapa_produkty> kategorie_mapa_produkties
		{
			get
			{
				return this.GetTable<kategorie_mapa_produkty>();
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.kategorie_sklep")]
	public class kategorie_sklep : INotifyPropertyChanging, INotifyPropertyChanged
   	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		
		private int _kats_Id;
		
		private System.Nullable<int> _kats_SklepId;
		
		private string _kats_Nazwa;

		private System.Nullable<int> _kats_Ustawienie;
		
		private EntitySet<kategorie_mapa_produkty> _kategorie_mapa_produkties;

        public kategorie_sklep()
		{
			this._kategorie_mapa_produkties = new EntitySet<kategorie_mapa_produkty>(new Action<kategorie_mapa_produkty>(this.attach_kategorie_mapa_produkties), new Action<kategorie_mapa_produkty>(this.detach_kategorie_mapa_produkties));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_kats_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int kats_Id
		{
			get
			{
				return this._kats_Id;
			}
			set
			{
				if ((this._kats_Id != value))
				{
					this.SendPropertyChanging();
					this._kats_Id = value;
					this.SendPropertyChanged("kats_Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_kats_SklepId", DbType="Int")]
		public System.Nullable<int> kats_SklepId
		{
			get
			{
				return this._kats_SklepId;
			}
			set
			{
				if ((this._kats_SklepId != value))
				{
					this.SendPropertyChanging();
					this._kats_SklepId = value;
					this.SendPropertyChanged("kats_SklepId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_kats_Nazwa", DbType="NVarChar(255)")]
		public string kats_Nazwa
		{
			get
			{
				return this._kats_Nazwa;
			}
			set
			{
				if ((this._kats_Nazwa != value))
				{
					this.SendPropertyChanging();
					this._kats_Nazwa = value;
					this.SendPropertyChanged("kats_Nazwa");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_kats_Ustawienie", DbType="Int")]
		public System.Nullable<int> kats_Ustawienie
		{
			get
			{
				return this._kats_Ustawienie;
			}
			set
			{
				if ((this._kats_Ustawienie != value))
				{
					this.SendPropertyChanging();
					this._kats_Ustawienie = value;
					this.SendPropertyChanged("kats_Ustawienie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="kategorie_sklep_kategorie_mapa_produkty", Storage="_kategorie_mapa_produkties", ThisKey="kats_Id", OtherKey="kmp_Kategoria")]
		public EntitySet<kategorie_mapa_produkty> kategorie_mapa_produkties
		{
			get
			{
				return this._kategorie_mapa_produkties;
			}
			set
			{
				this._kategorie_mapa_produkties.Assign(value);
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

		private void attach_kategorie_mapa_produkties(kategorie_mapa_produkty entity)
		{
			this.SendPropertyChanging();
			entity.kategorie_sklep = this;
		}
		
		private void detach_kategorie_mapa_produkties(kategorie_mapa_produkty entity)
		{
			this.SendPropertyChanging();
			entity.kategorie_sklep = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.kategorie_mapa_produkty")]
	public class kategorie_mapa_produkty : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		
		private int _kmp_Id;
		
		private System.Nullable<int> _kmp_Kategoria;

		private System.Nullable<int> _kmp_KategoriaSklep;

		private System.Nullable<int> _kmp_ProduktId;
		
		private EntityRef<kategorie_sklep> _kategorie_sklep;
		
        public kategorie_mapa_produkty()
		{
			this._kategorie_sklep = default(EntityRef<kategorie_sklep>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_kmp_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int kmp_Id
		{
			get
			{
				return this._kmp_Id;
			}
			set
			{
				if ((this._kmp_Id != value))
				{
					this.SendPropertyChanging();
					this._kmp_Id = value;
					this.SendPropertyChanged("kmp_Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_kmp_Kategoria", DbType="Int")]
		public System.Nullable<int> kmp_Kategoria
		{
			get
			{
				return this._kmp_Kategoria;
			}
			set
			{
				if ((this._kmp_Kategoria != value))
				{
					if (this._kategorie_sklep.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._kmp_Kategoria = value;
					this.SendPropertyChanged("kmp_Kategoria");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_kmp_KategoriaSklep", DbType="Int")]
		public System.Nullable<int> kmp_KategoriaSklep
		{
			get
			{
				return this._kmp_KategoriaSklep;
			}
			set
			{
				if ((this._kmp_KategoriaSklep != value))
				{
					this.SendPropertyChanging();
					this._kmp_KategoriaSklep = value;
					this.SendPropertyChanged("kmp_KategoriaSklep");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_kmp_ProduktId", DbType="Int")]
		public System.Nullable<int> kmp_ProduktId
		{
			get
			{
				return this._kmp_ProduktId;
			}
			set
			{
				if ((this._kmp_ProduktId != value))
				{
					this.SendPropertyChanging();
					this._kmp_ProduktId = value;
					this.SendPropertyChanged("kmp_ProduktId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="kategorie_sklep_kategorie_mapa_produkty", Storage="_kategorie_sklep", ThisKey="kmp_Kategoria", OtherKey="kats_Id", IsForeignKey=true, DeleteRule="CASCADE")]
		public kategorie_sklep kategorie_sklep
		{
			get
			{
				return this._kategorie_sklep.Entity;
			}
			set
			{
				kategorie_sklep previousValue = this._kategorie_sklep.Entity;
				if (((previousValue != value) 
							|| (this._kategorie_sklep.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._kategorie_sklep.Entity = null;
						previousValue.kategorie_mapa_produkties.Remove(this);
					}
					this._kategorie_sklep.Entity = value;
					if ((value != null))
					{
						value.kategorie_mapa_produkties.Add(this);
						this._kmp_Kategoria = value.kats_Id;
					}
					else
					{
						this._kmp_Kategoria = default(Nullable<int>);
					}
					this.SendPropertyChanged("kategorie_sklep");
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
