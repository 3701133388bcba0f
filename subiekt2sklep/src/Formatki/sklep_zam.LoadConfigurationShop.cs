/*
 * Reads per-shop configuration from the `_db` context, filtering each table by a settings id that
 * is IdUstawienia or, for deliveries and payments, an optional override. Each reader catches its
 * exceptions and returns an empty or partly built list instead of throwing; most also write the
 * error message to evLog when it is set. GetKolejnosc builds the ordered list of MM warehouses,
 * may narrow it with a WarehouseRepository opened on ConnStrEmo, and then turns exclusion names
 * into warehouse ids. ExportInput only carries values and holds no logic.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

using Telerik.WinControls;
using Telerik.WinControls.Data;
using subiekt2sklep.model;
using Newtonsoft.Json;
using bralaVik.web;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_zam : Telerik.WinControls.UI.RadForm
    {

        public partial class LoadConfiguration : IDisposable
        {
            /// <summary>
            /// Returns the statuses whose st_Sklep equals IdUstawienia. A failure is logged to
            /// evLog when it is set, and an empty list is returned, so callers never get null.
            /// </summary>
            public List<statusy> GetShopState()
            {
                string msg = String.Empty;
                List<statusy> xStatus = new List<statusy>();
                try
                {
                    xStatus = _db.statusy.Where(i => i.st_Sklep == IdUstawienia).ToList();
                }
                catch (Exception x)
                {
                    xStatus = new List<statusy>();
                    evLog?.WriteEntry("GetShopState: " + x.Message, bralaVik.Helpers.New.EventType.Błąd);
                }
                return xStatus;
            }

            /// <summary>
            /// The optional sklep replaces IdUstawienia: GetDeliveries(5) reads the rows of setting
            /// 5, while GetDeliveries() reads the current one. Rows with a null delivery_Name are
            /// dropped. Exceptions are swallowed without logging and give an empty list.
            /// </summary>
            public List<subiekt2sklep.model.Delivery> GetDeliveries(int? sklep = null)
            {
                List<subiekt2sklep.model.Delivery> xDeliverie = new List<subiekt2sklep.model.Delivery>();
                try
                {
                    int idUstawienia = IdUstawienia;
                    if (sklep.HasValue) { idUstawienia = sklep.Value; }
                    xDeliverie = _db.Deliveries.Where(i => i.delivery_Setting == idUstawienia && i.delivery_Name != null).ToList();
                }
                catch (Exception)
                {
                    xDeliverie = new List<subiekt2sklep.model.Delivery>();
                }
                return xDeliverie;
            }

            /// <summary>
            /// Uses the same sklep override as GetDeliveries, but keeps every payment row of the
            /// setting with no name filter. Errors are logged to evLog.
            /// </summary>
            public List<subiekt2sklep.model.Payment> GetPaymets(int? sklep = null)
            {
                string msg = String.Empty;
                List<subiekt2sklep.model.Payment> xPayment = new List<subiekt2sklep.model.Payment>();
                try
                {
                    int idUstawienia = IdUstawienia;
                    if (sklep.HasValue) { idUstawienia = sklep.Value; }
                    xPayment = _db.Payments.Where(i => i.payment_Setting == idUstawienia).ToList();
                }
                catch (Exception x)
                {
                    xPayment = new List<subiekt2sklep.model.Payment>();
                    evLog?.WriteEntry("GetPaymets: " + x.Message, bralaVik.Helpers.New.EventType.Błąd);
                }
                return xPayment;
            }

            public List<lormeVan.Set.Zamowienia.ImportDokumentu.WarehouseOrder> GetKolejnosc()
            {
                string msg = String.Empty;
                List<lormeVan.Set.Zamowienia.ImportDokumentu.WarehouseOrder> warehouses = new List<lormeVan.Set.Zamowienia.ImportDokumentu.WarehouseOrder>();
                try
                {
                    lormeVan.Magazyny.WarehouseRepository repo = new lormeVan.Magazyny.WarehouseRepository(ConnStrEmo);
                    // Keeps only the current setting's rows with mag_MM set and sorts them by
                    // ascending mag_Order. That order carries through to the returned list.
                    var query = _db.magazyny_kolejnosc.Where(i => i.mag_SklepId == IdUstawienia && i.mag_MM == true);
                    List<magazyny_kolejnosc> v = query.OrderBy(i => i.mag_Order).ToList();

                    // When the repository reports that its source columns exist, a row survives
                    // only if its (type id, type name, warehouse id) triple is in the repository's
                    // MM ordering for this setting, matched by WarehouseRef equality in the
                    // HashSet. Otherwise every row is kept.
                    if (repo.SourceColumnsExist())
                    {
                        HashSet<emo.SharedCode.Magazyny.WarehouseRef> allowed = new HashSet<emo.SharedCode.Magazyny.WarehouseRef>(repo.ReadOrderedForCatalog(IdUstawienia, null, lormeVan.Magazyny.WarehouseOrderingFlag.MM).Select(a => a.ToRef()));
                        v = v.Where(a => allowed.Contains(new emo.SharedCode.Magazyny.WarehouseRef(a.mag_TypeId, a.mag_TypeName, a.mag_MagazynId))).ToList();
                    }

                    warehouses.AddRange(v.Select(a => new lormeVan.Set.Zamowienia.ImportDokumentu.WarehouseOrder
                    {
                        Magazyn = a.mag_MagazynId,
                        Order = a.mag_Order,
                        AlwaysMM = a.mag_AlwaysMM,
                        Nazwa = a.mag_NazwaMagazynu,
                        Wykluczenia = a.mag_ExcludeMM
                    }).ToList());

                    if (warehouses.Count > 0)
                    {
                        // The exclusion field comes in holding ";"-separated warehouse names and is
                        // rewritten to a ";"-joined list of warehouse ids. Each name must equal a
                        // warehouse's name; for example, "Main2" in the exclusions does not catch
                        // a warehouse named "Main".
                        foreach (var item in warehouses.Where(a => !String.IsNullOrEmpty(a.Wykluczenia)))
                        {
                            // Splits on ";" and trims each part, so "Main; Second" gives ["Main",
                            // "Second"].
                            String[] wyklcuz = item.Wykluczenia.Split(';').Select(n => n.Trim()).ToArray();
                            // Matches against Nazwa, which is never rewritten, so the loop order
                            // does not change the result. Only warehouses in this filtered list
                            // can be excluded. For example, with Main (id 1) and Second (id 2),
                            // the exclusions "Second; Other" become "2", and a field with no
                            // matches becomes "".
                            item.Wykluczenia = String.Join(";", warehouses.Where(a => wyklcuz.Contains(a.Nazwa)).Select(a => a.Magazyn));
                        }
                    }
                }
                catch (Exception x)
                {
                    // The exception is swallowed without logging. The caller gets the list as
                    // built before the failure, which is empty if the query failed and unconverted
                    // names if the failure came during the rewrite.
                    String y = x.Message;
                }
                return warehouses;
            }

            /// <summary>
            /// Returns the currency rates of IdUstawienia. Errors are logged to evLog and give an
            /// empty list.
            /// </summary>
            public List<subiekt2sklep.model.currency_rate> GetCurriencies()
            {
                string msg = String.Empty;
                List<subiekt2sklep.model.currency_rate> xCurrRate = new List<subiekt2sklep.model.currency_rate>();
                try
                {
                    xCurrRate = _db.Currency_rates.Where(i => i.currency_Setting == IdUstawienia).ToList();
                }
                catch (Exception x)
                {
                    xCurrRate = new List<subiekt2sklep.model.currency_rate>();
                    evLog?.WriteEntry("GetCurriencies: " + x.Message, bralaVik.Helpers.New.EventType.Błąd);
                }
                return xCurrRate;
            }

            /// <summary>
            /// Holds a country's id, name and ISO code as plain properties with no validation.
            /// </summary>
            public class Panstwa
            {
                public int IdPanstwa { get; set; }
                public string Nazwa { get; set; }
                public string KodISO { get; set; }
            }
        }

        public partial class ExportInput
        {
            /// <summary>
            /// Each value is only what the caller assigns. showOrder and lOrders are public fields,
            /// while the other members are auto-properties.
            /// </summary>
            public string WersjaNexo { get; set; }
            public string ErpDB { get; set; }
            public bool IsCheckFileBWS { get; set; }
            public bool EnableModule2sklep { get; set; }

            public System.Collections.Generic.List<bralaVik.web.OrderViewModel> showOrder;
            public System.Collections.Generic.List<bralaVik.web.dok> lOrders;
            public System.ComponentModel.BackgroundWorker worker { get; set; }

            public int IdUstawienia { get; set; }
            public int IdProgramu { get; set; }
            public bool ZamUpdate { get; set; }
            public bool checkFlag { get; set; }
            public bool EnableB2B { get; set; }

            public bool UpdateOrderOnlyPayment { get; set; }
            public bool UpdateOrderOnlyFlag { get; set; }
            public bool UpdateOrderOnlyPackage { get; set; }
            public bool UpdateOrderShopStatus { get; set; }

            public bralaVik.Rejestry.Helpers.Produkty uProdukty { get; set; }
            public bralaVik.Rejestry.Helpers.Webserwis uWebserwis { get; set; }
            public bralaVik.Rejestry.Helpers.Allegro uAllegro { get; set; }
            public bralaVik.Rejestry.Helpers.SMTP uSMTP { get; set; }
        }
    }
}
