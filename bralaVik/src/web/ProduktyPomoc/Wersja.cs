namespace bralaVik.web.ProduktyPomoc
{
    /// <summary>
    /// Product version row of a transfer (Contener.Versions). No caller reads a member of it yet.
    /// </summary>
    public class Wersja
    {
    }
}
