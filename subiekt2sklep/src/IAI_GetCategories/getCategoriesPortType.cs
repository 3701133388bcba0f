using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using System.Threading.Tasks;
using System.Xml.Serialization;
using System.ServiceModel;

namespace subiekt2sklep.IAI_GetCategories
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(Namespace = "getCategories", ConfigurationName = "IAI_GetCategories.getCategoriesPortType")]
    public interface getCategoriesPortType
    {
        
        // CODEGEN: Komunikat getCategoriesRequest zosta³ przemianowany na getCategories, poniewa¿ kontrakt jest zgodny z regu³¹ BasicProfile 1.1 korporacji WS-I.
        // Parametr wyst¹pienia â€žreplyâ€ zosta³ przemianowany na â€žcategoriesâ€.
        [OperationContract(Action="#getCategories", ReplyAction="*")]
        [XmlSerializerFormat(Style=OperationFormatStyle.Rpc, SupportFaults=true, Use=OperationFormatUse.Encoded)]
        [ServiceKnownType(typeof(categoryType))]
        [ServiceKnownType(typeof(langType))]
        [return: MessageParameter(Name="categories")]
        responseType getCategories([MessageParameter(Name="getCategories")] requestType getCategories1);
        
        [OperationContract(Action="#getCategories", ReplyAction="*")]
        [return: MessageParameter(Name="categories")]
        Task<responseType> getCategoriesAsync(requestType getCategories);
    }
}
