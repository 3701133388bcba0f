/*
 * Maps a class for shop-side records, with a key, an md5 value, a SKU and product ids, linked to a
 * sklepy entity.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    public class zdjecia_w_sklepie
    {
        public zdjecia_w_sklepie()
        {
        }
        [Key]
        public Int64 zws_Id { get; set; }
        public int zws_IdUstawienia { get; set; }
        public Int64 zws_IdSklepu { get; set; }

        /// <summary>
        /// Required and the 255 limit apply to zws_md5. zws_SKU has only the limit and may stay
        /// null.
        /// </summary>
        [StringLength(255)]
        [Required]
        public string zws_md5 { get; set; }


        [StringLength(255)]
        public string zws_SKU { get; set; }
        public int zws_IdProduktu { get; set; }

        public virtual sklepy sklepy { get; set; }
    }
}
