using System;

#pragma warning disable 1591

namespace subiekt2sklep.IAI_GetProducts
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [Serializable]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "getProducts")]
    public class available_sizesType : System.ComponentModel.INotifyPropertyChanged
    {
        private string size_idField;

        private string size_nameField;

        public string size_id
        {
            get
            {
                return size_idField;
            }
            set
            {
                size_idField = value;
                RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1906105330 ^ -1906167430));
            }
        }
        
        public string size_name
        {
            get
            {
                return size_nameField;
            }
            set
            {
                size_nameField = value;
                RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1149916922 ^ 1149991696));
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
