using System.Xml.Serialization;

namespace subiekt2sklep.IAI_GetProductsDescriptions
{


    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="ApiProductsDescriptions")]
    public enum identsType {
        
        id,
        
        index,
        
        codeExtern,
        
        codeProducer,
    }
}
