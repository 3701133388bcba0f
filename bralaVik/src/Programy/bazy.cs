/*
 * Eight string constants whose values spell their own identifiers exactly, case included, so any
 * code comparing against these strings depends on that text staying unchanged.
 */
using System;

namespace bralaVik.Programy
{
    public class bazy
    {
        public const String ralrotro = "ralrotro";
        public const String emow2s = "emow2s";
        public const String emoa2c = "emoa2c";
        public const String emoa2sgt = "emoa2sgt";
        public const String emoe2sgt = "emoe2sgt";
        public const String shop2base = "shop2base";
        public const String MigrationShop = "MigrationShop";
        public const String ImportDokumentow = "ImportDokumentow";
    }
}
