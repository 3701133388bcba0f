namespace subiekt2sklep.IAI_GetProducts {

  /// <remarks/>
  [System.Xml.Serialization.SoapType(Namespace="getProducts")]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public class dispositionsSalesType : object, System.ComponentModel.INotifyPropertyChanged {
    
    private int size_idField;
    
    private bool size_idFieldSpecified;
    
    private string sizeIdField;
    
    private string size_nameField;
    
    private string product_sizecodeField;
    
    private int outsidestockField;
    
    private bool outsidestockFieldSpecified;
    
    private int ownstockField;
    
    private bool ownstockFieldSpecified;
    
    private int allstocksField;
    
    private bool allstocksFieldSpecified;
    
    private int disposition1dField;
    
    private bool disposition1dFieldSpecified;
    
    private int disposition2dField;
    
    private bool disposition2dFieldSpecified;
    
    private int disposition3dField;
    
    private bool disposition3dFieldSpecified;
    
    private int disposition4dField;
    
    private bool disposition4dFieldSpecified;
    
    private int disposition5dField;
    
    private bool disposition5dFieldSpecified;
    
    private int disposition6dField;
    
    private bool disposition6dFieldSpecified;
    
    private int disposition7dField;
    
    private bool disposition7dFieldSpecified;
    
    private int disposition1wField;
    
    private bool disposition1wFieldSpecified;
    
    private int disposition2wField;
    
    private bool disposition2wFieldSpecified;
    
    private int disposition3wField;
    
    private bool disposition3wFieldSpecified;
    
    private int disposition4wField;
    
    private bool disposition4wFieldSpecified;
    
    /// <remarks/>
    public int size_id {
      get {
        return this.size_idField;
      }
      set {
        this.size_idField = value;
        this.RaisePropertyChanged("size_id");
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore()]
    public bool size_idSpecified {
      get {
        return this.size_idFieldSpecified;
      }
      set {
        this.size_idFieldSpecified = value;
        this.RaisePropertyChanged("size_idSpecified");
      }
    }
    
    /// <remarks/>
    public string sizeId {
      get {
        return this.sizeIdField;
      }
      set {
        this.sizeIdField = value;
        this.RaisePropertyChanged("sizeId");
      }
    }
    
    /// <remarks/>
    public string size_name {
      get {
        return this.size_nameField;
      }
      set {
        this.size_nameField = value;
        this.RaisePropertyChanged("size_name");
      }
    }
    
    /// <remarks/>
    public string product_sizecode {
      get {
        return this.product_sizecodeField;
      }
      set {
        this.product_sizecodeField = value;
        this.RaisePropertyChanged("product_sizecode");
      }
    }
    
    /// <remarks/>
    public int outsidestock {
      get {
        return this.outsidestockField;
      }
      set {
        this.outsidestockField = value;
        this.RaisePropertyChanged("outsidestock");
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore()]
    public bool outsidestockSpecified {
      get {
        return this.outsidestockFieldSpecified;
      }
      set {
        this.outsidestockFieldSpecified = value;
        this.RaisePropertyChanged("outsidestockSpecified");
      }
    }
    
    /// <remarks/>
    public int ownstock {
      get {
        return this.ownstockField;
      }
      set {
        this.ownstockField = value;
        this.RaisePropertyChanged("ownstock");
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore()]
    public bool ownstockSpecified {
      get {
        return this.ownstockFieldSpecified;
      }
      set {
        this.ownstockFieldSpecified = value;
        this.RaisePropertyChanged("ownstockSpecified");
      }
    }
    
    /// <remarks/>
    public int allstocks {
      get {
        return this.allstocksField;
      }
      set {
        this.allstocksField = value;
        this.RaisePropertyChanged("allstocks");
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore()]
    public bool allstocksSpecified {
      get {
        return this.allstocksFieldSpecified;
      }
      set {
        this.allstocksFieldSpecified = value;
        this.RaisePropertyChanged("allstocksSpecified");
      }
    }
    
    /// <remarks/>
    public int disposition1d {
      get {
        return this.disposition1dField;
      }
      set {
        this.disposition1dField = value;
        this.RaisePropertyChanged("disposition1d");
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore()]
    public bool disposition1dSpecified {
      get {
        return this.disposition1dFieldSpecified;
      }
      set {
        this.disposition1dFieldSpecified = value;
        this.RaisePropertyChanged("disposition1dSpecified");
      }
    }
    
    /// <remarks/>
    public int disposition2d {
      get {
        return this.disposition2dField;
      }
      set {
        this.disposition2dField = value;
        this.RaisePropertyChanged("disposition2d");
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore()]
    public bool disposition2dSpecified {
      get {
        return this.disposition2dFieldSpecified;
      }
      set {
        this.disposition2dFieldSpecified = value;
        this.RaisePropertyChanged("disposition2dSpecified");
      }
    }
    
    /// <remarks/>
    public int disposition3d {
      get {
        return this.disposition3dField;
      }
      set {
        this.disposition3dField = value;
        this.RaisePropertyChanged("disposition3d");
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore()]
    public bool disposition3dSpecified {
      get {
        return this.disposition3dFieldSpecified;
      }
      set {
        this.disposition3dFieldSpecified = value;
        this.RaisePropertyChanged("disposition3dSpecified");
      }
    }
    
    /// <remarks/>
    public int disposition4d {
      get {
        return this.disposition4dField;
      }
      set {
        this.disposition4dField = value;
        this.RaisePropertyChanged("disposition4d");
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore()]
    public bool disposition4dSpecified {
      get {
        return this.disposition4dFieldSpecified;
      }
      set {
        this.disposition4dFieldSpecified = value;
        this.RaisePropertyChanged("disposition4dSpecified");
      }
    }
    
    /// <remarks/>
    public int disposition5d {
      get {
        return this.disposition5dField;
      }
      set {
        this.disposition5dField = value;
        this.RaisePropertyChanged("disposition5d");
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore()]
    public bool disposition5dSpecified {
      get {
        return this.disposition5dFieldSpecified;
      }
      set {
        this.disposition5dFieldSpecified = value;
        this.RaisePropertyChanged("disposition5dSpecified");
      }
    }
    
    /// <remarks/>
    public int disposition6d {
      get {
        return this.disposition6dField;
      }
      set {
        this.disposition6dField = value;
        this.RaisePropertyChanged("disposition6d");
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore()]
    public bool disposition6dSpecified {
      get {
        return this.disposition6dFieldSpecified;
      }
      set {
        this.disposition6dFieldSpecified = value;
        this.RaisePropertyChanged("disposition6dSpecified");
      }
    }
    
    /// <remarks/>
    public int disposition7d {
      get {
        return this.disposition7dField;
      }
      set {
        this.disposition7dField = value;
        this.RaisePropertyChanged("disposition7d");
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore()]
    public bool disposition7dSpecified {
      get {
        return this.disposition7dFieldSpecified;
      }
      set {
        this.disposition7dFieldSpecified = value;
        this.RaisePropertyChanged("disposition7dSpecified");
      }
    }
    
    /// <remarks/>
    public int disposition1w {
      get {
        return this.disposition1wField;
      }
      set {
        this.disposition1wField = value;
        this.RaisePropertyChanged("disposition1w");
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore()]
    public bool disposition1wSpecified {
      get {
        return this.disposition1wFieldSpecified;
      }
      set {
        this.disposition1wFieldSpecified = value;
        this.RaisePropertyChanged("disposition1wSpecified");
      }
    }
    
    /// <remarks/>
    public int disposition2w {
      get {
        return this.disposition2wField;
      }
      set {
        this.disposition2wField = value;
        this.RaisePropertyChanged("disposition2w");
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore()]
    public bool disposition2wSpecified {
      get {
        return this.disposition2wFieldSpecified;
      }
      set {
        this.disposition2wFieldSpecified = value;
        this.RaisePropertyChanged("disposition2wSpecified");
      }
    }
    
    /// <remarks/>
    public int disposition3w {
      get {
        return this.disposition3wField;
      }
      set {
        this.disposition3wField = value;
        this.RaisePropertyChanged("disposition3w");
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore()]
    public bool disposition3wSpecified {
      get {
        return this.disposition3wFieldSpecified;
      }
      set {
        this.disposition3wFieldSpecified = value;
        this.RaisePropertyChanged("disposition3wSpecified");
      }
    }
    
    /// <remarks/>
    public int disposition4w {
      get {
        return this.disposition4wField;
      }
      set {
        this.disposition4wField = value;
        this.RaisePropertyChanged("disposition4w");
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore()]
    public bool disposition4wSpecified {
      get {
        return this.disposition4wFieldSpecified;
      }
      set {
        this.disposition4wFieldSpecified = value;
        this.RaisePropertyChanged("disposition4wSpecified");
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
  
  /// <remarks/>
  [System.Xml.Serialization.SoapType(Namespace="getProducts")]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public class dispositionsAuctionsType : object, System.ComponentModel.INotifyPropertyChanged {
    
    private int size_idField;
    
    private bool size_idFieldSpecified;
    
    private string sizeIdField;
    
    private string size_nameField;
    
    private string product_sizecodeField;
    
    private int quantityField;
    
    private bool quantityFieldSpecified;
    
    /// <remarks/>
    public int size_id {
      get {
        return this.size_idField;
      }
      set {
        this.size_idField = value;
        this.RaisePropertyChanged("size_id");
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore()]
    public bool size_idSpecified {
      get {
        return this.size_idFieldSpecified;
      }
      set {
        this.size_idFieldSpecified = value;
        this.RaisePropertyChanged("size_idSpecified");
      }
    }
    
    /// <remarks/>
    public string sizeId {
      get {
        return this.sizeIdField;
      }
      set {
        this.sizeIdField = value;
        this.RaisePropertyChanged("sizeId");
      }
    }
    
    /// <remarks/>
    public string size_name {
      get {
        return this.size_nameField;
      }
      set {
        this.size_nameField = value;
        this.RaisePropertyChanged("size_name");
      }
    }
    
    /// <remarks/>
    public string product_sizecode {
      get {
        return this.product_sizecodeField;
      }
      set {
        this.product_sizecodeField = value;
        this.RaisePropertyChanged("product_sizecode");
      }
    }
    
    /// <remarks/>
    public int quantity {
      get {
        return this.quantityField;
      }
      set {
        this.quantityField = value;
        this.RaisePropertyChanged("quantity");
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore()]
    public bool quantitySpecified {
      get {
        return this.quantityFieldSpecified;
      }
      set {
        this.quantityFieldSpecified = value;
        this.RaisePropertyChanged("quantitySpecified");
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
  
  /// <remarks/>
  [System.Xml.Serialization.SoapType(Namespace="getProducts")]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public class dispositionsType : object, System.ComponentModel.INotifyPropertyChanged {
    
    private dispositionsAuctionsType[] auctionsField;
    
    private dispositionsSalesType[] salesField;

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    /// <remarks/>
    public dispositionsAuctionsType[] auctions {
      get {
        return this.auctionsField;
      }
      set {
        this.auctionsField = value;
        this.RaisePropertyChanged("auctions");
      }
    }
    
    /// <remarks/>
    public dispositionsSalesType[] sales {
      get {
        return this.salesField;
      }
      set {
        this.salesField = value;
        this.RaisePropertyChanged("sales");
      }
    }
    
    protected void RaisePropertyChanged(string propertyName) {
      System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
      if ((propertyChanged != null)) {
        propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }
  }
  
  /// <remarks/>
  [System.Xml.Serialization.SoapType(Namespace="getProducts")]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4161.0")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public class reservationsType : object, System.ComponentModel.INotifyPropertyChanged {
    
    private float adhocField;
    
    private bool adhocFieldSpecified;
    
    private float auctionField;
    
    private bool auctionFieldSpecified;
    
    private float clientField;
    
    private bool clientFieldSpecified;
    
    private float orderField;
    
    private bool orderFieldSpecified;
    
    private float retailField;
    
    private bool retailFieldSpecified;
    
    private float wholesaleField;
    
    private bool wholesaleFieldSpecified;
    
    /// <remarks/>
    public float adhoc {
      get {
        return this.adhocField;
      }
      set {
        this.adhocField = value;
        this.RaisePropertyChanged("adhoc");
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore()]
    public bool adhocSpecified {
      get {
        return this.adhocFieldSpecified;
      }
      set {
        this.adhocFieldSpecified = value;
        this.RaisePropertyChanged("adhocSpecified");
      }
    }
    
    /// <remarks/>
    public float auction {
      get {
        return this.auctionField;
      }
      set {
        this.auctionField = value;
        this.RaisePropertyChanged("auction");
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore()]
    public bool auctionSpecified {
      get {
        return this.auctionFieldSpecified;
      }
      set {
        this.auctionFieldSpecified = value;
        this.RaisePropertyChanged("auctionSpecified");
      }
    }
    
    /// <remarks/>
    public float client {
      get {
        return this.clientField;
      }
      set {
        this.clientField = value;
        this.RaisePropertyChanged("client");
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore()]
    public bool clientSpecified {
      get {
        return this.clientFieldSpecified;
      }
      set {
        this.clientFieldSpecified = value;
        this.RaisePropertyChanged("clientSpecified");
      }
    }
    
    /// <remarks/>
    public float order {
      get {
        return this.orderField;
      }
      set {
        this.orderField = value;
        this.RaisePropertyChanged("order");
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore()]
    public bool orderSpecified {
      get {
        return this.orderFieldSpecified;
      }
      set {
        this.orderFieldSpecified = value;
        this.RaisePropertyChanged("orderSpecified");
      }
    }
    
    /// <remarks/>
    public float retail {
      get {
        return this.retailField;
      }
      set {
        this.retailField = value;
        this.RaisePropertyChanged("retail");
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore()]
    public bool retailSpecified {
      get {
        return this.retailFieldSpecified;
      }
      set {
        this.retailFieldSpecified = value;
        this.RaisePropertyChanged("retailSpecified");
      }
    }
    
    /// <remarks/>
    public float wholesale {
      get {
        return this.wholesaleField;
      }
      set {
        this.wholesaleField = value;
        this.RaisePropertyChanged("wholesale");
      }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapIgnore()]
    public bool wholesaleSpecified {
      get {
        return this.wholesaleFieldSpecified;
      }
      set {
        this.wholesaleFieldSpecified = value;
        this.RaisePropertyChanged("wholesaleSpecified");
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
