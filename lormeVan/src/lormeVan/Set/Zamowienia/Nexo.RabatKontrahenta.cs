/*
 * Returns the percentage discount of the contractor with the given Id, read through the
 * connection, or 0 when none applies or the lookup fails.
 */
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using InsERT.Mox.ObiektyBiznesowe;
using System;
using System.Data;
using System.Linq;

namespace lormeVan.Set.Zamowienia
{
    public partial class Nexo : IZamowienia, IDisposable
    {
        private decimal GetRabatKontrahenata(int Kontrahent)
        {
            decimal _ret = 0;
            try
            {
                Podmiot kontrahent = (((Uchwyt)Conn).PodajObiektTypu<IPodmioty>().Dane.Wszystkie()).Where(p => p.Id == Kontrahent).FirstOrDefault();
                // Discounts that are not percentage-based yield 0.
                if (kontrahent.Rabat != null && kontrahent.Rabat.Procentowy)
                {
                    _ret = kontrahent.Rabat.Procent ?? 0;
                }
            }
            catch (Exception Ex)
            {
                // Failures are reported through ErrMsg instead of being thrown, so the result
                // stays 0.
                this.ErrMsg = Ex.Message;
            }
            return _ret;
        }

    }
}
