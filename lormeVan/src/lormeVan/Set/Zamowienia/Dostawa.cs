namespace lormeVan.Set.Zamowienia
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The dostawa.
    /// </summary>
    public class Dostawa
    {
        /// <summary>
        /// Gets or sets a value indicating whether eksport.
        /// </summary>
        public bool Eksport { get; set;  }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the rodzaj.
        /// </summary>
        public int Rodzaj { get; set; }

        /// <summary>
        /// Gets or sets the dostawca.
        /// </summary>
        public string Dostawca { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the ean.
        /// </summary>
        public string EAN { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the nip.
        /// </summary>
        public string NIP { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the symbol.
        /// </summary>
        public string Symbol { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the symbol dostawcy.
        /// </summary>
        public string SymbolDostawcy { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the nazwa.
        /// </summary>
        public string Nazwa { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the cena zakupu.
        /// </summary>
        public decimal CenaZakupu { get; set; }

        /// <summary>
        /// The unit of measure as text.
        /// </summary>
        public string JM { get; set; } = string.Empty;
        /// <summary>
        /// The integer VAT kept next to the decimal VATStawka. This file does not compute one from
        /// the other.
        /// </summary>
        public int VAT { get; set; }

        /// <summary>
        /// Gets or sets the v at stawka.
        /// </summary>
        public decimal VATStawka { get; set; }

        /// <summary>
        /// Gets or sets the ilosc.
        /// </summary>
        public decimal Ilosc { get; set; }

        /// <summary>
        /// Stock figures are stored exactly as supplied, and nothing here derives Wymagane from the
        /// others.
        /// </summary>
        public decimal Stan { get; set; }
        public decimal Rezerwacja { get; set; }
        public decimal WyslaneZamowienia { get; set; }
        public decimal Wymagane { get; set; }
    }

    /// <summary>
    /// The mm.
    /// </summary>
    public class MM
    {
        /// <summary>
        /// Items and warehouse totals are collected separately and are not kept in step with each
        /// other.
        /// </summary>
        private List<mmItem> przedmioty = new List<mmItem>();
        private List<mmMagazyn> magazyny = new List<mmMagazyn>();

        /// <summary>
        /// This should be set before the first Dodaj or DodajMagazyn call. Changing it later mixes
        /// entries keyed "0" with entries keyed by document number.
        /// </summary>
        public bool OneToOne { get; set; }

        /// <summary>
        /// Lines of the transfer and the settings it was planned with, for Navireo.obslugaRW.
        /// </summary>
        public List<emo.SharedCode.webAPI.Order.Dokumenty.LiniaMM> Linije { get; set; } = new List<emo.SharedCode.webAPI.Order.Dokumenty.LiniaMM>();
        public Opcje.MM Opcje { get; set; }

        /// <summary>
        /// The dodaj.
        /// </summary>
        /// <param name="orderID">
        /// The order id.
        /// </param>
        /// <param name="numerDok">
        /// The numer dok.
        /// </param>
        /// <param name="Guid">
        /// The guid.
        /// </param>
        /// <param name="symbol">
        /// The symbol.
        /// </param>
        /// <param name="ilosc">
        /// The ilosc.
        /// </param>
        /// <param name="magazyn">
        /// The magazyn.
        /// </param>
        /// <param name="id">
        /// The id.
        /// </param>
        public void Dodaj(string orderID, string numerDok, string Guid, string symbol, decimal ilosc, string magazyn,bool alwaysMM, long? id = null)
        {
            // With OneToOne off, every line shares the key "0", so the same symbol and warehouse
            // from different documents merge into one entry. With it on, each numerDok keeps its
            // own entries.
            var numer = "0";

            if (this.OneToOne)
            {
                numer = numerDok;
            }

            // Merging happens only when exactly one entry matches symbol, warehouse and document
            // key. Entries are only added through this method, so a second match cannot arise here
            // and a new key always falls to the else branch. The quantity is added to both ilosc
            // and pozostalo, so adding 5 and then 3 gives ilosc 8 and pozostalo 8.
            if (this.przedmioty.Where(a => a.symbol == symbol && a.Magazyn == magazyn && a.NumerZam == numer).Count() == 1)
            {
                foreach (var item in this.przedmioty.Where(a => a.symbol == symbol && a.Magazyn == magazyn && a.NumerZam == numer))
                {
                    item.ilosc += ilosc;
                    item.pozostalo += ilosc;
                }
            }
            else
            {
                // Only the first call for a key sets AlwaysMM, OrderId, Guid and Id. Later merges
                // keep those first values and ignore the ones passed in.
                var mm = new mmItem();

                // Without an id the item keeps the constructor's 0.
                if (id != null)
                {
                    mm.Id = (long)id;
                }

                mm.Magazyn = magazyn;
                mm.AlwaysMM = alwaysMM;
                mm.NumerZam = numer;
                mm.OrderId = orderID;
                mm.Guid = Guid;
                mm.symbol = symbol;
                mm.ilosc = ilosc;
                mm.pozostalo = ilosc;

                this.przedmioty.Add(mm);
            }
        }

        /// <summary>
        /// The dodaj magazyn.
        /// </summary>
        /// <param name="mag">
        /// The mag.
        /// </param>
        /// <param name="numerDok">
        /// The numer dok.
        /// </param>
        /// <param name="orderId">
        /// The order id.
        /// </param>
        /// <param name="guid">
        /// The guid.
        /// </param>
        public void DodajMagazyn(mmMagazyn mag, string numerDok,string orderId,string guid)
        {
            var numer = "0";

            if (this.OneToOne)
            {
                numer = numerDok;
            }

            // Totals are keyed by warehouse id and document key only. The name stored is the one
            // from the first call, and later names for the same id are not kept.
            if (this.magazyny.Where(a => a.mag_Id == mag.mag_Id && a.NumerZam == numer).Count() == 1)
            {
                foreach (var grupa in this.magazyny.Where(a => a.mag_Id == mag.mag_Id && a.NumerZam == numer))
                {
                    // Net and gross are summed separately. Two calls of 100/123 and 50/61.5 give
                    // 150/184.5.
                    grupa.netto += mag.netto;
                    grupa.brutto += mag.brutto;
                }
            }
            else
            {
                // A new total is copied from mag rather than stored as-is, so later changes to the
                // caller's object do not reach this list.
                var grupa = new mmMagazyn
                {
                    NumerZam = numer,
                    OrderId = orderId,
                    Guid = guid,
                    mag_Id = mag.mag_Id,
                    mag_Nazwa = mag.mag_Nazwa,
                    netto = mag.netto,
                    brutto = mag.brutto
                };

                this.magazyny.Add(grupa);
            }
        }

        /// <summary>
        /// The pobierz.
        /// </summary>
        /// <returns>
        /// The <see cref="List"/>.
        /// </returns>
        public List<mmItem> Pobierz()
        {
            // This returns the internal list itself, not a copy. Changes made by the caller, such
            // as lowering pozostalo, show up in later calls.
            return this.przedmioty;
        }

        /// <summary>
        /// The pobierz magazyny.
        /// </summary>
        /// <param name="magazyn">
        /// The magazyn.
        /// </param>
        /// <returns>
        /// The <see cref="List"/>.
        /// </returns>
        public List<mmMagazyn> PobierzMagazyny(int magazyn)
        {
            // -1 returns every warehouse as the internal list. Any other value returns a new list
            // without that warehouse id, for example all warehouses other than the source one.
            if (magazyn == -1)
            {
                return this.magazyny;
            }

            return this.magazyny.Where(a => a.mag_Id != magazyn).ToList();
        }

        /// <summary>
        /// The pobierz magazyny glowne.
        /// </summary>
        /// <returns>
        /// The <see cref="List"/>.
        /// </returns>
        public List<string> PobierzMagazynyGlowne()
        {
            // This gives the distinct warehouse names that have items, in the order they were
            // first added.
            var lista = this.przedmioty.GroupBy(a => a.Magazyn).Select(a => a.Key).ToList();
            return lista;
        }
    }

    /// <summary>
    /// The mm item.
    /// </summary>
    public class mmItem
    {
        /// <summary>
        /// This is taken from the call that created the item and is not updated when later
        /// quantities merge into it.
        /// </summary>
        public bool AlwaysMM { get; set; }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Gets or sets the symbol.
        /// </summary>
        public string symbol { get; set; }

        /// <summary>
        /// Gets or sets the magazyn.
        /// </summary>
        public string Magazyn { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the numer zam.
        /// </summary>
        public string NumerZam { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the guid.
        /// </summary>
        public string Guid { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the order id.
        /// </summary>
        public string OrderId { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the ilosc.
        /// </summary>
        public decimal ilosc { get; set; }

        /// <summary>
        /// Gets or sets the pozostalo.
        /// </summary>
        public decimal pozostalo { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="mmItem"/> class.
        /// </summary>
        public mmItem()
        {
            // These repeat the defaults the properties already have, so a new item starts at zero
            // quantity with an empty symbol and document key.
            this.Id = 0;
            this.pozostalo = 0;
            this.ilosc = 0;
            this.symbol = string.Empty;
            this.NumerZam = string.Empty;
        }
    }

    /// <summary>
    /// The mm magazyn.
    /// </summary>
    public class mmMagazyn
    {
        /// <summary>
        /// Gets or sets the numer zam.
        /// </summary>
        public string NumerZam { get; set; } = "0";

        /// <summary>
        /// The guid.
        /// </summary>
        public string Guid = string.Empty;

        /// <summary>
        /// The order id.
        /// </summary>
        public string OrderId = string.Empty;

        /// <summary>
        /// Gets or sets the mag_ nazwa.
        /// </summary>
        public string mag_Nazwa { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the mag_ id.
        /// </summary>
        public int mag_Id { get; set; }

        /// <summary>
        /// Gets or sets the netto.
        /// </summary>.
        public decimal netto { get; set; }

        /// <summary>
        /// Gets or sets the brutto.
        /// </summary>
        public decimal brutto { get; set; }
    }
}
