/*
 * Entity Framework entity with a long key and optional, length-capped columns; it declares no
 * navigation property.
 */
namespace subiekt2sklep.model
{
using System;

public class produkty_zmiana
{
        [System.ComponentModel.DataAnnotations.Key]
        public long pz_Id { get; set; }

        public Nullable<int> pz_Subiekt { get; set; }

        public Nullable<int> pz_Sklep { get; set; }

        [System.ComponentModel.DataAnnotations.StringLength(64)]
        public string pz_Paczka { get; set; }

        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string pz_Symbol { get; set; }

        public Nullable<bool> pz_DoSklepu { get; set; }
        /// <summary>
        /// Held as text of at most 50 characters rather than as a Guid, so the type does not check
        /// its format.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string pz_GUID { get; set; }

}

}
