/*
 * Adds a TaxID string, empty by default, to the product ResponseDto.
 */
namespace emo.SharedCode.webAPI.Product
{
    public class TaxResponseDto : ResponseDto
    {
        public string TaxID
        {
            get;
            set;
        } = string.Empty;
    }
}
