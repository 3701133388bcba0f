/*
 * Sealed holder for one ticket string, empty by default.
 */
namespace emo.SharedCode.webAPI.Product
{
    public sealed class JobTicketDto
    {
        public string Ticket
        {
            get;
            set;
        } = string.Empty;
    }
}
