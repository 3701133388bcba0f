using System;
using System.Collections.Generic;
using System.Linq;
using lormeVan.Get.Produkty;
using subiekt2sklep.model;
using emoToolKit.Data.S2S;
using emoToolKit.DataNew;
using emoToolKit.Eksport;
using emoToolKit.Eksport.Interface;
using emoToolKit.Eksport.Interface.Produkt;

namespace subiekt2sklep.Formatki
{
    partial class s_produkty
    {
        private sealed partial class qz
        {
            /// <summary>
            /// Merges an ERP product with its matching shop row. A null shop means the product is
            /// not in the shop. In that case Aktualizacja becomes 2001-01-01, and CenaAktualizacji,
            /// IloscAktualizacji and SklepId become 0. Every other field is copied from the ERP
            /// side.
            /// </summary>
            internal ProductViewModel ftl((ProductViewModel multi, model.produkty_sklep shop) a)
            {
                ProductViewModel produkt = new ProductViewModel
                {
                    VirtualField = a.multi.VirtualField,
                    ERPType = a.multi.ERPType,
                    Symbol = a.multi.Symbol,
                    Aktualizacja = new DateTime?((a.shop != null) ? (a.shop.psk_Modyfikacja ?? new DateTime(2001, 1, 1)) : new DateTime(2001, 1, 1)),
                    Atrybut = a.multi.Atrybut,
                    Atrybut10 = a.multi.Atrybut10,
                    Atrybut11 = a.multi.Atrybut11,
                    Atrybut12 = a.multi.Atrybut12,
                    Atrybut2 = a.multi.Atrybut2,
                    Atrybut3 = a.multi.Atrybut3,
                    Atrybut4 = a.multi.Atrybut4,
                    Atrybut5 = a.multi.Atrybut5,
                    Atrybut6 = a.multi.Atrybut6,
                    Atrybut7 = a.multi.Atrybut7,
                    Atrybut8 = a.multi.Atrybut8,
                    Atrybut9 = a.multi.Atrybut9,
                    AtrybutId = a.multi.AtrybutId,
                    BestSeller = a.multi.BestSeller,
                    Brutto = a.multi.Brutto,
                    Brutto2 = a.multi.Brutto2,
                    Brutto3 = a.multi.Brutto3,
                    Brutto4 = a.multi.Brutto4,
                    Brutto5 = a.multi.Brutto5,
                    Brutto6 = a.multi.Brutto6,
                    Brutto7 = a.multi.Brutto7,
                    Brutto8 = a.multi.Brutto8,
                    Brutto9 = a.multi.Brutto9,
                    Cechy = a.multi.Cechy,
                    CenaAktualizacji = new decimal?((a.shop == null) ? decimal.Zero : (a.shop.psk_Cena ?? decimal.Zero)),
                    CenaJednostkowa = a.multi.CenaJednostkowa,
                    CenaPromo = a.multi.CenaPromo,
                    CenaPromoB = a.multi.CenaPromoB,
                    CenaPromoHurt = a.multi.CenaPromoHurt,
                    CenaPromoHurtB = a.multi.CenaPromoHurtB,
                    CenaSRP = a.multi.CenaSRP,
                    CenaSRPB = a.multi.CenaSRPB,
                    CenaZakupu = a.multi.CenaZakupu,
                    CodeCN = a.multi.CodeCN,
                    CountryOfOrigin = a.multi.CountryOfOrigin,
                    CzasDostepny = a.multi.CzasDostepny,
                    CzasNiedostepny = a.multi.CzasNiedostepny,
                    CzasWartoscDostepny = a.multi.CzasWartoscDostepny,
                    CzasWartoscNiedostepny = a.multi.CzasWartoscNiedostepny,
                    DataPromocji = a.multi.DataPromocji,
                    DataPromocjiHurt = a.multi.DataPromocjiHurt,
                    Dostawa = a.multi.Dostawa,
                    DostawaGratis = a.multi.DostawaGratis,
                    Dostawca = a.multi.Dostawca,
                    Eksport = a.multi.Eksport,
                    Flaga = a.multi.Flaga,
                    FlagaWartosc = a.multi.FlagaWartosc,
                    Gabaryt = a.multi.Gabaryt,
                    Glebokosc = a.multi.Glebokosc,
                    Grupa = a.multi.Grupa,
                    Id = a.multi.Id,
                    IdCzasJest = a.multi.IdCzasJest,
                    IdCzasNieMa = a.multi.IdCzasNieMa,
                    IdP = a.multi.IdP,
                    IloscAktualizacji = new decimal?((a.shop == null) ? decimal.Zero : (a.shop.psk_Ilosc ?? decimal.Zero)),
                    InneZdjecie = a.multi.InneZdjecie,
                    JM = a.multi.JM,
                    KodKreskowy = a.multi.KodKreskowy,
                    Lokalizacja = a.multi.Lokalizacja,
                    LP = a.multi.LP,
                    MetaDescription = a.multi.MetaDescription,
                    MetaKeywords = a.multi.MetaKeywords,
                    MetaTitle = a.multi.MetaTitle,
                    MiaraCenyJednostkowej = a.multi.MiaraCenyJednostkowej,
                    MinimalnaIlosc = a.multi.MinimalnaIlosc,
                    Nazwa = a.multi.Nazwa,
                    NazwaGrupy = a.multi.NazwaGrupy,
                    Negocjacja = a.multi.Negocjacja,
                    NegocjacjaCeny = a.multi.NegocjacjaCeny,
                    Netto = a.multi.Netto,
                    Netto2 = a.multi.Netto2,
                    Netto3 = a.multi.Netto3,
                    Netto4 = a.multi.Netto4,
                    Netto5 = a.multi.Netto5,
                    Netto6 = a.multi.Netto6,
                    Netto7 = a.multi.Netto7,
                    Netto8 = a.multi.Netto8,
                    Netto9 = a.multi.Netto9,
                    Nowosc = a.multi.Nowosc,
                    NumerDostawcy = a.multi.NumerDostawcy,
                    Opis = a.multi.Opis,
                    OpisDostepnosci = a.multi.OpisDostepnosci,
                    OtherSKU = a.multi.OtherSKU,
                    Parent = a.multi.Parent,
                    PKWIU = a.multi.PKWIU,
                    Producent = a.multi.Producent,
                    ProducentId = a.multi.ProducentId,
                    Promocja = a.multi.Promocja,
                    PromocjaHurt = a.multi.PromocjaHurt,
                    PrzelicznikCenyJednostkowej = a.multi.PrzelicznikCenyJednostkowej,
                    pskId = a.multi.pskId,
                    Rezerwacja = a.multi.Rezerwacja,
                    Roznica = a.multi.Roznica,
                    SklepId = new long?((a.shop == null) ? 0L : (a.shop.psk_IdSklepu ?? 0)),
                    Skrot = a.multi.Skrot,
                    SposobLiczeniaKompletow = a.multi.SposobLiczeniaKompletow,
                    Stan = a.multi.Stan,
                    StanDefault = a.multi.StanDefault,
                    StanKomplet = a.multi.StanKomplet,
                    StanPole = a.multi.StanPole,
                    StanSkladniki = a.multi.StanSkladniki,
                    StanZamiennik = a.multi.StanZamiennik,
                    Start = a.multi.Start,
                    StawkaVAT = a.multi.StawkaVAT,
                    StawkaVATZakupu = a.multi.StawkaVATZakupu,
                    SymbolVAT = a.multi.SymbolVAT,
                    SymbolVATZakupu = a.multi.SymbolVATZakupu,
                    Szerokosc = a.multi.Szerokosc,
                    Tag = a.multi.Tag,
                    Typ = a.multi.Typ,
                    Ukryty = a.multi.Ukryty,
                    Url = a.multi.Url,
                    Uwagi = a.multi.Uwagi,
                    Waga = a.multi.Waga,
                    Waluta = a.multi.Waluta,
                    Waluta2 = a.multi.Waluta2,
                    Waluta3 = a.multi.Waluta3,
                    Waluta4 = a.multi.Waluta4,
                    Waluta5 = a.multi.Waluta5,
                    Waluta6 = a.multi.Waluta6,
                    Waluta7 = a.multi.Waluta7,
                    Waluta8 = a.multi.Waluta8,
                    Waluta9 = a.multi.Waluta9,
                    Wartosc = a.multi.Wartosc,
                    Wartosc10 = a.multi.Wartosc10,
                    Wartosc11 = a.multi.Wartosc11,
                    Wartosc12 = a.multi.Wartosc12,
                    Wartosc2 = a.multi.Wartosc2,
                    Wartosc3 = a.multi.Wartosc3,
                    Wartosc4 = a.multi.Wartosc4,
                    Wartosc5 = a.multi.Wartosc5,
                    Wartosc6 = a.multi.Wartosc6,
                    Wartosc7 = a.multi.Wartosc7,
                    Wartosc8 = a.multi.Wartosc8,
                    Wartosc9 = a.multi.Wartosc9,
                    Wirtualny = a.multi.Wirtualny,
                    WSklepie = (a.shop != null),
                    WyborSpedytora = a.multi.WyborSpedytora,
                    Wyprzedaz = a.multi.Wyprzedaz,
                    Wysokosc = a.multi.Wysokosc,
                    Zapowiedz = a.multi.Zapowiedz
                };
                return produkt;
            }

            internal bool ftm(ProductViewModel x)
            {
                return x.WSklepie;
            }

            internal bool ftn(ProductViewModel x)
            {
                return !x.WSklepie;
            }

            /// <summary>
            /// Shop code and ERP symbol form the join key. Default string equality applies, so the
            /// match is case-sensitive and exact.
            /// </summary>
            internal string fto(produkty_sklep s)
            {
                return s.psk_Kod;
            }

            internal string ftq(model.produkty_zmiana t)
            {
                return t.pz_Symbol;
            }

            /// <summary>
            /// Pairs a shop row with its ERP change row; fts then keeps only the ERP side, leaving
            /// the ERP changes that have a shop counterpart.
            /// </summary>
            internal (produkty_sklep, model.produkty_zmiana erp) ftr(produkty_sklep s, model.produkty_zmiana t)
            {
                return (s, t);
            }

            internal model.produkty_zmiana fts((produkty_sklep, model.produkty_zmiana erp) a)
            {
                return a.erp;
            }

            internal string ftt(produkty_sklep s)
            {
                return s.psk_Kod;
            }

            internal string ftu(model.produkty_zmiana t)
            {
                return t.pz_Symbol;
            }

            internal (produkty_sklep, model.produkty_zmiana erp) ftv(produkty_sklep s, model.produkty_zmiana t)
            {
                return (s, t);
            }

            internal model.produkty_zmiana ftw((produkty_sklep, model.produkty_zmiana erp) a)
            {
                return a.erp;
            }

            internal string ftx(produkty_sklep s)
            {
                return s.psk_Kod;
            }

            internal string fty(model.produkty_zmiana t)
            {
                return t.pz_Symbol;
            }

            internal (produkty_sklep, model.produkty_zmiana erp) ftz(produkty_sklep s, model.produkty_zmiana t)
            {
                return (s, t);
            }

            internal model.produkty_zmiana fua((produkty_sklep, model.produkty_zmiana erp) a)
            {
                return a.erp;
            }

            /// <summary>
            /// Bulk writes of change rows go in batches of 1000 rows.
            /// </summary>
            internal void fub(Z.EntityFramework.Extensions.EntityBulkOperation<model.produkty_zmiana> a)
            {
                a.BatchSize = 1000;
            }

            internal void fuc(Z.EntityFramework.Extensions.EntityBulkOperation<model.produkty_zmiana> a)
            {
                a.BatchSize = 1000;
            }

            internal void fud(Z.EntityFramework.Extensions.EntityBulkOperation<model.produkty_zmiana> a)
            {
                a.BatchSize = 1000;
            }

            internal void fue(Z.EntityFramework.Extensions.EntityBulkOperation<model.produkty_zmiana> a)
            {
                a.BatchSize = 1000;
            }

            internal bool fuf(ProductViewModel a)
            {
                return a.Eksport;
            }

            internal string fug(ProductViewModel p)
            {
                return p.Symbol;
            }

            internal string fuh(IGrouping<string, ProductViewModel> g)
            {
                return g.Key;
            }

            /// <summary>
            /// Within a Symbol group only the first product's StanPole counts, and null is read as
            /// 0. Later duplicates are ignored.
            /// </summary>
            internal decimal fui(IGrouping<string, ProductViewModel> g)
            {
                return g.First().StanPole ?? 0;
            }

            internal bool fuj(ProductViewModel a)
            {
                return a.Eksport;
            }

            /// <summary>
            /// Stock export rows join to products by Symbol; fun and fuo then read the stock level
            /// from the export side.
            /// </summary>
            internal string fuk(Subiekt.sub_stany.ExportStany s)
            {
                return s.Symbol;
            }

            internal string ful(ProductViewModel t)
            {
                return t.Symbol;
            }

            internal (Subiekt.sub_stany.ExportStany stany, ProductViewModel) fum(Subiekt.sub_stany.ExportStany s, ProductViewModel t)
            {
                return (s, t);
            }

            internal Subiekt.sub_stany.ExportStany fun((Subiekt.sub_stany.ExportStany stany, ProductViewModel) a)
            {
                return a.stany;
            }

            internal decimal fuo(Subiekt.sub_stany.ExportStany a)
            {
                return a.Stan;
            }

            internal bool fup(ProductViewModel p)
            {
                return p.Eksport;
            }

            internal string fuq(ProductViewModel p)
            {
                return p.Symbol;
            }

            /// <summary>
            /// Only the first element, the shop code, serves as the key.
            /// </summary>
            internal string fur((string psk_Kod, string, long?, DateTime?) z)
            {
                return z.psk_Kod;
            }

            internal string fus(ProductViewModel p)
            {
                return p.Symbol;
            }

            internal string fut(IGrouping<string, ProductViewModel> g)
            {
                return g.Key;
            }

            /// <summary>
            /// Only the first product's name represents a Symbol group.
            /// </summary>
            internal string fuu(IGrouping<string, ProductViewModel> g)
            {
                return g.First().Nazwa;
            }

            /// <summary>
            /// Supplier dictionaries (Dostawca) are handled apart. This keeps the other entries
            /// that are to stay.
            /// </summary>
            internal bool fuv(DictionaryShop a)
            {
                return !a.Remove && a.Typ != TypDictionary.Dostawca;
            }

            /// <summary>
            /// Non-supplier entries marked for removal.
            /// </summary>
            internal bool fuw(DictionaryShop a)
            {
                return a.Remove && a.Typ != TypDictionary.Dostawca;
            }

            /// <summary>
            /// Supplier entries that are to stay; supplier entries marked Remove match none of the
            /// three filters.
            /// </summary>
            internal bool fux(DictionaryShop a)
            {
                return !a.Remove && a.Typ == TypDictionary.Dostawca;
            }

            /// <summary>
            /// Join key for matching shop cache rows to database rows. Both sides must yield the
            /// same tuple shape (fuz) for a join to pair them. In an in-memory join, a null
            /// Settings or ShopId on both sides counts as equal.
            /// </summary>
            internal (int? Settings, int Typ, long? ShopId) fuy(model.CacheShop s)
            {
                return (s.Settings, s.Typ, s.ShopId);
            }

            internal (int? Settings, int Typ, long? ShopId) fuz(model.CacheShop t)
            {
                return (t.Settings, t.Typ, t.ShopId);
            }

            internal (model.CacheShop shop, model.CacheShop db) fva(model.CacheShop s, model.CacheShop t)
            {
                return (s, t);
            }

            /// <summary>
            /// Builds the row written back for an existing cache entry. Id, Settings, ShopId and
            /// Typ come from the database row, so the update keeps the stored identity. The
            /// descriptive fields come from the shop row.
            /// </summary>
            internal model.CacheShop fvb((model.CacheShop shop, model.CacheShop db) a2)
            {
                model.CacheShop cacheShop = new model.CacheShop();
                cacheShop.Id = a2.db.Id;
                cacheShop.ParentId = a2.shop.ParentId;
                string additionalInformation;
                // Text longer than 255 characters is cut to its first 254. A 300-character value
                // becomes 254 characters, while a 255-character value is kept whole. Null and
                // empty values pass through unchanged.
                if (!string.IsNullOrEmpty(a2.shop.AdditionalInformation) && a2.shop.AdditionalInformation.Length > 255)
                {
                    additionalInformation = a2.shop.AdditionalInformation.Substring(0, 254);
                }
                else
                {
                    additionalInformation = a2.shop.AdditionalInformation;
                }
                cacheShop.AdditionalInformation = additionalInformation;
                string name;
                if (!string.IsNullOrEmpty(a2.shop.Name) && a2.shop.Name.Length > 255)
                {
                    name = a2.shop.Name.Substring(0, 254);
                }
                else
                {
                    name = a2.shop.Name;
                }
                cacheShop.Name = name;
                string parentSKU;
                if (!string.IsNullOrEmpty(a2.shop.ParentSKU) && a2.shop.ParentSKU.Length > 255)
                {
                    parentSKU = a2.shop.ParentSKU.Substring(0, 254);
                }
                else
                {
                    parentSKU = a2.shop.ParentSKU;
                }
                cacheShop.ParentSKU = parentSKU;
                cacheShop.Settings = a2.db.Settings;
                cacheShop.ShopId = a2.db.ShopId;
                string sKU;
                if (!string.IsNullOrEmpty(a2.shop.SKU) && a2.shop.SKU.Length > 255)
                {
                    sKU = a2.shop.SKU.Substring(0, 254);
                }
                else
                {
                    sKU = a2.shop.SKU;
                }
                cacheShop.SKU = sKU;
                cacheShop.Typ = a2.db.Typ;
                // A shop row without an Updated value keeps the timestamp already stored, so a
                // missing shop date never clears it.
                cacheShop.Updated = ((a2.shop.Updated != null) ? a2.shop.Updated : a2.db.Updated);
                // Json follows the same rule: the stored Json survives when the shop sends none.
                cacheShop.Json = (a2.shop.Json ?? a2.db.Json);
                return cacheShop;
            }

            /// <summary>
            /// Cache rows are written in batches of 1000.
            /// </summary>
            internal void fvc(Z.EntityFramework.Extensions.EntityBulkOperation<model.CacheShop> options)
            {
                options.BatchSize = 1000;
            }

            /// <summary>
            /// Join key that uses SKU in place of ShopId, for entries identified by SKU.
            /// </summary>
            internal (int? Settings, int Typ, string SKU) fvd(model.CacheShop s)
            {
                return (s.Settings, s.Typ, s.SKU);
            }

            internal (int? Settings, int Typ, string SKU) fve(model.CacheShop t)
            {
                return (t.Settings, t.Typ, t.SKU);
            }

            internal (model.CacheShop shop, model.CacheShop db) fvf(model.CacheShop s, model.CacheShop t)
            {
                return (s, t);
            }

            /// <summary>
            /// Same merge as fvb, used with the (Settings, Typ, SKU) key. Text over 255 characters
            /// is cut to 254, and Updated and Json fall back to the stored values.
            /// </summary>
            internal model.CacheShop fvg((model.CacheShop shop, model.CacheShop db) a2)
            {
                model.CacheShop cacheShop = new model.CacheShop();
                cacheShop.Id = a2.db.Id;
                cacheShop.ParentId = a2.shop.ParentId;
                string additionalInformation;
                if (!string.IsNullOrEmpty(a2.shop.AdditionalInformation) && a2.shop.AdditionalInformation.Length > 255)
                {
                    additionalInformation = a2.shop.AdditionalInformation.Substring(0, 254);
                }
                else
                {
                    additionalInformation = a2.shop.AdditionalInformation;
                }
                cacheShop.AdditionalInformation = additionalInformation;
                string name;
                if (!string.IsNullOrEmpty(a2.shop.Name) && a2.shop.Name.Length > 255)
                {
                    name = a2.shop.Name.Substring(0, 254);
                }
                else
                {
                    name = a2.shop.Name;
                }
                cacheShop.Name = name;
                string parentSKU;
                if (!string.IsNullOrEmpty(a2.shop.ParentSKU) && a2.shop.ParentSKU.Length > 255)
                {
                    parentSKU = a2.shop.ParentSKU.Substring(0, 254);
                }
                else
                {
                    parentSKU = a2.shop.ParentSKU;
                }
                cacheShop.ParentSKU = parentSKU;
                cacheShop.Settings = a2.db.Settings;
                cacheShop.ShopId = a2.db.ShopId;
                string sKU;
                if (!string.IsNullOrEmpty(a2.shop.SKU) && a2.shop.SKU.Length > 255)
                {
                    sKU = a2.shop.SKU.Substring(0, 254);
                }
                else
                {
                    sKU = a2.shop.SKU;
                }
                cacheShop.SKU = sKU;
                cacheShop.Typ = a2.db.Typ;
                cacheShop.Updated = ((a2.shop.Updated != null) ? a2.shop.Updated : a2.db.Updated);
                cacheShop.Json = (a2.shop.Json ?? a2.db.Json);
                return cacheShop;
            }

            internal void fvh(Z.EntityFramework.Extensions.EntityBulkOperation<model.CacheShop> options)
            {
                options.BatchSize = 1000;
            }

            internal (int? Settings, int Typ, long? ShopId) fvi(model.CacheShop s)
            {
                return (s.Settings, s.Typ, s.ShopId);
            }

            internal (int? Settings, int Typ, long? ShopId) fvj(model.CacheShop t)
            {
                return (t.Settings, t.Typ, t.ShopId);
            }

            internal (model.CacheShop shop, model.CacheShop db) fvk(model.CacheShop s, model.CacheShop t)
            {
                return (s, t);
            }

            /// <summary>
            /// Merge without cutting text. Json is not assigned here, so the returned object
            /// carries whatever default CacheShop gives it, not the stored Json.
            /// </summary>
            internal model.CacheShop fvl((model.CacheShop shop, model.CacheShop db) a2)
            {
                model.CacheShop cacheShop = new model.CacheShop();
                cacheShop.Id = a2.db.Id;
                cacheShop.ParentId = a2.shop.ParentId;
                cacheShop.AdditionalInformation = a2.shop.AdditionalInformation;
                cacheShop.Name = a2.shop.Name;
                cacheShop.ParentSKU = a2.shop.ParentSKU;
                cacheShop.Settings = a2.db.Settings;
                cacheShop.ShopId = a2.db.ShopId;
                cacheShop.SKU = a2.shop.SKU;
                cacheShop.Typ = a2.db.Typ;
                cacheShop.Updated = ((a2.shop.Updated != null) ? a2.shop.Updated : a2.db.Updated);
                return cacheShop;
            }

            internal void fvm(Z.EntityFramework.Extensions.EntityBulkOperation<model.CacheShop> options)
            {
                options.BatchSize = 1000;
            }

            internal (int? Settings, int Typ, long? ShopId) fvn(model.CacheShop s)
            {
                return (s.Settings, s.Typ, s.ShopId);
            }

            internal (int? Settings, int Typ, long? ShopId) fvo(model.CacheShop t)
            {
                return (t.Settings, t.Typ, t.ShopId);
            }

            /// <summary>
            /// Pairs a shop row with the first database row sharing its key. FirstOrDefault gives
            /// null when the group is empty, which is what marks the row as new.
            /// </summary>
            internal (model.CacheShop shop, model.CacheShop db) fvp(model.CacheShop s, IEnumerable<model.CacheShop> t)
            {
                return (s, t.FirstOrDefault<model.CacheShop>());
            }

            /// <summary>
            /// Keeps only shop rows with no database match, i.e. rows to insert.
            /// </summary>
            internal bool fvq((model.CacheShop shop, model.CacheShop db) a)
            {
                return a.db == null;
            }

            internal (int Typ, long? ShopId, int? Settings) fvr(model.CacheShop a)
            {
                return (a.Typ, a.ShopId, a.Settings);
            }

            /// <summary>
            /// A key group with more than one row means the shop data holds duplicates for (Typ,
            /// ShopId, Settings).
            /// </summary>
            internal bool fvs(IGrouping<(int Typ, long? ShopId, int? Settings), model.CacheShop> a)
            {
                return a.Count<model.CacheShop>() > 1;
            }

            /// <summary>
            /// Makes the bulk operation match rows on (Settings, Typ, ShopId) rather than on Id.
            /// AllowDuplicateKeys lets it proceed when several rows share that key.
            /// </summary>
            internal void fvt(Z.EntityFramework.Extensions.EntityBulkOperation<model.CacheShop> options)
            {
                options.AllowDuplicateKeys = true;
                options.ColumnPrimaryKeyExpression = s => new { s.Settings, s.Typ, s.ShopId };
            }

            internal (int? Settings, int Typ, string SKU) fvu(model.CacheShop s)
            {
                return (s.Settings, s.Typ, s.SKU);
            }

            internal (int? Settings, int Typ, string SKU) fvv(model.CacheShop t)
            {
                return (t.Settings, t.Typ, t.SKU);
            }

            /// <summary>
            /// Same as fvp for the (Settings, Typ, SKU) key. A null db marks a row absent from the
            /// database.
            /// </summary>
            internal (model.CacheShop shop, model.CacheShop db) fvw(model.CacheShop s, IEnumerable<model.CacheShop> t)
            {
                return (s, t.FirstOrDefault<model.CacheShop>());
            }

            internal bool fvx((model.CacheShop shop, model.CacheShop db) a)
            {
                return a.db == null;
            }

            internal (int Typ, string SKU, int? Settings) fvy(model.CacheShop a)
            {
                return (a.Typ, a.SKU, a.Settings);
            }

            /// <summary>
            /// More than one row per (Typ, SKU, Settings) means the key is duplicated in the
            /// incoming data.
            /// </summary>
            internal bool fvz(IGrouping<(int Typ, string SKU, int? Settings), model.CacheShop> a)
            {
                return a.Count<model.CacheShop>() > 1;
            }

            /// <summary>
            /// Matches on (Settings, Typ, SKU) and tolerates duplicate key values during the bulk
            /// operation.
            /// </summary>
            internal void fwa(Z.EntityFramework.Extensions.EntityBulkOperation<model.CacheShop> options)
            {
                options.AllowDuplicateKeys = true;
                options.ColumnPrimaryKeyExpression = s => new { s.Settings, s.Typ, s.SKU };
            }

            /// <summary>
            /// Additional fields are keyed by their custom-field name (fwb) and by shop id (fwc).
            /// </summary>
            internal string fwb(model.additional_field f)
            {
                return f.addf_PoleWlasne;
            }

            internal string fwc(model.additional_field f)
            {
                return f.addf_ShopId;
            }

            /// <summary>
            /// Products whose Typ is exactly "A"; the comparison is case-sensitive.
            /// </summary>
            internal bool fwd(ProductViewModel a)
            {
                return a.Typ == "A";
            }

            internal bool fwe(ProductViewModel a)
            {
                return a.Eksport;
            }

            internal string fwf(ProductViewModel a)
            {
                return a.Symbol;
            }

            internal bool fwg(DictionaryShop a)
            {
                return a.IsUpdated;
            }

            internal bool fwh(ProductViewModel a)
            {
                return a.Eksport;
            }

            internal string fwi(ProductModelView a)
            {
                return a.Symbol;
            }

            /// <summary>
            /// Feature names from the ERP join to grouping rows by exact name match.
            /// </summary>
            internal string fwj(Subiekt.s_cechy.Product s)
            {
                return s.Name;
            }

            internal string fwk(model.cechy_grupowanie t)
            {
                return t.cg_NazwaCechy;
            }
        }
    }
}
