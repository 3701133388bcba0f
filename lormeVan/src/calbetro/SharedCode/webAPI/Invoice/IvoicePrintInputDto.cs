/*
 * Print request for an invoice or related document. It names the document, the output paths, user
 * and report ids, company, warehouse, the chosen templates and the currency. It also carries the
 * number, report id and id of a linked WZ and the id of an SU.
 */
using System.Collections.Generic;

namespace emo.SharedCode.webAPI.Invoice
{
    public class IvoicePrintInputDto
    {
        public string SessionId { get; set; } = string.Empty;
        public string InvoiceNumber { get; set; } = string.Empty;
        public string AppPath { get; set; } = "C:\\ProgramData\\calbetro.pl\\wapro2sklep\\PDF";
        public string PDFPath { get; set; } = "C:\\ProgramData\\calbetro.pl\\wapro2sklep\\PDF";
        /// <summary>
        /// IdUzytkownika defaults to 3000001 and IdRaportu to 32, so a caller that leaves them
        /// unset sends these fixed values.
        /// </summary>
        public int IdUzytkownika { get; set; } = 3000001;
        public int IdRaportu { get; set; } = 32;
        public bool IsFUE { get; set; }
        public bool IsCorrectionDocument { get; set; } = false;
        /// <summary>
        /// An int here, while the invoice DataDto declares IsDetal as a bool.
        /// </summary>
        public int IsDetal { get; set; }
        public string NumerWZ { get; set; } = string.Empty;
        public int IdRaportuWZ { get; set; }
        public int WZId { get; set; }
        public int SUId { get; set; }
        public int IdDokumentu { get; set; }
        public int IdDokumentuKorygowanego { get; set; }
        /// <summary>
        /// Company and warehouse ids both default to 1 rather than 0.
        /// </summary>
        public int IdFirmy { get; set; } = 1;
        public int IdMagazynu { get; set; } = 1;
        public string PrintName { get; set; } = string.Empty;
        public bool DebugPrint { get; set; }
        /// <summary>
        /// No initializer, so this list is null until set, unlike the list of the same name in
        /// ReceiptPrintInputDto.
        /// </summary>
        public List<WzorzecWydruku> WybranyWzorzec { get; set; }
        public int IdUstawienia { get; set; }
        public string WindowsUserName { get; set; } = string.Empty;
        public string Currency { get; set; } = "PLN";
        public bool IsOrder { get; set; } = false;

    }
}
