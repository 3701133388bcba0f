/*
 * Maps one row of the dbo.tw__Towar table to an object for LINQ to SQL. Each column has a private
 * backing field and a public property. A setter raises PropertyChanging before it writes and
 * PropertyChanged after, and only when the value really differs, so a DataContext can record
 * original values only for changed entities. Three EntitySet collections and one EntityRef model
 * the associations: barcode rows, unit rows, and a self-reference in which tw_IdOpakowanie points
 * at another tw__Towar. The attach/detach callbacks and the tw__Towar1 setter keep both ends of
 * each association and the foreign-key field consistent whichever end a caller edits.
 */
#pragma warning disable

using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace subiekt_api.Data
{
	/// <summary>
	/// The table attribute binds the class to dbo.tw__Towar. Because the class implements
	/// INotifyPropertyChanging, a DataContext can rely on these notifications to learn when an
	/// entity is about to change, so every setter must keep raising them before it writes.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tw__Towar")]
	public class tw__Towar : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single shared instance whose property name is empty, reused by every
		/// SendPropertyChanging call so setters allocate nothing. Listeners therefore cannot tell
		/// from the Changing event which property is about to change; only the later Changed event
		/// carries the name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Backing field for the primary key. It is also ThisKey for the three collections and
		/// OtherKey for tw__Towar1.
		/// </summary>
		private int _tw_Id;

		private bool _tw_Zablokowany;

		private int _tw_Rodzaj;

		/// <summary>
		/// String fields for NOT NULL columns start as null in a new instance, so a caller building
		/// a new row must set each of them before the insert reaches the database.
		/// </summary>
		private string _tw_Symbol;

		private string _tw_Nazwa;

		private string _tw_Opis;

		private System.Nullable<int> _tw_IdVatSp;

		private System.Nullable<int> _tw_IdVatZak;

		private bool _tw_JakPrzySp;

		private string _tw_JednMiary;

		private string _tw_PKWiU;

		private string _tw_SWW;

		private System.Nullable<int> _tw_IdRabat;

		/// <summary>
		/// Foreign key of the self-association. The tw__Towar1 setter writes this field directly
		/// instead of going through the tw_IdOpakowanie property, because that property throws once
		/// the reference holds a value.
		/// </summary>
		private System.Nullable<int> _tw_IdOpakowanie;

		private bool _tw_PrzezWartosc;

		private System.Nullable<int> _tw_IdPodstDostawca;

		private string _tw_DostSymbol;

		private System.Nullable<int> _tw_CzasDostawy;

		private string _tw_UrzNazwa;

		private System.Nullable<int> _tw_PLU;

		private string _tw_PodstKodKresk;

		private System.Nullable<int> _tw_IdTypKodu;

		private bool _tw_CenaOtwarta;

		private System.Nullable<bool> _tw_WagaEtykiet;

		private bool _tw_KontrolaTW;

		private System.Nullable<decimal> _tw_StanMin;

		private string _tw_JednStanMin;

		private System.Nullable<int> _tw_DniWaznosc;

		private System.Nullable<int> _tw_IdGrupa;

		private string _tw_WWW;

		private bool _tw_SklepInternet;

		private string _tw_Pole1;

		private string _tw_Pole2;

		private string _tw_Pole3;

		private string _tw_Pole4;

		private string _tw_Pole5;

		private string _tw_Pole6;

		private string _tw_Pole7;

		private string _tw_Pole8;

		private string _tw_Uwagi;

		/// <summary>
		/// Holds a System.Data.Linq.Binary value rather than a raw byte array; the setter's !=
		/// compares contents.
		/// </summary>
		private System.Data.Linq.Binary _tw_Logo;

		private bool _tw_Usuniety;

		private System.Nullable<decimal> _tw_Objetosc;

		private System.Nullable<decimal> _tw_Masa;

		private string _tw_Charakter;

		private string _tw_JednMiaryZak;

		private bool _tw_JMZakInna;

		private string _tw_KodTowaru;

		private System.Nullable<int> _tw_IdKrajuPochodzenia;

		private System.Nullable<int> _tw_IdUJM;

		private string _tw_JednMiarySprz;

		private bool _tw_JMSprzInna;

		private bool _tw_SerwisAukcyjny;

		private System.Nullable<int> _tw_IdProducenta;

		private bool _tw_SprzedazMobilna;

		private System.Nullable<bool> _tw_IsFundPromocji;

		private System.Nullable<int> _tw_IdFundPromocji;

		private System.Nullable<int> _tw_DomyslnaKategoria;

		private System.Nullable<decimal> _tw_Wysokosc;

		private System.Nullable<decimal> _tw_Szerokosc;

		private System.Nullable<decimal> _tw_Glebokosc;

		private System.Nullable<decimal> _tw_StanMaks;

		private bool _tw_Akcyza;

		private bool _tw_AkcyzaZaznacz;

		private System.Nullable<decimal> _tw_AkcyzaKwota;

		private bool _tw_ObrotMarza;

		private bool _tw_OdwrotneObciazenie;

		private int _tw_ProgKwotowyOO;

		/// <summary>
		/// Child barcode rows whose kk_IdTowar equals this row's tw_Id.
		/// </summary>
		private EntitySet<tw_KodKreskowy> _tw_KodKreskowies;

		/// <summary>
		/// Child unit rows whose jm_IdTowar equals this row's tw_Id.
		/// </summary>
		private EntitySet<tw_JednMiary> _tw_JednMiaries;

		/// <summary>
		/// Other tw__Towar rows whose tw_IdOpakowanie equals this row's tw_Id; this is the "many"
		/// end of the self-association.
		/// </summary>
		private EntitySet<tw__Towar> _tw__Towars;

		/// <summary>
		/// The "one" end of the self-association: the row this row's tw_IdOpakowanie points at.
		/// </summary>
		private EntityRef<tw__Towar> _tw__Towar1;

		/// <summary>
		/// Each EntitySet gets an attach and a detach callback, so adding or removing an item runs
		/// code that sets or clears the item's back-reference to this row.
		/// </summary>
		public tw__Towar()
		{
			this._tw_KodKreskowies = new EntitySet<tw_KodKreskowy>(new Action<tw_KodKreskowy>(this.attach_tw_KodKreskowies), new Action<tw_KodKreskowy>(this.detach_tw_KodKreskowies));
			this._tw_JednMiaries = new EntitySet<tw_JednMiary>(new Action<tw_JednMiary>(this.attach_tw_JednMiaries), new Action<tw_JednMiary>(this.detach_tw_JednMiaries));
			this._tw__Towars = new EntitySet<tw__Towar>(new Action<tw__Towar>(this.attach_tw__Towars), new Action<tw__Towar>(this.detach_tw__Towars));
			// A default EntityRef reports HasLoadedOrAssignedValue as false until a load or an
			// assignment, which the tw_IdOpakowanie and tw__Towar1 setters both check.
			this._tw__Towar1 = default(EntityRef<tw__Towar>);
		}

		/// <summary>
		/// The primary key is also the key the associations below match on, so changing it on a row
		/// with children leaves their foreign keys pointing at the old value unless they are
		/// updated too.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_Id", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int tw_Id
		{
			get
			{
				return this._tw_Id;
			}
			set
			{
				// Assigning the same value is a no-op with no events. For example, setting 5 when
				// the field is 5 raises nothing; setting 6 raises Changing, stores 6, then raises
				// Changed with "tw_Id". Changing must come before the write so a tracker sees the
				// entity while it still holds the old value.
				if ((this._tw_Id != value))
				{
					this.SendPropertyChanging();
					this._tw_Id = value;
					this.SendPropertyChanged("tw_Id");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_Zablokowany", DbType="Bit NOT NULL")]
		public bool tw_Zablokowany
		{
			get
			{
				return this._tw_Zablokowany;
			}
			set
			{
				if ((this._tw_Zablokowany != value))
				{
					this.SendPropertyChanging();
					this._tw_Zablokowany = value;
					this.SendPropertyChanged("tw_Zablokowany");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_Rodzaj", DbType="Int NOT NULL")]
		public int tw_Rodzaj
		{
			get
			{
				return this._tw_Rodzaj;
			}
			set
			{
				if ((this._tw_Rodzaj != value))
				{
					this.SendPropertyChanging();
					this._tw_Rodzaj = value;
					this.SendPropertyChanged("tw_Rodzaj");
				}
			}
		}

		/// <summary>
		/// The setter does not check the VarChar(20) length; an over-long string is only rejected
		/// when it reaches the database. For strings, != compares characters, so a different
		/// instance with the same text raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_Symbol", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string tw_Symbol
		{
			get
			{
				return this._tw_Symbol;
			}
			set
			{
				// String equality here is ordinal and case-sensitive, so "abc" replaced by "ABC"
				// counts as a change and raises both events.
				if ((this._tw_Symbol != value))
				{
					this.SendPropertyChanging();
					this._tw_Symbol = value;
					this.SendPropertyChanged("tw_Symbol");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_Nazwa", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string tw_Nazwa
		{
			get
			{
				return this._tw_Nazwa;
			}
			set
			{
				if ((this._tw_Nazwa != value))
				{
					this.SendPropertyChanging();
					this._tw_Nazwa = value;
					this.SendPropertyChanged("tw_Nazwa");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_Opis", DbType="VarChar(255) NOT NULL", CanBeNull=false)]
		public string tw_Opis
		{
			get
			{
				return this._tw_Opis;
			}
			set
			{
				if ((this._tw_Opis != value))
				{
					this.SendPropertyChanging();
					this._tw_Opis = value;
					this.SendPropertyChanged("tw_Opis");
				}
			}
		}

		/// <summary>
		/// For nullable ints, != is the lifted comparison: null to null counts as equal and raises
		/// nothing, while null to 0 counts as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_IdVatSp", DbType="Int")]
		public System.Nullable<int> tw_IdVatSp
		{
			get
			{
				return this._tw_IdVatSp;
			}
			set
			{
				if ((this._tw_IdVatSp != value))
				{
					this.SendPropertyChanging();
					this._tw_IdVatSp = value;
					this.SendPropertyChanged("tw_IdVatSp");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_IdVatZak", DbType="Int")]
		public System.Nullable<int> tw_IdVatZak
		{
			get
			{
				return this._tw_IdVatZak;
			}
			set
			{
				if ((this._tw_IdVatZak != value))
				{
					this.SendPropertyChanging();
					this._tw_IdVatZak = value;
					this.SendPropertyChanged("tw_IdVatZak");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_JakPrzySp", DbType="Bit NOT NULL")]
		public bool tw_JakPrzySp
		{
			get
			{
				return this._tw_JakPrzySp;
			}
			set
			{
				if ((this._tw_JakPrzySp != value))
				{
					this.SendPropertyChanging();
					this._tw_JakPrzySp = value;
					this.SendPropertyChanged("tw_JakPrzySp");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_JednMiary", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string tw_JednMiary
		{
			get
			{
				return this._tw_JednMiary;
			}
			set
			{
				if ((this._tw_JednMiary != value))
				{
					this.SendPropertyChanging();
					this._tw_JednMiary = value;
					this.SendPropertyChanged("tw_JednMiary");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_PKWiU", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string tw_PKWiU
		{
			get
			{
				return this._tw_PKWiU;
			}
			set
			{
				if ((this._tw_PKWiU != value))
				{
					this.SendPropertyChanging();
					this._tw_PKWiU = value;
					this.SendPropertyChanged("tw_PKWiU");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_SWW", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string tw_SWW
		{
			get
			{
				return this._tw_SWW;
			}
			set
			{
				if ((this._tw_SWW != value))
				{
					this.SendPropertyChanging();
					this._tw_SWW = value;
					this.SendPropertyChanged("tw_SWW");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_IdRabat", DbType="Int")]
		public System.Nullable<int> tw_IdRabat
		{
			get
			{
				return this._tw_IdRabat;
			}
			set
			{
				if ((this._tw_IdRabat != value))
				{
					this.SendPropertyChanging();
					this._tw_IdRabat = value;
					this.SendPropertyChanged("tw_IdRabat");
				}
			}
		}

		/// <summary>
		/// Foreign key to another tw__Towar row, matched against tw_Id through the tw__Towar1
		/// association.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_IdOpakowanie", DbType="Int")]
		public System.Nullable<int> tw_IdOpakowanie
		{
			get
			{
				return this._tw_IdOpakowanie;
			}
			set
			{
				if ((this._tw_IdOpakowanie != value))
				{
					// Once tw__Towar1 has been loaded or assigned, even if assigned null, the key
					// may only change through the reference. Setting this property then throws
					// before any event is raised, and the field keeps its old value. Assigning the
					// current value does not throw, because the equality check comes first.
					if (this._tw__Towar1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._tw_IdOpakowanie = value;
					this.SendPropertyChanged("tw_IdOpakowanie");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_PrzezWartosc", DbType="Bit NOT NULL")]
		public bool tw_PrzezWartosc
		{
			get
			{
				return this._tw_PrzezWartosc;
			}
			set
			{
				if ((this._tw_PrzezWartosc != value))
				{
					this.SendPropertyChanging();
					this._tw_PrzezWartosc = value;
					this.SendPropertyChanged("tw_PrzezWartosc");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_IdPodstDostawca", DbType="Int")]
		public System.Nullable<int> tw_IdPodstDostawca
		{
			get
			{
				return this._tw_IdPodstDostawca;
			}
			set
			{
				if ((this._tw_IdPodstDostawca != value))
				{
					this.SendPropertyChanging();
					this._tw_IdPodstDostawca = value;
					this.SendPropertyChanged("tw_IdPodstDostawca");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_DostSymbol", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string tw_DostSymbol
		{
			get
			{
				return this._tw_DostSymbol;
			}
			set
			{
				if ((this._tw_DostSymbol != value))
				{
					this.SendPropertyChanging();
					this._tw_DostSymbol = value;
					this.SendPropertyChanged("tw_DostSymbol");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_CzasDostawy", DbType="Int")]
		public System.Nullable<int> tw_CzasDostawy
		{
			get
			{
				return this._tw_CzasDostawy;
			}
			set
			{
				if ((this._tw_CzasDostawy != value))
				{
					this.SendPropertyChanging();
					this._tw_CzasDostawy = value;
					this.SendPropertyChanged("tw_CzasDostawy");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_UrzNazwa", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string tw_UrzNazwa
		{
			get
			{
				return this._tw_UrzNazwa;
			}
			set
			{
				if ((this._tw_UrzNazwa != value))
				{
					this.SendPropertyChanging();
					this._tw_UrzNazwa = value;
					this.SendPropertyChanged("tw_UrzNazwa");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_PLU", DbType="Int")]
		public System.Nullable<int> tw_PLU
		{
			get
			{
				return this._tw_PLU;
			}
			set
			{
				if ((this._tw_PLU != value))
				{
					this.SendPropertyChanging();
					this._tw_PLU = value;
					this.SendPropertyChanged("tw_PLU");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_PodstKodKresk", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string tw_PodstKodKresk
		{
			get
			{
				return this._tw_PodstKodKresk;
			}
			set
			{
				if ((this._tw_PodstKodKresk != value))
				{
					this.SendPropertyChanging();
					this._tw_PodstKodKresk = value;
					this.SendPropertyChanged("tw_PodstKodKresk");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_IdTypKodu", DbType="Int")]
		public System.Nullable<int> tw_IdTypKodu
		{
			get
			{
				return this._tw_IdTypKodu;
			}
			set
			{
				if ((this._tw_IdTypKodu != value))
				{
					this.SendPropertyChanging();
					this._tw_IdTypKodu = value;
					this.SendPropertyChanged("tw_IdTypKodu");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_CenaOtwarta", DbType="Bit NOT NULL")]
		public bool tw_CenaOtwarta
		{
			get
			{
				return this._tw_CenaOtwarta;
			}
			set
			{
				if ((this._tw_CenaOtwarta != value))
				{
					this.SendPropertyChanging();
					this._tw_CenaOtwarta = value;
					this.SendPropertyChanged("tw_CenaOtwarta");
				}
			}
		}

		/// <summary>
		/// Nullable bool for a Bit column that allows NULL, so the property has three states: null,
		/// false and true.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_WagaEtykiet", DbType="Bit")]
		public System.Nullable<bool> tw_WagaEtykiet
		{
			get
			{
				return this._tw_WagaEtykiet;
			}
			set
			{
				if ((this._tw_WagaEtykiet != value))
				{
					this.SendPropertyChanging();
					this._tw_WagaEtykiet = value;
					this.SendPropertyChanged("tw_WagaEtykiet");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_KontrolaTW", DbType="Bit NOT NULL")]
		public bool tw_KontrolaTW
		{
			get
			{
				return this._tw_KontrolaTW;
			}
			set
			{
				if ((this._tw_KontrolaTW != value))
				{
					this.SendPropertyChanging();
					this._tw_KontrolaTW = value;
					this.SendPropertyChanged("tw_KontrolaTW");
				}
			}
		}

		/// <summary>
		/// SQL money keeps four decimal places, so a value such as 1.23456 comes back from the
		/// database as 1.2346 after a round trip.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_StanMin", DbType="Money")]
		public System.Nullable<decimal> tw_StanMin
		{
			get
			{
				return this._tw_StanMin;
			}
			set
			{
				if ((this._tw_StanMin != value))
				{
					this.SendPropertyChanging();
					this._tw_StanMin = value;
					this.SendPropertyChanged("tw_StanMin");
				}
			}
		}

		/// <summary>
		/// Unlike most string columns here, this VarChar(10) allows NULL, so null is a valid stored
		/// value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_JednStanMin", DbType="VarChar(10)")]
		public string tw_JednStanMin
		{
			get
			{
				return this._tw_JednStanMin;
			}
			set
			{
				if ((this._tw_JednStanMin != value))
				{
					this.SendPropertyChanging();
					this._tw_JednStanMin = value;
					this.SendPropertyChanged("tw_JednStanMin");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_DniWaznosc", DbType="Int")]
		public System.Nullable<int> tw_DniWaznosc
		{
			get
			{
				return this._tw_DniWaznosc;
			}
			set
			{
				if ((this._tw_DniWaznosc != value))
				{
					this.SendPropertyChanging();
					this._tw_DniWaznosc = value;
					this.SendPropertyChanged("tw_DniWaznosc");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_IdGrupa", DbType="Int")]
		public System.Nullable<int> tw_IdGrupa
		{
			get
			{
				return this._tw_IdGrupa;
			}
			set
			{
				if ((this._tw_IdGrupa != value))
				{
					this.SendPropertyChanging();
					this._tw_IdGrupa = value;
					this.SendPropertyChanged("tw_IdGrupa");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_WWW", DbType="VarChar(255) NOT NULL", CanBeNull=false)]
		public string tw_WWW
		{
			get
			{
				return this._tw_WWW;
			}
			set
			{
				if ((this._tw_WWW != value))
				{
					this.SendPropertyChanging();
					this._tw_WWW = value;
					this.SendPropertyChanged("tw_WWW");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_SklepInternet", DbType="Bit NOT NULL")]
		public bool tw_SklepInternet
		{
			get
			{
				return this._tw_SklepInternet;
			}
			set
			{
				if ((this._tw_SklepInternet != value))
				{
					this.SendPropertyChanging();
					this._tw_SklepInternet = value;
					this.SendPropertyChanged("tw_SklepInternet");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_Pole1", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string tw_Pole1
		{
			get
			{
				return this._tw_Pole1;
			}
			set
			{
				if ((this._tw_Pole1 != value))
				{
					this.SendPropertyChanging();
					this._tw_Pole1 = value;
					this.SendPropertyChanged("tw_Pole1");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_Pole2", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string tw_Pole2
		{
			get
			{
				return this._tw_Pole2;
			}
			set
			{
				if ((this._tw_Pole2 != value))
				{
					this.SendPropertyChanging();
					this._tw_Pole2 = value;
					this.SendPropertyChanged("tw_Pole2");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_Pole3", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string tw_Pole3
		{
			get
			{
				return this._tw_Pole3;
			}
			set
			{
				if ((this._tw_Pole3 != value))
				{
					this.SendPropertyChanging();
					this._tw_Pole3 = value;
					this.SendPropertyChanged("tw_Pole3");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_Pole4", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string tw_Pole4
		{
			get
			{
				return this._tw_Pole4;
			}
			set
			{
				if ((this._tw_Pole4 != value))
				{
					this.SendPropertyChanging();
					this._tw_Pole4 = value;
					this.SendPropertyChanged("tw_Pole4");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_Pole5", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string tw_Pole5
		{
			get
			{
				return this._tw_Pole5;
			}
			set
			{
				if ((this._tw_Pole5 != value))
				{
					this.SendPropertyChanging();
					this._tw_Pole5 = value;
					this.SendPropertyChanged("tw_Pole5");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_Pole6", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string tw_Pole6
		{
			get
			{
				return this._tw_Pole6;
			}
			set
			{
				if ((this._tw_Pole6 != value))
				{
					this.SendPropertyChanging();
					this._tw_Pole6 = value;
					this.SendPropertyChanged("tw_Pole6");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_Pole7", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string tw_Pole7
		{
			get
			{
				return this._tw_Pole7;
			}
			set
			{
				if ((this._tw_Pole7 != value))
				{
					this.SendPropertyChanging();
					this._tw_Pole7 = value;
					this.SendPropertyChanged("tw_Pole7");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_Pole8", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string tw_Pole8
		{
			get
			{
				return this._tw_Pole8;
			}
			set
			{
				if ((this._tw_Pole8 != value))
				{
					this.SendPropertyChanging();
					this._tw_Pole8 = value;
					this.SendPropertyChanged("tw_Pole8");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_Uwagi", DbType="VarChar(255) NOT NULL", CanBeNull=false)]
		public string tw_Uwagi
		{
			get
			{
				return this._tw_Uwagi;
			}
			set
			{
				if ((this._tw_Uwagi != value))
				{
					this.SendPropertyChanging();
					this._tw_Uwagi = value;
					this.SendPropertyChanged("tw_Uwagi");
				}
			}
		}

		/// <summary>
		/// UpdateCheck.Never leaves this column out of the optimistic-concurrency comparison when
		/// updating or deleting, so a concurrent change to it alone causes no conflict.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_Logo", DbType="Binary(50)", UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary tw_Logo
		{
			get
			{
				return this._tw_Logo;
			}
			set
			{
				// Binary overloads != to compare contents, so a new Binary with the same bytes
				// raises no events.
				if ((this._tw_Logo != value))
				{
					this.SendPropertyChanging();
					this._tw_Logo = value;
					this.SendPropertyChanged("tw_Logo");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_Usuniety", DbType="Bit NOT NULL")]
		public bool tw_Usuniety
		{
			get
			{
				return this._tw_Usuniety;
			}
			set
			{
				if ((this._tw_Usuniety != value))
				{
					this.SendPropertyChanging();
					this._tw_Usuniety = value;
					this.SendPropertyChanged("tw_Usuniety");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_Objetosc", DbType="Money")]
		public System.Nullable<decimal> tw_Objetosc
		{
			get
			{
				return this._tw_Objetosc;
			}
			set
			{
				if ((this._tw_Objetosc != value))
				{
					this.SendPropertyChanging();
					this._tw_Objetosc = value;
					this.SendPropertyChanged("tw_Objetosc");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_Masa", DbType="Money")]
		public System.Nullable<decimal> tw_Masa
		{
			get
			{
				return this._tw_Masa;
			}
			set
			{
				if ((this._tw_Masa != value))
				{
					this.SendPropertyChanging();
					this._tw_Masa = value;
					this.SendPropertyChanged("tw_Masa");
				}
			}
		}

		/// <summary>
		/// A Text column allows NULL and cannot be compared with = in SQL Server, which is why it
		/// is also kept out of the concurrency check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_Charakter", DbType="Text", UpdateCheck=UpdateCheck.Never)]
		public string tw_Charakter
		{
			get
			{
				return this._tw_Charakter;
			}
			set
			{
				if ((this._tw_Charakter != value))
				{
					this.SendPropertyChanging();
					this._tw_Charakter = value;
					this.SendPropertyChanged("tw_Charakter");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_JednMiaryZak", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string tw_JednMiaryZak
		{
			get
			{
				return this._tw_JednMiaryZak;
			}
			set
			{
				if ((this._tw_JednMiaryZak != value))
				{
					this.SendPropertyChanging();
					this._tw_JednMiaryZak = value;
					this.SendPropertyChanged("tw_JednMiaryZak");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_JMZakInna", DbType="Bit NOT NULL")]
		public bool tw_JMZakInna
		{
			get
			{
				return this._tw_JMZakInna;
			}
			set
			{
				if ((this._tw_JMZakInna != value))
				{
					this.SendPropertyChanging();
					this._tw_JMZakInna = value;
					this.SendPropertyChanged("tw_JMZakInna");
				}
			}
		}

		/// <summary>
		/// Nullable VarChar(8); as elsewhere, the setter does not check the length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_KodTowaru", DbType="VarChar(8)")]
		public string tw_KodTowaru
		{
			get
			{
				return this._tw_KodTowaru;
			}
			set
			{
				if ((this._tw_KodTowaru != value))
				{
					this.SendPropertyChanging();
					this._tw_KodTowaru = value;
					this.SendPropertyChanged("tw_KodTowaru");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_IdKrajuPochodzenia", DbType="Int")]
		public System.Nullable<int> tw_IdKrajuPochodzenia
		{
			get
			{
				return this._tw_IdKrajuPochodzenia;
			}
			set
			{
				if ((this._tw_IdKrajuPochodzenia != value))
				{
					this.SendPropertyChanging();
					this._tw_IdKrajuPochodzenia = value;
					this.SendPropertyChanged("tw_IdKrajuPochodzenia");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_IdUJM", DbType="Int")]
		public System.Nullable<int> tw_IdUJM
		{
			get
			{
				return this._tw_IdUJM;
			}
			set
			{
				if ((this._tw_IdUJM != value))
				{
					this.SendPropertyChanging();
					this._tw_IdUJM = value;
					this.SendPropertyChanged("tw_IdUJM");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_JednMiarySprz", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string tw_JednMiarySprz
		{
			get
			{
				return this._tw_JednMiarySprz;
			}
			set
			{
				if ((this._tw_JednMiarySprz != value))
				{
					this.SendPropertyChanging();
					this._tw_JednMiarySprz = value;
					this.SendPropertyChanged("tw_JednMiarySprz");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_JMSprzInna", DbType="Bit NOT NULL")]
		public bool tw_JMSprzInna
		{
			get
			{
				return this._tw_JMSprzInna;
			}
			set
			{
				if ((this._tw_JMSprzInna != value))
				{
					this.SendPropertyChanging();
					this._tw_JMSprzInna = value;
					this.SendPropertyChanged("tw_JMSprzInna");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_SerwisAukcyjny", DbType="Bit NOT NULL")]
		public bool tw_SerwisAukcyjny
		{
			get
			{
				return this._tw_SerwisAukcyjny;
			}
			set
			{
				if ((this._tw_SerwisAukcyjny != value))
				{
					this.SendPropertyChanging();
					this._tw_SerwisAukcyjny = value;
					this.SendPropertyChanged("tw_SerwisAukcyjny");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_IdProducenta", DbType="Int")]
		public System.Nullable<int> tw_IdProducenta
		{
			get
			{
				return this._tw_IdProducenta;
			}
			set
			{
				if ((this._tw_IdProducenta != value))
				{
					this.SendPropertyChanging();
					this._tw_IdProducenta = value;
					this.SendPropertyChanged("tw_IdProducenta");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_SprzedazMobilna", DbType="Bit NOT NULL")]
		public bool tw_SprzedazMobilna
		{
			get
			{
				return this._tw_SprzedazMobilna;
			}
			set
			{
				if ((this._tw_SprzedazMobilna != value))
				{
					this.SendPropertyChanging();
					this._tw_SprzedazMobilna = value;
					this.SendPropertyChanged("tw_SprzedazMobilna");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_IsFundPromocji", DbType="Bit")]
		public System.Nullable<bool> tw_IsFundPromocji
		{
			get
			{
				return this._tw_IsFundPromocji;
			}
			set
			{
				if ((this._tw_IsFundPromocji != value))
				{
					this.SendPropertyChanging();
					this._tw_IsFundPromocji = value;
					this.SendPropertyChanged("tw_IsFundPromocji");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_IdFundPromocji", DbType="Int")]
		public System.Nullable<int> tw_IdFundPromocji
		{
			get
			{
				return this._tw_IdFundPromocji;
			}
			set
			{
				if ((this._tw_IdFundPromocji != value))
				{
					this.SendPropertyChanging();
					this._tw_IdFundPromocji = value;
					this.SendPropertyChanged("tw_IdFundPromocji");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_DomyslnaKategoria", DbType="Int")]
		public System.Nullable<int> tw_DomyslnaKategoria
		{
			get
			{
				return this._tw_DomyslnaKategoria;
			}
			set
			{
				if ((this._tw_DomyslnaKategoria != value))
				{
					this.SendPropertyChanging();
					this._tw_DomyslnaKategoria = value;
					this.SendPropertyChanged("tw_DomyslnaKategoria");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_Wysokosc", DbType="Money")]
		public System.Nullable<decimal> tw_Wysokosc
		{
			get
			{
				return this._tw_Wysokosc;
			}
			set
			{
				if ((this._tw_Wysokosc != value))
				{
					this.SendPropertyChanging();
					this._tw_Wysokosc = value;
					this.SendPropertyChanged("tw_Wysokosc");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_Szerokosc", DbType="Money")]
		public System.Nullable<decimal> tw_Szerokosc
		{
			get
			{
				return this._tw_Szerokosc;
			}
			set
			{
				if ((this._tw_Szerokosc != value))
				{
					this.SendPropertyChanging();
					this._tw_Szerokosc = value;
					this.SendPropertyChanged("tw_Szerokosc");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_Glebokosc", DbType="Money")]
		public System.Nullable<decimal> tw_Glebokosc
		{
			get
			{
				return this._tw_Glebokosc;
			}
			set
			{
				if ((this._tw_Glebokosc != value))
				{
					this.SendPropertyChanging();
					this._tw_Glebokosc = value;
					this.SendPropertyChanged("tw_Glebokosc");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_StanMaks", DbType="Money")]
		public System.Nullable<decimal> tw_StanMaks
		{
			get
			{
				return this._tw_StanMaks;
			}
			set
			{
				if ((this._tw_StanMaks != value))
				{
					this.SendPropertyChanging();
					this._tw_StanMaks = value;
					this.SendPropertyChanged("tw_StanMaks");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_Akcyza", DbType="Bit NOT NULL")]
		public bool tw_Akcyza
		{
			get
			{
				return this._tw_Akcyza;
			}
			set
			{
				if ((this._tw_Akcyza != value))
				{
					this.SendPropertyChanging();
					this._tw_Akcyza = value;
					this.SendPropertyChanged("tw_Akcyza");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_AkcyzaZaznacz", DbType="Bit NOT NULL")]
		public bool tw_AkcyzaZaznacz
		{
			get
			{
				return this._tw_AkcyzaZaznacz;
			}
			set
			{
				if ((this._tw_AkcyzaZaznacz != value))
				{
					this.SendPropertyChanging();
					this._tw_AkcyzaZaznacz = value;
					this.SendPropertyChanged("tw_AkcyzaZaznacz");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_AkcyzaKwota", DbType="Money")]
		public System.Nullable<decimal> tw_AkcyzaKwota
		{
			get
			{
				return this._tw_AkcyzaKwota;
			}
			set
			{
				if ((this._tw_AkcyzaKwota != value))
				{
					this.SendPropertyChanging();
					this._tw_AkcyzaKwota = value;
					this.SendPropertyChanged("tw_AkcyzaKwota");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_ObrotMarza", DbType="Bit NOT NULL")]
		public bool tw_ObrotMarza
		{
			get
			{
				return this._tw_ObrotMarza;
			}
			set
			{
				if ((this._tw_ObrotMarza != value))
				{
					this.SendPropertyChanging();
					this._tw_ObrotMarza = value;
					this.SendPropertyChanged("tw_ObrotMarza");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_OdwrotneObciazenie", DbType="Bit NOT NULL")]
		public bool tw_OdwrotneObciazenie
		{
			get
			{
				return this._tw_OdwrotneObciazenie;
			}
			set
			{
				if ((this._tw_OdwrotneObciazenie != value))
				{
					this.SendPropertyChanging();
					this._tw_OdwrotneObciazenie = value;
					this.SendPropertyChanged("tw_OdwrotneObciazenie");
				}
			}
		}

		/// <summary>
		/// A NOT NULL int; a new instance starts at 0, which is what gets inserted unless a caller
		/// sets it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tw_ProgKwotowyOO", DbType="Int NOT NULL")]
		public int tw_ProgKwotowyOO
		{
			get
			{
				return this._tw_ProgKwotowyOO;
			}
			set
			{
				if ((this._tw_ProgKwotowyOO != value))
				{
					this.SendPropertyChanging();
					this._tw_ProgKwotowyOO = value;
					this.SendPropertyChanged("tw_ProgKwotowyOO");
				}
			}
		}

		/// <summary>
		/// Rows of tw_KodKreskowy whose kk_IdTowar matches this tw_Id. The setter does not replace
		/// the collection object; Assign changes the existing set's contents, so the detach
		/// callback runs for each removed item and the attach callback for each added one.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tw__Towar_tw_KodKreskowy", Storage="_tw_KodKreskowies", ThisKey="tw_Id", OtherKey="kk_IdTowar")]
		public EntitySet<tw_KodKreskowy> tw_KodKreskowies
		{
			get
			{
				return this._tw_KodKreskowies;
			}
			set
			{
				this._tw_KodKreskowies.Assign(value);
			}
		}

		/// <summary>
		/// Rows of tw_JednMiary whose jm_IdTowar matches this tw_Id. Assigning a sequence changes
		/// the same EntitySet's contents and so goes through the attach/detach callbacks.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tw__Towar_tw_JednMiary", Storage="_tw_JednMiaries", ThisKey="tw_Id", OtherKey="jm_IdTowar")]
		public EntitySet<tw_JednMiary> tw_JednMiaries
		{
			get
			{
				return this._tw_JednMiaries;
			}
			set
			{
				this._tw_JednMiaries.Assign(value);
			}
		}

		/// <summary>
		/// Shares its association name with tw__Towar1, which makes the two properties the opposite
		/// ends of one relationship: this set lists rows whose tw_IdOpakowanie equals this row's
		/// tw_Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tw__Towar_tw__Towar", Storage="_tw__Towars", ThisKey="tw_Id", OtherKey="tw_IdOpakowanie")]
		public EntitySet<tw__Towar> tw__Towars
		{
			get
			{
				return this._tw__Towars;
			}
			set
			{
				this._tw__Towars.Assign(value);
			}
		}

		/// <summary>
		/// IsForeignKey marks this end as the one holding the key: tw_IdOpakowanie of this row is
		/// matched against tw_Id of the referenced row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tw__Towar_tw__Towar", Storage="_tw__Towar1", ThisKey="tw_IdOpakowanie", OtherKey="tw_Id", IsForeignKey=true)]
		public tw__Towar tw__Towar1
		{
			get
			{
				return this._tw__Towar1.Entity;
			}
			set
			{
				// The previous entity is captured before anything changes, so the old parent can
				// still be unlinked after the reference is overwritten.
				tw__Towar previousValue = this._tw__Towar1.Entity;
				// The second condition lets the first assignment through even when the value
				// equals the current one, for example null over an unloaded null. That marks the
				// reference as assigned, which from then on blocks direct writes to
				// tw_IdOpakowanie.
				if (((previousValue != value) 
							|| (this._tw__Towar1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove runs. Remove calls
						// detach_tw__Towars, which sets tw__Towar1 to null on this same row; the
						// nested setter then finds previousValue null, value null and a value
						// already assigned, so it does nothing instead of recursing.
						this._tw__Towar1.Entity = null;
						previousValue.tw__Towars.Remove(this);
					}
					// The new parent is stored before Add for the same reason. Add calls
					// attach_tw__Towars, which assigns this parent again; the nested setter sees
					// previousValue equal to value and an assigned reference, so it returns
					// without further changes.
					this._tw__Towar1.Entity = value;
					if ((value != null))
					{
						value.tw__Towars.Add(this);
						// The key is copied straight into the backing field, because the
						// tw_IdOpakowanie setter would throw now that the reference is assigned.
						// No separate Changed event is raised for tw_IdOpakowanie. For example,
						// assigning a parent whose tw_Id is 42 leaves _tw_IdOpakowanie at 42.
						this._tw_IdOpakowanie = value.tw_Id;
					}
					else
					{
						// Detaching from any parent clears the foreign key to null, so the row no
						// longer points at another tw__Towar.
						this._tw_IdOpakowanie = default(Nullable<int>);
					}
					// Only "tw__Towar1" is reported as changed, even though _tw_IdOpakowanie
					// changed as well.
					this.SendPropertyChanged("tw__Towar1");
				}
			}
		}

		/// <summary>
		/// Raised before a property or association changes; its arguments always carry an empty
		/// property name.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Every setter and every attach/detach callback calls this before changing state. It does
		/// nothing when no handler is subscribed. It is virtual, so a derived class may add
		/// behavior here.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Unlike the Changing event, each call allocates new arguments carrying the name of the
		/// property that changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Called by the tw_KodKreskowies EntitySet when a barcode row is added. Changing is raised
		/// on this row first, then the child's tw__Towar reference is pointed at this row so both
		/// ends of the association agree.
		/// </summary>
		private void attach_tw_KodKreskowies(tw_KodKreskowy entity)
		{
			this.SendPropertyChanging();
			entity.tw__Towar = this;
		}

		/// <summary>
		/// Called when a barcode row leaves the set; the child's reference to this row is cleared.
		/// </summary>
		private void detach_tw_KodKreskowies(tw_KodKreskowy entity)
		{
			this.SendPropertyChanging();
			entity.tw__Towar = null;
		}

		/// <summary>
		/// Called by the tw_JednMiaries EntitySet when a unit row is added; it points the child's
		/// tw__Towar reference at this row after raising Changing here.
		/// </summary>
		private void attach_tw_JednMiaries(tw_JednMiary entity)
		{
			this.SendPropertyChanging();
			entity.tw__Towar = this;
		}

		/// <summary>
		/// Called when a unit row leaves the set; the child's tw__Towar reference is set to null.
		/// </summary>
		private void detach_tw_JednMiaries(tw_JednMiary entity)
		{
			this.SendPropertyChanging();
			entity.tw__Towar = null;
		}

		/// <summary>
		/// Runs the child's tw__Towar1 setter. If the child was under another parent, that setter
		/// first removes it from the old parent's tw__Towars. It then stores this row as the parent
		/// and sets the child's tw_IdOpakowanie to this row's tw_Id, so the child row moves under
		/// this one.
		/// </summary>
		private void attach_tw__Towars(tw__Towar entity)
		{
			this.SendPropertyChanging();
			entity.tw__Towar1 = this;
		}

		/// <summary>
		/// Runs the child's tw__Towar1 setter with null, which clears its reference and sets its
		/// tw_IdOpakowanie to null. Because the child already left this set, the nested Remove
		/// finds nothing to remove.
		/// </summary>
		private void detach_tw__Towars(tw__Towar entity)
		{
			this.SendPropertyChanging();
			entity.tw__Towar1 = null;
		}
	}
}
#pragma warning restore
