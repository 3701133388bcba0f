using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Infrastructure.Annotations;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using subiekt2sklep.Helpers;
using subiekt2sklep.model;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Part 003's groundwork without SQL Server: the EF model of the program's own database, the installation
    /// script shipped in its App.config, and the resources the forms load by name.
    /// </summary>
    public class SubiektGroundworkTests
    {
        // The model is built as the context builds it (its sets, then OnModelCreating), for SQL Server 2008, without a server.
        private class ModelOf : ralrotro
        {
            public ModelOf() : base("Data Source=127.0.0.1,1;Initial Catalog=ralrotro;Integrated Security=True") { }

            public DbModel Build()
            {
                var builder = new DbModelBuilder();
                foreach (var set in typeof(ralrotro).GetProperties().Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>)))
                    builder.RegisterEntityType(set.PropertyType.GetGenericArguments()[0]);
                OnModelCreating(builder);
                return builder.Build(new DbProviderInfo("System.Data.SqlClient", "2008"));
            }
        }

        private static readonly Lazy<DbModel> Model = new Lazy<DbModel>(() => new ModelOf().Build());

        /// <summary>Table of each entity, as the EF model maps it.</summary>
        private static Dictionary<string, string> Tables()
        {
            return Model.Value.ConceptualToStoreMapping.EntitySetMappings.SelectMany(s => s.EntityTypeMappings)
                .ToDictionary(t => t.EntityType.Name, t => t.Fragments.Single().StoreEntitySet.Table);
        }

        [Fact]
        public void Model_maps_the_entities_to_the_tables_the_code_s_SQL_names()
        {
            var tables = Tables();
            Assert.Equal(120, tables.Count);
            // Tables the forms and lower parts name in raw SQL (e.g. "ralrotro.dbo.[documents]", "FROM Shippings").
            var fromSql = new Dictionary<string, string>
            {
                ["Document"] = "documents", ["Document_Processing"] = "documents_processing", ["waybill"] = "waybills",
                ["waybill_state"] = "waybill_states", ["DeliveryMap"] = "DeliveryMaps", ["Shipping"] = "Shippings",
                ["Payment"] = "Payments", ["PaymentMap"] = "PaymentMaps", ["Flag"] = "flags", ["AppUser"] = "AppUsers",
                ["Source"] = "source", ["Printer"] = "Printers", ["Printer_Label"] = "Printer_Labels", ["CacheShop"] = "CacheShop",
                ["additional_field"] = "additional_fields", ["flaga_wejscie"] = "flaga_wejscie", ["statusy_flaga"] = "statusy_flaga",
                ["produkty_zmiana"] = "produkty_zmiana", ["kategorie_mapa"] = "kategorie_mapa", ["sklepy_ustawienia"] = "sklepy_ustawienia",
            };
            foreach (var e in fromSql)
                Assert.True(string.Equals(e.Value, tables[e.Key], StringComparison.OrdinalIgnoreCase), e.Key + " -> " + tables[e.Key]);

        }

        [Fact]
        public void Installation_script_creates_the_tables_and_columns_the_model_maps()
        {
            string file = typeof(ralrotro).Assembly.Location;
            var config = ConfigurationManager.OpenExeConfiguration(file);
            string script = config.AppSettings.Settings["SkryptInstalacji"].Value;
            // As Helpers/data.cs Install and valroDex FirstRun read it.
            string[] commands = string.Format(script, @"C:\dane", @"C:\log").Replace("\\n", "\n").Split('#');

            var created = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
            foreach (string command in commands)
            {
                var m = Regex.Match(command, @"^\s*create table \[dbo\]\.\[(\w+)\] \((.*)\)\s*$", RegexOptions.Singleline);
                // Besides the tables, the function the error view and About read (o_wersja.GetSQLVersion).
                if (Regex.IsMatch(command, @"^\s*create function \[dbo\]\.\[MSdb_version\]"))
                    continue;
                Assert.True(m.Success, command);
                // A column is "[name] [type]"; the program's build may write the script on one line (.exe.config).
                created.Add(m.Groups[1].Value, new HashSet<string>(Regex.Matches(m.Groups[2].Value, @"\[(\w+)\]\s+\[\w+\]")
                    .Cast<Match>().Select(c => c.Groups[1].Value), StringComparer.OrdinalIgnoreCase));
            }

            var sets = Model.Value.StoreModel.Container.EntitySets.ToList();
            // and the table the requests view (emoToolKit fRequest) reads.
            var requests = new DbModelBuilder();
            requests.Entity<emoToolKit.DataNew.request>();
            sets.AddRange(requests.Build(new DbProviderInfo("System.Data.SqlClient", "2008")).StoreModel.Container.EntitySets);
            Assert.Equal(sets.Count, created.Count);
            foreach (EntitySet set in sets)
            {
                Assert.True(created.ContainsKey(set.Table), set.Table);
                // every mapped column (a table may hold more: 010's model reads allegro_produkty_pola_wartosci.apw_Fid)
                Assert.Empty(set.ElementType.Properties.Select(p => p.Name).Except(created[set.Table], StringComparer.OrdinalIgnoreCase));
            }
        }

        // Menu access is unique per user and menu pair, shop access per shop setting and user: the
        // two columns make one unique index, so a user may get several menus or shops and a menu
        // or shop several users.
        [Theory]
        [InlineData("AppAccess", "UserId", "MenuId")]
        [InlineData("AppSetting", "SettingId", "UserId")]
        public void Link_rows_are_unique_per_pair(string table, string first, string second)
        {
            var access = Model.Value.StoreModel.EntityTypes.Single(t => t.Name == table);
            var indexes = new[] { first, second }.Select(c => ((IndexAnnotation)access.Properties[c].MetadataProperties
                .Single(m => m.Name.EndsWith(":Index")).Value).Indexes.Single()).ToList();
            Assert.All(indexes, i => Assert.True(i.IsUnique));
            Assert.NotNull(indexes[0].Name);
            Assert.Equal(indexes[0].Name, indexes[1].Name);
        }

        // A quoted folder ending in a backslash stays one argument in the service's binPath: the backslash
        // before the quote is doubled, so sc.exe reads \\\" as a backslash and a plain quote.
        [Fact]
        public void Service_binPath_keeps_a_quoted_folder_in_one_segment()
        {
            Assert.Equal(@"""C:\s.exe 8080 \""C:\Wdrozenia\\\""""", WindowsServiceInstaller.GetArgsBinPath(@"C:\s.exe", @"8080 ""C:\Wdrozenia\"""));
        }

        private class Store : IWebApiStore
        {
            public List<WebAPI> Rows = new List<WebAPI>();
            public int Insert(WebAPI row) { Rows.Add(row); return row.web_Id = Rows.Count; }
            public void Update(WebAPI row) { }
            public WebAPI FindById(int id) { return Rows.FirstOrDefault(r => r.web_Id == id); }
            public WebAPI FindByApp(int app) { return Rows.FirstOrDefault(r => r.web_App == app); }
        }

        [Fact]
        public void Web_API_install_stops_at_the_licence_and_a_secondary_instance_needs_its_primary()
        {
            var store = new Store();
            // No licence service answers: the installer gets no package and writes no webAPI row.
            ErrorService install = WebAPIInstaller.InstallWebAPI(null, null, store, v => "", v => "", (db, conn, program) => "",
                1, false, "erp", 8080, 0, null, null, false, "");
            Assert.True(install.IsError);
            Assert.Equal("Licencja", install.Section);
            Assert.Empty(store.Rows);

            var secondary = new WebAPI { web_App = 2, web_Setting = 3, web_URL = "http://localhost:8081/", web_NeedsRegistration = true };
            store.Insert(secondary);
            ErrorService e = WebAPIInstaller.InstallSecondaryInstance(store, secondary, null, false);
            Assert.True(e.IsError);
            Assert.True(secondary.web_NeedsRegistration);
        }

        [Fact]
        public void Resources_the_code_loads_by_name_are_there()
        {
            var asm = typeof(ralrotro).Assembly;
            var props = new ResourceManager("subiekt2sklep.Properties.Resources", asm);
            Assert.IsType<Icon>(props.GetObject("Ceneo"));
            Assert.IsType<Bitmap>(props.GetObject("InPostFresh"));
            Assert.NotEmpty((byte[])props.GetObject("empik"));
            var form1 = new ResourceManager("subiekt2sklep.Form1", asm);
            Assert.IsAssignableFrom<Image>(form1.GetObject("tSMIcechy.Image"));
            Assert.Equal("Zielony", new ResourceManager("subiekt2sklep.Resources.Language", asm).GetString("word_Greenn"));
        }
    }
}
