/*
 * Re-exposes lormeVan.Set.Faktury's Customer and Lines here, adding no members.
 */
namespace emo.SharedCode.webAPI.Invoice
{
    public class Customer : lormeVan.Set.Faktury.Customer
    {
    }
    public class Lines : lormeVan.Set.Faktury.Lines
    {
    }
}
