/*
 * Entity Framework entity for one psk_ product row. Its columns are capped in length, psk_Ilosc is
 * stored as money, and a virtual navigation property links the row to a sklepy entity.
 */
namespace subiekt2sklep.model
{
using System;

public class produkty_sklep
{
        [System.ComponentModel.DataAnnotations.Key]
        public long psk_Id { get; set; }

        /// <summary>
        /// This is the first column of the composite unique index IX_produkty_sklep, and psk_Kod is
        /// the second, so saving two rows with the same psk_Sklep and psk_Kod fails.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Index("IX_produkty_sklep", 1, IsUnique=true)]
        public Nullable<int> psk_Sklep { get; set; }

        public Nullable<long> psk_IdSklepu { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Index("IX_produkty_sklep", 2, IsUnique=true)]
        [System.ComponentModel.DataAnnotations.StringLength(100)]
        public string psk_Kod { get; set; }

        [System.ComponentModel.DataAnnotations.StringLength(255)]
        public string psk_Nazwa { get; set; }

        public Nullable<int> psk_Dystrybutor { get; set; }

        public Nullable<System.DateTime> psk_Modyfikacja { get; set; }

        public Nullable<long> psk_Produkt { get; set; }

        public Nullable<decimal> psk_Cena { get; set; }

        public Nullable<bool> psk_Status { get; set; }

        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string psk_Paczka { get; set; }

        public Nullable<int> psk_Wirtualny { get; set; }

        /// <summary>
        /// Stored as SQL Server money with four decimal places.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName="money")]
        public Nullable<decimal> psk_Ilosc { get; set; }

        public Nullable<long> psk_Atrybut { get; set; }

        public Nullable<bool> psk_Sparowany { get; set; }

        [System.ComponentModel.DataAnnotations.StringLength(100)]
        public string psk_SymbolSklepu { get; set; }
        public Nullable<System.DateTime> psk_DataAktWartosc { get; set; }
        public Nullable<System.DateTime> psk_DataAktStan { get; set; }

        /// <summary>
        /// Declared virtual so Entity Framework can lazy-load the related entity through a proxy.
        /// </summary>
        public virtual sklepy sklepy { get; set; }

}

}
