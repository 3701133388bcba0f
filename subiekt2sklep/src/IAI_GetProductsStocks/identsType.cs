using System.Xml.Serialization;

namespace subiekt2sklep.IAI_GetProductsStocks
{


    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="ApiProductsStocks")]
    public enum identsType {
        
        id,
        
        index,
        
        codeExtern,
        
        codeProducer,
    }
}
