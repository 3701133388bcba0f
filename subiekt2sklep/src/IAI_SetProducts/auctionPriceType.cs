/*
 * Holds one auction price entry for a setProducts SOAP request: auction id, site id, size id,
 * gross price and net price, each paired with a bool flag. XmlSerializer reads each pair by the
 * Specified naming rule, so a value is written only when its flag is true. The flags carry
 * SoapIgnore and never appear in the message themselves. Every setter raises PropertyChanged
 * through one shared helper. Setting a value does not set its flag, so callers must set both.
 */
namespace subiekt2sklep.IAI_SetProducts
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    using System.Web.Services;


    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="setProducts")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    public class auctionPriceType : object, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// The ints and floats start at 0 and every Specified field starts at false, so a fresh
        /// instance serializes none of the optional values.
        /// </summary>
        private int auction_idField;
        
        private bool auction_idFieldSpecified;
        
        private int site_idField;
        
        private bool site_idFieldSpecified;
        
        private int size_idField;
        
        private bool size_idFieldSpecified;
        
        /// <summary>
        /// Single precision, so arithmetic on it carries float rounding: for example, 19.99 is held
        /// as about 19.9899997.
        /// </summary>
        private float priceField;
        
        private bool priceFieldSpecified;
        
        /// <summary>
        /// Net price is stored apart from price, and nothing here derives one from the other, so a
        /// caller sending both must keep them consistent.
        /// </summary>
        private float price_netField;
        
        private bool price_netFieldSpecified;
        
        public int auction_id {
            get {
                return this.auction_idField;
            }
            set {
                this.auction_idField = value;
                // The value is stored before the event is raised, so a handler that reads
                // auction_id sees the new value. The event fires even when the value is unchanged.
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB((unchecked(-(-1461349054)) ^ 1461404838)));
            }
        }
        
        /// <summary>
        /// The serializer uses this flag only to decide whether auction_id is written.
        /// </summary>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool auction_idSpecified {
            get {
                return this.auction_idFieldSpecified;
            }
            set {
                this.auction_idFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB((-266244901 ^ -266321173)));
            }
        }
        
        public int site_id {
            get {
                return this.site_idField;
            }
            set {
                this.site_idField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB((2033471087 ^ 2033541173)));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool site_idSpecified {
            get {
                return this.site_idFieldSpecified;
            }
            set {
                this.site_idFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB((-1350030969 ^ -1349974037)));
            }
        }
        
        public int size_id {
            get {
                return this.size_idField;
            }
            set {
                this.size_idField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB((-1350030969 ^ -1349960461)));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool size_idSpecified {
            get {
                return this.size_idFieldSpecified;
            }
            set {
                this.size_idFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB((-273518104 ^ -273461772)));
            }
        }
        
        /// <summary>
        /// Writing price leaves priceSpecified untouched, so a price set without the flag is left
        /// out of the message rather than sent.
        /// </summary>
        public float price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(((-89649965 << 2) ^ -358539788)));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool priceSpecified {
            get {
                return this.priceFieldSpecified;
            }
            set {
                this.priceFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(((-270990801 >> 4) ^ -16990492)));
            }
        }
        
        public float price_net {
            get {
                return this.price_netField;
            }
            set {
                this.price_netField = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB((-1664389783 ^ -1664466033)));
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool price_netSpecified {
            get {
                return this.price_netFieldSpecified;
            }
            set {
                this.price_netFieldSpecified = value;
                this.RaisePropertyChanged(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(((-270990801 >> 4) ^ -16990498)));
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // Copying the delegate to a local means that a handler removed on another thread
            // between the null check and the call cannot cause a null dereference.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// The constructor assigns no fields, so nothing is marked Specified until a flag setter
        /// runs.
        /// </summary>
        public auctionPriceType()
        { j3AmrhgkCleVTGdEwA.TKW1L3mlUyvXmg29jA.NMHuE2wgS(); }
    }
}
