/*
 * Entity Framework entity that maps rotm_NazwaDostawa to a warehouse id, with a type byte, a
 * nullable active flag and an optional sklepy settings row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    /// <summary>
    /// There is no Table attribute, so Entity Framework's naming conventions choose the table name.
    /// </summary>
    public class rotacja_mapa
    {
                [Key]
        public int rotm_Id { get; set; }
        public string rotm_NazwaDostawa { get; set; }
        public int rotm_SubiektMagazynId { get; set; }
        public byte rotm_Typ { get; set; }
        public Nullable<bool> rotm_Aktywny { get; set; }
        [ForeignKey("sklepy")]
        public Nullable<int> rotm_Ustawienie { get; set; }
        public virtual sklepy sklepy { get; set; }
    }
}
