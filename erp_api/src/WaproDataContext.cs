/*
 * Gives the application typed LINQ to SQL access to one SQL Server database through two kinds of
 * members: Table<T> properties for the row types, and wrapper methods that call database
 * procedures and functions by name. Each mapped wrapper passes its own MethodInfo and its
 * arguments, in declaration order, to DataContext.ExecuteMethodCall, which reads the
 * FunctionAttribute and ParameterAttribute metadata to build the command. Ref parameters are then
 * copied back from IExecuteResult by zero-based parameter position. Every instance built without
 * its own mapping source shares one static AttributeMappingSource, so the mapping comes from the
 * attributes on this class and its nested row types. JLZmienPozParams bundles the arguments for
 * one call, and JL_ZatwierdzZmianePozycji unpacks it into that call. Several wrappers map the same
 * database name with different parameter lists, so the wrapper a caller picks decides which
 * arguments are sent.
 */
namespace erp_api {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Reflection;
	using System.Linq.Expressions;
	using System;


	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="WAPRO")]
	public partial class WaproDataContext : global::System.Data.Linq.DataContext {
		/// <summary>
		/// One AttributeMappingSource is held in a static field and handed to the three
		/// constructors that take no mapping source, so those contexts reuse the same source. That
		/// source builds its model from the Table, Column, Function and Parameter attributes on
		/// this class and its nested row types. Changing any of those attributes changes the SQL
		/// issued by each such instance; there is no separate mapping file that could override
		/// them.
		/// </summary>
		private static global::System.Data.Linq.Mapping.MappingSource mappingSource = new global::System.Data.Linq.Mapping.AttributeMappingSource();

		/// <summary>
		/// Takes its connection string from Properties.Settings.Default, so a context created this
		/// way points wherever the application settings point. A server that cannot be reached is
		/// reported at the first query or procedure call, not by this constructor.
		/// </summary>
		public WaproDataContext()
			: base(global::erp_api.Properties.Settings.Default.WAPROConnectionString, mappingSource) {
		}
		/// <summary>
		/// Uses a connection string chosen by the caller, for example to reach another database
		/// than the settings entry, while still sharing the static mapping source.
		/// </summary>
		public WaproDataContext(string connection)
			: base(connection, mappingSource) {
		}
		/// <summary>
		/// Reuses a connection object the caller already holds instead of building one from a
		/// string; the mapping is still the shared static one.
		/// </summary>
		public WaproDataContext(System.Data.IDbConnection connection)
			: base(connection, mappingSource) {
		}
		/// <summary>
		/// The mappingSource parameter has the same name as the static field and shadows it. This
		/// overload and the next one therefore pass the caller's source to the base constructor and
		/// ignore the shared field. Contexts built with different sources can map the same row
		/// types differently.
		/// </summary>
		public WaproDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource)
			: base(connection, mappingSource) {
		}
		/// <summary>
		/// Same shadowing as the overload above, combined with a caller-supplied connection object.
		/// </summary>
		public WaproDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource)
			: base(connection, mappingSource) {
		}
		/// <summary>
		/// Each table property calls GetTable&lt;T&gt; on every access, and DataContext hands back
		/// its Table&lt;T&gt; for that row type. A query built from it is deferred and runs only
		/// when enumerated, and the rows it materialises are tracked by this context instance. The
		/// row types shown carry no association attributes, so joins between tables have to be
		/// written explicitly on their ID columns.
		/// </summary>
		public System.Data.Linq.Table<DOKUMENT_HANDLOWY> DOKUMENT_HANDLOWYs {
			get {
				return this.GetTable<DOKUMENT_HANDLOWY>();
			}
		}

		/// <summary>
		/// DOKUMENT_MAGAZYNOWY rows carry ID_DOKUMENTU_HANDLOWEGO, which a query can join to
		/// DOKUMENT_HANDLOWY.ID_DOKUMENTU_HANDLOWEGO. Their key ID_DOK_MAGAZYNOWEGO is an identity
		/// column marked IsDbGenerated. After InsertOnSubmit and SubmitChanges, the context reads
		/// the database-assigned value back into that property, so the value set beforehand is not
		/// used.
		/// </summary>
		public System.Data.Linq.Table<DOKUMENT_MAGAZYNOWY> DOKUMENT_MAGAZYNOWYs {
			get {
				return this.GetTable<DOKUMENT_MAGAZYNOWY>();
			}
		}

		/// <summary>
		/// POZYCJA_DOKUMENTU_MAGAZYNOWEGO rows carry both ID_DOK_MAGAZYNOWEGO and
		/// ID_DOK_HANDLOWEGO, so positions can be filtered by either document id, for example
		/// Where(p =&gt; p.ID_DOK_MAGAZYNOWEGO == id). Both columns are Nullable&lt;decimal&gt;. A
		/// comparison with a plain decimal is lifted to nullable, and rows holding NULL in that
		/// column never match it.
		/// </summary>
		public System.Data.Linq.Table<POZYCJA_DOKUMENTU_MAGAZYNOWEGO> POZYCJA_DOKUMENTU_MAGAZYNOWEGOs {
			get {
				return this.GetTable<POZYCJA_DOKUMENTU_MAGAZYNOWEGO>();
			}
		}

		public System.Data.Linq.Table<KATEGORIA_ARTYKULU> KATEGORIA_ARTYKULUs {
			get {
				return this.GetTable<KATEGORIA_ARTYKULU>();
			}
		}

		public System.Data.Linq.Table<KATEGORIA_ARTYKULU_TREE> KATEGORIA_ARTYKULU_TREEs {
			get {
				return this.GetTable<KATEGORIA_ARTYKULU_TREE>();
			}
		}

		public System.Data.Linq.Table<CENA_ARTYKULU> CENA_ARTYKULUs {
			get {
				return this.GetTable<CENA_ARTYKULU>();
			}
		}

		public System.Data.Linq.Table<CENA> CENAs {
			get {
				return this.GetTable<CENA>();
			}
		}

		public System.Data.Linq.Table<KRAJE> KRAJEs {
			get {
				return this.GetTable<KRAJE>();
			}
		}

		public System.Data.Linq.Table<ADRESY_KONTRAHENTA> ADRESY_KONTRAHENTAs {
			get {
				return this.GetTable<ADRESY_KONTRAHENTA>();
			}
		}

		public System.Data.Linq.Table<STAWKA_VAT> STAWKA_VATs {
			get {
				return this.GetTable<STAWKA_VAT>();
			}
		}

		public System.Data.Linq.Table<STAWKA_VAT_UE> STAWKA_VAT_UEs {
			get {
				return this.GetTable<STAWKA_VAT_UE>();
			}
		}

		public System.Data.Linq.Table<CENA_KATEGORII> CENA_KATEGORIIs {
			get {
				return this.GetTable<CENA_KATEGORII>();
			}
		}

		public System.Data.Linq.Table<POZYCJA_ZAMOWIENIA> POZYCJA_ZAMOWIENIAs {
			get {
				return this.GetTable<POZYCJA_ZAMOWIENIA>();
			}
		}

		public System.Data.Linq.Table<NUMERACJA> NUMERACJAs {
			get {
				return this.GetTable<NUMERACJA>();
			}
		}

		public System.Data.Linq.Table<JEDNOSTKA> JEDNOSTKAs {
			get {
				return this.GetTable<JEDNOSTKA>();
			}
		}

		public System.Data.Linq.Table<PRACOWNIK> PRACOWNIKs {
			get {
				return this.GetTable<PRACOWNIK>();
			}
		}

		public System.Data.Linq.Table<KONTAKT> KONTAKTs {
			get {
				return this.GetTable<KONTAKT>();
			}
		}

		public System.Data.Linq.Table<ARTYKUL> ARTYKULs {
			get {
				return this.GetTable<ARTYKUL>();
			}
		}

		public System.Data.Linq.Table<ARTYKUL_BLOB> ARTYKUL_BLOBs {
			get {
				return this.GetTable<ARTYKUL_BLOB>();
			}
		}

		public System.Data.Linq.Table<TYP_DOKUMENTU_HANDLOWEGO> TYP_DOKUMENTU_HANDLOWEGOs {
			get {
				return this.GetTable<TYP_DOKUMENTU_HANDLOWEGO>();
			}
		}

		public System.Data.Linq.Table<TYP_DOKUMENTU_MAGAZYNOWEGO> TYP_DOKUMENTU_MAGAZYNOWEGOs {
			get {
				return this.GetTable<TYP_DOKUMENTU_MAGAZYNOWEGO>();
			}
		}

		public System.Data.Linq.Table<ZAMOWIENIE> ZAMOWIENIEs {
			get {
				return this.GetTable<ZAMOWIENIE>();
			}
		}

		public System.Data.Linq.Table<KONTRAHENT> KONTRAHENTs {
			get {
				return this.GetTable<KONTRAHENT>();
			}
		}

		public System.Data.Linq.Table<WAPRODBSTATE> WAPRODBSTATEs {
			get {
				return this.GetTable<WAPRODBSTATE>();
			}
		}

		/// <summary>
		/// Property names follow English plural rules, so the MIEJSCE_DOSTAWY table is reached
		/// through MIEJSCE_DOSTAWies, and FORMA_DOSTAWY and KOD_KRESKOWY likewise end in ies. A
		/// search for the type name plus s will not find these accessors.
		/// </summary>
		public System.Data.Linq.Table<MIEJSCE_DOSTAWY> MIEJSCE_DOSTAWies {
			get {
				return this.GetTable<MIEJSCE_DOSTAWY>();
			}
		}

		public System.Data.Linq.Table<DOSTAWA> DOSTAWAs {
			get {
				return this.GetTable<DOSTAWA>();
			}
		}

		public System.Data.Linq.Table<FORMA_DOSTAWY> FORMA_DOSTAWies {
			get {
				return this.GetTable<FORMA_DOSTAWY>();
			}
		}

		public System.Data.Linq.Table<MAGAZYN> MAGAZYNs {
			get {
				return this.GetTable<MAGAZYN>();
			}
		}

		public System.Data.Linq.Table<KOD_KRESKOWY> KOD_KRESKOWies {
			get {
				return this.GetTable<KOD_KRESKOWY>();
			}
		}

		public System.Data.Linq.Table<DATY_KURSOW> DATY_KURSOWs {
			get {
				return this.GetTable<DATY_KURSOW>();
			}
		}

		public System.Data.Linq.Table<KURSY_WALUT> KURSY_WALUTs {
			get {
				return this.GetTable<KURSY_WALUT>();
			}
		}

		public System.Data.Linq.Table<ARTYKUL8> ARTYKUL8s {
			get {
				return this.GetTable<ARTYKUL8>();
			}
		}

		public System.Data.Linq.Table<FORMA_PLATNOSCI> FORMA_PLATNOSCIs {
			get {
				return this.GetTable<FORMA_PLATNOSCI>();
			}
		}

		public System.Data.Linq.Table<ZAMOWIENIE8> ZAMOWIENIE8s {
			get {
				return this.GetTable<ZAMOWIENIE8>();
			}
		}

		public System.Data.Linq.Table<ZAMOWIENIE80> ZAMOWIENIE80s {
			get {
				return this.GetTable<ZAMOWIENIE80>();
			}
		}

		/// <summary>
		/// KONTRAHENT8210Int and KONTRAHENT8210Decimal are distinct row types with distinct
		/// Table&lt;T&gt; accessors. Identity tracking keeps them apart, so an object loaded
		/// through one accessor is never the object returned by the other, and changes to one are
		/// not seen on the other before SubmitChanges.
		/// </summary>
		public System.Data.Linq.Table<KONTRAHENT8210Int> KONTRAHENT8210Ints {
			get {
				return this.GetTable<KONTRAHENT8210Int>();
			}
		}

		public System.Data.Linq.Table<KONTRAHENT8210Decimal> KONTRAHENT8210Decimals {
			get {
				return this.GetTable<KONTRAHENT8210Decimal>();
			}
		}

		public System.Data.Linq.Table<MAG_OPERATOR_PRZESYLKI> MAG_OPERATOR_PRZESYLKIs {
			get {
				return this.GetTable<MAG_OPERATOR_PRZESYLKI>();
			}
		}

		public System.Data.Linq.Table<ARTYKUL84> ARTYKUL84s {
			get {
				return this.GetTable<ARTYKUL84>();
			}
		}
		
		/// <summary>
		/// Runs dbo.RM_DodajZamowienie with eight inputs and returns its result set as
		/// RM_DodajZamowienieResult rows. The ISingleResult can be enumerated only once, so copy it
		/// with ToList() if the rows are needed twice. Procedure calls run at once and do not
		/// submit pending changes; call SubmitChanges first if the procedure must see objects
		/// inserted or edited through this context. Nothing is copied back through parameters here.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.RM_DodajZamowienie")]
		public ISingleResult<RM_DodajZamowienieResult> RM_DodajZamowienie([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_firmy, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_kontrahenta, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_magazynu, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> typ, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> data, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> semafor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> trybrejestracji, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(6)")] string brutto_netto)
		{
			// ExecuteMethodCall reads FunctionAttribute and ParameterAttribute from the MethodInfo
			// it receives. MethodInfo.GetCurrentMethod() yields the right one only when it runs
			// inside the attributed method itself. Moving this line into a helper would pass the
			// helper's MethodInfo, which has no mapping. The argument list after it must follow
			// the declared parameter order exactly.
			return ((ISingleResult<RM_DodajZamowienieResult>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id_firmy, id_kontrahenta, id_magazynu, typ, data, semafor, trybrejestracji, brutto_netto).ReturnValue));
		}
		
		/// <summary>
		/// Sends twenty parameters to dbo.RM_DodajPozycjeZamowienia and returns the procedure's
		/// integer return code. The SQL parameter name comes from the Name in each
		/// ParameterAttribute, such as ID_POZYCJI_ZAMOWIENIA, not from the C# name
		/// iD_POZYCJI_ZAMOWIENIA. A parameter without Name, like trybrejestracji, is sent under its
		/// C# name. Here ID_POZYCJI_ZAMOWIENIA is input-only, unlike in
		/// RM_DodajPozycjeZamowienia_Server.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.RM_DodajPozycjeZamowienia")]
		public int RM_DodajPozycjeZamowienia([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_POZYCJI_ZAMOWIENIA", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_POZYCJI_ZAMOWIENIA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_ZAMOWIENIA", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_ZAMOWIENIA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_ARTYKULU", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_ARTYKULU, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="KOD_VAT", DbType="VarChar(3)")] string kOD_VAT, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ZAMOWIONO", DbType="Decimal(16,6)")] System.Nullable<decimal> zAMOWIONO, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ZREALIZOWANO", DbType="Decimal(16,6)")] System.Nullable<decimal> zREALIZOWANO, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ZAREZERWOWANO", DbType="Decimal(16,6)")] System.Nullable<decimal> zAREZERWOWANO, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DO_REZERWACJI", DbType="Decimal(16,6)")] System.Nullable<decimal> dO_REZERWACJI, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CENA_NETTO", DbType="Decimal(14,4)")] System.Nullable<decimal> cENA_NETTO, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CENA_BRUTTO", DbType="Decimal(14,4)")] System.Nullable<decimal> cENA_BRUTTO, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CENA_NETTO_WAL", DbType="Decimal(14,4)")] System.Nullable<decimal> cENA_NETTO_WAL, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CENA_BRUTTO_WAL", DbType="Decimal(14,4)")] System.Nullable<decimal> cENA_BRUTTO_WAL, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PRZELICZNIK", DbType="Decimal(16,6)")] System.Nullable<decimal> pRZELICZNIK, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="JEDNOSTKA", DbType="VarChar(10)")] string jEDNOSTKA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NARZUT", DbType="Decimal(8,4)")] System.Nullable<decimal> nARZUT, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OPIS", DbType="VarChar(500)")] string oPIS, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ZNAK_NARZUTU", DbType="TinyInt")] System.Nullable<byte> zNAK_NARZUTU, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> trybrejestracji, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_DOSTAWY_REZ", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_DOSTAWY_REZ, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_WARIANTU_PRODUKTU", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_WARIANTU_PRODUKTU)
		{
			return ((int)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD_POZYCJI_ZAMOWIENIA, iD_ZAMOWIENIA, iD_ARTYKULU, kOD_VAT, zAMOWIONO, zREALIZOWANO, zAREZERWOWANO, dO_REZERWACJI, cENA_NETTO, cENA_BRUTTO, cENA_NETTO_WAL, cENA_BRUTTO_WAL, pRZELICZNIK, jEDNOSTKA, nARZUT, oPIS, zNAK_NARZUTU, trybrejestracji, iD_DOSTAWY_REZ, iD_WARIANTU_PRODUKTU).ReturnValue));
		}
		
		/// <summary>
		/// Maps the same procedure as RM_DodajPozycjeZamowienia and appends
		/// TYP_TRANSKACJI_TRANSGRANICZNEJ, declared varchar(30), as the twenty-first parameter.
		/// Each wrapper sends only the parameters its own signature lists. What the procedure does
		/// with a parameter a wrapper leaves out depends on the database definition.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.RM_DodajPozycjeZamowienia")]
		public int RM_DodajPozycjeZamowienia2([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_POZYCJI_ZAMOWIENIA", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_POZYCJI_ZAMOWIENIA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_ZAMOWIENIA", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_ZAMOWIENIA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_ARTYKULU", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_ARTYKULU, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="KOD_VAT", DbType="VarChar(3)")] string kOD_VAT, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ZAMOWIONO", DbType="Decimal(16,6)")] System.Nullable<decimal> zAMOWIONO, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ZREALIZOWANO", DbType="Decimal(16,6)")] System.Nullable<decimal> zREALIZOWANO, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ZAREZERWOWANO", DbType="Decimal(16,6)")] System.Nullable<decimal> zAREZERWOWANO, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DO_REZERWACJI", DbType="Decimal(16,6)")] System.Nullable<decimal> dO_REZERWACJI, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CENA_NETTO", DbType="Decimal(14,4)")] System.Nullable<decimal> cENA_NETTO, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CENA_BRUTTO", DbType="Decimal(14,4)")] System.Nullable<decimal> cENA_BRUTTO, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CENA_NETTO_WAL", DbType="Decimal(14,4)")] System.Nullable<decimal> cENA_NETTO_WAL, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CENA_BRUTTO_WAL", DbType="Decimal(14,4)")] System.Nullable<decimal> cENA_BRUTTO_WAL, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PRZELICZNIK", DbType="Decimal(16,6)")] System.Nullable<decimal> pRZELICZNIK, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="JEDNOSTKA", DbType="VarChar(10)")] string jEDNOSTKA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NARZUT", DbType="Decimal(8,4)")] System.Nullable<decimal> nARZUT, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OPIS", DbType="VarChar(500)")] string oPIS, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ZNAK_NARZUTU", DbType="TinyInt")] System.Nullable<byte> zNAK_NARZUTU, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> trybrejestracji, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_DOSTAWY_REZ", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_DOSTAWY_REZ, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_WARIANTU_PRODUKTU", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_WARIANTU_PRODUKTU, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TYP_TRANSKACJI_TRANSGRANICZNEJ", DbType="varchar(30)")] string tYP_TRANSKACJI_TRANSGRANICZNEJ)
		{
			// The first twenty arguments line up with the shorter overload position for position,
			// and the extra one is appended last, so the two lists differ only at the end.
			return ((int)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD_POZYCJI_ZAMOWIENIA, iD_ZAMOWIENIA, iD_ARTYKULU, kOD_VAT, zAMOWIONO, zREALIZOWANO, zAREZERWOWANO, dO_REZERWACJI, cENA_NETTO, cENA_BRUTTO, cENA_NETTO_WAL, cENA_BRUTTO_WAL, pRZELICZNIK, jEDNOSTKA, nARZUT, oPIS, zNAK_NARZUTU, trybrejestracji, iD_DOSTAWY_REZ, iD_WARIANTU_PRODUKTU, tYP_TRANSKACJI_TRANSGRANICZNEJ).ReturnValue));
		}
		
		/// <summary>
		/// Calls dbo.JL_PobierzFormatNumeracji_Server with four inputs and four ref parameters,
		/// which the mapping sends as input-output parameters. The caller's current values go in as
		/// well, and are then replaced by what the procedure leaves in them. The int result is the
		/// procedure's return code; the numbering data comes back only through the ref arguments.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.JL_PobierzFormatNumeracji_Server")]
		public int JL_PobierzFormatNumeracji_Server([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id_firmy, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> dokument, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id_typu, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id_zasobu, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] ref string format_num, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] ref System.Nullable<byte> okresnumeracji, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] ref System.Nullable<byte> parametr1, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] ref System.Nullable<byte> parametr2)
		{
			// ExecuteMethodCall receives the ref arguments by value and cannot write into the
			// caller's variables. That is why the following lines copy the outputs back from the
			// result.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id_firmy, dokument, id_typu, id_zasobu, format_num, okresnumeracji, parametr1, parametr2);
			// GetParameterValue takes the zero-based position in the signature. format_num is the
			// fifth parameter, so its index is 4, and okresnumeracji, parametr1 and parametr2
			// follow at 5, 6 and 7. Reordering or inserting a parameter shifts these indexes and
			// must be mirrored here, or a value of the wrong type is cast and throws.
			format_num = ((string)(result.GetParameterValue(4)));
			// A NULL output comes back as null and becomes an empty Nullable<byte>. The unboxing
			// cast succeeds only for null or a boxed byte.
			okresnumeracji = ((System.Nullable<byte>)(result.GetParameterValue(5)));
			parametr1 = ((System.Nullable<byte>)(result.GetParameterValue(6)));
			parametr2 = ((System.Nullable<byte>)(result.GetParameterValue(7)));
			// The return code is unboxed to int; its meaning is defined by the procedure, not by
			// this class.
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Returns the procedure's result set as JL_DodajWTleDokumentMagazynowyResult rows and
		/// copies nothing back through parameters. Here rodzaj is declared VarChar(3) and wycena
		/// Char(1) as char?. JL_DodajDokumentMagazynowy declares parameters of the same names as
		/// VarChar(2) and VarChar(1) strings, so a value prepared for one call does not always fit
		/// the other unchanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.JL_DodajWTleDokumentMagazynowy")]
		public ISingleResult<JL_DodajWTleDokumentMagazynowyResult> JL_DodajWTleDokumentMagazynowy([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_firmy, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_dok_handl, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_mag, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> data, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_typu, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_kontr, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> przychod, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> rozchod, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(3)")] string rodzaj, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> wycena, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(6)")] string brutto_netto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_uzy, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(30)")] string num_format, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> num_okresnumeracji, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> num_niezalezny, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> tryb_rejestracji, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(30)")] string numer_dh, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> marzowy)
		{
			return ((ISingleResult<JL_DodajWTleDokumentMagazynowyResult>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id_firmy, id_dok_handl, id_mag, data, id_typu, id_kontr, przychod, rozchod, rodzaj, wycena, brutto_netto, id_uzy, num_format, num_okresnumeracji, num_niezalezny, tryb_rejestracji, numer_dh, marzowy).ReturnValue));
		}
		
		/// <summary>
		/// Passes id_fir, id_mag, NAZWA, KOD_TREE and poziom to dbo.AP_TreeDodajGalaz and returns
		/// its result set. KOD_TREE is declared Char(30), a fixed-length type, so a shorter value
		/// such as "A1" is held on the database side as "A1" followed by 28 spaces.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.AP_TreeDodajGalaz")]
		public ISingleResult<AP_TreeDodajGalazResult> AP_TreeDodajGalaz([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_fir, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_mag, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NAZWA", DbType="VarChar(50)")] string nAZWA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="KOD_TREE", DbType="Char(30)")] string kOD_TREE, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> poziom)
		{
			return ((ISingleResult<AP_TreeDodajGalazResult>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id_fir, id_mag, nAZWA, kOD_TREE, poziom).ReturnValue));
		}
		
		/// <summary>
		/// Sends two ids and returns only the procedure's return code. Nothing else comes back, so
		/// any further outcome has to be read by querying again.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.AP_TreeImportujKategorie")]
		public int AP_TreeImportujKategorie([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_mag, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_uzyt)
		{
			return ((int)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id_mag, id_uzyt).ReturnValue));
		}
		
		/// <summary>
		/// Takes id_mag_in, id_mag, id_uzyt and the int wiazac. id_mag_in and id_mag are both
		/// decimal?, so swapping the two C# arguments compiles and swaps them on the database side
		/// as well.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.AP_TreeImportujKategorieWielopoziomowe")]
		public int AP_TreeImportujKategorieWielopoziomowe([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_mag_in, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_mag, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_uzyt, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> wiazac)
		{
			return ((int)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id_mag_in, id_mag, id_uzyt, wiazac).ReturnValue));
		}
		
		/// <summary>
		/// Returns only the return code. Rows this context has already loaded keep their cached
		/// values even if a procedure changed them in the database. Call Refresh with
		/// RefreshMode.OverwriteCurrentValues, or use a new context, to see the database state;
		/// querying again through the same context returns the cached objects.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.AP_TreeUsunGalazWszystkie")]
		public int AP_TreeUsunGalazWszystkie([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_magazynu, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_uzyt)
		{
			return ((int)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id_magazynu, id_uzyt).ReturnValue));
		}
		
		/// <summary>
		/// Single-parameter call. A null argument is sent as a database NULL because the parameter
		/// is Nullable&lt;decimal&gt;. The SQL name is the attribute's ID_POZYCJI_ZAMOWIENIA.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.RM_UsunPozycjeZamowienia")]
		public int RM_UsunPozycjeZamowienia([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_POZYCJI_ZAMOWIENIA", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_POZYCJI_ZAMOWIENIA)
		{
			return ((int)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD_POZYCJI_ZAMOWIENIA).ReturnValue));
		}
		
		/// <summary>
		/// All ids here are declared Int, not the Decimal(18,0) used by most other wrappers.
		/// Decimal ids from the row types must be converted by the caller, and nothing above
		/// int.MaxValue (2,147,483,647) can be passed. id_dok_handl, the eighth parameter, is
		/// input-output, and trybrejestracji follows it as an ordinary input.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.JL_DodajParagonServer_Pre")]
		public int JL_DodajParagonServer_Pre([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id_sesji, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id_mag, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id_firmy, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> data, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id_kontrahenta, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id_typu, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string miejsce, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] ref System.Nullable<decimal> id_dok_handl, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> trybrejestracji)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id_sesji, id_mag, id_firmy, data, id_kontrahenta, id_typu, miejsce, id_dok_handl, trybrejestracji);
			// Index 7 is id_dok_handl's position: id_sesji is 0 and miejsce is 6. The value read
			// back replaces whatever the caller passed in, null included.
			id_dok_handl = ((System.Nullable<decimal>)(result.GetParameterValue(7)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Calls dbo.JL_DodajDokumentMagazynowy, a different procedure from
		/// JL_DodajDokumentMagazynowy_Server. It has the same fourteen leading inputs but types
		/// rodzaj as VarChar(2) and wycena as a VarChar(1) string, where the _Server call uses
		/// Char(2) and a Char(1) char?. It has no ref parameter, so the only result is the return
		/// code.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.JL_DodajDokumentMagazynowy")]
		public int JL_DodajDokumentMagazynowy([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id_mag, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> data, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id_typu, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id_kontr, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id_mag_doc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> przychod, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> rozchod, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(2)")] string rodzaj, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(1)")] string wycena, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(6)")] string brutto_netto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id_uzy, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> trybrejestracji, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> marzowy, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_zamowienia)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id_mag, data, id_typu, id_kontr, id_mag_doc, przychod, rozchod, rodzaj, wycena, brutto_netto, id_uzy, trybrejestracji, marzowy, id_zamowienia);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Thirteen parameters, with id_dokumentu last and input-output. Ids are Decimal(18,0)
		/// here, where the JL_DodajDokumentMagazynowy family uses Int, so a decimal? id read from a
		/// row type can be passed straight through.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.AP_DodajWTleDokMag_Server")]
		public int AP_DodajWTleDokMag_Server([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_firmy, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_dok_handl, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_mag, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> data, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_typu, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_kontr, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> przychod, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> rozchod, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(2)")] string rodzaj, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> wycena, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(6)")] string brutto_netto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_uzy, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] ref System.Nullable<decimal> id_dokumentu)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id_firmy, id_dok_handl, id_mag, data, id_typu, id_kontr, przychod, rozchod, rodzaj, wycena, brutto_netto, id_uzy, id_dokumentu);
			// Index 12 is id_dokumentu, the last of thirteen parameters: id_firmy is 0 and id_uzy
			// is 11.
			id_dokumentu = ((System.Nullable<decimal>)(result.GetParameterValue(12)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Unpacks a JLZmienPozParams into the thirty-four arguments of
		/// JL_ZatwierdzZmianePozycji_Server and passes errmsg through by ref, so the caller's own
		/// variable receives the message. It has no FunctionAttribute and calls the mapped method
		/// rather than ExecuteMethodCall, which keeps GetCurrentMethod inside the attributed
		/// method. Every non-string property is non-nullable, so those arguments reach the database
		/// as values, never NULL; an unset decimal goes out as 0.
		/// </summary>
		public int JL_ZatwierdzZmianePozycji(JLZmienPozParams p, ref string errmsg)
		{
			// Positions must match the callee's parameter list one for one. errmsg sits between
			// tryb_rejestracji and zn_ceny at index 26, which is where the callee reads it back. A
			// new property has to be added both to JLZmienPozParams and to this list, at the same
			// place as the new parameter.
			return this.JL_ZatwierdzZmianePozycji_Server(p.id_dok_mag, p.id_dok_handl, p.id_poz_dok, p.id_art, p.rodzaj_poz, p.rodzaj_art, p.data, p.jednostka, p.przelicznik, p.kodVAT, p.cena_netto , p.cena_brutto, p.cena_netto_wal, p.cena_brutto_wal, p.rabat, p.znak, p.op_wydano, p.op_przyjeto, p.ilosc_new, p.ilosc_old , p.fifo_lifo, p.wycena, p.akcja, p.id_poz_korygowanej, p.nr_paczki, p.tryb_rejestracji, ref errmsg, p.zn_ceny, p.czb_marza, p.nr_serii_we, p.data_waznosci_we, p.TYP_TRANSKACJI_TRANSGRANICZNEJ, p.podlega_for, p.pomin_zmiany_cen);
		}
		
		/// <summary>
		/// Mapped call with thirty-four parameters, of which only errmsg, a VarChar(1000), is
		/// input-output. cena_netto and cena_brutto are declared Decimal(14,2) here, while the _wal
		/// prices and the prices in JL_ZatwierdzPozycje_Server are Decimal(14,4). The declared
		/// parameter type, not the C# decimal, sets the scale the database receives.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.JL_ZatwierdzZmianePozycji_Server")]
		public int JL_ZatwierdzZmianePozycji_Server([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_dok_mag, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_dok_handl, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_poz_dok, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_art, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> rodzaj_poz, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> rodzaj_art, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> data, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(10)")] string jednostka, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,6)")] System.Nullable<decimal> przelicznik, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(3)")] string kodVAT, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,2)")] System.Nullable<decimal> cena_netto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,2)")] System.Nullable<decimal> cena_brutto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,4)")] System.Nullable<decimal> cena_netto_wal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,4)")] System.Nullable<decimal> cena_brutto_wal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(8,2)")] System.Nullable<decimal> rabat, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> znak, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,4)")] System.Nullable<decimal> op_wydano, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,4)")] System.Nullable<decimal> op_przyjeto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,4)")] System.Nullable<decimal> ilosc_new, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,4)")] System.Nullable<decimal> ilosc_old, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(4)")] string fifo_lifo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> wycena, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(3)")] string akcja, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_poz_korygowanej, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(20)")] string nr_paczki, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> tryb_rejestracji, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(1000)")] ref string errmsg, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> zn_ceny, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,4)")] System.Nullable<decimal> czb_marza, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string nr_serii_we, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> data_waznosci_we, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(30)")] string TYP_TRANSKACJI_TRANSGRANICZNEJ, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> podlega_for, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> pomin_zmiany_cen)
		{
			// errmsg's current value is sent in along with the other arguments. A message left in
			// the caller's variable by an earlier call becomes input to this one unless the caller
			// resets it first.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id_dok_mag, id_dok_handl, id_poz_dok, id_art, rodzaj_poz, rodzaj_art, data, jednostka, przelicznik, kodVAT, cena_netto, cena_brutto, cena_netto_wal, cena_brutto_wal, rabat, znak, op_wydano, op_przyjeto, ilosc_new, ilosc_old, fifo_lifo, wycena, akcja, id_poz_korygowanej, nr_paczki, tryb_rejestracji, errmsg, zn_ceny, czb_marza, nr_serii_we, data_waznosci_we, TYP_TRANSKACJI_TRANSGRANICZNEJ, podlega_for, pomin_zmiany_cen);
			// Index 26 is errmsg: id_dok_mag is 0 and tryb_rejestracji is 25. A NULL from the
			// database leaves errmsg null, so callers cannot count on getting a string back.
			errmsg = ((string)(result.GetParameterValue(26)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Sixteen parameters: thirteen inputs, then three input-output values. These are a decimal
		/// document id, an int date and an error text of up to 255 characters. All three are sent
		/// with the caller's current contents and overwritten afterwards.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.JL_DodajDokumentKorekty_Server")]
		public int JL_DodajDokumentKorekty_Server([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_dok_korygowanego, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_dok_oryginalnego, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> data, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_kontrahenta, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_platnika, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_firmy, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_magazynu, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_typu, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_sesji, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> data_otrzymania, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> korektakontrahenta, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> data_uzgodnienia_korekty, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> korekta_uzgodniona, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] ref System.Nullable<decimal> id_dok_korekty_out, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] ref System.Nullable<int> data_ost_korekty_out, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(255)")] ref string errmsg)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id_dok_korygowanego, id_dok_oryginalnego, data, id_kontrahenta, id_platnika, id_firmy, id_magazynu, id_typu, id_sesji, data_otrzymania, korektakontrahenta, data_uzgodnienia_korekty, korekta_uzgodniona, id_dok_korekty_out, data_ost_korekty_out, errmsg);
			// Indexes 13, 14 and 15 are the last three parameters, id_dok_korekty_out,
			// data_ost_korekty_out and errmsg. korekta_uzgodniona at 12 is the last input.
			id_dok_korekty_out = ((System.Nullable<decimal>)(result.GetParameterValue(13)));
			data_ost_korekty_out = ((System.Nullable<int>)(result.GetParameterValue(14)));
			errmsg = ((string)(result.GetParameterValue(15)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Adds id_dok_magazynowego as a fifteenth, input-output parameter to the inputs of
		/// JL_DodajDokumentMagazynowy. The ids are Int except id_zamowienia and the returned id,
		/// which are Decimal(18,0). The id that comes back therefore matches the decimal type of
		/// DOKUMENT_MAGAZYNOWY.ID_DOK_MAGAZYNOWEGO without conversion.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.JL_DodajDokumentMagazynowy_Server")]
		public int JL_DodajDokumentMagazynowy_Server([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id_mag, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> data, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id_typu, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id_kontr, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id_mag_doc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> przychod, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> rozchod, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(2)")] string rodzaj, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> wycena, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(6)")] string brutto_netto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id_uzy, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> trybrejestracji, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> marzowy, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_zamowienia, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] ref System.Nullable<decimal> id_dok_magazynowego)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id_mag, data, id_typu, id_kontr, id_mag_doc, przychod, rozchod, rodzaj, wycena, brutto_netto, id_uzy, trybrejestracji, marzowy, id_zamowienia, id_dok_magazynowego);
			// Index 14 is the last parameter (id_mag is 0, id_zamowienia 13). A NULL from the
			// database leaves the caller's variable without a value.
			id_dok_magazynowego = ((System.Nullable<decimal>)(result.GetParameterValue(14)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Thirty-seven parameters, five of them input-output: ilosc, the two wartosc_pozycji
		/// values, r_id_poz_dok and err_cichy. ilosc is sent and then replaced by the procedure's
		/// value, so keep a copy before the call if the sent figure is needed later. rabat is
		/// Decimal(8,4) while rabat2 is Decimal(8,2).
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.JL_ZatwierdzPozycje_Server")]
		public int JL_ZatwierdzPozycje_Server([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_dok_mag, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_dok_handl, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_art, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> rodzaj_poz, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> rodzaj_art, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(10)")] string jednostka, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,6)")] System.Nullable<decimal> przelicznik, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,4)")] ref System.Nullable<decimal> ilosc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(3)")] string kodVAT, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,4)")] System.Nullable<decimal> cena_netto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,4)")] System.Nullable<decimal> cena_brutto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,4)")] System.Nullable<decimal> cena_netto_wal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,4)")] System.Nullable<decimal> cena_brutto_wal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(8,4)")] System.Nullable<decimal> rabat, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> znak, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(8,2)")] System.Nullable<decimal> rabat2, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> znak2, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(4)")] string fifo_lifo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> ostrzegaj_stan_zero, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> data, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> wycena, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,4)")] System.Nullable<decimal> op_wydano, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,4)")] System.Nullable<decimal> op_przyjeto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> pozycja_drs, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(20)")] string nr_paczki, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> oblicz_wartosc_pozycji, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> tryb_rejestracji, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_poz_dostawy, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,2)")] ref System.Nullable<decimal> wartosc_pozycji_netto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,2)")] ref System.Nullable<decimal> wartosc_pozycji_brutto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] ref System.Nullable<decimal> r_id_poz_dok, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> tryb_cichy, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(8000)")] ref string err_cichy, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> zn_ceny, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,4)")] System.Nullable<decimal> czb_marza, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string nr_serii_we, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> data_waznosci_we)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id_dok_mag, id_dok_handl, id_art, rodzaj_poz, rodzaj_art, jednostka, przelicznik, ilosc, kodVAT, cena_netto, cena_brutto, cena_netto_wal, cena_brutto_wal, rabat, znak, rabat2, znak2, fifo_lifo, ostrzegaj_stan_zero, data, wycena, op_wydano, op_przyjeto, pozycja_drs, nr_paczki, oblicz_wartosc_pozycji, tryb_rejestracji, id_poz_dostawy, wartosc_pozycji_netto, wartosc_pozycji_brutto, r_id_poz_dok, tryb_cichy, err_cichy, zn_ceny, czb_marza, nr_serii_we, data_waznosci_we);
			// Output indexes are ilosc 7, wartosc_pozycji_netto 28, wartosc_pozycji_brutto 29,
			// r_id_poz_dok 30 and err_cichy 32. tryb_cichy at 31 is input-only and is skipped.
			// Inserting a parameter before position 32 moves every later index read here.
			ilosc = ((System.Nullable<decimal>)(result.GetParameterValue(7)));
			wartosc_pozycji_netto = ((System.Nullable<decimal>)(result.GetParameterValue(28)));
			wartosc_pozycji_brutto = ((System.Nullable<decimal>)(result.GetParameterValue(29)));
			r_id_poz_dok = ((System.Nullable<decimal>)(result.GetParameterValue(30)));
			// err_cichy is declared VarChar(8000), far wider than the 255 or 1000 characters of
			// the message parameters in the other wrappers.
			err_cichy = ((string)(result.GetParameterValue(32)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Four inputs and four input-output totals declared Decimal(16,2). The caller's current
		/// totals are sent in and all four are replaced from positions 4 to 7, so one call fills
		/// both the plain and the _wal pair.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.JL_SumujDokumentHandlowy_Server")]
		public int JL_SumujDokumentHandlowy_Server([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_dok_handl, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> rodzaj_dok, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(6)")] string brutto_netto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> nr_filtra, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,2)")] ref System.Nullable<decimal> suma_netto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,2)")] ref System.Nullable<decimal> suma_brutto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,2)")] ref System.Nullable<decimal> suma_netto_wal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,2)")] ref System.Nullable<decimal> suma_brutto_wal)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id_dok_handl, rodzaj_dok, brutto_netto, nr_filtra, suma_netto, suma_brutto, suma_netto_wal, suma_brutto_wal);
			// Positions follow the signature: suma_netto 4, suma_brutto 5, suma_netto_wal 6,
			// suma_brutto_wal 7. nr_filtra at 3 is the last input.
			suma_netto = ((System.Nullable<decimal>)(result.GetParameterValue(4)));
			suma_brutto = ((System.Nullable<decimal>)(result.GetParameterValue(5)));
			suma_netto_wal = ((System.Nullable<decimal>)(result.GetParameterValue(6)));
			suma_brutto_wal = ((System.Nullable<decimal>)(result.GetParameterValue(7)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Two overloads share this name and procedure. This one takes rodzaj_dok as char? and the
		/// one below takes a string, both declared Char(2). C# picks this overload for a char
		/// argument such as 'X' and the other for a string such as "XY". A char sends one character
		/// into the two-character parameter.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.JL_SumujDokumentMagazynowy_Server")]
		public int JL_SumujDokumentMagazynowy_Server([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id_dok_mag, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(2)")] System.Nullable<char> rodzaj_dok, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(6)")] string brutto_netto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> nr_filtra, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,6)")] ref System.Nullable<decimal> suma_netto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,6)")] ref System.Nullable<decimal> suma_brutto)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id_dok_mag, rodzaj_dok, brutto_netto, nr_filtra, suma_netto, suma_brutto);
			// Indexes 4 and 5 are suma_netto and suma_brutto, the only input-output parameters.
			// They are Decimal(16,6), a finer scale than the Decimal(16,2) totals of the
			// commercial-document sums.
			suma_netto = ((System.Nullable<decimal>)(result.GetParameterValue(4)));
			suma_brutto = ((System.Nullable<decimal>)(result.GetParameterValue(5)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Has the same parameter list, types and output positions as
		/// JL_SumujDokumentHandlowy_Server but maps to
		/// dbo.JL_SumujDokumentHandlowyBezRabatu_Server. Nothing in the types tells the two apart,
		/// so only the method name decides which procedure runs.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.JL_SumujDokumentHandlowyBezRabatu_Server")]
		public int JL_SumujDokumentHandlowyBezRabatu_Server([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_dok_handl, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> rodzaj_dok, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(6)")] string brutto_netto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> nr_filtra, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,2)")] ref System.Nullable<decimal> suma_netto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,2)")] ref System.Nullable<decimal> suma_brutto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,2)")] ref System.Nullable<decimal> suma_netto_wal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,2)")] ref System.Nullable<decimal> suma_brutto_wal)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id_dok_handl, rodzaj_dok, brutto_netto, nr_filtra, suma_netto, suma_brutto, suma_netto_wal, suma_brutto_wal);
			suma_netto = ((System.Nullable<decimal>)(result.GetParameterValue(4)));
			suma_brutto = ((System.Nullable<decimal>)(result.GetParameterValue(5)));
			suma_netto_wal = ((System.Nullable<decimal>)(result.GetParameterValue(6)));
			suma_brutto_wal = ((System.Nullable<decimal>)(result.GetParameterValue(7)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// rodzaj_dok is a string here, so up to two characters fit the Char(2) declaration.
		/// Otherwise it matches the char? overload, including output indexes 4 and 5.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.JL_SumujDokumentMagazynowy_Server")]
		public int JL_SumujDokumentMagazynowy_Server([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id_dok_mag, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(2)")] string rodzaj_dok, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(6)")] string brutto_netto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> nr_filtra, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,6)")] ref System.Nullable<decimal> suma_netto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,6)")] ref System.Nullable<decimal> suma_brutto)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id_dok_mag, rodzaj_dok, brutto_netto, nr_filtra, suma_netto, suma_brutto);
			suma_netto = ((System.Nullable<decimal>)(result.GetParameterValue(4)));
			suma_brutto = ((System.Nullable<decimal>)(result.GetParameterValue(5)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// IsComposable=true maps this as a database function rather than a stored procedure. The
		/// return type is object, so the caller must cast whatever value comes back. There are
		/// thirty-five parameters: errmsg, a VarChar(255), is passed by ref at index 33 and
		/// data_vat comes after it.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.JL_ZatwierdzDokumentMagazynowy_Server", IsComposable=true)]
		public object JL_ZatwierdzDokumentMagazynowy_Server([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_dok_mag, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_typu, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(3)")] string rodzaj_dok, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> data, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_kontr, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_mag_doc, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> przychod, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> rozchod, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,2)")] System.Nullable<decimal> suma_netto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,2)")] System.Nullable<decimal> suma_brutto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_dok_handl, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(30)")] string numer, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(30)")] string num_format, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> num_okresnumeracji, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> num_auto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> num_niezalezny, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id_firmy, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id_mag, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(6)")] string brutto_netto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,2)")] System.Nullable<decimal> dh_suma_netto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,2)")] System.Nullable<decimal> dh_suma_brutto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> przeliczaj_ceny, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> dodaj_ceny_MM, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> aktualizuj_ceny_sprz_MM, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id_kasy, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,2)")] System.Nullable<decimal> wplata_biezaca, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,2)")] System.Nullable<decimal> zaliczka, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_uzytkownika, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_pracownika, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(1000)")] string uwagi, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> ro_id, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(30)")] string ro_forma, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> ro_termin, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(255)")] ref string errmsg, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> data_vat)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id_dok_mag, id_typu, rodzaj_dok, data, id_kontr, id_mag_doc, przychod, rozchod, suma_netto, suma_brutto, id_dok_handl, numer, num_format, num_okresnumeracji, num_auto, num_niezalezny, id_firmy, id_mag, brutto_netto, dh_suma_netto, dh_suma_brutto, przeliczaj_ceny, dodaj_ceny_MM, aktualizuj_ceny_sprz_MM, id_kasy, wplata_biezaca, zaliczka, id_uzytkownika, id_pracownika, uwagi, ro_id, ro_forma, ro_termin, errmsg, data_vat);
			// errmsg is read from position 33, between ro_termin at 32 and data_vat at 34.
			errmsg = ((string)(result.GetParameterValue(33)));
			// ReturnValue is passed on without conversion. Unboxing it in C# requires the exact
			// runtime type of the boxed value.
			return ((object)(result.ReturnValue));
		}
		
		/// <summary>
		/// Also mapped with IsComposable=true and returned as object. It has fifty-one inputs and
		/// no ref parameter, so unlike the warehouse function it has no message output. No Name is
		/// set on its parameters, so each C# name, such as num_niezalezna, is the SQL parameter
		/// name that is sent; renaming a C# parameter here changes the call.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.JL_ZatwierdzDokumentHandlowy_Server", IsComposable=true)]
		public object JL_ZatwierdzDokumentHandlowy_Server([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_dok_handl, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_typu, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(30)")] string numer, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(30)")] string num_format, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> num_okresnumeracji, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> num_auto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> num_niezalezna, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id_firmy, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id_mag, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string forma_platnosci, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string miejsce, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> data_wplywu, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> data_wystawienia, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> data_sprzedazy, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id_kontrahenta, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id_platnika, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(50)")] string odebral, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(1000)")] string uwagi, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(9,2)")] System.Nullable<decimal> rabat, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> znak, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> termin_plat, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,2)")] System.Nullable<decimal> zaliczka, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,2)")] System.Nullable<decimal> wplata_biezaca, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,2)")] System.Nullable<decimal> wplata_biezaca_wal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,2)")] System.Nullable<decimal> wartosc_netto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> znak_wn, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,2)")] System.Nullable<decimal> wartosc_brutto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> dok_wal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(3)")] string sym_wal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,8)")] System.Nullable<decimal> przelicznik_wal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> data_kursu_wal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,2)")] System.Nullable<decimal> wartosc_netto_wal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,2)")] System.Nullable<decimal> wartosc_brutto_wal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(1)")] System.Nullable<char> rodzaj_dok, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(6)")] string brutto_netto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(4)")] string fifo_lifo, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> przeliczaj_ceny, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_dok_korygowanego, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> fiskalny_ok, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id_kasy, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_uzytkownika, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_pracownika, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> tryb_rejestracji, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_rachunku, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> potwierdzony_ue, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> trojstronny_ue, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_fzal_org, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> bez_errmsg, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> uproszczony, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> zaliczka_odroczona, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> data_otrzymania)
		{
			// The argument list is a straight copy of the signature order; with fifty-one
			// decimal?, int?, byte? and string arguments, a transposition between two of the same
			// type still compiles.
			return ((object)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id_dok_handl, id_typu, numer, num_format, num_okresnumeracji, num_auto, num_niezalezna, id_firmy, id_mag, forma_platnosci, miejsce, data_wplywu, data_wystawienia, data_sprzedazy, id_kontrahenta, id_platnika, odebral, uwagi, rabat, znak, termin_plat, zaliczka, wplata_biezaca, wplata_biezaca_wal, wartosc_netto, znak_wn, wartosc_brutto, dok_wal, sym_wal, przelicznik_wal, data_kursu_wal, wartosc_netto_wal, wartosc_brutto_wal, rodzaj_dok, brutto_netto, fifo_lifo, przeliczaj_ceny, id_dok_korygowanego, fiskalny_ok, id_kasy, id_uzytkownika, id_pracownika, tryb_rejestracji, id_rachunku, potwierdzony_ue, trojstronny_ue, id_fzal_org, bez_errmsg, uproszczony, zaliczka_odroczona, data_otrzymania).ReturnValue));
		}
		
		/// <summary>
		/// Composable mapping with eleven inputs, returned as object. Most ids are Decimal(18,0),
		/// but id_kasy is Int, as in the two functions above, so it accepts only int values.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.AP_GenerujRozliczenieDokumentuHandlowego", IsComposable=true)]
		public object AP_GenerujRozliczenieDokumentuHandlowego([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_firmy, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_mag, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_dok_handl, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,2)")] System.Nullable<decimal> wplata_biezaca, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(3)")] string sym_wal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(14,2)")] System.Nullable<decimal> zaliczka, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> id_kasy, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_rachunku, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_uzytkownika, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_pracownika, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> znak_wn)
		{
			return ((object)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id_firmy, id_mag, id_dok_handl, wplata_biezaca, sym_wal, zaliczka, id_kasy, id_rachunku, id_uzytkownika, id_pracownika, znak_wn).ReturnValue));
		}
		
		/// <summary>
		/// Composable mapping of dbo.RM_ZatwierdzZamowienie with thirty-seven inputs.
		/// RM_ZatwierdzZamowienieOld and RM_ZatwierdzZamowienieOld7v map the same database name as
		/// non-composable calls returning int, with thirty-four and thirty parameters. The wrapper
		/// chosen decides both how the call is issued and whether the trailing parameters, up to
		/// FakturaParagon, NumerPrzesylki and IdOperatoraPrzesylki, are sent.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.RM_ZatwierdzZamowienie", IsComposable=true)]
		public object RM_ZatwierdzZamowienie([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_ZAMOWIENIA", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_ZAMOWIENIA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_KONTRAHENTA", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_KONTRAHENTA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_TYPU", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_TYPU, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NUMER", DbType="VarChar(30)")] string nUMER, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NUM_FORMAT", DbType="VarChar(30)")] string nUM_FORMAT, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NUM_OKRESNUMERACJI", DbType="TinyInt")] System.Nullable<byte> nUM_OKRESNUMERACJI, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NUM_AUTO", DbType="TinyInt")] System.Nullable<byte> nUM_AUTO, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NUM_NIEZALEZNY", DbType="TinyInt")] System.Nullable<byte> nUM_NIEZALEZNY, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AUTONUMER", DbType="Int")] System.Nullable<int> aUTONUMER, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_FIRMY", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_FIRMY, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_MAG", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_MAG, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DATA", DbType="Int")] System.Nullable<int> dATA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DATA_REALIZACJI", DbType="Int")] System.Nullable<int> dATA_REALIZACJI, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ZALICZKA", DbType="Decimal(14,4)")] System.Nullable<decimal> zALICZKA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PRIORYTET", DbType="TinyInt")] System.Nullable<byte> pRIORYTET, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AUTO_REZERWACJA", DbType="TinyInt")] System.Nullable<byte> aUTO_REZERWACJA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NR_ZAM_KLIENTA", DbType="VarChar(30)")] string nR_ZAM_KLIENTA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TYP", DbType="TinyInt")] System.Nullable<byte> tYP, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_PRACOWNIKA", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_PRACOWNIKA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PRZELICZNIK_WAL", DbType="Decimal(14,6)")] System.Nullable<decimal> pRZELICZNIK_WAL, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DATA_KURS_WAL", DbType="Int")] System.Nullable<int> dATA_KURS_WAL, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SYM_WAL", DbType="VarChar(3)")] string sYM_WAL, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DOK_WAL", DbType="TinyInt")] System.Nullable<byte> dOK_WAL, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FLAGA_STANU", DbType="TinyInt")] System.Nullable<byte> fLAGA_STANU, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> trybrejestracji, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="RABAT_NARZUT", DbType="Decimal(6,2)")] System.Nullable<decimal> rABAT_NARZUT, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ZNAK_RABATU", DbType="TinyInt")] System.Nullable<byte> zNAK_RABATU, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UWAGI", DbType="VarChar(1000)")] string uWAGI, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_RACHUNKU", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_RACHUNKU, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="InformacjeDodatkowe", DbType="VarChar(1000)")] string informacjeDodatkowe, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OsobaZamawiajaca", DbType="VarChar(101)")] string osobaZamawiajaca, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Id_KONTAKTU", DbType="Decimal(18,0)")] System.Nullable<decimal> id_KONTAKTU, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FormaPlatnosci", DbType="VarChar(50)")] string formaPlatnosci, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DniPlatnosci", DbType="Int")] System.Nullable<int> dniPlatnosci, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FakturaParagon", DbType="TinyInt")] System.Nullable<byte> fakturaParagon, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NumerPrzesylki", DbType="VarChar(50)")] string numerPrzesylki, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IdOperatoraPrzesylki", DbType="Decimal(18,0)")] System.Nullable<decimal> idOperatoraPrzesylki)
		{
			// Mixed-case Names such as InformacjeDodatkowe, OsobaZamawiajaca and Id_KONTAKTU are
			// sent exactly as written in their ParameterAttribute. The C# names here only have to
			// line up by position.
			return ((object)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD_ZAMOWIENIA, iD_KONTRAHENTA, iD_TYPU, nUMER, nUM_FORMAT, nUM_OKRESNUMERACJI, nUM_AUTO, nUM_NIEZALEZNY, aUTONUMER, iD_FIRMY, iD_MAG, dATA, dATA_REALIZACJI, zALICZKA, pRIORYTET, aUTO_REZERWACJA, nR_ZAM_KLIENTA, tYP, iD_PRACOWNIKA, pRZELICZNIK_WAL, dATA_KURS_WAL, sYM_WAL, dOK_WAL, fLAGA_STANU, trybrejestracji, rABAT_NARZUT, zNAK_RABATU, uWAGI, iD_RACHUNKU, informacjeDodatkowe, osobaZamawiajaca, id_KONTAKTU, formaPlatnosci, dniPlatnosci, fakturaParagon, numerPrzesylki, idOperatoraPrzesylki).ReturnValue));
		}
		
		/// <summary>
		/// Thirty-eight parameters in the same order as RM_ZatwierdzZamowienie, except that
		/// ID_RACHUNKU is not at position 28. Instead ErrMsg is input-output at 36, and
		/// id_rachunku, which has no Name, is appended last at 37.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.RM_ZatwierdzZamowienie_Server")]
		public int RM_ZatwierdzZamowienie_Server([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_ZAMOWIENIA", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_ZAMOWIENIA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_KONTRAHENTA", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_KONTRAHENTA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_TYPU", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_TYPU, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NUMER", DbType="VarChar(30)")] string nUMER, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NUM_FORMAT", DbType="VarChar(30)")] string nUM_FORMAT, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NUM_OKRESNUMERACJI", DbType="TinyInt")] System.Nullable<byte> nUM_OKRESNUMERACJI, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NUM_AUTO", DbType="TinyInt")] System.Nullable<byte> nUM_AUTO, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NUM_NIEZALEZNY", DbType="TinyInt")] System.Nullable<byte> nUM_NIEZALEZNY, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AUTONUMER", DbType="Int")] System.Nullable<int> aUTONUMER, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_FIRMY", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_FIRMY, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_MAG", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_MAG, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DATA", DbType="Int")] System.Nullable<int> dATA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DATA_REALIZACJI", DbType="Int")] System.Nullable<int> dATA_REALIZACJI, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ZALICZKA", DbType="Decimal(14,4)")] System.Nullable<decimal> zALICZKA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PRIORYTET", DbType="TinyInt")] System.Nullable<byte> pRIORYTET, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AUTO_REZERWACJA", DbType="TinyInt")] System.Nullable<byte> aUTO_REZERWACJA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NR_ZAM_KLIENTA", DbType="VarChar(30)")] string nR_ZAM_KLIENTA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TYP", DbType="TinyInt")] System.Nullable<byte> tYP, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_PRACOWNIKA", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_PRACOWNIKA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PRZELICZNIK_WAL", DbType="Decimal(14,6)")] System.Nullable<decimal> pRZELICZNIK_WAL, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DATA_KURS_WAL", DbType="Int")] System.Nullable<int> dATA_KURS_WAL, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SYM_WAL", DbType="VarChar(3)")] string sYM_WAL, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DOK_WAL", DbType="TinyInt")] System.Nullable<byte> dOK_WAL, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FLAGA_STANU", DbType="TinyInt")] System.Nullable<byte> fLAGA_STANU, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> trybrejestracji, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="RABAT_NARZUT", DbType="Decimal(6,2)")] System.Nullable<decimal> rABAT_NARZUT, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ZNAK_RABATU", DbType="TinyInt")] System.Nullable<byte> zNAK_RABATU, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UWAGI", DbType="VarChar(1000)")] string uWAGI, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="InformacjeDodatkowe", DbType="VarChar(1000)")] string informacjeDodatkowe, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OsobaZamawiajaca", DbType="VarChar(101)")] string osobaZamawiajaca, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Id_KONTAKTU", DbType="Decimal(18,0)")] System.Nullable<decimal> id_KONTAKTU, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FormaPlatnosci", DbType="VarChar(50)")] string formaPlatnosci, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DniPlatnosci", DbType="Int")] System.Nullable<int> dniPlatnosci, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FakturaParagon", DbType="TinyInt")] System.Nullable<byte> fakturaParagon, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NumerPrzesylki", DbType="VarChar(50)")] string numerPrzesylki, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IdOperatoraPrzesylki", DbType="Decimal(18,0)")] System.Nullable<decimal> idOperatoraPrzesylki, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ErrMsg", DbType="VarChar(255)")] ref string errMsg, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_rachunku)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD_ZAMOWIENIA, iD_KONTRAHENTA, iD_TYPU, nUMER, nUM_FORMAT, nUM_OKRESNUMERACJI, nUM_AUTO, nUM_NIEZALEZNY, aUTONUMER, iD_FIRMY, iD_MAG, dATA, dATA_REALIZACJI, zALICZKA, pRIORYTET, aUTO_REZERWACJA, nR_ZAM_KLIENTA, tYP, iD_PRACOWNIKA, pRZELICZNIK_WAL, dATA_KURS_WAL, sYM_WAL, dOK_WAL, fLAGA_STANU, trybrejestracji, rABAT_NARZUT, zNAK_RABATU, uWAGI, informacjeDodatkowe, osobaZamawiajaca, id_KONTAKTU, formaPlatnosci, dniPlatnosci, fakturaParagon, numerPrzesylki, idOperatoraPrzesylki, errMsg, id_rachunku);
			// Index 36 is errMsg: IdOperatoraPrzesylki is 35 and id_rachunku is 37. Adding a
			// parameter before ErrMsg means changing this index as well.
			errMsg = ((string)(result.GetParameterValue(36)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Maps the same procedure as RM_ZatwierdzZamowienie_Server with thirty-six parameters,
		/// stopping after IdOperatoraPrzesylki. Neither ErrMsg nor id_rachunku is sent, and nothing
		/// is read back apart from the return code.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.RM_ZatwierdzZamowienie_Server")]
		public int RM_ZatwierdzZamowienieOld2_Server([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_ZAMOWIENIA", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_ZAMOWIENIA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_KONTRAHENTA", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_KONTRAHENTA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_TYPU", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_TYPU, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NUMER", DbType="VarChar(30)")] string nUMER, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NUM_FORMAT", DbType="VarChar(30)")] string nUM_FORMAT, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NUM_OKRESNUMERACJI", DbType="TinyInt")] System.Nullable<byte> nUM_OKRESNUMERACJI, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NUM_AUTO", DbType="TinyInt")] System.Nullable<byte> nUM_AUTO, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NUM_NIEZALEZNY", DbType="TinyInt")] System.Nullable<byte> nUM_NIEZALEZNY, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AUTONUMER", DbType="Int")] System.Nullable<int> aUTONUMER, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_FIRMY", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_FIRMY, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_MAG", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_MAG, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DATA", DbType="Int")] System.Nullable<int> dATA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DATA_REALIZACJI", DbType="Int")] System.Nullable<int> dATA_REALIZACJI, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ZALICZKA", DbType="Decimal(14,4)")] System.Nullable<decimal> zALICZKA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PRIORYTET", DbType="TinyInt")] System.Nullable<byte> pRIORYTET, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AUTO_REZERWACJA", DbType="TinyInt")] System.Nullable<byte> aUTO_REZERWACJA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NR_ZAM_KLIENTA", DbType="VarChar(30)")] string nR_ZAM_KLIENTA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TYP", DbType="TinyInt")] System.Nullable<byte> tYP, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_PRACOWNIKA", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_PRACOWNIKA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PRZELICZNIK_WAL", DbType="Decimal(14,6)")] System.Nullable<decimal> pRZELICZNIK_WAL, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DATA_KURS_WAL", DbType="Int")] System.Nullable<int> dATA_KURS_WAL, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SYM_WAL", DbType="VarChar(3)")] string sYM_WAL, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DOK_WAL", DbType="TinyInt")] System.Nullable<byte> dOK_WAL, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FLAGA_STANU", DbType="TinyInt")] System.Nullable<byte> fLAGA_STANU, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> trybrejestracji, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="RABAT_NARZUT", DbType="Decimal(6,2)")] System.Nullable<decimal> rABAT_NARZUT, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ZNAK_RABATU", DbType="TinyInt")] System.Nullable<byte> zNAK_RABATU, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UWAGI", DbType="VarChar(1000)")] string uWAGI, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="InformacjeDodatkowe", DbType="VarChar(1000)")] string informacjeDodatkowe, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OsobaZamawiajaca", DbType="VarChar(101)")] string osobaZamawiajaca, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Id_KONTAKTU", DbType="Decimal(18,0)")] System.Nullable<decimal> id_KONTAKTU, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FormaPlatnosci", DbType="VarChar(50)")] string formaPlatnosci, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DniPlatnosci", DbType="Int")] System.Nullable<int> dniPlatnosci, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FakturaParagon", DbType="TinyInt")] System.Nullable<byte> fakturaParagon, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NumerPrzesylki", DbType="VarChar(50)")] string numerPrzesylki, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IdOperatoraPrzesylki", DbType="Decimal(18,0)")] System.Nullable<decimal> idOperatoraPrzesylki)
		{
			return ((int)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD_ZAMOWIENIA, iD_KONTRAHENTA, iD_TYPU, nUMER, nUM_FORMAT, nUM_OKRESNUMERACJI, nUM_AUTO, nUM_NIEZALEZNY, aUTONUMER, iD_FIRMY, iD_MAG, dATA, dATA_REALIZACJI, zALICZKA, pRIORYTET, aUTO_REZERWACJA, nR_ZAM_KLIENTA, tYP, iD_PRACOWNIKA, pRZELICZNIK_WAL, dATA_KURS_WAL, sYM_WAL, dOK_WAL, fLAGA_STANU, trybrejestracji, rABAT_NARZUT, zNAK_RABATU, uWAGI, informacjeDodatkowe, osobaZamawiajaca, id_KONTAKTU, formaPlatnosci, dniPlatnosci, fakturaParagon, numerPrzesylki, idOperatoraPrzesylki).ReturnValue));
		}
		
		/// <summary>
		/// Eleven parameters. id_zamowienia at index 9 is input-output, and zamowienie_internetowe
		/// follows it as a plain input. Compared with RM_DodajZamowienie, it adds flaga_stanu and
		/// zamowienie_internetowe, calls a different procedure and returns the id through the ref
		/// argument rather than as result rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.RM_DodajZamowienie_Server")]
		public int RM_DodajZamowienie_Server([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_firmy, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_kontrahenta, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_magazynu, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> typ, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> data, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> semafor, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> trybrejestracji, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Char(6)")] string brutto_netto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> flaga_stanu, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] ref System.Nullable<decimal> id_zamowienia, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> zamowienie_internetowe)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id_firmy, id_kontrahenta, id_magazynu, typ, data, semafor, trybrejestracji, brutto_netto, flaga_stanu, id_zamowienia, zamowienie_internetowe);
			// Index 9 sits after flaga_stanu at 8. The caller's current value is sent in as well
			// before being replaced.
			id_zamowienia = ((System.Nullable<decimal>)(result.GetParameterValue(9)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Third mapping of dbo.RM_DodajPozycjeZamowienia. It adds ZNACZNIK_CENY (Char(1), char?)
		/// and NR_SERII (VarChar(50)) after the twenty shared parameters and has no
		/// TYP_TRANSKACJI_TRANSGRANICZNEJ. It differs from RM_DodajPozycjeZamowienia_Server in the
		/// procedure name, in ID_POZYCJI_ZAMOWIENIA being input-only, and in sending
		/// trybrejestracji under its C# name instead of the Name TRYBREJESTRACJI.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.RM_DodajPozycjeZamowienia")]
		public int RM_DodajPozycjeZamowienia1([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_POZYCJI_ZAMOWIENIA", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_POZYCJI_ZAMOWIENIA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_ZAMOWIENIA", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_ZAMOWIENIA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_ARTYKULU", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_ARTYKULU, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="KOD_VAT", DbType="VarChar(3)")] string kOD_VAT, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ZAMOWIONO", DbType="Decimal(16,6)")] System.Nullable<decimal> zAMOWIONO, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ZREALIZOWANO", DbType="Decimal(16,6)")] System.Nullable<decimal> zREALIZOWANO, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ZAREZERWOWANO", DbType="Decimal(16,6)")] System.Nullable<decimal> zAREZERWOWANO, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DO_REZERWACJI", DbType="Decimal(16,6)")] System.Nullable<decimal> dO_REZERWACJI, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CENA_NETTO", DbType="Decimal(14,4)")] System.Nullable<decimal> cENA_NETTO, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CENA_BRUTTO", DbType="Decimal(14,4)")] System.Nullable<decimal> cENA_BRUTTO, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CENA_NETTO_WAL", DbType="Decimal(14,4)")] System.Nullable<decimal> cENA_NETTO_WAL, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CENA_BRUTTO_WAL", DbType="Decimal(14,4)")] System.Nullable<decimal> cENA_BRUTTO_WAL, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PRZELICZNIK", DbType="Decimal(16,6)")] System.Nullable<decimal> pRZELICZNIK, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="JEDNOSTKA", DbType="VarChar(10)")] string jEDNOSTKA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NARZUT", DbType="Decimal(8,4)")] System.Nullable<decimal> nARZUT, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OPIS", DbType="VarChar(500)")] string oPIS, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ZNAK_NARZUTU", DbType="TinyInt")] System.Nullable<byte> zNAK_NARZUTU, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> trybrejestracji, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_DOSTAWY_REZ", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_DOSTAWY_REZ, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_WARIANTU_PRODUKTU", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_WARIANTU_PRODUKTU, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ZNACZNIK_CENY", DbType="Char(1)")] System.Nullable<char> zNACZNIK_CENY, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NR_SERII", DbType="VarChar(50)")] string nR_SERII)
		{
			return ((int)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD_POZYCJI_ZAMOWIENIA, iD_ZAMOWIENIA, iD_ARTYKULU, kOD_VAT, zAMOWIONO, zREALIZOWANO, zAREZERWOWANO, dO_REZERWACJI, cENA_NETTO, cENA_BRUTTO, cENA_NETTO_WAL, cENA_BRUTTO_WAL, pRZELICZNIK, jEDNOSTKA, nARZUT, oPIS, zNAK_NARZUTU, trybrejestracji, iD_DOSTAWY_REZ, iD_WARIANTU_PRODUKTU, zNACZNIK_CENY, nR_SERII).ReturnValue));
		}
		
		/// <summary>
		/// ID_POZYCJI_ZAMOWIENIA comes first and is passed by ref, so it is sent input-output and
		/// refreshed afterwards. It is the only wrapper here whose input-output parameter comes
		/// first.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.RM_DodajPozycjeZamowienia_Server")]
		public int RM_DodajPozycjeZamowienia_Server([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_POZYCJI_ZAMOWIENIA", DbType="Decimal(18,0)")] ref System.Nullable<decimal> iD_POZYCJI_ZAMOWIENIA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_ZAMOWIENIA", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_ZAMOWIENIA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_ARTYKULU", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_ARTYKULU, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="KOD_VAT", DbType="VarChar(3)")] string kOD_VAT, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ZAMOWIONO", DbType="Decimal(16,6)")] System.Nullable<decimal> zAMOWIONO, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ZREALIZOWANO", DbType="Decimal(16,6)")] System.Nullable<decimal> zREALIZOWANO, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ZAREZERWOWANO", DbType="Decimal(16,6)")] System.Nullable<decimal> zAREZERWOWANO, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DO_REZERWACJI", DbType="Decimal(16,6)")] System.Nullable<decimal> dO_REZERWACJI, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CENA_NETTO", DbType="Decimal(14,4)")] System.Nullable<decimal> cENA_NETTO, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CENA_BRUTTO", DbType="Decimal(14,4)")] System.Nullable<decimal> cENA_BRUTTO, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CENA_NETTO_WAL", DbType="Decimal(14,4)")] System.Nullable<decimal> cENA_NETTO_WAL, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CENA_BRUTTO_WAL", DbType="Decimal(14,4)")] System.Nullable<decimal> cENA_BRUTTO_WAL, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PRZELICZNIK", DbType="Decimal(16,6)")] System.Nullable<decimal> pRZELICZNIK, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="JEDNOSTKA", DbType="VarChar(10)")] string jEDNOSTKA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NARZUT", DbType="Decimal(8,4)")] System.Nullable<decimal> nARZUT, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OPIS", DbType="VarChar(500)")] string oPIS, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ZNAK_NARZUTU", DbType="TinyInt")] System.Nullable<byte> zNAK_NARZUTU, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TRYBREJESTRACJI", DbType="TinyInt")] System.Nullable<byte> tRYBREJESTRACJI, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_DOSTAWY_REZ", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_DOSTAWY_REZ, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_WARIANTU_PRODUKTU", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_WARIANTU_PRODUKTU, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ZNACZNIK_CENY", DbType="Char(1)")] System.Nullable<char> zNACZNIK_CENY, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NR_SERII", DbType="VarChar(50)")] string nR_SERII)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD_POZYCJI_ZAMOWIENIA, iD_ZAMOWIENIA, iD_ARTYKULU, kOD_VAT, zAMOWIONO, zREALIZOWANO, zAREZERWOWANO, dO_REZERWACJI, cENA_NETTO, cENA_BRUTTO, cENA_NETTO_WAL, cENA_BRUTTO_WAL, pRZELICZNIK, jEDNOSTKA, nARZUT, oPIS, zNAK_NARZUTU, tRYBREJESTRACJI, iD_DOSTAWY_REZ, iD_WARIANTU_PRODUKTU, zNACZNIK_CENY, nR_SERII);
			// Index 0 because the input-output id is the first parameter. A NULL from the database
			// clears the caller's variable.
			iD_POZYCJI_ZAMOWIENIA = ((System.Nullable<decimal>)(result.GetParameterValue(0)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Declared void, so the return code is not read at all. The only feedback is info_msg, an
		/// input-output VarChar(255) at index 6, plus any exception thrown by the call.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.RM_DodajPozycjeZamowieniaNaDok")]
		public void RM_DodajPozycjeZamowieniaNaDok([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_zamowienia, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_dokumentu, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> data, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> tryb_R_P, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> dokmag_dokhan, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_sesji, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="VarChar(255)")] ref string info_msg, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> tryb_cichy)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id_zamowienia, id_dokumentu, data, tryb_R_P, dokmag_dokhan, id_sesji, info_msg, tryb_cichy);
			// Index 6 is info_msg: id_zamowienia is 0 and id_sesji is 5, and tryb_cichy at 7
			// follows it as an input.
			info_msg = ((string)(result.GetParameterValue(6)));
		}
		
		/// <summary>
		/// One input followed by four input-output totals declared Decimal(16,4), read back from
		/// positions 1 to 4 in the order netto, brutto, netto_wal, brutto_wal. The document sums
		/// above use Decimal(16,2), so totals from the two families can carry different numbers of
		/// decimal places.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.RM_SumujZamowienie_Server")]
		public int RM_SumujZamowienie_Server([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(18,0)")] System.Nullable<decimal> id_zamowienia, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,4)")] ref System.Nullable<decimal> suma_netto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,4)")] ref System.Nullable<decimal> suma_brutto, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,4)")] ref System.Nullable<decimal> suma_netto_wal, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal(16,4)")] ref System.Nullable<decimal> suma_brutto_wal)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), id_zamowienia, suma_netto, suma_brutto, suma_netto_wal, suma_brutto_wal);
			suma_netto = ((System.Nullable<decimal>)(result.GetParameterValue(1)));
			suma_brutto = ((System.Nullable<decimal>)(result.GetParameterValue(2)));
			suma_netto_wal = ((System.Nullable<decimal>)(result.GetParameterValue(3)));
			suma_brutto_wal = ((System.Nullable<decimal>)(result.GetParameterValue(4)));
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Non-composable mapping of dbo.RM_ZatwierdzZamowienie returning int. Its thirty-four
		/// parameters end at DniPlatnosci. Like the composable mapping it sends ID_RACHUNKU at
		/// position 28, but none of that mapping's last three parameters.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.RM_ZatwierdzZamowienie")]
		public int RM_ZatwierdzZamowienieOld([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_ZAMOWIENIA", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_ZAMOWIENIA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_KONTRAHENTA", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_KONTRAHENTA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_TYPU", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_TYPU, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NUMER", DbType="VarChar(30)")] string nUMER, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NUM_FORMAT", DbType="VarChar(30)")] string nUM_FORMAT, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NUM_OKRESNUMERACJI", DbType="TinyInt")] System.Nullable<byte> nUM_OKRESNUMERACJI, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NUM_AUTO", DbType="TinyInt")] System.Nullable<byte> nUM_AUTO, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NUM_NIEZALEZNY", DbType="TinyInt")] System.Nullable<byte> nUM_NIEZALEZNY, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AUTONUMER", DbType="Int")] System.Nullable<int> aUTONUMER, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_FIRMY", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_FIRMY, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_MAG", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_MAG, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DATA", DbType="Int")] System.Nullable<int> dATA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DATA_REALIZACJI", DbType="Int")] System.Nullable<int> dATA_REALIZACJI, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ZALICZKA", DbType="Decimal(14,4)")] System.Nullable<decimal> zALICZKA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PRIORYTET", DbType="TinyInt")] System.Nullable<byte> pRIORYTET, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AUTO_REZERWACJA", DbType="TinyInt")] System.Nullable<byte> aUTO_REZERWACJA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NR_ZAM_KLIENTA", DbType="VarChar(30)")] string nR_ZAM_KLIENTA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TYP", DbType="TinyInt")] System.Nullable<byte> tYP, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_PRACOWNIKA", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_PRACOWNIKA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PRZELICZNIK_WAL", DbType="Decimal(14,6)")] System.Nullable<decimal> pRZELICZNIK_WAL, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DATA_KURS_WAL", DbType="Int")] System.Nullable<int> dATA_KURS_WAL, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SYM_WAL", DbType="VarChar(3)")] string sYM_WAL, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DOK_WAL", DbType="TinyInt")] System.Nullable<byte> dOK_WAL, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FLAGA_STANU", DbType="TinyInt")] System.Nullable<byte> fLAGA_STANU, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> trybrejestracji, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="RABAT_NARZUT", DbType="Decimal(6,2)")] System.Nullable<decimal> rABAT_NARZUT, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ZNAK_RABATU", DbType="TinyInt")] System.Nullable<byte> zNAK_RABATU, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UWAGI", DbType="VarChar(1000)")] string uWAGI, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_RACHUNKU", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_RACHUNKU, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="InformacjeDodatkowe", DbType="VarChar(1000)")] string informacjeDodatkowe, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OsobaZamawiajaca", DbType="VarChar(101)")] string osobaZamawiajaca, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Id_KONTAKTU", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_KONTAKTU, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FormaPlatnosci", DbType="VarChar(50)")] string formaPlatnosci, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DniPlatnosci", DbType="Int")] System.Nullable<int> dniPlatnosci)
		{
			return ((int)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD_ZAMOWIENIA, iD_KONTRAHENTA, iD_TYPU, nUMER, nUM_FORMAT, nUM_OKRESNUMERACJI, nUM_AUTO, nUM_NIEZALEZNY, aUTONUMER, iD_FIRMY, iD_MAG, dATA, dATA_REALIZACJI, zALICZKA, pRIORYTET, aUTO_REZERWACJA, nR_ZAM_KLIENTA, tYP, iD_PRACOWNIKA, pRZELICZNIK_WAL, dATA_KURS_WAL, sYM_WAL, dOK_WAL, fLAGA_STANU, trybrejestracji, rABAT_NARZUT, zNAK_RABATU, uWAGI, iD_RACHUNKU, informacjeDodatkowe, osobaZamawiajaca, iD_KONTAKTU, formaPlatnosci, dniPlatnosci).ReturnValue));
		}
		
		/// <summary>
		/// Shortest mapping of dbo.RM_ZatwierdzZamowienie: thirty parameters ending at
		/// InformacjeDodatkowe. OsobaZamawiajaca, Id_KONTAKTU, FormaPlatnosci and every later
		/// parameter are not sent.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.RM_ZatwierdzZamowienie")]
		public int RM_ZatwierdzZamowienieOld7v([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_ZAMOWIENIA", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_ZAMOWIENIA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_KONTRAHENTA", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_KONTRAHENTA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_TYPU", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_TYPU, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NUMER", DbType="VarChar(30)")] string nUMER, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NUM_FORMAT", DbType="VarChar(30)")] string nUM_FORMAT, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NUM_OKRESNUMERACJI", DbType="TinyInt")] System.Nullable<byte> nUM_OKRESNUMERACJI, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NUM_AUTO", DbType="TinyInt")] System.Nullable<byte> nUM_AUTO, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NUM_NIEZALEZNY", DbType="TinyInt")] System.Nullable<byte> nUM_NIEZALEZNY, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AUTONUMER", DbType="Int")] System.Nullable<int> aUTONUMER, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_FIRMY", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_FIRMY, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_MAG", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_MAG, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DATA", DbType="Int")] System.Nullable<int> dATA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DATA_REALIZACJI", DbType="Int")] System.Nullable<int> dATA_REALIZACJI, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ZALICZKA", DbType="Decimal(14,4)")] System.Nullable<decimal> zALICZKA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PRIORYTET", DbType="TinyInt")] System.Nullable<byte> pRIORYTET, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AUTO_REZERWACJA", DbType="TinyInt")] System.Nullable<byte> aUTO_REZERWACJA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="NR_ZAM_KLIENTA", DbType="VarChar(30)")] string nR_ZAM_KLIENTA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TYP", DbType="TinyInt")] System.Nullable<byte> tYP, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_PRACOWNIKA", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_PRACOWNIKA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PRZELICZNIK_WAL", DbType="Decimal(14,6)")] System.Nullable<decimal> pRZELICZNIK_WAL, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DATA_KURS_WAL", DbType="Int")] System.Nullable<int> dATA_KURS_WAL, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SYM_WAL", DbType="VarChar(3)")] string sYM_WAL, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DOK_WAL", DbType="TinyInt")] System.Nullable<byte> dOK_WAL, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="FLAGA_STANU", DbType="TinyInt")] System.Nullable<byte> fLAGA_STANU, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="TinyInt")] System.Nullable<byte> trybrejestracji, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="RABAT_NARZUT", DbType="Decimal(6,2)")] System.Nullable<decimal> rABAT_NARZUT, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ZNAK_RABATU", DbType="TinyInt")] System.Nullable<byte> zNAK_RABATU, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UWAGI", DbType="VarChar(1000)")] string uWAGI, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ID_RACHUNKU", DbType="Decimal(18,0)")] System.Nullable<decimal> iD_RACHUNKU, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="InformacjeDodatkowe", DbType="VarChar(1000)")] string informacjeDodatkowe)
		{
			return ((int)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), iD_ZAMOWIENIA, iD_KONTRAHENTA, iD_TYPU, nUMER, nUM_FORMAT, nUM_OKRESNUMERACJI, nUM_AUTO, nUM_NIEZALEZNY, aUTONUMER, iD_FIRMY, iD_MAG, dATA, dATA_REALIZACJI, zALICZKA, pRIORYTET, aUTO_REZERWACJA, nR_ZAM_KLIENTA, tYP, iD_PRACOWNIKA, pRZELICZNIK_WAL, dATA_KURS_WAL, sYM_WAL, dOK_WAL, fLAGA_STANU, trybrejestracji, rABAT_NARZUT, zNAK_RABATU, uWAGI, iD_RACHUNKU, informacjeDodatkowe).ReturnValue));
		}
	
		/// <summary>
		/// Holds the argument values for JL_ZatwierdzZmianePozycji as settable auto-properties.
		/// Initializers give several strings and chars starting values, which an object created
		/// with new keeps unless the caller overrides them. Numeric properties are non-nullable and
		/// start at zero. Lengths are limited only by the parameter declarations of the mapped
		/// call, for example Char(3) for kodVAT, not by this class.
		/// </summary>
		public sealed class JLZmienPozParams
		{
			
			/// <summary>
			/// Sent first as id_dok_mag, Decimal(18,0); if never set, 0 goes out rather than NULL.
			/// </summary>
			public decimal id_dok_mag
			{			
				get; 
				set; 
			}
			
			public decimal id_dok_handl
			{			
				get; 
				set;
			}
			
			public decimal id_poz_dok
			{			
				get; 
				set; 
			}
			
			/// <summary>
			/// id_art is a plain decimal, so an unset article id goes out as 0 and the type cannot
			/// express a missing id.
			/// </summary>
			public decimal id_art
			{			
				get; 
				set; 
			}
			
			/// <summary>
			/// Starts as 'R' and is sent as rodzaj_poz, Char(1).
			/// </summary>
			public char rodzaj_poz
			{			
				get; 
				set; 
			} = 'R';
			
			/// <summary>
			/// Starts as 'T' and is sent as rodzaj_art, Char(1).
			/// </summary>
			public char rodzaj_art
			{			
				get; 
				set;
			} = 'T';
			
			/// <summary>
			/// data is a plain int passed to an Int parameter. This class does no date conversion,
			/// so the caller supplies the value in the form the procedure expects.
			/// </summary>
			public int data
			{			
				get; 
				set; 
			}
			
			/// <summary>
			/// Starts as an empty string rather than null, so an unset jednostka goes out as an
			/// empty string, not NULL. Setting it to null explicitly sends NULL.
			/// </summary>
			public string jednostka
			{			
				get; 
				set;
			} = "";
			
			/// <summary>
			/// Defaults to 0, not 1, so a caller that leaves it unset sends 0 to the Decimal(16,6)
			/// przelicznik parameter.
			/// </summary>
			public decimal przelicznik
			{			
				get; 
				set; 
			}
			
			/// <summary>
			/// Starts empty and feeds a Char(3) parameter, so a shorter value such as "AB" is
			/// padded to the fixed length on the database side.
			/// </summary>
			public string kodVAT
			{			
				get; 
				set;
			} = "";
			
			/// <summary>
			/// Feeds a Decimal(14,2) parameter in the mapped call, unlike the four-place _wal
			/// prices that follow.
			/// </summary>
			public decimal cena_netto
			{			
				get; 
				set; 
			}
			
			public decimal cena_brutto
			{			
				get; 
				set; 
			}
			
			/// <summary>
			/// The _wal prices feed Decimal(14,4) parameters and keep four decimal places.
			/// </summary>
			public decimal cena_netto_wal
			{			
				get; 
				set; 
			}
			
			public decimal cena_brutto_wal
			{			
				get; 
				set; 
			}
			
			/// <summary>
			/// Feeds a Decimal(8,2) parameter, which holds at most six integer digits and two
			/// decimals, so 999999.99 is the largest value that fits.
			/// </summary>
			public decimal rabat
			{			
				get; 
				set; 
			}
			
			/// <summary>
			/// A byte sent as TinyInt, range 0 to 255; it starts at 0.
			/// </summary>
			public byte znak
			{			
				get; 
				set; 
			}
			
			/// <summary>
			/// op_wydano and op_przyjeto are sent in that order as two Decimal(14,4) values; both
			/// start at 0.
			/// </summary>
			public decimal op_wydano
			{			
				get; 
				set; 
			}
			
			public decimal op_przyjeto
			{			
				get; 
				set; 
			}
			
			/// <summary>
			/// ilosc_new is sent before ilosc_old, both as Decimal(16,4). Swapping the two
			/// properties compiles, because the types give no protection against it.
			/// </summary>
			public decimal ilosc_new
			{			
				get; 
				set; 
			}
			
			public decimal ilosc_old
			{			
				get; 
				set; 
			}
			
			/// <summary>
			/// Starts as "FIFO", four characters, exactly the Char(4) length of the fifo_lifo
			/// parameter.
			/// </summary>
			public string fifo_lifo
			{			
				get; 
				set;
			} = "FIFO";
			
			/// <summary>
			/// Starts as a space character rather than '\0', and is sent as a one-character value.
			/// </summary>
			public char wycena
			{			
				get; 
				set;
			} = ' ';
			
			/// <summary>
			/// Starts empty and feeds a Char(3) parameter.
			/// </summary>
			public string akcja
			{			
				get; 
				set;
			} = "";
			
			/// <summary>
			/// No initializer, so 0 rather than NULL is sent when it is not set.
			/// </summary>
			public decimal id_poz_korygowanej
			{			
				get; 
				set; 
			}
			
			/// <summary>
			/// Starts empty; VarChar(20) in the mapped call.
			/// </summary>
			public string nr_paczki
			{			
				get; 
				set;
			} = "";
			
			/// <summary>
			/// Starts at 0 and is sent as TinyInt, just before errmsg in the argument list.
			/// </summary>
			public byte tryb_rejestracji
			{			
				get; 
				set;
			}
			
			/// <summary>
			/// Starts as lower-case 'k'. Char comparison in C# is case-sensitive, so 'K' is a
			/// different value here.
			/// </summary>
			public char zn_ceny
			{			
				get; 
				set;
			} = 'k';
			
			/// <summary>
			/// Feeds a Decimal(14,4) parameter; starts at 0.
			/// </summary>
			public decimal czb_marza
			{			
				get; 
				set; 
			}
			
			/// <summary>
			/// Starts empty; VarChar(50) in the mapped call.
			/// </summary>
			public string nr_serii_we
			{			
				get; 
				set;
			} = "";
			
			/// <summary>
			/// A plain int with no initializer, so 0 is sent when it is not set.
			/// </summary>
			public int data_waznosci_we
			{			
				get; 
				set; 
			}

			/// <summary>
			/// Starts as "nie dotyczy", eleven characters, within the VarChar(30) declaration. The
			/// target parameter has no Name, so the C# parameter name
			/// TYP_TRANSKACJI_TRANSGRANICZNEJ is what goes on the command.
			/// </summary>
			public string TYP_TRANSKACJI_TRANSGRANICZNEJ
			{
				get;
				set;
			} = "nie dotyczy";

			/// <summary>
			/// podlega_for and pomin_zmiany_cen are byte values sent as TinyInt, both starting at
			/// 0. They are the last two arguments of the mapped call.
			/// </summary>
			public byte podlega_for
			{
				get;
				set;
			}

			public byte pomin_zmiany_cen
			{
				get;
				set;
			}
		}
	}
}
#pragma warning restore 1591
