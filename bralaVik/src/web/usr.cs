using System;

namespace bralaVik.web
{
    /// <summary>
    /// The shop user (buyer account) of a document (dok.Uzytkownik, XML element "user").
    /// </summary>
    [Serializable]
    public class usr
    {
        public int Id { get; set; }
        public string User { get; set; }
        public string Imie { get; set; }
        public string Nazwisko { get; set; }
    }
}
