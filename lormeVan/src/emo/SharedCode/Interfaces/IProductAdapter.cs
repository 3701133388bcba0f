/*
 * Declares the product operations of an adapter, each taking one request DTO and returning one
 * response DTO, with no properties and so no state in the contract itself. Five methods
 * (AddProduct, Search, SearchEAN, DeletePhotos and SetDimensions) return the same ResponseDto
 * type.
 */
using emo.SharedCode.webAPI.Product;

namespace emo.SharedCode.Interfaces
{
    public interface IProductAdapter
    {
        ResponsePhotoDto AddPhoto(DataPhotoDto input);

        ResponsePWDto AddPW(DataPWDto input);

        ResponseDto AddProduct(DataDto input);

        ServiceResponseDto GetService(ServiceDataDto input);
        TaxResponseDto GetTax(TaxDataDto input); 
        BulkProducsResponseDto GetPurchisePrices(BulkProducsDto input);
        ChangeProducsResponseDto ChangePrices(BulkProducsDto input);

        ResponseSetInternetDto SetInternet(SetInternetDto input);

        ResponseDto Search(SearchDto input);

        ResponseDto SearchEAN(SearchDto input);

        ResponseCheckFieldDto CheckField(CheckFieldDto input);

        ResponseDto DeletePhotos(DeletePhotoDto input);

        ResponsePriceListDto GetPriceList(MinimumDto input);

        ResponseParameterDto GetParameters(ParameterDto input);

        ResponseUpdateDto UpdateProduct(UpdateDto input);

        ResponsePriceUpdateDto UpdatePriceProduct(UpdatePriceDto input);

        ResponseDto SetDimensions(SetDimensionsDto input);

        /// <summary>
        /// progress and ct are typed as object, so any argument compiles at the call site and the
        /// implementation decides by casting what it accepts.
        /// </summary>
        ResponseJobDto HideNotUpdated(JobDto input, object progress, object ct);

        ResponseJobDto ResetVirtualStock(JobDto input, object progress, object ct);
    }
}
