/*
 * Status of a job named by Ticket. It holds a result flag, progress and final messages, a list of
 * State items, and Total and Processed counts. Both counts start at 0, and nothing here keeps
 * Processed within Total.
 */
using System.Collections.Generic;

namespace emo.SharedCode.webAPI.Product
{
    public class ResponseJobDto
    {
        public bool Result
        {
            get;
            set;
        }


        public string Ticket
        {
            get;
            set;
        } = string.Empty;


        public string ProgressMessage
        {
            get;
            set;
        } = string.Empty;


        public string Msg
        {
            get;
            set;
        } = string.Empty;


        public List<State> Items
        {
            get;
            set;
        } = new List<State>();


        public int Total
        {
            get;
            set;
        }


        public int Processed
        {
            get;
            set;
        }
    }
}
