/*
 * Posts each order line as an item of a warehouse document. For every line it looks up the article
 * in the given warehouse by catalogue index, then optionally by trade index and by barcode, and
 * derives a net price from the gross one when needed. It then submits the line through
 * JL_ZatwierdzPozycje_Server. Problems are appended to ErrMsg and make the result false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using erp_api;
using System.Data.SqlClient;

namespace lormeVan.Set.Faktury
{
    partial class WFMAG : IFaktura
    {
        bool DodajLinieZamowienia(WaproDataContext WfMagContext, decimal? idDokumentu, decimal? idDokumentyMag, decimal? idDokumentuSU, int magazyn, List<Lines> lines, int data, bool searchHandlowy, string obliczWedlugCen, bool searchEAN, string waluta, decimal kurs)
        {
            // Only incremented after a line is actually submitted, so position numbers stay
            // consecutive when a product is skipped.
            int cll = 1; //kolejność linii
            bool retVal = true;
            int lp = 1;

            foreach (var line in lines)
            {
                var art = WfMagContext.ARTYKUL8s.Where(a => a.ID_MAGAZYNU == (decimal)magazyn && a.INDEKS_KATALOGOWY == line.SKU).FirstOrDefault();
                if (art == null && searchHandlowy)//wyszukaj po kodzie producenta
                {
                    art = WfMagContext.ARTYKUL8s.Where(a => a.ID_MAGAZYNU == (decimal)magazyn && a.INDEKS_HANDLOWY == line.SKU).FirstOrDefault();
                }

                if (art == null && searchEAN)//wyszukaj po kodzie kreskowym
                {
                    // The empty-EAN check keeps a line with no barcode from matching an article
                    // whose barcode is also empty.
                    art = WfMagContext.ARTYKUL8s.Where(a => a.ID_MAGAZYNU == (decimal)magazyn && a.KOD_KRESKOWY == line.EAN && line.EAN != string.Empty).FirstOrDefault();
                }

                if (art == null)//produkt nie został odnaleziony
                {
                    // A missing product does not stop the loop, so the remaining lines are still
                    // submitted.
                    ErrMsg += string.Format("Nie znaleziono produktu: {0}", line.SKU);

                    retVal = false;
                }
                else
                {
                    decimal? cenaPrzed = 0, rabat = 0, wartoscNeto = 0, Ilosc = line.Qty;
                    string cenaJestZmieniona = string.Empty;

                    // VAT is a fraction here, so Gross 123 with VAT 0.23 gives Net 100.00.
                    if (line.Net == 0 || obliczWedlugCen.ToLower() == "brutto")
                    {
                        line.Net = Math.Round(line.Gross / (1 + line.VAT), 2);
                    }

                    //sprawdzam rodzaj artykułu
                    bool isSkladnik = false;

                    if (art.RODZAJ.Substring(0, 1) == "U")
                    {
                        isSkladnik = true;
                    }

                    // Articles whose kind starts with U go to idDokumentuSU and the rest to
                    // idDokumentyMag. Quantity is passed by ref. An article unit of "szt." keeps
                    // its own spelling when the line says "szt". For non-PLN lines, net is rounded
                    // to 4 places before applying the rate, and gross is rounded to 2 places after
                    // it. The original-currency values are passed alongside, with zeros for PLN.
                    WfMagContext.JL_ZatwierdzPozycje_Server(isSkladnik ? idDokumentuSU : idDokumentyMag, idDokumentu, art.ID_ARTYKULU, 'R',
                        art.RODZAJ.Substring(0, 1).ToCharArray().FirstOrDefault(),
                        (art.JEDNOSTKA_PROD == "szt." && line.Unit == "szt") ? art.JEDNOSTKA_PROD : line.Unit,
                        cll, ref Ilosc, art.VAT_SPRZEDAZY,
                        //warunek jest po to, żeby następowała konwersja z lekceważeniem miejsc po przecinku. W sqlu bez tego, np. 85.78 PLN * 0.028606 = 2.45442268
                        waluta != "PLN" ? Math.Round(line.Net, 4) * kurs : line.Net,
                        waluta != "PLN" ? Math.Round(line.Gross * kurs, 2) : line.Gross,
                        waluta != "PLN" ? line.Net : 0,
                        waluta != "PLN" ? line.Gross : 0, 0, (byte)0, 0, (byte)0, "FIFO", (byte)1,
                        data, 'S', 0, 0, (byte)0, "", (byte)1, (byte)0, 0, ref cenaPrzed,
                       ref rabat, ref wartoscNeto, (byte)1, ref cenaJestZmieniona, 'm', 0, "", 0);

                    cll++;

                    // A non-empty message returned by the procedure is treated as an error for
                    // this product.
                    if (!string.IsNullOrEmpty(cenaJestZmieniona))
                    {
                        ErrMsg += string.Format("Błąd: {1}. Produkt: *{0}*", line.SKU, cenaJestZmieniona);

                        retVal = false;
                        // Stops at the first such error, so later lines are not submitted, while
                        // earlier ones stay posted.
                        break;
                    }

                    lp++;
                }
            }
            return retVal;
        }
    }
}
