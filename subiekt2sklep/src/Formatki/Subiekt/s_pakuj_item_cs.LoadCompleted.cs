using Microsoft.Win32.TaskScheduler;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.XPath;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Export;
using bralaVik.Rejestry.Helpers;
using emoToolKit.formatki;
using static emoToolKit.Parcel.Formatki.UniversalControl;
using bralaVik.Rejestry;
using bralaVik.Helpers;

namespace subiekt2sklep.Formatki.Subiekt
{
	public partial class s_pakuj_item_cs : RadForm
	{
		/// <summary>
		/// Runs on the UI thread after the load worker finishes, so it can touch the grid, window
		/// title and buttons directly.
		/// </summary>
		private void bWLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			int NotPrinted = Jobs.Where(c => c.isPrinted == false).Count();

			if(NotPrinted > 0)
				this.butEnd.Text = "Wyjście";
			
			//wypisuje w tytule zamówienie i klienta
			if(Orders.Count == 1) this.Text = string.Format(@"{0} - {1}", Orders[0].Number, Orders[0].Customer);
				
			//Grupowanie po zamówieniach
			Telerik.WinControls.Data.GroupDescriptor groupDescriptor = new Telerik.WinControls.Data.GroupDescriptor();
			// Rows are grouped by the "Order" field in ascending order, so every order shows as
			// its own group.
			groupDescriptor.GroupNames.Add("Order", System.ComponentModel.ListSortDirection.Ascending);
			this.dGVItem.GroupDescriptors.Add(groupDescriptor);

			// When AllWithCode is true the grid gets no data source here, so it shows no rows.
			if(!AllWithCode) this.dGVItem.DataSource = lItems;
			
			//rozwijamy wszystko
			this.dGVItem.MasterTemplate.AutoExpandGroups = true;
			
			//ładujemy ustawienia z "rejestru"
			FormVisibilityColumns.LoadTableOrder("ItemPakuj_cs", "ItemPakuj_cs_Hist", dGVItem, evLog);
			
			//event do chowania kolumn
			dGVItem.ContextMenuOpening += FormVisibilityColumns.ContextMenuOpening;
			
			//Lokalizacji jeżeli wymagane 
			if(isLocation)
			{
				this.dGVItem.Columns["Location"].IsVisible = true;
			}
			else
			{
				this.dGVItem.Columns["Location"].IsVisible = false;
			}
			
			//Imagesów jeżeli wymagane 
			if(uDeliveryMain.ShowImage)
			{
				this.dGVItem.Columns["Image"].IsVisible = true;
				this.dGVItem.AutoSizeRows = true;
			} else { this.dGVItem.Columns["Image"].IsVisible = false; }
			
			//edycja przycisku - jak nie widzimy licznika to nie mamy szansy zobaczyć, że wszystko zaksięgowane i nawet Wyjście trzeba wcisnąć
			if(NotPrinted > 0) this.butEnd.Text = "Koniec";

			this.dGVItem.BestFitColumns();

			// wróc do normy, gridka wczytana
			this.radWaitingBar1.StopWaiting();

			//Spytać co z wydrukowanymi dokumentami - tak jak dbClose
			if(errPrinters.IsError)
			{
				_ = MessageBox.Show(this.errPrinters.Msg, @"Problem ze statusem wydrukowanych zamówień", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				if(!string.IsNullOrEmpty(this.errPrinters.Msg)) this.Text += this.errPrinters.Msg;
			}
		}
		
		/// <summary>
		/// Obsługa Copy
		/// </summary>
		private void dGVItem_Copying(object sender, GridViewClipboardEventArgs e)
		{
			// The built-in copy is always cancelled; only the current cell's text goes to the
			// clipboard, and nothing is copied when the cell or its value is null.
			e.Cancel = true;
		    if (this.dGVItem.CurrentCell != null && this.dGVItem.CurrentCell.Value != null)
		    {
		        e.DataObject.SetData(DataFormats.Text, false, this.dGVItem.CurrentCell.Value.ToString());
		        Clipboard.SetDataObject(e.DataObject);
		    }
		}
		
		//zamknięcie
		void butEnd_Click(object sender, EventArgs e)
		{
			//zapisujemy ewentualnie wykonane operacje z filtrem
			SaveCode(String.Empty, 5, null, null);
			
			//Pokazujemy później oknie w czasie zamykania - jakąś informację, że juz trwa zamykanie
			this.dotsRingWaitingBarIndicatorElement1.Text = "Trwa zamykanie...";
			this.radWaitingBar1.Text = "Trwa zamykanie...";
			this.radWaitingBar1.AssociatedControl = this.tlpMain;
			this.radWaitingBar1.StartWaiting();
			
			// The slow closing work runs in the background, and the waiting bar set just above
			// covers tlpMain until it is done.
			this.bwClose.RunWorkerAsync();
		}
		
		void s_pakuj_item_cs_FormClosed(object sender, FormClosedEventArgs e)
		{
			AllItems.Clear();
			lItems.Clear();
			lFlag.Clear();
			Jobs.Clear();
			// These fields are null after close, so any handler that fires later must not use
			// them.
			Jobs = null ;
			lFlag = null;
			lItems = null;
			AllItems = null;
			
			//zapisujemy ustawienia do "rejestru"
			FormVisibilityColumns.SaveTableOrder("ItemPakuj_cs", "ItemPakuj_cs_Hist", dGVItem, evLog, uDeliveryMain.NoSaveGrid);
		}

		void chkManual_ToggleStateChanged(object sender, StateChangedEventArgs args)
		{
			// The cast assumes this handler is attached only to a RadCheckBox.
			RadCheckBox checkBox = (RadCheckBox)sender;
			this.butSaveScan.Visible = checkBox.Checked;
			this.butSaveScan.Enabled = checkBox.Checked;
		}
	}
}
