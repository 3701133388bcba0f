using bralaVik.web.ProduktyPomoc;
using System;
using System.Collections.Generic;

namespace lormeVan.Set.Produkty
{
    /// <summary>
    /// One product moving between the ERP and the shop, with its prices, variants, extra fields and
    /// bundle data.
    /// </summary>
    public class Produkt
    {
        #region Właściwości
        /// <summary>
        /// Id programu, w którym ustawiony był synchronizator
        /// </summary>
        public int ProgramId { get; set; }
        /// <summary>
        /// Określa czy produkt ze sync'a zrekomendowany jest to eksportu do synchronizatorów
        /// </summary>
        public bool Eksport { get; set; }
        /// <summary>
        /// Id produktu w enova
        /// </summary>
        public System.Int64 Id { get; set; }
        /// <summary>
        /// Symbol produktu w enova
        /// </summary>
        public string Symbol { get; set; }
        /// <summary>
        /// Nazwa produktu w enova
        /// </summary>
        public string Nazwa { get; set; }
        /// <summary>
        /// Współczesny URL strony
        /// </summary>
        public string ProductUrl { get; set; }
        public string Dlugosc { get; set; }
        public string Szerokosc { get; set; }
        public string Wysokosc { get; set; }
        public string Producent { get; set; }
        /// <summary>
        /// Symbol określający dostawcę produktu na WWW.
        /// </summary>
        public string Dostawca { get; set; }
        /// <summary>
        /// Symbol określający dostawcę produktu w ERP.
        /// </summary>
        public string SymbolDostawcywERP { get; set; }
        /// <summary>
        /// Objekt przechowujący informacje nt. cenników produktu
        /// </summary>
        public Cena Ceny { get; set; }
        /// <summary>
        /// Ilość produktu
        /// </summary>
        public decimal Ilosc { get; set; }
        /// <summary>
        /// Ilość obejmująca kompleksowo wszystkie magazyny w celu przechwytywania operacji kombinowania stanów.
        /// </summary>
        public decimal? SumaIlosc { get; set; }
        /// <summary>
        /// Nullable so that "no difference given" can be told apart from a zero difference.
        /// </summary>
        public decimal? CenaRoznica { get; set; }
        /// <summary>
        /// Stawka VAT
        /// </summary>
        public decimal StawkaVAT { get; set; }
        /// <summary>
        /// Waga produktu
        /// </summary>
        public decimal Waga { get; set; }
        /// <summary>
        /// Kategoria produktu
        /// </summary>
        public int Kategoria { get; set; }
        /// <summary>
        /// Stored as an int rather than a bool; its range of values is not limited here.
        /// </summary>
        public int NewFlag { get; set; }
        /// <summary>
        /// Id cechy do jakiej należy dany produkt
        /// </summary>
        public int CechaId { get; set; }
        public int GrupaId { get; set; }
        public string Opis { get; set; }
        /// <summary>
        /// Krótki opis produktu
        /// </summary>
        public string KrotkiOpis { get; set; }
        /// <summary>
        /// Jednostka miary produktu
        /// </summary>
        public string JM { get; set; }
        /// <summary>
        /// Kod EAN produktu
        /// </summary>
        public string EAN { get; set; }
        /// <summary>
        /// Symbol producenta
        /// </summary>
        public string SymbolDostawcy { get; set; }
        public string PKWiU { get; set; }
        public bool Sparowany { get; set; }
        public string SymbolSubiektGT { get; set; }
        /// <summary>
        /// Atrybuty and CechyTowarow start as null, unlike Bundles, so check for null before use.
        /// </summary>
        public System.Collections.Generic.List<Atrybut> Atrybuty { get; set; }
        public System.Collections.Generic.List<int> CechyTowarow { get; set; }
        /// <summary>
        /// Pole dodatkowe produktu 1 do wykorzystania dla operacji znakowania chemii
        /// </summary>
        public string PoleDodatkowe1 { get; set; }
        /// <summary>
        /// Pole dodatkowe produktu 2 do wykorzystania dla operacji znakowania chemii
        /// </summary>
        public string PoleDodatkowe2 { get; set; }
        /// <summary>
        /// Pole dodatkowe produktu 3 do wykorzystania dla operacji znakowania chemii
        /// </summary>
        public string PoleDodatkowe3 { get; set; }
        /// <summary>
        /// Pole dodatkowe produktu 4 do wykorzystania dla operacji znakowania chemii
        /// </summary>
        public string PoleDodatkowe4 { get; set; }  
        /// <summary>
        /// Jednostka pomiaru produktu
        /// </summary>
        public string DimensionUnit { get; set; }
        /// <summary>
        /// Id przekazywane w aktualizacji produktu
        /// </summary>
        public int A2S_ID { get; set; }       
        /// <summary>
        /// Starts as an empty list, so iterating over it needs no null check.
        /// </summary>
        public List<Bundle> Bundles { get; set; } = new List<Bundle>();
        /// <summary>
        /// Holds "0" by default, the same default as the field selectors in Ustawienia.
        /// </summary>
        public string PriceListField { get; set; } = "0";
        public string Lokalizacja { get; set; } = string.Empty;
        public string NumerAukcji { get; set; }
        public bool IsBundle { get; set; }
        #endregion  
        #region Konstruktor
        /// <summary>
        /// Sets all four extra fields to empty strings, so they are never null on a new object.
        /// Ceny is left null and must be assigned before prices are read.
        /// </summary>
        public Produkt()
        {
            PoleDodatkowe2 = PoleDodatkowe3 = PoleDodatkowe4 = PoleDodatkowe1 = string.Empty;
            A2S_ID = ProgramId = 0;
            Waga = decimal.Zero;
            Id = 0;
            Sparowany = false;
            Eksport = false;
        }
        #endregion
    }
}
