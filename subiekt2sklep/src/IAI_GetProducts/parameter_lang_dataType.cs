using System;

#pragma warning disable 1591

namespace subiekt2sklep.IAI_GetProducts
{
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "getProducts")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [Serializable]
    public class parameter_lang_dataType : System.ComponentModel.INotifyPropertyChanged
    {
        private string lang_idField;

        private string nameField;

        private string descriptionField;

        private parameter_shops_dataType[] parameter_shops_dataField;

        public string lang_id
        {
            get
            {
                return lang_idField;
            }
            set
            {
                lang_idField = value;
                RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~1977600581 ^ -1977537054));
            }
        }
        
        public string name
        {
            get
            {
                return nameField;
            }
            set
            {
                nameField = value;
                RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1965716915 ^ -1965779509));
            }
        }
        
        public string description
        {
            get
            {
                return descriptionField;
            }
            set
            {
                descriptionField = value;
                RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(371333287 ^ 371392597));
            }
        }
        
        public parameter_shops_dataType[] parameter_shops_data
        {
            get
            {
                return parameter_shops_dataField;
            }
            set
            {
                parameter_shops_dataField = value;
                RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-405565599 ^ -405609539));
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
