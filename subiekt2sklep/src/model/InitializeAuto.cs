/*
 * Defines three Entity Framework entity classes, mapped by data annotations: a processing record
 * for a shop's document, a record of deleted document identifiers, and an invoice export record.
 * Document_Processing and eksport_faktur each hold a virtual sklepy navigation property that ties
 * a row to one shop. Document_Processing links to its shop through proc_SklepId, and a
 * three-column unique index keeps its records distinct.
 */
using System;
using System.Xml.Serialization;

namespace subiekt2sklep.model
{
    /// <summary>
    /// Typ danych dla klasy DocumentProcessing
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("documents_processing")]
    public class Document_Processing
    {
        /// <summary>
        /// Single-column primary key. It carries no DatabaseGenerated option, unlike the keys of
        /// eksport_faktur below.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Key]
        public int proc_Id { get; set; }

        /// <summary>
        /// Column 1 of the unique IX_DocumentProcessing index, with proc_NumberId as column 2 and
        /// proc_TypeId as column 3. A shop can therefore hold only one record for a given number id
        /// and type. The ForeignKey attribute names the sklepy navigation property below.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Index("IX_DocumentProcessing", 1, IsUnique = true)]
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("sklepy")]
        public Nullable<int> proc_SklepId { get; set; }

        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string proc_Number { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Index("IX_DocumentProcessing", 3, IsUnique = true)]
        public int proc_TypeId { get; set; }

        public System.DateTime proc_Date { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Index("IX_DocumentProcessing", 2, IsUnique = true)]
        public long proc_NumberId { get; set; }

        /// <summary>
        /// Navigation to the shop whose key is held in proc_SklepId. It is virtual, so Entity
        /// Framework can load it lazily through a proxy.
        /// </summary>
        public virtual sklepy sklepy { get; set; }

    }

    /// <summary>
    /// Typ danych dla klasy dok_usuniete
    /// </summary>
    public class dok_usuniete
    {
        [System.ComponentModel.DataAnnotations.Key]
        public long du_Id { get; set; }

        public Nullable<int> du_Subiekt { get; set; }

        public Nullable<int> du_Sklep { get; set; }

        [System.ComponentModel.DataAnnotations.StringLength(64)]
        public string du_Paczka { get; set; }

    }

    /// <summary>
    /// Typ danych dla klasy eksport_faktur
    /// </summary>
    public class eksport_faktur
    {
        /// <summary>
        /// Forms the composite key with eksz_Sklep, ordered by Column(Order).
        /// DatabaseGeneratedOption.None means the database assigns no value, so both parts must be
        /// set before insert, and each pair must be unique.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.Column(Order = 0)]
        [System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
        public long eksz_Id { get; set; }

        public Nullable<bool> eksz_Eksport { get; set; }

        public Nullable<System.DateTime> eksz_Data { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column(Order = 1)]
        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
        public int eksz_Sklep { get; set; }

        [System.ComponentModel.DataAnnotations.MaxLength(64)]
        public string eksz_SK { get; set; }

        public Nullable<decimal> eksz_Platnosc { get; set; }

        public virtual sklepy sklepy { get; set; }
    }

}
