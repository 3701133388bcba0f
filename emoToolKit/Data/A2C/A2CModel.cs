using System.Data.Entity;

namespace emoToolKit.Data.A2C
{
    /// <summary>
    /// Kontekst EF6 bazy programu: zamówienia sklepów, produkty z cenami dostawców, parametry,
    /// kategorie z marżami, producenci i dostawcy. Schemat bazy istnieje; kontekst go nie tworzy.
    /// </summary>
    public class A2CModel : DbContext
    {
        public A2CModel(string connectionString)
            : base(connectionString)
        {
            Database.SetInitializer<A2CModel>(null);
        }

        public virtual DbSet<zamowienia> zamowienia { get; set; }
        public virtual DbSet<zamowienia_lines> zamowienia_linies { get; set; }
        public virtual DbSet<zamowienia_adres> zamowienia_adreses { get; set; }
        public virtual DbSet<Source> Sources { get; set; }
        public virtual DbSet<produkty_Ceny> produkty_Ceny { get; set; }
        public virtual DbSet<produkty_Parametr> produkty_Parametr { get; set; }
        public virtual DbSet<kategorie> kategories { get; set; }
        public virtual DbSet<kategorie_Marza> kategorie_Marza { get; set; }
        public virtual DbSet<marza> marzas { get; set; }
        public virtual DbSet<sklepy> sklepies { get; set; }
        public virtual DbSet<producent> producents { get; set; }
        public virtual DbSet<sl_dystrybutor> sl_dystrybutor { get; set; }
        public virtual DbSet<dystrybutor_sklep> dystrybutor_sklep { get; set; }
    }
}
