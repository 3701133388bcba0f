using System.Collections.Generic;

namespace lormeVan.Set.Faktury
{
    internal partial class WFMAG : IFaktura
    {
        /// <summary>
        /// WF-MAG has no batch tool: the file is not read and the result is an empty list.
        /// </summary>
        public List<Message> ProcessAll(string guid, string pathToFile, string typeDoc)
        {
            return new List<Message>();
        }
    }
}
