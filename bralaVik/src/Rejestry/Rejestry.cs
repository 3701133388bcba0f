/*
 * Groups named string values by program as const members. a2c, a2sgt, e2sgt, s2s and w2s hold full
 * backslash-separated setting paths. ImportDokumentow, MigrationShop and Shop2Base hold single
 * segment names. Members are const, so the compiler copies each value into every assembly that
 * reads it. A changed value reaches those assemblies only after they are rebuilt.
 */
using bralaVik.Rejestry.Helpers;

namespace bralaVik.Rejestry
{
    /// <summary>
    /// Values are verbatim strings, so every backslash is a literal path separator. Install and
    /// Katalog hold the same path, which is the prefix of the subkey paths from Licencja to SMTP.
    /// Order, Allegro and DB use a different first segment. SoftwareString, dbMultiple and dbName
    /// are plain values, not paths.
    /// </summary>
    public class a2c
    {
        public const string Order = @"vendor.example\Order";
        public const string Licencja = @"vendor.example John Doe\Action2sklep\Licencja";
        public const string Webserwis = @"vendor.example John Doe\Action2sklep\Serwis";
        public const string Obrazki = @"vendor.example John Doe\Action2sklep\Img";
        public const string Produkty = @"vendor.example John Doe\Action2sklep\Produkty";
        public const string MySQL = @"vendor.example John Doe\Action2sklep\BazaOsc";
        public const string MSSQL = @"vendor.example John Doe\Action2sklep\MSSQL";
        public const string FTP = @"vendor.example John Doe\Action2sklep\FTP";
        public const string Ustawienia = @"vendor.example John Doe\Action2sklep\Ustawienia";
        public const string Logowanie = @"vendor.example John Doe\Action2sklep\Logowanie";
        public const string Install = @"vendor.example John Doe\Action2sklep";
        public const string Katalog = @"vendor.example John Doe\Action2sklep";
        public const string SMTP = @"vendor.example John Doe\Action2sklep\SMTP";
        public const string SoftwareString = "Action2sklep";
        public const string Allegro = @"vendor.example\Action2sklep\Allegro";
        public const string DB = @"vendor.example\Action2sklep\DB";
        /// <summary>
        /// Equals the name of the dbMultiple property on Helpers.DB.
        /// </summary>
        public const string dbMultiple = "dbMultiple";
        public const string dbName = "vendora2c";
    }

    /// <summary>
    /// Every path starts with Katalog. Unlike a2c, Install is a subkey of its own. Serwis and
    /// Webserwis hold the same path, so code reading either name reaches the same key.
    /// </summary>
    public class a2sgt
    {
        public const string Serwis = @"vendor.example\Action2sGT\Serwis";
        public const string Licencja = @"vendor.example\Action2sGT\Licencja";
        public const string Obrazki = @"vendor.example\Action2sGT\Img";
        public const string Produkty = @"vendor.example\Action2sGT\Produkty";
        public const string MSSQL = @"vendor.example\Action2sGT\MSSQL";
        public const string Logowanie = @"vendor.example\Action2sGT\Logowanie";
        public const string Install = @"vendor.example\Action2sGT\Install";
        public const string Webserwis = @"vendor.example\Action2sGT\Serwis";
        public const string Katalog = @"vendor.example\Action2sGT";
        public const string Ustawienia = @"vendor.example\Action2sGT\Ustawienia";
        public const string SMTP = @"vendor.example\Action2sGT\SMTP";
        public const string SMS = @"vendor.example\Action2sGT\SMS";
        public const string DB = @"vendor.example\Action2sGT\DB";
        public const string dbMultiple = "dbMultiple";
        public const string dbName = "vendora2sgt";
        public const string SoftwareString = "Action2sGT";
    }

    /// <summary>
    /// Install and Instalacja hold the same path, so either name reaches the same key. Every path
    /// sits under one shared e2sGT prefix.
    /// </summary>
    public class e2sgt
    {
        public const string dbName = "dbName";
        public const string dbMultiple = @"vendor.example\e2sGT\DB";
        public const string DB = @"vendor.example\e2sGT\DB";
        public const string Allegro = @"vendor.example\e2sGT\Allegro";
        public const string SMTP = @"vendor.example\e2sGT\SMTP";
        public const string Install = @"vendor.example\e2sGT\Install";
        public const string FTP = @"vendor.example\e2sGT\FTP";
        public const string MySQL = @"vendor.example\e2sGT\MySQL";
        public const string Produkty = @"vendor.example\e2sGT\Produkty";
        public const string Serwis = @"vendor.example\e2sGT\Serwis";
        public const string Licencja = @"vendor.example\e2sGT\Licencja";
        public const string Obrazki = @"vendor.example\e2sGT\Img";
        public const string MSSQL = @"vendor.example\e2sGT\MSSQL";
        public const string Instalacja = @"vendor.example\e2sGT\Install";
        public const string Ustawienia = @"vendor.example\e2sGT\Ustawienia";
        public const string SoftwareString = "e2sGT";
    }

    /// <summary>
    /// Holds single segment names without any separator, unlike the path classes. MySQL and Obrazki
    /// differ from their member names and match the last segment that s2s and w2s use for them.
    /// SoftwareString is the same as in Shop2Base.
    /// </summary>
    public class ImportDokumentow
    {
        public const string ModuleInvoice = "ModuleInvoice";
        public const string Licencja = "Licencja";
        public const string Webserwis = "Webserwis";
        public const string Obrazki = "Img";
        public const string Produkty = "Produkty";
        public const string MSSQL = "MSSQL";
        public const string FTP = "FTP";
        public const string MySQL = "BazaOsc";
        public const string Install = "Install";
        public const string SMTP = "SMTP";
        public const string DB = "DB";
        public const string SMS = "SMS";
        public const string SoftwareString = "Shop2Base";
        public const string dbMultiple = "dbMultiple";
        public const string dbName = "dbName";
        public const string Allegro = "Allegro";
        public const string eBay = "eBay";
        public const string Delivery = "Delivery";
        public const string ShopOut = "ShopOut";
        public const string ShopIn = "ShopIn";
    }

    /// <summary>
    /// Repeats the twenty members and values of ImportDokumentow one for one. The two classes share
    /// nothing, so a change to one is not carried over to the other.
    /// </summary>
    public class MigrationShop
    {
        public const string ModuleInvoice = "ModuleInvoice";
        public const string Licencja = "Licencja";
        public const string Webserwis = "Webserwis";
        public const string Obrazki = "Img";
        public const string Produkty = "Produkty";
        public const string MSSQL = "MSSQL";
        public const string FTP = "FTP";
        public const string MySQL = "BazaOsc";
        public const string Install = "Install";
        public const string SMTP = "SMTP";
        public const string DB = "DB";
        public const string SMS = "SMS";
        public const string SoftwareString = "Shop2Base";
        public const string dbMultiple = "dbMultiple";
        public const string dbName = "dbName";
        public const string Allegro = "Allegro";
        public const string eBay = "eBay";
        public const string Delivery = "Delivery";
        public const string ShopOut = "ShopOut";
        public const string ShopIn = "ShopIn";
    }

    /// <summary>
    /// Each path except B2B and Install follows root, then s2s, then the setting. B2B sits directly
    /// under the root, at the same path as w2s.B2B.
    /// </summary>
    public class s2s
    {
        public const string Module2sklep = @"vendor.example\s2s\Module2sklep";
        public const string ModuleBWS = @"vendor.example\s2s\ModuleBWS";
        public const string B2B = @"vendor.example\B2B";
        public const string ModuleInvoice = @"vendor.example\s2s\ModuleInvoice";
        public const string Licencja = @"vendor.example\s2s\Licencja";
        public const string Webserwis = @"vendor.example\s2s\Webserwis";
        public const string Obrazki = @"vendor.example\s2s\Img";
        public const string Produkty = @"vendor.example\s2s\Produkty";
        public const string MSSQL = @"vendor.example\s2s\MSSQL";
        public const string FTP = @"vendor.example\s2s\FTP";
        public const string MySQL = @"vendor.example\s2s\BazaOsc";
        /// <summary>
        /// In a verbatim string the final backslash is not an escape character, so the value is the
        /// root followed by a trailing separator. w2s.Install holds the same value.
        /// </summary>
        public const string Install = @"vendor.example\";
        public const string SMTP = @"vendor.example\s2s\SMTP";
        public const string DB = @"vendor.example\s2s\DB";
        public const string SMS = @"vendor.example\s2s\SMS";
        public const string SoftwareString = "s2s";
        public const string dbMultiple = "dbMultiple";
        public const string dbName = "dbName";
        public const string Allegro = @"vendor.example\s2s\Allegro";
        public const string eBay = @"vendor.example\s2s\eBay";
        public const string Delivery = @"vendor.example\s2s\Delivery";
        public const string ClickUp = @"vendor.example\s2s\ClickUp";
        public const string Nieroty = @"vendor.example\s2s\Nieroty";
    }

    /// <summary>
    /// Has the same eighteen members and values as the first eighteen of ImportDokumentow and
    /// MigrationShop, without ShopOut and ShopIn.
    /// </summary>
    public class Shop2Base
    {
        public const string ModuleInvoice = "ModuleInvoice";
        public const string Licencja = "Licencja";
        public const string Webserwis = "Webserwis";
        public const string Obrazki = "Img";
        public const string Produkty = "Produkty";
        public const string MSSQL = "MSSQL";
        public const string FTP = "FTP";
        public const string MySQL = "BazaOsc";
        public const string Install = "Install";
        public const string SMTP = "SMTP";
        public const string DB = "DB";
        public const string SMS = "SMS";
        public const string SoftwareString = "Shop2Base";
        public const string dbMultiple = "dbMultiple";
        public const string dbName = "dbName";
        public const string Allegro = "Allegro";
        public const string eBay = "eBay";
        public const string Delivery = "Delivery";
    }

    /// <summary>
    /// Matches s2s path for path with w2s as the middle segment, and has no ClickUp or Nieroty. B2B
    /// and Install are identical in the two classes, so both programs resolve them to one location.
    /// </summary>
    public class w2s
    {
        public const string B2B = @"vendor.example\B2B";
        public const string Module2sklep = @"vendor.example\w2s\Module2sklep";
        public const string ModuleBWS = @"vendor.example\w2s\ModuleBWS";
        public const string ModuleInvoice = @"vendor.example\w2s\ModuleInvoice";
        public const string Licencja = @"vendor.example\w2s\Licencja";
        public const string Webserwis = @"vendor.example\w2s\Webserwis";
        public const string Obrazki = @"vendor.example\w2s\Img";
        public const string Produkty = @"vendor.example\w2s\Produkty";
        public const string MSSQL = @"vendor.example\w2s\MSSQL";
        public const string FTP = @"vendor.example\w2s\FTP";
        public const string MySQL = @"vendor.example\w2s\BazaOsc";
        public const string Install = @"vendor.example\";
        public const string SMTP = @"vendor.example\w2s\SMTP";
        public const string DB = @"vendor.example\w2s\DB";
        public const string SMS = @"vendor.example\w2s\SMS";
        public const string SoftwareString = "w2s";
        public const string dbMultiple = "dbMultiple";
        public const string dbName = "dbName";
        public const string Allegro = @"vendor.example\w2s\Allegro";
        public const string eBay = @"vendor.example\w2s\eBay";
        public const string Delivery = @"vendor.example\w2s\Delivery";
    }
}
