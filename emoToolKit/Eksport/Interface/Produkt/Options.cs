/*
 * Option holders for product export and for fetching products from the shop. Options holds the
 * flags for one run, lists of product ids and SKUs, and a nested CzyAktualizowac that selects
 * which fields of existing products are updated. Every member is a plain settable value with no
 * logic. Booleans default to false, so each feature is off until a caller turns it on. Strings and
 * lists start empty and the nested object starts non-null.
 */
using System.Collections.Generic;

namespace emoToolKit.Eksport.Interface.Produkt
{
    /// <summary>Opcje eksportu i pobierania produktów.</summary>
    public class Options
    {
        public bool CzyCenaBrutto { get; set; }
        public bool gradacjaUsun { get; set; }
        public bool imgUsun { get; set; }
        /// <summary>Znacznik paczki aktualizacji (produkty wysłane w tym uruchomieniu).</summary>
        public string PaczkaSK { get; set; } = string.Empty;
        public bool PromocjaBezGlownej { get; set; }
        public bool SendAtrybuty { get; set; }
        public bool SymbolToId { get; set; }
        public bool TylkoStan { get; set; }
        public bool czyAktualizowacProduktySklep { get; set; }
        public bool ukryjNiezaktualizowane { get; set; }
        public bool SymbolFK { get; set; }
        public bool updateSameSKUProducts { get; set; }
        public bool bezPromocji { get; set; }
        public bool WyslijOpcjeDoProduktowRedcart { get; set; }
        public bool CzyWymusicSzukanieProduktowPoEAN { get; set; }
        public bool BaselinkerForceQty { get; set; }
        public bool CzyDebugMode { get; set; }
        public bool CzyNowaMetodaCzasyDostepnosci { get; set; }
        public bool NewShoperPromo { get; set; }
        public bool UOM2Option { get; set; }
        public bool ReplacePurchasePrice { get; set; }
        public bool EnableUrlEncode { get; set; }
        public bool RemoveDuplicteProduct { get; set; }
        public bool IAI_OrderReservation { get; set; }
        public bool SendShortDescriptioBaseLinker { get; set; }
        public bool GetProductNameFromHTMLTitle { get; set; }
        public bool CacheNotExistProduct { get; set; }
        public bool CacheVariantProduct { get; set; }
        public bool CacheProduct { get; set; }
        public bool CzyPorownanieCache { get; set; }
        /// <summary>
        /// Starts non-null with every flag false, so its flags can be read without a null check.
        /// </summary>
        public CzyAktualizowac CzyAktualizowac { get; set; } = new CzyAktualizowac();

        // pobieranie produktów ze sklepu
        public bool ReplaceSKUfromIDinShop { get; set; }
        /// <summary>
        /// Starts empty; ProduktInput's Atrybut carries its own SeparatorAtrybutu as well, a
        /// separate value.
        /// </summary>
        public string SeparatorAtrybutu { get; set; } = string.Empty;
        public bool ReplaceSKU { get; set; }
        public bool AddQuantityToAdditionalFields { get; set; }
        /// <summary>
        /// Both lists start empty rather than null, so they can be filled or enumerated directly.
        /// </summary>
        public List<long> ProductIDs { get; set; } = new List<long>();
        public List<string> SKUs { get; set; } = new List<string>();
        public bool BezEksportuZdjec { get; set; }
        public bool OnlyEAN { get; set; }
    }

    /// <summary>Które dane istniejących produktów aktualizować w sklepie.</summary>
    public class CzyAktualizowac
    {
        public bool Nazwa { get; set; }
        public bool Opis { get; set; }
        public bool Kategoria { get; set; }
        public bool UsunKategorie { get; set; }
        public bool VAT { get; set; }
        public bool JM { get; set; }
        public bool Cena { get; set; }
        public bool CenaSRP { get; set; }
        public bool Stan { get; set; }
        public bool Wage { get; set; }
        public bool EAN { get; set; }
        public bool Widocznosc { get; set; }
        public bool Dostepnosc { get; set; }
        public bool CzasDostepnosci { get; set; }
        public bool Priorytet { get; set; }
        public bool Wymiary { get; set; }
        public bool AdditionalOptions { get; set; }
        public bool KrotkiOpis { get; set; }
        public bool Producent { get; set; }
        public bool SEO { get; set; }
        public bool Polecany { get; set; }
        /// <summary>Kanał domyślny sklepu (Sylius).</summary>
        public bool ChannelDefault { get; set; }
        // szybka metoda aktualizacji
        public bool VATSzybka { get; set; }
        /// <summary>
        /// The quick-update flags are separate properties from Cena, Stan and the others above;
        /// setting one leaves its counterpart unchanged.
        /// </summary>
        public bool CenaSzybka { get; set; }
        public bool CenaSzybkaAtr { get; set; }
        public bool SRPSzybka { get; set; }
        public bool StanSzybka { get; set; }
        public bool WidokSzybka { get; set; }
        public bool StatusSzybka { get; set; }
        public bool CzasSzybka { get; set; }
    }
}
