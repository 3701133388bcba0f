using System.Collections.Generic;
using bralaVik.zam.Eksport;

namespace emoToolKit.ERP.raporty.faktury
{
    /// <summary>Raport eksportu dokumentów (faktur, zamówień) do sklepu.</summary>
    public class Raport
    {
        public List<zamowienie> Zamowienia { get; set; } = new List<zamowienie>();
    }
}
