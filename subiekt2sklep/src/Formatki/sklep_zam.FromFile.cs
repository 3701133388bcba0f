/*
 * Scans an import folder for files, reads each file's rows through ReportHelper.ImportData and
 * returns a list of dok, logging any exception to the event log instead of throwing it.
 */
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using bralaVik.web;
using emoToolKit.objekty.Excel;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using SG9KiyIbtdgGDf12qr;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_zam : RadForm
    {
        public static List<dok> FromFile(EventLogHelper evLog)
        {
            // The list is created before the try, so the catch path still returns a non-null list.
            List<dok> list = new List<dok>();
            try
            {
                string folderImportu = z2jc63fLkugS1X8Q9N.tE1kD1vbB(150038);
                // A missing folder is not treated as an error: the method returns the empty list
                // without logging.
                if (!Directory.Exists(folderImportu))
                {
                    return list;
                }
                string[] files = Directory.GetFiles(folderImportu, z2jc63fLkugS1X8Q9N.tE1kD1vbB(150140));
                for (int i = 0; i < files.Length; i++)
                {
                    List<emoToolKit.objekty.Excel.ReportHelper.Import> wiersze = ReportHelper.ImportData(files[i]);
                    // A file that yields null or no rows is skipped, and the loop moves on to the
                    // next file.
                    if (wiersze == null || wiersze.Count <= 0)
                    {
                        continue;
                    }
                    List<dok> collection = new List<dok>();
                    list.AddRange(collection);
                }
            }
            catch (Exception ex)
            {
                // With a null logger the exception is swallowed without a trace, and the method
                // still returns whatever the list held when the failure occurred.
                evLog?.WriteEntry(string.Format(z2jc63fLkugS1X8Q9N.tE1kD1vbB(150156), ex.Message, Environment.NewLine), EventType.Error);
            }
            return list;
        }
    }
}
