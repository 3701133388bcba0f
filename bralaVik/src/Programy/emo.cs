/*
 * Seven string constants, several of whose values differ from their identifiers; shop2base holds
 * "Shop2Base" here but "shop2base" in bazy, and plain string equality treats those as different.
 */
using System;

namespace bralaVik.Programy
{
    public class emo
    {
        public const String s2s = "s2s";
        public const String Action2osc = "Action2osCommerce";
        public const String Action2sGT = "Action2sGT";
        public const String Excel2sGT = "Excel2sGT";
        public const String wapro2sklep = "Wapro2sklep";
        public const String shop2base = "Shop2Base";
        public const string MigrationShop = "migration.shop";
    }
}
