/*
 * Models one Allegro offer and drives the Allegro REST API to create, update, publish, resume,
 * end, reprice and restock offers, and to list the seller's offers. Every public operation builds
 * its own AllegroREST client from ConnStrEmo, the settings id and the account helper, and reports
 * failure through a false or null result plus a message in ErrMsg. Wyslij is the main path:
 * catalogue lookup by EAN or MPN, image selection from the database, a ProductOffers body, then
 * POST or PATCH, activation, fee preview and a competitor price scan. Asynchronous command UUIDs
 * pile up in lUuids for later polling with CheckUUID.
 */
using allegro_api.Models;
using bralaVik.Rejestry.Helpers;
using emoToolKit.Eksport.Shops;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.ChangePriceCommand;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.ChangeQtyCommand;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.OfferBulkModification;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.QtyCommandResponse;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Offer;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.ProductsNew;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Publish;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Seller;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale2022;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale2022.Response;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale2022.Response.Cost;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale2022.ResponseError;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.SaleCategories;
using emoToolKit.ExtensionMethods;
using emoToolKit.objekty.Allegro;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Web;

namespace allegro_api.obiekty.Allegro
{
    /// <summary>
    /// Przedmiot pojedynczej aukcji
    /// </summary>
    public class szablon
    {

        /// <summary>
        /// Czas trwania aukcji 
        /// </summary>
        public class CzasTrwaniaAukcji
        {
            /// <summary>
            /// Aukcja na 3 dni
            /// </summary>
            public static string dni_3 = "P3D";
            /// <summary>
            /// Aukcja na 5 dni
            /// </summary>
            public static string dni_5 = "P5D";
            /// <summary>
            /// Aukcja na 7 dni
            /// </summary>
            public static string dni_7 = "P7D";
            /// <summary>
            /// Aukcja na 10 dni
            /// </summary>
            public static string dni_10 = "P10D";
            /// <summary>
            /// Aukcja na 14 dni
            /// </summary>
            public static string dni_14 = "P20D";
            /// <summary>
            /// Aukcja na 20 dnio
            /// </summary>
            public static string dni_20 = "P20D";
            /// <summary>
            /// Aukcja na 30 dni
            /// </summary>
            public static string dni_30 = "P30D";
            /// <summary>
            /// Aukcja bezterminowa
            /// </summary>
            public static string dni_99 = "wycz";

        }


        /// <summary>
        /// One component of a product set. Wyslij turns each entry into one productSet element,
        /// looking the component up in the catalogue by EAN first and by SKU as an MPN phrase
        /// second, and sends Qty as that element's quantity.
        /// </summary>
        public class AllegroSet
        {
            /// <summary>
            /// Searched as a URL-encoded MPN phrase, but only when the GTIN search by EAN gives no
            /// product.
            /// </summary>
            public string SKU { get; set; }
            /// <summary>
            /// Searched in GTIN mode; when no catalogue product id is found, this value itself is
            /// sent as the product id with idType GTIN.
            /// </summary>
            public string EAN { get; set; }
            /// <summary>
            /// Sent unchanged as quantity.value of the component, so a set of two identical items
            /// uses one entry with Qty 2.
            /// </summary>
            public int Qty { get; set; }
        }

        /// <summary>
        /// Od ilu sztuk wersja Anglojęzyczna ofert się pojawi 
        /// </summary>
        public int PairingAuction { get; set; }
        /// <summary>
        /// Czy aukcje wznowić w przypadku zakończenia wynikającej z ogłoszenia czasu publikacji
        /// </summary>
        public int EndedAuction { get; set; }
        /// <summary>
        /// Czy aukcje wznowić ze sklepu
        /// </summary>
        public int ActiveAuction { get; set; }
        /// <summary>
        /// Opcje dodatkowe aukcji
        /// </summary>
        [Flags, Serializable]
        public enum OpcjeDodatkowe
        {
            /// <summary>
            /// Tytuł oferty bg wyroznienie
            /// </summary>
            Pogrubienie = 1,
            /// <summary>
            /// Mała ikona aukcji
            /// </summary>
            Miniaturka = 2,
            /// <summary>
            /// Wyrónienie oferty kolorem tła na Allegro
            /// </summary>
            Podswietlenie = 4,
            /// <summary>
            /// Duża ikona aukcji
            /// </summary>
            Wyroznienie = 8,
            /// <summary>
            /// Promowanie aukcji na stronie kategorii
            /// </summary>
            StronaKategorii = 16,
            /// <summary>
            /// Promowanie aukcji na stronie głównej allegro
            /// </summary>
            StronaGlownaAllegro = 32,
            /// <summary>
            /// Znak wodny na zdjeciach aukcji
            /// </summary>
            ZnakWodny = 64,

        };

        /// <summary>
        /// Rodzaje wznawiania ofert na allegro
        /// </summary>
        [Serializable]
        public enum WznawianieOfert
        {
            /// <summary>
            /// Nie wznawiaj
            /// </summary>
            NieWznawiaj = 0,
            /// <summary>
            /// Aukcje ustawione w programie Zestaw przedmiotów - nie rozdzielaj 
            /// </summary>
            ZestawPrzedmiotow = 1,
            /// <summary>
            /// Aukcje ktore nie sie nie sprzedały
            /// </summary>
            Niesprzedane = 2
        };


        /// <summary>
        /// Tryb pracy programu 
        /// </summary>
        [Serializable]
        public enum TrybPracy
        {
            /// <summary>
            /// Aktualizacja cen - tylko cena
            /// </summary>
            AktualizacjaCen = 1,
            /// <summary>
            /// Aktualizacja stanów - pole ilosc 
            /// </summary>
            AktualizacjaStanow = 2,
            /// <summary>
            /// Aktualizacja calej oferty
            /// </summary>
            AktualizacjaCalejOferty = 3,
            /// <summary>
            /// Zakonczenie aukcji przed czasem
            /// </summary>
            ZakonczPrzedCzasem = 4,
            /// <summary>
            /// Aktualizacja przyrosotowa dzieje się w 
            /// trybie aktualizacji stanow - mozna uaktualniac ceny w tej samej ofercie
            /// </summary>
            AktualizacjaPrzyrostowa=5,
            /// <summary>
            /// Sprawdza czy aukcja istnieje na allegro - jezeli nie istnieje aukcja to wystawia nowa
            /// </summary>
            SprawdzAukcje=6,
            /// <summary>
            /// Tylko wznawia aukcje po czasie b z pustym statusem
            /// </summary>
            Wznawianie=7,
            /// <summary>
            /// porownywanie aukcji
            /// </summary>
            Porownywanie=8,
            /// <summary>
            /// Sprawdza czy produktyzacja istnieje i aktualziuje nr EAN i ID
            /// </summary>
            Produktyzacja=9,
            /// <summary>
            /// Aktualizacja przyrostowa za pomoca bulk PATCH /sale/offer-bulk-modification-commands.
            /// Inkrementuje pola stock Changetype=INCREASE.
            /// </summary>
            AktualizacjaPrzyrostowaBatch=10,
            /// <summary>
            /// Domyślny tryb z linii poleceń: praca w tle zamienia 0 na pełną aktualizację (3)
            /// </summary>
            Importuj=0,
            /// <summary>
            /// Tryby ustawiane przełącznikami linii poleceń (--produktyw, --FakturyIP, --onlyMM,
            /// --onlyEAN, -awork, -awork2, -a_crosselling); okno aukcji nie ma dla nich osobnej pracy
            /// </summary>
            Produkty=11,
            Faktury=12,
            Magazyn=13,
            EAN=14,
            Praca=15,
            Praca2=16,
            CrossSelling=17
        
        };

        /// <summary>
        /// Identyfikator szablonu
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Id produktu
        /// </summary>
        public int Produkt { get; set; }

        /// <summary>
        /// Id aukcji
        /// </summary>
        public long Aukcja { get; set; }

        /// <summary>
        /// Ostatni stan aukcji
        /// </summary>
        public string State { get; set; } = string.Empty;

        /// <summary>
        /// Oferta pozostała szkicem
        /// </summary>
        public bool Szkic { get; set; }

        /// <summary>
        /// Oferta zakończona
        /// </summary>
        public bool Ended { get; set; }

        /// <summary>
        /// Opis ostatniego błędu
        /// </summary>
        public string ErrMsg { get; set; } = string.Empty;

        /// <summary>
        /// Zasugestuj nową kategorię w razie niepowodzenia pobrania kategorii z produktyzacji
        /// </summary>
        public string NowaKategoria { get; set; } = string.Empty;

        /// <summary>
        /// Ustawiono flage "Zawsze szkic"; Sprawdzic po zakonczeniu wystawiania; 
        /// </summary>
        public bool OnConnecting { get; set; }

        /// <summary>
        /// flaga ta programuje załadownaie ustawien programu z aukcji
        /// </summary>
        public bool CopyParameters { get; set; }

        /// <summary>
        /// Informacja zapamietana o statusie aukcji
        /// </summary>
        public bool IsCompany { get; set; }

        

        /// <summary>
        /// Zawsze szkic
        /// </summary>
        public bool AlwaysTemplate { get; set; }

        /// <summary>
        /// Aplikacja
        /// </summary>
        public string App { get; set; }

        /// <summary>
        /// Lista SKU które należy szukac podczas protkucji
        /// </summary>
        public List<AllegroSet> Sets { get; set; } = new List<AllegroSet>();

        /// <summary>
        /// Ilość sprzedanych produktow w aukcji
        /// </summary>
        public int IloscSprzedanych { get; set; } = 0;


        /// <summary>
        /// Lowest competing BUY_NOW price found by Wyslij after an update, leaving out the seller's
        /// own offers and logins listed in ExcludeLogins. It is reset to 0 before each search, so 0
        /// means no competitor was found or the search failed.
        /// </summary>
        public decimal BestOffer { get; set; } = 0;

        public bool MyPriceisBest { get; set; } = false;

        public bool IsAllegroPrices { get; set; } = false;

        public bool PriceofCompetitors { get; set; } = false;

        /// <summary>
        /// Sum of every non-null fee amount in the commissions and quotes arrays returned by the
        /// fee preview in Wyslij. It is zeroed before each preview, so for example a commission of
        /// 2.50 and a quote of 0.30 give 2.80.
        /// </summary>
        public decimal CommissionFee { get; set; }

        /// <summary>
        /// Set by Wyslij while scanning competing offers: whenever an offer's price plus its lowest
        /// delivery exceeds the current value, this takes that offer's price alone.
        /// </summary>
        public decimal MaxOffer { get; set; } = 0;

        /// <summary>
        /// Offer id of the competitor behind BestOffer, parsed from the listing's id text; it stays
        /// 0 when the id does not parse as a number.
        /// </summary>
        public long BestOfferID { get; set; } = 0;
        /// <summary>
        /// Lowest delivery price of the BestOffer competitor; competitors are compared by their
        /// price plus this delivery amount, not by price alone.
        /// </summary>
        public decimal DeliveryMinPrice { get; set; }

        public string SK { get; set; }

        /// <summary>
        /// Offer title. Wyslij sends at most its first 75 characters as the offer name, passes the
        /// full text to the description builder and, for products described from scratch, sends it
        /// as the product name.
        /// </summary>
        public string Nazwa { get; set; }

        /// <summary>
        /// Rate text sent with country code PL in taxSettings; it is only sent when IsCompany is
        /// set.
        /// </summary>
        public string Tax { get; set; }

        /// <summary>
        /// Allegro category id. Wyslij stops at once when it is empty, matches catalogue products
        /// against it and sends it as the offer category only when creating a new offer.
        /// </summary>
        public string Kategoria { get; set; }

        /// <summary>
        /// W razie niepowodzenia podczas wystawiania spróbuj raz jeszcze wystawić tylko z SKU lub EAN produktu w celu pobrania na nowo kategorii
        /// </summary>
        public bool ReplaceCategory { get; set; } = false;
        /// <summary>
        /// Publication duration sent as given, such as one of the CzasTrwaniaAukcji values; the
        /// value wycz is turned into a null duration.
        /// </summary>
        public string CzasTrwania { get; set; }

        /// <summary>
        /// Available stock sent in the offer body; a new, inactive or ended offer is only activated
        /// when this is above 0.
        /// </summary>
        public int Qty { get; set; }

        /// <summary>
        /// Description text. GetParameters overwrites it with the serialized catalogue description;
        /// in Wyslij an empty value together with Sets makes the merged component descriptions the
        /// offer description.
        /// </summary>
        public string Opis { get; set; }

        /// <summary>
        /// Description template. With ImagesAllegroOnlyDescription, an image whose Hash is
        /// allegro.pl is kept only when its Hyperlink occurs somewhere in this text.
        /// </summary>
        public string WzorzecOpisu { get; set; }

        /// <summary>
        /// Implied warranty policy id; an empty value sends null for that policy.
        /// </summary>
        public string WarunkiReklamacji { get; set; }

        /// <summary>
        /// Return policy id; an empty value sends null for that policy.
        /// </summary>
        public string WarunkiZwrotow { get; set; }

        /// <summary>
        /// Warranty policy id; an empty value sends null for that policy.
        /// </summary>
        public string Gwarancja { get; set; }

        /// <summary>
        /// Unit name that GetJM maps to UNIT, PAIR or SET for the stock unit of the offer.
        /// </summary>
        public string JM { get; set; }

        /// <summary>
        /// Passed to Pictures when Wyslij collects images for the offer.
        /// </summary>
        public int ProgramId { get; set; }

        /// <summary>
        /// Czy takie aukcje byla wystawiona
        /// </summary>
        public bool NotExists { get; set; }

        public int ObceId { get; set; }

        /// <summary>
        /// Passed to Pictures.GetImages together with Symbol, PartNo and the product id.
        /// </summary>
        public int DistributorId { get; set; }

        /// <summary>
        /// Sent as the offer's external id, which PobierzListeAukcji searches by and copies back
        /// into SKU; it also stands in for PartNo when PartNo is empty.
        /// </summary>
        public string Symbol { get; set; }

        /// <summary>
        /// Location country code; an empty value sends PL.
        /// </summary>
        public string Kraj { get; set; }

        /// <summary>
        /// Province, city and postal code are copied into the offer location unchanged.
        /// </summary>
        public string Wojewodztwo { get; set; }
        public string Miasto { get; set; }

        public string KodPocztowy { get; set; }
        /// <summary>
        /// Price sent in PLN after rounding to two decimals; whether it is a buy-now or auction
        /// price depends on KupTeraz.
        /// </summary>
        public decimal Cena { get; set; }

        public decimal CenaMin { get; set; }

        /// <summary>
        /// Chooses selling format BUY_NOW when true and AUCTION when false.
        /// </summary>
        public bool KupTeraz { get; set; }

        /// <summary>
        /// Handling time in hours, turned into an ISO 8601 duration by GetWysylka; for example 72
        /// becomes P3D.
        /// </summary>
        public int WysylkaWCiagu { get; set; }

        public int OldWysylkaWCiagu { get; set; }

        /// <summary>
        /// Shipping price list GUID text matched by GetPriceDelivery against the shop's price
        /// lists; when it matches none, the shop's first list is used instead.
        /// </summary>
        public string Cennik { get; set; }

        /// <summary>
        /// GTIN used first for catalogue searches; when it is empty, PartNo is searched in MPN
        /// mode.
        /// </summary>
        public string EAN { get; set; }

        /// <summary>
        /// Manufacturer part number used for MPN searches; Wyslij and GetParameters fill it from
        /// Symbol when it is empty.
        /// </summary>
        public string PartNo { get; set; }

        public string Contact { get; set; }

        /// <summary>
        /// Invoice option sent in payments; a blank value sends NO_INVOICE.
        /// </summary>
        public string Document { get; set; }

        /// <summary>
        /// Passed with the template, title, description and images to
        /// NowyOpis.PrzetworzNowyStruktura when the description is built.
        /// </summary>
        public string Wyroznik { get; set; }

        /// <summary>
        /// Program parameter text passed into the description builder alongside Wyroznik.
        /// </summary>
        public string ParametryzProgramu { get; set; }


        /// <summary>
        /// Opłata za wystwienienie aukcji
        /// </summary>

        public decimal? KosztWystawienia { get; set; }

        /// <summary>
        /// Zdjęcia tylko w opisie
        /// </summary>
        public bool ImagesAllegroOnlyDescription { get; set; }

        /// <summary>
        /// Property opisujacy wznawianie oferty
        /// </summary>
        public bool Resume { get; set; }


        /// <summary>
        /// Permission for change category
        /// </summary>
        public bool PermissionForCategory { get; set; }

        /// <summary>
        /// Permission for MPN search
        /// </summary>
        public bool PermissionForMPNSearch { get; set; }

        /// <summary>
        /// Validation
        /// </summary>
        public emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Offer.Validation Validation { get; set; }
        
        /// <summary>
        /// Parameters for aukcja
        /// </summary>
        public List<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Offer.Parameter> Parameters { get; set; }

        /// <summary>
        /// Connection string stored by the constructor and handed to every AllegroREST client that
        /// the methods create.
        /// </summary>
        string ConnStrEmo;

        /// <summary>
        /// Record of an asynchronous Allegro command: the command UUID, the offer it touched and a
        /// label in Action. CheckUUID polls such a command by its Uuid.
        /// </summary>
        public class CheckAsync
        {
            public string OfferId { get; set; }

            public string Uuid { get; set; }

            public string Action { get; set; }

            public long ProductId { get; set; }

            public int Wirtualny { get; set; }
        }

        /// <summary>
        /// Grows across calls: Wyslij, CheckAuction, AktualizacjaStanow and
        /// AktualizacjaPrzyrostowaBatch append to it and nothing in this class removes entries, so
        /// repeated calls on one instance accumulate UUIDs.
        /// </summary>
        public List<CheckAsync> lUuids = new List<CheckAsync>();

        /// <summary>
        /// Only stores the connection string; every other member keeps its default until the caller
        /// sets it, and Parameters stays null until assigned.
        /// </summary>
        public szablon(string connStrEmo)
        {
            ConnStrEmo = connStrEmo;
        }

        /// <summary>
        /// Jednostka miary w zależności od miary
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public string GetJM(string unit)
        {
            // Case-insensitive substring tests in fixed order: 'szt.' gives UNIT, 'para' gives
            // PAIR and 'komplet' gives SET. Null, empty and any unit matching none of them fall
            // back to UNIT.
            if (!string.IsNullOrEmpty(unit))
            {
                if (unit.ToLower().Contains("szt"))
                    return "UNIT";
                if (unit.ToLower().Contains("par"))
                    return "PAIR";
                if (unit.ToLower().Contains("kom"))
                    return "SET";
            }
            return "UNIT";
        }


        /// <summary>
        /// Text searched with a substring test: a competitor is skipped when its login occurs
        /// anywhere inside this string, so several logins can be joined with any separator.
        /// </summary>
        public string ExcludeLogins = string.Empty;

        /// <summary>
        /// Czas wysyłki 
        /// </summary>
        /// <param name="wysylka"></param>
        /// <returns></returns>
        string GetWysylka(int wysylka)
        {

            // Maps hours to ISO 8601 durations: 1 gives PT0S, 24 gives PT24H, 48 gives P2D and so
            // on up to 504 giving P21D. Any hour count not listed, including 0 and 2, falls back
            // to P14D.
            switch (wysylka)
            {
                case 1:
                    return "PT0S";

                case 24:
                    return "PT24H";
                case 48:
                    return "P2D";

                case 72:
                    return "P3D";

                case 96:
                    return "P4D";

                case 120:
                    return "P5D";

                case 168:
                    return "P7D";

                case 240:
                    return "P10D";

                case 336:
                    return "P14D";

                case 504:
                    return "P21D";

                default:
                    return "P14D";
            }

        }


        /// <summary>
        /// Pobranie kosztow dostawy
        /// </summary>
        /// <param name="cennik"></param>
        /// <param name="sklep"></param>
        /// <returns></returns>
        string GetPriceDelivery(string cennik, int sklep, string ConnStr)
        {
            // Opens a short-lived context on the given connection string, disposed when the lookup
            // ends.
            using (var db = new AllegroContext(ConnStr))
            {
                // The stored GUID is lower-cased before comparison but cennik is compared as
                // given, so only a lower-case cennik can match here; anything else falls through
                // to the shop-wide fallback.
                allegro_cenniki cenniki = db.allegro_cenniki.Where(a => a.cen_GUID.ToString().ToLower() == cennik && a.cen_Sklep == sklep).FirstOrDefault();
                if (cenniki != null)
                {
                    return cenniki.cen_GUID.ToString();
                }
                else
                {
                    // Fallback to any price list of the same shop; with no ordering applied, which
                    // one comes first is left to the database.
                    cenniki = db.allegro_cenniki.Where(a =>  a.cen_Sklep == sklep).FirstOrDefault();
                    if (cenniki != null)
                    {
                        return cenniki.cen_GUID.ToString();
                    }
                    // No price list for the shop gives an empty id, which Wyslij then sends as the
                    // shipping rate id.
                    return string.Empty;
                }
            }

        }

        /// <summary>
        /// Finds the catalogue product for this item without creating an offer. It clears ErrMsg,
        /// NowaKategoria and ReplaceCategory, searches by EAN in GTIN mode and, only when that
        /// gives nothing and PermissionForMPNSearch is set, by PartNo in MPN mode. It returns the
        /// product or null.
        /// </summary>
        public emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Product GetParameters(int IdUstawienia,bralaVik.Rejestry.Helpers.Allegro uAllegro,string ValroDexString,string ErpConnectionString)
        {
            emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Product product = null;
            ErrMsg =string.Empty;
            NowaKategoria = string.Empty;
            ReplaceCategory = false;
            try
            {
                // Ensures the MPN search has a phrase when only Symbol is known.
                if (string.IsNullOrEmpty(PartNo))
                    PartNo = Symbol;

                AllegroREST Connection = new AllegroREST(ConnStrEmo, uAllegro, IdUstawienia, RESTApi.ApiKey, RESTApi.ClientID, RESTApi.ClientSecret, RESTApi.RedirectUri);
                emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Products products = null;
                if (!string.IsNullOrWhiteSpace(EAN))
                {
                    // Catalogue search in GTIN mode; a null response or an empty product list
                    // leads to the MPN branch below.
                    products = Connection.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Products>(IdUstawienia, $"sale/products?phrase={EAN}&mode=GTIN", emoToolKit.Eksport.SendHelperREST.TypeREST.Get, null, true);
                }

                if (products != null && products.products != null && products.products.Count() > 0)
                {
                    // Prefers a product in the item's own category. Otherwise the first result is
                    // used and, only with PermissionForCategory, its category is offered through
                    // NowaKategoria and ReplaceCategory; for example Kategoria 123 with results in
                    // 456 and 789 returns the 456 product and suggests 456.
                    product = products.products.Where(x => x.category.id == Kategoria.ToString()).FirstOrDefault();
                    if (product == null)
                    {
                        product = products.products.FirstOrDefault();
                        if (product != null && Kategoria != product.category.id)
                        {
                            if (PermissionForCategory)
                            {
                                NowaKategoria = product.category.id;
                                ReplaceCategory = true;
                            }
                        }
                    }


                    if (product != null)
                    {
                        // The catalogue description replaces Opis as serialized text, so a later
                        // Wyslij builds the offer description from it.
                        Opis = AllegroREST.SerializeRequest(product.description); ;
                    }
                }
                else if (PermissionForMPNSearch)
                {

                    // PartNo is URL-encoded because part numbers can contain spaces, slashes or
                    // plus signs that would otherwise change the query.
                    products = Connection.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Products>(IdUstawienia, $"sale/products?phrase={HttpUtility.UrlEncode(PartNo)}&mode=MPN", emoToolKit.Eksport.SendHelperREST.TypeREST.Get, null, true);

                    if (products != null && products.products != null && products.products.Count() > 0)
                    {
                        // Same category preference and suggestion rule as the GTIN branch above.
                        product = products.products.Where(x => x.category.id == Kategoria.ToString()).FirstOrDefault();
                        if (product == null)
                        {
                            product = products.products.FirstOrDefault();
                            if (product != null && Kategoria != product.category.id)
                            {
                                if (PermissionForCategory)
                                {
                                    NowaKategoria = product.category.id;
                                    ReplaceCategory = true;
                                }

                            }
                        }

                        if (product != null)
                        {
                            Opis = AllegroREST.SerializeRequest(product.description);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception from the HTTP calls or deserialization ends here; the caller sees
                // null together with this message.
                ErrMsg = "Błąd podczas pobierania produktyzacji. Opis: " + ex.Message;
                product = null;
            }

            // A null result with an empty ErrMsg means no product was found rather than an error.
            return product;
        }


        /// <summary>
        /// Creates the offer when Aukcja is 0 and patches offer Aukcja otherwise, returning true
        /// once Allegro returns an offer id. Callers read the results from Aukcja, State, Szkic,
        /// Ended, ErrMsg, NowaKategoria, ReplaceCategory, Validation, CommissionFee,
        /// KosztWystawienia, the competitor fields and lUuids.
        /// </summary>
        public bool Wyslij(int IdUstawienia, bralaVik.Rejestry.Helpers.Allegro uAllegro, string ValroDexString, string ErpConnectionString)

        {

            // Checked before any state is reset, so a missing category leaves State and the flags
            // from the previous call in place.
            if (string.IsNullOrEmpty(Kategoria))
            {
                ErrMsg = "Brak kategorii dla produktu.";
                return false;
            }
            ReplaceCategory = false;
            NowaKategoria = string.Empty;
            ErrMsg = string.Empty;
            Szkic = false;
            State = string.Empty;
            Ended = false;
            // Database context on ValroDexString, used only to read the product's image rows.
            AllegroContext Connection = new AllegroContext(ValroDexString);


            var AllegroRESTObject = new AllegroREST(ConnStrEmo, uAllegro, IdUstawienia, RESTApi.ApiKey, RESTApi.ClientID, RESTApi.ClientSecret, RESTApi.RedirectUri);

            string ProductId = string.Empty;
            string JMPublish = string.Empty;
            bool outResult = false;
            // Set only when no catalogue product was found for a new offer with an EAN and the
            // category allows product creation; it then makes the product id null so the product
            // is described from scratch.
            bool ProductCreationEnabled = false;

            if (string.IsNullOrEmpty(PartNo))
                PartNo = Symbol;

            emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Products Products = null;
            // Single products are matched here; set components are resolved one by one further
            // down, so this search is skipped for sets.
            if (Sets == null || Sets.Count == 0)
            {

                if (!string.IsNullOrWhiteSpace(EAN))
                {
                    Products = AllegroRESTObject.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Products>(IdUstawienia, $"sale/products?phrase={EAN}&mode=GTIN", emoToolKit.Eksport.SendHelperREST.TypeREST.Get, null, true);
                }

                if (Products != null && Products.products != null && Products.products.Count() > 0)
                {
                    // Unlike GetParameters, only a product in Kategoria is used. A product in
                    // another category only fills NowaKategoria and leaves ProductId empty, so the
                    // offer is built without a catalogue id.
                    var findProduct = Products.products.Where(x => x.category.id == Kategoria).FirstOrDefault();
                    if (findProduct == null)
                    {
                        var firstProduct = Products.products.FirstOrDefault();
                        if (firstProduct != null)
                            NowaKategoria = firstProduct.category.id;
                    }
                    if (findProduct != null)
                    {
                        ProductId = findProduct.id;
                    }
                }

                else if (!string.IsNullOrEmpty(EAN))
                {
                    // Only for new offers whose EAN is unknown to the catalogue: the category's
                    // options decide whether Allegro may create a new product from the data sent.
                    if (Aukcja == 0)
                    {

                        var category = AllegroRESTObject.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.SaleCategories.Category>(IdUstawienia, $"sale/categories/{Kategoria}", emoToolKit.Eksport.SendHelperREST.TypeREST.Get, null, true);
                        if (category != null)
                        {
                            if (category.options.productCreationEnabled)
                                ProductCreationEnabled = true;

                        }
                        else
                            ErrMsg = "Nie można wystawiac nowych produktów w tej kategorii.";
                    }

                }
                else
                {
                    // Without an EAN the PartNo is searched in MPN mode whether or not
                    // PermissionForMPNSearch is set.
                    Products = AllegroRESTObject.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Products>(IdUstawienia, $"sale/products?phrase={HttpUtility.UrlEncode(PartNo)}&mode=MPN", emoToolKit.Eksport.SendHelperREST.TypeREST.Get, null, true);

                    if (Products != null && Products.products != null && Products.products.Count() > 0)
                    {
                        var findProduct = Products.products.Where(x => x.category.id == Kategoria).FirstOrDefault();
                        if (findProduct == null)
                        {
                            var firstProduct = Products.products.FirstOrDefault();
                            if (firstProduct != null)
                                NowaKategoria = firstProduct.category.id;
                        }
                        if (findProduct != null)
                        {
                            ProductId = findProduct.id;
                        }
                    }
                }
            }

            // Settings and connection strings for the image step; OnlySelected follows the
            // account's AllegroZdjeciaWybrane option.
            Pictures Pictures = new Pictures()
            {
                AppName = App,
                ProgramId = ProgramId,
                AppSetting = IdUstawienia,
                ValroDexString = ValroDexString,
                ERPConnectionString = ErpConnectionString,
                OnlySelected = uAllegro.AllegroZdjeciaWybrane

            };


            // Called before the image rows are read from allegro_zdjecias below.
            Pictures.GetImages(Id, Symbol, DistributorId, PartNo, Produkt, AllegroRESTObject);
            var aImages = new List<string>();
            // With images only in the description, the list combines active photos whose Hash is
            // not allegro.pl with allegro.pl photos whose link appears in the template, both in
            // Kolejnosc order.
            if (ImagesAllegroOnlyDescription)
            {
                var zdjecia = Connection.allegro_zdjecias.Where(a => a.Produkt == Id && a.Aktywny).OrderBy(a => a.Kolejnosc).ToList();
                var zdjeciaPozaAllegro = zdjecia.Where(a => a.Hash != "allegro.pl").ToList();
                List<allegro_api.Models.allegro_zdjecia> InDescription = zdjecia.Where(a => a.Hash == "allegro.pl" && WzorzecOpisu.Contains(a.Hyperlink)).ToList();
                // When both groups fit into 16, all are sent, non-allegro.pl photos first.
                // Otherwise room is kept for every template image: 12 template and 10 other photos
                // give tmp 4, so 4 other photos and then the 12 template images are sent.
                if (InDescription.Count + zdjeciaPozaAllegro.Count <= 16)
                {
                    if (zdjeciaPozaAllegro != null && zdjeciaPozaAllegro.Count > 0)
                    {
                        aImages.AddRange(zdjeciaPozaAllegro.Select(a => a.Hyperlink).ToList());
                    }
                    if (InDescription != null && InDescription.Count > 0)
                    {
                        aImages.AddRange(InDescription.Select(a => a.Hyperlink).ToList());
                    }


                }
                else
                {
                    var counter = InDescription.Count();
                    var tmp = 16 - counter;
                    // Only reachable with more than 16 template images; then all of them are sent
                    // and no other photos.
                    if (tmp < 0)
                    {
                        aImages.AddRange(InDescription.Select(a => a.Hyperlink).ToList());

                    }
                    else
                    {
                        aImages.AddRange(zdjeciaPozaAllegro.Take(tmp).Select(a => a.Hyperlink).ToList());
                        aImages.AddRange(InDescription.Select(a => a.Hyperlink).ToList());
                    }
                }

            }
            else
            {
                // Normal case: the first 16 active photos in Kolejnosc order, whatever their Hash.
                aImages = Connection.allegro_zdjecias.Where(a => a.Produkt == Id && a.Aktywny).OrderBy(a => a.Kolejnosc).Select(a => a.Hyperlink).Take(16).ToList();

            }

            #region Zmienne odpowiedzialne za parametry

            // Parameters is split by describesProduct: product parameters go inside the product
            // set entry, offer parameters go into requestOffer.parameters.
            var ParametryProdukt = Parameters.Where(x => x.describesProduct == true).ToList();
            var ParametryAukcja = Parameters.Where(x => x.describesProduct == false).ToList();

            #endregion

            #region Budowa struktury wysyłanej do allegro V3


            ProductOffers requestOffer = new ProductOffers();
            // Tax settings are sent only for company accounts, with a single rate for country code
            // PL.
            if (IsCompany)
            {
                requestOffer.taxSettings = new TaxSettings()
                {
                    rates = new List<Rate>()
                };
                requestOffer.taxSettings.rates.Add(new Rate()
                {
                    rate = Tax,
                    countryCode = "PL"
                });
            }
            // Collects catalogue descriptions of set components: the first description found is
            // kept and the sections of each later one are appended, so a two-part set gives one
            // description with both parts' sections in set order.
            object RepairedDescription = null;
            if (Sets != null && Sets.Count > 0)
            {
                // One productSet element per Sets entry; it indexes the array in step with the
                // foreach.
                requestOffer.productSet = new Productset[Sets.Count];
                var it = 0;


                foreach (var item in Sets)
                {
                    // ProductId and Products are reset per component so the previous component's
                    // search result does not carry over.
                    ProductId = string.Empty;
                    Products = null;
                    if (!string.IsNullOrWhiteSpace(item.EAN))
                    {
                        Products = AllegroRESTObject.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Products>(IdUstawienia, $"sale/products?phrase={item.EAN}&mode=GTIN", emoToolKit.Eksport.SendHelperREST.TypeREST.Get, null, true);
                    }
                    if (Products != null && Products.products != null && Products.products.Count() > 0)
                    {
                        // For set components the first search result is used without any category
                        // check.
                        var findProduct = Products.products.FirstOrDefault();
                        if (findProduct != null)
                        {
                            ProductId = findProduct.id;
                        }
                    }
                    else
                    {
                        Products = AllegroRESTObject.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Products>(IdUstawienia, $"sale/products?phrase={HttpUtility.UrlEncode(item.SKU)}&mode=MPN", emoToolKit.Eksport.SendHelperREST.TypeREST.Get, null, true);

                        if (Products != null && Products.products != null && Products.products.Count() > 0)
                        {
                            var findProduct = Products.products.FirstOrDefault();
                            if (findProduct != null)
                            {
                                ProductId = findProduct.id;
                            }
                        }
                    }
                    // found reflects whichever search ran last, which is the MPN search whenever
                    // the GTIN search gave nothing.
                    bool found = Products != null && Products.products != null && Products.products.Count() > 0;
                    if (found && RepairedDescription == null)
                        RepairedDescription = Products.products[0].description;
                    else if (found)
                    {
                        var DescriptionRepaired = (emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Description)RepairedDescription;
                        DescriptionRepaired.sections = DescriptionRepaired.sections.Concat(Products.products[0].description.sections).ToArray();
                        RepairedDescription = DescriptionRepaired;
                    }
                    // The component's catalogue name is sent only when a product was found;
                    // otherwise name stays null.
                    requestOffer.productSet[it] = new Productset
                    {
                        product = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale2022.Product
                        {
                            id = ProductId,
                            name = found ? Products.products[0].name : null,
                        },
                        quantity = new Quantity
                        {
                            value = item.Qty
                        }
                    };
                    // Without a catalogue id, the component is identified by its own EAN with
                    // idType GTIN.
                    if (string.IsNullOrEmpty(requestOffer.productSet[it].product.id))
                    {
                        requestOffer.productSet[it].product.id = item.EAN;
                        requestOffer.productSet[it].product.idType = "GTIN";
                    }
                    it++;
                }

            }
            else if (!string.IsNullOrEmpty(ProductId))
            {
                // Product found in the catalogue: its id and the product-describing parameters are
                // sent, with quantity 1.
                requestOffer.productSet = new Productset[] {
                    new Productset(){
                        product =new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale2022.Product(){
                            id = ProductCreationEnabled?null: ProductId,
                            parameters =ParametryProdukt.Select(a=>new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale2022.Parameter(){
                                id=a.id,
                                rangeValue=a.rangeValue==null?null:new Rangevalue(){
                                    from=a.rangeValue.from,
                                    to=a.rangeValue.to
                                },
                                values=a.values==null?null:a.values.ToArray(),
                                valuesIds=a.valuesIds==null?null:a.valuesIds.ToArray()

                            }).ToArray()
                        },
                        quantity =new Quantity(){
                            value=1
                        }
                    }
                };
                // Only offer parameters marked required are sent; optional offer parameters are
                // dropped.
                requestOffer.parameters = ParametryAukcja.Where(a => a.required == true).Select(a => new Parameter1()
                {
                    id = a.id,
                    rangeValue = a.rangeValue == null ? null : new Rangevalue1()
                    {
                        from = a.rangeValue.from,
                        to = a.rangeValue.to
                    },
                    values = a.values == null ? null : a.values.ToArray(),
                    valuesIds = a.valuesIds == null ? null : a.valuesIds.ToArray()

                }).ToArray();
            }
            else
            {
                // No catalogue product: the product is described by name, category, images and
                // parameters. Its id is the EAN as GTIN or, without an EAN, PartNo as MPN, and
                // null when the category allows product creation.
                requestOffer.productSet = new Productset[] {
                    new Productset(){
                        product=new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale2022.Product(){
                            id=ProductCreationEnabled?null:(string.IsNullOrEmpty(EAN)?PartNo:EAN),
                            name=Nazwa,
                            category=new Category1(){
                                id=Kategoria.ToString()
                            },
                            idType=string.IsNullOrEmpty(EAN)?"MPN":"GTIN",
                            images=aImages.ToArray(),
                            parameters=ParametryProdukt.Count()>0?ParametryProdukt.Select(a=>new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale2022.Parameter(){
                                id=a.id,
                                rangeValue=a.rangeValue==null?null:new Rangevalue(){
                                    from=a.rangeValue.from,
                                    to=a.rangeValue.to
                                },
                                values=a.values==null?null:a.values.ToArray(),
                                valuesIds=a.valuesIds==null?null:a.valuesIds.ToArray()
                            }).ToArray():null
                        },
                        quantity=new Quantity(){
                            value=1
                        }
                    }

                };
                // Same required-only rule for offer parameters as in the catalogue branch.
                requestOffer.parameters = ParametryAukcja.Where(a => a.required == true).Select(a => new Parameter1()
                {
                    id = a.id,
                    rangeValue = a.rangeValue == null ? null : new Rangevalue1()
                    {
                        from = a.rangeValue.from,
                        to = a.rangeValue.to
                    },
                    values = a.values == null ? null : a.values.ToArray(),
                    valuesIds = a.valuesIds == null ? null : a.valuesIds.ToArray()

                }).ToArray();
            }
            // Each policy is sent only when its id is set; an empty id sends null for that policy.
            requestOffer.afterSalesServices = new Aftersalesservices()
            {
                impliedWarranty = string.IsNullOrEmpty(WarunkiReklamacji) ? null : new Impliedwarranty() { id = WarunkiReklamacji },
                returnPolicy = string.IsNullOrEmpty(WarunkiZwrotow) ? null : new Returnpolicy() { id = WarunkiZwrotow },
                warranty = string.IsNullOrEmpty(Gwarancja) ? null : new Warranty() { id = Gwarancja }
            };

            //jeżeli nowa to podaj kategorie jezeli stara to nie podawaj
            if (Aukcja == 0)
            {
                // The category is sent only for new offers; updates leave the existing offer's
                // category alone.
                requestOffer.category = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale2022.Category()
                {
                    id = Kategoria.ToString()
                };
            }

            // Shipping rates come from GetPriceDelivery and handling time from GetWysylka;
            // WysylkaWCiagu 48 gives P2D.
            requestOffer.delivery = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale2022.Delivery()
            {
                shippingRates = new ShippingRates()
                {
                    id = GetPriceDelivery(Cennik, IdUstawienia, ValroDexString)
                },
                handlingTime = GetWysylka(WysylkaWCiagu),
                shipmentDate = null
            };
            // For sets without their own text the merged catalogue description is used; otherwise
            // NowyOpis builds the description from the template, title, text, program parameters,
            // Wyroznik and the chosen images.
            if (Sets.Count > 0 && string.IsNullOrEmpty(Opis))
            {
                requestOffer.description = RepairedDescription;
            }
            else
            {
                requestOffer.description = NowyOpis.PrzetworzNowyStruktura(WzorzecOpisu, Nazwa, Opis, ParametryzProgramu, Wyroznik, aImages);

            }
            // The external id links the offer to Symbol; PobierzListeAukcji searches by it and
            // copies it back into SKU.
            requestOffer.external = new External()
            {
                id = Symbol
            };
            // The same image list goes into the offer images as into the description builder.
            requestOffer.images = aImages.ToArray();
            requestOffer.location = new Location()
            {
                city = Miasto,
                countryCode = string.IsNullOrEmpty(Kraj) ? "PL" : Kraj,
                postCode = KodPocztowy,
                province = Wojewodztwo
            };

            // Titles longer than 75 characters are cut, so an 80-character title sends its first
            // 75 characters.
            if (Nazwa.Length > 75)
            {
                requestOffer.name = Nazwa.Substring(0, 75);
            }
            else
                requestOffer.name = Nazwa;


            requestOffer.payments = new Payments()
            {
                invoice = string.IsNullOrWhiteSpace(Document) ? "NO_INVOICE" : Document,
            };
            // Language is fixed to Polish for every offer.
            requestOffer.language = "pl-PL";

            // New offers are created INACTIVE and activated by a separate command below; updates
            // send only the duration and leave the status as it is.
            if (Aukcja == 0)
            {
                requestOffer.publication = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale2022.Publication()
                {
                    status = "INACTIVE",
                    duration = this.CzasTrwania == "wycz" ? null : this.CzasTrwania,
                    startingAt = null
                };
            }
            else
            {
                requestOffer.publication = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale2022.Publication()
                {
                    duration = this.CzasTrwania == "wycz" ? null : this.CzasTrwania
                };
            }
            // Rounded to two places with decimal Math.Round's default to-even rule, so 10.125
            // becomes 10.12 and 10.135 becomes 10.14.
            decimal newPrice = Math.Round(this.Cena, 2);

            requestOffer.sellingMode = new Sellingmode()
            {
                format = this.KupTeraz ? "BUY_NOW" : "AUCTION",
                price = new Price()
                {
                    amount = Math.Round(newPrice, 2),
                    currency = "PLN"
                },
            };

            // Stock uses Qty as the available count and GetJM(JM) as the unit.
            requestOffer.stock = new Stock()
            {
                available = this.Qty,
                unit = this.GetJM(JM)
            };
            #endregion

            #region Wystawianie oferty w API V3
            var uuid = string.Empty;
            #region Normalne i produktyzacje

            #region Wystawienie oferty

            if (Aukcja == 0)
            {
                // Create path: POST of the whole body. A null response or missing id counts as
                // failure, and the structured error list is read from the last response body.
                EveryThingsAllRight data = AllegroRESTObject.DoRequest<EveryThingsAllRight>(IdUstawienia, $"/sale/product-offers", emoToolKit.Eksport.SendHelperREST.TypeREST.Post, requestOffer);
                if (data == null || string.IsNullOrWhiteSpace(data.id))
                {
                    var err = AllegroRESTObject.Serialize<ResponseError>(emoToolKit.Eksport.SendHelperREST.LastResponseBody);
                    if (err != null && err.errors != null && err.errors.Length > 0)
                    {
                        foreach (var itm in err.errors)
                        {
                            // CATEGORY_MISMATCH sets ReplaceCategory so the caller can retry with
                            // another category; every error is appended to ErrMsg with its user
                            // message and code.
                            if (itm.code.ToUpper() == "CATEGORY_MISMATCH")
                                ReplaceCategory = true;
                            ErrMsg += $"Opis: {itm.userMessage}{Environment.NewLine}Kod błędu: {itm.code}. ";
                        }
                    }
                }
                else
                {
                    // An id that does not parse leaves Aukcja at 0.
                    long.TryParse(data.id, out var number);
                    Aukcja = number;
                    // Command UUID in upper-case dashed form without braces, built by trimming the
                    // braces off the B format.
                    var g = Guid.NewGuid();
                    string uuidPublication = g.ToString("B").ToUpper().Trim('{').Trim('}');
                    uuid = uuidPublication;
                    // Only offers with stock that are still inactive are activated; in this path
                    // the UUID is not added to lUuids.
                    if (Qty > 0 && data.publication.status.ToLower() == "inactive")
                    {
                        emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Publish.Offercriteria[] requestCriteria = {
                        new  emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Publish.Offercriteria{
                            offers = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Publish.Offer[]{
                                new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Publish.Offer()
                                {
                                    id= data.id
                                }
                            },
                            type = "CONTAINS_OFFERS"
                        }
                    };

                        Request request = new Request()
                        {
                            offerCriteria = requestCriteria,
                            publication = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Publish.Publication()
                            {
                                action = "ACTIVATE",
                                scheduledFor = null
                            },
                        };
                        // PUT to the UUID URL starts the activation; it is the same request that
                        // ActivationOffer builds.
                        var check = AllegroRESTObject.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Publish.Response>(IdUstawienia, $"sale/offer-publication-commands/{uuid}",emoToolKit.Eksport.SendHelperREST.TypeREST.Put,request);
                        if (check == null)
                        {
                            Validation.errors.Add(new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Offer.Error
                            {
                                code = "Publish",
                                message = "Błąd przy publikacji oferty:" + data.id
                            });
                        }
                    }
                    // The created offer is wrapped and sent to the fee preview; every non-null
                    // amount in commissions and quotes is summed into CommissionFee.
                    var wrappedOffer = new OfferWrapper<EveryThingsAllRight>(data);
                    CommissionFee = 0;
                    var requestCost = AllegroRESTObject.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale2022.Response.Cost.CostAuctions>(IdUstawienia, "/pricing/offer-fee-preview", emoToolKit.Eksport.SendHelperREST.TypeREST.Post, wrappedOffer);
                    if (requestCost != null)
                    {
                        if (requestCost.commissions != null && requestCost.commissions.Length > 0)
                        {
                            foreach (var item in requestCost.commissions)
                            {
                                if (item.fee.amount != null)
                                {
                                    CommissionFee += (decimal)item.fee.amount;
                                }
                            }
                        }
                        if (requestCost.quotes != null && requestCost.quotes.Length > 0)
                        {
                            foreach (var item in requestCost.quotes)
                            {
                                if (item.fee.amount != null)
                                {
                                    CommissionFee += (decimal)item.fee.amount;
                                }
                            }
                        }
                    }
                    // A new offer counts as success once it has an id, even when the activation or
                    // fee preview fails.
                    outResult = true;
                }
            }
            #endregion
            #region Aktualizacja oferty
            else
            {

                // Update path: PATCH of the same body to the existing offer id.
                EveryThingsAllRight data = AllegroRESTObject.DoRequest<EveryThingsAllRight>(IdUstawienia, $"/sale/product-offers/{Aukcja}", emoToolKit.Eksport.SendHelperREST.TypeREST.Patch, requestOffer);
                if (data != null)
                {
                    // Validation errors from the response are copied into Validation; without
                    // errors Validation is replaced by an empty error list so errors from an
                    // earlier call are not kept.
                    if (data.validation != null && data.validation.errors.Count() > 0)
                    {
                        emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Offer.Validation validation = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Offer.Validation()
                        {
                            validatedAt = data.validation.validatedAt
                        };
                        validation.errors = new List<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Offer.Error>();
                        var errors = data.validation.errors.ToList();

                        validation.errors.AddRange(errors.Select(a => new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Offer.Error()
                        {
                            code = a.code,
                            details = a.details,
                            message = a.message,
                            path = a.path,
                            userMessage = a.userMessage
                        }));
                        this.Validation = validation;
                    }
                    else
                    {
                        this.Validation = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Offer.Validation();
                        this.Validation.errors = new List<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Offer.Error>();
                    }

                    if (!string.IsNullOrWhiteSpace(data.id))
                    {
                        long userAuctionId = 0;
                        long.TryParse(data.id, out userAuctionId);
                        Aukcja = userAuctionId;

                        // Offers with validation errors stay drafts: Szkic is set and ErrMsg lists
                        // each user message, or the technical message when the user message is
                        // empty. With AlwaysTemplate a fixed note replaces that list.
                        if (data.validation != null && data.validation.errors != null && data.validation.errors.Count() > 0)
                        {

                            Szkic = true;
                            ErrMsg = string.Empty;

                            if (this.AlwaysTemplate)
                            {
                                ErrMsg = "Zaznaczono opcję \"Zawsze szkic\" i aukcja nie będzie wystawiona. Należy to zrobić manualnie z intereferjsu strony allegro.";
                            }
                            else
                            {

                                foreach (var item in data.validation.errors)
                                {
                                    if (!string.IsNullOrEmpty(item.userMessage))
                                    {
                                        ErrMsg += $"{item.userMessage}{Environment.NewLine}";
                                    }
                                    else
                                    {
                                        ErrMsg += $"{item.message}{Environment.NewLine}";
                                    }
                                }
                            }

                        }
                        else
                        {
                            // Offer without validation errors: activated when it has stock and is
                            // still inactive, and the command is recorded in lUuids for CheckUUID.
                            var g = Guid.NewGuid();
                            string uuidPublication = g.ToString("B").ToUpper().Trim('{').Trim('}');
                            uuid = uuidPublication;

                            if (Qty > 0 && data.publication.status.ToLower() == "inactive")
                            {
                                ActivationOffer(data.id, uuidPublication, "ACTIVATE", IdUstawienia, AllegroRESTObject);
                                lUuids.Add(new CheckAsync()
                                {
                                    Uuid = uuidPublication,
                                    OfferId = data.id,
                                    Action = "Aktywacja"
                                });

                            }
                        }
                        outResult = true;
                    }
                    else
                    {
                        // Either error code marks the offer as finished for good through Ended;
                        // the connection's error text becomes ErrMsg in both cases.
                        if (AllegroRESTObject.ErrMsg.Contains("ERR_ITEM_CAN_NOT_BE_RENEW") || AllegroRESTObject.ErrMsg.Contains("NOT_FOUND"))
                        {
                            // aukcja zakończona bez możliwości wznowienia
                            this.Ended = true;
                        }
                        ErrMsg = AllegroRESTObject.ErrMsg;

                        outResult = false;
                    }
                }
                else
                {
                    // No response at all: a can-not-renew code sets Ended without a message,
                    // otherwise ErrMsg takes the connection error or a generic text.
                    if (AllegroRESTObject.ErrMsg != null && AllegroRESTObject.ErrMsg.Contains("ERR_ITEM_CAN_NOT_BE_RENE"))
                    {
                        // aukcja zakończona bez możliwości wznowienia
                        this.Ended = true;
                    }
                    else if (AllegroRESTObject.ErrMsg != null)
                    {
                        ErrMsg = AllegroRESTObject.ErrMsg;
                    }
                    else
                        ErrMsg = "Nieznany problem z aukcją allegro. Potrzebne zgłoszenie.";
                    outResult = false;

                }
                // Second pass over the same response: on failure the structured errors from the
                // last response body are appended to ErrMsg; on success the id, state, fees and
                // competitor data are refreshed.
                if (data == null || string.IsNullOrWhiteSpace(data.id))
                {
                    var err = AllegroRESTObject.Serialize<ResponseError>(emoToolKit.Eksport.SendHelperREST.LastResponseBody);
                    if (err != null && err.errors != null && err.errors.Count() > 0)
                    {
                        foreach (var item in err.errors)
                        {
                            ErrMsg += $"Kod błędy: {item.code}. Opis : {item.userMessage}";
                        }

                    }
                }
                else
                {


                    long.TryParse(data.id, out var number);
                    Aukcja = number;

                    outResult = true;

                    // State is kept upper-case; INACTIVE marks the offer as a draft.
                    State = data.publication.status.ToUpper();
                    if (State == "INACTIVE")
                    {
                        Szkic = true;

                    }
                    // With Resume set, an ENDED offer that still has stock is reactivated with a
                    // new publication command, recorded in lUuids.
                    if (this.Resume && data.publication.status.ToUpper() == "ENDED" && this.Qty > 0)
                    {
                        var g = Guid.NewGuid();
                        string uuidPublication = g.ToString("B").ToUpper().Trim('{').Trim('}');
                        uuid = uuidPublication;
                        ActivationOffer(data.id, uuidPublication, "ACTIVATE", IdUstawienia, AllegroRESTObject);
                        lUuids.Add(new CheckAsync()
                        {
                            Uuid = uuidPublication,
                            OfferId = data.id,
                            Action = "Aktywacja"
                        });

                    }
                    var datatest = new OfferWrapper<EveryThingsAllRight>(data);
                    CommissionFee = 0;
                    // Same fee preview as for new offers, based on the patched offer returned by
                    // Allegro.
                    var requestCost = AllegroRESTObject.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale2022.Response.Cost.CostAuctions>(IdUstawienia, "/pricing/offer-fee-preview", emoToolKit.Eksport.SendHelperREST.TypeREST.Post, datatest);
                    if (requestCost != null)
                    {
                        if (requestCost.commissions != null && requestCost.commissions.Length > 0)
                        {
                            foreach (var item in requestCost.commissions)
                            {
                                if (item.fee.amount != null)
                                {
                                    CommissionFee += (decimal)item.fee.amount;
                                }
                            }
                        }
                        if (requestCost.quotes != null && requestCost.quotes.Length > 0)
                        {
                            foreach (var item in requestCost.quotes)
                            {
                                if (item.fee.amount != null)
                                {
                                    CommissionFee += (decimal)item.fee.amount;
                                }
                            }
                        }
                    }
                    // Listing fee from the quotes endpoint: KosztWystawienia takes the first
                    // quote's amount and keeps its old value when no quote comes back.
                    var resultFromApi = AllegroRESTObject.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale2022.Response.CostAuctions>(IdUstawienia, $"/pricing/offer-quotes?offer.id={number}");
                    if (resultFromApi != null && resultFromApi.quotes.Length > 0)
                    {
                        KosztWystawienia = resultFromApi.quotes.FirstOrDefault().fee.amount;
                    }


                    // Competitor fields are reset so a failed search leaves zeros rather than
                    // values from an earlier offer.
                    BestOffer = 0;
                    MaxOffer = 0;
                    BestOfferID = 0;
                    DeliveryMinPrice = 0;
                    // Searches by offer number or, when an EAN exists, by EAN in GTIN mode, both
                    // limited to Kategoria; the parameter.11323 filter is passed as written.
                    string endpoint = $"/offers/listing?phrase={number}&parameter.11323=11323_1&category.id={Kategoria}";

                    if (!string.IsNullOrEmpty(EAN))
                    {
                        endpoint = $"/offers/listing?phrase={EAN}&mode=GTIN&parameter.11323=11323_1&category.id={Kategoria}";
                    }

                    var offers = AllegroRESTObject.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale2022.Response.PublicOfferInformation.Offers>(IdUstawienia, endpoint);
                    if (offers != null && offers.items != null && offers.items.regular != null && offers.items.regular.Length > 0)
                    {
                        // The seller id from the access token lets the loops skip the seller's own
                        // offers.
                        long UserId = AllegroREST.GetSellerId(uAllegro.RESTAccessToken);
                        try
                        {
                            // Prices are parsed with en-GB rules and permissive styles, so a dot
                            // is the decimal separator and spaces, signs, thousand separators or
                            // currency symbols are tolerated; a failed parse leaves 0.
                            NumberStyles style = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite |
                               NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign |
                               NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowCurrencySymbol;
                            // Set our culture
                            CultureInfo culture = CultureInfo.CreateSpecificCulture("en-GB");
                            // Only BUY_NOW offers of other sellers not named in ExcludeLogins
                            // count. An offer wins when its price plus lowest delivery is below
                            // the current best total or no best exists yet: 50 plus 10 replaces a
                            // best of 45 plus 20.
                            if (offers.items.promoted.Length > 0)
                            {
                                foreach (var item in offers.items.promoted.Where(a => a.seller.id != UserId.ToString()))
                                {
                                    if (!ExcludeLogins.Contains(item.seller.login) && item.sellingMode.format.ToUpper() == "BUY_NOW")
                                    {
                                        decimal parsedValue = 0;
                                        decimal deliveryMin = 0;
                                        decimal.TryParse(item.sellingMode.price.amount.ToString(), style, culture, out parsedValue);
                                        decimal.TryParse(item.delivery.lowestPrice.ToString(), style, culture, out deliveryMin);
                                        if ((parsedValue + deliveryMin) < (BestOffer + DeliveryMinPrice) || BestOffer == 0)
                                        {
                                            long realOffer = 0;
                                            long.TryParse(item.id, out realOffer);
                                            BestOfferID = realOffer;
                                            BestOffer = parsedValue;
                                            DeliveryMinPrice = deliveryMin;
                                        }
                                        if ((parsedValue + deliveryMin) > MaxOffer)
                                        {
                                            MaxOffer = parsedValue;
                                        }
                                    }
                                }
                            }

                            // Regular offers continue the same comparison, so the best total is
                            // taken over promoted and regular offers together.
                            if (offers.items.regular.Length > 0)
                            {
                                foreach (var item in offers.items.regular.Where(a => a.seller.id != UserId.ToString()))
                                {
                                    if (!ExcludeLogins.Contains(item.seller.login) && item.sellingMode.format.ToUpper() == "BUY_NOW")
                                    {
                                        decimal parsedValue = 0;
                                        decimal deliveryMin = 0;
                                        decimal.TryParse(item.sellingMode.price.amount.ToString(), style, culture, out parsedValue);
                                        decimal.TryParse(item.delivery.lowestPrice.ToString(), style, culture, out deliveryMin);
                                        if ((parsedValue + deliveryMin) < (BestOffer + DeliveryMinPrice) || BestOffer == 0)
                                        {
                                            long realOffer = 0;
                                            long.TryParse(item.id, out realOffer);
                                            BestOfferID = realOffer;
                                            BestOffer = parsedValue;
                                            DeliveryMinPrice = deliveryMin;
                                        }
                                        if ((parsedValue + deliveryMin) > MaxOffer)
                                        {
                                            MaxOffer = parsedValue;
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {

                        }

                    }
                }

            }

            #endregion



            #endregion

            #endregion

            return outResult;

        }


        /// <summary>
        /// Polls a publication command by UUID. It returns null when Allegro reports no tasks yet,
        /// true when every task succeeded, false when the status request fails, and otherwise
        /// inspects the task list.
        /// </summary>
        public bool? CheckUUID(CheckAsync check, int IdUstawienia, bralaVik.Rejestry.Helpers.Allegro uAllegro)
        {
            bool retval = false;
            AllegroREST allegroREST = new AllegroREST(ConnStrEmo, uAllegro, IdUstawienia, RESTApi.ApiKey, RESTApi.ClientID, RESTApi.ClientSecret, RESTApi.RedirectUri);
            var response = allegroREST.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Publish.Response>(IdUstawienia, $"sale/offer-publication-commands/{check.Uuid}");
            if (response != null)
            {
                if (response.taskCount.total == 0)
                {
                    return null;
                }
                if (response.taskCount.total == response.taskCount.success)
                {
                    retval = true;
                }
                else
                {
                    retval = false;

                    // ErrMsg keeps the status and messages of the last task only, and any task
                    // without errors turns the result true, so one clean task among several is
                    // enough.
                    var responseTask = allegroREST.DoRequest<ResponseTasks>(IdUstawienia, $"sale/offer-publication-commands/{check.Uuid}/tasks");
                    if (responseTask != null)
                    {
                        foreach (var item in responseTask.tasks)
                        {
                            ErrMsg = "Status: " + item.status + ". " + string.Join(",", item.errors.Select(a => a.userMessage));
                            if (item.errors.Length == 0)
                                retval = true;
                        }
                    }
                    else
                        ErrMsg = "Błąd podczas sprawdzania zadań publikacji.";
                }

            }

            return retval;
        }

        /// <summary>
        /// Sends one publication command for one offer with the given action under a caller-chosen
        /// UUID. A non-null response only shows the command was received; its outcome is read later
        /// by UUID through CheckUUID.
        /// </summary>
        private bool ActivationOffer(string offerId, string uuid, string actionPublication, int IdUstawienia, AllegroREST Connection)
        {
            bool outResult = false;
            emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Publish.Offercriteria[] requestCriteria = {
                        new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Publish.Offercriteria
                        {
                            offers = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Publish.Offer[]{
                                new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Publish.Offer() { id=offerId }
                            },
                            type = "CONTAINS_OFFERS"
                        }
                    };

            Request request = new Request()
            {
                offerCriteria = requestCriteria,
                publication = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Publish.Publication()
                {
                    action = actionPublication,
                    scheduledFor = null
                },
            };
            var check = Connection.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Publish.Response>(IdUstawienia, $"sale/offer-publication-commands/{uuid}",emoToolKit.Eksport.SendHelperREST.TypeREST.Put, request);
            if (check != null)
                outResult = true;
            else
                outResult = false;
            return outResult;
        }

        /// <summary>
        /// Ignores its arguments: it sets the message that offer comparison is switched off and
        /// returns false on every call.
        /// </summary>
        public bool GetBestOffer(int IdUstawienia, decimal myPrice, bool? promoted, string EAN, bralaVik.Rejestry.Helpers.Allegro uAllegro)
        {
            // Allegro ograniczyło możliwość porównania ofert
            ErrMsg = "Allegro wyłączyło możliwość porównyania ofert.";
            return false;
        }


        /// <summary>
        /// Wznowienie aukcji
        /// </summary>
        /// <param name="IdUstawienia"></param>
        /// <param name="uAllegro"></param>
        /// <returns></returns>
        public bool CheckAuction(int IdUstawienia, bralaVik.Rejestry.Helpers.Allegro uAllegro)
        {
            // Reads offer Aukcja and, with Resume set, reactivates it when ENDED with stock.
            // State, Szkic, Ended, ErrMsg and NotExists are reset first and then set from the
            // result.
            bool outResult = false;
            this.Ended = false;
            ErrMsg = string.Empty;
            State = string.Empty;
            Szkic = false;
            this.NotExists = false;
            AllegroREST Connection = new AllegroREST(ConnStrEmo, uAllegro, IdUstawienia, RESTApi.ApiKey, RESTApi.ClientID, RESTApi.ClientSecret, RESTApi.RedirectUri);

            // A null response or an empty id means the offer could not be read; that case is
            // handled after this block.
            emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.ProductsNew.Products response = Connection.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.ProductsNew.Products>(IdUstawienia, $"sale/product-offers/{Aukcja}");
            if (response != null && !string.IsNullOrEmpty(response.id))
            {
                #region Wznowienie
                // Checks run in order: resume possible, ended without Resume, ended with zero
                // stock, and anything else reported as OK with the current status.
                if (Resume && response.publication.status.ToUpper() == "ENDED" && this.Qty > 0)
                {
                    var g = Guid.NewGuid();
                    string uuidPublication = g.ToString("B").ToUpper().Trim('{').Trim('}');

                    bool result = ActivationOffer(response.id, uuidPublication, "ACTIVATE", IdUstawienia, Connection);

                    // The UUID is recorded even when the command request failed, so CheckUUID may
                    // later poll a command Allegro never received.
                    lUuids.Add(new CheckAsync()
                    {
                        Uuid = uuidPublication,
                        OfferId = response.id,
                        Action = "Aktywacja"
                    });
                    if (result == false)
                        ErrMsg = "Błąd przy wznawianiu.";
                    else
                        ErrMsg = "Aukcja wznowiona.";

                    outResult = result;
                }
                else if (Resume == false && response.publication.status.ToUpper() == "ENDED")
                {
                    ErrMsg = "Aukcja zakończona. Nie można wznowić aukcji ponieważ nie ustawiono wznawiania.";
                    outResult = false;
                }
                else if (response.publication.status.ToUpper() == "ENDED" && this.Qty == 0)
                {
                    ErrMsg = "Aukcja zakończona. Nie można wznowić aukcji ponieważ ilość jest równa 0.";
                    outResult = false;
                }
                else
                {
                    ErrMsg = "OK. Aktualny status: " + response.publication.status.ToUpper();
                    outResult = true;
                }


                #endregion

                #region Aktualizuj status i status




                // State is refreshed from the read offer even after a resume command, so it shows
                // the status before that command took effect.
                State = response.publication.status.ToUpper();
                if (State == "INACTIVE")
                {
                    Szkic = true;

                }

                #endregion

                return outResult;
            }
            //nie istnieje 
            if (Connection.LastStatusCode == 404)
            {
                // Only a 404 marks the offer as missing; other failures just copy the connection
                // error into ErrMsg.
                NotExists = true;
            }
            ErrMsg = Connection.ErrMsg;

            return false;
        }


        /// <summary>
        /// Aktualizacja cen
        /// </summary>
        /// <param name="IdUstawienia"></param>
        /// <returns></returns>
        public bool AktualizacjaCen(int IdUstawienia, PriceItem item, bralaVik.Rejestry.Helpers.Allegro uAllegro)
        {
            //allegroREST
            var uuid = Guid.NewGuid().ToString("B").ToUpper().Trim('{').Trim('}');
            AllegroREST Connection = new AllegroREST(ConnStrEmo, uAllegro, IdUstawienia, RESTApi.ApiKey, RESTApi.ClientID, RESTApi.ClientSecret, RESTApi.RedirectUri);
            // Change-price command with the buy-now price in PLN; its id is the same UUID used in
            // the URL.
            ChangePriceCommand datas = new ChangePriceCommand();

            datas.input.buyNowPrice.amount = item.kupTeraz;
            datas.input.buyNowPrice.currency = "PLN";
            datas.id = uuid;

            var endpoint = $"offers/{item.idOferty}/change-price-commands/{uuid}";
            ChangePriceCommandResponse response = Connection.DoRequest<ChangePriceCommandResponse>(IdUstawienia, endpoint,emoToolKit.Eksport.SendHelperREST.TypeREST.Put, datas);
            if (response != null && response.output != null)
            {

                // Success when the status is VALIDATED_AND_RUNNING or the output lists no errors,
                // so a response with errors still succeeds when its status is
                // VALIDATED_AND_RUNNING.
                if (response.output?.status == "VALIDATED_AND_RUNNING" || response.output.errors == null || response.output.errors.Count() == 0)
                {

                    return true;
                }

            }
            // ErrMsg is written only on failure; on success the message from an earlier call
            // stays.
            ErrMsg = Connection.ErrMsg;
            return false;
        }


        /// <summary>
        /// Wznowienie oferty 
        /// </summary>
        /// <param name="Aukcja"></param>
        /// <returns></returns>
        public bool WznowienieOferty(long Aukcja, int IdUstawienia, bralaVik.Rejestry.Helpers.Allegro uAllegro, decimal qty)
        {
            bool result = false;



            AllegroREST Connection = new AllegroREST(ConnStrEmo, uAllegro, IdUstawienia, RESTApi.ApiKey, RESTApi.ClientID, RESTApi.ClientSecret, RESTApi.RedirectUri);
            // Resume is a PATCH setting status ACTIVE, the handling time from WysylkaWCiagu and
            // the stock.
            ProductOffersRenew data = new ProductOffersRenew();


            data.publication = new PublicationUpdate() { status = "ACTIVE" };
            data.delivery = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale2022.Delivery() { handlingTime = GetWysylka(this.WysylkaWCiagu) };
            // qty is cast to int, which drops the fraction: 3.9 becomes 3.
            data.stock = new Stock() { available = (int)qty };
            // Offer ids of 0 or below are refused without any request.
            if (Aukcja > 0)
            {

                var response = Connection.DoRequest<EveryThingsAllRight>(IdUstawienia, $"/sale/product-offers/{Aukcja}",emoToolKit.Eksport.SendHelperREST.TypeREST.Patch, data);
                if (response != null && !string.IsNullOrEmpty(response.id))
                {
                    result = true;
                }
                else
                {
                    var error = Connection.Serialize<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale2022.ResponseError.Error>(emoToolKit.Eksport.SendHelperREST.LastResponseBody);
                    ErrMsg = "Błąd przy wznowieniu oferty:" + Aukcja;
                    result = false;
                }
            }
            else
            {
                ErrMsg = "Nie można wznowić nieistnijacej oferty. Aukcja: " + Aukcja;
                result = false;
            }
            return result;
        }


        /// <summary>
        /// zakonczenie aukcji
        /// </summary>
        /// <param name="Aukcja"></param>
        /// <returns></returns>
        public bool ZakonczenieOferty(long Aukcja, int IdUstawienia, bralaVik.Rejestry.Helpers.Allegro uAllegro)
        {
            bool result = false;

            AllegroREST Connection = new AllegroREST(ConnStrEmo, uAllegro, IdUstawienia, RESTApi.ApiKey, RESTApi.ClientID, RESTApi.ClientSecret, RESTApi.RedirectUri);

            emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Publish.Offercriteria[] requestCriteria = {
                        new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Publish.Offercriteria
                        {
                            offers = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Publish.Offer[]{
                                new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Publish.Offer() { id= Aukcja.ToString() }
                            },
                            type = "CONTAINS_OFFERS"
                        }
                    };

            // END command scheduled for the current local time; the Aukcja parameter, not the
            // property, names the offer.
            Request request = new Request()
            {
                offerCriteria = requestCriteria,
                publication = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Publish.Publication()
                {
                    action = "END",
                    scheduledFor = DateTime.Now
                },
            };
            string uuidPublication = Guid.NewGuid().ToString("B").ToUpper().Trim('{').Trim('}');
            var other = Connection.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Publish.Response>(IdUstawienia, $"sale/offer-publication-commands/{uuidPublication}", emoToolKit.Eksport.SendHelperREST.TypeREST.Put, request);
            // A non-null response is treated as success, and this command's UUID is not added to
            // lUuids.
            if (other == null)
            {
                ErrMsg = "Błąd przy kończeniu oferty:" + Aukcja;
                result = false;
            }
            else
                result = true;

            return result;
        }

        /// <summary>
        /// Aktualizacja stanow
        /// </summary>
        public bool AktualizacjaStanow(int IdUstawienia, QuantityItem item, bralaVik.Rejestry.Helpers.Allegro uAllegro)
        {
            string uuidQty = Guid.NewGuid().ToString("B").ToUpper().Trim('{').Trim('}');
            AllegroREST Connection = new AllegroREST(ConnStrEmo, uAllegro, IdUstawienia, RESTApi.ApiKey, RESTApi.ClientID, RESTApi.ClientSecret, RESTApi.RedirectUri);
            ErrMsg = string.Empty;
            #region Jeżeli brak produktyzacji

            QtyCommand qtyCommand = new QtyCommand();
            // FIXED change type sets the stock to item.quantity rather than adding to it.
            qtyCommand.modification = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.ChangeQtyCommand.Modification() { changeType = "FIXED", value = item.quantity };
            qtyCommand.offerCriteria = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.ChangeQtyCommand.Offercriteria[] {
                        new emoToolKit.Eksport.Shops.Definitions.AllegroREST.ChangeQtyCommand.Offercriteria
                        {
                            offers = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.ChangeQtyCommand.Offer[] {
                                new emoToolKit.Eksport.Shops.Definitions.AllegroREST.ChangeQtyCommand.Offer() { id=item.idOferty.ToString() }
                            },
                            type = "CONTAINS_OFFERS"
                        }
                    };

            // Recorded before the request is sent, so a failed command also appears in lUuids.
            this.lUuids.Add(new CheckAsync()
            {
                Uuid = uuidQty,
                OfferId = item.idOferty.ToString(),
                Action = "Aktualizacja"
            });
            var url = $"/sale/offer-quantity-change-commands/{uuidQty}";
            Qty resultatWithProduct = Connection.DoRequest<Qty>(IdUstawienia, url,emoToolKit.Eksport.SendHelperREST.TypeREST.Put, qtyCommand);

            if (resultatWithProduct != null && !string.IsNullOrEmpty(resultatWithProduct.id))
            {
                // When requested, the handling time is patched after the quantity; a failed patch
                // still returns true, with a message that begins with OK.
                if (item.isShipingWithIn)
                {
                    emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale2022.ProductOffersOnlyShippinWithIn po = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale2022.ProductOffersOnlyShippinWithIn();
                    po.delivery = new DeliveryOnlyShippinWithIn() { handlingTime = GetWysylka(item.shipingWithIn) };
                    var handlingTimeResult = Connection.DoRequest<EveryThingsAllRight>(IdUstawienia, "/sale/product-offers/" + item.idOferty.ToString(),emoToolKit.Eksport.SendHelperREST.TypeREST.Patch, po);
                    if (handlingTimeResult != null && !string.IsNullOrEmpty(handlingTimeResult.id) && handlingTimeResult.id==item.idOferty.ToString())
                    {
                        return true;
                    }
                    else
                    {
                        this.ErrMsg = "OK. Błąd przy aktualizacji pola Wysyłka w ciagu w metodzi aktualizującej tylko ilość. Opis " +Connection.ErrMsg;
                        return true;
                    }
                }
                else
                    return true;
            }
            else
            {
                this.ErrMsg = Connection.ErrMsg;
                return false;
            }
            #endregion
        }


        /// <summary>
        /// Aktualizacja stanow metoda przyrostowa batch
        /// </summary>
        public Dictionary<long, string> AktualizacjaPrzyrostowaBatch(int IdUstawienia, List<BulkItem> items, bralaVik.Rejestry.Helpers.Allegro uAllegro, bool withoutPrice = false, bool withoutQty = false)
        {
            // Returns offer id to error text, where an empty text means the offer's chunk was
            // accepted; empty or null input returns an empty map without any request.
            var result = new Dictionary<long, string>();
            ErrMsg = string.Empty;
            if (items == null || items.Count == 0)
            {
                return result;
            }

            // With both switches there is nothing to send, so every offer gets the same message
            // and no request is made.
            if (withoutPrice && withoutQty)
            {
                ErrMsg = "AktualizacjaPrzyrostowaBatch: zaznaczone oba przelaczniki (WithoutPrice + WithoutQty) - brak zmian do wyslania.";
                foreach (var item in items)
                {
                    result[item.idOferty] = ErrMsg;
                }
                return result;
            }

            AllegroREST Connection = new AllegroREST(ConnStrEmo, uAllegro, IdUstawienia, RESTApi.ApiKey, RESTApi.ClientID, RESTApi.ClientSecret, RESTApi.RedirectUri);

     
            // Offers go in chunks of 25, each with its own command UUID; 60 offers give chunks of
            // 25, 25 and 10.
            foreach (var chunk in items.ChunkBy(25))
            {
                string commandId = Guid.NewGuid().ToString("B").ToUpper().Trim('{').Trim('}');
                var modifications = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.OfferBulkModification.Modification[chunk.Count];
                for (int i = 0; i < chunk.Count; i++)
                {
                    var item = chunk[i];
                    var mod = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.OfferBulkModification.Modification
                    {
                        offerId = item.idOferty.ToString()
                    };
                    if (!withoutPrice)
                    {
                        // The price is sent as text with exactly two decimals in invariant culture
                        // under the allegro-pl key: 19.5 becomes 19.50.
                        mod.prices = new System.Collections.Generic.Dictionary<string, PriceModification>
                        {
                            ["allegro-pl"] = new PriceModification
                            {
                                changeType = "FIXED",
                                value = new PriceValue
                                {
                                    amount = Math.Round(item.kupTeraz, 2).ToString("0.00", CultureInfo.InvariantCulture),
                                    currency = "PLN"
                                }
                            }
                        };
                    }
                    if (!withoutQty)
                    {
                        // FIXED sets the stock to the given quantity instead of changing it by an
                        // amount.
                        mod.stock = new StockModification { changeType = "FIXED", value = item.quantity };
                    }
                    modifications[i] = mod;
                }
                var command = new OfferBulkChangeCommand { commandId = commandId, modifications = modifications };
                // Sent with the beta.v1 version argument; acceptance is judged only by a returned
                // command id, and every offer in the chunk gets the same result.
                var response = Connection.DoRequest<BulkResponse>(IdUstawienia,"/sale/offer-bulk-modification-commands",emoToolKit.Eksport.SendHelperREST.TypeREST.Post, command, false, null, null, false, "beta.v1");
                bool ok = response != null && !string.IsNullOrEmpty(response.id);
                string err = ok ? string.Empty : Connection.ErrMsg;
                // An offer id that appears in two chunks keeps the last chunk's result, because
                // the dictionary entry is overwritten.
                foreach (var item in chunk)
                {
                    result[item.idOferty] = err;
                    if (ok)
                        lUuids.Add(new CheckAsync { Uuid = commandId, OfferId = item.idOferty.ToString(), Action = "AktualizacjaPrzyrostowaBatch" });
                }
            }
            // Handling times are patched one offer at a time after all chunks, and only when
            // quantities were sent; a failure is appended to the offer's existing message with a
            // separator.
            if (!withoutQty)
            {
                foreach (var item in items)
                {
                    if (item.isShipingWithIn)
                    {
                        ProductOffersOnlyShippinWithIn po = new ProductOffersOnlyShippinWithIn();
                        po.delivery = new DeliveryOnlyShippinWithIn() { handlingTime = GetWysylka(item.shipingWithIn) };
                        var handlingTimeResult = Connection.DoRequest<EveryThingsAllRight>(IdUstawienia,"/sale/product-offers/" + item.idOferty,emoToolKit.Eksport.SendHelperREST.TypeREST.Patch, po);
                        if (handlingTimeResult != null && !string.IsNullOrEmpty(handlingTimeResult.id) && handlingTimeResult.id==item.idOferty.ToString())
                        { continue; }
                        var existing = result.TryGetValue(item.idOferty, out var e) ? e : null;
                        var extra = "Blad PATCH pola Wysylka w ciagu: " + Connection.ErrMsg;
                        result[item.idOferty] = string.IsNullOrEmpty(existing) ? extra : existing + " | " + extra;
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Pobierz liste aukcji 
        /// </summary>
        /// <param name="iHaveIt"></param>
        /// <returns></returns>
        public List<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Seller.Offer> PobierzListeAukcji(int IdUstawienia, List<string> iHaveIt, bralaVik.Rejestry.Helpers.Allegro uAllegro, BackgroundWorker bw, List<CurrentOffer> SKUs, bool isEnded)
        {
            // Counters are reset per call: PairingAuction counts offers already in iHaveIt,
            // EndedAuction ended ones and ActiveAuction the rest.
            PairingAuction = 0;
            EndedAuction = 0;
            ActiveAuction = 0;
            ErrMsg = string.Empty;
            AllegroREST Connection = new AllegroREST(ConnStrEmo, uAllegro, IdUstawienia, RESTApi.ApiKey, RESTApi.ClientID, RESTApi.ClientSecret, RESTApi.RedirectUri);
            var aukcje = new List<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Seller.Offer>();
            var endpoint="sale/offers";

            // With SKUs, offers are fetched by external id in groups of 100 ids per query with a
            // limit of 50; without SKUs all offers are listed with a limit of 1000.
            if (SKUs!=null &&SKUs.Count>0)
            {
                int pageSize = 100; // dostosuj do limitu Allegro (offset/limit)
                var splitedAry = SKUs.Select(a=>a.SKU).ToList().ChunkBy(pageSize);

                foreach (var item in splitedAry)
                {
                    endpoint = "sale/offers?external.id=" + string.Join("&external.id=", item.Select(id => Uri.EscapeDataString(id) ?? ""));
                    var not = Connection.DoListRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Seller.Offers, emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Seller.Offer>(IdUstawienia, endpoint, "offers",emoToolKit.Eksport.SendHelperREST.TypeREST.Get, null, false, limit: 50);
                    if (not != null && not.Count>0)
                    aukcje.AddRange(not);
                    else
                    {
                        // One empty group sets ErrMsg even when other groups returned offers.
                        ErrMsg = "Błąd przy pobieraniu aukcji. Prawdopodobnie nie ma aukcji z podanymi SKU.";
                    }
                }               
            }
            else
            {
                aukcje = Connection.DoListRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Seller.Offers, emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Seller.Offer>(IdUstawienia, endpoint, "offers",emoToolKit.Eksport.SendHelperREST.TypeREST.Get, null, false, limit: 1000);
            }
            var EndedAuctions = new List<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Seller.Offer>();
            int percent = 0;
            int counter = 1;
            foreach (var item in aukcje)
            {
                try
                {
                    // Offers already known to the caller are neither enriched nor counted as ended
                    // or active, and are removed from the result at the end.
                    if (iHaveIt.Contains(item.id))
                    {
                        EndedAuctions.Add(item);
                        PairingAuction += 1;
                    }
                    else
                    {
                        // For other offers the full offer is read to copy delivery, description,
                        // images, parameters and the product set onto the list item.
                        var product = Connection.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.ProductsNew.Products>(IdUstawienia,$"sale/product-offers/{item.id}", emoToolKit.Eksport.SendHelperREST.TypeREST.Get, null, true);
                        if (item.external != null)
                        {
                            item.SKU = !string.IsNullOrEmpty(item.external.id) ? item.external.id : string.Empty;
                        }
                        if (product != null && product.productSet != null && product.productSet.Length > 0)
                        {
                            // The first product parameter whose name contains EAN supplies
                            // item.ean from its first value.
                            var ean = product.productSet[0].product.parameters.Where(a => a.name.Contains("EAN")).ToList();
                            if (ean.Count() > 0)
                            {
                                item.ean = ean[0].values[0];
                            }
                            item.delivery = product.delivery;
                            item.description = product.description;
                            item.images = product.images;
                            item.parameters = product.parameters;
                            item.productSet = product.productSet;
                        }
                        // Ended offers are always counted; with isEnded false they are also
                        // dropped from the result, with isEnded true they stay.
                        if (item.publication != null && item.publication.status != null && item.publication.status.ToLower() == "ended")
                        {
                            if (!isEnded)
                                EndedAuctions.Add(item);
                            EndedAuction += 1;
                        }
                        else
                        {
                            ActiveAuction += 1;
                        }
                    }
                    // Progress as a whole percent: item 3 of 8 gives floor(37.5), which is 37.
                    percent = (int)(Math.Floor((decimal)counter / aukcje.Count() * 100));



                }
                catch (Exception ex)
                {
                    // A failing offer only adds a line to ErrMsg; the loop continues and the offer
                    // stays in the result unless already queued for removal.
                    ErrMsg += $"Błąd przy pobieraniu aukcji: {item.id}. Opis : {ex.Message}{Environment.NewLine}";
                }
                // Progress is reported for every offer, failed ones included, with counter/total
                // as text.
                bw.ReportProgress(percent, $"{counter}/{aukcje.Count}");
                counter++;
            }
            // Removal runs after the loop so the list is not changed while it is being enumerated.
            if (EndedAuctions.Count() > 0)
            {
                foreach (var item in EndedAuctions)
                {
                    aukcje.Remove(item);
                }
            }
            return aukcje;
        }


        /// <summary>
        /// SKU list item for PobierzListeAukcji; only SKU is used there, as the external id
        /// searched.
        /// </summary>
        public class CurrentOffer
        {
            public string SKU { get; set; } = string.Empty;
            public string EAN { get; set; } = string.Empty;
        }

    }

}
