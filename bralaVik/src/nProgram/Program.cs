namespace bralaVik.nProgram
{
    /// <summary>ERP program codes as the program's settings store them.</summary>
    public static class Program
    {
        /// <summary>nexo (through its SQL database and Sfera).</summary>
        public const int NexoSQL = 7;
    }
}
