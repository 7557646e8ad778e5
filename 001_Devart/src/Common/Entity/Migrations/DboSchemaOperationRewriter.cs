/*
 * Rewrites a sequence of Entity Framework migration operations so that table names beginning with
 * "dbo." lose that prefix, and fills in missing precision for temporal columns. RewriteOperations
 * is the entry point: when DbConfiguration2.Workarounds.IgnoreDboSchemaName is set, it lazily maps
 * each operation through RewriteOperation. RewriteOperation dispatches on the operation's kind to
 * a Rewrite overload, and drops foreign key operations when
 * DbConfiguration2.DatabaseScript.ForeignKey.Enabled is off. Each overload either builds a new
 * operation with the stripped name and copies the anonymous arguments onto it, or changes the
 * table name on the original object in place. The Visual Basic code generator calls
 * RewriteOperations once per migration and SetTemporalPrecision for each column it writes.
 */
using System.Collections.Generic;
using System.Data.Entity.Infrastructure.Annotations;
using System.Data.Entity.Migrations.Model;
using System.Data.Entity.Migrations.Utilities;

using System.Data.Entity.Migrations.Design;
using IndentedTextWriter = System.Data.Entity.Migrations.Utilities.IndentedTextWriter;

namespace Devart.Common.Entity.Migrations
{
	/// <summary>
	/// Holds no state of its own; every decision reads the static DbConfiguration2 settings at the
	/// moment of the call, so one instance can be reused across migrations.
	/// </summary>
	internal class DboSchemaOperationRewriter
	{
		public DboSchemaOperationRewriter()
		{
		}

		// Add default precision for DateTime, DateTimeOffset, TimeSpan types.
		public void SetTemporalPrecision(ColumnModel column)
		{
			// An explicit precision is never overwritten; only columns that have none set are
			// filled in.
			if (column.Precision == null)
			{
				// Only these three CLR types get a default; strings, decimals and all other
				// columns are left untouched.
				if (column.ClrType == typeof (System.DateTime) ||
					column.ClrType == typeof (System.DateTimeOffset) ||
					column.ClrType == typeof (System.TimeSpan))
				{
					byte value;
					// If no precision can be read from the column's TypeUsage, Precision stays
					// null.
					if (TypeUsagePrecisionReader.TryGetPrecision(column.TypeUsage, out value))
						column.Precision = value;
				}
			}
		}

		public IEnumerable<MigrationOperation> RewriteOperations(IEnumerable<MigrationOperation> operations)
		{
			// The flag is read here once, at call time; with it off the input sequence itself is
			// returned, so no operation is copied, altered or dropped, foreign key operations
			// included.
			if (DbConfiguration2.Workarounds.IgnoreDboSchemaName)
				return RewriteOperationSequence(operations);

			return operations;
		}

		// Removes Schema name from Table names.
		private IEnumerable<MigrationOperation> RewriteOperationSequence(IEnumerable<MigrationOperation> operations)
		{
			// Runs as an iterator, so nothing is rewritten until the result is enumerated.
			// Enumerating it twice rewrites twice: new copies are built again, and the in-place
			// edits are simply repeated.
			foreach (var item in operations)
				{
					var migrationOperation = RewriteOperation(item);
					// A null result removes the operation from the output, which happens only for
					// foreign key operations when foreign key scripting is disabled.
					if (migrationOperation == null)
						continue;
					yield return migrationOperation;
				}
		}

		// Removes Schema name from Table names.
		private MigrationOperation RewriteOperation(MigrationOperation operation)
		{
			// Kinds without a rewrite of their own, such as update, move, SQL and history
			// operations, come back as the same object.
			switch (operation.GetOperationKind())
			{
				case OperationKind.UpdateDatabaseOperation:
					return Rewrite((UpdateDatabaseOperation) operation);
				case OperationKind.CreateTableOperation:
					return Rewrite((CreateTableOperation) operation);
				case OperationKind.DropTableOperation:
					return Rewrite((DropTableOperation) operation);
				case OperationKind.RenameTableOperation:
					return Rewrite((RenameTableOperation) operation);
				case OperationKind.MoveTableOperation:
					return RewriteMoveTable((MoveTableOperation) operation);
				case OperationKind.AlterTableOperation:
					return Rewrite((AlterTableOperation) operation);
				case OperationKind.AddColumnOperation:
					return Rewrite((AddColumnOperation) operation);
				case OperationKind.AlterColumnOperation:
					return Rewrite((AlterColumnOperation) operation);
				case OperationKind.RenameColumnOperation:
					return Rewrite((RenameColumnOperation) operation);
				case OperationKind.DropColumnOperation:
					return Rewrite((DropColumnOperation) operation);
				case OperationKind.CreateIndexOperation:
					return Rewrite((CreateIndexOperation) operation);
				case OperationKind.DropIndexOperation:
					return Rewrite((DropIndexOperation) operation);
				case OperationKind.RenameIndexOperation:
					return Rewrite((RenameIndexOperation) operation);
				case OperationKind.AddPrimaryKeyOperation:
					return Rewrite((AddPrimaryKeyOperation) operation);
				case OperationKind.DropPrimaryKeyOperation:
					return Rewrite((DropPrimaryKeyOperation) operation);
				case OperationKind.AddForeignKeyOperation:
					// Foreign key operations are filtered here rather than in their Rewrite
					// overloads, so add and drop are both removed by the same setting.
					if (!DbConfiguration2.DatabaseScript.ForeignKey.Enabled)
						return null;
					return Rewrite((AddForeignKeyOperation) operation);
				case OperationKind.DropForeignKeyOperation:
					if (!DbConfiguration2.DatabaseScript.ForeignKey.Enabled)
						return null;
					return Rewrite((DropForeignKeyOperation) operation);
				case OperationKind.SqlOperation:
					return Rewrite((SqlOperation) operation);
				case OperationKind.HistoryOperation:
					return operation;
				default:
					return operation;
			}
		}

		private MigrationOperation Rewrite(UpdateDatabaseOperation operation)
		{
			return operation;
		}

		private MigrationOperation Rewrite(CreateTableOperation operation)
		{
			if (!HasDboSchema(operation.Name))
				return operation;
			// A new operation is built instead of renaming the original: the stripped name goes to
			// the constructor with null anonymous arguments, and CopyArguments then moves the
			// original's arguments over. For example, "dbo.Orders" becomes "Orders" with the same
			// annotations.
			var createTableOperation = CopyArguments(new CreateTableOperation(RemoveDboSchema(operation.Name), operation.Annotations, null), operation);
			// The column and primary key objects are shared with the original, not copied.
			foreach (var addColumnOperation in operation.Columns)
				createTableOperation.Columns.Add(addColumnOperation);
			if (operation.PrimaryKey != null)
				createTableOperation.PrimaryKey = operation.PrimaryKey;
			return createTableOperation;
		}

		private MigrationOperation Rewrite(DropTableOperation operation)
		{
			if (!HasDboSchema(operation.Name))
				return operation;
			// The inverse CreateTableOperation is carried over as it is; its own name is not
			// rewritten.
			return CopyArguments(new DropTableOperation(RemoveDboSchema(operation.Name), operation.RemovedAnnotations, operation.RemovedColumnAnnotations,
				(CreateTableOperation) operation.Inverse, null), operation);
		}

		protected MigrationOperation RewriteMoveTable(MoveTableOperation operation)
		{
			return operation;
		}

		private MigrationOperation Rewrite(RenameTableOperation operation)
		{
			// Either name having the prefix triggers a copy, and RemoveDboSchema leaves the other
			// name as it was, so renaming "dbo.A" to "B" becomes renaming "A" to "B".
			if (!HasDboSchema(operation.Name) && !HasDboSchema(operation.NewName))
				return operation;
			return CopyArguments(new RenameTableOperation(RemoveDboSchema(operation.Name), RemoveDboSchema(operation.NewName), null), operation);
		}

		private MigrationOperation Rewrite(AlterTableOperation operation)
		{
			if (!HasDboSchema(operation.Name))
				return operation;
			var alterTableOperation = CopyArguments(new AlterTableOperation(RemoveDboSchema(operation.Name), operation.Annotations, null), operation);
			foreach (var alterColumnOperation in operation.Columns)
				alterTableOperation.Columns.Add(alterColumnOperation);
			return alterTableOperation;
		}

		private MigrationOperation Rewrite(AddColumnOperation operation)
		{
			if (!HasDboSchema(operation.Table))
				return operation;
			return CopyArguments(new AddColumnOperation(RemoveDboSchema(operation.Table), operation.Column, null), operation);
		}

		private MigrationOperation Rewrite(AlterColumnOperation operation)
		{
			if (!HasDboSchema(operation.Table))
				return operation;
			return CopyArguments(new AlterColumnOperation(RemoveDboSchema(operation.Table), operation.Column, operation.IsDestructiveChange, null), operation);
		}

		private MigrationOperation Rewrite(DropColumnOperation operation)
		{
			if (!HasDboSchema(operation.Table))
				return operation;
			return CopyArguments(new DropColumnOperation(RemoveDboSchema(operation.Table), operation.Name, operation.RemovedAnnotations, (AddColumnOperation) operation.Inverse, null), operation);
		}

		private MigrationOperation Rewrite(RenameColumnOperation operation)
		{
			if (!HasDboSchema(operation.Table))
				return operation;
			return CopyArguments(new RenameColumnOperation(RemoveDboSchema(operation.Table), operation.Name, operation.NewName, null), operation);
		}

		private MigrationOperation Rewrite(CreateIndexOperation operation)
		{
			// Index, primary key and foreign key operations are changed in place by setting Table,
			// so the caller's original object is modified and then returned.
			if (HasDboSchema(operation.Table))
				operation.Table = RemoveDboSchema(operation.Table);
			return operation;
		}

		private MigrationOperation Rewrite(DropIndexOperation operation)
		{
			if (HasDboSchema(operation.Table))
				operation.Table = RemoveDboSchema(operation.Table);
			return operation;
		}

		private MigrationOperation Rewrite(RenameIndexOperation operation)
		{
			if (!HasDboSchema(operation.Table))
				return operation;
			return CopyArguments(new RenameIndexOperation(RemoveDboSchema(operation.Table), operation.Name, operation.NewName, null), operation);
		}

		private MigrationOperation Rewrite(AddPrimaryKeyOperation operation)
		{
			if (HasDboSchema(operation.Table))
				operation.Table = RemoveDboSchema(operation.Table);
			return operation;
		}

		private MigrationOperation Rewrite(DropPrimaryKeyOperation operation)
		{
			if (HasDboSchema(operation.Table))
				operation.Table = RemoveDboSchema(operation.Table);
			return operation;
		}

		private MigrationOperation Rewrite(AddForeignKeyOperation operation)
		{
			// Principal and dependent tables are checked separately: a key whose dependent is
			// "dbo.Orders" and whose principal is "sales.Customers" gets only the dependent
			// renamed.
			if (HasDboSchema(operation.PrincipalTable))
				operation.PrincipalTable = RemoveDboSchema(operation.PrincipalTable);
			if (HasDboSchema(operation.DependentTable))
				operation.DependentTable = RemoveDboSchema(operation.DependentTable);
			return operation;
		}

		private MigrationOperation Rewrite(DropForeignKeyOperation operation)
		{
			if (HasDboSchema(operation.PrincipalTable))
				operation.PrincipalTable = RemoveDboSchema(operation.PrincipalTable);
			if (HasDboSchema(operation.DependentTable))
				operation.DependentTable = RemoveDboSchema(operation.DependentTable);
			return operation;
		}

		private MigrationOperation Rewrite(SqlOperation operation)
		{
			return operation;
		}

		/// <summary>
		/// Copies the anonymous arguments of an operation to its rewritten copy. They are given as
		/// entries, since an argument object would be read by its properties.
		/// </summary>
		private static T CopyArguments<T>(T target, MigrationOperation source) where T : MigrationOperation
		{
			// Indexer assignment rather than Add, so a key already present in the target is
			// overwritten instead of throwing.
			foreach (KeyValuePair<string, object> argument in source.AnonymousArguments)
				target.AnonymousArguments[argument.Key] = argument.Value;
			return target;
		}

		private static bool HasDboSchema(string name)
		{
			// The match is case-sensitive and includes the dot, so "DBO.Orders", "dbo" and
			// "dboOrders" do not match; a null name counts as having no schema.
			return DbConfiguration2.Workarounds.IgnoreDboSchemaName && name != null && name.StartsWith("dbo.");
		}

		private static string RemoveDboSchema(string name)
		{
			// Repeats the checks of HasDboSchema, so the method is harmless on any name:
			// "dbo.Orders" gives "Orders", while "sales.Orders" or null come back as given. Only
			// one prefix is removed, so "dbo.dbo.X" gives "dbo.X".
			if (DbConfiguration2.Workarounds.IgnoreDboSchemaName && name != null && name.StartsWith("dbo."))
				return name.Substring("dbo.".Length);
			return name;
		}
	}
}
