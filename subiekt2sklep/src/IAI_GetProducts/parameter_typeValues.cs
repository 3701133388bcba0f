using System;
using System.Xml.Serialization;
using System.CodeDom.Compiler;

namespace subiekt2sklep.IAI_GetProducts
{


    [GeneratedCode("System.Xml", "4.8.4161.0")]
    [Serializable]
    [SoapType(Namespace = "getProducts")]
    public enum parameter_typeValues
    {

        section,

        parameter,
    }
}
