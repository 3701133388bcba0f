/*
 * Builds an offer publication command and reads its progress. Request selects offers by id inside
 * offerCriteria and gives an action. Response reports task counts, and ResponseTasks lists a
 * status and errors for each offer. Task reuses Offer, so the ids sent in offerCriteria come back
 * in the same shape.
 */
namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Publish
{
    /// <summary>Polecenie publikacji ofert (PUT sale/offer-publication-commands/{id}).</summary>
    public class Request
    {
        public Offercriteria[] offerCriteria { get; set; }
        public Publication publication { get; set; }
    }

    public class Offercriteria
    {
        public Offer[] offers { get; set; }
        /// <summary>
        /// type tells how the offers array is to be read as a selection, and it is sent as a plain
        /// string.
        /// </summary>
        public string type { get; set; }
    }

    public class Offer
    {
        public string id { get; set; }
    }

    public class Publication
    {
        public string action { get; set; }
        /// <summary>
        /// Nullable, so an action meant to run at once can leave out the scheduled time.
        /// </summary>
        public System.DateTime? scheduledFor { get; set; }
    }

    /// <summary>Stan polecenia publikacji.</summary>
    public class Response
    {
        public string id { get; set; }
        public Taskcount taskCount { get; set; }
    }

    public class Taskcount
    {
        public int total { get; set; }
        /// <summary>
        /// These counters are ints, so a missing field reads as 0.
        /// </summary>
        public int success { get; set; }
        public int failed { get; set; }
    }

    /// <summary>Zadania polecenia publikacji (GET sale/offer-publication-commands/{id}/tasks).</summary>
    public class ResponseTasks
    {
        /// <summary>
        /// Holds one entry per offer, in the form of Task.
        /// </summary>
        public Task[] tasks { get; set; }
    }

    public class Task
    {
        public Offer offer { get; set; }
        public string status { get; set; }
        /// <summary>
        /// Has the same fields as the other Error classes but is a separate type, so the classes
        /// cannot be assigned to one another.
        /// </summary>
        public Error[] errors { get; set; }
    }

    public class Error
    {
        public string code { get; set; }
        public string message { get; set; }
        public string details { get; set; }
        public string path { get; set; }
        public string userMessage { get; set; }
    }
}
