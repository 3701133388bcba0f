using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;

namespace subiekt2sklep.IAI_GetOrders
{
    [GeneratedCode("System.Xml", "4.8.4161.0")]
    [Serializable]
    [SoapType(Namespace = "getOrders")]
    public enum apiFlagType
    {
        none,
        registered,
        realized,
        registered_pos,
        realized_pos,
        registration_fault
    }
}
