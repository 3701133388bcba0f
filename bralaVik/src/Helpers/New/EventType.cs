/*
 * Numbers event severities and kinds from 1 to 13, with many alias names that share those numbers,
 * so code written with any spelling compares equal and stores the same integer.
 */
namespace bralaVik.Helpers.New
{
    
    public enum EventType
    {

        Error = 1,
        Warning = 2,
        Info = 3,
        Exception = 4,
        ProductNotExists = 5,
        ProductManager = 6,
        NotImplemented = 7,
        IncorrectLogin = 8,
        OrderDoesNotExist = 9,
        ConnectionError = 10,
        CreatedTaskScheduler = 11,
        InstalledOrUpdatedWebService = 12,
        Timer=13,

        // Other spellings the callers use, each the same value as its level above.
        ERROR = Error, error = Error, Erorr = Error, Błąd = Error, NewError = Error, BackError = Error, Failure = Error, AuditFailure = Error, Critical = Error, OknoBledow = Error, SqlQuery = Error,
        Warn = Warning, WARNING = Warning, warning = Warning, ERROR_WARNING = Warning, PERFORMANCE_SLOW = Warning, SKUToLarge = Warning, CustomerMailInvalid = Warning,
        Information = Info, INFORMATION = Info, INFO = Info, Informacja = Info, Message = Info, Notification = Info, SuccessAudit = Info, Green = Info, ClientAdded = Info,
        Verbose = Info, Debug = Info, debug = Info, eventDebug = Info,
        COMPONENTS = Exception,
        /// <summary>
        /// Task and PomiarCzasu alias the scheduler and timer kinds rather than a severity; because
        /// several names share a number, ToString on such a value may return any of them.
        /// </summary>
        Task = CreatedTaskScheduler,
        PomiarCzasu = Timer,
        


    }
}
