using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace subiekt2sklep.IAI_GetCategories
{
    [GeneratedCode("System.Xml", "4.8.4161.0")]
    [Serializable]
    [SoapType(Namespace = "getCategories")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    public class requestType : INotifyPropertyChanged
    {
        private authenticateType authenticateField;

        private paramsType paramsField;

        public authenticateType authenticate
        {
            get
            {
                return authenticateField;
            }
            set
            {
                authenticateField = value;
                RaisePropertyChanged("authenticate");
            }
        }

        public paramsType @params
        {
            get
            {
                return paramsField;
            }
            set
            {
                paramsField = value;
                RaisePropertyChanged("params");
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
    [SoapType(Namespace = "getCategories")]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    public class authenticateType : INotifyPropertyChanged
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
                RaisePropertyChanged("system_key");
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
                RaisePropertyChanged("system_login");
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
}
