/*
 * Numbers dictionary kinds from 1 to 14, one value each; no member is 0, so default(TypDictionary)
 * matches none of them.
 */
namespace bralaVik.web.ProduktyPomoc
{

    public enum TypDictionary
    {
        Producer = 1,
        Variant = 2,
        Unit = 3,
        Taxes = 4,
        Gauges = 5,
        VariantGroup = 6,
        VariantValue =7,
        Promo=8,
        Product=9,
        Stock=10,
        Shop=11,
        Warehouse=12,
        Currency=13,
        Categories=14


    }
}
