/*
 * Declares the settings reader. It exposes the settings and company ids, an error string and a
 * settable SqlConnection, and loads each kind of configuration list either as a DataTable or as a
 * List<Record>, so a caller must consume the shape that member returns. Several loaders take a
 * string parameter named dataTable or table, or optional flags that select a variant of the same
 * list.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace lormeVan.Get.Ustawienia
{
    public enum TypeField
    {
        All = 0,
        OnlyBasic = 1,
        Item = 2,
        Order = 3,
        /// <summary>Product fields offered as additional fields and for price comparison: the full list.</summary>
        Dodatkowe = All,
        /// <summary>
        /// Dodatkowe, PorownywanieCen and All all equal 0, so a method receiving any of them sees
        /// the same value. A switch cannot carry case labels for two of them, and ToString may
        /// print any of the three names.
        /// </summary>
        PorownywanieCen = All,
    }

    public interface IUstawienia
    {
        int IdUstawienia { get; set; }
        int IdFirmy { get; set; }
        string ErrMsg { get; set; }

        /// <summary>
        /// Dispose is a plain member and the interface does not extend IDisposable, so a using
        /// statement over an IUstawienia variable does not compile. Callers must call Dispose
        /// themselves, in a finally block if the work in between can throw.
        /// </summary>
        void Dispose();

        List<Record> FlagaAll();

        DataTable LadowanieEmoStan();
        DataTable LadowanieVirtualField();
        DataTable LadowanieEmoDostawca();
        /// <summary>
        /// The connection is typed as a settable SqlConnection rather than object as in the Set
        /// interfaces, so it can be replaced from outside between calls.
        /// </summary>
        SqlConnection Conn { get; set; }
        DataTable LadowanieCzasDostepnosc(bool sprawdz);

        List<Record> Flaga();

        DataTable LadowanieKontroliRezerwacji();

        bool FlagaInsert();

        DataTable LadowanieStawkaVAT();
        DataTable LadowanieStawkaVAT2();

        DataTable FlagaWejscie();
        /// <summary>
        /// Optional parameter defaults are compiled into each call site from the declared type. A
        /// call through IUstawienia therefore gets false here even if an implementing class
        /// declares another default.
        /// </summary>
        List<Record> LadowanieFlagiWlasneProdukty(bool produktyPole = false);

        List<ConfigureStatus> LadowanieStatusow();

        DataTable LadowanieJezykow();

        DataTable LadowaniePanstwa();

        DataTable LadowanieTransakcji();

        DataTable LadowanieJezykow2();

        DataTable LadowanieNazwyProduktu();

        List<Record> LadowaniePoziomowCen(bool IsProductPrice = true);

        List<Record> SymbolProduktu(bool extension = false);

        DataTable LadowanieSymboluProduktu(bool extension = false);

        DataTable LadowanieSkroconegoOpisu();

        DataTable LadowanieDostepnoscProduktu();

        List<Record> LadowaniePolWlasnych(TypeField typeField = TypeField.All);

        DataTable LadowanieLokalizacja(string dataTable);

        DataTable LadowaniePolWlasnychKontrahentow(string dataTable);

        DataTable LadowanieRaportow(string dataTable);

        DataTable LadowanieWalut(string dataTable);

        DataTable LadowanieUwag();

        DataTable LadowanieSpedytorow();

        List<AddProductParametr> DodawanieParametrow();

        DataTable LadowanieCzasuRealizacji();

        DataTable LadowaniePracownikow(string dataTable);

        DataTable LadowanieHandlowcow();

        DataTable LadowanieHandlowcowS2S();

        List<ProductParametr> LadowanieParametrow(string dt = "");

        DataTable LadowanieAtrybutow();

        List<Record> LadowanieUrzadzenFiskalnych();

        DataTable LadowanieFormyPlatnosci(string table);
        DataTable LadowanieWag();

        DataTable LadowanieNazwyProducenta();

        DataTable LadowaniePlatnosciSubiekt();

        DataTable LadowanieUstawien();

        List<Record> LadowanieMagazynow(int oddzial = 0);
        List<Record> LadowanieGrupyKh();
        /// <summary>
        /// mag is a string whose default is the text "0", not an int like oddzial on
        /// LadowanieMagazynow, so a numeric value must be turned into text before it is passed
        /// here.
        /// </summary>
        List<Record> LadowanieGrupyTw(object dataTable = null, string mag = "0");

        DataTable Filtr(string DataTable);

        List<Record> LadowanieKategorii();

        List<Record> LadowanieKategoriiInv();

        DataTable SprawdzZestawy(string column);

        DataTable LadowanieOpisu();

        DataTable LadowanieRotacjiSubiekt();

        DataTable LadowanieRotacjiSubiektTypy();
        DataTable LadowanieMapyWzorcowWydrukow();
        DataTable LadowanieWzorcowWydrukow();

        List<Record> LadowanieWalut();

        DataTable LadowanieDodatkoweTypy();
        List<Record> LadowaniePanstwa2(); 

        List<Record> Users();

        List<Record> DefaultUnits();

        List<Record> GroupPrices();

        List<Record> KodyTransakcji();

        List<Record> PoleNumeruPaczki();

        List<Record> PoleDatyPaczki();

        List<Record> PoleSpedytoraPaczki();

        List<Record> PolePlatnosciPaczki();

        List<Record> PoleNumeruFakturyPaczki();

        List<Record> PoleDatyFakturyPaczki();

        List<Record> PoleSpedytoraFakturyPaczki();

        List<Record> PolePlatnosciFakturyPaczki();

        List<Record> PoleMM();

        List<Record> UserDocuments();

        List<AllegroProduct> Auctions(string symbol, int kategoria, string kategoriaString, List<string> SKUs);

        List<Record> PolaWlasne(string where = "");

        List<SupplierOrder> Label4Orders(int days);

        List<SupplierItemOrder> Label4ItemOrders(List<int> documents);

        List<Record> RachunkiBankowe();

        List<Record> Rezerwacja();

        List<Record> AssignmentOfContract();

        List<Record> Companies();
        List<Record> RWIssueMethod();
    }
}
