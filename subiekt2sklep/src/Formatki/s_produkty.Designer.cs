namespace subiekt2sklep.Formatki
{
    public partial class s_produkty : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(s_produkty));
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn2 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn7 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn8 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn9 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn10 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn11 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn12 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn13 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn14 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn15 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn1 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn2 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn3 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn4 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn16 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn5 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn3 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn6 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn7 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn8 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn9 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn10 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn11 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn12 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn13 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn14 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn15 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn16 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn17 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn18 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn17 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn19 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn4 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn20 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn21 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn5 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn22 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn23 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn24 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn25 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn26 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn27 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn28 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn29 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn30 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn31 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn32 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn33 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn34 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn18 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn19 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn20 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn21 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn6 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn1 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn2 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn7 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn8 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn9 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn10 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn22 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn11 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn23 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn24 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn25 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn26 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn12 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn27 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn35 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn28 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn3 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn29 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn30 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn31 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn32 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn33 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn34 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn35 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn36 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn13 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn40 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn36 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn37 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn41 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn4 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn38 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn39 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn1 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn42 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn43 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn44 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn45 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn46 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn47 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn48 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn49 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn50 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn51 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn52 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn53 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn54 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn55 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn56 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn57 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn58 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn59 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn60 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn61 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn62 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn63 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn64 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn65 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn66 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn67 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn68 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn69 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn70 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn71 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn72 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn73 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn74 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn75 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn76 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn77 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn78 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn79 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn80 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn81 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn82 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn83 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn84 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn85 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn86 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn87 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn88 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn89 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn90 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn91 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn92 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn93 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn94 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn95 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn96 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn97 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn98 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn99 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn100 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn101 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn102 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn103 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn104 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn105 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn106 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn107 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn108 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn109 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn40 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn110 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn41 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn42 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn111 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn5 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn43 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn44 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn45 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn112 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn113 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn114 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn115 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn116 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn117 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn118 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn119 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn120 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn121 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn122 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn123 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn124 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn125 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn126 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn127 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn128 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn129 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn130 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn131 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn132 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn2 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.panel = new System.Windows.Forms.Panel();
            this.tLPpro = new System.Windows.Forms.TableLayoutPanel();
            this.chkPokazRaport = new System.Windows.Forms.CheckBox();
            this.butExport = new System.Windows.Forms.Button();
            this.butPrzerwij = new System.Windows.Forms.Button();
            this.dGProdukty = new Telerik.WinControls.UI.RadGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.odznaczDoEkspotruToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zaznaczDoEksportuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TlMIzaznaczoneDoeksportu = new System.Windows.Forms.ToolStripMenuItem();
            this.TlMIodznaczoneDoeksportu = new System.Windows.Forms.ToolStripMenuItem();
            this.UruchomHTMLEditorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aktualizacjaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dokładnaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.przyrostowaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.szybkaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sprawdźAtrybutyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listaKolumnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.skasujInformacjęOProduktachWSklepieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCacheShop = new System.Windows.Forms.ToolStripMenuItem();
            this.raportProduktówIAukcjiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aktualizujeStanMinimalnyZPliToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pobieraZaznaczoneProduktyZeSklepuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.bWload = new System.ComponentModel.BackgroundWorker();
            this.bWexport = new System.ComponentModel.BackgroundWorker();
            this.bwZaznacz = new System.ComponentModel.BackgroundWorker();
            this.bwZaznaczRekordy = new System.ComponentModel.BackgroundWorker();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.bwImport = new System.ComponentModel.BackgroundWorker();
            this.panel.SuspendLayout();
            this.tLPpro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGProdukty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGProdukty.MasterTemplate)).BeginInit();
            this.dGProdukty.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Controls.Add(this.tLPpro);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Margin = new System.Windows.Forms.Padding(4);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(1196, 644);
            this.panel.TabIndex = 1;
            // 
            // tLPpro
            // 
            this.tLPpro.ColumnCount = 3;
            this.tLPpro.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 196F));
            this.tLPpro.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tLPpro.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 196F));
            this.tLPpro.Controls.Add(this.butExport, 0, 1);
            this.tLPpro.Controls.Add(this.chkPokazRaport, 1, 1);
            this.tLPpro.Controls.Add(this.butPrzerwij, 2, 1);
            this.tLPpro.Controls.Add(this.dGProdukty, 0, 0);
            this.tLPpro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tLPpro.Location = new System.Drawing.Point(0, 0);
            this.tLPpro.Margin = new System.Windows.Forms.Padding(4);
            this.tLPpro.Name = "tLPpro";
            this.tLPpro.RowCount = 2;
            this.tLPpro.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tLPpro.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tLPpro.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tLPpro.Size = new System.Drawing.Size(1196, 644);
            this.tLPpro.TabIndex = 0;
            // 
            // butExport
            // 
            this.butExport.Image = ((System.Drawing.Image)(resources.GetObject("butExport.Image")));
            this.butExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butExport.Location = new System.Drawing.Point(4, 591);
            this.butExport.Margin = new System.Windows.Forms.Padding(4);
            this.butExport.Name = "butExport";
            this.butExport.Size = new System.Drawing.Size(180, 48);
            this.butExport.TabIndex = 3;
            this.butExport.Text = "    Exportuj dane";
            this.butExport.UseVisualStyleBackColor = true;
            this.butExport.Click += new System.EventHandler(this.butExport_Click);
            // 
            // chkPokazRaport
            // 
            this.chkPokazRaport.Text = "Pokaż raport wysyłania danych";
            this.chkPokazRaport.AutoSize = true;
            this.chkPokazRaport.Checked = false;
            this.chkPokazRaport.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkPokazRaport.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chkPokazRaport.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.chkPokazRaport.Name = "chkPokazRaport";
            this.chkPokazRaport.TabIndex = 10;
            // 
            // butPrzerwij
            // 
            this.butPrzerwij.Image = ((System.Drawing.Image)(resources.GetObject("butPrzerwij.Image")));
            this.butPrzerwij.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butPrzerwij.Location = new System.Drawing.Point(602, 591);
            this.butPrzerwij.Margin = new System.Windows.Forms.Padding(4);
            this.butPrzerwij.Name = "butPrzerwij";
            this.butPrzerwij.Size = new System.Drawing.Size(180, 48);
            this.butPrzerwij.TabIndex = 0;
            this.butPrzerwij.Text = "    Przerwij operację";
            this.butPrzerwij.UseVisualStyleBackColor = true;
            this.butPrzerwij.Click += new System.EventHandler(this.butPrzerwij_Click);
            // 
            // dGProdukty
            // 
            this.dGProdukty.AutoScroll = true;
            this.tLPpro.SetColumnSpan(this.dGProdukty, 3);
            this.dGProdukty.ContextMenuStrip = this.contextMenuStrip1;
            this.dGProdukty.Controls.Add(this.radWaitingBar1);
            this.dGProdukty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGProdukty.Location = new System.Drawing.Point(5, 5);
            this.dGProdukty.Margin = new System.Windows.Forms.Padding(5);
            // 
            // 
            // 
            this.dGProdukty.MasterTemplate.AllowAddNewRow = false;
            this.dGProdukty.MasterTemplate.AllowCellContextMenu = false;
            this.dGProdukty.MasterTemplate.AllowColumnChooser = false;
            this.dGProdukty.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dGProdukty.MasterTemplate.AllowDeleteRow = false;
            this.dGProdukty.MasterTemplate.AllowDragToGroup = false;
            this.dGProdukty.MasterTemplate.AllowRowHeaderContextMenu = false;
            gridViewCheckBoxColumn1.CheckFilteredRows = false;
            gridViewCheckBoxColumn1.EnableHeaderCheckBox = true;
            gridViewCheckBoxColumn1.FieldName = "EksportujDoAllegro";
            gridViewCheckBoxColumn1.HeaderText = "   Eksp z Symf";
            gridViewCheckBoxColumn1.Name = "eksportDoSklepu";
            gridViewCheckBoxColumn1.Width = 112;
            gridViewCheckBoxColumn2.FieldName = "ZwalidujAtrybuty";
            gridViewCheckBoxColumn2.HeaderText = "   Akt atrybutów";
            gridViewCheckBoxColumn2.Name = "zwalidujAtrybuty";
            gridViewCheckBoxColumn2.ReadOnly = true;
            gridViewCheckBoxColumn2.Width = 112;
            gridViewTextBoxColumn1.DataType = typeof(int);
            gridViewTextBoxColumn1.FieldName = "Id_StanyMinIMax";
            gridViewTextBoxColumn1.HeaderText = "Id_StanyMinIMax";
            gridViewTextBoxColumn1.Name = "id_StanyMinIMax";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 112;
            gridViewTextBoxColumn2.DataType = typeof(int);
            gridViewTextBoxColumn2.FieldName = "idProdObrot";
            gridViewTextBoxColumn2.HeaderText = "idProdObrot";
            gridViewTextBoxColumn2.Name = "idProdObrot";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 112;
            gridViewTextBoxColumn3.DataType = typeof(int);
            gridViewTextBoxColumn3.FieldName = "idWizAtr";
            gridViewTextBoxColumn3.HeaderText = "idWizAtr";
            gridViewTextBoxColumn3.Name = "idWizard";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 112;
            gridViewTextBoxColumn4.FieldName = "KodKreskowy";
            gridViewTextBoxColumn4.HeaderText = "Kod kreskowy";
            gridViewTextBoxColumn4.Name = "eanCode";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.Width = 150;
            gridViewTextBoxColumn5.FieldName = "KodKreskowy";
            gridViewTextBoxColumn5.HeaderText = "Kod EAN / SKU";
            gridViewTextBoxColumn5.Name = "skuEAN";
            gridViewTextBoxColumn5.ReadOnly = true;
            gridViewTextBoxColumn5.Width = 169;
            gridViewTextBoxColumn6.FieldName = "SKU_Psrodek";
            gridViewTextBoxColumn6.HeaderText = "SKU pośrednie";
            gridViewTextBoxColumn6.Name = "skuPosredni";
            gridViewTextBoxColumn6.ReadOnly = true;
            gridViewTextBoxColumn6.Width = 169;
            gridViewTextBoxColumn7.FieldName = "kodKreskowy";
            gridViewTextBoxColumn7.HeaderText = "Kod kreskowy";
            gridViewTextBoxColumn7.Name = "kodKreskowy";
            gridViewTextBoxColumn7.ReadOnly = true;
            gridViewTextBoxColumn7.Width = 169;
            gridViewTextBoxColumn8.FieldName = "NazwaProduktu";
            gridViewTextBoxColumn8.HeaderText = "Nazwa produktu";
            gridViewTextBoxColumn8.Name = "nazwaProduktu";
            gridViewTextBoxColumn8.ReadOnly = true;
            gridViewTextBoxColumn8.Width = 312;
            gridViewTextBoxColumn9.FieldName = "Cena";
            gridViewTextBoxColumn9.HeaderText = "Cena netto";
            gridViewTextBoxColumn9.Name = "cenaSklepu";
            gridViewTextBoxColumn9.ReadOnly = true;
            gridViewTextBoxColumn9.Width = 150;
            gridViewTextBoxColumn10.FieldName = "KodKreskowy";
            gridViewTextBoxColumn10.HeaderText = "SKU / EAN";
            gridViewTextBoxColumn10.Name = "uploadSKU";
            gridViewTextBoxColumn10.ReadOnly = true;
            gridViewTextBoxColumn10.Width = 150;
            gridViewTextBoxColumn11.FieldName = "Stan_shoper";
            gridViewTextBoxColumn11.HeaderText = "Stan M. ";
            gridViewTextBoxColumn11.IsVisible = false;
            gridViewTextBoxColumn11.Name = "stanShoper";
            gridViewTextBoxColumn11.ReadOnly = true;
            gridViewTextBoxColumn11.Width = 150;
            gridViewTextBoxColumn12.FieldName = "IdShoper";
            gridViewTextBoxColumn12.HeaderText = "ID Shoper";
            gridViewTextBoxColumn12.IsVisible = false;
            gridViewTextBoxColumn12.Name = "idshoper";
            gridViewTextBoxColumn12.ReadOnly = true;
            gridViewTextBoxColumn12.Width = 150;
            gridViewTextBoxColumn13.FieldName = "Nr_magazynu";
            gridViewTextBoxColumn13.HeaderText = "Nr Mag  ";
            gridViewTextBoxColumn13.IsVisible = false;
            gridViewTextBoxColumn13.Name = "nrmagazynu";
            gridViewTextBoxColumn13.ReadOnly = true;
            gridViewTextBoxColumn13.Width = 150;
            gridViewTextBoxColumn14.FieldName = "Id_Wizard";
            gridViewTextBoxColumn14.HeaderText = "Id_Wizard";
            gridViewTextBoxColumn14.IsVisible = false;
            gridViewTextBoxColumn14.Name = "Id_Wizard";
            gridViewTextBoxColumn14.ReadOnly = true;
            gridViewTextBoxColumn14.Width = 150;
            gridViewTextBoxColumn15.FieldName = "Waga";
            gridViewTextBoxColumn15.HeaderText = "Waga";
            gridViewTextBoxColumn15.IsVisible = false;
            gridViewTextBoxColumn15.Name = "waga";
            gridViewTextBoxColumn15.ReadOnly = true;
            gridViewTextBoxColumn15.Width = 150;
            gridViewDecimalColumn1.FieldName = "Stan";
            gridViewDecimalColumn1.HeaderText = "Stan symf";
            gridViewDecimalColumn1.Name = "stanMagazynu";
            gridViewDecimalColumn1.ReadOnly = true;
            gridViewDecimalColumn1.Width = 112;
            gridViewDecimalColumn2.FieldName = "Vat";
            gridViewDecimalColumn2.HeaderText = "    VAT";
            gridViewDecimalColumn2.Name = "vatStawka";
            gridViewDecimalColumn2.ReadOnly = true;
            gridViewDecimalColumn2.Width = 156;
            gridViewDecimalColumn3.FieldName = "Vat";
            gridViewDecimalColumn3.HeaderText = "    VAT";
            gridViewDecimalColumn3.Name = "Vat";
            gridViewDecimalColumn3.ReadOnly = true;
            gridViewDecimalColumn3.Width = 156;
            gridViewDecimalColumn4.FieldName = "Vat";
            gridViewDecimalColumn4.HeaderText = "    VAT";
            gridViewDecimalColumn4.Name = "vatAlleg";
            gridViewDecimalColumn4.ReadOnly = true;
            gridViewDecimalColumn4.Width = 156;
            gridViewTextBoxColumn16.FieldName = "Id";
            gridViewTextBoxColumn16.HeaderText = "Id";
            gridViewTextBoxColumn16.Name = "id";
            gridViewTextBoxColumn16.ReadOnly = true;
            gridViewTextBoxColumn16.Width = 150;
            gridViewDecimalColumn5.FieldName = "EksportujStanDoSklepu";
            gridViewDecimalColumn5.HeaderText = "    Eksporyt Stanu";
            gridViewDecimalColumn5.Name = "eksportStanDoSklepu";
            gridViewDecimalColumn5.Width = 188;
            gridViewCheckBoxColumn3.FieldName = "EksportujDoSklepu";
            gridViewCheckBoxColumn3.HeaderText = "    Eksport Auk.";
            gridViewCheckBoxColumn3.Name = "eksportAuk";
            gridViewCheckBoxColumn3.ReadOnly = true;
            gridViewCheckBoxColumn3.Width = 138;
            gridViewDecimalColumn6.FieldName = "TrybAllegro";
            gridViewDecimalColumn6.HeaderText = "    Tryb";
            gridViewDecimalColumn6.Name = "trybAuk";
            gridViewDecimalColumn6.ReadOnly = true;
            gridViewDecimalColumn6.Width = 150;
            gridViewDecimalColumn7.FieldName = "FreeDeliveryOver";
            gridViewDecimalColumn7.HeaderText = "    Darmowa Dostawa Od";
            gridViewDecimalColumn7.Name = "dd_od";
            gridViewDecimalColumn7.ReadOnly = true;
            gridViewDecimalColumn7.Width = 150;
            gridViewDecimalColumn8.FieldName = "DostawaDarmowa";
            gridViewDecimalColumn8.HeaderText = "    DD Allegro";
            gridViewDecimalColumn8.Name = "dd_najtansza";
            gridViewDecimalColumn8.ReadOnly = true;
            gridViewDecimalColumn8.Width = 150;
            gridViewDecimalColumn9.FieldName = "IlDniNiewysylki";
            gridViewDecimalColumn9.HeaderText = "    Dni Niewysyłki";
            gridViewDecimalColumn9.Name = "ilDniNiewysylki";
            gridViewDecimalColumn9.Width = 150;
            gridViewDecimalColumn10.FieldName = "IsDostawaDarmowa";
            gridViewDecimalColumn10.HeaderText = "    Dostawa Darmowa";
            gridViewDecimalColumn10.Name = "dd";
            gridViewDecimalColumn10.ReadOnly = true;
            gridViewDecimalColumn10.Width = 150;
            gridViewDecimalColumn11.FieldName = "IsDostawaDarmowaMod";
            gridViewDecimalColumn11.HeaderText = "    Dostawa Darmowa";
            gridViewDecimalColumn11.Name = "DDMod";
            gridViewDecimalColumn11.ReadOnly = true;
            gridViewDecimalColumn11.Width = 150;
            gridViewDecimalColumn12.FieldName = "OperationType";
            gridViewDecimalColumn12.HeaderText = "OperationType";
            gridViewDecimalColumn12.Name = "operationType";
            gridViewDecimalColumn12.ReadOnly = true;
            gridViewDecimalColumn12.Width = 150;
            gridViewDecimalColumn13.FieldName = "IdShoper";
            gridViewDecimalColumn13.HeaderText = "IdShoper";
            gridViewDecimalColumn13.Name = "idShoper";
            gridViewDecimalColumn13.ReadOnly = true;
            gridViewDecimalColumn13.Width = 150;
            gridViewDecimalColumn14.FieldName = "CzasDostawyInt";
            gridViewDecimalColumn14.HeaderText = "    Czas Dostwy";
            gridViewDecimalColumn14.Name = "czasDostawy";
            gridViewDecimalColumn14.ReadOnly = true;
            gridViewDecimalColumn14.Width = 150;
            gridViewDecimalColumn15.FieldName = "CzasDostawy";
            gridViewDecimalColumn15.HeaderText = "    Czas Dostawy";
            gridViewDecimalColumn15.Name = "shippingRates";
            gridViewDecimalColumn15.ReadOnly = true;
            gridViewDecimalColumn15.Width = 150;
            gridViewDecimalColumn16.FieldName = "AktualnaCenaSprzedazy";
            gridViewDecimalColumn16.HeaderText = "    Cena Sprzedaży Aktual";
            gridViewDecimalColumn16.Name = "aktualnaCenaSprzedazy";
            gridViewDecimalColumn16.ReadOnly = true;
            gridViewDecimalColumn16.Width = 150;
            gridViewDecimalColumn17.FieldName = "HistoriaCenSprzedazy";
            gridViewDecimalColumn17.HeaderText = "    Historia Cen Sprzedaży";
            gridViewDecimalColumn17.Name = "historiaCenSprzedazy";
            gridViewDecimalColumn17.ReadOnly = true;
            gridViewDecimalColumn17.Width = 150;
            gridViewDecimalColumn18.FieldName = "IloscHistoriaCenPomocniczna";
            gridViewDecimalColumn18.HeaderText = "    Ilosć wspomn Hist";
            gridViewDecimalColumn18.Name = "czyMalejąceCeny";
            gridViewDecimalColumn18.ReadOnly = true;
            gridViewDecimalColumn18.Width = 150;
            gridViewTextBoxColumn17.FieldName = "FreeDeliveryOver";
            gridViewTextBoxColumn17.HeaderText = "    Darmowa Dostawa Od POP";
            gridViewTextBoxColumn17.Name = "ddPop";
            gridViewTextBoxColumn17.ReadOnly = true;
            gridViewTextBoxColumn17.Width = 150;
            gridViewDecimalColumn19.FieldName = "IstniejeDostawaPlatnaGoraKoszta";
            gridViewDecimalColumn19.HeaderText = "    Górny koszt dostawy";
            gridViewDecimalColumn19.Name = "TopCostGurna";
            gridViewDecimalColumn19.ReadOnly = true;
            gridViewDecimalColumn19.Width = 156;
            gridViewCheckBoxColumn4.FieldName = "IstniejeDostawaPlatnaNiestandardKoszt";
            gridViewCheckBoxColumn4.HeaderText = "   Nst kosz Alleg";
            gridViewCheckBoxColumn4.Name = "platnegdekszAlleg";
            gridViewCheckBoxColumn4.ReadOnly = true;
            gridViewCheckBoxColumn4.Width = 156;
            gridViewDecimalColumn20.FieldName = "IstniejeDostawaPlatnaGoraKoszta";
            gridViewDecimalColumn20.HeaderText = "    Górny koszt dostaw Allleg";
            gridViewDecimalColumn20.Name = "TopCostGuruaAlleg";
            gridViewDecimalColumn20.ReadOnly = true;
            gridViewDecimalColumn20.Width = 156;
            gridViewDecimalColumn21.FieldName = "IstniejeDostawaPlatnaGoraKoszta";
            gridViewDecimalColumn21.HeaderText = "    Górny koszt dostaw Cen Pop";
            gridViewDecimalColumn21.Name = "TopCostGuruaCenPOP";
            gridViewDecimalColumn21.ReadOnly = true;
            gridViewDecimalColumn21.Width = 156;
            gridViewCheckBoxColumn5.FieldName = "SkasujZeSklepu";
            gridViewCheckBoxColumn5.HeaderText = "    Skasuj P. ze Sklepu";
            gridViewCheckBoxColumn5.IsVisible = false;
            gridViewCheckBoxColumn5.Name = "skasujPoProduktachZeSklepu";
            gridViewCheckBoxColumn5.ReadOnly = true;
            gridViewCheckBoxColumn5.Width = 188;
            gridViewDecimalColumn22.FieldName = "IdShoper";
            gridViewDecimalColumn22.HeaderText = "IdShoper";
            gridViewDecimalColumn22.IsVisible = false;
            gridViewDecimalColumn22.Name = "IdShopera";
            gridViewDecimalColumn22.ReadOnly = true;
            gridViewDecimalColumn22.Width = 188;
            gridViewDecimalColumn23.FieldName = "LiczbaWariantówWSklepie";
            gridViewDecimalColumn23.HeaderText = "    Liczba warintów w sklepie";
            gridViewDecimalColumn23.IsVisible = false;
            gridViewDecimalColumn23.Name = "LiczbaWariantówWSklepie";
            gridViewDecimalColumn23.ReadOnly = true;
            gridViewDecimalColumn23.Width = 188;
            gridViewDecimalColumn24.FieldName = "IdShopera";
            gridViewDecimalColumn24.HeaderText = "    ID Shopera z FOR";
            gridViewDecimalColumn24.IsVisible = false;
            gridViewDecimalColumn24.Name = "IdShoper2";
            gridViewDecimalColumn24.ReadOnly = true;
            gridViewDecimalColumn24.Width = 188;
            gridViewDecimalColumn25.FieldName = "LiczbaWariantów";
            gridViewDecimalColumn25.HeaderText = "    Liczba wariantów";
            gridViewDecimalColumn25.IsVisible = false;
            gridViewDecimalColumn25.Name = "LiczbaWariantów";
            gridViewDecimalColumn25.ReadOnly = true;
            gridViewDecimalColumn25.Width = 188;
            gridViewDecimalColumn26.FieldName = "IdShoperaZWarinatu";
            gridViewDecimalColumn26.HeaderText = "    ID Shopera z FOR DLa WS";
            gridViewDecimalColumn26.IsVisible = false;
            gridViewDecimalColumn26.Name = "IdShoperaZWarinatu";
            gridViewDecimalColumn26.ReadOnly = true;
            gridViewDecimalColumn26.Width = 188;
            gridViewDecimalColumn27.FieldName = "IdShoper";
            gridViewDecimalColumn27.HeaderText = "  Id Shoper";
            gridViewDecimalColumn27.IsVisible = false;
            gridViewDecimalColumn27.Name = "idShoper2";
            gridViewDecimalColumn27.ReadOnly = true;
            gridViewDecimalColumn27.Width = 188;
            gridViewDecimalColumn28.FieldName = "PrzekazStok";
            gridViewDecimalColumn28.HeaderText = "    Przekazuj Na Stok";
            gridViewDecimalColumn28.IsVisible = false;
            gridViewDecimalColumn28.Name = "PrzekazStok";
            gridViewDecimalColumn28.ReadOnly = true;
            gridViewDecimalColumn28.Width = 188;
            gridViewDecimalColumn29.FieldName = "IdBaselinker";
            gridViewDecimalColumn29.HeaderText = "IdBaselinker";
            gridViewDecimalColumn29.IsVisible = false;
            gridViewDecimalColumn29.Name = "IdBaselinker";
            gridViewDecimalColumn29.ReadOnly = true;
            gridViewDecimalColumn29.Width = 188;
            gridViewDecimalColumn30.FieldName = "IdBaselinkera";
            gridViewDecimalColumn30.HeaderText = "    IdBaselinkera (mod)";
            gridViewDecimalColumn30.IsVisible = false;
            gridViewDecimalColumn30.Name = "idBasel";
            gridViewDecimalColumn30.ReadOnly = true;
            gridViewDecimalColumn30.Width = 188;
            gridViewDecimalColumn31.FieldName = "TrybBaselinker";
            gridViewDecimalColumn31.HeaderText = "    Tryb Baselinker";
            gridViewDecimalColumn31.IsVisible = false;
            gridViewDecimalColumn31.Name = "TrybBaselinker";
            gridViewDecimalColumn31.ReadOnly = true;
            gridViewDecimalColumn31.Width = 188;
            gridViewDecimalColumn32.FieldName = "TrybBaselinkera";
            gridViewDecimalColumn32.HeaderText = "    Tryb Baselinkera (mod)";
            gridViewDecimalColumn32.IsVisible = false;
            gridViewDecimalColumn32.Name = "TrybBase";
            gridViewDecimalColumn32.ReadOnly = true;
            gridViewDecimalColumn32.Width = 188;
            gridViewDecimalColumn33.FieldName = "Parent_id";
            gridViewDecimalColumn33.HeaderText = "    Parent_id";
            gridViewDecimalColumn33.IsVisible = false;
            gridViewDecimalColumn33.Name = "ParentId";
            gridViewDecimalColumn33.ReadOnly = true;
            gridViewDecimalColumn33.Width = 188;
            gridViewDecimalColumn34.FieldName = "Name";
            gridViewDecimalColumn34.HeaderText = "    Name";
            gridViewDecimalColumn34.IsVisible = false;
            gridViewDecimalColumn34.Name = "Name";
            gridViewDecimalColumn34.ReadOnly = true;
            gridViewDecimalColumn34.Width = 112;
            gridViewTextBoxColumn18.FieldName = "Price";
            gridViewTextBoxColumn18.HeaderText = "    Price";
            gridViewTextBoxColumn18.IsVisible = false;
            gridViewTextBoxColumn18.Name = "Price";
            gridViewTextBoxColumn18.ReadOnly = true;
            gridViewTextBoxColumn18.Width = 112;
            gridViewTextBoxColumn19.FieldName = "Weight";
            gridViewTextBoxColumn19.HeaderText = "    Weight";
            gridViewTextBoxColumn19.IsVisible = false;
            gridViewTextBoxColumn19.Name = "Weight";
            gridViewTextBoxColumn19.ReadOnly = true;
            gridViewTextBoxColumn19.Width = 112;
            gridViewTextBoxColumn20.FieldName = "Sku";
            gridViewTextBoxColumn20.HeaderText = "    Sku";
            gridViewTextBoxColumn20.IsVisible = false;
            gridViewTextBoxColumn20.Name = "Sku";
            gridViewTextBoxColumn20.ReadOnly = true;
            gridViewTextBoxColumn20.Width = 112;
            gridViewTextBoxColumn21.FieldName = "Ean";
            gridViewTextBoxColumn21.HeaderText = "    Ean";
            gridViewTextBoxColumn21.IsVisible = false;
            gridViewTextBoxColumn21.Name = "Ean";
            gridViewTextBoxColumn21.ReadOnly = true;
            gridViewTextBoxColumn21.Width = 112;
            gridViewCheckBoxColumn6.FieldName = "Default";
            gridViewCheckBoxColumn6.HeaderText = "    Default";
            gridViewCheckBoxColumn6.IsVisible = false;
            gridViewCheckBoxColumn6.Name = "Default";
            gridViewCheckBoxColumn6.ReadOnly = true;
            gridViewCheckBoxColumn6.Width = 112;
            gridViewDateTimeColumn1.FieldName = "DataAktualizacji";
            gridViewDateTimeColumn1.HeaderText = "Data Aktualizacji";
            gridViewDateTimeColumn1.Name = "DataAktualizacji";
            gridViewDateTimeColumn1.ReadOnly = true;
            gridViewDateTimeColumn1.Width = 125;
            gridViewDateTimeColumn2.FieldName = "DataExportu";
            gridViewDateTimeColumn2.HeaderText = "Data Eksportu";
            gridViewDateTimeColumn2.Name = "DataEksportu";
            gridViewDateTimeColumn2.ReadOnly = true;
            gridViewDateTimeColumn2.Width = 125;
            gridViewCheckBoxColumn7.FieldName = "AllegroActivated";
            gridViewCheckBoxColumn7.HeaderText = "    Alegro Activated";
            gridViewCheckBoxColumn7.Name = "AllegroActivated";
            gridViewCheckBoxColumn7.ReadOnly = true;
            gridViewCheckBoxColumn7.Width = 156;
            gridViewCheckBoxColumn8.FieldName = "WholesalePriceListActivation";
            gridViewCheckBoxColumn8.HeaderText = "    WholesalePriceListActivation";
            gridViewCheckBoxColumn8.IsVisible = false;
            gridViewCheckBoxColumn8.Name = "WholesalePriceListActivation";
            gridViewCheckBoxColumn8.ReadOnly = true;
            gridViewCheckBoxColumn8.Width = 188;
            gridViewCheckBoxColumn9.FieldName = "CzyUkrytyPoLiscie";
            gridViewCheckBoxColumn9.HeaderText = "    Ukryty wyliste";
            gridViewCheckBoxColumn9.IsVisible = false;
            gridViewCheckBoxColumn9.Name = "CzyUkrytyPoLiscie";
            gridViewCheckBoxColumn9.ReadOnly = true;
            gridViewCheckBoxColumn9.Width = 188;
            gridViewCheckBoxColumn10.FieldName = "CzyUkrytyIndywidualnie";
            gridViewCheckBoxColumn10.HeaderText = "    Ukryty indy";
            gridViewCheckBoxColumn10.IsVisible = false;
            gridViewCheckBoxColumn10.Name = "CzyUkrytyIndywidualnie";
            gridViewCheckBoxColumn10.ReadOnly = true;
            gridViewCheckBoxColumn10.Width = 188;
            gridViewTextBoxColumn22.FieldName = "Allegro_id";
            gridViewTextBoxColumn22.HeaderText = "    Allegro_id";
            gridViewTextBoxColumn22.IsVisible = false;
            gridViewTextBoxColumn22.Name = "Allegro_id";
            gridViewTextBoxColumn22.Width = 188;
            gridViewCheckBoxColumn11.FieldName = "hasBids";
            gridViewCheckBoxColumn11.HeaderText = "    Czy licyta bez oferty";
            gridViewCheckBoxColumn11.IsVisible = false;
            gridViewCheckBoxColumn11.Name = "hasBids";
            gridViewCheckBoxColumn11.ReadOnly = true;
            gridViewCheckBoxColumn11.Width = 188;
            gridViewTextBoxColumn23.FieldName = "OfferId";
            gridViewTextBoxColumn23.HeaderText = "    OfferId";
            gridViewTextBoxColumn23.IsVisible = false;
            gridViewTextBoxColumn23.Name = "OfferId";
            gridViewTextBoxColumn23.ReadOnly = true;
            gridViewTextBoxColumn23.Width = 188;
            gridViewTextBoxColumn24.FieldName = "CompilationOfferId";
            gridViewTextBoxColumn24.HeaderText = "    CompilationOfferId";
            gridViewTextBoxColumn24.IsVisible = false;
            gridViewTextBoxColumn24.Name = "CompilationOfferId";
            gridViewTextBoxColumn24.ReadOnly = true;
            gridViewTextBoxColumn24.Width = 188;
            gridViewTextBoxColumn25.FieldName = "PriceCurrency";
            gridViewTextBoxColumn25.HeaderText = "    PriceCurrency";
            gridViewTextBoxColumn25.IsVisible = false;
            gridViewTextBoxColumn25.Name = "PriceCurrency";
            gridViewTextBoxColumn25.ReadOnly = true;
            gridViewTextBoxColumn25.Width = 188;
            gridViewTextBoxColumn26.FieldName = "PriceType";
            gridViewTextBoxColumn26.HeaderText = "    PriceType";
            gridViewTextBoxColumn26.IsVisible = false;
            gridViewTextBoxColumn26.Name = "PriceType";
            gridViewTextBoxColumn26.ReadOnly = true;
            gridViewTextBoxColumn26.Width = 188;
            gridViewCheckBoxColumn12.FieldName = "BundleEnabled";
            gridViewCheckBoxColumn12.HeaderText = "    BundleEnabled";
            gridViewCheckBoxColumn12.IsVisible = false;
            gridViewCheckBoxColumn12.Name = "BundleEnabled";
            gridViewCheckBoxColumn12.ReadOnly = true;
            gridViewCheckBoxColumn12.Width = 188;
            gridViewTextBoxColumn27.FieldName = "BundleParentOfferId";
            gridViewTextBoxColumn27.HeaderText = "    BundleParentOfferId";
            gridViewTextBoxColumn27.IsVisible = false;
            gridViewTextBoxColumn27.Name = "BundleParentOfferId";
            gridViewTextBoxColumn27.ReadOnly = true;
            gridViewTextBoxColumn27.Width = 188;
            gridViewDecimalColumn35.FieldName = "CreationStartTicks";
            gridViewDecimalColumn35.HeaderText = "    CreationStartTicks";
            gridViewDecimalColumn35.IsVisible = false;
            gridViewDecimalColumn35.Name = "CreationStartTicks";
            gridViewDecimalColumn35.ReadOnly = true;
            gridViewDecimalColumn35.Width = 188;
            gridViewTextBoxColumn28.FieldName = "LastActionName";
            gridViewTextBoxColumn28.HeaderText = "    LastActionName";
            gridViewTextBoxColumn28.IsVisible = false;
            gridViewTextBoxColumn28.Name = "LastActionName";
            gridViewTextBoxColumn28.ReadOnly = true;
            gridViewTextBoxColumn28.Width = 188;
            gridViewDateTimeColumn3.FieldName = "LastActionDate";
            gridViewDateTimeColumn3.HeaderText = "    LastActionDate";
            gridViewDateTimeColumn3.IsVisible = false;
            gridViewDateTimeColumn3.Name = "LastActionDate";
            gridViewDateTimeColumn3.ReadOnly = true;
            gridViewDateTimeColumn3.Width = 188;
            gridViewTextBoxColumn29.FieldName = "AllegroExportStatus";
            gridViewTextBoxColumn29.HeaderText = "    AllegroExportStatus";
            gridViewTextBoxColumn29.IsVisible = false;
            gridViewTextBoxColumn29.Name = "AllegroExportStatus";
            gridViewTextBoxColumn29.ReadOnly = true;
            gridViewTextBoxColumn29.Width = 188;
            gridViewTextBoxColumn30.FieldName = "AllegroExportScheduledTime";
            gridViewTextBoxColumn30.HeaderText = "    AllegroExportScheduledTime";
            gridViewTextBoxColumn30.IsVisible = false;
            gridViewTextBoxColumn30.Name = "AllegroExportScheduledTime";
            gridViewTextBoxColumn30.ReadOnly = true;
            gridViewTextBoxColumn30.Width = 188;
            gridViewTextBoxColumn31.FieldName = "AllegroExportPendingStatus";
            gridViewTextBoxColumn31.HeaderText = "    AllegroExportPendingStatus";
            gridViewTextBoxColumn31.IsVisible = false;
            gridViewTextBoxColumn31.Name = "AllegroExportPendingStatus";
            gridViewTextBoxColumn31.ReadOnly = true;
            gridViewTextBoxColumn31.Width = 188;
            gridViewTextBoxColumn32.FieldName = "PublicationStatus";
            gridViewTextBoxColumn32.HeaderText = "    PublicationStatus";
            gridViewTextBoxColumn32.IsVisible = false;
            gridViewTextBoxColumn32.Name = "PublicationStatus";
            gridViewTextBoxColumn32.ReadOnly = true;
            gridViewTextBoxColumn32.Width = 188;
            gridViewTextBoxColumn33.FieldName = "PublicationEndingDate";
            gridViewTextBoxColumn33.HeaderText = "    PublicationEndingDate";
            gridViewTextBoxColumn33.IsVisible = false;
            gridViewTextBoxColumn33.Name = "PublicationEndingDate";
            gridViewTextBoxColumn33.ReadOnly = true;
            gridViewTextBoxColumn33.Width = 188;
            gridViewTextBoxColumn34.FieldName = "PublicationTitle";
            gridViewTextBoxColumn34.HeaderText = "    PublicationTitle";
            gridViewTextBoxColumn34.IsVisible = false;
            gridViewTextBoxColumn34.Name = "PublicationTitle";
            gridViewTextBoxColumn34.Width = 188;
            gridViewTextBoxColumn35.FieldName = "PublicationEndedBy";
            gridViewTextBoxColumn35.HeaderText = "    PublicationEndedBy";
            gridViewTextBoxColumn35.IsVisible = false;
            gridViewTextBoxColumn35.Name = "PublicationEndedBy";
            gridViewTextBoxColumn35.ReadOnly = true;
            gridViewTextBoxColumn35.Width = 188;
            gridViewTextBoxColumn36.FieldName = "PublicationStartingDate";
            gridViewTextBoxColumn36.HeaderText = "    PublicationStartingDate";
            gridViewTextBoxColumn36.IsVisible = false;
            gridViewTextBoxColumn36.Name = "PublicationStartingDate";
            gridViewTextBoxColumn36.ReadOnly = true;
            gridViewTextBoxColumn36.Width = 188;
            gridViewCheckBoxColumn13.FieldName = "KasujPoEksporcie";
            gridViewCheckBoxColumn13.HeaderText = "    KasujPoEksporcie";
            gridViewCheckBoxColumn13.IsVisible = false;
            gridViewCheckBoxColumn13.Name = "KasujPoEksporcie";
            gridViewCheckBoxColumn13.ReadOnly = true;
            gridViewCheckBoxColumn13.Width = 188;
            gridViewTextBoxColumn40.FieldName = "RokZSymfa";
            gridViewTextBoxColumn40.HeaderText = "RokZSymfa";
            gridViewTextBoxColumn40.IsVisible = false;
            gridViewTextBoxColumn40.Name = "RokZSymfa";
            gridViewTextBoxColumn40.ReadOnly = true;
            gridViewTextBoxColumn40.Width = 188;
            gridViewDecimalColumn36.FieldName = "MiesiacZSymfa";
            gridViewDecimalColumn36.HeaderText = "    MiesiacZSymfa";
            gridViewDecimalColumn36.IsVisible = false;
            gridViewDecimalColumn36.Name = "MiesiacZSymfa";
            gridViewDecimalColumn36.ReadOnly = true;
            gridViewDecimalColumn36.Width = 188;
            gridViewDecimalColumn37.FieldName = "DzienZSymfa";
            gridViewDecimalColumn37.HeaderText = "    DzienZSymfa";
            gridViewDecimalColumn37.IsVisible = false;
            gridViewDecimalColumn37.Name = "DzienZSymfa";
            gridViewDecimalColumn37.ReadOnly = true;
            gridViewDecimalColumn37.Width = 188;
            gridViewTextBoxColumn41.FieldName = "KodProduktu";
            gridViewTextBoxColumn41.HeaderText = "    KodProduktu";
            gridViewTextBoxColumn41.IsVisible = false;
            gridViewTextBoxColumn41.Name = "KodProduktu";
            gridViewTextBoxColumn41.ReadOnly = true;
            gridViewTextBoxColumn41.Width = 188;
            gridViewDateTimeColumn4.FieldName = "RelistedEndedTime";
            gridViewDateTimeColumn4.HeaderText = "    RelistedEndedTime";
            gridViewDateTimeColumn4.IsVisible = false;
            gridViewDateTimeColumn4.Name = "RelistedEndedTime";
            gridViewDateTimeColumn4.ReadOnly = true;
            gridViewDateTimeColumn4.Width = 188;
            gridViewDecimalColumn38.FieldName = "ProdukCenaOverwriteIsOverwritePriceOnExport";
            gridViewDecimalColumn38.HeaderText = "    ProdukCenaOverwriteIsOverw...";
            gridViewDecimalColumn38.Name = "ProdukCenaOverwriteIsOverwritePriceOnExport";
            gridViewDecimalColumn38.ReadOnly = true;
            gridViewDecimalColumn38.Width = 188;
            gridViewDecimalColumn39.FieldName = "ProdukCenaOverwritePrice";
            gridViewDecimalColumn39.HeaderText = "   ProdukCenaOverwritePrice";
            gridViewDecimalColumn39.Name = "ProdukCenaOverwritePrice";
            gridViewDecimalColumn39.ReadOnly = true;
            gridViewDecimalColumn39.Width = 188;
            gridViewComboBoxColumn1.FieldName = "ProdukCenaOverwritePriceLastChangeDate";
            gridViewComboBoxColumn1.HeaderText = "   ProdukCenaOverwritePriceL...";
            gridViewComboBoxColumn1.Name = "ProdukCenaOverwritePriceLastChangeDate";
            gridViewComboBoxColumn1.Width = 188;
            gridViewTextBoxColumn42.FieldName = "ProdukCenaOverwriteIsOverwritePriceOnExport";
            gridViewTextBoxColumn42.HeaderText = "   ProdukCenaOverwriteIsView...";
            gridViewTextBoxColumn42.Name = "ProdukCenaOverwriteIsViewOverwritePrice";
            gridViewTextBoxColumn42.Width = 188;
            gridViewTextBoxColumn43.FieldName = "Id_TowaryCenyCenaOdwlaszcza";
            gridViewTextBoxColumn43.HeaderText = "   stawka VAT zakup netto";
            gridViewTextBoxColumn43.Name = "Id_TowaryCenyCenaOdwlaszcza";
            gridViewTextBoxColumn43.Width = 188;
            gridViewTextBoxColumn44.FieldName = "Prd_Prd_Stceid";
            gridViewTextBoxColumn44.HeaderText = "   stawka VAT sprzedaż netto";
            gridViewTextBoxColumn44.Name = "Prd_Prd_Stceid";
            gridViewTextBoxColumn44.Width = 188;
            gridViewTextBoxColumn45.FieldName = "Prd_Prd_Stawi";
            gridViewTextBoxColumn45.HeaderText = "   Stawka Vat";
            gridViewTextBoxColumn45.Name = "Prd_Prd_Stawi";
            gridViewTextBoxColumn45.Width = 188;
            gridViewTextBoxColumn46.FieldName = "DostepnyZ";
            gridViewTextBoxColumn46.HeaderText = "   DostepnyZ";
            gridViewTextBoxColumn46.IsVisible = false;
            gridViewTextBoxColumn46.Name = "DostepnyZ";
            gridViewTextBoxColumn46.ReadOnly = true;
            gridViewTextBoxColumn46.Width = 188;
            gridViewTextBoxColumn47.FieldName = "Id_TowarKurs";
            gridViewTextBoxColumn47.HeaderText = "   Id_TowarKurs";
            gridViewTextBoxColumn47.Name = "Id_TowarKurs";
            gridViewTextBoxColumn47.Width = 188;
            gridViewTextBoxColumn48.FieldName = "OkresWaznosciZakupu";
            gridViewTextBoxColumn48.HeaderText = "   OkresWaznosciZakupu";
            gridViewTextBoxColumn48.Name = "OkresWaznosciZakupu";
            gridViewTextBoxColumn48.ReadOnly = true;
            gridViewTextBoxColumn48.Width = 188;
            gridViewTextBoxColumn49.FieldName = "CenaDostawyNetto";
            gridViewTextBoxColumn49.HeaderText = "   CenaDostawyNetto";
            gridViewTextBoxColumn49.Name = "CenaDostawyNetto";
            gridViewTextBoxColumn49.ReadOnly = true;
            gridViewTextBoxColumn49.Width = 188;
            gridViewTextBoxColumn50.FieldName = "ImieNazwisko";
            gridViewTextBoxColumn50.HeaderText = "   ImieNazwisko";
            gridViewTextBoxColumn50.Name = "ImieNazwisko";
            gridViewTextBoxColumn50.ReadOnly = true;
            gridViewTextBoxColumn50.Width = 150;
            gridViewTextBoxColumn51.FieldName = "Sellable";
            gridViewTextBoxColumn51.HeaderText = "    Sellable";
            gridViewTextBoxColumn51.IsVisible = false;
            gridViewTextBoxColumn51.Name = "Sellable";
            gridViewTextBoxColumn51.ReadOnly = true;
            gridViewTextBoxColumn51.Width = 112;
            gridViewTextBoxColumn52.FieldName = "SellSchedule";
            gridViewTextBoxColumn52.HeaderText = "    SellSchedule";
            gridViewTextBoxColumn52.IsVisible = false;
            gridViewTextBoxColumn52.Name = "SellSchedule";
            gridViewTextBoxColumn52.ReadOnly = true;
            gridViewTextBoxColumn52.Width = 112;
            gridViewTextBoxColumn53.FieldName = "PurchasableInStore";
            gridViewTextBoxColumn53.HeaderText = "    PurchasableInStore";
            gridViewTextBoxColumn53.IsVisible = false;
            gridViewTextBoxColumn53.Name = "PurchasableInStore";
            gridViewTextBoxColumn53.ReadOnly = true;
            gridViewTextBoxColumn53.Width = 112;
            gridViewTextBoxColumn54.FieldName = "MaximumPurchasableQuantity";
            gridViewTextBoxColumn54.HeaderText = "    MaximumPurchasableQuantity";
            gridViewTextBoxColumn54.IsVisible = false;
            gridViewTextBoxColumn54.Name = "MaximumPurchasableQuantity";
            gridViewTextBoxColumn54.ReadOnly = true;
            gridViewTextBoxColumn54.Width = 112;
            gridViewTextBoxColumn55.FieldName = "SellBegins";
            gridViewTextBoxColumn55.HeaderText = "    SellBegins";
            gridViewTextBoxColumn55.IsVisible = false;
            gridViewTextBoxColumn55.Name = "SellBegins";
            gridViewTextBoxColumn55.ReadOnly = true;
            gridViewTextBoxColumn55.Width = 112;
            gridViewTextBoxColumn56.FieldName = "SellEnds";
            gridViewTextBoxColumn56.HeaderText = "    SellEnds";
            gridViewTextBoxColumn56.IsVisible = false;
            gridViewTextBoxColumn56.Name = "SellEnds";
            gridViewTextBoxColumn56.ReadOnly = true;
            gridViewTextBoxColumn56.Width = 112;
            gridViewTextBoxColumn57.FieldName = "ToBeSet";
            gridViewTextBoxColumn57.HeaderText = "    ToBeSet";
            gridViewTextBoxColumn57.IsVisible = false;
            gridViewTextBoxColumn57.Name = "ToBeSet";
            gridViewTextBoxColumn57.ReadOnly = true;
            gridViewTextBoxColumn57.Width = 112;
            gridViewTextBoxColumn58.FieldName = "Currency";
            gridViewTextBoxColumn58.HeaderText = "    Currency";
            gridViewTextBoxColumn58.IsVisible = false;
            gridViewTextBoxColumn58.Name = "Currency";
            gridViewTextBoxColumn58.ReadOnly = true;
            gridViewTextBoxColumn58.Width = 150;
            gridViewTextBoxColumn59.FieldName = "Version";
            gridViewTextBoxColumn59.HeaderText = "    Version";
            gridViewTextBoxColumn59.IsVisible = false;
            gridViewTextBoxColumn59.Name = "Version";
            gridViewTextBoxColumn59.ReadOnly = true;
            gridViewTextBoxColumn59.Width = 150;
            gridViewTextBoxColumn60.FieldName = "Promotion";
            gridViewTextBoxColumn60.HeaderText = "    Promotion";
            gridViewTextBoxColumn60.IsVisible = false;
            gridViewTextBoxColumn60.Name = "Promotion";
            gridViewTextBoxColumn60.ReadOnly = true;
            gridViewTextBoxColumn60.Width = 150;
            gridViewTextBoxColumn61.FieldName = "AuctionId";
            gridViewTextBoxColumn61.HeaderText = "    AuctionId";
            gridViewTextBoxColumn61.IsVisible = false;
            gridViewTextBoxColumn61.Name = "AuctionId";
            gridViewTextBoxColumn61.ReadOnly = true;
            gridViewTextBoxColumn61.Width = 150;
            gridViewTextBoxColumn62.FieldName = "AllegroAuctionUrl";
            gridViewTextBoxColumn62.HeaderText = "    AllegroAuctionUrl";
            gridViewTextBoxColumn62.IsVisible = false;
            gridViewTextBoxColumn62.Name = "AllegroAuctionUrl";
            gridViewTextBoxColumn62.ReadOnly = true;
            gridViewTextBoxColumn62.Width = 150;
            gridViewTextBoxColumn63.FieldName = "AllegroExportMessage";
            gridViewTextBoxColumn63.HeaderText = "    AllegroExportMessage";
            gridViewTextBoxColumn63.IsVisible = false;
            gridViewTextBoxColumn63.Name = "AllegroExportMessage";
            gridViewTextBoxColumn63.ReadOnly = true;
            gridViewTextBoxColumn63.Width = 150;
            gridViewTextBoxColumn64.FieldName = "Updated";
            gridViewTextBoxColumn64.HeaderText = "    Updated";
            gridViewTextBoxColumn64.IsVisible = false;
            gridViewTextBoxColumn64.Name = "Updated";
            gridViewTextBoxColumn64.ReadOnly = true;
            gridViewTextBoxColumn64.Width = 150;
            gridViewTextBoxColumn65.FieldName = "RwMode";
            gridViewTextBoxColumn65.HeaderText = "    RwMode";
            gridViewTextBoxColumn65.IsVisible = false;
            gridViewTextBoxColumn65.Name = "RwMode";
            gridViewTextBoxColumn65.ReadOnly = true;
            gridViewTextBoxColumn65.Width = 150;
            gridViewTextBoxColumn66.FieldName = "AccessToken";
            gridViewTextBoxColumn66.HeaderText = "    AccessToken";
            gridViewTextBoxColumn66.IsVisible = false;
            gridViewTextBoxColumn66.Name = "AccessToken";
            gridViewTextBoxColumn66.ReadOnly = true;
            gridViewTextBoxColumn66.Width = 150;
            gridViewTextBoxColumn67.FieldName = "RefreshToken";
            gridViewTextBoxColumn67.HeaderText = "    RefreshToken";
            gridViewTextBoxColumn67.IsVisible = false;
            gridViewTextBoxColumn67.Name = "RefreshToken";
            gridViewTextBoxColumn67.ReadOnly = true;
            gridViewTextBoxColumn67.Width = 150;
            gridViewTextBoxColumn68.FieldName = "AllegroProfileId";
            gridViewTextBoxColumn68.HeaderText = "    AllegroProfileId";
            gridViewTextBoxColumn68.IsVisible = false;
            gridViewTextBoxColumn68.Name = "AllegroProfileId";
            gridViewTextBoxColumn68.ReadOnly = true;
            gridViewTextBoxColumn68.Width = 150;
            gridViewTextBoxColumn69.FieldName = "Format";
            gridViewTextBoxColumn69.HeaderText = "    Format";
            gridViewTextBoxColumn69.IsVisible = false;
            gridViewTextBoxColumn69.Name = "Format";
            gridViewTextBoxColumn69.ReadOnly = true;
            gridViewTextBoxColumn69.Width = 150;
            gridViewTextBoxColumn70.FieldName = "ReferenceId";
            gridViewTextBoxColumn70.HeaderText = "    ReferenceId";
            gridViewTextBoxColumn70.IsVisible = false;
            gridViewTextBoxColumn70.Name = "ReferenceId";
            gridViewTextBoxColumn70.ReadOnly = true;
            gridViewTextBoxColumn70.Width = 150;
            gridViewTextBoxColumn71.FieldName = "ReferenceValue";
            gridViewTextBoxColumn71.HeaderText = "    ReferenceValue";
            gridViewTextBoxColumn71.IsVisible = false;
            gridViewTextBoxColumn71.Name = "ReferenceValue";
            gridViewTextBoxColumn71.ReadOnly = true;
            gridViewTextBoxColumn71.Width = 150;
            gridViewTextBoxColumn72.FieldName = "CreationDate";
            gridViewTextBoxColumn72.HeaderText = "    CreationDate";
            gridViewTextBoxColumn72.IsVisible = false;
            gridViewTextBoxColumn72.Name = "CreationDate";
            gridViewTextBoxColumn72.ReadOnly = true;
            gridViewTextBoxColumn72.Width = 150;
            gridViewTextBoxColumn73.FieldName = "ModificationDate";
            gridViewTextBoxColumn73.HeaderText = "    ModificationDate";
            gridViewTextBoxColumn73.IsVisible = false;
            gridViewTextBoxColumn73.Name = "ModificationDate";
            gridViewTextBoxColumn73.ReadOnly = true;
            gridViewTextBoxColumn73.Width = 150;
            gridViewTextBoxColumn74.FieldName = "EndDate";
            gridViewTextBoxColumn74.HeaderText = "    EndDate";
            gridViewTextBoxColumn74.IsVisible = false;
            gridViewTextBoxColumn74.Name = "EndDate";
            gridViewTextBoxColumn74.ReadOnly = true;
            gridViewTextBoxColumn74.Width = 150;
            gridViewTextBoxColumn75.FieldName = "ShippingRateId";
            gridViewTextBoxColumn75.HeaderText = "    ShippingRateId";
            gridViewTextBoxColumn75.IsVisible = false;
            gridViewTextBoxColumn75.Name = "ShippingRateId";
            gridViewTextBoxColumn75.ReadOnly = true;
            gridViewTextBoxColumn75.Width = 150;
            gridViewTextBoxColumn76.FieldName = "MessageToSeller";
            gridViewTextBoxColumn76.HeaderText = "    MessageToSeller";
            gridViewTextBoxColumn76.IsVisible = false;
            gridViewTextBoxColumn76.Name = "MessageToSeller";
            gridViewTextBoxColumn76.ReadOnly = true;
            gridViewTextBoxColumn76.Width = 150;
            gridViewTextBoxColumn77.FieldName = "CountryCode";
            gridViewTextBoxColumn77.HeaderText = "    CountryCode";
            gridViewTextBoxColumn77.IsVisible = false;
            gridViewTextBoxColumn77.Name = "CountryCode";
            gridViewTextBoxColumn77.ReadOnly = true;
            gridViewTextBoxColumn77.Width = 150;
            gridViewTextBoxColumn78.FieldName = "HelpUrl";
            gridViewTextBoxColumn78.HeaderText = "    HelpUrl";
            gridViewTextBoxColumn78.IsVisible = false;
            gridViewTextBoxColumn78.Name = "HelpUrl";
            gridViewTextBoxColumn78.ReadOnly = true;
            gridViewTextBoxColumn78.Width = 150;
            gridViewTextBoxColumn79.FieldName = "FeeRowId";
            gridViewTextBoxColumn79.HeaderText = "FeeRowId";
            gridViewTextBoxColumn79.IsVisible = false;
            gridViewTextBoxColumn79.Name = "FeeRowId";
            gridViewTextBoxColumn79.ReadOnly = true;
            gridViewTextBoxColumn79.Width = 150;
            gridViewTextBoxColumn80.FieldName = "FeeType";
            gridViewTextBoxColumn80.HeaderText = "FeeType";
            gridViewTextBoxColumn80.IsVisible = false;
            gridViewTextBoxColumn80.Name = "FeeType";
            gridViewTextBoxColumn80.ReadOnly = true;
            gridViewTextBoxColumn80.Width = 150;
            gridViewTextBoxColumn81.FieldName = "FeeBalanceDueAmount";
            gridViewTextBoxColumn81.HeaderText = "FeeBalanceDueAmount";
            gridViewTextBoxColumn81.IsVisible = false;
            gridViewTextBoxColumn81.Name = "FeeBalanceDueAmount";
            gridViewTextBoxColumn81.ReadOnly = true;
            gridViewTextBoxColumn81.Width = 150;
            gridViewTextBoxColumn82.FieldName = "FeeCurrency";
            gridViewTextBoxColumn82.HeaderText = "FeeCurrency";
            gridViewTextBoxColumn82.IsVisible = false;
            gridViewTextBoxColumn82.Name = "FeeCurrency";
            gridViewTextBoxColumn82.ReadOnly = true;
            gridViewTextBoxColumn82.Width = 150;
            gridViewTextBoxColumn83.FieldName = "NetFee";
            gridViewTextBoxColumn83.HeaderText = "NetFee";
            gridViewTextBoxColumn83.IsVisible = false;
            gridViewTextBoxColumn83.Name = "NetFee";
            gridViewTextBoxColumn83.ReadOnly = true;
            gridViewTextBoxColumn83.Width = 150;
            gridViewTextBoxColumn84.FieldName = "FeeQuantity";
            gridViewTextBoxColumn84.HeaderText = "FeeQuantity";
            gridViewTextBoxColumn84.IsVisible = false;
            gridViewTextBoxColumn84.Name = "FeeQuantity";
            gridViewTextBoxColumn84.ReadOnly = true;
            gridViewTextBoxColumn84.Width = 150;
            gridViewTextBoxColumn85.FieldName = "GrossFee";
            gridViewTextBoxColumn85.HeaderText = "GrossFee";
            gridViewTextBoxColumn85.IsVisible = false;
            gridViewTextBoxColumn85.Name = "GrossFee";
            gridViewTextBoxColumn85.ReadOnly = true;
            gridViewTextBoxColumn85.Width = 150;
            gridViewTextBoxColumn86.FieldName = "ExportDump";
            gridViewTextBoxColumn86.HeaderText = "ExportDump";
            gridViewTextBoxColumn86.IsVisible = false;
            gridViewTextBoxColumn86.Name = "ExportDump";
            gridViewTextBoxColumn86.ReadOnly = true;
            gridViewTextBoxColumn86.Width = 150;
            gridViewTextBoxColumn87.FieldName = "AllegroExportedDocumentReferenceNumer";
            gridViewTextBoxColumn87.HeaderText = "AllegroExportedDocumentReferenceNumer";
            gridViewTextBoxColumn87.IsVisible = false;
            gridViewTextBoxColumn87.Name = "AllegroExportedDocumentReferenceNumer";
            gridViewTextBoxColumn87.ReadOnly = true;
            gridViewTextBoxColumn87.Width = 150;
            gridViewTextBoxColumn88.FieldName = "AllegroExportedDocumentReferenceDate";
            gridViewTextBoxColumn88.HeaderText = "AllegroExportedDocumentReferenceDate";
            gridViewTextBoxColumn88.IsVisible = false;
            gridViewTextBoxColumn88.Name = "AllegroExportedDocumentReferenceDate";
            gridViewTextBoxColumn88.ReadOnly = true;
            gridViewTextBoxColumn88.Width = 150;
            gridViewTextBoxColumn89.FieldName = "PublicationNoneCurrency";
            gridViewTextBoxColumn89.HeaderText = "PublicationNoneCurrency";
            gridViewTextBoxColumn89.IsVisible = false;
            gridViewTextBoxColumn89.Name = "PublicationNoneCurrency";
            gridViewTextBoxColumn89.ReadOnly = true;
            gridViewTextBoxColumn89.Width = 188;
            gridViewTextBoxColumn90.FieldName = "PublicationPrice";
            gridViewTextBoxColumn90.HeaderText = "PublicationPrice";
            gridViewTextBoxColumn90.IsVisible = false;
            gridViewTextBoxColumn90.Name = "PublicationPrice";
            gridViewTextBoxColumn90.ReadOnly = true;
            gridViewTextBoxColumn90.Width = 188;
            gridViewTextBoxColumn91.FieldName = "PublicationQuantity";
            gridViewTextBoxColumn91.HeaderText = "PublicationQuantity";
            gridViewTextBoxColumn91.IsVisible = false;
            gridViewTextBoxColumn91.Name = "PublicationQuantity";
            gridViewTextBoxColumn91.ReadOnly = true;
            gridViewTextBoxColumn91.Width = 188;
            gridViewTextBoxColumn92.FieldName = "PlProduct";
            gridViewTextBoxColumn92.HeaderText = "PlProduct";
            gridViewTextBoxColumn92.IsVisible = false;
            gridViewTextBoxColumn92.Name = "PlProduct";
            gridViewTextBoxColumn92.ReadOnly = true;
            gridViewTextBoxColumn92.Width = 188;
            gridViewTextBoxColumn93.FieldName = "PlProduct";
            gridViewTextBoxColumn93.HeaderText = "PlProduct";
            gridViewTextBoxColumn93.IsVisible = false;
            gridViewTextBoxColumn93.Name = "PlProduct2";
            gridViewTextBoxColumn93.ReadOnly = true;
            gridViewTextBoxColumn93.Width = 188;
            gridViewTextBoxColumn94.FieldName = "PlPrice";
            gridViewTextBoxColumn94.HeaderText = "PlPrice";
            gridViewTextBoxColumn94.IsVisible = false;
            gridViewTextBoxColumn94.Name = "PlPrice";
            gridViewTextBoxColumn94.ReadOnly = true;
            gridViewTextBoxColumn94.Width = 188;
            gridViewTextBoxColumn95.FieldName = "PlCurrency";
            gridViewTextBoxColumn95.HeaderText = "PlCurrency";
            gridViewTextBoxColumn95.IsVisible = false;
            gridViewTextBoxColumn95.Name = "PlCurrency";
            gridViewTextBoxColumn95.ReadOnly = true;
            gridViewTextBoxColumn95.Width = 188;
            gridViewTextBoxColumn96.FieldName = "Start_czas";
            gridViewTextBoxColumn96.HeaderText = "    Start_czas";
            gridViewTextBoxColumn96.IsVisible = false;
            gridViewTextBoxColumn96.Name = "Start_czas";
            gridViewTextBoxColumn96.ReadOnly = true;
            gridViewTextBoxColumn96.Width = 150;
            gridViewTextBoxColumn97.FieldName = "Stop_czas";
            gridViewTextBoxColumn97.HeaderText = "    Stop_czas";
            gridViewTextBoxColumn97.IsVisible = false;
            gridViewTextBoxColumn97.Name = "Stop_czas";
            gridViewTextBoxColumn97.ReadOnly = true;
            gridViewTextBoxColumn97.Width = 150;
            gridViewTextBoxColumn98.FieldName = "Step1Time";
            gridViewTextBoxColumn98.HeaderText = "    Step1Time";
            gridViewTextBoxColumn98.IsVisible = false;
            gridViewTextBoxColumn98.Name = "Step1Time";
            gridViewTextBoxColumn98.ReadOnly = true;
            gridViewTextBoxColumn98.Width = 150;
            gridViewTextBoxColumn99.FieldName = "Step2Time";
            gridViewTextBoxColumn99.HeaderText = "    Step2Time";
            gridViewTextBoxColumn99.IsVisible = false;
            gridViewTextBoxColumn99.Name = "Step2Time";
            gridViewTextBoxColumn99.ReadOnly = true;
            gridViewTextBoxColumn99.Width = 150;
            gridViewTextBoxColumn100.FieldName = "Step3Time";
            gridViewTextBoxColumn100.HeaderText = "    Step3Time";
            gridViewTextBoxColumn100.IsVisible = false;
            gridViewTextBoxColumn100.Name = "Step3Time";
            gridViewTextBoxColumn100.ReadOnly = true;
            gridViewTextBoxColumn100.Width = 150;
            gridViewTextBoxColumn101.FieldName = "Step4Time";
            gridViewTextBoxColumn101.HeaderText = "    Step4Time";
            gridViewTextBoxColumn101.IsVisible = false;
            gridViewTextBoxColumn101.Name = "Step4Time";
            gridViewTextBoxColumn101.ReadOnly = true;
            gridViewTextBoxColumn101.Width = 150;
            gridViewTextBoxColumn102.FieldName = "Step5Time";
            gridViewTextBoxColumn102.HeaderText = "    Step5Time";
            gridViewTextBoxColumn102.IsVisible = false;
            gridViewTextBoxColumn102.Name = "Step5Time";
            gridViewTextBoxColumn102.ReadOnly = true;
            gridViewTextBoxColumn102.Width = 150;
            gridViewTextBoxColumn103.FieldName = "Step6Time";
            gridViewTextBoxColumn103.HeaderText = "    Step6Time";
            gridViewTextBoxColumn103.IsVisible = false;
            gridViewTextBoxColumn103.Name = "Step6Time";
            gridViewTextBoxColumn103.ReadOnly = true;
            gridViewTextBoxColumn103.Width = 150;
            gridViewTextBoxColumn104.FieldName = "LiczbaWarintow";
            gridViewTextBoxColumn104.HeaderText = "    LiczbaWarintow";
            gridViewTextBoxColumn104.IsVisible = false;
            gridViewTextBoxColumn104.Name = "LiczbaWarintow";
            gridViewTextBoxColumn104.ReadOnly = true;
            gridViewTextBoxColumn104.Width = 150;
            gridViewTextBoxColumn105.FieldName = "LiczbaPierwotnychWarintow";
            gridViewTextBoxColumn105.HeaderText = "    LiczbaPierwotnychWarintow";
            gridViewTextBoxColumn105.IsVisible = false;
            gridViewTextBoxColumn105.Name = "LiczbaPierwotnychWarintow";
            gridViewTextBoxColumn105.ReadOnly = true;
            gridViewTextBoxColumn105.Width = 150;
            gridViewTextBoxColumn106.FieldName = "ThumbnailUrl";
            gridViewTextBoxColumn106.HeaderText = "    ThumbnailUrl";
            gridViewTextBoxColumn106.IsVisible = false;
            gridViewTextBoxColumn106.Name = "ThumbnailUrl";
            gridViewTextBoxColumn106.ReadOnly = true;
            gridViewTextBoxColumn106.Width = 150;
            gridViewTextBoxColumn107.FieldName = "CommissionsId";
            gridViewTextBoxColumn107.HeaderText = "    CommissionsId";
            gridViewTextBoxColumn107.IsVisible = false;
            gridViewTextBoxColumn107.Name = "CommissionsId";
            gridViewTextBoxColumn107.ReadOnly = true;
            gridViewTextBoxColumn107.Width = 150;
            gridViewTextBoxColumn108.FieldName = "CommissionsType";
            gridViewTextBoxColumn108.HeaderText = "    CommissionsType";
            gridViewTextBoxColumn108.IsVisible = false;
            gridViewTextBoxColumn108.Name = "CommissionsType";
            gridViewTextBoxColumn108.ReadOnly = true;
            gridViewTextBoxColumn108.Width = 150;
            gridViewTextBoxColumn109.FieldName = "AllegroReference";
            gridViewTextBoxColumn109.HeaderText = "    AllegroReference";
            gridViewTextBoxColumn109.IsVisible = false;
            gridViewTextBoxColumn109.Name = "AllegroReference";
            gridViewTextBoxColumn109.ReadOnly = true;
            gridViewTextBoxColumn109.Width = 150;
            gridViewDecimalColumn40.FieldName = "CzyJestWariantem";
            gridViewDecimalColumn40.HeaderText = "    CzyJestWariantem";
            gridViewDecimalColumn40.Name = "czyJestWariantem";
            gridViewDecimalColumn40.ReadOnly = true;
            gridViewDecimalColumn40.Width = 150;
            gridViewTextBoxColumn110.FieldName = "Allegro_Parent_id";
            gridViewTextBoxColumn110.HeaderText = "Allegro Parent id";
            gridViewTextBoxColumn110.IsVisible = false;
            gridViewTextBoxColumn110.Name = "Allegro_Parent_id";
            gridViewTextBoxColumn110.Width = 112;
            gridViewDecimalColumn41.FieldName = "IloscParametrowWariantu";
            gridViewDecimalColumn41.HeaderText = "IloscParametrowWariantu";
            gridViewDecimalColumn41.IsVisible = false;
            gridViewDecimalColumn41.Name = "IloscParametrowWariantu";
            gridViewDecimalColumn41.ReadOnly = true;
            gridViewDecimalColumn41.Width = 112;
            gridViewDecimalColumn42.FieldName = "ShipmentTimeInfo";
            gridViewDecimalColumn42.HeaderText = "ShipmentTimeInfo";
            gridViewDecimalColumn42.IsVisible = false;
            gridViewDecimalColumn42.Name = "ShipmentTimeInfo";
            gridViewDecimalColumn42.ReadOnly = true;
            gridViewDecimalColumn42.Width = 156;
            gridViewTextBoxColumn111.FieldName = "ProfilDostawyAllegro";
            gridViewTextBoxColumn111.HeaderText = "    Profil Dostawy";
            gridViewTextBoxColumn111.Name = "ProfilDostawyAllegro";
            gridViewTextBoxColumn111.ReadOnly = true;
            gridViewTextBoxColumn111.Width = 188;
            gridViewDateTimeColumn5.FieldName = "Data_Wygasniecia_licyty";
            gridViewDateTimeColumn5.HeaderText = "    Data wygaśnięcia licyty";
            gridViewDateTimeColumn5.Name = "Data_Wygasniecia_licyty";
            gridViewDateTimeColumn5.ReadOnly = true;
            gridViewDateTimeColumn5.Width = 150;
            gridViewDecimalColumn43.FieldName = "Id_d_Poziomy_cen";
            gridViewDecimalColumn43.HeaderText = "    Id_d_Poziomy_cen";
            gridViewDecimalColumn43.IsVisible = false;
            gridViewDecimalColumn43.Name = "Id_d_Poziomy_cen";
            gridViewDecimalColumn43.ReadOnly = true;
            gridViewDecimalColumn43.Width = 112;
            gridViewDecimalColumn44.FieldName = "BiedronkaJUserId";
            gridViewDecimalColumn44.HeaderText = "    BiedronkaJUserId";
            gridViewDecimalColumn44.IsVisible = false;
            gridViewDecimalColumn44.Name = "BiedronkaJUserId";
            gridViewDecimalColumn44.ReadOnly = true;
            gridViewDecimalColumn44.Width = 112;
            gridViewDecimalColumn45.FieldName = "Waluta";
            gridViewDecimalColumn45.HeaderText = "Waluta";
            gridViewDecimalColumn45.IsVisible = false;
            gridViewDecimalColumn45.Name = "Waluta";
            gridViewDecimalColumn45.ReadOnly = true;
            gridViewDecimalColumn45.Width = 112;
            gridViewTextBoxColumn112.FieldName = "Prd_Plu";
            gridViewTextBoxColumn112.HeaderText = "    Prd_Plu";
            gridViewTextBoxColumn112.IsVisible = false;
            gridViewTextBoxColumn112.Name = "Prd_Plu";
            gridViewTextBoxColumn112.ReadOnly = true;
            gridViewTextBoxColumn112.Width = 112;
            gridViewTextBoxColumn113.FieldName = "KodKreskowyDoKodu";
            gridViewTextBoxColumn113.HeaderText = "    KodKreskowyDoKodu";
            gridViewTextBoxColumn113.IsVisible = false;
            gridViewTextBoxColumn113.Name = "KodKreskowyDoKodu";
            gridViewTextBoxColumn113.ReadOnly = true;
            gridViewTextBoxColumn113.Width = 112;
            gridViewTextBoxColumn114.FieldName = "Logistyczny_id";
            gridViewTextBoxColumn114.HeaderText = "    Logistyczny_id";
            gridViewTextBoxColumn114.IsVisible = false;
            gridViewTextBoxColumn114.Name = "Logistyczny_id";
            gridViewTextBoxColumn114.ReadOnly = true;
            gridViewTextBoxColumn114.Width = 112;
            gridViewTextBoxColumn115.FieldName = "LogistycznyNazwa";
            gridViewTextBoxColumn115.HeaderText = "    LogistycznyNazwa";
            gridViewTextBoxColumn115.IsVisible = false;
            gridViewTextBoxColumn115.Name = "LogistycznyNazwa";
            gridViewTextBoxColumn115.ReadOnly = true;
            gridViewTextBoxColumn115.Width = 112;
            gridViewTextBoxColumn116.FieldName = "Cena_za_kg_Sprzedaży";
            gridViewTextBoxColumn116.HeaderText = "    Cena_za_kg_Sprzedaży";
            gridViewTextBoxColumn116.IsVisible = false;
            gridViewTextBoxColumn116.Name = "Cena_za_kg_Sprzedaży";
            gridViewTextBoxColumn116.ReadOnly = true;
            gridViewTextBoxColumn116.Width = 150;
            gridViewTextBoxColumn117.FieldName = "TerminDostawy";
            gridViewTextBoxColumn117.HeaderText = "    TerminDostawy";
            gridViewTextBoxColumn117.IsVisible = false;
            gridViewTextBoxColumn117.Name = "TerminDostawy";
            gridViewTextBoxColumn117.ReadOnly = true;
            gridViewTextBoxColumn117.Width = 150;
            gridViewTextBoxColumn118.FieldName = "StartPrice";
            gridViewTextBoxColumn118.HeaderText = "    StartPrice";
            gridViewTextBoxColumn118.IsVisible = false;
            gridViewTextBoxColumn118.Name = "StartPrice";
            gridViewTextBoxColumn118.ReadOnly = true;
            gridViewTextBoxColumn118.Width = 150;
            gridViewTextBoxColumn119.FieldName = "BuyNowActive";
            gridViewTextBoxColumn119.HeaderText = "    BuyNowActive";
            gridViewTextBoxColumn119.IsVisible = false;
            gridViewTextBoxColumn119.Name = "BuyNowActive";
            gridViewTextBoxColumn119.ReadOnly = true;
            gridViewTextBoxColumn119.Width = 150;
            gridViewTextBoxColumn120.FieldName = "BuyNowPrice";
            gridViewTextBoxColumn120.HeaderText = "    BuyNowPrice";
            gridViewTextBoxColumn120.IsVisible = false;
            gridViewTextBoxColumn120.Name = "BuyNowPrice";
            gridViewTextBoxColumn120.ReadOnly = true;
            gridViewTextBoxColumn120.Width = 150;
            gridViewTextBoxColumn121.FieldName = "ReservePrice";
            gridViewTextBoxColumn121.HeaderText = "    ReservePrice";
            gridViewTextBoxColumn121.IsVisible = false;
            gridViewTextBoxColumn121.Name = "ReservePrice";
            gridViewTextBoxColumn121.ReadOnly = true;
            gridViewTextBoxColumn121.Width = 150;
            gridViewTextBoxColumn122.FieldName = "Completed";
            gridViewTextBoxColumn122.HeaderText = "    Completed";
            gridViewTextBoxColumn122.IsVisible = false;
            gridViewTextBoxColumn122.Name = "Completed";
            gridViewTextBoxColumn122.ReadOnly = true;
            gridViewTextBoxColumn122.Width = 150;
            gridViewTextBoxColumn123.FieldName = "Ignored";
            gridViewTextBoxColumn123.HeaderText = "    Ignored";
            gridViewTextBoxColumn123.IsVisible = false;
            gridViewTextBoxColumn123.Name = "Ignored";
            gridViewTextBoxColumn123.ReadOnly = true;
            gridViewTextBoxColumn123.Width = 150;
            gridViewTextBoxColumn124.FieldName = "BidQuantity";
            gridViewTextBoxColumn124.HeaderText = "    BidQuantity";
            gridViewTextBoxColumn124.IsVisible = false;
            gridViewTextBoxColumn124.Name = "BidQuantity";
            gridViewTextBoxColumn124.ReadOnly = true;
            gridViewTextBoxColumn124.Width = 150;
            gridViewTextBoxColumn125.FieldName = "EncodedDetails";
            gridViewTextBoxColumn125.HeaderText = "    EncodedDetails";
            gridViewTextBoxColumn125.IsVisible = false;
            gridViewTextBoxColumn125.Name = "EncodedDetails";
            gridViewTextBoxColumn125.ReadOnly = true;
            gridViewTextBoxColumn125.Width = 150;
            gridViewTextBoxColumn126.FieldName = "RteRestrictedSellerId";
            gridViewTextBoxColumn126.HeaderText = "    RteRestrictedSellerId";
            gridViewTextBoxColumn126.IsVisible = false;
            gridViewTextBoxColumn126.Name = "RteRestrictedSellerId";
            gridViewTextBoxColumn126.ReadOnly = true;
            gridViewTextBoxColumn126.Width = 150;
            gridViewTextBoxColumn127.FieldName = "RteRestrictedListPriceLimit";
            gridViewTextBoxColumn127.HeaderText = "    RteRestrictedListPriceLimit";
            gridViewTextBoxColumn127.IsVisible = false;
            gridViewTextBoxColumn127.Name = "RteRestrictedListPriceLimit";
            gridViewTextBoxColumn127.ReadOnly = true;
            gridViewTextBoxColumn127.Width = 150;
            gridViewTextBoxColumn128.FieldName = "RteRestrictedOnboardingOffer";
            gridViewTextBoxColumn128.HeaderText = "    RteRestrictedOnboardingOffer";
            gridViewTextBoxColumn128.IsVisible = false;
            gridViewTextBoxColumn128.Name = "RteRestrictedOnboardingOffer";
            gridViewTextBoxColumn128.ReadOnly = true;
            gridViewTextBoxColumn128.Width = 150;
            gridViewTextBoxColumn129.FieldName = "Use_MovingPrices";
            gridViewTextBoxColumn129.HeaderText = "    Use_MovingPrices";
            gridViewTextBoxColumn129.AllowHide = false;
            gridViewTextBoxColumn129.IsVisible = false;
            gridViewTextBoxColumn129.Name = "Use_MovingPrices";
            gridViewTextBoxColumn129.ReadOnly = true;
            gridViewTextBoxColumn129.Width = 150;
            gridViewTextBoxColumn130.FieldName = "Cena_Najnizsza";
            gridViewTextBoxColumn130.HeaderText = "   Cena_Najnizsza";
            gridViewTextBoxColumn130.Name = "Cena_Najnizsza";
            gridViewTextBoxColumn130.ReadOnly = true;
            gridViewTextBoxColumn130.Width = 188;
            gridViewTextBoxColumn131.FieldName = "Use_ClosestOutSideRange";
            gridViewTextBoxColumn131.HeaderText = "   ClosestOutSideRange";
            gridViewTextBoxColumn131.IsVisible = false;
            gridViewTextBoxColumn131.Name = "ClosestOutSideRange";
            gridViewTextBoxColumn131.ReadOnly = true;
            gridViewTextBoxColumn131.Width = 106;
            gridViewTextBoxColumn132.FieldName = "Margin_step";
            gridViewTextBoxColumn132.HeaderText = "Margin_step";
            gridViewTextBoxColumn132.Name = "Margin_step";
            gridViewTextBoxColumn132.ReadOnly = true;
            gridViewTextBoxColumn132.Width = 106;
            gridViewTextBoxColumn132.MinWidth = 106;
            gridViewComboBoxColumn2.FieldName = "SposobLiczeniaKompletow";
            gridViewComboBoxColumn2.HeaderText = "   WyliczKompleta";
            gridViewComboBoxColumn2.Name = "WyliczKompleta";
            gridViewComboBoxColumn2.ReadOnly = true;
            gridViewComboBoxColumn2.Width = 188;
            // 
            // 
            // 
            this.dGProdukty.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewCheckBoxColumn1,
            gridViewCheckBoxColumn2,
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewTextBoxColumn4,
            gridViewTextBoxColumn5,
            gridViewTextBoxColumn6,
            gridViewTextBoxColumn7,
            gridViewTextBoxColumn8,
            gridViewTextBoxColumn9,
            gridViewTextBoxColumn10,
            gridViewTextBoxColumn11,
            gridViewTextBoxColumn12,
            gridViewTextBoxColumn13,
            gridViewTextBoxColumn14,
            gridViewTextBoxColumn15,
            gridViewDecimalColumn1,
            gridViewDecimalColumn2,
            gridViewDecimalColumn3,
            gridViewDecimalColumn4,
            gridViewTextBoxColumn16,
            gridViewDecimalColumn5,
            gridViewCheckBoxColumn3,
            gridViewDecimalColumn6,
            gridViewDecimalColumn7,
            gridViewDecimalColumn8,
            gridViewDecimalColumn9,
            gridViewDecimalColumn10,
            gridViewDecimalColumn11,
            gridViewDecimalColumn12,
            gridViewDecimalColumn13,
            gridViewDecimalColumn14,
            gridViewDecimalColumn15,
            gridViewDecimalColumn16,
            gridViewDecimalColumn17,
            gridViewDecimalColumn18,
            gridViewTextBoxColumn17,
            gridViewDecimalColumn19,
            gridViewCheckBoxColumn4,
            gridViewDecimalColumn20,
            gridViewDecimalColumn21,
            gridViewCheckBoxColumn5,
            gridViewDecimalColumn22,
            gridViewDecimalColumn23,
            gridViewDecimalColumn24,
            gridViewDecimalColumn25,
            gridViewDecimalColumn26,
            gridViewDecimalColumn27,
            gridViewDecimalColumn28,
            gridViewDecimalColumn29,
            gridViewDecimalColumn30,
            gridViewDecimalColumn31,
            gridViewDecimalColumn32,
            gridViewDecimalColumn33,
            gridViewDecimalColumn34,
            gridViewTextBoxColumn18,
            gridViewTextBoxColumn19,
            gridViewTextBoxColumn20,
            gridViewTextBoxColumn21,
            gridViewCheckBoxColumn6,
            gridViewDateTimeColumn1,
            gridViewDateTimeColumn2,
            gridViewCheckBoxColumn7,
            gridViewCheckBoxColumn8,
            gridViewCheckBoxColumn9,
            gridViewCheckBoxColumn10,
            gridViewTextBoxColumn22,
            gridViewCheckBoxColumn11,
            gridViewTextBoxColumn23,
            gridViewTextBoxColumn24,
            gridViewTextBoxColumn25,
            gridViewTextBoxColumn26,
            gridViewCheckBoxColumn12,
            gridViewTextBoxColumn27,
            gridViewDecimalColumn35,
            gridViewTextBoxColumn28,
            gridViewDateTimeColumn3,
            gridViewTextBoxColumn29,
            gridViewTextBoxColumn30,
            gridViewTextBoxColumn31,
            gridViewTextBoxColumn32,
            gridViewTextBoxColumn33,
            gridViewTextBoxColumn34,
            gridViewTextBoxColumn35,
            gridViewTextBoxColumn36,
            gridViewCheckBoxColumn13,
            gridViewTextBoxColumn40,
            gridViewDecimalColumn36,
            gridViewDecimalColumn37,
            gridViewTextBoxColumn41,
            gridViewDateTimeColumn4,
            gridViewDecimalColumn38,
            gridViewDecimalColumn39,
            gridViewComboBoxColumn1,
            gridViewTextBoxColumn42,
            gridViewTextBoxColumn43,
            gridViewTextBoxColumn44,
            gridViewTextBoxColumn45,
            gridViewTextBoxColumn46,
            gridViewTextBoxColumn47,
            gridViewTextBoxColumn48,
            gridViewTextBoxColumn49,
            gridViewTextBoxColumn50,
            gridViewTextBoxColumn51,
            gridViewTextBoxColumn52,
            gridViewTextBoxColumn53,
            gridViewTextBoxColumn54,
            gridViewTextBoxColumn55,
            gridViewTextBoxColumn56,
            gridViewTextBoxColumn57,
            gridViewTextBoxColumn58,
            gridViewTextBoxColumn59,
            gridViewTextBoxColumn60,
            gridViewTextBoxColumn61,
            gridViewTextBoxColumn62,
            gridViewTextBoxColumn63,
            gridViewTextBoxColumn64,
            gridViewTextBoxColumn65,
            gridViewTextBoxColumn66,
            gridViewTextBoxColumn67,
            gridViewTextBoxColumn68,
            gridViewTextBoxColumn69,
            gridViewTextBoxColumn70,
            gridViewTextBoxColumn71,
            gridViewTextBoxColumn72,
            gridViewTextBoxColumn73,
            gridViewTextBoxColumn74,
            gridViewTextBoxColumn75,
            gridViewTextBoxColumn76,
            gridViewTextBoxColumn77,
            gridViewTextBoxColumn78,
            gridViewTextBoxColumn79,
            gridViewTextBoxColumn80,
            gridViewTextBoxColumn81,
            gridViewTextBoxColumn82,
            gridViewTextBoxColumn83,
            gridViewTextBoxColumn84,
            gridViewTextBoxColumn85,
            gridViewTextBoxColumn86,
            gridViewTextBoxColumn87,
            gridViewTextBoxColumn88,
            gridViewTextBoxColumn89,
            gridViewTextBoxColumn90,
            gridViewTextBoxColumn91,
            gridViewTextBoxColumn92,
            gridViewTextBoxColumn93,
            gridViewTextBoxColumn94,
            gridViewTextBoxColumn95,
            gridViewTextBoxColumn96,
            gridViewTextBoxColumn97,
            gridViewTextBoxColumn98,
            gridViewTextBoxColumn99,
            gridViewTextBoxColumn100,
            gridViewTextBoxColumn101,
            gridViewTextBoxColumn102,
            gridViewTextBoxColumn103,
            gridViewTextBoxColumn104,
            gridViewTextBoxColumn105,
            gridViewTextBoxColumn106,
            gridViewTextBoxColumn107,
            gridViewTextBoxColumn108,
            gridViewTextBoxColumn109,
            gridViewTextBoxColumn110,
            gridViewDecimalColumn40,
            gridViewTextBoxColumn111,
            gridViewDecimalColumn41,
            gridViewDecimalColumn42,
            gridViewDateTimeColumn5,
            gridViewDecimalColumn43,
            gridViewDecimalColumn44,
            gridViewDecimalColumn45,
            gridViewTextBoxColumn112,
            gridViewTextBoxColumn113,
            gridViewTextBoxColumn114,
            gridViewTextBoxColumn115,
            gridViewTextBoxColumn116,
            gridViewTextBoxColumn117,
            gridViewTextBoxColumn118,
            gridViewTextBoxColumn119,
            gridViewTextBoxColumn120,
            gridViewTextBoxColumn121,
            gridViewTextBoxColumn122,
            gridViewTextBoxColumn123,
            gridViewTextBoxColumn124,
            gridViewTextBoxColumn125,
            gridViewTextBoxColumn126,
            gridViewTextBoxColumn127,
            gridViewTextBoxColumn128,
            gridViewTextBoxColumn129,
            gridViewTextBoxColumn130,
            gridViewTextBoxColumn131,
            gridViewTextBoxColumn132,
            gridViewComboBoxColumn2});
            this.dGProdukty.MasterTemplate.EnableFiltering = true;
            this.dGProdukty.MasterTemplate.EnableGrouping = false;
            this.dGProdukty.MasterTemplate.MultiSelect = true;
            this.dGProdukty.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dGProdukty.Name = "dGProdukty";
            // 
            // 
            // 
            this.dGProdukty.RootElement.ControlBounds = new System.Drawing.Rectangle(5, 5, 240, 150);
            this.dGProdukty.ShowGroupPanel = false;
            this.dGProdukty.Size = new System.Drawing.Size(1186, 577);
            this.dGProdukty.TabIndex = 2;
            this.dGProdukty.ThemeName = "Windows8";
            this.dGProdukty.CellValidating += new Telerik.WinControls.UI.CellValidatingEventHandler(this.dGProdukty_CellValidating);
            this.dGProdukty.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.dGProdukty_CellDoubleClick);
            this.dGProdukty.CellValueChanged += new Telerik.WinControls.UI.GridViewCellEventHandler(this.dGProdukty_CellValueChanged);
            this.dGProdukty.Copying += new Telerik.WinControls.UI.GridViewClipboardEventHandler(this.dGProdukty_Copying);
            this.dGProdukty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dGProdukty_KeyDown);
            this.dGProdukty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dGProdukty_KeyPress);
            this.dGProdukty.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.dGProdukty_CellFormatting);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.odznaczDoEkspotruToolStripMenuItem,
            this.zaznaczDoEksportuToolStripMenuItem,
            this.TlMIzaznaczoneDoeksportu,
            this.TlMIodznaczoneDoeksportu,
            this.UruchomHTMLEditorMenuItem,
            this.aktualizacjaToolStripMenuItem,
            this.sprawdźAtrybutyToolStripMenuItem,
            this.listaKolumnToolStripMenuItem,
            this.skasujInformacjęOProduktachWSklepieToolStripMenuItem,
            this.tsmiCacheShop,
            this.raportProduktówIAukcjiToolStripMenuItem,
            this.aktualizujeStanMinimalnyZPliToolStripMenuItem,
            this.pobieraZaznaczoneProduktyZeSklepuToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(297, 342);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // odznaczDoEkspotruToolStripMenuItem
            // 
            this.odznaczDoEkspotruToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("odznaczDoEkspotruToolStripMenuItem.Image")));
            this.odznaczDoEkspotruToolStripMenuItem.Name = "odznaczDoEkspotruToolStripMenuItem";
            this.odznaczDoEkspotruToolStripMenuItem.Size = new System.Drawing.Size(296, 26);
            this.odznaczDoEkspotruToolStripMenuItem.Text = "Odznacz do eksportu";
            this.odznaczDoEkspotruToolStripMenuItem.Click += new System.EventHandler(this.odznaczDoEkspotruToolStripMenuItem_Click);
            // 
            // zaznaczDoEksportuToolStripMenuItem
            // 
            this.zaznaczDoEksportuToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("zaznaczDoEksportuToolStripMenuItem.Image")));
            this.zaznaczDoEksportuToolStripMenuItem.Name = "zaznaczDoEksportuToolStripMenuItem";
            this.zaznaczDoEksportuToolStripMenuItem.Size = new System.Drawing.Size(296, 26);
            this.zaznaczDoEksportuToolStripMenuItem.Text = "Zaznacz do eksportu";
            this.zaznaczDoEksportuToolStripMenuItem.Click += new System.EventHandler(this.zaznaczDoEksportuToolStripMenuItem_Click);
            // 
            // TlMIzaznaczoneDoeksportu
            // 
            this.TlMIzaznaczoneDoeksportu.Image = ((System.Drawing.Image)(resources.GetObject("TlMIzaznaczoneDoeksportu.Image")));
            this.TlMIzaznaczoneDoeksportu.Name = "TlMIzaznaczoneDoeksportu";
            this.TlMIzaznaczoneDoeksportu.Size = new System.Drawing.Size(296, 26);
            this.TlMIzaznaczoneDoeksportu.Text = "Zaznaczone do eksportu => niewybrane";
            this.TlMIzaznaczoneDoeksportu.Click += new System.EventHandler(this.TlMIzaznaczoneDoeksportu_Click);
            // 
            // TlMIodznaczoneDoeksportu
            // 
            this.TlMIodznaczoneDoeksportu.Image = ((System.Drawing.Image)(resources.GetObject("TlMIodznaczoneDoeksportu.Image")));
            this.TlMIodznaczoneDoeksportu.Name = "TlMIodznaczoneDoeksportu";
            this.TlMIodznaczoneDoeksportu.Size = new System.Drawing.Size(296, 26);
            this.TlMIodznaczoneDoeksportu.Text = "Niewybrane => zaznaczone do Eksportu";
            this.TlMIodznaczoneDoeksportu.Click += new System.EventHandler(this.TlMIodznaczoneDoeksportu_Click);
            // 
            // UruchomHTMLEditorMenuItem
            // 
            this.UruchomHTMLEditorMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("UruchomHTMLEditorMenuItem.Image")));
            this.UruchomHTMLEditorMenuItem.Name = "UruchomHTMLEditorMenuItem";
            this.UruchomHTMLEditorMenuItem.Size = new System.Drawing.Size(296, 26);
            this.UruchomHTMLEditorMenuItem.Text = "Uruchom MiniAllegroEditor";
            this.UruchomHTMLEditorMenuItem.Click += new System.EventHandler(this.UruchomHTMLEditorMenuItem_Click);
            // 
            // aktualizacjaToolStripMenuItem
            // 
            this.aktualizacjaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dokładnaToolStripMenuItem,
            this.przyrostowaToolStripMenuItem,
            this.szybkaToolStripMenuItem});
            this.aktualizacjaToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("aktualizacjaToolStripMenuItem.Image")));
            this.aktualizacjaToolStripMenuItem.Name = "aktualizacjaToolStripMenuItem";
            this.aktualizacjaToolStripMenuItem.Size = new System.Drawing.Size(296, 26);
            this.aktualizacjaToolStripMenuItem.Text = "Aktualizacja";
            // 
            // dokładnaToolStripMenuItem
            // 
            this.dokładnaToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("dokładnaToolStripMenuItem.Image")));
            this.dokładnaToolStripMenuItem.Name = "dokładnaToolStripMenuItem";
            this.dokładnaToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.dokładnaToolStripMenuItem.Text = "Pełna";
            this.dokładnaToolStripMenuItem.Click += new System.EventHandler(this.dokładnaToolStripMenuItem_Click);
            // 
            // przyrostowaToolStripMenuItem
            // 
            this.przyrostowaToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("przyrostowaToolStripMenuItem.Image")));
            this.przyrostowaToolStripMenuItem.Name = "przyrostowaToolStripMenuItem";
            this.przyrostowaToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.przyrostowaToolStripMenuItem.Text = "Przyrostowa";
            this.przyrostowaToolStripMenuItem.Click += new System.EventHandler(this.przyrostowaToolStripMenuItem_Click);
            // 
            // szybkaToolStripMenuItem
            // 
            this.szybkaToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("szybkaToolStripMenuItem.Image")));
            this.szybkaToolStripMenuItem.Name = "szybkaToolStripMenuItem";
            this.szybkaToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.szybkaToolStripMenuItem.Text = "Szybka";
            this.szybkaToolStripMenuItem.Click += new System.EventHandler(this.szybkaToolStripMenuItem_Click);
            // 
            // sprawdźAtrybutyToolStripMenuItem
            // 
            this.sprawdźAtrybutyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("sprawdźAtrybutyToolStripMenuItem.Image")));
            this.sprawdźAtrybutyToolStripMenuItem.Name = "sprawdźAtrybutyToolStripMenuItem";
            this.sprawdźAtrybutyToolStripMenuItem.Size = new System.Drawing.Size(296, 26);
            this.sprawdźAtrybutyToolStripMenuItem.Text = "Sprawdź atrybuty";
            this.sprawdźAtrybutyToolStripMenuItem.Click += new System.EventHandler(this.sprawdźAtrybutyToolStripMenuItem_Click);
            // 
            // listaKolumnToolStripMenuItem
            // 
            this.listaKolumnToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("listaKolumnToolStripMenuItem.Image")));
            this.listaKolumnToolStripMenuItem.Name = "listaKolumnToolStripMenuItem";
            this.listaKolumnToolStripMenuItem.Size = new System.Drawing.Size(296, 26);
            this.listaKolumnToolStripMenuItem.Text = "Lista kolumn";
            this.listaKolumnToolStripMenuItem.Click += new System.EventHandler(this.listaKolumnToolStripMenuItem_Click);
            // 
            // skasujInformacjęOProduktachWSklepieToolStripMenuItem
            // 
            this.skasujInformacjęOProduktachWSklepieToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("skasujInformacjęOProduktachWSklepieToolStripMenuItem.Image")));
            this.skasujInformacjęOProduktachWSklepieToolStripMenuItem.Name = "skasujInformacjęOProduktachWSklepieToolStripMenuItem";
            this.skasujInformacjęOProduktachWSklepieToolStripMenuItem.Size = new System.Drawing.Size(296, 26);
            this.skasujInformacjęOProduktachWSklepieToolStripMenuItem.Text = "Skasuj informację o produktach w sklepie";
            this.skasujInformacjęOProduktachWSklepieToolStripMenuItem.Click += new System.EventHandler(this.skasujInformacjęOProduktachWSklepieToolStripMenuItem_Click);
            // 
            // tsmiCacheShop
            // 
            this.tsmiCacheShop.Image = ((System.Drawing.Image)(resources.GetObject("tsmiCacheShop.Image")));
            this.tsmiCacheShop.Name = "tsmiCacheShop";
            this.tsmiCacheShop.Size = new System.Drawing.Size(296, 26);
            this.tsmiCacheShop.Text = "Wyczyść pamięć podręczną";
            this.tsmiCacheShop.Click += new System.EventHandler(this.tsmiCacheShop_Click);
            // 
            // raportProduktówIAukcjiToolStripMenuItem
            // 
            this.raportProduktówIAukcjiToolStripMenuItem.Image = global::subiekt2sklep.Properties.Resources.wi0079_48;
            this.raportProduktówIAukcjiToolStripMenuItem.Name = "raportProduktówIAukcjiToolStripMenuItem";
            this.raportProduktówIAukcjiToolStripMenuItem.Size = new System.Drawing.Size(296, 26);
            this.raportProduktówIAukcjiToolStripMenuItem.Text = "Raport produktów i aukcji";
            this.raportProduktówIAukcjiToolStripMenuItem.Click += new System.EventHandler(this.raportProduktówIAukcjiToolStripMenuItem_Click);
            // 
            // aktualizujeStanMinimalnyZPliToolStripMenuItem
            // 
            this.aktualizujeStanMinimalnyZPliToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("aktualizujeStanMinimalnyZPliToolStripMenuItem.Image")));
            this.aktualizujeStanMinimalnyZPliToolStripMenuItem.Name = "aktualizujeStanMinimalnyZPliToolStripMenuItem";
            this.aktualizujeStanMinimalnyZPliToolStripMenuItem.Size = new System.Drawing.Size(296, 26);
            this.aktualizujeStanMinimalnyZPliToolStripMenuItem.Text = "Aktualizacja stanów i min ze sklepu";
            this.aktualizujeStanMinimalnyZPliToolStripMenuItem.Click += new System.EventHandler(this.aktualizujeStanMinimalnyZPliToolStripMenuItem_Click);
            // 
            // pobieraZaznaczoneProduktyZeSklepuToolStripMenuItem
            // 
            this.pobieraZaznaczoneProduktyZeSklepuToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pobieraZaznaczoneProduktyZeSklepuToolStripMenuItem.Image")));
            this.pobieraZaznaczoneProduktyZeSklepuToolStripMenuItem.Name = "pobieraZaznaczoneProduktyZeSklepuToolStripMenuItem";
            this.pobieraZaznaczoneProduktyZeSklepuToolStripMenuItem.Size = new System.Drawing.Size(296, 26);
            this.pobieraZaznaczoneProduktyZeSklepuToolStripMenuItem.Text = "Pobiera zaznaczone produkty ze sklepu";
            this.pobieraZaznaczoneProduktyZeSklepuToolStripMenuItem.Click += new System.EventHandler(this.pobieraZaznaczoneProduktyZeSklepuToolStripMenuItem_Click);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(650, 276);
            this.radWaitingBar1.Margin = new System.Windows.Forms.Padding(4);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new System.Drawing.Size(376, 118);
            this.radWaitingBar1.TabIndex = 1;
            this.radWaitingBar1.ThemeName = "MaterialBlueGrey";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingIndicatorSize = new System.Drawing.Size(188, 125);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            // 
            // dotsSpinnerWaitingBarIndicatorElement1
            // 
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            // 
            // bWload
            // 
            this.bWload.WorkerReportsProgress = true;
            this.bWload.WorkerSupportsCancellation = true;
            this.bWload.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWload_DoWork);
            this.bWload.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bWload_ProgressChanged);
            this.bWload.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWload_RunWorkerCompleted);
            // 
            // bWexport
            // 
            this.bWexport.WorkerReportsProgress = true;
            this.bWexport.WorkerSupportsCancellation = true;
            this.bWexport.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWexport_DoWork);
            this.bWexport.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bWexport_ProgressChanged);
            this.bWexport.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWexport_RunWorkerCompleted);
            // 
            // bwZaznacz
            // 
            this.bwZaznacz.WorkerReportsProgress = true;
            this.bwZaznacz.WorkerSupportsCancellation = true;
            this.bwZaznacz.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwZaznacz_DoWork);
            this.bwZaznacz.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwZaznacz_ProgressChanged);
            this.bwZaznacz.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwZaznacz_RunWorkerCompleted);
            // 
            // bwZaznaczRekordy
            // 
            this.bwZaznaczRekordy.WorkerReportsProgress = true;
            this.bwZaznaczRekordy.WorkerSupportsCancellation = true;
            this.bwZaznaczRekordy.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwZaznaczRekordy_DoWork);
            this.bwZaznaczRekordy.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwZaznaczRekordy_ProgressChanged);
            this.bwZaznaczRekordy.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwZaznaczRekordy_RunWorkerCompleted);
            // 
            // bwImport
            // 
            this.bwImport.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwImport_DoWork);
            this.bwImport.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwImport_RunWorkerCompleted);
            // 
            // s_produkty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1196, 644);
            this.Controls.Add(this.panel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "s_produkty";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Produkty";
            this.ThemeName = "MaterialBlueGrey";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.s_produkty_FormClosing);
            this.Load += new System.EventHandler(this.s_produkty_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.s_produkty_KeyDown);
            this.panel.ResumeLayout(false);
            this.tLPpro.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGProdukty.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGProdukty)).EndInit();
            this.dGProdukty.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Button butPrzerwij;
        private Telerik.WinControls.UI.RadGridView dGProdukty;
        private System.Windows.Forms.TableLayoutPanel tLPpro;
        private System.Windows.Forms.Button butExport;
        public System.ComponentModel.BackgroundWorker bWload;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem zaznaczDoEksportuToolStripMenuItem;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        public System.ComponentModel.BackgroundWorker bWexport;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private System.ComponentModel.BackgroundWorker bwZaznacz;
        private System.ComponentModel.BackgroundWorker bwZaznaczRekordy;
        private System.Windows.Forms.CheckBox chkPokazRaport;
        private System.Windows.Forms.ToolStripMenuItem listaKolumnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sprawdźAtrybutyToolStripMenuItem;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private System.Windows.Forms.ToolStripMenuItem skasujInformacjęOProduktachWSklepieToolStripMenuItem;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private System.Windows.Forms.ToolStripMenuItem aktualizacjaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dokładnaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem przyrostowaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem szybkaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem odznaczDoEkspotruToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TlMIzaznaczoneDoeksportu;
        private System.Windows.Forms.ToolStripMenuItem TlMIodznaczoneDoeksportu;
        private System.Windows.Forms.ToolStripMenuItem raportProduktówIAukcjiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aktualizujeStanMinimalnyZPliToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pobieraZaznaczoneProduktyZeSklepuToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker bwImport;
        private System.Windows.Forms.ToolStripMenuItem tsmiCacheShop;
        private System.Windows.Forms.ToolStripMenuItem UruchomHTMLEditorMenuItem;
    }
}
