/*
 * Runs order loading on a background worker and copies its results back into the form's fields. It
 * also offers two static helpers. One passes a receipt to the export toolkit's order component.
 * The other reads the delivery methods stored for a settings id. Both helpers turn any exception
 * into a neutral result: false or an empty list.
 */
using bralaVik;
using bralaVik.Rejestry.Helpers;
using emoToolKit.Eksport.Interface;
using emoToolKit.Eksport.Interface.Documents;
using subiekt2sklep.Formatki.Subiekt;
using subiekt2sklep.model;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.SqlServer;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.Export;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.Sklep
{
	public partial class sklep_receipt : RadForm
	{
		private void bWload_DoWork(object sender, DoWorkEventArgs e)
		{
			this.errMsg = string.Empty;
			this.VATzSubiektGT = this.uProdukty.VATzSubiekt;
			// The day count is Days when it is positive, otherwise the product settings'
			// ReceiptDownload value. For example, Days of 0 uses the configured value. The worker
			// itself is passed so the loader can use it during the run.
			sklep_receipt.LoadResult result = ZaladujZamowienia((BackgroundWorker)sender, this.ConnStrEmo, this.ConnStr, this.evLog, this.IdUstawienia, this.IdProgramu, this.uProdukty, this.uWebserwis, this.Days > 0 ? this.Days : this.uProdukty.ReceiptDownload, OneOrderIDs, OrderNumbers, OneOrder, IsErpOrder, OneOrderID, IsCheckFileBWS);
			// These fields are assigned on the worker thread. Other code should read them only
			// after the work completes.
			this.errMsg = result.errMsg;
			this.iloscZamowien = result.iloscZamowien;
			this.xInvoice = result.Invoices;
			this.xViewer = result.Viewers;
		}

		public static bool makeOrderMsg(InputReceipt input, int IdUstawienia, string ConnStrEmo, Webserwis uWebserwis, Produkty uProdukty, inputFTP ftp)
		{
			bool result = false;
			try
			{
				// Any exception from building the component or from SetReceipt lands in the catch
				// and is reported as false.
				result = new emoToolKit.Eksport.zamowienia("Zam", IdUstawienia, uWebserwis, uProdukty, ConnStrEmo, null).SetReceipt(input, ftp);
			}
			catch
			{
				result = false;
			}
			return result;
		}

		public static List<subiekt2sklep.model.Delivery> GetDeliveries(int IdUstawienia, string ConnStrEmo)
		{
			List<subiekt2sklep.model.Delivery> list = new List<subiekt2sklep.model.Delivery>();
			try
			{
				using (ralrotro db = new ralrotro(ConnStrEmo))
				{
					// Only deliveries of this settings id with a non-null name are returned.
					list = (from w in db.Deliveries
							where w.delivery_Setting == IdUstawienia && w.delivery_Name != null
							select w).ToList<subiekt2sklep.model.Delivery>();
				}
			}
			catch (Exception)
			{
				// Any connection or query failure yields an empty list, never null.
				list = new List<subiekt2sklep.model.Delivery>();
			}
			return list;
		}
	}
}
