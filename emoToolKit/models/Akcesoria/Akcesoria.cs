namespace emoToolKit.models.Akcesoria
{
    /// <summary>Nazwy zapytań programów ERP używane przez okna ustawień.</summary>
    public static class Akcesoria
    {
        public static class enumerators
        {
            public static class Powtarzalne
            {
                public enum Ustawienia
                {
                    Flags
                }
            }
        }
    }
}
