#pragma warning disable 1591

namespace erp_api
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.KONTRAHENT")]
	public partial class KONTRAHENT : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging call from
		/// every object of this class, so no argument object is allocated per assignment. Under the
		/// INotifyPropertyChanging convention an empty name says the object is about to change
		/// without naming a property, which is enough for a listener that snapshots the whole
		/// object.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field of the primary key. A new object starts with 0 because the type is a
		/// non-nullable decimal, and the column attribute does not mark the key as
		/// database-generated, so code that inserts a new object has to assign the key itself.
		/// </summary>
		private decimal _ID_KONTRAHENTA;

		/// <summary>
		/// Nullable fields like this one start as null in a new object, which matches a NULL
		/// column, so an insert without assignment sends NULL for them.
		/// </summary>
		private System.Nullable<decimal> _ID_GRUPY;

		private System.Nullable<decimal> _ID_FIRMY;

		private System.Nullable<decimal> _ID_TABELI_ODSETEK;

		private System.Nullable<decimal> _ID_RACHUNKU;

		private System.Nullable<decimal> _ID_KLASYFIKACJI;

		/// <summary>
		/// String fields start as null rather than an empty string, so a new object inserted
		/// without assignment sends NULL for each nullable VarChar column.
		/// </summary>
		private string _NAZWA;

		private string _SYM_KRAJU;

		private System.Nullable<decimal> _ID_PLATNIKA;

		private string _WOJEWODZTWO;

		private string _NAZWA_PELNA;

		private System.Nullable<byte> _ODBIORCA;

		private System.Nullable<byte> _DOSTAWCA;

		private string _NIP;

		private string _REGON;

		private System.Nullable<byte> _PLATNIK_VAT;

		private System.Nullable<decimal> _LIMIT_KUPIECKI;

		private string _FORMA_PLATNOSCI;

		private System.Nullable<int> _TERMIN_NALEZNOSCI;

		private System.Nullable<int> _TERMIN_ZOBOWIAZAN;

		private System.Nullable<short> _PRIORYTET;

		private string _KOD_KRESKOWY;

		private System.Nullable<byte> _DRUKUJ_OSTRZEZENIE;

		private System.Nullable<byte> _POKAZUJ_OSTRZEZENIE;

		private string _OSTRZEZENIE;

		private string _UWAGI;

		private System.Nullable<int> _KOD_KONTRAHENTA;

		private string _KOD_POCZTOWY;

		private string _MIEJSCOWOSC;

		private string _ULICA_LOKAL;

		private string _ADRES_WWW;

		private System.Nullable<decimal> _SEMAFOR;

		private System.Nullable<byte> _FLAGA_STANU;

		private string _NIPL;

		private string _DOS_KOD;

		private System.Nullable<byte> _ZGODA_NA_PRZETWARZANIE;

		private string _KTO_WPISAL;

		private string _KTO_POPRAWIL;

		private System.Nullable<decimal> _DOMYSLNY_RABAT;

		private string _ADRES_EMAIL;

		private System.Nullable<decimal> _ID_HANDLOWCA;

		private string _WYROZNIK;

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

		private System.Nullable<byte> _KontrahentUE;

		private string _KLUCZ;

		private string _SYM_KRAJU_KOR;

		private string _KOD_POCZTOWY_KOR;

		private string _MIEJSCOWOSC_KOR;

		private string _ULICA_LOKAL_KOR;

		private string _WOJEWODZTWO_KOR;

		private string _PESEL;

		private string _DOKUMENT_TOZSAMOSCI_NAZWA;

		private string _DOKUMENT_TOZSAMOSCI_NUMER;

		private string _DOKUMENT_WYDANY_PRZEZ;

		private string _RAKS_KOD_KONTRAHENTA;

		private System.Nullable<byte> _BLOKOWANIE;

		private System.Nullable<decimal> _KP_ID_Zdarzenia;

		private System.Nullable<byte> _Incydentalny;

		private System.Nullable<byte> _ZABLOKOWANY;

		private System.Nullable<byte> _AUTOFISKALIZACJA;

		private System.Nullable<byte> _ZBIORCZE_PLATNOSCI;

		private System.Nullable<int> _LOJAL_PKT;

		private System.Nullable<decimal> _LOJAL_WARTOSC;

		private System.Nullable<byte> _MP;

		private System.Nullable<byte> _PODLEGA_PROMOCJI;

		private System.Nullable<byte> _WEWNETRZNY;

		private System.Nullable<byte> _OPERATOR_PLATNOSCI;

		private System.Nullable<byte> _ZGODA_NA_FAKTURY_ELEKTRONICZNE;

		private System.Nullable<decimal> _ID_FORMY_DOSTAWY_DOM;

		private System.Nullable<decimal> _ID_MIEJSCA_DOSTAWY_DOM;

		private System.Nullable<decimal> _ID_ETYKIETY;

		/// <summary>
		/// Starts as null even though its column is declared NOT NULL with CanBeNull=false, so code
		/// that inserts a new object must assign a string here first.
		/// </summary>
		private string _NR_AKCYZOWY;

		/// <summary>
		/// Non-nullable byte, so a new object carries 0 for this NOT NULL TinyInt column unless
		/// code assigns another value.
		/// </summary>
		private byte _AKCYZA_ZWOLNIONY;

		private System.Nullable<byte> _PRG_LOJAL;

		private System.Nullable<decimal> _PRG_LOJAL_KWOTA;

		private System.Nullable<int> _DNI_PO_TERMINIE;

        #region Extensibility Method Definitions
    /// <summary>
    /// Runs at the end of the constructor, after all field initializers. When LINQ to SQL loads a
    /// row it calls the constructor before it fills the storage fields, so an implementation of
    /// this hook sees every column field at its default, never the loaded values.
    /// </summary>
    partial void OnCreated();
    /// <summary>
    /// Each Changing hook receives the incoming value while the field still holds the old one.
    /// Throwing from the hook stops the setter before any event fires or any field is written,
    /// leaving the object unchanged.
    /// </summary>
    partial void OnID_KONTRAHENTAChanging(decimal value);
    /// <summary>
    /// Each Changed hook takes no argument and runs after PropertyChanged, so it reads the new
    /// value through the property. If no other part of the class implements a hook, the compiler
    /// drops both the call and the evaluation of its arguments.
    /// </summary>
    partial void OnID_KONTRAHENTAChanged();
    partial void OnID_GRUPYChanging(System.Nullable<decimal> value);
    partial void OnID_GRUPYChanged();
    partial void OnID_FIRMYChanging(System.Nullable<decimal> value);
    partial void OnID_FIRMYChanged();
    partial void OnID_TABELI_ODSETEKChanging(System.Nullable<decimal> value);
    partial void OnID_TABELI_ODSETEKChanged();
    partial void OnID_RACHUNKUChanging(System.Nullable<decimal> value);
    partial void OnID_RACHUNKUChanged();
    partial void OnID_KLASYFIKACJIChanging(System.Nullable<decimal> value);
    partial void OnID_KLASYFIKACJIChanged();
    partial void OnNAZWAChanging(string value);
    partial void OnNAZWAChanged();
    partial void OnSYM_KRAJUChanging(string value);
    partial void OnSYM_KRAJUChanged();
    partial void OnID_PLATNIKAChanging(System.Nullable<decimal> value);
    partial void OnID_PLATNIKAChanged();
    partial void OnWOJEWODZTWOChanging(string value);
    partial void OnWOJEWODZTWOChanged();
    partial void OnNAZWA_PELNAChanging(string value);
    partial void OnNAZWA_PELNAChanged();
    partial void OnODBIORCAChanging(System.Nullable<byte> value);
    partial void OnODBIORCAChanged();
    partial void OnDOSTAWCAChanging(System.Nullable<byte> value);
    partial void OnDOSTAWCAChanged();
    partial void OnNIPChanging(string value);
    partial void OnNIPChanged();
    partial void OnREGONChanging(string value);
    partial void OnREGONChanged();
    partial void OnPLATNIK_VATChanging(System.Nullable<byte> value);
    partial void OnPLATNIK_VATChanged();
    partial void OnLIMIT_KUPIECKIChanging(System.Nullable<decimal> value);
    partial void OnLIMIT_KUPIECKIChanged();
    partial void OnFORMA_PLATNOSCIChanging(string value);
    partial void OnFORMA_PLATNOSCIChanged();
    partial void OnTERMIN_NALEZNOSCIChanging(System.Nullable<int> value);
    partial void OnTERMIN_NALEZNOSCIChanged();
    partial void OnTERMIN_ZOBOWIAZANChanging(System.Nullable<int> value);
    partial void OnTERMIN_ZOBOWIAZANChanged();
    partial void OnPRIORYTETChanging(System.Nullable<short> value);
    partial void OnPRIORYTETChanged();
    partial void OnKOD_KRESKOWYChanging(string value);
    partial void OnKOD_KRESKOWYChanged();
    partial void OnDRUKUJ_OSTRZEZENIEChanging(System.Nullable<byte> value);
    partial void OnDRUKUJ_OSTRZEZENIEChanged();
    partial void OnPOKAZUJ_OSTRZEZENIEChanging(System.Nullable<byte> value);
    partial void OnPOKAZUJ_OSTRZEZENIEChanged();
    partial void OnOSTRZEZENIEChanging(string value);
    partial void OnOSTRZEZENIEChanged();
    partial void OnUWAGIChanging(string value);
    partial void OnUWAGIChanged();
    partial void OnKOD_KONTRAHENTAChanging(System.Nullable<int> value);
    partial void OnKOD_KONTRAHENTAChanged();
    partial void OnKOD_POCZTOWYChanging(string value);
    partial void OnKOD_POCZTOWYChanged();
    partial void OnMIEJSCOWOSCChanging(string value);
    partial void OnMIEJSCOWOSCChanged();
    partial void OnULICA_LOKALChanging(string value);
    partial void OnULICA_LOKALChanged();
    partial void OnADRES_WWWChanging(string value);
    partial void OnADRES_WWWChanged();
    partial void OnSEMAFORChanging(System.Nullable<decimal> value);
    partial void OnSEMAFORChanged();
    partial void OnFLAGA_STANUChanging(System.Nullable<byte> value);
    partial void OnFLAGA_STANUChanged();
    partial void OnNIPLChanging(string value);
    partial void OnNIPLChanged();
    partial void OnDOS_KODChanging(string value);
    partial void OnDOS_KODChanged();
    partial void OnZGODA_NA_PRZETWARZANIEChanging(System.Nullable<byte> value);
    partial void OnZGODA_NA_PRZETWARZANIEChanged();
    partial void OnKTO_WPISALChanging(string value);
    partial void OnKTO_WPISALChanged();
    partial void OnKTO_POPRAWILChanging(string value);
    partial void OnKTO_POPRAWILChanged();
    partial void OnDOMYSLNY_RABATChanging(System.Nullable<decimal> value);
    partial void OnDOMYSLNY_RABATChanged();
    partial void OnADRES_EMAILChanging(string value);
    partial void OnADRES_EMAILChanged();
    partial void OnID_HANDLOWCAChanging(System.Nullable<decimal> value);
    partial void OnID_HANDLOWCAChanged();
    partial void OnWYROZNIKChanging(string value);
    partial void OnWYROZNIKChanged();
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
    partial void OnKontrahentUEChanging(System.Nullable<byte> value);
    partial void OnKontrahentUEChanged();
    partial void OnKLUCZChanging(string value);
    partial void OnKLUCZChanged();
    partial void OnSYM_KRAJU_KORChanging(string value);
    partial void OnSYM_KRAJU_KORChanged();
    partial void OnKOD_POCZTOWY_KORChanging(string value);
    partial void OnKOD_POCZTOWY_KORChanged();
    partial void OnMIEJSCOWOSC_KORChanging(string value);
    partial void OnMIEJSCOWOSC_KORChanged();
    partial void OnULICA_LOKAL_KORChanging(string value);
    partial void OnULICA_LOKAL_KORChanged();
    partial void OnWOJEWODZTWO_KORChanging(string value);
    partial void OnWOJEWODZTWO_KORChanged();
    partial void OnPESELChanging(string value);
    partial void OnPESELChanged();
    partial void OnDOKUMENT_TOZSAMOSCI_NAZWAChanging(string value);
    partial void OnDOKUMENT_TOZSAMOSCI_NAZWAChanged();
    partial void OnDOKUMENT_TOZSAMOSCI_NUMERChanging(string value);
    partial void OnDOKUMENT_TOZSAMOSCI_NUMERChanged();
    partial void OnDOKUMENT_WYDANY_PRZEZChanging(string value);
    partial void OnDOKUMENT_WYDANY_PRZEZChanged();
    partial void OnRAKS_KOD_KONTRAHENTAChanging(string value);
    partial void OnRAKS_KOD_KONTRAHENTAChanged();
    partial void OnBLOKOWANIEChanging(System.Nullable<byte> value);
    partial void OnBLOKOWANIEChanged();
    partial void OnKP_ID_ZdarzeniaChanging(System.Nullable<decimal> value);
    partial void OnKP_ID_ZdarzeniaChanged();
    partial void OnIncydentalnyChanging(System.Nullable<byte> value);
    partial void OnIncydentalnyChanged();
    partial void OnZABLOKOWANYChanging(System.Nullable<byte> value);
    partial void OnZABLOKOWANYChanged();
    partial void OnAUTOFISKALIZACJAChanging(System.Nullable<byte> value);
    partial void OnAUTOFISKALIZACJAChanged();
    partial void OnZBIORCZE_PLATNOSCIChanging(System.Nullable<byte> value);
    partial void OnZBIORCZE_PLATNOSCIChanged();
    partial void OnLOJAL_PKTChanging(System.Nullable<int> value);
    partial void OnLOJAL_PKTChanged();
    partial void OnLOJAL_WARTOSCChanging(System.Nullable<decimal> value);
    partial void OnLOJAL_WARTOSCChanged();
    partial void OnMPChanging(System.Nullable<byte> value);
    partial void OnMPChanged();
    partial void OnPODLEGA_PROMOCJIChanging(System.Nullable<byte> value);
    partial void OnPODLEGA_PROMOCJIChanged();
    partial void OnWEWNETRZNYChanging(System.Nullable<byte> value);
    partial void OnWEWNETRZNYChanged();
    partial void OnOPERATOR_PLATNOSCIChanging(System.Nullable<byte> value);
    partial void OnOPERATOR_PLATNOSCIChanged();
    partial void OnZGODA_NA_FAKTURY_ELEKTRONICZNEChanging(System.Nullable<byte> value);
    partial void OnZGODA_NA_FAKTURY_ELEKTRONICZNEChanged();
    partial void OnID_FORMY_DOSTAWY_DOMChanging(System.Nullable<decimal> value);
    partial void OnID_FORMY_DOSTAWY_DOMChanged();
    partial void OnID_MIEJSCA_DOSTAWY_DOMChanging(System.Nullable<decimal> value);
    partial void OnID_MIEJSCA_DOSTAWY_DOMChanged();
    partial void OnID_ETYKIETYChanging(System.Nullable<decimal> value);
    partial void OnID_ETYKIETYChanged();
    partial void OnNR_AKCYZOWYChanging(string value);
    partial void OnNR_AKCYZOWYChanged();
    /// <summary>
    /// Apart from the key's pair, this is the only Changing hook with a non-nullable value-type
    /// parameter, matching the plain byte type of its property.
    /// </summary>
    partial void OnAKCYZA_ZWOLNIONYChanging(byte value);
    partial void OnAKCYZA_ZWOLNIONYChanged();
    partial void OnPRG_LOJALChanging(System.Nullable<byte> value);
    partial void OnPRG_LOJALChanged();
    partial void OnPRG_LOJAL_KWOTAChanging(System.Nullable<decimal> value);
    partial void OnPRG_LOJAL_KWOTAChanged();
    partial void OnDNI_PO_TERMINIEChanging(System.Nullable<int> value);
    partial void OnDNI_PO_TERMINIEChanged();
        #endregion
		
		/// <summary>
		/// Public parameterless constructor, which LINQ to SQL needs to create objects when it
		/// turns query results into instances.
		/// </summary>
		public KONTRAHENT()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Primary key of the mapping: LINQ to SQL puts it in the WHERE clause of updates and
		/// deletes and uses it to match an already loaded object in the DataContext cache.
		/// Decimal(18,0) holds whole numbers of up to 18 digits, while the C# decimal here also
		/// accepts fractions the column does not declare.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_KONTRAHENTA", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public decimal ID_KONTRAHENTA
		{
			get
			{
				return this._ID_KONTRAHENTA;
			}
			set
			{
				// Plain decimal comparison is numeric, so assigning 5.00m over a stored 5m finds
				// them equal, raises nothing and leaves the field with its old scale.
				if ((this._ID_KONTRAHENTA != value))
				{
					// Hook first, then events: the hook can still reject the value by throwing
					// before any listener hears of the change.
					this.OnID_KONTRAHENTAChanging(value);
					// PropertyChanging must fire before the write, because a listener such as the
					// LINQ to SQL change tracker copies the original values at this moment; after
					// the assignment it would record the new value as the original.
					this.SendPropertyChanging();
					this._ID_KONTRAHENTA = value;
					// The literal must match the property name exactly, since listeners such as
					// data bindings look properties up by this string; renaming the property
					// without updating the literal makes them miss the change.
					this.SendPropertyChanged("ID_KONTRAHENTA");
					// Runs last, after every listener has already seen the new value.
					this.OnID_KONTRAHENTAChanged();
				}
			}
		}

		/// <summary>
		/// Nullable Decimal(18,0) mapped to decimal?. The setter does no range or scale check, so
		/// the column's limits apply only when the value reaches the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_GRUPY", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_GRUPY
		{
			get
			{
				return this._ID_GRUPY;
			}
			set
			{
				// Lifted comparison on decimal?: null to null counts as equal and raises nothing,
				// null to 7 counts as a change and fires both events, and 7 to 7.0 counts as equal
				// because decimal equality is numeric.
				if ((this._ID_GRUPY != value))
				{
					this.OnID_GRUPYChanging(value);
					this.SendPropertyChanging();
					this._ID_GRUPY = value;
					this.SendPropertyChanged("ID_GRUPY");
					this.OnID_GRUPYChanged();
				}
			}
		}
		
		/// <summary>
		/// Another nullable Decimal(18,0) column; its setter shares nothing with the other ID_
		/// properties, so changing one never adjusts another.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_FIRMY", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_FIRMY
		{
			get
			{
				return this._ID_FIRMY;
			}
			set
			{
				// Assigning null over a stored value counts as a change, so clearing the field
				// raises both events just like setting a number.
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
		/// Nullable Decimal(18,0) column mapped to decimal?, with the same null and numeric
		/// equality rules as ID_GRUPY.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_TABELI_ODSETEK", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_TABELI_ODSETEK
		{
			get
			{
				return this._ID_TABELI_ODSETEK;
			}
			set
			{
				if ((this._ID_TABELI_ODSETEK != value))
				{
					this.OnID_TABELI_ODSETEKChanging(value);
					this.SendPropertyChanging();
					this._ID_TABELI_ODSETEK = value;
					this.SendPropertyChanged("ID_TABELI_ODSETEK");
					this.OnID_TABELI_ODSETEKChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(18,0) column; nothing in this class checks that the stored number
		/// refers to an existing row elsewhere.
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
		
		/// <summary>
		/// Nullable Decimal(18,0) column; a fractional value such as 3.5m passes the setter even
		/// though the declared scale is 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_KLASYFIKACJI", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_KLASYFIKACJI
		{
			get
			{
				return this._ID_KLASYFIKACJI;
			}
			set
			{
				if ((this._ID_KLASYFIKACJI != value))
				{
					this.OnID_KLASYFIKACJIChanging(value);
					this.SendPropertyChanging();
					this._ID_KLASYFIKACJI = value;
					this.SendPropertyChanged("ID_KLASYFIKACJI");
					this.OnID_KLASYFIKACJIChanged();
				}
			}
		}
		
		/// <summary>
		/// String comparison with != is ordinal and case-sensitive, so changing "abc" to "ABC"
		/// fires both events, and replacing null with an empty string also counts as a change. The
		/// setter does not enforce the 50-character limit of VarChar(50).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAZWA", DbType="VarChar(50)")]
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
					this.OnNAZWAChanging(value);
					this.SendPropertyChanging();
					this._NAZWA = value;
					this.SendPropertyChanged("NAZWA");
					this.OnNAZWAChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(3) is the shortest string column here besides DOS_KOD's five; the setter takes
		/// longer strings without complaint, so length checks belong to the caller.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SYM_KRAJU", DbType="VarChar(3)")]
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
					this.OnSYM_KRAJUChanging(value);
					this.SendPropertyChanging();
					this._SYM_KRAJU = value;
					this.SendPropertyChanged("SYM_KRAJU");
					this.OnSYM_KRAJUChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(18,0) column with the same change rules as the other ID_ properties.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_PLATNIKA", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_PLATNIKA
		{
			get
			{
				return this._ID_PLATNIKA;
			}
			set
			{
				if ((this._ID_PLATNIKA != value))
				{
					this.OnID_PLATNIKAChanging(value);
					this.SendPropertyChanging();
					this._ID_PLATNIKA = value;
					this.SendPropertyChanged("ID_PLATNIKA");
					this.OnID_PLATNIKAChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(30), the same length as WOJEWODZTWO_KOR; the two fields are set independently
		/// and never copied into each other by this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WOJEWODZTWO", DbType="VarChar(30)")]
		public string WOJEWODZTWO
		{
			get
			{
				return this._WOJEWODZTWO;
			}
			set
			{
				if ((this._WOJEWODZTWO != value))
				{
					this.OnWOJEWODZTWOChanging(value);
					this.SendPropertyChanging();
					this._WOJEWODZTWO = value;
					this.SendPropertyChanged("WOJEWODZTWO");
					this.OnWOJEWODZTWOChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(200), four times the length of NAZWA, so a value copied from here into NAZWA can
		/// exceed that shorter column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAZWA_PELNA", DbType="VarChar(200)")]
		public string NAZWA_PELNA
		{
			get
			{
				return this._NAZWA_PELNA;
			}
			set
			{
				if ((this._NAZWA_PELNA != value))
				{
					this.OnNAZWA_PELNAChanging(value);
					this.SendPropertyChanging();
					this._NAZWA_PELNA = value;
					this.SendPropertyChanged("NAZWA_PELNA");
					this.OnNAZWA_PELNAChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt maps to byte?, so the range is 0 to 255 or null. Assigning an int needs a cast,
		/// and in an unchecked context (byte)256 wraps to 0, which the setter would store without
		/// notice.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ODBIORCA", DbType="TinyInt")]
		public System.Nullable<byte> ODBIORCA
		{
			get
			{
				return this._ODBIORCA;
			}
			set
			{
				if ((this._ODBIORCA != value))
				{
					this.OnODBIORCAChanging(value);
					this.SendPropertyChanging();
					this._ODBIORCA = value;
					this.SendPropertyChanged("ODBIORCA");
					this.OnODBIORCAChanged();
				}
			}
		}
		
		/// <summary>
		/// Same TinyInt mapping as ODBIORCA; the two are separate fields, so setting one never
		/// touches the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOSTAWCA", DbType="TinyInt")]
		public System.Nullable<byte> DOSTAWCA
		{
			get
			{
				return this._DOSTAWCA;
			}
			set
			{
				if ((this._DOSTAWCA != value))
				{
					this.OnDOSTAWCAChanging(value);
					this.SendPropertyChanging();
					this._DOSTAWCA = value;
					this.SendPropertyChanged("DOSTAWCA");
					this.OnDOSTAWCAChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored and compared as text, so "123" and " 123" count as different values and switching
		/// between them fires both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NIP", DbType="VarChar(30)")]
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
		
		/// <summary>
		/// VarChar(20); kept as text, so any leading zeros survive a round trip, which a numeric
		/// type would drop.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_REGON", DbType="VarChar(20)")]
		public string REGON
		{
			get
			{
				return this._REGON;
			}
			set
			{
				if ((this._REGON != value))
				{
					this.OnREGONChanging(value);
					this.SendPropertyChanging();
					this._REGON = value;
					this.SendPropertyChanged("REGON");
					this.OnREGONChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt, giving three states the code can tell apart: null, 0 and any other
		/// value up to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PLATNIK_VAT", DbType="TinyInt")]
		public System.Nullable<byte> PLATNIK_VAT
		{
			get
			{
				return this._PLATNIK_VAT;
			}
			set
			{
				if ((this._PLATNIK_VAT != value))
				{
					this.OnPLATNIK_VATChanging(value);
					this.SendPropertyChanging();
					this._PLATNIK_VAT = value;
					this.SendPropertyChanged("PLATNIK_VAT");
					this.OnPLATNIK_VATChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(14,4) allows up to 10 digits before the point and 4 after, for example
		/// 1234567890.1234. The setter does no rounding, so a value with more fraction digits stays
		/// in the field as given until it is sent to the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LIMIT_KUPIECKI", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> LIMIT_KUPIECKI
		{
			get
			{
				return this._LIMIT_KUPIECKI;
			}
			set
			{
				if ((this._LIMIT_KUPIECKI != value))
				{
					this.OnLIMIT_KUPIECKIChanging(value);
					this.SendPropertyChanging();
					this._LIMIT_KUPIECKI = value;
					this.SendPropertyChanged("LIMIT_KUPIECKI");
					this.OnLIMIT_KUPIECKIChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(30) string with the usual ordinal, case-sensitive change check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FORMA_PLATNOSCI", DbType="VarChar(30)")]
		public string FORMA_PLATNOSCI
		{
			get
			{
				return this._FORMA_PLATNOSCI;
			}
			set
			{
				if ((this._FORMA_PLATNOSCI != value))
				{
					this.OnFORMA_PLATNOSCIChanging(value);
					this.SendPropertyChanging();
					this._FORMA_PLATNOSCI = value;
					this.SendPropertyChanged("FORMA_PLATNOSCI");
					this.OnFORMA_PLATNOSCIChanged();
				}
			}
		}
		
		/// <summary>
		/// Int maps to int?, so the whole 32-bit range including negative numbers passes the
		/// setter; null and a value are told apart by the lifted comparison.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TERMIN_NALEZNOSCI", DbType="Int")]
		public System.Nullable<int> TERMIN_NALEZNOSCI
		{
			get
			{
				return this._TERMIN_NALEZNOSCI;
			}
			set
			{
				if ((this._TERMIN_NALEZNOSCI != value))
				{
					this.OnTERMIN_NALEZNOSCIChanging(value);
					this.SendPropertyChanging();
					this._TERMIN_NALEZNOSCI = value;
					this.SendPropertyChanged("TERMIN_NALEZNOSCI");
					this.OnTERMIN_NALEZNOSCIChanged();
				}
			}
		}
		
		/// <summary>
		/// Same Int mapping as TERMIN_NALEZNOSCI; the class keeps no relation between the two
		/// numbers.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TERMIN_ZOBOWIAZAN", DbType="Int")]
		public System.Nullable<int> TERMIN_ZOBOWIAZAN
		{
			get
			{
				return this._TERMIN_ZOBOWIAZAN;
			}
			set
			{
				if ((this._TERMIN_ZOBOWIAZAN != value))
				{
					this.OnTERMIN_ZOBOWIAZANChanging(value);
					this.SendPropertyChanging();
					this._TERMIN_ZOBOWIAZAN = value;
					this.SendPropertyChanged("TERMIN_ZOBOWIAZAN");
					this.OnTERMIN_ZOBOWIAZANChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt maps to short?, so only -32768 to 32767 fit, and assigning from an int needs an
		/// explicit cast.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRIORYTET", DbType="SmallInt")]
		public System.Nullable<short> PRIORYTET
		{
			get
			{
				return this._PRIORYTET;
			}
			set
			{
				if ((this._PRIORYTET != value))
				{
					this.OnPRIORYTETChanging(value);
					this.SendPropertyChanging();
					this._PRIORYTET = value;
					this.SendPropertyChanged("PRIORYTET");
					this.OnPRIORYTETChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(20) text, so a value such as "0012" keeps its leading zeros.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KOD_KRESKOWY", DbType="VarChar(20)")]
		public string KOD_KRESKOWY
		{
			get
			{
				return this._KOD_KRESKOWY;
			}
			set
			{
				if ((this._KOD_KRESKOWY != value))
				{
					this.OnKOD_KRESKOWYChanging(value);
					this.SendPropertyChanging();
					this._KOD_KRESKOWY = value;
					this.SendPropertyChanged("KOD_KRESKOWY");
					this.OnKOD_KRESKOWYChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt; setting it raises events only for this property, not for OSTRZEZENIE.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DRUKUJ_OSTRZEZENIE", DbType="TinyInt")]
		public System.Nullable<byte> DRUKUJ_OSTRZEZENIE
		{
			get
			{
				return this._DRUKUJ_OSTRZEZENIE;
			}
			set
			{
				if ((this._DRUKUJ_OSTRZEZENIE != value))
				{
					this.OnDRUKUJ_OSTRZEZENIEChanging(value);
					this.SendPropertyChanging();
					this._DRUKUJ_OSTRZEZENIE = value;
					this.SendPropertyChanged("DRUKUJ_OSTRZEZENIE");
					this.OnDRUKUJ_OSTRZEZENIEChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt stored independently of DRUKUJ_OSTRZEZENIE and OSTRZEZENIE.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POKAZUJ_OSTRZEZENIE", DbType="TinyInt")]
		public System.Nullable<byte> POKAZUJ_OSTRZEZENIE
		{
			get
			{
				return this._POKAZUJ_OSTRZEZENIE;
			}
			set
			{
				if ((this._POKAZUJ_OSTRZEZENIE != value))
				{
					this.OnPOKAZUJ_OSTRZEZENIEChanging(value);
					this.SendPropertyChanging();
					this._POKAZUJ_OSTRZEZENIE = value;
					this.SendPropertyChanged("POKAZUJ_OSTRZEZENIE");
					this.OnPOKAZUJ_OSTRZEZENIEChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(500), one of the two longest string columns here, together with UWAGI.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OSTRZEZENIE", DbType="VarChar(500)")]
		public string OSTRZEZENIE
		{
			get
			{
				return this._OSTRZEZENIE;
			}
			set
			{
				if ((this._OSTRZEZENIE != value))
				{
					this.OnOSTRZEZENIEChanging(value);
					this.SendPropertyChanging();
					this._OSTRZEZENIE = value;
					this.SendPropertyChanged("OSTRZEZENIE");
					this.OnOSTRZEZENIEChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(500); an empty string and null remain distinct values here and each assignment
		/// between them counts as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UWAGI", DbType="VarChar(500)")]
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
					this.OnUWAGIChanging(value);
					this.SendPropertyChanging();
					this._UWAGI = value;
					this.SendPropertyChanged("UWAGI");
					this.OnUWAGIChanged();
				}
			}
		}

		/// <summary>
		/// Int mapped to int?, kept in its own column apart from the VarChar(70)
		/// RAKS_KOD_KONTRAHENTA; the class never synchronizes the two.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KOD_KONTRAHENTA", DbType="Int")]
		public System.Nullable<int> KOD_KONTRAHENTA
		{
			get
			{
				return this._KOD_KONTRAHENTA;
			}
			set
			{
				if ((this._KOD_KONTRAHENTA != value))
				{
					this.OnKOD_KONTRAHENTAChanging(value);
					this.SendPropertyChanging();
					this._KOD_KONTRAHENTA = value;
					this.SendPropertyChanged("KOD_KONTRAHENTA");
					this.OnKOD_KONTRAHENTAChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(20), the same length as KOD_POCZTOWY_KOR.
		/// </summary>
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
					this.OnKOD_POCZTOWYChanging(value);
					this.SendPropertyChanging();
					this._KOD_POCZTOWY = value;
					this.SendPropertyChanged("KOD_POCZTOWY");
					this.OnKOD_POCZTOWYChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(50), the same length as MIEJSCOWOSC_KOR.
		/// </summary>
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
					this.OnMIEJSCOWOSCChanging(value);
					this.SendPropertyChanging();
					this._MIEJSCOWOSC = value;
					this.SendPropertyChanged("MIEJSCOWOSC");
					this.OnMIEJSCOWOSCChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(50), the same length as ULICA_LOKAL_KOR.
		/// </summary>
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
					this.OnULICA_LOKALChanging(value);
					this.SendPropertyChanging();
					this._ULICA_LOKAL = value;
					this.SendPropertyChanged("ULICA_LOKAL");
					this.OnULICA_LOKALChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) text; the setter checks neither length nor format.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADRES_WWW", DbType="VarChar(50)")]
		public string ADRES_WWW
		{
			get
			{
				return this._ADRES_WWW;
			}
			set
			{
				if ((this._ADRES_WWW != value))
				{
					this.OnADRES_WWWChanging(value);
					this.SendPropertyChanging();
					this._ADRES_WWW = value;
					this.SendPropertyChanged("ADRES_WWW");
					this.OnADRES_WWWChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(18,0); the setter only stores the number and raises events, with no
		/// coordination with other objects.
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
		/// Nullable TinyInt with the shared change pattern; values above 255 cannot be represented
		/// by the byte type.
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
		
		/// <summary>
		/// VarChar(30), the same length as NIP; the two setters run independently and neither
		/// updates the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NIPL", DbType="VarChar(30)")]
		public string NIPL
		{
			get
			{
				return this._NIPL;
			}
			set
			{
				if ((this._NIPL != value))
				{
					this.OnNIPLChanging(value);
					this.SendPropertyChanging();
					this._NIPL = value;
					this.SendPropertyChanged("NIPL");
					this.OnNIPLChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(5) allows at most five characters in the column; longer strings pass the setter
		/// unchanged.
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
		
		/// <summary>
		/// Nullable TinyInt, so null, 0 and nonzero values are three distinct states; moving from
		/// null to 0 counts as a change and fires both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZGODA_NA_PRZETWARZANIE", DbType="TinyInt")]
		public System.Nullable<byte> ZGODA_NA_PRZETWARZANIE
		{
			get
			{
				return this._ZGODA_NA_PRZETWARZANIE;
			}
			set
			{
				if ((this._ZGODA_NA_PRZETWARZANIE != value))
				{
					this.OnZGODA_NA_PRZETWARZANIEChanging(value);
					this.SendPropertyChanging();
					this._ZGODA_NA_PRZETWARZANIE = value;
					this.SendPropertyChanged("ZGODA_NA_PRZETWARZANIE");
					this.OnZGODA_NA_PRZETWARZANIEChanged();
				}
			}
		}
		
		/// <summary>
		/// Nothing in this class fills this field automatically, so any code that wants it set must
		/// assign it explicitly.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KTO_WPISAL", DbType="VarChar(50)")]
		public string KTO_WPISAL
		{
			get
			{
				return this._KTO_WPISAL;
			}
			set
			{
				if ((this._KTO_WPISAL != value))
				{
					this.OnKTO_WPISALChanging(value);
					this.SendPropertyChanging();
					this._KTO_WPISAL = value;
					this.SendPropertyChanged("KTO_WPISAL");
					this.OnKTO_WPISALChanged();
				}
			}
		}
		
		/// <summary>
		/// Like KTO_WPISAL, assigned only by callers; setting it raises its own events like any
		/// other property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KTO_POPRAWIL", DbType="VarChar(50)")]
		public string KTO_POPRAWIL
		{
			get
			{
				return this._KTO_POPRAWIL;
			}
			set
			{
				if ((this._KTO_POPRAWIL != value))
				{
					this.OnKTO_POPRAWILChanging(value);
					this.SendPropertyChanging();
					this._KTO_POPRAWIL = value;
					this.SendPropertyChanged("KTO_POPRAWIL");
					this.OnKTO_POPRAWILChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(6,2) allows at most 4 digits before the point and 2 after, so the largest value
		/// is 9999.99. Assigning 12.50m over a stored 12.5m finds them numerically equal and raises
		/// nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOMYSLNY_RABAT", DbType="Decimal(6,2)")]
		public System.Nullable<decimal> DOMYSLNY_RABAT
		{
			get
			{
				return this._DOMYSLNY_RABAT;
			}
			set
			{
				if ((this._DOMYSLNY_RABAT != value))
				{
					this.OnDOMYSLNY_RABATChanging(value);
					this.SendPropertyChanging();
					this._DOMYSLNY_RABAT = value;
					this.SendPropertyChanged("DOMYSLNY_RABAT");
					this.OnDOMYSLNY_RABATChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(100) text with no format or length check in the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ADRES_EMAIL", DbType="VarChar(100)")]
		public string ADRES_EMAIL
		{
			get
			{
				return this._ADRES_EMAIL;
			}
			set
			{
				if ((this._ADRES_EMAIL != value))
				{
					this.OnADRES_EMAILChanging(value);
					this.SendPropertyChanging();
					this._ADRES_EMAIL = value;
					this.SendPropertyChanged("ADRES_EMAIL");
					this.OnADRES_EMAILChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(18,0) with the same change rules as the other ID_ properties.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_HANDLOWCA", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_HANDLOWCA
		{
			get
			{
				return this._ID_HANDLOWCA;
			}
			set
			{
				if ((this._ID_HANDLOWCA != value))
				{
					this.OnID_HANDLOWCAChanging(value);
					this.SendPropertyChanging();
					this._ID_HANDLOWCA = value;
					this.SendPropertyChanged("ID_HANDLOWCA");
					this.OnID_HANDLOWCAChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) string with the ordinal change check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WYROZNIK", DbType="VarChar(50)")]
		public string WYROZNIK
		{
			get
			{
				return this._WYROZNIK;
			}
			set
			{
				if ((this._WYROZNIK != value))
				{
					this.OnWYROZNIKChanging(value);
					this.SendPropertyChanging();
					this._WYROZNIK = value;
					this.SendPropertyChanged("WYROZNIK");
					this.OnWYROZNIKChanged();
				}
			}
		}
		
		/// <summary>
		/// POLE1 through POLE10 share type and length, VarChar(100), but each has its own field,
		/// hook pair and event name, so they never affect each other.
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
				// As in every setter, a repeated assignment of the same string raises no events,
				// so repeated writes from a form do not mark the object as changed.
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
		
		/// <summary>
		/// Fifth of the ten VarChar(100) fields.
		/// </summary>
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
		
		/// <summary>
		/// Eighth of the ten VarChar(100) fields.
		/// </summary>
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
		/// Last of the ten VarChar(100) fields, with the same behaviour as POLE1.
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
		/// Mixed-case name: the event literal keeps this exact casing, and name-based listeners
		/// would not match a different one.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KontrahentUE", DbType="TinyInt")]
		public System.Nullable<byte> KontrahentUE
		{
			get
			{
				return this._KontrahentUE;
			}
			set
			{
				if ((this._KontrahentUE != value))
				{
					this.OnKontrahentUEChanging(value);
					this.SendPropertyChanging();
					this._KontrahentUE = value;
					this.SendPropertyChanged("KontrahentUE");
					this.OnKontrahentUEChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(200), as long as NAZWA_PELNA; the setter does no trimming or normalization.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KLUCZ", DbType="VarChar(200)")]
		public string KLUCZ
		{
			get
			{
				return this._KLUCZ;
			}
			set
			{
				if ((this._KLUCZ != value))
				{
					this.OnKLUCZChanging(value);
					this.SendPropertyChanging();
					this._KLUCZ = value;
					this.SendPropertyChanged("KLUCZ");
					this.OnKLUCZChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(3), matching SYM_KRAJU; the two fields are stored and changed separately.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SYM_KRAJU_KOR", DbType="VarChar(3)")]
		public string SYM_KRAJU_KOR
		{
			get
			{
				return this._SYM_KRAJU_KOR;
			}
			set
			{
				if ((this._SYM_KRAJU_KOR != value))
				{
					this.OnSYM_KRAJU_KORChanging(value);
					this.SendPropertyChanging();
					this._SYM_KRAJU_KOR = value;
					this.SendPropertyChanged("SYM_KRAJU_KOR");
					this.OnSYM_KRAJU_KORChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(20), matching KOD_POCZTOWY.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KOD_POCZTOWY_KOR", DbType="VarChar(20)")]
		public string KOD_POCZTOWY_KOR
		{
			get
			{
				return this._KOD_POCZTOWY_KOR;
			}
			set
			{
				if ((this._KOD_POCZTOWY_KOR != value))
				{
					this.OnKOD_POCZTOWY_KORChanging(value);
					this.SendPropertyChanging();
					this._KOD_POCZTOWY_KOR = value;
					this.SendPropertyChanged("KOD_POCZTOWY_KOR");
					this.OnKOD_POCZTOWY_KORChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(50), matching MIEJSCOWOSC.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MIEJSCOWOSC_KOR", DbType="VarChar(50)")]
		public string MIEJSCOWOSC_KOR
		{
			get
			{
				return this._MIEJSCOWOSC_KOR;
			}
			set
			{
				if ((this._MIEJSCOWOSC_KOR != value))
				{
					this.OnMIEJSCOWOSC_KORChanging(value);
					this.SendPropertyChanging();
					this._MIEJSCOWOSC_KOR = value;
					this.SendPropertyChanged("MIEJSCOWOSC_KOR");
					this.OnMIEJSCOWOSC_KORChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(50), matching ULICA_LOKAL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ULICA_LOKAL_KOR", DbType="VarChar(50)")]
		public string ULICA_LOKAL_KOR
		{
			get
			{
				return this._ULICA_LOKAL_KOR;
			}
			set
			{
				if ((this._ULICA_LOKAL_KOR != value))
				{
					this.OnULICA_LOKAL_KORChanging(value);
					this.SendPropertyChanging();
					this._ULICA_LOKAL_KOR = value;
					this.SendPropertyChanged("ULICA_LOKAL_KOR");
					this.OnULICA_LOKAL_KORChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(30), matching WOJEWODZTWO; this is the last of the _KOR fields.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WOJEWODZTWO_KOR", DbType="VarChar(30)")]
		public string WOJEWODZTWO_KOR
		{
			get
			{
				return this._WOJEWODZTWO_KOR;
			}
			set
			{
				if ((this._WOJEWODZTWO_KOR != value))
				{
					this.OnWOJEWODZTWO_KORChanging(value);
					this.SendPropertyChanging();
					this._WOJEWODZTWO_KOR = value;
					this.SendPropertyChanged("WOJEWODZTWO_KOR");
					this.OnWOJEWODZTWO_KORChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(20) text, so leading zeros survive; the setter does no checksum or format
		/// validation.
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
		/// VarChar(50) string, assigned separately from DOKUMENT_TOZSAMOSCI_NUMER and
		/// DOKUMENT_WYDANY_PRZEZ.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOKUMENT_TOZSAMOSCI_NAZWA", DbType="VarChar(50)")]
		public string DOKUMENT_TOZSAMOSCI_NAZWA
		{
			get
			{
				return this._DOKUMENT_TOZSAMOSCI_NAZWA;
			}
			set
			{
				if ((this._DOKUMENT_TOZSAMOSCI_NAZWA != value))
				{
					this.OnDOKUMENT_TOZSAMOSCI_NAZWAChanging(value);
					this.SendPropertyChanging();
					this._DOKUMENT_TOZSAMOSCI_NAZWA = value;
					this.SendPropertyChanged("DOKUMENT_TOZSAMOSCI_NAZWA");
					this.OnDOKUMENT_TOZSAMOSCI_NAZWAChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(30) text, so letters and digits mix freely and leading zeros stay.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOKUMENT_TOZSAMOSCI_NUMER", DbType="VarChar(30)")]
		public string DOKUMENT_TOZSAMOSCI_NUMER
		{
			get
			{
				return this._DOKUMENT_TOZSAMOSCI_NUMER;
			}
			set
			{
				if ((this._DOKUMENT_TOZSAMOSCI_NUMER != value))
				{
					this.OnDOKUMENT_TOZSAMOSCI_NUMERChanging(value);
					this.SendPropertyChanging();
					this._DOKUMENT_TOZSAMOSCI_NUMER = value;
					this.SendPropertyChanged("DOKUMENT_TOZSAMOSCI_NUMER");
					this.OnDOKUMENT_TOZSAMOSCI_NUMERChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(100), the longest of the three DOKUMENT_ string fields.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOKUMENT_WYDANY_PRZEZ", DbType="VarChar(100)")]
		public string DOKUMENT_WYDANY_PRZEZ
		{
			get
			{
				return this._DOKUMENT_WYDANY_PRZEZ;
			}
			set
			{
				if ((this._DOKUMENT_WYDANY_PRZEZ != value))
				{
					this.OnDOKUMENT_WYDANY_PRZEZChanging(value);
					this.SendPropertyChanging();
					this._DOKUMENT_WYDANY_PRZEZ = value;
					this.SendPropertyChanged("DOKUMENT_WYDANY_PRZEZ");
					this.OnDOKUMENT_WYDANY_PRZEZChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(70) text, unrelated in this class to the Int KOD_KONTRAHENTA.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RAKS_KOD_KONTRAHENTA", DbType="VarChar(70)")]
		public string RAKS_KOD_KONTRAHENTA
		{
			get
			{
				return this._RAKS_KOD_KONTRAHENTA;
			}
			set
			{
				if ((this._RAKS_KOD_KONTRAHENTA != value))
				{
					this.OnRAKS_KOD_KONTRAHENTAChanging(value);
					this.SendPropertyChanging();
					this._RAKS_KOD_KONTRAHENTA = value;
					this.SendPropertyChanged("RAKS_KOD_KONTRAHENTA");
					this.OnRAKS_KOD_KONTRAHENTAChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt, separate from ZABLOKOWANY; setting one raises events only for itself
		/// and never changes the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BLOKOWANIE", DbType="TinyInt")]
		public System.Nullable<byte> BLOKOWANIE
		{
			get
			{
				return this._BLOKOWANIE;
			}
			set
			{
				if ((this._BLOKOWANIE != value))
				{
					this.OnBLOKOWANIEChanging(value);
					this.SendPropertyChanging();
					this._BLOKOWANIE = value;
					this.SendPropertyChanged("BLOKOWANIE");
					this.OnBLOKOWANIEChanged();
				}
			}
		}
		
		/// <summary>
		/// Mixed-case nullable Decimal(18,0); the event literal keeps the exact casing
		/// "KP_ID_Zdarzenia".
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KP_ID_Zdarzenia", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> KP_ID_Zdarzenia
		{
			get
			{
				return this._KP_ID_Zdarzenia;
			}
			set
			{
				if ((this._KP_ID_Zdarzenia != value))
				{
					this.OnKP_ID_ZdarzeniaChanging(value);
					this.SendPropertyChanging();
					this._KP_ID_Zdarzenia = value;
					this.SendPropertyChanged("KP_ID_Zdarzenia");
					this.OnKP_ID_ZdarzeniaChanged();
				}
			}
		}
		
		/// <summary>
		/// Mixed-case nullable TinyInt; listeners receive the name "Incydentalny" with this casing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Incydentalny", DbType="TinyInt")]
		public System.Nullable<byte> Incydentalny
		{
			get
			{
				return this._Incydentalny;
			}
			set
			{
				if ((this._Incydentalny != value))
				{
					this.OnIncydentalnyChanging(value);
					this.SendPropertyChanging();
					this._Incydentalny = value;
					this.SendPropertyChanged("Incydentalny");
					this.OnIncydentalnyChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt stored independently of BLOKOWANIE.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZABLOKOWANY", DbType="TinyInt")]
		public System.Nullable<byte> ZABLOKOWANY
		{
			get
			{
				return this._ZABLOKOWANY;
			}
			set
			{
				if ((this._ZABLOKOWANY != value))
				{
					this.OnZABLOKOWANYChanging(value);
					this.SendPropertyChanging();
					this._ZABLOKOWANY = value;
					this.SendPropertyChanged("ZABLOKOWANY");
					this.OnZABLOKOWANYChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt with the shared change pattern.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AUTOFISKALIZACJA", DbType="TinyInt")]
		public System.Nullable<byte> AUTOFISKALIZACJA
		{
			get
			{
				return this._AUTOFISKALIZACJA;
			}
			set
			{
				if ((this._AUTOFISKALIZACJA != value))
				{
					this.OnAUTOFISKALIZACJAChanging(value);
					this.SendPropertyChanging();
					this._AUTOFISKALIZACJA = value;
					this.SendPropertyChanged("AUTOFISKALIZACJA");
					this.OnAUTOFISKALIZACJAChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt; null and 0 stay distinguishable.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZBIORCZE_PLATNOSCI", DbType="TinyInt")]
		public System.Nullable<byte> ZBIORCZE_PLATNOSCI
		{
			get
			{
				return this._ZBIORCZE_PLATNOSCI;
			}
			set
			{
				if ((this._ZBIORCZE_PLATNOSCI != value))
				{
					this.OnZBIORCZE_PLATNOSCIChanging(value);
					this.SendPropertyChanging();
					this._ZBIORCZE_PLATNOSCI = value;
					this.SendPropertyChanged("ZBIORCZE_PLATNOSCI");
					this.OnZBIORCZE_PLATNOSCIChanged();
				}
			}
		}
		
		/// <summary>
		/// Int mapped to int?; the class derives nothing between this and LOJAL_WARTOSC, so callers
		/// must keep them consistent themselves.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LOJAL_PKT", DbType="Int")]
		public System.Nullable<int> LOJAL_PKT
		{
			get
			{
				return this._LOJAL_PKT;
			}
			set
			{
				if ((this._LOJAL_PKT != value))
				{
					this.OnLOJAL_PKTChanging(value);
					this.SendPropertyChanging();
					this._LOJAL_PKT = value;
					this.SendPropertyChanged("LOJAL_PKT");
					this.OnLOJAL_PKTChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(14,4), the same precision as LIMIT_KUPIECKI: up to 10 digits before the point
		/// and 4 after.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LOJAL_WARTOSC", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> LOJAL_WARTOSC
		{
			get
			{
				return this._LOJAL_WARTOSC;
			}
			set
			{
				if ((this._LOJAL_WARTOSC != value))
				{
					this.OnLOJAL_WARTOSCChanging(value);
					this.SendPropertyChanging();
					this._LOJAL_WARTOSC = value;
					this.SendPropertyChanged("LOJAL_WARTOSC");
					this.OnLOJAL_WARTOSCChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt mapped to byte? with the same change pattern as the other flags.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MP", DbType="TinyInt")]
		public System.Nullable<byte> MP
		{
			get
			{
				return this._MP;
			}
			set
			{
				if ((this._MP != value))
				{
					this.OnMPChanging(value);
					this.SendPropertyChanging();
					this._MP = value;
					this.SendPropertyChanged("MP");
					this.OnMPChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt; assigning 0 to a field that holds null still counts as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PODLEGA_PROMOCJI", DbType="TinyInt")]
		public System.Nullable<byte> PODLEGA_PROMOCJI
		{
			get
			{
				return this._PODLEGA_PROMOCJI;
			}
			set
			{
				if ((this._PODLEGA_PROMOCJI != value))
				{
					this.OnPODLEGA_PROMOCJIChanging(value);
					this.SendPropertyChanging();
					this._PODLEGA_PROMOCJI = value;
					this.SendPropertyChanged("PODLEGA_PROMOCJI");
					this.OnPODLEGA_PROMOCJIChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt with no cross-field logic in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WEWNETRZNY", DbType="TinyInt")]
		public System.Nullable<byte> WEWNETRZNY
		{
			get
			{
				return this._WEWNETRZNY;
			}
			set
			{
				if ((this._WEWNETRZNY != value))
				{
					this.OnWEWNETRZNYChanging(value);
					this.SendPropertyChanging();
					this._WEWNETRZNY = value;
					this.SendPropertyChanged("WEWNETRZNY");
					this.OnWEWNETRZNYChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt stored independently of FORMA_PLATNOSCI.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OPERATOR_PLATNOSCI", DbType="TinyInt")]
		public System.Nullable<byte> OPERATOR_PLATNOSCI
		{
			get
			{
				return this._OPERATOR_PLATNOSCI;
			}
			set
			{
				if ((this._OPERATOR_PLATNOSCI != value))
				{
					this.OnOPERATOR_PLATNOSCIChanging(value);
					this.SendPropertyChanging();
					this._OPERATOR_PLATNOSCI = value;
					this.SendPropertyChanged("OPERATOR_PLATNOSCI");
					this.OnOPERATOR_PLATNOSCIChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt; like every nullable flag, it starts as null in a new object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZGODA_NA_FAKTURY_ELEKTRONICZNE", DbType="TinyInt")]
		public System.Nullable<byte> ZGODA_NA_FAKTURY_ELEKTRONICZNE
		{
			get
			{
				return this._ZGODA_NA_FAKTURY_ELEKTRONICZNE;
			}
			set
			{
				if ((this._ZGODA_NA_FAKTURY_ELEKTRONICZNE != value))
				{
					this.OnZGODA_NA_FAKTURY_ELEKTRONICZNEChanging(value);
					this.SendPropertyChanging();
					this._ZGODA_NA_FAKTURY_ELEKTRONICZNE = value;
					this.SendPropertyChanged("ZGODA_NA_FAKTURY_ELEKTRONICZNE");
					this.OnZGODA_NA_FAKTURY_ELEKTRONICZNEChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(18,0); the setter does not check that the number refers to an existing
		/// row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_FORMY_DOSTAWY_DOM", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_FORMY_DOSTAWY_DOM
		{
			get
			{
				return this._ID_FORMY_DOSTAWY_DOM;
			}
			set
			{
				if ((this._ID_FORMY_DOSTAWY_DOM != value))
				{
					this.OnID_FORMY_DOSTAWY_DOMChanging(value);
					this.SendPropertyChanging();
					this._ID_FORMY_DOSTAWY_DOM = value;
					this.SendPropertyChanged("ID_FORMY_DOSTAWY_DOM");
					this.OnID_FORMY_DOSTAWY_DOMChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(18,0) with the usual null and numeric equality rules.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_MIEJSCA_DOSTAWY_DOM", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_MIEJSCA_DOSTAWY_DOM
		{
			get
			{
				return this._ID_MIEJSCA_DOSTAWY_DOM;
			}
			set
			{
				if ((this._ID_MIEJSCA_DOSTAWY_DOM != value))
				{
					this.OnID_MIEJSCA_DOSTAWY_DOMChanging(value);
					this.SendPropertyChanging();
					this._ID_MIEJSCA_DOSTAWY_DOM = value;
					this.SendPropertyChanged("ID_MIEJSCA_DOSTAWY_DOM");
					this.OnID_MIEJSCA_DOSTAWY_DOMChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(18,0); 4m and 4.0m compare equal, so switching between them raises
		/// nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_ETYKIETY", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_ETYKIETY
		{
			get
			{
				return this._ID_ETYKIETY;
			}
			set
			{
				if ((this._ID_ETYKIETY != value))
				{
					this.OnID_ETYKIETYChanging(value);
					this.SendPropertyChanging();
					this._ID_ETYKIETY = value;
					this.SendPropertyChanged("ID_ETYKIETY");
					this.OnID_ETYKIETYChanged();
				}
			}
		}
		
		/// <summary>
		/// Declared NOT NULL with CanBeNull=false, yet the setter accepts null; assigning null over
		/// a stored string counts as a change and fires both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NR_AKCYZOWY", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
		public string NR_AKCYZOWY
		{
			get
			{
				return this._NR_AKCYZOWY;
			}
			set
			{
				if ((this._NR_AKCYZOWY != value))
				{
					this.OnNR_AKCYZOWYChanging(value);
					this.SendPropertyChanging();
					this._NR_AKCYZOWY = value;
					this.SendPropertyChanged("NR_AKCYZOWY");
					this.OnNR_AKCYZOWYChanged();
				}
			}
		}
		
		/// <summary>
		/// Non-nullable TinyInt mapped to plain byte, so no lifted comparison: assigning 0 to a new
		/// object finds the field already 0 and raises nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AKCYZA_ZWOLNIONY", DbType="TinyInt NOT NULL")]
		public byte AKCYZA_ZWOLNIONY
		{
			get
			{
				return this._AKCYZA_ZWOLNIONY;
			}
			set
			{
				if ((this._AKCYZA_ZWOLNIONY != value))
				{
					this.OnAKCYZA_ZWOLNIONYChanging(value);
					this.SendPropertyChanging();
					this._AKCYZA_ZWOLNIONY = value;
					this.SendPropertyChanged("AKCYZA_ZWOLNIONY");
					this.OnAKCYZA_ZWOLNIONYChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt, kept separately from PRG_LOJAL_KWOTA; the class enforces no link
		/// between them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRG_LOJAL", DbType="TinyInt")]
		public System.Nullable<byte> PRG_LOJAL
		{
			get
			{
				return this._PRG_LOJAL;
			}
			set
			{
				if ((this._PRG_LOJAL != value))
				{
					this.OnPRG_LOJALChanging(value);
					this.SendPropertyChanging();
					this._PRG_LOJAL = value;
					this.SendPropertyChanged("PRG_LOJAL");
					this.OnPRG_LOJALChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(16,2) allows up to 14 digits before the point and 2 after, so 99999999999999.99
		/// is the largest value; the setter does no rounding to two places.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRG_LOJAL_KWOTA", DbType="Decimal(16,2)")]
		public System.Nullable<decimal> PRG_LOJAL_KWOTA
		{
			get
			{
				return this._PRG_LOJAL_KWOTA;
			}
			set
			{
				if ((this._PRG_LOJAL_KWOTA != value))
				{
					this.OnPRG_LOJAL_KWOTAChanging(value);
					this.SendPropertyChanging();
					this._PRG_LOJAL_KWOTA = value;
					this.SendPropertyChanged("PRG_LOJAL_KWOTA");
					this.OnPRG_LOJAL_KWOTAChanged();
				}
			}
		}
		
		/// <summary>
		/// Int mapped to int?, the last mapped column; the class computes nothing into it, so it
		/// holds whatever was loaded or assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DNI_PO_TERMINIE", DbType="Int")]
		public System.Nullable<int> DNI_PO_TERMINIE
		{
			get
			{
				return this._DNI_PO_TERMINIE;
			}
			set
			{
				if ((this._DNI_PO_TERMINIE != value))
				{
					this.OnDNI_PO_TERMINIEChanging(value);
					this.SendPropertyChanging();
					this._DNI_PO_TERMINIE = value;
					this.SendPropertyChanged("DNI_PO_TERMINIE");
					this.OnDNI_PO_TERMINIEChanged();
				}
			}
		}
		
		/// <summary>
		/// Implementing INotifyPropertyChanging lets LINQ to SQL learn of edits through this event
		/// rather than keeping a copy of every loaded object; only setters raise it, never the
		/// loading of rows.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after each real write with the property's name, for data binding and other
		/// listeners.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Protected and virtual so a subclass can add behaviour; every setter calls it just before
		/// writing its field.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no subscribers the event field is null, and this check skips the call that
			// would otherwise throw.
			if ((this.PropertyChanging != null))
			{
				// Passes the one static argument object, so handlers cannot learn from it which
				// property is about to change.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called by every setter after the write; unlike the Changing side, it carries the
		/// property's name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new argument object is built for each call because the name differs per
				// property.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
