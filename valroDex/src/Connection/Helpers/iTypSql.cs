namespace valroDex.Connection.Helpers
{
    /// <summary>
    /// Which SQL connection is meant: the ERP database (0) or the program's own settings database.
    /// </summary>
    public enum iTypSql
    {
        ERP = 0,
        Emo = 1
    }
}
