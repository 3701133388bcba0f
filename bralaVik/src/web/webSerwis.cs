namespace bralaVik.web
{
    /// <summary>Web service types named by the program's settings (Licencja.Webserwis).</summary>
    public static class webSerwis
    {
        public const string elbeZa_emoTool = "elbeZa_emoTool";
    }
}
