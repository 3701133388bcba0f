using System.ComponentModel;

namespace subiekt2sklep.IAI_GetOrders
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "getOrders")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class orderType : INotifyPropertyChanged
    {
        private string idField;

        private string bridge_noteField;

        private int snField;

        private bool snFieldSpecified;

        private wholesaleType wholesaleField;

        private bool wholesaleFieldSpecified;

        private clientType clientField;

        private orderDetailsType order_detailsField;

        private orderErrorType[] errorsField;

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1459295532 ^ 1459224914));
            }
        }

        [System.Xml.Serialization.SoapElementAttribute(IsNullable = true)]
        public string bridge_note
        {
            get
            {
                return this.bridge_noteField;
            }
            set
            {
                this.bridge_noteField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-986062092 - 2144366540) ^ 1164503370));
            }
        }

        public int sn
        {
            get
            {
                return this.snField;
            }
            set
            {
                this.snField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1985284773 ^ 1985253593));
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool snSpecified
        {
            get
            {
                return this.snFieldSpecified;
            }
            set
            {
                this.snFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-409491343 >> 4 ^ -25632765));
            }
        }

        public wholesaleType wholesale
        {
            get
            {
                return this.wholesaleField;
            }
            set
            {
                this.wholesaleField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(941202851 ^ 941157227));
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool wholesaleSpecified
        {
            get
            {
                return this.wholesaleFieldSpecified;
            }
            set
            {
                this.wholesaleFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(371107984 ^ 371187278));
            }
        }

        public clientType client
        {
            get
            {
                return this.clientField;
            }
            set
            {
                this.clientField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(1404554194 + 1722664170) ^ -1167793860));
            }
        }

        public orderDetailsType order_details
        {
            get
            {
                return this.order_detailsField;
            }
            set
            {
                this.order_detailsField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1872441018 ^ 1872409636));
            }
        }

        public orderErrorType[] errors
        {
            get
            {
                return this.errorsField;
            }
            set
            {
                this.errorsField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(2033425370 - -2017923009) ^ -243548933));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged?.GetInvocationList().Length > 0)
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
