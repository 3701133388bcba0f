/*
 * Merges order lines and looks up or creates mapping records for an imported order: customers,
 * payment maps, deliveries, marketplace logins, statuses, virtual items and warehouse order. Most
 * lookups save the shared connection's current database and switch to bazaEMO. They then run a
 * LINQ to SQL context on the caller's connection and transaction, and switch back after the
 * try/catch, so the switch is undone on failure too. Exceptions are caught rather than thrown: the
 * message goes to ErrMsg, an out parameter or a local, and the caller gets the default result.
 * Several lookups insert a row when none matches. The file ends with discount recalculation for a
 * finished document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using bralaVik.Helpers;
using lormeVan.Get;
using lormeVan.Get.Query;
using emo.Context;
using InsERT;
using bralaVik.web;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using erp_api;
using System.Transactions;
using lormeVan.Set.Kontrahent;
using valroDex;
using System.Data.Linq;

namespace lormeVan.Set.Zamowienia
{
    public partial class ImportDokumentu : IDisposable
    { public static List<Linia> MergeLinie(List<Linia> inLine)
        {
            // Non-skipped lines that share symbol, gross price, discount and VAT are folded into
            // the first such line by summing quantities. Skipped (Pomin) lines pass through
            // unchanged and never merge. First-occurrence order is kept. The result holds the
            // caller's own Linia objects, so a merged line's quantity change is visible in the
            // input list too.
            List<Linia> listLine = new List<Linia>();

            foreach (Linia item in inLine)
            {
                if (!item.Pomin)
                {
                    // The !a.Pomin condition keeps skipped lines already in the result from
                    // absorbing later lines.
                    Linia iLine = listLine.Where(a => a.Symbol == item.Symbol && a.CenaBrutto == item.CenaBrutto && a.Rabat == item.Rabat && a.VatW == item.VatW && !a.Pomin).FirstOrDefault();
                    if (iLine != null)
                    {
                        iLine.Ilosc += item.Ilosc;
                        // CenaNetto is not a match key, so the merged line keeps the first line's
                        // net price. For example, quantities 2 and 3 at CenaNetto 10 give Ilosc 5
                        // and Wartosc 50.
                        iLine.Wartosc = iLine.Ilosc * iLine.CenaNetto;
                    }
                    else
                    {
                        listLine.Add(item);
                    }
                }
                else
                {
                    listLine.Add(item);
                }
            }
            return listLine;
        }
        /// <summary>
        /// Holds the last error message from the instance lookups. Each caught failure overwrites
        /// it, and a success does not clear it.
        /// </summary>
        public string ErrMsg { get; set; }

        /// <summary>
        /// Returns "s2s2" plus the customer id left-padded with zeros to 8 digits, creating the
        /// customer when no match exists. On failure it returns an empty string and the message
        /// goes to the out ErrMsg.
        /// </summary>
        public static string GetNewSKU(string Nazwa, string NIP, string Mail, bool CzyNIPemail, SqlConnection lConn, SqlTransaction lTrans, int idUstawienia, string bazaEMO, out string ErrMsg)
        {
            ErrMsg = string.Empty;
            string newSKU = string.Empty;
            long Id = 0;

            // The current database is remembered so it can be restored after the switch to
            // bazaEMO.
            string database = lConn.Database;
            lConn.ChangeDatabase(bazaEMO);
            try
            {
                using (dcDataContext dc = new dcDataContext(lConn))
                {
                    dc.Transaction = lTrans;
                    kontrahenci iTowar = null;
                    // Three match rules apply. When CzyNIPemail is set, both NIP and mail must
                    // match. Otherwise a non-empty NIP is matched alone. With no NIP, the match is
                    // a customer with an empty NIP and the same mail. NIP comparisons ignore
                    // dashes and spaces.
                    if (CzyNIPemail)
                    {
                        iTowar = (from a in dc.kontrahencis
                                  where a.kh_NIP.Replace("-", string.Empty).Replace(" ", string.Empty) == NIP.Replace("-", string.Empty).Replace(" ", string.Empty) && a.kh_Mail == Mail
                                  select a).FirstOrDefault();
                    }
                    else if (!string.IsNullOrEmpty(NIP))
                    {
                        iTowar = (from a in dc.kontrahencis
                                  where a.kh_NIP.Replace("-", string.Empty).Replace(" ", string.Empty) == NIP.Replace("-", string.Empty).Replace(" ", string.Empty)
                                  select a).FirstOrDefault();
                    }
                    else
                    {
                        iTowar = (from a in dc.kontrahencis
                                  where (a.kh_NIP == null || a.kh_NIP == string.Empty) && a.kh_Mail == Mail
                                  select a).FirstOrDefault();
                    }

                    if (iTowar == null)
                    {
                        //jeśli brak tworzymy nową pozycję z kodem s2s2+ID
                        iTowar = new kontrahenci()
                        {
                            kh_Mail = Mail,
                            kh_Nazwa = Nazwa,
                            kh_NIP = NIP,
                            kh_SK = bralaVik.Helpers.Tools.MD5(Mail),
                            kh_Sklep = idUstawienia
                        };

                        // SubmitChanges runs inside the caller's transaction, and kh_Id is read
                        // from the inserted object right after it.
                        dc.kontrahencis.InsertOnSubmit(iTowar);
                        dc.SubmitChanges();
                        Id = iTowar.kh_Id;
                    }
                    else
                    {
                        Id = iTowar.kh_Id;
                    }

                    // For example, id 123 gives "s2s200000123". An id longer than 8 digits is not
                    // truncated.
                    newSKU = string.Format("s2s2{0}", Id.ToString().PadLeft(8, '0'));
                }
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
            }
            lConn.ChangeDatabase(database);
            return newSKU;
        }

        /// <summary>
        /// Returns the shop's warehouses that are flagged for orders, sorted by mag_Order
        /// ascending. On error it returns an empty list and sets ErrMsg.
        /// </summary>
        private List<WarehouseOrder> GetKolejnosc(SqlConnection lConn, SqlTransaction lTrans, int idUstawienia, string bazaEMO)
        {
            List<WarehouseOrder> lstWarehouseOrder = new List<WarehouseOrder>();
            string database = lConn.Database;
            lConn.ChangeDatabase(bazaEMO);
            try
            {
                using (dcDataContext dc = new dcDataContext(lConn))
                {
                    dc.Transaction = lTrans;
                    lstWarehouseOrder.AddRange(
                        (from a in dc.magazyny_kolejnoscs
                         where a.mag_SklepId == idUstawienia && a.mag_Orders == true
                         orderby a.mag_Order
                         select new WarehouseOrder() { Magazyn = a.mag_MagazynId, Order = a.mag_Order, Nazwa = a.mag_NazwaMagazynu }).ToList());
                }
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
            }
            lConn.ChangeDatabase(database);
            return lstWarehouseOrder;
        }

        /// <summary>
        /// Same as GetKolejnosc but filters on the mag_MM flag, and it leaves Nazwa unset.
        /// </summary>
        private List<WarehouseOrder> GetKolejnoscMM(SqlConnection lConn, SqlTransaction lTrans, int idUstawienia, string bazaEMO)
        {
            List<WarehouseOrder> lstWarehouseOrder = new List<WarehouseOrder>();
            string database = lConn.Database;
            lConn.ChangeDatabase(bazaEMO);
            try
            {
                using (dcDataContext dc = new dcDataContext(lConn))
                {
                    dc.Transaction = lTrans;
                    lstWarehouseOrder = (from a in dc.magazyny_kolejnoscs where a.mag_SklepId == idUstawienia && a.mag_MM == true orderby a.mag_Order select new WarehouseOrder() { Magazyn = a.mag_MagazynId, Order = a.mag_Order }).ToList();
                }
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
            }
            lConn.ChangeDatabase(database);
            return lstWarehouseOrder;
        }

        /// <summary>
        /// Returns the ERP payment id for a payment name, currency and type, or 0 when nothing
        /// matches. The payment name is compared case-insensitively after trimming the input.
        /// </summary>
        public static int GetMapaPlatnosci(SqlConnection lConn, SqlTransaction lTrans, int idUstawienia, string bazaEMO, string platnoscTekst, string waluta, string dostawa,int type)
        {
            int IdPlatnosci = 0;
            string platnosc = string.Empty;
            string database = lConn.Database;
            lConn.ChangeDatabase(bazaEMO);
            try
            {
                using (dcDataContext dc = new dcDataContext(lConn))
                {
                    dc.Transaction = lTrans;
                    List<PaymentMap> maps = dc.PaymentMaps.Where(a => a.pmap_Setting == idUstawienia && a.pmap_Type==type && a.Payment.payment_Name.ToLower() == platnoscTekst.Trim().ToLower() && a.pmap_Currency == waluta).ToList();
                    if (maps != null && maps.Count > 0)
                    {
                        // A map whose delivery name matches wins. Otherwise only a map with no
                        // delivery is used, so a map tied to a different delivery is never taken
                        // as a fallback.
                        PaymentMap map = maps.Where(a => a.pmap_Delivery.HasValue && a.Delivery.delivery_Name.ToLower() == dostawa.Trim().ToLower()).FirstOrDefault();
                        if (map != null)
                        {
                            IdPlatnosci = map.pmap_ERPId;
                        }
                        else
                        {
                            PaymentMap map2 = maps.Where(a => !a.pmap_Delivery.HasValue).FirstOrDefault();
                            if (map2 != null)
                                IdPlatnosci = map2.pmap_ERPId;
                        }
                    }

                    // This runs whether or not a map was found. An unknown payment name is
                    // inserted for the shop, which lets it be mapped on later imports.
                    Payment iPayment = dc.Payments.Where(a => a.payment_Setting == idUstawienia && a.payment_Name.Trim().ToLower() == platnoscTekst.Trim().ToLower()).FirstOrDefault();
                    if (iPayment == null)
                    {
                        dc.Payments.InsertOnSubmit(new Payment() { payment_Name = platnoscTekst.Trim(), payment_Setting = idUstawienia });
                        dc.SubmitChanges();
                    }

                }
            }
            catch (Exception e)
            {
                platnosc = e.Message;
            }
            lConn.ChangeDatabase(database);
            return IdPlatnosci;
        }

        /// <summary>
        /// Returns the delivery SKU for a delivery name, tax and payment, defaulting to
        /// symbolDostawy. It returns that default when there is no matching row or the matching row
        /// has an empty SKU.
        /// </summary>
        private string GetDeliverySKU(SqlConnection lConn, SqlTransaction lTrans, int idUstawienia, string bazaEMO, string dostawa, string symbolDostawy, string tax,string platnosc)
        {
            string SKU = symbolDostawy;
            string database = lConn.Database;
            lConn.ChangeDatabase(bazaEMO);
            try
            {
                using (dcDataContext dc = new dcDataContext(lConn))
                {
                    dc.Transaction = lTrans;

                    Delivery deliv = null;
                    // An exact match including payment is tried only when a payment is given.
                    if (!string.IsNullOrEmpty(platnosc))
                        deliv = dc.Deliveries.Where(a => a.delivery_Setting == idUstawienia && a.delivery_Name.ToLower() == dostawa.ToLower() && a.delivery_TAX != null && a.delivery_TAX.ToLower() == tax.ToLower() && a.delivery_Payment != null && a.delivery_Payment.ToLower() == platnosc.ToLower()).FirstOrDefault();

                    // The fallback needs a non-empty-payment row to be absent. It accepts a row
                    // with an empty payment whose tax either matches or is empty, so an empty tax
                    // works as a wildcard. Rows with null tax are never matched.
                    if (deliv == null)
                        deliv = dc.Deliveries.Where(a => a.delivery_Setting == idUstawienia && a.delivery_Name.ToLower() == dostawa.ToLower() && a.delivery_TAX != null &&  (a.delivery_Payment == null || a.delivery_Payment == string.Empty) && (a.delivery_TAX.ToLower() == tax.ToLower() || a.delivery_TAX == string.Empty)).FirstOrDefault();

                    if (deliv != null && !string.IsNullOrEmpty(deliv.delivery_SKU))
                    {
                        SKU = deliv.delivery_SKU;
                    }
                    else if (deliv == null)
                    {
                        // The placeholder row stores the name trimmed and lower-cased, with an
                        // empty SKU and shop code.
                        dc.Deliveries.InsertOnSubmit(new Delivery() { delivery_Name = dostawa.Trim().ToLower(), delivery_Setting = idUstawienia, delivery_SKU = string.Empty, delivery_ShopCode = string.Empty, delivery_Payment = platnosc, delivery_TAX = tax });
                        dc.SubmitChanges();
                    }
                    else if (deliv != null && deliv.delivery_TAX.ToLower() != tax.ToLower())
                    {
                        deliv.delivery_TAX = tax.ToLower();
                        dc.SubmitChanges();
                    }
                }
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
            }
            lConn.ChangeDatabase(database);
            return SKU;
        }

        /// <summary>
        /// Returns the stored login name for the account id. It falls back to the id as text when
        /// no row exists or the name is empty.
        /// </summary>
        private string GetLoginAllegro(SqlConnection lConn, SqlTransaction lTrans, int idUstawienia, string bazaEMO, long IdKonta)
        {
            string login = IdKonta.ToString();
            string database = lConn.Database;
            lConn.ChangeDatabase(bazaEMO);
            try
            {
                using (dcDataContext dc = new dcDataContext(lConn))
                {
                    dc.Transaction = lTrans;
                    LoginAllegro iLoginAllegro = dc.LoginAllegros.Where(a => a.login_Id == IdKonta).FirstOrDefault();
                    if (iLoginAllegro != null)
                    {
                        if (!string.IsNullOrEmpty(iLoginAllegro.login_Name))
                        {
                            login = iLoginAllegro.login_Name;
                        }
                    }
                    else
                    {
                        // An unknown account id is recorded with an empty name.
                        dc.LoginAllegros.InsertOnSubmit(new LoginAllegro() { login_Id = IdKonta, login_Name = string.Empty });
                        dc.SubmitChanges();
                    }
                }
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
            }
            lConn.ChangeDatabase(database);
            return login;
        }

        /// <summary>
        /// Returns the shop's name for a status code. Without a matching row it returns the code as
        /// text, so status 7 gives "7". A found row's name is returned as stored.
        /// </summary>
        private string GetStatusName(SqlConnection lConn, SqlTransaction lTrans, int idUstawienia, string bazaEMO, int status)
        {
            string statusName = status.ToString();
            string database = lConn.Database;
            lConn.ChangeDatabase(bazaEMO);
            try
            {
                using (dcDataContext dc = new dcDataContext(lConn))
                {
                    dc.Transaction = lTrans;
                    statusy iStatus = dc.statusies.Where(a => a.st_Sklep == idUstawienia && a.st_SklepId == status).FirstOrDefault();
                    if (iStatus != null)
                    {
                        statusName = iStatus.st_Nazwa;
                    }
                }
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
            }
            lConn.ChangeDatabase(database);
            return statusName;
        }

        /// <summary>
        /// Returns the branch assigned to the shop's status. It returns 0 when no row exists or
        /// st_Oddzial is null or not positive.
        /// </summary>
        private int GetOddzial(SqlConnection lConn, SqlTransaction lTrans, int idUstawienia, string bazaEMO, int status)
        {
            int oddzial = 0;
            string database = lConn.Database;
            lConn.ChangeDatabase(bazaEMO);
            try
            {
                using (dcDataContext dc = new dcDataContext(lConn))
                {
                    dc.Transaction = lTrans;
                    statusy iStatus = dc.statusies.Where(a => a.st_Sklep == idUstawienia && a.st_SklepId == status).FirstOrDefault();
                    if (iStatus != null)
                    {
                        if (iStatus.st_Oddzial != null && iStatus.st_Oddzial > 0)
                            oddzial = iStatus.st_Oddzial.Value;
                    }
                }
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
            }
            lConn.ChangeDatabase(database);
            return oddzial;
        }

        /// <summary>
        /// The symbol is treated as "base.index". For example, "ABC.5" gives base "ABC" and index
        /// 5. A symbol with no dot is not treated as virtual and returns false. A non-numeric
        /// index parses as 0.
        /// </summary>
        private bool CheckWirtualne(SqlConnection lConn, SqlTransaction lTrans, int idUstawienia, string bazaEMO, ref Linia Linia)
        {
            // The line is reset first, so every early return and every non-match leaves it marked
            // non-virtual with erpId 0.
            Linia.erpId = 0;
            Linia.CzyWirtualny = false;

            bool czyAktualizacja = false;
            string[] tablica = Linia.Symbol.Split('.');
            if (tablica.Length < 2)
                return czyAktualizacja;
            string indexWirtualny = tablica[tablica.Length - 1];
            // The base is everything before the last dot, so "A.B.3" gives base "A.B" and index 3.
            string newSymbol = Linia.Symbol.Substring(0, Linia.Symbol.Length - indexWirtualny.Length - 1);
            int iWirtualny = 0;
            int.TryParse(indexWirtualny, out iWirtualny);

            string database = lConn.Database;
            lConn.ChangeDatabase(bazaEMO);
            using (dcDataContext dc = new dcDataContext(lConn))
            {
                dc.Transaction = lTrans;
                try
                {
                    // Existence is checked without the shop filter. The second query then accepts
                    // only rows for shop 0, a null shop or this shop. A row for another shop
                    // leaves the line unchanged.
                    bool czyAllegroWirtualny = (from w in dc.allegro_wirtualnes where w.aw_Id == iWirtualny && w.aw_Symbol == newSymbol select w).Count() > 0;
                    //zwracam z tabeli artykuły wirtualne
                    if (czyAllegroWirtualny)
                    {
                        allegro_wirtualne iWirtualne = (from z in dc.allegro_wirtualnes
                                                        where z.aw_Id == iWirtualny && z.aw_Symbol == newSymbol &&
                                                        (z.aw_SklepId == 0 || z.aw_SklepId == null || z.aw_SklepId == idUstawienia) 
                                                        select z).FirstOrDefault();
                        if (iWirtualne != null)
                        {
                            // Linia is passed by ref, so the caller sees the shortened symbol, the
                            // virtual flag and the ERP product id.
                            Linia.Symbol = newSymbol;
                            Linia.CzyWirtualny = true;
                            Linia.erpId = iWirtualne.aw_Produkt.Value;
                            czyAktualizacja = true;
                        }
                    }
                }
                catch (Exception e)
                {
                    ErrMsg = e.Message;
                }
            }
            lConn.ChangeDatabase(database);
            return czyAktualizacja;
        }

        /// <summary>
        /// Runs the SQL text configured under "forma_platnosci" for the program id, on the
        /// connection's current database with no switch. On failure it returns null rather than an
        /// empty list.
        /// </summary>
        private List<Opcje.PlatnosciDataTable> GetPlatnosc(SqlConnection lConn, SqlTransaction lTrans, int IdProgramu)
        {
            List<Opcje.PlatnosciDataTable> platnosci = new List<Opcje.PlatnosciDataTable>();
            try
            {
                using (dcDataContext dc = new dcDataContext(lConn))
                {
                    dc.Transaction = lTrans;
                    string sql = ConfigurationManager.GetWartosc(IdProgramu, "forma_platnosci");
                    platnosci = dc.ExecuteQuery<Opcje.PlatnosciDataTable>(sql).ToList();
                }
            }
            catch (Exception e)
            {
                platnosci = null;
                ErrMsg = e.Message;
            }
            return platnosci;
        }

        private void PrzeliczRabat(ref dok zDok, int program, bool kompensata, bool bezRabatu)
        {
            // When CzyRabatPrzekroczy holds, the per-line discounts are replaced by one uniform
            // percentage computed from document totals. Otherwise PrzeliczRabatBezUslug handles
            // the document.
            if (CzyRabatPrzekroczy(zDok))
            {
                decimal newWartoscDok = zDok.WartoscPoRabacieBrutto;
                decimal oldWartoscDok = 0;
                decimal newRabat = 0;

                foreach (dok_line dokLine in zDok.Linie)
                {
                    // The old total sums each line's gross price rounded to 2 places times its
                    // quantity, with each product rounded again to 2 places.
                    oldWartoscDok += decimal.Round(decimal.Round(dokLine.CenaBrutto, 2) * dokLine.Ilosc, 2);
                }
                // A discount is computed only when the old total exceeds the new one. In every
                // other case, including an old total of 0, each line gets "0".
                if (oldWartoscDok != newWartoscDok && oldWartoscDok > newWartoscDok)
                {
                    
                    // For example, an old total of 200 and a new total of 150 give 100 - 75 =
                    // 25.0000 percent.
                    newRabat = decimal.Round(100 - (newWartoscDok / oldWartoscDok * 100), 4);
                }
                foreach (dok_line dLine in zDok.Linie)
                {
                    // The decimal is written with the current culture and any comma is swapped for
                    // a dot. For example, 12,5 becomes "12.5".
                    dLine.Rabat = newRabat.ToString().Replace(",", ".");
                }
            }
            else
            {
                PrzeliczRabatBezUslug(ref zDok, kompensata, bezRabatu);
            }
        }

        private decimal Recalculate(decimal oldAmount, decimal newAmount, decimal discount)
        {
            decimal Recalc = 0;

            // Scales a discount by the ratio of the new amount to the old amount, rounded to 2
            // places. For example, old 200, new 100 and discount 10 give 5.00. An oldAmount of 0
            // throws DivideByZeroException.
            return Recalc = decimal.Round((newAmount * discount) / oldAmount, 2);
        }
    }
}
