/*
 * Holds the marketplace connection and order settings and moves them to and from storage through
 * HelperBase. The constructor records a connection string, a section name built from the program
 * name and "Allegro", and a settings id. It then passes them, with the Maps list and the instance
 * itself, to HelperBase.Open. Online repeats that load with only the token and sandbox entries,
 * and Save passes the full Maps list to HelperBase.Save. The three readonly fields are set once in
 * the constructor and shared by all three calls, so one instance reads and writes a single
 * settings id in a single section.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace bralaVik.Rejestry.Helpers
{
    /// <summary>
    /// Marketplace connection and order settings. Only the properties listed in Maps are loaded or
    /// saved. Properties declared without a map entry keep their in-memory values only.
    /// </summary>
    public class Allegro
    {
        /// <summary>
        /// Connection string for Open and Save, taken from the constructor argument and copied into
        /// every Input built here. Because it is readonly, only the constructor can set it, and the
        /// null initializer is replaced there before the first Input is built.
        /// </summary>
        private readonly string ConnStr = null;
        /// <summary>
        /// Result of HelpersRejestry.GetRegistry for the program name and the fixed "Allegro"
        /// section. It is the Rejestry value of each Input, so the constructor, Online and Save all
        /// address the same section.
        /// </summary>
        private readonly string Rejestry = null;
        /// <summary>
        /// Settings id passed to Open and Save. The zero initializer is overwritten in the
        /// constructor before Open runs, and nothing else can change it. Working with another id
        /// therefore needs a new instance.
        /// </summary>
        private readonly int IdUstawienia = 0;

        /// <summary>
        /// Each entry links a property (Name) to its stored name (DBName). TypeValue selects the
        /// conversion, Koduj marks values stored encoded, and Hidden marks entries flagged as
        /// hidden. Renaming a property also changes its DBName, which would leave existing stored
        /// values unread.
        /// </summary>
        internal List<HelpersRejestry.MapRegistry> Maps = new List<HelpersRejestry.MapRegistry>()
        {
            new HelpersRejestry.MapRegistry(){Name=nameof(RESTAccessToken), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.RESTAccessToken), Koduj=true, WithOutTrim = false, TypeValue = "string"},
            new HelpersRejestry.MapRegistry(){Name=nameof(Szablon), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.Szablon), Koduj=false, WithOutTrim = false, TypeValue = "int"},
            new HelpersRejestry.MapRegistry(){Name=nameof(Miasto), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.Miasto), Koduj=false, WithOutTrim = false, TypeValue = "string"},
            new HelpersRejestry.MapRegistry(){Name=nameof(KodPocztowy), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.KodPocztowy), Koduj=false, WithOutTrim = false, TypeValue = "string"},
            new HelpersRejestry.MapRegistry(){Name=nameof(Ulica), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.Ulica), Koduj=false, WithOutTrim = false, TypeValue = "string"},
            new HelpersRejestry.MapRegistry(){Name=nameof(Name), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.Name), Koduj=false, WithOutTrim = false, TypeValue = "string"},
            new HelpersRejestry.MapRegistry(){Name=nameof(CompanyName), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.CompanyName), Koduj=false, WithOutTrim = false, TypeValue = "string"},
            new HelpersRejestry.MapRegistry(){Name=nameof(Email), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.Email), Koduj=false, WithOutTrim = false, TypeValue = "string"},
            new HelpersRejestry.MapRegistry(){Name=nameof(Telefon), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.Telefon), Koduj=false, WithOutTrim = false, TypeValue = "string"},
            new HelpersRejestry.MapRegistry(){Name=nameof(NrDomu), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.NrDomu), Koduj=false, WithOutTrim = false, TypeValue = "string"},
            new HelpersRejestry.MapRegistry(){Name=nameof(User), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.User), Koduj=false, WithOutTrim = false, TypeValue = "string"},
            new HelpersRejestry.MapRegistry(){Name=nameof(ReplacePN), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.ReplacePN), Koduj=false, WithOutTrim = false, TypeValue = "bool"},
            new HelpersRejestry.MapRegistry(){Name=nameof(AlwaysTemplate), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.AlwaysTemplate), Koduj=false, WithOutTrim = false, TypeValue = "bool"},
            new HelpersRejestry.MapRegistry(){Name=nameof(OnConnecting), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.OnConnecting), Koduj=false, WithOutTrim = false, TypeValue = "bool"},
            new HelpersRejestry.MapRegistry(){Name=nameof(CzyPromocje), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.CzyPromocje), Koduj=false, WithOutTrim = false, TypeValue = "bool"},
            new HelpersRejestry.MapRegistry(){Name=nameof(RemoveHTMLTags), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.RemoveHTMLTags), Koduj=false, WithOutTrim = false, TypeValue = "string"},
            new HelpersRejestry.MapRegistry(){Name=nameof(CzyAukcjeBezMapy), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.CzyAukcjeBezMapy), Koduj=false, WithOutTrim = false, TypeValue = "bool"},     
            new HelpersRejestry.MapRegistry(){Name=nameof(CzyZakonczyc), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.CzyZakonczyc), Koduj=false, WithOutTrim = false, TypeValue = "bool"},
            new HelpersRejestry.MapRegistry(){Name=nameof(ParujExternalID), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.ParujExternalID), Koduj=false, WithOutTrim = false, TypeValue = "bool"},
            new HelpersRejestry.MapRegistry(){Name=nameof(ProduktSuffix), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.ProduktSuffix), Koduj=false, WithOutTrim = false, TypeValue = "string" },
            new HelpersRejestry.MapRegistry(){Name=nameof(SymbolProduktu), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.SymbolProduktu), Koduj=false, WithOutTrim = false, TypeValue = "string" },
            new HelpersRejestry.MapRegistry(){Name=nameof(NazwaProduktu), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.NazwaProduktu), Koduj=false, WithOutTrim = false, TypeValue = "string" },
            new HelpersRejestry.MapRegistry(){Name=nameof(MiejsceWystawieniaZamowienia), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.MiejsceWystawieniaZamowienia), Koduj=false, WithOutTrim = false, TypeValue = "string"},
            new HelpersRejestry.MapRegistry(){Name=nameof(PrefixZamowienia), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.PrefixZamowienia), Koduj=false, WithOutTrim = false, TypeValue = "string"},
            new HelpersRejestry.MapRegistry(){Name=nameof(SuffixPrefix), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.SuffixPrefix), Koduj=false, WithOutTrim = false, TypeValue = "bool"},
            new HelpersRejestry.MapRegistry(){Name=nameof(CzyDodawacPrefiksZamowienia), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.CzyDodawacPrefiksZamowienia), Koduj=false, WithOutTrim = false, TypeValue = "bool"},
            new HelpersRejestry.MapRegistry(){Name=nameof(ReservationType), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.ReservationType), Koduj=false, WithOutTrim = false, TypeValue = "int"},
            new HelpersRejestry.MapRegistry(){Name=nameof(ZamowieniaZPrzed), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.ZamowieniaZPrzed), Koduj=false, WithOutTrim = false, TypeValue = "int"},
            new HelpersRejestry.MapRegistry(){Name=nameof(MagazynZamowienia), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.MagazynZamowienia), Koduj=false, WithOutTrim = false, TypeValue = "int"},
            new HelpersRejestry.MapRegistry(){Name=nameof(PackingDays), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.PackingDays), Koduj=false, WithOutTrim = false, TypeValue = "int"},
            new HelpersRejestry.MapRegistry(){Name=nameof(KategoriaZamowienia), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.KategoriaZamowienia), Koduj=false, WithOutTrim = false, TypeValue = "int"},
            new HelpersRejestry.MapRegistry(){Name=nameof(PoziomCenowyZamowienia), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.PoziomCenowyZamowienia), Koduj=false, WithOutTrim = false, TypeValue = "string"},
            new HelpersRejestry.MapRegistry(){Name=nameof(PracownikZamowienia), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.PracownikZamowienia), Koduj=false, WithOutTrim = false, TypeValue = "string"},
            new HelpersRejestry.MapRegistry(){Name=nameof(PracownikIdZamowienia), DBName =HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.PracownikIdZamowienia), Koduj=false, WithOutTrim = false, TypeValue = "int"},
            new HelpersRejestry.MapRegistry(){Name=nameof(DomyslnaPlatnoscZamowienia), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.DomyslnaPlatnoscZamowienia), Koduj=false, WithOutTrim = false, TypeValue = "int"},
            new HelpersRejestry.MapRegistry(){Name=nameof(CzasPobieraniaAukcji), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.CzasPobieraniaAukcji), Koduj=false, WithOutTrim = false, TypeValue = "string"},
            new HelpersRejestry.MapRegistry(){Name=nameof(PathMin), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.PathMin), Koduj=false, WithOutTrim = false, TypeValue = "string"},
            new HelpersRejestry.MapRegistry(){Name=nameof(RozmiarMin), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.RozmiarMin), Koduj=false, WithOutTrim = false, TypeValue = "int"},
            new HelpersRejestry.MapRegistry(){Name=nameof(HTTPPathMin), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.HTTPPathMin), Koduj=false, WithOutTrim = false, TypeValue = "string"},
            new HelpersRejestry.MapRegistry(){Name=nameof(AllegroZdjecia), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.AllegroZdjecia), Koduj=false, WithOutTrim = false, TypeValue = "bool"},
            new HelpersRejestry.MapRegistry(){Name=nameof(AllegroZdjeciaWybrane), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.AllegroZdjeciaWybrane), Koduj=false, WithOutTrim = false, TypeValue = "bool"},
            new HelpersRejestry.MapRegistry(){Name=nameof(BezGaleriaAllegro), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.BezGaleriaAllegro), Koduj=false, WithOutTrim = false, TypeValue = "bool"},
            new HelpersRejestry.MapRegistry(){Name=nameof(AllegroZdjeciaProstokat), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.AllegroZdjeciaProstokat), Koduj=false, WithOutTrim = false, TypeValue = "bool"},
            new HelpersRejestry.MapRegistry(){Name=nameof(ImgRamkiWlacz), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.ImgRamkiWlacz), Koduj=false, WithOutTrim = false, TypeValue = "bool"},
            new HelpersRejestry.MapRegistry(){Name=nameof(ImgRamkiLogoWlacz), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.ImgRamkiLogoWlacz), Koduj=false, WithOutTrim = false, TypeValue = "bool"},
            new HelpersRejestry.MapRegistry(){Name=nameof(ImgRamkiLogoTyp), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.ImgRamkiLogoTyp), Koduj=false, WithOutTrim = false, TypeValue = "bool"},
            new HelpersRejestry.MapRegistry(){Name=nameof(ImgRamkiHoryzont), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.ImgRamkiHoryzont), Koduj=false, WithOutTrim = false, TypeValue = "bool"},
            new HelpersRejestry.MapRegistry(){Name=nameof(ImgRamkiWertykal), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.ImgRamkiWertykal), Koduj=false, WithOutTrim = false, TypeValue = "bool"},
            new HelpersRejestry.MapRegistry(){Name=nameof(ImgRamkiBold), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.ImgRamkiBold), Koduj=false, WithOutTrim = false, TypeValue = "bool"},
            new HelpersRejestry.MapRegistry(){Name=nameof(ImgRamkiUnderline), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.ImgRamkiUnderline), Koduj=false, WithOutTrim = false, TypeValue = "bool"},
            new HelpersRejestry.MapRegistry(){Name=nameof(ImgRamkiLogoMainImg), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.ImgRamkiLogoMainImg), Koduj=false, WithOutTrim = false, TypeValue = "bool"},
            new HelpersRejestry.MapRegistry(){Name=nameof(ImgRamkiItalic), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.ImgRamkiItalic), Koduj=false, WithOutTrim = false, TypeValue = "bool"},
            new HelpersRejestry.MapRegistry(){Name=nameof(ImgRamkiLogoFile), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.ImgRamkiLogoFile), Koduj=false, WithOutTrim = false, TypeValue = "string"},
            new HelpersRejestry.MapRegistry(){Name=nameof(ImgRamkiLewaStrona), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.ImgRamkiLewaStrona), Koduj=false, WithOutTrim = false, TypeValue = "string"},
            new HelpersRejestry.MapRegistry(){Name=nameof(ImgRamkiPrawaStrona), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.ImgRamkiPrawaStrona), Koduj=false, WithOutTrim = false, TypeValue = "string"},
            new HelpersRejestry.MapRegistry(){Name=nameof(ImgRamkiCzcionka), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.ImgRamkiCzcionka), Koduj=false, WithOutTrim = false, TypeValue = "string"},
            new HelpersRejestry.MapRegistry(){Name=nameof(ImgRamkiKolorRamki), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.ImgRamkiKolorRamki), Koduj=false, WithOutTrim = false, TypeValue = "string"},
            new HelpersRejestry.MapRegistry(){Name=nameof(ImgRamkiKolorTekst), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.ImgRamkiKolorTekst), Koduj=false, WithOutTrim = false, TypeValue = "string"},
            new HelpersRejestry.MapRegistry(){Name=nameof(ImgRamkiLogoPrzezroczystosc), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.ImgRamkiLogoPrzezroczystosc), Koduj=false, WithOutTrim = false, TypeValue = "int"},
            new HelpersRejestry.MapRegistry(){Name=nameof(ImgRamkiCzcionkaWielkosc), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.ImgRamkiCzcionkaWielkosc), Koduj=false, WithOutTrim = false, TypeValue = "int"},
            new HelpersRejestry.MapRegistry(){Name=nameof(ImgRamkiLogoRozmiar), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.ImgRamkiLogoRozmiar), Koduj=false, WithOutTrim = false, TypeValue = "int"},
            new HelpersRejestry.MapRegistry(){Name=nameof(Program), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.Program), Koduj=false, WithOutTrim = false, TypeValue = "int"},
            new HelpersRejestry.MapRegistry(){Name=nameof(PobierzTelefonAdresDostawa), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.PobierzTelefonAdresDostawa), Koduj=false, WithOutTrim = false, TypeValue = "bool" },

            new HelpersRejestry.MapRegistry(){Name=nameof(RESTAccessToken), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.RESTAccessToken), Koduj=true, WithOutTrim = false, TypeValue = "string"},
            new HelpersRejestry.MapRegistry(){Name=nameof(RESTCode), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.RESTCode), Koduj=true, WithOutTrim = false, TypeValue = "string"},
            new HelpersRejestry.MapRegistry(){Name=nameof(RESTHash), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.RESTHash), Koduj=true, WithOutTrim = false, TypeValue = "string"},
            new HelpersRejestry.MapRegistry(){Name=nameof(RESTAccessTokenExpires), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.RESTAccessTokenExpires), Koduj=true, WithOutTrim = false, TypeValue = "DateTime"},
            new HelpersRejestry.MapRegistry(){Name=nameof(RESTRefreshToken), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.RESTRefreshToken), Koduj=true, WithOutTrim = false, TypeValue = "string"},
            new HelpersRejestry.MapRegistry(){Name=nameof(RESTRefreshTokenExpires), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.RESTRefreshTokenExpires), Koduj=true, WithOutTrim = false, TypeValue = "DateTime"},
            new HelpersRejestry.MapRegistry(){Name=nameof(RESTSandbox), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.RESTSandbox), Koduj=true, WithOutTrim = false, TypeValue = "bool"},
            new HelpersRejestry.MapRegistry(){Name=nameof(GUIDNumber), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.GUIDNumber), Koduj=true, WithOutTrim = false, TypeValue = "bool"},
            new HelpersRejestry.MapRegistry(){Name=nameof(GetExternalId), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.GetExternalId), Koduj=true, WithOutTrim = false, TypeValue = "bool"},
            new HelpersRejestry.MapRegistry(){Name=nameof(DownloadEnded), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.DownloadEnded), Koduj=true, WithOutTrim = false, TypeValue = "bool"},
            new HelpersRejestry.MapRegistry(){Name=nameof(PobierzEANPrzyZamowieniach), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.PobierzEANPrzyZamowieniach), Koduj=true, WithOutTrim = false, TypeValue = "bool"},


            new HelpersRejestry.MapRegistry(){Name=nameof(WojewodztwoREST), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.WojewodztwoREST), Koduj=false, WithOutTrim = false, TypeValue = "string", Hidden = true},
            new HelpersRejestry.MapRegistry(){Name=nameof(VATzSubiekt), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.VATzSubiekt), Koduj=false, WithOutTrim = false, TypeValue = "bool", Hidden = true},
            new HelpersRejestry.MapRegistry(){Name=nameof(JMzSubiekt), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.JMzSubiekt), Koduj=false, WithOutTrim = false, TypeValue = "bool", Hidden = true},
            new HelpersRejestry.MapRegistry(){Name=nameof(CzyUslugaJednorazowaJezeliNieMa), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.CzyUslugaJednorazowaJezeliNieMa), Koduj=false, WithOutTrim = false, TypeValue = "bool", Hidden = true},
            new HelpersRejestry.MapRegistry(){Name=nameof(KrajREST), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.KrajREST), Koduj=false, WithOutTrim = false, TypeValue = "string", Hidden = true},
            new HelpersRejestry.MapRegistry(){Name=nameof(User), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.User), Koduj=false, WithOutTrim = false, TypeValue = "string", Hidden = true},
            new HelpersRejestry.MapRegistry(){Name=nameof(Contact), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.Contact), Koduj=false, WithOutTrim = false, TypeValue = "string", Hidden = true},
            new HelpersRejestry.MapRegistry(){Name=nameof(Document), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.Document), Koduj=false, WithOutTrim = false, TypeValue = "string", Hidden = true},
            new HelpersRejestry.MapRegistry(){Name=nameof(ZamUpdate), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.ZamUpdate), Koduj=false, WithOutTrim = false, TypeValue = "bool", Hidden = true},
            new HelpersRejestry.MapRegistry(){Name=nameof(StatusPobrania), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.StatusPobrania), Koduj=false, WithOutTrim = false, TypeValue = "List", Hidden = true},
            new HelpersRejestry.MapRegistry(){Name=nameof(ShippingStatus), DBName = HelpersRejestry.NameOfMap<Allegro>.Property(a=>a.ShippingStatus), Koduj=false, WithOutTrim = false, TypeValue = "List", Hidden = true}
        };

        /// <summary>
        /// Reads the "Allegro" section for the given settings id.
        /// </summary>
        public Allegro(string connStr, string programName, int idUstawienia)
        {
            // Only programName varies between callers here; the second argument is the fixed
            // section name, so two instances with the same program name get the same Rejestry
            // value.
            Rejestry = HelpersRejestry.GetRegistry(programName, "Allegro");
            IdUstawienia = idUstawienia;
            ConnStr = connStr;
            // The Input is built from the fields at this point, which is why all three are
            // assigned first. Calling Open above them would pass a null connection string, a null
            // section and id 0. Open receives the whole Maps list and this instance, so every
            // mapped property is loaded in one call. Properties with no map entry keep their type
            // defaults after construction: false, 0 or null.
            Helpers.HelperBase.Open(new Helpers.HelperBase.Input()
            {
                ConnStr = ConnStr,
                IdUstawienia = IdUstawienia,
                Maps = Maps,
                Rejestry = Rejestry
            }, this);
        }

        /// <summary>
        /// Loads only the token and sandbox values. All other properties stay as they are, so this
        /// can refresh the connection state without reloading other settings.
        /// </summary>
        public void Online()
        {
            // These names must match the property names exactly, because the filter compares them
            // with MapRegistry.Name. A renamed token property would be silently left out.
            var variableOnline = new string[] { "RESTAccessToken", "RESTAccessTokenExpires", "RESTRefreshToken", "RESTRefreshTokenExpires", "RESTSandbox" };

            // This local list shadows the field, so Open receives only the filtered entries.
            var Maps = this.Maps.Where(a=> variableOnline.Contains(a.Name)).ToList();

            // Builds the same Input as the constructor, except that Maps is the filtered local
            // list. RESTCode and RESTHash are mapped and encoded but are not in variableOnline, so
            // this call does not re-read them, and Szablon and the other settings are not re-read
            // either. Because this instance is passed again, the five filtered properties are
            // reloaded on the same object.
            Helpers.HelperBase.Open(new Helpers.HelperBase.Input()
            {
                ConnStr = ConnStr,
                IdUstawienia = IdUstawienia,
                Maps = Maps,
                Rejestry = Rejestry
            }, this);
        }

        /// <summary>
        /// Writes every mapped property, including the encoded token values and the hidden entries.
        /// Unmapped properties are not written.
        /// </summary>
        public void Save()
        {
            // Uses the field this.Maps rather than a filtered list, so Save writes every mapped
            // property from its current in-memory value even after Online. For example, calling
            // Online, changing Miasto and then calling Save writes Miasto together with the
            // refreshed tokens and all other mapped values.
            Helpers.HelperBase.Save(new Helpers.HelperBase.Input()
            {
                ConnStr = ConnStr,
                IdUstawienia = IdUstawienia,
                Maps = Maps,
                Rejestry = Rejestry
            }, this);
        }

        /// <summary>
        /// Mapped with TypeValue "int" and not encoded. It holds 0 until Open assigns it.
        /// </summary>
        public int Szablon { get; set; }
        /// <summary>
        /// Miasto through NrDomu are mapped as plain "string" entries without encoding. A new
        /// instance holds null in each until Open assigns a value.
        /// </summary>
        public string Miasto { get; set; }
        public string KodPocztowy { get; set; }
        public string Ulica { get; set; }
        public string Name { get; set; }
        public string CompanyName { get; set; }
        public string Email { get; set; }
        public string Telefon { get; set; }
        public string NrDomu { get; set; }
        /// <summary>
        /// User appears in Maps both in the main block and in the hidden block, and both entries
        /// use TypeValue "string".
        /// </summary>
        public string User { get; set; }
        /// <summary>
        /// ReplacePN, AlwaysTemplate, OnConnecting and CzyPromocje are plain "bool" entries that
        /// are neither encoded nor hidden.
        /// </summary>
        public bool ReplacePN { get; set; }
        public bool AlwaysTemplate { get; set; }
        public bool OnConnecting { get; set; }
        public bool CzyPromocje { get; set; }
        /// <summary>
        /// CzyZakonczyc and CzyAukcjeBezMapy are declared here in the reverse of their order in
        /// Maps. The list is built from nameof and property expressions, so declaration order has
        /// no effect on it.
        /// </summary>
        public bool CzyZakonczyc { get; set; }
        public bool CzyAukcjeBezMapy { get; set; }
        /// <summary>
        /// Mapped as "bool" and not encoded; it is the last flag of this group in the main block of
        /// Maps.
        /// </summary>
        public bool ParujExternalID { get; set; }
        /// <summary>
        /// Although it is a plain flag, its map entry sits in the REST block with Koduj set, so it
        /// is stored encoded like the tokens.
        /// </summary>
        public bool DownloadEnded { get; set; }
        /// <summary>
        /// Its map entry has Hidden set, but it is still in Maps, so both Open and Save handle it.
        /// </summary>
        public bool CzyUslugaJednorazowaJezeliNieMa { get; set; }
        /// <summary>
        /// Stored and mapped as a string, not a bool, despite the flag-like name.
        /// </summary>
        public string RemoveHTMLTags { get; set; }
        /// <summary>
        /// ProduktSuffix, NazwaProduktu and SymbolProduktu are mapped as plain "string" entries. In
        /// Maps, SymbolProduktu comes before NazwaProduktu.
        /// </summary>
        public string ProduktSuffix { get; set; }
        public string NazwaProduktu { get; set; }
        public string SymbolProduktu { get; set; }
        /// <summary>
        /// MiejsceWystawieniaZamowienia and PrefixZamowienia are mapped as "string"; the two flags
        /// after them are mapped as "bool".
        /// </summary>
        public string MiejsceWystawieniaZamowienia { get; set; }
        public string PrefixZamowienia { get; set; }
        public bool SuffixPrefix { get; set; }
        public bool CzyDodawacPrefiksZamowienia { get; set; }
        /// <summary>
        /// ReservationType through KategoriaZamowienia are mapped as "int", so each reads as 0
        /// until Open assigns a value.
        /// </summary>
        public int ReservationType { get; set; }
        public int ZamowieniaZPrzed { get; set; }
        public int MagazynZamowienia { get; set; }
        public int PackingDays { get; set; }
        public int KategoriaZamowienia { get; set; }
        /// <summary>
        /// PoziomCenowyZamowienia and PracownikZamowienia are mapped as "string", unlike the int
        /// entries around them. PracownikIdZamowienia is mapped separately as "int".
        /// </summary>
        public string PoziomCenowyZamowienia { get; set; }
        public string PracownikZamowienia { get; set; }
        public int PracownikIdZamowienia { get; set; }
        /// <summary>
        /// Mapped as "int" and not encoded.
        /// </summary>
        public int DomyslnaPlatnoscZamowienia { get; set; }
        /// <summary>
        /// Mapped and held as a string, not as a time or number type.
        /// </summary>
        public string CzasPobieraniaAukcji { get; set; }
        /// <summary>
        /// PathMin and HTTPPathMin are mapped as "string", and RozmiarMin between them as "int".
        /// </summary>
        public string PathMin { get; set; }
        public int RozmiarMin { get; set; }
        public string HTTPPathMin { get; set; }
        /// <summary>
        /// AllegroZdjecia, AllegroZdjeciaWybrane, BezGaleriaAllegro and AllegroZdjeciaProstokat are
        /// plain "bool" entries.
        /// </summary>
        public bool AllegroZdjecia { get; set; }
        public bool AllegroZdjeciaWybrane { get; set; }
        public bool BezGaleriaAllegro { get; set; }
        public bool AllegroZdjeciaProstokat { get; set; }
        /// <summary>
        /// ImgRamkiWlacz through ImgRamkiItalic are all mapped as "bool". ImgRamkiLogoTyp is one of
        /// them despite its name.
        /// </summary>
        public bool ImgRamkiWlacz { get; set; }
        public bool ImgRamkiLogoWlacz { get; set; }
        public bool ImgRamkiLogoTyp { get; set; }
        public bool ImgRamkiHoryzont { get; set; }
        public bool ImgRamkiWertykal { get; set; }
        public bool ImgRamkiBold { get; set; }
        public bool ImgRamkiUnderline { get; set; }
        public bool ImgRamkiLogoMainImg { get; set; }
        public bool ImgRamkiItalic { get; set; }
        /// <summary>
        /// ImgRamkiLogoFile through ImgRamkiKolorTekst, including both colour values and the font,
        /// are mapped and held as strings.
        /// </summary>
        public string ImgRamkiLogoFile { get; set; }
        public string ImgRamkiLewaStrona { get; set; }
        public string ImgRamkiPrawaStrona { get; set; }
        public string ImgRamkiCzcionka { get; set; }
        public string ImgRamkiKolorRamki { get; set; }
        public string ImgRamkiKolorTekst { get; set; }
        /// <summary>
        /// ImgRamkiLogoPrzezroczystosc, ImgRamkiCzcionkaWielkosc and ImgRamkiLogoRozmiar are mapped
        /// as "int".
        /// </summary>
        public int ImgRamkiLogoPrzezroczystosc { get; set; }
        public int ImgRamkiCzcionkaWielkosc { get; set; }
        public int ImgRamkiLogoRozmiar { get; set; }
        /// <summary>
        /// Inside this class, nameof(Program) in Maps refers to this property, so its entry is
        /// named after it and mapped as "int".
        /// </summary>
        public int Program { get; set; }
        /// <summary>
        /// Mapped as "bool"; it is the last entry before the REST block of Maps.
        /// </summary>
        public bool PobierzTelefonAdresDostawa { get; set; }
        /// <summary>
        /// The REST token, code, hash, expiry and sandbox values are all mapped with Koduj set, so
        /// they are stored encoded.
        /// </summary>
        public string RESTAccessToken { get; set; }
        /// <summary>
        /// Not in the Online subset, so it is read only when an instance is constructed and written
        /// by Save.
        /// </summary>
        public string RESTCode { get; set; }
        /// <summary>
        /// Like RESTCode, this is loaded only by the constructor, because Online leaves it out.
        /// </summary>
        public string RESTHash { get; set; }
        /// <summary>
        /// Nullable, so a missing stored expiry can stay null and is not read as a date.
        /// </summary>
        public DateTime? RESTAccessTokenExpires { get; set; }
        /// <summary>
        /// One of the five names Online reloads, together with both expiry values, the access token
        /// and RESTSandbox.
        /// </summary>
        public string RESTRefreshToken { get; set; }
        /// <summary>
        /// Nullable and mapped with TypeValue "DateTime", like the access-token expiry; Online
        /// reloads both expiries together.
        /// </summary>
        public DateTime? RESTRefreshTokenExpires { get; set; }
        /// <summary>
        /// The only non-token value Online reloads, so a refresh picks up the sandbox flag together
        /// with the tokens.
        /// </summary>
        public bool RESTSandbox { get; set; }
        /// <summary>
        /// GUIDNumber, GetExternalId and PobierzEANPrzyZamowieniach are flags whose map entries
        /// have Koduj set, so they are stored encoded even though they are not tokens.
        /// </summary>
        public bool GUIDNumber { get; set; }
        public bool GetExternalId { get; set; }
        public bool PobierzEANPrzyZamowieniach { get; set; }
        /// <summary>
        /// WojewodztwoREST and KrajREST are hidden entries mapped as "string".
        /// </summary>
        public string WojewodztwoREST { get; set; }
        /// <summary>
        /// VATzSubiekt and JMzSubiekt are hidden "bool" entries; Save still writes them.
        /// </summary>
        public bool VATzSubiekt { get; set; }
        public bool JMzSubiekt { get; set; }
        public string KrajREST { get; set; }
        /// <summary>
        /// Contact and Document are hidden entries mapped as "string".
        /// </summary>
        public string Contact { get; set; }
        public string Document { get; set; }
        /// <summary>
        /// Hidden entry mapped as "bool".
        /// </summary>
        public bool ZamUpdate { get; set; }
        /// <summary>
        /// Mapped with TypeValue "List", which differs from the scalar conversions used elsewhere.
        /// </summary>
        public List<int> StatusPobrania { get; set; }
        /// <summary>
        /// Hidden and mapped as "List" like StatusPobrania. It has no initializer, so it is null
        /// until Open assigns it, and callers reading it before a load must allow for null.
        /// </summary>
        public List<int> ShippingStatus { get; set; }
        /// <summary>
        /// From here on, no property has an entry in Maps, so Open and Save never touch these
        /// values.
        /// </summary>
        public bool WithOutVATzSubiektGT { get; set; }
        /// <summary>
        /// DownloadDescription, DownloadImages and the flags after it are plain auto-properties;
        /// each new instance starts them at false.
        /// </summary>
        public bool DownloadDescription { get; set; }
        public bool DownloadImages { get; set; }
        public bool TomiLokalizacja { get; set; }
        public bool ImagesAllegroOnlyDescription { get; set; }
        /// <summary>
        /// DefaultKupTeraz and DefaultPoziomCenowy are unmapped strings and stay null unless a
        /// caller sets them.
        /// </summary>
        public string DefaultKupTeraz { get; set; }
        public string DefaultPoziomCenowy { get; set; }
        /// <summary>
        /// Declared as long, and not mapped, so it starts at 0 on each instance.
        /// </summary>
        public long DefaultDeliveryPrice { get; set; }
        /// <summary>
        /// A long here, while the mapped Szablon is an int. This property is unmapped, so setting
        /// it does not affect Szablon or storage.
        /// </summary>
        public long DefaultTemplate { get; set; }
        /// <summary>
        /// Unmapped int that starts at 0. DefaultCzasTrwania after it is an unmapped string.
        /// </summary>
        public int DefaultWysylkaWCiagu { get; set; }
        public string DefaultCzasTrwania { get; set; }
        public bool AddNewProduct { get; set; }
        /// <summary>
        /// StatusChange, like StatusChangeComplete and ChangeStatusAfterDocumentSent further down,
        /// is an unmapped string, so any value set here lasts only as long as this instance.
        /// </summary>
        public string StatusChange { get; set; }
        public bool ReturnCommission { get; set; }
        public bool PermissionForCategory { get; set; }
        public bool PermissionForMPNSearch { get; set; }
        public bool OnlyERPOrders { get; set; }
        /// <summary>
        /// DefaultPrinter, DefaultPrintFormat, DefaultPrintSize and PathToLabels are unmapped, so a
        /// newly constructed instance holds null or 0 in them.
        /// </summary>
        public string DefaultPrinter { get; set; }
        public int DefaultPrintFormat { get; set; }
        public string DefaultPrintSize { get; set; }
        public string PathToLabels { get; set; }
        public bool IsSets { get; set; }
        public string DefaultStan { get; set; }
        /// <summary>
        /// Unmapped int that starts at 0 on each instance.
        /// </summary>
        public int InvoiceDays { get; set; }
        public bool WithOutDeliveryPoint { get; set; }
        /// <summary>
        /// Unmapped string; Open and Save leave it as it is.
        /// </summary>
        public string ExcludeLogins { get; set; }
        public bool DownloadLastTransaction { get; set; }
        public string DefaultReclamation { get; set; }
        public string DefaultReturn { get; set; }
        public string DefaultWarranty { get; set; }
        /// <summary>
        /// FlagParcel, FlagSentDocument and FlagSentReceipt are unmapped ints that start at 0.
        /// </summary>
        public int FlagParcel { get; set; }
        public int FlagSentDocument { get; set; }
        public int FlagSentReceipt { get; set; }
        public string StatusChangeComplete { get; set; }
        public bool OnlyInvoice { get; set; }
        public string ChangeStatusAfterDocumentSent { get; set; }
        /// <summary>
        /// RaportSMTP and RaportSMTPProdukty are unmapped flags that start at false.
        /// </summary>
        public bool RaportSMTP { get; set; }
        public bool RaportSMTPProdukty { get; set; }
        /// <summary>
        /// Decimal price and margin settings are not mapped, so they are never stored through this
        /// class.
        /// </summary>
        public decimal CompareMaxMargin { get; set; }
        /// <summary>
        /// Unmapped decimal that starts at 0.
        /// </summary>
        public decimal CompareMinPrice { get; set; }
        /// <summary>
        /// MarginWithERP and ChangePriceWithERP are unmapped flags that start at false.
        /// </summary>
        public bool MarginWithERP { get; set; }
        public bool ChangePriceWithERP { get; set; }
        public decimal CompareMinMargin { get; set; }
        /// <summary>
        /// MarginFromField and MarginMaxFromField are unmapped strings that start at null.
        /// </summary>
        public string MarginFromField { get; set; }
        public bool AllowPriceIncrease { get; set; }
        public string MarginMaxFromField { get; set; }
        /// <summary>
        /// Unmapped flag that starts at false.
        /// </summary>
        public bool PriceWithProduct { get; set; }
        /// <summary>
        /// Last declared property. It is unmapped and starts at null.
        /// </summary>
        public string FieldEqualPrice { get; set; }
    }
}
