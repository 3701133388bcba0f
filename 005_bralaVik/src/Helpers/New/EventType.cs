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
        


    }
}
