using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Security.Permissions;
using System.Threading.Tasks;
using System.ServiceModel;

namespace subiekt2sklep.IAI_GetProductsDescriptions
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(Namespace = "ApiProductsDescriptions", ConfigurationName = "IAI_GetProductsDescriptions.ApiProductsDescriptionsPortType")]
    public interface ApiProductsDescriptionsPortType
    {

        // CODEGEN: Komunikat getRequest zosta³ przemianowany na get, poniewa¿ kontrakt jest zgodny z regu³¹ BasicProfile 1.1 korporacji WS-I.
        // Parametr wyst¹pienia â€žreplyâ€ zosta³ przemianowany na â€žgetResponseâ€.
        [OperationContract(Action="#get", ReplyAction="*")]
        [XmlSerializerFormat(Style=OperationFormatStyle.Rpc, SupportFaults=true, Use=OperationFormatUse.Encoded)]
        [ServiceKnownType(typeof(productType))]
        [ServiceKnownType(typeof(langDataType))]
        [return: MessageParameter(Name="getResponse")]
        getResponseType @get(getRequestType getRequest);
        
        [OperationContract(Action="#get", ReplyAction="*")]
        [return: MessageParameter(Name="getResponse")]
        Task<getResponseType> getAsync(getRequestType getRequest);
    }
}
