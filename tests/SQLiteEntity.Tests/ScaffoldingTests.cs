/*
 * Scaffolds a Visual Basic migration with the provider's code generator and checks the generated
 * user code. It then checks how a collated AddColumn survives both code generation and the
 * rewriter that strips the dbo schema.
 */
using System.Linq;
using System.Data.Entity.Core.Metadata.Edm;
using Devart.Common.Entity.Migrations;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Design;
using System.Data.Entity.Migrations.Model;
using Devart.Data.SQLite;
using Devart.Data.SQLite.Entity.Migrations;
using Xunit;

namespace SQLiteEntity.Tests
{
    public class ScaffoldingTests
    {
        [Fact]
        public void VisualBasicMigrationsKeepTheProvidersRewritesAndArguments()
        {
            // TargetDatabase points at a new temp file path, so scaffolding produces an Initial
            // migration for the whole model.
            var configuration = new DbMigrationsConfiguration<BlogContext>
            {
                CodeGenerator = new SQLiteVisualBasicMigrationCodeGenerator(),
                MigrationsNamespace = "SQLiteEntity.Tests.Scaffolded",
                TargetDatabase = SQLiteConnectionInfo.CreateConnection("Data Source=" + TestDefaults.NewFile())
            };
            var scaffolded = new MigrationScaffolder(configuration).Scaffold("Initial");
            Assert.Equal("vb", scaffolded.Language);
            Assert.Contains("CreateTable(", scaffolded.UserCode);
            Assert.Contains("\"Blogs\"", scaffolded.UserCode);
            // Table names appear without the dbo. schema prefix.
            Assert.DoesNotContain("dbo.", scaffolded.UserCode);
            // The foreign key and index come with the new table, and Down drops them.
            Assert.Contains(".ForeignKey(\"Blogs\", Function(t) t.BlogId, cascadeDelete := True) _", scaffolded.UserCode);
            Assert.Contains(".Index(Function(t) t.BlogId)", scaffolded.UserCode);
            Assert.Contains("DropForeignKey(\"Posts\", \"BlogId\", \"Blogs\")", scaffolded.UserCode);
            Assert.Contains("DropIndex(\"Posts\", New String() { \"BlogId\" })", scaffolded.UserCode);

            // The column carries the collation twice: as an annotation, and through the
            // operation's SQLiteAddColumnConfiguration.
            var column = new ColumnModel(PrimitiveTypeKind.String) { Name = "Tag", Annotations = SQLiteColumnAnnotations.Create(SQLiteCollation.NoCase) };
            var addColumn = new AddColumnOperation("dbo.Blogs", column, new SQLiteAddColumnConfiguration { Collation = SQLiteCollation.NoCase });
            var code = new SQLiteVisualBasicMigrationCodeGenerator()
                .Generate("201701010000001_Tag", new MigrationOperation[] { addColumn }, null, "model", "Scaffolded", "Tag").UserCode;
            Assert.Contains("AddColumn(\"Blogs\", \"Tag\"", code);
            // The VB code passes the annotation's value as a named argument, newValue := "NoCase".
            Assert.Contains("newValue := \"NoCase\"", code);

            // The rewritten operation keeps its anonymous arguments for the SQL generator.
            var rewritten = new DboSchemaOperationRewriter().RewriteOperations(new[] { addColumn }).Single();
            Assert.Equal("Blogs", ((AddColumnOperation)rewritten).Table);
            // The keys are exactly Collation and CustomCollationName, and Collation still holds
            // NoCase after the table name loses its schema.
            Assert.Equal(new[] { "Collation", "CustomCollationName" }, rewritten.AnonymousArguments.Keys.OrderBy(k => k));
            Assert.Equal(SQLiteCollation.NoCase, rewritten.AnonymousArguments["Collation"]);
        }
    }
}
