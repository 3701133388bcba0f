/*
 * Plain data carriers for label printing: InputLabel holds the print request and Message holds its
 * outcome. Message starts with OutPDFFile set to an empty string, and its other members default to
 * false or null.
 */
namespace lormeVan.Set.Label
{
    public class InputLabel
    {
        public int Item { get; set; }
        public string SKU { get; set; }
        public string Template { get; set; }
        public string Field { get; set; }
        public string PrinterName { get; set; }
    }

    public class Message
    {
        public bool Result { get; set; }
        public bool ResultPrinter { get; set; }
        public string Msg { get; set; }
        public string StackTrace { get; set; }
        public byte[] ContentFile { get; set; }
        public string OutPDFFile { get; set; } = string.Empty;
        public string OutDebugMsg { get; set; }
    }
}
