/*
 * Adds no members, so it carries exactly the product ResponseDto fields under its own type.
 */
namespace emo.SharedCode.webAPI.Product
{
    public class ResponseUpdateDto : ResponseDto
    {
    }
}
