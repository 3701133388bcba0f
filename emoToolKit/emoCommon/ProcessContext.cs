using System;

namespace emoCommon
{
    /// <summary>Dane uruchomionego procesu programu.</summary>
    public static class ProcessContext
    {
        /// <summary>Nazwa komputera, na którym działa program (adres w zgłoszeniach diagnostycznych).</summary>
        public static string ServerAddress
        {
            get { return Environment.MachineName; }
        }
    }
}
