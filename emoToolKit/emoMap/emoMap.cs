namespace emoMap
{
    /// <summary>Programy ERP (numery jak w ustawieniach programu: 1 Subiekt GT, 2 nexo, ...).</summary>
    public enum EmitProgram
    {
        emSubiektGT = 1,
        emTRADE_Plus = 2,
        emWFMAG = 3,
        emA2C = 4,
        emSferaGT = 5,
        emNavireo = 6,
        emWebAPI = 7
    }

    /// <summary>Moduły licencjonowane osobno (numer programu w usłudze licencji).</summary>
    public enum EmitModule
    {
        InvoiceTool = 20,
        BWS = 21,
        B2B = 28
    }

    namespace Classes
    {
        namespace emoParameters
        {
            public static class Enums
            {
                /// <summary>Zapytania programów ERP pobierane z ConfigurationManager.</summary>
                public enum ConfigurationManagerItem
                {
                    QueryProductImages = 1
                }
            }
        }

        namespace Connection
        {
            public static class Enums
            {
                /// <summary>Numer programu zgłaszany przy zadaniach strony sklepu.</summary>
                public enum WebsiteTasksFinishedSoftId
                {
                    subiekt2sklep = 2
                }
            }
        }
    }
}
