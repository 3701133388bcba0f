/*
 * Lists recent waybills of one setting and asks each carrier for their current state, either from
 * the form or, through the static CheckWaybills, without it. The form loads waybills dated within
 * the last numDni days. Its Sprawdz button runs CheckWaybills over the same window with force on,
 * shows the returned summary and reloads. CheckWaybills reads all candidate rows first, then for
 * each picks a carrier from its Shipment id and obtains an AuthParcel through Delivery.SetObject
 * with that carrier's key prefix. It then calls CheckPackage and, when the reported status
 * differs, updates the waybill and appends a waybill_states row. A failure on one waybill is
 * counted and logged, and the loop carries on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using valroDex.Connection.Configuration;

namespace emoToolKit.Parcel.Formatki
{
    /// <summary>
    /// Listy przewozowe ustawienia (tabela waybills): przegląd i sprawdzanie stanu przesyłek u przewoźnika.
    /// CheckWaybills robi to samo bez okna (polecenie z wiersza poleceń).
    /// </summary>
    public class WayBill_cs : Form
    {
        /// <summary>
        /// Carries everything CheckWaybills needs so it can run without the form. The Sprawdz
        /// button fills only the connection, setting, log, API and configuration fields, leaving
        /// EnableDebug false.
        /// </summary>
        public class InputCheckWaybill
        {
            public string UrlAPI { get; set; }
            public bool OnlyOneConnection { get; set; }
            public IDbConnectionConfigurationParameters AppConfig { get; set; }
            public string ConnStrEmo { get; set; }
            public string EmoProgramName { get; set; }
            public int IdProgramu { get; set; }
            public int IdUstawienia { get; set; }
            public bralaVik.Helpers.EventLogHelper evLog { get; set; }
            public int UserID { get; set; }
            public bool ErrorLogCmd { get; set; }
            public bool EnableDebug { get; set; }
        }

        /// <summary>Ścieżka ustawień szablonów spedytora.</summary>
        public const string Szablony = @":Valdalia\Module\Spedytorzy\Szablony";

        private readonly string ConnStrEmo;
        private readonly string ConnStrErp;
        private readonly string ErpDatabase;
        private readonly IDbConnectionConfigurationParameters ConfigParams;
        private readonly string UrlAPI;
        private readonly bool OnlyOneConnection;
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells };
        /// <summary>
        /// Days back for both the grid and the state check. The 1–365 range keeps the lookback at
        /// least one day.
        /// </summary>
        private readonly NumericUpDown numDni = new NumericUpDown { Minimum = 1, Maximum = 365, Value = 7, Width = 60 };

        public string EmoAppVersion { get; set; }
        public string EmoProgramName { get; set; }
        public bool ErrorLogCmd { get; set; }
        public int IdProgramu { get; set; }
        public int UserID { get; set; }
        public bralaVik.Rejestry.Helpers.Delivery uDeliveryMain { get; set; }
        public System.Collections.Generic.List<int> Settings { get; set; }
        public string PolePaczki { get; set; }
        public string PoleSpedytor { get; set; }
        public string QueryFlag { get; set; }
        public string QueryPakowanieItem { get; set; }
        public string QueryPakowanieItemJoin { get; set; }
        public string QueryPakowanieItemField { get; set; }
        public string QueryPakowanieLocation { get; set; }
        public string QueryPakowanieLocationJoin { get; set; }
        public Guid EmoUserID { get; set; }
        public string ComputerId { get; set; }
        public int IdUstawienia { get; set; }
        public bralaVik.Helpers.EventLogHelper evLog { get; set; }

        public WayBill_cs(string connStrEmo, string connStrErp, string erpDatabase, IDbConnectionConfigurationParameters configParams, string urlAPI, bool onlyOneConnection)
        {
            ConnStrEmo = connStrEmo;
            ConnStrErp = connStrErp;
            ErpDatabase = erpDatabase;
            ConfigParams = configParams;
            UrlAPI = urlAPI;
            OnlyOneConnection = onlyOneConnection;
            Text = "Listy przewozowe";
            Width = 1000;
            Height = 600;
            var panel = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36 };
            var odswiez = new Button { Text = "Odśwież", AutoSize = true };
            var sprawdz = new Button { Text = "Sprawdź stany", AutoSize = true };
            odswiez.Click += (s, e) => Zaladuj();
            sprawdz.Click += (s, e) =>
            {
                // force true rechecks waybills that already have a state, not only those without
                // one.
                var wynik = CheckWaybills((int)numDni.Value, true, new InputCheckWaybill { ConnStrEmo = ConnStrEmo, IdUstawienia = IdUstawienia, evLog = evLog, UrlAPI = UrlAPI, OnlyOneConnection = OnlyOneConnection, AppConfig = ConfigParams });
                MessageBox.Show(this, wynik, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Zaladuj();
            };
            panel.Controls.AddRange(new Control[] { new Label { Text = "Dni wstecz:", AutoSize = true, Margin = new Padding(3, 8, 3, 3) }, numDni, odswiez, sprawdz });
            Controls.Add(grid);
            Controls.Add(panel);
            // Loading on Load means IdUstawienia and evLog must be set before the form is shown.
            Load += (s, e) => Zaladuj();
        }

        private void Zaladuj()
        {
            try
            {
                var table = new DataTable();
                using (var con = new SqlConnection(ConnStrEmo))
                using (var adapter = new SqlDataAdapter("SELECT Id, Number, TrackingNumber, DocumentNumber, Customer, Date, State, UpdateDate FROM waybills WHERE (Setting = @sklep OR @sklep = 0) AND Date >= @od ORDER BY Date DESC", con))
                {
                    adapter.SelectCommand.Parameters.AddWithValue("@sklep", IdUstawienia);
                    // DateTime.Today has no time part, so with 7 days the grid starts at midnight
                    // seven days before today.
                    adapter.SelectCommand.Parameters.AddWithValue("@od", DateTime.Today.AddDays(-(int)numDni.Value));
                    adapter.Fill(table);
                }
                grid.DataSource = table;
            }
            catch (Exception ex)
            {
                evLog?.WriteEntry("Błąd przy ładowaniu listów przewozowych: " + ex.Message, bralaVik.Helpers.New.EventType.Error);
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Snapshot of one waybills row; nulls from the query arrive as 0 or empty strings.
        /// </summary>
        private class Waybill
        {
            public long Id;
            public string Number;
            public string CurrierOrder;
            public string TrackingNumber;
            public int Shipment;
            public int Template;
            public int Label;
            public string State;
        }

        /// <summary>
        /// Sprawdza u przewoźników stan listów z ostatnich days dni; force: także listów, które mają już stan.
        /// Zmieniony stan zapisuje w waybills i historii waybill_states. Zwraca podsumowanie.
        /// </summary>
        public static string CheckWaybills(int days, bool force, InputCheckWaybill input)
        {
            // sprawdzone counts every loaded waybill, zmienione only those whose state was
            // written, and bledy both carrier refusals and exceptions.
            int sprawdzone = 0, zmienione = 0, bledy = 0;
            var waybills = new List<Waybill>();
            using (var con = new SqlConnection(input.ConnStrEmo))
            {
                con.Open();
                // Without force, only rows whose State is NULL or empty qualify. ISNULL on
                // Shipment, Template and Label keeps GetInt32 from meeting NULL.
                using (var cmd = new SqlCommand("SELECT Id, Number, CurrierOrder, TrackingNumber, ISNULL(Shipment, 0), ISNULL(Template, 0), ISNULL(Label, 0), State FROM waybills WHERE (Setting = @sklep OR @sklep = 0) AND Date >= @od AND (@force = 1 OR ISNULL(State, '') = '')", con))
                {
                    cmd.Parameters.AddWithValue("@sklep", input.IdUstawienia);
                    // Days below 1 are raised to 1, so a days value of 0 still looks back one day.
                    cmd.Parameters.AddWithValue("@od", DateTime.Today.AddDays(-Math.Max(1, days)));
                    cmd.Parameters.AddWithValue("@force", force);
                    // All rows are read and the reader is closed before any UPDATE, because the
                    // same connection runs the per-waybill commands afterwards.
                    using (var r = cmd.ExecuteReader())
                        while (r.Read())
                            waybills.Add(new Waybill
                            {
                                Id = r.GetInt64(0),
                                Number = r.IsDBNull(1) ? string.Empty : r.GetString(1),
                                CurrierOrder = r.IsDBNull(2) ? string.Empty : r.GetString(2),
                                TrackingNumber = r.IsDBNull(3) ? string.Empty : r.GetString(3),
                                Shipment = r.GetInt32(4),
                                Template = r.GetInt32(5),
                                Label = r.GetInt32(6),
                                State = r.IsDBNull(7) ? string.Empty : r.GetString(7)
                            });
                }

                foreach (var waybill in waybills)
                {
                    sprawdzone++;
                    try
                    {
                        // Shipment is matched against the DeliveryTypes ids. For example, 21 gives
                        // Inpost standard and 22 the Inpost locker; both have carrier Inpost and
                        // prefix "Inpost_". An unknown id falls back to unk, whose prefix is
                        // empty.
                        var service = Shipping.DeliveryTypes.FirstOrDefault(a => a.Id == waybill.Shipment);
                        var currier = service != null ? service.Currier : Shipping.Curriers.unk;
                        var prefix = Shipping.ChooseCurrier(Shipping.GetCurrierName(currier));
                        var auth = new bralaVik.Rejestry.Helpers.Delivery(input.ConnStrEmo, Szablony, input.IdUstawienia, waybill.Template).SetObject<AuthParcel>(prefix.Prefix);
                        // The handler comes from Fabryka by Shipment id. OrderId takes
                        // CurrierOrder and ShipmentId takes the waybill Number.
                        var result = Fabryka.WybierzSpedytora(waybill.Shipment, input.ConnStrEmo).CheckPackage(new InputLabel
                        {
                            Authorization = auth,
                            LabelType = waybill.Label,
                            OrderId = waybill.CurrierOrder,
                            ShipmentId = waybill.Number,
                            TrackingNumber = waybill.TrackingNumber
                        }, new ConfigParcel { ConnStrEmo = input.ConnStrEmo, IsDebug = input.EnableDebug });

                        // A refused check only counts as an error and is logged as a warning; the
                        // stored state stays as it was.
                        if (!result.Result)
                        {
                            bledy++;
                            input.evLog?.WriteEntry(string.Format("Sprawdzenie listu {0}: {1}", waybill.Number, result.Message), bralaVik.Helpers.New.EventType.Warning);
                            continue;
                        }
                        // An unchanged status writes nothing, so the history gains rows only on
                        // changes. A null Status differs from the empty string stored for NULL, so
                        // it is written as an empty string.
                        if (result.Status == waybill.State)
                            continue;

                        // One batch updates the waybill and appends the history row with the same
                        // @id and @state. An empty tracking number from the carrier keeps the
                        // stored one.
                        using (var cmd = new SqlCommand("UPDATE waybills SET State = @state, UpdateDate = GETDATE(), TrackingNumber = CASE WHEN @tracking = '' THEN TrackingNumber ELSE @tracking END WHERE Id = @id; INSERT INTO waybill_states (way_state_Waybill, way_state_Date, way_state_Code, way_state_Desc) VALUES (@id, GETDATE(), @state, @desc)", con))
                        {
                            cmd.Parameters.AddWithValue("@state", (object)result.Status ?? string.Empty);
                            cmd.Parameters.AddWithValue("@tracking", result.TrackingNumber ?? string.Empty);
                            cmd.Parameters.AddWithValue("@desc", (object)result.Message ?? string.Empty);
                            cmd.Parameters.AddWithValue("@id", waybill.Id);
                            cmd.ExecuteNonQuery();
                        }
                        zmienione++;
                    }
                    catch (Exception ex)
                    {
                        // An exception for one waybill is counted and logged as an error, then the
                        // loop goes on. Errors opening the connection or reading the list are not
                        // caught here and reach the caller.
                        bledy++;
                        input.evLog?.WriteEntry(string.Format("Sprawdzenie listu {0}: {1}", waybill.Number, ex.Message), bralaVik.Helpers.New.EventType.Error);
                    }
                }
            }
            // For example, 10 loaded waybills with 3 updated and 2 failed give "Sprawdzono listów:
            // 10, zmieniony stan: 3, błędy: 2."
            return string.Format("Sprawdzono listów: {0}, zmieniony stan: {1}, błędy: {2}.", sprawdzone, zmienione, bledy);
        }
    }
}
