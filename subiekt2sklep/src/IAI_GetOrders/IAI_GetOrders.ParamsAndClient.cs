using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace subiekt2sklep.IAI_GetOrders
{
    [GeneratedCode("System.Xml", "4.8.4161.0")]
    [Serializable]
    [SoapType(Namespace = "getOrders")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    public class dateType : INotifyPropertyChanged
    {
        private dateTypeType typeField;

        private bool typeFieldSpecified;

        private dateTypeType[] typesDateField;

        private string date_beginField;

        private string date_endField;

        public dateTypeType type
        {
            get
            {
                return typeField;
            }
            set
            {
                typeField = value;
                RaisePropertyChanged("type");
            }
        }

        [SoapIgnore]
        public bool typeSpecified
        {
            get
            {
                return typeFieldSpecified;
            }
            set
            {
                typeFieldSpecified = value;
                RaisePropertyChanged("typeSpecified");
            }
        }

        public dateTypeType[] typesDate
        {
            get
            {
                return typesDateField;
            }
            set
            {
                typesDateField = value;
                RaisePropertyChanged("typesDate");
            }
        }

        public string date_begin
        {
            get
            {
                return date_beginField;
            }
            set
            {
                date_beginField = value;
                RaisePropertyChanged("date_begin");
            }
        }

        public string date_end
        {
            get
            {
                return date_endField;
            }
            set
            {
                date_endField = value;
                RaisePropertyChanged("date_end");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [GeneratedCode("System.Xml", "4.8.4161.0")]
    [Serializable]
    [SoapType(Namespace = "getOrders")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    public class rangeType : INotifyPropertyChanged
    {
        private dateType dateField;

        private snType snField;

        public dateType date
        {
            get
            {
                return dateField;
            }
            set
            {
                dateField = value;
                RaisePropertyChanged("date");
            }
        }

        public snType sn
        {
            get
            {
                return snField;
            }
            set
            {
                snField = value;
                RaisePropertyChanged("sn");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [GeneratedCode("System.Xml", "4.8.4161.0")]
    [Serializable]
    [SoapType(Namespace = "getOrders")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    public class clientrType : INotifyPropertyChanged
    {
        private string loginField;

        private string firstnameField;

        private string lastnameField;

        private string cityField;

        private string emailField;

        private string has_tax_noField;

        private string searching_modeField;

        private string companyField;

        private string country_idField;

        private string region_nameField;

        public string login
        {
            get
            {
                return loginField;
            }
            set
            {
                loginField = value;
                RaisePropertyChanged("login");
            }
        }

        public string firstname
        {
            get
            {
                return firstnameField;
            }
            set
            {
                firstnameField = value;
                RaisePropertyChanged("firstname");
            }
        }

        public string lastname
        {
            get
            {
                return lastnameField;
            }
            set
            {
                lastnameField = value;
                RaisePropertyChanged("lastname");
            }
        }

        public string city
        {
            get
            {
                return cityField;
            }
            set
            {
                cityField = value;
                RaisePropertyChanged("city");
            }
        }

        public string email
        {
            get
            {
                return emailField;
            }
            set
            {
                emailField = value;
                RaisePropertyChanged("email");
            }
        }

        public string has_tax_no
        {
            get
            {
                return has_tax_noField;
            }
            set
            {
                has_tax_noField = value;
                RaisePropertyChanged("has_tax_no");
            }
        }

        public string searching_mode
        {
            get
            {
                return searching_modeField;
            }
            set
            {
                searching_modeField = value;
                RaisePropertyChanged("searching_mode");
            }
        }

        public string company
        {
            get
            {
                return companyField;
            }
            set
            {
                companyField = value;
                RaisePropertyChanged("company");
            }
        }

        public string country_id
        {
            get
            {
                return country_idField;
            }
            set
            {
                country_idField = value;
                RaisePropertyChanged("country_id");
            }
        }

        public string region_name
        {
            get
            {
                return region_nameField;
            }
            set
            {
                region_nameField = value;
                RaisePropertyChanged("region_name");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [GeneratedCode("System.Xml", "4.8.4161.0")]
    [Serializable]
    [SoapType(Namespace = "getOrders")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    public class paramsType : INotifyPropertyChanged
    {
        private string prepaid_statusField;

        private string[] orders_statusField;

        private string[] deliverersField;

        private string payment_typeField;

        private string[] orders_idField;

        private int[] orders_snField;

        private clientrType[] clientsField;

        private rangeType rangeField;

        private sourceType sourceField;

        private productSearchType[] productsField;

        private int results_pageField;

        private bool results_pageFieldSpecified;

        private int results_limitField;

        private bool results_limitFieldSpecified;

        private string invoice_requestedField;

        private packageType packagesField;

        private stockType[] stocksField;

        private campaignType campaignField;

        private loyaltyPointsFlagType loyalty_points_flagField;

        private bool loyalty_points_flagFieldSpecified;

        private string operatorField;

        private string person_packingField;

        private orderByType[] order_byField;

        private operatorTypeMatch operator_matchField;

        private bool operator_matchFieldSpecified;

        public string prepaid_status
        {
            get
            {
                return prepaid_statusField;
            }
            set
            {
                prepaid_statusField = value;
                RaisePropertyChanged("prepaid_status");
            }
        }

        public string[] orders_status
        {
            get
            {
                return orders_statusField;
            }
            set
            {
                orders_statusField = value;
                RaisePropertyChanged("orders_status");
            }
        }

        public string[] deliverers
        {
            get
            {
                return deliverersField;
            }
            set
            {
                deliverersField = value;
                RaisePropertyChanged("deliverers");
            }
        }

        public string payment_type
        {
            get
            {
                return payment_typeField;
            }
            set
            {
                payment_typeField = value;
                RaisePropertyChanged("payment_type");
            }
        }

        public string[] orders_id
        {
            get
            {
                return orders_idField;
            }
            set
            {
                orders_idField = value;
                RaisePropertyChanged("orders_id");
            }
        }

        public int[] orders_sn
        {
            get
            {
                return orders_snField;
            }
            set
            {
                orders_snField = value;
                RaisePropertyChanged("orders_sn");
            }
        }

        public clientrType[] clients
        {
            get
            {
                return clientsField;
            }
            set
            {
                clientsField = value;
                RaisePropertyChanged("clients");
            }
        }

        public rangeType range
        {
            get
            {
                return rangeField;
            }
            set
            {
                rangeField = value;
                RaisePropertyChanged("range");
            }
        }

        public sourceType source
        {
            get
            {
                return sourceField;
            }
            set
            {
                sourceField = value;
                RaisePropertyChanged("source");
            }
        }

        public productSearchType[] products
        {
            get
            {
                return productsField;
            }
            set
            {
                productsField = value;
                RaisePropertyChanged("products");
            }
        }

        public int results_page
        {
            get
            {
                return results_pageField;
            }
            set
            {
                results_pageField = value;
                RaisePropertyChanged("results_page");
            }
        }

        [SoapIgnore]
        public bool results_pageSpecified
        {
            get
            {
                return results_pageFieldSpecified;
            }
            set
            {
                results_pageFieldSpecified = value;
                RaisePropertyChanged("results_pageSpecified");
            }
        }

        public int results_limit
        {
            get
            {
                return results_limitField;
            }
            set
            {
                results_limitField = value;
                RaisePropertyChanged("results_limit");
            }
        }

        [SoapIgnore]
        public bool results_limitSpecified
        {
            get
            {
                return results_limitFieldSpecified;
            }
            set
            {
                results_limitFieldSpecified = value;
                RaisePropertyChanged("results_limitSpecified");
            }
        }

        public string invoice_requested
        {
            get
            {
                return invoice_requestedField;
            }
            set
            {
                invoice_requestedField = value;
                RaisePropertyChanged("invoice_requested");
            }
        }

        public packageType packages
        {
            get
            {
                return packagesField;
            }
            set
            {
                packagesField = value;
                RaisePropertyChanged("packages");
            }
        }

        public stockType[] stocks
        {
            get
            {
                return stocksField;
            }
            set
            {
                stocksField = value;
                RaisePropertyChanged("stocks");
            }
        }

        public campaignType campaign
        {
            get
            {
                return campaignField;
            }
            set
            {
                campaignField = value;
                RaisePropertyChanged("campaign");
            }
        }

        public loyaltyPointsFlagType loyalty_points_flag
        {
            get
            {
                return loyalty_points_flagField;
            }
            set
            {
                loyalty_points_flagField = value;
                RaisePropertyChanged("loyalty_points_flag");
            }
        }

        [SoapIgnore]
        public bool loyalty_points_flagSpecified
        {
            get
            {
                return loyalty_points_flagFieldSpecified;
            }
            set
            {
                loyalty_points_flagFieldSpecified = value;
                RaisePropertyChanged("loyalty_points_flagSpecified");
            }
        }

        public string @operator
        {
            get
            {
                return operatorField;
            }
            set
            {
                operatorField = value;
                RaisePropertyChanged("operator");
            }
        }

        public string person_packing
        {
            get
            {
                return person_packingField;
            }
            set
            {
                person_packingField = value;
                RaisePropertyChanged("person_packing");
            }
        }

        public orderByType[] order_by
        {
            get
            {
                return order_byField;
            }
            set
            {
                order_byField = value;
                RaisePropertyChanged("order_by");
            }
        }

        public operatorTypeMatch operator_match
        {
            get
            {
                return operator_matchField;
            }
            set
            {
                operator_matchField = value;
                RaisePropertyChanged("operator_match");
            }
        }

        [SoapIgnore]
        public bool operator_matchSpecified
        {
            get
            {
                return operator_matchFieldSpecified;
            }
            set
            {
                operator_matchFieldSpecified = value;
                RaisePropertyChanged("operator_matchSpecified");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    public class getOrdersPortTypeClient : ClientBase<getOrdersPortType>, getOrdersPortType
    {
        public getOrdersPortTypeClient()
        {
        }

        public getOrdersPortTypeClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public getOrdersPortTypeClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public getOrdersPortTypeClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public getOrdersPortTypeClient(global::System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public responseType getOrders(requestType getOrders1)
        {
            return base.Channel.getOrders(getOrders1);
        }

        public Task<responseType> getOrdersAsync(requestType getOrders)
        {
            return base.Channel.getOrdersAsync(getOrders);
        }
    }
}
