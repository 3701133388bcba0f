/*
 * A Result flag with a Message that starts empty rather than null.
 */
namespace emo.SharedCode.webAPI.Product
{
    public class State
    {
        public bool Result { get; set; }
        public string Message { get; set; } = string.Empty;
    }
}
