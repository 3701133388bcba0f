/*
 * Plain data shape carrying the same psk_ columns as produkty_sklep, without the two psk_DataAkt
 * dates and the sklepy link, plus Typ and Mark; its attributes repeat the entity's key, length and
 * money mappings.
 */
namespace subiekt2sklep.model
{
    using System;

    public class ViewModelShopProducts
    {
        [System.ComponentModel.DataAnnotations.Key]
        public long psk_Id { get; set; }

        public Nullable<int> psk_Sklep { get; set; }

        public Nullable<long> psk_IdSklepu { get; set; }

        [System.ComponentModel.DataAnnotations.StringLength(100)]
        public string psk_Kod { get; set; }

        [System.ComponentModel.DataAnnotations.StringLength(255)]
        public string psk_Nazwa { get; set; }

        public Nullable<System.DateTime> psk_Modyfikacja { get; set; }

        public Nullable<long> psk_Produkt { get; set; }

        public Nullable<decimal> psk_Cena { get; set; }

        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string psk_Paczka { get; set; }

        public Nullable<int> psk_Wirtualny { get; set; }

        /// <summary>
        /// The money column type keeps four decimal places, so a quantity of 2.12345 is stored as
        /// 2.1235.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName="money")]
        public Nullable<decimal> psk_Ilosc { get; set; }

        public Nullable<long> psk_Atrybut { get; set; }

        /// <summary>
        /// Typ and Mark are not nullable, so a new instance starts with 0 and false; produkty_sklep
        /// has no matching columns for them.
        /// </summary>
        public int Typ { get; set; }

        public bool Mark { get; set; }

        [System.ComponentModel.DataAnnotations.StringLength(100)]
        public string psk_SymbolSklepu { get; set; }

        public Nullable<bool> psk_Sparowany { get; set; }

        public Nullable<bool> psk_Status { get; set; }

        public Nullable<int> psk_Dystrybutor { get; set; }
    }
}
