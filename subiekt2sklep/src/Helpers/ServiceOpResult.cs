/*
 * Carries the outcome of a Windows service operation. Because the setters are private, an instance
 * can only be created by Ok, which sets Success, or by Fail, which can also carry the exception.
 */
using System;

namespace subiekt2sklep.Helpers
{
    /// <summary>
    /// Wynik operacji na usłudze Windows (start, stop, deinstalacja).
    /// </summary>
    public class ServiceOpResult
    {
        public bool Success { get; private set; }
        public string Message { get; private set; }
        public Exception Error { get; private set; }

        public static ServiceOpResult Ok(string message)
        {
            return new ServiceOpResult { Success = true, Message = message };
        }

        public static ServiceOpResult Fail(string message, Exception error = null)
        {
            return new ServiceOpResult { Success = false, Message = message, Error = error };
        }
    }
}
