using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using System.Threading.Tasks;
using System.ServiceModel;

namespace subiekt2sklep.IAI_GetProducts
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(Namespace = "getProducts", ConfigurationName = "IAI_GetProducts.getProductsPortType")]
    public interface getProductsPortType
    {

        // CODEGEN: Komunikat getProductsRequest zosta³ przemianowany na getProducts, poniewa¿ kontrakt jest zgodny z regu³¹ BasicProfile 1.1 korporacji WS-I.
        // Parametr wyst¹pienia â€žreplyâ€ zosta³ przemianowany na â€žcategoriesâ€.
        [OperationContract(Action="#getProducts", ReplyAction="*")]
        [XmlSerializerFormat(Style=OperationFormatStyle.Rpc, SupportFaults=true, Use=OperationFormatUse.Encoded)]
        [ServiceKnownType(typeof(productType))]
        [ServiceKnownType(typeof(sizeType))]
        [ServiceKnownType(typeof(stockType))]
        [ServiceKnownType(typeof(item_textidType))]
        [ServiceKnownType(typeof(dispositionsAuctionsType))]
        [ServiceKnownType(typeof(dispositionsSalesType))]
        [ServiceKnownType(typeof(deliveryType))]
        [ServiceKnownType(typeof(sizesType))]
        [ServiceKnownType(typeof(shopSizeAttributesType))]
        [ServiceKnownType(typeof(sizeLocationType))]
        [ServiceKnownType(typeof(shop_attributesType))]
        [ServiceKnownType(typeof(size_attributesType))]
        [ServiceKnownType(typeof(stockLocationsType))]
        [ServiceKnownType(typeof(categoryType))]
        [ServiceKnownType(typeof(producerType))]
        [ServiceKnownType(typeof(traitType))]
        [ServiceKnownType(typeof(valueType))]
        [ServiceKnownType(typeof(langDataType))]
        [ServiceKnownType(typeof(parameterType))]
        [ServiceKnownType(typeof(parameter_lang_dataType))]
        [ServiceKnownType(typeof(parameter_shops_dataType))]
        [ServiceKnownType(typeof(shopType))]
        [ServiceKnownType(typeof(bundleType))]
        [ServiceKnownType(typeof(priceComparerType))]
        [ServiceKnownType(typeof(productqType))]
        [ServiceKnownType(typeof(menuItemType))]
        [ServiceKnownType(typeof(menuItemLangType))]
        [ServiceKnownType(typeof(pricecomparerTypes))]
        [ServiceKnownType(typeof(parameterRequestType))]
        [ServiceKnownType(typeof(traitRequestType))]
        [ServiceKnownType(typeof(pictureType))]
        [ServiceKnownType(typeof(seriesLangDataTypeArray))]
        [ServiceKnownType(typeof(indexType))]
        [ServiceKnownType(typeof(observedType))]
        [ServiceKnownType(typeof(auctionTypes))]
        [ServiceKnownType(typeof(auctionPriceType))]
        [ServiceKnownType(typeof(auctionSize))]
        [ServiceKnownType(typeof(auctionPricesConfigAutomatonDetails))]
        [ServiceKnownType(typeof(pointsType))]
        [ServiceKnownType(typeof(pricesConfigAutomatonDetailsType))]
        [ServiceKnownType(typeof(shopAuctionsPricesType))]
        [ServiceKnownType(typeof(shopPriceComparerType))]
        [ServiceKnownType(typeof(currencyShopType))]
        [ServiceKnownType(typeof(available_sizesType))]
        [ServiceKnownType(typeof(all_sizesType))]
        [ServiceKnownType(typeof(orderByType))]
        [ServiceKnownType(typeof(hotspotsZonesType))]
        [ServiceKnownType(typeof(version_langDataType))]
        [return: MessageParameter(Name="categories")]
        responseType getProducts([MessageParameter(Name="getProducts")] requestType getProducts1);
        
        [OperationContract(Action="#getProducts", ReplyAction="*")]
        [return: MessageParameter(Name="categories")]
        Task<responseType> getProductsAsync(requestType getProducts);
    }
}
