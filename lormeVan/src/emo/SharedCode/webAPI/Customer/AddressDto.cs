namespace emo.SharedCode.webAPI.Customer
{
    /// <summary>
    /// Address as the customer service takes it; the same fields as the writers' address.
    /// </summary>
    public class Adres : lormeVan.Set.Kontrahent.Adres
    {
    }

    /// <summary>
    /// Search options of findAddress; the same fields as the writers' options.
    /// </summary>
    public class OpcjaSzukaj : lormeVan.Set.Kontrahent.OpcjaSzukaj
    {
    }

    /// <summary>
    /// Input of addAddress and changeAddress.
    /// </summary>
    public class AddressDataDto
    {
        public string SessionId { get; set; } = string.Empty;
        public bool AddressWithOutAPI { get; set; }
        public bool AlwaysAddNewDeliveryAddress { get; set; }
        public int Kontrahent { get; set; }
        public TypAdresu Typ { get; set; }
        public Adres Address { get; set; } = new Adres();
    }

    /// <summary>
    /// Result of addAddress and changeAddress: the address id and the event logged by the service.
    /// </summary>
    public class AddressResponseDto
    {
        public int Id { get; set; }
        public int EventID { get; set; }
        public string Msg { get; set; } = string.Empty;
    }

    /// <summary>
    /// Input of findAddress.
    /// </summary>
    public class SearchAddressDataDto
    {
        public string SessionId { get; set; } = string.Empty;
        public int Kontrahent { get; set; }
        public TypAdresu Typ { get; set; }
        public OpcjaSzukaj Opcja { get; set; } = new OpcjaSzukaj();
    }

    /// <summary>
    /// Result of findAddress: the address found (empty when none).
    /// </summary>
    public class FoundAddressResponseDto
    {
        public lormeVan.Set.Kontrahent.Adresy Address { get; set; }
        public string Msg { get; set; } = string.Empty;
    }
}
