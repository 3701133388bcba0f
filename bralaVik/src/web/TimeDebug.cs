namespace bralaVik.web
{
    /// <summary>Time of one step of a job (seconds), the running total and what the step did.</summary>
    public class TimeDebug
    {
        public double Time { get; set; }
        public double Total { get; set; }
        public string Description { get; set; }
    }
}
