/*
 * Gives the ralrotro Entity Framework 6 context a second set of names for its entity sets. The
 * context class here is partial and this part adds no members. The names come from C# extension
 * properties on ralrotro, declared in a static class. Each one reads a set property of the
 * context, so either name reaches the same entity set and the same change tracking.
 */
namespace subiekt2sklep.model
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    
    public partial class ralrotro : DbContext
    {
    }
}

namespace subiekt2sklep
{
    using System.Data.Entity;
    using subiekt2sklep.model;

    /// <summary>
    /// Second names of the context's sets: each answers with the set of ralrotro.cs, since EF6 takes
    /// every DbSet property of the context as a set of its own (static here, so EF6 does not see them).
    /// </summary>
    public static class ralrotroNazwy
    {
        /// <summary>
        /// Inside this block ctx is the receiver, so callers write ctx.Documents as if it were a
        /// member of ralrotro. On a null context, reading any of these properties throws
        /// NullReferenceException, because each getter dereferences ctx.
        /// </summary>
        extension(ralrotro ctx)
        {
            // Singular and plural are swapped between the two names: Documents reads the context's
            // Document set. So ctx.Documents.Add(d) tracks d just as ctx.Document.Add(d) would,
            // and one SaveChanges writes it either way.
            public DbSet<subiekt2sklep.model.Document> Documents => ctx.Document;
            public DbSet<subiekt2sklep.model.update_warehouse> Update_warehouse => ctx.update_warehouse;
            // Here the swap runs the other way: the extension name is singular and the context's
            // set is plural.
            public DbSet<subiekt2sklep.model.PaymentType> PaymentType => ctx.PaymentTypes;
            public DbSet<subiekt2sklep.model.statusy_flaga> Statusy_Flagas => ctx.statusy_flaga;
            public DbSet<subiekt2sklep.model.Document_Processing> Documents_Processing => ctx.Document_Processing;
            public DbSet<subiekt2sklep.model.zamowienia_lines> zamowienia_linies => ctx.zamowienia_lines;
            public DbSet<subiekt2sklep.model.tax_map> tax_maps => ctx.tax_map;
            public DbSet<subiekt2sklep.model.magazyny_map> magazyny_maps => ctx.magazyny_map;
            public DbSet<subiekt2sklep.model.distributor_map> distributor_maps => ctx.distributor_map;
            // These two names differ only in case, which C# treats as two distinct members.
            public DbSet<subiekt2sklep.model.Source> sources => ctx.Sources;
            public DbSet<subiekt2sklep.model.wzorce_wydruku_mapa> wzorce_wydruku_mapas => ctx.wzorce_wydruku_mapa;
            public DbSet<subiekt2sklep.model.handlowcy_grupy> handlowcy_grupies => ctx.handlowcy_grupy;
            public DbSet<subiekt2sklep.model.cechy_grupowanie> cechy_grupowanies => ctx.cechy_grupowanie;
            public DbSet<subiekt2sklep.model.documents_map> documents_maps => ctx.documents_map;
            public DbSet<subiekt2sklep.model.documents_export> documents_exports => ctx.documents_export;
            public DbSet<subiekt2sklep.model.additional_field> additional_fields => ctx.additional_field;
            public DbSet<subiekt2sklep.model.attribute_set_map> attribute_set_maps => ctx.attribute_set_map;
            public DbSet<subiekt2sklep.model.jednorazowy> jednorazowys => ctx.jednorazowy;
            public DbSet<subiekt2sklep.model.status_msg> status_msgs => ctx.status_msg;
            public DbSet<subiekt2sklep.model.StanyNew> StanyNews => ctx.StanyNew;
            public DbSet<subiekt2sklep.model.currency_rate> Currency_rates => ctx.currency_rate;
            public DbSet<subiekt2sklep.model.waybill> Waybills => ctx.waybill;
            public DbSet<subiekt2sklep.model.queue> Queues => ctx.queue;
            public DbSet<subiekt2sklep.model.process> Processes => ctx.process;
            public DbSet<subiekt2sklep.model.session> Sessions => ctx.session;
            public DbSet<subiekt2sklep.model.sessionTime> SessionsTime => ctx.sessionTime;
            public DbSet<subiekt2sklep.model.kategorie_mapa> kategorie_mapas => ctx.kategorie_mapa;
            public DbSet<subiekt2sklep.model.rotacja_mapa> rotacja_mapas => ctx.rotacja_mapa;
            // Every name here must differ from the context's own members, because an instance
            // member with the same name is chosen ahead of an extension member.
            public DbSet<subiekt2sklep.model.unit> Units => ctx.unit;
        }
    }
}
