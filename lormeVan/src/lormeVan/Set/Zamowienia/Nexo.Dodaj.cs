/*
 * Imports shop orders into Nexo through the Sfera handle held in Conn. Dodaj is the entry point:
 * it removes or cancels an existing order, or creates an offer or an order, and then may issue an
 * internal release (RW) from that order. The helpers look up delivery methods and currencies, and
 * choose a warehouse whose stock covers an order's products. Outcomes are reported through the
 * shared ErrMsg and EventID fields and a bool return rather than by throwing, so callers read
 * those fields right after each call.
 */
using static emo.SharedCode.webAPI.Order.Dokumenty;
using lormeVan.Set.Kontrahent;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.Dokumenty;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.Kasa;
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.ModelOrganizacyjny;
using InsERT.Moria.Sfera;
using InsERT.Moria.Waluty;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Mox.Validation;
using static subiekt_api.sys;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace lormeVan.Set.Zamowienia
{
    public partial class Nexo : IZamowienia, IDisposable
    {
        /// <summary>
        /// Finds a delivery method by id and returns null if none matches. If the method's
        /// WidocznyNumerPrzesylki is 0, it sets the flag to 1 and saves, so afterwards the returned
        /// record has the flag on. Exceptions are caught into ErrMsg, and whatever sm held at that
        /// point is returned.
        /// </summary>
        private SposobDostawy getDostawa(int dostawa)
        {
            ISposobyDostaw smObiekt = null;
            SposobDostawy sm = null;
            try
            {
                smObiekt = ((Uchwyt)Conn).PodajObiektTypu<ISposobyDostaw>();
                sm = smObiekt.Dane.Wszystkie().Where(d =>  d.Id == dostawa).FirstOrDefault();

                // The flag is only switched on once; a method that already has it set is returned
                // as read, with no save.
                if(sm != null && sm.WidocznyNumerPrzesylki == 0)
                {
                    using (ISposobDostawy dostawaMod = smObiekt.Znajdz(sm))
                    {
                        dostawaMod.Dane.WidocznyNumerPrzesylki = 1;
                        if (!dostawaMod.Zapisz())
                        {
                            foreach (ITypedDataErrorInfo error in dostawaMod.Bledy)
                            {
                                foreach (var Error in error.MemberErrors)
                                {
                                    // Each pass overwrites ErrMsg, so only the key of the last
                                    // member error survives, and sm stays the unsaved record.
                                    ErrMsg = string.Format("Błąd podczas importu zamówień do Subiekt Nexo. Dostawa: {0},  opis błędu: {1}",
                                        dostawaMod.Dane.Nazwa, Error.Key);
                                }
                            }
                        }
                        else
                        {
                            // Replaces the looked-up row with the saved data so the caller sees
                            // the updated flag.
                            sm = dostawaMod.Dane;
                        }
                    }
                }

            }
            catch (Exception ec)
            {
                ErrMsg = ec.Message;

            }
            finally
            {
                smObiekt = null;
            }

            return sm;
        }

        /// <summary>
        /// Matches the currency symbol after upper-casing the input, so "eur" finds "EUR". An
        /// unknown symbol falls back to PLN.
        /// </summary>
        private Waluta getWaluta(string waluta)
        {
            IWaluty walObiekt = null;
            Waluta wal = null;
            try
            {
                walObiekt = ((Uchwyt)Conn).PodajObiektTypu<IWaluty>();
                wal = walObiekt.Dane.Wszystkie().Where(w => w.Symbol == waluta.ToUpper()).FirstOrDefault();
                if(wal == null)
                {
                    wal = walObiekt.DaneDomyslne.PLN;
                }
            }
            catch (Exception)
            {
                // Any exception also yields PLN, including a null waluta failing on ToUpper. The
                // container is fetched again because the failure may have happened before
                // walObiekt was assigned.
                walObiekt = ((Uchwyt)Conn).PodajObiektTypu<IWaluty>();
                wal = walObiekt.DaneDomyslne.PLN;
            }
            finally
            {
                walObiekt = null;
            }

            return wal;
        }

        /// <summary>
        /// Reads available stock by querying the StanyMagazynowe table directly over the handle's
        /// SQL connection. If either list is empty, no query runs and an empty list is returned.
        /// For example, products [5,7] and warehouses [1] give "Asortyment_Id in (5,7) and
        /// Magazyn_Id in (1)". A product and warehouse pair with no stock row is simply absent from
        /// the result.
        /// </summary>
        private List<Stany> CheckStanMagazyn(List<int> lProdukty, List<int> lMagazyny)
        {
            List<Stany> lProdStan = new List<Stany>();
            if(lProdukty.Count > 0 && lMagazyny.Count > 0)
            {
                using (SqlCommand cmd = new SqlCommand(string.Format(" Select [IloscDostepna], Magazyn_Id, Asortyment_Id "
                + " from [ModelDanychContainer].[StanyMagazynowe] Where Asortyment_Id in ({0}) and Magazyn_Id in ({1})", 
                string.Join(",", lProdukty.ToArray()), string.Join(",", lMagazyny.ToArray())), ((Uchwyt)Conn).PodajPolaczenie()))
                {
                    using (SqlDataAdapter sqlSA = new SqlDataAdapter(cmd))
                    {
                        using (DataTable dtSQL = new DataTable())
                        {
                            // SqlDataAdapter.Fill opens the connection if it is closed and
                            // restores its previous state afterwards.
                            sqlSA.Fill(dtSQL);
                            foreach (DataRow dSQL in dtSQL.Rows)
                            {
                                int IdProd = 0;
                                int IdMag = 0;
                                decimal iloscDostepna = 0;
                                // A value that fails to parse is left as 0, so a bad stock value
                                // reads as no stock.
                                Int32.TryParse(dSQL["Asortyment_Id"].ToString(), out IdProd);
                                Int32.TryParse(dSQL["Magazyn_Id"].ToString(), out IdMag);
                                decimal.TryParse(dSQL["IloscDostepna"].ToString(), out iloscDostepna);
                                lProdStan.Add(new Stany(){ Stan = iloscDostepna, Magazyn = IdMag, Towar = IdProd});
                            }
                        }
                    }
                }

            }
            return lProdStan;
        }

        /// <summary>
        /// Returns the warehouse to use for an order's lines. It parses JakieMagazyny as
        /// comma-separated ids and skips entries that are blank, non-numeric or not positive, so
        /// "2,x,0,3" gives [2,3]. Stock is fetched only for these listed warehouses. A Magazyn that
        /// is not in the list therefore matches no stock rows and is kept only when there are no
        /// products to check. If no listed warehouse covers every product, the original Magazyn is
        /// returned unchanged.
        /// </summary>
        private int PodmienMagazyn(int Magazyn, List<emo.SharedCode.webAPI.Order.Dokumenty.Linia> linie, string JakieMagazyny, Opcje.Linia Ustawienia)
        {
            int akMagazyn = Magazyn;
            IAsortymenty iAsortymenty = ((Uchwyt)Conn).PodajObiektTypu<IAsortymenty>();
            Asortyment asortyment = null;
            
            List<int> lProdukty = new List<int>();
            List<int> lMagazyny = new List<int>();
            List<Stany> lProdStan;
            bool blednySymbol = false;
            foreach (string mag in JakieMagazyny.Split(','))
            {
                int vMag = 0;
                Int32.TryParse(mag, out vMag);
                if(vMag > 0)
                {
                    lMagazyny.Add(vMag);
                }
            }
            foreach (var l in linie)
            {
                
                // Lines whose symbol cannot be resolved return null and are skipped, so they do
                // not limit the choice of warehouse. The out flags are not read here.
                asortyment = SzukajSymbolu(1, l, iAsortymenty, Ustawienia, out blednySymbol, out string blednyTow);
                if(asortyment != null)
                {
                    string symbol = asortyment.Symbol.ToLower();
                    // Service items have no stock, so they are left out of the count that each
                    // warehouse must match.
                    if(!this.CzyUsluga(symbol))
                    {
                        if(!lProdukty.Contains(asortyment.Id))
                            lProdukty.Add(asortyment.Id);
                    }
                }
            }
            lProdStan = CheckStanMagazyn(lProdukty, lMagazyny);
            // The warehouse is kept only if it has available stock for every non-service product.
            // Rows with zero stock do not count. Example: with 3 products and 2
            // matching rows, the current warehouse is rejected. If the same product appears on two
            // lines, its id is added only once, matching the single row that comes back.
            if(lProdStan.Where(t =>  akMagazyn == t.Magazyn && t.Stan > 0 ).Count() == lProdukty.Count())
            {
                akMagazyn = Magazyn;
            }
            else
            {   
                // Candidates are tried in the order given in JakieMagazyny, and the first one with
                // positive stock for every product wins.
                foreach(int nowyMag in lMagazyny.Where(m => m != Magazyn))
                {
                    if(lProdStan.Where(t => nowyMag == t.Magazyn && t.Stan > 0).Count() == lProdukty.Count())
                    {
                        akMagazyn = nowyMag;
                        break;
                    }

                }
            }

            return akMagazyn;
        }

        /// <summary>
        /// Entry point for one shop order. It clears ErrMsg and either removes the order or creates
        /// a document, and sets EventID: 7 for a successful removal, 8 for a failed one, 9 and 10
        /// for RW success and failure, and 27 for the stock block. Offers are chosen by
        /// TypDokumentu 16777216, and anything else becomes an order.
        /// </summary>
        public bool Dodaj(lormeVan.Set.Zamowienia.Dane dane, lormeVan.Set.Kontrahent.Adres adrDostawy)
        {
            this.ErrMsg = string.Empty;
            bool poprawnie = true;
            if(dane.RemoveOrder)
            {
                poprawnie = this.RemoveOrder(dane, adrDostawy);
                // The shop status update is turned off for removals whether or not they succeed.
                dane.IsUpdateShopStatus = false;
                if (poprawnie)
                {
                    EventID = 7;
                }
                else
                {
                    // Keeps the 28 that RemoveOrder sets when no order was found, so callers can
                    // tell a missing order from a failed deletion.
                    if(this.EventID != 28)
                        EventID = 8;
                }
            }
            else
            {
                if(dane.TypDokumentu == 16777216)
                {
                    poprawnie = this.MakeOffer(dane, adrDostawy);
                }
                else
                {
                    poprawnie = this.MakeOrder(dane, adrDostawy);
                }

                // This check runs after the document has already been created, so the result
                // becomes false with EventID 27 even if MakeOffer or MakeOrder succeeded. In that
                // case no RW is issued.
                if(dane.WithoutStockOnWarehouse && !dane.Kompletacja)
                {
                    this.EventID = 27;
                    this.ErrMsg = string.Format("Zamówienie: *{0}* . Włączono blokadę importu zamówień z powodu braku towaru.", dane.NrShop);
                    poprawnie =  false;
                }
                else if(dane.MakeRW & poprawnie)
                {
                    // Uses dane.Id and dane.NrPelnyOryg as they stand after the document was
                    // created. A non-positive Id makes AddRW report that the order was not found.
                    poprawnie = this.AddRW(dane.Id, dane.NrPelnyOryg);
                    dane.IsUpdateShopStatus = false;
                    if(poprawnie)
                    {
                        EventID = 9;
                    }
                    else
                    {
                        EventID = 10;
                    }

                }

            }
            return poprawnie;
        }

        /// <summary>
        /// Finds the order by Id when it is positive, and otherwise, or when that finds nothing, by
        /// matching NumerZewnetrzny to NrPelnyOryg. It then either marks the order cancelled or
        /// deletes it. Any failure leaves ErrMsg set and returns false.
        /// </summary>
        private bool RemoveOrder(lormeVan.Set.Zamowienia.Dane dane, lormeVan.Set.Kontrahent.Adres adrDostawy)
        {
            this.ErrMsg = string.Empty;
            bool poprawnie = true;
            DokumentZK mDok = null;
            IZamowieniaOdKlientow mDokObiekt = null;
            IStatusyDokumentow mStatus = null;
            try
            {
                mStatus = ((Uchwyt)Conn).PodajObiektTypu<IStatusyDokumentow>();
                mDokObiekt = ((Uchwyt)Conn).PodajObiektTypu<IZamowieniaOdKlientow>();
                var config = ((Uchwyt)Conn).PodajObiektTypu<IKonfiguracje>().DaneDomyslne.ZamowienieOdKlienta;
                if (dane.Id > 0)
                {
                    mDok = mDokObiekt.Dane.Wszystkie().Where(p => p.Id == dane.Id).FirstOrDefault();
                }
                if(mDok == null)
                {
                    mDok = mDokObiekt.Dane.Wszystkie().Where(p => p.NumerZewnetrzny == dane.NrPelnyOryg).FirstOrDefault();
                }

                if(mDok != null)
                {
                    IZamowienieOdKlienta doc = mDokObiekt.Znajdz(mDok);
                    // Writes the Nexo id and full internal signature back into dane, so the error
                    // messages below and the caller use the Nexo number rather than the shop
                    // number.
                    dane.Id = doc.Dane.Id;
                    dane.NrPelnyOryg = doc.Dane.NumerWewnetrzny.PelnaSygnatura;
                    dane.IsUpdateShopStatus = false;
                    // A cancelled order is kept with the cancelled status instead of being
                    // deleted. Any other removal deletes the document, and a refused deletion is
                    // an error.
                    if (dane.Anulowany)
                    {
                        mStatus = ((Uchwyt)Conn).PodajObiektTypu<IStatusyDokumentow>();
                        //Status anulowane dla danego dokumentu
                        doc.Dane.StatusDokumentu = mStatus.DaneDomyslne.ZamowienieOdKlienta_Anulowane;
                        if (!doc.Zapisz())
                        {
                            poprawnie = false;
                            ErrMsg = string.Format("Błąd przy anulowaniu zamówienia *{0}*. Opis: {1}.", dane.NrPelnyOryg, GetDocumentError((Uchwyt)Conn, doc));
                        }
                        
                    }
                    else
                    {
                        if (!doc.Usun())
                        {
                            poprawnie = false;
                            ErrMsg = string.Format("Błąd przy usuwaniu zamówienia *{0}*. Opis: {1}.", dane.NrPelnyOryg, GetDocumentError((Uchwyt)Conn, doc));
                        }
                    }
                }
                else
                {
                    ErrMsg = string.Format("Błąd przy usuwaniu zamówienia *{0}*. Opis:  Nie znaleziono zamówienia do usunięcia.", dane.NrPelnyOryg);
                    // EventID 28 marks an order that was not found; Dodaj keeps this value instead
                    // of overwriting it with 8.
                    EventID = 28;
                    poprawnie = false;
                }
            }
            catch (Exception ec)
            {
                // An exception leaves EventID unchanged, so Dodaj then reports 8.
                ErrMsg = string.Format("Błąd przy usuwaniu zamówienia *{0}*. Opis: {1}.", dane.NrPelnyOryg, ec.Message);
                poprawnie = false;
            }


            return poprawnie;
        }
    
        /// <summary>
        /// Creates an internal release document from the order with the given Id and saves it with
        /// the Rozchod_WydanyTowar status. If Id is not positive or no order matches, it fails
        /// before anything is created.
        /// </summary>
        private bool AddRW(int Id,string numer)
        {
            this.ErrMsg = string.Empty;
            bool poprawnie = true;
            DokumentZK mDok = null;
            Konfiguracja mKonfiguracja;
            
            try
            {
                IStatusyDokumentow mStatus = ((Uchwyt)Conn).PodajObiektTypu<IStatusyDokumentow>();
                IRozchodyWewnetrzne mRWZewObiekt = ((Uchwyt)this.Conn).PodajObiektTypu<IRozchodyWewnetrzne>();
                mKonfiguracja = ((Uchwyt)this.Conn).PodajObiektTypu<IKonfiguracje>().DaneDomyslne.RozchodWewnetrzny;
                IZamowieniaOdKlientow mZamObiekt = ((Uchwyt)Conn).PodajObiektTypu<IZamowieniaOdKlientow>();
                IPodmioty moObiekt = ((Uchwyt)this.Conn).PodajObiektTypu<IPodmioty>();
                if (Id > 0)
                {
                    mDok = mZamObiekt.Dane.Wszystkie().Where(p => p.Id == Id).FirstOrDefault();
                }
                if(mDok == null)
                {
                    this.ErrMsg = string.Format("Nie znaleziono zamówienia *{0}* do kórego można dodać RW.", numer);
                    return false;
                }
                var magazyn = ((Uchwyt)Conn).PodajObiektTypu<IMagazyny>().Dane.Wszystkie().Where(m => m.Id == mDok.MagazynId).FirstOrDefault();

                using (IRozchodWewnetrzny rwZew = mRWZewObiekt.Utworz(mKonfiguracja))
                {
                    // The grouping parameters copy the order's delivery place, buyer, recipient
                    // and recalculation operations. They use
                    // MetodaGrupowaniaPozycji.Niceneizmieniane and
                    // MetodaWyliczeniaCen.Cenyprzychodow, and carry over no immediate payments or
                    // prepayments.
                    ParametryGrupowaniaDS parametryGrupowania = new ParametryGrupowaniaDS();
                    parametryGrupowania.MetodaGrupowaniaPozycji = MetodaGrupowaniaPozycji.Niceneizmieniane;
                    parametryGrupowania.MetodaWyliczeniaCen = MetodaWyliczeniaCen.Cenyprzychodow;
                    parametryGrupowania.MiejsceDostawy = mDok.MiejsceDostawy;
                    parametryGrupowania.MiejsceDostawyTyp = MiejsceDostawyTyp.Niepodane;
                    parametryGrupowania.NabywcaSprzedawca = mDok.NabywcaSprzedawcaWybrany;
                    parametryGrupowania.OdbiorcaDostawca = mDok.OdbiorcaWybrany;
                    parametryGrupowania.PrzeniesNatychmiastowe = PrzenoszeniePlatnosciNatychmiastowych.Nieprzenos;
                    parametryGrupowania.PrzeniesPrzedplaty = PrzenoszeniePrzedplat.Nieprzenos;
                    parametryGrupowania.OperacjePrzeliczaniaDokumentu = mDok.OperacjePrzeliczaniaDokumentu;
                    // All positions of the order are passed in, so the release covers the whole
                    // order.
                    rwZew.WypelnijNaPodstawieZK(mDok.Pozycje, mDok, parametryGrupowania);
                    
                    rwZew.Dane.StatusDokumentu = mStatus.DaneDomyslne.Rozchod_WydanyTowar;
                    if (!rwZew.Zapisz())
                    {
                        ErrMsg = string.Empty;
                        string errMsg = string.Empty;
                        // Error entries are joined with no separator. The symbol is included only
                        // when it is present.
                        foreach (var err in Rozszerzenia.PodajBledy((Uchwyt)Conn, rwZew))
                        {
                            if(!string.IsNullOrEmpty(err.Symbol))
                            {
                                errMsg += string.Format("Symbol: {2}, Ważność: {0}, Informacja: {1}",
                                err.Waznosc.ToString(), err.Tresc, err.Symbol);
                            }
                            else
                            {
                                errMsg += string.Format("Ważność: {0}, Informacja: {1}",
                                err.Waznosc.ToString(), err.Tresc);
                            }
                        }
                        // Zapisz can fail without reporting any errors, and that case still
                        // returns false, with a generic message naming the order.
                        if (errMsg == string.Empty)
                        {
                            ErrMsg = string.Format("API Nexo nie pozwoliło zapisać dokumentu RW jednak nie podało komunikatu o błędzie. Zamówienie {0}", numer);
                            poprawnie = false;
                        }
                        else
                        {
                            //Błąd
                            ErrMsg = string.Format("Błąd przy zapisie RW. Do zamówienia {0}. Opis: {1} ", numer, errMsg);
                            poprawnie = false;
                        }
                    }
                }
            }
            catch (Exception ec)
            {
                ErrMsg = string.Format("Błąd przy dodawaniu RW do zamówienia *{0}*. Opis: {1}", numer, ec.Message);
                poprawnie = false;
            }

            return poprawnie;
        }

        /// <summary>
        /// Returns true only when an order with this Id exists and CzyZamkniety reports it closed.
        /// In that case ErrMsg names both the incoming number and the order's internal signature. A
        /// missing order or an exception returns false; after an exception, ErrMsg holds the error.
        /// </summary>
        public bool IsCompleted(int ID, string Numer)
        {
            bool ret = false;
            IZamowieniaOdKlientow mDokObiekt = null;
            try
            {
                mDokObiekt = ((Uchwyt)Conn).PodajObiektTypu<IZamowieniaOdKlientow>();
                DokumentZK mDok = mDokObiekt.Dane.Wszystkie().Where(p => p.Id == ID).FirstOrDefault();
                if (mDok != null)
                {
                    if(mDok.CzyZamkniety())
                    {
                        using (IZamowienieOdKlienta doc = mDokObiekt.Znajdz(mDok))
                        {
                            this.ErrMsg = string.Format("Dokument o numerze *{0}* nie może zostać zaimportowany. Zamówienie *{1}* zostało zrealizowane.",
                            Numer,
                            mDok.NumerWewnetrzny.PelnaSygnatura);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ec)
            {
                ErrMsg = "Błąd przy sprawdzaniu czy zamówienia jest skompletowane. Opis " + ec.Message;
            }

            return ret;
        }

        /// <summary>
        /// Deletes the cash operation whose Numer equals numerPlatnosci and returns a RemoveKP
        /// result with its id and number. If the delete is refused or throws, the result has Error
        /// set and ErrorMsg filled.
        /// </summary>
        public ResultDocument DeletePayment(InsERT.Moria.ModelDanych.Podmiot kontrahent, string numerPlatnosci)
        {
            ResultDocument ret = new ResultDocument { ID = 0, Numer = string.Empty, TypeID = TypeDocument.RemoveKP };
            try
            {
                InsERT.Moria.Kasa.IOperacjeKasowe Kontener = ((InsERT.Moria.Sfera.Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Kasa.IOperacjeKasowe>();
                var query = Kontener.Dane.Wszystkie().Where(a => a.Numer == numerPlatnosci).FirstOrDefault();
                {
                    if (query != null)
                    {
                        IOperacjaKasowa operacjaMod = Kontener.Znajdz( (OperacjaKasowa)query);
                        ret.Numer = operacjaMod.Dane.Numer; 
                        ret.ID = operacjaMod.Dane.Id;
                        if (operacjaMod.Usun())
                        {
                            ret.Error = false;
                        }
                        else
                        {
                            ret.ErrorMsg = "Błąd podczsa kasowania płatności. Opis: API Nexo nie pozwoliło usunąć płatności.";
                            ret.Error = true;
                        }

                    }
                    else
                    {
                        // A payment that does not exist counts as already removed: Error is false,
                        // ID is 0 and Numer is empty.
                        ret.Error = false;
                    }
                }
            }
            catch (Exception ec)
            {
                ret.ErrorMsg = "Błąd podczsa kasowania płatności. Opis: " + ec.Message;
                ret.Error = true;
            }
            return ret;
        }
    }
}
