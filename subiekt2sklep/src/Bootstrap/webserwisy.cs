namespace subiekt2sklep
{
    /// <summary>Nazwa aplikacji, pod którą program przedstawia się Allegro; ustawiana w Program.Main.</summary>
    internal static class webserwisy
    {
        internal static string AllegroAppName { get; set; } = string.Empty;
    }
}
