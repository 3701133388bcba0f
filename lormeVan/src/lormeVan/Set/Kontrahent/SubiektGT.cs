/*
 * Finds, creates and updates customer records with their addresses, phones, contact people and
 * document e-mail flags in kh__Kontrahent, adr__Ewid, adr_Email and related tables. Every query
 * runs on the one SQL connection and transaction held in Conn and Trans. Lookups go by symbol,
 * NIP, phone or e-mail through the subiekt_api.sys helpers. Each insert takes its new key from
 * Identity first, fills a subiekt_api.kontr object and then calls its Dodaj or Zmien. Conn and
 * Trans must be set before any call, and ErrMsg holds the last failure text, which most public
 * methods clear when they start.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using bralaVik.Helpers;
using bralaVik.model.GT;
using static lormeVan.Set.Zamowienia.Opcje;
using InsERT;
using InsERT.Moria.Sfera;
using static subiekt_api.sys;
using Adres = lormeVan.Set.Kontrahent.Adres;

namespace lormeVan.Set.Kontrahent
{
  /// <summary>
  /// Implements iKontrahent directly on the database tables. Saving a main address here also
  /// creates empty correspondence and delivery address rows for the customer when those rows are
  /// missing.
  /// </summary>
  public class SubiektGT : iKontrahent
  {
    /// <summary>
    /// Keeps only letters and digits and upper-cases them, so "pl 12-34" becomes "PL1234". Null or
    /// whitespace input gives an empty string.
    /// </summary>
    private static string NormalizeVat(string s)
      => string.IsNullOrWhiteSpace(s) ? string.Empty : new string(s.Where(char.IsLetterOrDigit).Select(char.ToUpperInvariant).ToArray());

    public object UrlAPI { get; set; }
    public bool IsAdded { get; set; }
    public bool ErrorLogCmd { get; set; }
    public EventLogHelper evLog { get; set; }
    public bool ReplaceCompanyName { get; set; }
    public bool AktualizujTelefonZawszeJakoPodstawowy { get; set; }
    public bool AlwaysAddNewDeliveryAddress { get; set; }
    public bool WysylajPowiadomieniaKSEFEmail { get; set; }
    public bool IsDeliveryAddress { get; set; } = true;
    public bool IsMainAddress { get; set; } = true;
    public int EventID { get; set; }

    public bool IsCompany { get; set; }

    /// <summary>
    /// Set by DodajAdres to the country id it resolved. It is left unchanged when the country text
    /// matches no country.
    /// </summary>
    public int CountryId { get; set; }

    /// <summary>
    /// Returns the id found for symbol, or 0 when dane.Symbol is the all-asterisk symbol. It then
    /// tries to insert dane as a new customer with no addresses. Only when both that insert and the
    /// address insert succeed does it return the new dane.Id instead. Because GetTypAdresu has no
    /// case for jednorazowy, the address is stored with type 1 and goes through the main-address
    /// branch of DodajAdres.
    /// </summary>
    public int GetJednorazowy(string symbol, Dane dane, Adres adres, int FirmaId = 0)
    {
      var jedno = dane.Symbol == "********************" ? 0 : znajdzKontrahentaSymbol(symbol, (SqlConnection)Conn, (SqlTransaction)Trans);
      if (Dodaj(dane, null, null))
      {
        if (DodajAdres(dane.Id, adres, TypAdresu.jednorazowy))
          jedno = dane.Id;
      }
      return jedno;
    }

    /// <summary>
    /// Picks one lookup path. A non-empty Symbol wins, then Nip, and only when both are empty does
    /// it try phone and then e-mail. The result has Id 0 and an empty Symbol when nothing matches,
    /// and Symbol is read back only for an Id above 0.
    /// </summary>
    public KontrahentSKU GetKontrahent(CustomerInput input)
    {
      var dane = new KontrahentSKU { Id = 0, Symbol = string.Empty };
      if (!string.IsNullOrEmpty(input.Symbol))
      {
        dane.Id = znajdzKontrahentaSymbol(input.Symbol, (SqlConnection)Conn, (SqlTransaction)Trans);
        if (dane.Id > 0)
          dane.Symbol = GetSymbolKontrahenta(dane.Id, (SqlConnection)Conn, (SqlTransaction)Trans);
      }
      else if (!string.IsNullOrEmpty(input.Nip))
      {
        // The count uses the NIP stripped only of hyphens and spaces. The fallback lookup below
        // uses NormalizeVat instead, which also removes other punctuation and upper-cases letters.
        var count = znajdzKontrahentaCount(input.Nip.Replace("-", string.Empty).Replace(" ", string.Empty).Trim(), (SqlConnection)Conn, (SqlTransaction)Trans);
        // NIP plus e-mail is only used when more than one customer shares the NIP. A single match,
        // or an empty Mail, falls through to the plain NIP search.
        if (input.Szukaj == SearchType.czyNIPEmail && !string.IsNullOrEmpty(input.Mail) && count > 1)
        {
          dane.Id = znajdzKontrahentaNIPEmail(input.Nip.Replace("-", string.Empty).Replace(" ", string.Empty).Trim(), input.Mail, (SqlConnection)Conn, (SqlTransaction)Trans);
          if (dane.Id > 0)
            dane.Symbol = GetSymbolKontrahenta(dane.Id, (SqlConnection)Conn, (SqlTransaction)Trans);
        }
        // NIP plus name tells apart several customers sharing the NIP, as NIP plus e-mail does.
        else if (input.Szukaj == SearchType.czyNIPName && !string.IsNullOrEmpty(input.Nazwa) && count > 1)
        {
          dane.Id = znajdzKontrahentaNIPNazwa(input.Nip.Replace("-", string.Empty).Replace(" ", string.Empty).Trim(), input.Nazwa, (SqlConnection)Conn, (SqlTransaction)Trans);
          if (dane.Id > 0)
            dane.Symbol = GetSymbolKontrahenta(dane.Id, (SqlConnection)Conn, (SqlTransaction)Trans);
        }
        else
        {
          string nipNorm = NormalizeVat(input.Nip);
          dane.Id = znajdzKontrahenta(nipNorm, (SqlConnection)Conn, (SqlTransaction)Trans);
          if (dane.Id > 0)
            dane.Symbol = GetSymbolKontrahenta(dane.Id, (SqlConnection)Conn, (SqlTransaction)Trans);
        }
      }
      else
      {
        // Phone search runs only when the phone is allowed and present, and only if the e-mail is
        // excluded by MailHelper or the search mode asks for phone. Otherwise the e-mail lookup
        // below is the only path.
        if (!input.WithOutPhone && !string.IsNullOrEmpty(input.Telefon))
        {
          if (MailHelper.IsExcluded(input.Mail) || input.Szukaj == SearchType.czyTelefon)
          {
            dane.Id = znajdzKontrahentaTelefon(NormalizePhone(input.Telefon), (SqlConnection)Conn, (SqlTransaction)Trans);
          }
        }
        if (dane.Id < 1)
        {
          if (!string.IsNullOrEmpty(input.Mail))
          {
            dane.Id = znajdzKontrahentaEmailOsoba(input.Mail, (SqlConnection)Conn, (SqlTransaction)Trans);
          }
        }
        if (dane.Id > 0)
          dane.Symbol = GetSymbolKontrahenta(dane.Id, (SqlConnection)Conn, (SqlTransaction)Trans);
      }
      return dane;
    }

    /// <summary>
    /// For glowny it reads address type 1, and for dostawy type 11, copying the full address fields
    /// with the country code taken from Panstwo. Any other type returns an Adresy with Id and
    /// MiejsceDostawyId 0 and the other fields left at their defaults.
    /// </summary>
    public Adresy GetAdres(int kontrahent, TypAdresu typ, OpcjaSzukaj opcja = null)
    {
      var adres = new Adresy();
      adres.Id = 0;
      adres.MiejsceDostawyId = 0;
      if (typ == TypAdresu.glowny)
      {
        adres.Id = znajdzAdres(kontrahent, 1, (SqlConnection)Conn, (SqlTransaction)Trans);
        adres.Kraj = znajdzAdresKraj(kontrahent, 1, (SqlConnection)Conn, (SqlTransaction)Trans);

        var adrTmp = subiekt_api.sys.znajdzCalyAdres(kontrahent, 1, (SqlConnection)Conn, (SqlTransaction)Trans);
        adres.NrDomu = adrTmp.NrDomu;
        adres.NIP = adrTmp.NIP;
        adres.Ulica = adrTmp.Ulica;
        adres.Miejscowosc = adrTmp.Miejscowosc;
        adres.NrLokalu = adrTmp.NrLokalu;
        adres.NrDomu = adrTmp.NrDomu;
        adres.KodPocztowy = adrTmp.KodPocztowy;
        adres.Nazwa = adrTmp.Nazwa;
        adres.NazwaPelna = adrTmp.NazwaPelna;
        adres.Telefon = adrTmp.Telefon;
        adres.KrajISO = adrTmp.Panstwo;
      }
      else if (typ == TypAdresu.dostawy)
      {
        // The delivery address id comes from znajdzAdres2, while the main address uses
        // znajdzAdres.
        adres.Id = znajdzAdres2(kontrahent, 11, (SqlConnection)Conn, (SqlTransaction)Trans);
        adres.Kraj = znajdzAdresKraj(kontrahent, 11, (SqlConnection)Conn, (SqlTransaction)Trans);

        var adrTmp = subiekt_api.sys.znajdzCalyAdres(kontrahent, 11, (SqlConnection)Conn, (SqlTransaction)Trans);
        adres.NrDomu = adrTmp.NrDomu;
        adres.NIP = adrTmp.NIP;
        adres.Ulica = adrTmp.Ulica;
        adres.Miejscowosc = adrTmp.Miejscowosc;
        adres.NrLokalu = adrTmp.NrLokalu;
        adres.NrDomu = adrTmp.NrDomu;
        adres.KodPocztowy = adrTmp.KodPocztowy;
        adres.Nazwa = adrTmp.Nazwa;
        adres.NazwaPelna = adrTmp.NazwaPelna;
        adres.Telefon = adrTmp.Telefon;
        adres.KrajISO = adrTmp.Panstwo;
      }
      return adres;
    }

    /// <summary>
    /// Conn and Trans are typed object but are cast to SqlConnection and SqlTransaction on every
    /// use, so they must hold those types.
    /// </summary>
    public object Conn { get; set; }
    public object Trans { get; set; }
    public string ErrMsg { get; set; }

    /// <summary>
    /// In one SQL batch it reads the auto-symbol flag, the next free number and the symbol length
    /// from kh_Parametr row 1. When the flag is set, the same batch also advances the stored
    /// counter. For example, 42 and length 6 give "000042". It returns empty when auto numbering is
    /// off, when either number is 0 or less, or on any exception, and in the exception case it puts
    /// the message in ErrMsg.
    /// </summary>
    private string GetAutoSubiekt()
    {
      var result = string.Empty;
      try
      {
        using (SqlCommand db = new SqlCommand("Select @auto = khp_SymbolAuto, @kolejny = khp_KolejnyWolny, @dlugosc = khp_DlugoscAuto"
                                                     + "   from kh_Parametr Where khp_Id=1; "
                                                     + "if (@auto = '1') Update kh_Parametr set khp_KolejnyWolny = @kolejny + 1 Where khp_Id = 1;", (SqlConnection)Conn))
        {
          db.Transaction = (SqlTransaction)Trans;
          db.CommandType = System.Data.CommandType.Text;
          db.Parameters.Add("@auto", System.Data.SqlDbType.Bit).Value = false;
          db.Parameters["@auto"].Direction = ParameterDirection.InputOutput;
          db.Parameters.Add("@kolejny", System.Data.SqlDbType.Int).Value = 0;
          db.Parameters["@kolejny"].Direction = ParameterDirection.InputOutput;
          db.Parameters.Add("@dlugosc", System.Data.SqlDbType.Int).Value = 0;
          db.Parameters["@dlugosc"].Direction = ParameterDirection.InputOutput;
          db.ExecuteNonQuery();
          var back = false;
          // The flag comes back through an output parameter. Its string form is parsed, and a
          // failed parse leaves it false.
          bool.TryParse(db.Parameters["@auto"].Value.ToString(), out back);
          if (back)
          {
            int licz = 0;
            int dl = 0;
            int.TryParse(db.Parameters["@kolejny"].Value.ToString(), out licz);
            int.TryParse(db.Parameters["@dlugosc"].Value.ToString(), out dl);
            if (dl > 0 && licz > 0)
            {
              result = licz.ToString().PadLeft(dl, '0');
            }
          }
        }
      }
      catch (Exception ex)
      {
        ErrMsg = "GetAutoSubiekt. Opis : " + ex.Message;
        result = string.Empty;
      }
      return result;
    }
    /// <summary>
    /// Builds a new customer from d and inserts it. On success it sets d.Id and IsAdded. It returns
    /// false with ErrMsg set when the chosen symbol already exists or when the insert fails. The
    /// adr and dostawa arguments are not read here.
    /// </summary>
    public bool Dodaj(Dane d, Adres adr, Adres dostawa)
    {
      var back = true;
      ErrMsg = string.Empty;
      var kontr = new subiekt_api.kontr.Kontrahent();
      kontr.Conn = (SqlConnection)Conn;
      kontr.Trans = (SqlTransaction)Trans;
      // The key is reserved from Identity before the insert and is copied into d.Id only after
      // kontr.Dodaj succeeds.
      kontr.Kh_Id = Identity("kh__Kontrahent", (SqlConnection)Conn, (SqlTransaction)Trans);
      kontr.Kh_EMail = d.Mail;
      kontr.Kh_PESEL = d.PESEL;
      kontr.Kh_REGON = d.REGON;
      if (d.SymbolAutoSubiekt)
      {
        // An auto symbol replaces d.Symbol only when GetAutoSubiekt returns text. Otherwise the
        // symbol the caller gave is kept.
        var sA = GetAutoSubiekt();
        if (!string.IsNullOrEmpty(sA))
        {
          d.Symbol = sA;
        }
      }
      // The all-asterisk symbol marks the record as Kh_Jednorazowy and bypasses the retail-flag
      // rules below.
      if (d.Symbol == "********************")
      {
        kontr.Kh_OdbDet = false;
        kontr.Kh_Jednorazowy = true;
      }
      else
      {
        // The retail flag follows the first rule that matches, in this order: OnlyCompany clears
        // it; an empty NIP clears it when NieZaznaczajJakoDetalJesliNIPPusty is on; nowyDetal sets
        // it; an empty NIP with pustyNipDetal sets it. Failing all of these, the flag is the
        // opposite of CzyFirma.
        if (d.Ustawienia.OnlyCompany)
        {
          kontr.Kh_OdbDet = false;
        }
        else if (d.Ustawienia.NieZaznaczajJakoDetalJesliNIPPusty && d.NIP == string.Empty)
        {           
          kontr.Kh_OdbDet = false;
        }
        else if (d.Ustawienia.nowyDetal)
        {
          kontr.Kh_OdbDet = true;
        }
        else if (d.Ustawienia.pustyNipDetal && d.NIP == string.Empty)
        {
          kontr.Kh_OdbDet = true;
        }
        else
          kontr.Kh_OdbDet = !d.CzyFirma;
      }

      if (d.Ustawienia.Pracownik > 0 && d.Ustawienia.PracownikName != string.Empty)
      {
        kontr.Kh_Kontakt = d.Ustawienia.PracownikName;
      }
      if (!d.CzyFirma && !d.Ustawienia.OnlyCompany)
      {
        if (d.Symbol != "********************")
        {
          kontr.Kh_Osoba = true;
        }
        kontr.Kh_Imie = d.Imie;
        kontr.Kh_Nazwisko = d.Nazwisko;
      }
      if (d.Ustawienia.czyNIPEU)
      {
        kontr.Kh_PodVATZarejestrowanyWUE = true;
      }
      else
      {
        kontr.Kh_PodVATZarejestrowanyWUE = false;
      }
      kontr.Kh_Cena = d.CennikKontrahenta;
      if (d.DostawcaOdbiorca || d.Symbol == "********************")
      {
        kontr.Kh_Rodzaj = 0;
      }
      else
      {
        kontr.Kh_Rodzaj = 2;
      }
      // The symbol is d.Symbol in every case except a company without auto symbol and without a
      // symbol prefix, which uses d.NIP instead.
      kontr.Kh_Symbol = d.SymbolAutoSubiekt ? d.Symbol : d.CzyFirma ? !string.IsNullOrWhiteSpace(d.PrefiksSymboluKontrahenta) ? d.Symbol : d.NIP : d.Symbol;
      // The duplicate check skips the all-asterisk symbol and "Jednorazowy", so those two can be
      // inserted more than once. A clash sets EventID to 30.
      if (subiekt_api.sys.znajdzKontrahentaSymbol(kontr.Kh_Symbol, (SqlConnection)Conn, (SqlTransaction)Trans) > 0 && kontr.Kh_Symbol != "********************" && kontr.Kh_Symbol != "Jednorazowy")
      {
        back = false;
        EventID = 30;
        ErrMsg =
          $"Błąd w metodzie dodającej kontrahenta. Kontrahent z takim symbolem *{kontr.Kh_Symbol}* już istnieje i nie można go dodać.";
      }
      else
      {
        if (d.CzyAdresDostawy)
        {
          kontr.Kh_AdresDostawy = true;
        }
        if (d.Ustawienia.FormaPlatnosci == 0)
        {
          kontr.Kh_IdFormaP = 0;
        }
        else
        {
          // The payment form is kept only if it appears in d.Platnosci with fp_Typ 0. If several
          // entries match, the last one decides. Anything else stores 0.
          var typ = 0;
          var ok = false;
          if (d.Platnosci != null)
            foreach (var i in d.Platnosci.Where(a => a.fp_Id == d.Ustawienia.FormaPlatnosci))
            {
              ok = true;
              typ = i.fp_Typ;
            }
          if (ok && typ == 0)
            kontr.Kh_IdFormaP = d.Ustawienia.FormaPlatnosci;
          else
          {
            kontr.Kh_IdFormaP = 0;
          }
        }
        if (d.Ustawienia.Grupa > 0)
        {
          kontr.Kh_IdGrupa = d.Ustawienia.Grupa;
        }
        kontr.Kh_IdRabat = 0;
        // -2 is passed through as is. Values 1 and up apply only to a company with a NIP whose
        // country is empty or "PL", and 2 is stored as 3, so 2 becomes 3 for a Polish company.
        // Other values in 0 and up store 0. Negative values other than -2 leave the field unset.
        if (d.AddCustomerKSEF == -2)
        {
          kontr.Kh_DomyslnaFormaDokumentowaniaSprzedaz = -2;
        }
        else if (d.AddCustomerKSEF >= 0)
        {
          if (d.AddCustomerKSEF > 0 && d.CzyFirma && d.NIP != string.Empty
              && (d.Kraj == string.Empty || d.Kraj.Equals("PL", StringComparison.OrdinalIgnoreCase)))
          {
            int ksefVal = d.AddCustomerKSEF == 2 ? 3 : d.AddCustomerKSEF;
            kontr.Kh_DomyslnaFormaDokumentowaniaSprzedaz = ksefVal;                                 
          }
          else
          {
            kontr.Kh_DomyslnaFormaDokumentowaniaSprzedaz = 0;
          }
        }
        if (!kontr.Dodaj())
        {
          back = false;
          ErrMsg = "Błąd w metodzie dodającej kontrahenta: " + kontr.ErrMsg;
        }
        else
        {
          IsAdded = true;
          d.Id = kontr.Kh_Id;
        }
        kontr = null;
      }
      return back;
    }
    /// <summary>
    /// Maps glowny to 1, korepondencyjny to 2 and dostawy to 11. Every other enum value falls
    /// through to 1.
    /// </summary>
    private int GetTypAdresu(TypAdresu typ)
    {
      var type = 1;
      switch (typ)
      {
        case TypAdresu.glowny:
          type = 1;
          break;
        case TypAdresu.korepondencyjny:
          type = 2;
          break;
        case TypAdresu.dostawy:
          type = 11;
          break;
      }
      return type;
    }
    /// <summary>
    /// Inserts one address of the given type for the customer. Only on success and only for a main
    /// address does it also sync the customer's e-mail as the default for documents and create
    /// empty correspondence and delivery rows if they are missing. Those recursive calls pass a
    /// non-main type, so they never recurse again.
    /// </summary>
    public bool DodajAdres(int kontrahent, Adres adr, TypAdresu typ)
    {
      ErrMsg = string.Empty;
      var back = true;
      var adres = new subiekt_api.kontr.Adres();
      adres.Conn = (SqlConnection)Conn;
      adres.Trans = (SqlTransaction)Trans;
      adres.Adr_Id = Identity("adr__Ewid", (SqlConnection)Conn, (SqlTransaction)Trans);
      adres.Adr_IdObiektu = kontrahent;
      adres.Adr_Kod = adr.KodPocztowy;
      adres.Adr_Miejscowosc = adr.Miasto;
      // The short name is cut to its first 50 characters. The full name is stored uncut.
      if (adr.Nazwa.Length > 50)
      {
        adres.Adr_Nazwa = adr.Nazwa.Substring(0, 50);
      }
      else
      {
        adres.Adr_Nazwa = adr.Nazwa;
      }
      adres.Adr_NazwaPelna = adr.PelnaNazwa;
      adres.Adr_NIP = adr.NIP;
      adres.Adr_TypAdresu = GetTypAdresu(typ);
      // The address symbol is kept only for type 1. Every other type stores an empty symbol.
      if (adres.Adr_TypAdresu == 1)
      {
        adres.Adr_Symbol = adr.Symbol;
      }
      else
      {
        adres.Adr_Symbol = string.Empty;
      }
      adres.Adr_Ulica = adr.Ulica;
      adres.Adr_NrDomu = adr.NrDomu;
      adres.Adr_NrLokalu = adr.NrLokalu;
      adres.Adr_Telefon = adr.Telefon;
      if (!string.IsNullOrEmpty(adr.Wojewodztwo))
      {
        var woj = znajdzWojewodztwo(adr.Wojewodztwo, (SqlConnection)Conn, (SqlTransaction)Trans);
        if (woj > 0)
        {
          adres.Adr_IdWojewodztwo = woj;
        }
      }
      // The country is looked up by name first and then by symbol. When neither matches,
      // Adr_IdPanstwo and CountryId stay unchanged. An empty Kraj stores country 1.
      if (!string.IsNullOrEmpty(adr.Kraj))
      {
        var o = adr.Kraj;
        var iso = znajdzPanstwo(o, (SqlConnection)Conn, (SqlTransaction)Trans);
        if (iso < 1) iso = znajdzPanstwoSymbol(o, (SqlConnection)Conn, (SqlTransaction)Trans);
        if (iso > 0)
        {
          adres.Adr_IdPanstwo = iso;
          CountryId = iso;
        }
      }
      else
      {
        adres.Adr_IdPanstwo = 1;
        CountryId = 1;
      }
      // Builds the one-line address, for example "Lipowa", "5" and "3" give "Lipowa 5/3". With no
      // house number it is just the street.
      if (adr.NrLokalu == string.Empty && adr.NrDomu != string.Empty)
      {
        adres.Adr_adres = $"{adr.Ulica} {adr.NrDomu}";
      }
      else if (adr.NrLokalu != string.Empty && adr.NrDomu != string.Empty)
      {
        adres.Adr_adres = $"{adr.Ulica} {adr.NrDomu}/{adr.NrLokalu}";
      }
      else
      {
        adres.Adr_adres = adr.Ulica;
      }
      if (!adres.Dodaj())
      {
        back = false;
        ErrMsg = "Błąd przy dodawaniu adresu: " + adres.ErrMsg;
      }
      else
      {
        // The new id is written back to adr for every type except correspondence.
        if (typ != TypAdresu.korepondencyjny)
          adr.Id = adres.Adr_Id;
        if (typ == TypAdresu.glowny)
        {
          // Any failure while syncing the e-mail is swallowed, so it never changes the result of
          // the address insert.
          try
          {
            string kontrahentEmail = string.Empty;
            using (SqlCommand knt = new SqlCommand("SELECT ISNULL(kh_EMail, '') FROM kh__Kontrahent WHERE kh_Id = @khId", (SqlConnection)Conn, (SqlTransaction)Trans))
            {
              knt.Parameters.AddWithValue("@khId", kontrahent);
              var emailResult = knt.ExecuteScalar();
              if (emailResult != null && emailResult != DBNull.Value)
              {
                kontrahentEmail = emailResult.ToString();
              }
            }
            
            if (!string.IsNullOrEmpty(kontrahentEmail))
            {
              DodajAktualizujAdresJakoDomyslnyDlaWyslkiDokumentow(kontrahent, kontrahentEmail);
            }
          }
          catch
          {
            // Jeśli nie uda się ustawić adresu jako domyślnego, kontynuujemy dalej
          }
        }
        // Type 2 is checked only after the main address is saved. The blank row is created so the
        // customer always has a correspondence row.
        if (typ == TypAdresu.glowny && znajdzAdres(kontrahent, 2, (SqlConnection)Conn, (SqlTransaction)Trans) <= 0)
        {
          var nr = new Adres { KodPocztowy = "", Kraj = "", Symbol = "", Miasto = "", Nazwa = "", NIP = "", NrDomu = "", NrLokalu = "", PelnaNazwa = "", Telefon = "", Ulica = "" };
          if (!DodajAdres(kontrahent, nr, TypAdresu.korepondencyjny))
          {
            back = false;
            ErrMsg = "Błąd przy dodawaniu adresu korespondencyjnego: " + adres.ErrMsg;
          }
        }
        if (typ == TypAdresu.glowny && znajdzAdres(kontrahent, 11, (SqlConnection)Conn, (SqlTransaction)Trans) <= 0)
        {
          var nr = new Adres { KodPocztowy = "", Kraj = "", Symbol = "", Miasto = "", Nazwa = "", NIP = "", NrDomu = "", NrLokalu = "", PelnaNazwa = "", Telefon = "", Ulica = "" };
          if (!DodajAdres(kontrahent, nr, TypAdresu.dostawy))
          {
            back = false;
            ErrMsg = "Błąd przy dodawaniu adresu dostawy: " + adres.ErrMsg;
          }
        }
      }
      return back;
    }
    /// <summary>
    /// Inserts a contact person for p.Kontrahent under a key taken from Identity. It returns false
    /// and sets ErrMsg when the insert fails.
    /// </summary>
    public bool DodajPracownika(Pracownik p)
    {
      ErrMsg = string.Empty;
      var back = true;
      var prac = new subiekt_api.kontr.Pracownik();
      prac.Conn = (SqlConnection)Conn;
      prac.Trans = (SqlTransaction)Trans;
      prac.Pk_Id = Identity("kh_Pracownik", (SqlConnection)Conn, (SqlTransaction)Trans);
      prac.Pk_khId = p.Kontrahent;
      prac.Pk_Imie = p.Imie;
      prac.Pk_Nazwisko = p.Nazwisko;
      prac.Pk_Telefon = p.Telefon;
      prac.Pk_TelKomorka = p.TelefonKomorkowy;
      prac.Pk_EMail = p.Mail;
      if (!prac.Dodaj())
      {
        back = false;
        ErrMsg = "Bład przy dodawaniu pracownika:" + prac.ErrMsg;
      }
      return back;
    }
    /// <summary>
    /// Inserts a phone for an address under a new key from Identity. The number goes through
    /// NormalizePhone and the entry is never marked as a fax.
    /// </summary>
    public bool DodajTelefon(Telefon t)
    {
      ErrMsg = string.Empty;
      var back = true;
      var tel = new subiekt_api.kontr.Telefon();
      tel.Conn = (SqlConnection)Conn;
      tel.Transaction = (SqlTransaction)Trans;
      tel.Tel_id = Identity("tel__Ewid", (SqlConnection)Conn, (SqlTransaction)Trans);
      tel.Tel_faks = false;
      tel.Tel_idadresu = t.IdAdresu;
      tel.Tel_nazwa = t.Nazwa;
      tel.Tel_numer = NormalizePhone(t.Numer);
      tel.Tel_podstawowy = t.CzyPodstawowy;
      tel.Tel_rodzaj = t.RodzajTelefonu;
      if (!tel.Dodaj())
      {
        back = true;
        ErrMsg = "Adres telefon: " + tel.ErrMsg;
      }
      return back;
    }
    /// <summary>
    /// Updates the customer's address of the given type. When that address is not found, it
    /// reserves a new id first. adr.Id receives the id used either way.
    /// </summary>
    public bool ZmienAdres(int kontrahent, Adres adr, TypAdresu typ)
    {
      ErrMsg = string.Empty;
      var back = true;
      var adres = new subiekt_api.kontr.Adres();
      adres.Conn = (SqlConnection)Conn;
      adres.Trans = (SqlTransaction)Trans;
      adres.Adres2NoChangeAddNewDelivery = adr.Adres2NoChangeAddNewDelivery;
      var adrId = znajdzAdres(kontrahent, GetTypAdresu(typ), (SqlConnection)Conn, (SqlTransaction)Trans);
      // An existing id is reused only when it is greater than 1. Otherwise a fresh id comes from
      // Identity.
      adr.Id = adres.Adr_Id = adrId > 1 ? adrId : Identity("adr__Ewid", (SqlConnection)Conn, (SqlTransaction)Trans);
      adres.Adr_IdObiektu = kontrahent;
      adres.Adr_Kod = adr.KodPocztowy;
      adres.Adr_Miejscowosc = adr.Miasto;
      if (adr.Nazwa.Length > 50)
      {
        adres.Adr_Nazwa = adr.Nazwa.Substring(0, 50);
      }
      else
      {
        adres.Adr_Nazwa = adr.Nazwa;
      }
      adres.Adr_NazwaPelna = adr.PelnaNazwa;
      adres.Adr_NIP = adr.NIP;
      adres.Adr_TypAdresu = GetTypAdresu(typ);
      if (adres.Adr_TypAdresu == 1)
      {
        adres.Adr_Symbol = adr.Symbol;
      }
      else
      {
        adres.Adr_Symbol = string.Empty;
      }
      adres.Adr_Ulica = adr.Ulica;
      adres.Adr_NrDomu = adr.NrDomu;
      adres.Adr_NrLokalu = adr.NrLokalu;
      adres.Adr_Telefon = adr.Telefon;
      if (adr.NrLokalu == string.Empty && adr.NrDomu != string.Empty)
      {
        adres.Adr_adres = $"{adr.Ulica} {adr.NrDomu}";
      }
      else if (adr.NrLokalu != string.Empty && adr.NrDomu != string.Empty)
      {
        adres.Adr_adres = $"{adr.Ulica} {adr.NrDomu}/{adr.NrLokalu}";
      }
      else
      {
        adres.Adr_adres = adr.Ulica;
      }
      if (!string.IsNullOrEmpty(adr.Wojewodztwo))
      {
        var woj = znajdzWojewodztwo(adr.Wojewodztwo, (SqlConnection)Conn, (SqlTransaction)Trans);
        if (woj > 0)
        {
          adres.Adr_IdWojewodztwo = woj;
        }
      }
      // Unlike DodajAdres, an empty Kraj leaves the country unset and CountryId is not touched.
      if (adr.Kraj != string.Empty)
      {
        var o = adr.Kraj;
        var iso = znajdzPanstwo(o, (SqlConnection)Conn, (SqlTransaction)Trans);
        if (iso < 1) iso = znajdzPanstwoSymbol(o, (SqlConnection)Conn, (SqlTransaction)Trans);
        if (iso > 0)
        {
          adres.Adr_IdPanstwo = iso;
        }
      }
      if (!adres.Zmien())
      {
        back = false;
        ErrMsg = "Błąd przy zmienie adresu: " + adres.ErrMsg;
      }
      else
      {
        // After a successful main-address change, missing correspondence (2) and delivery (11)
        // rows are created blank, the same way DodajAdres does.
        if (typ == TypAdresu.glowny && znajdzAdres(kontrahent, 2, (SqlConnection)Conn, (SqlTransaction)Trans) <= 0)
        {
          var nr = new Adres { KodPocztowy = "", Kraj = "", Symbol = "", Miasto = "", Nazwa = "", NIP = "", NrDomu = "", NrLokalu = "", PelnaNazwa = "", Telefon = "", Ulica = "" };
          if (!DodajAdres(kontrahent, nr, TypAdresu.korepondencyjny))
          {
            back = false;
            ErrMsg = "Błąd przy dodawaniu adresu korespondencyjnego: " + adres.ErrMsg;
          }
        }
        if (typ == TypAdresu.glowny && znajdzAdres(kontrahent, 11, (SqlConnection)Conn, (SqlTransaction)Trans) <= 0)
        {
          var nr = new Adres { KodPocztowy = "", Kraj = "", Symbol = "", Miasto = "", Nazwa = "", NIP = "", NrDomu = "", NrLokalu = "", PelnaNazwa = "", Telefon = "", Ulica = "" };
          if (!DodajAdres(kontrahent, nr, TypAdresu.dostawy))
          {
            back = false;
            ErrMsg = "Błąd przy dodawaniu adresu dostawy: " + adres.ErrMsg;
          }
        }
      }
      return back;
    }
    /// <summary>
    /// Loads the stored customer with Przypisz, changes only the fields that d allows, saves them,
    /// and then optionally makes d.Mail the default e-mail for documents. It stops with false when
    /// loading fails.
    /// </summary>
    public bool ZmienKontrahenta(int kontrahent, Dane d)
    {
      ErrMsg = string.Empty;
      var back = true;
      var kontr = new subiekt_api.kontr.Kontrahent();
      kontr.Conn = (SqlConnection)Conn;
      kontr.Trans = (SqlTransaction)Trans;
      kontr.Kh_Id = kontrahent;
      subiekt_api.kontr.Kontrahent.Przypisz(kontrahent, kontr, (SqlConnection)Conn, (SqlTransaction)Trans, ErrMsg);
      if (!string.IsNullOrWhiteSpace(kontr.ErrMsg))
      {
        ErrMsg = "Błąd przy zmianie kontrahenta:" + kontr.ErrMsg;
        return false;
      }
      // The e-mail is overwritten only for a company with ChangeEmail set and a new, different,
      // non-empty address.
      if (d.CzyFirma && d.ChangeEmail && d.Mail != string.Empty && d.Mail != kontr.Kh_EMail)
      {
        kontr.Kh_EMail = d.Mail;
      }
      // REGON and PESEL are only overwritten by non-empty values, so blanks in d keep the stored
      // data.
      if (d.REGON != string.Empty)
      {
        kontr.Kh_REGON = d.REGON;
      }
      if (d.PESEL != string.Empty)
      {
        kontr.Kh_PESEL = d.PESEL;
      }
      if (d.Ustawienia.czyNIPEU)
      {
        kontr.Kh_PodVATZarejestrowanyWUE = true;
      }
      else
      {
        kontr.Kh_PodVATZarejestrowanyWUE = false;
      }
      // For a person, the retail flag is cleared only under the empty-NIP setting and is otherwise
      // set, and the name fields are replaced. For a company, the retail flag is always cleared.
      if (!d.CzyFirma)
      {
        if (d.Ustawienia.NieZaznaczajJakoDetalJesliNIPPusty && d.NIP == string.Empty)
        {
          kontr.Kh_OdbDet = false;
        }
        else
        {
          kontr.Kh_OdbDet = true;
        }
        kontr.Kh_Osoba = true;
        kontr.Kh_Imie = d.Imie;
        kontr.Kh_Nazwisko = d.Nazwisko;
      }
      else
      {
        kontr.Kh_OdbDet = false;
      }
      // The customer is set as its own recipient.
      kontr.Kh_IdOdbiorca = kontrahent;
      if (d.CzyAdresDostawy)
      {
        kontr.Kh_AdresDostawy = true;
      }
      // Uses the same document-form rules as Dodaj: -2 passes through, 2 becomes 3 only for a
      // Polish or country-less company with a NIP, and other such cases store 0.
      if (d.AddCustomerKSEF == -2)
      {
        kontr.Kh_DomyslnaFormaDokumentowaniaSprzedaz = -2;
      }
      else if (d.AddCustomerKSEF >= 0)
      {
        if (d.AddCustomerKSEF > 0 && d.CzyFirma && d.NIP != string.Empty
            && (d.Kraj == string.Empty || d.Kraj.Equals("PL", StringComparison.OrdinalIgnoreCase)))
        {
          int ksefVal = d.AddCustomerKSEF == 2 ? 3 : d.AddCustomerKSEF; 
          kontr.Kh_DomyslnaFormaDokumentowaniaSprzedaz = ksefVal;                           
        }
        else
        {
          kontr.Kh_DomyslnaFormaDokumentowaniaSprzedaz = 0;
        }
      }

      // A failed save sets ErrMsg and returns false, skipping the e-mail step.
      if (!kontr.Zmien())
      {
        ErrMsg = "Błąd przy zmianie kontrahenta:" + kontr.ErrMsg;
        back = false;
        return back;
      }
      
      // The default e-mail sync runs only after the save succeeds. Its own failure does not change
      // the result.
      if (d.UstawAdresEmailJakoDomyslnyDlaWysylkiDokumentow && d.Mail != string.Empty)
      {
        DodajAktualizujAdresJakoDomyslnyDlaWyslkiDokumentow(kontr.Kh_Id, d.Mail);
      }

      return back;
    }

    /// <summary>
    /// Makes mail the sole primary address and the only address for sending documents on the
    /// customer's main address (type 1), and copies it into kh_EMail. It uses an EF context that
    /// runs on the shared connection and joins Trans, so its writes commit or roll back with the
    /// rest. A customer with no main address returns true with nothing changed. Any exception
    /// returns false with ErrMsg set.
    /// </summary>
    public bool DodajAktualizujAdresJakoDomyslnyDlaWyslkiDokumentow(int khId, string mail)
    {
      bool back = false;
      try
      {
        using (var dbGT = new dbGT((SqlConnection)Conn, false))
        {
          dbGT.Database.UseTransaction((SqlTransaction)Trans);
          
          // Only the first main-address row is used. A missing row reads as 0.
          int adrId = dbGT.Database.SqlQuery<int>("SELECT adr_Id FROM adr__Ewid WHERE adr_IdObiektu = @p0 AND adr_TypAdresu = 1", khId).FirstOrDefault();
          
          if (adrId == 0)
          {
            return true;
          }
          
          int emailId = dbGT.Database.SqlQuery<int>("SELECT am_Id FROM adr_Email WHERE am_IdAdres = @p0 AND am_Email = @p1", adrId, mail).FirstOrDefault();
          
          // Flags are cleared on every other e-mail of that address before the match is set, so
          // one address ends up primary. Rows holding the same text as mail are left as they are.
          dbGT.Database.ExecuteSqlCommand("UPDATE adr_Email SET am_Podstawowy = 0, am_DoWysylkiDokumentow = 0 WHERE am_IdAdres = @p0 AND am_Email <> @p1", adrId, mail);
          
          if (emailId > 0)
          {
            dbGT.Database.ExecuteSqlCommand("UPDATE adr_Email SET am_Podstawowy = 1, am_DoWysylkiDokumentow = 1 WHERE am_Id = @p0", emailId);
          }
          else
          {
            // When the e-mail is not stored yet, it is inserted with a key from Identity, kind 1
            // and both flags on.
            int newEmailId = Identity("adr_Email", (SqlConnection)Conn, (SqlTransaction)Trans);
            dbGT.Database.ExecuteSqlCommand("INSERT INTO adr_Email (am_Id, am_IdAdres, am_Email, am_Rodzaj, am_Podstawowy, am_DoWysylkiDokumentow, am_Opis) VALUES (@p0, @p1, @p2, 1, 1, 1, '')", newEmailId, adrId, mail);
          }
          
          dbGT.Database.ExecuteSqlCommand("UPDATE kh__Kontrahent SET kh_EMail = @p0 WHERE kh_Id = @p1", mail, khId);
          
          back = true;
        }
      }
      catch (Exception ex)
      {
        ErrMsg = "Błąd przy ustawianiu adresu email jako domyślny dla wysyłki dokumentów: " + ex.Message;
      }
      return back;
    }

    /// <summary>
    /// Updates the phone with the same normalized number on the address, or adds it through
    /// DodajTelefon when none is found. When the phone is primary, the address's existing primary
    /// flags are cleared first, so only this number stays primary.
    /// </summary>
    public bool ZmienTelefon(Telefon t)
    {
      ErrMsg = string.Empty;
      var back = true;
      var tel = new subiekt_api.kontr.Telefon();
      tel.Conn = (SqlConnection)Conn;
      tel.Transaction = (SqlTransaction)Trans;
      if (t.CzyPodstawowy)
      {
        tel.WyczyscPodstawowy(t.IdAdresu);
      }
      tel.Tel_id = tel.Szukaj(NormalizePhone(t.Numer), t.IdAdresu);
      if (tel.Tel_id == 0)
      {
        back = DodajTelefon(t);
      }
      else
      {
        tel.Tel_faks = false;
        tel.Tel_idadresu = t.IdAdresu;
        tel.Tel_nazwa = t.Nazwa;
        tel.Tel_numer = NormalizePhone(t.Numer);
        tel.Tel_podstawowy = t.CzyPodstawowy;
        tel.Tel_rodzaj = t.RodzajTelefonu;
        back = tel.Zmien();
      }
      return back;
    }
    public int GetIdGrupy(string NazwaGrupy)
    {
      return subiekt_api.kontr.Kontrahent.GetIdGrupy(NazwaGrupy, (SqlConnection)Conn, (SqlTransaction)Trans);
    }
    /// <summary>
    /// Writes wartosc into the named column of one customer row. The name has its square brackets
    /// trimmed and must then be non-empty and made only of letters, digits and underscores. This
    /// check is needed because the column name is put into the SQL text and cannot be a parameter,
    /// so "[kh_Pole1]" is accepted and "a;b" is rejected. The value is sent as NVarChar(50).
    /// </summary>
    public bool ZmienPoleDodatkowe(string pole, string wartosc, int kontrahent)
    {
      ErrMsg = string.Empty;
      bool back = false;
      try
      {
        var kolumna = (pole ?? string.Empty).Trim('[', ']');
        if (kolumna.Length == 0 || !kolumna.All(ch => char.IsLetterOrDigit(ch) || ch == '_'))
        {
          ErrMsg = "ZmienPoleDodatkowe. Opis : niepoprawna nazwa pola";
          return false;
        }
        using (SqlCommand s = new SqlCommand(string.Format(@"Update [kh__Kontrahent] set [{0}]=@wartosc Where [kh_Id]=@kontrahent", kolumna), (SqlConnection)Conn))
        {
          s.Transaction = (SqlTransaction)Trans;
          s.CommandType = System.Data.CommandType.Text;
          s.Parameters.Add("@wartosc", System.Data.SqlDbType.NVarChar, 50).Value = wartosc;
          s.Parameters.Add("@kontrahent", System.Data.SqlDbType.Int).Value = kontrahent;
          s.ExecuteNonQuery();
        }
        back = true;
      }
      catch (Exception ex)
      {
        ErrMsg = "ZmienPoleDodatkowe. Opis : " + ex.Message;
        back = false;
      }
      return back;
    }
    /// <summary>
    /// The e-mail is read from the customer record, while the phone comes from the address-history
    /// id. Both start empty and are then overwritten by the lookups.
    /// </summary>
    public MailTelefon GetMailTelefon(int kontrahent, int adresHistoria)
    {
      var tlb = new MailTelefon();
      tlb.Mail = string.Empty;
      tlb.Telefon = string.Empty;
      tlb.Mail = subiekt_api.kontr.Kontrahent.GetMail((long)kontrahent, (SqlConnection)Conn, (SqlTransaction)Trans);
      tlb.Telefon = subiekt_api.kontr.Telefon.GetNumer(adresHistoria, (SqlConnection)Conn, (SqlTransaction)Trans);
      return tlb;
    }

    /// <summary>
    /// Returns the customer id found by symbol alone.
    /// </summary>
    public int GetKontrahent(string symbol, int FirmaId = 0) => znajdzKontrahentaSymbol(symbol, (SqlConnection)Conn, (SqlTransaction)Trans);
  }
}
