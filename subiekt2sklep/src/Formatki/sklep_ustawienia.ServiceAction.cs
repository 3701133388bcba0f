/*
 * Declares, inside the settings form class, the enumeration of operations that can be performed on
 * the program's system service, with values numbered from one.
 */
using Newtonsoft.Json;
using subiekt2sklep.model;
using System.Data.Common;
using System.ServiceProcess;
using System.Timers;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Z.EntityFramework.Extensions;

namespace subiekt2sklep.Formatki
{
    /// <summary>
    /// Kontroler zakładki [Ustawienia źródeł] programu.
    /// </summary>
    public partial class sklep_ustawienia : Telerik.WinControls.UI.RadForm
    {
        //------------------------------------------------------------------------

        #region Sekcja usługi sys.

        /// <summary>
        /// Zdefiniowane operacje na usłudze programu.
        /// </summary>
        public enum ServiceAction
        {
            /// <summary>
            /// Numbering starts at one, so default(ServiceAction) is zero and matches no named
            /// member; the rest follow in order, Stop being 2 and CerExport 9.
            /// </summary>
            Start = 1,
            Stop,
            Restart,
            Check,
            Remove,
            Install,
            ReInstall,
            CerInstall,
            CerExport
        }

        #endregion Sekcja usługi sys.

        //------------------------------------------------------------------------
    }
}
