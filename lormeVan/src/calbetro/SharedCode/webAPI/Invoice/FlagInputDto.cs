/*
 * Request to set a flag on a document, naming the document by type and id and the flag by id,
 * group, name and description, with a session id.
 */
namespace emo.SharedCode.webAPI.Invoice
{
    public class FlagInputDto
    {

        public int TypeDocument { get; set; }
        public int DocumentId { get; set; }
        public int FlagID { get; set; }
        public int FlagGroup { get; set; }
        public string FlagName { get; set; } = string.Empty;
        public string FlagDescription { get; set; } = string.Empty;
        public string SessionId { get; set; } = string.Empty;

    }
}
