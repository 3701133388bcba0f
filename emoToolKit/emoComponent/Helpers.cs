namespace emoComponent
{
    public static class Helpers
    {
        /// <summary>Rodzaj dokumentu w raporcie zadań wysyłki do sklepu.</summary>
        public enum ViewCreatorTypeSendTaskDispatcher
        {
            INVOICE,
            RECEIPT,
            ORDER
        }
    }
}
