/*
 * Looks up product data in the InsERT Nexo database through the session handle held in Conn: group
 * ids for product symbols, a VAT rate id, a product group by id, and a unit of measure, which is
 * created when none matches. Conn must hold a Uchwyt before the instance methods run, while the
 * static helpers take the handle directly. The group and unit lookups catch exceptions and return
 * partial, null or default results.
 */
using lormeVan.Set.Zamowienia;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using InsERT.Mox.ObiektyBiznesowe;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;

namespace lormeVan.Set.Produkty
{
    public partial class Nexo : iProdukty
    {
        public object UrlAPI { get; set; }
        public string ErrMsg { get; set; }
        public object Conn { get; set; }
        public object Trans { get; set; }
        public Ustawienia Konfiguracja { get; set; }
        public int TowarId { get; set; }
        /// <summary>
        /// Adds a group id only for symbols that match a product that has a group, so the result
        /// can be shorter than skus. Duplicate symbols add duplicate ids. On an exception, the ids
        /// gathered so far are returned.
        /// </summary>
        public List<int> GetGrupa(List<string> skus)
        {
            IAsortymenty asortymenty = null;
            List<int> grupy = new List<int>();
            try
            {
                asortymenty = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Asortymenty.IAsortymenty>();
                foreach (var sku in skus)
                {
                    Asortyment z = asortymenty.Dane.Wszystkie().Where(a => a.Symbol == sku).FirstOrDefault();
                    if (z != null)
                    {
                        if (z.Grupa != null)
                            grupy.Add(z.Grupa.Id);
                    }
                }
            }
            catch (Exception)
            {
            }
            return grupy;
        }

        /// <summary>
        /// A zero tax looks the rate up by symbol; otherwise the percentage becomes a fraction (23
        /// gives 0.23) for the lookup. The rate id is returned as text.
        /// </summary>
        public string GetTax(string symbol, decimal tax, string kraj)
        {
            if (tax == 0)
            {
                var vat = Zamowienia.Nexo.getVAT(symbol, (Uchwyt)Conn, false);
                return vat.Id.ToString();
            }
            else
            {
                var vat = Zamowienia.Nexo.getVAT(tax / 100, (Uchwyt)Conn, false);
                return vat.Id.ToString();
            }
        }

        /// <summary>
        /// Returns null when no group has this id or the query throws.
        /// </summary>
        public static GrupaAsortymentu GetGrupa(int grupaId, Uchwyt Conn)
        {
            GrupaAsortymentu grupa = null;
            try
            {
                IGrupyAsortymentu grupy = Conn.PodajObiektTypu<InsERT.Moria.Asortymenty.IGrupyAsortymentu>();
                grupa = grupy.Dane.Wszystkie().Where(j => j.Id == grupaId).FirstOrDefault();
            }
            catch
            {
                grupa = null;
            }
            return grupa;
        }
        public static JednostkaMiary GetJM(string jm, Uchwyt Conn)
        {
            IJednostkiMiar jednostki = null;
            JednostkaMiary jednostka = null;
            try
            {
                jednostki = Conn.PodajObiektTypu<InsERT.Moria.Asortymenty.IJednostkiMiar>();
                // Both sides are lowercased and trimmed, and "szt." in the input becomes "szt", so
                // "szt. " matches the symbol "SZT".
                jednostka = jednostki.Dane.Wszystkie().Where(j => j.Symbol.ToLower().Trim() == jm.Replace("szt.", "szt").ToLower().Trim()).FirstOrDefault();
                if (jednostka == null)
                {
                    // The new unit takes the raw input as both name and symbol; if saving fails,
                    // the default piece unit is used.
                    using (IJednostkaMiary jm_nazwa = jednostki.Utworz())
                    {
                        jm_nazwa.Dane.Nazwa = jm;
                        jm_nazwa.Dane.Symbol = jm;
                        if (!jm_nazwa.Zapisz())
                            jednostka = jednostki.DaneDomyslne.Sztuka;
                        else
                            jednostka = jm_nazwa.Dane;

                    }
                }
            }
            catch
            {
                // Any failure falls back to the default piece unit.
                jednostki = Conn.PodajObiektTypu<InsERT.Moria.Asortymenty.IJednostkiMiar>();
                jednostka = jednostki.DaneDomyslne.Sztuka;
            }
            finally
            {
                jednostki = null;
            }
            return jednostka;

        }

    }
}
