/*
 * Detects which supported database layout a SQL Server connection holds and turns it into an
 * integer program code, then builds the matching query, product and settings implementations from
 * that code. GetProgram runs first, and its result is passed to GetQuery, GetProdukt and
 * GetUstawienia. These three share one mapping: 2 and 7 give the Nexo classes, 3 gives WFMAG, 4
 * gives A2C and any other value gives SubiektGT. A new code must be added to all three switches to
 * keep them consistent.
 */
namespace lormeVan.Get
{
    public class Fabryka
    {
        public static int GetProgram(string ConnStr)
        {
            // Starts at 1, so a database with none of the listed tables still yields the SubiektGT
            // code.
            int program = 1;
            System.Data.SqlClient.SqlCommand cmd;
            try
            {
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(ConnStr))
                {
                    conn.Open();
                    // The batch first sets @isNexo57Plus when InsLauncher.InstalledProducts exists
                    // and lists Nexo with VersionMajor 57 or more. It then returns one code for
                    // each listed table it finds: ModelDanychContainer.Asortymenty gives 7 if the
                    // database name contains alfa or the flag is set, otherwise 2; dbo.ARTYKUL
                    // gives 3; dbo.dystrybutor_assembly gives 4; dbo.tw__Towar falls to 1.
                    using (cmd = new System.Data.SqlClient.SqlCommand(@" " +
                        "DECLARE @isNexo57Plus bit = 0; " +
                        "IF OBJECT_ID(N'InsLauncher.InstalledProducts', N'U') IS NOT NULL " +
                        "BEGIN " +
                        "  SELECT @isNexo57Plus = " +
                        "         CASE WHEN EXISTS (SELECT 1 FROM InsLauncher.InstalledProducts " +
                        "                           WHERE Name = N'Nexo' AND ISNULL(VersionMajor, 0) >= 57) " +
                        "           THEN 1 ELSE 0 END; " +
                        "END " +
                        "Select case when b.name + '.'+ a.name = 'ModelDanychContainer.Asortymenty' then " +
                        "        CASE WHEN DB_NAME() LIKE '%alfa%'  or @isNexo57Plus = 1  THEN 7 " +
                        "       ELSE 2 END  " +
                        " when b.name + '.'+ a.name = 'dbo.ARTYKUL' then 3 " +
                        " when b.name + '.'+ a.name = 'dbo.dystrybutor_assembly' then 4" +
                        " else 1 end " +

                        " from sys.tables a " +
                        "INNER JOIN sys.schemas b on (b.schema_id=a.schema_id) " +
                        "Where b.name + '.'+ a.name  in ('dbo.dystrybutor_assembly','ModelDanychContainer.Asortymenty', 'dbo.tw__Towar', 'dbo.ARTYKUL')", conn))
                    {
                        cmd.CommandType = System.Data.CommandType.Text;
                        // ExecuteScalar reads the first column of the first row, and with no
                        // matching table it returns null, so program stays 1. The second call runs
                        // the batch again to read the value.
                        if (cmd.ExecuteScalar() != null)
                        {
                            // If the text does not parse, TryParse sets program to 0, which the
                            // factories below treat like any unknown code.
                            int.TryParse(cmd.ExecuteScalar().ToString(), out program);
                        }
                    }
                }
            }
            catch
            {
                // Any connection or SQL error falls back to the SubiektGT code.
                program = 1;
            }
            finally
            {
                cmd = null;
            }
            return program;
        }
        public static Query.IQuery GetQuery(int Program)
        {
            Query.IQuery query = null;
            switch (Program)
            {
                case 2:
                case 7:
                    query = new Query.Nexo();
                    break;
                case 3:
                    query = new Query.WFMAG();
                    break;
                case 4:
                    query = new Query.A2C();
                    break;
                default:
                    query = new Query.SubiektGT();
                    break;
            }
            return query;
        }
        public static Produkty.IProdukty GetProdukt(int Program)
        {
            Produkty.IProdukty Produkty = null;
            switch (Program)
            {
                case 3:
                    Produkty = new Produkty.WFMAG();
                    break;
                case 2:
                case 7:
                    Produkty = new Produkty.Nexo();
                    break;
                case 4:
                    Produkty = new Produkty.A2C();
                    break;
                default:
                    Produkty = new Produkty.SubiektGT();
                    break;
            }
            return Produkty;
        }
        public static Ustawienia.IUstawienia GetUstawienia(int Program, string ConnStr, string ConnStrEmo)
        {
            Ustawienia.IUstawienia Ustawienie = null;
            switch (Program)
            {
                case 2:
                case 7:
                    Ustawienie = new Ustawienia.Nexo(ConnStr, ConnStrEmo);
                    break;
                case 3:
                    Ustawienie = new Ustawienia.WFMAG(ConnStr, ConnStrEmo);
                    break;
                case 4:
                    Ustawienie = new Ustawienia.A2C(ConnStr, ConnStrEmo);
                    break;
                default:
                    Ustawienie = new Ustawienia.SubiektGT(ConnStr, ConnStrEmo);
                    break;
            }
            return Ustawienie;
        }
    }
}
