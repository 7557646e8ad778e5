using System.Collections.Generic;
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
		/// Generates the code needed to implement  a migration class.
		/// </summary>
		/// <param name="operations">The operations that should be included in the migration class.</param>
		/// <param name="namespace">Namespace that the generated partital class should go in.</param>
		/// <param name="className">The name of the partial class that should be generated.</param>
		/// <returns>The code of a partaial class that implements a migration.</returns>
		protected override string Generate(IEnumerable<MigrationOperation> operations, string @namespace,
			string className)
		{
			// Rewriting must happen before the base generator walks the operations, otherwise the
			// emitted code keeps "dbo." names and foreign key steps.
			operations = this.rewriter.RewriteOperations(operations);

			return base.Generate(operations, @namespace, className);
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
