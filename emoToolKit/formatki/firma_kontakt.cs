using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace emoToolKit.formatki
{
    /// <summary>O firmie: producent i wersja programu z danych pliku programu.</summary>
    public class firma_kontakt : Form
    {
        public firma_kontakt()
        {
            var uklad = new UkladOkna(this, "O firmie");
            var assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            var info = FileVersionInfo.GetVersionInfo(assembly.Location);
            uklad.Opis("Producent: " + (string.IsNullOrEmpty(info.CompanyName) ? "-" : info.CompanyName));
            uklad.Opis("Program: " + (string.IsNullOrEmpty(info.ProductName) ? assembly.GetName().Name : info.ProductName));
            uklad.Opis("Wersja: " + assembly.GetName().Version);
            if (!string.IsNullOrEmpty(info.LegalCopyright))
                uklad.Opis(info.LegalCopyright);
            uklad.Przycisk("Zamknij", (s, e) => Close());
        }
    }
}
