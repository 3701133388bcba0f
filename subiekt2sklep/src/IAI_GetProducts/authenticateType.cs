using System;

#pragma warning disable 1591

namespace subiekt2sklep.IAI_GetProducts
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [Serializable]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "getProducts")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class authenticateType : System.ComponentModel.INotifyPropertyChanged
    {
        private string system_keyField;

        private string system_loginField;

        public string system_key
        {
            get
            {
                return system_keyField;
            }
            set
            {
                system_keyField = value;
                RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-47209503 ^ -47269973));
            }
        }
        
        public string system_login
        {
            get
            {
                return system_loginField;
            }
            set
            {
                system_loginField = value;
                RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1497657066 << 5 ^ -680315230));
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
