using System;
using System.Collections.Generic;

namespace subiekt2sklep.Helpers
{
    /// <summary>
    /// Ustawienia usługi Windows dla WindowsServiceInstaller.InstallOrUpdate (sc.exe create/config).
    /// </summary>
    public class ServiceConfig
    {
        public string ServiceName { get; set; }
        public string ExePath { get; set; }
        public string ExeArgs { get; set; }
        public string Description { get; set; }
        public StartMode StartMode { get; set; } = StartMode.Automatic;
        public bool DelayedAutoStart { get; set; }
        /// <summary>Konto usługi; null oznacza LocalSystem.</summary>
        public string Account { get; set; }
        public string Password { get; set; }
        public RecoveryOptions Recovery { get; set; }
    }

    /// <summary>
    /// Akcje po awarii usługi (sc.exe failure): okres zerowania licznika i kolejne akcje.
    /// </summary>
    public class RecoveryOptions
    {
        public TimeSpan ResetPeriod { get; set; }
        public List<RecoveryAction> Actions { get; set; } = new List<RecoveryAction>();
    }

    /// <summary>
    /// Jedna akcja po awarii: nazwa jak w sc.exe (restart, run, reboot) i opóźnienie.
    /// </summary>
    public class RecoveryAction
    {
        public string Action { get; set; } = "restart";
        public TimeSpan Delay { get; set; }
    }
}
