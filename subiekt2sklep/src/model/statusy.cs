/*
 * Maps one row of the statusy table. It uses an int key, optional links to a shop, and ntext
 * columns for message, HTML and SMS text. Many nullable integer and flag settings sit alongside
 * these. Only the last three settings are non-nullable, so a new instance starts with them at 0
 * and false.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    [Table("statusy")]
    public class statusy
    {
        public statusy()
        {
        }
    
        /// <summary>
        /// As a single int Key with no DatabaseGenerated attribute, Entity Framework treats st_Id
        /// as store-generated identity by convention. So code should not assign it on insert.
        /// </summary>
        [Key]
        public int st_Id { get; set; }
        public Nullable<int> st_Sklep { get; set; }
        public Nullable<int> st_SklepId { get; set; }
        [StringLength(255)]
        public string st_Nazwa { get; set; }
        /// <summary>
        /// The TypeName forces the ntext column type instead of the default nvarchar mapping, and
        /// no StringLength limit is set here.
        /// </summary>
        [Column(TypeName = "ntext")]
        public string st_Komunikat { get; set; }
        [Column(TypeName = "ntext")]
        public string st_HTML { get; set; }
        public Nullable<bool> st_SMS { get; set; }
        [Column(TypeName = "ntext")]
        public string st_msgSMS { get; set; }
        [StringLength(255)]
        public string st_Subject { get; set; }
        public Nullable<int> st_TerminDni { get; set; }
        public Nullable<bool> st_Termin { get; set; }
        public Nullable<bool> st_Paczki { get; set; }
        [StringLength(255)]
        public string st_Email { get; set; }
        [StringLength(50)]
        public string st_SKU { get; set; }
        public Nullable<int> st_StatusOut { get; set; }
        public Nullable<int> st_StatusOutOfStock { get; set; }
        public Nullable<int> st_Warehouse { get; set; }
        public Nullable<int> st_Oddzial { get; set; }
        [StringLength(50)]
        public string st_FAPrinter { get; set; }
        [StringLength(50)]
        public string st_WZPrinter { get; set; }
        public Nullable<int> st_FABrand { get; set; }
        public Nullable<int> st_PABrand { get; set; }
        public Nullable<int> st_FADevice { get; set; }
        public Nullable<int> st_PaDevice { get; set; }
        public Nullable<int> st_StatusOutReceipt { get; set; }
        public Nullable<int> st_AfterInvoice { get; set; }
        public Nullable<int> st_AfterReceipt { get; set; }
        public Nullable<int> st_Category { get; set; }
        /// <summary>
        /// Non-nullable, so rows read from the database must hold a value, and new instances
        /// default to 0 and false.
        /// </summary>
        public int st_ReservationType { get; set; }
        public bool st_IsProforma { get; set; }
        public bool st_AllowReprocess { get; set; }
    
        public virtual sklepy sklepy { get; set; }
    }
}
