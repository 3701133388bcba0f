/*
 * Keeps one settings record of image options as typed properties and moves it to and from storage
 * through HelperBase. The constructor works out a registry location from the program name and this
 * class's name, then stores the connection string and settings id. It then calls HelperBase.Open
 * with that data, the Maps table and this object. Save sends the same input and the current object
 * to HelperBase.Save. Maps links every property's Name to a stored DBName and a TypeValue, so
 * property names and Maps entries have to match.
 */
using System.Collections.Generic;

namespace bralaVik.Rejestry.Helpers
{
    public class Obrazki
    {
        /// <summary>
        /// Set once in the constructor and placed in every Input built for Open and Save.
        /// </summary>
        private readonly string ConnStr;
        /// <summary>
        /// The location returned by HelperBase.GetRegistry for the program name and this class's
        /// name, resolved once per instance.
        /// </summary>
        private readonly string Rejestry;
        /// <summary>
        /// Chooses which settings record Open and Save act on; each instance stays tied to a single
        /// id.
        /// </summary>
        private readonly int IdUstawienia;
#pragma warning disable CS1591

        /// <summary>
        /// Every entry has Name equal to a property of this class, a DBName and a TypeValue that
        /// matches the property's C# type. Koduj and WithOutTrim are false throughout. Name and
        /// DBName are the same in every entry except TylkoProduktyzeZdjeciami, which is stored as
        /// "TylkoZdjecia". A new property needs a new entry here, or HelperBase gets no mapping for
        /// it.
        /// </summary>
        internal List<HelpersRejestry.MapRegistry> Maps = new List<HelpersRejestry.MapRegistry>()
        {new HelpersRejestry.MapRegistry(){Name = "RemoveAllPhotos" ,DBName= "RemoveAllPhotos" ,Koduj=false,WithOutTrim=false ,TypeValue="bool"}
,new HelpersRejestry.MapRegistry(){Name = "OnePictureOnlyAttributes" ,DBName= "OnePictureOnlyAttributes" ,Koduj=false,WithOutTrim=false ,TypeValue="bool"}
,new HelpersRejestry.MapRegistry(){Name = "OnePicture" ,DBName= "OnePicture" ,Koduj=false,WithOutTrim=false ,TypeValue="bool"}
,new HelpersRejestry.MapRegistry(){Name = "BezBazy" ,DBName= "BezBazy" ,Koduj=false,WithOutTrim=false ,TypeValue="bool"}
,new HelpersRejestry.MapRegistry(){Name = "Aktualizuj" ,DBName= "Aktualizuj" ,Koduj=false,WithOutTrim=false ,TypeValue="bool"}
,new HelpersRejestry.MapRegistry(){Name = "ZdjeciaMojaKonfiguracja" ,DBName= "ZdjeciaMojaKonfiguracja" ,Koduj=false,WithOutTrim=false ,TypeValue="bool"}
,new HelpersRejestry.MapRegistry(){Name = "TylkoProduktyzeZdjeciami" ,DBName= "TylkoZdjecia" ,Koduj=false,WithOutTrim=false ,TypeValue="bool"}
,new HelpersRejestry.MapRegistry(){Name = "AtrybutMain" ,DBName= "AtrybutMain" ,Koduj=false,WithOutTrim=false ,TypeValue="bool"}
,new HelpersRejestry.MapRegistry(){Name = "Delete" ,DBName= "Delete" ,Koduj=false,WithOutTrim=false ,TypeValue="bool"}
,new HelpersRejestry.MapRegistry(){Name = "ZbiezAtrybutyZdjecia" ,DBName= "ZbiezAtrybutyZdjecia" ,Koduj=false,WithOutTrim=false ,TypeValue="bool"}
,new HelpersRejestry.MapRegistry(){Name = "Avg" ,DBName= "Avg" ,Koduj=false,WithOutTrim=false ,TypeValue="int"}
,new HelpersRejestry.MapRegistry(){Name = "Min" ,DBName= "Min" ,Koduj=false,WithOutTrim=false ,TypeValue="int"}
,new HelpersRejestry.MapRegistry(){Name = "Max" ,DBName= "Max" ,Koduj=false,WithOutTrim=false ,TypeValue="int"}
,new HelpersRejestry.MapRegistry(){Name = "Inne" ,DBName= "Inne" ,Koduj=false,WithOutTrim=false ,TypeValue="bool"}
,new HelpersRejestry.MapRegistry(){Name = "InnePole" ,DBName= "InnePole" ,Koduj=false,WithOutTrim=false ,TypeValue="string"}
,new HelpersRejestry.MapRegistry(){Name = "InneSciezka" ,DBName= "InneSciezka" ,Koduj=false,WithOutTrim=false ,TypeValue="string"}
,new HelpersRejestry.MapRegistry(){Name = "VMmin" ,DBName= "VMmin" ,Koduj=false,WithOutTrim=false ,TypeValue="bool"}
,new HelpersRejestry.MapRegistry(){Name = "Przezroczysty" ,DBName= "Przezroczysty" ,Koduj=false,WithOutTrim=false ,TypeValue="bool"}
,new HelpersRejestry.MapRegistry(){Name = "Prostokat" ,DBName= "Prostokat" ,Koduj=false,WithOutTrim=false ,TypeValue="bool"}
,new HelpersRejestry.MapRegistry(){Name = "WybraneZdjecia" ,DBName= "WybraneZdjecia" ,Koduj=false,WithOutTrim=false ,TypeValue="bool"}
,new HelpersRejestry.MapRegistry(){Name = "TekstImg" ,DBName= "TekstImg" ,Koduj=false,WithOutTrim=false ,TypeValue="string"}
,new HelpersRejestry.MapRegistry(){Name = "TekstWyklucz" ,DBName= "TekstWyklucz" ,Koduj=false,WithOutTrim=false ,TypeValue="string"}
,new HelpersRejestry.MapRegistry(){Name = "LogoImg" ,DBName= "LogoImg" ,Koduj=false,WithOutTrim=false ,TypeValue="string"}
,new HelpersRejestry.MapRegistry(){Name = "Update" ,DBName= "Update" ,Koduj=false,WithOutTrim=false ,TypeValue="int"}
,new HelpersRejestry.MapRegistry(){Name = "PrzezroczystyWartosc" ,DBName= "PrzezroczystyWartosc" ,Koduj=false,WithOutTrim=false ,TypeValue="int"}
,new HelpersRejestry.MapRegistry(){Name = "RozmiarLogo" ,DBName= "RozmiarLogo" ,Koduj=false,WithOutTrim=false ,TypeValue="int"}
,new HelpersRejestry.MapRegistry(){Name = "RozmiarMax" ,DBName= "RozmiarMax" ,Koduj=false,WithOutTrim=false ,TypeValue="int"}
,new HelpersRejestry.MapRegistry(){Name = "RozmiarAvg" ,DBName= "RozmiarAvg" ,Koduj=false,WithOutTrim=false ,TypeValue="int"}
,new HelpersRejestry.MapRegistry(){Name = "RozmiarMin" ,DBName= "RozmiarMin" ,Koduj=false,WithOutTrim=false ,TypeValue="int"}
,new HelpersRejestry.MapRegistry(){Name = "SubiektSciezka" ,DBName= "SubiektSciezka" ,Koduj=false,WithOutTrim=false ,TypeValue="string"}
,new HelpersRejestry.MapRegistry(){Name = "SubiektRozmiar" ,DBName= "SubiektRozmiar" ,Koduj=false,WithOutTrim=false ,TypeValue="int"}
,new HelpersRejestry.MapRegistry(){Name = "SubiektAktualizuj" ,DBName= "SubiektAktualizuj" ,Koduj=false,WithOutTrim=false ,TypeValue="bool"}
,new HelpersRejestry.MapRegistry(){Name = "TekstSuffix" ,DBName= "TekstSuffix" ,Koduj=false,WithOutTrim=false ,TypeValue="string"}
,new HelpersRejestry.MapRegistry(){Name = "Rozszerzenie" ,DBName= "Rozszerzenie" ,Koduj=false,WithOutTrim=false ,TypeValue="string"}
,new HelpersRejestry.MapRegistry(){Name = "Typ" ,DBName= "Typ" ,Koduj=false,WithOutTrim=false ,TypeValue="string"}
,new HelpersRejestry.MapRegistry(){Name = "Path" ,DBName= "Path" ,Koduj=false,WithOutTrim=false ,TypeValue="string"}
,new HelpersRejestry.MapRegistry(){Name = "UsunZbedneZdjeciaFTP" ,DBName= "UsunZbedneZdjeciaFTP" ,Koduj=false,WithOutTrim=false ,TypeValue="bool"}
,new HelpersRejestry.MapRegistry(){Name = "NiePobierajZdjecZOpisuProduktu" ,DBName= "NiePobierajZdjecZOpisuProduktu" ,Koduj=false,WithOutTrim=false ,TypeValue="bool"}
,new HelpersRejestry.MapRegistry(){Name = "NieKasujZdjecZOpisuProduktu" ,DBName= "NieKasujZdjecZOpisuProduktu" ,Koduj=false,WithOutTrim=false ,TypeValue="bool"}
        };
        /// <summary>
        /// Creating an instance reads its stored values right away, so a new object comes back
        /// already loaded, not empty.
        /// </summary>
        public Obrazki(string connStr, string programName, int idUstawienia )
        {
            // The key comes from nameof(Obrazki), so renaming this class changes which registry
            // location is used.
            Rejestry = HelpersRejestry.GetRegistry(  programName, nameof(Obrazki));

            IdUstawienia = idUstawienia;
            ConnStr = connStr;
            // Runs last because the Input it builds reads ConnStr, IdUstawienia and Rejestry,
            // which the lines above have just set. Passing this gives HelperBase the object whose
            // properties Maps describes.
            HelperBase.Open(new HelperBase.Input() { ConnStr = ConnStr, IdUstawienia = IdUstawienia, Maps = Maps, Rejestry = Rejestry }, this);
        }

        /// <summary>
        /// Builds the same Input as the constructor, so values go to the same registry location and
        /// settings id they were loaded from. Nothing is written until Save is called.
        /// </summary>
        public void Save()
        {
            HelperBase.Save(new HelperBase.Input() { ConnStr = ConnStr, IdUstawienia = IdUstawienia, Maps = Maps, Rejestry = Rejestry }, this);
        }


                  /// <summary>
                  /// Each property name below matches a Name in Maps. Renaming a property without
                  /// changing its entry breaks that link.
                  /// </summary>
                  public bool BezBazy { get; set; }
public bool Aktualizuj { get; set; }
public bool ZdjeciaMojaKonfiguracja { get; set; }
/// <summary>
/// Its Maps entry uses the DBName "TylkoZdjecia", so the stored name differs from the property
/// name.
/// </summary>
public bool TylkoProduktyzeZdjeciami { get; set; }
public bool AtrybutMain { get; set; }
public bool Delete { get; set; }
public bool ZbiezAtrybutyZdjecia { get; set; }
/// <summary>
/// Avg, Min and Max are typed "int" in Maps, the same as their properties.
/// </summary>
public int Avg { get; set; }
public int Min { get; set; }
public int Max { get; set; }
public bool Inne { get; set; }
public string InnePole { get; set; }
public string InneSciezka { get; set; }
public bool VMmin { get; set; }
public bool Przezroczysty { get; set; }
public bool Prostokat { get; set; }
public bool WybraneZdjecia { get; set; }
public string TekstImg { get; set; }
public string TekstWyklucz { get; set; }
public string LogoImg { get; set; }
/// <summary>
/// Update is an int in both the property and its Maps entry, even though its name could suggest a
/// flag.
/// </summary>
public int Update { get; set; }
public int PrzezroczystyWartosc { get; set; }
public int RozmiarLogo { get; set; }
public int RozmiarMax { get; set; }
public int RozmiarAvg { get; set; }
public int RozmiarMin { get; set; }
public string SubiektSciezka { get; set; }
public int SubiektRozmiar { get; set; }
public bool SubiektAktualizuj { get; set; }
public string TekstSuffix { get; set; }
public string Rozszerzenie { get; set; }
public string Typ { get; set; }
/// <summary>
/// Path is also a Maps Name, typed "string".
/// </summary>
public string Path { get; set; }
public bool UsunZbedneZdjeciaFTP { get; set; }
public bool NiePobierajZdjecZOpisuProduktu { get; set; }
public bool NieKasujZdjecZOpisuProduktu { get; set; }
/// <summary>
/// OnePicture, OnePictureOnlyAttributes and RemoveAllPhotos come first in Maps but last here; the
/// order of properties and entries does not have to match.
/// </summary>
public bool OnePicture { get; set; }
public bool OnePictureOnlyAttributes { get; set; }
public bool RemoveAllPhotos { get; set; }
/// <summary>
/// Static, so every instance shares one list. It is not in Maps and does not pass through Open or
/// Save. The entries pair the names JPG, PNG and WebP with Ids 0, 1 and 2.
/// </summary>
public static List<Format> ImagesType = new List<Format>()
{
    new Format(){ Name="JPG", Id = 0 },
    new Format(){ Name="PNG", Id = 1 },
    new Format(){ Name="WebP", Id = 2 }
};
/// <summary>
/// A nested name and Id pair used only for the ImagesType entries.
/// </summary>
public class Format
{
    public string Name { get; set; }
    public int Id { get; set; }
}
#pragma warning restore CS1591
    }
}
