namespace subiekt2sklep.model
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Infrastructure;
    
    public partial class lokalizacje
    {
        [System.ComponentModel.DataAnnotations.KeyAttribute()]
        public long lokal_id { get; set; }
        public Nullable<int> lokal_RegionId { get; set; }

    	[global::System.ComponentModel.DataAnnotations.StringLengthAttribute(50)]
        public string lokal_Nazwa { get; set; }
        public Nullable<int> lokal_SklepId { get; set; }
    
        public virtual sklepy sklepy { get; set; }
    }
}
namespace subiekt2sklep.model
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Infrastructure;
    
    public partial class magazyny_kolejnosc
    {
        [System.ComponentModel.DataAnnotations.KeyAttribute()]
        [System.ComponentModel.DataAnnotations.Schema.Column(Order=0), System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
        public int mag_SklepId { get; set; }
        [System.ComponentModel.DataAnnotations.KeyAttribute()]
        [System.ComponentModel.DataAnnotations.Schema.Column(Order=1), System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
        public byte mag_TypeId { get; set; }
    	[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute(Order=2)]
        [global::System.ComponentModel.DataAnnotations.StringLengthAttribute(128)]
        [global::System.ComponentModel.DataAnnotations.KeyAttribute()]
        [global::System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(global::System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
        public string mag_TypeName { get; set; }
        [System.ComponentModel.DataAnnotations.KeyAttribute()]
        [System.ComponentModel.DataAnnotations.Schema.Column(Order=3), System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
        public int mag_MagazynId { get; set; }
    
    	[global::System.ComponentModel.DataAnnotations.RequiredAttribute()]
        [global::System.ComponentModel.DataAnnotations.StringLengthAttribute(50)]
        public string mag_NazwaMagazynu { get; set; }
        public int mag_Order { get; set; }
        public bool mag_Eskport { get; set; }
        public bool mag_Orders { get; set; }
        public bool mag_MM { get; set; }
        public bool mag_AlwaysMM { get; set; }
        public bool mag_Reservation { get; set; }
        public bool mag_Substract { get; set; }
        public string mag_ExcludeMM { get; set; }
        public Nullable<int> mag_ShopWarehouse { get; set; }
        public Nullable<bool> mag_MultiWarehouse { get; set; }
        public string mag_MultiWarehouseSuffix { get; set; }
        public string mag_UnitOfMeasureId { get; set; }
        public Nullable<decimal> mag_CapacityLeft { get; set; }
    
        public virtual sklepy sklepy { get; set; }
    }
}
namespace subiekt2sklep.model
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Infrastructure;
    
    public partial class parametry
    {
        [System.ComponentModel.DataAnnotations.KeyAttribute()]
        public int par_Id { get; set; }
        public Nullable<int> par_SubId { get; set; }
        public Nullable<int> par_Sklep { get; set; }
        public Nullable<int> par_Order { get; set; }
        public Nullable<bool> par_PoleWlasne { get; set; }
        public Nullable<bool> par_Eksport { get; set; }
    
        public virtual sklepy sklepy { get; set; }
    }
}
namespace subiekt2sklep.model
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Infrastructure;
    
    public partial class Payment
    {
        [System.ComponentModel.DataAnnotations.KeyAttribute()]
        public int payment_Id { get; set; }

    	[global::System.ComponentModel.DataAnnotations.Schema.IndexAttribute("IX_payment_Name_Setting", IsUnique=true, Order=1)]
        [global::System.ComponentModel.DataAnnotations.StringLengthAttribute(255)]
        public string payment_Name { get; set; }

    	[global::System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("sklepy")]
        [global::System.ComponentModel.DataAnnotations.Schema.IndexAttribute("IX_payment_Name_Setting", IsUnique=true, Order=2)]
        public Nullable<int> payment_Setting { get; set; }
        public Nullable<int> payment_Fiscal { get; set; }
        public Nullable<int> payment_OrderType { get; set; }
        public Nullable<int> payment_ShopId { get; set; }
    
        public virtual sklepy sklepy { get; set; }
    }
}
namespace subiekt2sklep.model
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Infrastructure;
    
    public partial class PaymentMap
    {
        [System.ComponentModel.DataAnnotations.KeyAttribute()]
        public int pmap_Id { get; set; }
        public int pmap_ERPId { get; set; }

    	[global::System.ComponentModel.DataAnnotations.MaxLengthAttribute(3)]
        public string pmap_Currency { get; set; }

    	[global::System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("Payment")]
        public Nullable<int> pmap_Payment { get; set; }

    	[global::System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("Delivery")]
        public Nullable<int> pmap_Delivery { get; set; }

    	[global::System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("Sklepy")]
        public Nullable<int> pmap_Setting { get; set; }

    	[global::System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("PaymentType")]
        public Nullable<int> pmap_Type { get; set; }
        public Nullable<int> pmap_BankAccount { get; set; }
        public bool pmap_IsBankingOperation { get; set; }
        public int pmap_AssignmentOfContract { get; set; }
    
        public virtual sklepy Sklepy { get; set; }
        public virtual Delivery Delivery { get; set; }
        public virtual Payment Payment { get; set; }
        public virtual PaymentType PaymentType { get; set; }
    }
}
namespace subiekt2sklep.model
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Infrastructure;
    
    public partial class PaymentType
    {
        [System.ComponentModel.DataAnnotations.KeyAttribute()]
        [System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
        public int paytype_Id { get; set; }
    	[global::System.ComponentModel.DataAnnotations.StringLengthAttribute(50)]
        public string paytype_Name { get; set; }
    }
}
namespace subiekt2sklep.model
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Infrastructure;
    
    public partial class platnosci_mapa
    {
        [System.ComponentModel.DataAnnotations.KeyAttribute()]
        public int platm_Id { get; set; }
        public int platm_SubiektId { get; set; }
        public Nullable<bool> platm_Pobranie { get; set; }
        public Nullable<bool> platm_Ubezpieczenie { get; set; }

    	[global::System.ComponentModel.DataAnnotations.StringLengthAttribute(3)]
        public string platm_Waluta { get; set; }

    	[global::System.ComponentModel.DataAnnotations.StringLengthAttribute(255)]
        public string platm_Nazwa { get; set; }
    }
}
namespace subiekt2sklep.model
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Infrastructure;
    
    public partial class producent
    {
        [System.ComponentModel.DataAnnotations.KeyAttribute()]
        public int producent_Id { get; set; }
        public int producent_Sklep { get; set; }
    	[global::System.ComponentModel.DataAnnotations.StringLengthAttribute(50)]
        public string producent_IdSklepu { get; set; }

    	[global::System.ComponentModel.DataAnnotations.StringLengthAttribute(100)]
        public string producent_Nazwa { get; set; }
    
        public virtual sklepy sklepy { get; set; }
    }
}
namespace subiekt2sklep.model
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Infrastructure;
    
    public partial class produkty
    {
        [System.ComponentModel.DataAnnotations.KeyAttribute()]
        public int pro_Id { get; set; }
        public Nullable<int> pro_ProduktId { get; set; }
        public Nullable<int> pro_Typ { get; set; }
        public Nullable<int> pro_Sklep { get; set; }
    
        public virtual sklepy sklepy { get; set; }
    }
}
namespace subiekt2sklep.model
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Infrastructure;
    
    public partial class produkty_powiazane
    {
        [System.ComponentModel.DataAnnotations.KeyAttribute()]
        public int propod_Id { get; set; }
        public Nullable<int> propod_Master { get; set; }
        public Nullable<int> propod_Slave { get; set; }
        public Nullable<bool> propod_Akcesoria { get; set; }
        public Nullable<int> propod_Sklep { get; set; }
    
        public virtual sklepy sklepy { get; set; }
    }
}
namespace subiekt2sklep.model
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Infrastructure;
    
    [global::System.ComponentModel.DataAnnotations.Schema.TableAttribute("parametry")]
    public partial class parametry
    {
    }
}
namespace subiekt2sklep.model
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Infrastructure;
    
    [global::System.ComponentModel.DataAnnotations.Schema.TableAttribute("producent")]
    public partial class producent
    {
    }
}
namespace subiekt2sklep.model
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Infrastructure;
    
    [global::System.ComponentModel.DataAnnotations.Schema.TableAttribute("produkty")]
    public partial class produkty
    {
    }
}
namespace subiekt2sklep.model
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Infrastructure;
    
    [global::System.ComponentModel.DataAnnotations.Schema.TableAttribute("lokalizacje")]
    public partial class lokalizacje
    {
    }
}
namespace subiekt2sklep.model
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Infrastructure;
    
    [global::System.ComponentModel.DataAnnotations.Schema.TableAttribute("PaymentType")]
    public partial class PaymentType
    {
    }
}
