/*
 * Product record with names, codes, prices, stock, dimensions, attribute variants and bundle
 * parts. Most strings start empty, and Ceny, Atrybuty, CechyTowarow and Bundles start as new
 * objects, so none of them is null on a fresh instance. PoleDodatkowe1 is the one string left
 * null.
 */
using System.Collections.Generic;
using bralaVik.web.ProduktyPomoc;

namespace emo.SharedCode.webAPI.Product
{
    public class Produkt
    {
        public string Symbol { get; set; } = string.Empty;
        public string Nazwa { get; set; } = string.Empty;

        public bool IsBundle { get; set; }
        public string ProductUrl { get; set; } = string.Empty;
        /// <summary>
        /// Nothing here keeps Bundles in step with IsBundle; a fresh instance has IsBundle false
        /// and an empty list.
        /// </summary>
        public List<Bundle> Bundles { get; set; } = new List<Bundle>();
        public int ProgramId { get; set; }
        /// <summary>
        /// Dlugosc, Szerokosc and Wysokosc are strings, read together with DimensionUnit.
        /// </summary>
        public string Dlugosc { get; set; } = string.Empty;
        public string Szerokosc { get; set; } = string.Empty;
        public string Wysokosc { get; set; } = string.Empty;
        public bool Eksport { get; set; }
        public string Producent { get; set; } = string.Empty;
        public string Dostawca { get; set; } = string.Empty;
        public string SymbolDostawcywERP { get; set; } = string.Empty;
        public long Id { get; set; }
        public decimal Ilosc { get; set; }
        /// <summary>
        /// SumaIlosc and CenaRoznica are nullable, so null differs from 0, while Ilosc is a plain
        /// decimal that defaults to 0.
        /// </summary>
        public decimal? SumaIlosc { get; set; }
        public decimal? CenaRoznica { get; set; }
        public Cena Ceny { get; set; } = new Cena();
        /// <summary>
        /// Defaults to the text "0", not a number.
        /// </summary>
        public string PriceListField { get; set; } = "0";
        public decimal StawkaVAT { get; set; }
        public string Opis { get; set; } = string.Empty;
        public string KrotkiOpis { get; set; } = string.Empty;
        public string JM { get; set; } = string.Empty;
        public string EAN { get; set; } = string.Empty;
        public string SymbolDostawcy { get; set; } = string.Empty;
        public string PKWiU { get; set; } = string.Empty;
        public string SymbolSubiektGT { get; set; } = string.Empty;
        public List<Atrybut> Atrybuty { get; set; } = new List<Atrybut>();
        public List<int> CechyTowarow { get; set; } = new List<int>();
        public decimal Waga { get; set; }
        public int Kategoria { get; set; }
        public int NewFlag { get; set; }
        public int CechaId { get; set; }
        public int GrupaId { get; set; }
        public bool Sparowany { get; set; }
        /// <summary>
        /// Has no initializer, so it is null unless set, while PoleDodatkowe2 to PoleDodatkowe4
        /// start empty; check it before string calls.
        /// </summary>
        public string PoleDodatkowe1 { get; set; }
        public string PoleDodatkowe2 { get; set; } = string.Empty;
        public string PoleDodatkowe3 { get; set; } = string.Empty;
        public string PoleDodatkowe4 { get; set; } = string.Empty;
        public string DimensionUnit { get; set; } = string.Empty;
        public int A2S_ID { get; set; }
        public string Lokalizacja { get; set; } = string.Empty;
    }
}
