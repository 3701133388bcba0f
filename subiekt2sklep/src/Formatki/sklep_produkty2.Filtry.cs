/*
 * Filters the product grid: each handler replaces dgProdukty's data source with all products or
 * with those whose symbol or EAN is in the duplicate sets _dupSymbole and _dupEANy.
 */
using valroDex;
using bralaVik.web;
using bralaVik.web.ProduktyPomoc;
using bralaVik;
using emoToolKit.Eksport.Interface.Produkt;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Scroll;
using MessageBox = System.Windows.Forms.MessageBox;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_produkty2 : RadForm
    {
        private bool BezWariantow(Produkty x)
        {
            // True when no Warranty row has this product's Id. Each call scans the whole
            // collection.
            return !ds.Warranty.Any(a => a.Produkt == x.Id);
        }

        private bool MaWarianty(Produkty x)
        {
            return ds.Warranty.Any(a => a.Produkt == x.Id);
        }

        // Produkty
        private void PokazWszystkieProdukty(object s, EventArgs args)
        {
            // Leaves the grid as it is when the dataset or its product list is null.
            if (ds?.Products == null) return;
            dgProdukty.DataSource = ds.Products;

        }
        private void PokazDuplikatySymboli(object s, EventArgs args)
        {
            if (ds?.Products == null) return;
            // ToList binds a snapshot, so later changes to ds.Products don't reach the filtered
            // view.
            dgProdukty.DataSource = ds.Products.Where(MaDuplikatSymbolu).ToList();
        }

        /// <summary>
        /// Blank symbols never count as duplicates, even when several products share them.
        /// </summary>
        private bool MaDuplikatSymbolu(Produkty p) => !string.IsNullOrWhiteSpace(p.Symbol) && _dupSymbole.Contains(p.Symbol);
        private void PokazDuplikatyEAN(object s, EventArgs args)
        {
            if (ds?.Products == null) return;
            dgProdukty.DataSource = ds.Products.Where(MaDuplikatEAN).ToList();
        }

        private bool MaDuplikatEAN(Produkty p) => !string.IsNullOrWhiteSpace(p.EAN) && _dupEANy.Contains(p.EAN);

        #region Enums
        public enum TypImportu
        {
            Produkty = 1,
            /// <summary>
            /// Values are explicit and skip 2, so stored integers must match these exact numbers.
            /// </summary>
            ZaznaczWszystko = 3,
            OdznaczWszystko = 4
        }
        #endregion
    }
}
