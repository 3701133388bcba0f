/*
 * Request body for a B2B document. It holds header fields such as numbers, tax id, distributor,
 * warehouse, price list, currency and payment id, plus a nested Dane settings object and a list of
 * DropShippingOrder lines. Strings default empty and dane and lines start non-null. isNetto starts
 * true, skutekMagazynowy 1 and waluta "PLN".
 */
using System.Collections.Generic;

namespace emo.SharedCode.webAPI.B2B
{
    public class DataDto
    {
        public string numerOryginalny
        {
            get;
            set;
        } = string.Empty;


        public Dane dane
        {
            get;
            set;
        } = new Dane();


        public string SessionId
        {
            get;
            set;
        } = string.Empty;


        public List<DropShippingOrder> lines
        {
            get;
            set;
        } = new List<DropShippingOrder>();


        /// <summary>
        /// Defaults to 0, while dane.TypeDoc defaults to 1; nothing here ties the two together.
        /// </summary>
        public int type
        {
            get;
            set;
        }


        /// <summary>
        /// A long here, while Dane.ShopId is an int.
        /// </summary>
        public long shopId
        {
            get;
            set;
        }


        public string numer
        {
            get;
            set;
        } = string.Empty;


        public string numerWewnetrzny
        {
            get;
            set;
        } = string.Empty;


        public string taxID
        {
            get;
            set;
        } = string.Empty;


        public int distributorID
        {
            get;
            set;
        }


        public int magazyn
        {
            get;
            set;
        }


        public bool isNetto
        {
            get;
            set;
        } = true;


        /// <summary>
        /// Same default of 1 as DropShippingOrder.SkutekMagazynowy, so lines and header agree
        /// unless one is changed.
        /// </summary>
        public int skutekMagazynowy
        {
            get;
            set;
        } = 1;


        public int cennikId
        {
            get;
            set;
        }


        public string waluta
        {
            get;
            set;
        } = "PLN";


        public int paymentId
        {
            get;
            set;
        }
    }
}
