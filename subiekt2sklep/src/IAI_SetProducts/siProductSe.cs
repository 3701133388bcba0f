namespace subiekt2sklep.IAI_SetProducts
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="setProducts")]
    public class versionSettingsType : INotifyPropertyChanged {
        
        private string shop_display_allField;
        
        private string panel_display_allField;
        
        private string rel_canonicalField;
        
        private string common_codeField;
        
        private string common_producerField;
        
        private string common_noteField;
        
        private string common_warrantyField;
        
        private string common_sizeschartField;
        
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
        
        private string common_associatedField;
        
        private string common_visibilityField;
        
        private string common_persistentField;
        
        private string common_priorityField;
        
        private string common_shopsField;
        
        private string common_sizesField;
        
        private string common_unitField;
        
        private string common_weightField;
        
        private string common_nameField;
        
        private string common_auction_nameField;
        
        private string common_shortdescField;
        
        private string common_longdescField;
        
        private string common_iconField;
        
        private string common_photosField;
        
        private string common_available_profileField;
        
        private string common_complex_notesField;
        
        private string common_sum_in_basketField;
        
        private string common_menu_itemsField;

        public string shop_display_all {
            get {
                return this.shop_display_allField;
            }
            set {
                this.shop_display_allField = value;
                this.RaisePropertyChanged("shop_display_all");
            }
        }
        
        public string panel_display_all {
            get {
                return this.panel_display_allField;
            }
            set {
                this.panel_display_allField = value;
                this.RaisePropertyChanged("panel_display_all");
            }
        }
        
        public string rel_canonical {
            get {
                return this.rel_canonicalField;
            }
            set {
                this.rel_canonicalField = value;
                this.RaisePropertyChanged("rel_canonical");
            }
        }
        
        public string common_code {
            get {
                return this.common_codeField;
            }
            set {
                this.common_codeField = value;
                this.RaisePropertyChanged("common_code");
            }
        }
        
        public string common_producer {
            get {
                return this.common_producerField;
            }
            set {
                this.common_producerField = value;
                this.RaisePropertyChanged("common_producer");
            }
        }
        
        public string common_note {
            get {
                return this.common_noteField;
            }
            set {
                this.common_noteField = value;
                this.RaisePropertyChanged("common_note");
            }
        }
        
        public string common_warranty {
            get {
                return this.common_warrantyField;
            }
            set {
                this.common_warrantyField = value;
                this.RaisePropertyChanged("common_warranty");
            }
        }
        
        public string common_sizeschart {
            get {
                return this.common_sizeschartField;
            }
            set {
                this.common_sizeschartField = value;
                this.RaisePropertyChanged("common_sizeschart");
            }
        }
        
        public string common_series {
            get {
                return this.common_seriesField;
            }
            set {
                this.common_seriesField = value;
                this.RaisePropertyChanged("common_series");
            }
        }
        
        public string common_category {
            get {
                return this.common_categoryField;
            }
            set {
                this.common_categoryField = value;
                this.RaisePropertyChanged("common_category");
            }
        }
        
        public string common_price {
            get {
                return this.common_priceField;
            }
            set {
                this.common_priceField = value;
                this.RaisePropertyChanged("common_price");
            }
        }
        
        public string common_price_auctions {
            get {
                return this.common_price_auctionsField;
            }
            set {
                this.common_price_auctionsField = value;
                this.RaisePropertyChanged("common_price_auctions");
            }
        }
        
        public string common_advance {
            get {
                return this.common_advanceField;
            }
            set {
                this.common_advanceField = value;
                this.RaisePropertyChanged("common_advance");
            }
        }
        
        public string common_rebate {
            get {
                return this.common_rebateField;
            }
            set {
                this.common_rebateField = value;
                this.RaisePropertyChanged("common_rebate");
            }
        }
        
        public string common_vat {
            get {
                return this.common_vatField;
            }
            set {
                this.common_vatField = value;
                this.RaisePropertyChanged("common_vat");
            }
        }
        
        public string common_profit_points {
            get {
                return this.common_profit_pointsField;
            }
            set {
                this.common_profit_pointsField = value;
                this.RaisePropertyChanged("common_profit_points");
            }
        }
        
        public string common_promotion {
            get {
                return this.common_promotionField;
            }
            set {
                this.common_promotionField = value;
                this.RaisePropertyChanged("common_promotion");
            }
        }
        
        public string common_discount {
            get {
                return this.common_discountField;
            }
            set {
                this.common_discountField = value;
                this.RaisePropertyChanged("common_discount");
            }
        }
        
        public string common_distinguished {
            get {
                return this.common_distinguishedField;
            }
            set {
                this.common_distinguishedField = value;
                this.RaisePropertyChanged("common_distinguished");
            }
        }
        
        public string common_special {
            get {
                return this.common_specialField;
            }
            set {
                this.common_specialField = value;
                this.RaisePropertyChanged("common_special");
            }
        }
        
        public string common_associated {
            get {
                return this.common_associatedField;
            }
            set {
                this.common_associatedField = value;
                this.RaisePropertyChanged("common_associated");
            }
        }
        
        public string common_visibility {
            get {
                return this.common_visibilityField;
            }
            set {
                this.common_visibilityField = value;
                this.RaisePropertyChanged("common_visibility");
            }
        }
        
        public string common_persistent {
            get {
                return this.common_persistentField;
            }
            set {
                this.common_persistentField = value;
                this.RaisePropertyChanged("common_persistent");
            }
        }
        
        public string common_priority {
            get {
                return this.common_priorityField;
            }
            set {
                this.common_priorityField = value;
                this.RaisePropertyChanged("common_priority");
            }
        }
        
        public string common_shops {
            get {
                return this.common_shopsField;
            }
            set {
                this.common_shopsField = value;
                this.RaisePropertyChanged("common_shops");
            }
        }
        
        public string common_sizes {
            get {
                return this.common_sizesField;
            }
            set {
                this.common_sizesField = value;
                this.RaisePropertyChanged("common_sizes");
            }
        }
        
        public string common_unit {
            get {
                return this.common_unitField;
            }
            set {
                this.common_unitField = value;
                this.RaisePropertyChanged("common_unit");
            }
        }
        
        public string common_weight {
            get {
                return this.common_weightField;
            }
            set {
                this.common_weightField = value;
                this.RaisePropertyChanged("common_weight");
            }
        }
        
        public string common_name {
            get {
                return this.common_nameField;
            }
            set {
                this.common_nameField = value;
                this.RaisePropertyChanged("common_name");
            }
        }
        
        public string common_auction_name {
            get {
                return this.common_auction_nameField;
            }
            set {
                this.common_auction_nameField = value;
                this.RaisePropertyChanged("common_auction_name");
            }
        }
        
        public string common_shortdesc {
            get {
                return this.common_shortdescField;
            }
            set {
                this.common_shortdescField = value;
                this.RaisePropertyChanged("common_shortdesc");
            }
        }
        
        public string common_longdesc {
            get {
                return this.common_longdescField;
            }
            set {
                this.common_longdescField = value;
                this.RaisePropertyChanged("common_longdesc");
            }
        }
        
        public string common_icon {
            get {
                return this.common_iconField;
            }
            set {
                this.common_iconField = value;
                this.RaisePropertyChanged("common_icon");
            }
        }
        
        public string common_photos {
            get {
                return this.common_photosField;
            }
            set {
                this.common_photosField = value;
                this.RaisePropertyChanged("common_photos");
            }
        }
        
        public string common_available_profile {
            get {
                return this.common_available_profileField;
            }
            set {
                this.common_available_profileField = value;
                this.RaisePropertyChanged("common_available_profile");
            }
        }
    
        public string common_complex_notes
        {
            get
            {
                return this.common_complex_notesField;
            }
            set
            {
                this.common_complex_notesField = value;
                this.RaisePropertyChanged("common_complex_notes");
            }
        }
    
        public string common_sum_in_basket
        {
            get
            {
                return this.common_sum_in_basketField;
            }
            set
            {
                this.common_sum_in_basketField = value;
                this.RaisePropertyChanged("common_sum_in_basket");
            }
        }
    
        public string common_menu_items
        {
            get
            {
                return this.common_menu_itemsField;
            }
            set
            {
                this.common_menu_itemsField = value;
                this.RaisePropertyChanged("common_menu_items");
            }
        }
    
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="setProducts")]
    public class versionDataType : INotifyPropertyChanged {
        
        private int parent_idField;
        
        private bool parent_idFieldSpecified;
        
        private versionSettingsType settingsField;
        
        private ndlType nameField;
        
        private ndlType group_nameField;

        public int parent_id {
            get {
                return this.parent_idField;
            }
            set {
                this.parent_idField = value;
                this.RaisePropertyChanged("parent_id");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool parent_idSpecified {
            get {
                return this.parent_idFieldSpecified;
            }
            set {
                this.parent_idFieldSpecified = value;
                this.RaisePropertyChanged("parent_idSpecified");
            }
        }
        
        public versionSettingsType settings {
            get {
                return this.settingsField;
            }
            set {
                this.settingsField = value;
                this.RaisePropertyChanged("settings");
            }
        }
        
        public ndlType name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
                this.RaisePropertyChanged("name");
            }
        }
        
        public ndlType group_name {
            get {
                return this.group_nameField;
            }
            set {
                this.group_nameField = value;
                this.RaisePropertyChanged("group_name");
            }
        }
    
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="setProducts")]
    public class ndlType : INotifyPropertyChanged {
        
        private languageType[] languagesField;

        public languageType[] languages {
            get {
                return this.languagesField;
            }
            set {
                this.languagesField = value;
                this.RaisePropertyChanged("languages");
            }
        }
    
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="setProducts")]
    public class languageType : INotifyPropertyChanged {
        
        private string language_idField;
        
        private string language_nameField;
        
        private string valueField;

        public string language_id {
            get {
                return this.language_idField;
            }
            set {
                this.language_idField = value;
                this.RaisePropertyChanged("language_id");
            }
        }
        
        public string language_name {
            get {
                return this.language_nameField;
            }
            set {
                this.language_nameField = value;
                this.RaisePropertyChanged("language_name");
            }
        }
        
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
                this.RaisePropertyChanged("value");
            }
        }
    
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
