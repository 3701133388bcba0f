namespace emoToolKit.ERP.wyslij.kontrahenci
{
    /// <summary>Klient wysłany do sklepu (wiersz raportu wysyłki klientów).</summary>
    public class kontrahent
    {
        public string ID { get; set; }
        public string nip { get; set; }
        public string imie { get; set; }
        public string nazwisko { get; set; }
        public string firma { get; set; }
        public string email { get; set; }
    }
}
