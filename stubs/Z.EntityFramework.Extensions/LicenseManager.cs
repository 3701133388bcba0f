// Stand-in for Z.EntityFramework.Extensions (the paid bulk-operation library for EF6, not served):
// the licence registration the program makes at start. It keeps what it is given; no key is written here.
using System.Collections.Generic;

namespace Z.EntityFramework.Extensions
{
    public static class LicenseManager
    {
        private static readonly Dictionary<string, string> licenses = new Dictionary<string, string>();

        public static void AddLicense(string licenseName, string licenseKey)
        {
            licenses[licenseName ?? string.Empty] = licenseKey;
        }
    }
}
