using subiekt2sklep.model;

namespace subiekt2sklep.Helpers
{
    /// <summary>
    /// Zapis i odczyt wierszy tabeli webAPI dla instalatora usług API.
    /// </summary>
    public interface IWebApiStore
    {
        int Insert(WebAPI row);
        void Update(WebAPI row);
        WebAPI FindById(int id);
        WebAPI FindByApp(int app);
    }
}
