/*
 * Lets the user choose which product fields an update should change and returns them as one
 * comma-separated string. The caller sets MetodaAktualizacji before the form loads. On Load, the
 * group that does not apply is disabled and cleared. The button then reads the checked boxes of
 * the other group into OpcjeAktualizacji and closes the form.
 */
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.Harmonogram
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class TaskScheduler_OpcjeAktualizacji : RadForm
    {
        public string OpcjeAktualizacji
        {
            get { return opcjeAktualizacji; }
            set { opcjeAktualizacji = value; }
        }

        /// <summary>
        /// Read only in Load and the button handler: 1 selects the exact group, 2 or 3 the quick
        /// group, and any other value, including the default 0, leaves both groups enabled and the
        /// result empty.
        /// </summary>
        public int MetodaAktualizacji = 0;
        private string opcjeAktualizacji;

        public TaskScheduler_OpcjeAktualizacji()
        {
            InitializeComponent();
        }

        private void bWload_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        private void HarmonogramZadan_Opcje_Load(object sender, EventArgs e)
        {
            // Cleared here because GetCheckedControlsInList appends to the property rather than
            // assigning it.
            OpcjeAktualizacji = string.Empty;

            if(MetodaAktualizacji==1)
            {
                var controlList = new List<Control>();
                controlList.Add(gBMetodaSzybka);
                
                ChangeCheckedControlList(controlList);
            }

            if(MetodaAktualizacji == 2 || MetodaAktualizacji == 3)
            {
                var controlList = new List<Control>();
                controlList.Add(gBMetodaDokladna);

                ChangeCheckedControlList(controlList);
            }
        }

        /// <summary>
        /// Disables each group box in the list and unchecks its direct checkbox children; controls
        /// nested deeper are not visited.
        /// </summary>
        private void ChangeCheckedControlList(List<Control> controls)
        {
            if ((controls != null) && (controls.Count > 0))
            {
                foreach (Control controlex in controls)
                {
                    if (controlex is RadGroupBox)
                    {
                        controlex.Enabled = false;
                        foreach (var control in controlex.Controls)
                        {

                            if (control is RadCheckBox)
                            {
                                var checkBox = (RadCheckBox)control;
                                if (checkBox.Checked)
                                    checkBox.Checked = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends each checked box's name, with the "chkCzy" prefix removed, plus a comma. For
        /// example, checking chkCzyNazwa and chkCzyCena gives "Nazwa,Cena," before the trim below.
        /// </summary>
        private void GetCheckedControlsInList(List<Control> controls)
        {
            if ((controls != null) && (controls.Count > 0))
            {
                foreach (Control controlex in controls)
                {
                    if (controlex is RadGroupBox)
                    {
                        foreach (var control in controlex.Controls)
                        {

                            if (control is RadCheckBox)
                            {
                                var checkBox = (RadCheckBox)control;
                                if (checkBox.Checked)
                                    OpcjeAktualizacji += checkBox.Name.ToString().Replace("chkCzy", String.Empty) + ',';

                            }
                        }
                    }
                }
            }
           
            // Drops the trailing comma; when nothing is checked, the string stays empty.
            if (!string.IsNullOrEmpty(OpcjeAktualizacji))
                OpcjeAktualizacji = OpcjeAktualizacji.Remove(OpcjeAktualizacji.Length - 1);
        }

        /// <summary>
        /// Reads the group that Load left enabled, so both handlers must pick opposite groups for
        /// the same method value.
        /// </summary>
        private void rBZapisz_Click(object sender, EventArgs e)
        {
            if (MetodaAktualizacji == 1)
            {
                var controlList = new List<Control>();
                controlList.Add(gBMetodaDokladna);

                GetCheckedControlsInList(controlList);
            }
            
            if (MetodaAktualizacji == 2 || MetodaAktualizacji == 3)
            {
                var controlList = new List<Control>();
                controlList.Add(gBMetodaSzybka);

                GetCheckedControlsInList(controlList);
            }

            this.Close();
        }

    }
}
