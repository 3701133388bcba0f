using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace subiekt2sklep.IAI_GetOrders
{
    [GeneratedCode("System.Xml", "4.8.4161.0")]
    [Serializable]
    [SoapType(Namespace = "getOrders")]
    public enum dateTypeType
    {
        add,
        modified,
        dispatch,
        payment,
        last_payments_operation,
        declared_payments
    }
}
