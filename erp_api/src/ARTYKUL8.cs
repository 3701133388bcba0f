#pragma warning disable 1591

namespace erp_api
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ARTYKUL")]
	public partial class ARTYKUL8 : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Every setter passes this same argument object, whichever property is changing, so a
		/// handler cannot tell from the arguments which member is about to change. It only learns
		/// that the entity is about to be modified. Because the field is static, all instances
		/// share it and no allocation happens per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field of the primary key column. It is a non-nullable decimal, so a new instance
		/// holds 0 here until the field is assigned or loaded.
		/// </summary>
		private decimal _ID_ARTYKULU;
		
		/// <summary>
		/// Nullable fields like this one map columns that allow NULL. A new instance leaves them
		/// null, and HasValue tells a database NULL apart from 0.
		/// </summary>
		private System.Nullable<decimal> _ID_MAGAZYNU;
		
		private System.Nullable<decimal> _ID_KATEGORII;
		
		private System.Nullable<decimal> _ID_CENY_DOM;
		
		private System.Nullable<decimal> _ID_JEDNOSTKI;
		
		private System.Nullable<decimal> _ID_JEDNOSTKI_ZAK;
		
		private System.Nullable<decimal> _ID_JEDNOSTKI_SPRZ;
		
		/// <summary>
		/// String fields start null on a new instance. The setters accept null and text of any
		/// length, so the column length limits are only applied when the row is written.
		/// </summary>
		private string _VAT_ZAKUPU;
		
		private string _VAT_SPRZEDAZY;
		
		private string _NAZWA;
		
		private string _NAZWA_ORYG;
		
		private string _NAZWA2;
		
		private System.Nullable<decimal> _STAN;
		
		private System.Nullable<decimal> _ILOSC_EDYTOWANA;
		
		private System.Nullable<decimal> _ZAMOWIONO;
		
		private System.Nullable<decimal> _DO_REZERWACJI;
		
		/// <summary>
		/// Unlike the neighbouring quantity fields this one is a plain decimal, matching a NOT NULL
		/// column. It can never hold NULL and starts at 0.
		/// </summary>
		private decimal _ZAREZERWOWANO;
		
		private System.Nullable<decimal> _OD_DOSTAWCOW;
		
		private System.Nullable<decimal> _DO_ODBIORCOW;
		
		private string _INDEKS_KATALOGOWY;
		
		private string _IND_KAT_TOWAR_ZAST;
		
		private string _INDEKS_HANDLOWY;
		
		private string _RODZAJ;
		
		private System.Nullable<int> _PLU;
		
		private string _SWWKU;
		
		private string _PKWIU;
		
		private string _KOD_KRESKOWY;
		
		private System.Nullable<decimal> _STAN_MINIMALNY;
		
		private System.Nullable<decimal> _STAN_MAKSYMALNY;
		
		private System.Nullable<byte> _CERTYFIKAT;
		
		private System.Nullable<int> _DATA_CERTYFIKATU;
		
		private string _NAZWA_CERTYFIKATU;
		
		private string _LOKALIZACJA;
		
		private System.Nullable<decimal> _CENA_ZAKUPU_BRUTTO;
		
		private System.Nullable<decimal> _CENA_ZAKUPU_NETTO;
		
		/// <summary>
		/// Plain int for a NOT NULL Int column. It starts at 0 on a new instance, and no setter
		/// here can store null in it.
		/// </summary>
		private int _DATA_ZM_CZ;
		
		private string _OPIS;
		
		private string _OSTRZEZENIE;
		
		private System.Nullable<byte> _POKAZUJ_OSTRZEZENIE;
		
		private System.Nullable<decimal> _SEMAFOR;
		
		private System.Nullable<byte> _FLAGA_STANU;
		
		private System.Nullable<decimal> _ID_ARTYKULU_PROD;
		
		private string _JEDNOSTKA_PROD;
		
		private System.Nullable<decimal> _PRZELICZNIK_PROD;
		
		private System.Nullable<decimal> _ILOSC_PROD;
		
		private string _UWAGI;
		
		private string _KRAJ_POCHODZENIA;
		
		private string _RODZAJ_TRANSAKCJI_HANDLOWEJ;
		
		private System.Nullable<decimal> _WAGA;
		
		private string _JED_WAGI;
		
		private System.Nullable<decimal> _WYMIAR_W;
		
		private System.Nullable<decimal> _WYMIAR_S;
		
		private System.Nullable<decimal> _WYMIAR_G;
		
		private string _JED_WYMIARU;
		
		private string _WYROZNIK;
		
		private System.Nullable<decimal> _C_ZAKUPU_NETTO_WAL;
		
		private System.Nullable<decimal> _C_ZAKUPU_BRUTTO_WAL;
		
		private string _SYM_WAL;
		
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
		
		/// <summary>
		/// Nullable Guid for a UniqueIdentifier column. Nothing in this class generates a value, so
		/// it stays null unless it is assigned or loaded.
		/// </summary>
		private System.Nullable<System.Guid> _GUID_ARTYKUL;
		
		private System.Nullable<byte> _PODLEGA_RABATOWANIU;
		
		private string _KOD_CN;
		
		private string _NAZWA_INTRASTAT;
		
		private System.Nullable<decimal> _ID_JEDNOSTKI_REF;
		
		private System.Nullable<int> _PROMOCJA_OD;
		
		private System.Nullable<int> _PROMOCJA_DO;
		
		private System.Nullable<decimal> _CENA_PROMOCJI_N;
		
		private System.Nullable<decimal> _CENA_PROMOCJI_B;
		
		private System.Nullable<decimal> _PROMOCJA_PROCENT;
		
		private System.Nullable<byte> _PROMOCJA_RABAT;
		
		private System.Nullable<byte> _ZABLOKOWANY;
		
		private string _WYLACZ_CENY_IND;
		
		private System.Nullable<byte> _AKT_CEN_PRZY_DOSTAWIE;
		
		private string _PRODUCENT;
		
		private System.Nullable<decimal> _ID_OPAKOWANIA_REF;
		
		private System.Nullable<decimal> _CENA_N_KGO;
		
		private System.Nullable<decimal> _CENA_B_KGO;
		
		private System.Nullable<byte> _JEST_ZDJECIE;
		
		/// <summary>
		/// Plain byte for a TinyInt NOT NULL column. It covers 0 to 255 and starts at 0.
		/// </summary>
		private byte _AKTYWNY_DLA_SYS_ZEW;
		
		private System.Nullable<decimal> _MIN_NARZUT;
		
		private System.Nullable<byte> _WYMUSZAJ_DOSTAWY;
		
		private System.Nullable<decimal> _ID_FPROM;
		
		private System.Nullable<byte> _MARZOWY;
		
		private System.Nullable<byte> _DOMYSLNY_VAT_ZA_GRANICA;
		
		private System.Nullable<byte> _DOSTEPNY_W_SKLEPIE_INTER;
		
		private string _ZASADA_ZDEJMOWANIA_ZE_STANU;
		
		private System.Nullable<decimal> _ID_ETYKIETY;
		
		private System.Nullable<byte> _AKCYZA;
		
		private string _AKCYZA_JM;
		
		private System.Nullable<decimal> _AKCYZA_PRZELICZNIK;
		
		private System.Nullable<decimal> _AKCYZA_STAWKA_ZA_JM;
		
		private System.Nullable<byte> _ODWROTNY;
		
		private System.Nullable<decimal> _ID_PRODUCENTA;
		
		private System.Nullable<decimal> _ID_DOSTAWCY_PREFEROWANEGO;
		
		private System.Nullable<byte> _DOSTEPNY_W_AUKCJACH;
		
		private string _NAZWA_CALA;
		
		private System.Nullable<decimal> _ID_KATEGORII_TREE;
		
		private System.Nullable<byte> _PRG_LOJAL;
		
		private System.Nullable<decimal> _PRG_ILOSC;
		
		private System.Nullable<decimal> _AKCYZA_PRZELICZNIK_JM_JA;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Called once at the end of construction. Like every partial method in this region, it does
    /// nothing unless another part of the partial class supplies a body, and calling it then has no
    /// effect. Partial methods return void, so no hook can hand a value back to the setter.
    /// </summary>
    partial void OnCreated();
    /// <summary>
    /// Receives the proposed key before the field changes. The old value can still be read through
    /// ID_ARTYKULU, so an implementation can compare the two. If it throws, the field keeps its
    /// value and neither event is raised.
    /// </summary>
    partial void OnID_ARTYKULUChanging(decimal value);
    /// <summary>
    /// Runs after the field holds the new value and PropertyChanged has been raised, so an
    /// implementation sees the final state.
    /// </summary>
    partial void OnID_ARTYKULUChanged();
    partial void OnID_MAGAZYNUChanging(System.Nullable<decimal> value);
    partial void OnID_MAGAZYNUChanged();
    partial void OnID_KATEGORIIChanging(System.Nullable<decimal> value);
    partial void OnID_KATEGORIIChanged();
    partial void OnID_CENY_DOMChanging(System.Nullable<decimal> value);
    partial void OnID_CENY_DOMChanged();
    partial void OnID_JEDNOSTKIChanging(System.Nullable<decimal> value);
    partial void OnID_JEDNOSTKIChanged();
    partial void OnID_JEDNOSTKI_ZAKChanging(System.Nullable<decimal> value);
    partial void OnID_JEDNOSTKI_ZAKChanged();
    partial void OnID_JEDNOSTKI_SPRZChanging(System.Nullable<decimal> value);
    partial void OnID_JEDNOSTKI_SPRZChanged();
    partial void OnVAT_ZAKUPUChanging(string value);
    partial void OnVAT_ZAKUPUChanged();
    partial void OnVAT_SPRZEDAZYChanging(string value);
    partial void OnVAT_SPRZEDAZYChanged();
    partial void OnNAZWAChanging(string value);
    partial void OnNAZWAChanged();
    partial void OnNAZWA_ORYGChanging(string value);
    partial void OnNAZWA_ORYGChanged();
    partial void OnNAZWA2Changing(string value);
    partial void OnNAZWA2Changed();
    partial void OnSTANChanging(System.Nullable<decimal> value);
    partial void OnSTANChanged();
    partial void OnILOSC_EDYTOWANAChanging(System.Nullable<decimal> value);
    partial void OnILOSC_EDYTOWANAChanged();
    partial void OnZAMOWIONOChanging(System.Nullable<decimal> value);
    partial void OnZAMOWIONOChanged();
    partial void OnDO_REZERWACJIChanging(System.Nullable<decimal> value);
    partial void OnDO_REZERWACJIChanged();
    /// <summary>
    /// Takes a plain decimal to match the non-nullable property, while nullable columns get
    /// Nullable parameters. If a column mapping changes type, the hook signatures must change with
    /// it.
    /// </summary>
    partial void OnZAREZERWOWANOChanging(decimal value);
    partial void OnZAREZERWOWANOChanged();
    partial void OnOD_DOSTAWCOWChanging(System.Nullable<decimal> value);
    partial void OnOD_DOSTAWCOWChanged();
    partial void OnDO_ODBIORCOWChanging(System.Nullable<decimal> value);
    partial void OnDO_ODBIORCOWChanged();
    partial void OnINDEKS_KATALOGOWYChanging(string value);
    partial void OnINDEKS_KATALOGOWYChanged();
    partial void OnIND_KAT_TOWAR_ZASTChanging(string value);
    partial void OnIND_KAT_TOWAR_ZASTChanged();
    partial void OnINDEKS_HANDLOWYChanging(string value);
    partial void OnINDEKS_HANDLOWYChanged();
    partial void OnRODZAJChanging(string value);
    partial void OnRODZAJChanged();
    partial void OnPLUChanging(System.Nullable<int> value);
    partial void OnPLUChanged();
    partial void OnSWWKUChanging(string value);
    partial void OnSWWKUChanged();
    partial void OnPKWIUChanging(string value);
    partial void OnPKWIUChanged();
    partial void OnKOD_KRESKOWYChanging(string value);
    partial void OnKOD_KRESKOWYChanged();
    partial void OnSTAN_MINIMALNYChanging(System.Nullable<decimal> value);
    partial void OnSTAN_MINIMALNYChanged();
    partial void OnSTAN_MAKSYMALNYChanging(System.Nullable<decimal> value);
    partial void OnSTAN_MAKSYMALNYChanged();
    partial void OnCERTYFIKATChanging(System.Nullable<byte> value);
    partial void OnCERTYFIKATChanged();
    partial void OnDATA_CERTYFIKATUChanging(System.Nullable<int> value);
    partial void OnDATA_CERTYFIKATUChanged();
    partial void OnNAZWA_CERTYFIKATUChanging(string value);
    partial void OnNAZWA_CERTYFIKATUChanged();
    partial void OnLOKALIZACJAChanging(string value);
    partial void OnLOKALIZACJAChanged();
    partial void OnCENA_ZAKUPU_BRUTTOChanging(System.Nullable<decimal> value);
    partial void OnCENA_ZAKUPU_BRUTTOChanged();
    partial void OnCENA_ZAKUPU_NETTOChanging(System.Nullable<decimal> value);
    partial void OnCENA_ZAKUPU_NETTOChanged();
    partial void OnDATA_ZM_CZChanging(int value);
    partial void OnDATA_ZM_CZChanged();
    partial void OnOPISChanging(string value);
    partial void OnOPISChanged();
    partial void OnOSTRZEZENIEChanging(string value);
    partial void OnOSTRZEZENIEChanged();
    partial void OnPOKAZUJ_OSTRZEZENIEChanging(System.Nullable<byte> value);
    partial void OnPOKAZUJ_OSTRZEZENIEChanged();
    partial void OnSEMAFORChanging(System.Nullable<decimal> value);
    partial void OnSEMAFORChanged();
    partial void OnFLAGA_STANUChanging(System.Nullable<byte> value);
    partial void OnFLAGA_STANUChanged();
    partial void OnID_ARTYKULU_PRODChanging(System.Nullable<decimal> value);
    partial void OnID_ARTYKULU_PRODChanged();
    partial void OnJEDNOSTKA_PRODChanging(string value);
    partial void OnJEDNOSTKA_PRODChanged();
    partial void OnPRZELICZNIK_PRODChanging(System.Nullable<decimal> value);
    partial void OnPRZELICZNIK_PRODChanged();
    partial void OnILOSC_PRODChanging(System.Nullable<decimal> value);
    partial void OnILOSC_PRODChanged();
    partial void OnUWAGIChanging(string value);
    partial void OnUWAGIChanged();
    partial void OnKRAJ_POCHODZENIAChanging(string value);
    partial void OnKRAJ_POCHODZENIAChanged();
    partial void OnRODZAJ_TRANSAKCJI_HANDLOWEJChanging(string value);
    partial void OnRODZAJ_TRANSAKCJI_HANDLOWEJChanged();
    partial void OnWAGAChanging(System.Nullable<decimal> value);
    partial void OnWAGAChanged();
    partial void OnJED_WAGIChanging(string value);
    partial void OnJED_WAGIChanged();
    partial void OnWYMIAR_WChanging(System.Nullable<decimal> value);
    partial void OnWYMIAR_WChanged();
    partial void OnWYMIAR_SChanging(System.Nullable<decimal> value);
    partial void OnWYMIAR_SChanged();
    partial void OnWYMIAR_GChanging(System.Nullable<decimal> value);
    partial void OnWYMIAR_GChanged();
    partial void OnJED_WYMIARUChanging(string value);
    partial void OnJED_WYMIARUChanged();
    partial void OnWYROZNIKChanging(string value);
    partial void OnWYROZNIKChanged();
    partial void OnC_ZAKUPU_NETTO_WALChanging(System.Nullable<decimal> value);
    partial void OnC_ZAKUPU_NETTO_WALChanged();
    partial void OnC_ZAKUPU_BRUTTO_WALChanging(System.Nullable<decimal> value);
    partial void OnC_ZAKUPU_BRUTTO_WALChanged();
    partial void OnSYM_WALChanging(string value);
    partial void OnSYM_WALChanged();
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
    partial void OnGUID_ARTYKULChanging(System.Nullable<System.Guid> value);
    partial void OnGUID_ARTYKULChanged();
    partial void OnPODLEGA_RABATOWANIUChanging(System.Nullable<byte> value);
    partial void OnPODLEGA_RABATOWANIUChanged();
    partial void OnKOD_CNChanging(string value);
    partial void OnKOD_CNChanged();
    partial void OnNAZWA_INTRASTATChanging(string value);
    partial void OnNAZWA_INTRASTATChanged();
    partial void OnID_JEDNOSTKI_REFChanging(System.Nullable<decimal> value);
    partial void OnID_JEDNOSTKI_REFChanged();
    partial void OnPROMOCJA_ODChanging(System.Nullable<int> value);
    partial void OnPROMOCJA_ODChanged();
    partial void OnPROMOCJA_DOChanging(System.Nullable<int> value);
    partial void OnPROMOCJA_DOChanged();
    partial void OnCENA_PROMOCJI_NChanging(System.Nullable<decimal> value);
    partial void OnCENA_PROMOCJI_NChanged();
    partial void OnCENA_PROMOCJI_BChanging(System.Nullable<decimal> value);
    partial void OnCENA_PROMOCJI_BChanged();
    partial void OnPROMOCJA_PROCENTChanging(System.Nullable<decimal> value);
    partial void OnPROMOCJA_PROCENTChanged();
    partial void OnPROMOCJA_RABATChanging(System.Nullable<byte> value);
    partial void OnPROMOCJA_RABATChanged();
    partial void OnZABLOKOWANYChanging(System.Nullable<byte> value);
    partial void OnZABLOKOWANYChanged();
    partial void OnWYLACZ_CENY_INDChanging(string value);
    partial void OnWYLACZ_CENY_INDChanged();
    partial void OnAKT_CEN_PRZY_DOSTAWIEChanging(System.Nullable<byte> value);
    partial void OnAKT_CEN_PRZY_DOSTAWIEChanged();
    partial void OnPRODUCENTChanging(string value);
    partial void OnPRODUCENTChanged();
    partial void OnID_OPAKOWANIA_REFChanging(System.Nullable<decimal> value);
    partial void OnID_OPAKOWANIA_REFChanged();
    partial void OnCENA_N_KGOChanging(System.Nullable<decimal> value);
    partial void OnCENA_N_KGOChanged();
    partial void OnCENA_B_KGOChanging(System.Nullable<decimal> value);
    partial void OnCENA_B_KGOChanged();
    partial void OnJEST_ZDJECIEChanging(System.Nullable<byte> value);
    partial void OnJEST_ZDJECIEChanged();
    /// <summary>
    /// Takes a byte rather than Nullable&lt;byte&gt;, following the NOT NULL TinyInt mapping of
    /// AKTYWNY_DLA_SYS_ZEW.
    /// </summary>
    partial void OnAKTYWNY_DLA_SYS_ZEWChanging(byte value);
    partial void OnAKTYWNY_DLA_SYS_ZEWChanged();
    partial void OnMIN_NARZUTChanging(System.Nullable<decimal> value);
    partial void OnMIN_NARZUTChanged();
    partial void OnWYMUSZAJ_DOSTAWYChanging(System.Nullable<byte> value);
    partial void OnWYMUSZAJ_DOSTAWYChanged();
    partial void OnID_FPROMChanging(System.Nullable<decimal> value);
    partial void OnID_FPROMChanged();
    partial void OnMARZOWYChanging(System.Nullable<byte> value);
    partial void OnMARZOWYChanged();
    partial void OnDOMYSLNY_VAT_ZA_GRANICAChanging(System.Nullable<byte> value);
    partial void OnDOMYSLNY_VAT_ZA_GRANICAChanged();
    partial void OnDOSTEPNY_W_SKLEPIE_INTERChanging(System.Nullable<byte> value);
    partial void OnDOSTEPNY_W_SKLEPIE_INTERChanged();
    partial void OnZASADA_ZDEJMOWANIA_ZE_STANUChanging(string value);
    partial void OnZASADA_ZDEJMOWANIA_ZE_STANUChanged();
    partial void OnID_ETYKIETYChanging(System.Nullable<decimal> value);
    partial void OnID_ETYKIETYChanged();
    partial void OnAKCYZAChanging(System.Nullable<byte> value);
    partial void OnAKCYZAChanged();
    partial void OnAKCYZA_JMChanging(string value);
    partial void OnAKCYZA_JMChanged();
    partial void OnAKCYZA_PRZELICZNIKChanging(System.Nullable<decimal> value);
    partial void OnAKCYZA_PRZELICZNIKChanged();
    partial void OnAKCYZA_STAWKA_ZA_JMChanging(System.Nullable<decimal> value);
    partial void OnAKCYZA_STAWKA_ZA_JMChanged();
    partial void OnODWROTNYChanging(System.Nullable<byte> value);
    partial void OnODWROTNYChanged();
    partial void OnID_PRODUCENTAChanging(System.Nullable<decimal> value);
    partial void OnID_PRODUCENTAChanged();
    partial void OnID_DOSTAWCY_PREFEROWANEGOChanging(System.Nullable<decimal> value);
    partial void OnID_DOSTAWCY_PREFEROWANEGOChanged();
    partial void OnDOSTEPNY_W_AUKCJACHChanging(System.Nullable<byte> value);
    partial void OnDOSTEPNY_W_AUKCJACHChanged();
    partial void OnNAZWA_CALAChanging(string value);
    partial void OnNAZWA_CALAChanged();
    partial void OnID_KATEGORII_TREEChanging(System.Nullable<decimal> value);
    partial void OnID_KATEGORII_TREEChanged();
    partial void OnPRG_LOJALChanging(System.Nullable<byte> value);
    partial void OnPRG_LOJALChanged();
    partial void OnPRG_ILOSCChanging(System.Nullable<decimal> value);
    partial void OnPRG_ILOSCChanged();
    partial void OnAKCYZA_PRZELICZNIK_JM_JAChanging(System.Nullable<decimal> value);
    partial void OnAKCYZA_PRZELICZNIK_JM_JAChanged();
    #endregion
		
		/// <summary>
		/// LINQ to SQL builds query results through this parameterless constructor and then fills
		/// the Storage fields directly. OnCreated therefore runs before any column value is
		/// present, and loading a row raises no property events and calls no per-property hooks.
		/// </summary>
		public ARTYKUL8()
		{
			// OnCreated is the only hook not tied to a property. It runs on every construction,
			// both for loaded rows and for new instances made by application code.
			OnCreated();
		}
		
		/// <summary>
		/// IsPrimaryKey makes this the identity LINQ to SQL uses to find the row in UPDATE and
		/// DELETE statements and to match instances in the DataContext identity cache.
		/// Decimal(18,0) holds whole numbers of up to 18 digits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_ARTYKULU", DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public decimal ID_ARTYKULU
		{
			// Every getter just returns its field. Reading a property never raises an event or
			// calls a hook.
			get
			{
				return this._ID_ARTYKULU;
			}
			set
			{
				// Decimal equality ignores trailing zeros. With 5.0 stored, assigning 5.00
				// compares equal, so nothing fires and the field keeps 5.0. Only a numerically
				// different value gets past this test.
				if ((this._ID_ARTYKULU != value))
				{
					// The hook runs before any event, so an exception thrown here leaves the
					// field, both events and any change tracker untouched.
					this.OnID_ARTYKULUChanging(value);
					// Raised before the assignment, so a listener such as a DataContext change
					// tracker can note the entity while the old values are still in place. A
					// listener that needs the original value would lose it if this came after the
					// assignment.
					this.SendPropertyChanging();
					// Only this line modifies the field. Everything else in the setter is
					// notification.
					this._ID_ARTYKULU = value;
					// The literal must match the property name exactly, because bindings and other
					// listeners compare it against property names. If the property is renamed and
					// this string is not, listeners wait for a name that is never sent.
					this.SendPropertyChanged("ID_ARTYKULU");
					// Last step of the sequence: the field and both events are already done when
					// this hook runs.
					this.OnID_ARTYKULUChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(18,0) column. NULL in the database maps to a null
		/// Nullable&lt;decimal&gt;, and the column stores whole numbers only.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_MAGAZYNU", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_MAGAZYNU
		{
			get
			{
				return this._ID_MAGAZYNU;
			}
			set
			{
				// This is a lifted comparison on Nullable<decimal>. Null against null counts as
				// equal and skips the body, while null against 0 counts as unequal. So clearing a
				// value to null, or setting 0 over null, both count as changes.
				if ((this._ID_MAGAZYNU != value))
				{
					this.OnID_MAGAZYNUChanging(value);
					this.SendPropertyChanging();
					this._ID_MAGAZYNU = value;
					this.SendPropertyChanged("ID_MAGAZYNU");
					this.OnID_MAGAZYNUChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored exactly as given. The setter checks nothing beyond equality with the current
		/// value, so the sign, the size and any fractional digits are left to the Decimal(18,0)
		/// column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_KATEGORII", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_KATEGORII
		{
			get
			{
				return this._ID_KATEGORII;
			}
			set
			{
				if ((this._ID_KATEGORII != value))
				{
					this.OnID_KATEGORIIChanging(value);
					this.SendPropertyChanging();
					this._ID_KATEGORII = value;
					this.SendPropertyChanged("ID_KATEGORII");
					this.OnID_KATEGORIIChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(18,0), handled like ID_MAGAZYNU. A change calls OnID_CENY_DOMChanging,
		/// raises both events with the name ID_CENY_DOM on the changed one, then calls
		/// OnID_CENY_DOMChanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_CENY_DOM", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_CENY_DOM
		{
			get
			{
				return this._ID_CENY_DOM;
			}
			set
			{
				if ((this._ID_CENY_DOM != value))
				{
					this.OnID_CENY_DOMChanging(value);
					this.SendPropertyChanging();
					this._ID_CENY_DOM = value;
					this.SendPropertyChanged("ID_CENY_DOM");
					this.OnID_CENY_DOMChanged();
				}
			}
		}
		
		/// <summary>
		/// ID_JEDNOSTKI, ID_JEDNOSTKI_ZAK and ID_JEDNOSTKI_SPRZ are three separate columns. Setting
		/// one never touches the others, and each raises PropertyChanged with its own name only.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_JEDNOSTKI", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_JEDNOSTKI
		{
			get
			{
				return this._ID_JEDNOSTKI;
			}
			set
			{
				if ((this._ID_JEDNOSTKI != value))
				{
					this.OnID_JEDNOSTKIChanging(value);
					this.SendPropertyChanging();
					this._ID_JEDNOSTKI = value;
					this.SendPropertyChanged("ID_JEDNOSTKI");
					this.OnID_JEDNOSTKIChanged();
				}
			}
		}
		
		/// <summary>
		/// Independent of ID_JEDNOSTKI. It can hold the same number or a different one, and the
		/// setter does not compare the two.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_JEDNOSTKI_ZAK", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_JEDNOSTKI_ZAK
		{
			get
			{
				return this._ID_JEDNOSTKI_ZAK;
			}
			set
			{
				if ((this._ID_JEDNOSTKI_ZAK != value))
				{
					this.OnID_JEDNOSTKI_ZAKChanging(value);
					this.SendPropertyChanging();
					this._ID_JEDNOSTKI_ZAK = value;
					this.SendPropertyChanged("ID_JEDNOSTKI_ZAK");
					this.OnID_JEDNOSTKI_ZAKChanged();
				}
			}
		}
		
		/// <summary>
		/// Same nullable Decimal(18,0) mapping. A listener watching ID_JEDNOSTKI gets no
		/// notification when this one changes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_JEDNOSTKI_SPRZ", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_JEDNOSTKI_SPRZ
		{
			get
			{
				return this._ID_JEDNOSTKI_SPRZ;
			}
			set
			{
				if ((this._ID_JEDNOSTKI_SPRZ != value))
				{
					this.OnID_JEDNOSTKI_SPRZChanging(value);
					this.SendPropertyChanging();
					this._ID_JEDNOSTKI_SPRZ = value;
					this.SendPropertyChanged("ID_JEDNOSTKI_SPRZ");
					this.OnID_JEDNOSTKI_SPRZChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(3) is fixed length, so SQL Server pads shorter values with spaces. A stored "A"
		/// comes back as "A" followed by two spaces, and assigning "A" afterwards counts as a
		/// change here, even though the database would compare the two as equal.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VAT_ZAKUPU", DbType="Char(3)")]
		public string VAT_ZAKUPU
		{
			get
			{
				return this._VAT_ZAKUPU;
			}
			set
			{
				// String != compares content ordinally and case-sensitively, so "a" and "A"
				// differ. A different string object with the same characters compares equal and
				// fires nothing. Null and "" compare unequal.
				if ((this._VAT_ZAKUPU != value))
				{
					this.OnVAT_ZAKUPUChanging(value);
					this.SendPropertyChanging();
					this._VAT_ZAKUPU = value;
					this.SendPropertyChanged("VAT_ZAKUPU");
					this.OnVAT_ZAKUPUChanged();
				}
			}
		}
		
		/// <summary>
		/// The same Char(3) padding applies here. This column is independent of VAT_ZAKUPU, and
		/// neither setter updates the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VAT_SPRZEDAZY", DbType="Char(3)")]
		public string VAT_SPRZEDAZY
		{
			get
			{
				return this._VAT_SPRZEDAZY;
			}
			set
			{
				if ((this._VAT_SPRZEDAZY != value))
				{
					this.OnVAT_SPRZEDAZYChanging(value);
					this.SendPropertyChanging();
					this._VAT_SPRZEDAZY = value;
					this.SendPropertyChanged("VAT_SPRZEDAZY");
					this.OnVAT_SPRZEDAZYChanged();
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false and NOT NULL mean the database rejects NULL here. Neither the
		/// constructor nor the setter supplies a value, so inserting a new instance depends on the
		/// caller assigning one. The column holds at most 40 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAZWA", DbType="VarChar(40) NOT NULL", CanBeNull=false)]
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
		/// Nullable VarChar(100), so it holds more than NAZWA. It is never filled from NAZWA or
		/// copied into it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAZWA_ORYG", DbType="VarChar(100)")]
		public string NAZWA_ORYG
		{
			get
			{
				return this._NAZWA_ORYG;
			}
			set
			{
				if ((this._NAZWA_ORYG != value))
				{
					this.OnNAZWA_ORYGChanging(value);
					this.SendPropertyChanging();
					this._NAZWA_ORYG = value;
					this.SendPropertyChanged("NAZWA_ORYG");
					this.OnNAZWA_ORYGChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(40), the same length as NAZWA. The two are assigned separately.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAZWA2", DbType="VarChar(40)")]
		public string NAZWA2
		{
			get
			{
				return this._NAZWA2;
			}
			set
			{
				if ((this._NAZWA2 != value))
				{
					this.OnNAZWA2Changing(value);
					this.SendPropertyChanging();
					this._NAZWA2 = value;
					this.SendPropertyChanged("NAZWA2");
					this.OnNAZWA2Changed();
				}
			}
		}
		
		/// <summary>
		/// Decimal(16,6) allows 10 integer digits and 6 decimal places, so 1234567890.123456 fits
		/// and 12345678901 does not. A C# decimal can hold more, and this setter does not check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STAN", DbType="Decimal(16,6)")]
		public System.Nullable<decimal> STAN
		{
			get
			{
				return this._STAN;
			}
			set
			{
				if ((this._STAN != value))
				{
					this.OnSTANChanging(value);
					this.SendPropertyChanging();
					this._STAN = value;
					this.SendPropertyChanged("STAN");
					this.OnSTANChanged();
				}
			}
		}
		
		/// <summary>
		/// Shares the Decimal(16,6) limits of STAN. No property here derives one quantity from
		/// another, so each column only changes when it is assigned itself.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ILOSC_EDYTOWANA", DbType="Decimal(16,6)")]
		public System.Nullable<decimal> ILOSC_EDYTOWANA
		{
			get
			{
				return this._ILOSC_EDYTOWANA;
			}
			set
			{
				if ((this._ILOSC_EDYTOWANA != value))
				{
					this.OnILOSC_EDYTOWANAChanging(value);
					this.SendPropertyChanging();
					this._ILOSC_EDYTOWANA = value;
					this.SendPropertyChanged("ILOSC_EDYTOWANA");
					this.OnILOSC_EDYTOWANAChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(16,6), assigned on its own. A change here raises PropertyChanged only
		/// with the name ZAMOWIONO.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZAMOWIONO", DbType="Decimal(16,6)")]
		public System.Nullable<decimal> ZAMOWIONO
		{
			get
			{
				return this._ZAMOWIONO;
			}
			set
			{
				if ((this._ZAMOWIONO != value))
				{
					this.OnZAMOWIONOChanging(value);
					this.SendPropertyChanging();
					this._ZAMOWIONO = value;
					this.SendPropertyChanged("ZAMOWIONO");
					this.OnZAMOWIONOChanged();
				}
			}
		}
		
		/// <summary>
		/// Same Decimal(16,6) mapping, with null allowed, unlike ZAREZERWOWANO below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DO_REZERWACJI", DbType="Decimal(16,6)")]
		public System.Nullable<decimal> DO_REZERWACJI
		{
			get
			{
				return this._DO_REZERWACJI;
			}
			set
			{
				if ((this._DO_REZERWACJI != value))
				{
					this.OnDO_REZERWACJIChanging(value);
					this.SendPropertyChanging();
					this._DO_REZERWACJI = value;
					this.SendPropertyChanged("DO_REZERWACJI");
					this.OnDO_REZERWACJIChanged();
				}
			}
		}
		
		/// <summary>
		/// A NOT NULL column mapped to a plain decimal. Unlike its neighbours it can never be null,
		/// and a new instance holds 0 until it is assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZAREZERWOWANO", DbType="Decimal(16,6) NOT NULL")]
		public decimal ZAREZERWOWANO
		{
			get
			{
				return this._ZAREZERWOWANO;
			}
			set
			{
				// Plain decimal comparison with no null case. Assigning 0 over 0 skips the body,
				// and so does assigning 1.50 over 1.5, because decimal equality ignores scale.
				if ((this._ZAREZERWOWANO != value))
				{
					this.OnZAREZERWOWANOChanging(value);
					this.SendPropertyChanging();
					this._ZAREZERWOWANO = value;
					this.SendPropertyChanged("ZAREZERWOWANO");
					this.OnZAREZERWOWANOChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(16,6). The setter does not relate it to DO_ODBIORCOW or any other
		/// quantity.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OD_DOSTAWCOW", DbType="Decimal(16,6)")]
		public System.Nullable<decimal> OD_DOSTAWCOW
		{
			get
			{
				return this._OD_DOSTAWCOW;
			}
			set
			{
				if ((this._OD_DOSTAWCOW != value))
				{
					this.OnOD_DOSTAWCOWChanging(value);
					this.SendPropertyChanging();
					this._OD_DOSTAWCOW = value;
					this.SendPropertyChanged("OD_DOSTAWCOW");
					this.OnOD_DOSTAWCOWChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(16,6), notified under its own name only.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DO_ODBIORCOW", DbType="Decimal(16,6)")]
		public System.Nullable<decimal> DO_ODBIORCOW
		{
			get
			{
				return this._DO_ODBIORCOW;
			}
			set
			{
				if ((this._DO_ODBIORCOW != value))
				{
					this.OnDO_ODBIORCOWChanging(value);
					this.SendPropertyChanging();
					this._DO_ODBIORCOW = value;
					this.SendPropertyChanged("DO_ODBIORCOW");
					this.OnDO_ODBIORCOWChanged();
				}
			}
		}
		
		/// <summary>
		/// A NOT NULL VarChar(20) with CanBeNull=false, like NAZWA. A new instance holds null here
		/// too, so an insert depends on the caller setting it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INDEKS_KATALOGOWY", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string INDEKS_KATALOGOWY
		{
			get
			{
				return this._INDEKS_KATALOGOWY;
			}
			set
			{
				if ((this._INDEKS_KATALOGOWY != value))
				{
					this.OnINDEKS_KATALOGOWYChanging(value);
					this.SendPropertyChanging();
					this._INDEKS_KATALOGOWY = value;
					this.SendPropertyChanged("INDEKS_KATALOGOWY");
					this.OnINDEKS_KATALOGOWYChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(20), the same length as INDEKS_KATALOGOWY. The value is stored as text,
		/// and the setter does not check it against that column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IND_KAT_TOWAR_ZAST", DbType="VarChar(20)")]
		public string IND_KAT_TOWAR_ZAST
		{
			get
			{
				return this._IND_KAT_TOWAR_ZAST;
			}
			set
			{
				if ((this._IND_KAT_TOWAR_ZAST != value))
				{
					this.OnIND_KAT_TOWAR_ZASTChanging(value);
					this.SendPropertyChanging();
					this._IND_KAT_TOWAR_ZAST = value;
					this.SendPropertyChanged("IND_KAT_TOWAR_ZAST");
					this.OnIND_KAT_TOWAR_ZASTChanged();
				}
			}
		}
		
		/// <summary>
		/// Another NOT NULL VarChar(20). Setting INDEKS_KATALOGOWY does not fill it, so each must
		/// be assigned separately before an insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_INDEKS_HANDLOWY", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string INDEKS_HANDLOWY
		{
			get
			{
				return this._INDEKS_HANDLOWY;
			}
			set
			{
				if ((this._INDEKS_HANDLOWY != value))
				{
					this.OnINDEKS_HANDLOWYChanging(value);
					this.SendPropertyChanging();
					this._INDEKS_HANDLOWY = value;
					this.SendPropertyChanged("INDEKS_HANDLOWY");
					this.OnINDEKS_HANDLOWYChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(10). Whatever text is assigned is kept, and no set of allowed values is
		/// checked here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RODZAJ", DbType="VarChar(10)")]
		public string RODZAJ
		{
			get
			{
				return this._RODZAJ;
			}
			set
			{
				if ((this._RODZAJ != value))
				{
					this.OnRODZAJChanging(value);
					this.SendPropertyChanging();
					this._RODZAJ = value;
					this.SendPropertyChanged("RODZAJ");
					this.OnRODZAJChanged();
				}
			}
		}
		
		/// <summary>
		/// Int column mapped to Nullable&lt;int&gt;, so the value is null or lies between
		/// -2,147,483,648 and 2,147,483,647. The C# type already enforces that range before the
		/// column sees it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PLU", DbType="Int")]
		public System.Nullable<int> PLU
		{
			get
			{
				return this._PLU;
			}
			set
			{
				// Lifted int comparison: null to 0 counts as a change, and 7 to 7 does not.
				if ((this._PLU != value))
				{
					this.OnPLUChanging(value);
					this.SendPropertyChanging();
					this._PLU = value;
					this.SendPropertyChanged("PLU");
					this.OnPLUChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(10), stored as text.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SWWKU", DbType="VarChar(10)")]
		public string SWWKU
		{
			get
			{
				return this._SWWKU;
			}
			set
			{
				if ((this._SWWKU != value))
				{
					this.OnSWWKUChanging(value);
					this.SendPropertyChanging();
					this._SWWKU = value;
					this.SendPropertyChanged("SWWKU");
					this.OnSWWKUChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(14). Being text, "012" and "12" are different values, both here and in
		/// the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PKWIU", DbType="VarChar(14)")]
		public string PKWIU
		{
			get
			{
				return this._PKWIU;
			}
			set
			{
				if ((this._PKWIU != value))
				{
					this.OnPKWIUChanging(value);
					this.SendPropertyChanging();
					this._PKWIU = value;
					this.SendPropertyChanged("PKWIU");
					this.OnPKWIUChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(20), kept as text, so leading zeros in an assigned string are
		/// preserved.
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
		/// Nullable Decimal(16,6). The setter does not relate it to STAN_MAKSYMALNY or STAN,
		/// because each property is checked only against its own field.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STAN_MINIMALNY", DbType="Decimal(16,6)")]
		public System.Nullable<decimal> STAN_MINIMALNY
		{
			get
			{
				return this._STAN_MINIMALNY;
			}
			set
			{
				if ((this._STAN_MINIMALNY != value))
				{
					this.OnSTAN_MINIMALNYChanging(value);
					this.SendPropertyChanging();
					this._STAN_MINIMALNY = value;
					this.SendPropertyChanged("STAN_MINIMALNY");
					this.OnSTAN_MINIMALNYChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(16,6), assigned independently of STAN_MINIMALNY. Any pair of values is
		/// accepted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STAN_MAKSYMALNY", DbType="Decimal(16,6)")]
		public System.Nullable<decimal> STAN_MAKSYMALNY
		{
			get
			{
				return this._STAN_MAKSYMALNY;
			}
			set
			{
				if ((this._STAN_MAKSYMALNY != value))
				{
					this.OnSTAN_MAKSYMALNYChanging(value);
					this.SendPropertyChanging();
					this._STAN_MAKSYMALNY = value;
					this.SendPropertyChanged("STAN_MAKSYMALNY");
					this.OnSTAN_MAKSYMALNYChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt maps to Nullable&lt;byte&gt;, 0 to 255. A caller that converts an int with an
		/// unchecked cast wraps around: (byte)300 is 44.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CERTYFIKAT", DbType="TinyInt")]
		public System.Nullable<byte> CERTYFIKAT
		{
			get
			{
				return this._CERTYFIKAT;
			}
			set
			{
				if ((this._CERTYFIKAT != value))
				{
					this.OnCERTYFIKATChanging(value);
					this.SendPropertyChanging();
					this._CERTYFIKAT = value;
					this.SendPropertyChanged("CERTYFIKAT");
					this.OnCERTYFIKATChanged();
				}
			}
		}
		
		/// <summary>
		/// A plain Int column. The property gives the number no interpretation, and no date type is
		/// involved in the mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DATA_CERTYFIKATU", DbType="Int")]
		public System.Nullable<int> DATA_CERTYFIKATU
		{
			get
			{
				return this._DATA_CERTYFIKATU;
			}
			set
			{
				if ((this._DATA_CERTYFIKATU != value))
				{
					this.OnDATA_CERTYFIKATUChanging(value);
					this.SendPropertyChanging();
					this._DATA_CERTYFIKATU = value;
					this.SendPropertyChanged("DATA_CERTYFIKATU");
					this.OnDATA_CERTYFIKATUChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(50), stored as text.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAZWA_CERTYFIKATU", DbType="VarChar(50)")]
		public string NAZWA_CERTYFIKATU
		{
			get
			{
				return this._NAZWA_CERTYFIKATU;
			}
			set
			{
				if ((this._NAZWA_CERTYFIKATU != value))
				{
					this.OnNAZWA_CERTYFIKATUChanging(value);
					this.SendPropertyChanging();
					this._NAZWA_CERTYFIKATU = value;
					this.SendPropertyChanged("NAZWA_CERTYFIKATU");
					this.OnNAZWA_CERTYFIKATUChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(30), stored as text.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LOKALIZACJA", DbType="VarChar(30)")]
		public string LOKALIZACJA
		{
			get
			{
				return this._LOKALIZACJA;
			}
			set
			{
				if ((this._LOKALIZACJA != value))
				{
					this.OnLOKALIZACJAChanging(value);
					this.SendPropertyChanging();
					this._LOKALIZACJA = value;
					this.SendPropertyChanged("LOKALIZACJA");
					this.OnLOKALIZACJAChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(14,4) allows 10 integer digits and 4 decimal places, so 12.34567, with five
		/// decimals, has more precision than the column keeps. Setting this property does not
		/// change CENA_ZAKUPU_NETTO.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CENA_ZAKUPU_BRUTTO", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> CENA_ZAKUPU_BRUTTO
		{
			get
			{
				return this._CENA_ZAKUPU_BRUTTO;
			}
			set
			{
				if ((this._CENA_ZAKUPU_BRUTTO != value))
				{
					this.OnCENA_ZAKUPU_BRUTTOChanging(value);
					this.SendPropertyChanging();
					this._CENA_ZAKUPU_BRUTTO = value;
					this.SendPropertyChanged("CENA_ZAKUPU_BRUTTO");
					this.OnCENA_ZAKUPU_BRUTTOChanged();
				}
			}
		}
		
		/// <summary>
		/// Set independently of CENA_ZAKUPU_BRUTTO. No setter here recomputes one from the other,
		/// so a caller that changes one leaves the other as it was.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CENA_ZAKUPU_NETTO", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> CENA_ZAKUPU_NETTO
		{
			get
			{
				return this._CENA_ZAKUPU_NETTO;
			}
			set
			{
				if ((this._CENA_ZAKUPU_NETTO != value))
				{
					this.OnCENA_ZAKUPU_NETTOChanging(value);
					this.SendPropertyChanging();
					this._CENA_ZAKUPU_NETTO = value;
					this.SendPropertyChanged("CENA_ZAKUPU_NETTO");
					this.OnCENA_ZAKUPU_NETTOChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL Int mapped to a plain int, so it can never be null and is 0 on a new instance.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DATA_ZM_CZ", DbType="Int NOT NULL")]
		public int DATA_ZM_CZ
		{
			get
			{
				return this._DATA_ZM_CZ;
			}
			set
			{
				if ((this._DATA_ZM_CZ != value))
				{
					this.OnDATA_ZM_CZChanging(value);
					this.SendPropertyChanging();
					this._DATA_ZM_CZ = value;
					this.SendPropertyChanged("DATA_ZM_CZ");
					this.OnDATA_ZM_CZChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(1000), the widest text column in this mapping together with UWAGI.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OPIS", DbType="VarChar(1000)")]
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
					this.OnOPISChanging(value);
					this.SendPropertyChanging();
					this._OPIS = value;
					this.SendPropertyChanged("OPIS");
					this.OnOPISChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(500). Its content is independent of POKAZUJ_OSTRZEZENIE, which is a
		/// separate column.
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
		/// Nullable TinyInt. Setting OSTRZEZENIE does not change it, and setting this does not
		/// change OSTRZEZENIE.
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
		/// Mapped as an ordinary column. No member of this class sets IsVersion or UpdateCheck, so
		/// LINQ to SQL falls back to its default optimistic check over the columns it loaded. An
		/// update then fails with a change conflict if one of those columns changed in the database
		/// since the entity was read.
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
		/// Nullable TinyInt, 0 to 255 or null.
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
		/// A plain nullable number. No association attribute links it to ID_ARTYKULU or to another
		/// entity, so loading it loads nothing else.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_ARTYKULU_PROD", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_ARTYKULU_PROD
		{
			get
			{
				return this._ID_ARTYKULU_PROD;
			}
			set
			{
				if ((this._ID_ARTYKULU_PROD != value))
				{
					this.OnID_ARTYKULU_PRODChanging(value);
					this.SendPropertyChanging();
					this._ID_ARTYKULU_PROD = value;
					this.SendPropertyChanged("ID_ARTYKULU_PROD");
					this.OnID_ARTYKULU_PRODChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(10), stored as text.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JEDNOSTKA_PROD", DbType="VarChar(10)")]
		public string JEDNOSTKA_PROD
		{
			get
			{
				return this._JEDNOSTKA_PROD;
			}
			set
			{
				if ((this._JEDNOSTKA_PROD != value))
				{
					this.OnJEDNOSTKA_PRODChanging(value);
					this.SendPropertyChanging();
					this._JEDNOSTKA_PROD = value;
					this.SendPropertyChanged("JEDNOSTKA_PROD");
					this.OnJEDNOSTKA_PRODChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(16,6). Nothing in this class combines it with ILOSC_PROD or any other
		/// property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRZELICZNIK_PROD", DbType="Decimal(16,6)")]
		public System.Nullable<decimal> PRZELICZNIK_PROD
		{
			get
			{
				return this._PRZELICZNIK_PROD;
			}
			set
			{
				if ((this._PRZELICZNIK_PROD != value))
				{
					this.OnPRZELICZNIK_PRODChanging(value);
					this.SendPropertyChanging();
					this._PRZELICZNIK_PROD = value;
					this.SendPropertyChanged("PRZELICZNIK_PROD");
					this.OnPRZELICZNIK_PRODChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(16,6), assigned on its own, with 10 integer and 6 fractional digits
		/// available.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ILOSC_PROD", DbType="Decimal(16,6)")]
		public System.Nullable<decimal> ILOSC_PROD
		{
			get
			{
				return this._ILOSC_PROD;
			}
			set
			{
				if ((this._ILOSC_PROD != value))
				{
					this.OnILOSC_PRODChanging(value);
					this.SendPropertyChanging();
					this._ILOSC_PROD = value;
					this.SendPropertyChanged("ILOSC_PROD");
					this.OnILOSC_PRODChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(1000). Its setter compares the whole string, so a long value is scanned
		/// in full on every assignment.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UWAGI", DbType="VarChar(1000)")]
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
		/// VarChar(3), not Char(3), so unlike VAT_ZAKUPU the stored text is not padded, and "PL"
		/// comes back as "PL".
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KRAJ_POCHODZENIA", DbType="VarChar(3)")]
		public string KRAJ_POCHODZENIA
		{
			get
			{
				return this._KRAJ_POCHODZENIA;
			}
			set
			{
				if ((this._KRAJ_POCHODZENIA != value))
				{
					this.OnKRAJ_POCHODZENIAChanging(value);
					this.SendPropertyChanging();
					this._KRAJ_POCHODZENIA = value;
					this.SendPropertyChanged("KRAJ_POCHODZENIA");
					this.OnKRAJ_POCHODZENIAChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(255), stored as text.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RODZAJ_TRANSAKCJI_HANDLOWEJ", DbType="VarChar(255)")]
		public string RODZAJ_TRANSAKCJI_HANDLOWEJ
		{
			get
			{
				return this._RODZAJ_TRANSAKCJI_HANDLOWEJ;
			}
			set
			{
				if ((this._RODZAJ_TRANSAKCJI_HANDLOWEJ != value))
				{
					this.OnRODZAJ_TRANSAKCJI_HANDLOWEJChanging(value);
					this.SendPropertyChanging();
					this._RODZAJ_TRANSAKCJI_HANDLOWEJ = value;
					this.SendPropertyChanged("RODZAJ_TRANSAKCJI_HANDLOWEJ");
					this.OnRODZAJ_TRANSAKCJI_HANDLOWEJChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(20,3) allows 17 integer digits and 3 decimal places, so 1.2345 has one more
		/// decimal than the column keeps.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WAGA", DbType="Decimal(20,3)")]
		public System.Nullable<decimal> WAGA
		{
			get
			{
				return this._WAGA;
			}
			set
			{
				if ((this._WAGA != value))
				{
					this.OnWAGAChanging(value);
					this.SendPropertyChanging();
					this._WAGA = value;
					this.SendPropertyChanged("WAGA");
					this.OnWAGAChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(10). The setter does not tie it to WAGA.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JED_WAGI", DbType="VarChar(10)")]
		public string JED_WAGI
		{
			get
			{
				return this._JED_WAGI;
			}
			set
			{
				if ((this._JED_WAGI != value))
				{
					this.OnJED_WAGIChanging(value);
					this.SendPropertyChanging();
					this._JED_WAGI = value;
					this.SendPropertyChanged("JED_WAGI");
					this.OnJED_WAGIChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(20,3), like WAGA. WYMIAR_W, WYMIAR_S and WYMIAR_G are set and notified
		/// separately.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WYMIAR_W", DbType="Decimal(20,3)")]
		public System.Nullable<decimal> WYMIAR_W
		{
			get
			{
				return this._WYMIAR_W;
			}
			set
			{
				if ((this._WYMIAR_W != value))
				{
					this.OnWYMIAR_WChanging(value);
					this.SendPropertyChanging();
					this._WYMIAR_W = value;
					this.SendPropertyChanged("WYMIAR_W");
					this.OnWYMIAR_WChanged();
				}
			}
		}
		
		/// <summary>
		/// Independent of WYMIAR_W and WYMIAR_G. A change raises PropertyChanged with WYMIAR_S
		/// only.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WYMIAR_S", DbType="Decimal(20,3)")]
		public System.Nullable<decimal> WYMIAR_S
		{
			get
			{
				return this._WYMIAR_S;
			}
			set
			{
				if ((this._WYMIAR_S != value))
				{
					this.OnWYMIAR_SChanging(value);
					this.SendPropertyChanging();
					this._WYMIAR_S = value;
					this.SendPropertyChanged("WYMIAR_S");
					this.OnWYMIAR_SChanged();
				}
			}
		}
		
		/// <summary>
		/// Same Decimal(20,3) mapping, assigned on its own.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WYMIAR_G", DbType="Decimal(20,3)")]
		public System.Nullable<decimal> WYMIAR_G
		{
			get
			{
				return this._WYMIAR_G;
			}
			set
			{
				if ((this._WYMIAR_G != value))
				{
					this.OnWYMIAR_GChanging(value);
					this.SendPropertyChanging();
					this._WYMIAR_G = value;
					this.SendPropertyChanged("WYMIAR_G");
					this.OnWYMIAR_GChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(10), separate from JED_WAGI.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JED_WYMIARU", DbType="VarChar(10)")]
		public string JED_WYMIARU
		{
			get
			{
				return this._JED_WYMIARU;
			}
			set
			{
				if ((this._JED_WYMIARU != value))
				{
					this.OnJED_WYMIARUChanging(value);
					this.SendPropertyChanging();
					this._JED_WYMIARU = value;
					this.SendPropertyChanged("JED_WYMIARU");
					this.OnJED_WYMIARUChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(50), stored as text.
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
		/// Decimal(14,4). It is separate from CENA_ZAKUPU_NETTO and from C_ZAKUPU_BRUTTO_WAL, and
		/// no setter converts between them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_C_ZAKUPU_NETTO_WAL", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> C_ZAKUPU_NETTO_WAL
		{
			get
			{
				return this._C_ZAKUPU_NETTO_WAL;
			}
			set
			{
				if ((this._C_ZAKUPU_NETTO_WAL != value))
				{
					this.OnC_ZAKUPU_NETTO_WALChanging(value);
					this.SendPropertyChanging();
					this._C_ZAKUPU_NETTO_WAL = value;
					this.SendPropertyChanged("C_ZAKUPU_NETTO_WAL");
					this.OnC_ZAKUPU_NETTO_WALChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(14,4), assigned independently of C_ZAKUPU_NETTO_WAL and SYM_WAL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_C_ZAKUPU_BRUTTO_WAL", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> C_ZAKUPU_BRUTTO_WAL
		{
			get
			{
				return this._C_ZAKUPU_BRUTTO_WAL;
			}
			set
			{
				if ((this._C_ZAKUPU_BRUTTO_WAL != value))
				{
					this.OnC_ZAKUPU_BRUTTO_WALChanging(value);
					this.SendPropertyChanging();
					this._C_ZAKUPU_BRUTTO_WAL = value;
					this.SendPropertyChanged("C_ZAKUPU_BRUTTO_WAL");
					this.OnC_ZAKUPU_BRUTTO_WALChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(3), not padded. The setter does not check the text against any list.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SYM_WAL", DbType="VarChar(3)")]
		public string SYM_WAL
		{
			get
			{
				return this._SYM_WAL;
			}
			set
			{
				if ((this._SYM_WAL != value))
				{
					this.OnSYM_WALChanging(value);
					this.SendPropertyChanging();
					this._SYM_WAL = value;
					this.SendPropertyChanged("SYM_WAL");
					this.OnSYM_WALChanged();
				}
			}
		}
		
		/// <summary>
		/// POLE1 to POLE10 are ten identical VarChar(100) columns, each with its own field, hooks
		/// and PropertyChanged name. Copying a block to add another means changing the Storage
		/// name, the field, both hooks and the string literal together. A mismatch would leave the
		/// column bound to one field while notifications name another.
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
		
		/// <summary>
		/// Same VarChar(100) mapping as POLE1. Storage points at _POLE2, so LINQ to SQL fills this
		/// field, not POLE1's.
		/// </summary>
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
		
		/// <summary>
		/// Independent VarChar(100). Changing POLE3 does not notify listeners of the other POLE
		/// properties.
		/// </summary>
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
		
		/// <summary>
		/// VarChar(100), with its own OnPOLE4Changing and OnPOLE4Changed hooks.
		/// </summary>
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
		/// VarChar(100). Null and empty text are both accepted and compare as different values.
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
		
		/// <summary>
		/// VarChar(100), stored as given with no trimming.
		/// </summary>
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
		
		/// <summary>
		/// VarChar(100). Comparison is case-sensitive, so a change of letter case alone counts as a
		/// change.
		/// </summary>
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
		/// VarChar(100), handled exactly like the other POLE columns.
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
		
		/// <summary>
		/// VarChar(100). Text longer than 100 characters passes the setter, and the column limit
		/// applies only when the row is written.
		/// </summary>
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
		/// Last of the POLE columns. Its literal is "POLE10", and listeners matching on "POLE1" as
		/// a prefix would also catch this one.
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
		/// Not marked IsDbGenerated, so the INSERT carries the property's value (null on a new
		/// instance) and does not leave the column to a database default.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GUID_ARTYKUL", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> GUID_ARTYKUL
		{
			get
			{
				return this._GUID_ARTYKUL;
			}
			set
			{
				// Nullable<Guid> comparison: two Guids are equal only when all 16 bytes match, and
				// Guid.Empty and null count as different.
				if ((this._GUID_ARTYKUL != value))
				{
					this.OnGUID_ARTYKULChanging(value);
					this.SendPropertyChanging();
					this._GUID_ARTYKUL = value;
					this.SendPropertyChanged("GUID_ARTYKUL");
					this.OnGUID_ARTYKULChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt, 0 to 255 or null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PODLEGA_RABATOWANIU", DbType="TinyInt")]
		public System.Nullable<byte> PODLEGA_RABATOWANIU
		{
			get
			{
				return this._PODLEGA_RABATOWANIU;
			}
			set
			{
				if ((this._PODLEGA_RABATOWANIU != value))
				{
					this.OnPODLEGA_RABATOWANIUChanging(value);
					this.SendPropertyChanging();
					this._PODLEGA_RABATOWANIU = value;
					this.SendPropertyChanged("PODLEGA_RABATOWANIU");
					this.OnPODLEGA_RABATOWANIUChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(20), kept as text with any leading zeros.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KOD_CN", DbType="VarChar(20)")]
		public string KOD_CN
		{
			get
			{
				return this._KOD_CN;
			}
			set
			{
				if ((this._KOD_CN != value))
				{
					this.OnKOD_CNChanging(value);
					this.SendPropertyChanging();
					this._KOD_CN = value;
					this.SendPropertyChanged("KOD_CN");
					this.OnKOD_CNChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(50), unrelated to NAZWA in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAZWA_INTRASTAT", DbType="VarChar(50)")]
		public string NAZWA_INTRASTAT
		{
			get
			{
				return this._NAZWA_INTRASTAT;
			}
			set
			{
				if ((this._NAZWA_INTRASTAT != value))
				{
					this.OnNAZWA_INTRASTATChanging(value);
					this.SendPropertyChanging();
					this._NAZWA_INTRASTAT = value;
					this.SendPropertyChanged("NAZWA_INTRASTAT");
					this.OnNAZWA_INTRASTATChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(18,0), separate from ID_JEDNOSTKI and its two siblings.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_JEDNOSTKI_REF", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_JEDNOSTKI_REF
		{
			get
			{
				return this._ID_JEDNOSTKI_REF;
			}
			set
			{
				if ((this._ID_JEDNOSTKI_REF != value))
				{
					this.OnID_JEDNOSTKI_REFChanging(value);
					this.SendPropertyChanging();
					this._ID_JEDNOSTKI_REF = value;
					this.SendPropertyChanged("ID_JEDNOSTKI_REF");
					this.OnID_JEDNOSTKI_REFChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. It is set independently of PROMOCJA_DO, and no check orders the two.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PROMOCJA_OD", DbType="Int")]
		public System.Nullable<int> PROMOCJA_OD
		{
			get
			{
				return this._PROMOCJA_OD;
			}
			set
			{
				if ((this._PROMOCJA_OD != value))
				{
					this.OnPROMOCJA_ODChanging(value);
					this.SendPropertyChanging();
					this._PROMOCJA_OD = value;
					this.SendPropertyChanged("PROMOCJA_OD");
					this.OnPROMOCJA_ODChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. Either value can be null while the other is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PROMOCJA_DO", DbType="Int")]
		public System.Nullable<int> PROMOCJA_DO
		{
			get
			{
				return this._PROMOCJA_DO;
			}
			set
			{
				if ((this._PROMOCJA_DO != value))
				{
					this.OnPROMOCJA_DOChanging(value);
					this.SendPropertyChanging();
					this._PROMOCJA_DO = value;
					this.SendPropertyChanged("PROMOCJA_DO");
					this.OnPROMOCJA_DOChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(14,4). It is not recalculated when CENA_PROMOCJI_B or PROMOCJA_PROCENT change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CENA_PROMOCJI_N", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> CENA_PROMOCJI_N
		{
			get
			{
				return this._CENA_PROMOCJI_N;
			}
			set
			{
				if ((this._CENA_PROMOCJI_N != value))
				{
					this.OnCENA_PROMOCJI_NChanging(value);
					this.SendPropertyChanging();
					this._CENA_PROMOCJI_N = value;
					this.SendPropertyChanged("CENA_PROMOCJI_N");
					this.OnCENA_PROMOCJI_NChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(14,4), assigned independently of CENA_PROMOCJI_N.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CENA_PROMOCJI_B", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> CENA_PROMOCJI_B
		{
			get
			{
				return this._CENA_PROMOCJI_B;
			}
			set
			{
				if ((this._CENA_PROMOCJI_B != value))
				{
					this.OnCENA_PROMOCJI_BChanging(value);
					this.SendPropertyChanging();
					this._CENA_PROMOCJI_B = value;
					this.SendPropertyChanged("CENA_PROMOCJI_B");
					this.OnCENA_PROMOCJI_BChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(8,4) allows 4 integer digits and 4 decimals, so 9999.9999 is the largest
		/// magnitude that fits and 12.5 is stored as 12.5000.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PROMOCJA_PROCENT", DbType="Decimal(8,4)")]
		public System.Nullable<decimal> PROMOCJA_PROCENT
		{
			get
			{
				return this._PROMOCJA_PROCENT;
			}
			set
			{
				if ((this._PROMOCJA_PROCENT != value))
				{
					this.OnPROMOCJA_PROCENTChanging(value);
					this.SendPropertyChanging();
					this._PROMOCJA_PROCENT = value;
					this.SendPropertyChanged("PROMOCJA_PROCENT");
					this.OnPROMOCJA_PROCENTChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt, separate from PROMOCJA_PROCENT.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PROMOCJA_RABAT", DbType="TinyInt")]
		public System.Nullable<byte> PROMOCJA_RABAT
		{
			get
			{
				return this._PROMOCJA_RABAT;
			}
			set
			{
				if ((this._PROMOCJA_RABAT != value))
				{
					this.OnPROMOCJA_RABATChanging(value);
					this.SendPropertyChanging();
					this._PROMOCJA_RABAT = value;
					this.SendPropertyChanged("PROMOCJA_RABAT");
					this.OnPROMOCJA_RABATChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt. The setter accepts any byte, not just 0 and 1.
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
		/// Char(10), so a value is padded with spaces to 10 characters when read back. The padding
		/// comparison issue of VAT_ZAKUPU applies here too.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WYLACZ_CENY_IND", DbType="Char(10)")]
		public string WYLACZ_CENY_IND
		{
			get
			{
				return this._WYLACZ_CENY_IND;
			}
			set
			{
				if ((this._WYLACZ_CENY_IND != value))
				{
					this.OnWYLACZ_CENY_INDChanging(value);
					this.SendPropertyChanging();
					this._WYLACZ_CENY_IND = value;
					this.SendPropertyChanged("WYLACZ_CENY_IND");
					this.OnWYLACZ_CENY_INDChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt, 0 to 255 or null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AKT_CEN_PRZY_DOSTAWIE", DbType="TinyInt")]
		public System.Nullable<byte> AKT_CEN_PRZY_DOSTAWIE
		{
			get
			{
				return this._AKT_CEN_PRZY_DOSTAWIE;
			}
			set
			{
				if ((this._AKT_CEN_PRZY_DOSTAWIE != value))
				{
					this.OnAKT_CEN_PRZY_DOSTAWIEChanging(value);
					this.SendPropertyChanging();
					this._AKT_CEN_PRZY_DOSTAWIE = value;
					this.SendPropertyChanged("AKT_CEN_PRZY_DOSTAWIE");
					this.OnAKT_CEN_PRZY_DOSTAWIEChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(50), kept separate from ID_PRODUCENTA, and neither setter updates the
		/// other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRODUCENT", DbType="VarChar(50)")]
		public string PRODUCENT
		{
			get
			{
				return this._PRODUCENT;
			}
			set
			{
				if ((this._PRODUCENT != value))
				{
					this.OnPRODUCENTChanging(value);
					this.SendPropertyChanging();
					this._PRODUCENT = value;
					this.SendPropertyChanged("PRODUCENT");
					this.OnPRODUCENTChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(18,0). It is a plain number with no association attached.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_OPAKOWANIA_REF", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_OPAKOWANIA_REF
		{
			get
			{
				return this._ID_OPAKOWANIA_REF;
			}
			set
			{
				if ((this._ID_OPAKOWANIA_REF != value))
				{
					this.OnID_OPAKOWANIA_REFChanging(value);
					this.SendPropertyChanging();
					this._ID_OPAKOWANIA_REF = value;
					this.SendPropertyChanged("ID_OPAKOWANIA_REF");
					this.OnID_OPAKOWANIA_REFChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(14,4). It is assigned independently of CENA_B_KGO, with no conversion between
		/// them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CENA_N_KGO", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> CENA_N_KGO
		{
			get
			{
				return this._CENA_N_KGO;
			}
			set
			{
				if ((this._CENA_N_KGO != value))
				{
					this.OnCENA_N_KGOChanging(value);
					this.SendPropertyChanging();
					this._CENA_N_KGO = value;
					this.SendPropertyChanged("CENA_N_KGO");
					this.OnCENA_N_KGOChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(14,4), with the same limits as CENA_N_KGO: 10 integer digits and 4 decimals.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CENA_B_KGO", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> CENA_B_KGO
		{
			get
			{
				return this._CENA_B_KGO;
			}
			set
			{
				if ((this._CENA_B_KGO != value))
				{
					this.OnCENA_B_KGOChanging(value);
					this.SendPropertyChanging();
					this._CENA_B_KGO = value;
					this.SendPropertyChanged("CENA_B_KGO");
					this.OnCENA_B_KGOChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt. Nothing in this class reads or stores any image data alongside it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JEST_ZDJECIE", DbType="TinyInt")]
		public System.Nullable<byte> JEST_ZDJECIE
		{
			get
			{
				return this._JEST_ZDJECIE;
			}
			set
			{
				if ((this._JEST_ZDJECIE != value))
				{
					this.OnJEST_ZDJECIEChanging(value);
					this.SendPropertyChanging();
					this._JEST_ZDJECIE = value;
					this.SendPropertyChanged("JEST_ZDJECIE");
					this.OnJEST_ZDJECIEChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt NOT NULL mapped to a plain byte, so it is never null and is 0 on a new instance.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AKTYWNY_DLA_SYS_ZEW", DbType="TinyInt NOT NULL")]
		public byte AKTYWNY_DLA_SYS_ZEW
		{
			get
			{
				return this._AKTYWNY_DLA_SYS_ZEW;
			}
			set
			{
				// Plain byte comparison with no lifted null case: 0 to 0 skips, and 0 to 1 fires.
				if ((this._AKTYWNY_DLA_SYS_ZEW != value))
				{
					this.OnAKTYWNY_DLA_SYS_ZEWChanging(value);
					this.SendPropertyChanging();
					this._AKTYWNY_DLA_SYS_ZEW = value;
					this.SendPropertyChanged("AKTYWNY_DLA_SYS_ZEW");
					this.OnAKTYWNY_DLA_SYS_ZEWChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(10,2) allows 8 integer digits and 2 decimals, so 15.255 has one decimal more
		/// than the column keeps.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MIN_NARZUT", DbType="Decimal(10,2)")]
		public System.Nullable<decimal> MIN_NARZUT
		{
			get
			{
				return this._MIN_NARZUT;
			}
			set
			{
				if ((this._MIN_NARZUT != value))
				{
					this.OnMIN_NARZUTChanging(value);
					this.SendPropertyChanging();
					this._MIN_NARZUT = value;
					this.SendPropertyChanged("MIN_NARZUT");
					this.OnMIN_NARZUTChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt, 0 to 255 or null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WYMUSZAJ_DOSTAWY", DbType="TinyInt")]
		public System.Nullable<byte> WYMUSZAJ_DOSTAWY
		{
			get
			{
				return this._WYMUSZAJ_DOSTAWY;
			}
			set
			{
				if ((this._WYMUSZAJ_DOSTAWY != value))
				{
					this.OnWYMUSZAJ_DOSTAWYChanging(value);
					this.SendPropertyChanging();
					this._WYMUSZAJ_DOSTAWY = value;
					this.SendPropertyChanged("WYMUSZAJ_DOSTAWY");
					this.OnWYMUSZAJ_DOSTAWYChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(18,0), whole numbers only in the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_FPROM", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_FPROM
		{
			get
			{
				return this._ID_FPROM;
			}
			set
			{
				if ((this._ID_FPROM != value))
				{
					this.OnID_FPROMChanging(value);
					this.SendPropertyChanging();
					this._ID_FPROM = value;
					this.SendPropertyChanged("ID_FPROM");
					this.OnID_FPROMChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt. The setter does not restrict it to particular values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MARZOWY", DbType="TinyInt")]
		public System.Nullable<byte> MARZOWY
		{
			get
			{
				return this._MARZOWY;
			}
			set
			{
				if ((this._MARZOWY != value))
				{
					this.OnMARZOWYChanging(value);
					this.SendPropertyChanging();
					this._MARZOWY = value;
					this.SendPropertyChanged("MARZOWY");
					this.OnMARZOWYChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt, independent of VAT_ZAKUPU and VAT_SPRZEDAZY.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOMYSLNY_VAT_ZA_GRANICA", DbType="TinyInt")]
		public System.Nullable<byte> DOMYSLNY_VAT_ZA_GRANICA
		{
			get
			{
				return this._DOMYSLNY_VAT_ZA_GRANICA;
			}
			set
			{
				if ((this._DOMYSLNY_VAT_ZA_GRANICA != value))
				{
					this.OnDOMYSLNY_VAT_ZA_GRANICAChanging(value);
					this.SendPropertyChanging();
					this._DOMYSLNY_VAT_ZA_GRANICA = value;
					this.SendPropertyChanged("DOMYSLNY_VAT_ZA_GRANICA");
					this.OnDOMYSLNY_VAT_ZA_GRANICAChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt, set separately from DOSTEPNY_W_AUKCJACH.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOSTEPNY_W_SKLEPIE_INTER", DbType="TinyInt")]
		public System.Nullable<byte> DOSTEPNY_W_SKLEPIE_INTER
		{
			get
			{
				return this._DOSTEPNY_W_SKLEPIE_INTER;
			}
			set
			{
				if ((this._DOSTEPNY_W_SKLEPIE_INTER != value))
				{
					this.OnDOSTEPNY_W_SKLEPIE_INTERChanging(value);
					this.SendPropertyChanging();
					this._DOSTEPNY_W_SKLEPIE_INTER = value;
					this.SendPropertyChanged("DOSTEPNY_W_SKLEPIE_INTER");
					this.OnDOSTEPNY_W_SKLEPIE_INTERChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(10). The text is stored as given, with no list of allowed values
		/// checked here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZASADA_ZDEJMOWANIA_ZE_STANU", DbType="VarChar(10)")]
		public string ZASADA_ZDEJMOWANIA_ZE_STANU
		{
			get
			{
				return this._ZASADA_ZDEJMOWANIA_ZE_STANU;
			}
			set
			{
				if ((this._ZASADA_ZDEJMOWANIA_ZE_STANU != value))
				{
					this.OnZASADA_ZDEJMOWANIA_ZE_STANUChanging(value);
					this.SendPropertyChanging();
					this._ZASADA_ZDEJMOWANIA_ZE_STANU = value;
					this.SendPropertyChanged("ZASADA_ZDEJMOWANIA_ZE_STANU");
					this.OnZASADA_ZDEJMOWANIA_ZE_STANUChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(18,0), a plain number with no association attribute.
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
		/// Nullable TinyInt. Setting it does not clear or fill the other AKCYZA columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AKCYZA", DbType="TinyInt")]
		public System.Nullable<byte> AKCYZA
		{
			get
			{
				return this._AKCYZA;
			}
			set
			{
				if ((this._AKCYZA != value))
				{
					this.OnAKCYZAChanging(value);
					this.SendPropertyChanging();
					this._AKCYZA = value;
					this.SendPropertyChanged("AKCYZA");
					this.OnAKCYZAChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(10), stored as text.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AKCYZA_JM", DbType="VarChar(10)")]
		public string AKCYZA_JM
		{
			get
			{
				return this._AKCYZA_JM;
			}
			set
			{
				if ((this._AKCYZA_JM != value))
				{
					this.OnAKCYZA_JMChanging(value);
					this.SendPropertyChanging();
					this._AKCYZA_JM = value;
					this.SendPropertyChanged("AKCYZA_JM");
					this.OnAKCYZA_JMChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(14,6) allows 8 integer digits and 6 decimals, so 0.0000005 is below the smallest
		/// step the column keeps.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AKCYZA_PRZELICZNIK", DbType="Decimal(14,6)")]
		public System.Nullable<decimal> AKCYZA_PRZELICZNIK
		{
			get
			{
				return this._AKCYZA_PRZELICZNIK;
			}
			set
			{
				if ((this._AKCYZA_PRZELICZNIK != value))
				{
					this.OnAKCYZA_PRZELICZNIKChanging(value);
					this.SendPropertyChanging();
					this._AKCYZA_PRZELICZNIK = value;
					this.SendPropertyChanged("AKCYZA_PRZELICZNIK");
					this.OnAKCYZA_PRZELICZNIKChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(14,4), assigned independently of AKCYZA_PRZELICZNIK.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AKCYZA_STAWKA_ZA_JM", DbType="Decimal(14,4)")]
		public System.Nullable<decimal> AKCYZA_STAWKA_ZA_JM
		{
			get
			{
				return this._AKCYZA_STAWKA_ZA_JM;
			}
			set
			{
				if ((this._AKCYZA_STAWKA_ZA_JM != value))
				{
					this.OnAKCYZA_STAWKA_ZA_JMChanging(value);
					this.SendPropertyChanging();
					this._AKCYZA_STAWKA_ZA_JM = value;
					this.SendPropertyChanged("AKCYZA_STAWKA_ZA_JM");
					this.OnAKCYZA_STAWKA_ZA_JMChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt, 0 to 255 or null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ODWROTNY", DbType="TinyInt")]
		public System.Nullable<byte> ODWROTNY
		{
			get
			{
				return this._ODWROTNY;
			}
			set
			{
				if ((this._ODWROTNY != value))
				{
					this.OnODWROTNYChanging(value);
					this.SendPropertyChanging();
					this._ODWROTNY = value;
					this.SendPropertyChanged("ODWROTNY");
					this.OnODWROTNYChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(18,0). It is not kept in step with the PRODUCENT text.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_PRODUCENTA", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_PRODUCENTA
		{
			get
			{
				return this._ID_PRODUCENTA;
			}
			set
			{
				if ((this._ID_PRODUCENTA != value))
				{
					this.OnID_PRODUCENTAChanging(value);
					this.SendPropertyChanging();
					this._ID_PRODUCENTA = value;
					this.SendPropertyChanged("ID_PRODUCENTA");
					this.OnID_PRODUCENTAChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(18,0), a plain number, with no related entity loaded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_DOSTAWCY_PREFEROWANEGO", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_DOSTAWCY_PREFEROWANEGO
		{
			get
			{
				return this._ID_DOSTAWCY_PREFEROWANEGO;
			}
			set
			{
				if ((this._ID_DOSTAWCY_PREFEROWANEGO != value))
				{
					this.OnID_DOSTAWCY_PREFEROWANEGOChanging(value);
					this.SendPropertyChanging();
					this._ID_DOSTAWCY_PREFEROWANEGO = value;
					this.SendPropertyChanged("ID_DOSTAWCY_PREFEROWANEGO");
					this.OnID_DOSTAWCY_PREFEROWANEGOChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt, independent of DOSTEPNY_W_SKLEPIE_INTER.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DOSTEPNY_W_AUKCJACH", DbType="TinyInt")]
		public System.Nullable<byte> DOSTEPNY_W_AUKCJACH
		{
			get
			{
				return this._DOSTEPNY_W_AUKCJACH;
			}
			set
			{
				if ((this._DOSTEPNY_W_AUKCJACH != value))
				{
					this.OnDOSTEPNY_W_AUKCJACHChanging(value);
					this.SendPropertyChanging();
					this._DOSTEPNY_W_AUKCJACH = value;
					this.SendPropertyChanged("DOSTEPNY_W_AUKCJACH");
					this.OnDOSTEPNY_W_AUKCJACHChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(100). It is not built from NAZWA or NAZWA2, so all three can differ.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAZWA_CALA", DbType="VarChar(100)")]
		public string NAZWA_CALA
		{
			get
			{
				return this._NAZWA_CALA;
			}
			set
			{
				if ((this._NAZWA_CALA != value))
				{
					this.OnNAZWA_CALAChanging(value);
					this.SendPropertyChanging();
					this._NAZWA_CALA = value;
					this.SendPropertyChanged("NAZWA_CALA");
					this.OnNAZWA_CALAChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(18,0), separate from ID_KATEGORII, and neither setter updates the
		/// other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_KATEGORII_TREE", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_KATEGORII_TREE
		{
			get
			{
				return this._ID_KATEGORII_TREE;
			}
			set
			{
				if ((this._ID_KATEGORII_TREE != value))
				{
					this.OnID_KATEGORII_TREEChanging(value);
					this.SendPropertyChanging();
					this._ID_KATEGORII_TREE = value;
					this.SendPropertyChanged("ID_KATEGORII_TREE");
					this.OnID_KATEGORII_TREEChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt, 0 to 255 or null.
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
		/// Decimal(16,2) allows 14 integer digits and 2 decimals, so 3.125 has one decimal more
		/// than the column keeps.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PRG_ILOSC", DbType="Decimal(16,2)")]
		public System.Nullable<decimal> PRG_ILOSC
		{
			get
			{
				return this._PRG_ILOSC;
			}
			set
			{
				if ((this._PRG_ILOSC != value))
				{
					this.OnPRG_ILOSCChanging(value);
					this.SendPropertyChanging();
					this._PRG_ILOSC = value;
					this.SendPropertyChanged("PRG_ILOSC");
					this.OnPRG_ILOSCChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(14,6), the same mapping as AKCYZA_PRZELICZNIK, but a separate column that
		/// changes only when it is assigned itself.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AKCYZA_PRZELICZNIK_JM_JA", DbType="Decimal(14,6)")]
		public System.Nullable<decimal> AKCYZA_PRZELICZNIK_JM_JA
		{
			get
			{
				return this._AKCYZA_PRZELICZNIK_JM_JA;
			}
			set
			{
				if ((this._AKCYZA_PRZELICZNIK_JM_JA != value))
				{
					this.OnAKCYZA_PRZELICZNIK_JM_JAChanging(value);
					this.SendPropertyChanging();
					this._AKCYZA_PRZELICZNIK_JM_JA = value;
					this.SendPropertyChanged("AKCYZA_PRZELICZNIK_JM_JA");
					this.OnAKCYZA_PRZELICZNIK_JM_JAChanged();
				}
			}
		}
		
		/// <summary>
		/// Subscribers run synchronously inside each setter. A handler that throws stops the setter
		/// before the field is assigned, so the old value stays.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after the assignment. A handler that throws leaves the new value in place but
		/// skips the matching On...Changed hook.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Protected and virtual, so a subclass can override it. Every setter calls it, so an
		/// override affects all properties at once.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no subscribers nothing is raised, and the setter then only calls the hooks and
			// assigns the field.
			if ((this.PropertyChanging != null))
			{
				// Passes the shared static argument object for every property, so handlers learn
				// that the entity is changing, not which member.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Receives the literal name passed by each setter. That same string reaches every
		/// PropertyChanged subscriber.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			// Skips the allocation below when nobody listens.
			if ((this.PropertyChanged != null))
			{
				// Allocates a new PropertyChangedEventArgs on each change, unlike the changing
				// event, which reuses one instance.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
