using System;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

namespace subiekt2sklep.IAI_GetOrders
{
    [SoapType(Namespace = "getOrders")]
    [Serializable]
    [GeneratedCode("System.Xml", "4.8.4161.0")]
    public enum wholesaleType
    {
        p,
        t,
        n,
        r
    }
}
