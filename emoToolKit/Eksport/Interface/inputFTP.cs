namespace emoToolKit.Eksport.Interface
{
    /// <summary>Serwer FTP, na który trafiają pliki dokumentów (PDF) przekazywanych do sklepu.</summary>
    public class inputFTP
    {
        public string Host { get; set; }
        public string User { get; set; }
        public string Pwd { get; set; }
        public int Port { get; set; }
        public string Type { get; set; }
        public bool Passive { get; set; }
    }
}
