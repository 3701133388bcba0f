/*
 * Declares the customer writer: address and search enums, behaviour switches set as bool
 * properties, and lookups and updates by customer id over an object connection and transaction.
 * Lookups return ids or result objects, and changes return bool.
 */
using bralaVik.Helpers;

namespace lormeVan.Set.Kontrahent
{
    public enum TypAdresu
    {
        glowny = 1,
        dostawy = 11,
        korepondencyjny = 2,
        jednorazowy = 0,
        /// <summary>
        /// General and Delivery are aliases equal to 1 and 11. The numbers match emo.SharedCode
        /// Customer TypAdresu, so casting through int between the two maps each member to its
        /// same-named counterpart.
        /// </summary>
        General = glowny,
        Delivery = dostawy
    }

    public enum SearchType
    {
        Brak = 0,
        czyNIPEmail = 1,
        czyNIPName = 2,
        czyTelefon = 3,
        /// <summary>
        /// Symbol equals Brak, which is 0, so default(SearchType) is both; likewise NIPchkMail is 1
        /// and TelefonWsubiekt is 3.
        /// </summary>
        Symbol = Brak,
        NIPchkMail = czyNIPEmail,
        TelefonWsubiekt = czyTelefon
    }
    public interface iKontrahent
    {
        bool IsAdded { get; set; }
        bool IsDeliveryAddress { get; set; }
        bool IsMainAddress { get; set; }

        bool ErrorLogCmd { get; set; }

        EventLogHelper evLog { get; set; }

        bool AktualizujTelefonZawszeJakoPodstawowy { get; set; }
        bool ReplaceCompanyName { get; set; }
        bool AlwaysAddNewDeliveryAddress { get; set; }
        bool WysylajPowiadomieniaKSEFEmail { get; set; }

        bool IsCompany { get; set; }
        int CountryId { get; set; }
        int EventID { get; set; }
        string ErrMsg { get; set; }
        object UrlAPI { get; set; }
        object Conn { get; set; }
        object Trans { get; set; }
        KontrahentSKU GetKontrahent(CustomerInput input);
        /// <summary>
        /// The overloads differ by parameter: a CustomerInput returns a KontrahentSKU, while a
        /// symbol returns an int. FirmaId defaults to 0 at the call site.
        /// </summary>
        int GetKontrahent(string symbol, int FirmaId = 0);
        int GetJednorazowy(string symbol, Dane dane, Adres adres, int FirmaId = 0);

        Adresy GetAdres(int kontrahent, TypAdresu typ, OpcjaSzukaj opcja = null);

        bool DodajAdres(int kontrahent, Adres adr, TypAdresu typ);

        bool ZmienAdres(int kontrahent, Adres adr, TypAdresu typ);

        bool Dodaj(Dane d, Adres adr, Adres dostawa);

        bool DodajPracownika(Pracownik p);

        bool DodajTelefon(Telefon f);

        bool ZmienKontrahenta(int kontrahent, Dane d);

        bool ZmienTelefon(Telefon t);

        int GetIdGrupy(string NazwaGrupy);

        bool ZmienPoleDodatkowe(string pole, string wartosc, int kontrahent);

        MailTelefon GetMailTelefon(int kontrahent, int adresHistoria);

    }
}
