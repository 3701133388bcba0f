/*
 * Runs the form's closing sequence on the bwClose background worker. When packing generation is
 * off, the worker marks each job's order as packed, writes a type-12 log row for it, and the
 * completion handler closes the form. Otherwise there are two passes. The first DoWork only sets
 * Step to 1. The completion handler then collects package sizes for every PACKAGE job, sets Step
 * to 2 and restarts the worker. That second DoWork calls TheEnd, and its completion may show a
 * report before closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using System.Windows.Forms;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using bralaVik.Rejestry.Helpers;
using emoToolKit;
using emoToolKit.formatki;
using emoToolKit.Parcel;
using emoToolKit.Parcel.Formatki;
using static emoToolKit.Parcel.Formatki.UniversalControl;
using subiekt2sklep.model;
using subiekt2sklep.Formatki.Przesylki;
using Order = subiekt2sklep.Formatki.Przesylki.UniversalControl.Order;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.Subiekt
{
	public partial class s_pakuj_item_cs : RadForm
	{
		private void bwClose_DoWork(object sender, DoWorkEventArgs e)
		{
			if (!uDeliveryMain.EnableGeneratePacking)
			{
				try
				{
					using (ralrotro _context = new ralrotro(ConnStrEmo))
					{
						foreach (var job in Jobs)
						{
							// Updates rows matching both the shop setting and the order id
							// straight in the database, without loading them. If nothing matches,
							// nothing changes, but the log row below is still inserted.
							_ = _context.zamowienia.Where((zamowienia c) => c.lz_Sklep == (this.IdUstawienia) && c.lz_Zamowienie == (job.OrderID)).UpdateFromQuery(c => new zamowienia
							{
								lz_Spakowano = new bool?(true)
							});
							wyslane entity = new wyslane
							{
								log_Data = new DateTime?(DateTime.Now),
								log_Dokument = job.OrderID,
								log_Sklep = this.IdUstawienia,
								log_Typ = new int?(12),
								log_ShopStatus = null,
								log_Msg = string.Empty
							};
							// Inserted right away, one row per job, rather than queued for a later
							// SaveChanges.
							_context.SingleInsert(entity);
						}
						// Returning here skips the Step logic, so the completion handler takes its
						// "generation off" branch and closes the form.
						return;
					}
				}
				catch (Exception ex)
				{
					// The first exception ends the loop, so the jobs after it get neither the
					// update nor a log row.
					if (evLog != null)
					{
						evLog.WriteEntry("Formatki.Subiekt.s_pakuj_item_cs.bwClose_DoWork - " + ex.Message, EventType.ERROR);
					}
					return;
				}
			}
			// On the first pass the work is deferred to the UI thread, because the completion
			// handler opens modal dialogs.
			if (Step == 0)
			{
				Step = 1;
				return;
			}
			this.TheEnd();
		}

		private void bwClose_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			this.radWaitingBar1.StopWaiting();
			if (!uDeliveryMain.EnableGeneratePacking)
			{
				base.Close();
				return;
			}
			// Step is 1 only after the first pass; the second pass leaves it at 2, so this branch
			// runs once.
			if (Step == 1)
			{
				foreach (JobOrder jobOrder in from c in Jobs
				where c.Type == JobType.PACKAGE
				select c)
				{
					PackageSizes_cs packageSizes_cs = new PackageSizes_cs("SprzedaSubiekt", ConnStrEmo, IdUstawienia, evLog);
					packageSizes_cs.OrderTitle = "Dokument Sprzedaży " + jobOrder.OrderNumber;
					packageSizes_cs.DeliveryID = jobOrder.DeliveryID;
					packageSizes_cs.TemplateId = jobOrder.TemplateID;
					packageSizes_cs.ShippingId = jobOrder.ShippingID;
					packageSizes_cs.DescriptionDocument = jobOrder.DescriptionDocument;
					packageSizes_cs.Amount = jobOrder.Amount;
					packageSizes_cs.WindowState = FormWindowState.Maximized;
					packageSizes_cs.CurrierID = (int)jobOrder.CheckService.Currier;
					// Assigned after DescriptionDocument was set from DescriptionDocument earlier,
					// so the dialog gets Description.
					packageSizes_cs.DescriptionDocument = jobOrder.Description;
					packageSizes_cs.lItems = AllItems;
					packageSizes_cs.lPackages = emoToolKit.Parcel.Shipping.GetPackageTypesID(jobOrder.CheckSKU.DeliveryTypeID, ConnStrEmo);
					packageSizes_cs.FlagID = FlagaID;
					packageSizes_cs.Flags = lFlag;
					packageSizes_cs.PrinterID = jobOrder.Printer.Name;
					packageSizes_cs.ShowDialog();
					if (packageSizes_cs.IsOK)
					{
						foreach (PackagePack item in packageSizes_cs.GetManyPackages())
						{
							// With several packages, the SKUPackage of each one is added onto the
							// job in order.
							jobOrder.SKUPackage += item.SKUPackage;
							jobOrder.ManyPackages.Add(item);
						}
						jobOrder.TemplateID = packageSizes_cs.Delivery.delivery_Template.GetValueOrDefault();
						jobOrder.AddServices = packageSizes_cs.Delivery.delivery_AddServices;
						jobOrder.ShippingID = packageSizes_cs.Delivery.delivery_Shipping.GetValueOrDefault();
						jobOrder.PaymentOnDelivery = packageSizes_cs.IsCOD;
						jobOrder.ShipmentInsurance = packageSizes_cs.IsInsurance;
						jobOrder.Printer.Name = packageSizes_cs.PrinterID;
						if (!string.IsNullOrEmpty(packageSizes_cs.PrinterID))
						{
							jobOrder.Printer.Name = packageSizes_cs.PrinterID;
						}
						jobOrder.Label = packageSizes_cs.Delivery.delivery_Label;
					}
					else
					{
						evLog?.WriteEntry("Pakowanie anulowane przez operatora - " + jobOrder.OrderNumber, EventType.WARNING);
						// Cancelled jobs are kept in Jobs but marked ERROR, with a message for the
						// operator.
						jobOrder.Type = JobType.ERROR;
						jobOrder.ReturnMsg = "Pakowanie anulowane przez operatora - " + jobOrder.OrderNumber;
					}
				}
				this.Step++;
				this.dotsRingWaitingBarIndicatorElement1.Text = "Nadaję przesyłkę";
				this.radWaitingBar1.Text = "Nadaję przesyłkę";
				this.radWaitingBar1.AssociatedControl = this.tlpMain;
				this.radWaitingBar1.StartWaiting();
				// Restarting the worker with Step at 2 makes DoWork call TheEnd, and this handler
				// then takes the report path.
				this.bwClose.RunWorkerAsync();
				return;
			}
			int num = Enumerable.Count<JobOrder>(Enumerable.Where<JobOrder>(Jobs, delegate(JobOrder c)
			{
				JobType type = c.Type;
				return type == JobType.FINAL;
			}));
			// The report opens only when label printing is enabled and at least one job reached
			// FINAL. It is then given all jobs, including failed ones.
			if (!this.DoNotPrintLabelWhenPacking && num > 0)
			{
				new Raport_cs
				{
					lOrders = Enumerable.ToList<Order>(Enumerable.Select<JobOrder, Order>(Jobs, (JobOrder c) => c))
				}.ShowDialog();
			}
			base.Close();
		}

		private void dGVItem_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Control && e.KeyCode == Keys.F8)
			{
				FormVisibilityColumns.RemoveTableOrder("s_pakuj_item_cs", this.Name, this.dGVItem, this.evLog);
			}
		}

		/// <summary>
		/// Disposes the designer components only on an explicit dispose, not from a finalizer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
