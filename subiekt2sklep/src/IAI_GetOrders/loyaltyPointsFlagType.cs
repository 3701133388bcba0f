using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace subiekt2sklep.IAI_GetOrders
{
    [GeneratedCode("System.Xml", "4.8.4161.0")]
    [Serializable]
    [SoapType(Namespace = "getOrders")]
    public enum loyaltyPointsFlagType
    {
        all,
        given,
        taken,
        given_or_taken,
        given_and_taken,
        not_given_nor_taken
    }
}
