// Stand-in for the product identifiers of the nexo .NET SDK (InsERT.Mox.Product): which program a session is opened for.
namespace InsERT.Mox.Product
{
    public enum ProductId
    {
        Subiekt = 1,
        gm = 2,
    }
}
