/*
 * Settings for a B2B transfer. Dane groups a price list, document type, shop id and flags with a
 * source side and a destination side. Each side has a tax id, a chosen payment id and a list of
 * ERPPayment entries. Every string and list in a new Dane is non-null, and TypeDoc starts at 1
 * rather than 0.
 */
using System.Collections.Generic;

namespace emo.SharedCode.webAPI.B2B
{
    public class Dane
    {
        public string PriceList
        {
            get;
            set;
        } = string.Empty;


        /// <summary>
        /// Defaults to 1, so an unset document type is never 0.
        /// </summary>
        public int TypeDoc
        {
            get;
            set;
        } = 1;


        public bool Debug { get; set; }


        public int ShopId { get; set; }


        public bool One2One { get; set; }


        public string DeploymentsPath
        {
            get;
            set;
        } = string.Empty;


        public string DestinationTaxID
        {
            get;
            set;
        } = string.Empty;


        /// <summary>
        /// A bare id; nothing here checks it against the entries in DestinationPayments.
        /// </summary>
        public int DestinationPaymentId
        {
            get;
            set;
        }


        public List<ERPPayment> DestinationPayments
        {
            get;
            set;
        } = new List<ERPPayment>();


        public string SourceTaxID
        {
            get;
            set;
        } = string.Empty;


        public int SourcePaymentId
        {
            get;
            set;
        }


        /// <summary>
        /// Starts as an empty list, so callers can add to it or enumerate it without a null check.
        /// </summary>
        public List<ERPPayment> SourcePayments
        {
            get;
            set;
        } = new
            List<ERPPayment>();


        public int SourceCompanyId
        {
            get;
            set;
        }
    }


    /// <summary>
    /// One payment method. fp_Aktywna and fp_TerminalPlatniczy both default to true, so a new entry
    /// is active unless cleared.
    /// </summary>
    public class ERPPayment
    {
        public int fp_Id
        {
            get;
            set;
        }


        public string fp_Nazwa
        {
            get;
            set;
        } = string.Empty;


        /// <summary>
        /// Nullable but initialized to 0, so it is null only when set to null explicitly.
        /// </summary>
        public int? fp_RachBankId
        {
            get;
            set;
        } = 0;


        public bool fp_Aktywna
        {
            get;
            set;
        } = true;


        public bool fp_TerminalPlatniczy
        {
            get;
            set;
        } = true;


        public int fp_Termind
        {
            get;
            set;
        }


        public int fp_Typ
        {
            get;
            set;
        }


        /// <summary>
        /// These three nullable members have no initializer and start null, unlike fp_RachBankId.
        /// </summary>
        public int? fp_CentId { get; set; }

        public int? fp_InstKredytId { get; set; }

        public bool? fp_Glowna { get; set; }
    }
}
