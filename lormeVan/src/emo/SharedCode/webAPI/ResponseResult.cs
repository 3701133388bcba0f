using System;

namespace emo.SharedCode.webAPI
{
    /// <summary>
    /// Result of opening or closing a session; LeaseId is set only when the server grants a lease.
    /// </summary>
    public class ResponseResult
    {
        public bool Result { get; set; }
        public string Msg { get; set; } = string.Empty;
        public Guid? LeaseId { get; set; }
    }
}
