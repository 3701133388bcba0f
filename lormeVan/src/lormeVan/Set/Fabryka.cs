/*
 * Maps an integer program code to a concrete implementation of one lormeVan.Set service interface,
 * with one static method and one switch per interface. Callers pass the same code to each method
 * they need, so one code picks a matching family of objects: in most methods codes 1, 2, 3 and 7
 * select the SubiektGT (or Subiekt), Nexo, WFMAG and WebAPI classes. Each call builds a new
 * instance and keeps no state. The methods differ in which codes they accept and in their
 * fallback. Some return a default class for unknown codes, others return null, so callers must
 * check the result where no default branch exists.
 */
using lormeVan.Set.Connection;
using lormeVan.Set.Faktury;
using lormeVan.Set.Kategoria;
using lormeVan.Set.Kontrahent;
using lormeVan.Set.Label;
using lormeVan.Set.Magazyny;
using lormeVan.Set.Parametry;
using lormeVan.Set.PZ;
using lormeVan.Set.Atrybut;
using lormeVan.Set.Gradacja;
using lormeVan.Set.Produkty;
using lormeVan.Set.Zamowienia;
using lormeVan.Set.Zamowienia.Zestaw;
using lormeVan.Set.Narzedzia;

namespace lormeVan.Set
{
    /// <summary>Wzorzec Fabryki – służy do tworzenia klasy "programowej" do obsługi danego programu</summary>
    public class Fabryka
    {
        /// <summary>Fabryka obiektów tworząca instancję klasy obługującej dany program do wydruków etykiet</summary>
        /// <param name="program">Obługiwany program: <br />1 – Subiekt GT<br />3 – WF-MAG<br />2 – Nexo</param>
        public static ILabel GetLabel(int program)
        {
            // Only codes 1, 2 and 3 have their own class. Any other code, including 7, reaches the
            // default branch and gets Label.Nexo, so this method never returns null.
            ILabel l = null;
            switch (program)
            {
                case 1://Subiekt GT 
                    l = new Label.Subiekt();
                    break;
                case 3://WF-MAG
                    l = new Label.WFMAG();
                    break;
                case 2://Nexo
                    l = new Label.Nexo();
                    break;
                default:
                    l = new Label.Nexo();
                    break;
            }
            return l;
        }

        /// <summary>Fabryka obiektów tworząca instancję klasy obługującej dany program do wyszukiwania zestawu komputerowego</summary>
        /// <param name="program">Obługiwany program: <br />1 – Subiekt GT<br />3 – WF-MAG<br />2 – Nexo</param>
        public static iZestaw GetZestaw(int program)
        {
            // Code 0 is the only path to Zamowienia.Zestaw.Sklep, and no other method here maps
            // code 0. Unlisted codes such as 5 or 6 fall back to Zamowienia.Zestaw.Subiekt, so the
            // result is never null.
            iZestaw zestaw = null;
            switch (program)
            {
                case 1://Subiekt GT
                    zestaw = new Zamowienia.Zestaw.Subiekt();
                    break;
                case 3://WF-MAG
                    zestaw = new Zamowienia.Zestaw.WFMAG();
                    break;
                case 2:
                    zestaw = new Zamowienia.Zestaw.NEXO();
                    break;
                case 0:
                    zestaw = new Zamowienia.Zestaw.Sklep();
                    break;
                case 7:
                    zestaw = new Zamowienia.Zestaw.WebAPI();
                    break;
                default:
                    zestaw = new Zamowienia.Zestaw.Subiekt();
                    break;
            }
            return zestaw;
        }

        /// <summary>Fabryka obiektów tworząca instancję klasy obługującej dany program – wyszukuję zestaw na magazynie</summary>
        /// <param name="program">Obługiwany program: <br />1 – Subiekt GT<br />3 – WF-MAG<br />2 – Nexo</param>
        public static IMagazyn GetMagazyn(int program)
        {
            // Codes other than 1, 2, 3 and 7, for example 0 or 6, fall back to Magazyny.SubiektGT;
            // the result is never null.
            IMagazyn l = null;
            switch (program)
            {
                case 2:
                    l = new Magazyny.Nexo();
                    break;
                case 3:
                    l = new Magazyny.WFMAG();
                    break;
                case 1:
                    l = new Magazyny.SubiektGT();
                    break;
                case 7:
                    l = new Magazyny.WebAPI();
                    break;
                default:
                    l = new Magazyny.SubiektGT();
                    break;
            }
            return l;
        }

        /// <summary>
        /// Covers the widest range of codes, 1 through 7, each with its own connection class. There
        /// is no default branch, so 0, a negative code or anything above 7 leaves conn null and the
        /// caller receives null.
        /// </summary>
        public static iConnection GetConn(int program)
        {
            iConnection conn = null;
            switch (program)
            {
                case 6://Navision
                    conn = new Connection.Navireo();
                    break;
                case 2://NEXO
                    conn = new Connection.Nexo();
                    break;
                case 3://WF-MAG
                    conn = new Connection.WFMAG();
                    break;
                case 1://SubiektGT
                    conn = new Connection.SubiektGT();
                    break;
                case 5://Sfera
                    conn = new Connection.SferaGT();
                    break;
                case 7://Web API
                    conn = new Connection.WebAPI();
                    break;
                case 4://A2C
                    conn = new Connection.A2C();
                    break;
            }
            return conn;
        }

        /// <summary>
        /// Codes 1 and 5 share Faktury.SubiektGT, so both yield the same invoice handler. Code 4
        /// has no case here even though GetConn accepts it. With no default branch, codes 0, 4 and
        /// anything outside 1–7 return null.
        /// </summary>
        public static IFaktura GetInvoice(int program)
        {
            IFaktura invoice = null;
            switch (program)
            {
                case 6://Navision
                    invoice = new Faktury.Navireo();
                    break;
                case 2://Nexo
                    invoice = new Faktury.Nexo();
                    break;
                case 1://Sfera "GT"
                case 5:
                    invoice = new Faktury.SubiektGT();
                    break;
                case 3://WFMAG
                    invoice = new Faktury.WFMAG();
                    break;
                case 7://WebAPI
                    invoice = new Faktury.WebAPI();
                    break;
            }
            return invoice;
        }

        /// <summary>Fabryka obiektów tworząca instancję klasy obługującej dany program – obsługa zamówień</summary>
        /// <param name="program">Obługiwany program: <br />1 – Subiekt GT<br />3 – WF-MAG<br />2 – Nexo</param>
        public static IZamowienia GetZamowienia(int program)
        {
            // Code 6 resolves to Zamowienia.Navireo here. Codes 4, 5 and any other unlisted value
            // fall back to Zamowienia.SubiektGT rather than null.
            IZamowienia z = null;
            switch (program)
            {
                case 2://NEXO
                    z = new Zamowienia.Nexo();
                    break;
                case 1://Subiekt GT
                    z = new Zamowienia.SubiektGT();
                    break;
                case 3://WF-MAG
                    z = new Zamowienia.WFMAG();
                    break;
                case 6://Navision
                    z = new Zamowienia.Navireo();
                    break;
                case 7://WebAPI
                    z = new Zamowienia.WebAPI();
                    break;
                default:
                    z = new Zamowienia.SubiektGT();
                    break;
            }
            return z;
        }

        /// <summary>Fabryka obiektów tworząca instancję klasy obługującej dany program – dokumenty PZ</summary>
        /// <param name="program">Obługiwany program: <br />1 – Subiekt GT<br />3 – WF-MAG<br />2 – Nexo</param>
        public static IPZ GetPZ(int program)
        {
            // Unlike GetZamowienia, code 6 has no case here, so it gets PZ.Subiekt through the
            // default branch like every other unlisted code.
            IPZ z = null;
            switch (program)
            {
                case 2://NEXO
                    z = new PZ.Nexo();
                    break;
                case 1://Subiekt GT
                    z = new PZ.Subiekt();
                    break;
                case 3://WF-MAG
                    z = new PZ.WFMAG();
                    break;
                case 7://WebAPI
                    z = new PZ.WebAPI();
                    break;
                default:
                    z = new PZ.Subiekt();
                    break;
            }
            return z;
        }

        /// <summary>Fabryka obiektów tworząca instancję klasy obługującej dany program – obsługa kontrahentów</summary>
        /// <param name="program">Obługiwany program: <br />1 – Subiekt GT<br />3 – WF-MAG<br />2 – Nexo</param>
        public static iKontrahent GetKlient(int program)
        {
            // Codes other than 1, 2, 3 and 7 fall back to Kontrahent.SubiektGT, so null is never
            // returned.
            iKontrahent k = null;
            switch (program)
            {
                case 2://NEXO
                    k = new Kontrahent.Nexo();
                    break;
                case 3://WFMAG
                    k = new Kontrahent.WFMAG();
                    break;
                case 1://Subiekt GT
                    k = new Kontrahent.SubiektGT();
                    break;
                case 7://WebAPI
                    k = new Kontrahent.WebAPI();
                    break;
                default:
                    k = new Kontrahent.SubiektGT();
                    break;
            }
            return k;
        }

        /// <summary>
        /// Same mapping and SubiektGT fallback as GetKlient, selecting the category handlers
        /// instead.
        /// </summary>
        public static iKategoria GetKategoria(int program)
        {
            iKategoria k = null;
            switch (program)
            {
                case 2:
                    k = new Kategoria.Nexo();
                    break;
                case 1:
                    k = new Kategoria.SubiektGT();
                    break;
                case 3:
                    k = new Kategoria.WFMAG();
                    break;
                case 7:
                    k = new Kategoria.WebAPI();
                    break;
                default:
                    k = new Kategoria.SubiektGT();
                    break;
            }
            return k;
        }

        /// <summary>
        /// Same mapping and SubiektGT fallback as GetKategoria, selecting the product handlers.
        /// </summary>
        public static iProdukty GetProdukt(int program)
        {
            iProdukty k = null;
            switch (program)
            {
                case 2:
                    k = new Produkty.Nexo();
                    break;
                case 1:
                    k = new Produkty.SubiektGT();
                    break;
                case 3:
                    k = new Produkty.WFMAG();
                    break;
                case 7:
                    k = new Produkty.WebAPI();
                    break;
                default:
                    k = new Produkty.SubiektGT();
                    break;
            }
            return k;
        }

        /// <summary>
        /// Code 3 has no case here. A caller passing 3 gets Parametry.SubiektGT through the default
        /// branch, as does every code other than 1, 2 and 7.
        /// </summary>
        public static iParametry GetParametr(int program)
        {
            iParametry k = null;
            switch (program)
            {
                case 1:
                    k = new Parametry.SubiektGT();
                    break;
                case 2:
                    k = new Parametry.Nexo();
                    break;
                case 7:
                    k = new Parametry.WebAPI();
                    break;
                default:
                    k = new Parametry.SubiektGT();
                    break;
            }
            return k;
        }

        /// <summary>
        /// Only code 1 produces an instance. Every other code, including 2, 3 and 7, returns null,
        /// so the result must be checked before use.
        /// </summary>
        public static iAtrybut GetAtrybut(int program)
        {
            iAtrybut k = null;
            switch (program)
            {
                case 1:
                    k = new Atrybut.SubiektGT();
                    break;
            }
            return k;
        }

        /// <summary>
        /// As in GetAtrybut, only code 1 yields Gradacja.SubiektGT and every other code returns
        /// null.
        /// </summary>
        public static iGradacja GetGradacja(int program)
        {
            iGradacja k = null;
            switch (program)
            {
                case 1:
                    k = new Gradacja.SubiektGT();
                    break;
   
            }
            return k;
        }
        /// <summary>
        /// Codes 1, 2, 3 and 7 get their own class and any other code falls back to
        /// Narzedzia.SubiektGT, so the result is never null.
        /// </summary>
        public static iNarzedzia GetNarzedzia(int program)
        {
            iNarzedzia k = null;
            switch (program)
            {
                case 2:
                    k = new Narzedzia.Nexo();
                    break;
                case 3:
                    k = new Narzedzia.WFMAG();
                    break;
                case 1:
                    k = new Narzedzia.SubiektGT();
                    break;
                case 7:
                    k = new Narzedzia.WebAPI();
                    break;
                default:
                    k = new Narzedzia.SubiektGT();
                    break;

            }
            return k;
        }
    }
}
