using System.ComponentModel;

namespace subiekt2sklep.IAI_GetOrders
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "getOrders")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class responseType : INotifyPropertyChanged
    {
        private authenticateType authenticateField;

        private errorsType errorsField;

        private orderType[] ordersField;

        private int results_number_allField;

        private bool results_number_allFieldSpecified;

        private int results_number_pageField;

        private bool results_number_pageFieldSpecified;

        private int results_pageField;

        private bool results_pageFieldSpecified;

        private int results_limitField;

        private bool results_limitFieldSpecified;

        public authenticateType authenticate
        {
            get
            {
                return this.authenticateField;
            }
            set
            {
                this.authenticateField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-319841380 ^ -319910014));
            }
        }

        public errorsType errors
        {
            get
            {
                return this.errorsField;
            }
            set
            {
                this.errorsField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-319841380 ^ -319910660));
            }
        }

        public orderType[] orders
        {
            get
            {
                return this.ordersField;
            }
            set
            {
                this.ordersField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(855535785 + -1107508994) ^ -252026037));
            }
        }

        public int results_number_all
        {
            get
            {
                return this.results_number_allField;
            }
            set
            {
                this.results_number_allField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~-1558996252 ^ 1559052099));
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool results_number_allSpecified
        {
            get
            {
                return this.results_number_allFieldSpecified;
            }
            set
            {
                this.results_number_allFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1884538447 ^ -1884445939));
            }
        }

        public int results_number_page
        {
            get
            {
                return this.results_number_pageField;
            }
            set
            {
                this.results_number_pageField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1575455216 ^ -1575408496));
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool results_number_pageSpecified
        {
            get
            {
                return this.results_number_pageFieldSpecified;
            }
            set
            {
                this.results_number_pageFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(974508747 ^ 974407741));
            }
        }

        public int results_page
        {
            get
            {
                return this.results_pageField;
            }
            set
            {
                this.results_pageField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(371333287 ^ 371409421));
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool results_pageSpecified
        {
            get
            {
                return this.results_pageFieldSpecified;
            }
            set
            {
                this.results_pageFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-47209503 ^ -47253305));
            }
        }

        public int results_limit
        {
            get
            {
                return this.results_limitField;
            }
            set
            {
                this.results_limitField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2144075193 ^ 2143987583));
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool results_limitSpecified
        {
            get
            {
                return this.results_limitFieldSpecified;
            }
            set
            {
                this.results_limitFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-290642341 ^ -290685681));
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
