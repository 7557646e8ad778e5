/*
 * Walks schema-change actions as an ActionVisitor and rejects any identifier longer than the limit
 * configured for its kind of object. Each Visit overload pulls the relevant names from its action
 * and gives each a label such as table, column, key, index, sequence, trigger or schema. It also
 * picks the maximum length from a property of Limits. All paths end in the four-argument
 * CheckSchemaObjectName, which throws InvalidOperationException on the first name that is too
 * long. Names of objects inside a table carry a suffix naming that table, and subclasses supply
 * UnquoteName for the final comparison.
 */
using System;
using System.Data.Common;

namespace Devart.Common.Entity
{
  internal abstract class IdentifierLengthValidator : ActionVisitor
  {
    /// <summary>
    /// Set once by the constructor; the private setter on Limits keeps it fixed afterwards.
    /// </summary>
    private ProviderOptionsBase _limits;

    /// <summary>
    /// Applied only to a name that already exceeds its limit, so the final comparison is made
    /// against the unquoted form.
    /// </summary>
    protected abstract string UnquoteName(string name);

    protected IdentifierLengthValidator(ProviderOptionsBase limits)
    {
      this.Limits = limits;
    }

    public override void VisitCreateSchema(UserAction action)
    {
      CheckSchemaName(action.SchemaName);
    }

    public override void Visit(CreateColumnAction action)
    {
      CheckSchemaName(action.ActionName);
    }

    public override void Visit(TableAction2 action)
    {
      ValidateTableDefinition(action.Table);
    }

    public override void VisitDropTable(DropTableAction action)
    {
      CheckSchemaObjectName(action.ActionName);
    }

    public override void Visit(DropTableAction2 action)
    {
      CheckSchemaObjectName(action.TableName);
      CheckSchemaObjectName(action.RelatedTableName);
    }

    public override void Visit(RenameTableAction action)
    {
      CheckSchemaName(action.SchemaName);
      CheckSchemaName(action.NewSchemaName);
      CheckSchemaObjectName(action.NewName);
    }

    public override void Visit(CreateIndexAction action)
    {
      CheckSchemaObjectName(action.TableName);
      // The column name is checked with a suffix such as ' in table Orders', which appears in any
      // error message.
      CheckSchemaObjectName(action.Column.Name, GetTableNameSuffix(action.TableName));
    }

    public override void Visit(RenameColumnAction action)
    {
      CheckSchemaObjectName(action.TableName);
      CheckSchemaObjectName(action.Column.Name, GetTableNameSuffix(action.TableName));
    }

    public override void Visit(AlterColumnAction action)
    {
      CheckSchemaObjectName(action.TableName);
      CheckSchemaObjectName(action.ActionName, GetTableNameSuffix(action.TableName));
    }

    public override void Visit(SetSchemaAction action)
    {
      CheckSchemaObjectName(action.TableName);

      // Computed once and shared by the old and new column name checks.
      string tableNameSuffix = GetTableNameSuffix(action.TableName);

      CheckSchemaObjectName(action.ColumnName, tableNameSuffix);
      CheckSchemaObjectName(action.NewColumnName, tableNameSuffix);
    }

    public override void Visit(AddPrimaryKeyAction action)
    {
      CheckSchemaObjectName(action.PrimaryKey.TableName);
      CheckPrimaryKeyName(action.PrimaryKey.Name, GetTableNameSuffix(action.PrimaryKey.TableName));
    }

    public override void VisitDropPrimaryKey(DropIndexAction2 action)
    {
      CheckSchemaObjectName(action.TableName);
      CheckPrimaryKeyName(action.ActionName, GetTableNameSuffix(action.TableName));
    }

    public override void Visit(AddForeignKeyAction2 action)
    {
      CheckSchemaObjectName(action.ForeignKey.TableName);
      // The foreign key's own table name supplies the suffix used when checking the key's name.
      CheckForeignKey(action.ForeignKey, GetTableNameSuffix(action.ForeignKey.TableName));
    }

    public override void Visit(DropColumnAction action)
    {
      CheckSchemaObjectName(action.TableName);
      CheckForeignKeyName(action.ActionName, GetTableNameSuffix(action.TableName));
    }

    public override void Visit(TableAction action)
    {
      CheckSchemaObjectName(action.Table.TableName);
      CheckIndexName(action.Table.Name, GetTableNameSuffix(action.Table.TableName));
    }

    public override void Visit(AddCheckAction action)
    {
      CheckSchemaObjectName(action.TableName);
      CheckIndexName(action.ActionName, GetTableNameSuffix(action.TableName));
    }

    public override void Visit(RenameIndexAction action)
    {
      CheckSchemaObjectName(action.NewName);

      // The suffix is built from NewName, so both index names are reported as belonging to that
      // table.
      string tableNameSuffix = GetTableNameSuffix(action.NewName);

      CheckIndexName(action.IndexName, tableNameSuffix);
      CheckIndexName(action.NewIndexName, tableNameSuffix);
    }

    public override void Visit(AddForeignKeyAction action)
    {
      CheckSchemaName(action.SchemaName);
    }

    public override void Visit(AddUniqueAction action)
    {
      CheckSchemaName(action.SchemaName);
    }

    public override void Visit(DropForeignKeyAction action)
    {
      CheckSchemaName(action.SchemaName);
    }

    public override void Visit(AlterNullableAction action)
    {
      CheckSequenceName(action.ActionName);
    }

    public override void Visit(SequenceAction action)
    {
      CheckSchemaObjectName(action.Sequence.TableName);
      ValidateTrigger(action.Sequence);
    }

    public override void Visit(DropIndexAction action)
    {
      CheckTriggerName(action.ActionName);
    }

    /// <summary>
    /// Commit and raw SQL actions carry no identifiers to check, so these visits do nothing.
    /// </summary>
    public override void VisitCommitAction(ParameterAction action)
    {
    }

    public override void Visit(RawSqlAction action)
    {
    }

    public override void VisitCreateProcedure(SynonymAction action)
    {
      CheckSchemaObjectName(action.ObjectName);
    }

    public override void VisitDropProcedure(AliasAction action)
    {
      CheckSchemaObjectName(action.ObjectName);
    }

    public override void VisitGrantAction(FunctionAction action)
    {
      CheckSchemaObjectName(action.ObjectName);
    }

    /// <summary>
    /// Checks the table name, then each column, then the primary key and foreign keys only when
    /// they are present; Columns is iterated without a null check. Virtual so a provider can add
    /// its own checks.
    /// </summary>
    protected virtual void ValidateTableDefinition(DbObject table)
    {
      CheckSchemaObjectName(table.Name);
      string tableNameSuffix = GetTableNameSuffix(table.Name);

      foreach (DbColumn column in table.Columns)
        CheckSchemaObjectName(column.Name, tableNameSuffix);

      if (table.PrimaryKey != null)
        CheckPrimaryKeyName(table.PrimaryKey.Name, tableNameSuffix);

      if (table.ForeignKeys != null)
      {
        foreach (ForeignKey2 foreignKey in table.ForeignKeys)
          CheckForeignKey(foreignKey, tableNameSuffix);
      }
    }

    /// <summary>
    /// Checks the key's own name against Limits.MinPoolSize. It then checks the referenced table,
    /// the referenced columns and the local columns, each reported with ' in foreign key
    /// &lt;name&gt;' instead of the table suffix.
    /// </summary>
    private void CheckForeignKey(ForeignKey2 foreignKey, string tableNameSuffix)
    {
      CheckForeignKeyName(foreignKey.Name, tableNameSuffix);

      string foreignKeyNameSuffix = " in foreign key " + foreignKey.Name;

      CheckSchemaObjectName(foreignKey.ReferencedTableName,
        "Referenced table", foreignKeyNameSuffix, Limits.ConnectTimeout);

      foreach (string name in foreignKey.ReferencedColumns)
        CheckSchemaObjectName(name,
          "Referenced column", foreignKeyNameSuffix, Limits.PoolSize);

      foreach (string name in foreignKey.Columns)
        CheckSchemaObjectName(name,
          "Column", foreignKeyNameSuffix, Limits.PoolSize);
    }

    protected void ValidateSequence(ColumnSpecification sequence)
    {
      CheckSequenceName(sequence.Name);
    }

    protected void ValidateTrigger(SequenceDefinition trigger)
    {
      CheckTriggerName(trigger.Name);
    }

    private string GetTableNameSuffix(string tableName)
    {
      return " in table " + tableName;
    }

    /// <summary>
    /// This form labels the name as a table and uses Limits.ConnectTimeout. The two-argument form
    /// below labels it as a column and uses Limits.PoolSize.
    /// </summary>
    private void CheckSchemaObjectName(string name)
    {
      CheckSchemaObjectName(name, "Table", Limits.ConnectTimeout);
    }

    private void CheckSchemaObjectName(string name, string objectNameSuffix)
    {
      CheckSchemaObjectName(name, "Column", objectNameSuffix, Limits.PoolSize);
    }

    private void CheckPrimaryKeyName(string name, string objectNameSuffix)
    {
      CheckSchemaObjectName(name, "Primary key", objectNameSuffix, Limits.MinPoolSize);
    }

    private void CheckForeignKeyName(string name, string objectNameSuffix)
    {
      CheckSchemaObjectName(name, "Foreign key", objectNameSuffix, Limits.MinPoolSize);
    }

    private void CheckIndexName(string name, string objectNameSuffix)
    {
      CheckSchemaObjectName(name, "Index", objectNameSuffix, Limits.MaxPoolSize);
    }

    private void CheckSequenceName(string name)
    {
      CheckSchemaObjectName(name, "Sequence", Limits.BatchSize);
    }

    private void CheckTriggerName(string name)
    {
      CheckSchemaObjectName(name, "Trigger", Limits.FetchSize);
    }

    private void CheckSchemaName(string name)
    {
      CheckSchemaObjectName(name, "Schema", Limits.CommandTimeout);
    }

    /// <summary>
    /// Passes an empty suffix, for names not scoped to a table.
    /// </summary>
    private void CheckSchemaObjectName(string name, string type, int maxLength)
    {
      CheckSchemaObjectName(name, type, string.Empty, maxLength);
    }

    /// <summary>
    /// Null or empty names pass, so an absent optional name such as a missing schema is skipped.
    /// </summary>
    private void CheckSchemaObjectName(string name, string type, string objectNameSuffix, int maxLength)
    {
      if (string.IsNullOrEmpty(name)) return;

      // remove catalog and schema names
      if (name.Length <= maxLength) return;

      // Only names over the limit are stripped. With maxLength 10, 'dbo.Customers' (13 characters)
      // has its last dot at 3, so the substring from 4 with length 13-3-1=9 gives 'Customers',
      // which passes. A dot at index 0 is not stripped.
      int lastIndexOfDot = name.LastIndexOf('.');
      if (lastIndexOfDot > 0)
        name = name.Substring(lastIndexOfDot + 1, name.Length - lastIndexOfDot - 1);

      // Unquoting comes after stripping, so the message reports the unquoted, unqualified name and
      // its length.
      string decName = UnquoteName(name);

      if (decName.Length <= maxLength) return;

      // For example, type Index, suffix ' in table T', a 40-character name and limit 30 give:
      // Index name '...' in table T is too long (40 characters). An identifier with more than 30
      // characters was specified.
      throw new InvalidOperationException(
        string.Format("{0} name '{1}'{2} is too long ({3} characters). An identifier with more than {4} characters was specified.",
          type, decName, objectNameSuffix, decName.Length, maxLength));
    }

    protected ProviderOptionsBase Limits
    {
      get
      {
        return _limits;
      }
      private set
      {
        _limits = value;
      }
    }
  }
}
