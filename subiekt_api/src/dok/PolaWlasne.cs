/*
 * Holds a name, a value and a field string; Field starts empty, never null.
 */
using System.Data.SqlClient;

namespace subiekt_api.dok
{
    public class PolaWlasne
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string Field { get; set; } = string.Empty;
    }
}
