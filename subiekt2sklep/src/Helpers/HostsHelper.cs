/*
 * Keeps one hosts-file line for hostName. It reads the hosts file under the system folder, drops
 * each line containing hostName anywhere (ignoring case), appends an ip, tab, hostName line and
 * writes the file back as UTF-8.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace subiekt2sklep.Helpers
{
    public static class HostsHelper
    {
        public static void EnsureHostsEntry(string hostName, string ip)
        {
            string systemDir = Environment.GetFolderPath(Environment.SpecialFolder.System);
            string hostsPath = Path.Combine(systemDir, @"drivers\etc\hosts");

            var lines = File.ReadAllLines(hostsPath, Encoding.UTF8).ToList();

            // Удаляем старые записи для этого адреса
            lines.RemoveAll(l => l.IndexOf(hostName, StringComparison.OrdinalIgnoreCase) >= 0);

            lines.Add(ip + "\t" + hostName);

            File.WriteAllLines(hostsPath, lines, Encoding.UTF8);
        }
    }

}
