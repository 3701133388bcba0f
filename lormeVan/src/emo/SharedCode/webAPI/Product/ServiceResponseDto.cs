/*
 * Adds an IsService flag, false by default, to the product ResponseDto.
 */
namespace emo.SharedCode.webAPI.Product
{
    public class ServiceResponseDto : ResponseDto
    {
        public bool IsService
        {
            get;
            set;
        }
    }
}
