/*
 * Nests an enum with three named members, explicitly numbered 1 to 3, inside an otherwise empty
 * class.
 */
using System.Reflection;

namespace lormeVan.Fiscalization.Tools
{
    [Obfuscation]
    public class Brand
    {
        [Obfuscation]
        public enum KasaFiskalna
        {
            /// <summary>
            /// Numbering starts at 1, so the default value 0 matches no named member.
            /// </summary>
            Posnet = 1,
            Elzab = 2,
            Novitius = 3
        }
    }
}
