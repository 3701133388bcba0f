using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using lormeVan.Get.Produkty;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki
{
    /// <summary>
    /// Warunki wyboru produktów i pomocnicy równoległego przetwarzania, z których korzystają
    /// SubiektAtrybuty (s_produkty.SubiektAtrybuty), PowielDane i PoliczIloscProduktowGlownych (s_produkty.AktualizacjaRoznicowa).
    /// </summary>
    public partial class s_produkty : RadForm
    {
        /// <summary>Produkt modelu: ten, którego symbol jest symbolem rodzica wariantów.</summary>
        private sealed class SzukanieModelu
        {
            public string checkModel;

            internal bool JestModelem(ProductViewModel p) => p.Symbol == checkModel;
        }

        /// <summary>Grupa wierszy wariantów jednego rodzica.</summary>
        private sealed class GrupaWariantow
        {
            public IGrouping<string, SubiektWariant> grupa;

            /// <summary>Produkt, który jest jednym z wariantów grupy.</summary>
            internal bool JestWariantemGrupy(ProductViewModel p) => grupa.Any(w => w.Symbol == p.Symbol);

            /// <summary>Wiersze wariantów tego samego rodzica.</summary>
            internal bool NalezyDoGrupy(SubiektWariant w) => w.ParentSymbol == grupa.Key;
        }

        /// <summary>Jeden wiersz wariantu.</summary>
        private sealed class WierszWariantu
        {
            public SubiektWariant war;

            /// <summary>Produkty o symbolu rodzica wariantu (zastępowane przez rodzica).</summary>
            internal bool MaSymbolRodzica(ProductViewModel p) => p.Symbol == war.ParentSymbol;

            /// <summary>Rodzic wariantu już obecny na liście.</summary>
            internal bool JestRodzicem(ProductViewModel p) => p.Symbol == war.ParentSymbol;
        }

        /// <summary>Rodzic utworzony w bieżącym przebiegu i jego warianty.</summary>
        private sealed class NowyRodzic
        {
            public string symbolRodzica;

            internal bool JestRodzicem(ProductViewModel m) => m.Symbol == symbolRodzica;

            internal bool JestWariantemDoStanu(ProductViewModel m) => m.Parent == symbolRodzica;

            internal bool JestWariantemDoStanuPola(ProductViewModel m) => m.Parent == symbolRodzica;

            internal bool JestWariantemZOpisem(ProductViewModel m) => m.Parent == symbolRodzica && !string.IsNullOrEmpty(m.Opis);

            internal bool JestWariantemDoCeny(ProductViewModel m) => m.Parent == symbolRodzica;
        }

        /// <summary>
        /// Powielanie danych produktu nadrzędnego na jego kopie (ten sam SifrA, inne IDwAPI): każda
        /// kopia dostaje dane produktu nadrzędnego z zachowaniem własnych identyfikatorów.
        /// </summary>
        private sealed class PowielanieDanych
        {
            public s_produkty f_produkty;
            public BlockingCollection<ProductViewModel> lNewProducts;

            /// <summary>para: Item1 IDwAPI kopii, Item2 IDwAPI produktu nadrzędnego.</summary>
            internal void PowielRownolegle(Tuple<string, string> para)
            {
                ProductViewModel nadrzedny = f_produkty.lProdukty.Where(x => x.NadrzednaAktualizacja && x.IDwAPI == para.Item2).OrderBy(x => x.Stan).FirstOrDefault();
                if (nadrzedny == null)
                    return;
                foreach (ProductViewModel kopia in f_produkty.lProdukty.Where(x => !x.NadrzednaAktualizacja && x.IDwAPI == para.Item1).ToList())
                {
                    lNewProducts.Add(new ProductViewModel(nadrzedny)
                    {
                        Id = kopia.Id,
                        Symbol = kopia.Symbol,
                        IDwAPI = kopia.IDwAPI,
                        SklepId = kopia.SklepId,
                        NadrzednaAktualizacja = false,
                        Produkt_IDUstawienia = kopia.Produkt_IDUstawienia,
                        Produkt_IDMarketPlace = kopia.Produkt_IDMarketPlace
                    });
                }
            }
        }

        /// <summary>
        /// Liczenie produktów głównych: produkty opublikowane (Produkt_StanPublikacji 2) są
        /// grupowane po SifrA i oznaczane według wierszy produktów sklepu, pozostałe przechodzą bez
        /// zmian.
        /// </summary>
        private sealed class LiczenieProduktow
        {
            public s_produkty f_produkty;
            public BlockingCollection<ProductViewModel> lNewProducts;
            public List<model.produkty_sklep> lShopsProducts;

            internal void sprawdzProdukt(ProductViewModel p)
            {
                if (p.Produkt_StanPublikacji != 2)
                    lNewProducts.Add(p);
            }

            internal void iteruj(IGrouping<string, ProductViewModel> grupa)
            {
                foreach (ProductViewModel p in grupa)
                {
                    model.produkty_sklep sklep = lShopsProducts.FirstOrDefault(s => s.psk_Kod == p.Symbol);
                    if (sklep != null)
                    {
                        p.WSklepie = true;
                        p.SklepId = sklep.psk_IdSklepu;
                    }
                    lNewProducts.Add(p);
                }
            }
        }
    }
}
