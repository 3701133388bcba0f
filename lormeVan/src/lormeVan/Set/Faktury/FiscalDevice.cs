/*
 * Holds a fiscal device's port, channel, IP and speed settings. getIP rebuilds a dotted IPv4
 * address from an integer that packs the four octets, highest first.
 */
using System;
using System.Reflection;

namespace lormeVan.Set.Faktury
{
    [Obfuscation]
    public class FiscalDevice
    {
        #region Properties
        [Obfuscation]
        public int COM { get; set; }

        [Obfuscation]
        public int Channel { get; set; }

        [Obfuscation]
        public String Adres_IP { get; set; }

        [Obfuscation]
        public int Speed { get; set; }

        [Obfuscation]
        public String DYN_IP_HOST { get; set; }
        #endregion

        #region Methods
        public static string getIP(int comValue)
        {
            int com = comValue;
            string ipAddress = string.Empty;

            // Docelowy adres IP  
            int adr1 = 0x01000000;
            int adr2 = 0x00010000;
            int adr3 = 0x00000100;

            int a1 = 0;
            int a2 = 0;
            int a3 = 0;
            int a4 = 0;

            bool isCOMNegative = (comValue < 0);

            a1 = com / adr1;
            int re1 = (com - (a1 * adr1));
            a2 = re1 / adr2;
            int re2 = (re1 - (a2 * adr2));
            a3 = re2 / adr3;
            a4 = (re2 - (a3 * adr3));

            if (isCOMNegative)
                ipAddress = string.Format("{0}.{1}.{2}.{3}", 255 + a1, 255 + a2, 255 + a3, 256 + a4);
            else
                ipAddress = string.Format("{0}.{1}.{2}.{3}", a1, a2, a3, a4);

            return ipAddress;
        }
        #endregion
    }
}
