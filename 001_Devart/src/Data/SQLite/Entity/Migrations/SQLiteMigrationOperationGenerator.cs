/*
 * Turns Entity Framework migration operations into SQLite table and column actions by overriding
 * steps of the shared MigrationOperationGenerator. Table creation clears a single integer identity
 * primary key, and for non-ordinary table types it drops rowid-like columns. New columns take
 * collation and annotation settings, and DateTime defaults get a fixed literal. Once generation
 * ends, OnGenerationCompleted rewrites the shared Statements list: it folds foreign keys into
 * created tables or added columns and drops column removals for tables being dropped. The
 * remaining overrides hand the base class SQLite factories, quoting and formatters, several built
 * from VersionInfo.
 */
using System.Collections.Generic;
using System.Data.Common.CommandTrees;
using System.Data.Entity.Migrations.Model;
using System.Linq;
using System.Text;
using Devart.Common.Entity;
using Devart.Common.Entity.Migrations;
using Devart.Data.SQLite.Entity.Configuration;
using PrimitiveTypeKind = System.Data.Entity.Core.Metadata.Edm.PrimitiveTypeKind;

namespace Devart.Data.SQLite.Entity.Migrations
{
  internal partial class SQLiteMigrationOperationGenerator : MigrationOperationGenerator
  {
    /// <summary>
    /// All arguments pass unchanged to the base generator, which holds the manifest that
    /// VersionInfo later reads.
    /// </summary>
    internal SQLiteMigrationOperationGenerator(ProviderVersionInfo versionInfo, object includeHistory, object historyKey, object providerManifestToken, System.DateTime createdOn)
      : base(versionInfo, includeHistory, historyKey, providerManifestToken, createdOn)
    { }

    protected override DbActionBase GenerateCreateTable(CreateTableOperation operation)
    {
      // The flag is set only for exactly one key column that is an identity of Int32 or Int64; for
      // example, a key on identity Int64 "Id" sets it, while a composite key or an identity Int16
      // leaves it false.
      bool isIntegerRowId = false;
      if (operation.PrimaryKey != null && operation.PrimaryKey.Columns.Count() == 1)
      {
        string primaryKeyColumnName = operation.PrimaryKey.Columns.First();
        // First throws if no column carries the key's name, so the key is expected to name one of
        // the operation's columns.
        var primaryKey = operation.Columns.First(col => col.Name == primaryKeyColumnName);
        // The column is reassigned through GetColumnModel before its identity flag and type are
        // tested.
        primaryKey = GetColumnModel(primaryKey);
        if (primaryKey.IsIdentity && (primaryKey.Type == PrimitiveTypeKind.Int32 || primaryKey.Type == PrimitiveTypeKind.Int64))
          isIntegerRowId = true;
      }
      // Records whether the key is a single Int32 or Int64 identity column before the base call
      // builds the table. Only then is the primary key cleared on the built table.
      TableAction2 createTableAction = (TableAction2)base.GenerateCreateTable(operation);
      SQLiteTableInfo table = (SQLiteTableInfo)createTableAction.Table;
      if (isIntegerRowId)
        table.PrimaryKey = null;
			// Table type and FTS tokenizer come from the operation's configuration and are set
			// before the table type is tested.
			SQLiteCreateTableConfiguration sqliteCreateTableConfiguration = SQLiteCreateTableConfigurationBuilder.BuildConfiguration(operation);
      table.TableType = sqliteCreateTableConfiguration.TableType;
      table.FtsTokenizer = sqliteCreateTableConfiguration.FtsTokenizer;

      // Iterates backwards so removing a column does not shift the indexes still to be visited.
      // Columns named "rowid", or named like the table's UnquotedObjectName, are dropped without regard
      // to case.
      if (table.TableType != SQLiteTableType.Ordinary)
      {
        for (int i = table.Columns.Count - 1; i >= 0; i--)
        {
          DbColumn column = table.Columns[i];
					// QuoteIdentifierPart strips quotes here, so a column written as "[RowId]"
					// compares as "rowid".
					string columnNameLower = QuoteIdentifierPart(column.Name).ToLowerInvariant();
          if (columnNameLower == "rowid" || columnNameLower == table.UnquotedObjectName.ToLowerInvariant())
            table.Columns.Remove(column);
        }
      }
      return createTableAction;
    }

    protected override DbActionBase GenerateAddColumn(AddColumnOperation operation)
    {
			CreateIndexAction addColumnAction = (CreateIndexAction)base.GenerateAddColumn(operation);
      // Collation from the add-column configuration is set first, so annotations applied on the
      // next line can replace it.
      AddSQLiteAnnotationsToColumn((SQLiteColumn)addColumnAction.Column, operation);
      // The column's annotations win over the operation's arguments, as they do in CREATE TABLE.
      SQLiteColumnAnnotations.ApplyAnnotations((SQLiteColumn)addColumnAction.Column, operation.Column);
      return addColumnAction;
    }

    private void AddSQLiteAnnotationsToColumn(SQLiteColumn column, AddColumnOperation operation)
    {
      SQLiteAddColumnConfiguration sqliteConfiguration = SQLiteAddColumnConfigurationBuilder.BuildAddColumnConfiguration(operation);
      column.StringCollation = sqliteConfiguration.Collation;
      column.CustomCollationName = sqliteConfiguration.CustomCollationName;
    }

    protected override DbColumn BuildColumnDefinition(ColumnModel column, bool withType, bool withNullable,
      bool overrideConcurrencyMode, bool withDefaultValue)
    {
			SQLiteColumn columnModel = (SQLiteColumn)base.BuildColumnDefinition(column, withType, withNullable, overrideConcurrencyMode, withDefaultValue);
      // Collation and annotations are applied only when neither overrideConcurrencyMode nor
      // withDefaultValue is set. For a string column, the provider-wide collation from
      // SQLiteEntityProviderConfig is the starting value, and the column's own annotations may
      // then replace it.
      if (!overrideConcurrencyMode && !withDefaultValue)
      {
        if (column.ClrType == typeof(string))
        {
          columnModel.StringCollation = SQLiteEntityProviderConfig.Instance.DatabaseScript.Column.StringColumnCollation;
          columnModel.CustomCollationName = SQLiteEntityProviderConfig.Instance.DatabaseScript.Column.StringColumnCustomCollationName;
        }
        SQLiteColumnAnnotations.ApplyAnnotations(columnModel, column);
      }
      return columnModel;
    }

    protected override string GetDefaultLiteral(DbColumn column, Devart.Common.Entity.PrimitiveTypeKind primitiveType, int scale)
    {
      // DateTime defaults are always this fixed text, the form of DateTime.MinValue to the second;
      // every other kind is formatted by the base class.
      if (primitiveType == Devart.Common.Entity.PrimitiveTypeKind.DateTime)
        return "'0001-01-01 00:00:00'";
      return base.GetDefaultLiteral(column, primitiveType, scale);
    }

    protected override void OnGenerationCompleted()
    {
      // SQLite cannot add a constraint to an existing table, so merging always runs, and the order
      // matters. Foreign keys folded into new tables are removed from Statements first, so
      // RecreateAlteredForeignKeys only sees keys that target existing tables.
      CreateMigrationAssociations();
      RecreateAlteredForeignKeys();
      RemoveDropColumnsOfDroppedTables();

      RemoveRenameColumnStatement();
    }

    private void CreateMigrationAssociations()
    {
      // The list is a copy because Statements is changed inside the loop.
      var createTableActions = Statements.OfType<TableAction2>().ToList();
      foreach (TableAction2 createTableAction in createTableActions)
      {
        string tableName = createTableAction.Table.Name;
        // Foreign keys are matched to the created table by exact name equality. For example, a
        // CREATE of "Orders" plus two AddForeignKey actions on "Orders" moves both keys into the
        // table and removes both actions.
        var addedForeignKeys = Statements.OfType<AddForeignKeyAction2>().Where(o => o.ForeignKey.TableName == tableName).ToList();
        if (addedForeignKeys.Count > 0)
        {
          // ForeignKeys may be null on a fresh table, so the list is created with room for the
          // keys being added.
          if (createTableAction.Table.ForeignKeys == null)
            createTableAction.Table.ForeignKeys = new List<ForeignKey2>(addedForeignKeys.Count);
          createTableAction.Table.ForeignKeys.AddRange(addedForeignKeys.Select(f => f.ForeignKey));
          Statements.RemoveAll(o => addedForeignKeys.Contains<DbActionBase>(o));
        }
      }
    }

    private void RecreateAlteredForeignKeys()
    {
      // Only single-column keys are considered, since one added column can carry only one inline
      // key.
      var addedForeignKeys = Statements.OfType<AddForeignKeyAction2>().Where(
        o => o.ForeignKey.Columns.Count == 1).ToList();
      if (addedForeignKeys.Count == 0)
        return;
      // Without any add-column action there is nothing to attach keys to, so the method returns
      // early.
      var addColumnActions = Statements.OfType<CreateIndexAction>().ToList();
      if (addColumnActions.Count == 0)
        return;
      foreach (var addedForeignKey in addedForeignKeys)
      {
        ForeignKey2 foreignKey = addedForeignKey.ForeignKey;
        string columnName = foreignKey.Columns[0];
        // The key's table and its only column must match an add-column action; otherwise the
        // AddForeignKey action stays in Statements unchanged.
        CreateIndexAction addColumnAction = addColumnActions.FirstOrDefault(o => o.TableName == foreignKey.TableName &&
          o.Column.Name == columnName);
        if (addColumnAction != null)
        {
          SQLiteColumn column = (SQLiteColumn)addColumnAction.Column;
          // A column that already has a foreign key keeps it, and the separate action is left in
          // place.
          if (column.ForeignKey == null)
          {
            column.ForeignKey = foreignKey;
            // Removing from Statements is safe here because the loop walks the separate
            // addedForeignKeys list.
            Statements.Remove(addedForeignKey);
          }
        }
      }
    }

    private void RemoveDropColumnsOfDroppedTables()
    {
      // The ActionName of each drop action serves as the table name. Every DropColumn action on
      // that table is removed, since the whole table goes anyway.
      var dropTableActions = Statements.OfType<DropTableAction>().ToList();
      foreach (DropTableAction dropTableAction in dropTableActions)
      {
        string tableName = dropTableAction.ActionName;
        var dropColumnActions = Statements.OfType<DropColumnAction>().Where(o => o.TableName == tableName).ToList();
        if (dropColumnActions.Count > 0)
          Statements.RemoveAll(o => dropColumnActions.Contains<DbActionBase>(o));
      }
    }

    /// <summary>
    /// This locates the history table's AlterColumn on the CreatedOn column, whose expected name
    /// depends on DisableQuoting. It records that action's position and table through the ref
    /// parameters, then removes it. It returns false and leaves both ref values untouched when no
    /// match exists.
    /// </summary>
    private bool PostprocessDropColumn(ref int index, ref string tableName)
    {
      // SingleOrDefault throws if more than one action matches.
      var alterColumn = Statements.OfType<AlterColumnAction>().Where(o =>
        (DbConfiguration2.Workarounds.DisableQuoting && o.TableName == MigrationHistoryConfig.HistoryTablePrefix || !DbConfiguration2.Workarounds.DisableQuoting && o.TableName == MigrationHistoryConfig.HistoryTableName) && o.ActionName == MigrationHistoryConfig.CreatedOnColumn
        ).SingleOrDefault();
      if (alterColumn == null)
        return false;

      tableName = alterColumn.TableName;
      // The index is read before removal, so afterwards it points at the statement that followed
      // the removed one.
      index = Statements.IndexOf(alterColumn);
      Statements.Remove(alterColumn);
      return true;
    }

    /// <summary>
    /// This finds the rename of the migration-id column on a table whose name contains the history
    /// name, then removes that table's DropIndex and AddPrimaryKey. The index reported through the
    /// ref parameter is the DropIndex's position, and the rename action itself stays in Statements.
    /// </summary>
    private bool PostprocessRenameColumnInsert(ref int index, ref string tableName)
    {
      var renameColumn = Statements.OfType<RenameColumnAction>().Where(o =>
        o.Column.Name == MigrationHistoryConfig.MigrationIdColumn && (DbConfiguration2.Workarounds.DisableQuoting && o.TableName.Contains(MigrationHistoryConfig.HistoryTablePrefix) || !DbConfiguration2.Workarounds.DisableQuoting && o.TableName.Contains(MigrationHistoryConfig.HistoryTableName))
        ).SingleOrDefault();
      if (renameColumn == null)
        return false;

      tableName = renameColumn.TableName;
      var dropIndex = Statements.OfType<DropIndexAction2>().Where(
        o => o.TableName == renameColumn.TableName
        ).SingleOrDefault();
      var addPrimaryKey = Statements.OfType<AddPrimaryKeyAction>().Where(
        o => o.PrimaryKey.TableName == renameColumn.TableName
        ).SingleOrDefault();
      // A history rename without both companion actions throws, rather than returning false.
      if (dropIndex == null || addPrimaryKey == null)
        throw new System.InvalidOperationException("Unexpected actions in migration.");

      index = Statements.IndexOf(dropIndex);

      Statements.Remove(dropIndex);
      Statements.Remove(addPrimaryKey);

      return true;
    }

    /// <summary>
    /// Unlike the insert variant, this requires an exact table-name match and removes the rename
    /// action itself, reporting its former position.
    /// </summary>
    private bool PostprocessRenameColumnCondition(ref int index, ref string tableName)
    {
      var renameColumnCondition = Statements.OfType<RenameColumnAction>().Where(o =>
        (DbConfiguration2.Workarounds.DisableQuoting && o.TableName == MigrationHistoryConfig.HistoryTablePrefix || !DbConfiguration2.Workarounds.DisableQuoting && o.TableName == MigrationHistoryConfig.HistoryTableName) && o.Column.Name == MigrationHistoryConfig.MigrationIdColumn
        ).SingleOrDefault();
      if (renameColumnCondition == null)
        return false;

      tableName = renameColumnCondition.TableName;
      index = Statements.IndexOf(renameColumnCondition);

      Statements.Remove(renameColumnCondition);
      return true;
    }

    /// <summary>
    /// Quoting is delegated to SQLiteNames; the Part override below returns the unquoted name
    /// instead.
    /// </summary>
    protected override string QuoteIdentifier(string name)
    {
      return SQLiteNames.QuoteName(name);
    }
    
    protected override string QuoteIdentifierPart(string name)
    {
      return SQLiteNames.UnquoteName(name);
    }

    /// <summary>
    /// Each factory override supplies a SQLite-specific component to the base generator, several of
    /// them built from VersionInfo.
    /// </summary>
    protected override DbProviderManifestAdapter CreateProviderTypes()
    {
      return new SQLiteEntityProviderManifest(VersionInfo);
    }

    protected override LiteralFormatter CreateTypeMapper()
    {
      return new SQLiteLiteralFormatter(VersionInfo);
    }

    protected override ProviderOptionsBase CreateOptions()
    {
      return SqliteOptions.Instance;
    }

    protected override EntityFactoryBase CreateStatementFactory()
    {
      return SQLiteEntityFactory.Instance;
    }

    protected override DbActionFactoryBase CreateOperationFactory()
    {
      return SQLiteActionFactory.Instance;
    }

    protected override ActionVisitor CreateFragmentCollector()
    {
      return null;
    }

    protected override CommandTreeTranslatorBase CreateCommandTreeFactory()
    {
      return new CommandTreeConverter(ProviderTypes);
    }

    protected override ExpressionTranslator CreateExpressionTranslator()
    {
      return new SQLiteDbExpressionBuilder(VersionInfo);
    }

		/// <summary>
		/// The bulk default generator receives the caller's StringBuilder, the DML prototype, the
		/// forceDefaultParam flag and the SQLite version info.
		/// </summary>
		protected override CommandBuilderResult BuildModificationCommand(StringBuilder oLocalBuilder, DmlCommandBase bulkProto, bool forceDefaultParam)
		{
			return new SQLiteInsertBulkDefaultGenerator(oLocalBuilder, bulkProto, forceDefaultParam, VersionInfo);
		}

    /// <summary>
    /// Manifest is cast on every read, so a manifest of another type throws InvalidCastException at
    /// the first use.
    /// </summary>
    private SQLiteVersionInfo VersionInfo
    {
      get { return (SQLiteVersionInfo)Manifest; }
    }
  }
}
