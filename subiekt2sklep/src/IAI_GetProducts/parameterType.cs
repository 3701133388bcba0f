using System;
using System.Xml.Serialization;

#pragma warning disable 1591

namespace subiekt2sklep.IAI_GetProducts
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "getProducts")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [Serializable]
    public class parameterType : System.ComponentModel.INotifyPropertyChanged
    {
        private int parameter_idField;

        private bool parameter_idFieldSpecified;

        private parameter_typeValues typeField;

        private bool typeFieldSpecified;

        private parameter_lang_dataType[] parameter_lang_dataField;

        private valueType[] valuesField;

        public int parameter_id
        {
            get
            {
                return parameter_idField;
            }
            set
            {
                parameter_idField = value;
                RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1678270698 >> 5 ^ 52506163));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool parameter_idSpecified
        {
            get
            {
                return parameter_idFieldSpecified;
            }
            set
            {
                parameter_idFieldSpecified = value;
                RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-270990801 >> 4 ^ -16974478));
            }
        }
        
        public parameter_typeValues type
        {
            get
            {
                return typeField;
            }
            set
            {
                typeField = value;
                RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(473096285 ^ -2070245686 ^ -1733732149));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool typeSpecified
        {
            get
            {
                return typeFieldSpecified;
            }
            set
            {
                typeFieldSpecified = value;
                RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1080738299 ^ 1080817555));
            }
        }
        
        public parameter_lang_dataType[] parameter_lang_data
        {
            get
            {
                return parameter_lang_dataField;
            }
            set
            {
                parameter_lang_dataField = value;
                RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(473096285 ^ -2070245686 ^ -1733753879));
            }
        }
        
        public valueType[] values
        {
            get
            {
                return valuesField;
            }
            set
            {
                valuesField = value;
                RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(974508747 ^ 974438243));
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
