/*
 * Helpers on the s_produkty form that build new ProductViewModel objects with lead-time data
 * attached, plus stock filters and a builder for product attribute rows. Each of the three merge
 * methods copies every product field into a fresh object. They differ only in where the lead-time
 * names, values, ids and availability text come from: a CzasRealizacjiViewModel, an
 * ExportCzasRealizacji, or the form's FirstCzas member. The stock filters compare a product's Stan
 * against the form's IsQty and IsQtyTo bounds using strict comparisons. A null on either side of a
 * comparison makes it false. The results also depend on form state read at call time:
 * IdUstawienia, uWebserwis.typWebserwisu, FirstCzas, IsQty and IsQtyTo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using subiekt2sklep.model;
using valroDex;
using Telerik.WinControls.UI;
using System.Web.Script.Serialization;
using System.Data.SqlClient;
using subiekt2sklep.Formatki.Subiekt;
using System.Security;

namespace subiekt2sklep.Formatki
{
    public partial class s_produkty : RadForm
    {
        /// <summary>
        /// Builds one atrybuty_produkty row from the xAtrybut half of the tuple, tagging it with
        /// the form's current IdUstawienia. Because IdUstawienia is read at call time, changing it
        /// between calls makes later rows point at the new value.
        /// </summary>
        private atrybuty_produkty UtworzAtrybut((s_produkty.xAtrybut lista, atrybuty_produkty atrybut) c)
        {
            // atrw_Sklep comes from the form, not from the tuple. The Subiekt, Atrybut and Wartosc
            // values are copied straight from c.lista, so c.lista must not be null or this line
            // throws NullReferenceException.
            var atrw_attribute = new atrybuty_produkty
            {
                atrw_Sklep = IdUstawienia,
                atrw_Subiekt = c.lista.Subiekt,
                atrw_Atrybut = c.lista.Atrybut,
                atrw_Wartosc = c.lista.Wartosc
            };
            // A new object is returned on every call, so two calls with the same tuple give two
            // distinct rows that compare unequal by reference.
            return atrw_attribute;
        }
        /// <summary>
        /// Returns a copy of prod with its lead-time fields taken from czas. When czas is null, the
        /// four Czas text fields become string.Empty and IdCzasJest and IdCzasNieMa become 0.
        /// HourQty and HourNoQty are not assigned in this initializer. Every other property is
        /// copied one to one from prod.
        /// </summary>
        private lormeVan.Get.Produkty.ProductViewModel PolaczZCzasem((lormeVan.Get.Produkty.ProductViewModel prod, CzasRealizacjiViewModel czas) a)
        {
            // Copies field by field instead of changing a.prod, so the input object is left
            // unchanged. a.prod is dereferenced with no check, so a null product throws.
            // OpisDostepnosci is replaced only when typWebserwisu equals "ProSklep" and czas is
            // present. In that case Stan > 0 selects OpisDostepnosci, otherwise
            // OpisDostepnosciNieMa. Example: Stan 3 gives OpisDostepnosci, while Stan 0 or null
            // gives OpisDostepnosciNieMa, since a lifted comparison with null is false. For any
            // other web service type, the product's own text is kept.
            var new_prod = new lormeVan.Get.Produkty.ProductViewModel
            {
                VirtualField = a.prod.VirtualField,
                UseDefaultNotifyQty = a.prod.UseDefaultNotifyQty,
                ERPType = a.prod.ERPType,
                Symbol = a.prod.Symbol,
                Aktualizacja = a.prod.Aktualizacja,
                Atrybut = a.prod.Atrybut,
                Atrybut10 = a.prod.Atrybut10,
                Atrybut11 = a.prod.Atrybut11,
                Atrybut12 = a.prod.Atrybut12,
                Atrybut2 = a.prod.Atrybut2,
                Atrybut3 = a.prod.Atrybut3,
                Atrybut4 = a.prod.Atrybut4,
                Atrybut5 = a.prod.Atrybut5,
                Atrybut6 = a.prod.Atrybut6,
                Atrybut7 = a.prod.Atrybut7,
                Atrybut8 = a.prod.Atrybut8,
                Atrybut9 = a.prod.Atrybut9,
                AtrybutId = a.prod.AtrybutId,
                BestSeller = a.prod.BestSeller,
                Brutto = a.prod.Brutto,
                Brutto2 = a.prod.Brutto2,
                Brutto3 = a.prod.Brutto3,
                Brutto4 = a.prod.Brutto4,
                Brutto5 = a.prod.Brutto5,
                Brutto6 = a.prod.Brutto6,
                Brutto7 = a.prod.Brutto7,
                Brutto8 = a.prod.Brutto8,
                Brutto9 = a.prod.Brutto9,
                Cechy = a.prod.Cechy,
                CenaAktualizacji = a.prod.CenaAktualizacji,
                CenaJednostkowa = a.prod.CenaJednostkowa,
                CenaPromo = a.prod.CenaPromo,
                CenaPromoB = a.prod.CenaPromoB,
                CenaPromoHurt = a.prod.CenaPromoHurt,
                CenaPromoHurtB = a.prod.CenaPromoHurtB,
                CenaSRP = a.prod.CenaSRP,
                CenaSRPB = a.prod.CenaSRPB,
                CenaZakupu = a.prod.CenaZakupu,
                CodeCN = a.prod.CodeCN,
                CountryOfOrigin = a.prod.CountryOfOrigin,
                CzasDostepny = (a.czas != null) ? a.czas.NazwaJest : string.Empty,
                CzasNiedostepny = a.czas != null ? a.czas.NazwaNiema : string.Empty,
                CzasWartoscDostepny = a.czas != null ? a.czas.WartoscJest : string.Empty,
                CzasWartoscNiedostepny = a.czas != null ? a.czas.WartoscNieMa : string.Empty,
                DataPromocji = a.prod.DataPromocji,
                DataPromocjiHurt = a.prod.DataPromocjiHurt,
                Dostawa = a.prod.Dostawa,
                DostawaGratis = a.prod.DostawaGratis,
                Dostawca = a.prod.Dostawca,
                Eksport = a.prod.Eksport,
                Flaga = a.prod.Flaga,
                FlagaWartosc = a.prod.FlagaWartosc,
                Gabaryt = a.prod.Gabaryt,
                Glebokosc = a.prod.Glebokosc,
                Grupa = a.prod.Grupa,
                Id = a.prod.Id,
                IdCzasJest = (a.czas != null) ? a.czas.Jest : 0,
                IdCzasNieMa = a.czas != null ? a.czas.Niema : 0,
                IdP = a.prod.IdP,
                IloscAktualizacji = a.prod.IloscAktualizacji,
                InneZdjecie = a.prod.InneZdjecie,
                JM = a.prod.JM,
                KodKreskowy = a.prod.KodKreskowy,
                Lokalizacja = a.prod.Lokalizacja,
                LP = a.prod.LP,
                MetaDescription = a.prod.MetaDescription,
                MetaKeywords = a.prod.MetaKeywords,
                MetaTitle = a.prod.MetaTitle,
                MiaraCenyJednostkowej = a.prod.MiaraCenyJednostkowej,
                MinimalnaIlosc = a.prod.MinimalnaIlosc,
                Nazwa = a.prod.Nazwa,
                NazwaGrupy = a.prod.NazwaGrupy,
                Negocjacja = a.prod.Negocjacja,
                NegocjacjaCeny = a.prod.NegocjacjaCeny,
                Netto = a.prod.Netto,
                Netto2 = a.prod.Netto2,
                Netto3 = a.prod.Netto3,
                Netto4 = a.prod.Netto4,
                Netto5 = a.prod.Netto5,
                Netto6 = a.prod.Netto6,
                Netto7 = a.prod.Netto7,
                Netto8 = a.prod.Netto8,
                Netto9 = a.prod.Netto9,
                Nowosc = a.prod.Nowosc,
                NumerDostawcy = a.prod.NumerDostawcy,
                Opis = a.prod.Opis,
                OpisDostepnosci = this.uWebserwis.typWebserwisu == "ProSklep" && a.czas != null
                ? (a.prod.Stan > 0 ? a.czas.OpisDostepnosci : a.czas.OpisDostepnosciNieMa)
                : a.prod.OpisDostepnosci,
                OtherSKU = a.prod.OtherSKU,
                Parent = a.prod.Parent,
                PKWIU = a.prod.PKWIU,
                Producent = a.prod.Producent,
                ProducentId = a.prod.ProducentId,
                Promocja = a.prod.Promocja,
                PromocjaHurt = a.prod.PromocjaHurt,
                PrzelicznikCenyJednostkowej = a.prod.PrzelicznikCenyJednostkowej,
                Przelicznik = a.prod.Przelicznik,
                pskId = a.prod.pskId,
                Rezerwacja = a.prod.Rezerwacja,
                Roznica = a.prod.Roznica,
                SklepId = a.prod.SklepId,
                Skrot = a.prod.Skrot,
                SposobLiczeniaKompletow = a.prod.SposobLiczeniaKompletow,
                Stan = a.prod.Stan,
                StanDefault = a.prod.StanDefault,
                StanKomplet = a.prod.StanKomplet,
                StanPole = a.prod.StanPole,
                StanSkladniki = a.prod.StanSkladniki,
                StanZamiennik = a.prod.StanZamiennik,
                Start = a.prod.Start,
                StawkaVAT = a.prod.StawkaVAT,
                StawkaVATZakupu = a.prod.StawkaVATZakupu,
                SymbolVAT = a.prod.SymbolVAT,
                SymbolVATZakupu = a.prod.SymbolVATZakupu,
                Szerokosc = a.prod.Szerokosc,
                Tag = a.prod.Tag,
                Typ = a.prod.Typ,
                Ukryty = a.prod.Ukryty,
                Url = a.prod.Url,
                Uwagi = a.prod.Uwagi,
                Waga = a.prod.Waga,
                Waluta = a.prod.Waluta,
                Waluta2 = a.prod.Waluta2,
                Waluta3 = a.prod.Waluta3,
                Waluta4 = a.prod.Waluta4,
                Waluta5 = a.prod.Waluta5,
                Waluta6 = a.prod.Waluta6,
                Waluta7 = a.prod.Waluta7,
                Waluta8 = a.prod.Waluta8,
                Waluta9 = a.prod.Waluta9,
                Wartosc = a.prod.Wartosc,
                Wartosc10 = a.prod.Wartosc10,
                Wartosc11 = a.prod.Wartosc11,
                Wartosc12 = a.prod.Wartosc12,
                Wartosc2 = a.prod.Wartosc2,
                Wartosc3 = a.prod.Wartosc3,
                Wartosc4 = a.prod.Wartosc4,
                Wartosc5 = a.prod.Wartosc5,
                Wartosc6 = a.prod.Wartosc6,
                Wartosc7 = a.prod.Wartosc7,
                Wartosc8 = a.prod.Wartosc8,
                Wartosc9 = a.prod.Wartosc9,
                Wirtualny = a.prod.Wirtualny,
                WSklepie = a.prod.WSklepie,
                WyborSpedytora = a.prod.WyborSpedytora,
                Wyprzedaz = a.prod.Wyprzedaz,
                Wysokosc = a.prod.Wysokosc
                ,
                Zapowiedz = a.prod.Zapowiedz
            };
            // Callers must use this returned object to see the merged lead time. A property added
            // to ProductViewModel later must also be added to the initializer above, or it will be
            // lost in the copy.
            return new_prod;
        }
        /// <summary>
        /// Same copy as PolaczZCzasem, but the lead-time data comes from an ExportCzasRealizacji
        /// row and also fills HourQty and HourNoQty. When stan is null, the text fields become
        /// string.Empty and the ids and both hour counts become 0 rather than null.
        /// </summary>
        private lormeVan.Get.Produkty.ProductViewModel PolaczZeStanem((lormeVan.Get.Produkty.ProductViewModel prod, ExportCzasRealizacji stan) a)
        {
            // The property names on stan differ from those on CzasRealizacjiViewModel:
            // CzasDostepny, CzasNiedostepny, WartoscNiema, IdCzasJest, IdCzasNieMa and
            // OpisDostepnosciJest. Keep the mapping aligned if either type changes. The
            // OpisDostepnosci rule matches PolaczZCzasem: only for "ProSklep" with stan present,
            // chosen by Stan > 0. Example: Stan -1 picks OpisDostepnosciNieMa. A null a.prod
            // throws NullReferenceException.
            var new_prod = new lormeVan.Get.Produkty.ProductViewModel
            {
                VirtualField = a.prod.VirtualField,
                UseDefaultNotifyQty = a.prod.UseDefaultNotifyQty,
                ERPType = a.prod.ERPType,
                Symbol = a.prod.Symbol,
                Aktualizacja = a.prod.Aktualizacja,
                Atrybut = a.prod.Atrybut,
                Atrybut10 = a.prod.Atrybut10,
                Atrybut11 = a.prod.Atrybut11,
                Atrybut12 = a.prod.Atrybut12,
                Atrybut2 = a.prod.Atrybut2,
                Atrybut3 = a.prod.Atrybut3,
                Atrybut4 = a.prod.Atrybut4,
                Atrybut5 = a.prod.Atrybut5,
                Atrybut6 = a.prod.Atrybut6,
                Atrybut7 = a.prod.Atrybut7,
                Atrybut8 = a.prod.Atrybut8,
                Atrybut9 = a.prod.Atrybut9,
                AtrybutId = a.prod.AtrybutId,
                BestSeller = a.prod.BestSeller,
                Brutto = a.prod.Brutto,
                Brutto2 = a.prod.Brutto2,
                Brutto3 = a.prod.Brutto3,
                Brutto4 = a.prod.Brutto4,
                Brutto5 = a.prod.Brutto5,
                Brutto6 = a.prod.Brutto6,
                Brutto7 = a.prod.Brutto7,
                Brutto8 = a.prod.Brutto8,
                Brutto9 = a.prod.Brutto9,
                Cechy = a.prod.Cechy,
                CenaAktualizacji = a.prod.CenaAktualizacji,
                CenaJednostkowa = a.prod.CenaJednostkowa,
                CenaPromo = a.prod.CenaPromo,
                CenaPromoB = a.prod.CenaPromoB,
                CenaPromoHurt = a.prod.CenaPromoHurt,
                CenaPromoHurtB = a.prod.CenaPromoHurtB,
                CenaSRP = a.prod.CenaSRP,
                CenaSRPB = a.prod.CenaSRPB,
                CenaZakupu = a.prod.CenaZakupu,
                CodeCN = a.prod.CodeCN,
                CountryOfOrigin = a.prod.CountryOfOrigin,
                CzasDostepny = (a.stan != null) ? a.stan.CzasDostepny : string.Empty,
                CzasNiedostepny = a.stan != null ? a.stan.CzasNiedostepny : string.Empty,
                CzasWartoscDostepny = a.stan != null ? a.stan.WartoscJest : string.Empty,
                CzasWartoscNiedostepny = a.stan != null ? a.stan.WartoscNiema : string.Empty,
                HourQty = (a.stan != null) ? a.stan.HourQty : 0,
                HourNoQty = a.stan != null ? a.stan.HourNoQty : 0,
                DataPromocji = a.prod.DataPromocji,
                DataPromocjiHurt = a.prod.DataPromocjiHurt,
                Dostawa = a.prod.Dostawa,
                DostawaGratis = a.prod.DostawaGratis,
                Dostawca = a.prod.Dostawca,
                Eksport = a.prod.Eksport,
                Flaga = a.prod.Flaga,
                FlagaWartosc = a.prod.FlagaWartosc,
                Gabaryt = a.prod.Gabaryt,
                Glebokosc = a.prod.Glebokosc,
                Grupa = a.prod.Grupa,
                Id = a.prod.Id,
                IdCzasJest = (a.stan != null) ? a.stan.IdCzasJest : 0,
                IdCzasNieMa = a.stan != null ? a.stan.IdCzasNieMa : 0,
                IdP = a.prod.IdP,
                IloscAktualizacji = a.prod.IloscAktualizacji,
                InneZdjecie = a.prod.InneZdjecie,
                JM = a.prod.JM,
                KodKreskowy = a.prod.KodKreskowy,
                Lokalizacja = a.prod.Lokalizacja,
                LP = a.prod.LP,
                MetaDescription = a.prod.MetaDescription,
                MetaKeywords = a.prod.MetaKeywords,
                MetaTitle = a.prod.MetaTitle,
                MiaraCenyJednostkowej = a.prod.MiaraCenyJednostkowej,
                MinimalnaIlosc = a.prod.MinimalnaIlosc,
                Nazwa = a.prod.Nazwa,
                NazwaGrupy = a.prod.NazwaGrupy,
                Negocjacja = a.prod.Negocjacja,
                NegocjacjaCeny = a.prod.NegocjacjaCeny,
                Netto = a.prod.Netto,
                Netto2 = a.prod.Netto2,
                Netto3 = a.prod.Netto3,
                Netto4 = a.prod.Netto4,
                Netto5 = a.prod.Netto5,
                Netto6 = a.prod.Netto6,
                Netto7 = a.prod.Netto7,
                Netto8 = a.prod.Netto8,
                Netto9 = a.prod.Netto9,
                Nowosc = a.prod.Nowosc,
                NumerDostawcy = a.prod.NumerDostawcy,
                Opis = a.prod.Opis,
                OpisDostepnosci = this.uWebserwis.typWebserwisu == "ProSklep" && a.stan != null
                ? (a.prod.Stan > 0 ? a.stan.OpisDostepnosciJest : a.stan.OpisDostepnosciNieMa)
                : a.prod.OpisDostepnosci,
                OtherSKU = a.prod.OtherSKU,
                Parent = a.prod.Parent,
                PKWIU = a.prod.PKWIU,
                Producent = a.prod.Producent,
                ProducentId = a.prod.ProducentId,
                Promocja = a.prod.Promocja,
                PromocjaHurt = a.prod.PromocjaHurt,
                PrzelicznikCenyJednostkowej = a.prod.PrzelicznikCenyJednostkowej,
                Przelicznik = a.prod.Przelicznik,
                pskId = a.prod.pskId,
                Rezerwacja = a.prod.Rezerwacja,
                Roznica = a.prod.Roznica,
                SklepId = a.prod.SklepId,
                Skrot = a.prod.Skrot,
                SposobLiczeniaKompletow = a.prod.SposobLiczeniaKompletow,
                Stan = a.prod.Stan,
                StanDefault = a.prod.StanDefault,
                StanKomplet = a.prod.StanKomplet,
                StanPole = a.prod.StanPole,
                StanSkladniki = a.prod.StanSkladniki,
                StanZamiennik = a.prod.StanZamiennik,
                Start = a.prod.Start,
                StawkaVAT = a.prod.StawkaVAT,
                StawkaVATZakupu = a.prod.StawkaVATZakupu,
                SymbolVAT = a.prod.SymbolVAT,
                SymbolVATZakupu = a.prod.SymbolVATZakupu,
                Szerokosc = a.prod.Szerokosc,
                Tag = a.prod.Tag,
                Typ = a.prod.Typ,
                Ukryty = a.prod.Ukryty,
                Url = a.prod.Url,
                Uwagi = a.prod.Uwagi,
                Waga = a.prod.Waga,
                Waluta = a.prod.Waluta,
                Waluta2 = a.prod.Waluta2,
                Waluta3 = a.prod.Waluta3,
                Waluta4 = a.prod.Waluta4,
                Waluta5 = a.prod.Waluta5,
                Waluta6 = a.prod.Waluta6,
                Waluta7 = a.prod.Waluta7,
                Waluta8 = a.prod.Waluta8,
                Waluta9 = a.prod.Waluta9,
                Wartosc = a.prod.Wartosc,
                Wartosc10 = a.prod.Wartosc10,
                Wartosc11 = a.prod.Wartosc11,
                Wartosc12 = a.prod.Wartosc12,
                Wartosc2 = a.prod.Wartosc2,
                Wartosc3 = a.prod.Wartosc3,
                Wartosc4 = a.prod.Wartosc4,
                Wartosc5 = a.prod.Wartosc5,
                Wartosc6 = a.prod.Wartosc6,
                Wartosc7 = a.prod.Wartosc7,
                Wartosc8 = a.prod.Wartosc8,
                Wartosc9 = a.prod.Wartosc9,
                Wirtualny = a.prod.Wirtualny,
                WSklepie = a.prod.WSklepie,
                WyborSpedytora = a.prod.WyborSpedytora,
                Wyprzedaz = a.prod.Wyprzedaz,
                Wysokosc = a.prod.Wysokosc
                ,
                Zapowiedz = a.prod.Zapowiedz
            };
            // Returns the fresh merged object. The input product and the stan row are both left as
            // they were.
            return new_prod;
        }
        /// <summary>
        /// Stamps the single lead time held in the form's FirstCzas onto a copy of the given
        /// product. Every product passed in gets the same names, values, ids and hour counts.
        /// FirstCzas is read on each call, so changing it between calls changes the result for
        /// later products.
        /// </summary>
        private lormeVan.Get.Produkty.ProductViewModel UstawPierwszyCzas(lormeVan.Get.Produkty.ProductViewModel a)
        {
            // Unlike the two merge methods above, OpisDostepnosci is replaced whenever FirstCzas
            // is present, with no check on typWebserwisu. Stan > 0 picks OpisDostepnosci,
            // otherwise OpisDostepnosciNieMa. When FirstCzas is null, HourQty and HourNoQty become
            // null rather than 0, the ids become 0 and the texts become string.Empty. The
            // product's own OpisDostepnosci is then kept. A null argument throws on the first
            // property read.
            var new_prod = new lormeVan.Get.Produkty.ProductViewModel
            {
                VirtualField = a.VirtualField,
                UseDefaultNotifyQty = a.UseDefaultNotifyQty,
                ERPType = a.ERPType,
                Symbol = a.Symbol,
                Aktualizacja = a.Aktualizacja,
                Atrybut = a.Atrybut,
                Atrybut10 = a.Atrybut10,
                Atrybut11 = a.Atrybut11,
                Atrybut12 = a.Atrybut12,
                Atrybut2 = a.Atrybut2,
                Atrybut3 = a.Atrybut3,
                Atrybut4 = a.Atrybut4,
                Atrybut5 = a.Atrybut5,
                Atrybut6 = a.Atrybut6,
                Atrybut7 = a.Atrybut7,
                Atrybut8 = a.Atrybut8,
                Atrybut9 = a.Atrybut9,
                AtrybutId = a.AtrybutId,
                BestSeller = a.BestSeller,
                Brutto = a.Brutto,
                Brutto2 = a.Brutto2,
                Brutto3 = a.Brutto3,
                Brutto4 = a.Brutto4,
                Brutto5 = a.Brutto5,
                Brutto6 = a.Brutto6,
                Brutto7 = a.Brutto7,
                Brutto8 = a.Brutto8,
                Brutto9 = a.Brutto9,
                Cechy = a.Cechy,
                CenaAktualizacji = a.CenaAktualizacji,
                CenaJednostkowa = a.CenaJednostkowa,
                CenaPromo = a.CenaPromo,
                CenaPromoB = a.CenaPromoB,
                CenaPromoHurt = a.CenaPromoHurt,
                CenaPromoHurtB = a.CenaPromoHurtB,
                CenaSRP = a.CenaSRP,
                CenaSRPB = a.CenaSRPB,
                CenaZakupu = a.CenaZakupu,
                CodeCN = a.CodeCN,
                CountryOfOrigin = a.CountryOfOrigin,

                CzasDostepny = FirstCzas != null ? FirstCzas.NazwaJest : string.Empty,
                CzasNiedostepny = FirstCzas != null ? FirstCzas.NazwaNiema : string.Empty,
                CzasWartoscDostepny = FirstCzas != null ? FirstCzas.WartoscJest : string.Empty,
                CzasWartoscNiedostepny = FirstCzas != null ? FirstCzas.WartoscNieMa : string.Empty,
                HourNoQty = FirstCzas != null ? FirstCzas.HourNoQty : null,
                HourQty = FirstCzas != null ? FirstCzas.HourQty : null,
                DataPromocji = a.DataPromocji,
                DataPromocjiHurt = a.DataPromocjiHurt,
                Dostawa = a.Dostawa,
                DostawaGratis = a.DostawaGratis,
                Dostawca = a.Dostawca,
                Eksport = a.Eksport,
                Flaga = a.Flaga,
                FlagaWartosc = a.FlagaWartosc,
                Gabaryt = a.Gabaryt,
                Glebokosc = a.Glebokosc,
                Grupa = a.Grupa,
                Id = a.Id,
                IdCzasJest = FirstCzas != null ? FirstCzas.Jest : 0,
                IdCzasNieMa = FirstCzas != null ? FirstCzas.Niema : 0,
                IdP = a.IdP,
                IloscAktualizacji = a.IloscAktualizacji,
                InneZdjecie = a.InneZdjecie,
                JM = a.JM,
                KodKreskowy = a.KodKreskowy,
                Lokalizacja = a.Lokalizacja,
                LP = a.LP,
                MetaDescription = a.MetaDescription,
                MetaKeywords = a.MetaKeywords,
                MetaTitle = a.MetaTitle,
                MiaraCenyJednostkowej = a.MiaraCenyJednostkowej,
                MinimalnaIlosc = a.MinimalnaIlosc,
                Nazwa = a.Nazwa,
                NazwaGrupy = a.NazwaGrupy,
                Negocjacja = a.Negocjacja,
                NegocjacjaCeny = a.NegocjacjaCeny,
                Netto = a.Netto,
                Netto2 = a.Netto2,
                Netto3 = a.Netto3,
                Netto4 = a.Netto4,
                Netto5 = a.Netto5,
                Netto6 = a.Netto6,
                Netto7 = a.Netto7,
                Netto8 = a.Netto8,
                Netto9 = a.Netto9,
                Nowosc = a.Nowosc,
                NumerDostawcy = a.NumerDostawcy,
                Opis = a.Opis,
                OpisDostepnosci = FirstCzas != null
                ? (a.Stan > 0 ? FirstCzas.OpisDostepnosci : FirstCzas.OpisDostepnosciNieMa)
                : a.OpisDostepnosci,
                OtherSKU = a.OtherSKU,
                Parent = a.Parent,
                PKWIU = a.PKWIU,
                Producent = a.Producent,
                ProducentId = a.ProducentId,
                Promocja = a.Promocja,
                PromocjaHurt = a.PromocjaHurt,
                PrzelicznikCenyJednostkowej = a.PrzelicznikCenyJednostkowej,
                Przelicznik = a.Przelicznik,
                pskId = a.pskId,
                Rezerwacja = a.Rezerwacja,
                Roznica = a.Roznica,
                SklepId = a.SklepId,
                Skrot = a.Skrot,
                SposobLiczeniaKompletow = a.SposobLiczeniaKompletow,
                Stan = a.Stan,
                StanDefault = a.StanDefault,
                StanKomplet = a.StanKomplet,
                StanPole = a.StanPole,
                StanSkladniki = a.StanSkladniki,
                StanZamiennik = a.StanZamiennik,
                Start = a.Start,
                StawkaVAT = a.StawkaVAT,
                StawkaVATZakupu = a.StawkaVATZakupu,
                SymbolVAT = a.SymbolVAT,
                SymbolVATZakupu = a.SymbolVATZakupu,
                Szerokosc = a.Szerokosc,
                Tag = a.Tag,
                Typ = a.Typ,
                Ukryty = a.Ukryty,
                Url = a.Url,
                Uwagi = a.Uwagi,
                Waga = a.Waga,
                Waluta = a.Waluta,
                Waluta2 = a.Waluta2,
                Waluta3 = a.Waluta3,
                Waluta4 = a.Waluta4,
                Waluta5 = a.Waluta5,
                Waluta6 = a.Waluta6,
                Waluta7 = a.Waluta7,
                Waluta8 = a.Waluta8,
                Waluta9 = a.Waluta9,
                Wartosc = a.Wartosc,
                Wartosc10 = a.Wartosc10,
                Wartosc11 = a.Wartosc11,
                Wartosc12 = a.Wartosc12,
                Wartosc2 = a.Wartosc2,
                Wartosc3 = a.Wartosc3,
                Wartosc4 = a.Wartosc4,
                Wartosc5 = a.Wartosc5,
                Wartosc6 = a.Wartosc6,
                Wartosc7 = a.Wartosc7,
                Wartosc8 = a.Wartosc8,
                Wartosc9 = a.Wartosc9,
                Wirtualny = a.Wirtualny,
                WSklepie = a.WSklepie,
                WyborSpedytora = a.WyborSpedytora,
                Wyprzedaz = a.Wyprzedaz,
                Wysokosc = a.Wysokosc
                ,
                Zapowiedz = a.Zapowiedz
            };
            // The argument itself is not changed; only this returned copy carries the FirstCzas
            // values.
            return new_prod;
        }
        /// <summary>
        /// Tests whether the product's Stan lies strictly between IsQty and IsQtyTo, with both ends
        /// excluded. Example with IsQty 5 and IsQtyTo 10: Stan 7 gives true, while Stan 5, 10 or 12
        /// gives false. A null Stan, IsQty or IsQtyTo gives false.
        /// </summary>
        private bool CzyStanMiedzy(lormeVan.Get.Produkty.ProductViewModel x)
        {
            // Stan and the bounds are handled as decimal? so that a missing stock value or an
            // unset bound can be detected with HasValue.
            decimal? q = x.Stan;
            // IsQty is the lower bound. It is read from the form on every call, so filters applied
            // after the user changes it use the new value.
            decimal? q2 = IsQty;
            // The HasValue terms make the test false whenever either side is null, which matches
            // C#'s lifted comparison. GetValueOrDefault alone would turn null into 0, so a null
            // Stan would wrongly pass a negative lower bound. The single & evaluates all three
            // operands, but none of them has side effects.
            if (q.GetValueOrDefault() > q2.GetValueOrDefault() & q.HasValue & q2.HasValue)
            {
                // The second half checks the same Stan against the upper bound IsQtyTo.
                q = x.Stan;
                // IsQtyTo is read fresh from the form. A null upper bound fails the whole range
                // check even if the lower bound passed.
                q2 = IsQtyTo;
                // q3 holds the same upper-bound value as q2, and the comparison below uses q3.
                decimal? q3 = q2;
                // Strict less-than: a Stan equal to IsQtyTo is outside the range. Example: IsQtyTo
                // 10 and Stan 9.99 gives true, while Stan 10 gives false.
                return q.GetValueOrDefault() < q3.GetValueOrDefault() & q.HasValue & q3.HasValue;
            }
            else
            {
                // Reached when Stan is not above IsQty or either value is null. The upper bound is
                // then never checked.
                return false;
            }
        }
        /// <summary>
        /// True only when the product's Stan is strictly greater than IsQty. Example with IsQty 0:
        /// Stan 0 gives false, Stan 0.5 gives true, and Stan null gives false.
        /// </summary>
        private bool CzyStanPowyzej(lormeVan.Get.Produkty.ProductViewModel x)
        {
            // Stan is nullable. A product with no stock value never passes this filter, whatever
            // IsQty is.
            decimal? q = x.Stan;
            // An unset IsQty (null) makes every product fail, rather than acting as "no lower
            // limit".
            decimal? q2 = IsQty;
            // The HasValue checks keep null out of the result. Without them, GetValueOrDefault
            // would compare a missing value as 0.
            return q.GetValueOrDefault() > q2.GetValueOrDefault() & q.HasValue & q2.HasValue;
        }
        /// <summary>
        /// True only when the product's Stan is strictly less than IsQtyTo. Example with IsQtyTo 5:
        /// Stan 4 gives true, while Stan 5 or null gives false.
        /// </summary>
        private bool CzyStanPonizej(lormeVan.Get.Produkty.ProductViewModel x)
        {
            // As in the other filters, a null Stan makes the product fail rather than counting as
            // 0.
            decimal? q = x.Stan;
            // A null IsQtyTo excludes every product, rather than removing the upper limit.
            decimal? q2 = IsQtyTo;
            // Returns false when either value is null, even though GetValueOrDefault alone would
            // have compared 0 against the other value.
            return q.GetValueOrDefault() < q2.GetValueOrDefault() & q.HasValue & q2.HasValue;
        }

        public partial class ExportCzasRealizacji : subiekt2sklep.Formatki.Subiekt.sub_stany.ExportStany
        {
        }
    }
}
