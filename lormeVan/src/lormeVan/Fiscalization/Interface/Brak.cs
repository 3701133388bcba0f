/*
 * An IKasa that never reaches a device: AddReceipt and CheckConnection both return a Message with
 * Error set and a fixed text, whatever the input.
 */
using System.Collections.Generic;
using lormeVan.Fiscalization.Interface;

namespace lormeVan.Fiscalization.Interface
{
    class Brak : IKasa
    {
        public Message AddReceipt(Parametr param, List<Line> lines)
        {
            return new Message() { Error = true, Msg = "Błędnie wybrana kasa." };
        }

        public Message CheckConnection(Parametr param)
        {
            return new Message() { Error = true, Msg = "Błędnie wybrana kasa."};
        }
    }
}
