namespace erp_api {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System;
	using System.Linq.Expressions;


	public partial class WaproDataContext
	{
		[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DOKUMENT_HANDLOWY")]
		public class DOKUMENT_HANDLOWY
		{
			[global::System.Data.Linq.Mapping.ColumnAttribute(IsPrimaryKey=true, IsDbGenerated=true, DbType="Decimal(18,0) NOT NULL IDENTITY")]
			public decimal ID_DOKUMENTU_HANDLOWEGO {get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_MAGAZYNU{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Char(1)")]
			public string TYP_DOKUMENTU{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> DOK_HANDLOWY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_OST_KOREKTY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_DOK_ORYGINALNEGO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_DOK_KORYGOWANEGO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> DOK_KOREKTY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> KOREKTA_KONTRAHENTA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_TYPU{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(30)")]
			public string NUMER{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int")]
			public Nullable<int> AUTONUMER{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(50)")]
			public string FORMA_PLATNOSCI{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(50)")]
			public string MIEJSCE{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int")]
			public Nullable<int> DATA_WPLYWU{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int")]
			public Nullable<int> DATA_WYSTAWIENIA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int")]
			public Nullable<int> DATA_SPRZEDAZY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int")]
			public Nullable<int> DATA_OTRZYMANIA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_KONTRAHENTA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_PLATNIKA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Char(1)")]
			public string TYP_PLATNIKA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(50)")]
			public string ODEBRAL{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(1000)")]
			public string UWAGI{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(9,2)")]
			public Nullable<decimal> NARZUT_RABAT{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> RODZAJ_PLAT{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int")]
			public Nullable<int> TERMIN_PLAT{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Char(6)")]
			public string OBLICZANIE_WG_CEN{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(14,4)")]
			public Nullable<decimal> ZALICZKA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> CZY_ZALICZKA_DLA_FIN{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(14,4)")]
			public Nullable<decimal> WARTOSC_NETTO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(14,4)")]
			public Nullable<decimal> WARTOSC_BRUTTO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(14,4)")]
			public Nullable<decimal> RAZEM_ZAPLACONO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(14,4)")]
			public Nullable<decimal> POZOSTALO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(14,4)")]
			public Nullable<decimal> WARTOSC_NETTO_WAL{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(14,4)")]
			public Nullable<decimal> WARTOSC_BRUTTO_WAL{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(14,4)")]
			public Nullable<decimal> RAZEM_ZAPLACONO_WAL{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(14,4)")]
			public Nullable<decimal> POZOSTALO_WAL{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(14,8)")]
			public Nullable<decimal> PRZELICZNIK_WAL{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int")]
			public Nullable<int> DATA_KURS_WAL{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(3)")]
			public string SYM_WAL{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int")]
			public Nullable<int> DATA_OST_ROZLICZENIA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0) NOT NULL")]
			public decimal ID_FIRMY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> SEMAFOR{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> FLAGA_STANU{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> FISKALNY_OK{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(30)")]
			public string NUMER_PARAGONU{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(14,4)")]
			public Nullable<decimal> SUMA_ODSETEK{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_PRACOWNIKA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt NOT NULL")]
			public byte TRYBREJESTRACJI{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> ROZLICZONY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt NOT NULL")]
			public byte DOK_WAL{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_UZYTKOWNIKA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> DOK_ZAKSIEGOWANY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> DOK_ZABLOKOWANY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> DO_KSIEGOWANIA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_RACHUNKU{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> MP{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE1{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE2{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE3{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE4{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE5{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE6{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE7{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE8{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE9{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE10{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> GRUPUJ_POZYCJE{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> TROJSTRONNY_UE{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> POTWIERDZONY_UE{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_FZAL_ORG{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_FZAL_OST{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> POZ_KOSZTOWE_BAZOWE{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_SZABDOKSER{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(14,8) NOT NULL")]
			public decimal PRZELICZNIK_WAL_PZ{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int")]
			public Nullable<int> DATA_KURS_WAL_PZ{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(20) NOT NULL")]
			public string WYROZNIK{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> DOK_WAL_KRAJOWY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> WEWNETRZNY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> MARZOWY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(50)")]
			public string MARZOWY_OPIS{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_ETYKIETY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> UPROSZCZONY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> METODA_KASOWA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> ODWROTNY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_KOREKTY_ZBIORCZEJ{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(20)")]
			public string KOD_KRESKOWY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int")]
			public Nullable<int> ID_BANKU{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> ZALICZKA_ODROCZONA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(50)")]
			public string KONTRAHENT_NAZWA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(50)")]
			public string PLATNIK_NAZWA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> PROPORCJA_ZAL_AUTO_NETTO_BRUTTO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_KONTRAHENTA_JST{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(3)")]
			public string KRAJ_EWIDENCJI_VAT{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100) NOT NULL")]
			public string NUMER_ZEWNETRZNY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt NOT NULL")]
			public byte PODLEGA_PP{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(255)")]
			public string RODZAJ_TRANSAKCJI_HANDLOWEJ{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="DateTime NOT NULL")]
			public System.DateTime DATA_UTWORZENIA_WIERSZA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="DateTime NOT NULL")]
			public System.DateTime DATA_BLOKADY_WIERSZA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(1)")]
			public string STATUS_DOKUMENTU{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt NOT NULL")]
			public byte DOKUMENT_Z_BUFORA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> DOK_ZWERYFIKOWANY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int")]
			public Nullable<int> DATA_UZGOD_KOREKTY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt NOT NULL")]
			public byte KOREKTA_UZGODNIONA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string OKRES_FA_KORYGOWANEJ{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(50)")]
			public string KSEF_ID{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int")]
			public Nullable<int> DATA_REJESTRACJI{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_WYSTAWCY_GRUPAVAT{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0) NOT NULL")]
			public decimal ID_DOK_POWIELONEGO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> ROZRACHUNKI_NETTO_VAT{get; set;}
		}

		[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DOKUMENT_MAGAZYNOWY")]
		public class DOKUMENT_MAGAZYNOWY
		{
			[global::System.Data.Linq.Mapping.ColumnAttribute(IsPrimaryKey=true, IsDbGenerated=true, DbType="Decimal(18,0) NOT NULL IDENTITY")]
			public decimal ID_DOK_MAGAZYNOWEGO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_KONTRAHENTA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_MAGAZYNU{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_DOKUMENTU_HANDLOWEGO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_OST_KOREKTY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_DOK_ORYGINALNEGO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_DOK_KORYGOWANEGO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> DOK_KOREKTY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> PRZYCHOD{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_TYPU{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> FLAGA_STANU{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_MAGAZYNU_DOCELOWEGO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_UZYTKOWNIKA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_ZLECENIA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> ROZCHOD{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(30)")]
			public string NUMER{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int")]
			public Nullable<int> DATA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(14,4)")]
			public Nullable<decimal> WARTOSC_BRUTTO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(14,4)")]
			public Nullable<decimal> WARTOSC_NETTO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(10)")]
			public string BRUTTO_NETTO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(10)")]
			public string TRYB_ROZCHODU{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int")]
			public Nullable<int> SEMAFOR{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(20)")]
			public string PODST_PRZYJ{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Char(3)")]
			public string RODZAJ_DOKUMENTU{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int")]
			public Nullable<int> AUTONUMER{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Char(1)")]
			public string WYCENA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(1000)")]
			public string UWAGI{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_PRACOWNIKA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt NOT NULL")]
			public byte TRYBREJESTRACJI{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> DOKUMENTDALACZONY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_SADU{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> DOK_ZAKSIEGOWANY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> DOK_ZABLOKOWANY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> DO_KSIEGOWANIA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE1{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE2{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE3{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE4{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE5{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE6{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE7{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE8{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE9{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE10{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_MM{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_RO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_FAKTURY_RO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(14,4) NOT NULL")]
			public decimal ODCHYLKA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(20) NOT NULL")]
			public string WYROZNIK{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_FZAL_ORG{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(3)")]
			public string SYM_WAL_DM{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int")]
			public Nullable<int> DATA_KURS_WAL_DM{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(14,8)")]
			public Nullable<decimal> PRZELICZNIK_WAL_DM{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int")]
			public Nullable<int> DATA_DH_WYMAGANA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> MARZOWY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_ETYKIETY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(50)")]
			public string ODEBRAL{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(20)")]
			public string KOD_KRESKOWY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(50)")]
			public string KONTRAHENT_NAZWA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int")]
			public Nullable<int> DATA_VAT{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int")]
			public Nullable<int> DATA_KURS_WAL_VAT{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(14,8)")]
			public Nullable<decimal> PRZELICZNIK_WAL_VAT{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(3)")]
			public string SYM_WAL_VAT{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="DateTime NOT NULL")]
			public System.DateTime DATA_UTWORZENIA_WIERSZA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="DateTime NOT NULL")]
			public System.DateTime DATA_BLOKADY_WIERSZA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> DOK_ZWERYFIKOWANY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int")]
			public Nullable<int> ID_TYPU_DH{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0) NOT NULL")]
			public decimal ID_DOK_POWIELONEGO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(1)")]
			public string STATUS_DOKUMENTU{get; set;}
		}

		[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.POZYCJA_DOKUMENTU_MAGAZYNOWEGO")]
		public class POZYCJA_DOKUMENTU_MAGAZYNOWEGO
		{
			[global::System.Data.Linq.Mapping.ColumnAttribute(IsPrimaryKey=true, IsDbGenerated=true, DbType="Decimal(18,0) NOT NULL IDENTITY")]
			public decimal ID_POZ_DOK_MAG{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_DOK_MAGAZYNOWEGO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_DOK_HANDLOWEGO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_ARTYKULU{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_POZ_ORYGINALNEJ{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_POZ_KORYGOWANEJ{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_OST_KOREKTY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_POW_KOREKTY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> POZ_KOREKTY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Char(3)")]
			public string KOD_VAT{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(16,4) NOT NULL")]
			public decimal ILOSC{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(16,4) NOT NULL")]
			public decimal WYDANO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(16,4) NOT NULL")]
			public decimal ZAREZERWOWANO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Char(1)")]
			public string RODZAJ_POZYCJI{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> POZ_PRZYCHODU_OK{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int")]
			public Nullable<int> DATA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(14,4)")]
			public Nullable<decimal> CENA_NETTO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(14,4)")]
			public Nullable<decimal> CENA_BRUTTO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(14,4)")]
			public Nullable<decimal> CENA_NETTO_WAL{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(14,4)")]
			public Nullable<decimal> CENA_BRUTTO_WAL{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Char(1)")]
			public string ZNACZNIK_CENY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(50)")]
			public string OPIS_CENY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(10)")]
			public string JEDNOSTKA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(16,4)")]
			public Nullable<decimal> PRZELICZNIK{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(8,2)")]
			public Nullable<decimal> RABAT{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(8,2)")]
			public Nullable<decimal> RABAT2{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(8,2)")]
			public Nullable<decimal> RABAT2_ZB{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> FLAGA_STANU{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Char(1)")]
			public string RODZAJ_ARTYKULU{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(16,4)")]
			public Nullable<decimal> OPAKOWANIA_WYDANO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(16,4)")]
			public Nullable<decimal> OPAKOWANIA_PRZYJETO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(500)")]
			public string OPIS{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_POZ_ZAM{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(20)")]
			public string NR_PACZKI{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt NOT NULL")]
			public byte TRYBREJESTRACJI{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_POZ_PRZYCH{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt NOT NULL")]
			public byte POZ_WYB_DOSTAWY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(50) NOT NULL")]
			public string NR_SERII{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="UniqueIdentifier")]
			public Nullable<System.Guid> GUID_POZ_DOSTAWY_MM{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="UniqueIdentifier")]
			public Nullable<System.Guid> GUID_POZ_DOK_MAG{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
			public int DATA_WAZNOSCI{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_POZ_ZLECENIA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Char(3)")]
			public string KOD_VAT_UE{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(14,4)")]
			public Nullable<decimal> CENA_NETTO_BEZ_KOSZTU{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(14,4)")]
			public Nullable<decimal> CENA_BRUTTO_BEZ_KOSZTU{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> I_PODLEGA_DEKLARACJI{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(10)")]
			public string I_KOD_CN{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(10)")]
			public string I_KOD_TRANSPORTU{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(10)")]
			public string I_KOD_TRANSAKCJI{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(10)")]
			public string I_KOD_DOSTAWY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(3)")]
			public string I_KOD_KRAJU_PRZEZ_WYS{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(3)")]
			public string I_KOD_KRAJU_POCH{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(16,3)")]
			public Nullable<decimal> I_MASA_NETTO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_POZ_OBROTOWEJ{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_POZ_ZAM_ZAL{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> AKT_CEN_PRZY_DOSTAWIE{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(14,4)")]
			public Nullable<decimal> CN_SPRZ_PZ{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(14,4)")]
			public Nullable<decimal> CB_SPRZ_PZ{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(14,4)")]
			public Nullable<decimal> CENA_N_KGO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(14,4)")]
			public Nullable<decimal> CENA_B_KGO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(14,4)")]
			public Nullable<decimal> CZB_MARZA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> AKCYZA{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_DOK_KORYGUJACEGO_ZBIORCZO{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(50)")]
			public string I_KOD_KONTRAHENTA_ZAGR{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt NOT NULL")]
			public byte PODLEGA_PP{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_ETYKIETY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
			public Nullable<decimal> ID_POZYCJI_OFERTY{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE1{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE2{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE3{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE4{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE5{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE6{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE7{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE8{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE9{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
			public string POLE10{get; set;}

			[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt")]
			public Nullable<byte> PODLEGA_FOR{get; set;}
		}
	}
}
#pragma warning restore 1591
