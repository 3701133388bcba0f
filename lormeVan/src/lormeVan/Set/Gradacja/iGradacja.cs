/*
 * Declares two bulk removals keyed by name, each with a bool result, alongside a settable ErrMsg.
 */
namespace lormeVan.Set.Gradacja
{
    public interface iGradacja
    {

        string ErrMsg { get; set; }
        object Conn { get; set; }
        object Trans {get;set;}
        bool UsunMasowoProdukty(string Nazwa);
        bool UsunMasowoCechy(string Nazwa);
    }
}
