/*
 * Creates warehouse documents in an InsERT Moria (Sfera) database from drop-shipping order lines,
 * through the Uchwyt handle held in Conn. AddPZ groups the lines into external receipts (PZ) via
 * AddPrzyjecie and then moves the received goods to the order warehouse with transfers from
 * DodajMM; saved receipts are deleted again when a later step fails. B2BPZ instead writes each
 * group to a JSON input file and runs an external program from the deployments folder, which is
 * expected to write a JSON output file named by the same GUID. When that output reports success,
 * AddPurchaseInvoice records a matching purchase document locally. Results come back as lists of
 * Message objects, often one per order line or per shop, each carrying a DocumentType code, the
 * saved document Id, and either its full signature or an error text.
 */
using lormeVan.Set.Connection;
using lormeVan.Set.Zamowienia;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.CennikiICeny;
using InsERT.Moria.Dokumenty;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.ModelOrganizacyjny;
using InsERT.Moria.Sfera;
using InsERT.Moria.Waluty;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Mox.Product;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace lormeVan.Set.PZ
{
    /// <summary>
    /// Implements IPZ. Each Moria call casts Conn to Uchwyt, so Conn must hold an open, logged-in
    /// handle before any public method runs; only AddInvoice also opens a second connection of its
    /// own.
    /// </summary>
    class Nexo : IPZ
    {
        /// <summary>
        /// Payload that Json.NET serialises into the input-{guid}.json file handed to the external
        /// program by B2BPZ. Its property names become the JSON keys, so renaming one changes the
        /// file format that program reads.
        /// </summary>
        public class Document
        {
            /// <summary>
            /// B2BPZ fills this with either one order number (one-to-one mode) or the distinct
            /// order numbers of a merged group joined by commas.
            /// </summary>
            public string OrderNumber { get; set; } = string.Empty;
            public long ShopId { get; set; }
            public int DistributorId { get; set; }
            public int Warehouse { get; set; }
            /// <summary>
            /// Built as "{order}/{distributor}". For merged groups the order part is the last
            /// distinct order number of the group.
            /// </summary>
            public string NumerWewnetrzny { get; set; } = string.Empty;
            /// <summary>
            /// B2BPZ fills this from dane.SourceTaxID, not from the lines' distributor tax id.
            /// </summary>
            public string TaxID { get; set; } = string.Empty;
            public bool CenyNetto { get; set; }
            /// <summary>
            /// Price list id parsed from dane.PriceList; it is 0 when that text is missing or not a
            /// number.
            /// </summary>
            public int CennikId { get; set; }
            /// <summary>
            /// Copied unchanged from the group key. AddPrzyjecie and AddPurchaseInvoice map the
            /// same value to a document status.
            /// </summary>
            public int SkutekMagazynowy { get; set; }
            public string Waluta { get; set; } = string.Empty;
            public int PaymentId { get; set; }

            /// <summary>
            /// In merged mode these lines are already summed by SKU, so a line's Qty can exceed any
            /// single order's quantity.
            /// </summary>
            public List<DropShippingOrder> Lines { get; set; } = new List<DropShippingOrder>();
        }

        public bool ErrorLogCmd { get; set; } = false;
        public int IdUstawienia { get; set; } = 0;
        public object UrlAPI { get; set; } = null;
        /// <summary>
        /// Of the two connection infos, this file reads only DestinationConnectionInfo: AddInvoice
        /// uses it through SetConnection, and B2BPZ uses it to build the external program's command
        /// line.
        /// </summary>
        public ConnectionInfo SourceConnectionInfo { get; set; } = null;
        public ConnectionInfo DestinationConnectionInfo { get; set; } = null;
        /// <summary>
        /// Set by SetConnection when connecting or operator login fails; no method here resets it.
        /// </summary>
        public string ErrMsg { get; set; }
        /// <summary>
        /// Cast to Uchwyt at each use. A value of any other type makes every Moria call throw
        /// InvalidCastException, which the callers' catch blocks turn into failure messages.
        /// </summary>
        public object Conn { get; set; } = null;
        public object Trans { get; set; } = null;
        public Wejcie Dane { get; set; } = null;
        /// <summary>
        /// Resolves a currency symbol to a Waluta record. A symbol in the fixed list is looked up
        /// among all currencies by its upper-cased symbol. Any other value gets the default PLN,
        /// including null and lowercase input such as "usd", because Contains is case-sensitive.
        /// Any exception also falls back to PLN.
        /// </summary>
        private Waluta getWaluta(string waluta)
        {
            string[] aWaluts = null;
            IWaluty walutyRep = null;
            Waluta findedWaluta = null;
            try
            {
                if (aWaluts == null)
                {
                    aWaluts = new string[] { "BYR","CHF","CZK","DKK","GBP","LTL","RUB","SEK","UAH","USD","EUR" };
                }
                // The repository is fetched inside the try, so a failure here lands in the catch,
                // which fetches it again to get the PLN default.
                walutyRep = ((Uchwyt)Conn).PodajObiektTypu<IWaluty>();


                if (aWaluts.Contains(waluta))
                {
                    // FirstOrDefault gives null when the database has no currency with this listed
                    // symbol, and callers put that null on the document as it is.
                    findedWaluta = walutyRep.Dane.Wszystkie().Where(w => w.Symbol == waluta.ToUpper()).FirstOrDefault();
                }
                else
                {
                    findedWaluta = walutyRep.DaneDomyslne.PLN;
                }

            }
            catch
            {
                walutyRep = ((Uchwyt)Conn).PodajObiektTypu<IWaluty>();
                findedWaluta = walutyRep.DaneDomyslne.PLN;
            }
            finally
            {
                walutyRep = null;
            }

            return findedWaluta;
        }
        /// <summary>
        /// Builds and saves one PZ (external receipt) for the given lines and returns a Message
        /// with DocumentType 3. On success, Id is the new document id, Msg its full signature and
        /// ShopId the given shop. On any failure Result is false. numerWewnetrzny becomes the
        /// document's NumerZewnetrzny.
        /// </summary>
        private Message AddPrzyjecie(List<DropShippingOrder> lines, string numer, long shopId, string numerWewnetrzny, string taxID, int distributorID, int magazyn, bool isNetto, int cennikId, int skutekMagazynowy, string waluta)
        {
            Message msg = new Message
            {
                Result = true,
                Msg = "OK"
            };

            Konfiguracja configPZ;
            Magazyn magazynDS = null;
            IPrzyjeciaZewnetrzne pzRep = null;
            IPodmioty podmiotyRep = null;
            Podmiot foundPodmiot = null;
            IStatusyDokumentow statusDokumentow = null;
            try
            {
                // All repositories come from the same Uchwyt, so the receipt, warehouse,
                // contractor, statuses and items all belong to one database.
                statusDokumentow = ((Uchwyt)Conn).PodajObiektTypu<IStatusyDokumentow>();
                pzRep = ((Uchwyt)Conn).PodajObiektTypu<IPrzyjeciaZewnetrzne>();
                configPZ = ((Uchwyt)Conn).PodajObiektTypu<IKonfiguracje>().DaneDomyslne.PrzyjecieZewnetrzne;
                // Warehouse lookup by id; an unknown id leaves magazynDS null, and that null is
                // assigned to the document unchanged.
                magazynDS = ((Uchwyt)Conn).PodajObiektTypu<IMagazyny>().Dane.Wszystkie().Where(m => m.Id == magazyn).FirstOrDefault();
                podmiotyRep = ((Uchwyt)Conn).PodajObiektTypu<IPodmioty>();

                // Contractor lookup goes by distributor id when positive, then by tax id against
                // NIP or NIPUE if nothing was found. Example: distributorID 0 and taxID "123" skip
                // the first query and take the first company whose NIP or NIPUE equals "123". If
                // both lookups fail, the document gets a null contractor.
                if (distributorID > 0)
                {
                    foundPodmiot = podmiotyRep.Dane.WszystkieFirmy().Where(a => a.Id == distributorID).FirstOrDefault();
                }

                if (foundPodmiot == null)
                {
                    foundPodmiot = podmiotyRep.Dane.WszystkieFirmy().Where(a => a.NIP == taxID || a.NIPUE == taxID).FirstOrDefault();
                }

                // The using block disposes the document object on every path, including the early
                // returns below that abandon it unsaved.
                using (IPrzyjecieZewnetrzne pz = pzRep.Utworz(configPZ))
                {
                    pz.Dane.NumerZewnetrzny = numerWewnetrzny;
                    pz.Dane.Magazyn = magazynDS;
                    pz.Dane.Waluta = getWaluta(waluta);
                    // The notes list every line's order number, repeats included: lines from
                    // orders A, A, B give "Do zamówienia : A, A, B".
                    pz.Dane.Uwagi = "Do zamówienia : " + string.Join(", ", lines.Select(a => a.OrderNumber));

                    IAsortymenty asortymentRep;

                    // A price level is set only when cennikId is positive and matches an existing
                    // level; otherwise PoziomCen stays as Utworz created it.
                    if (cennikId > 0)
                    {
                        var poziomy = ((Uchwyt)Conn).PodajObiektTypu<IPoziomyCen>().Dane.Wszystkie();
                        if (poziomy != null)
                        {
                            var poziom = poziomy.Where(a => a.Id == cennikId).FirstOrDefault();
                            if (poziom != null)
                            {
                                pz.Dane.PoziomCen = poziom;
                            }
                        }
                    }

                    pz.Dane.Podmiot = foundPodmiot;

                    // The per-line loop below writes either the net or the gross price fields,
                    // chosen by this same flag.
                    if (isNetto)
                    {
                        pz.Dane.OperacjePrzeliczaniaPozycji = OperacjePrzeliczaniaPozycji.Netto_ID;
                    }
                    else
                    {
                        pz.Dane.OperacjePrzeliczaniaPozycji = OperacjePrzeliczaniaPozycji.Brutto_ID;
                    }

                    // Only 2 selects the deferred receipt status; 1 and every other value, 0
                    // included, give the received-goods status.
                    switch (skutekMagazynowy)
                    {
                        case 1:
                            pz.Dane.StatusDokumentu = statusDokumentow.DaneDomyslne.Przychod_PrzyjetyTowar;
                            break;
                        case 2:
                            pz.Dane.StatusDokumentu = statusDokumentow.DaneDomyslne.Przychod_Odlozony;
                            break;
                        default:
                            pz.Dane.StatusDokumentu = statusDokumentow.DaneDomyslne.Przychod_PrzyjetyTowar;
                            break;
                    }

                    asortymentRep = ((Uchwyt)Conn).PodajObiektTypu<IAsortymenty>();

                    // Each line is matched to an assortment item by Id == line.Item. A missing
                    // item or a failed add returns at once, so one bad line means no PZ is saved
                    // for the whole group. These early messages carry no DocumentType and no
                    // ShopId.
                    foreach (var line in lines)
                    {
                        PozycjaDokumentu posDs = null;
                        Asortyment ds = asortymentRep.Dane.Wszystkie()
                                        .Where(a => a.Id == line.Item)
                                        .FirstOrDefault();

                        if (ds != null)
                        {
                            // The quantity is taken in the item's sales unit.
                            posDs = pz.Pozycje.Dodaj(ds, line.Qty, ds.JednostkaSprzedazy);
                            if (posDs != null)
                            {                                
                                // Both the before-discount and after-discount prices are set to
                                // the purchase price, so each position carries no discount.
                                if (isNetto == false)
                                {
                                    posDs.Cena.BruttoPrzedRabatem = line.PurchasePrice;
                                    posDs.Cena.BruttoPoRabacie = line.PurchasePrice;
                                }
                                else
                                {
                                    posDs.Cena.NettoPrzedRabatem = line.PurchasePrice;
                                    posDs.Cena.NettoPoRabacie = line.PurchasePrice;
                                }

                                posDs = null;
                            }
                            else
                            {
                                return new Message
                                {
                                    Result = false,
                                    Id = 0,
                                    Msg = "Brak pozycji (PZ).",
                                    StackTrace = string.Empty
                                };
                            }
                        }
                        else
                        {
                            return new Message
                            {
                                Result = false,
                                Id = 0,
                                Msg = "Nie znaleziomo pozycji (PZ). Opis: " + line.SKU,
                                StackTrace = string.Empty
                            };
                        }
                    }

                    // Przelicz recalculates positions and totals from the prices just written. It
                    // runs before Zapisz so the saved document carries those values.
                    pz.Przelicz();

                    // A false Zapisz means the API rejected the document. GetDocumentError from
                    // the orders module supplies the reason text, and an empty reason is replaced
                    // by a fixed message.
                    if (pz.Zapisz() == false)
                    {
                        var error = lormeVan.Set.Zamowienia.Nexo.GetDocumentError(((Uchwyt)Conn), pz);
                        msg.Result = false;
                        if (error == string.Empty)
                        {
                            msg.Msg = "API Nexo nie pozwoliło zapisać PZ jednak nie podało komunikatu o błędzie.";
                        }
                        else
                        {
                            msg.Msg = string.Format("Wystąpił błąd podczas wystawiania PZ. {0}{1}", Environment.NewLine, error);
                        }
                        msg.DocumentType = 3;
                    }
                    else
                    {
                        msg.Result = true;
                        // The Id set here is what AddPZ uses (Id > 0) to find receipts it must
                        // delete after a later failure.
                        msg.Id = pz.Dane.Id;
                        msg.Msg = pz.Dane.NumerWewnetrzny.PelnaSygnatura;
                        msg.DocumentType = 3;
                        msg.ShopId = shopId;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from lookups, positions or saving become a failed Message with the
                // stack trace instead of reaching AddPZ.
                msg.Result = false;
                msg.Msg = "Błąd przy dodawaniu PZ. Opis: " + ex.Message;
                msg.StackTrace = ex.StackTrace;
                msg.DocumentType = 3;
            }
            return msg;
        }
        /// <summary>
        /// Creates the receipts for all lines, then the transfers. If any PZ fails, every PZ saved
        /// in this call is deleted. If all PZs succeed but DodajMM fails, the PZs are deleted and
        /// every message becomes a failure. The returned list holds the PZ messages followed by one
        /// MM message per input line.
        /// </summary>
        public List<Message> AddPZ(List<DropShippingOrder> lines, bool one2one)
        {
            List<Message> msgs = new List<Message>();

            IPrzyjeciaZewnetrzne docRep = null;

            try
            {
                docRep = ((Uchwyt)Conn).PodajObiektTypu<IPrzyjeciaZewnetrzne>();
                Konfiguracja config = ((Uchwyt)Conn).PodajObiektTypu<IKonfiguracje>().DaneDomyslne.PrzyjecieZewnetrzne;
                // In one-to-one mode the key includes OrderNumber and ShopId, so each order gets
                // its own PZ and one message per group. Lines of one order that differ in any
                // other key field, such as warehouse or currency, still split into separate PZs.
                if (one2one)
                {
                    foreach (var grupa in lines.GroupBy(a => new {
                        a.OrderNumber,
                        a.ShopId,
                        a.Distributor,
                        a.DistributoraTaxID,
                        a.DistributorId,
                        a.Warehouse,
                        a.SkutekMagazynowy,
                        a.Cennik,
                        a.CenyNetto,
                        a.Waluta
                    }).ToList())
                    {

                        // The lines of this document are the members of the group.
                        var linieGrupy = grupa.ToList();

                        var firstLine = linieGrupy.FirstOrDefault();
                        // The external number is "{order}/{distributor}"; for example, order "Z/7"
                        // and distributor "D1" give "Z/7/D1".
                        Message result_pz = AddPrzyjecie(linieGrupy
                                                        , grupa.Key.OrderNumber
                                                        , grupa.Key.ShopId
                                                        , string.Format("{0}/{1}", grupa.Key.OrderNumber, grupa.Key.Distributor)
                                                        , grupa.Key.DistributoraTaxID
                                                        , grupa.Key.DistributorId
                                                        , grupa.Key.Warehouse
                                                        , grupa.Key.CenyNetto
                                                        , grupa.Key.Cennik
                                                        , grupa.Key.SkutekMagazynowy
                                                        , grupa.Key.Waluta);

                        msgs.Add(result_pz);
                    }
                }
                else
                {
                    // OrderNumber is not in this key, so lines from different orders that share
                    // distributor, warehouse, status, price list, pricing mode and currency go
                    // into one PZ.
                    foreach (var grupa in lines.GroupBy(a => new
                    {
                        a.Distributor,
                        a.DistributoraTaxID,
                        a.DistributorId,
                        a.Warehouse,
                        a.SkutekMagazynowy,
                        a.Cennik,
                        a.CenyNetto,
                        a.Waluta
                    }).ToList())
                    {

                        // The lines of this document are the members of the group. Lines from
                        // different orders are therefore merged into one PZ.
                        var linieGrupy = grupa.ToList();

                        var firstLine = linieGrupy.FirstOrDefault();
                        // The order number and shop id come from the group's first line only. For
                        // example, lines from orders A then B with distributor D give the external
                        // number "A/D".
                        Message result_pz = AddPrzyjecie(linieGrupy
                                                        , firstLine.OrderNumber
                                                        , firstLine.ShopId
                                                        , string.Format("{0}/{1}", firstLine.OrderNumber, grupa.Key.Distributor)
                                                        , grupa.Key.DistributoraTaxID
                                                        , grupa.Key.DistributorId
                                                        , grupa.Key.Warehouse
                                                        , grupa.Key.CenyNetto
                                                        , grupa.Key.Cennik
                                                        , grupa.Key.SkutekMagazynowy
                                                        , grupa.Key.Waluta);

                        // The single PZ result is copied once per line with that line's ShopId.
                        // All copies share one Id, which is why the deletions below use Distinct.
                        var wynikiLinii = linieGrupy.Select(a => new Message
                        {
                            DocumentType = result_pz.DocumentType,
                            Id = result_pz.Id,
                            Msg = result_pz.Msg,
                            Result = result_pz.Result,
                            ShopId = a.ShopId,
                            StackTrace = result_pz.StackTrace
                        }).ToList();

                        msgs.AddRange(wynikiLinii);
                    }
                }

                // Transfers are created only when every PZ message succeeded.
                if (msgs.Where(a => a.Result == false).Count() == 0)
                {
                    var mmResultAdd = DodajMM(lines);

                    if(mmResultAdd.Result == true)
                    {
                        // This Select is lazy; AddRange enumerates it once, producing one message
                        // per input line with that line's ShopId and the MM result.
                        IEnumerable<Message> msgsRev = lines.Select(a => new Message
                        {
                            DocumentType = mmResultAdd.DocumentType,
                            Id = mmResultAdd.Id,
                            Msg = mmResultAdd.Msg,
                            Result = mmResultAdd.Result,
                            ShopId = a.ShopId,
                            StackTrace = mmResultAdd.StackTrace
                        });

                        msgs.AddRange(msgsRev);
                    }
                    else
                    {
                        // Each saved PZ is found by Id through the repository and deleted.
                        // Distinct stops a PZ that was copied onto several line messages from
                        // being deleted twice.
                        foreach(var removeId in msgs.Where(a=>a.Id>0).Select(a => a.Id).Distinct().ToList())
                        {
                            var pzDoUsuniecia = docRep.Dane.Wszystkie().Where(a => a.Id == removeId).FirstOrDefault();
                            docRep.Znajdz(pzDoUsuniecia).Usun();
                        }
                        // After the deletions, every PZ message is marked failed with Id 0, so no
                        // caller keeps the id of a deleted document.
                        msgs.ForEach(a => { a.Result = false; a.Id = 0; });
                        msgs.AddRange(lines.Select(a => new Message
                        {
                            DocumentType = mmResultAdd.DocumentType,
                            Id = 0,
                            Msg = mmResultAdd.Msg,
                            Result = false,
                            ShopId = a.ShopId,
                            StackTrace = mmResultAdd.StackTrace
                        }).ToList());
                    }

                    
                }
                else
                {
                    // Some PZ failed: the receipts that did save (Id > 0) are deleted, and no
                    // transfers are made.
                    foreach (var removeId in msgs.Where(a => a.Id > 0).Select(a => a.Id).Distinct().ToList())
                    {
                        var pzDoUsuniecia = docRep.Dane.Wszystkie().Where(a => a.Id == removeId).FirstOrDefault();
                        docRep.Znajdz(pzDoUsuniecia).Usun();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one raised by the deletions, appends one failure
                // message without ShopId or DocumentType; messages gathered earlier stay in the
                // list.
                msgs.Add(new Message
                {
                    Id = 0,
                    Result = false,
                    Msg = ex.Message,
                    StackTrace = ex.StackTrace
                });
            }

            return msgs;
        }
        
        /// <summary>
        /// For each distinct Warehouse among the lines, saves one single-step inter-warehouse
        /// document toward the first line's OrderWarehouse. It returns one Message with
        /// DocumentType 4. Its Id and Msg describe the last document saved, or else the first
        /// failure, after which no further warehouses are processed.
        /// </summary>
        private Message DodajMM(List<DropShippingOrder> lines)
        {
            Message msg = new Message()
            {
                Result = true,
                Msg = "OK"
            };
            IAsortymenty asortymenty = null;
            Asortyment asortyment_ = null;
            try
            {
                // Every document in this call goes to the first line's OrderWarehouse. An empty
                // list throws here and comes back through the catch as a failure.
                int magazynGlowny = lines.FirstOrDefault().OrderWarehouse;                
                var magazyny = ((Uchwyt)Conn).PodajObiektTypu<IMagazyny>().Dane.Wszystkie();
                Magazyn magGlowny = magazyny.Where(m => m.Id == magazynGlowny).FirstOrDefault();               
                
                asortymenty = ((Uchwyt)Conn).PodajObiektTypu<IAsortymenty>();
                
                // Example: lines in warehouses 2, 5, 2 give two documents, one for warehouse 2
                // carrying both of its lines and one for warehouse 5.
                foreach (var _magMM in lines.GroupBy(a => a.Warehouse).Select(a => a.Key).ToList())
                {
                    var magazyny1 = ((Uchwyt)Conn).PodajObiektTypu<IMagazyny>().Dane.Wszystkie();
                    Magazyn szablonPZ = magazyny1.Where(m => m.Id == _magMM).FirstOrDefault();

                    Konfiguracja config = ((Uchwyt)Conn).PodajObiektTypu<IKonfiguracje>().DaneDomyslne.PrzyjecieMiedzymagazynowe;

                                                            using (var przesunMM_r = ((IPrzyjeciaMiedzymagazynowe)((Uchwyt)this.Conn).PodajObiektTypu<IPrzyjeciaMiedzymagazynowe>()).Utworz(config))
                            {
                                                        
                                    // The document is made single-step before any warehouse is
                                    // set. The group's warehouse then goes on DokumentMMW and the
                                    // first line's OrderWarehouse on the document itself.
                                    przesunMM_r.UtworzJakoPrzesuniecieJednokrokowe();
                    
                                    przesunMM_r.Dane.DokumentMMW.Magazyn = szablonPZ;
                                    przesunMM_r.Dane.Magazyn = magGlowny;
                                    // The notes list the order numbers of all lines, not only
                                    // those in this warehouse.
                                    przesunMM_r.Dane.Uwagi = "s2s. Przesunięcie MM do Przyjęć Magazynowych. Dotyczy zamówień: " + string.Join(", ", lines.Select(a => a.OrderNumber));
                    
                                    foreach (var lmm in lines.Where(a=>a.Warehouse==_magMM))
                                    {
                                        // When no item has this Id, asortyment_ is null and the
                                        // next line throws; the catch reports that as an MM
                                        // failure.
                                        asortyment_ = asortymenty.Dane.Wszystkie().Where(a => a.Id == lmm.Item).FirstOrDefault();
                    
                                        PozycjaDokumentu posDok1 = przesunMM_r.Pozycje.Dodaj(asortyment_, lmm.Qty, asortyment_.JednostkaSprzedazy);
                                        // The price is the line's purchase price when positive,
                                        // otherwise the position's CenaEwidencyjna. Example:
                                        // PurchasePrice 12.50 sets the net before-discount price
                                        // to 12.50, while PurchasePrice 0 copies the registered
                                        // price.
                                        if(lmm.PurchasePrice>0)
                                        {
                                            posDok1.Cena.NettoPrzedRabatem = lmm.PurchasePrice;
                                        }
                                        else
                                        {
                                            posDok1.Cena.NettoPrzedRabatem = posDok1.CenaEwidencyjna;
                                        }
                                    }
                    
                                    // On a failed save, the error text starts from a fixed prefix
                                    // and appends each reported error with its severity and text,
                                    // adding the symbol when one is present.
                                    if (przesunMM_r.Zapisz() == false)
                                    {
                                        msg.Result = false;
                                        string error = "Błąd podczas tworzenia MM (PZ) w Subiekt Nexo.";
                                        foreach (var exInfoNexo in lormeVan.Set.Zamowienia.Rozszerzenia.PodajBledy(((Uchwyt)Conn), przesunMM_r))
                                        {
                                            if (!string.IsNullOrEmpty(exInfoNexo.Symbol))
                                                error += string.Format("Symbol: {2}, Ważność: {0}, Informacja: {1}", exInfoNexo.Waznosc.ToString(), exInfoNexo.Tresc, exInfoNexo.Symbol);
                                            else
                                                error += string.Format("Ważność: {0}, Informacja: {1}", exInfoNexo.Waznosc.ToString(), exInfoNexo.Tresc);
                                        }
                    
                                        if (error == string.Empty)
                                        {
                                            error = "API Nexo nie pozwoliło zapisać dokumentu jednak nie podało komunikatu o błędzie.";
                                        }
                    
                                        msg.Msg = error;
                                        msg.DocumentType = 4;
                                        // break leaves the warehouse loop, so later warehouses get
                                        // no document; the using block still disposes this one.
                                        break;
                                    }
                                    else
                                    {
                                        // Each successful save overwrites Id and Msg, so after
                                        // several warehouses the message describes only the last
                                        // document.
                                        msg.Result = true;
                                        msg.Id = przesunMM_r.Dane.Id;
                                        msg.Msg = przesunMM_r.Dane.NumerWewnetrzny.PelnaSygnatura;
                                        msg.DocumentType = 4;
                                    }

                                }                        
                }

            }
            catch (Exception ex)
            {
                // Exceptions become a failed message with DocumentType 4, after which AddPZ
                // deletes the receipts.
                msg.Result = false;
                msg.Msg = "Błąd przy dodawaniu MM (PZ). Opis: " + ex.Message;
                msg.StackTrace = ex.StackTrace;
                msg.DocumentType = 4;
            }
            finally
            {
                asortymenty = null;
                asortyment_ = null;
            }
            return msg;
        }

        /// <summary>
        /// Builds and saves a sales invoice (DocumentType 5) for the lines. The invoice repository
        /// and the statuses come from a new connection to DestinationConnectionInfo. The
        /// configuration, warehouse, contractor, price level and items are read through Conn, so
        /// objects from both handles meet on one document. The contractor lookup, price level,
        /// pricing mode and per-line handling follow AddPrzyjecie.
        /// </summary>
        private Message AddInvoice(List<DropShippingOrder> lines, string numer, long shopId, string numerWewnetrzny, string taxID, int distributorID, int magazyn, bool isNetto, int cennikId, int skutekMagazynowy, string waluta, Dane dane)
        {
            Message msg = new Message
            {
                Msg = "OK",
                Result = true,
                Id = 0,
                StackTrace = string.Empty,
                DocumentType = 5
            };
            try
            {
                // SetConnection returns null on failure, with ErrMsg set. The next call on oSfera
                // then throws, and the catch reports it.
                Uchwyt oSfera = SetConnection(DestinationConnectionInfo);
                IStatusyDokumentow statusDokumentow = oSfera.PodajObiektTypu<IStatusyDokumentow>();
                IDokumentySprzedazy invoiceRepository = oSfera.PodajObiektTypu<IDokumentySprzedazy>();

                Konfiguracja configInvoice = ((Uchwyt)Conn).PodajObiektTypu<IKonfiguracje>().DaneDomyslne.FakturaVAT;
                Magazyn magazynDS = ((Uchwyt)Conn).PodajObiektTypu<IMagazyny>().Dane.Wszystkie().Where(m => m.Id == magazyn).FirstOrDefault();
                IPodmioty podmiotyRep = ((Uchwyt)Conn).PodajObiektTypu<IPodmioty>();
                Podmiot foundPodmioty = null;
                if (distributorID > 0)
                {
                    foundPodmioty = podmiotyRep.Dane.WszystkieFirmy().Where(a => a.Id == distributorID).FirstOrDefault();
                }

                if (foundPodmioty == null)
                {
                    foundPodmioty = podmiotyRep.Dane.WszystkieFirmy().Where(a => a.NIP == taxID || a.NIPUE == taxID).FirstOrDefault();
                }

                using (IDokumentSprzedazy invoice = invoiceRepository.Utworz(configInvoice))
                {
                    invoice.Dane.NumerZewnetrzny = numerWewnetrzny;
                    invoice.Dane.Magazyn = magazynDS;
                    invoice.Dane.Waluta = getWaluta(waluta);
                    invoice.Dane.Uwagi = "Do zamówienia : " + string.Join(", ", lines.Select(a => a.OrderNumber));

                    IAsortymenty asortymentRep;

                    if (cennikId > 0)
                    {
                        var poziomy = ((Uchwyt)Conn).PodajObiektTypu<IPoziomyCen>().Dane.Wszystkie();
                        if (poziomy != null)
                        {
                            var poziom = poziomy.Where(a => a.Id == cennikId).FirstOrDefault();
                            if (poziom != null)
                            {
                                invoice.Dane.PoziomCen = poziom;
                            }
                        }
                    }

                    invoice.Dane.Podmiot = foundPodmioty;
                    if (isNetto)
                    {
                        invoice.Dane.OperacjePrzeliczaniaPozycji = OperacjePrzeliczaniaPozycji.Netto_ID;
                    }
                    else
                    {
                        invoice.Dane.OperacjePrzeliczaniaPozycji = OperacjePrzeliczaniaPozycji.Brutto_ID;
                    }

                    // Status mapping: 2 selects deferred execution; 1 and all other values select
                    // the issued/executed status.
                    switch (skutekMagazynowy)
                    {
                        case 1:
                            invoice.Dane.StatusDokumentu = statusDokumentow.DaneDomyslne.Sprzedaz_WydanoWykonano;
                            break;
                        case 2:
                            invoice.Dane.StatusDokumentu = statusDokumentow.DaneDomyslne.Sprzedaz_OdlozoneWykonanie;
                            break;
                        default:
                            invoice.Dane.StatusDokumentu = statusDokumentow.DaneDomyslne.Sprzedaz_WydanoWykonano;
                            break;
                    }


                    asortymentRep = ((Uchwyt)Conn).PodajObiektTypu<IAsortymenty>();

                    // As in AddPrzyjecie, a missing item or a failed add returns at once without
                    // saving. These early messages keep the PZ wording and carry no DocumentType.
                    foreach (var line in lines)
                    {
                        PozycjaDokumentu posDs = null;
                        Asortyment ds = asortymentRep.Dane.Wszystkie()
                                        .Where(a => a.Id == line.Item)
                                        .FirstOrDefault();

                        if (ds != null)
                        {
                            posDs = invoice.Pozycje.Dodaj(ds, line.Qty, ds.JednostkaSprzedazy);
                            if (posDs != null)
                            {
                                if (isNetto == false)
                                {
                                    posDs.Cena.BruttoPrzedRabatem = line.PurchasePrice;
                                    posDs.Cena.BruttoPoRabacie = line.PurchasePrice;
                                }
                                else
                                {
                                    posDs.Cena.NettoPrzedRabatem = line.PurchasePrice;
                                    posDs.Cena.NettoPoRabacie = line.PurchasePrice;
                                }

                                posDs = null;
                            }
                            else
                            {
                                return new Message
                                {
                                    Result = false,
                                    Id = 0,
                                    Msg = "Brak pozycji (PZ).",
                                    StackTrace = string.Empty
                                };
                            }
                        }
                        else
                        {
                            return new Message
                            {
                                Result = false,
                                Id = 0,
                                Msg = "Nie znaleziomo pozycji (PZ). Opis: " + line.SKU,
                                StackTrace = string.Empty
                            };
                        }
                    }
                    invoice.Przelicz();

                    // The save-failure texts use the PZ wording, but the message's DocumentType is
                    // 5.
                    if (invoice.Zapisz() == false)
                    {
                        var error = lormeVan.Set.Zamowienia.Nexo.GetDocumentError(((Uchwyt)Conn), invoice);
                        msg.Result = false;
                        if (error == string.Empty)
                        {
                            msg.Msg = "API Nexo nie pozwoliło zapisać PZ jednak nie podało komunikatu o błędzie.";
                        }
                        else
                        {
                            msg.Msg = string.Format("Wystąpił błąd podczas wystawiania PZ. {0}{1}", Environment.NewLine, error);
                        }
                        msg.DocumentType = 5;
                    }
                    else
                    {
                        msg.Result = true;
                        msg.Id = invoice.Dane.Id;
                        msg.Msg = invoice.Dane.NumerWewnetrzny.PelnaSygnatura;
                        msg.DocumentType = 5;
                        msg.ShopId = shopId;
                    }
                }
            }
            catch (Exception ex)
            {
                msg.Result = false;
                msg.Msg = "Wyjątek przy tworzeniu faktury. Opis: " + ex.Message;
                msg.DocumentType = 5;
                msg.StackTrace = ex.StackTrace;
            }
            return msg;
        }
        /// <summary>
        /// Saves, in the database behind Conn, a purchase document for lines returned by the
        /// external B2B program. Type 2 uses the PZ configuration and reports DocumentType 3; any
        /// other type uses the purchase VAT invoice configuration and reports 6. Both go through
        /// the external-receipt repository. numerOryginalny, the remote document number, becomes
        /// the external number and is echoed in OrderNumber.
        /// </summary>
        private Message AddPurchaseInvoice(List<DropShippingOrder> lines, string numer, long shopId, string numerWewnetrzny, string taxID, int distributorID, int magazyn, bool isNetto, int cennikId, int skutekMagazynowy, string waluta, Dane dane, string numerOryginalny, int type)
        {
            Message msg = new Message
            {
                Msg = "OK",
                Result = true,
                Id = 0,
                StackTrace = string.Empty,
                DocumentType = 6
            };
            try
            {
                Uchwyt oSfera = (Uchwyt)Conn;
                IStatusyDokumentow statusDokumentow = oSfera.PodajObiektTypu<IStatusyDokumentow>();
                IPrzyjeciaZewnetrzne invoiceRepository = oSfera.PodajObiektTypu<IPrzyjeciaZewnetrzne>();

                Konfiguracja configInvoice = ((Uchwyt)Conn).PodajObiektTypu<IKonfiguracje>().DaneDomyslne.FakturaZakupuVAT;
                // Example: type 1 keeps FakturaZakupuVAT and reports DocumentType 6; type 2
                // switches to PrzyjecieZewnetrzne and reports 3.
                if(type==2)
                {
                    configInvoice = ((Uchwyt)Conn).PodajObiektTypu<IKonfiguracje>().DaneDomyslne.PrzyjecieZewnetrzne;
                }

                Magazyn magazynDS = ((Uchwyt)Conn).PodajObiektTypu<IMagazyny>().Dane.Wszystkie().Where(m => m.Id == magazyn).FirstOrDefault();
                IPodmioty podmiotyRep = ((Uchwyt)Conn).PodajObiektTypu<IPodmioty>();
                Podmiot foundPodmioty = null;
                if (distributorID > 0)
                {
                    foundPodmioty = podmiotyRep.Dane.WszystkieFirmy().Where(a => a.Id == distributorID).FirstOrDefault();
                }

                if (foundPodmioty == null)
                {
                    foundPodmioty = podmiotyRep.Dane.WszystkieFirmy().Where(a => a.NIP == taxID || a.NIPUE == taxID).FirstOrDefault();
                }

                // Unlike AddPrzyjecie, a contractor found by neither id nor tax id stops here with
                // a failure naming the tax id, and no document is created.
                if (foundPodmioty == null)
                {
                    msg.Result = false;
                    msg.Msg = string.Format("Dokument FZ / PZ. Nie znaleziono podmiotu o nipie *{0}* ", taxID);
                    msg.DocumentType = type==2? 3 : 6;
                    msg.StackTrace = string.Empty;
                    msg.OrderNumber = numerOryginalny;
                }
                else
                {

                    using (IPrzyjecieZewnetrzne invoice = invoiceRepository.Utworz(configInvoice))
                    {
                        invoice.Dane.NumerZewnetrzny = numerOryginalny;

                        invoice.Dane.Magazyn = magazynDS;
                        invoice.Dane.Waluta = getWaluta(waluta);
                        // The notes hold the order numbers and, on a second line, the remote
                        // document number.
                        invoice.Dane.Uwagi = "Do zamówienia : " + string.Join(", ", lines.Select(a => a.OrderNumber)) + System.Environment.NewLine + "Do dokumentu: " + numerOryginalny;

                        IAsortymenty asortymentRep;

                        if (cennikId > 0)
                        {
                            var poziomy = ((Uchwyt)Conn).PodajObiektTypu<IPoziomyCen>().Dane.Wszystkie();
                            if (poziomy != null)
                            {
                                var poziom = poziomy.Where(a => a.Id == cennikId).FirstOrDefault();
                                if (poziom != null)
                                {
                                    invoice.Dane.PoziomCen = poziom;
                                }
                            }
                        }

                        invoice.Dane.Podmiot = foundPodmioty;
                        if (isNetto)
                        {
                            invoice.Dane.OperacjePrzeliczaniaPozycji = OperacjePrzeliczaniaPozycji.Netto_ID;
                        }
                        else
                        {
                            invoice.Dane.OperacjePrzeliczaniaPozycji = OperacjePrzeliczaniaPozycji.Brutto_ID;
                        }

                        switch (skutekMagazynowy)
                        {
                            case 1:
                                invoice.Dane.StatusDokumentu = statusDokumentow.DaneDomyslne.Przychod_PrzyjetyTowar;
                                break;
                            case 2:
                                invoice.Dane.StatusDokumentu = statusDokumentow.DaneDomyslne.Przychod_Odlozony;
                                break;
                            default:
                                invoice.Dane.StatusDokumentu = statusDokumentow.DaneDomyslne.Przychod_PrzyjetyTowar;
                                break;
                        }


                        asortymentRep = oSfera.PodajObiektTypu<IAsortymenty>();

                        // Item, position and price handling match AddPrzyjecie. Early failures
                        // return without DocumentType or OrderNumber.
                        foreach (var line in lines)
                        {
                            PozycjaDokumentu posDs = null;
                            Asortyment ds = asortymentRep.Dane.Wszystkie()
                                            .Where(a => a.Id == line.Item)
                                            .FirstOrDefault();

                            if (ds != null)
                            {
                                posDs = invoice.Pozycje.Dodaj(ds, line.Qty, ds.JednostkaSprzedazy);
                                if (posDs != null)
                                {
                                    if (isNetto == false)
                                    {
                                        posDs.Cena.BruttoPrzedRabatem = line.PurchasePrice;
                                        posDs.Cena.BruttoPoRabacie = line.PurchasePrice;
                                    }
                                    else
                                    {
                                        posDs.Cena.NettoPrzedRabatem = line.PurchasePrice;
                                        posDs.Cena.NettoPoRabacie = line.PurchasePrice;
                                    }

                                    posDs = null;
                                }
                                else
                                {
                                    return new Message
                                    {
                                        Result = false,
                                        Id = 0,
                                        Msg = "Brak pozycji (FZ / PZ).",
                                        StackTrace = string.Empty
                                    };
                                }
                            }
                            else
                            {
                                return new Message
                                {
                                    Result = false,
                                    Id = 0,
                                    Msg = "Nie znaleziomo pozycji (FZ / PZ). Opis: " + line.SKU,
                                    StackTrace = string.Empty
                                };
                            }
                        }
                        invoice.Przelicz();

                        // On a failed save, OrderNumber still carries the remote number, so the
                        // result can be matched to the remote document.
                        if (invoice.Zapisz() == false)
                        {
                            var error = lormeVan.Set.Zamowienia.Nexo.GetDocumentError(((Uchwyt)Conn), invoice);
                            msg.Result = false;
                            if (error == string.Empty)
                            {
                                msg.Msg = "API Nexo nie pozwoliło zapisać  FZ/PZ jednak nie podało komunikatu o błędzie.";
                            }
                            else
                            {
                                msg.Msg = string.Format("Wystąpił błąd podczas wystawiania FZ/PZ. Opis:{0}{1}", Environment.NewLine, error);
                            }
                            msg.DocumentType = type==2? 3 : 6;
                            msg.OrderNumber = numerOryginalny;
                        }
                        else
                        {
                            msg.Result = true;
                            msg.Id = invoice.Dane.Id;
                            msg.Msg = invoice.Dane.NumerWewnetrzny.PelnaSygnatura;
                            msg.DocumentType = type==2? 3 : 6;
                            msg.ShopId = shopId;
                            msg.OrderNumber = numerOryginalny;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions also carry the remote number in OrderNumber and the type-based
                // DocumentType.
                msg.Result = false;
                msg.Msg = "Wyjątek przy tworzeniu FZ / PZ. Opis: " + ex.Message;
                msg.DocumentType = type==2? 3 : 6;
                msg.StackTrace = ex.StackTrace;
                msg.OrderNumber = numerOryginalny;
            }
            return msg;
        }
        /// <summary>
        /// Opens a Moria connection without UI to the given server and database, then logs the
        /// operator in. It returns null and sets ErrMsg when loading, connecting or login fails.
        /// </summary>
        private Uchwyt SetConnection(ConnectionInfo connectionInfo)
        {
            Uchwyt oSfera = null;
            try
            {
                var path = @"C:\Users\user1\AppData\Local\InsERT\Deployments\Nexo\Hurtbc524d49e2b24e43872facbb887d\Binaries\InsERT.Moria.ModelDanych.dll";
                // The data-model assembly is read as bytes and loaded before the connection
                // manager is created; if the file is missing, the read throws and the method
                // returns null.
                var bytes = System.IO.File.ReadAllBytes(path);
                Assembly.Load(bytes);
                var menedzer = new MenedzerPolaczen() { DostepDoUI = false };
                DanePolaczenia dp;
                // Windows authentication passes no SQL user or password; otherwise UserName and
                // Password go to the SQL login.
                if (connectionInfo.IsWindowsAuthentication == true)
                {
                    dp = DanePolaczenia.Jawne(connectionInfo.Server, connectionInfo.DatabaseName, true, null, null, false, null, null, null, null, null, null);                    
                }
                else
                {
                    dp = DanePolaczenia.Jawne(connectionInfo.Server, connectionInfo.DatabaseName, false, connectionInfo.UserName, connectionInfo.Password, false, null, null, null, null, null, null);
                }
                oSfera = menedzer.Polacz(dp, ProductId.Subiekt, null, null, null, null, null);
                     

              

                // Login is a second step after Polacz. A rejected operator clears oSfera and
                // records the operator, database and SQL user in ErrMsg, without the passwords.
                if (oSfera.ZalogujOperatora(connectionInfo.AppUserName, connectionInfo.AppPassword) == false)
                {
                    oSfera = null;
                    ErrMsg = string.Format("Błędne logowanie operatora *{0}* do programu Subiekt NEXO. Baza danych: *{1}*, użytkownik bazy: *{2}*", connectionInfo.AppUserName, connectionInfo.DatabaseName, connectionInfo.UserName);

                }
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                oSfera = null;
            }
            return oSfera;
        }
        /// <summary>
        /// Escapes a value for a double-quoted Windows command-line argument. Backslashes are
        /// copied as they are unless they precede a quote or the end of the string; there they are
        /// doubled so the parser keeps them literal, and each quote gets one more backslash. Null
        /// or empty input is returned unchanged.
        /// </summary>
        private static string EscapeArgument(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            StringBuilder escaped = new StringBuilder();
            // Backslashes are counted without being written, because how many to emit depends on
            // the character that follows them.
            int backslashes = 0;
            foreach (char ch in value)
            {
                if (ch == '\\')
                {
                    backslashes++;
                    continue;
                }

                if (ch == '"')
                {
                    // Example: the input a\"b becomes a\\\"b. The one pending backslash becomes
                    // two, plus one more to escape the quote.
                    escaped.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    escaped.Append('\\', backslashes);
                }
                escaped.Append(ch);
                backslashes = 0;
            }
            // Trailing backslashes are doubled because the closing quote of the format string
            // follows the value; for example, C:\dir\ becomes C:\dir\\.
            escaped.Append('\\', backslashes * 2);
            return escaped.ToString();
        }
        /// <summary>
        /// Hands document creation to an external program and records its result locally. For each
        /// group, it writes a Document as input-{guid}.json under a folder in common application
        /// data and starts the program with the destination connection data and the GUID. It waits
        /// up to 20 minutes, then reads output-{guid}.json as a Message. On success,
        /// AddPurchaseInvoice saves the matching purchase document here. Exchange files are deleted
        /// afterwards unless dane.Debug is set.
        /// </summary>
        public List<Message> B2BPZ(List<DropShippingOrder> lines, Dane dane)
        {
            List<Message> msgs = new List<Message>();

            try
            {
                // The three folder levels are created one at a time when missing.
                string app_data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "calbetro.pl");
                if (!Directory.Exists(app_data))
                {
                    Directory.CreateDirectory(app_data);
                }

                app_data = Path.Combine(app_data, "subiekt2sklep");
                if (!Directory.Exists(app_data))
                {
                    Directory.CreateDirectory(app_data);
                }

                app_data = Path.Combine(app_data, "B2B");
                if (!Directory.Exists(app_data))
                {
                    Directory.CreateDirectory(app_data);
                }
                // One-to-one mode uses the same grouping as AddPZ: one remote document per order
                // and shop.
                if (dane.One2One)
                {
                    foreach (var grupa in lines.GroupBy(a => new
                    {
                        a.OrderNumber,
                        a.ShopId,
                        a.Distributor,
                        a.DistributoraTaxID,
                        a.DistributorId,
                        a.Warehouse,
                        a.SkutekMagazynowy,
                        a.Cennik,
                        a.CenyNetto,
                        a.Waluta
                    }).ToList())
                    {

                        var linieGrupy = grupa.ToList();

                        // A fresh GUID names both the input and output files and is passed as -ID,
                        // which is how both sides find the same exchange files.
                        Guid newFileGuid = Guid.NewGuid();

                        string json_path = newFileGuid.ToString();

                        string inputFilePath = string.Format("{0}\\input-{1}.json", app_data, json_path);

                        // dane.PriceList is parsed for each group. Missing or non-numeric text
                        // gives 0, which leaves the lines' own Cennik as it was.
                        int CennikID = 0;
                        int.TryParse(dane.PriceList, out CennikID);

                        if (CennikID > 0)
                        {
                            // The parsed price list is written into the line objects themselves,
                            // so the serialised lines and the caller's list both change. The group
                            // key keeps the earlier Cennik, and that is the value
                            // AddPurchaseInvoice receives.
                            linieGrupy.ForEach(a => {
                                 a.Cennik = CennikID;
                             });
                        }

                        var content = JsonConvert.SerializeObject(new Document
                        {
                            Lines = linieGrupy,
                            OrderNumber = grupa.Key.OrderNumber,
                            ShopId = grupa.Key.ShopId,
                            NumerWewnetrzny = string.Format("{0}/{1}", grupa.Key.OrderNumber, grupa.Key.Distributor),
                            DistributorId = grupa.Key.DistributorId,
                            Warehouse = grupa.Key.Warehouse,
                            CenyNetto = grupa.Key.CenyNetto,
                            CennikId = CennikID,
                            SkutekMagazynowy = grupa.Key.SkutekMagazynowy,
                            TaxID = dane.SourceTaxID,
                            Waluta = grupa.Key.Waluta,
                            PaymentId = dane.DestinationPaymentId
                        });

                        File.WriteAllText(inputFilePath, content);

                        ProcessStartInfo start = new ProcessStartInfo();

                        start.FileName = string.Format("{0}\\calbetro.NEXO.exe", dane.DeploymentsPath);
                        // The server, database, user names and passwords go through EscapeArgument
                        // because each sits inside double quotes. The authentication flag, GUID
                        // and TypeDoc are formatted directly.
                        start.Arguments = string.Format("-sqlNT=\"{0}\" -sqlServer=\"{1}\" -sqlSchema=\"{2}\" -sqlUser=\"{3}\" -sqlPwd=\"{4}\" -AppUser=\"{5}\" -AppPwd=\"{6}\" -ID=\"{7}\" -typeDoc=\"{8}\"",
                            DestinationConnectionInfo.IsWindowsAuthentication,
                            EscapeArgument(DestinationConnectionInfo.Server),
                            EscapeArgument(DestinationConnectionInfo.DatabaseName),
                            EscapeArgument(DestinationConnectionInfo.UserName),
                            EscapeArgument(DestinationConnectionInfo.Password),
                            EscapeArgument(DestinationConnectionInfo.AppUserName),
                            EscapeArgument(DestinationConnectionInfo.AppPassword),
                            json_path,
                            dane.TypeDoc
                            );
                        start.UseShellExecute = false;
                        // Standard output is redirected and read asynchronously with
                        // BeginOutputReadLine, so the child does not block on a full pipe while
                        // this side waits.
                        start.RedirectStandardOutput = true;
                        start.CreateNoWindow = true;

                        start.WorkingDirectory = dane.DeploymentsPath;

                        using (Process process = Process.Start(start))
                        {
                            // 1,200,000 ms is 20 minutes. WaitForExit returns after that even if
                            // the program is still running, and the output-file check below
                            // decides the outcome.
                            int WaitB2BTimeoutMiliseconds = 1200000;
                            process.BeginOutputReadLine();
                            process.WaitForExit(WaitB2BTimeoutMiliseconds);
                        }

                        string outputFilePath = string.Format("{0}\\output-{1}.json", app_data, json_path);
                        if (File.Exists(outputFilePath))
                        {
                            var jsonFile = File.ReadAllText(outputFilePath);
                            // The output is a serialised Message. Its Lines feed the local
                            // document, and its Msg is passed on as the remote document number.
                            Message msg = JsonConvert.DeserializeObject<Message>(jsonFile);

                            if (msg.Result == true)
                            {
                                 // The local document uses the lines returned by the program, not
                                 // the ones sent, and takes its grouping data from the key.
                                 var result_invoice = AddPurchaseInvoice(msg.Lines
                                                                        , grupa.Key.OrderNumber
                                                                        , grupa.Key.ShopId
                                                                        , string.Format("{0}/{1}", grupa.Key.OrderNumber, grupa.Key.Distributor)
                                                                        , grupa.Key.DistributoraTaxID
                                                                        , grupa.Key.DistributorId
                                                                        , grupa.Key.Warehouse
                                                                        , grupa.Key.CenyNetto
                                                                        , grupa.Key.Cennik
                                                                        , grupa.Key.SkutekMagazynowy
                                                                        , grupa.Key.Waluta
                                                                        , dane, msg.Msg, dane.TypeDoc);

                                msgs.Add(result_invoice);
                                                                
                            }

                            // The remote result is added after the local one whether or not it
                            // succeeded, so a successful group yields two messages.
                            msgs.Add(msg);

                            if (!dane.Debug)
                            {
                                File.Delete(outputFilePath);
                            }


                        }
                        else
                        {
                            // No output file after the wait counts as a failed run. DocumentType
                            // is 5 for TypeDoc 1, otherwise 7.
                            msgs.Add(new Message
                            {
                                 DocumentType = dane.TypeDoc==1? 5 : 7,
                                Id = 0,
                                Result = false,
                                Msg = string.Format("Nie wykonał się program B2B. Nie znaleziono pliku wynikowego po stronie dawcy: {0}", outputFilePath),
                                ShopId = grupa.Key.ShopId,
                                StackTrace = string.Empty
                            });
                        }

                        // Outside debug mode, the input file is removed whatever the outcome.
                        if (!dane.Debug)
                        {
                            if (File.Exists(inputFilePath))
                            {
                                File.Delete(inputFilePath);
                            }
                        }


                    }

                }
                else
                {
                    // Merged mode: lines from several orders that share distributor, warehouse,
                    // status, price list, pricing mode and currency become one remote document.
                    foreach (var grupa in lines.GroupBy(a => new
                    {
                        a.Distributor,
                        a.DistributoraTaxID,
                        a.DistributorId,
                        a.Warehouse,
                        a.SkutekMagazynowy,
                        a.Cennik,
                        a.CenyNetto,
                        a.Waluta
                    }).ToList())
                    {

                        var linieGrupy = grupa.ToList();

                        List<DropShippingOrder> liniePoSKU = new List<DropShippingOrder>();

                        int CennikID = 0;
                        int.TryParse(dane.PriceList, out CennikID);

                        if (CennikID > 0)
                        {
                            linieGrupy.ForEach(a => {
                                 a.Cennik = CennikID;
                             });
                        }

                        // Lines are merged by SKU: the first line object of each SKU is kept, and
                        // later quantities are added to its Qty. Example: SKU X with Qty 2 in
                        // order A and Qty 3 in order B gives one line X with Qty 5. That object is
                        // the same instance held in linieGrupy and in the caller's list, so its
                        // Qty changes there as well.
                        foreach (var line in linieGrupy)
                        {
                            var znalezionaLinia =  liniePoSKU.Where(a => a.SKU == line.SKU).FirstOrDefault();

                            if (znalezionaLinia==null)
                            {
                                liniePoSKU.Add(line);
                            }
                            else
                            {
                                znalezionaLinia.Qty += line.Qty;
                            }
                        }

                        // Distinct order numbers are kept in first-seen order: orders A, B, A give
                        // "A,B", and orderNumberLast is "B", which is used in the
                        // "{order}/{distributor}" number.
                        string orderNumber = string.Join(",", linieGrupy.GroupBy(a => a.OrderNumber).Select(a => a.Key));
                        string orderNumberLast = linieGrupy
                                                .GroupBy(a => a.OrderNumber)
                                                .Select(a => a.Key).Last();
                        
                        Guid newFileGuid = Guid.NewGuid();

                        string json_path = newFileGuid.ToString();

                        string inputFilePath = string.Format("{0}\\input-{1}.json", app_data, json_path);

                        var content = JsonConvert.SerializeObject(new Document
                        {
                            Lines = liniePoSKU,
                             OrderNumber = orderNumber,
                            ShopId = dane.ShopId,
                            NumerWewnetrzny = string.Format("{0}/{1}", orderNumberLast, grupa.Key.Distributor),
                            DistributorId = grupa.Key.DistributorId,
                            Warehouse = grupa.Key.Warehouse,
                            CenyNetto = grupa.Key.CenyNetto,
                            CennikId = CennikID,
                            SkutekMagazynowy = grupa.Key.SkutekMagazynowy,
                            TaxID = dane.SourceTaxID,
                            Waluta = grupa.Key.Waluta,
                            PaymentId = dane.DestinationPaymentId
                        });

                        File.WriteAllText(inputFilePath, content);

                        ProcessStartInfo start = new ProcessStartInfo();

                        start.FileName = string.Format("{0}\\calbetro.NEXO.exe", dane.DeploymentsPath);
                        start.Arguments = string.Format("-sqlNT=\"{0}\" -sqlServer=\"{1}\" -sqlSchema=\"{2}\" -sqlUser=\"{3}\" -sqlPwd=\"{4}\" -AppUser=\"{5}\" -AppPwd=\"{6}\" -ID=\"{7}\" -typeDoc=\"{8}\"",
                            DestinationConnectionInfo.IsWindowsAuthentication,
                            EscapeArgument(DestinationConnectionInfo.Server),
                            EscapeArgument(DestinationConnectionInfo.DatabaseName),
                            EscapeArgument(DestinationConnectionInfo.UserName),
                            EscapeArgument(DestinationConnectionInfo.Password),
                            EscapeArgument(DestinationConnectionInfo.AppUserName),
                            EscapeArgument(DestinationConnectionInfo.AppPassword),
                            json_path,
                            dane.TypeDoc
                            );
                        start.UseShellExecute = false;
                        start.RedirectStandardOutput = true;
                        start.CreateNoWindow = true;

                        start.WorkingDirectory = dane.DeploymentsPath;

                        using (Process process = Process.Start(start))
                        {
                            int WaitB2BTimeoutMiliseconds = 1200000;
                            process.BeginOutputReadLine();
                            process.WaitForExit(WaitB2BTimeoutMiliseconds);
                        }

                        string outputFilePath = string.Format("{0}\\output-{1}.json", app_data, json_path);
                        if (File.Exists(outputFilePath))
                        {
                            var jsonFile = File.ReadAllText(outputFilePath);
                            Message msg = JsonConvert.DeserializeObject<Message>(jsonFile);

                            if (msg.Result == true)
                            {
                                var result_invoice = AddPurchaseInvoice(msg.Lines
                                                                        , orderNumber
                                                                        , dane.ShopId
                                                                        , string.Format("{0}/{1}", orderNumberLast, grupa.Key.Distributor)
                                                                        , grupa.Key.DistributoraTaxID
                                                                        , grupa.Key.DistributorId
                                                                        , grupa.Key.Warehouse
                                                                        , grupa.Key.CenyNetto
                                                                        , grupa.Key.Cennik
                                                                        , grupa.Key.SkutekMagazynowy
                                                                        , grupa.Key.Waluta
                                                                        , dane, msg.Msg, dane.TypeDoc);
                                // The local result is copied once per distinct ShopId among the
                                // group's lines, so each shop gets its own message with the same
                                // Id.
                                foreach (var o in linieGrupy.GroupBy(a => a.ShopId))
                                    {
                                        msgs.Add(new Message
                                        {
                                            DocumentType = result_invoice.DocumentType,
                                            Id = result_invoice.Id,
                                            Lines = result_invoice.Lines,
                                            Msg = result_invoice.Msg,
                                            OrderNumber = result_invoice.OrderNumber,
                                            Result = result_invoice.Result,
                                            ShopId = o.Key,
                                            StackTrace = result_invoice.StackTrace
                                        });

                                    }
                            }
                            
                            // The remote result is likewise copied once per shop, whether it
                            // succeeded or not.
                            foreach (var o in linieGrupy.GroupBy(a => a.ShopId))
                            {
                                msgs.Add(new Message
                                {
                                    DocumentType = msg.DocumentType,
                                    Id = msg.Id,
                                    Lines = msg.Lines,
                                    Msg = msg.Msg,
                                    OrderNumber = msg.OrderNumber,
                                    Result = msg.Result,
                                    ShopId = o.Key,
                                    StackTrace = msg.StackTrace
                                });

                            }
                            if (!dane.Debug)
                            {
                                File.Delete(outputFilePath);
                            }


                        }
                        else
                        {
                            // This failure carries dane.ShopId and the last order number of the
                            // group.
                            msgs.Add(new Message
                            {
                                DocumentType = dane.TypeDoc == 1 ? 5 : 7,
                                Id = 0,
                                Result = false,
                                Msg = string.Format("Nie wykonał się program B2B. Nie znaleziono pliku wynikowego po stronie dawcy: {0}", outputFilePath),
                                ShopId = dane.ShopId,
                                StackTrace = string.Empty,
                                OrderNumber = orderNumberLast
                            });
                        }

                        if (!dane.Debug)
                        {
                            // Unlike the one-to-one branch, there is no existence check here;
                            // File.Delete does not throw when the file is absent.
                            File.Delete(inputFilePath);
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                // An exception ends all remaining groups. Messages from groups already finished
                // stay, and one failure with the TypeDoc-based DocumentType is appended.
                msgs.Add(new Message
                {
                    Result = false,
                    Msg = "Błąd przy dodawaniu dokumentów sprzedaży i zakupu (B2B). Opis: " + ex.Message,
                    StackTrace = ex.StackTrace,
                    DocumentType = dane.TypeDoc == 1 ? 5 : 7
                });
            }

            return msgs;
        }
    }
}
