using emo.SharedCode.webAPI;

namespace emo.SharedCode.Interfaces
{
    /// <summary>
    /// Manages database sessions for the service.
    /// </summary>
    public interface IConnectionAdapter
    {
        /// <summary>
        /// Tworzy polączenie z bazą danych
        /// </summary>
        ResponseResult OpenConnection(ConnectionDto content);

        /// <summary>
        /// Zamyka połączenie z bazą danych
        /// </summary>
        ResponseResult CloseConnection(CloseDto close);

        /// <summary>
        /// Zlicza ilość połączeń w bazie danych
        /// </summary>
        ResponseCountResult CountConnection();
    }
}
