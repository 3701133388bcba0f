/*
 * A dialog that lets the user pick one package type. The user either clicks a button built for
 * each entry of lPackages or types or scans a package name into the scanner box. The grid above
 * shows lItems. A choice stores the package's SKU and Id in SKUPackage and IdPackage, beeps and
 * closes the form. The caller then reads GetSKU, GetIdPackage or IsOK. The caller must assign
 * lPackages and lItems before the form loads, because Load reads them. The layout has three rows:
 * a 40 px scanner bar, then the item grid and the package panel sharing the rest 40/60.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static emoToolKit.Parcel.Formatki.UniversalControl;
using static emoToolKit.Parcel.Shipping;

namespace subiekt2sklep.Formatki.Przesylki
{
    public partial class PackageSizes_cs : Telerik.WinControls.UI.RadForm
    {

        List<PackageType> _Packages;
        public List<PackageType> lPackages
        {
            get
            {
                return _Packages;
            }
            set
            {
                _Packages = value;
            }
        }
        /// <summary>
        /// Button that carries its package's SKU and Id so the click handler can return them
        /// without a lookup.
        /// </summary>
        public class EmoButton : Telerik.WinControls.UI.RadButton
        {
            string _Sku;
            public string SKU
            {
                get
                {
                    return _Sku;
                }
                set
                {
                    _Sku = value;
                }
            }

            int _Id;
            public int IdPackage
            {
                get
                {
                    return _Id;
                }
                set
                {
                    _Id = value;
                }
            }
        }
        List<ItemPack> _Items;
        public List<ItemPack> lItems
        {
            get
            {
                return _Items;
            }
            set
            {
                _Items = value;
            }
        }
        /// <summary>
        /// These two fields are the dialog's result. They start as empty and 0, so IsOK is false
        /// until a button or a scan sets them.
        /// </summary>
        string SKUPackage;
        int IdPackage;


        public string OrderTitle;

        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private Telerik.WinControls.UI.RadPanel rPPackages;
        private System.Windows.Forms.TableLayoutPanel tLPMain;
        private Telerik.WinControls.UI.RadPanel rPScaner;
        private Telerik.WinControls.UI.RadTextBox rTBScaner;
        private Telerik.WinControls.UI.RadLabel lbScaner;
        private Telerik.WinControls.UI.RadPanel rPGridItem;
        private Telerik.WinControls.UI.RadGridView dGVItem;

        /// <summary>
        /// The lists are created before InitializeComponent, so Load finds empty lists rather than
        /// null when a caller sets nothing. A caller that assigns null to either one makes Load
        /// throw.
        /// </summary>
        public PackageSizes_cs()
        {
            _Packages = new List<PackageType>();
            _Items = new List<ItemPack>();
            SKUPackage = String.Empty;
            OrderTitle = String.Empty;
            InitializeComponent();
        }





        /// <summary>
        /// Stays empty when the dialog is closed without a choice.
        /// </summary>
        public string GetSKU()
        {
            return SKUPackage;
        }


        /// <summary>
        /// Stays 0 when the dialog is closed without a choice.
        /// </summary>
        public int GetIdPackage()
        {
            return IdPackage;
        }



        private void PackageSizes_cs_Load(object sender, EventArgs e)
        {
            // lPackages and lItems must be set before the form loads; with no packages the panel
            // stays empty and only the scanner can close the dialog.
            int packageCount = lPackages.Count;


            // The grid is bound before any buttons are built, so the items show even when there
            // are no packages.
            dGVItem.DataSource = lItems;


            // This guard also keeps the height formula below from dividing by zero.
            if (packageCount > 0)
            {
                // Button width leaves a 30 px margin on each side; the 30 px left margin is set
                // below as Left.
                int buttonWidth = this.rPPackages.Width - 30 - 30;
                // Height share per button: the panel height minus a 10 px gap above each button
                // and below the last, split evenly by integer division. E.g. 304 px and 3 packages
                // gives (304 - 40) / 3 = 88 px.
                int buttonHeight = (this.rPPackages.Height - (10 * (packageCount + 1))) / packageCount;
                int buttonTop = 10;

                foreach (var item in lPackages)
                {
                    EmoButton but = new EmoButton();
                    but.ThemeName = "TelerikMetroBlue";
                    but.SKU = item.SKU;
                    but.IdPackage = item.Id;
                    but.Click += But_Click;
                    but.Left = 30;
                    but.Width = buttonWidth;
                    but.Top = buttonTop;
                    but.Height = buttonHeight;
                    but.Text = item.Name;
                    this.rPPackages.Controls.Add(but);
                    // Each next button starts one height plus a 10 px gap lower. With 88 px
                    // buttons the tops are 10, 108 and 206.
                    buttonTop += buttonHeight + 10;
                }

            }

        }

        private void But_Click(object sender, EventArgs e)
        {
            // Only EmoButtons are wired to this handler, so the cast holds.
            EmoButton but = (EmoButton)sender;
            this.SKUPackage = but.SKU;
            this.IdPackage = but.IdPackage;
            // The form is closed without setting a result, so callers learn of a choice through
            // IsOK or GetIdPackage.
            System.Media.SystemSounds.Beep.Play();
            this.Close();
        }

        private void rTBScaner_TextChanged(object sender, EventArgs e)
        {
            var me = ((Telerik.WinControls.UI.RadTextBox)sender);
            // Fires on every keystroke, so each partial scan that matches no name beeps until the
            // full text matches.
            if (!string.IsNullOrEmpty(me.Text))
            {
                // Matches on package Name, case-insensitively; the first match wins if names
                // repeat, and a null Name throws.
                var package = (from r in lPackages
                               where r.Name.ToUpper() == me.Text.ToUpper()
                               select r).FirstOrDefault();

                if (package != null)
                {
                    // Same result pair as a button click, so callers can read GetIdPackage and
                    // GetSKU either way.
                    this.IdPackage = package.Id;
                    this.SKUPackage = package.SKU;

                    System.Media.SystemSounds.Beep.Play();
                    this.Close();
                }
                else
                {
                    // A non-empty text that matches no package name plays the error sound and
                    // leaves the dialog open.
                    System.Media.SystemSounds.Hand.Play();
                }
            }
            else
            {
                // Clearing the box also raises TextChanged and lands here, so emptying it plays
                // the error sound too.
                System.Media.SystemSounds.Hand.Play();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This is the layout for the three-row table and the read-only item grid. Columns bind to
        /// lItems by their FieldName values, Field1 to Field11. Every column except Field8 is
        /// read-only. Adding rows, deleting rows and context menus are turned off, and filtering is
        /// turned on.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn1 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn2 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn3 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn4 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn5 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PackageSizes_cs));
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.rPPackages = new Telerik.WinControls.UI.RadPanel();
            this.tLPMain = new System.Windows.Forms.TableLayoutPanel();
            this.rPScaner = new Telerik.WinControls.UI.RadPanel();
            this.rTBScaner = new Telerik.WinControls.UI.RadTextBox();
            this.lbScaner = new Telerik.WinControls.UI.RadLabel();
            this.rPGridItem = new Telerik.WinControls.UI.RadPanel();
            this.dGVItem = new Telerik.WinControls.UI.RadGridView();
            ((System.ComponentModel.ISupportInitialize)(this.rPPackages)).BeginInit();
            this.tLPMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rPScaner)).BeginInit();
            this.rPScaner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rTBScaner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbScaner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rPGridItem)).BeginInit();
            this.rPGridItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGVItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVItem.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // rPPackages
            // 
            this.rPPackages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rPPackages.Location = new System.Drawing.Point(3, 249);
            this.rPPackages.Name = "rPPackages";
            this.rPPackages.Size = new System.Drawing.Size(1186, 304);
            this.rPPackages.TabIndex = 0;
            this.rPPackages.ThemeName = "Windows8";
            // 
            // tLPMain
            // 
            this.tLPMain.ColumnCount = 1;
            this.tLPMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tLPMain.Controls.Add(this.rPScaner, 0, 0);
            this.tLPMain.Controls.Add(this.rPPackages, 0, 2);
            this.tLPMain.Controls.Add(this.rPGridItem, 0, 1);
            this.tLPMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tLPMain.Location = new System.Drawing.Point(0, 0);
            this.tLPMain.Name = "tLPMain";
            this.tLPMain.RowCount = 3;
            this.tLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tLPMain.Size = new System.Drawing.Size(1192, 556);
            this.tLPMain.TabIndex = 1;
            // 
            // rPScaner
            // 
            this.rPScaner.Controls.Add(this.rTBScaner);
            this.rPScaner.Controls.Add(this.lbScaner);
            this.rPScaner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rPScaner.Location = new System.Drawing.Point(3, 3);
            this.rPScaner.Name = "rPScaner";
            this.rPScaner.Size = new System.Drawing.Size(1186, 34);
            this.rPScaner.TabIndex = 1;
            this.rPScaner.ThemeName = "Windows8";
            // 
            // rTBScaner
            // 
            this.rTBScaner.Location = new System.Drawing.Point(154, 7);
            this.rTBScaner.Name = "rTBScaner";
            this.rTBScaner.Size = new System.Drawing.Size(369, 20);
            this.rTBScaner.TabIndex = 1;
            this.rTBScaner.TextChanged += new System.EventHandler(this.rTBScaner_TextChanged);
            // 
            // lbScaner
            // 
            this.lbScaner.Location = new System.Drawing.Point(63, 10);
            this.lbScaner.Name = "lbScaner";
            this.lbScaner.Size = new System.Drawing.Size(70, 18);
            this.lbScaner.TabIndex = 0;
            this.lbScaner.Text = "Scanner:";
            // 
            // rPGridItem
            // 
            this.rPGridItem.Controls.Add(this.dGVItem);
            this.rPGridItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rPGridItem.Location = new System.Drawing.Point(3, 43);
            this.rPGridItem.Name = "rPGridItem";
            this.rPGridItem.Size = new System.Drawing.Size(1186, 200);
            this.rPGridItem.TabIndex = 2;
            // 
            // dGVItem
            // 
            this.dGVItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGVItem.Location = new System.Drawing.Point(0, 0);
            this.dGVItem.Margin = new System.Windows.Forms.Padding(4);
            // 
            // 
            // 
            this.dGVItem.MasterTemplate.AllowAddNewRow = false;
            this.dGVItem.MasterTemplate.AllowCellContextMenu = false;
            this.dGVItem.MasterTemplate.AllowColumnChooser = false;
            this.dGVItem.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dGVItem.MasterTemplate.AllowColumnReorder = false;
            this.dGVItem.MasterTemplate.AllowDeleteRow = false;
            this.dGVItem.MasterTemplate.AllowDragToGroup = false;
            this.dGVItem.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.dGVItem.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewTextBoxColumn1.AllowResize = false;
            gridViewTextBoxColumn1.DataType = typeof(int);
            gridViewTextBoxColumn1.FieldName = "Field1";
            gridViewTextBoxColumn1.HeaderText = "Column 1";
            gridViewTextBoxColumn1.MinWidth = 125;
            gridViewTextBoxColumn1.Name = "Field1";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 125;
            gridViewTextBoxColumn2.AllowResize = false;
            gridViewTextBoxColumn2.FieldName = "Field2";
            gridViewTextBoxColumn2.HeaderText = "Column 2";
            gridViewTextBoxColumn2.MinWidth = 250;
            gridViewTextBoxColumn2.Name = "Field2";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 250;
            gridViewTextBoxColumn3.FieldName = "Field3";
            gridViewTextBoxColumn3.HeaderText = "Column 3";
            gridViewTextBoxColumn3.MinWidth = 150;
            gridViewTextBoxColumn3.Name = "Field3";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 150;
            gridViewTextBoxColumn4.FieldName = "Field4";
            gridViewTextBoxColumn4.HeaderText = "Field4";
            gridViewTextBoxColumn4.MinWidth = 150;
            gridViewTextBoxColumn4.Name = "Field4";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.Width = 150;
            gridViewDecimalColumn1.FieldName = "Field5";
            gridViewDecimalColumn1.HeaderText = "Column 5";
            gridViewDecimalColumn1.MinWidth = 65;
            gridViewDecimalColumn1.Name = "Field5";
            gridViewDecimalColumn1.ReadOnly = true;
            gridViewDecimalColumn1.Width = 65;
            gridViewDecimalColumn2.FieldName = "Field6";
            gridViewDecimalColumn2.HeaderText = "Column 6";
            gridViewDecimalColumn2.MinWidth = 75;
            gridViewDecimalColumn2.Name = "Field6";
            gridViewDecimalColumn2.ReadOnly = true;
            gridViewDecimalColumn2.Width = 75;
            gridViewDecimalColumn3.FieldName = "Field7";
            gridViewDecimalColumn3.HeaderText = "Column 7";
            gridViewDecimalColumn3.MinWidth = 75;
            gridViewDecimalColumn3.Name = "Field7";
            gridViewDecimalColumn3.ReadOnly = true;
            gridViewDecimalColumn3.Width = 75;
            gridViewDecimalColumn4.FieldName = "Field8";
            gridViewDecimalColumn4.HeaderText = "Column 8";
            gridViewDecimalColumn4.MinWidth = 75;
            gridViewDecimalColumn4.Name = "Field8";
            gridViewDecimalColumn4.Width = 75;
            gridViewTextBoxColumn5.FieldName = "Field9";
            gridViewTextBoxColumn5.HeaderText = "Column 9";
            gridViewTextBoxColumn5.MinWidth = 75;
            gridViewTextBoxColumn5.Name = "Field9";
            gridViewTextBoxColumn5.ReadOnly = true;
            gridViewTextBoxColumn5.Width = 75;
            gridViewDecimalColumn5.FieldName = "Field10";
            gridViewDecimalColumn5.HeaderText = "Column 10";
            gridViewDecimalColumn5.MinWidth = 75;
            gridViewDecimalColumn5.Name = "Field10";
            gridViewDecimalColumn5.ReadOnly = true;
            gridViewDecimalColumn5.Width = 75;
            gridViewTextBoxColumn6.FieldName = "Field11";
            gridViewTextBoxColumn6.HeaderText = "Column 11";
            gridViewTextBoxColumn6.MinWidth = 75;
            gridViewTextBoxColumn6.Name = "Field11";
            gridViewTextBoxColumn6.ReadOnly = true;
            gridViewTextBoxColumn6.Width = 75;
            this.dGVItem.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewTextBoxColumn4,
            gridViewDecimalColumn1,
            gridViewDecimalColumn2,
            gridViewDecimalColumn3,
            gridViewDecimalColumn4,
            gridViewTextBoxColumn5,
            gridViewDecimalColumn5,
            gridViewTextBoxColumn6});
            this.dGVItem.MasterTemplate.EnableFiltering = true;
            this.dGVItem.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dGVItem.Name = "dGVItem";
            this.dGVItem.ShowGroupPanel = false;
            this.dGVItem.Size = new System.Drawing.Size(1186, 200);
            this.dGVItem.TabIndex = 4;
            this.dGVItem.ThemeName = "Windows8";
            // 
            // PackageSizes_cs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1192, 556);
            this.Controls.Add(this.tLPMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PackageSizes_cs";
            this.Text = "Package sizes";
            this.ThemeName = "Windows8";
            this.Load += new System.EventHandler(this.PackageSizes_cs_Load);
            ((System.ComponentModel.ISupportInitialize)(this.rPPackages)).EndInit();
            this.tLPMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rPScaner)).EndInit();
            this.rPScaner.ResumeLayout(false);
            this.rPScaner.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rTBScaner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbScaner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rPGridItem)).EndInit();
            this.rPGridItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGVItem.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }


    }
}
