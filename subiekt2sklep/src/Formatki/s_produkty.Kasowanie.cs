/*
 * Deletes rows for the shop chosen by IdUstawienia: extra duplicates in produkty_sklep, or every
 * row of atrybuty_produkty. Each method opens its own context on ConnStrEmo, and errors are logged
 * to evLog when it is set, never rethrown.
 */
using AllegroDescriptionEditor;
using valroDex;
using bralaVik;
using bralaVik.Helpers;
using lormeVan;
using subiekt2sklep.model;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Z.EntityFramework.Extensions;
using System;
using System.Web;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO.Compression;
using bralaVik.Helpers.New;

namespace subiekt2sklep.Formatki
{
	public partial class s_produkty : RadForm
	{
		#region udp sklepowe
		public void KasujDuplikatySklep()
		{
			try
			{
				using (ralrotro db = new ralrotro(ConnStrEmo))
				{
					// Zero lifts the command time limit, since the grouping query spans the whole
					// shop.
					db.Database.CommandTimeout = 0;
					// In each product/virtual/attribute group with several rows, the highest
					// psk_Id stays; e.g. ids 5, 9, 12 keep 12 and delete 9 and 5.
					var skpr = db.produkty_sklep.Where(x => x.psk_Sklep == IdUstawienia).
						GroupBy(x => new { x.psk_Produkt, x.psk_Wirtualny, x.psk_Atrybut }).
						Where(x => x.Count() > 1).
						Select(x => x.Select(y => y.psk_Id).OrderByDescending(i => i).Skip(1)).ToList();

					foreach (IEnumerable<long> ids in skpr)
					{
						db.BulkDelete(db.produkty_sklep.Where(x => ids.Contains(x.psk_Id)));
					}
				}
			}
			catch (Exception w)
			{
				if (evLog != null)
					evLog.WriteEntry("Błąd w kasowaniu duplikatów w tabeli produkty_sklep: " + w.Message, EventLogEntryType.Error);
			}
		}
		#endregion


		#region Modul Zbiorczy

		public void SkasujAtrybuty()
		{
			try
			{
				using (ralrotro db = new ralrotro(ConnStrEmo))
				{
					var prods = db.atrybuty_produkty.Where(a => a.atrw_Sklep == IdUstawienia);
					db.BulkDelete(prods);
				}
			}
			catch (Exception w)
			{
				if (evLog != null)
					evLog.WriteEntry("Błąd w kasowaniu atrybutów: " + w.Message, EventLogEntryType.Error);
			}

		}
		#endregion
	}
}
