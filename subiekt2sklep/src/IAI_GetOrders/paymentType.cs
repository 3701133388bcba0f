using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace subiekt2sklep.IAI_GetOrders
{


    [GeneratedCode("System.Xml", "4.8.4161.0")]
    [Serializable]
    [SoapType(Namespace = "getOrders")]
    public enum paymentType
    {
        payment,
        advance,
        repayment,
        fee
    }
}
