/*
 * Builds one order document in the Subiekt database from an imported order (Dane) and an optional
 * delivery address, then saves it and runs the follow-up steps. The header is filled in stages:
 * subtitle and numbering, issuer, warehouse, document id, category, addresses, VAT operation type,
 * price level, currency, payment split, and values converted by the exchange rate. Then the
 * document is either updated (header saved, old lines removed, lines re-added) or inserted with
 * its lines. On success it runs order completion, the payment field, the flag, the number refresh
 * and an optional bank operation. Every database call gets the same Conn and Trans, and failures
 * are reported through ErrMsg and EventID with a false result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using lormeVan.Set.Kontrahent;
using Newtonsoft.Json;
using System.Transactions;

namespace lormeVan.Set.Zamowienia
{
  public partial class SubiektGT : IZamowienia, IDisposable
  {
    /// <summary>
    /// Returns true only when the header, the lines and the later steps that touch the result all
    /// succeed. It also writes back into dane: Magazyn, MagazynNazwa, CzyAktualizowac, line prices,
    /// Waluta, Id, NrPelnyOryg, Kompletacja, PZ and KP. Checks that fail before anything is saved
    /// return false early, and dane.Id is left unchanged in that case.
    /// </summary>
    private bool MakeOrder(Dane dane, Adres adrDostawy)
    {
      // Cleared so that a message left by an earlier call is not reported for this order.
      this.ErrMsg = string.Empty;
      bool flag = true;
      subiekt_api.dok.dokument dokument = new subiekt_api.dok.dokument();
      // The document object works on the same connection and transaction as the rest of this
      // class, so its writes share one transaction.
      dokument.Conn = (global::System.Data.SqlClient.SqlConnection)this.Conn;
      dokument.Trans = (global::System.Data.SqlClient.SqlTransaction)this.Trans;
      // With the Dieta setting on, the subtitle is the first four characters of dane.Dieta, and a
      // shorter value leaves it unset. With Dieta off and TranslacjaJednostkiMiar on, the whole
      // value is used.
      bool? dieta = dane.Ustawienia.Dieta;
      if (dieta.HasValue && dieta.GetValueOrDefault())
      {
        if (dane.Dieta.Length >= 4)
          dokument.Dok_Podtytul = dane.Dieta.Substring(0, 4);
      }
      else if (dane.Ustawienia.TranslacjaJednostkiMiar)
        dokument.Dok_Podtytul = dane.Dieta;
      dokument.Dok_Typ = dane.Typ;
      dokument.Dok_Podtyp = dane.PodTyp;
      dokument.Dok_NrRoz = dane.NrRoz;
      dokument.Dok_NrPelny = dane.NrPelny;
      dokument.Dok_NrPelnyOryg = dane.NrPelnyOryg;
      dokument.Dok_MscWyst = dane.MiejsceWystawienia;
      dokument.Dok_DataWyst = dane.DataWyst;
      dokument.Dok_DataMag = dane.DataMag;
      // A negative RodzajZamowieniaKsef becomes 0, and a non-company buyer always gets 0. For
      // example, -1 gives 0, and 2 with IsCompany false also gives 0.
      dokument.Dok_FormaDokumentowania = dane.RodzajZamowieniaKsef > -1 ? dane.RodzajZamowieniaKsef : 0;
      if (!dane.IsCompany)
        dokument.Dok_FormaDokumentowania = 0;
      // The first custom field named OpiekunwERP overrides the issuer name. If its value resolves
      // to a positive staff id, the payer's caretaker is changed to that person and the document
      // uses that id. Otherwise the document falls back to dane.PersonelId while still keeping the
      // custom name as issuer.
      UwagiPolaWlasne polaWlasne = dane.PolaWlasne.Where<UwagiPolaWlasne>((Func<UwagiPolaWlasne, bool>) (a => a.Pole == "OpiekunwERP")).FirstOrDefault<UwagiPolaWlasne>();
      if (polaWlasne != null)
      {
        dokument.Dok_Wystawil = polaWlasne.Wartosc;
        int? personelId = this.znajdzPersonelId(polaWlasne.Wartosc, (global::System.Data.SqlClient.SqlConnection) this.Conn);
        if (personelId.HasValue && personelId.Value > 0)
        {
          subiekt_api.sys.ZmienOpiekuna(dane.PlatnikId, personelId.Value, (global::System.Data.SqlClient.SqlConnection) this.Conn, (global::System.Data.SqlClient.SqlTransaction) this.Trans);
          dokument.Dok_PersonelId = personelId.Value;
        }
        else
          dokument.Dok_PersonelId = dane.PersonelId;
      }
      else
      {
        dokument.Dok_Wystawil = dane.Wystawil;
        dokument.Dok_PersonelId = dane.PersonelId;
      }
      dokument.Dok_Odebral = dane.Odebral;
      // Net pricing is stored as 1, and any other price type is stored as 0.
      dokument.Dok_CenyTyp = dane.CenyTyp == TypCen.netto ? 1 : 0;
      dokument.Dok_Uwagi = dane.Uwaga;
      if (dane.BankAccount > 0)
        dokument.Dok_NrRachunkuBankowegoPdm = dane.BankAccount;
      // When replacement is enabled and a warehouse list is set, PodmienMagazyn picks the
      // warehouse, starting from the document's current Dok_MagId. In both branches the chosen id
      // is written back to dane and UstawieniaLinia, so that line handling uses the same
      // warehouse.
      if (dane.Ustawienia.PodmienMagazyn && !string.IsNullOrEmpty(dane.Ustawienia.jakieMagazyny))
      {
        dokument.Dok_MagId = this.PodmienMagazyn(dane.Magazyn, dane.Linie, dane.Ustawienia.jakieMagazyny, dane.UstawieniaLinia, dokument.Dok_MagId);
        dane.Magazyn = dokument.Dok_MagId;
        dane.MagazynNazwa = subiekt_api.sys.znajdzMagazyn(dokument.Dok_MagId, (global::System.Data.SqlClient.SqlConnection) this.Conn, (global::System.Data.SqlClient.SqlTransaction) this.Trans);
        dane.UstawieniaLinia.Magazyn = dokument.Dok_MagId;
      }
      else
      {
        dokument.Dok_MagId = dane.Magazyn;
        dane.MagazynNazwa = subiekt_api.sys.znajdzMagazyn(dokument.Dok_MagId, (global::System.Data.SqlClient.SqlConnection) this.Conn, (global::System.Data.SqlClient.SqlTransaction) this.Trans);
        dane.UstawieniaLinia.Magazyn = dokument.Dok_MagId;
      }
      // An empty name means the id matched no warehouse. The method returns before any document id
      // is allocated or anything is written.
      if (string.IsNullOrEmpty(dane.MagazynNazwa))
      {
        this.ErrMsg = string.Format("Magazyn o identyfikatorze *{0}* nie został znaleziony", (object) dokument.Dok_MagId);
        return false;
      }
      int istniejacyDokId = 0;
      // istniejacyDokId is the id of an existing document that already carries the shop's original number, or
      // 0 if there is none. NoCheckOryginal skips the lookup, so that duplicate check never fires.
      if (!dane.NoCheckOryginal)
        istniejacyDokId = dokument.SprawdzNumer(dane.NrPelnyOryg);
      // Picks the document id. In update mode with a known Id, a document carrying the shop number
      // takes precedence, then the stored Id if it still exists. If neither exists, EventID 11 is
      // set. Outside update mode, an existing shop number stops the import with EventID 12.
      // Otherwise a new identity for dok__Dokument is taken, and CzyAktualizowac is forced to
      // false so the save step below inserts instead of updating.
      if (dane.CzyAktualizowac && dane.Id > 0)
      {
        if (dokument.Sprawdz(dane.Id) > 0)
        {
          if (istniejacyDokId > 0)
            dokument.Dok_Id = istniejacyDokId;
          else
            dokument.Dok_Id = dane.Id;
        }
        else if (istniejacyDokId > 0)
        {
          dokument.Dok_Id = istniejacyDokId;
        }
        else
        {
          this.ErrMsg = string.Format("Dokument o numerze *{0}* nie może zostać zaimportowany. Zamówienie zostało skasowane z bazy Subiekt. W celu zaimportowania dokumentu należy skasować informację o zamówienia z bazy programu s2s.", (object)  dane.NrPelnyOryg);
          this.EventID = 11;
          return false;
        }
      }
      else if (istniejacyDokId > 0)
      {
        this.ErrMsg = string.Format("Dokument nie może zostać zaimportowany. W bazie danych znajduje się już dokument z numerem wewnętrzym *{0}*.", (object)  dane.NrPelnyOryg);
        this.EventID = 12;
        return false;
      }
      else
      {
        dane.CzyAktualizowac = false;
        dokument.Dok_Id = subiekt_api.sys.Identity("dok__Dokument", (global::System.Data.SqlClient.SqlConnection) this.Conn, (global::System.Data.SqlClient.SqlTransaction) this.Trans);
      }
      // A category found by name can be replaced by one found from a positive KategoriaId. The
      // title from dane.Tytul is written only when neither lookup gives a positive id.
      int idKategorii = string.IsNullOrWhiteSpace(dane.Kategoria) ? 0 : this.GetKategoria(dane.Kategoria);
      if (dane.KategoriaId > 0)
        idKategorii = this.GetKategoriaId(dane.KategoriaId);
      if (idKategorii > 0)
        dokument.Dok_KatId = idKategorii;
      else
        dokument.Dok_Tytul = dane.Tytul;
      dokument.Dok_PlatnikId = dane.PlatnikId;

      

      // The payer's address-history id comes from the configured address. The recipient is the
      // payer, with the same address.
      dokument.Dok_PlatnikAdreshId = subiekt_api.sys.znajdzAdresHistoria(dane.Ustawienia.Adres, (global::System.Data.SqlClient.SqlConnection) this.Conn, (global::System.Data.SqlClient.SqlTransaction) this.Trans);
      dokument.Dok_OdbiorcaId = dokument.Dok_PlatnikId;
      dokument.Dok_OdbiorcaAdreshId = dokument.Dok_PlatnikAdreshId;

      int deliveryAdresHistoryId = 0;
      int deliveryAdresId = 0;
      if (adrDostawy != null)
      {
        // Address type 11 is the payer's delivery address. CheckAdres fills deliveryAdresHistoryId
        // through out, and that value is used below together with the current address id.
        subiekt_api.kontr.Adres.CheckAdres(out deliveryAdresHistoryId, (global::System.Data.SqlClient.SqlConnection) this.Conn, (global::System.Data.SqlClient.SqlTransaction) this.Trans, new subiekt_api.kontr.Adres.AdresCheck()
        {
          IdObiektu = dane.PlatnikId,
          TypAdresu = (short) 11,
          Kod = adrDostawy.KodPocztowy,
          Miejscowosc = adrDostawy.Miasto,
          Nazwa = adrDostawy.Nazwa,
          NazwaPelna = adrDostawy.Nazwa,
          NIP = adrDostawy.NIP,
          NrDomu = adrDostawy.NrDomu,
          NrLokalu = adrDostawy.NrLokalu,
          Ulica = adrDostawy.Ulica,
          Telefon = adrDostawy.Telefon
        }, dane.Adres2NoChangeAddNewDelivery);

        // Reads the payer's current type-11 address id after CheckAdres has run.
        deliveryAdresId = subiekt_api.sys.znajdzAdres2(dane.PlatnikId, (short) 11, (global::System.Data.SqlClient.SqlConnection) this.Conn, (global::System.Data.SqlClient.SqlTransaction) this.Trans);

        // The delivery address is attached only when TylkoAdresGlowny is off and both ids are
        // positive. Otherwise the document keeps only the payer's address.
        if (!dane.Ustawienia.TylkoAdresGlowny)
        {
          if (deliveryAdresId > 0 && deliveryAdresHistoryId > 0)
          {
            dokument.dok_AdresDostawyAdreshId = new int?(deliveryAdresHistoryId);
            dokument.dok_AdresDostawyId = new int?(deliveryAdresId);
          }
        }
      }

      // rodzajOperacjiVat is handed to line creation. It stays 0 when dane.RodzajOperacjiVat is
      // given explicitly, because that branch sets only the header. It is changed only by the VAT
      // map path below.
      int rodzajOperacjiVat = 0;
      subiekt_api.kontr.Kontrahent.DaneTransakcji transaction = subiekt_api.kontr.Kontrahent.GetTransaction(dane.PlatnikId, (global::System.Data.SqlClient.SqlConnection) this.Conn, (global::System.Data.SqlClient.SqlTransaction) this.Trans);
      if (dane.RodzajOperacjiVat > 0)
      {
        dokument.Dok_RodzajOperacjiVat = dane.RodzajOperacjiVat;
        // Types 22 and 23 also record the consumer country as dane.Kraj and the shipment start
        // country as id 1.
        if (dane.RodzajOperacjiVat == 23 || dane.RodzajOperacjiVat == 22)
        {
          dokument.dok_IdPanstwaKonsumenta = new int?(dane.Kraj);
          dokument.dok_IdPanstwaRozpoczeciaWysylki = new int?(1);
        }
      }
      else
      {
        // A contractor with no country (0) takes the order's country and company flag for the VAT
        // map search.
        if (transaction.Country == 0)
        {
          transaction.Country = dane.Kraj;
          transaction.IsCompany = dane.IsCompany;
        }
        // VAT mapping runs only when VIESDeliverytoPoland is explicitly false. Null or true leaves
        // the header VAT type untouched.
        bool? nullable = dane.VIESDeliverytoPoland;
        if (nullable.HasValue)
        {
          nullable = dane.VIESDeliverytoPoland;
          if (!nullable.Value)
          {
            bool NegativeVerified = false;
            // NegativeVerified is set only for a company whose VIES check is explicitly false. In
            // that case the VAT type is first set to 0, and a matching map below can overwrite it.
            if (transaction.IsCompany)
            {
              nullable = dane.VeriefiedVIES;
              bool flag2 = false;
              if (nullable.GetValueOrDefault() == flag2 & nullable.HasValue)
              {
                dokument.Dok_RodzajOperacjiVat = 0;
                NegativeVerified = true;
              }
            }
            // The maps must match the country, the company flag and the negative-verification
            // state. If none match, the header VAT type is set to 0 and the local value stays 0.
            List<VatMap> vatMapList = ((IEnumerable<VatMap>) dane.VatMaps).Where<VatMap>((Func<VatMap, bool>) (a => a.Country == transaction.Country && a.IsCompany == transaction.IsCompany && a.NegativeVerified == NegativeVerified)).ToList<VatMap>();
            if (vatMapList != null && vatMapList.Count > 0)
            {
              // These are the distinct VAT rates found on the order lines.
              List<decimal> list = dane.Linie.GroupBy<Linia, decimal>((Func<Linia, decimal>) (a => a.VatW)).Select<global::System.Linq.IGrouping<decimal, Linia>, decimal>((Func<global::System.Linq.IGrouping<decimal, Linia>, decimal>) (a => a.Key)).ToList<decimal>();
              VatMap vatMap = vatMapList.FirstOrDefault<VatMap>();
              // With several candidate maps and one single rate on all lines, that rate is
              // multiplied by 100 (0.23 gives 23) and looked up as a foreign rate id for the
              // country. The map whose VAT text equals that id is preferred. In every other case
              // the first candidate map is used.
              if (vatMapList.Count > 1 && list != null && list.Count == 1)
              {
                decimal result = 0.0M;
                decimal vatTex = list.FirstOrDefault<decimal>();
                decimal.TryParse(vatTex.ToString(), out result);
                decimal oldVatValue = result;
                oldVatValue *= new decimal(100);
                int oldTaxTypeId = subiekt_api.sys.znajdzVATStawkeZagranica(oldVatValue, transaction.Country, (global::System.Data.SqlClient.SqlConnection) this.Conn, (global::System.Data.SqlClient.SqlTransaction) this.Trans);
                if (oldTaxTypeId > 0)
                {
                  VatMap vatMap2 = ((IEnumerable<VatMap>) dane.VatMaps).Where<VatMap>((Func<VatMap, bool>) (a => a.Country == transaction.Country && a.IsCompany == transaction.IsCompany && a.NegativeVerified == NegativeVerified && a.VAT.ToLower() == oldTaxTypeId.ToString())).FirstOrDefault<VatMap>();
                  if (vatMap2 != null)
                    vatMap = vatMap2;
                }
              }
              // A positive category on the map replaces the document category, but only if it
              // resolves to a positive id.
              if (vatMap != null)
              {
                int? category = vatMap.Category;
                if (category.HasValue)
                {
                  category = vatMap.Category;
                  if (category.Value > 0)
                  {
                    category = vatMap.Category;
                    int kategoriaId = this.GetKategoriaId(category.Value);
                    if (kategoriaId > 0)
                      dokument.Dok_KatId = kategoriaId;
                  }
                }
              }
              // A Transakcja value that cannot be parsed becomes 0. rodzajOperacjiVat is also passed to line
              // creation, so the lines use the same VAT type as the header.
              int result1;
              int.TryParse(vatMap.Transakcja, out result1);
              rodzajOperacjiVat = result1;
              dokument.Dok_RodzajOperacjiVat = rodzajOperacjiVat;
              // The transaction code is copied from the chosen map as is.
              dokument.Dok_KodRodzajuTransakcji = vatMap.KodTransakcji;
              if (rodzajOperacjiVat == 23 || rodzajOperacjiVat == 22)
              {
                dokument.dok_IdPanstwaKonsumenta = new int?(dane.Kraj);
                dokument.dok_IdPanstwaRozpoczeciaWysylki = new int?(1);
              }
            }
            else
              dokument.Dok_RodzajOperacjiVat = 0;
          }
        }
      }
      int poziomCen = 0;
      int priceLevel = 0;
      // Price level precedence is: the contractor's own level, then the configured level name,
      // then the value from the order. poziomCen tracks the level that is used for line pricing.
      if (dane.Ustawienia.PoziomKontrahenta)
        priceLevel = subiekt_api.kontr.Kontrahent.GetPoziom((long) dane.PlatnikId, (global::System.Data.SqlClient.SqlConnection) this.Conn, (global::System.Data.SqlClient.SqlTransaction) this.Trans);
      // poziomCen keeps the level found by name even when the contractor's level wins the header.
      // For example, with contractor level 3 and configured level 2, the header gets 3 and the
      // lines are priced with 2. Only when both are 0 does dane.CenyPoziom fill both values.
      if (dane.Ustawienia.CenyPoziom != string.Empty)
        poziomCen = subiekt_api.sys.znajdzPoziomCenowy(dane.Ustawienia.CenyPoziom, (global::System.Data.SqlClient.SqlConnection) this.Conn, (global::System.Data.SqlClient.SqlTransaction) this.Trans);
      if (priceLevel > 0)
        dokument.Dok_CenyPoziom = priceLevel;
      else if (poziomCen > 0)
        dokument.Dok_CenyPoziom = poziomCen;
      else
      {
        dokument.Dok_CenyPoziom = dane.CenyPoziom;
        poziomCen = dane.CenyPoziom;
      }
      // Each line's product is looked up with its 1-based position. Lines whose product is found
      // have their gross and net prices replaced by the promo or discount price for poziomCen.
      // dane.Waluta becomes the currency of the last line that was found. Lines not found keep
      // their prices.
      if (dane.UstawieniaLinia.DiscountPriceLevel && poziomCen > 0)
      {
        int lp = 1;
        foreach (Linia linia in dane.Linie)
        {
          bool czyCecha = false;
          string jaki = string.Empty;
          int towarId = this.SzukajSymbolu(lp, linia, dane.UstawieniaLinia, out czyCecha, out jaki);
          if (towarId > 0)
          {
            subiekt_api.pro.Ceny.PriceLevel priceLevelPromoDiscount = subiekt_api.pro.Ceny.GetPriceLevelPromoDiscount(towarId, dane.PlatnikId, poziomCen, true, true, (global::System.Data.SqlClient.SqlConnection) this.Conn, (global::System.Data.SqlClient.SqlTransaction) this.Trans);
            linia.CenaBrutto = priceLevelPromoDiscount.Gross;
            linia.CenaNetto = priceLevelPromoDiscount.Net;
            dane.Waluta = priceLevelPromoDiscount.Waluta;
          }
          ++lp;
        }
      }
      SubiektGT.DaneDoKursu kurs = null;
      // kurs stays null for PLN and is passed to line creation. For a foreign currency, the
      // Subiekt rate is used when kurszSubiekta is on and the rate is positive. Otherwise the
      // order's rate with one unit is written into both kurs and the header, so lines and header
      // use the same rate.
      if (dane.Waluta != "PLN")
      {
        kurs = this.GetKurs(dane.Waluta, dane.DataWyst, dane.Ustawienia.IdProgramu);
        if (dane.Ustawienia.kurszSubiekta && kurs.Kurs > Decimal.Zero)
        {
          dokument.Dok_Waluta = dane.Waluta;
          dokument.Dok_WalutaKurs = kurs.Kurs;
          dokument.Dok_WalutaRodzajKursu = kurs.WalutaRodzajKursu;
          dokument.dok_WalutaIdBanku = kurs.IdBanku;
          dokument.dok_WalutaDataKursu = new DateTime?(kurs.Data);
          dokument.dok_WalutaLiczbaJednostek = kurs.WalutaLiczbaJednostek;
        }
        else
        {
          kurs.Kurs = dane.WalutaKurs;
          kurs.WalutaLiczbaJednostek = 1;
          dokument.Dok_Waluta = dane.Waluta;
          dokument.Dok_WalutaKurs = dane.WalutaKurs;
          dokument.dok_WalutaIdBanku = kurs.IdBanku;
          dokument.dok_WalutaDataKursu = new DateTime?(kurs.Data);
          dokument.dok_WalutaLiczbaJednostek = 1;
        }
      }
      else
      {
        dokument.Dok_Waluta = "PLN";
        dokument.Dok_WalutaKurs = Decimal.One;
        dokument.dok_WalutaLiczbaJednostek = 1;
      }
      // This runs after the currency branch, so dane.WalutaRodzajKursu is the rate type that stays
      // on the document in every case.
      dokument.Dok_WalutaRodzajKursu = dane.WalutaRodzajKursu;
      dokument.Dok_CenyRodzajKursu = dane.CenyRodzajKursu;
      dokument.Dok_CenyKurs = (decimal) dane.CenyKurs;
      dokument.Dok_CenyNarzut = dane.CenyNarzut;
      dokument.Dok_RabatProc = dane.RabatProc;
      // Both service values are computed again below from NettoUS and BruttoUS, and those later
      // values are the ones saved.
      dokument.Dok_WartUsNetto = this.PrzeliczNaKurs(dane.WartUsNetto, dokument.Dok_WalutaKurs, dokument.dok_WalutaLiczbaJednostek);
      dokument.Dok_WartUsBrutto = this.PrzeliczNaKurs(dane.WartUsBrutto, dokument.Dok_WalutaKurs, dokument.dok_WalutaLiczbaJednostek);
      dokument.Dok_JestVatAuto = dane.JestVatAuto;
      dokument.Dok_Status = dane.Status;
      dokument.Dok_JestRuchMag = dane.JestRuchMag;
      // The dates are compared as short date strings, so a completion date on the same day as
      // issue is stored as the issue date. dateTime1 ends up holding DataWyst, which sets the
      // payment due date below.
      DateTime dateTime1 = dane.TerminRealizacji;
      string a1 = dateTime1.ToShortDateString();
      dateTime1 = dane.DataWyst;
      string b1 = dateTime1.ToShortDateString();
      if (a1 != b1)
        dokument.Dok_TerminRealizacji = dane.TerminRealizacji;
      else
        dokument.Dok_TerminRealizacji = dane.DataWyst;
      int typPlatnosci = 0;
      int terminPlatnosci = 0;
      subiekt_api.dok.FormaPlatnosci platnosci_frp = new subiekt_api.dok.FormaPlatnosci();
      subiekt_api.dok.KontrahentPlatnosc kontrahentPlatnosc = new subiekt_api.dok.KontrahentPlatnosc();
      if (dane.Ustawienia.PlatnoscKontrahenta && dane.PlatnikId > 0)
        kontrahentPlatnosc = subiekt_api.kontr.Kontrahent.GetIdFormaP((long) dane.PlatnikId, (global::System.Data.SqlClient.SqlConnection) this.Conn, (global::System.Data.SqlClient.SqlTransaction) this.Trans);
      int kontrahentPlatnosciId = 0;
      // The contractor's default payment form splits the gross value by its percentages. For
      // example, with a gross value of 100 and a card share of 40, dok_KwKarta becomes 40 if
      // setPlatnosc had put the whole 100 there. kontrahentPlatnosciId takes KontrahentId from the last matching
      // row.
      if (kontrahentPlatnosc.kh_IdFormaP > 0)
      {
        foreach (Opcje.PlatnosciDataTable platnosciDataTable in ((IEnumerable<Opcje.PlatnosciDataTable>) dane.Ustawienia.Platnosci).Where<Opcje.PlatnosciDataTable>((Func<Opcje.PlatnosciDataTable, bool>) (a => a.fp_Id == kontrahentPlatnosc.kh_IdFormaP)))
        {
          typPlatnosci = platnosciDataTable.fp_Typ;
          terminPlatnosci = platnosciDataTable.fp_Termin;
          kontrahentPlatnosciId = platnosciDataTable.KontrahentId;
        }
        platnosci_frp.setPlatnosc(typPlatnosci, kontrahentPlatnosc.kh_IdFormaP, dane.WartBrutto, terminPlatnosci);
        platnosci_frp.dok_KwGotowka = platnosci_frp.dok_KwGotowka * (kontrahentPlatnosc.kh_ProcGotowka / new Decimal(100));
        platnosci_frp.dok_KwKarta = platnosci_frp.dok_KwKarta * (kontrahentPlatnosc.kh_ProcKarta / new Decimal(100));
        platnosci_frp.dok_KwKredyt = platnosci_frp.dok_KwKredyt * (kontrahentPlatnosc.kh_ProcKredyt / new Decimal(100));
        platnosci_frp.dok_KwPrzelew = platnosci_frp.dok_KwPrzelew * (kontrahentPlatnosc.kh_ProcPrzelew / new Decimal(100));
        platnosci_frp.dok_KwDoZaplaty = platnosci_frp.dok_KwDoZaplaty * (kontrahentPlatnosc.kh_ProcPozostalo / new Decimal(100));
      }
      else if (dane.Ustawienia.PlatnosciTekst != string.Empty && dane.Ustawienia.Platnosci != null)
      {
        foreach (Opcje.PlatnosciDataTable platnosciDataTable in ((IEnumerable<Opcje.PlatnosciDataTable>) dane.Ustawienia.Platnosci).Where<Opcje.PlatnosciDataTable>((Func<Opcje.PlatnosciDataTable, bool>) (a => a.fp_Id == dane.Ustawienia.FormaPlatnosciSklep)))
        {
          typPlatnosci = platnosciDataTable.fp_Typ;
          terminPlatnosci = platnosciDataTable.fp_Termin;
          kontrahentPlatnosciId = platnosciDataTable.KontrahentId;
        }
        Decimal kwotaPlatnosci = dane.WartBrutto;
        // A gift card payment is split off only if the GiftCard form exists in the table. For
        // example, with a gross value of 150 and a card of 50, setPlatnosc records 50 on the gift
        // card and 100 on the shop form. If the form is missing, the full gross value goes to the
        // shop form.
        if (dane.PayGiftCard > 0M)
        {
          bool czyJestKartaPodarunkowa = false;
          int giftCardTyp = 0;
          int giftCardTermin = 0;
          foreach (Opcje.PlatnosciDataTable platnosciDataTable2 in ((IEnumerable<Opcje.PlatnosciDataTable>) dane.Ustawienia.Platnosci).Where<Opcje.PlatnosciDataTable>((Func<Opcje.PlatnosciDataTable, bool>) (a => a.fp_Id == dane.Ustawienia.GiftCard)))
          {
            czyJestKartaPodarunkowa = true;
            giftCardTyp = platnosciDataTable2.fp_Typ;
            giftCardTermin = platnosciDataTable2.fp_Termin;
          }
          if (czyJestKartaPodarunkowa)
          {
            kwotaPlatnosci = dane.WartBrutto - dane.PayGiftCard;
            platnosci_frp.setPlatnosc(giftCardTyp, dane.Ustawienia.GiftCard, dane.PayGiftCard, giftCardTermin);
          }
        }
        platnosci_frp.setPlatnosc(typPlatnosci, dane.Ustawienia.FormaPlatnosciSklep, kwotaPlatnosci, terminPlatnosci);
      }
      else if (dane.Ustawienia.Platnosci != null)
      {
        // Otherwise the configured default form takes the full gross value. With no payment table
        // at all, platnosci_frp keeps its initial values.
        foreach (Opcje.PlatnosciDataTable platnosciDataTable in ((IEnumerable<Opcje.PlatnosciDataTable>) dane.Ustawienia.Platnosci).Where<Opcje.PlatnosciDataTable>((Func<Opcje.PlatnosciDataTable, bool>) (a => a.fp_Id == dane.Ustawienia.FormaPlatnosci)))
        {
          typPlatnosci = platnosciDataTable.fp_Typ;
          terminPlatnosci = platnosciDataTable.fp_Termin;
          kontrahentPlatnosciId = platnosciDataTable.KontrahentId;
        }
        platnosci_frp.setPlatnosc(typPlatnosci, dane.Ustawienia.FormaPlatnosci, dane.WartBrutto, terminPlatnosci);
      }
      dokument.Dok_PlatId = platnosci_frp.dok_PlatId;
      dokument.Dok_KartaId = platnosci_frp.dok_KartaId;
      dokument.Dok_KredytId = platnosci_frp.dok_KredytId;
      dokument.Dok_KwGotowka = platnosci_frp.dok_KwGotowka;
      dokument.Dok_KwKarta = platnosci_frp.dok_KwKarta;
      dokument.Dok_KwKredyt = platnosci_frp.dok_KwKredyt;
      dokument.Dok_KwPrzelew = platnosci_frp.dok_KwPrzelew;
      dokument.Dok_KwDoZaplaty = platnosci_frp.dok_KwDoZaplaty;
      // This value is computed again further down from dane.KwWartosc, which is the one saved.
      dokument.Dok_KwWartosc = this.PrzeliczNaKurs(platnosci_frp.dok_KwWartosc, dokument.Dok_WalutaKurs, dokument.dok_WalutaLiczbaJednostek);
      // The due date is the issue date plus the payment form's term in days.
      dokument.Dok_PlatTermin = dateTime1.AddDays((double) platnosci_frp.TerminDni);
      // All totals go through PrzeliczNaKurs with the header rate and unit count. For PLN, these
      // are 1 and 1.
      dokument.Dok_WartTwNetto = this.PrzeliczNaKurs(dane.NettoTW, dokument.Dok_WalutaKurs, dokument.dok_WalutaLiczbaJednostek);
      dokument.Dok_WartUsNetto = this.PrzeliczNaKurs(dane.NettoUS, dokument.Dok_WalutaKurs, dokument.dok_WalutaLiczbaJednostek);
      dokument.Dok_WartTwBrutto = this.PrzeliczNaKurs(dane.BruttoTW, dokument.Dok_WalutaKurs, dokument.dok_WalutaLiczbaJednostek);
      dokument.Dok_WartUsBrutto = this.PrzeliczNaKurs(dane.BruttoUS, dokument.Dok_WalutaKurs, dokument.dok_WalutaLiczbaJednostek);
      dokument.Dok_WartNetto = this.PrzeliczNaKurs(dane.WartNetto, dokument.Dok_WalutaKurs, dokument.dok_WalutaLiczbaJednostek);
      dokument.Dok_WartVat = this.PrzeliczNaKurs(dane.WartVat, dokument.Dok_WalutaKurs, dokument.dok_WalutaLiczbaJednostek);
      dokument.Dok_WartBrutto = this.PrzeliczNaKurs(dane.WartBrutto, dokument.Dok_WalutaKurs, dokument.dok_WalutaLiczbaJednostek);
      dokument.Dok_KwWartosc = this.PrzeliczNaKurs(dane.KwWartosc, dokument.Dok_WalutaKurs, dokument.dok_WalutaLiczbaJednostek);
      // Every custom field of the order is also written as an extra field of the document.
      if (dane.PolaWlasne != null && dane.PolaWlasne.Count > 0)
        dokument.PolaDodatkowe = dane.PolaWlasne.Select<UwagiPolaWlasne, subiekt_api.dok.PolaWlasne>((Func<UwagiPolaWlasne, subiekt_api.dok.PolaWlasne>) (a => new subiekt_api.dok.PolaWlasne()
        {
          Name = a.Pole,
          Value = a.Wartosc
        })).ToList<subiekt_api.dok.PolaWlasne>();
      if (dane.CzyAktualizowac && dokument.Dok_Id > 0)
      {
        // An update is allowed only for status 6 or 7, and only when SprawdzStatusEx returns 0 or
        // less. Otherwise it stops with EventID 1. Zmien saves the header. The lines described by
        // the order are then removed, and the list passed by ref is handed on to line creation in
        // update mode.
        int statusDokumentu = dokument.SprawdzStatus(dokument.Dok_Id);
        dokument.SprawdzStatusEx(dokument.Dok_Id);
        if (statusDokumentu != 6 && statusDokumentu != 7 || dokument.SprawdzStatusEx(dokument.Dok_Id) > 0)
        {
          flag = false;
          this.ErrMsg = "Aktualizacja dokumentu: Status dokumentu nie pozwala na aktualizację. Dokument: " + dane.NrPelnyOryg;
          this.EventID = 1;
        }
        else if (dokument.Zmien())
        {
          List<subiekt_api.dok.dokument.RemoveItem> removeItemList = dane.Linie.Select<Linia, subiekt_api.dok.dokument.RemoveItem>((Func<Linia, subiekt_api.dok.dokument.RemoveItem>) (a => new subiekt_api.dok.dokument.RemoveItem()
          {
            Order = a.Order,
            EAN = a.EAN,
            Qty = a.Ilosc,
            SKU = a.Symbol
          })).ToList<subiekt_api.dok.dokument.RemoveItem>();
          if (!dokument.UsunPozycje(dokument.Dok_Id, dane.ReserviationType, dane.UstawieniaLinia.poCzymSzykacProduktu, ref removeItemList))
          {
            flag = false;
            this.ErrMsg = "Aktualizacja dokumentu (usuwanie): " + dokument.ErrMsg;
          }
          else
            flag = this.DodawaniePozycjiDoZamowienia(dokument, poziomCen, dane, kurs, transaction.Country > 0 ? transaction.Country : dane.Kraj, dane.OrderPurchisePrice, dane.GUID, true, dane.SklepId, dane.BruttoRabat, dane.Kompensata, true, rodzajOperacjiVat, removeItemList);
        }
        else
        {
          flag = false;
          this.ErrMsg = "Aktualizacja dokumentu: " + dokument.ErrMsg;
          // A failure while adding extended fields is reported as EventID 21, and any other header
          // update failure as 3.
          if (dokument.ErrMsg.Contains("Błąd przy dodawaniu pól rozszerzonych do zamówienia"))
            this.EventID = 21;
          else
            this.EventID = 3;
        }
      }
      else if (!dokument.Dodaj())
      {
        // Dodaj inserts the new header. If that fails, EventID is 21 or 14 as above. If it
        // succeeds, the lines are added in insert mode with no removal list. Both paths pass the
        // contractor's country when known, and dane.Kraj otherwise.
        flag = false;
        this.ErrMsg = "Błąd przy dodawaniu dokumentów: " + dokument.ErrMsg;
        if (dokument.ErrMsg.Contains("Błąd przy dodawaniu pól rozszerzonych do zamówienia"))
          this.EventID = 21;
        else
          this.EventID = 14;
      }
      else
        flag = this.DodawaniePozycjiDoZamowienia(dokument, poziomCen, dane, kurs, transaction.Country > 0 ? transaction.Country : dane.Kraj, dane.OrderPurchisePrice, dane.GUID, false, dane.SklepId, dane.BruttoRabat, dane.Kompensata, false, rodzajOperacjiVat, null);
      // The follow-up steps run only after a successful save. Otherwise dane.Id is reset to 0.
      // Completion treats status 7 as its flag, stores the completion state and appends warehouse
      // receipts to dane.PZ. ZapisPlatnosc then replaces flag with its own result.
      if (flag)
      {
        SubiektGT.CompleteOrder completeOrder = KompletacjaZamowienia(dokument.Dok_Id, dane.Status == 7, dane.PZOne2One, dane.PZWarehouse, dane.NrPelnyOryg, dokument.Dok_MagId, new List<SubiektGT.CheckTowar>(), (global::System.Data.SqlClient.SqlConnection) this.Conn, (global::System.Data.SqlClient.SqlTransaction) this.Trans, dane.Waluta, dane.Linie, dane.Distributors, new long?(dane.SklepId));
        dane.Kompletacja = completeOrder.Complete;
        dane.PZ.AddRange((IEnumerable<DropShippingOrder>) completeOrder.WarehouseReceipt);
        if (dane.Ustawienia.polePlatnosci != string.Empty)
          flag = this.ZapisPlatnosc(dokument.Dok_Id, dane.Ustawienia.polePlatnosci, dane.Ustawienia.PlatnosciTekst);
        // The shop number is kept here, because dane.NrPelnyOryg is replaced below by the number
        // Subiekt assigned.
        string nrPelnyOryg = dane.NrPelnyOryg;
        // An incomplete order uses the alternative flag id, when one is set.
        if (!dane.Kompletacja && dane.FlagIdInputAlternative > 0)
          dane.FlagIdInput = dane.FlagIdInputAlternative;
        // The flag is written only if everything so far succeeded. Its failure prefixes ErrMsg and
        // sets EventID 15.
        if (flag && dane.FlagInput && !this.ZapiszFlage(dokument.Dok_Id, dokument.Dok_PersonelId, dane.FlagIdInput, "Dodanie nowego zamówienia przez s2s"))
        {
          flag = false;
          this.ErrMsg = "Błąd przy dodawaniu flag: " + this.ErrMsg;
          this.EventID = 15;
        }
        // Id and number are written back even if the payment field or the flag failed.
        dane.Id = dokument.Dok_Id;
        dane.NrPelnyOryg = this.GetNumber(dokument.Dok_Id);
        // A bank operation is added only for banking orders that have an account, a KontrahentId
        // from the payment table and a positive paid amount. Cesja carries that KontrahentId. The
        // rate date falls back to the issue date when the header has none. A failed operation is
        // not added to KP and does not change the result.
        if (dane.IsBankingOperation && dane.BankAccount > 0 && kontrahentPlatnosciId > 0)
        {
          Decimal? zaplacono = dane.Zaplacono;
          Decimal num10 = 0M;
          if (zaplacono.GetValueOrDefault() > num10 & zaplacono.HasValue)
          {
            ResultDocument resultDocument;
            SubiektGT.BankOperation bankOperation = new SubiektGT.BankOperation()
            {
              BankAccount = dane.BankAccount,
              ShopNumber = nrPelnyOryg,
              OrderNumber = dane.NrPelnyOryg
            };
            zaplacono = dane.Zaplacono;
            bankOperation.Amount = zaplacono.Value;
            bankOperation.Cesja = kontrahentPlatnosciId;
            bankOperation.Currency = dane.Waluta;
            bankOperation.Date = dane.DataWyst;
            bankOperation.TransactionId = dane.NumerTransakcji;
            bankOperation.WalutaDataKursu = dokument.dok_WalutaDataKursu ?? dane.DataWyst;
            bankOperation.WalutaRodzajKursu = dokument.Dok_WalutaRodzajKursu;
            bankOperation.WalutaKurs = dokument.Dok_WalutaKurs;
            resultDocument = this.DodajOperacjeBankowa(bankOperation);
            if (!resultDocument.Error)
              dane.KP.Add(resultDocument);
          }
        }
      }
      else
        dane.Id = 0;
      dokument = null;
      return flag;
    }
  }
}
