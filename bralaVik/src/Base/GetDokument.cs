namespace bralaVik.Base
{
    public static class GetDokument
    {
        /// <summary>
        /// Name under which the shop connection of the given web service type is opened (the
        /// type's own name; empty when none is given).
        /// </summary>
        public static string GetServiceName(string webserwis)
        {
            return webserwis ?? string.Empty;
        }
    }
}
