/*
 * Reads orders for one store setting, dated after a given moment, from the database behind the
 * given connection string and maps each into an ERPOrders item. On any exception the error is
 * written to the event log and an empty list is returned, so callers never get null.
 */
using emoToolKit.Eksport.Interface.Documents;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows.Forms;
using bralaVik.Helpers;

namespace subiekt2sklep.Formatki.Sklep
{
    /// <summary>
    /// Logika formatki odbierania zamówien
    /// </summary>
    public partial class sklep_receipt : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Pobranie zamówien ze sklepu na podstawie daty
        /// </summary>
        /// <returns></returns>
        public static List<ERPOrders> GetErpOrders(DateTime dateOrder, int IdUstawienia, EventLogHelper evLog, string ConnStrEmo)
        {
            List<ERPOrders> lista = new List<ERPOrders>();

            try
            {
                // ToList runs inside the using block, so the query executes before the context is
                // disposed.
                using (ralrotro ctx = new ralrotro(ConnStrEmo))
                {
                    // The comparison is strict, so an order stamped exactly at dateOrder is
                    // skipped.
                    lista = (from s in ctx.zamowienia
                             where s.lz_Data > dateOrder
                             && s.lz_Sklep == IdUstawienia
                             select new ERPOrders()
                             {
                                 // A missing store id becomes 0.
                                 Id = (int)(s.lz_IdSklepu ?? 0),
                                 Number = s.lz_NumerSklepu,
                                 NumerFaktury = s.lz_NumerFaktury,
                                 Czyfaktura = s.lz_CzyFaktura,
                             }).ToList();
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown.
                evLog.WriteEntry("Błąd podczas pobierania zamówien z tanela tmp - " + ex.Message, bralaVik.Helpers.New.EventType.Error);
            }

            return lista;
        }
    }
}
