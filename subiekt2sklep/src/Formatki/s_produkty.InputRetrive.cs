/*
 * Declares data-holder types nested inside the s_produkty form: the partial inputRetrive settings
 * object and small classes for set components, per-warehouse stock, category links, images and
 * column layout. Each property reads and writes one private field as is, with no validation,
 * conversion or side effect, so any value (zero, negative, null or empty) is kept unchanged. Only
 * the inputRetrive constructor does work: it creates two empty lists before any caller can use
 * them. The other constructors take no arguments and leave every member at its default (0, false
 * or null).
 */
namespace subiekt2sklep.Formatki
{
    using System.Collections.Generic;

    public partial class s_produkty : Telerik.WinControls.UI.RadForm
    {
        public partial class inputRetrive
        {
            /// <summary>
            /// Identyfikator programu na stronie
            /// </summary>
            public int IdProgramu { get => _idProgramu; set => _idProgramu = value; }
            /// <summary>
            /// Odnośnik do ustawień programu
            /// </summary>
            public int IdUstawienia { get => _idUstawienia; set => _idUstawienia = value; }
            /// <summary>
            /// Wybór domyślnej kategorii
            /// </summary>
            public int KategoriaDomyslna { get => _kategoriaDomyslna; set => _kategoriaDomyslna = value; }
            /// <summary>
            /// Śledzimy typ webserwisu
            /// </summary>
            public string typWebserwisu { get => _typWebserwisu; set => _typWebserwisu = value; }
            /// <summary>
            /// stan bez rezerwacji
            /// </summary>
            public bool stanBezRezerwacji { get => _stanBezRezerwacji; set => _stanBezRezerwacji = value; }
            /// <summary>
            /// Ukryj produkty niedostepne
            /// </summary>
            public bool ukryjNiedostepne { get => _ukryjNiedostepne; set => _ukryjNiedostepne = value; }
            /// <summary>
            /// Czy domyślna wartość Widoczny jest zaznaczona
            /// </summary>
            public bool CzyDomyslnaWartoscWidocznosc { get => _czyDomyslnaWartoscWidocznosc; set => _czyDomyslnaWartoscWidocznosc = value; }
            /// <summary>
            /// Domyślna wartość Widoczny
            /// </summary>
            public bool DomyslnaWartoscWidocznosc { get => _domyslnaWartoscWidocznosc; set => _domyslnaWartoscWidocznosc = value; }
            /// <summary>
            /// Carries no summary. Like its neighbours, it stores and returns its underscore field
            /// directly, so the flag is false until a caller sets it.
            /// </summary>
            public bool aktEksportBrutto { get => _aktEksportBrutto; set => _aktEksportBrutto = value; }
            /// <summary>
            /// kategoria off
            /// </summary>
            public bool kategoriaOff { get => _kategoriaOff; set => _kategoriaOff = value; }
            /// <summary>
            /// Pass-through flag with no summary. Setting it changes nothing else in the object. In
            /// particular, kategoriaOff is left as it was.
            /// </summary>
            public bool NowaKategoria { get => _nowaKategoria; set => _nowaKategoria = value; }
            /// <summary>
            /// grupy off
            /// </summary>
            public bool grupyOff { get => _grupyOff; set => _grupyOff = value; }
            /// <summary>
            /// Synchronizacja bez zdjec
            /// </summary>
            public bool bezZdjec { get => _bezZdjec; set => _bezZdjec = value; }
            /// <summary>
            /// Synchronizacja bez zdjec z opisu produktu
            /// </summary>
            public bool bezZdjecZOpisuProduktu { get => _bezZdjecZOpisuProduktu; set => _bezZdjecZOpisuProduktu = value; }
            /// <summary>
            /// Synchronizacja bez usuwania zdjec z opisu produktu
            /// </summary>
            public bool bezUsuwaniaZdjecZOpisuProduktu { get => _bezUsuwaniaZdjecZOpisuProduktu; set => _bezUsuwaniaZdjecZOpisuProduktu = value; }
            /// <summary>
            /// Synchronizuj tylko wybrane zdjecia
            /// </summary>
            public bool imgWybraneZdjecia { get => _imgWybraneZdjecia; set => _imgWybraneZdjecia = value; }
            /// <summary>
            /// Synchronizuj wybrane zdjecia z atrybutem 1
            /// </summary>
            public bool imgZdjeciaAtrybut { get => _imgZdjeciaAtrybut; set => _imgZdjeciaAtrybut = value; }
            /// <summary>
            /// Czy uzyc logo w przezroczystosci
            /// </summary>
            public bool przezroczystosc { get => _przezroczystosc; set => _przezroczystosc = value; }
            /// <summary>
            /// Wartosc przezroczystosci
            /// </summary>
            public int przezroczystoscWartosc { get => _przezroczystoscWartosc; set => _przezroczystoscWartosc = value; }
            /// <summary>
            /// Plain int with no range check. Zero and negative values are stored as given, so any
            /// code that sizes the logo from it must guard its own range.
            /// </summary>
            public int imgRozmiarLoga { get => _imgRozmiarLoga; set => _imgRozmiarLoga = value; }
            /// <summary>
            /// Ścieżka do loga
            /// </summary>
            public string imgImage { get => _imgImage; set => _imgImage = value; }
            /// <summary>
            /// Tekst
            /// </summary>
            public string tekstImage { get => _tekstImage; set => _tekstImage = value; }
            /// <summary>
            /// Source
            /// </summary>
            public string Source { get => _source; set => _source = value; }
            /// <summary>
            /// Symbol do przekazania do wysyłania
            /// </summary>
            public string aktSymbolProduktu { get => _aktSymbolProduktu; set => _aktSymbolProduktu = value; }
            /// <summary>
            /// Magazyny, na podstawie ktorych wyswietlany będzie na stronie
            /// </summary>
            public string jakieMagazyny { get => _jakieMagazyny; set => _jakieMagazyny = value; }
            /// <summary>
            /// SEOERP
            /// </summary>
            public bool SEOERP { get => _seoERP; set => _seoERP = value; }
            /// <summary>
            /// Pass-through flag. Nothing links it to imgZdjeciaAtrybut or imgWybraneZdjecia, so it
            /// can be true while those are false.
            /// </summary>
            public bool imgZdjeciaAtrybutTylkoJednoZdjecie { get => _imgZdjeciaAtrybutTylkoJednoZdjecie; set => _imgZdjeciaAtrybutTylkoJednoZdjecie = value; }
            /// <summary>
            /// Auto-property: unlike the others, it has no named underscore field behind it, so it
            /// can only be read or set through the property. It starts as false.
            /// </summary>
            public bool dzieleniePomiedzyPoleZdjecia { get; set; }

            /// <summary>
            /// Fills only the two list fields. Every other field keeps its type default, so string
            /// settings such as imgImage or jakieMagazyny are null, not empty, until assigned.
            /// </summary>
            public inputRetrive()
            {
                // The list is created here so callers can add to it at once without a null check.
                _lSprzedano = new List<Sprzedano>();
                // A second, separate instance. Adding to one list never changes the other.
                _lSprzedano60days = new List<Sprzedano>();
            }
        }

        /// <summary>
        /// Holds one component row: a product symbol, a decimal count and an id. The decimal type
        /// keeps fractional counts such as 0.5 exact.
        /// </summary>
        public class MakeSet
        {
            private string twSymbol;
            private decimal kplLiczba;
            public string tw_Symbol { get => twSymbol; set => twSymbol = value; }
            public decimal kpl_Liczba { get => kplLiczba; set => kplLiczba = value; }
            /// <summary>
            /// Auto-property that defaults to 0 until set.
            /// </summary>
            public int kpl_IdProduktKpl { get; set; }

            /// <summary>
            /// Explicit parameterless constructor, so instances can be built with object
            /// initializers. tw_Symbol stays null until assigned.
            /// </summary>
            public MakeSet()
            {
            }
        }

        /// <summary>
        /// Stock figures for one warehouse id. Nothing ties st_StanRez to st_Stan, so the value
        /// stored under st_StanRez may exceed st_Stan, and nothing limits how many instances have
        /// mag_Glowny set.
        /// </summary>
        public class MagazynCechy
        {
            private decimal stStan;
            private decimal stStanRez;
            private int stMagId;
            private bool magGlowny;
            public decimal st_Stan { get => stStan; set => stStan = value; }
            public decimal st_StanRez { get => stStanRez; set => stStanRez = value; }
            public int st_MagId { get => stMagId; set => stMagId = value; }
            public bool mag_Glowny { get => magGlowny; set => magGlowny = value; }

            public MagazynCechy()
            {
            }
        }

        /// <summary>
        /// Links an item id to a category id and name. cht_Nadkat is an extra int with no rule
        /// tying it to the other ids.
        /// </summary>
        public class KategorieERP
        {
            private int chtId;
            private int chtIdTowar;
            private string ctwNazwa;
            private int ctwId;
            public int cht_Id { get => chtId; set => chtId = value; }
            public int cht_IdTowar { get => chtIdTowar; set => chtIdTowar = value; }
            public string ctw_Nazwa { get => ctwNazwa; set => ctwNazwa = value; }
            public int ctw_Id { get => ctwId; set => ctwId = value; }
            /// <summary>
            /// Auto-property that defaults to 0.
            /// </summary>
            public int cht_Nadkat { get; set; }

            public KategorieERP()
            {
            }
        }

        /// <summary>
        /// Category record whose kat_SklepId is a long, so it can hold ids beyond the int range
        /// used by kc_Cecha.
        /// </summary>
        public class KategorieERPNowa
        {
            private string kcSK;
            private long katSklepId;
            private string kcNazwa;
            private int kcCecha;
            public string kc_SK { get => kcSK; set => kcSK = value; }
            public long kat_SklepId { get => katSklepId; set => katSklepId = value; }
            public string kc_Nazwa { get => kcNazwa; set => kcNazwa = value; }
            public int kc_Cecha { get => kcCecha; set => kcCecha = value; }
            /// <summary>
            /// Computed on every read with no field of its own, so it always matches the current
            /// kc_Nazwa. For example, setting kc_Nazwa to "A" makes kc_K return "A", and a null
            /// name gives null.
            /// </summary>
            public string kc_K => kc_Nazwa;

            public KategorieERPNowa()
            {
            }
        }

        /// <summary>
        /// Pairs int ids with a long km_Kategoria and an int km_Cecha. All four start at 0.
        /// </summary>
        public class Kategorie2
        {
            private int grtId;
            private int twId;
            private long kmKategoria;
            private int kmCecha;
            public int grt_Id { get => grtId; set => grtId = value; }
            public int tw_Id { get => twId; set => twId = value; }
            public long km_Kategoria { get => kmKategoria; set => kmKategoria = value; }
            public int km_Cecha { get => kmCecha; set => kmCecha = value; }

            public Kategorie2()
            {
            }
        }

        /// <summary>
        /// Has the same km_Kategoria and km_Cecha pair as Kategorie2 but is keyed by cht_IdTowar.
        /// The two classes share no base type, so converting between them means copying each field.
        /// </summary>
        public class Kategorie2Cechy
        {
            private int chtIdTowar;
            private long kmKategoria;
            private int kmCecha;
            public int cht_IdTowar { get => chtIdTowar; set => chtIdTowar = value; }
            public long km_Kategoria { get => kmKategoria; set => kmKategoria = value; }
            public int km_Cecha { get => kmCecha; set => kmCecha = value; }

            public Kategorie2Cechy()
            {
            }
        }

        /// <summary>
        /// One image: an id, a main-image flag, a name and the raw bytes. Nothing stops several
        /// instances from being marked zd_Glowne.
        /// </summary>
        public class Zdjecia
        {
            private int zdId;
            private bool zdGlowne;
            private string nazwaZdjecia;
            private byte[] zdZdjecie;
            public int zd_Id { get => zdId; set => zdId = value; }
            public bool zd_Glowne { get => zdGlowne; set => zdGlowne = value; }
            public string NazwaZdjecia { get => nazwaZdjecia; set => nazwaZdjecia = value; }
            /// <summary>
            /// The setter stores the array reference itself. Later changes the caller makes to that
            /// same array therefore show through zd_Zdjecie, and a null array is kept as null.
            /// </summary>
            public byte[] zd_Zdjecie { get => zdZdjecie; set => zdZdjecie = value; }

            public Zdjecia()
            {
            }
        }

        /// <summary>
        /// Describes one column: its position, its name, the field it shows and whether it is
        /// visible. Nothing checks that DisplayIndex values are unique or contiguous across a set
        /// of these objects.
        /// </summary>
        public class SortAndVisible
        {
            private int displayIndex;
            private string name;
            private string fieldName;
            private bool visible;
            public int DisplayIndex { get => displayIndex; set => displayIndex = value; }
            public string Name { get => name; set => name = value; }
            public string FieldName { get => fieldName; set => fieldName = value; }
            public bool Visible { get => visible; set => visible = value; }

            /// <summary>
            /// Leaves DisplayIndex at 0 and Visible at false, so a column built without setting
            /// them is hidden and sorts first.
            /// </summary>
            public SortAndVisible()
            {
            }
        }
    }
}
