using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Common.CommandTrees.ExpressionBuilder;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Migrations.History;
using System.Data.Entity.Migrations.Model;
using System.IO;
using System.Linq;
using Devart.Data.SQLite;
using Devart.Data.SQLite.Entity.Migrations;
using Xunit;

namespace SQLiteEntity.Tests
{
    public class MigrationTests : IDisposable
    {
        readonly string file = TestDefaults.NewFile();
        readonly SQLiteEntityMigrationSqlGenerator generator = new SQLiteEntityMigrationSqlGenerator();

        public MigrationTests()
        {
            // Touching TestDefaults runs its static constructor, which switches identifier quoting
            // back on before any SQL is generated.
            TestDefaults.Apply();
        }

        public void Dispose()
        {
            File.Delete(file);
        }

        static ColumnModel Column(PrimitiveTypeKind type, string name, bool identity = false)
        {
            // Identity columns come out non-nullable, and every other column nullable.
            return new ColumnModel(type) { Name = name, IsIdentity = identity, IsNullable = !identity };
        }

        static CreateTableOperation Table(string name, object anonymousArguments, params ColumnModel[] columns)
        {
            // The anonymous arguments carry provider options such as
            // SQLiteCreateTableConfiguration; null leaves the table at its defaults.
            var table = new CreateTableOperation(name, anonymousArguments);
            foreach (var column in columns)
                table.Columns.Add(column);
            return table;
        }

        /// <summary>
        /// A history insert or delete as Entity Framework writes it, on the model of its history context.
        /// </summary>
        static HistoryOperation History(bool insert)
        {
            // The in-memory connection lets the history context build its model; no rows are
            // written through it here.
            using (var context = new HistoryContext(new SQLiteConnection("Data Source=:memory:"), null))
            {
                var workspace = ((IObjectContextAdapter)context).ObjectContext.MetadataWorkspace;
                // Single both finds the history table's entity set and checks that the storage
                // container holds exactly one.
                var set = workspace.GetItems<EntityContainer>(DataSpace.SSpace).Single().BaseEntitySets.OfType<EntitySet>().Single();
                var target = set.Scan().BindAs("target");
                DbModificationCommandTree tree = insert
                    ? (DbModificationCommandTree)new DbInsertCommandTree(workspace, DataSpace.SSpace, target, new List<DbModificationClause>
                    {
                        DbExpressionBuilder.SetClause(target.Variable.Property("MigrationId"), "201701010000000_Init"),
                        DbExpressionBuilder.SetClause(target.Variable.Property("ContextKey"), "Blogging"),
                        DbExpressionBuilder.SetClause(target.Variable.Property("Model"), DbExpression.FromBinary(new byte[] { 1, 2 })),
                        DbExpressionBuilder.SetClause(target.Variable.Property("ProductVersion"), "6.4.4")
                    }.AsReadOnly(), null)
                    : new DbDeleteCommandTree(workspace, DataSpace.SSpace, target,
                        target.Variable.Property("MigrationId").Equal(DbExpression.FromString("201701010000000_Init"))
                            .And(target.Variable.Property("ContextKey").Equal(DbExpression.FromString("Blogging"))));
                // The operation wraps one command tree: either the insert with four set clauses or
                // the delete keyed on MigrationId and ContextKey.
                return new HistoryOperation(new List<DbModificationCommandTree> { tree });
            }
        }

        void Run(params MigrationOperation[] operations)
        {
            using (var connection = new SQLiteConnection("Data Source=" + file))
            {
                connection.Open();
                // Each statement runs as its own command on one open connection, in the order the
                // generator yields them, so a table exists before its foreign key or index is
                // added.
                foreach (var statement in generator.Generate(operations, "SQLite, 3.40.1"))
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = statement.Sql;
                        command.ExecuteNonQuery();
                    }
            }
        }

        List<string> Rows(string sql)
        {
            var rows = new List<string>();
            using (var connection = new SQLiteConnection("Data Source=" + file))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    using (var reader = command.ExecuteReader())
                        while (reader.Read())
                            rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(i => Convert.ToString(reader.GetValue(i)))));
                }
            }
            return rows;
        }

        [Fact]
        public void GeneratedSqlBuildsAndChangesTheSchema()
        {
            var blogs = Table("dbo.Blogs", null, Column(PrimitiveTypeKind.Int32, "Id", true), Column(PrimitiveTypeKind.String, "Title"));
            blogs.PrimaryKey = new AddPrimaryKeyOperation { Columns = { "Id" } };
            var posts = Table("dbo.Posts", null, Column(PrimitiveTypeKind.Int32, "Id", true), Column(PrimitiveTypeKind.Int32, "BlogId"));
            posts.PrimaryKey = new AddPrimaryKeyOperation { Columns = { "Id" } };
            var history = Table("dbo.__MigrationHistory", null, Column(PrimitiveTypeKind.String, "MigrationId"), Column(PrimitiveTypeKind.String, "ContextKey"),
                Column(PrimitiveTypeKind.Binary, "Model"), Column(PrimitiveTypeKind.String, "ProductVersion"));
            history.PrimaryKey = new AddPrimaryKeyOperation { Columns = { "MigrationId", "ContextKey" } };
            // One Run builds the first schema: the two tables, then the foreign key and index on
            // Posts, an added collated column, an FTS4 table, and the history table with its first
            // row.
            Run(blogs, posts,
                new AddForeignKeyOperation { DependentTable = "dbo.Posts", DependentColumns = { "BlogId" }, PrincipalTable = "dbo.Blogs", PrincipalColumns = { "Id" }, CascadeDelete = true },
                new CreateIndexOperation { Table = "dbo.Posts", Columns = { "BlogId" } },
                new AddColumnOperation("dbo.Blogs", Column(PrimitiveTypeKind.String, "Tag"), new SQLiteAddColumnConfiguration { Collation = SQLiteCollation.NoCase }),
                Table("dbo.Notes", new SQLiteCreateTableConfiguration { TableType = SQLiteTableType.Fts4 }, Column(PrimitiveTypeKind.String, "Body"), Column(PrimitiveTypeKind.String, "Notes")),
                history, History(true));

            // The filter leaves out the Notes_ shadow tables that FTS4 creates and
            // sqlite_sequence, which SQLite adds for AUTOINCREMENT keys.
            Assert.Equal(new[] { "Blogs", "Notes", "Posts", "__MigrationHistory" }, Rows("SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'Notes_%' AND name <> 'sqlite_sequence' ORDER BY name"));
            // The identity Id column comes out as an AUTOINCREMENT primary key.
            Assert.Contains("PRIMARY KEY AUTOINCREMENT", Rows("SELECT sql FROM sqlite_master WHERE name = 'Blogs'").Single());
            Assert.Contains("Tag text COLLATE NOCASE", Rows("SELECT sql FROM sqlite_master WHERE name = 'Blogs'").Single());
            // The column named like its table, Notes, is left out of the fts4 column list, which
            // holds only Body.
            Assert.Contains("fts4(Body)", Rows("SELECT sql FROM sqlite_master WHERE name = 'Notes'").Single());
            // The foreign key points from Posts to Blogs.Id with ON DELETE CASCADE, taken from
            // CascadeDelete = true.
            Assert.Equal(new[] { "Blogs|Id|CASCADE" }, Rows("SELECT \"table\", \"to\", on_delete FROM pragma_foreign_key_list('Posts')"));
            // The inner query finds the index's generated name; the index on Posts covers BlogId
            // alone.
            Assert.Equal(new[] { "BlogId" }, Rows("SELECT name FROM pragma_index_info((SELECT name FROM sqlite_master WHERE type = 'index' AND tbl_name = 'Posts'))"));
            // The history insert wrote the migration's id, context key and product version.
            Assert.Equal(new[] { "201701010000000_Init|Blogging|6.4.4" }, Rows("SELECT MigrationId, ContextKey, ProductVersion FROM __MigrationHistory"));

            // The second migration renames Title to Name, drops the collated Tag column, drops the
            // FTS4 table and deletes the history row.
            Run(new RenameColumnOperation("dbo.Blogs", "Title", "Name"), new DropColumnOperation("dbo.Blogs", "Tag"),
                new DropTableOperation("dbo.Notes"), History(false));

            // Only Id and Name remain, in that order, so the rename kept the column's position and
            // the drop removed Tag.
            Assert.Equal(new[] { "Id", "Name" }, Rows("SELECT name FROM pragma_table_info('Blogs')"));
            Assert.Empty(Rows("SELECT name FROM sqlite_master WHERE name = 'Notes'"));
            Assert.Empty(Rows("SELECT * FROM __MigrationHistory"));
        }

        [Fact]
        public void UnsupportedOperationsAreRefused()
        {
            Assert.Equal("MoveTableOperation is not supported.",
                Assert.Throws<NotSupportedException>(() => generator.Generate(new[] { new MoveTableOperation("dbo.Blogs", "sales") }, "SQLite").ToList()).Message);
            // Both key columns are identity columns, one Int32 and one Int64, and the generator
            // refuses that for a single table.
            var table = Table("dbo.Pairs", null, Column(PrimitiveTypeKind.Int32, "A", true), Column(PrimitiveTypeKind.Int64, "B", true));
            table.PrimaryKey = new AddPrimaryKeyOperation { Columns = { "A", "B" } };
            Assert.StartsWith("The table Pairs can have only one identity column",
                Assert.Throws<InvalidOperationException>(() => generator.Generate(new[] { table }, "SQLite").ToList()).Message);
        }
    }
}
