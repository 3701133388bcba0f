/*
 * Declares six synchronous operations that all take a DataDto and return a ResponseDto; the
 * interface fixes only these signatures.
 */
using emo.SharedCode.webAPI.Category;

namespace emo.SharedCode.Interfaces
{
    public interface ICategoryAdapter
    {
        ResponseDto RemoveAll(DataDto input);

        ResponseDto Check(DataDto input);

        ResponseDto AssignProductCategory(DataDto input);

        ResponseDto CheckAddOrUpdate(DataDto input);

        ResponseDto DeleteAttribute(DataDto input);

        ResponseDto DeleteProductCategory(DataDto input);
    }
}
