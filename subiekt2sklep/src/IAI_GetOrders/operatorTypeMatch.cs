using System;
using System.Xml.Serialization;
using System.CodeDom.Compiler;

namespace subiekt2sklep.IAI_GetOrders
{
    [GeneratedCode("System.Xml", "4.8.4161.0")]
    [Serializable]
    [SoapType(Namespace = "getOrders")]
    public enum operatorTypeMatch
    {
        no_assignment,
        no_empty,
        empty
    }
}
