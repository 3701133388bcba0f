/*
 * Customer lookup result: the symbol, NIP and id of a match, or IsError with Msg; strings start
 * empty.
 */
namespace emo.SharedCode.webAPI.Customer
{
	public class FoundDto
	{
        public string Symbol { get; set; } = string.Empty;
        public string NIP { get; set; } = string.Empty;
        public int Id { get; set; }
        public bool IsError { get; set; }
        public string Msg { get; set; } = string.Empty;
    }
}
