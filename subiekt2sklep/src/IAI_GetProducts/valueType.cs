using System;

#pragma warning disable 1591

namespace subiekt2sklep.IAI_GetProducts
{
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [Serializable]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "getProducts")]
    public class valueType : System.ComponentModel.INotifyPropertyChanged
    {
        private string value_idField;

        private parameter_lang_dataType[] value_lang_dataField;

        public string value_id
        {
            get
            {
                return value_idField;
            }
            set
            {
                value_idField = value;
                RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2144075193 ^ 2143981855));
            }
        }
        
        public parameter_lang_dataType[] value_lang_data
        {
            get
            {
                return value_lang_dataField;
            }
            set
            {
                value_lang_dataField = value;
                RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2144075193 ^ 2143981827));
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
