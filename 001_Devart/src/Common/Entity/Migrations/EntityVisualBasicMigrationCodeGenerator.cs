using System.Collections.Generic;
using System.Linq;
using System.Data.Entity.Migrations.Model;
using System.Data.Entity.Migrations.Utilities;

namespace Devart.Common.Entity.Migrations
{
	/// <summary>
	/// Provides the facility to generate Visual Basic code to express a sequence of <see cref="T:System.Data.Entity.Migrations.Model.MigrationOperation" /> objects in terms of a Visual Basic EF migration class.
	/// </summary>
	public abstract class EntityVisualBasicMigrationCodeGenerator : System.Data.Entity.Migrations.Design.VisualBasicMigrationCodeGenerator
	{
		/// <summary>
		/// One rewriter per generator; it holds no state, so it is reused across calls.
		/// </summary>
		private DboSchemaOperationRewriter rewriter;

		/// <summary>
		/// Initializes a new instance of the <see cref="EntityVisualBasicMigrationCodeGenerator" /> class.
		/// </summary>
		public EntityVisualBasicMigrationCodeGenerator()
		{
			this.rewriter = new DboSchemaOperationRewriter();
		}

		/// <summary>
		/// Generates the code of a migration class and its designer code.
		/// </summary>
		/// <param name="migrationId">Unique identifier of the migration.</param>
		/// <param name="operations">The operations that should be included in the migration class.</param>
		/// <param name="sourceModel">The source model to be stored in the migration metadata.</param>
		/// <param name="targetModel">The target model to be stored in the migration metadata.</param>
		/// <param name="namespace">Namespace that the generated partital class should go in.</param>
		/// <param name="className">The name of the partial class that should be generated.</param>
		/// <returns>The scaffolded migration.</returns>
		public override System.Data.Entity.Migrations.Design.ScaffoldedMigration Generate(string migrationId, IEnumerable<MigrationOperation> operations,
			string sourceModel, string targetModel, string @namespace, string className)
		{
			// Rewriting happens once, before the base generator pairs the foreign keys and indexes
			// with the tables they come with: the pairs and the code are made on the same objects,
			// without "dbo." names.
			operations = this.rewriter.RewriteOperations(operations).ToList();

			return base.Generate(migrationId, operations, sourceModel, targetModel, @namespace, className);
		}

		/// <summary>
		/// Generates the code necessary to express the data type of a database column.
		/// </summary>
		/// <param name="column">The definition of the column for which the type is required.</param>
		/// <param name="writer">The <see cref="T:System.Data.Entity.Migrations.Utilities.IndentedTextWriter" /> to which the code should be written.</param>
		/// <param name="emitName">If <c>true</c> then the names of the parameters to the method will be emitted.  This is particualalrly usful when generating code to go into the <c>Down</c> method of a migration in which the parameters have been swapped making it hard to tell what the parameters really mean when looking at the method invokation statement.</param>
		protected override void Generate(ColumnModel column, IndentedTextWriter writer, bool emitName = false)
		{
			// The column model is changed in place before the base writes it, so the default
			// precision appears in the generated code and stays on the model afterwards.
			this.rewriter.SetTemporalPrecision(column);

			base.Generate(column, writer, emitName);
		}
	}
}
