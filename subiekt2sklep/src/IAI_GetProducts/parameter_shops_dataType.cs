using System;
using System.Xml.Serialization;

#pragma warning disable 1591

namespace subiekt2sklep.IAI_GetProducts
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [Serializable]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "getProducts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class parameter_shops_dataType : System.ComponentModel.INotifyPropertyChanged
    {
        private int shop_idField;

        private bool shop_idFieldSpecified;

        private string icon_cardField;

        private string icon_listField;

        public int shop_id
        {
            get
            {
                return shop_idField;
            }
            set
            {
                shop_idField = value;
                RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-540666522 ^ -540606376));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool shop_idSpecified
        {
            get
            {
                return shop_idFieldSpecified;
            }
            set
            {
                shop_idFieldSpecified = value;
                RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1111395264 ^ 1111465616));
            }
        }
        
        public string icon_card
        {
            get
            {
                return icon_cardField;
            }
            set
            {
                icon_cardField = value;
                RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1884538447 ^ -1884465991));
            }
        }
        
        public string icon_list
        {
            get
            {
                return icon_listField;
            }
            set
            {
                icon_listField = value;
                RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~1696788732 ^ -1696832995));
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
