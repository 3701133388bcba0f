/*
 * Defines the label print modes and exposes them as an Id/Name list for binding, where each Id is
 * the integer value of the matching TypePrint member.
 */
using System.Collections.Generic;

namespace emoToolKit.Parcel.model
{
    /// <summary>Sposoby druku etykiet (kolumna TypePrint drukarek).</summary>
    public class PrinterHelper
    {
        public enum TypePrint
        {
            PdfFile = 0,
            Zpl = 1,
            RawText = 2
        }

        public class TypePrinterItem
        {
            public int Id { get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// Each read builds a fresh list, so controls bound to it never share one instance.
        /// </summary>
        public static List<TypePrinterItem> TypePrinters
        {
            get
            {
                return new List<TypePrinterItem>
                {
                    new TypePrinterItem { Id = (int)TypePrint.PdfFile, Name = "PDF" },
                    new TypePrinterItem { Id = (int)TypePrint.Zpl, Name = "ZPL" },
                    new TypePrinterItem { Id = (int)TypePrint.RawText, Name = "Tekst (RAW)" }
                };
            }
        }
    }
}
