/*
 * Request data: a list of SetsOrder entries, each identified by ID, ErpDocId, Numer and GUID, plus
 * IssueMethod, Settings, Magazyn and SessionId for the whole request.
 */
using System.Collections.Generic;

namespace emo.SharedCode.webAPI.Order
{
    public class AssembleSetsDataDto
    {
        /// <summary>
        /// Starts empty, so a body without Orders gives zero entries, not null.
        /// </summary>
        public List<SetsOrder> Orders { get; set; } = new List<SetsOrder>();
        public string IssueMethod { get; set; } = string.Empty;
        public int Settings { get; set; }
        public int Magazyn { get; set; }
        public string SessionId { get; set; } = string.Empty;
    }

    public class SetsOrder
    {
        public long ID { get; set; }
        public long ErpDocId { get; set; }
        public string Numer { get; set; } = string.Empty;
        public string GUID { get; set; } = string.Empty;
    }
}
