using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace subiekt2sklep.Helpers
{
    /// <summary>
    /// Uruchamia instalatory i deinstalatory aplikacji towarzyszących (np. Hub2Sklep.Rabbit).
    /// </summary>
    public class InstallRabbit
    {
        public bool ErrorLogCmd { get; set; }

        public bralaVik.Helpers.EventLogHelper evLog { get; set; }

        /// <summary>
        /// Pierwszy plik w folderze path (z podfolderami) pasujący do wzorców sprawdzanych po
        /// kolei; pusty tekst, gdy żaden nie pasuje albo folderu nie ma.
        /// </summary>
        public string FindFirstFileByPatterns(string path, string[] patterns)
        {
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
                return string.Empty;
            foreach (string pattern in patterns)
            {
                string file = Directory.EnumerateFiles(path, pattern, SearchOption.AllDirectories).FirstOrDefault();
                if (file != null)
                    return file;
            }
            return string.Empty;
        }

        /// <summary>
        /// Uruchamia program i czeka na jego koniec; wyjątek, gdy nie skończy się w timeoutMs albo
        /// zwróci kod różny od 0. Pusty workingDirectory oznacza folder programu.
        /// </summary>
        public void RunProcessOrThrow(string fileName, string arguments, string workingDirectory, int timeoutMs, bool createNoWindow)
        {
            var psi = new ProcessStartInfo
            {
                FileName = fileName,
                Arguments = arguments ?? string.Empty,
                WorkingDirectory = string.IsNullOrEmpty(workingDirectory) ? Path.GetDirectoryName(fileName) : workingDirectory,
                UseShellExecute = false,
                CreateNoWindow = createNoWindow,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (var p = Process.Start(psi))
            {
                if (p == null)
                    throw new InvalidOperationException("Nie można uruchomić " + fileName);
                var stdout = p.StandardOutput.ReadToEndAsync();
                var stderr = p.StandardError.ReadToEndAsync();
                if (!p.WaitForExit(timeoutMs))
                {
                    try { p.Kill(); } catch { }
                    throw new TimeoutException("Przekroczono czas wykonania: " + fileName + " " + arguments);
                }
                p.WaitForExit();
                if (ErrorLogCmd && evLog != null)
                    evLog.WriteEntry(fileName + " " + arguments + Environment.NewLine + stdout.Result + stderr.Result, bralaVik.Helpers.New.EventType.Information);
                if (p.ExitCode != 0)
                    throw new InvalidOperationException(fileName + " exit " + p.ExitCode + ": " + Environment.NewLine + stdout.Result + Environment.NewLine + stderr.Result);
            }
        }
    }
}
