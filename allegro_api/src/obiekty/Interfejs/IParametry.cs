
/*
 * A contract configured with IdUstawienia, company and warehouse ids, produkt, symbol, database
 * and connection strings, uProdukty and Dystrybutor. It returns three separate strings through
 * GetParametry, GetOpis and GetOpisSkrocony.
 */
namespace allegro_api.obiekty.Interfejs
{
    interface IParametry
    {
        int IdUstawienia { get; set; }
        string FirmaId { get; set; }
        string MagazynId { get; set; }
        int produkt { get; set; }
        string symbol { get; set; }
        string errMsg { get; set; }
        string BazaERP { get; set; }
        string ConnStrEmo { get; set; }
        string ConnStr { get; set; }
        bralaVik.Rejestry.Helpers.Produkty uProdukty { get; set; }
        int Dystrybutor { get; set; }

        string GetParametry();
        string GetOpis();
        string GetOpisSkrocony();
    }
}
