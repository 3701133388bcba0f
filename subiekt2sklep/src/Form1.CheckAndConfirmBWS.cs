/*
 * Confirms a BWS version change for one sent-log entry and records the result. When the scheduler
 * input has BWS checking switched on, it loads the configuration for the user and settings id
 * through the given connection string. It passes the configuration's API value and the entry's log
 * id to ConfirmBWS, and on success appends a new log record to the caller's list. Nothing is added
 * when checking is off, no configuration is found, or confirmation fails.
 */
using allegro_api;
using AllegroDescriptionEditor;
using bralaVik;
using lormeVan;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Entity.Validation;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO.Compression;
using System.Net.Mail;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Export;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.UI.SpreadsheetUIFileExchange.Xlsx.XlsxFormat;
using Telerik.WinControls.UI.Tooltips;
using Telerik.WinControls.UI.Tooltips.CustomTooltipPopup;

using Control = System.Windows.Forms.Control;

using TimeSpan = System.TimeSpan;

using HtmlAgilityPack;
using Microsoft.VisualBasic;
using subiekt2sklep.Helpers;







namespace subiekt2sklep
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// lNew is only appended to here; this method saves nothing itself.
        /// </summary>
        public static void CheckAndConfirmBWS(InputScheduler input, model.wyslane check, List<model.wyslane> lNew)
        {
            if (!input.IsCheckFileBWS)
                return;
            var _chec = emoToolKit.formatki.firma_licencja.GetConfig(input.UserBSW, input.IdUstawienia, input.connStrEmo);
            // A missing configuration ends the method silently, with no log entry added.
            if (_chec == null)
                return;
            string msg2 = string.Empty;
            if (emoToolKit.objekty.licencje.ConfirmBWS(_chec.API, check.log_Id.ToString(), 4, ref msg2))
            {
                // The new record copies the document and shop from the checked entry and takes the
                // current local time. It is marked as not scheduled, with log type 37 and a
                // message naming the confirmed log id.
                lNew.Add(new model.wyslane()
                            {
                                log_Data = DateTime.Now,
                                log_Dokument = check.log_Dokument,
                                log_IsScheduled = false,
                                log_ExecutionDate = null,
                                log_Sklep = check.log_Sklep,
                                log_Typ = 37,
                                log_Msg = string.Format("Potwierdzono zmianę wersji dla zalogowanej BWS: {0}.", check.log_Id)
                            }
                );

            }


        }
    }
}
