using System.Collections.Generic;
using System.Drawing.Printing;

namespace bralaVik.Helpers
{
    /// <summary>A printer to choose: Name is shown, SKU is the value stored (the printer's name).</summary>
    public class Printer
    {
        public string Name { get; set; }
        public string SKU { get; set; }
    }

    public static class Printers
    {
        /// <summary>
        /// "Bez wydruku" (no printing, empty value) followed by the printers installed on this
        /// computer.
        /// </summary>
        public static List<Printer> GetPrinters()
        {
            List<Printer> result = new List<Printer>() { new Printer() { Name = "Bez wydruku", SKU = string.Empty } };
            foreach (string name in PrinterSettings.InstalledPrinters)
                result.Add(new Printer() { Name = name, SKU = name });
            return result;
        }
    }
}
