using System.ComponentModel;

namespace subiekt2sklep.IAI_GetOrders
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "getOrders")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    public class deliveryAddressType : INotifyPropertyChanged
    {
        private string delivery_address_idField;

        private string firstnameField;

        private string lastnameField;

        private string additionalField;

        private string streetField;

        private string zip_codeField;

        private string cityField;

        private string countryField;

        private string country_codeField;

        private string phone_cellularField;

        private string phone_landlineField;

        private string province_codeField;

        private string provinceField;

        public string delivery_address_id
        {
            get
            {
                return this.delivery_address_idField;
            }
            set
            {
                this.delivery_address_idField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~1058333374 ^ -1058372531));
            }
        }

        public string firstname
        {
            get
            {
                return this.firstnameField;
            }
            set
            {
                this.firstnameField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1614874753 ^ -161470050 ^ -1776240599));
            }
        }

        public string lastname
        {
            get
            {
                return this.lastnameField;
            }
            set
            {
                this.lastnameField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-2035247926 ^ -2035157006));
            }
        }

        public string additional
        {
            get
            {
                return this.additionalField;
            }
            set
            {
                this.additionalField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-533091536 ^ -533192572));
            }
        }

        public string street
        {
            get
            {
                return this.streetField;
            }
            set
            {
                this.streetField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-270990801 >> 4 ^ -17036946));
            }
        }

        public string zip_code
        {
            get
            {
                return this.zip_codeField;
            }
            set
            {
                this.zip_codeField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1803491861)) ^ 1803453257));
            }
        }

        public string city
        {
            get
            {
                return this.cityField;
            }
            set
            {
                this.cityField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-65277589 ^ -65366557));
            }
        }

        public string country
        {
            get
            {
                return this.countryField;
            }
            set
            {
                this.countryField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-89649965 << 2 ^ -358524968));
            }
        }

        public string country_code
        {
            get
            {
                return this.country_codeField;
            }
            set
            {
                this.country_codeField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(941202851 ^ 941098195));
            }
        }

        public string phone_cellular
        {
            get
            {
                return this.phone_cellularField;
            }
            set
            {
                this.phone_cellularField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2062675021 ^ 2062579137));
            }
        }

        public string phone_landline
        {
            get
            {
                return this.phone_landlineField;
            }
            set
            {
                this.phone_landlineField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1128437972 ^ -1128464768));
            }
        }

        public string province_code
        {
            get
            {
                return this.province_codeField;
            }
            set
            {
                this.province_codeField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1664389783 ^ -1664420699));
            }
        }

        public string province
        {
            get
            {
                return this.provinceField;
            }
            set
            {
                this.provinceField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-1587929863 + -342989866) ^ -1930880731));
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
