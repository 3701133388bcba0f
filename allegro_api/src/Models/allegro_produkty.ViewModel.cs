/*
 * Defines two plain classes with no Table attribute. AuctionViewModel is a flat row combining the
 * Id, Produkt, Wirtualne and Aukcja numbers with text fields and numbered FID columns.
 * AllegroProduktyKategorieViewModel pairs a Kategoria id with a Produkt id, a name, a symbol and
 * two flags. Neither class carries validation or key attributes.
 */
namespace allegro_api.Models
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class AuctionViewModel
    {
        public int Id { get; set; }
        public int Produkt { get; set; }
        public int Wirtualne { get; set; }
        /// <summary>
        /// Unlike the other ids, this one is nullable, so a row can exist without an Aukcja value.
        /// </summary>
        public long? Aukcja { get; set; }
        public string Symbol { get; set; }
        public string EAN { get; set; }
        public string Nazwa { get; set; }
        public string JM { get; set; }
        public string Kategoria { get; set; }
        public string KategoriaAllegroSciezka { get; set; }
        public string Producent { get; set; }
        public string PartNo { get; set; }
        public string FID1 { get; set; }
        public string FID2 { get; set; }
        public string FID3 { get; set; }
        public string FID4 { get; set; }
        public string FID5 { get; set; }
        public string FID6 { get; set; }
        public string FID7 { get; set; }
        public string FID8 { get; set; }
        public string FID9 { get; set; }
        public string FID10 { get; set; }

        /// <summary>
        /// The FID properties run to FID29 with no FID15, giving 28 in all, and code that builds
        /// names like FID plus a number through reflection gets no property for 15.
        /// </summary>
        public string FID11 { get; set; }
        public string FID12 { get; set; }
        public string FID13 { get; set; }
        public string FID14 { get; set; }
        //FID15 jest pomijany
        public string FID16 { get; set; }
        public string FID17 { get; set; }
        public string FID18 { get; set; }
        public string FID19 { get; set; }
        public string FID20 { get; set; }
        public string FID21 { get; set; }
        public string FID22 { get; set; }
        public string FID23 { get; set; }
        public string FID24 { get; set; }
        public string FID25 { get; set; }
        public string FID26 { get; set; }
        public string FID27 { get; set; }
        public string FID28 { get; set; }
        public string FID29 { get; set; }
    }

    public class AllegroProduktyKategorieViewModel
    {
        /// <summary>
        /// Kategoria and Produkt are non-nullable ints here, so a new instance starts with 0 in
        /// both.
        /// </summary>
        public int ID { get; set; }
        public int Kategoria { get; set; }
        public int Produkt { get; set; }
        public string Nazwa { get; set; }
        public string Symbol { get; set; }
        public bool Zaznacz { get; set; }
        public bool Aukcja { get; set; }
    }
}
