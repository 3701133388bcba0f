/*
 * Numbers log categories from 1. Timer has no explicit value, so it takes 13 after
 * InstalledOrUpdatedWebService = 12, and 0 matches no member.
 */
namespace emo.SharedCode.Helpers
{
    public enum LogType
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
        Timer
    }
}
