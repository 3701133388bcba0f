namespace emoToolKit.objekty
{
    /// <summary>Dane wymieniane z usługą licencji (zgłoszenia błędów).</summary>
    public class API
    {
        public class Request
        {
            /// <summary>Zgłoszenie błędu programu do działu technicznego.</summary>
            public class Error
            {
                public int Software { get; set; }
                public string Engine { get; set; }
                public string ErrorMessage { get; set; }
                public string Key { get; set; }
                public string License { get; set; }
                public string Version { get; set; }
            }
        }

        public class Response
        {
            /// <summary>true, gdy usługa nie przyjęła zgłoszenia albo nie odpowiedziała.</summary>
            public bool Error { get; set; }
            public string Message { get; set; } = string.Empty;
        }
    }
}
