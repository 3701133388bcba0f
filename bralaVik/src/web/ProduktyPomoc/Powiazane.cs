namespace bralaVik.web.ProduktyPomoc
{
    /// <summary>
    /// Related-product row of a transfer (Contener.Related). No caller reads a member of it yet.
    /// </summary>
    public class Powiazane
    {
    }
}
