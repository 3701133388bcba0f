/*
 * A tools implementation whose Wykonaj does no work and always reports success. ErrMsg is left
 * untouched, and the other properties are only held.
 */
using lormeVan.Set.Narzedzia;
using lormeVan.Set.Zamowienia;
using System.Net.Http;
using System.Net.Http.Headers;

namespace lormeVan.Set.Narzedzia
{
    class WFMAG : iNarzedzia
    {
        public object UrlAPI { get; set; }
        public string ErrMsg  { get; set; }
        public string ConnStr { get; set; }
        public bool CzyTrigery { get; set; }
        public string AppEmo { get; set; }

        public bool Wykonaj(Dane d)
        {
            return true;
        }
    }
}
