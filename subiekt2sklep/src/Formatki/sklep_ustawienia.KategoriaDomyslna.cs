/*
 * Builds the choice list for a shop's default category and lays out the "other" option boxes on
 * the settings form. KategoriaDomyslna caches categories in lDefaultCategory, tagged by
 * lDefaultCategorySklep with the shop they belong to. On a cache miss it reads them from the
 * database, and if the database has none it fetches them from the XML export and bulk-inserts
 * them. The worker handler bWLoad_DoWork creates the web-service and product helpers, has the UI
 * thread arrange the option boxes, then calls ZaladujWszystko.
 */
#pragma warning disable 1591

namespace subiekt2sklep.Formatki
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Entity;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows.Forms;
    using bralaVik.Helpers;
    using bralaVik.Rejestry.Helpers;
    using Telerik.WinControls.UI;
    using System.Collections.Generic;
    using Z.BulkOperations;
    using subiekt2sklep.model;
    using Category = emoToolKit.Eksport.kategorie.Category;

    public partial class sklep_ustawienia : RadForm
    {
        private DataTable KategoriaDomyslna(SqlConnection Conn)
        {
            DataTable datatable = new DataTable("Category");
            datatable.Columns.Add("id", typeof(string));
            datatable.Columns.Add("path", typeof(string));

            // The "0" placeholder row goes in first, so even a failed load returns a table with a
            // "none" choice.
            DataRow newRow = datatable.NewRow();
            newRow["id"] = "0";
            newRow["path"] = "-- brak --";
            datatable.Rows.Add(newRow);

            try
            {

                // Categories are rebuilt only when no list exists yet or it was built for another
                // shop; otherwise the cached list is reused.
                if (lDefaultCategory == null || lDefaultCategorySklep != IdUstawienia)
                {
                    // Kategorie zapisane w bazie
                    lDefaultCategory = new List<Category>();
                    lDefaultCategorySklep = IdUstawienia;

                    using (ralrotro entity = new ralrotro(ConnStrEmo))
                    {
                        var bcategory = entity.kategorie
                                .Where(kat => kat.kat_Sklep == (int?)IdUstawienia).ToList();

                        foreach (var cat in bcategory)
                        {
                            Category kat = new Category();
                            // The path is resolved against this shop's full category list by its
                            // shop-side id, with a missing id treated as 0.
                            kat.Path = RekurencjaPath(cat.kat_SklepId.GetValueOrDefault(), bcategory);
                            kat.Nazwa = cat.kat_Nazwa;
                            kat.Id = cat.kat_SklepId.GetValueOrDefault();
                            lDefaultCategory.Add(kat);
                        }

                        // Jeżeli nie ma jeszcze nic w bazie danych - to należy upewnić się, 
                        // że móżelmy ją załadować dane/ją wyeksportować
                        if (lDefaultCategory.Count == 0)
                        {
                            // Pobierz kategorie \\
                            lDefaultCategory = new emoToolKit.Eksport.kategorie("kategorie.xml", IdUstawienia, uWebserwis, uProdukty, ConnStrEmo, null).PobierzXML();

                            // The fetched categories are saved so that the next rebuild finds them
                            // in the database instead of fetching again.
                            List<kategorie> lKat = new List<kategorie>();
                            foreach (Category cat in lDefaultCategory)
                            {
                                kategorie kat = new kategorie()
                                {
                                    kat_Istnieje = true,
                                    kat_Nazwa = cat.Nazwa,
                                    kat_Rodzic = (long)cat.Rodzic,
                                    kat_Sklep = (int?)IdUstawienia,
                                    kat_SklepId = cat.Id,
                                    kat_Updated = DateTime.Now
                                };
                                lKat.Add(kat);
                            }

                            entity.BulkInsert(lKat);
                        }

                    }
                }

                if (lDefaultCategory.Count > 0)
                {
                    try
                    {
                        // If adding a row throws, rows already added stay, and the error only goes
                        // to errMsg.
                        foreach (Category cat in lDefaultCategory)
                        {
                            DataRow nRow = datatable.NewRow();
                            nRow["id"] = cat.Id;
                            nRow["path"] = cat.Path;
                            datatable.Rows.Add(nRow);
                        }
                    }
                    catch (Exception ex)
                    {
                        errMsg = "Generowanie tabeli Odpowiednik: " + ex.Message;
                    }
                }

                // Only the default view is sorted by path; the table's rows stay in insertion
                // order.
                datatable.DefaultView.Sort = "path ASC";
                datatable.AcceptChanges();
            }
            catch (Exception ex)
            {
                // Errors are logged only when evLog is set, and the table built so far is still
                // returned.
                if (evLog != null)
                    evLog.WriteEntry("Nieoczekiwany błąd: " + ex.Message, EventLogEntryType.Error);
            }

            return datatable;
        }

        private void LadowanieWebserwisu()
        {
            TypWebserwisu = uWebserwis.typWebserwisu;
        }

        private void bWLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            // With no positive MarketPlaceId the existing uWebserwis and uProdukty are left
            // unchanged.
            if (MarketPlaceId > 0)
            {
                uWebserwis = new Webserwis(Form1.GetConnStr(Form1.ralrotroBD, 10), "Webserwis", IdUstawienia, MarketPlaceId);
                uProdukty = new Produkty(Form1.GetConnStr(Form1.ralrotroBD, 10), "Produkty", IdUstawienia, MarketPlaceId);
            }

            // The option boxes are laid out on the UI thread that owns them.
            Invoke(new MethodInvoker(SortOtherOption));

            // Invoke waits until SortOtherOption has finished on the UI thread, so the layout is
            // done before loading starts.
            ZaladujWszystko();
        }

        private void SortOtherOption()
        {
            // The panel must hold only RadCheckBox controls, because Cast throws on any other
            // control.
            var lCB = panelInne.Controls.Cast<RadCheckBox>().ToList()
                .OrderBy(cb => cb.Text).ToList();

            int left = 10;
            int top = 20;


            // Integer division runs before Floor. For 7 boxes, bottom = 3 + 1 = 4 and height = 20
            // + 80 + 20 = 120.
            int bottom = (int)Math.Floor((decimal)(lCB.Count() / 2)) + 1;
            int height = 20 + (bottom * 20) + 20;

            foreach (RadCheckBox cb in lCB)
            {
                Control c = cb;
                c.Left = left;
                c.Top = top;
                c.Width = (panelInne.Width / 2) - 10;

                top += 20;

                // With height 120, the fifth box sits at top 100, which pushes top to 120 and
                // moves placement to the second column, so 7 boxes split 5 and 2.
                if (height - 20 < top)
                {
                    left = panelInne.Width / 2;
                    top = 20;
                }
            }
        }
    }
}
#pragma warning restore 1591
