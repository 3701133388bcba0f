using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using System.Threading.Tasks;
using System.ServiceModel;

namespace subiekt2sklep.IAI_GetOrders
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(Namespace = "getOrders", ConfigurationName = "IAI_GetOrders.getOrdersPortType")]
    public interface getOrdersPortType
    {

        // CODEGEN: Komunikat getOrdersRequest zosta³ przemianowany na getOrders, poniewa¿ kontrakt jest zgodny z regu³¹ BasicProfile 1.1 korporacji WS-I.
        // Parametr wyst¹pienia â€žreplyâ€ zosta³ przemianowany na â€žordersâ€.
        [OperationContract(Action = "#getOrders", ReplyAction = "*")]
        [XmlSerializerFormat(Style = OperationFormatStyle.Rpc, SupportFaults = true, Use = OperationFormatUse.Encoded)]
        [ServiceKnownType(typeof(orderType))]
        [ServiceKnownType(typeof(auctionAccountType))]
        [ServiceKnownType(typeof(clientrType))]
        [ServiceKnownType(typeof(stockType))]
        [ServiceKnownType(typeof(prepaidType))]
        [ServiceKnownType(typeof(orderErrorType))]
        [ServiceKnownType(typeof(productSearchType))]
        [ServiceKnownType(typeof(productType))]
        [ServiceKnownType(typeof(wrapperType))]
        [ServiceKnownType(typeof(orderByType))]
        [ServiceKnownType(typeof(auctionClientType))]
        [return: MessageParameter(Name = "orders")]
        responseType getOrders([MessageParameter(Name = "getOrders")] requestType getOrders1);

        [OperationContract(Action = "#getOrders", ReplyAction = "*")]
        [return: MessageParameter(Name = "orders")]
        Task<responseType> getOrdersAsync(requestType getOrders);
    }
}
