namespace emo.SharedCode.webAPI.Category
{
    /// <summary>
    /// Input of the category service: the session, the category data and, for DeleteAttribute, the feature id.
    /// </summary>
    public class DataDto
    {
        public string SessionId { get; set; } = string.Empty;
        public Dane dane { get; set; }
        public int Cecha { get; set; }
    }

    /// <summary>
    /// Category as the service takes it; the same fields as the category writers' Dane.
    /// </summary>
    public class Dane : lormeVan.Set.Kategoria.Dane
    {
    }

    /// <summary>
    /// Result of the category service: the category id, or the outcome of a removal.
    /// </summary>
    public class ResponseDto
    {
        public int Id { get; set; }
        public bool Result { get; set; }
    }
}
