using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace subiekt2sklep.IAI_SetProducts
{
[GeneratedCode("System.Xml", "4.8.4161.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[SoapType(Namespace = "setProducts")]
[Serializable]
public class sizeType : INotifyPropertyChanged
{
	private string size_idField;

	private string size_nameField;

	private int weightField;

	private bool weightFieldSpecified;

	private float retail_priceField;

	private bool retail_priceFieldSpecified;

	private float retail_price_netField;

	private bool retail_price_netFieldSpecified;

	private float wholesale_priceField;

	private bool wholesale_priceFieldSpecified;

	private float wholesale_price_netField;

	private bool wholesale_price_netFieldSpecified;

	private float minimal_priceField;

	private bool minimal_priceFieldSpecified;

	private float minimal_price_netField;

	private bool minimal_price_netFieldSpecified;

	private float pos_priceField;

	private bool pos_priceFieldSpecified;

	private float pos_price_netField;

	private bool pos_price_netFieldSpecified;

	private float price_srpField;

	private bool price_srpFieldSpecified;

	private float price_srp_netField;

	private bool price_srp_netFieldSpecified;

	private float strikethrough_retail_priceField;

	private bool strikethrough_retail_priceFieldSpecified;

	private float strikethrough_retail_price_netField;

	private bool strikethrough_retail_price_netFieldSpecified;

	private float strikethrough_wholesale_priceField;

	private bool strikethrough_wholesale_priceFieldSpecified;

	private float strikethrough_wholesale_price_netField;

	private bool strikethrough_wholesale_price_netFieldSpecified;

	private auctionPriceTypeSize[] auction_pricesField;

	private string codeField;

	private string persistentField;

	private quantityType quantityField;

	private shopSizeAttributesType[] shops_size_attributesField;

	private string code_producerField;

	public string size_id
	{
		get
		{
			return this.size_idField;
		}
		set
		{
			this.size_idField = value;
			this.RaisePropertyChanged("size_id");
		}
	}

	public string size_name
	{
		get
		{
			return this.size_nameField;
		}
		set
		{
			this.size_nameField = value;
			this.RaisePropertyChanged("size_name");
		}
	}

	public int weight
	{
		get
		{
			return this.weightField;
		}
		set
		{
			this.weightField = value;
			this.RaisePropertyChanged("weight");
		}
	}

	[SoapIgnore]
	public bool weightSpecified
	{
		get
		{
			return this.weightFieldSpecified;
		}
		set
		{
			this.weightFieldSpecified = value;
			this.RaisePropertyChanged("weightSpecified");
		}
	}

	public float retail_price
	{
		get
		{
			return this.retail_priceField;
		}
		set
		{
			this.retail_priceField = value;
			this.RaisePropertyChanged("retail_price");
		}
	}

	[SoapIgnore]
	public bool retail_priceSpecified
	{
		get
		{
			return this.retail_priceFieldSpecified;
		}
		set
		{
			this.retail_priceFieldSpecified = value;
			this.RaisePropertyChanged("retail_priceSpecified");
		}
	}

	public float retail_price_net
	{
		get
		{
			return this.retail_price_netField;
		}
		set
		{
			this.retail_price_netField = value;
			this.RaisePropertyChanged("retail_price_net");
		}
	}

	[SoapIgnore]
	public bool retail_price_netSpecified
	{
		get
		{
			return this.retail_price_netFieldSpecified;
		}
		set
		{
			this.retail_price_netFieldSpecified = value;
			this.RaisePropertyChanged("retail_price_netSpecified");
		}
	}

	public float wholesale_price
	{
		get
		{
			return this.wholesale_priceField;
		}
		set
		{
			this.wholesale_priceField = value;
			this.RaisePropertyChanged("wholesale_price");
		}
	}

	[SoapIgnore]
	public bool wholesale_priceSpecified
	{
		get
		{
			return this.wholesale_priceFieldSpecified;
		}
		set
		{
			this.wholesale_priceFieldSpecified = value;
			this.RaisePropertyChanged("wholesale_priceSpecified");
		}
	}

	public float wholesale_price_net
	{
		get
		{
			return this.wholesale_price_netField;
		}
		set
		{
			this.wholesale_price_netField = value;
			this.RaisePropertyChanged("wholesale_price_net");
		}
	}

	[SoapIgnore]
	public bool wholesale_price_netSpecified
	{
		get
		{
			return this.wholesale_price_netFieldSpecified;
		}
		set
		{
			this.wholesale_price_netFieldSpecified = value;
			this.RaisePropertyChanged("wholesale_price_netSpecified");
		}
	}

	public float minimal_price
	{
		get
		{
			return this.minimal_priceField;
		}
		set
		{
			this.minimal_priceField = value;
			this.RaisePropertyChanged("minimal_price");
		}
	}

	[SoapIgnore]
	public bool minimal_priceSpecified
	{
		get
		{
			return this.minimal_priceFieldSpecified;
		}
		set
		{
			this.minimal_priceFieldSpecified = value;
			this.RaisePropertyChanged("minimal_priceSpecified");
		}
	}

	public float minimal_price_net
	{
		get
		{
			return this.minimal_price_netField;
		}
		set
		{
			this.minimal_price_netField = value;
			this.RaisePropertyChanged("minimal_price_net");
		}
	}

	[SoapIgnore]
	public bool minimal_price_netSpecified
	{
		get
		{
			return this.minimal_price_netFieldSpecified;
		}
		set
		{
			this.minimal_price_netFieldSpecified = value;
			this.RaisePropertyChanged("minimal_price_netSpecified");
		}
	}

	public float pos_price
	{
		get
		{
			return this.pos_priceField;
		}
		set
		{
			this.pos_priceField = value;
			this.RaisePropertyChanged("pos_price");
		}
	}

	[SoapIgnore]
	public bool pos_priceSpecified
	{
		get
		{
			return this.pos_priceFieldSpecified;
		}
		set
		{
			this.pos_priceFieldSpecified = value;
			this.RaisePropertyChanged("pos_priceSpecified");
		}
	}

	public float pos_price_net
	{
		get
		{
			return this.pos_price_netField;
		}
		set
		{
			this.pos_price_netField = value;
			this.RaisePropertyChanged("pos_price_net");
		}
	}

	[SoapIgnore]
	public bool pos_price_netSpecified
	{
		get
		{
			return this.pos_price_netFieldSpecified;
		}
		set
		{
			this.pos_price_netFieldSpecified = value;
			this.RaisePropertyChanged("pos_price_netSpecified");
		}
	}

	public float price_srp
	{
		get
		{
			return this.price_srpField;
		}
		set
		{
			this.price_srpField = value;
			this.RaisePropertyChanged("price_srp");
		}
	}

	[SoapIgnore]
	public bool price_srpSpecified
	{
		get
		{
			return this.price_srpFieldSpecified;
		}
		set
		{
			this.price_srpFieldSpecified = value;
			this.RaisePropertyChanged("price_srpSpecified");
		}
	}

	public float price_srp_net
	{
		get
		{
			return this.price_srp_netField;
		}
		set
		{
			this.price_srp_netField = value;
			this.RaisePropertyChanged("price_srp_net");
		}
	}

	[SoapIgnore]
	public bool price_srp_netSpecified
	{
		get
		{
			return this.price_srp_netFieldSpecified;
		}
		set
		{
			this.price_srp_netFieldSpecified = value;
			this.RaisePropertyChanged("price_srp_netSpecified");
		}
	}

	public float strikethrough_retail_price
	{
		get
		{
			return this.strikethrough_retail_priceField;
		}
		set
		{
			this.strikethrough_retail_priceField = value;
			this.RaisePropertyChanged("strikethrough_retail_price");
		}
	}

	[SoapIgnore]
	public bool strikethrough_retail_priceSpecified
	{
		get
		{
			return this.strikethrough_retail_priceFieldSpecified;
		}
		set
		{
			this.strikethrough_retail_priceFieldSpecified = value;
			this.RaisePropertyChanged("strikethrough_retail_priceSpecified");
		}
	}

	public float strikethrough_retail_price_net
	{
		get
		{
			return this.strikethrough_retail_price_netField;
		}
		set
		{
			this.strikethrough_retail_price_netField = value;
			this.RaisePropertyChanged("strikethrough_retail_price_net");
		}
	}

	[SoapIgnore]
	public bool strikethrough_retail_price_netSpecified
	{
		get
		{
			return this.strikethrough_retail_price_netFieldSpecified;
		}
		set
		{
			this.strikethrough_retail_price_netFieldSpecified = value;
			this.RaisePropertyChanged("strikethrough_retail_price_netSpecified");
		}
	}

	public float strikethrough_wholesale_price
	{
		get
		{
			return this.strikethrough_wholesale_priceField;
		}
		set
		{
			this.strikethrough_wholesale_priceField = value;
			this.RaisePropertyChanged("strikethrough_wholesale_price");
		}
	}

	[SoapIgnore]
	public bool strikethrough_wholesale_priceSpecified
	{
		get
		{
			return this.strikethrough_wholesale_priceFieldSpecified;
		}
		set
		{
			this.strikethrough_wholesale_priceFieldSpecified = value;
			this.RaisePropertyChanged("strikethrough_wholesale_priceSpecified");
		}
	}

	public float strikethrough_wholesale_price_net
	{
		get
		{
			return this.strikethrough_wholesale_price_netField;
		}
		set
		{
			this.strikethrough_wholesale_price_netField = value;
			this.RaisePropertyChanged("strikethrough_wholesale_price_net");
		}
	}

	[SoapIgnore]
	public bool strikethrough_wholesale_price_netSpecified
	{
		get
		{
			return this.strikethrough_wholesale_price_netFieldSpecified;
		}
		set
		{
			this.strikethrough_wholesale_price_netFieldSpecified = value;
			this.RaisePropertyChanged("strikethrough_wholesale_price_netSpecified");
		}
	}

	public auctionPriceTypeSize[] auction_prices
	{
		get
		{
			return this.auction_pricesField;
		}
		set
		{
			this.auction_pricesField = value;
			this.RaisePropertyChanged("auction_prices");
		}
	}

	public string code
	{
		get
		{
			return this.codeField;
		}
		set
		{
			this.codeField = value;
			this.RaisePropertyChanged("code");
		}
	}

	public string persistent
	{
		get
		{
			return this.persistentField;
		}
		set
		{
			this.persistentField = value;
			this.RaisePropertyChanged("persistent");
		}
	}

	public quantityType quantity
	{
		get
		{
			return this.quantityField;
		}
		set
		{
			this.quantityField = value;
			this.RaisePropertyChanged("quantity");
		}
	}

	public shopSizeAttributesType[] shops_size_attributes
	{
		get
		{
			return this.shops_size_attributesField;
		}
		set
		{
			this.shops_size_attributesField = value;
			this.RaisePropertyChanged("shops_size_attributes");
		}
	}

	public string code_producer
	{
		get
		{
			return this.code_producerField;
		}
		set
		{
			this.code_producerField = value;
			this.RaisePropertyChanged("code_producer");
		}
	}

	public event PropertyChangedEventHandler PropertyChanged;

	protected void RaisePropertyChanged(string propertyName)
	{
		System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
		if ((object)propertyChanged != null)
		{
			propertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
[GeneratedCode("System.Xml", "4.8.4161.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[SoapType(Namespace = "setProducts")]
[Serializable]
public class associatedProductType : INotifyPropertyChanged
{
	private int idField;

	private bool idFieldSpecified;

	private string nameField;

	private string codeField;

	public int id
	{
		get
		{
			return this.idField;
		}
		set
		{
			this.idField = value;
			this.RaisePropertyChanged("id");
		}
	}

	[SoapIgnore]
	public bool idSpecified
	{
		get
		{
			return this.idFieldSpecified;
		}
		set
		{
			this.idFieldSpecified = value;
			this.RaisePropertyChanged("idSpecified");
		}
	}

	public string name
	{
		get
		{
			return this.nameField;
		}
		set
		{
			this.nameField = value;
			this.RaisePropertyChanged("name");
		}
	}

	public string code
	{
		get
		{
			return this.codeField;
		}
		set
		{
			this.codeField = value;
			this.RaisePropertyChanged("code");
		}
	}

	public event PropertyChangedEventHandler PropertyChanged;

	protected void RaisePropertyChanged(string propertyName)
	{
		System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
		if ((object)propertyChanged != null)
		{
			propertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
[GeneratedCode("System.Xml", "4.8.4161.0")]
[DesignerCategory("code")]
[DebuggerStepThrough]
[SoapType(Namespace = "setProducts")]
[Serializable]
public class traitType : INotifyPropertyChanged
{
	private int idField;

	private bool idFieldSpecified;

	private string nameField;

	private string setField;

	private int id_setField;

	private bool id_setFieldSpecified;

	public int id
	{
		get
		{
			return this.idField;
		}
		set
		{
			this.idField = value;
			this.RaisePropertyChanged("id");
		}
	}

	[SoapIgnore]
	public bool idSpecified
	{
		get
		{
			return this.idFieldSpecified;
		}
		set
		{
			this.idFieldSpecified = value;
			this.RaisePropertyChanged("idSpecified");
		}
	}

	public string name
	{
		get
		{
			return this.nameField;
		}
		set
		{
			this.nameField = value;
			this.RaisePropertyChanged("name");
		}
	}

	public string set
	{
		get
		{
			return this.setField;
		}
		set
		{
			this.setField = value;
			this.RaisePropertyChanged("set");
		}
	}

	public int id_set
	{
		get
		{
			return this.id_setField;
		}
		set
		{
			this.id_setField = value;
			this.RaisePropertyChanged("id_set");
		}
	}

	[SoapIgnore]
	public bool id_setSpecified
	{
		get
		{
			return this.id_setFieldSpecified;
		}
		set
		{
			this.id_setFieldSpecified = value;
			this.RaisePropertyChanged("id_setSpecified");
		}
	}

	public event PropertyChangedEventHandler PropertyChanged;

	protected void RaisePropertyChanged(string propertyName)
	{
		System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
		if ((object)propertyChanged != null)
		{
			propertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
[GeneratedCode("System.Xml", "4.8.4161.0")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[SoapType(Namespace = "setProducts")]
[Serializable]
public class pddType : INotifyPropertyChanged
{
	private string enabledField;

	private float normal_priceField;

	private bool normal_priceFieldSpecified;

	private float normal_price_netField;

	private bool normal_price_netFieldSpecified;

	private float wholesale_normal_priceField;

	private bool wholesale_normal_priceFieldSpecified;

	private float wholesale_normal_price_netField;

	private bool wholesale_normal_price_netFieldSpecified;

	private string ending_dateField;

	public string enabled
	{
		get
		{
			return this.enabledField;
		}
		set
		{
			this.enabledField = value;
			this.RaisePropertyChanged("enabled");
		}
	}

	public float normal_price
	{
		get
		{
			return this.normal_priceField;
		}
		set
		{
			this.normal_priceField = value;
			this.RaisePropertyChanged("normal_price");
		}
	}

	[SoapIgnore]
	public bool normal_priceSpecified
	{
		get
		{
			return this.normal_priceFieldSpecified;
		}
		set
		{
			this.normal_priceFieldSpecified = value;
			this.RaisePropertyChanged("normal_priceSpecified");
		}
	}

	public float normal_price_net
	{
		get
		{
			return this.normal_price_netField;
		}
		set
		{
			this.normal_price_netField = value;
			this.RaisePropertyChanged("normal_price_net");
		}
	}

	[SoapIgnore]
	public bool normal_price_netSpecified
	{
		get
		{
			return this.normal_price_netFieldSpecified;
		}
		set
		{
			this.normal_price_netFieldSpecified = value;
			this.RaisePropertyChanged("normal_price_netSpecified");
		}
	}

	public float wholesale_normal_price
	{
		get
		{
			return this.wholesale_normal_priceField;
		}
		set
		{
			this.wholesale_normal_priceField = value;
			this.RaisePropertyChanged("wholesale_normal_price");
		}
	}

	[SoapIgnore]
	public bool wholesale_normal_priceSpecified
	{
		get
		{
			return this.wholesale_normal_priceFieldSpecified;
		}
		set
		{
			this.wholesale_normal_priceFieldSpecified = value;
			this.RaisePropertyChanged("wholesale_normal_priceSpecified");
		}
	}

	public float wholesale_normal_price_net
	{
		get
		{
			return this.wholesale_normal_price_netField;
		}
		set
		{
			this.wholesale_normal_price_netField = value;
			this.RaisePropertyChanged("wholesale_normal_price_net");
		}
	}

	[SoapIgnore]
	public bool wholesale_normal_price_netSpecified
	{
		get
		{
			return this.wholesale_normal_price_netFieldSpecified;
		}
		set
		{
			this.wholesale_normal_price_netFieldSpecified = value;
			this.RaisePropertyChanged("wholesale_normal_price_netSpecified");
		}
	}

	public string ending_date
	{
		get
		{
			return this.ending_dateField;
		}
		set
		{
			this.ending_dateField = value;
			this.RaisePropertyChanged("ending_date");
		}
	}

	public event PropertyChangedEventHandler PropertyChanged;

	protected void RaisePropertyChanged(string propertyName)
	{
		System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
		if ((object)propertyChanged != null)
		{
			propertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
}
