/*
 * Defines three string constants; "kat" matches the prefix Cecha uses.
 */
namespace subiekt_api.stale
{
    public class prefix
    {
        public const string kategorie = "kat";
        public const string produktyWirtulane = "prow";
        public const string parametry = "par";
    }
}
