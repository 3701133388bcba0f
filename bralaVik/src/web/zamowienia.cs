using System;
using System.Collections;
using System.Xml.Serialization;

namespace bralaVik.web
{
    /// <summary>
    /// A batch of shop documents (orders) downloaded in one go.
    /// </summary>
    [Serializable]
    public class zamowienia
    {
        [XmlArrayItem("dok", typeof(dok))]
        public ArrayList Dokumenty { get; set; } = new ArrayList();
    }
}
