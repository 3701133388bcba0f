/*
 * Holds the SQL text for program A2C's implementation of IQuery, one method per query, and runs no
 * SQL itself. Each method returns one of three things: an empty string, a constant one-row SELECT
 * of literal values, or a query over tables written as {0}.dbo.<table> with named parameters (@p0,
 * @p1, @sklep, @kategoria). Whoever calls a method must fill {0} and bind those parameters. The
 * class has no fields and no method calls another, so calls can come in any order and each result
 * depends only on which method is called.
 */
namespace lormeVan.Get.Query
{
    using valroDex;

    using System;
    using System.Linq;
    /// <summary>
    /// Query set for program A2C. Most members return String.Empty, and the rest return single
    /// placeholder rows. ConfigurationManager reads every IQuery method of this class once, so
    /// every method here must return a non-null string.
    /// </summary>
    class A2C : IQuery
    {
        #region Sposoby Dostaw
        /// <summary>
        /// The verbatim literal ends with a space. Text appended straight after it still stays a
        /// separate SQL token.
        /// </summary>
        public string SposobyDostaw()
        {
            // Placeholder lookup with one row: Id 0 and the text 'Brak ustawień'. A caller binding
            // Id/Name gets one neutral choice instead of an empty list.
            return @"Select 0 as Id, 'Brak ustawień' as Name ";
        }
        #endregion

        #region Number

        public string GetNumber()
        {
            // String.Empty is the value this class returns for every query it does not provide.
            // GetWartosc returns String.Empty too when a name is missing, so both cases reach the
            // caller the same way.
            return String.Empty;

        }
        #endregion

        #region PakowanieItemField

        public string PakowanieItemField()
        {
            // PakowanieItemField, PakowanieItemJoin, PakowanieItem and Pakowanie each return their
            // own empty string. Putting SQL into one of them leaves the other three empty.
            return String.Empty;
        }
        #endregion

        #region PakowanieItemJoin

        public string PakowanieItemJoin()
        {
            return String.Empty;
        }
        #endregion

        #region FlagaParcel

        public string FlagaParcel()
        {
            // FlagaParcel, FlagaAll, flagaZam and flagaTermin all return empty text. FlagaGroup is
            // the only Flaga member that returns a row.
            return String.Empty;

        }
        #endregion

        #region FlagaGroup

        /// <summary>
        /// A plain string works here because the text has no backslash or double quote to escape. A
        /// verbatim @"" literal would produce identical SQL.
        /// </summary>
        public string FlagaGroup()
        {
            // The Cast keeps Id typed as int, so this placeholder row has the same column type as
            // a real group list would.
            return "select Cast(0 as int) as Id, 'Brak ustawień' as Name ";

        }
        #endregion

        #region documents_allegro

        public string documents_allegro()
        {
            // documents_allegro, listyPrzewozoweAllegro and AllegroParowanie return empty text.
            // The Allegro members that return SQL are the two map queries,
            // AllegroKategorieProdukty and AllegroNazwyCen.
            return String.Empty;

        }
        #endregion

        #region emoDostawcy

        /// <summary>
        /// The region above says emoDostawcy, but the method is emoDostawca. Search by the method
        /// name.
        /// </summary>
        public string emoDostawca()
        {
            return String.Empty;


        }
        #endregion

        #region listyPrzewozoweAllegro

        public string listyPrzewozoweAllegro()
        {
            return String.Empty;
        }

        #endregion

        #region DeliveryAddress

        public string DeliveryAddress()
        {
            return String.Empty;
        }

        #endregion

        #region CreatingParcel

        public string CreatingParcel()
        {
            return String.Empty;

        }

        #endregion

        #region PakowanieItem

        public string PakowanieItem()
        {
            return String.Empty;
        }

        #endregion

        #region Pakowanie

        public string Pakowanie()
        {
            return String.Empty;
        }

        #endregion

        #region MiejsceDostawy

        public string MiejsceDostawy()
        {
            return String.Empty;
        }
        #endregion

        #region FlagaAll

        public string FlagaAll()
        {
            return String.Empty;
        }

        #endregion

        #region VirtualField
        /// <summary>
        /// nvarchar(3) allows up to three characters. The value 0 becomes the one-character text
        /// '0', well inside that limit.
        /// </summary>
        public string VirtualField()
        {
            // Id is cast to nvarchar(3) so the placeholder column is a short text, not an int. A
            // consumer reading Id as a string then gets "0".
            return "Select Cast(0 as nvarchar(3))  as Id , 'Brak' as Name";
        }
        #endregion

        #region OrderFields
        public string OrderFields()
        {
            return String.Empty;
        }
        #endregion

        #region emoStan
        /// <summary>
        /// The two spaces before 'as Id' are ignored by SQL, so the result columns are still Id and
        /// Name.
        /// </summary>
        public string emoStan()
        {
            // Same shape as VirtualField: a text Id of "0" and the name '-BRAK-'.
            return "Select Cast(0 as nvarchar(3))  as Id , '-BRAK-' as Name";
        }
        #endregion

        #region StawkaVAT
        public string StawkaVAT()
        {
            return String.Empty;
        }
        #endregion

        #region StawkaVAT2
        public string StawkaVAT2()
        {
            return String.Empty;
        }
        #endregion

        #region Panstwa
        public string Panstwa()
        {
            return String.Empty;
        }
        #endregion

        #region listyPrzewozoweUwagi
        public string listyPrzewozoweUwagi()
        {
            return String.Empty;
        }
        #endregion

        #region SearchParameters
        public string SearchParameters()
        {
            return String.Empty;
        }
        #endregion

        #region UrzadzeniaFiskalne
        public string UrzadzeniaFiskalne()
        {
            return String.Empty;
        }
        #endregion

        #region szukajCechyDeleteNotExists
        public string szukajCechyDeleteNotExists()
        {
            // szukajCechyDeleteNotExists returns empty text, as does szukajCechy further down. The
            // two members are independent.
            return String.Empty;
        }
        #endregion

        #region Zamowienia
        /// <summary>
        /// The region label Zamowienia differs only in case from the zamowienia region further
        /// down. This one wraps GetErpOrders, not zamowienia.
        /// </summary>
        public string GetErpOrders()
        {
            return String.Empty;
        }
        #endregion

        #region Shipping
        public string Shipping()
        {
            return String.Empty;
        }
        #endregion

        #region AtrybutPoleWlasne

        public string AtrybutPoleWlasne()
        {
            return String.Empty;
        }
        #endregion

        #region NowePromo
        public string NowePromo()
        {
            return String.Empty;
        }
        #endregion

        #region Seller
        public string Seller()
        {
            return String.Empty;
        }
        #endregion

        #region tabelaKursow
        public string tabelaKursow()
        {
            // tabelaKursow, tabelaKursowCheck and tabelaKursowOstatni all return an empty string.
            // None of them depends on the others, so each can be given SQL separately.
            return String.Empty;
        }
        #endregion

        #region tabelaKursowCheck
        public string tabelaKursowCheck()
        {
            return String.Empty;
        }
        #endregion

        #region tabelaKursowOstatni
        public string tabelaKursowOstatni()
        {
            return String.Empty;
        }
        #endregion

        #region zdjecia
        public string zdjecia()
        {

            // zdjecia, zdjecia2, zdjecia3, zdjecia4, zdjeciaEksport and InneZdjecia all return
            // empty text. Numbered siblings share nothing but the name prefix.
            return String.Empty;

        }
        #endregion

        #region zdjecia2
        public string zdjecia2()
        {

            return String.Empty;

        }
        #endregion

        #region zdjecia3
        public string zdjecia3()
        {

            return String.Empty;

        }
        #endregion

        #region zdjecia4
        public string zdjecia4()
        {

            return String.Empty;

        }
        #endregion

        #region zdjeciaEksport
        public string zdjeciaEksport()
        {

            return String.Empty;

        }
        #endregion

        #region kategorie
        public string kategorie()
        {

            return String.Empty;

        }
        #endregion

        #region kategorieWatek
        public string kategorieWatek()
        {


            // The members suffixed Watek (kategorieWatek, kategoriaNowaWatek, kategorie2Watek,
            // rozmiarySzybkoWatek, magazyn_cechyWatek, kompletWatek, powiazanyWatek,
            // powiazanyNaviWatek, promocjaSubiektWatek) return empty text, the same as their
            // unsuffixed partners.
            return String.Empty;

        }
        #endregion

        #region kategoriaNowa
        public string kategoriaNowa()
        {


            return String.Empty;

        }
        #endregion

        #region kategoriaNowaWatek
        public string kategoriaNowaWatek()
        {


            return String.Empty;

        }
        #endregion

        #region kategorie2
        public string kategorie2()
        {

            return String.Empty;

        }
        #endregion

        #region kategorie2cechy
        public string kategorie2cechy()
        {

            return String.Empty;

        }
        #endregion

        #region kategorie2Watek
        public string kategorie2Watek()
        {
            return String.Empty;

        }
        #endregion

        #region rozmiary
        public string rozmiary()
        {

            return String.Empty;

        }
        #endregion

        #region rozmiarySzybko
        public string rozmiarySzybko()
        {

            return String.Empty;

        }
        #endregion

        #region rozmiarySzybkoWatek
        public string rozmiarySzybkoWatek()
        {

            return String.Empty;

        }
        #endregion

        #region wirtualne
        public string wirtualne()
        {
            return String.Empty;

        }
        #endregion

        #region zamowienia
        public string zamowienia()
        {
            // This is the lower-case zamowienia member. It is separate from GetErpOrders in the
            // Zamowienia region.
            return String.Empty;

        }
        #endregion

        #region statusy_zam
        public string statusy_zam()
        {

            return String.Empty;

        }
        #endregion

        #region faktury_zamowienia
        public string faktury_zamowienia()
        {

            // faktury_zamowienia, faktury_zamowieniaId, faktury_zamowienia_linie and
            // faktury_zamowienia_linieId all return empty text, so neither the list nor the by-Id
            // variants carry SQL.
            return String.Empty;

        }
        #endregion

        #region faktury_zamowieniaId
        public string faktury_zamowieniaId()
        {

            return String.Empty;

        }
        #endregion

        #region faktury_zamowienia_linie
        public string faktury_zamowienia_linie()
        {

            return String.Empty;

        }
        #endregion

        #region faktury_zamowienia_linieId
        public string faktury_zamowienia_linieId()
        {

            return String.Empty;

        }
        #endregion

        #region platnosci
        public string platnosci()
        {

            return String.Empty;

        }
        #endregion

        #region stany_magazynowe
        public string stany_magazynowe()
        {

            // stany_magazynowe, stany_magazynowe_spr, stany_magazynowe_roznica and the three
            // pobierz_stany members all return an empty string.
            return String.Empty;

        }
        #endregion

        #region stany_magazynowe_spr
        public string stany_magazynowe_spr()
        {

            return String.Empty;

        }
        #endregion

        #region pobierz_stany_dla_baz
        public string pobierz_stany_dla_baz()
        {

            return String.Empty;

        }
        #endregion

        #region pobierz_stany_komplety
        public string pobierz_stany_komplety()
        {

            return String.Empty;

        }
        #endregion

        #region pobierz_stany_dla_baz_NEW
        public string pobierz_stany_dla_baz_NEW()
        {

            return String.Empty;

        }
        #endregion

        #region poleDodatkowe
        public string poleDodatkowe()
        {

            // The six poleDodatkowe members, three plain and three ending in Fakt, each return
            // empty text independently.
            return String.Empty;

        }
        #endregion

        #region poleDodatkowe2
        public string poleDodatkowe2()
        {

            return String.Empty;

        }
        #endregion

        #region poleDodatkowe3
        public string poleDodatkowe3()
        {

            return String.Empty;

        }
        #endregion

        #region poleDodatkoweFakt
        public string poleDodatkoweFakt()
        {

            return String.Empty;

        }
        #endregion

        #region poleDodatkowe2Fakt
        public string poleDodatkowe2Fakt()
        {

            return String.Empty;

        }
        #endregion

        #region poleDodatkowe3Fakt
        public string poleDodatkowe3Fakt()
        {

            return String.Empty;

        }
        #endregion

        #region listyPrzewozowe
        public string listyPrzewozowe()
        {

            // listyPrzewozowe and listyPrzewozoweFakt return empty text, like listyPrzewozoweUwagi
            // and listyPrzewozoweAllegro.
            return String.Empty;

        }
        #endregion

        #region listyPrzewozoweFakt
        public string listyPrzewozoweFakt()
        {

            return String.Empty;

        }
        #endregion

        #region kontrahenci
        public string kontrahenci()
        {

            // The three kontrahenci members return empty text. KontrahentPola is the only one with
            // a similar name that returns a row.
            return String.Empty;

        }
        #endregion

        #region kontrahenci_pracownicy
        public string kontrahenci_pracownicy()
        {

            return String.Empty;

        }
        #endregion

        #region kontrahenci_adresy
        public string kontrahenci_adresy()
        {

            return String.Empty;

        }
        #endregion

        #region lista_grupy
        public string lista_grupy()
        {

            return String.Empty;

        }
        #endregion

        #region lista_cechy
        public string lista_cechy()
        {

            return String.Empty;

        }
        #endregion

        #region lista_mapa
        public string lista_mapa()
        {

            return String.Empty;

        }
        #endregion

        #region flagaZam        
        public string flagaZam()
        {

            return String.Empty;

        }
        #endregion

        #region flagaTermin
        public string flagaTermin()
        {

            return String.Empty;

        }
        #endregion

        #region magazyn_cechy
        public string magazyn_cechy()
        {

            return String.Empty;

        }
        #endregion

        #region magazyn_cechyWatek
        public string magazyn_cechyWatek()
        {

            return String.Empty;

        }
        #endregion

        #region parametryProduktu
        public string parametryProduktu()
        {

            return String.Empty;

        }
        #endregion

        #region parametryLista3
        public string parametryLista3()
        {

            return String.Empty;

        }
        #endregion

        #region parametryLista
        public string parametryLista()
        {

            // parametryLista through parametryLista4 and parametryProduktu return empty text, as
            // do parametry, parametryGabaryt and parametryStock further down.
            return String.Empty;

        }
        #endregion

        #region parametryLista4
        public string parametryLista4()
        {

            return String.Empty;

        }
        #endregion

        #region parametryLista2
        public string parametryLista2()
        {

            return String.Empty;

        }
        #endregion

        #region gradacjaCen
        public string gradacjaCen()
        {

            return String.Empty;

        }
        #endregion

        #region szukajCechy
        public string szukajCechy()
        {

            return String.Empty;

        }
        #endregion

        #region komplet
        public string komplet()
        {

            return String.Empty;

        }
        #endregion

        #region kompletWatek
        public string kompletWatek()
        {

            return String.Empty;

        }
        #endregion

        #region produktkpl
        public string produktkpl()
        {

            return String.Empty;

        }
        #endregion

        #region powiazany
        public string powiazany()
        {

            return String.Empty;

        }
        #endregion

        #region powiazanyWatek
        public string powiazanyWatek()
        {

            return String.Empty;

        }
        #endregion

        #region powiazanyNavi
        public string powiazanyNavi()
        {

            return String.Empty;

        }
        #endregion

        #region powiazanyNaviWatek
        public string powiazanyNaviWatek()
        {

            return String.Empty;

        }
        #endregion

        #region promocjaSubiekt
        public string promocjaSubiekt()
        {

            return String.Empty;

        }
        #endregion

        #region promocjaSubiektWatek
        public string promocjaSubiektWatek()
        {

            return String.Empty;

        }
        #endregion

        #region promocjaCena
        public string promocjaCena()
        {

            return String.Empty;

        }
        #endregion

        #region impProdukty
        public string impProdukty()
        {

            return String.Empty;

        }
        #endregion

        #region impProduktyZam
        public string impProduktyZam()
        {

            return String.Empty;

        }
        #endregion

        #region zamowieniaDostawcy
        public string zamowieniaDostawcy()
        {

            return String.Empty;

        }
        #endregion

        #region cmdAtrybutID
        public string cmdAtrybutID()
        {

            // The four cmdAtrybut members return empty text. cmdMagazyn, next in the class,
            // returns a placeholder row instead.
            return String.Empty;

        }
        #endregion

        #region cmdAtrybutMagazyn
        public string cmdAtrybutMagazyn()
        {

            return String.Empty;

        }
        #endregion

        #region cmdAtrybutPolaWhere
        public string cmdAtrybutPolaWhere()
        {

            return String.Empty;

        }
        #endregion

        #region cmdAtrybutPolaSubiekt
        public string cmdAtrybutPolaSubiekt()
        {

            return String.Empty;

        }
        #endregion

        #region cmdMagazyn
        /// <summary>
        /// '-Brak-' mag_Nazwa has no AS keyword. In T-SQL an identifier that directly follows an
        /// expression is still its column alias, so the column is named mag_Nazwa.
        /// </summary>
        public string cmdMagazyn()
        {
            // The column names mag_Id and mag_Nazwa are kept so code reading the warehouse list by
            // column name still finds them in the single placeholder row.
            return "Select 0 as mag_Id, '-Brak-' mag_Nazwa ";
        }
        #endregion

        #region forma_platnosci
        /// <summary>
        /// fp_Id is an int literal. nazwyCen and AllegroNazwyCen return text ids such as '1', so
        /// the id type depends on which list is used.
        /// </summary>
        public string forma_platnosci()
        {
            // Payment-form placeholder. fp_Id is 0 and fp_Nazwa holds the "not set" label.
            return "Select 0 as fp_Id, 'Brak ustawienia' as fp_Nazwa";

        }
        #endregion

        #region nazwaProduktu
        /// <summary>
        /// With a single row, a list bound to this result offers exactly one choice, labelled
        /// Nazwa.
        /// </summary>
        public string nazwaProduktu()
        {
            // Returns one selectable product-name source. wartosc carries the column name p_Nazwa
            // as text, and nazwa is its display label.
            return @"Select 'p_Nazwa' as wartosc , 'Nazwa' as nazwa ";
        }
        #endregion

        #region pracownicy
        /// <summary>
        /// The label column is Pracownik, with no uz_ prefix, unlike the id column uz_Id.
        /// </summary>
        public string pracownicy()
        {

            // Employee placeholder. uz_Id is 0, so a caller storing the chosen id stores 0.
            return "Select 0 as uz_Id, 'Brak ustawienia' as Pracownik";

        }
        #endregion

        #region nazwyCen
        /// <summary>
        /// AllegroNazwyCen returns this same ('1', 'Cena podstawowa') row plus a '0' row, so '1'
        /// means the base price in both lists.
        /// </summary>
        public string nazwyCen()
        {

            // Only one price name is offered. wartosc is the string '1', not a number.
            return "SELECT '1' as wartosc, 'Cena podstawowa' as nazwa";

        }
        #endregion

        #region sl_kategoria
        /// <summary>
        /// The id column is spelled kat_ID with capital ID. A case-sensitive lookup by column name
        /// must use that exact spelling.
        /// </summary>
        public string sl_kategoria()
        {

            // Category placeholder with kat_ID 0. The spaces around '- Brak -' are part of the
            // displayed text.
            return "Select 0 as kat_ID, ' - Brak - ' as kat_Nazwa ";

        }
        #endregion

        #region parametry
        public string parametry()
        {

            return String.Empty;

        }
        #endregion

        #region parowanieProduktow
        public string parowanieProduktow()
        {

            return String.Empty;
        }
        #endregion

        #region opisSkrocony
        public string opisSkrocony()
        {
            return String.Empty;
        }
        #endregion

        #region CheckCechaTw
        public string CheckCechaTw()
        {
            return String.Empty;
        }
        #endregion

        #region wersja
        public string wersja()
        {
            return String.Empty;
        }
        #endregion

        #region pokazProduktywKategorii
        public string pokazProduktywKategorii()
        {
            return String.Empty;
        }
        #endregion

        #region pokazProduktywKategorii2
        public string pokazProduktywKategorii2()
        {
            return String.Empty;
        }
        #endregion

        #region InneZdjecia
        public string InneZdjecia()
        {
            return String.Empty;
        }
        #endregion

        #region SzablonAukcje
        public string SzablonAukcje()
        {
            // string.Empty and String.Empty are the same field, because string is the C# alias of
            // System.String. The mixed spelling in this class makes no difference.
            return string.Empty;
        }
        #endregion

        #region Produkty
        public string Produkty()
        {
            return string.Empty;
        }
        #endregion

        #region AllegroGrupy
        public string AllegroGrupy()
        {
            // AllegroGrupy and AllegroGrupyTree both return empty text.
            return String.Empty;
        }
        #endregion

        #region AllegroGrupyTree
        public string AllegroGrupyTree()
        {
            return String.Empty;
        }
        #endregion

        #region wirtualneKomplety
        public string wirtualneKomplety()
        {
            // wirtualneKomplety and wirtualneSkladniki return empty text, as does wirtualne above.
            return string.Empty;
        }
        #endregion

        #region wirtualneSkladniki
        public string wirtualneSkladniki()
        {
            return string.Empty;
        }
        #endregion

        #region AllegroZaladujMape
        /// <summary>
        /// The pieces are joined with Environment.NewLine, so the SQL spans several lines, and each
        /// piece ends with a space or comma before the break. kat_Nazwa is unqualified because only
        /// kategorie has that column in this join. Example: a category whose kat_Nazwa is NULL
        /// gives Nazwa = NULL but GroupName = '' through ISNULL. Group is akm_Mapa converted to
        /// int, and Feature is an int 0, so both columns read as integers.
        /// </summary>
        public string AllegroZaladujMape()
        {
            // {0} stands for a database name and is filled by string.Format before execution, so
            // every table here is qualified as {0}.dbo.<table>. @p0 is the shop and @p1 the
            // marketplace category, and both must be bound as command parameters. The three joins
            // are inner joins, so a map row appears only when its category, template and price
            // list all exist. Path is always '' and Feature always 0.
            return "Select " + Environment.NewLine +
                            "akm_Kategoria as [Kategoria], " + Environment.NewLine +
                            "kat_Nazwa as [Nazwa], " + Environment.NewLine +
                            "'' as [Path], " + Environment.NewLine +
                            "CAST(akm_Mapa as int) as [Group], " + Environment.NewLine +
                            "Cast(0 as int) as [Feature], " + Environment.NewLine +
                            "[akm_Szablon] as [Szablon], " + Environment.NewLine +
                            "[akm_Cennik] as [Cennik], " + Environment.NewLine +
                            "[akm_KupTeraz] as [KupTeraz], " + Environment.NewLine +
                            "[akm_PoziomCenowy] as [PoziomCenowy], " + Environment.NewLine +
                            "ISNULL(kat_Nazwa, '') as [GroupName], " + Environment.NewLine +
                            "'-' as [FeatureName] " + Environment.NewLine +
                            "from  {0}.dbo.kategorie " + Environment.NewLine +
                            "JOIN {0}.dbo.allegro_categories_map on (kat_Id=akm_Mapa) " + Environment.NewLine +
                            "JOIN {0}.dbo.allegro_szablony on (akm_Szablon=sz_Id) " + Environment.NewLine +
                            "JOIN {0}.dbo.allegro_cenniki on (akm_Cennik=cen_Id) " + Environment.NewLine +
                            "Where akm_Sklep=@p0 and akm_Kategoria=@p1";
        }
        #endregion

        #region AllegroZaladujMape2
        public string AllegroZaladujMape2()
        {
            // Differs from AllegroZaladujMape: there is no category filter, so all mappings of
            // shop @p0 are returned. It adds Grupa, which is the raw akm_Mapa. Left joins keep map
            // rows whose template, price list or marketplace category is missing. Those rows still
            // need akm_Sklep=@p0, so kategorie rows with no map are still filtered out by the
            // WHERE clause. kategorie is aliased a and allegro_kategorie b because both have
            // kat_Id.
            return "Select " + Environment.NewLine +
                            "akm_Kategoria as [Kategoria], " + Environment.NewLine +
                            "a.kat_Nazwa as [Nazwa], " + Environment.NewLine +
                            "'' as [Path], " + Environment.NewLine +
                            "akm_Mapa as [Grupa], " + Environment.NewLine +
                            "CAST(akm_Mapa as int) as [Group], " + Environment.NewLine +
                            "Cast(0 as int) as [Feature], " + Environment.NewLine +
                            "[akm_Szablon] as [Szablon], " + Environment.NewLine +
                            "[akm_Cennik] as [Cennik], " + Environment.NewLine +
                            "[akm_KupTeraz] as [KupTeraz], " + Environment.NewLine +
                            "[akm_PoziomCenowy] as [PoziomCenowy], " + Environment.NewLine +
                            "ISNULL(a.kat_Nazwa, '') as [GroupName], " + Environment.NewLine +
                            "'-' as [FeatureName] " + Environment.NewLine +
                            "from {0}.dbo.kategorie a " + Environment.NewLine +
                            "LEFT JOIN {0}.dbo.allegro_categories_map on (a.kat_Id=akm_Mapa) " + Environment.NewLine +
                            "LEFT JOIN {0}.dbo.allegro_szablony on (akm_Szablon=sz_Id) " + Environment.NewLine +
                            "LEFT JOIN {0}.dbo.allegro_cenniki on (akm_Cennik=cen_Id) " + Environment.NewLine +
                            "LEFT JOIN {0}.dbo.allegro_kategorie b on (b.kat_Id=akm_Kategoria and b.kat_Sklep=@p0) " + Environment.NewLine +
                            "Where akm_Sklep=@p0";
        }
        #endregion

        #region AllegroParowanie
        public string AllegroParowanie()
        {
            return String.Empty;
        }
        #endregion

        #region AllegroKategorieProdukty
        /// <summary>
        /// The CASE yields 0 or 1 and Convert(bit, ...) turns it into a bit, as does Convert(bit,
        /// '1') for the text '1', so both columns read as booleans. Example: a product with no
        /// produkty_ceny row still gives one row, with Symbol NULL because pc_KodDostawcy comes
        /// from the left-joined table. ID is p_Id converted to int.
        /// </summary>
        public string AllegroKategorieProdukty()
        {
            // Lists every product of shop @sklep with its supplier code. Zaznacz is 1 when the
            // product is already assigned to category @kategoria in that shop, and 0 otherwise.
            // Example: a product with an allegro_produkty_kategorie row for (@sklep, p_Id,
            // @kategoria) gives Zaznacz = 1. Aukcja is always 1. The left join to produkty_ceny
            // can repeat a product once per price row. {0} is the database name inserted by
            // string.Format.
            return "select " + Environment.NewLine +
                "CAST(p_Id as int) as [ID], " + Environment.NewLine +
                "pc_KodDostawcy [Symbol], " + Environment.NewLine +
                "p_Nazwa [Nazwa], " + Environment.NewLine +
                "Convert(bit, (case when aprokat_Id is Null then 0 else 1 end)) [Zaznacz], " + Environment.NewLine +
                "Convert(bit, '1') [Aukcja] " + Environment.NewLine +
                "from {0}.dbo.produkty " + Environment.NewLine +
                "Left JOIN {0}.dbo.produkty_ceny on (pc_Produkt=p_Id) " + Environment.NewLine +
                "Left JOIN {0}.dbo.allegro_produkty_kategorie on (aprokat_Sklep=@sklep and aprokat_Produkt=p_Id and aprokat_Kategoria=@kategoria) " + Environment.NewLine +
                "Where p_Sklep=@sklep";
        }
        #endregion

        #region AllegroZamowieniaPobrane
        public string AllegroZamowieniaPobrane()
        {
            return String.Empty;
        }
        #endregion

        #region AllegroNazwyCen
        /// <summary>
        /// UNION drops duplicate rows. The two rows differ, so exactly two rows come back: ('0',
        /// 'Brak ustawienia') and ('1', 'Cena podstawowa').
        /// </summary>
        public string AllegroNazwyCen()
        {
            // Union of "not set" ('0') and the base price ('1'). Order by 1 sorts by wartosc as
            // text, so '0' comes first.
            return @"Select '0' as wartosc, 'Brak ustawienia' as nazwa Union Select '1' as wartosc, 'Cena podstawowa' as nazwa Order by 1";
        }
        #endregion

        #region NowePowiazane
        public string NowePowiazane()
        {
            // NowePowiazane, SymbolPowiazane, ShowPowiazane and InsertPowiazane all return empty
            // text, like the powiazany members above.
            return String.Empty;
        }
        #endregion

        #region SymbolPowiazane
        public string SymbolPowiazane()
        {
            return String.Empty;

        }
        #endregion

        #region ShowPowiazane
        public string ShowPowiazane()
        {
            return String.Empty;
        }
        #endregion

        #region InsertPowiazane
        public string InsertPowiazane()
        {
            return String.Empty;
        }
        #endregion

        #region KontrahentPola
        /// <summary>
        /// The leading space in the verbatim literal has no effect on the SQL. The columns are
        /// wartosc and nazwa.
        /// </summary>
        public string KontrahentPola()
        {
            // Placeholder with wartosc set to an empty string. A caller using wartosc as a field
            // name receives ''.
            return @" Select '' as wartosc , 'Brak' as nazwa ";
        }
        #endregion

        #region RepairCompanySKU
        public string RepairCompanySKU()
        {
            return String.Empty;
        }
        #endregion

        #region Oddzialy
        public string Oddzialy()
        {
            return String.Empty;
        }
        #endregion

        #region lista_grupy_cechy
        public string lista_grupy_cechy()
        {
            return String.Empty;
        }
        #endregion

        #region PriorytetEmail_1
        public string PriorytetEmail_1()
        {
            // The three PriorytetEmail members each return empty text.
            return String.Empty;
        }
        #endregion

        #region PriorytetEmail_2
        public string PriorytetEmail_2()
        {
            return String.Empty;
        }
        #endregion

        #region PriorytetEmail_3
        public string PriorytetEmail_3()
        {
            return String.Empty;
        }
        #endregion

        #region Sprzedano
        /// <summary>
        /// The brackets make Ilość a delimited identifier, so the column name keeps its accented
        /// letter as written.
        /// </summary>
        public string Sprzedano()
        {
            // One dummy row with Id 0, the symbol 'EMO_0' and quantity 0. Its column names match
            // what a real sales query would return.
            return "Select 0 as Id, 'EMO_0' as Symbol, 0 as [Ilość]";
        }
        #endregion

        #region CenaZakupu
        /// <summary>
        /// Both price columns are the literal 0, which T-SQL types as int, so Cena and CenaBrutto
        /// come back as integers rather than decimals.
        /// </summary>
        public string CenaZakupu()
        {
            // Purchase-price placeholder. Cena and CenaBrutto are both 0.
            return "Select 0 as Id, 'EMO_0' as Symbol, 0 as [Cena], 0 as [CenaBrutto]";
        }
        #endregion

        #region UsrednionaCenaZakupu
        /// <summary>
        /// Returns text identical to CenaZakupu, so both methods give the same single row.
        /// </summary>
        public string UsrednionaCenaZakupu()
        {
            // Same row shape as CenaZakupu, so callers can treat both alike.
            return "Select 0 as Id, 'EMO_0' as Symbol, 0 as [Cena], 0 as [CenaBrutto]";
        }
        #endregion

        #region SredniaArytmetycznaCenyZakupu
        /// <summary>
        /// Only the net-price column name differs from CenaZakupu. Code reading by name must ask
        /// for CenaNetto here and Cena there.
        /// </summary>
        public string SredniaArytmetycznaCenyZakupu()
        {
            // Column names differ from CenaZakupu: here the net price is called CenaNetto, not
            // Cena.
            return "Select 0 as Id, 'EMO_0' as Symbol, 0 as [CenaNetto], 0 as [CenaBrutto]";
        }
        #endregion

        #region stany_magazynowe_roznica
        public string stany_magazynowe_roznica()
        {
            return String.Empty;
        }
        #endregion

        #region parametryGabaryt
        public string parametryGabaryt()
        {
            return String.Empty;
        }
        #endregion

        #region parametryStock
        public string parametryStock()
        {
            // The last member, parametryStock, returns empty text like parametryGabaryt before it.
            return String.Empty;
        }
        #endregion
    }
}
