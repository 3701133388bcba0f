// Stand-in for the printouts of the nexo .NET SDK (InsERT.Moria.Wydruki and its Enums/Parametry): a printout of an
// entity exported to a file. The program's printout templates can't be had here, so the export is a plain one-page PDF
// listing the document's number, date, parties, lines and sums; the chosen template is only recorded.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using InsERT.Moria.Wydruki.Enums;
using InsERT.Moria.Wydruki.Parametry;
using InsERT.Mox.ObiektyBiznesowe;

namespace InsERT.Moria.Wydruki.Enums
{
    public enum TypWzorcaWydruku
    {
        FakturaVATStandard, FakturaVATStandardNew, FakturaVATUproszczona, FakturaRachunekUproszczonyNew,
        KorektaSprzedazyVATStandard, KorektaSprzedazyVATStandardNew, KorektaSprzedazyUproszczona, KorektaSprzedazyUproszczonaNew,
        ZamowienieKlienta,
    }
}

namespace InsERT.Moria.Wydruki.Parametry
{
    public class ParametryDrukowania
    {
        public IEnumerable<WzorzecWydruku> DostepneWzorce { get; internal set; }
        public WzorzecWydruku WybranyWzorzec { get; set; }
        public string FormatEksportu { get; set; }
        public string NazwaDokumentuUzytkownika { get; set; }
        public string SciezkaEksportu { get; set; }
    }
}

namespace InsERT.Moria.Wydruki
{
    /// <summary>A problem found while printing.</summary>
    public class BladWydruku
    {
        public string Symbol { get; set; }
        public string Waznosc { get; set; }
        public string Tresc { get; set; }
    }

    public interface IWydruk : IDisposable
    {
        object ObiektDoWydruku { get; set; }
        ParametryDrukowania ParametryDrukowania { get; }
        void Eksport();
        IEnumerable<BladWydruku> PobierzListeBledow();
    }

    public interface IWydruki
    {
        IWydruk Utworz(TypWzorcaWydruku typ);
    }

    public interface IWzorceWydruku : IObiektyBiznesowe<WzorzecWydruku, IDane<WzorzecWydruku>>
    {
    }

    internal class WzorceWydruku : IWzorceWydruku
    {
        private readonly Uchwyt uchwyt;
        internal WzorceWydruku(Uchwyt uchwyt) { this.uchwyt = uchwyt; }
        public IDane<WzorzecWydruku> Dane { get { return new Dane<WzorzecWydruku>(uchwyt); } }
    }

    internal class Wydruki : IWydruki
    {
        private readonly Uchwyt uchwyt;
        internal Wydruki(Uchwyt uchwyt) { this.uchwyt = uchwyt; }

        public IWydruk Utworz(TypWzorcaWydruku typ)
        {
            uchwyt.SprawdzOtwarty();
            return new Wydruk(uchwyt, typ);
        }
    }

    /// <summary>Templates of a kind are the saved templates laid under that kind's name.</summary>
    internal class Wydruk : IWydruk
    {
        private readonly List<BladWydruku> bledy = new List<BladWydruku>();

        internal Wydruk(Uchwyt uchwyt, TypWzorcaWydruku typ)
        {
            ParametryDrukowania = new ParametryDrukowania { DostepneWzorce = uchwyt.Baza.Wszystkie<WzorzecWydruku>().Where(w => w.Klucz == typ.ToString()).ToList() };
        }

        public object ObiektDoWydruku { get; set; }
        public ParametryDrukowania ParametryDrukowania { get; }

        public IEnumerable<BladWydruku> PobierzListeBledow() { return bledy; }

        public void Eksport()
        {
            bledy.Clear();
            var dokument = ObiektDoWydruku as Dokument;
            if (dokument == null) { bledy.Add(new BladWydruku { Symbol = "OBIEKT", Waznosc = "Błąd", Tresc = "Nie wskazano dokumentu do wydruku." }); return; }
            if (!string.Equals(ParametryDrukowania.FormatEksportu, ".pdf", StringComparison.OrdinalIgnoreCase))
            {
                bledy.Add(new BladWydruku { Symbol = "FORMAT", Waznosc = "Błąd", Tresc = "Nieobsługiwany format eksportu: " + ParametryDrukowania.FormatEksportu });
                return;
            }
            var plik = Path.Combine(ParametryDrukowania.SciezkaEksportu ?? string.Empty, ParametryDrukowania.NazwaDokumentuUzytkownika + ParametryDrukowania.FormatEksportu);
            try
            {
                File.WriteAllBytes(plik, Pdf(Linie(dokument)));
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
            {
                bledy.Add(new BladWydruku { Symbol = "ZAPIS", Waznosc = "Błąd", Tresc = e.Message });
            }
        }

        private static IEnumerable<string> Linie(Dokument d)
        {
            var c = CultureInfo.InvariantCulture;
            yield return (d.Tytul ?? d.Symbol) + " " + d.NumerWewnetrzny?.PelnaSygnatura;
            yield return "Data: " + d.DataWystawienia().ToString("yyyy-MM-dd", c);
            if (d.Podmiot != null) yield return "Kontrahent: " + d.Podmiot.NazwaSkrocona + (string.IsNullOrEmpty(d.Podmiot.NIP) ? string.Empty : " NIP " + d.Podmiot.NIP);
            var lp = 0;
            foreach (var p in d.Pozycje)
                yield return string.Format(c, "{0}. {1} {2} x {3:0.00} = {4:0.00}", ++lp, p.AsortymentAktualny?.Symbol, p.Ilosc, p.Cena.BruttoPoRabacie, p.Wartosc.BruttoPoRabacie);
            yield return string.Format(c, "Netto: {0:0.00}  Brutto: {1:0.00}  Do zapłaty: {2:0.00} {3}", d.WartoscNetto, d.WartoscBrutto, d.KwotaDoZaplaty, d.Waluta?.Symbol);
        }

        /// <summary>One A4 page of Helvetica text; characters outside Latin-1 are written as '?'.</summary>
        private static byte[] Pdf(IEnumerable<string> linie)
        {
            var tresc = new StringBuilder("BT /F1 10 Tf 50 800 Td 14 TL\n");
            foreach (var l in linie)
                tresc.Append('(').Append((l ?? string.Empty).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*\n");
            tresc.Append("ET");
            var latin1 = Encoding.GetEncoding("ISO-8859-1");
            var strumien = latin1.GetBytes(tresc.ToString());
            var obiekty = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
                "<< /Length " + strumien.Length + " >>\nstream\n" + tresc + "\nendstream",
            };
            var wynik = new MemoryStream();
            var przesuniecia = new List<long>();
            void Pisz(string s) { var b = latin1.GetBytes(s); wynik.Write(b, 0, b.Length); }
            Pisz("%PDF-1.4\n");
            for (var i = 0; i < obiekty.Length; i++)
            {
                przesuniecia.Add(wynik.Position);
                Pisz((i + 1) + " 0 obj\n" + obiekty[i] + "\nendobj\n");
            }
            var xref = wynik.Position;
            Pisz("xref\n0 " + (obiekty.Length + 1) + "\n0000000000 65535 f \n");
            foreach (var p in przesuniecia) Pisz(p.ToString("D10") + " 00000 n \n");
            Pisz("trailer\n<< /Size " + (obiekty.Length + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return wynik.ToArray();
        }

        public void Dispose() { }
    }
}
