/*
 * Maps the program's own tables to classes for LINQ to SQL. dcDataContext hands out one Table<T>
 * per class, and each class's Table and Column attributes, read through the shared
 * AttributeMappingSource, name its table, keys and column types. PaymentMap and uwagi reach
 * related rows through EntityRef associations. Rows are tracked by their primary keys, and
 * identity keys are filled in from the database after an insert.
 */
namespace emo.Context
{
	using System;
	using System.Data;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	/// <summary>
	/// LINQ to SQL context over the program's own database (customers, warehouses order, payments,
	/// deliveries, statuses, notes). The tables and columns are those of the program's EF model.
	/// </summary>
	public partial class dcDataContext : DataContext
	{
		/// <summary>
		/// Static so every context shares one mapping source, which builds the table and column
		/// model from the attributes below instead of each instance doing so.
		/// </summary>
		private static readonly MappingSource mappingSource = new AttributeMappingSource();

		/// <summary>
		/// The string is handed to DataContext as is; the context opens and closes its own
		/// connection when queries run.
		/// </summary>
		public dcDataContext(string connection) : base(connection, mappingSource)
		{
		}

		/// <summary>
		/// Runs on a connection the caller already made, so one connection can serve this context
		/// and other code.
		/// </summary>
		public dcDataContext(IDbConnection connection) : base(connection, mappingSource)
		{
		}

		/// <summary>
		/// Each access calls GetTable&lt;T&gt;; nothing is read until a query over the table is
		/// enumerated, and inserts or deletes take effect only on SubmitChanges.
		/// </summary>
		public Table<kontrahenci> kontrahencis { get { return GetTable<kontrahenci>(); } }
		public Table<magazyny_kolejnosc> magazyny_kolejnoscs { get { return GetTable<magazyny_kolejnosc>(); } }
		public Table<Payment> Payments { get { return GetTable<Payment>(); } }
		public Table<PaymentMap> PaymentMaps { get { return GetTable<PaymentMap>(); } }
		public Table<Delivery> Deliveries { get { return GetTable<Delivery>(); } }
		public Table<LoginAllegro> LoginAllegros { get { return GetTable<LoginAllegro>(); } }
		public Table<statusy> statusies { get { return GetTable<statusy>(); } }
		public Table<allegro_wirtualne> allegro_wirtualnes { get { return GetTable<allegro_wirtualne>(); } }
		public Table<uwagi> uwagis { get { return GetTable<uwagi>(); } }
		public Table<sl_uwagi> sl_uwagis { get { return GetTable<sl_uwagi>(); } }
		public Table<rotacja_mapa> rotacja_mapas { get { return GetTable<rotacja_mapa>(); } }
	}

	[Table(Name = "dbo.kontrahenci")]
	public class kontrahenci
	{
		/// <summary>
		/// IDENTITY key: leave kh_Id at 0 when inserting, and AutoSync.OnInsert copies the value
		/// the database assigns back into the object after SubmitChanges.
		/// </summary>
		[Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY")]
		public long kh_Id { get; set; }
		[Column(DbType = "NVarChar(255)")]
		public string kh_Nazwa { get; set; }
		[Column(DbType = "NVarChar(50)")]
		public string kh_SK { get; set; }
		[Column(DbType = "NVarChar(150)")]
		public string kh_Mail { get; set; }
		/// <summary>
		/// A Column with no Name maps to the column named like the property, and with no DbType its
		/// SQL type follows the CLR type; int? lets a NULL load as null.
		/// </summary>
		[Column]
		public int? kh_Sklep { get; set; }
		[Column(DbType = "NVarChar(50)")]
		public string kh_NIP { get; set; }
	}

	[Table(Name = "dbo.magazyny_kolejnosc")]
	public class magazyny_kolejnosc
	{
		/// <summary>
		/// The four IsPrimaryKey members form one composite key of shop, type, catalog name and
		/// warehouse id, so the same mag_MagazynId can appear once per catalog; LINQ to SQL rejects
		/// changing them on a tracked row.
		/// </summary>
		[Column(IsPrimaryKey = true)]
		public int mag_SklepId { get; set; }
		[Column(IsPrimaryKey = true)]
		public byte mag_TypeId { get; set; }
		[Column(IsPrimaryKey = true)]
		public string mag_TypeName { get; set; }
		[Column(IsPrimaryKey = true)]
		public int mag_MagazynId { get; set; }
		[Column]
		public string mag_NazwaMagazynu { get; set; }
		[Column]
		public int mag_Order { get; set; }
		/// <summary>
		/// Spelled mag_Eskport to match the column; since the attribute has no Name, renaming the
		/// property would point the mapping at a column that does not exist.
		/// </summary>
		[Column]
		public bool mag_Eskport { get; set; }
		[Column]
		public bool mag_Orders { get; set; }
		[Column]
		public bool mag_MM { get; set; }
		[Column]
		public bool mag_AlwaysMM { get; set; }
		[Column]
		public bool mag_Reservation { get; set; }
		[Column]
		public bool mag_Substract { get; set; }
		[Column]
		public string mag_ExcludeMM { get; set; }
		[Column]
		public int? mag_ShopWarehouse { get; set; }
		[Column]
		public bool? mag_MultiWarehouse { get; set; }
		[Column]
		public string mag_MultiWarehouseSuffix { get; set; }
	}

	[Table(Name = "dbo.Payments")]
	public class Payment
	{
		/// <summary>
		/// Same IDENTITY pattern as kh_Id: the database assigns payment_Id on insert.
		/// </summary>
		[Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
		public int payment_Id { get; set; }
		[Column]
		public string payment_Name { get; set; }
		[Column]
		public int? payment_Setting { get; set; }
		[Column]
		public int? payment_Fiscal { get; set; }
		[Column]
		public int? payment_OrderType { get; set; }
		[Column]
		public int? payment_ShopId { get; set; }
	}

	[Table(Name = "dbo.PaymentMaps")]
	public class PaymentMap
	{
		/// <summary>
		/// Holders of the related Payment and Delivery; with deferred loading, which DataContext
		/// enables by default, each is read from the database the first time its property is read.
		/// </summary>
		private EntityRef<Payment> _Payment;
		private EntityRef<Delivery> _Delivery;

		[Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
		public int pmap_Id { get; set; }
		[Column]
		public int pmap_ERPId { get; set; }
		[Column]
		public string pmap_Currency { get; set; }
		/// <summary>
		/// Nullable key of the Payments row; when it is null there is no Payment to load.
		/// </summary>
		[Column]
		public int? pmap_Payment { get; set; }
		[Column]
		public int? pmap_Delivery { get; set; }
		[Column]
		public int? pmap_Setting { get; set; }
		[Column]
		public int? pmap_Type { get; set; }
		[Column]
		public int? pmap_BankAccount { get; set; }
		[Column]
		public bool pmap_IsBankingOperation { get; set; }
		[Column]
		public int pmap_AssignmentOfContract { get; set; }

		/// <summary>
		/// ThisKey pmap_Payment is matched to OtherKey payment_Id when the Payment is loaded into
		/// _Payment; Delivery below pairs pmap_Delivery with delivery_Id the same way.
		/// </summary>
		[Association(Storage = "_Payment", ThisKey = "pmap_Payment", OtherKey = "payment_Id", IsForeignKey = true)]
		public Payment Payment { get { return _Payment.Entity; } set { _Payment.Entity = value; } }

		[Association(Storage = "_Delivery", ThisKey = "pmap_Delivery", OtherKey = "delivery_Id", IsForeignKey = true)]
		public Delivery Delivery { get { return _Delivery.Entity; } set { _Delivery.Entity = value; } }
	}

	[Table(Name = "dbo.Deliveries")]
	public class Delivery
	{
		[Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
		public int delivery_Id { get; set; }
		[Column]
		public string delivery_Name { get; set; }
		[Column]
		public int? delivery_Setting { get; set; }
		[Column]
		public string delivery_SKU { get; set; }
		[Column]
		public string delivery_ShopCode { get; set; }
		[Column]
		public string delivery_TAX { get; set; }
		[Column]
		public string delivery_Payment { get; set; }
		[Column]
		public int? delivery_Template { get; set; }
		[Column]
		public bool delivery_PaymentOnDelivery { get; set; }
		[Column]
		public bool delivery_ShipmentInsurance { get; set; }
		[Column]
		public decimal? delivery_ShipmentWeight { get; set; }
		[Column]
		public decimal? delivery_ShipmentHeight { get; set; }
		[Column]
		public decimal? delivery_ShipmentWidth { get; set; }
		[Column]
		public decimal? delivery_ShipmentDepth { get; set; }
		[Column]
		public string delivery_Printer { get; set; }
		[Column]
		public int? delivery_Label { get; set; }
		/// <summary>
		/// delivery_PackageSize and delivery_TypePrinter are plain int, like the bool columns, so a
		/// row with NULL in one of them throws while loading instead of yielding a default.
		/// </summary>
		[Column]
		public int delivery_PackageSize { get; set; }
		[Column]
		public string delivery_AddServices { get; set; }
		[Column]
		public int? delivery_Shipping { get; set; }
		[Column]
		public int delivery_TypePrinter { get; set; }
	}

	[Table(Name = "dbo.LoginAllegro")]
	public class LoginAllegro
	{
		/// <summary>
		/// Not DB-generated: the caller must set login_Id before the row is inserted.
		/// </summary>
		[Column(IsPrimaryKey = true)]
		public long login_Id { get; set; }
		[Column]
		public string login_Name { get; set; }
	}

	[Table(Name = "dbo.statusy")]
	public class statusy
	{
		[Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
		public int st_Id { get; set; }
		[Column]
		public int? st_Sklep { get; set; }
		[Column]
		public int? st_SklepId { get; set; }
		[Column]
		public string st_Nazwa { get; set; }
		[Column]
		public int? st_Oddzial { get; set; }
	}

	[Table(Name = "dbo.allegro_wirtualne")]
	public class allegro_wirtualne
	{
		[Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
		public int aw_Id { get; set; }
		[Column]
		public string aw_Nazwa { get; set; }
		[Column]
		public string aw_Symbol { get; set; }
		[Column]
		public decimal? aw_Ilosc { get; set; }
		/// <summary>
		/// Money keeps four decimal places, so a price such as 12.34567 comes back as a four-place
		/// value; aw_Ilosc has no DbType and follows decimal? inference.
		/// </summary>
		[Column(DbType = "Money")]
		public decimal? aw_Cena { get; set; }
		[Column]
		public int? aw_Produkt { get; set; }
		[Column(DbType = "Money")]
		public decimal? aw_CenaSprzedazy { get; set; }
		[Column]
		public int? aw_SklepId { get; set; }
		[Column]
		public string aw_Poziom { get; set; }
	}

	[Table(Name = "dbo.uwagi")]
	public class uwagi
	{
		private EntityRef<sl_uwagi> _sl_uwagi;

		[Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
		public int u_Id { get; set; }
		[Column]
		public int? u_Sklep { get; set; }
		[Column]
		public int? u_Klucz { get; set; }
		[Column]
		public int? u_Kolejnosc { get; set; }
		[Column]
		public bool? u_Widok { get; set; }
		[Column]
		public bool? u_Paragon { get; set; }
		[Column]
		public bool? u_Faktura { get; set; }
		[Column]
		public bool? u_All { get; set; }
		[Column]
		public bool? u_BezPola { get; set; }
		[Column]
		public string u_Tekst { get; set; }
		[Column]
		public string u_PoleWlasne { get; set; }

		/// <summary>
		/// u_Klucz points at sl_uwagi.us_Id; when u_Klucz is null the sl_uwagi property stays null.
		/// </summary>
		[Association(Storage = "_sl_uwagi", ThisKey = "u_Klucz", OtherKey = "us_Id", IsForeignKey = true)]
		public sl_uwagi sl_uwagi { get { return _sl_uwagi.Entity; } set { _sl_uwagi.Entity = value; } }
	}

	[Table(Name = "dbo.sl_uwagi")]
	public class sl_uwagi
	{
		[Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
		public int us_Id { get; set; }
		[Column]
		public string us_Nazwa { get; set; }
		[Column]
		public string us_Tekst { get; set; }
	}

	[Table(Name = "dbo.rotacja_mapa")]
	public class rotacja_mapa
	{
		/// <summary>
		/// Same IDENTITY pattern as the other generated keys.
		/// </summary>
		[Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
		public int rotm_Id { get; set; }
		[Column]
		public string rotm_NazwaDostawa { get; set; }
		[Column]
		public int rotm_SubiektMagazynId { get; set; }
		[Column]
		public byte rotm_Typ { get; set; }
		[Column]
		public bool? rotm_Aktywny { get; set; }
		[Column]
		public int? rotm_Ustawienie { get; set; }
	}
}
