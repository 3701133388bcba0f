namespace emoToolKit.objekty.Allegro.JSON
{
    /// <summary>
    /// Odpowiedź usługi łączącej konto Allegro: tokeny dostępu nadane po autoryzacji.
    /// Data jest puste, dopóki autoryzacja nie została zakończona.
    /// </summary>
    public class Authorization
    {
        public AuthorizationData Data { get; set; }
    }

    public class AuthorizationData
    {
        public string AccessToken { get; set; }

        /// <summary>Czas ważności tokenu w sekundach (tekst).</summary>
        public string ExpiresIn { get; set; }

        public string RefreshToken { get; set; }

        public bool Sandbox { get; set; }
    }
}
