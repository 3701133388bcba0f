/*
 * Declares four synchronous operations, each taking one DataDto and returning one ResponseDto,
 * with no shared state or required call order.
 */
using emo.SharedCode.webAPI.B2B;

namespace emo.SharedCode.Interfaces
{
    public interface IB2BAdapter
    {
        ResponseDto AddInvoice(DataDto input);

        ResponseDto AddWZ(DataDto input);

        ResponseDto AddPurchaseInvoice(DataDto input);

        ResponseDto AddPrzyjecie(DataDto input);
    }
}
