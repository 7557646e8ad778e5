using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using Devart.Data.SQLite;
using Devart.Data.SQLite.Entity;
using Devart.Data.SQLite.Entity.Configuration;
using Xunit;

namespace SQLiteEntity.Tests
{
    public class Blog
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public List<Post> Posts { get; set; }
    }

    public class Post
    {
        public int Id { get; set; }
        public int BlogId { get; set; }
        public Blog Blog { get; set; }
    }

    [DbConfigurationType(typeof(SQLiteEntityProviderServicesConfiguration))]
    public class BlogContext : DbContext
    {
        /// <summary>
        /// This runs once, before the first BlogContext. A null initializer stops Entity Framework
        /// from creating or checking the database itself, so only the migrator shapes the schema.
        /// </summary>
        static BlogContext()
        {
            Database.SetInitializer<BlogContext>(null);
            TestDefaults.Apply();
        }

        /// <summary>
        /// The in-memory connection serves where only the model is needed. The migrator below uses
        /// TargetDatabase instead.
        /// </summary>
        public BlogContext() : base(new SQLiteConnection("Data Source=:memory:"), true) { }

        public DbSet<Blog> Blogs { get; set; }
        public DbSet<Post> Posts { get; set; }
    }

    public class DatabaseTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so file is already set when
        /// connectionString is built from it.
        /// </summary>
        readonly string file = TestDefaults.NewFile();
        readonly string connectionString;

        public DatabaseTests()
        {
            connectionString = "Data Source=" + file;
        }

        public void Dispose()
        {
            File.Delete(file);
        }

        List<string> Tables()
        {
            var tables = new List<string>();
            using (var connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    // sqlite_sequence is SQLite's own table for AUTOINCREMENT and is left out.
                    // With the default BINARY order, '_' (0x5F) sorts after uppercase letters, so
                    // __MigrationHistory comes last.
                    command.CommandText = "SELECT name FROM sqlite_master WHERE type = 'table' AND name <> 'sqlite_sequence' ORDER BY name";
                    using (var reader = command.ExecuteReader())
                        while (reader.Read())
                            tables.Add(reader.GetString(0));
                }
            }
            return tables;
        }

        /// <summary>
        /// Each call opens its own connection, apart from any context's connection.
        /// </summary>
        void Execute(string sql)
        {
            using (var connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                }
            }
        }

        [Fact]
        public void CreateExistsDeleteAndTheirScripts()
        {
            using (var context = new ShopContext(connectionString))
            {
                Assert.False(context.Database.Exists());
                context.Database.Create();
                Assert.True(context.Database.Exists());
                // Database.Create also adds __MigrationHistory. The plain creation script further
                // down does not.
                Assert.Equal(new[] { "Customers", "Notes", "Orders", "__MigrationHistory" }, Tables());
                context.Database.Delete();
                Assert.False(context.Database.Exists());
                Assert.Empty(Tables());
                context.Database.Create();
                context.Customers.Add(new Customer { Name = "Dora", Joined = new DateTime(2022, 2, 3), Code = Guid.NewGuid() });
                context.SaveChanges();
                // A second context on the same string sees the row, so SaveChanges reached the
                // file.
                using (var other = new ShopContext(connectionString))
                    Assert.Equal("Dora", other.Customers.Single().Name);

                var objectContext = ((IObjectContextAdapter)context).ObjectContext;
                var storeItems = (StoreItemCollection)objectContext.MetadataWorkspace.GetItemCollection(DataSpace.SSpace);
                Execute(SQLiteEntityProviderServices.Instance.DeleteDatabaseScript("SQLite", storeItems));
                Assert.Empty(Tables());
                // CreateDatabaseScript holds only the model's tables, so __MigrationHistory is
                // absent this time.
                Execute(objectContext.CreateDatabaseScript());
                Assert.Equal(new[] { "Customers", "Notes", "Orders" }, Tables());
                context.Database.Delete();
                Assert.Empty(Tables());
            }
        }

        /// <summary>
        /// Overriding an internal member needs the test assembly to see that library's internals.
        /// </summary>
        class SchemaFilter : Devart.Common.Entity.SchemaFilterBuilder
        {
            internal override string SchemaPrefix => "main";
        }

        [Fact]
        public void SchemaFilterKeepsTheTablesOfEachSchema()
        {
            var filter = new SchemaFilter();
            filter.AddSchemas(new List<string> { "main", "aux" });
            filter.AddSchemaFilter("main", "Blogs");
            // "main" is limited to Blogs, while "aux" has no table filter and keeps all of its
            // tables. The schema clauses are joined by a newline and four spaces.
            Assert.Equal("((s = 'main' AND t = 'Blogs')\n    OR (s = 'aux'))", filter.BuildWhereClause("s", "t"));
        }

        [Fact]
        public void DeleteBehaviourDatabaseDeletesTheFile()
        {
            var schema = SQLiteEntityProviderConfig.Instance.DatabaseScript.Schema;
            // This changes shared configuration. The finally block puts back ModelObjectsOnly so
            // later tests see it.
            schema.DeleteDatabaseBehaviour = DeleteDatabaseBehaviour.Database;
            try
            {
                using (var context = new ShopContext(connectionString))
                {
                    context.Database.Create();
                    Assert.True(File.Exists(file));
                    context.Database.Delete();
                    Assert.False(File.Exists(file));
                }
            }
            finally
            {
                schema.DeleteDatabaseBehaviour = DeleteDatabaseBehaviour.ModelObjectsOnly;
            }
        }

        [Fact]
        public void MigratorUpdatesToTheLatestMigrationAndBack()
        {
            // TargetDatabase points the migrator at the test file and names the provider, instead
            // of using BlogContext's in-memory connection.
            var configuration = new DbMigrationsConfiguration<BlogContext>
            {
                MigrationsAssembly = typeof(BlogMigrations.InitialBlog).Assembly,
                MigrationsNamespace = typeof(BlogMigrations.InitialBlog).Namespace,
                TargetDatabase = new DbConnectionInfo(connectionString, "Devart.Data.SQLite")
            };
            var migrator = new DbMigrator(configuration);
            migrator.Update();
            // The "dbo." schema in the migration does not appear in the table names.
            Assert.Equal(new[] { "Blogs", "Posts", "__MigrationHistory" }, Tables());
            Assert.Equal(new[] { BlogMigrations.InitialBlog.MigrationId }, migrator.GetDatabaseMigrations());
            // Target "0" reverts every applied migration through Down, and the history table goes
            // as well.
            migrator.Update("0");
            Assert.Empty(Tables());
            Assert.Empty(migrator.GetDatabaseMigrations());
        }
    }
}

namespace SQLiteEntity.Tests.BlogMigrations
{
    public class InitialBlog : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Entity Framework orders migrations by this id, which starts with a fifteen-digit
        /// timestamp.
        /// </summary>
        public const string MigrationId = "201701010000000_InitialBlog";

        public override void Up()
        {
            CreateTable("dbo.Blogs", c => new { Id = c.Int(nullable: false, identity: true), Title = c.String() })
                .PrimaryKey(t => t.Id);
            CreateTable("dbo.Posts", c => new { Id = c.Int(nullable: false, identity: true), BlogId = c.Int(nullable: false) })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Blogs", t => t.BlogId, cascadeDelete: true)
                .Index(t => t.BlogId);
        }

        /// <summary>
        /// Down runs in the reverse order of Up. The key and index go before Posts, and Posts goes
        /// before the Blogs table it references.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.Posts", "BlogId", "dbo.Blogs");
            DropIndex("dbo.Posts", new[] { "BlogId" });
            DropTable("dbo.Posts");
            DropTable("dbo.Blogs");
        }

        string IMigrationMetadata.Id
        {
            get { return MigrationId; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        /// <summary>
        /// The model after this migration: the context's model, compressed as migrations store it.
        /// </summary>
        string IMigrationMetadata.Target
        {
            // The inner usings close the XmlWriter and then the GZipStream, which flushes the
            // compressed bytes. Only then does ToArray read the stream.
            get
            {
                using (var context = new BlogContext())
                using (var stream = new MemoryStream())
                {
                    using (var gzip = new GZipStream(stream, CompressionMode.Compress))
                    using (var writer = XmlWriter.Create(gzip, new XmlWriterSettings { Indent = true }))
                        EdmxWriter.WriteEdmx(context, writer);
                    return Convert.ToBase64String(stream.ToArray());
                }
            }
        }
    }
}
