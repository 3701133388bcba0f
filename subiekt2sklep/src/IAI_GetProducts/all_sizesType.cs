using System;

#pragma warning disable 1591

namespace subiekt2sklep.IAI_GetProducts
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [Serializable]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "getProducts")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class all_sizesType : System.ComponentModel.INotifyPropertyChanged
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
                RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(1454006757 - 391462375) ^ 1062483594));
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
                RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-522037702 + -1150407497) ^ -1672368357));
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
