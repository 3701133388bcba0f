using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using System.Threading.Tasks;
using System.ServiceModel;

namespace subiekt2sklep.IAI_GetProducers
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(Namespace = "getProducers", ConfigurationName = "IAI_GetProducers.getProducersPortType")]
    public interface getProducersPortType
    {

        // CODEGEN: Komunikat getProducersRequest zosta³ przemianowany na getProducers, poniewa¿ kontrakt jest zgodny z regu³¹ BasicProfile 1.1 korporacji WS-I.
        // Parametr wyst¹pienia â€žreplyâ€ zosta³ przemianowany na â€žproducersâ€.
        [OperationContract(Action="#getProducers", ReplyAction="*")]
        [XmlSerializerFormat(Style=OperationFormatStyle.Rpc, SupportFaults=true, Use=OperationFormatUse.Encoded)]
        [ServiceKnownType(typeof(producerType))]
        [ServiceKnownType(typeof(langDataType))]
        [return: MessageParameter(Name="producers")]
        responseType getProducers([MessageParameter(Name="getProducers")] requestType getProducers1);
        
        [OperationContract(Action="#getProducers", ReplyAction="*")]
        [return: MessageParameter(Name="producers")]
        Task<responseType> getProducersAsync(requestType getProducers);
    }
}
