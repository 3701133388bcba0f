/*
 * Declares a receipt device contract with a connection check and receipt submission, each
 * returning a Message, together with the connection kinds.
 */
using System.Collections.Generic;
using System.Reflection;

namespace lormeVan.Fiscalization.Interface
{
    [Obfuscation(ApplyToMembers = false ,Feature = "Apply to type Foo: renaming")]
    public interface IKasa
    {
        Message CheckConnection(Parametr param);
        Message AddReceipt(Parametr param,List<Line> lines);
        
    }

    [Obfuscation(ApplyToMembers = false ,Feature = "Apply to type Foo: renaming")]
    public enum Connection
    {
        /// <summary>
        /// Numbering starts at 1, so default(Connection), which is 0, names no member.
        /// </summary>
        RS232 = 1,
        USB=2,
        NETWORK = 3
    }
}
