using System;

#pragma warning disable 1591

namespace subiekt2sklep.IAI_GetProducts
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "getProducts")]
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    public class requestType : System.ComponentModel.INotifyPropertyChanged
    {
        private authenticateType authenticateField;

        private paramsType paramsField;

        public authenticateType authenticate
        {
            get
            {
                return authenticateField;
            }
            set
            {
                authenticateField = value;
                RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(2139043742 - 543309741) ^ 1595794415));
            }
        }
        
        public paramsType @params
        {
            get
            {
                return paramsField;
            }
            set
            {
                paramsField = value;
                RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(494219764 + 174255927) ^ 668546321));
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
