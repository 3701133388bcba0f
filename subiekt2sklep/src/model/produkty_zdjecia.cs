/*
 * Entity Framework entity tying pz_ZdjecieId to a required pz_Sklep and the virtual sklepy
 * navigation, with one required flag and two optional ones.
 */
namespace subiekt2sklep.model
{
using System;

public class produkty_zdjecia
{
        [System.ComponentModel.DataAnnotations.Key]
        public int pz_Id { get; set; }

        public int pz_Sklep { get; set; }

        public int pz_ZdjecieId { get; set; }

        public bool pz_Eksport { get; set; }

        public Nullable<bool> pz_Allegro { get; set; }

        public Nullable<bool> pz_WybraneGlowne { get; set; }

        public virtual sklepy sklepy { get; set; }

}

}
