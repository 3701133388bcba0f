/*
 * Declares the query text an implementation supplies. Every member takes no arguments and returns
 * a string, so the implementation chooses the text for each named query and the caller only fills
 * in values. The shown summaries describe numbered {0}-style placeholders, so a caller formatting
 * the text must pass arguments in the order each query expects, and that numbering differs even
 * between closely related queries. Adding a member without a body here means every implementing
 * class must add it before the project compiles.
 */
namespace lormeVan.Get.Query
{
    public interface IQuery
    {
        string PakowanieItemField();
        string PakowanieItemJoin();
        string GetNumber();
        string FlagaGroup();
        string SposobyDostaw();
        string FlagaParcel();
        string VirtualField();
        string emoDostawca();
        string DeliveryAddress();
        string CreatingParcel();
        string PakowanieItem();
        string Pakowanie();
        string MiejsceDostawy();
        string FlagaAll();
        string OrderFields();
        string emoStan();
        string StawkaVAT();
        string StawkaVAT2();
        string Panstwa();
        string listyPrzewozoweUwagi();
        string parametryGabaryt();
        string parametryStock();
        string SearchParameters();
        string UrzadzeniaFiskalne();
        string szukajCechyDeleteNotExists();
        string GetErpOrders();
        string Shipping();
        string Sprzedano();
        string CenaZakupu();
        string RepairCompanySKU();
        string AtrybutPoleWlasne();
        string NowePromo();
        string Seller();
        string tabelaKursow();
        string tabelaKursowCheck();
        string tabelaKursowOstatni();
        /// <summary>
        /// zdjecia to zdjecia4, like parametryLista to parametryLista4, poleDodatkowe to
        /// poleDodatkowe3 with their Fakt forms, and PriorytetEmail_1 to _3, are separate members
        /// rather than one query with a variant argument. Editing the text of one does not carry
        /// over to the others.
        /// </summary>
        string zdjecia();
        string zdjecia2();
        string zdjecia3();
        string zdjecia4();
        string zdjeciaEksport();
        string kategorie();
        /// <summary>
        /// Each ...Watek accessor is a member in its own right beside its base query (kategorie,
        /// kategoriaNowa, kategorie2, rozmiarySzybko, magazyn_cechy, komplet, powiazany,
        /// promocjaSubiekt). An implementation therefore returns separate text for each, and
        /// editing one leaves the other as it was.
        /// </summary>
        string kategorieWatek();
        string kategoriaNowa();
        string kategoriaNowaWatek();
        string kategorie2();
        string kategorie2cechy();
        string kategorie2Watek();
        string rozmiary();
        string rozmiarySzybko();
        string rozmiarySzybkoWatek();
        string wirtualne();
        string zamowienia();
        string statusy_zam();
        string faktury_zamowienia();
        string faktury_zamowieniaId();
        string documents_allegro();
        string faktury_zamowienia_linie();
        string faktury_zamowienia_linieId();
        string platnosci();
        string stany_magazynowe();
        string stany_magazynowe_roznica();
        string stany_magazynowe_spr();
        /// <summary>
        /// Stock of the products job per database: {0} warehouse ids, then for pobierz_stany_dla_baz
        /// {1} the symbol column and {2} the database; for pobierz_stany_komplety {0} the symbol
        /// column and {1} the database; for pobierz_stany_dla_baz_NEW {1} the shop, {2} the symbol
        /// column, {3} an extra product condition and {7} the distributor.
        /// </summary>
        string pobierz_stany_dla_baz();
        /// <summary>
        /// Traced with the summary above, the arguments (ids, symbolColumn, db) suit
        /// pobierz_stany_dla_baz. Here, though, the symbol column is {0} and the database {1}, so
        /// the same argument list would put the warehouse ids where the column name belongs.
        /// </summary>
        string pobierz_stany_komplety();
        /// <summary>
        /// Its highest placeholder is {7}, so string.Format needs at least eight arguments for this
        /// text or it throws FormatException.
        /// </summary>
        string pobierz_stany_dla_baz_NEW();
        string poleDodatkowe();
        string poleDodatkowe2();
        string poleDodatkowe3();
        string poleDodatkoweFakt();
        string poleDodatkowe2Fakt();
        string poleDodatkowe3Fakt();
        string listyPrzewozowe();
        string listyPrzewozoweAllegro();
        string listyPrzewozoweFakt();
        string kontrahenci();
        string kontrahenci_pracownicy();
        string kontrahenci_adresy();
        string lista_grupy();
        string lista_cechy();
        string lista_mapa();
        string flagaZam();
        string flagaTermin();
        string magazyn_cechy();
        string magazyn_cechyWatek();
        string parametryProduktu();
        string parametryLista3();
        string parametryLista();
        string parametryLista4();
        string parametryLista2();
        string gradacjaCen();
        string szukajCechy();
        string komplet();
        string kompletWatek();
        /// <summary>
        /// Components of set {0} with their product ids, which komplet leaves out.
        /// </summary>
        string produktkpl();
        string powiazany();
        string powiazanyWatek();
        string promocjaSubiekt();
        string promocjaSubiektWatek();
        string promocjaCena();
        string impProdukty();
        string impProduktyZam();
        string zamowieniaDostawcy();
        string cmdAtrybutID();
        string cmdAtrybutMagazyn();
        string cmdAtrybutPolaWhere();
        string cmdAtrybutPolaSubiekt();
        string cmdMagazyn();
        string forma_platnosci();
        string nazwaProduktu();
        string pracownicy();
        string nazwyCen();
        string sl_kategoria();
        string parametry();
        string parowanieProduktow();
        string opisSkrocony();
        string CheckCechaTw();
        string wersja();
        string pokazProduktywKategorii();
        string pokazProduktywKategorii2();
        string InneZdjecia();
        string SzablonAukcje();
        string Produkty();
        string AllegroGrupy();
        string AllegroGrupyTree();
        string wirtualneKomplety();
        string wirtualneSkladniki();
        string AllegroZaladujMape();
        string AllegroZaladujMape2();
        string AllegroParowanie();
        string AllegroKategorieProdukty();
        string AllegroZamowieniaPobrane();
        string AllegroNazwyCen();
        string NowePowiazane();
        string SymbolPowiazane();
        string ShowPowiazane();
        string InsertPowiazane();
        string KontrahentPola();
        string Oddzialy();
        string lista_grupy_cechy();
        string PriorytetEmail_1();
        string PriorytetEmail_2();
        string PriorytetEmail_3();
        string UsrednionaCenaZakupu();
        string SredniaArytmetycznaCenyZakupu();
    }
}
