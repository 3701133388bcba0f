namespace bralaVik.web.ProduktyPomoc
{
    /// <summary>
    /// Product parameter row of a transfer (Contener.Parameters). No caller reads a member of it yet.
    /// </summary>
    public class Parametry
    {
    }
}
