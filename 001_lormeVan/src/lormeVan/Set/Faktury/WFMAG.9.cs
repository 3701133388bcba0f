namespace lormeVan.Set.Faktury
{
    internal partial class WFMAG : IFaktura
    {
    }
}
