/*
 * Holds a document's payment split: ids for credit, card and payment form, an amount per method, a
 * total, an amount due later and a term in days, all starting at zero. setPlatnosc fills these
 * fields from a numeric payment-type code, and every branch copies the value into dok_KwWartosc.
 */
using System.Data.SqlClient;

namespace subiekt_api.dok
{
    public class FormaPlatnosci
    {
        public int dok_KredytId { get; set; }
        public int dok_KartaId { get; set; }
        public int dok_PlatId { get; set; }
        public decimal dok_KwDoZaplaty { get; set; }
        public decimal dok_KwGotowka { get; set; }
        public decimal dok_KwKarta { get; set; }
        public decimal dok_KwKredyt { get; set; }
        public decimal dok_KwPrzelew { get; set; }
        public decimal dok_KwWartosc { get; set; }
        public int TerminDni { get; set; }

        public FormaPlatnosci() 
        {
            dok_KredytId = 0;
            dok_KartaId = 0;
            dok_PlatId = 0;
            dok_KwDoZaplaty = 0;
            dok_KwGotowka = 0;
            dok_KwKarta = 0;
            dok_KwKredyt = 0;
            dok_KwPrzelew = 0;
            dok_KwWartosc = 0;
            TerminDni = 0;
        }

        public void setPlatnosc(int typ, int platnosc, decimal wartosc, int terminDni)
        {
            // Each call overwrites only the fields of its own branch, so values set by an earlier
            // call with another code stay in place.
            switch (typ)
            {
                case -2:   // przelew
                    dok_KwPrzelew = wartosc;
                    dok_KwWartosc = wartosc;
                    break;
                case -1:   // gotówka
                    dok_KwGotowka = wartosc;
                    dok_KwWartosc = wartosc;
                    break;
                case 0:  // płatność
                    dok_PlatId = platnosc;
                    dok_KwWartosc = wartosc;
                    TerminDni = terminDni;
                    // Only this branch adds instead of assigning. Two calls with code 0, term 14
                    // and values 100 and 50 leave dok_KwDoZaplaty at 150 and dok_KwWartosc at 50.
                    if (TerminDni > 0)
                        dok_KwDoZaplaty += wartosc;
                    else
                        dok_KwGotowka = wartosc;
                    break;
                // The same platnosc value is stored both as dok_PlatId and as dok_KartaId.
                case 1: // karta
                    dok_PlatId = platnosc;
                    dok_KartaId = platnosc;
                    dok_KwKarta = wartosc;
                    dok_KwWartosc = wartosc;
                    TerminDni = terminDni;
                    break;
                case 3: // kredyt
                    dok_KredytId = platnosc;
                    dok_KwKredyt = wartosc;
                    dok_KwWartosc = wartosc;
                    TerminDni = terminDni;
                    break;
                // Any code not listed, such as 2, is booked like -1 as dok_KwGotowka.
                default:
                    dok_KwGotowka = wartosc;
                    dok_KwWartosc = wartosc;
                    break;
            }
        }

    }
}
