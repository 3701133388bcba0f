#pragma warning disable 1591

namespace subiekt2sklep.IAI_GetProducts {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization.Advanced;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getProducts")]
    [System.Serializable()]
    public class versionSettingsType : System.ComponentModel.INotifyPropertyChanged {
        
        private string shop_display_allField;
        
        private string panel_display_allField;
        
        private string rel_canonicalField;
        
        private string common_codeField;
        
        private string common_producerField;
        
        private string common_noteField;
        
        private string common_warrantyField;
        
        private string common_seriesField;
        
        private string common_categoryField;
        
        private string common_priceField;
        
        private string common_price_auctionsField;
        
        private string common_advanceField;
        
        private string common_rebateField;
        
        private string common_vatField;
        
        private string common_profit_pointsField;
        
        private string common_promotionField;
        
        private string common_discountField;
        
        private string common_distinguishedField;
        
        private string common_specialField;
        
        private string common_traitsField;
        
        private string common_associatedField;
        
        private string common_visibilityField;
        
        private string common_persistentField;
        
        private string common_priorityField;
        
        private string common_shopsField;
        
        private string common_sizesField;
        
        private string common_unitField;
        
        private string common_weightField;
        
        private string common_dictionaryField;
        
        private string common_nameField;
        
        private string common_shortdescField;
        
        private string common_longdescField;
        
        private string common_iconField;
        
        private string common_photosField;
        
        private string common_available_profileField;
        
        private string common_complex_notesField;
        
        private string common_currencyField;
        
        private string common_delivererField;
        
        private string common_sum_in_basketField;
        
        private string common_menu_itemsField;
        
        private string common_promotionsField;

        /// <remarks/>
        public string shop_display_all {
            get {
                return this.shop_display_allField;
            }
            set {
                this.shop_display_allField = value;
                this.RaisePropertyChanged("shop_display_all");
            }
        }
        
        /// <remarks/>
        public string panel_display_all {
            get {
                return this.panel_display_allField;
            }
            set {
                this.panel_display_allField = value;
                this.RaisePropertyChanged("panel_display_all");
            }
        }
        
        /// <remarks/>
        public string rel_canonical {
            get {
                return this.rel_canonicalField;
            }
            set {
                this.rel_canonicalField = value;
                this.RaisePropertyChanged("rel_canonical");
            }
        }
        
        /// <remarks/>
        public string common_code {
            get {
                return this.common_codeField;
            }
            set {
                this.common_codeField = value;
                this.RaisePropertyChanged("common_code");
            }
        }
        
        /// <remarks/>
        public string common_producer {
            get {
                return this.common_producerField;
            }
            set {
                this.common_producerField = value;
                this.RaisePropertyChanged("common_producer");
            }
        }
        
        /// <remarks/>
        public string common_note {
            get {
                return this.common_noteField;
            }
            set {
                this.common_noteField = value;
                this.RaisePropertyChanged("common_note");
            }
        }
        
        /// <remarks/>
        public string common_warranty {
            get {
                return this.common_warrantyField;
            }
            set {
                this.common_warrantyField = value;
                this.RaisePropertyChanged("common_warranty");
            }
        }
        
        /// <remarks/>
        public string common_series {
            get {
                return this.common_seriesField;
            }
            set {
                this.common_seriesField = value;
                this.RaisePropertyChanged("common_series");
            }
        }
        
        /// <remarks/>
        public string common_category {
            get {
                return this.common_categoryField;
            }
            set {
                this.common_categoryField = value;
                this.RaisePropertyChanged("common_category");
            }
        }
        
        /// <remarks/>
        public string common_price {
            get {
                return this.common_priceField;
            }
            set {
                this.common_priceField = value;
                this.RaisePropertyChanged("common_price");
            }
        }
        
        /// <remarks/>
        public string common_price_auctions {
            get {
                return this.common_price_auctionsField;
            }
            set {
                this.common_price_auctionsField = value;
                this.RaisePropertyChanged("common_price_auctions");
            }
        }
        
        /// <remarks/>
        public string common_advance {
            get {
                return this.common_advanceField;
            }
            set {
                this.common_advanceField = value;
                this.RaisePropertyChanged("common_advance");
            }
        }
        
        /// <remarks/>
        public string common_rebate {
            get {
                return this.common_rebateField;
            }
            set {
                this.common_rebateField = value;
                this.RaisePropertyChanged("common_rebate");
            }
        }
        
        /// <remarks/>
        public string common_vat {
            get {
                return this.common_vatField;
            }
            set {
                this.common_vatField = value;
                this.RaisePropertyChanged("common_vat");
            }
        }
        
        /// <remarks/>
        public string common_profit_points {
            get {
                return this.common_profit_pointsField;
            }
            set {
                this.common_profit_pointsField = value;
                this.RaisePropertyChanged("common_profit_points");
            }
        }
        
        /// <remarks/>
        public string common_promotion {
            get {
                return this.common_promotionField;
            }
            set {
                this.common_promotionField = value;
                this.RaisePropertyChanged("common_promotion");
            }
        }
        
        /// <remarks/>
        public string common_discount {
            get {
                return this.common_discountField;
            }
            set {
                this.common_discountField = value;
                this.RaisePropertyChanged("common_discount");
            }
        }
        
        /// <remarks/>
        public string common_distinguished {
            get {
                return this.common_distinguishedField;
            }
            set {
                this.common_distinguishedField = value;
                this.RaisePropertyChanged("common_distinguished");
            }
        }
        
        /// <remarks/>
        public string common_special {
            get {
                return this.common_specialField;
            }
            set {
                this.common_specialField = value;
                this.RaisePropertyChanged("common_special");
            }
        }
        
        /// <remarks/>
        public string common_traits {
            get {
                return this.common_traitsField;
            }
            set {
                this.common_traitsField = value;
                this.RaisePropertyChanged("common_traits");
            }
        }
        
        /// <remarks/>
        public string common_associated {
            get {
                return this.common_associatedField;
            }
            set {
                this.common_associatedField = value;
                this.RaisePropertyChanged("common_associated");
            }
        }
        
        /// <remarks/>
        public string common_visibility {
            get {
                return this.common_visibilityField;
            }
            set {
                this.common_visibilityField = value;
                this.RaisePropertyChanged("common_visibility");
            }
        }
        
        /// <remarks/>
        public string common_persistent {
            get {
                return this.common_persistentField;
            }
            set {
                this.common_persistentField = value;
                this.RaisePropertyChanged("common_persistent");
            }
        }
        
        /// <remarks/>
        public string common_priority {
            get {
                return this.common_priorityField;
            }
            set {
                this.common_priorityField = value;
                this.RaisePropertyChanged("common_priority");
            }
        }
        
        /// <remarks/>
        public string common_shops {
            get {
                return this.common_shopsField;
            }
            set {
                this.common_shopsField = value;
                this.RaisePropertyChanged("common_shops");
            }
        }
        
        /// <remarks/>
        public string common_sizes {
            get {
                return this.common_sizesField;
            }
            set {
                this.common_sizesField = value;
                this.RaisePropertyChanged("common_sizes");
            }
        }
        
        /// <remarks/>
        public string common_unit {
            get {
                return this.common_unitField;
            }
            set {
                this.common_unitField = value;
                this.RaisePropertyChanged("common_unit");
            }
        }
        
        /// <remarks/>
        public string common_weight {
            get {
                return this.common_weightField;
            }
            set {
                this.common_weightField = value;
                this.RaisePropertyChanged("common_weight");
            }
        }
        
        /// <remarks/>
        public string common_dictionary {
            get {
                return this.common_dictionaryField;
            }
            set {
                this.common_dictionaryField = value;
                this.RaisePropertyChanged("common_dictionary");
            }
        }
        
        /// <remarks/>
        public string common_name {
            get {
                return this.common_nameField;
            }
            set {
                this.common_nameField = value;
                this.RaisePropertyChanged("common_name");
            }
        }
        
        /// <remarks/>
        public string common_shortdesc {
            get {
                return this.common_shortdescField;
            }
            set {
                this.common_shortdescField = value;
                this.RaisePropertyChanged("common_shortdesc");
            }
        }
        
        /// <remarks/>
        public string common_longdesc {
            get {
                return this.common_longdescField;
            }
            set {
                this.common_longdescField = value;
                this.RaisePropertyChanged("common_longdesc");
            }
        }
        
        /// <remarks/>
        public string common_icon {
            get {
                return this.common_iconField;
            }
            set {
                this.common_iconField = value;
                this.RaisePropertyChanged("common_icon");
            }
        }
        
        /// <remarks/>
        public string common_photos {
            get {
                return this.common_photosField;
            }
            set {
                this.common_photosField = value;
                this.RaisePropertyChanged("common_photos");
            }
        }
        
        /// <remarks/>
        public string common_available_profile {
            get {
                return this.common_available_profileField;
            }
            set {
                this.common_available_profileField = value;
                this.RaisePropertyChanged("common_available_profile");
            }
        }
        
        /// <remarks/>
        public string common_complex_notes {
            get {
                return this.common_complex_notesField;
            }
            set {
                this.common_complex_notesField = value;
                this.RaisePropertyChanged("common_complex_notes");
            }
        }
        
        /// <remarks/>
        public string common_currency {
            get {
                return this.common_currencyField;
            }
            set {
                this.common_currencyField = value;
                this.RaisePropertyChanged("common_currency");
            }
        }
        
        /// <remarks/>
        public string common_deliverer {
            get {
                return this.common_delivererField;
            }
            set {
                this.common_delivererField = value;
                this.RaisePropertyChanged("common_deliverer");
            }
        }
        
        /// <remarks/>
        public string common_sum_in_basket {
            get {
                return this.common_sum_in_basketField;
            }
            set {
                this.common_sum_in_basketField = value;
                this.RaisePropertyChanged("common_sum_in_basket");
            }
        }
        
        /// <remarks/>
        public string common_menu_items {
            get {
                return this.common_menu_itemsField;
            }
            set {
                this.common_menu_itemsField = value;
                this.RaisePropertyChanged("common_menu_items");
            }
        }
        
        /// <remarks/>
        public string common_promotions {
            get {
                return this.common_promotionsField;
            }
            set {
                this.common_promotionsField = value;
                this.RaisePropertyChanged("common_promotions");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getProducts")]
    [System.Serializable()]
    public class version_langDataType : System.ComponentModel.INotifyPropertyChanged {
        
        private string lang_idField;
        
        private string nameField;

        /// <remarks/>
        public string lang_id {
            get {
                return this.lang_idField;
            }
            set {
                this.lang_idField = value;
                this.RaisePropertyChanged("lang_id");
            }
        }
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
                this.RaisePropertyChanged("name");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getProducts")]
    [System.Serializable()]
    public class version_nameType : System.ComponentModel.INotifyPropertyChanged {
        
        private version_langDataType[] lang_dataField;

        /// <remarks/>
        public version_langDataType[] lang_data {
            get {
                return this.lang_dataField;
            }
            set {
                this.lang_dataField = value;
                this.RaisePropertyChanged("lang_data");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="getProducts")]
    [System.Serializable()]
    public class versionType : System.ComponentModel.INotifyPropertyChanged {
        
        private int parentField;
        
        private bool parentFieldSpecified;
        
        private version_nameType version_nameField;
        
        private version_nameType group_nameField;
        
        private versionSettingsType settingsField;
        
        private int[] versions_listField;

        /// <remarks/>
        public int parent {
            get {
                return this.parentField;
            }
            set {
                this.parentField = value;
                this.RaisePropertyChanged("parent");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool parentSpecified {
            get {
                return this.parentFieldSpecified;
            }
            set {
                this.parentFieldSpecified = value;
                this.RaisePropertyChanged("parentSpecified");
            }
        }
        
        /// <remarks/>
        public version_nameType version_name {
            get {
                return this.version_nameField;
            }
            set {
                this.version_nameField = value;
                this.RaisePropertyChanged("version_name");
            }
        }
        
        /// <remarks/>
        public version_nameType group_name {
            get {
                return this.group_nameField;
            }
            set {
                this.group_nameField = value;
                this.RaisePropertyChanged("group_name");
            }
        }
        
        /// <remarks/>
        public versionSettingsType settings {
            get {
                return this.settingsField;
            }
            set {
                this.settingsField = value;
                this.RaisePropertyChanged("settings");
            }
        }
        
        /// <remarks/>
        public int[] versions_list {
            get {
                return this.versions_listField;
            }
            set {
                this.versions_listField = value;
                this.RaisePropertyChanged("versions_list");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

#pragma warning restore 1591
