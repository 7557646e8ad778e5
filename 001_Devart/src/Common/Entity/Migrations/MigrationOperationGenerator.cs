/*
 * Converts Entity Framework migration operations into a list of provider action objects that carry
 * DDL definitions or raw SQL text. Generate rebuilds the provider services from the abstract
 * factory methods and empties the shared Statements list, then passes each operation to
 * GenerateOperation. GenerateOperation dispatches on the operation kind and appends each returned
 * action to Statements; update-database and history operations instead append their own actions.
 * All table, index and constraint names go through one path: SplitMultiPartName, then
 * SplitSchemaAndName, then QuoteQualifiedName and JoinNameParts, shaped by the DbConfiguration2
 * switches. Services are null until Generate runs, so the protected helpers that read them only
 * work during or after a Generate call.
 */
using System;
using System.Linq;

namespace Devart.Common.Entity.Migrations
{

  /// <summary>
  /// Generates SQL for a DbMigration.
  /// </summary>
  internal abstract class MigrationOperationGenerator
  {
    private object includeHistory;
    private object historyKey;
    private object providerManifestToken;

    protected abstract string QuoteIdentifier(string name);

    protected abstract string QuoteIdentifierPart(string name);

    protected abstract LiteralFormatter CreateTypeMapper();

    protected abstract DbProviderManifestAdapter CreateProviderTypes();

    protected abstract ProviderOptionsBase CreateOptions();

    protected abstract EntityFactoryBase CreateStatementFactory();

    protected abstract DbActionFactoryBase CreateOperationFactory();

    protected abstract ActionVisitor CreateFragmentCollector();

    protected abstract System.Data.Common.CommandTrees.CommandTreeTranslatorBase CreateCommandTreeFactory();

    protected abstract ExpressionTranslator CreateExpressionTranslator();

    protected abstract CommandBuilderResult BuildModificationCommand(System.Text.StringBuilder builder, DmlCommandBase command, bool includeParameters);

    /// <summary>
    /// Stores the constructor inputs, starts with an empty Statements list and reads the Entity
    /// Framework assembly version once. No virtual factory is called here, so derived-class fields
    /// can safely back the abstract Create methods.
    /// </summary>
    internal MigrationOperationGenerator(ProviderVersionInfo versionInfo, object includeHistory, object historyKey, object providerManifestToken, DateTime createdOn)
    {
      this.includeHistory = includeHistory;
      this.historyKey = historyKey;
      this.providerManifestToken = providerManifestToken;
      this.Manifest = versionInfo;
      this.TargetDate = createdOn;
      this.Statements = new System.Collections.Generic.List<DbActionBase>();
      // Both type-support flags are fixed for the object's lifetime and decide which history
      // columns appear in every insert and delete built later.
      this.DetectEntityFrameworkVersion();
    }

    /// <summary>
    /// Passes null for the three history-related values and keeps only the version info and the
    /// creation date.
    /// </summary>
    internal MigrationOperationGenerator(ProviderVersionInfo versionInfo, DateTime createdOn) : this(versionInfo, null, null, null, createdOn)
    { }

    /// <summary>
    /// Runs at the start of every Generate call, so each run gets fresh services from the derived
    /// factories. Until the first Generate call, TypeMapper, Options, StatementFactory,
    /// OperationFactory and FragmentCollector are all null.
    /// </summary>
    private void InitializeServices()
    {
      this.ProviderTypes = this.CreateProviderTypes();
      this.TypeMapper = this.CreateTypeMapper();
      this.Options = this.CreateOptions();
      this.StatementFactory = this.CreateStatementFactory();
      this.OperationFactory = this.CreateOperationFactory();
      this.FragmentCollector = this.CreateFragmentCollector();
    }

    /// <summary>
    /// Services are rebuilt and Statements emptied first, so results from an earlier run never leak
    /// into this one.
    /// </summary>
    internal System.Collections.Generic.List<DbActionBase> Generate(System.Collections.Generic.IEnumerable<System.Data.Entity.Migrations.Model.MigrationOperation> migrationOperations)
    {
      this.InitializeServices();
      this.ClearStatements();

      // Keeps the date from before generation so the code can tell whether any operation handler
      // assigned a new TargetDate.
      DateTime createdOn = this.TargetDate;
      foreach (System.Data.Entity.Migrations.Model.MigrationOperation migrationOperation in migrationOperations)
      {
        this.GenerateOperation(migrationOperation);
      }
      // If no handler changed TargetDate, it is set to the current local time; a value set by a
      // handler during generation is kept.
      if (createdOn == this.TargetDate)
      {
        this.TargetDate = DateTime.Now;
      }
      // The visitor sees the statements only after every operation has been turned into an action.
      // A derived class whose CreateFragmentCollector returns null skips this pass.
      if (this.FragmentCollector != null)
      {
        foreach (DbActionBase command in this.Statements)
        {
          command.Execute(this.FragmentCollector);
        }
      }

      // Derived classes can adjust Statements in this hook before the copy below is taken.
      this.OnGenerationCompleted();

      // Enumerable.ToList makes a new list, so the caller's result is not affected when a later
      // Generate call clears Statements.
      return Enumerable.ToList<DbActionBase>(this.Statements);
    }

    protected virtual void OnGenerationCompleted()
    { }

    private void ClearStatements()
    {
      this.Statements.Clear();
    }

    /// <summary>
    /// Generates SQL for the given migration operation adding it to the destination operations list.
    /// </summary>
    /// <param name="migrationOperation">A migration operation.</param>
    protected virtual void GenerateOperation(System.Data.Entity.Migrations.Model.MigrationOperation migrationOperation)
    {
      // Each case below casts the operation to the type that matches its kind. Cases that end in
      // return have already appended their own actions or chosen to emit nothing. Cases that end
      // in break fall through to the shared Add at the bottom.
      OperationKind operationKind = MigrationOperationExtensions.GetOperationKind(migrationOperation);
      DbActionBase addOperation;
      switch (operationKind)
      {
        
          // Update-database operations hold whole migrations, so their inner operations are fed
          // back through this same method recursively.
          case OperationKind.UpdateDatabaseOperation:
          this.GenerateUpdateDatabase((System.Data.Entity.Migrations.Model.UpdateDatabaseOperation)migrationOperation);
          return;

        case OperationKind.CreateTableOperation:
          addOperation = this.GenerateCreateTable((System.Data.Entity.Migrations.Model.CreateTableOperation)migrationOperation);
          break;
        case OperationKind.DropTableOperation:
          addOperation = this.GenerateDropTable((System.Data.Entity.Migrations.Model.DropTableOperation)migrationOperation);
          break;
        case OperationKind.RenameTableOperation:
          addOperation = this.GenerateRenameTable((System.Data.Entity.Migrations.Model.RenameTableOperation)migrationOperation);
          break;
        case OperationKind.MoveTableOperation:
          addOperation = this.GenerateMoveTable((System.Data.Entity.Migrations.Model.MoveTableOperation)migrationOperation);
          // A null result means the move is being ignored under a schema workaround, so nothing is
          // appended for it.
          if (addOperation == null)
          {
            return;
          }
          break;
        
        case OperationKind.AlterTableOperation:
          // The base AlterTable handler does nothing, so alter-table operations produce no
          // statement unless a derived class overrides it.
          this.ApplyAlterTable(migrationOperation);
          return;

        case OperationKind.AddColumnOperation:
          addOperation = this.GenerateAddColumn((System.Data.Entity.Migrations.Model.AddColumnOperation)migrationOperation);
          break;
        case OperationKind.AlterColumnOperation:
          addOperation = this.GenerateAlterColumn((System.Data.Entity.Migrations.Model.AlterColumnOperation)migrationOperation);
          break;
        case OperationKind.RenameColumnOperation:
          addOperation = this.GenerateRenameColumn((System.Data.Entity.Migrations.Model.RenameColumnOperation)migrationOperation);
          break;
        case OperationKind.DropColumnOperation:
          addOperation = this.GenerateDropColumn((System.Data.Entity.Migrations.Model.DropColumnOperation)migrationOperation);
          break;

        case OperationKind.CreateIndexOperation:
          addOperation = this.GenerateCreateIndex((System.Data.Entity.Migrations.Model.CreateIndexOperation)migrationOperation);
          break;
        case OperationKind.DropIndexOperation:
          addOperation = this.GenerateDropIndex((System.Data.Entity.Migrations.Model.DropIndexOperation)migrationOperation);
          break;
        case OperationKind.RenameIndexOperation:
          addOperation = this.GenerateRenameIndex(migrationOperation);
          break;

        case OperationKind.AddPrimaryKeyOperation:
          addOperation = this.GenerateAddPrimaryKey((System.Data.Entity.Migrations.Model.AddPrimaryKeyOperation)migrationOperation);
          break;
        case OperationKind.DropPrimaryKeyOperation:
          addOperation = this.GenerateDropPrimaryKey((System.Data.Entity.Migrations.Model.DropPrimaryKeyOperation)migrationOperation);
          break;

        case OperationKind.AddForeignKeyOperation:
          // When the foreign-key switch is off, add and drop foreign-key operations are skipped
          // without error. The rest of the migration still generates.
          if (!DbConfiguration2.DatabaseScript.ForeignKey.Enabled)
          {
            return;
          }
          addOperation = this.GenerateAddForeignKey((System.Data.Entity.Migrations.Model.AddForeignKeyOperation)migrationOperation);
          break;
        case OperationKind.DropForeignKeyOperation:
          if (!DbConfiguration2.DatabaseScript.ForeignKey.Enabled)
          {
            return;
          }
          addOperation = this.GenerateDropForeignKey((System.Data.Entity.Migrations.Model.DropForeignKeyOperation)migrationOperation);
          break;
        
        case OperationKind.SqlOperation:

          addOperation = this.GenerateSql((System.Data.Entity.Migrations.Model.SqlOperation)migrationOperation);
          break;

        // History operations may produce several statements, so the handler appends them itself
        // rather than returning one action.
        case OperationKind.HistoryOperation:
          this.GenerateHistoryOperation((System.Data.Entity.Migrations.Model.HistoryOperation)migrationOperation);
          return;

        default:
          // Any operation kind not listed above stops the whole run with this exception, and no
          // list is returned.
          throw new System.InvalidOperationException(string.Format("Unsupported migration operation '{0}'.", operationKind));
      }
      this.Statements.Add(addOperation);
    }

    /// <summary>
    /// Walks every migration in order and every operation within it, recursing through
    /// GenerateOperation. Nested results go into the same Statements list, in the same order they
    /// are met.
    /// </summary>
    protected virtual void GenerateUpdateDatabase(System.Data.Entity.Migrations.Model.UpdateDatabaseOperation updateDatabaseOperation)
    {
      foreach (System.Data.Entity.Migrations.Model.UpdateDatabaseOperation.Migration migration in updateDatabaseOperation.Migrations)
      {
        foreach (System.Data.Entity.Migrations.Model.MigrationOperation migrationOperation in migration.Operations)
        {
          this.GenerateOperation(migrationOperation);
        }
      }
    }
    
    /// <summary>
    /// Generates SQL for the create table operation.
    /// </summary>
    /// <param name="operation">Parameters for the operation.</param>
    protected virtual DbActionBase GenerateCreateTable(System.Data.Entity.Migrations.Model.CreateTableOperation operation)
    {
      // ResolveName receives the new definition as its store, so the definition also gets its
      // quoted schema and its split schema and object name.
      DbObject createTable = this.StatementFactory.CreateTableDefinition();
      string name = operation.Name;
      createTable.SetName(this.ResolveName(name, createTable));

      // A primary key definition is attached only when the key lists at least one column. When the
      // key has the default name, no name is set, and a key with zero columns adds nothing.
      if (operation.PrimaryKey != null && Enumerable.Count<string>(operation.PrimaryKey.Columns) > 0)
      {
        PrimaryKeyDefinition primaryKey = this.StatementFactory.CreateSchemaDefinition();
        if (!MigrationOperationExtensions.ToPrimaryKeyOperation(operation.PrimaryKey).HasDefaultName)
        {
          primaryKey.SetName(this.GetPrimaryKeyName(MigrationOperationExtensions.ToPrimaryKeyOperation(operation.PrimaryKey)));
        }
        // The key takes the table's already qualified and quoted name, not the raw operation name.
        primaryKey.SetTableName(createTable.Name);
        foreach (string column in operation.PrimaryKey.Columns)
        {
          primaryKey.Columns.Add(this.QuoteIdentifier(column));
        }
        createTable.PrimaryKey = primaryKey;
      }

      System.Collections.Generic.List<string> identityColumnNames = null;
      foreach (System.Data.Entity.Migrations.Model.ColumnModel columnModel in operation.Columns)
      {
        // The holder gives Enumerable.Any a method-group predicate that compares primary key
        // column names against this one column.
        ColumnPredicate local = new ColumnPredicate();
        local.Column = columnModel;
        System.Data.Entity.Migrations.Model.ColumnModel column = this.GetColumnModel(local.Column);
        bool fromPrimaryKey = false;
        if (operation.PrimaryKey != null)
        {
          // Names are compared with string ==, which is ordinal and case-sensitive. For example, a
          // key column "ID" does not match a column model named "Id".
          fromPrimaryKey = Enumerable.Any<string>(operation.PrimaryKey.Columns, new System.Func<string, bool>(local.MatchesColumnName));
        }

        bool isIdentity = this.IsIdentityColumn(fromPrimaryKey, column.IsIdentity, column.Type);
        // Identity columns are counted only when Options.ShouldTrackChanges is false. Otherwise
        // any number of identity columns passes the check below.
        if (isIdentity && !this.Options.ShouldTrackChanges)
        {
          if (identityColumnNames == null)
          {
            identityColumnNames = new System.Collections.Generic.List<string>();
          }
          identityColumnNames.Add(local.Column.Name);
        }
        DbColumn createColumn = this.BuildColumnDefinition(column, fromPrimaryKey, isIdentity, false, false);
        createTable.Columns.Add(createColumn);
      }

      // Example: primary key columns Id and Seq, both Int32 identities, with ShouldTrackChanges
      // false. The list becomes ["Id", "Seq"], so this throws with the text "Id", "Seq". A single
      // identity column passes.
      if (identityColumnNames != null && identityColumnNames.Count > 1)
      {
        throw new System.InvalidOperationException(string.Format("The table {0} can have only one identity column. The list of identity columns: \"{1}\".", createTable.Name, string.Join("\", \"", identityColumnNames.ToArray())));
      }
      TableAction2 tableCreateCommand = this.OperationFactory.GetTableAction2();
      tableCreateCommand.Table = createTable;
      return tableCreateCommand;
    }

    /// <summary>
    /// A column counts as identity only when the model marks it as identity, it is in the primary
    /// key or Options.ShouldLogQueries is set, and its type is Int16, Int32 or Int64. For example,
    /// a Guid identity column in the key returns false, and an Int64 identity column outside the
    /// key with ShouldLogQueries false also returns false.
    /// </summary>
    private bool IsIdentityColumn(bool fromPrimaryKey, bool isIdentity, System.Data.Entity.Core.Metadata.Edm.PrimitiveTypeKind type)
    {
      if (isIdentity && (fromPrimaryKey || this.Options.ShouldLogQueries))
      {
        return type == System.Data.Entity.Core.Metadata.Edm.PrimitiveTypeKind.Int32 || type == System.Data.Entity.Core.Metadata.Edm.PrimitiveTypeKind.Int64 || type == System.Data.Entity.Core.Metadata.Edm.PrimitiveTypeKind.Int16;
      }
      return false;
    }

    /// <summary>
    /// Generates SQL for the drop table operation.
    /// </summary>
    /// <param name="operation">Parameters for the operation.</param>
    protected virtual DbActionBase GenerateDropTable(System.Data.Entity.Migrations.Model.DropTableOperation operation)
    {
      // The action's ActionName receives the qualified, quoted table name. Because the action is
      // passed as the store, its schema and object-name fields are filled too.
      DropTableAction dropTable = this.OperationFactory.GetDropTableAction();
      string name = operation.Name;
      dropTable.ActionName = this.ResolveName(name, dropTable);
      return dropTable;
    }

    /// <summary>
    /// Returns null, so the caller emits nothing, in three cases: IgnoreSchemaName is on;
    /// IgnoreDboSchemaName is on and the target schema is the default schema; or
    /// IgnoreDboSchemaName is on and the table is the default-schema history table. Every other
    /// move throws.
    /// </summary>
    protected virtual DbActionBase GenerateMoveTable(System.Data.Entity.Migrations.Model.MoveTableOperation operation)
    {
      if (DbConfiguration2.Workarounds.IgnoreSchemaName)
      {
        return null;
      }
      if (DbConfiguration2.Workarounds.IgnoreDboSchemaName && operation.NewSchema == MigrationHistoryConfig.DefaultSchema)
      {
        return null;
      }
      if (DbConfiguration2.Workarounds.IgnoreDboSchemaName && operation.Name == MigrationHistoryConfig.DefaultSchemaPrefix + MigrationHistoryConfig.HistoryTableName)
      {
        return null;
      }
      throw new System.NotSupportedException("MoveTableOperation is not supported.");
    }

    /// <summary>
    /// Generates SQL for the rename table operation.
    /// </summary>
    /// <param name="operation">Parameters for the operation.</param>
    protected virtual DbActionBase GenerateRenameTable(System.Data.Entity.Migrations.Model.RenameTableOperation operation)
    {
      // Old and new names are both qualified and quoted with GetQualifiedName, so no store fields
      // are filled for either name.
      DropTableAction2 renameTable = this.OperationFactory.GetDropTableAction2();
      string name = operation.Name;
      string str = operation.NewName;
      renameTable.TableName = this.GetQualifiedName(name);
      renameTable.RelatedTableName = this.GetQualifiedName(str);
      return renameTable;
    }

    /// <summary>
    /// Adapts the base-typed operation to the typed virtual overload that derived classes can
    /// override.
    /// </summary>
    private void ApplyAlterTable(System.Data.Entity.Migrations.Model.MigrationOperation operation)
    {
      this.ApplyAlterTable((System.Data.Entity.Migrations.Model.AlterTableOperation)operation);
    }

    protected virtual void ApplyAlterTable(System.Data.Entity.Migrations.Model.AlterTableOperation operation)
    {
    }

    /// <summary>
    /// Generates SQL for the add column operation.
    /// </summary>
    /// <param name="operation">Parameters for the operation.</param>
    protected virtual DbActionBase GenerateAddColumn(System.Data.Entity.Migrations.Model.AddColumnOperation operation)
    {
      // The table name is resolved without a store. The column definition is built with
      // forAddColumn true, which lets GetDefaultValueSql supply a type default literal.
      CreateIndexAction addColumn = this.OperationFactory.GetCreateIndexAction();
      string table = operation.Table;
      addColumn.TableName = this.ResolveName(table, null);
      addColumn.Column = (this.BuildColumnDefinition(this.GetAddedColumn(operation), false, false, true, false));
      return addColumn;
    }

    /// <summary>
    /// Generates SQL for the alter column operation.
    /// </summary>
    /// <param name="operation">Parameters for the operation.</param>
    protected virtual DbActionBase GenerateAlterColumn(System.Data.Entity.Migrations.Model.AlterColumnOperation operation)
    {
      // Builds the column through the same path as add column but with forAddColumn false, so an
      // altered column never gets a generated default literal.
      RenameColumnAction alterColumn = this.OperationFactory.GetRenameColumnAction();
      string table = operation.Table;
      alterColumn.TableName = this.ResolveName(table, null);
      alterColumn.Column = (this.BuildColumnDefinition(this.GetAlteredColumn(operation), false, false, false, true));
      return alterColumn;
    }

    /// <summary>
    /// Generates SQL for the drop column operation.
    /// </summary>
    /// <param name="operation">Parameters for the operation.</param>
    protected virtual DbActionBase GenerateDropColumn(System.Data.Entity.Migrations.Model.DropColumnOperation operation)
    {
      // ActionName carries the quoted name of the column being dropped; the table name is resolved
      // like the other column operations.
      AlterColumnAction dropColumn = this.OperationFactory.GetAlterColumnAction();
      string table = operation.Table;
      dropColumn.TableName = this.ResolveName(table, null);
      dropColumn.ActionName = this.QuoteIdentifier(operation.Name);
      return dropColumn;
    }

    /// <summary>
    /// Generates SQL for the rename column operation.
    /// </summary>
    /// <param name="operation">Parameters for the operation.</param>
    protected virtual DbActionBase GenerateRenameColumn(System.Data.Entity.Migrations.Model.RenameColumnOperation operation)
    {
      // Both column names are quoted independently, with no schema handling, while the table name
      // is qualified.
      SetSchemaAction renameColumn = this.OperationFactory.GetSetSchemaAction();
      string table = operation.Table;
      renameColumn.TableName = this.GetQualifiedName(table);
      renameColumn.ColumnName = this.QuoteIdentifier(operation.Name);
      renameColumn.NewColumnName = this.QuoteIdentifier(operation.NewName);
      return renameColumn;
    }

    /// <summary>
    /// Builds a column definition from the specified <see cref="System.Data.Entity.Migrations.Model.ColumnModel"/> object.
    /// </summary>
    protected virtual DbColumn BuildColumnDefinition(System.Data.Entity.Migrations.Model.ColumnModel columnModel, bool fromPrimaryKey, bool isIdentity, bool forAddColumn, bool forAlterColumn)
    {
      // The name is quoted with the provider's QuoteIdentifier. The four flags below are copied
      // straight from the column model, and GetDefaultValueSql reads them afterwards.
      DbColumn column = this.StatementFactory.CreateColumnDefinition();
      column.SetName(this.QuoteIdentifier(columnModel.Name));
      // When the model leaves IsNullable unset, true is assigned here.
      column.IsPrimaryKey = columnModel.IsNullable.HasValue ? columnModel.IsNullable.GetValueOrDefault() : true;
      column.IsUnique = columnModel.IsIdentity;
      column.IsNullable = columnModel.IsTimestamp;
      // The isIdentity argument reaches only the provider type lookup; the IsIdentity flag on the
      // definition is assigned false further down.
      column.DataType = this.GetColumnType(columnModel, fromPrimaryKey, isIdentity, columnModel.StoreType);
      // The default is computed before the IsIdentity assignment below. At this point
      // column.IsIdentity still holds whatever CreateColumnDefinition set.
      column.DefaultValue = this.GetDefaultValueSql(column, columnModel, fromPrimaryKey, forAddColumn);
      column.IsIdentity = false;
      return column;
    }

    /// <summary>
    /// Generates definition of default value for a given column.
    /// </summary>
    protected virtual string GetDefaultValueSql(DbColumn column, System.Data.Entity.Migrations.Model.ColumnModel columnModel, bool fromPrimaryKey, bool forAddColumn)
    {
      // Order of precedence: raw DefaultValueSql is returned unchanged, then a model DefaultValue
      // formatted by the type mapper, then a generated type default (only for add column), and
      // otherwise null.
      if (columnModel.DefaultValueSql != null)
      {
        return columnModel.DefaultValueSql;
      }
      // GetMaxLength returns 0 unless overridden, so the base class always passes size 0 to the
      // formatter.
      PrimitiveTypeKind typeKind = MigrationOperationGenerator.ToSqlPrimitiveKind(columnModel.Type);
      int sizeOrNull = this.GetMaxLength(columnModel);
      if (columnModel.DefaultValue != null)
      {
        return this.TypeMapper.FormatValue(columnModel.DefaultValue, typeKind, sizeOrNull);
      }
      // The generated default applies only to added columns whose four flags are all false.
      // Example: an added Int32 column with IsNullable false, not identity and not timestamp gets
      // FormatValue(0, ...). If IsNullable is unset, the flags copied in BuildColumnDefinition
      // make it get no default.
      if (forAddColumn && !column.IsPrimaryKey && !column.IsUnique && !column.IsIdentity && !column.IsNullable)
      {
        return this.GetDefaultLiteral(column, typeKind, sizeOrNull);
      }
      return null;
    }

    /// <summary>
    /// Generates a default value for a use in DEFAULT option of column definition.
    /// </summary>
    protected virtual string GetDefaultLiteral(DbColumn column, PrimitiveTypeKind typeKind, int sizeOrNull)
    {
      // Every numeric kind uses the boxed int 0, even Decimal and Double, and the type mapper
      // formats it for the given kind. Kinds not listed here return null, so no default is
      // produced for them.
      switch (typeKind)
      {
        case PrimitiveTypeKind.Byte:
        case PrimitiveTypeKind.Decimal:
        case PrimitiveTypeKind.Double:
        case PrimitiveTypeKind.Single:
        case PrimitiveTypeKind.SByte:
        case PrimitiveTypeKind.Int16:
        case PrimitiveTypeKind.Int32:
        case PrimitiveTypeKind.Int64:
          return this.TypeMapper.FormatValue(0, typeKind, sizeOrNull);
        case PrimitiveTypeKind.String:
          return this.TypeMapper.FormatValue(string.Empty, typeKind, sizeOrNull);
        case PrimitiveTypeKind.Boolean:
          return this.TypeMapper.FormatValue(false, typeKind, sizeOrNull);
        case PrimitiveTypeKind.DateTime:
          return this.TypeMapper.FormatValue(DateTime.MinValue, typeKind, sizeOrNull);
        case PrimitiveTypeKind.DateTimeOffset:
          return this.TypeMapper.FormatValue(DateTimeOffset.MinValue, typeKind, sizeOrNull);
        case PrimitiveTypeKind.Time:
          return this.TypeMapper.FormatValue(TimeSpan.Zero, typeKind, sizeOrNull);
        case PrimitiveTypeKind.Guid:
          return this.TypeMapper.FormatValue(Guid.Empty, typeKind, sizeOrNull);
        default:
          return null;
      }
    }

    /// <summary>
    /// Calculates a column size for use in type definition.
    /// </summary>
    protected virtual int GetMaxLength(System.Data.Entity.Migrations.Model.ColumnModel columnModel)
    {
      return 0;
    }

    /// <summary>
    /// Builds a DDL type definition for a column.
    /// </summary>
    protected virtual string GetColumnType(System.Data.Entity.Migrations.Model.ColumnModel columnModel, bool fromPrimaryKey, bool isIdentity, string storeType)
    {
      // The store type from the model is passed through, so an explicit provider type can take
      // part in the lookup.
      return this.ProviderTypes.GetColumnType(columnModel.TypeUsage, isIdentity, storeType);
    }

    /// <summary>
    /// Converts from EF PrimitiveTypeKind to its internal representation.
    /// </summary>
    protected static PrimitiveTypeKind ToSqlPrimitiveKind(System.Data.Entity.Core.Metadata.Edm.PrimitiveTypeKind typeKind)
    {
      // Relies on the internal enum being the Entity Framework enum shifted up by one. For
      // example, the EF member with value 0 becomes the internal member with value 1, and any
      // change to either enum's order breaks the mapping.
      return (PrimitiveTypeKind)((int)typeKind + 1);
    }

    /// <summary>
    /// Returns the model unchanged; derived code can hide these helpers but the base does no
    /// conversion.
    /// </summary>
    protected System.Data.Entity.Migrations.Model.ColumnModel GetColumnModel(System.Data.Entity.Migrations.Model.ColumnModel operation)
    {
      return operation;
    }

    protected System.Data.Entity.Migrations.Model.ColumnModel GetAddedColumn(System.Data.Entity.Migrations.Model.AddColumnOperation operation)
    {
      return operation.Column;
    }

    protected System.Data.Entity.Migrations.Model.ColumnModel GetAlteredColumn(System.Data.Entity.Migrations.Model.AlterColumnOperation operation)
    {
      return operation.Column;
    }

    /// <summary>
    /// Generates SQL for the create index operation.
    /// </summary>
    /// <param name="operation">Parameters for the operation.</param>
    protected virtual DbActionBase GenerateCreateIndex(System.Data.Entity.Migrations.Model.CreateIndexOperation operation)
    {
      // Converts to the shared index operation shape so create and drop use the same name
      // resolution through GetIndexName.
      System.Data.Entity.Migrations.Model.IndexOperation indexOperation = MigrationOperationExtensions.ToIndexOperation(operation);
      return this.CreateIndexStatement(indexOperation, operation.IsUnique);
    }

    private TableAction CreateIndexStatement(System.Data.Entity.Migrations.Model.IndexOperation operation, bool isUnique)
    {
      TableDefinition createIndex = this.StatementFactory.CreateIndexDefinition();
      // Passes isDrop false, so the schema-prefix step that applies only to drops is skipped.
      createIndex.SetName(this.GetIndexName(operation, false));
      // With Options.ShouldAutoFlush set, the index refers to the schema-qualified table.
      // Otherwise the schema is discarded and only the quoted table name is used.
      if (this.Options.ShouldAutoFlush)
      {
        createIndex.SetTableName(this.GetQualifiedName(operation.Table));
      }
      else
      {
        string schema;
        string str;
        this.SplitSchemaAndName(operation.Table, out schema, out str);
        createIndex.SetTableName(this.QuoteIdentifier(str));
      }
      createIndex.IsUnique = isUnique;
      // Each column name is quoted separately and the list keeps the operation's column order.
      createIndex.SetColumns(Enumerable.ToList<string>(Enumerable.Select<string, string>(operation.Columns, new System.Func<string, string>(this.QuoteIndexColumn))));
      TableAction createIndexCommand = this.OperationFactory.GetTableAction();
      createIndexCommand.Table = createIndex;
      return createIndexCommand;
    }

    /// <summary>
    /// Generates SQL for the drop index operation.
    /// </summary>
    /// <param name="operation">Parameters for the operation.</param>
    protected virtual DbActionBase GenerateDropIndex(System.Data.Entity.Migrations.Model.DropIndexOperation operation)
    {
      System.Data.Entity.Migrations.Model.IndexOperation indexOperation = MigrationOperationExtensions.ToIndexOperation(operation);
      AddCheckAction dropIndex = this.CreateDropIndexStatement(indexOperation);
      // IsNullable receives whether the index name was the default one.
      dropIndex.IsNullable = operation.HasDefaultName;
      return dropIndex;
    }

    private AddCheckAction CreateDropIndexStatement(System.Data.Entity.Migrations.Model.IndexOperation operation)
    {
      // The table is qualified with GetQualifiedName, and the index name goes through GetIndexName
      // with isDrop true.
      AddCheckAction dropIndex = this.OperationFactory.GetAddCheckAction();
      dropIndex.TableName = this.GetQualifiedName(operation.Table);
      dropIndex.ActionName = this.GetIndexName(operation, true);
      return dropIndex;
    }

    /// <summary>
    /// Adapts the base-typed operation to the typed virtual overload.
    /// </summary>
    private DbActionBase GenerateRenameIndex(System.Data.Entity.Migrations.Model.MigrationOperation operation)
    {
      return this.GenerateRenameIndex((System.Data.Entity.Migrations.Model.RenameIndexOperation)operation);
    }

    protected virtual DbActionBase GenerateRenameIndex(System.Data.Entity.Migrations.Model.RenameIndexOperation operation)
    {
      RenameIndexAction renameIndex = this.OperationFactory.GetRenameIndexAction();
      string table = operation.Table;
      // Fixed at false, so the default-index-name rewriting in ResolveIndexName never applies to
      // renames.
      bool hasDefaultName = false;
      // NewName receives the qualified table name; the old and new index names go into IndexName
      // and NewIndexName.
      renameIndex.NewName = this.GetQualifiedName(table);
      renameIndex.IndexName = this.ResolveIndexName(operation.Name, table, hasDefaultName, false);
      renameIndex.NewIndexName = this.ResolveIndexName(operation.NewName, table, hasDefaultName, false);
      return renameIndex;
    }

    private string GetIndexName(System.Data.Entity.Migrations.Model.IndexOperation operation, bool isDrop)
    {
      return this.ResolveIndexName(operation.Name, operation.Table, operation.HasDefaultName, isDrop);
    }

    /// <summary>
    /// Builds an index name in up to three steps, each controlled by configuration: default-name
    /// rewriting, removing quoting from the name part, and adding the table's schema for drops.
    /// Each step starts from the output of the one before it.
    /// </summary>
    private string ResolveIndexName(string name, string table, bool hasDefaultName, bool drop)
    {
      string schema;
      string str1;
      // schema is the index's own quoted schema, or null; str1 is the index's bare name part after
      // SplitSchemaAndName.
      string qualifiedName = this.QualifyName(name, out schema, out str1);
      // Default index names must start with the index prefix or "UX_", or this throws. Insert(2,
      // ...) puts the table name after the first two characters. Example: name "UX_Email" on table
      // "Users" becomes "UX_Users_Email", provided QuoteIdentifierPart leaves the parts as they
      // are.
      if (hasDefaultName && DbConfiguration2.CodeFirstOptions.AddTableNameInDefaultIndexName)
      {
        string str2;
        string str3;
        this.SplitSchemaAndName(table, out str2, out str3);
        if (str1.StartsWith(NamingPrefixes.IndexPrefix) || str1.StartsWith("UX_"))
        {
          // Truncation limits the rebuilt name to Options.MaxPoolSize when TruncateLongNames is
          // on. The index's own schema is preferred; otherwise the table's schema is quoted and
          // added.
          qualifiedName = this.TruncateIdentifier(NamingPrefixes.IndexPrefix, str1.Insert(2, "_" + str3), this.Options.MaxPoolSize);
          qualifiedName = this.QuoteIdentifier(qualifiedName);
          if (!string.IsNullOrEmpty(schema))
            qualifiedName = this.JoinNameParts(schema, qualifiedName);
          else if (!string.IsNullOrEmpty(str2))
            qualifiedName = this.JoinNameParts(this.QuoteIdentifier(str2), qualifiedName);
        }
        else
          throw new System.InvalidOperationException("Unexpected default index name");
      }
      // Splits the current name again and rejoins the schema with QuoteIdentifier but leaves the
      // name part as SplitSchemaAndName returned it.
      if (DbConfiguration2.CodeFirstOptions.DisableIndexQuoting)
      {
        string str2;
        string str3;
        this.SplitSchemaAndName(qualifiedName, out str2, out str3);
        if (!string.IsNullOrEmpty(str2))
          qualifiedName = this.JoinNameParts(this.QuoteIdentifier(str2), str3);
        else
          qualifiedName = str3;
      }
      // Only for drops with Options.ShouldIncludeDeleted: when the table has a schema and the
      // index name has none, the table's schema is added in front of the index name.
      if (drop && this.Options.ShouldIncludeDeleted)
      {
        string str2;
        string str3;
        this.SplitSchemaAndName(table, out str2, out str3);
        if (!string.IsNullOrEmpty(str2))
        {
          string str4;
          string str5;
          this.SplitSchemaAndName(qualifiedName, out str4, out str5);
          if (string.IsNullOrEmpty(str4))
          {
            // If the current name already ends with the split name part, that part is joined
            // unchanged; otherwise it is quoted before joining.
            if (qualifiedName.EndsWith(str5))
              qualifiedName = this.JoinNameParts(this.QuoteIdentifier(str2), str5);
            else
              qualifiedName = this.JoinNameParts(this.QuoteIdentifier(str2), this.QuoteIdentifier(str5));
          }
        }
      }
      return qualifiedName;
    }

    /// <summary>
    /// Generates SQL for the add primary key operation.
    /// </summary>
    /// <param name="operation">Parameters for the operation.</param>
    protected virtual DbActionBase GenerateAddPrimaryKey(System.Data.Entity.Migrations.Model.AddPrimaryKeyOperation operation)
    {
      // The table name is resolved without a store, and the key name always goes through
      // GetPrimaryKeyName, even when it is the default.
      PrimaryKeyDefinition createPrimaryKey = this.StatementFactory.CreateSchemaDefinition();
      createPrimaryKey.SetTableName(this.ResolveName(operation.Table, null));
      createPrimaryKey.SetName(this.GetPrimaryKeyName(MigrationOperationExtensions.ToPrimaryKeyOperation(operation)));
      // Columns are quoted one by one, in operation order.
      createPrimaryKey.SetColumns(Enumerable.ToList<string>(Enumerable.Select<string, string>(operation.Columns, new System.Func<string, string>(this.QuotePrimaryKeyColumn))));
      AddPrimaryKeyAction addPrimaryKey = this.OperationFactory.GetAddPrimaryKeyAction();
      addPrimaryKey.PrimaryKey = createPrimaryKey;
      return addPrimaryKey;
    }

    /// <summary>
    /// Generates SQL for the drop primary key operation.
    /// </summary>
    /// <param name="operation">Parameters for the operation.</param>
    protected virtual DbActionBase GenerateDropPrimaryKey(System.Data.Entity.Migrations.Model.DropPrimaryKeyOperation operation)
    {
      System.Data.Entity.Migrations.Model.PrimaryKeyOperation primaryKeyOperation = MigrationOperationExtensions.ToPrimaryKeyOperation(operation);
      DropIndexAction2 dropPrimaryKey = this.OperationFactory.GetDropIndexAction2();
      // IsNullable receives whether the key name was the default one. Because the action is passed
      // as the store, its schema fields are filled while the table name is resolved.
      dropPrimaryKey.IsNullable = primaryKeyOperation.HasDefaultName;
      dropPrimaryKey.ActionName = this.GetPrimaryKeyName(primaryKeyOperation);
      dropPrimaryKey.TableName = this.ResolveName(operation.Table, dropPrimaryKey);
      return dropPrimaryKey;
    }

    /// <summary>
    /// Example with RemoveSchemaFromDefaultConstraintName on: table "dbo.Orders" and default name
    /// "PK_dbo.Orders" become "PK_Orders", provided QuoteIdentifierPart leaves "dbo" as it is.
    /// Truncation then limits the name to Options.MinPoolSize before quoting.
    /// </summary>
    private string GetPrimaryKeyName(System.Data.Entity.Migrations.Model.PrimaryKeyOperation operation)
    {
      string name = operation.Name;
      if (operation.HasDefaultName && DbConfiguration2.CodeFirstOptions.RemoveSchemaFromDefaultConstraintName && Enumerable.Contains<char>(operation.Table, '.') && name.Contains(operation.Table))
      {
        name = this.StripSchema(operation.Table, name);
      }
      name = this.TruncateIdentifier(NamingPrefixes.PrimaryKeyPrefix, name, this.Options.MinPoolSize);
      return this.QuoteIdentifier(name);
    }

    /// <summary>
    /// Generates SQL for the add foreign key operation.
    /// </summary>
    /// <param name="operation">Parameters for the operation.</param>
    protected virtual DbActionBase GenerateAddForeignKey(System.Data.Entity.Migrations.Model.AddForeignKeyOperation operation)
    {
      System.Data.Entity.Migrations.Model.ForeignKeyOperation foreignKeyOperation = MigrationOperationExtensions.ToForeignKeyOperation(operation);
      ForeignKey2 foreignKeyCreate = this.StatementFactory.CreateForeignKeyDefinition();
      foreignKeyCreate.SetTableName(this.GetQualifiedName(foreignKeyOperation.DependentTable));
      foreignKeyCreate.SetName(this.GetForeignKeyName(foreignKeyOperation));
      foreignKeyCreate.SetColumns(Enumerable.ToList<string>(Enumerable.Select<string, string>(foreignKeyOperation.DependentColumns, new System.Func<string, string>(this.QuoteDependentColumn))));
      // With Options.ShouldCreateIndexes set, the referenced table keeps its schema; otherwise
      // only its quoted bare name is used.
      if (this.Options.ShouldCreateIndexes)
      {
        foreignKeyCreate.ReferencedTableName = this.GetQualifiedName(foreignKeyOperation.PrincipalTable);
      }
      else
      {
        string schema;
        string str;
        this.SplitSchemaAndName(foreignKeyOperation.PrincipalTable, out schema, out str);
        foreignKeyCreate.ReferencedTableName = this.QuoteIdentifier(str);
      }
      // Principal columns are read from the add operation itself, not from the converted
      // foreign-key operation.
      foreignKeyCreate.ReferencedColumns = Enumerable.ToList<string>(Enumerable.Select<string, string>(operation.PrincipalColumns, new System.Func<string, string>(this.QuotePrincipalColumn)));
      foreignKeyCreate.OnDeleteAction = this.GetCascadeAction(operation);
      AddForeignKeyAction2 addForeignKey = this.OperationFactory.GetAddForeignKeyAction2();
      addForeignKey.ForeignKey = foreignKeyCreate;
      return addForeignKey;
    }

    protected virtual ReferentialAction GetCascadeAction(System.Data.Entity.Migrations.Model.AddForeignKeyOperation foreignKeyCreateOperation)
    {
      // Only the two referential actions are produced: Cascade when cascade delete is set,
      // NoAction otherwise.
      if (foreignKeyCreateOperation.CascadeDelete)
      {
        return ReferentialAction.Cascade;
      }
      else
      {
        return ReferentialAction.NoAction;
      }
    }

    /// <summary>
    /// Generates SQL for the drop foreign key operation.
    /// </summary>
    /// <param name="operation">Parameters for the operation.</param>
    protected virtual DbActionBase GenerateDropForeignKey(System.Data.Entity.Migrations.Model.DropForeignKeyOperation operation)
    {
      System.Data.Entity.Migrations.Model.ForeignKeyOperation foreignKeyOperation = MigrationOperationExtensions.ToForeignKeyOperation(operation);
      DropColumnAction foreignKeyDrop = this.OperationFactory.GetDropColumnAction();
      // IsNullable receives whether the constraint name was the default one; the table and name
      // are built the same way as when the key is added.
      foreignKeyDrop.IsNullable = foreignKeyOperation.HasDefaultName;
      foreignKeyDrop.TableName = this.GetQualifiedName(foreignKeyOperation.DependentTable);
      foreignKeyDrop.ActionName = this.GetForeignKeyName(foreignKeyOperation);
      return foreignKeyDrop;
    }

    /// <summary>
    /// StripSchema replaces every "schema." occurrence. Example:
    /// "FK_dbo.Orders_dbo.Customers_CustomerId" with dependent table "dbo.Orders" becomes
    /// "FK_Orders_Customers_CustomerId" in the first step, so the principal-table check that
    /// follows no longer matches.
    /// </summary>
    private string GetForeignKeyName(System.Data.Entity.Migrations.Model.ForeignKeyOperation operation)
    {
      string name = operation.Name;
      if (operation.HasDefaultName && DbConfiguration2.CodeFirstOptions.RemoveSchemaFromDefaultConstraintName)
      {
        if (Enumerable.Contains<char>(operation.DependentTable, '.') && name.Contains(operation.DependentTable))
        {
          name = this.StripSchema(operation.DependentTable, name);
        }
        if (!string.IsNullOrEmpty(operation.PrincipalTable) && Enumerable.Contains<char>(operation.PrincipalTable, '.') && name.Contains(operation.PrincipalTable))
        {
          name = this.StripSchema(operation.PrincipalTable, name);
        }
      }
      name = this.TruncateIdentifier(NamingPrefixes.ForeignKeyPrefix, name, this.Options.MinPoolSize);
      return this.QuoteIdentifier(name);
    }

    /// <summary>
    /// Generates SQL for the sql operation.
    /// </summary>
    /// <param name="operation">Parameters for the operation.</param>
    protected virtual DbActionBase GenerateSql(System.Data.Entity.Migrations.Model.SqlOperation operation)
    {
      // The SQL text and the transaction-suppression flag are copied as given, with no quoting or
      // parsing.
      ParameterAction sqlCommand = this.OperationFactory.GetParameterAction();
      sqlCommand.Sql = operation.Sql;
      sqlCommand.SuppressTransaction = operation.SuppressTransaction;
      return sqlCommand;
    }

    /// <summary>
    /// Generates SQL for the history operation adding it to the destination operations list.
    /// </summary>
    protected virtual void GenerateHistoryOperation(System.Data.Entity.Migrations.Model.HistoryOperation operation)
    {
      // The tree translator and the expression translator are requested again through their
      // factory methods for each command tree. Only insert and delete trees are accepted; any
      // other kind throws.
      foreach (System.Data.Entity.Core.Common.CommandTrees.DbModificationCommandTree commandTree in operation.CommandTrees)
      {
        CommandTreeBase genericCommand = this.CreateCommandTreeFactory().Translate((System.Data.Entity.Core.Common.CommandTrees.DbCommandTree)commandTree);
        if (genericCommand.GetTreeKind() == DbCommandTreeKind.Insert || genericCommand.GetTreeKind() == DbCommandTreeKind.Delete)
        {
          DmlCommandBase modInputCommand = (DmlCommandBase)genericCommand;
          // The modification target must be a scan expression, because the history table name is
          // read from that scan.
          ScanExpression dbScan = modInputCommand.GetTarget().Expression as ScanExpression;
          if (dbScan == null)
          {
            throw new System.InvalidOperationException(string.Format("DbScanExpression waiting, but '{0}' found.", modInputCommand.GetTarget().Expression.GetType().FullName));
          }
          // The table name found here is carried in Preamble and becomes the table name written
          // into the generated insert or delete SQL.
          string schema = this.CreateExpressionTranslator().GetTableName(dbScan);
          if (genericCommand.GetTreeKind() == DbCommandTreeKind.Insert)
          {
            InsertCommand insertModInputCommand = (InsertCommand)modInputCommand;
            this.GenerateInsertHistory(schema, insertModInputCommand);
          }
          else if (genericCommand.GetTreeKind() == DbCommandTreeKind.Delete)
          {
            DeleteCommand deleteModInputCommand = (DeleteCommand)genericCommand;

            System.Text.StringBuilder builder = new System.Text.StringBuilder(200);
            // The command text is built only so that its parameter values can be collected after
            // the delete predicate is bound.
            CommandBuilderResult expression = this.BuildModificationCommand(builder, deleteModInputCommand, true);
            expression.BindPredicate(deleteModInputCommand.GetPredicate());

            // Exactly two parameters are required. The first one enumerated supplies the migration
            // id, and the second supplies the context key, in the order GetValues().Keys yields
            // them.
            if (expression.GetValues().Count != 2)
            {
              throw new System.InvalidOperationException(string.Format("Unexpected parameter count ({0}) in delete intercepted command of HistoryOperation.", expression.GetValues().Count));
            }

            DefaultMigrationTemplates historyDeleteData = new DefaultMigrationTemplates();
            historyDeleteData.Preamble = schema;
            int index = 0;

            foreach (string key in expression.GetValues().Keys)
            {
              switch (index)
              {
                case 0:
                  try
                  {
                    // Stores the first value in Postamble and its key in BeginStatement, which
                    // GenerateDeleteHistory later uses as the id value and the id column name. A
                    // non-string value fails the cast and is rethrown with a clearer message.
                    historyDeleteData.Postamble = (string)expression.GetValues()[key].Value;
                    historyDeleteData.BeginStatement = key;
                  }
                  catch (Exception ex)
                  {
                    throw new InvalidOperationException("Unexpected value data type of 'MigrationId' delete intercepted command parameter in HistoryOperation.", ex);
                  }
                  break;
                case 1:
                  try
                  {
                    // Stores the second value in Separator and its key in Terminator, which become
                    // the context key literal and the context key column name in the delete.
                    historyDeleteData.Separator = (string)expression.GetValues()[key].Value;
                    historyDeleteData.Terminator = key;
                  }
                  catch (Exception ex)
                  {
                    throw new InvalidOperationException("Unexpected value data type of 'ContextKey' delete intercepted command parameter in HistoryOperation.", ex);
                  }
                  break;
                default:
                  throw new InvalidOperationException("Unexpected parameter count in delete intercepted command of HistoryOperation.");
              }
              ++index;
            }

            DbActionBase deleteHistoryOperation = this.GenerateDeleteHistory(historyDeleteData);

            this.Statements.Add(deleteHistoryOperation);
          }
        }
        else
        {
          throw new System.InvalidOperationException("Unexpected parameter value type in insert intercepted command of HistoryOperation.");
        }
      }
    }

    /// <summary>
    /// Requires exactly four set clauses and reads them by position: migration id, context key,
    /// model bytes, then product version. Each value must be a constant and each property an
    /// EntityPropertyInfo; a wrong value type is rethrown as InvalidOperationException with the
    /// field named.
    /// </summary>
    protected static ExtendedMigrationTemplates CreateInsertHistoryData(string productionSchema, InsertCommand insertModInputCommand)
    {
      if (insertModInputCommand.GetSetClauses().Count != 4)
      {
        throw new System.InvalidOperationException(string.Format("Unexpected parameter count ({0}) in insert intercepted command of HistoryOperation.", insertModInputCommand.GetSetClauses().Count));
      }

      ExtendedMigrationTemplates historyCreateOperation = new ExtendedMigrationTemplates();
      historyCreateOperation.Preamble = productionSchema;
      int index = 0;
      foreach (CommandParameter parameter in insertModInputCommand.GetSetClauses())
      {
        EntityPropertyInfo member = parameter.Property as EntityPropertyInfo;
        if (member == null)
        {
          throw new System.InvalidOperationException("Unexpected parameter property type in insert intercepted command of HistoryOperation.");
        }
        ConstantExpression constant = parameter.Value as ConstantExpression;
        if (constant == null)
        {
          throw new System.InvalidOperationException("Unexpected parameter value type in insert intercepted command of HistoryOperation.");
        }
        switch (index)
        {
          case 0:
            try
            {
              // Position 0: Postamble receives the id value and BeginStatement its column name.
              historyCreateOperation.Postamble = (string)constant.Value;
              historyCreateOperation.BeginStatement = member.PropertyName;
            }
            catch (Exception ex)
            {
              throw new InvalidOperationException("Unexpected value data type of 'MigrationId' insert intercepted command parameter in HistoryOperation.", ex);
            }
            break;
          case 1:
            try
            {
              // Position 1: Separator receives the context key value and Terminator its column
              // name.
              historyCreateOperation.Separator = (string)constant.Value;
              historyCreateOperation.Terminator = member.PropertyName;
            }
            catch (Exception ex)
            {
              throw new InvalidOperationException("Unexpected value data type of 'ContextKey' insert intercepted command parameter in HistoryOperation.", ex);
            }
            break;
          case 2:
            try
            {
              // Position 2: Fingerprint receives the model bytes and Footer the column name; a
              // value that is not a byte array fails here.
              historyCreateOperation.Fingerprint = (byte[])constant.Value;
              historyCreateOperation.Footer = member.PropertyName;
            }
            catch (Exception ex)
            {
              throw new InvalidOperationException("Unexpected value data type of 'Model' insert intercepted command parameter in HistoryOperation.", ex);
            }
            break;
          case 3:
            try
            {
              // Position 3: Header receives the product version and Trailer the column name.
              historyCreateOperation.Header = (string)constant.Value;
              historyCreateOperation.Trailer = member.PropertyName;
            }
            catch (Exception ex)
            {
              throw new InvalidOperationException("Unexpected value data type of 'ProductVersion' insert intercepted command parameter in HistoryOperation.", ex);
            }
            break;
          default:
            throw new InvalidOperationException("Unexpected parameter count in insert intercepted command of HistoryOperation.");
        }
        ++index;
      }
      return historyCreateOperation;
    }

    /// <summary>
    /// Appends the insert directly to Statements, because the history handler returns nothing for
    /// GenerateOperation to add.
    /// </summary>
    protected virtual void GenerateInsertHistory(string productionSchema, InsertCommand insertModInputCommand)
    {
      ExtendedMigrationTemplates historyCreateOperation = MigrationOperationGenerator.CreateInsertHistoryData(productionSchema, insertModInputCommand);
      DbActionBase addHistoryOperation = this.GenerateInsertStatement(historyCreateOperation);
      this.Statements.Add(addHistoryOperation);
    }

    /// <summary>
    /// Checks the version of the assembly that defines HistoryOperation. Example: version 5.0 sets
    /// both flags false, which leaves out both the created-on and context-key columns; version 6.0
    /// or later sets only ModernTypeSupport.
    /// </summary>
    private void DetectEntityFrameworkVersion()
    {
      Version version = typeof(System.Data.Entity.Migrations.Model.HistoryOperation).Assembly.GetName().Version;
      this.LegacyTypeSupport = version < new Version(4, 4, 0, 0);
      this.ModernTypeSupport = version >= new Version(6, 0, 0, 0);
    }

    /// <summary>
    /// These length properties are passed to the type mapper's formatters for history literals. The
    /// base returns 0 for each unless a derived class overrides it.
    /// </summary>
    protected virtual int DefaultStringLength
    {
      get { return 0; }
    }

    protected virtual int CreatedOnLength
    {
      get { return 0; }
    }

    protected virtual int ContextKeyLength
    {
      get { return 0; }
    }

    protected virtual int ModelLength
    {
      get { return 0; }
    }

    protected virtual int ProductVersionLength
    {
      get { return 0; }
    }

    protected virtual DbActionBase GenerateInsertStatement(ExtendedMigrationTemplates operation)
    {
      // The buffer starts at 300 characters plus two per model byte; for example a 1000-byte model
      // gives 2300. A null Fingerprint throws here.
      System.Text.StringBuilder insertSqlBuilder = new System.Text.StringBuilder(300 + operation.Fingerprint.Length * 2);
      // The created-on literal is built only under LegacyTypeSupport and the context-key literal
      // only under ModernTypeSupport; otherwise null is passed and AppendInsertStatement leaves
      // that column out. The context-key literal comes from GetProductVersion, which returns
      // Separator.
      this.AppendInsertStatement(insertSqlBuilder, this.GetTableName(operation.Preamble), this.TypeMapper.FormatString(operation.Postamble, this.DefaultStringLength), !this.LegacyTypeSupport ? null : this.TypeMapper.FormatDateTime(this.GetCreatedOn(operation), this.CreatedOnLength), !this.ModernTypeSupport ? null : this.TypeMapper.FormatString(this.GetProductVersion(operation), this.ContextKeyLength), this.TypeMapper.FormatBinary(operation.Fingerprint, this.ModelLength), this.TypeMapper.FormatString(operation.Header, this.ProductVersionLength), true, operation.BeginStatement, operation.EndStatement, operation.Terminator, operation.Footer, operation.Trailer);
      ParameterAction insertCommand = this.OperationFactory.GetParameterAction();
      insertCommand.Sql = insertSqlBuilder.ToString();
      return insertCommand;
    }

    /// <summary>
    /// Column names and value literals are appended in the same order, with the same flag checks,
    /// so the two lists always have the same length. The separator comes from
    /// DbConfiguration2.SqlFormatting.
    /// </summary>
    protected void AppendInsertStatement(System.Text.StringBuilder insertSqlBuilder, string tableName, string migrationIdLiteral, string createdOnLiteral, string contextKeyLiteral, string modelLiteral, string productVersionLiteral, bool includeColumnList, string migrationIdColumnName, string createdOnColumnName, string contextKeyColumnName, string modelColumnName, string productVersionColumnName)
    {
      insertSqlBuilder.Append("INSERT INTO ");
      insertSqlBuilder.Append(tableName);
      if (includeColumnList)
      {
        insertSqlBuilder.Append(" (");
        insertSqlBuilder.Append(this.QuoteIdentifier(migrationIdColumnName));
        // The created-on column appears only under LegacyTypeSupport, matching the created-on
        // literal in the values list below.
        if (this.LegacyTypeSupport)
        {
          insertSqlBuilder.Append(DbConfiguration2.SqlFormatting.GetListSeparator());
          insertSqlBuilder.Append(this.QuoteIdentifier(createdOnColumnName));
        }
        if (this.ModernTypeSupport)
        {
          insertSqlBuilder.Append(DbConfiguration2.SqlFormatting.GetListSeparator());
          insertSqlBuilder.Append(this.QuoteIdentifier(contextKeyColumnName));
        }
        insertSqlBuilder.Append(DbConfiguration2.SqlFormatting.GetListSeparator());
        insertSqlBuilder.Append(this.QuoteIdentifier(modelColumnName));
        insertSqlBuilder.Append(DbConfiguration2.SqlFormatting.GetListSeparator());
        insertSqlBuilder.Append(this.QuoteIdentifier(productVersionColumnName));
        insertSqlBuilder.Append(")");
      }
      insertSqlBuilder.Append(" VALUES (");
      insertSqlBuilder.Append(migrationIdLiteral);
      if (this.LegacyTypeSupport)
      {
        insertSqlBuilder.Append(DbConfiguration2.SqlFormatting.GetListSeparator());
        insertSqlBuilder.Append(createdOnLiteral);
      }
      if (this.ModernTypeSupport)
      {
        insertSqlBuilder.Append(DbConfiguration2.SqlFormatting.GetListSeparator());
        insertSqlBuilder.Append(contextKeyLiteral);
      }
      insertSqlBuilder.Append(DbConfiguration2.SqlFormatting.GetListSeparator());
      insertSqlBuilder.Append(modelLiteral);
      insertSqlBuilder.Append(DbConfiguration2.SqlFormatting.GetListSeparator());
      insertSqlBuilder.Append(productVersionLiteral);
      insertSqlBuilder.Append(")");
    }

    protected string GetTableName(string tableName)
    {
      return tableName;
    }

    /// <summary>
    /// The base throws, so a derived class must override this when LegacyTypeSupport is true or
    /// every history insert fails.
    /// </summary>
    protected virtual System.DateTime GetCreatedOn(ExtendedMigrationTemplates operation)
    {
      throw new NotSupportedException("CreatedOn not supported in EF6 and higher.");
    }

    /// <summary>
    /// Returns Separator, which holds the position-1 value from CreateInsertHistoryData.
    /// </summary>
    protected string GetProductVersion(ExtendedMigrationTemplates operation)
    {
      return operation.Separator;
    }

    /// <summary>
    /// Builds DELETE FROM table WHERE id-column = id-literal. Under ModernTypeSupport it adds AND
    /// context-column = context-literal; the comparison operator comes from
    /// DbConfiguration2.SqlFormatting.
    /// </summary>
    protected virtual DbActionBase GenerateDeleteHistory(DefaultMigrationTemplates operation)
    {
      string historyIdColumnName = operation.BeginStatement;
      string keyColumnName = operation.Terminator;
      System.Text.StringBuilder deleteSqlBuilder = new System.Text.StringBuilder(150);
      deleteSqlBuilder.Append("DELETE FROM ");
      deleteSqlBuilder.Append(this.GetTableName(operation.Preamble));
      deleteSqlBuilder.Append(" WHERE ");
      deleteSqlBuilder.Append(this.QuoteIdentifier(historyIdColumnName));
      deleteSqlBuilder.Append(DbConfiguration2.SqlFormatting.GetAssignmentOperator());
      deleteSqlBuilder.Append(this.TypeMapper.FormatString(operation.Postamble, this.DefaultStringLength));
      if (this.ModernTypeSupport)
      {
        deleteSqlBuilder.Append(" AND ");
        deleteSqlBuilder.Append(this.QuoteIdentifier(keyColumnName));
        deleteSqlBuilder.Append(DbConfiguration2.SqlFormatting.GetAssignmentOperator());
        deleteSqlBuilder.Append(this.TypeMapper.FormatString(this.GetDeleteContextKey(operation), this.ContextKeyLength));
      }
      ParameterAction deleteCommand = this.OperationFactory.GetParameterAction();
      deleteCommand.Sql = deleteSqlBuilder.ToString();
      return deleteCommand;
    }

    private string GetDeleteContextKey(DefaultMigrationTemplates operation)
    {
      return operation.Separator;
    }

    /// <summary>
    /// Qualifies and quotes a name, discarding the split parts, so no store receives schema
    /// information.
    /// </summary>
    protected string GetQualifiedName(string name)
    {
      string schema;
      string str;
      return this.QualifyName(name, out schema, out str);
    }

    /// <summary>
    /// Resolves with isSource true, so the design-time history-table substitution in
    /// ResolveNameCore can apply.
    /// </summary>
    protected string ResolveName(string name, IDbNamedObject store)
    {
      return this.ResolveNameCore(name, store, true);
    }

    /// <summary>
    /// Joins the two parts unquoted, then resolves with isSource false, so the history-table
    /// substitution is never applied to these names.
    /// </summary>
    protected string ResolveForeignName(string schema, string name)
    {
      string qualifiedName = this.JoinNameParts(schema, name);
      return this.ResolveNameCore(qualifiedName, null, false);
    }

    private string ResolveNameCore(string name, IDbNamedObject store, bool isSource)
    {
      string quotedSchema;
      string schema;
      string tableName;
      this.SplitSchemaAndName(name, out schema, out tableName);
      // At design time with DisableQuoting on, a table whose name equals the history table name is
      // replaced by HistoryTablePrefix before quoting.
      if (isSource && DbConfiguration2.Workarounds.DisableQuoting && MigrationHistoryConfig.IsDesignTime && tableName == MigrationHistoryConfig.HistoryTableName)
      {
        tableName = MigrationHistoryConfig.HistoryTablePrefix;
      }
      string qualifiedName = this.QuoteQualifiedName(schema, tableName, out quotedSchema);
      // A store receives the quoted schema, or null when there is none, plus the schema and object
      // name as SplitSchemaAndName returned them.
      if (store != null)
      {
        store.SchemaName = quotedSchema;
        store.UnquotedSchemaName = schema;
        store.UnquotedObjectName = tableName;
      }
      return qualifiedName;
    }

    private string QualifyName(string qualifier, out string quotedSchema, out string name)
    {
      string schema;
      this.SplitSchemaAndName(qualifier, out schema, out name);
      return this.QuoteQualifiedName(schema, name, out quotedSchema);
    }

    /// <summary>
    /// An empty or null schema gives a null quotedSchema, and the result is only the quoted name.
    /// </summary>
    private string QuoteQualifiedName(string schema, string name, out string quotedSchema)
    {
      if (!string.IsNullOrEmpty(schema))
      {
        quotedSchema = this.QuoteIdentifier(schema);
      }
      else
      {
        quotedSchema = null;
      }
      return this.JoinNameParts(quotedSchema, this.QuoteIdentifier(name));
    }

    /// <summary>
    /// Examples: ("s", "t") gives "s.t", (null, "t") gives "t", and any empty name gives an empty
    /// string even when a schema is present.
    /// </summary>
    protected string JoinNameParts(string schema, string name)
    {
      if (string.IsNullOrEmpty(name))
      {
        return string.Empty;
      }
      if (string.IsNullOrEmpty(schema))
      {
        return name;
      }
      return schema + "." + name;
    }

    protected void SplitSchemaAndName(string name, out string schema, out string name1)
    {
      this.SplitMultiPartName(name, out schema, out name1);
      // && binds tighter than ||, so the schema is dropped either when IgnoreSchemaName is on, or
      // when IgnoreDboSchemaName is on and the schema equals the default schema.
      if (DbConfiguration2.Workarounds.IgnoreSchemaName || DbConfiguration2.Workarounds.IgnoreDboSchemaName && schema == MigrationHistoryConfig.DefaultSchema)
      {
        schema = null;
      }
    }

    /// <summary>
    /// Accepts at most one dot. "Orders" gives schema null and name "Orders"; "dbo.Orders" gives
    /// "dbo" and "Orders", each passed through QuoteIdentifierPart. "a.b.c", ".x" and "x." throw,
    /// and null or empty input comes back with a null schema.
    /// </summary>
    protected void SplitMultiPartName(string qualifiedName, out string schema, out string name)
    {
      schema = null;
      name = qualifiedName;
      if (string.IsNullOrEmpty(qualifiedName))
      {
        return;
      }
      int firstDot = qualifiedName.IndexOf('.');
      if (firstDot < 0)
      {
        name = this.QuoteIdentifierPart(qualifiedName);
        return;
      }
      int lastDot = qualifiedName.LastIndexOf('.');
      if (firstDot != lastDot)
      {
        throw new System.InvalidOperationException(string.Format("The multi-part identifier '{0}' could not be used. Use two-part identifier instead.", qualifiedName));
      }
      if (firstDot == 0 || firstDot == qualifiedName.Length - 1)
      {
        throw new System.InvalidOperationException(string.Format("Invalid multi-part identifier '{0}'.", qualifiedName));
      }
      schema = this.QuoteIdentifierPart(qualifiedName.Substring(0, firstDot));
      name = this.QuoteIdentifierPart(qualifiedName.Substring(firstDot + 1, qualifiedName.Length - firstDot - 1));
    }

    /// <summary>
    /// Removes every "schema." occurrence in name, not only the first, using the schema part as
    /// SplitMultiPartName returns it.
    /// </summary>
    private string StripSchema(string qualifiedName, string name)
    {
      string schema;
      string name1;
      this.SplitMultiPartName(qualifiedName, out schema, out name1);
      return name.Replace(schema + ".", string.Empty);
    }

    /// <summary>
    /// Names pass through unchanged unless TruncateLongNames is on; the prefix and size limit are
    /// given to IdentifierTruncator.
    /// </summary>
    protected string TruncateIdentifier(string prefix, string name, int sizeOrNull)
    {
      if (DbConfiguration2.CodeFirstOptions.TruncateLongNames)
        return IdentifierTruncator.Truncate(prefix, name, sizeOrNull);
      else
        return name;
    }

    /// <summary>
    /// Set at construction and possibly replaced with the current time at the end of Generate.
    /// </summary>
    internal DateTime TargetDate { get; set; }

    protected bool LegacyTypeSupport { get; private set; }

    protected bool ModernTypeSupport { get; private set; }

    /// <summary>
    /// Shared output list that every handler appends to, either directly or through
    /// GenerateOperation. Generate clears it at the start of each run.
    /// </summary>
    protected System.Collections.Generic.List<DbActionBase> Statements { get; private set; }

    protected ProviderVersionInfo Manifest { get; private set; }

    protected LiteralFormatter TypeMapper { get; private set; }

    protected DbProviderManifestAdapter ProviderTypes { get; private set; }

    protected ProviderOptionsBase Options { get; private set; }

    protected EntityFactoryBase StatementFactory { get; private set; }

    protected DbActionFactoryBase OperationFactory { get; private set; }

    protected ActionVisitor FragmentCollector { get; private set; }

    /// <summary>
    /// Returns the Name of the version info passed to the constructor.
    /// </summary>
    protected string ProviderManifestVersion
    {
      get { return this.Manifest.Name; }
    }

    /// <summary>
    /// These wrappers give LINQ Select method-group delegates that call the provider's
    /// QuoteIdentifier.
    /// </summary>
    private string QuoteIndexColumn(string name)
    {
      return this.QuoteIdentifier(name);
    }

    private string QuotePrimaryKeyColumn(string name)
    {
      return this.QuoteIdentifier(name);
    }

    private string QuoteDependentColumn(string name)
    {
      return this.QuoteIdentifier(name);
    }

    private string QuotePrincipalColumn(string name)
    {
      return this.QuoteIdentifier(name);
    }

    /// <summary>
    /// Holds one column so its name can be matched against primary key column names through a
    /// method-group delegate.
    /// </summary>
    private sealed class ColumnPredicate
    {
      public System.Data.Entity.Migrations.Model.ColumnModel Column;
      public ColumnPredicate()
      {
      }
      internal bool MatchesColumnName(string name)
      {
        return name == Column.Name;
      }
    }
  }
}
