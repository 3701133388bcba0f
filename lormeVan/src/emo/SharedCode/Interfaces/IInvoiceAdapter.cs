/*
 * Declares five synchronous operations that all return ResponseDto, so adding, printing and
 * flagging report their results in the same form.
 */
using emo.SharedCode.webAPI.Invoice;

namespace emo.SharedCode.Interfaces
{
    public interface IInvoiceAdapter
    {
        ResponseDto AddInvoice(DataDto input);
        ResponseDto AddReceipt(DataDto input);
        ResponseDto PrintReceipt(ReceiptPrintInputDto input);
        ResponseDto PrintInvoice(IvoicePrintInputDto input);
        ResponseDto AddFlag(FlagInputDto input);
    }
}
