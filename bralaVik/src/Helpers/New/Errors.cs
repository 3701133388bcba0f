using System;
using System.Collections.Generic;
using System.Linq;

namespace bralaVik.Helpers.New
{
    /// <summary>
    /// Lookup of the event types stored in EventLog.ev_Type, for lists and grid columns.
    /// </summary>
    public static class Errors
    {
        public class ErrorType
        {
            public string Text { get; set; }
            public int Value { get; set; }
        }

        /// <summary>The event type of an error code (1 error, 2 warning, 3 information; the values of EventType).</summary>
        public static EventType GetEvent(int error)
        {
            return (EventType)error;
        }

        /// <summary>One entry per value of EventType, under its first name.</summary>
        public static List<ErrorType> Types
        {
            get
            {
                return Enum.GetValues(typeof(EventType)).Cast<EventType>().Select(t => (int)t).Distinct()
                           .Select(v => new ErrorType() { Value = v, Text = Enum.GetName(typeof(EventType), v) }).ToList();
            }
        }
    }
}
