/*
 * Maps each row of the dbo.PRACOWNIK table to one object for LINQ to SQL. The TableAttribute names
 * the table, and every ColumnAttribute ties a public property to a column, with Storage naming the
 * private field that LINQ to SQL fills directly when it builds objects from query results. Every
 * property setter runs the same sequence: compare with the current value, call the partial
 * Changing hook, raise PropertyChanging, store, raise PropertyChanged with the property name, then
 * call the partial Changed hook. The two events let a DataContext and data-bound views learn of
 * edits, and the partial hooks let another part of the class add checks or side effects.
 */
namespace erp_api
{
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PRACOWNIK")]
public partial class PRACOWNIK : INotifyPropertyChanging, INotifyPropertyChanged
{
	
	/// <summary>
	/// One shared instance with an empty property name is passed on every PropertyChanging event,
	/// so no object is allocated per edit. Listeners therefore learn only that this object is about
	/// to change, not which property, and must not rely on PropertyName here.
	/// </summary>
	private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	
	/// <summary>
	/// Backing field of the primary key. Storage in the attribute below points LINQ to SQL at this
	/// field, so rows loaded from the database set it without going through the setter and raise no
	/// events.
	/// </summary>
	private decimal _ID_PRACOWNIKA;
	
	/// <summary>
	/// Plain decimal rather than Nullable because the column is NOT NULL; a new object starts at 0,
	/// and that 0 is what gets written unless a value is assigned.
	/// </summary>
	private decimal _ID_FIRMY;
	
	/// <summary>
	/// Nullable fields match columns that allow NULL; null here stands for a database NULL, which
	/// is not the same as 0.
	/// </summary>
	private System.Nullable<int> _KOD_PRACOWNIKA;
	
	private string _NAZWISKO;
	
	private string _NAZWISKO_RODOWE;
	
	private string _IMIE_1;
	
	private string _IMIE_2;
	
	private string _IMIE_OJCA;
	
	private string _IMIE_MATKI;
	
	private string _NAZWISKO_MATKI;
	
	private string _MIEJSCE_URODZ;
	
	/// <summary>
	/// Held as a nullable int because the column is Int, unlike the KP_ fields, which are DateTime;
	/// nothing in this class converts between the two forms.
	/// </summary>
	private System.Nullable<int> _DATA_URODZENIA;
	
	private string _PLEC;
	
	private string _PESEL;
	
	private string _NIP;
	
	private string _DOWOD;
	
	private string _WYDANY;
	
	private System.Nullable<int> _DATA_WYDANIA;
	
	private string _PASZPORT;
	
	private System.Nullable<decimal> _ID_RACHUNKU;
	
	private string _NR_EWIDENCYJNY;
	
	private System.Nullable<decimal> _SEMAFOR;
	
	private System.Nullable<byte> _FLAGA_STANU;
	
	private System.Nullable<decimal> _ID_ZUS;
	
	private System.Nullable<decimal> _ID_US;
	
	private System.Nullable<decimal> _ID_UZYTKOWNIKA;
	
	/// <summary>
	/// DateTime? matches a DateTime column that allows NULL; null is the database NULL.
	/// </summary>
	private System.Nullable<System.DateTime> _KP_DATA_WYDANIA;
	
	private System.Nullable<System.DateTime> _KP_DATA_URODZENIA;
	
	private string _DOS_KOD;
	
	private System.Nullable<decimal> _ID_STRUKTURY;
	
	private System.Nullable<decimal> _ID_KALENDARZA;
	
	private System.Nullable<decimal> _ID_SCHEMATU;
	
	private string _TREE_STRUKTURY;
	
	private string _NR_ANALITYKI;
	
	private string _TELEFON;
	
	/// <summary>
	/// Non-nullable byte for a TinyInt NOT NULL column, so it can only hold 0 to 255 and starts at
	/// 0 on a new object.
	/// </summary>
	private byte _ARCHIWUM;
	
	private System.Nullable<int> _RODZAJ_PRACOWNIKA;
	
	private System.Nullable<int> _DATA_WPROWADZENIA_DANYCH;
	
	private System.Nullable<int> _DATA_MODYFIKACJI_DANYCH;
	
	private string _UZYTKOWNIK_WPROWADZ;
	
	private string _UZYTKOWNIK_MODYFIK;
	
	private System.Nullable<byte> _FUNDUSZ_BEZOSOBOWY;
	
	private System.Nullable<int> _AUTONUMER;
	
	private System.Nullable<byte> _GANG;
	
	/// <summary>
	/// POLE1 to POLE10 share one shape: string fields for VarChar(100) columns, each with its own
	/// property and pair of hooks.
	/// </summary>
	private string _POLE1;
	
	private string _POLE2;
	
	private string _POLE3;
	
	private string _POLE4;
	
	private string _POLE5;
	
	private string _POLE6;
	
	private string _POLE7;
	
	private string _POLE8;
	
	private string _POLE9;
	
	private string _POLE10;

	#region Extensibility Method Definitions
	/// <summary>
	/// Partial method declarations: a body may be supplied in another part of this partial class.
	/// Where none is, the C# language drops the calls along with the evaluation of their arguments,
	/// so an unimplemented hook costs nothing. OnCreated is the constructor hook.
	/// </summary>
	partial void OnCreated();
	/// <summary>
	/// Each Changing hook gets the incoming value while the field still holds the old one, so an
	/// implementation can compare both, or throw to reject the edit before any event fires. The
	/// matching Changed hook runs after both events, when the new value is in place.
	/// </summary>
	partial void OnID_PRACOWNIKAChanging(decimal value);
	partial void OnID_PRACOWNIKAChanged();
	partial void OnID_FIRMYChanging(decimal value);
	partial void OnID_FIRMYChanged();
	partial void OnKOD_PRACOWNIKAChanging(System.Nullable<int> value);
	partial void OnKOD_PRACOWNIKAChanged();
	partial void OnNAZWISKOChanging(string value);
	partial void OnNAZWISKOChanged();
	partial void OnNAZWISKO_RODOWEChanging(string value);
	partial void OnNAZWISKO_RODOWEChanged();
	partial void OnIMIE_1Changing(string value);
	partial void OnIMIE_1Changed();
	partial void OnIMIE_2Changing(string value);
	partial void OnIMIE_2Changed();
	partial void OnIMIE_OJCAChanging(string value);
	partial void OnIMIE_OJCAChanged();
	partial void OnIMIE_MATKIChanging(string value);
	partial void OnIMIE_MATKIChanged();
	partial void OnNAZWISKO_MATKIChanging(string value);
	partial void OnNAZWISKO_MATKIChanged();
	partial void OnMIEJSCE_URODZChanging(string value);
	partial void OnMIEJSCE_URODZChanged();
	partial void OnDATA_URODZENIAChanging(System.Nullable<int> value);
	partial void OnDATA_URODZENIAChanged();
	partial void OnPLECChanging(string value);
	partial void OnPLECChanged();
	partial void OnPESELChanging(string value);
	partial void OnPESELChanged();
	partial void OnNIPChanging(string value);
	partial void OnNIPChanged();
	partial void OnDOWODChanging(string value);
	partial void OnDOWODChanged();
	partial void OnWYDANYChanging(string value);
	partial void OnWYDANYChanged();
	partial void OnDATA_WYDANIAChanging(System.Nullable<int> value);
	partial void OnDATA_WYDANIAChanged();
	partial void OnPASZPORTChanging(string value);
	partial void OnPASZPORTChanged();
	partial void OnID_RACHUNKUChanging(System.Nullable<decimal> value);
	partial void OnID_RACHUNKUChanged();
	partial void OnNR_EWIDENCYJNYChanging(string value);
	partial void OnNR_EWIDENCYJNYChanged();
	partial void OnSEMAFORChanging(System.Nullable<decimal> value);
	partial void OnSEMAFORChanged();
	partial void OnFLAGA_STANUChanging(System.Nullable<byte> value);
	partial void OnFLAGA_STANUChanged();
	partial void OnID_ZUSChanging(System.Nullable<decimal> value);
	partial void OnID_ZUSChanged();
	partial void OnID_USChanging(System.Nullable<decimal> value);
	partial void OnID_USChanged();
	partial void OnID_UZYTKOWNIKAChanging(System.Nullable<decimal> value);
	partial void OnID_UZYTKOWNIKAChanged();
	partial void OnKP_DATA_WYDANIAChanging(System.Nullable<System.DateTime> value);
	partial void OnKP_DATA_WYDANIAChanged();
	partial void OnKP_DATA_URODZENIAChanging(System.Nullable<System.DateTime> value);
	partial void OnKP_DATA_URODZENIAChanged();
	partial void OnDOS_KODChanging(string value);
	partial void OnDOS_KODChanged();
	partial void OnID_STRUKTURYChanging(System.Nullable<decimal> value);
	partial void OnID_STRUKTURYChanged();
	partial void OnID_KALENDARZAChanging(System.Nullable<decimal> value);
	partial void OnID_KALENDARZAChanged();
	partial void OnID_SCHEMATUChanging(System.Nullable<decimal> value);
	partial void OnID_SCHEMATUChanged();
	partial void OnTREE_STRUKTURYChanging(string value);
	partial void OnTREE_STRUKTURYChanged();
	partial void OnNR_ANALITYKIChanging(string value);
	partial void OnNR_ANALITYKIChanged();
	partial void OnTELEFONChanging(string value);
	partial void OnTELEFONChanged();
	partial void OnARCHIWUMChanging(byte value);
	partial void OnARCHIWUMChanged();
	partial void OnRODZAJ_PRACOWNIKAChanging(System.Nullable<int> value);
	partial void OnRODZAJ_PRACOWNIKAChanged();
	partial void OnDATA_WPROWADZENIA_DANYCHChanging(System.Nullable<int> value);
	partial void OnDATA_WPROWADZENIA_DANYCHChanged();
	partial void OnDATA_MODYFIKACJI_DANYCHChanging(System.Nullable<int> value);
	partial void OnDATA_MODYFIKACJI_DANYCHChanged();
	partial void OnUZYTKOWNIK_WPROWADZChanging(string value);
	partial void OnUZYTKOWNIK_WPROWADZChanged();
	partial void OnUZYTKOWNIK_MODYFIKChanging(string value);
	partial void OnUZYTKOWNIK_MODYFIKChanged();
	partial void OnFUNDUSZ_BEZOSOBOWYChanging(System.Nullable<byte> value);
	partial void OnFUNDUSZ_BEZOSOBOWYChanged();
	partial void OnAUTONUMERChanging(System.Nullable<int> value);
	partial void OnAUTONUMERChanged();
	partial void OnGANGChanging(System.Nullable<byte> value);
	partial void OnGANGChanged();
	partial void OnPOLE1Changing(string value);
	partial void OnPOLE1Changed();
	partial void OnPOLE2Changing(string value);
	partial void OnPOLE2Changed();
	partial void OnPOLE3Changing(string value);
	partial void OnPOLE3Changed();
	partial void OnPOLE4Changing(string value);
	partial void OnPOLE4Changed();
	partial void OnPOLE5Changing(string value);
	partial void OnPOLE5Changed();
	partial void OnPOLE6Changing(string value);
	partial void OnPOLE6Changed();
	partial void OnPOLE7Changing(string value);
	partial void OnPOLE7Changed();
	partial void OnPOLE8Changing(string value);
	partial void OnPOLE8Changed();
	partial void OnPOLE9Changing(string value);
	partial void OnPOLE9Changed();
	partial void OnPOLE10Changing(string value);
	partial void OnPOLE10Changed();
	#endregion
	/// <summary>
	/// The constructor only calls OnCreated, so every field keeps its default: the two decimals and
	/// ARCHIWUM are 0, and all nullable and string fields are null. Any defaults for new rows
	/// belong in an OnCreated body.
	/// </summary>
	public PRACOWNIK()
	{
		// Runs before any property is set, so an OnCreated body sees only default values; LINQ to
		// SQL also goes through this constructor before filling the storage fields of a loaded
		// row.
		OnCreated();
	}
	
	/// <summary>
	/// Marked IsPrimaryKey, so LINQ to SQL uses this value to tell objects for the same row apart
	/// and to locate the row for updates and deletes; Decimal(18,0) holds whole numbers only.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_PRACOWNIKA", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
	public decimal ID_PRACOWNIKA
	{
		// Getters return the field directly, with no conversion, caching or loading.
		get
		{
			return this._ID_PRACOWNIKA;
		}
		set
		{
			// The setter does nothing when the value is unchanged. Decimal equality is by value,
			// so assigning 5.00m when the field holds 5m raises no events and calls no hooks, even
			// though the two differ in scale.
			if ((this._ID_PRACOWNIKA != value))
			{
				// The hook runs first, before any event, so an exception thrown from it leaves the
				// field and all listeners untouched.
				this.OnID_PRACOWNIKAChanging(value);
				// PropertyChanging must fire before the assignment, because a listener such as a
				// DataContext change tracker can still read the old value at this point. Raising
				// it after the store would let the listener see only the new value.
				this.SendPropertyChanging();
				this._ID_PRACOWNIKA = value;
				// The string passed here must match the property name exactly, since bindings look
				// properties up by this name. Renaming the property without this literal would
				// leave listeners watching a name that never changes.
				this.SendPropertyChanged("ID_PRACOWNIKA");
				// Called last, after listeners have been told, so code in this hook sees the
				// stored value and any reactions to the event.
				this.OnID_PRACOWNIKAChanged();
			}
		}
	}
	
	/// <summary>
	/// A NOT NULL column mapped to a non-nullable decimal, so a new object carries 0 here until
	/// assigned.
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
				this.OnID_FIRMYChanging(value);
				this.SendPropertyChanging();
				this._ID_FIRMY = value;
				this.SendPropertyChanged("ID_FIRMY");
				this.OnID_FIRMYChanged();
			}
		}
	}
	
	/// <summary>
	/// Nullable comparison is lifted: null against null counts as equal and raises nothing, while
	/// null against 0 counts as different. So setting 0 on a null field raises both events and
	/// calls both hooks.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KOD_PRACOWNIKA", DbType="Int")]
	public System.Nullable<int> KOD_PRACOWNIKA
	{
		get
		{
			return this._KOD_PRACOWNIKA;
		}
		set
		{
			if ((this._KOD_PRACOWNIKA != value))
			{
				this.OnKOD_PRACOWNIKAChanging(value);
				this.SendPropertyChanging();
				this._KOD_PRACOWNIKA = value;
				this.SendPropertyChanged("KOD_PRACOWNIKA");
				this.OnKOD_PRACOWNIKAChanged();
			}
		}
	}
	
	/// <summary>
	/// The VarChar(40) length lives only in DbType, and the setter does not check it. A
	/// 41-character string is accepted here and only meets the limit at the database.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAZWISKO", DbType="VarChar(40)")]
	public string NAZWISKO
	{
		get
		{
			return this._NAZWISKO;
		}
		set
		{
			// String != compares contents ordinally and case-sensitively, so replacing "abc" with
			// "ABC" raises events. Null versus an empty string also counts as a change.
			if ((this._NAZWISKO != value))
			{
				this.OnNAZWISKOChanging(value);
				this.SendPropertyChanging();
				this._NAZWISKO = value;
				this.SendPropertyChanged("NAZWISKO");
				this.OnNAZWISKOChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAZWISKO_RODOWE", DbType="VarChar(40)")]
	public string NAZWISKO_RODOWE
	{
		get
		{
			return this._NAZWISKO_RODOWE;
		}
		set
		{
			if ((this._NAZWISKO_RODOWE != value))
			{
				this.OnNAZWISKO_RODOWEChanging(value);
				this.SendPropertyChanging();
				this._NAZWISKO_RODOWE = value;
				this.SendPropertyChanged("NAZWISKO_RODOWE");
				this.OnNAZWISKO_RODOWEChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IMIE_1", DbType="VarChar(30)")]
	public string IMIE_1
	{
		get
		{
			return this._IMIE_1;
		}
		set
		{
			if ((this._IMIE_1 != value))
			{
				this.OnIMIE_1Changing(value);
				this.SendPropertyChanging();
				this._IMIE_1 = value;
				this.SendPropertyChanged("IMIE_1");
				this.OnIMIE_1Changed();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IMIE_2", DbType="VarChar(30)")]
	public string IMIE_2
	{
		get
		{
			return this._IMIE_2;
		}
		set
		{
			if ((this._IMIE_2 != value))
			{
				this.OnIMIE_2Changing(value);
				this.SendPropertyChanging();
				this._IMIE_2 = value;
				this.SendPropertyChanged("IMIE_2");
				this.OnIMIE_2Changed();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IMIE_OJCA", DbType="VarChar(30)")]
	public string IMIE_OJCA
	{
		get
		{
			return this._IMIE_OJCA;
		}
		set
		{
			if ((this._IMIE_OJCA != value))
			{
				this.OnIMIE_OJCAChanging(value);
				this.SendPropertyChanging();
				this._IMIE_OJCA = value;
				this.SendPropertyChanged("IMIE_OJCA");
				this.OnIMIE_OJCAChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IMIE_MATKI", DbType="VarChar(30)")]
	public string IMIE_MATKI
	{
		get
		{
			return this._IMIE_MATKI;
		}
		set
		{
			if ((this._IMIE_MATKI != value))
			{
				this.OnIMIE_MATKIChanging(value);
				this.SendPropertyChanging();
				this._IMIE_MATKI = value;
				this.SendPropertyChanged("IMIE_MATKI");
				this.OnIMIE_MATKIChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAZWISKO_MATKI", DbType="VarChar(40)")]
	public string NAZWISKO_MATKI
	{
		get
		{
			return this._NAZWISKO_MATKI;
		}
		set
		{
			if ((this._NAZWISKO_MATKI != value))
			{
				this.OnNAZWISKO_MATKIChanging(value);
				this.SendPropertyChanging();
				this._NAZWISKO_MATKI = value;
				this.SendPropertyChanged("NAZWISKO_MATKI");
				this.OnNAZWISKO_MATKIChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MIEJSCE_URODZ", DbType="VarChar(30)")]
	public string MIEJSCE_URODZ
	{
		get
		{
			return this._MIEJSCE_URODZ;
		}
		set
		{
			if ((this._MIEJSCE_URODZ != value))
			{
				this.OnMIEJSCE_URODZChanging(value);
				this.SendPropertyChanging();
				this._MIEJSCE_URODZ = value;
				this.SendPropertyChanged("MIEJSCE_URODZ");
				this.OnMIEJSCE_URODZChanged();
			}
		}
	}
	
	/// <summary>
	/// An Int column, so the value travels as a plain integer; the setter checks only equality, not
	/// any range or format.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DATA_URODZENIA", DbType="Int")]
	public System.Nullable<int> DATA_URODZENIA
	{
		get
		{
			return this._DATA_URODZENIA;
		}
		set
		{
			if ((this._DATA_URODZENIA != value))
			{
				this.OnDATA_URODZENIAChanging(value);
				this.SendPropertyChanging();
				this._DATA_URODZENIA = value;
				this.SendPropertyChanged("DATA_URODZENIA");
				this.OnDATA_URODZENIAChanged();
			}
		}
	}
	
	/// <summary>
	/// VarChar(10) text; the setter does not restrict it to any set of values.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PLEC", DbType="VarChar(10)")]
	public string PLEC
	{
		get
		{
			return this._PLEC;
		}
		set
		{
			if ((this._PLEC != value))
			{
				this.OnPLECChanging(value);
				this.SendPropertyChanging();
				this._PLEC = value;
				this.SendPropertyChanged("PLEC");
				this.OnPLECChanged();
			}
		}
	}
	
	/// <summary>
	/// Stored as VarChar(20) text, so leading zeros in a digit string are kept; the setter checks
	/// neither length nor content.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PESEL", DbType="VarChar(20)")]
	public string PESEL
	{
		get
		{
			return this._PESEL;
		}
		set
		{
			if ((this._PESEL != value))
			{
				this.OnPESELChanging(value);
				this.SendPropertyChanging();
				this._PESEL = value;
				this.SendPropertyChanged("PESEL");
				this.OnPESELChanged();
			}
		}
	}
	
	/// <summary>
	/// No format check happens here, so spaces or dashes are stored as given and compare as
	/// different strings: changing "1 2" to "12" counts as a change.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NIP", DbType="VarChar(20)")]
	public string NIP
	{
		get
		{
			return this._NIP;
		}
		set
		{
			if ((this._NIP != value))
			{
				this.OnNIPChanging(value);
				this.SendPropertyChanging();
				this._NIP = value;
				this.SendPropertyChanged("NIP");
				this.OnNIPChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOWOD", DbType="VarChar(20)")]
	public string DOWOD
	{
		get
		{
			return this._DOWOD;
		}
		set
		{
			if ((this._DOWOD != value))
			{
				this.OnDOWODChanging(value);
				this.SendPropertyChanging();
				this._DOWOD = value;
				this.SendPropertyChanged("DOWOD");
				this.OnDOWODChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WYDANY", DbType="VarChar(50)")]
	public string WYDANY
	{
		get
		{
			return this._WYDANY;
		}
		set
		{
			if ((this._WYDANY != value))
			{
				this.OnWYDANYChanging(value);
				this.SendPropertyChanging();
				this._WYDANY = value;
				this.SendPropertyChanged("WYDANY");
				this.OnWYDANYChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DATA_WYDANIA", DbType="Int")]
	public System.Nullable<int> DATA_WYDANIA
	{
		get
		{
			return this._DATA_WYDANIA;
		}
		set
		{
			if ((this._DATA_WYDANIA != value))
			{
				this.OnDATA_WYDANIAChanging(value);
				this.SendPropertyChanging();
				this._DATA_WYDANIA = value;
				this.SendPropertyChanged("DATA_WYDANIA");
				this.OnDATA_WYDANIAChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PASZPORT", DbType="VarChar(20)")]
	public string PASZPORT
	{
		get
		{
			return this._PASZPORT;
		}
		set
		{
			if ((this._PASZPORT != value))
			{
				this.OnPASZPORTChanging(value);
				this.SendPropertyChanging();
				this._PASZPORT = value;
				this.SendPropertyChanged("PASZPORT");
				this.OnPASZPORTChanged();
			}
		}
	}
	
	/// <summary>
	/// Decimal(18,0) value that may be NULL. Only a ColumnAttribute is declared on it, so LINQ to
	/// SQL treats it as a plain column and loads nothing related through it.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_RACHUNKU", DbType="Decimal(18,0)")]
	public System.Nullable<decimal> ID_RACHUNKU
	{
		get
		{
			return this._ID_RACHUNKU;
		}
		set
		{
			if ((this._ID_RACHUNKU != value))
			{
				this.OnID_RACHUNKUChanging(value);
				this.SendPropertyChanging();
				this._ID_RACHUNKU = value;
				this.SendPropertyChanged("ID_RACHUNKU");
				this.OnID_RACHUNKUChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NR_EWIDENCYJNY", DbType="VarChar(30)")]
	public string NR_EWIDENCYJNY
	{
		get
		{
			return this._NR_EWIDENCYJNY;
		}
		set
		{
			if ((this._NR_EWIDENCYJNY != value))
			{
				this.OnNR_EWIDENCYJNYChanging(value);
				this.SendPropertyChanging();
				this._NR_EWIDENCYJNY = value;
				this.SendPropertyChanged("NR_EWIDENCYJNY");
				this.OnNR_EWIDENCYJNYChanged();
			}
		}
	}
	
	/// <summary>
	/// No column in this class sets IsVersion or UpdateCheck, so LINQ to SQL keeps the default
	/// UpdateCheck.Always and compares original column values when it updates a row. A row changed
	/// elsewhere since loading makes the update fail with a conflict.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SEMAFOR", DbType="Decimal(18,0)")]
	public System.Nullable<decimal> SEMAFOR
	{
		get
		{
			return this._SEMAFOR;
		}
		set
		{
			if ((this._SEMAFOR != value))
			{
				this.OnSEMAFORChanging(value);
				this.SendPropertyChanging();
				this._SEMAFOR = value;
				this.SendPropertyChanged("SEMAFOR");
				this.OnSEMAFORChanged();
			}
		}
	}
	
	/// <summary>
	/// TinyInt maps to a nullable byte holding 0 to 255, with null as the database NULL.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FLAGA_STANU", DbType="TinyInt")]
	public System.Nullable<byte> FLAGA_STANU
	{
		get
		{
			return this._FLAGA_STANU;
		}
		set
		{
			if ((this._FLAGA_STANU != value))
			{
				this.OnFLAGA_STANUChanging(value);
				this.SendPropertyChanging();
				this._FLAGA_STANU = value;
				this.SendPropertyChanged("FLAGA_STANU");
				this.OnFLAGA_STANUChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_ZUS", DbType="Decimal(18,0)")]
	public System.Nullable<decimal> ID_ZUS
	{
		get
		{
			return this._ID_ZUS;
		}
		set
		{
			if ((this._ID_ZUS != value))
			{
				this.OnID_ZUSChanging(value);
				this.SendPropertyChanging();
				this._ID_ZUS = value;
				this.SendPropertyChanged("ID_ZUS");
				this.OnID_ZUSChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_US", DbType="Decimal(18,0)")]
	public System.Nullable<decimal> ID_US
	{
		get
		{
			return this._ID_US;
		}
		set
		{
			if ((this._ID_US != value))
			{
				this.OnID_USChanging(value);
				this.SendPropertyChanging();
				this._ID_US = value;
				this.SendPropertyChanged("ID_US");
				this.OnID_USChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_UZYTKOWNIKA", DbType="Decimal(18,0)")]
	public System.Nullable<decimal> ID_UZYTKOWNIKA
	{
		get
		{
			return this._ID_UZYTKOWNIKA;
		}
		set
		{
			if ((this._ID_UZYTKOWNIKA != value))
			{
				this.OnID_UZYTKOWNIKAChanging(value);
				this.SendPropertyChanging();
				this._ID_UZYTKOWNIKA = value;
				this.SendPropertyChanged("ID_UZYTKOWNIKA");
				this.OnID_UZYTKOWNIKAChanged();
			}
		}
	}
	
	/// <summary>
	/// Equality on DateTime? compares ticks only, not DateTimeKind, so switching a value between
	/// Local and Utc with the same ticks raises no events.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KP_DATA_WYDANIA", DbType="DateTime")]
	public System.Nullable<System.DateTime> KP_DATA_WYDANIA
	{
		get
		{
			return this._KP_DATA_WYDANIA;
		}
		set
		{
			if ((this._KP_DATA_WYDANIA != value))
			{
				this.OnKP_DATA_WYDANIAChanging(value);
				this.SendPropertyChanging();
				this._KP_DATA_WYDANIA = value;
				this.SendPropertyChanged("KP_DATA_WYDANIA");
				this.OnKP_DATA_WYDANIAChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KP_DATA_URODZENIA", DbType="DateTime")]
	public System.Nullable<System.DateTime> KP_DATA_URODZENIA
	{
		get
		{
			return this._KP_DATA_URODZENIA;
		}
		set
		{
			if ((this._KP_DATA_URODZENIA != value))
			{
				this.OnKP_DATA_URODZENIAChanging(value);
				this.SendPropertyChanging();
				this._KP_DATA_URODZENIA = value;
				this.SendPropertyChanged("KP_DATA_URODZENIA");
				this.OnKP_DATA_URODZENIAChanged();
			}
		}
	}
	
	/// <summary>
	/// VarChar(5) is the shortest text column here; the setter accepts longer strings and leaves
	/// the limit to the database.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOS_KOD", DbType="VarChar(5)")]
	public string DOS_KOD
	{
		get
		{
			return this._DOS_KOD;
		}
		set
		{
			if ((this._DOS_KOD != value))
			{
				this.OnDOS_KODChanging(value);
				this.SendPropertyChanging();
				this._DOS_KOD = value;
				this.SendPropertyChanged("DOS_KOD");
				this.OnDOS_KODChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_STRUKTURY", DbType="Decimal(18,0)")]
	public System.Nullable<decimal> ID_STRUKTURY
	{
		get
		{
			return this._ID_STRUKTURY;
		}
		set
		{
			if ((this._ID_STRUKTURY != value))
			{
				this.OnID_STRUKTURYChanging(value);
				this.SendPropertyChanging();
				this._ID_STRUKTURY = value;
				this.SendPropertyChanged("ID_STRUKTURY");
				this.OnID_STRUKTURYChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_KALENDARZA", DbType="Decimal(18,0)")]
	public System.Nullable<decimal> ID_KALENDARZA
	{
		get
		{
			return this._ID_KALENDARZA;
		}
		set
		{
			if ((this._ID_KALENDARZA != value))
			{
				this.OnID_KALENDARZAChanging(value);
				this.SendPropertyChanging();
				this._ID_KALENDARZA = value;
				this.SendPropertyChanged("ID_KALENDARZA");
				this.OnID_KALENDARZAChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_SCHEMATU", DbType="Decimal(18,0)")]
	public System.Nullable<decimal> ID_SCHEMATU
	{
		get
		{
			return this._ID_SCHEMATU;
		}
		set
		{
			if ((this._ID_SCHEMATU != value))
			{
				this.OnID_SCHEMATUChanging(value);
				this.SendPropertyChanging();
				this._ID_SCHEMATU = value;
				this.SendPropertyChanged("ID_SCHEMATU");
				this.OnID_SCHEMATUChanged();
			}
		}
	}
	
	/// <summary>
	/// Plain VarChar(50) text; this class does no parsing of it.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TREE_STRUKTURY", DbType="VarChar(50)")]
	public string TREE_STRUKTURY
	{
		get
		{
			return this._TREE_STRUKTURY;
		}
		set
		{
			if ((this._TREE_STRUKTURY != value))
			{
				this.OnTREE_STRUKTURYChanging(value);
				this.SendPropertyChanging();
				this._TREE_STRUKTURY = value;
				this.SendPropertyChanged("TREE_STRUKTURY");
				this.OnTREE_STRUKTURYChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NR_ANALITYKI", DbType="VarChar(20)")]
	public string NR_ANALITYKI
	{
		get
		{
			return this._NR_ANALITYKI;
		}
		set
		{
			if ((this._NR_ANALITYKI != value))
			{
				this.OnNR_ANALITYKIChanging(value);
				this.SendPropertyChanging();
				this._NR_ANALITYKI = value;
				this.SendPropertyChanged("NR_ANALITYKI");
				this.OnNR_ANALITYKIChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TELEFON", DbType="VarChar(30)")]
	public string TELEFON
	{
		get
		{
			return this._TELEFON;
		}
		set
		{
			if ((this._TELEFON != value))
			{
				this.OnTELEFONChanging(value);
				this.SendPropertyChanging();
				this._TELEFON = value;
				this.SendPropertyChanged("TELEFON");
				this.OnTELEFONChanged();
			}
		}
	}
	
	/// <summary>
	/// A NOT NULL TinyInt held as a plain byte, so it can never be null, and a new object sends 0
	/// unless set.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ARCHIWUM", DbType="TinyInt NOT NULL")]
	public byte ARCHIWUM
	{
		get
		{
			return this._ARCHIWUM;
		}
		set
		{
			if ((this._ARCHIWUM != value))
			{
				this.OnARCHIWUMChanging(value);
				this.SendPropertyChanging();
				this._ARCHIWUM = value;
				this.SendPropertyChanged("ARCHIWUM");
				this.OnARCHIWUMChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RODZAJ_PRACOWNIKA", DbType="Int")]
	public System.Nullable<int> RODZAJ_PRACOWNIKA
	{
		get
		{
			return this._RODZAJ_PRACOWNIKA;
		}
		set
		{
			if ((this._RODZAJ_PRACOWNIKA != value))
			{
				this.OnRODZAJ_PRACOWNIKAChanging(value);
				this.SendPropertyChanging();
				this._RODZAJ_PRACOWNIKA = value;
				this.SendPropertyChanged("RODZAJ_PRACOWNIKA");
				this.OnRODZAJ_PRACOWNIKAChanged();
			}
		}
	}
	
	/// <summary>
	/// Like DATA_URODZENIA, this is an Int column rather than DateTime. Nothing here fills it
	/// automatically on insert or update, so it changes only when assigned.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DATA_WPROWADZENIA_DANYCH", DbType="Int")]
	public System.Nullable<int> DATA_WPROWADZENIA_DANYCH
	{
		get
		{
			return this._DATA_WPROWADZENIA_DANYCH;
		}
		set
		{
			if ((this._DATA_WPROWADZENIA_DANYCH != value))
			{
				this.OnDATA_WPROWADZENIA_DANYCHChanging(value);
				this.SendPropertyChanging();
				this._DATA_WPROWADZENIA_DANYCH = value;
				this.SendPropertyChanged("DATA_WPROWADZENIA_DANYCH");
				this.OnDATA_WPROWADZENIA_DANYCHChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DATA_MODYFIKACJI_DANYCH", DbType="Int")]
	public System.Nullable<int> DATA_MODYFIKACJI_DANYCH
	{
		get
		{
			return this._DATA_MODYFIKACJI_DANYCH;
		}
		set
		{
			if ((this._DATA_MODYFIKACJI_DANYCH != value))
			{
				this.OnDATA_MODYFIKACJI_DANYCHChanging(value);
				this.SendPropertyChanging();
				this._DATA_MODYFIKACJI_DANYCH = value;
				this.SendPropertyChanged("DATA_MODYFIKACJI_DANYCH");
				this.OnDATA_MODYFIKACJI_DANYCHChanged();
			}
		}
	}
	
	/// <summary>
	/// Text set only through this property; no code in this class records a user on its own.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UZYTKOWNIK_WPROWADZ", DbType="VarChar(30)")]
	public string UZYTKOWNIK_WPROWADZ
	{
		get
		{
			return this._UZYTKOWNIK_WPROWADZ;
		}
		set
		{
			if ((this._UZYTKOWNIK_WPROWADZ != value))
			{
				this.OnUZYTKOWNIK_WPROWADZChanging(value);
				this.SendPropertyChanging();
				this._UZYTKOWNIK_WPROWADZ = value;
				this.SendPropertyChanged("UZYTKOWNIK_WPROWADZ");
				this.OnUZYTKOWNIK_WPROWADZChanged();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UZYTKOWNIK_MODYFIK", DbType="VarChar(30)")]
	public string UZYTKOWNIK_MODYFIK
	{
		get
		{
			return this._UZYTKOWNIK_MODYFIK;
		}
		set
		{
			if ((this._UZYTKOWNIK_MODYFIK != value))
			{
				this.OnUZYTKOWNIK_MODYFIKChanging(value);
				this.SendPropertyChanging();
				this._UZYTKOWNIK_MODYFIK = value;
				this.SendPropertyChanged("UZYTKOWNIK_MODYFIK");
				this.OnUZYTKOWNIK_MODYFIKChanged();
			}
		}
	}
	
	/// <summary>
	/// TinyInt held as byte?, so null, 0 and 1 are three distinct states for the setter's
	/// comparison; moving from null to 0 raises events.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FUNDUSZ_BEZOSOBOWY", DbType="TinyInt")]
	public System.Nullable<byte> FUNDUSZ_BEZOSOBOWY
	{
		get
		{
			return this._FUNDUSZ_BEZOSOBOWY;
		}
		set
		{
			if ((this._FUNDUSZ_BEZOSOBOWY != value))
			{
				this.OnFUNDUSZ_BEZOSOBOWYChanging(value);
				this.SendPropertyChanging();
				this._FUNDUSZ_BEZOSOBOWY = value;
				this.SendPropertyChanged("FUNDUSZ_BEZOSOBOWY");
				this.OnFUNDUSZ_BEZOSOBOWYChanged();
			}
		}
	}
	
	/// <summary>
	/// No IsDbGenerated or AutoSync setting is given, so LINQ to SQL sends whatever this property
	/// holds on insert and does not read a database value back.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AUTONUMER", DbType="Int")]
	public System.Nullable<int> AUTONUMER
	{
		get
		{
			return this._AUTONUMER;
		}
		set
		{
			if ((this._AUTONUMER != value))
			{
				this.OnAUTONUMERChanging(value);
				this.SendPropertyChanging();
				this._AUTONUMER = value;
				this.SendPropertyChanged("AUTONUMER");
				this.OnAUTONUMERChanged();
			}
		}
	}
	
	/// <summary>
	/// Nullable TinyInt like FLAGA_STANU: 0 to 255 or null.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GANG", DbType="TinyInt")]
	public System.Nullable<byte> GANG
	{
		get
		{
			return this._GANG;
		}
		set
		{
			if ((this._GANG != value))
			{
				this.OnGANGChanging(value);
				this.SendPropertyChanging();
				this._GANG = value;
				this.SendPropertyChanged("GANG");
				this.OnGANGChanged();
			}
		}
	}
	
	/// <summary>
	/// Changes to any POLE column follow the same setter sequence as every other property; only the
	/// name passed to SendPropertyChanged tells listeners which one changed.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POLE1", DbType="VarChar(100)")]
	public string POLE1
	{
		get
		{
			return this._POLE1;
		}
		set
		{
			if ((this._POLE1 != value))
			{
				this.OnPOLE1Changing(value);
				this.SendPropertyChanging();
				this._POLE1 = value;
				this.SendPropertyChanged("POLE1");
				this.OnPOLE1Changed();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POLE2", DbType="VarChar(100)")]
	public string POLE2
	{
		get
		{
			return this._POLE2;
		}
		set
		{
			if ((this._POLE2 != value))
			{
				this.OnPOLE2Changing(value);
				this.SendPropertyChanging();
				this._POLE2 = value;
				this.SendPropertyChanged("POLE2");
				this.OnPOLE2Changed();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POLE3", DbType="VarChar(100)")]
	public string POLE3
	{
		get
		{
			return this._POLE3;
		}
		set
		{
			if ((this._POLE3 != value))
			{
				this.OnPOLE3Changing(value);
				this.SendPropertyChanging();
				this._POLE3 = value;
				this.SendPropertyChanged("POLE3");
				this.OnPOLE3Changed();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POLE4", DbType="VarChar(100)")]
	public string POLE4
	{
		get
		{
			return this._POLE4;
		}
		set
		{
			if ((this._POLE4 != value))
			{
				this.OnPOLE4Changing(value);
				this.SendPropertyChanging();
				this._POLE4 = value;
				this.SendPropertyChanged("POLE4");
				this.OnPOLE4Changed();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POLE5", DbType="VarChar(100)")]
	public string POLE5
	{
		get
		{
			return this._POLE5;
		}
		set
		{
			if ((this._POLE5 != value))
			{
				this.OnPOLE5Changing(value);
				this.SendPropertyChanging();
				this._POLE5 = value;
				this.SendPropertyChanged("POLE5");
				this.OnPOLE5Changed();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POLE6", DbType="VarChar(100)")]
	public string POLE6
	{
		get
		{
			return this._POLE6;
		}
		set
		{
			if ((this._POLE6 != value))
			{
				this.OnPOLE6Changing(value);
				this.SendPropertyChanging();
				this._POLE6 = value;
				this.SendPropertyChanged("POLE6");
				this.OnPOLE6Changed();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POLE7", DbType="VarChar(100)")]
	public string POLE7
	{
		get
		{
			return this._POLE7;
		}
		set
		{
			if ((this._POLE7 != value))
			{
				this.OnPOLE7Changing(value);
				this.SendPropertyChanging();
				this._POLE7 = value;
				this.SendPropertyChanged("POLE7");
				this.OnPOLE7Changed();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POLE8", DbType="VarChar(100)")]
	public string POLE8
	{
		get
		{
			return this._POLE8;
		}
		set
		{
			if ((this._POLE8 != value))
			{
				this.OnPOLE8Changing(value);
				this.SendPropertyChanging();
				this._POLE8 = value;
				this.SendPropertyChanged("POLE8");
				this.OnPOLE8Changed();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POLE9", DbType="VarChar(100)")]
	public string POLE9
	{
		get
		{
			return this._POLE9;
		}
		set
		{
			if ((this._POLE9 != value))
			{
				this.OnPOLE9Changing(value);
				this.SendPropertyChanging();
				this._POLE9 = value;
				this.SendPropertyChanged("POLE9");
				this.OnPOLE9Changed();
			}
		}
	}
	
	/// <summary>
	/// Last mapped column. A new column needs its field, a hook pair, a ColumnAttribute whose
	/// Storage matches the field name, and a setter that keeps the same order of steps.
	/// </summary>
	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POLE10", DbType="VarChar(100)")]
	public string POLE10
	{
		get
		{
			return this._POLE10;
		}
		set
		{
			if ((this._POLE10 != value))
			{
				this.OnPOLE10Changing(value);
				this.SendPropertyChanging();
				this._POLE10 = value;
				this.SendPropertyChanged("POLE10");
				this.OnPOLE10Changed();
			}
		}
	}
	
	/// <summary>
	/// Raised with the shared empty-name args before any field changes; LINQ to SQL can subscribe
	/// here to learn that an attached object is about to be modified.
	/// </summary>
	public event PropertyChangingEventHandler PropertyChanging;
	
	/// <summary>
	/// Raised after the field holds the new value, carrying the property name, for data binding and
	/// other observers.
	/// </summary>
	public event PropertyChangedEventHandler PropertyChanged;
	
	/// <summary>
	/// Protected and virtual, so a derived class can override how the pre-change notice is sent;
	/// with no subscribers it does nothing.
	/// </summary>
	protected virtual void SendPropertyChanging()
	{
		// The null check skips the call when nobody has subscribed, since invoking a null delegate
		// would throw NullReferenceException.
		if ((this.PropertyChanging != null))
		{
			PropertyChanging(this, emptyChangingEventArgs);
		}
	}
	
	/// <summary>
	/// Unlike SendPropertyChanging, this allocates new args on each call so the property name
	/// reaches listeners; the name is not checked against real properties.
	/// </summary>
	protected virtual void SendPropertyChanged(string propertyName)
	{
		if ((this.PropertyChanged != null))
		{
			PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
}
#pragma warning restore 1591
