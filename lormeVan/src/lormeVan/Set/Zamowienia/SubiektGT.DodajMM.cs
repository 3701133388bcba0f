/*
 * Plans inter-warehouse transfer (MM) lines for incoming order lines, records delivery documents
 * in Subiekt GT tables, and wraps number and warehouse lookups from the `sys` helpers. DodajMM
 * checks the settings and hands off to DodajMMPrzezSfere. That method has ZebranieDanych gather
 * non-service lines into an `MM` collection. For each item it reads per-warehouse stock through
 * CheckStan, decides whether a transfer is needed, and splits the missing quantity across source
 * warehouses in priority order. It then shows the proposal in PodgladMMForm on a dedicated STA
 * thread and waits for it. Every database call shares the instance's `Conn` and `Trans`, and
 * failures are reported through `ErrMsg`.
 */
using bralaVik;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using Dokument = emo.SharedCode.webAPI.Order.Dokumenty.Dokument;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using subiekt_api;
using subiekt_api.dok;
using System;
using static lormeVan.Set.Zamowienia.ImportDokumentu;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;

namespace lormeVan.Set.Zamowienia
{
    public partial class SubiektGT : IZamowienia, IDisposable
    {
        #region s2s

        /// <summary>
        /// Walks every line of every document and skips lines whose lowercased symbol CzyUsluga
        /// reports as a service. It resolves the product id with SzukajSymbolu, using line options
        /// copied field by field from the MM settings. Each resolved product goes into `przedmioty`
        /// together with its order id, number, GUID, target warehouse and AllwaysMM flag.
        /// </summary>
        private void ZebranieDanych(List<Dokument> zam, Opcje.MM Ustawienia, MM przedmioty)
        {
            // Cleared here so that any message left afterwards comes from this collection pass.
            ErrMsg = string.Empty;
            foreach (Dokument d in zam)
            {
                foreach (Linia l in d.Linie)
                {
                    // nie dodajemy usług
                    if (CzyUsluga(l.Symbol.ToLower()))
                        continue;

                    bool blad_wKomentarz = false;
                    string komentarz_blad = string.Empty;
                    int towar_id = SzukajSymbolu(1, l, new Opcje.Linia
                    {
                        SymbolToId = Ustawienia.SymbolToId,
                        separatorAtrybutu = Ustawienia.separatorAtrybutu,
                        CzyAtrybuty = Ustawienia.CzyAtrybut,
                        szukajPoEAN = Ustawienia.szukajPoEAN,
                        poCzymSzykacProduktu = Ustawienia.poCzymSzykacProduktu,
                        CzyAtrybutyzPolaWlasnego = Ustawienia.CzyAtrybutzPolaWlasnego
                    }, out blad_wKomentarz, out komentarz_blad);

                    // The id is turned back into the value of the `poCzymSzykacProduktu` field.
                    // CheckStan is later queried by that same field, so the two stay consistent.
                    // When the lookup returns an empty string, the line is silently left out of
                    // the transfer.
                    string symbol = sys.znajdzSymbolTowarupoId(Ustawienia.poCzymSzykacProduktu, towar_id, (SqlConnection)Conn, (SqlTransaction)Trans);
                    if (symbol != string.Empty)
                    {
                        przedmioty.Dodaj(d.Naglowek.OrderId, d.Naglowek.Numer, d.Naglowek.GUID, symbol, l.Ilosc, d.Naglowek.Magazyn, d.Naglowek.AllwaysMM);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when any id in the list, turned into text, equals `_magazyn` exactly. For
        /// example, list {1, 3} with "3" gives true, but "03" gives false because 3.ToString() is
        /// "3".
        /// </summary>
        private bool CheckMagazyn(List<int> _jakieMag, string _magazyn)
        {
            var flag = false;
            foreach (var jmag in _jakieMag)
            {
                if (jmag.ToString() == _magazyn)
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// In AlwaysMM mode every warehouse on the priority list may be a source.
        /// </summary>
        private bool CheckMagazynAlways(List<WarehouseOrder> _kolejnosc, int _magazyn)
        {
            return _kolejnosc.Any(a => a.Magazyn == _magazyn);
        }

        /// <summary>
        /// Fails every time: it sets ErrMsg and returns Result false with an empty line list.
        /// </summary>
        public ResultMM DodajZD(List<Dokument> zam, Opcje.MM Ustawienia)
        {
            ErrMsg = "Niezaimplementowano";
            return new ResultMM
            {
                Linias = new List<LiniaMM>(),
                Result = false
            };
        }

        /// <summary>
        /// Entry point for transfers. It needs a non-empty warehouse priority list and the Sfera
        /// option; otherwise it returns Result false with an empty line list and a message in
        /// ErrMsg.
        /// </summary>
        public ResultMM DodajMM(List<Dokument> zam, Opcje.MM Ustawienia)
        {
            ErrMsg = string.Empty;

            if (Ustawienia.KolejnoscMagazynow.Count == 0)
            {
                ErrMsg = "Nie zaznaczono magazynów dla MM w zakładce s2s->Subiekt->Magazyny";
                return new ResultMM
                {
                    Linias = new List<LiniaMM>(),
                    Result = false
                };
            }

            if (Ustawienia.WykonajMMPrzezSfere)
                return DodajMMPrzezSfere(zam, Ustawienia);

            ErrMsg = "Brak implementacji, należy wybrać opcję przez sferę.";
            return new ResultMM
            {
                Linias = new List<LiniaMM>(),
                Result = false
            };
        }

        /// <summary>
        /// Returns true only when exactly one `pw_Pole` row matches the name with the given type
        /// filters. Zero rows, duplicate rows or any exception, such as a bad connection string,
        /// all give false. It opens its own context from the connection string, so it does not take
        /// part in the current transaction.
        /// </summary>
        public static bool CheckField(string Field, string _conn)
        {
            try
            {
                using (var DB = new emo.Context.dcDataContext(_conn))
                {
                    string cmd = "Select pwp_Id from pw_Pole Where pwp_Nazwa=@p0 and pwp_TypObiektu=-27 and pwp_Typ=3";
                    var sql = DB.ExecuteQuery<int>(cmd, Field).ToList();
                    if (sql.Count == 1)
                        return true;
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// _magazyn and _ilosc are not used. Rows come back for every warehouse, and
        /// SortOrder carries the priority from warehouseOrder.
        /// </summary>
        public static List<MagazynyStan> CheckStan(string _symbol, int _magazyn, decimal _ilosc, SqlConnection _conn, SqlTransaction _trans, string poleSymbol, List<WarehouseOrder> warehouseOrder)
        {
            // Loads stock rows for the symbol in all warehouses and tags each row with a sort
            // priority.
            var res = new List<MagazynyStan>();
            try
            {
                using (var DB = new emo.Context.dcDataContext(_conn))
                {
                    DB.Transaction = _trans;
                    // The price per warehouse is the average `mr_Cena` of movement rows with a
                    // null `mr_DoId` for this product and warehouse when that average is positive,
                    // otherwise the list price `tc_CenaNetto0`. The filter column is `tw_Symbol`
                    // when `poleSymbol` is empty, else the `poleSymbol` text itself. Because all
                    // joins are inner joins, a product missing a stock, price or VAT-rate row
                    // returns nothing.
                    string cmd = $@"Select tw_Id, st_Stan, st_StanRez, st_MagId, mag_Nazwa, tw_IdVatSp, tw_JednMiary, tw_Symbol, case when ISNULL((Select AVG(mr_Cena) from [dbo].[dok_MagRuch] Where mr_TowId=tw_Id and mr_MagId =st_MagId and mr_DoId is null), 0) > 0 
   then ISNULL((Select AVG(mr_Cena) from [dbo].[dok_MagRuch] Where mr_TowId=tw_Id and mr_MagId =st_MagId and mr_DoId is null), 0) 
   else tc_CenaNetto0 end as tc_CenaNetto0, 
vat_Stawka from tw__Towar Inner JOIN tw_Stan on (st_TowId=tw_Id) Inner JOIN sl_Magazyn on (mag_Id=st_MagId) Inner JOIN tw_Cena on (tc_IdTowar=tw_Id) Inner JOIN sl_StawkaVAT on (vat_Id=tw_IdVatSp) Where {(string.IsNullOrEmpty(poleSymbol) ? "tw_Symbol" : poleSymbol)}=@p0";
                    res = DB.ExecuteQuery<MagazynyStan>(cmd, _symbol).ToList();

                    // Warehouses absent from the priority list get 1000, so they sort after every
                    // configured warehouse whose Order is below 1000.
                    foreach (var item in res)
                    {

                        var sortingRule = warehouseOrder.Where(a => a.Magazyn == item.st_MagId).FirstOrDefault();
                        if (sortingRule != null)
                        {
                            item.SortOrder = sortingRule.Order;
                        }
                        else
                        {
                            item.SortOrder = 1000;
                        }
                    }

                }
            }
            catch
            {
                // Any failure yields an empty list, so the caller finds no stock and builds no
                // lines for that item.
                res = new List<MagazynyStan>();
            }
            return res;
        }

        /// <summary>
        /// Builds MM lines per main warehouse and item, then shows them for confirmation.
        /// `_przedmiot.pozostalo` is the running quantity still to cover; both the check pass and
        /// the allocation pass reduce it in place.
        /// </summary>
        private ResultMM DodajMMPrzezSfere(List<Dokument> zam, Opcje.MM Ustawienia)
        {
            var result = new ResultMM { Result = false, Linias = new List<LiniaMM>() };

            ErrMsg = string.Empty;

            // Without connection details it returns the failure result and leaves ErrMsg empty.
            if (!ConnectionInfo.Przekazano)
                return result;

            // Checked once before the loop and only passed to the preview form.
            bool isExtendedField = CheckField(Ustawienia.PoleOrderId, ((SqlConnection)Conn).ConnectionString);
            MM _przedmioty = new MM();

            // OneToOne also decides each line's Numer below: the order number when true, "0" when
            // false.
            _przedmioty.OneToOne = Ustawienia.OneToOne;
            ZebranieDanych(zam, Ustawienia, _przedmioty);

            result.Linias = new List<LiniaMM>();


            // Main warehouses come back as strings; a non-numeric value leaves `glownyMagId` at 0.
            foreach (var magazynGlowny in _przedmioty.PobierzMagazynyGlowne())
            {
                var glownyMagId = 0;
                int.TryParse(magazynGlowny, out glownyMagId);

                // The list is materialised before the loop, and the loop changes `pozostalo` on
                // the items.
                foreach (mmItem _przedmiot in _przedmioty.Pobierz().Where(_pr => _pr.Magazyn == magazynGlowny).ToList())
                {
                    var strLog = string.Empty;
                    strLog = $"Dodawanie MM dla produktu: {_przedmiot.symbol}, wymagana ilość: {_przedmiot.ilosc}, Magazyn: {magazynGlowny}, numer zamówienia: {_przedmiot.NumerZam}, id zamówienia: {_przedmiot.OrderId}{Environment.NewLine}";
                    // Rows come back for every warehouse that holds the product, not only the main
                    // one.
                    var magAll = CheckStan(_przedmiot.symbol, glownyMagId, _przedmiot.ilosc, (SqlConnection)Conn, (SqlTransaction)Trans, Ustawienia.poCzymSzykacProduktu, Ustawienia.KolejnoscMagazynow);
                    var flag = false;

                    // Tutaj wykonujemy przypadek sytuacji w której mamy pod kontrolą magazyn
                    // w opcji AlwaysMM mogą zostać wybrane wszystkie elementy ze stanem -1 (nadstan)
                    var MagazynToUjecie = Ustawienia.KolejnoscMagazynow.Where(ar => ar.Magazyn == glownyMagId)?.FirstOrDefault();

                    // Sprawdzenie czy jest włączona opcja Always MM
                    if (_przedmiot.AlwaysMM)
                    {
                        // In AlwaysMM mode `flag` is forced true and `pozostalo` is not reduced in
                        // this branch. The loop only writes to the log and sets `MagazynToUjecie`
                        // to null whenever a visited warehouse has less free stock than the
                        // remaining quantity. A null `MagazynToUjecie` means the exclusion list is
                        // not applied later.
                        strLog += $"Włączona opcja AlwaysMM.{Environment.NewLine}";
                        // przesunięcie zarezerwowane element zarowno dla dodatnich jak i ujemnych

                        flag = true; // nie ma znaczenia czy potrzebujemy czy nie

                        // Only warehouses on the priority list are visited, largest current stock
                        // first.
                        foreach (var m in magAll.Where(ar => CheckMagazynAlways(Ustawienia.KolejnoscMagazynow, ar.st_MagId)).OrderByDescending(ar => ar.st_Stan))
                        {
                            if (_przedmiot.pozostalo <= 0)
                                break;
                            // Missing stock or reservation values count as 0, so free stock is
                            // `st_Stan - st_StanRez`.
                            decimal m_st_stan = m.st_Stan ?? 0;
                            decimal m_st_stanRez = m.st_StanRez ?? 0;
                            decimal e = m_st_stan - m_st_stanRez;

                            // nie mamy wszystkiego potrzebnego towaru na danym magazynie i wyłączone wykluczenie
                            if (e < _przedmiot.pozostalo)
                            {
                                strLog += $"Opcja wykluczenie wyłączona.{Environment.NewLine}Stan bieżący: {m_st_stan.ToString("N2")}, zarezerwowane: {m_st_stanRez.ToString("N2")}. Wymagana ilość: {_przedmiot.ilosc.ToString("N2")}. {Environment.NewLine}";
                                MagazynToUjecie = null;
                            }
                            else
                            {
                                strLog += $"Nie wymaga przesunięcia jednak włączona opcja AlwaysMM wymusi przesunięcie. Dostępne:{e.ToString("N2")}. Pozostało do pobrania: {_przedmiot.pozostalo.ToString("N2")}{Environment.NewLine}. ";
                            }
                        }
                    }
                    else
                    {
                        // Normalna sytuacja z przesunięciami w oparciu o wybrane magazyny
                        foreach (var m in magAll.Where(ar => CheckMagazyn(Ustawienia.ujeciaMagzaynw, ar.st_MagId.ToString())).OrderByDescending(ar => ar.st_Stan))
                        {
                            // Only warehouses listed in `ujeciaMagzaynw` are checked, largest
                            // stock first. Example: 10 needed, and the first warehouse has 4 free,
                            // so `flag` is set and 6 remain. The next has 8 free, so `pozostalo`
                            // becomes 0 and no transfer is made.
                            if (_przedmiot.pozostalo <= 0)
                                break;
                            decimal m_st_stan = m.st_Stan ?? 0;
                            decimal m_st_stanRez = m.st_StanRez ?? 0;
                            decimal e = m_st_stan - m_st_stanRez;
                            // nie mamy wszystkiego potrzebnego towaru na danym magazynie
                            strLog += $"Stan bieżący: {m_st_stan.ToString("N2")}, zarezerwowane: {m_st_stanRez.ToString("N2")}. Dostępne: {e.ToString("N2")}. Wymagana ilość: {_przedmiot.ilosc.ToString("N2")}. Pozostało: {_przedmiot.pozostalo.ToString("N2")}.{Environment.NewLine}";
                            // A shortfall anywhere sets `flag`, even when later warehouses cover
                            // the rest.
                            if (e < _przedmiot.pozostalo)
                            {
                                flag = true;
                                // Zero or negative free stock, where reservations exceed stock,
                                // still sets `flag` but never increases the remaining quantity.
                                if (e > 0)
                                {
                                    _przedmiot.pozostalo = _przedmiot.pozostalo - e;
                                    strLog += $"Stan został pobrany. Pozostało do pobrania: {_przedmiot.pozostalo.ToString("N2")}{Environment.NewLine}. ";
                                }
                            }
                            else
                            {
                                _przedmiot.pozostalo = 0;
                                strLog += $"Nie wymaga przesunięcia. Dostępne:{e.ToString("N2")}. Pozostało do pobrania: {_przedmiot.pozostalo.ToString("N2")}{Environment.NewLine}. ";
                            }
                        }
                    }

                    // A transfer is built only when some checked warehouse fell short and a
                    // quantity is still uncovered.
                    if (flag && _przedmiot.pozostalo > 0)
                    {
                        strLog += $"MM została potwierdzona.{Environment.NewLine}";
                        // A working copy of the priority list, sorted by Order, from which
                        // excluded entries are removed.
                        List<WarehouseOrder> withExcluded = new List<WarehouseOrder>();
                        strLog += $"Kolejność magazynów.{string.Join(",", Ustawienia.KolejnoscMagazynow.OrderBy(ar => ar.Order).Select(ar => ar.Nazwa))}{Environment.NewLine}";
                        foreach (var customs in Ustawienia.KolejnoscMagazynow.OrderBy(ar => ar.Order))
                        {
                            withExcluded.Add(customs);
                        }

                        if (MagazynToUjecie != null && !string.IsNullOrEmpty(MagazynToUjecie.Wykluczenia))
                        {
                            // Wykluczenia is split on ';', and each entry is matched against a
                            // warehouse's Order value, not its id. Convert.ToInt32 throws on an
                            // entry that is not a number, and an entry with no match removes
                            // nothing.
                            var wykluczone = MagazynToUjecie.Wykluczenia.Split(';');

                            for (int x = 0; x < wykluczone.Length; x++)
                            {
                                var mag = withExcluded.Where(ar => ar.Order == Convert.ToInt32(wykluczone[x])).FirstOrDefault();
                                withExcluded.Remove(mag);
                            }
                        }

                        // Sources must be in `ujeciaMagzaynw`, remain in `withExcluded` and have
                        // positive free stock. They are taken by ascending Order, not by stock. A
                        // null stock or reservation makes the difference null, and null > 0 is
                        // false, so such rows are dropped.
                        foreach (var a in magAll
                            .Where(rr => Ustawienia.ujeciaMagzaynw.Contains(rr.st_MagId))
                            .Join(withExcluded, ar => ar.st_MagId, magisters => magisters.Magazyn, (ar, magisters) => new { erp = ar, order = magisters })
                            .Where(a => a.erp.st_Stan - a.erp.st_StanRez > 0)
                            .OrderBy(a => a.order.Order).ToList())
                        {
                            var magId = a.erp.st_MagId;
                            var towId = a.erp.tw_Id;
                            var VAT = a.erp.tw_IdVatSp;
                            decimal st_Stan = a.erp.st_Stan ?? 0;
                            decimal st_StanRez = a.erp.st_StanRez ?? 0;
                            decimal tc_CenaNetto0 = a.erp.tc_CenaNetto0 ?? 0;
                            decimal vat_Stawka = a.erp.vat_Stawka ?? 0;
                            // Repeats the free-stock test on the values after nulls were replaced
                            // with 0.
                            if (st_Stan - st_StanRez > 0)
                            {
                                // One LiniaMM per source warehouse. MagazynGlowny records the
                                // destination, and Ilosc is filled in by the branch below.
                                var item = new LiniaMM
                                {
                                    Magazyn = magId,
                                    Towar = towId,
                                    VAT = VAT,
                                    Cena = tc_CenaNetto0,
                                    Ilosc = 0,
                                    Numer = (Ustawienia.OneToOne ? _przedmiot.NumerZam : "0"),
                                    MagazynGlowny = glownyMagId
                                };

                                // Example: 6 remain and the first source has 4 free, so a line of
                                // 4 is made and 2 remain. The next source has 5 free, so a line of
                                // 2 is made, 0 remain and the loop stops.
                                if (st_Stan - st_StanRez >= _przedmiot.pozostalo)
                                {
                                    // Values are net price times quantity, with gross = net × (1 +
                                    // rate/100). For example, price 10 × 2 = 20 net, and at 23%
                                    // that gives 24.6 gross, unrounded.
                                    item.Ilosc = _przedmiot.pozostalo;
                                    var mme = new mmMagazyn
                                    {
                                        netto = tc_CenaNetto0 * _przedmiot.pozostalo,
                                        brutto = (tc_CenaNetto0 * _przedmiot.pozostalo) * (1 + (vat_Stawka / 100)),
                                        mag_Id = magId,
                                        mag_Nazwa = a.erp.mag_Nazwa
                                    };
                                    // wystarczająca ilość na magazynie, pobieramy wszystko i przerywamy
                                    _przedmiot.pozostalo = 0;
                                    // Each line is added both to the result and, as warehouse
                                    // values, to the `MM` collection under its order number, id
                                    // and GUID.
                                    result.Linias.Add(item);
                                    _przedmioty.DodajMagazyn(mme, _przedmiot.NumerZam, _przedmiot.OrderId, _przedmiot.Guid);
                                    strLog += $"Ilość wystarczająca w magazynie: {a.erp.mag_Nazwa} (Id: {a.erp.st_MagId}). Stan bieżący: {st_Stan.ToString("N2")}, zarezerwowano: {st_StanRez.ToString("N2")}, dostępna ilosć:{(st_Stan - st_StanRez).ToString("N2")}, wymagana ilość: {_przedmiot.ilosc.ToString("N2")}, pozostało: {_przedmiot.pozostalo.ToString("N2")}. {Environment.NewLine}";
                                    break;
                                }
                                else
                                {
                                    // This source cannot cover the rest, so all its free stock is
                                    // taken and the loop moves on to the next warehouse.
                                    item.Ilosc = (st_Stan - st_StanRez);
                                    var mme = new mmMagazyn
                                    {
                                        netto = tc_CenaNetto0 * (st_Stan - st_StanRez),
                                        brutto = (tc_CenaNetto0 * (st_Stan - st_StanRez)) * (1 + (vat_Stawka / 100)),
                                        mag_Id = magId,
                                        mag_Nazwa = a.erp.mag_Nazwa
                                    };
                                    _przedmiot.pozostalo = _przedmiot.pozostalo - (st_Stan - st_StanRez);
                                    strLog += $"Ilość niewystarczająca w magazynie: {a.erp.mag_Nazwa} (Id: {a.erp.st_MagId}). Stan bieżący: {st_Stan.ToString("N2")}, zarezerwowano: {st_StanRez.ToString("N2")},dostępna ilosć:{(st_Stan - st_StanRez).ToString("N2")}, wymagana ilość: {_przedmiot.ilosc.ToString("N2")}, pozostało: {_przedmiot.pozostalo.ToString("N2")}. {Environment.NewLine}";
                                    result.Linias.Add(item);
                                    _przedmioty.DodajMagazyn(mme, _przedmiot.NumerZam, _przedmiot.OrderId, _przedmiot.Guid);
                                }


                            }

                        }
                    }

                    // The item's log is written as one entry, and only when ErrorLogCmd is
                    // enabled.
                    if (Ustawienia.ErrorLogCmd)
                        Ustawienia.evLog.WriteEntry(strLog, EventType.Info);
                }

            }

            // When there are lines, the preview form gets the result, the delay setting, the `MM`
            // collection, this instance, the field flag, the field name and the warehouse names
            // ordered by priority.
            if (result.Linias.Count > 0)
            {
                var source = new TaskCompletionSource<ResultMM>();

                // A WinForms dialog needs an STA thread. Join blocks the caller until the dialog
                // closes, so the task is already completed when `Result` is read and does not
                // wait.
                Thread thr = new Thread(() =>
                {
                    PodgladMMForm podglad = new PodgladMMForm(result, Ustawienia.OpoznienieMM, _przedmioty, this, isExtendedField, Ustawienia.PoleOrderId, Ustawienia.KolejnoscMagazynow.OrderBy(ar => ar.Order).Select(ar => ar.Nazwa).ToList());
                    podglad.ShowDialog();
                    source.TrySetResult(result);
                });
                thr.SetApartmentState(ApartmentState.STA);
                thr.IsBackground = false;
                thr.Start();
                thr.Join();
                // Returns the same result object that was handed to the form.
                return source.Task.Result;
            }



            // With no lines at all, for example when every item had enough stock, it reports
            // success with an empty list.
            return new ResultMM { Result = true, Linias = new List<LiniaMM>() };
        }

        public string GetNumber(int DokId)
        {
            // Full number of a document by id, read within the current connection and transaction;
            // the two methods below do the same through the invoice and order variants.
            return sys.zzNumerPelny(DokId, (SqlConnection)Conn, (SqlTransaction)Trans);
        }

        public string GetNumberFa(int dokId)
        {
            return sys.zzNumerPelnyFA(dokId, (SqlConnection)Conn, (SqlTransaction)Trans);
        }

        public string GetNumberZam(int dokId)
        {
            return sys.zzNumerPelnyZam(dokId, (SqlConnection)Conn, (SqlTransaction)Trans);
        }

        /// <summary>
        /// Does nothing with `dane` and always returns true.
        /// </summary>
        public bool Zmien(Dane dane)
        {
            return true;
        }
        #endregion

        #region p3d
        /// <summary>
        /// Inserts one document header and then one line per matching delivery item, all on the
        /// shared connection and transaction. Returns false on the first insert failure and leaves
        /// its reason in ErrMsg.
        /// </summary>
        public bool DodajDostawe(Opcje.Dostawa Konfiguracja, List<Dostawa> dtPozycje)
        {
            ErrMsg = string.Empty;
            bool passed = true;
            dokument dokument = new dokument();
            dokument.Conn = (SqlConnection)Conn;
            dokument.Trans = (SqlTransaction)Trans;
            // The id is taken before insertion and also written back to `Konfiguracja.DokId`, so
            // the caller can see it.
            Konfiguracja.DokId = dokument.Dok_Id = sys.Identity("dok__Dokument", (SqlConnection)Conn, (SqlTransaction)Trans);
            dokument.Dok_Typ = 15;
            dokument.Dok_NrRoz = string.Empty;
            dokument.Dok_NrPelny = string.Empty;
            // Built from the symbol and today's year, month and day, without leading zeros.
            dokument.Dok_NrPelnyOryg = $"s2s {Konfiguracja.SymbolID} {DateTime.Now.Year}/{DateTime.Now.Month}/{DateTime.Now.Day}"; ;
            dokument.Dok_MscWyst = Konfiguracja.MiejsceWystawienia;
            dokument.Dok_DataWyst = DateTime.Now;
            dokument.Dok_DataMag = DateTime.Now;
            // The payer and recipient are the same contractor, found by NIP, with the history
            // entry of its address found with the value 1.
            int KontrId = sys.znajdzKontrahenta(Konfiguracja.NIP, (SqlConnection)Conn, (SqlTransaction)Trans);
            int AdresId = sys.znajdzAdres(KontrId, 1, (SqlConnection)Conn, (SqlTransaction)Trans);
            dokument.Dok_PlatnikId = KontrId;
            dokument.Dok_PlatnikAdreshId = sys.znajdzAdresHistoria(AdresId, (SqlConnection)Conn, (SqlTransaction)Trans);
            dokument.Dok_OdbiorcaId = dokument.Dok_PlatnikId;
            dokument.Dok_OdbiorcaAdreshId = dokument.Dok_PlatnikAdreshId;
            dokument.Dok_PlatId = 1;
            dokument.Dok_PlatTermin = DateTime.Now;
            // Without a chosen employee, the issuer text is "s2s" and the personnel id falls back
            // to 1.
            if (Konfiguracja.Pracownik != 0)
            {
                dokument.Dok_Wystawil = Konfiguracja.PracownikName;
            }
            else
            {
                dokument.Dok_Wystawil = "s2s";
            }

            dokument.Dok_Odebral = string.Empty;
            dokument.Dok_PersonelId = Konfiguracja.Pracownik == 0 ? 1 : Konfiguracja.Pracownik;
            dokument.Dok_CenyPoziom = -1;
            dokument.Dok_CenyTyp = 1;
            dokument.Dok_Waluta = "PLN";
            dokument.Dok_WalutaKurs = 1;
            dokument.Dok_WalutaRodzajKursu = 1;
            dokument.Dok_CenyRodzajKursu = 1;
            dokument.Dok_CenyKurs = 1;
            dokument.Dok_CenyNarzut = 0;
            dokument.Dok_RabatProc = 0;
            dokument.Dok_WartUsNetto = 0;
            dokument.Dok_WartUsBrutto = 0;
            dokument.Dok_WartTwNetto = Konfiguracja.sumaNetto;
            dokument.Dok_WartTwBrutto = Konfiguracja.sumaBrutto;
            // Net and VAT totals are rounded to 2 places, while gross totals are stored as given.
            dokument.Dok_WartNetto = Math.Round(Konfiguracja.sumaNetto, 2);
            dokument.Dok_WartVat = Math.Round(Konfiguracja.sumaVat, 2);
            dokument.Dok_WartBrutto = Konfiguracja.sumaBrutto;
            dokument.Dok_KwWartosc = Konfiguracja.sumaBrutto;
            dokument.Dok_KwGotowka = 0;
            dokument.Dok_Status = 6;
            dokument.Dok_JestRuchMag = false;
            dokument.Dok_JestVatAuto = true;
            dokument.Dok_TerminRealizacji = DateTime.Now;
            dokument.Dok_MagId = Konfiguracja.Magazyn;
            // If the header insert fails, no lines are attempted and ErrMsg holds the header
            // error.
            if (passed && !dokument.Dodaj())
            {
                passed = false;
                ErrMsg = $"Dokument: {dokument.ErrMsg}";
            }
            else
            {
                int i = 1;
                // Only items marked for export, with a positive required quantity and the same NIP
                // as the header, become lines. `i` numbers them from 1 in both positional fields.
                foreach (Dostawa item in dtPozycje.Where(a => a.Eksport && a.Wymagane > 0 && a.NIP == Konfiguracja.NIP))
                {
                    int TowId = item.Id;
                    int Typ = item.Rodzaj;
                    int VAT = item.VAT;
                    decimal Cena = item.CenaZakupu;
                    decimal VATProc = item.VATStawka;
                    decimal wymagane = item.Wymagane;
                    linie dokumentLinia = new linie();
                    dokumentLinia.Conn = (SqlConnection)Conn;
                    dokumentLinia.Trans = (SqlTransaction)Trans;
                    dokumentLinia.Ob_DokId = dokument.Dok_Id;
                    dokumentLinia.Ob_Id = sys.Identity("dok_Pozycja", (SqlConnection)Conn, (SqlTransaction)Trans);
                    dokumentLinia.Ob_Znak = 1;
                    dokumentLinia.Ob_DokHanId = dokument.Dok_Id;
                    dokumentLinia.Ob_TowId = TowId;
                    dokumentLinia.Ob_TowRodzaj = Typ;
                    dokumentLinia.Ob_DokHanLp = i;
                    dokumentLinia.Ob_DokMagLp = i;
                    dokumentLinia.Ob_Ilosc = wymagane;
                    dokumentLinia.Ob_IloscMag = wymagane;
                    dokumentLinia.Ob_Jm = item.JM.ToString();
                    dokumentLinia.Ob_CenaNetto = Cena;
                    // Example: price 10, quantity 3 at 23% gives net 30, gross 36.90 rounded to 2
                    // places, and VAT 6.90 as the difference.
                    dokumentLinia.Ob_CenaBrutto = Math.Round(Cena * (1 + (VATProc / 100)), 2);
                    dokumentLinia.Ob_WartNetto = Cena * wymagane;
                    dokumentLinia.Ob_WartBrutto = Math.Round(dokumentLinia.Ob_WartNetto * (1 + (VATProc / 100)), 2);
                    dokumentLinia.Ob_WartVat = dokumentLinia.Ob_WartBrutto - dokumentLinia.Ob_WartNetto;
                    dokumentLinia.Ob_VatId = VAT;
                    dokumentLinia.Ob_VatProc = VATProc;
                    dokumentLinia.Ob_MagId = dokument.Dok_MagId;
                    // After one line fails, `passed` stays false, so later lines skip insertion
                    // and ErrMsg keeps the first failing line number. `i` still increments for
                    // each item.
                    if (passed && !dokumentLinia.Dodaj())
                    {
                        passed = false;
                        ErrMsg = $"Dodawanie pozycji nr {i.ToString()} : {dokumentLinia.ErrMsg}";
                    }
                    i++;
                }
            }
            return passed;
        }
        #endregion

        #region Wydania na magazyn
        public int ZnajdzMagazyn(string nazwaMagazynu)
        {
            // Resolves a warehouse name to its id; the overload below maps an id back to text.
            return subiekt_api.sys.znajdzMagazyn(nazwaMagazynu, (SqlConnection)Conn, (SqlTransaction)Trans);
        }

        public string ZnajdzMagazynId(int idMagazynu)
        {
            return subiekt_api.sys.znajdzMagazyn(idMagazynu, (SqlConnection)Conn, (SqlTransaction)Trans);
        }

        /// <summary>
        /// Returns free stock, the sum of stock minus reservations, for one product in one
        /// warehouse. Example: stock 5 with 2 reserved gives 3. No rows give 0 through ISNULL, and
        /// an exception or an unparsable value also gives 0.
        /// </summary>
        public static decimal CheckStan(int towarId, int magazynId, SqlConnection _Conn, SqlTransaction _Trans)
        {
            decimal result;
            result = 0;
            string cmd = $"Select ISNULL((SELECT SUM([st_Stan]-[st_StanRez]) FROM [dbo].[tw_Stan] Where[st_TowId] = {towarId} and [st_MagId] = {magazynId}), 0)";
            try
            {
                using (SqlCommand _cmd = new SqlCommand(cmd, _Conn, _Trans))
                {
                    decimal.TryParse(_cmd.ExecuteScalar().ToString(), out result);
                }
            }
            catch
            {
                result = 0;
            }
            return result;
        }

        #endregion
    }
}
