/*
 * A FieldName and FieldValue pair, both null until set.
 */
namespace emo.SharedCode.webAPI.Product
{
    public class PoleDodatkowe
    {
        public string FieldName { get; set; }
        public string FieldValue { get; set; }
    }
}
