/*
 * Re-checks orders that could not be fulfilled and keeps a per-machine register of process IDs in
 * the processes table, and also logs TCP port usage. ReprocessIncompleteOrders asks the Nexo
 * completion call about each pending order and queues the completed ones in
 * parametryLiniiPolecen.OneOrderIDs for later handling. AddPID, DeletePID and DeletePIDs each open
 * their own ralrotro context through GetConnStr. They compare rows against the current machine's
 * host name, and database errors are written to the event log instead of being rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Data.Entity;
using subiekt2sklep.model;

namespace subiekt2sklep
{
    public partial class Form1 : Form
    {
        #region methods
        /// <summary>
        /// Selects orders of the given shop setting that are not marketplace orders (lz_MarketPlace
        /// is 0 or null) and are flagged lz_CanBeFulfilled false, then asks whether each one can
        /// now be completed from warehouse magazyn.
        /// </summary>
        public void ReprocessIncompleteOrders(int UstawieniaId, string ConnStr, int magazyn)
        {
            try
            {
                using (var _ralrotro = new ralrotro(GetConnStr(parametryLiniiPolecen.XLModeDB, 10)))
                {

                    List<subiekt2sklep.model.zamowienia> zamowienieTH = _ralrotro.zamowienia.Where(x => x.lz_Sklep == UstawieniaId && (x.lz_MarketPlace == 0 || !x.lz_MarketPlace.HasValue) && x.lz_CanBeFulfilled == false).ToList();
                    // An empty selection returns early, and the message is logged only when
                    // ErrorLogCmd is on.
                    if (zamowienieTH.Count == 0)
                    {
                        if (uProdukty.ErrorLogCmd)
                        {
                            evLog().WriteEntry("brak Zmian, opuszczam temat", bralaVik.Helpers.New.EventType.Information);

                        }
                        return;
                    }
                    int ProgramTyp = GetProgram();
                    foreach (var item in zamowienieTH)
                    {
                        bool complete = false;
                        // Only program types 2 and 7 run the completion check; for any other type
                        // complete stays false, so every order is logged as not completed.
                        if (ProgramTyp == 2 || ProgramTyp == 7)
                        {
                            // A null lz_Zamowienie is passed as 0.
                            complete = lormeVan.Set.Zamowienia.Nexo.KompletacjaZamowienia(item.lz_Zamowienie.GetValueOrDefault(), magazyn, ConnStr, uProdukty.MontazKompletow).Complete;
                        }
                        if (complete)
                        {
                            if (uProdukty.ErrorLogCmd)
                            {
                                evLog().WriteEntry("Zakomp. zam: " + item.lz_Zamowienie + " " + item.lz_NumerERP, bralaVik.Helpers.New.EventType.Information);
                            }

                            // The cast throws when lz_IdSklepu is null, and the exception reaches
                            // the outer catch, so the remaining orders are not processed.
                            parametryLiniiPolecen.OneOrderIDs.Add((int)item.lz_IdSklepu);

                        }
                        else
                        {
                            if (uProdukty.ErrorLogCmd)
                            {
                                evLog().WriteEntry("Brak kompletacji zam: " + item.lz_Zamowienie + " " + item.lz_NumerERP, bralaVik.Helpers.New.EventType.Information);

                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception ends the whole run after logging, and IDs already added to
                // OneOrderIDs stay there.
                evLog().WriteEntry("bł. "+e.Message, bralaVik.Helpers.New.EventType.Error);
                return;
            }
        }
        /// <summary>
        /// Timer callback that logs TCP port usage each time it fires.
        /// </summary>
        private void ATimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            CheckTCPIP(evLog());
        }
        public static void CheckTCPIP(bralaVik.Helpers.EventLogHelper evLog)
        {
            IPGlobalProperties ipProperties = IPGlobalProperties.GetIPGlobalProperties();
            TcpConnectionInformation[] connections = ipProperties.GetActiveTcpConnections();
            HashSet<int> usedPorts = new HashSet<int>();


            foreach (TcpConnectionInformation connection in connections)
            {
                // Several connections can share a local port, so the set counts each port once,
                // while connections.Length counts every connection.
                usedPorts.Add(connection.LocalEndPoint.Port);
            }

            int freePortsCount = 0;


            // Scans the 16384 ports of the dynamic range 49152–65535. For example, if 300 distinct
            // local ports in that range have active connections, 16084 are reported free. Ports
            // that are only listening do not appear among active connections and so count as free.
            for (int port = 49152; port <= 65535; port++)
            {
                if (!usedPorts.Contains(port))
                {
                    freePortsCount++;
                }
            }
            evLog.WriteEntry($"ilość aktywnych portów:{connections.Length}|wolnych portów wg. windows: {freePortsCount}", bralaVik.Helpers.New.EventType.Information);
        }
        /// <summary>
        /// Removes the processes rows with this PID that were registered by the current machine, so
        /// a row with the same number from another host is left alone.
        /// </summary>
        public static void DeletePID(int input, bralaVik.Helpers.EventLogHelper evLog)
        {
            try
            {

                using (var _ralrotro = new ralrotro(GetConnStr(parametryLiniiPolecen.XLModeDB, 10)))
                {
                    // Zero removes the command timeout for this context.
                    _ralrotro.Database.CommandTimeout = 0;
                    List<subiekt2sklep.model.process> listPID = _ralrotro.Processes.Where(x => x.Id == input && x.HostName == Environment.MachineName).ToList();
                    if (listPID.Count > 0)
                    {
                        _ralrotro.BulkDelete(listPID);
                    }
                }
            }
            catch (Exception e)
            {
                // When evLog is null, the error is dropped without any record.
                if (evLog != null)
                {
                    evLog.WriteEntry(@"błąd wstawienia PID do tabeli processes" + e.Message, bralaVik.Helpers.New.EventType.Error);
                }


            }
        }
        public void DeletePIDs(List<subiekt2sklep.model.process> input)
        {
            List<subiekt2sklep.model.process> listPID = new List<subiekt2sklep.model.process>();
            try
            {
                using (var _ralrotro = new ralrotro(GetConnStr(parametryLiniiPolecen.XLModeDB, 10)))
                {
                    _ralrotro.Database.CommandTimeout = 0;
                    listPID = input.Where(x => x.HostName == Environment.MachineName).ToList();

                }
            }
            catch (Exception e)
            {
                listPID = new List<subiekt2sklep.model.process>();
                evLog().WriteEntry(@"błąd usuwania PIDów " + e.Message, bralaVik.Helpers.New.EventType.Error);
            }
           }
        public List<subiekt2sklep.model.process> AddPID(int ustawienieId, int PID, String commandLine)
        {
            List<subiekt2sklep.model.process> listPID = new List<subiekt2sklep.model.process>();
            try
            {
                using (var _ralrotro = new ralrotro(GetConnStr(parametryLiniiPolecen.XLModeDB, 10)))
                {
                    // The existence check ignores HostName, so a PID already registered by any
                    // host is not inserted again.
                    if (_ralrotro.Processes.Where(x => x.Id == PID).Count() == 0)
                    {
                        _ralrotro.SingleInsert<process>(new process() { CommandLine = commandLine, Id = PID, Created = DateTime.Now, Setting = ustawienieId, HostName = Environment.MachineName });

                    }

                    // Returns every process row for the setting, including rows from other hosts
                    // and the row just inserted.
                    listPID = _ralrotro.Processes.Where(x => x.Setting == ustawienieId).ToList();


                }
            }
            catch (Exception e)
            {
                // On failure the caller gets an empty list, which looks the same as a setting with
                // no registered processes.
                listPID = new List<subiekt2sklep.model.process>();
                evLog().WriteEntry(@"błąd dodawania PIDów " + e.Message, bralaVik.Helpers.New.EventType.Error);


            }
            return listPID;
        }
        #endregion methods
          
    }
}
