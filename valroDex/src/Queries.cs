/*
 * Holds SQL batches that find which databases on a server belong to a given application by looking
 * for characteristic tables in each one. Each batch walks sys.databases with a cursor, skipping
 * master, model, msdb, tempdb and any database that is not ONLINE. It records matching names in a
 * table variable and ends with one result set whose single column is named 'Baza danych', the name
 * baza_lista reads. Per-database errors are caught by TRY/CATCH and only printed, so a database
 * that cannot be inspected is left out instead of stopping the batch.
 */
using System;

namespace valroDex
{
    /// <summary>
    /// Subiekt keeps a database that has either dbo.tw__Towar or ModelDanychContainer.Asortymenty.
    /// A2S checks those two plus dbo.ARTYKUL, so its list includes all of Subiekt's. Wapro looks
    /// only for dbo.ARTYKUL: it first narrows the cursor to databases where HAS_DBACCESS returns 1,
    /// then counts matches in that database's sys.tables joined to sys.schemas through
    /// sp_executesql with an output parameter. Wapro is static rather than const because
    /// Environment.NewLine is not a compile-time constant. Example: a database holding only
    /// dbo.ARTYKUL appears under A2S and Wapro but not under Subiekt.
    /// </summary>
    public class Queries
    {
        /// <summary>
        /// Subiekt
        /// </summary>
        public const string Subiekt =
             @"DECLARE @name nvarchar(255); " +
            @" DECLARE @MatchTemp TABLE(name nvarchar(255)); " +
            @"DECLARE vendor_cursor CURSOR " +
            @"FOR Select " +
            @" name " +
            @" from sys.databases " +
            @" Where state_desc = 'ONLINE' and name not in ('master', 'model', 'msdb', 'tempdb') OPEN vendor_cursor " +
            @"FETCH NEXT FROM vendor_cursor INTO @name WHILE @@FETCH_STATUS = 0 BEGIN " +
            @"BEGIN TRY " +
            @"if OBJECT_ID(QUOTENAME(@name) + '.dbo.tw__Towar', 'U') is not null " +
            @"Begin " +
            @"  Insert INTO @MatchTemp VALUES(@name); " +
            @"End " +
            @"else " +
            @" Begin " +
            @"if OBJECT_ID(QUOTENAME(@name) + '.ModelDanychContainer.Asortymenty', 'U') IS not null " +
            @"Begin " +
            @"Insert INTO @MatchTemp VALUES(@name); " +
            @" End " +
            @" End " +
            @"END TRY " +
            @"BEGIN CATCH " +
            @" print @name; " +
            @"END CATCH " +
            @"FETCH NEXT FROM vendor_cursor INTO @name End CLOSE vendor_cursor; DEALLOCATE vendor_cursor; " +
            @"Select name as 'Baza danych' from @MatchTemp";

        /// <summary>
        /// A2S
        /// </summary>
        public const string A2S =
             @"DECLARE @name nvarchar(255); " +
            @" DECLARE @MatchTemp TABLE(name nvarchar(255)); " +
            @"DECLARE vendor_cursor CURSOR " +
            @"FOR Select " +
            @" name " +
            @" from sys.databases " +
            @" Where state_desc = 'ONLINE' and name not in ('master', 'model', 'msdb', 'tempdb') OPEN vendor_cursor " +
            @"FETCH NEXT FROM vendor_cursor INTO @name WHILE @@FETCH_STATUS = 0 BEGIN " +
            @"BEGIN TRY " +
            @"if OBJECT_ID(QUOTENAME(@name) + '.dbo.tw__Towar', 'U') is not null " +
            @"Begin " +
            @"  Insert INTO @MatchTemp VALUES(@name); " +
            @"End " +
            @"else " +
            @" Begin " +
            @"if OBJECT_ID(QUOTENAME(@name) + '.dbo.ARTYKUL', 'U') IS not null " +
            @" Begin " +
            @"Insert INTO @MatchTemp VALUES(@name);" +
            @" End " +
            @"else " +
            @" Begin" +
            @" if OBJECT_ID(QUOTENAME(@name) + '.ModelDanychContainer.Asortymenty', 'U') IS not null" +
            @" Begin" +
            @" Insert INTO @MatchTemp VALUES(@name); " +
            @" End " +
            @" End " +
            @" End " +
            @"END TRY " +
            @"BEGIN CATCH " +
            @" print @name; " +
            @"END CATCH " +
            @"FETCH NEXT FROM vendor_cursor INTO @name End CLOSE vendor_cursor; DEALLOCATE vendor_cursor; " +
            @"Select name as 'Baza danych' from @MatchTemp";

        /// <summary>
        /// Wapro
        /// </summary>
        public static string Wapro =
            "DECLARE @name   nvarchar(255);" + Environment.NewLine +
            "DECLARE @sql    nvarchar(max);" + Environment.NewLine +
            "DECLARE @count  int;" + Environment.NewLine +
            "DECLARE @MatchTemp TABLE (name nvarchar(255));" + Environment.NewLine +
            "" + Environment.NewLine +
            "DECLARE vendor_cursor CURSOR FOR" + Environment.NewLine +
            "    SELECT name" + Environment.NewLine +
            "    FROM   sys.databases" + Environment.NewLine +
            "    WHERE  state_desc = 'ONLINE'" + Environment.NewLine +
            "      AND  name NOT IN ('master','model','msdb','tempdb')" + Environment.NewLine +
            "      AND  HAS_DBACCESS(name) = 1;" + Environment.NewLine +
            "" + Environment.NewLine +
            "OPEN vendor_cursor;" + Environment.NewLine +
            "FETCH NEXT FROM vendor_cursor INTO @name;" + Environment.NewLine +
            "" + Environment.NewLine +
            "WHILE @@FETCH_STATUS = 0" + Environment.NewLine +
            "BEGIN" + Environment.NewLine +
            "    SET @sql = N'SELECT @cnt = COUNT(*)" + Environment.NewLine +
            "    FROM ' + QUOTENAME(@name) + N'.sys.tables  t" + Environment.NewLine +
            "    JOIN ' + QUOTENAME(@name) + N'.sys.schemas s" + Environment.NewLine +
            "         ON t.schema_id = s.schema_id" + Environment.NewLine +
            "    WHERE t.name   = ''ARTYKUL''" + Environment.NewLine +
            "      AND s.name   = ''dbo''';" + Environment.NewLine +
            "" + Environment.NewLine +
            "    BEGIN TRY" + Environment.NewLine +
            "        EXEC sp_executesql @sql, N'@cnt int OUTPUT', @cnt = @count OUTPUT;" + Environment.NewLine +
            "        IF @count > 0" + Environment.NewLine +
            "            INSERT INTO @MatchTemp VALUES (@name);" + Environment.NewLine +
            "    END TRY" + Environment.NewLine +
            "    BEGIN CATCH" + Environment.NewLine +
            "        PRINT 'Blad dla bazy: ' + @name + ' - ' + ERROR_MESSAGE();" + Environment.NewLine +
            "    END CATCH;" + Environment.NewLine +
            "" + Environment.NewLine +
            "    FETCH NEXT FROM vendor_cursor INTO @name;" + Environment.NewLine +
            "END;" + Environment.NewLine +
            "" + Environment.NewLine +
            "CLOSE vendor_cursor;" + Environment.NewLine +
            "DEALLOCATE vendor_cursor;" + Environment.NewLine +
            "" + Environment.NewLine +
            "SELECT name AS [Baza danych] FROM @MatchTemp;";
    }
}
