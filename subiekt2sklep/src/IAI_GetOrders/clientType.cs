using System.ComponentModel;

namespace subiekt2sklep.IAI_GetOrders
{
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "getOrders")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class clientType : INotifyPropertyChanged
    {
        private billingAddressType billing_addressField;

        private deliveryAddressType delivery_addressField;

        private accountType accountField;

        public billingAddressType billing_address
        {
            get
            {
                return this.billing_addressField;
            }
            set
            {
                this.billing_addressField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1350030969 ^ -1349930099));
            }
        }

        public deliveryAddressType delivery_address
        {
            get
            {
                return this.delivery_addressField;
            }
            set
            {
                this.delivery_addressField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1435070091)) ^ 1435038887));
            }
        }

        public accountType account
        {
            get
            {
                return this.accountField;
            }
            set
            {
                this.accountField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1678270698 >> 5 ^ 52549975));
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
