/*
 * Turns a store model into SQLite DDL and either runs it or returns it as text, and also checks
 * for and removes the database behind a connection. Every entity set of every entity container
 * becomes one CREATE TABLE built by CreateTable, with its primary key and, when configuration
 * enables them, its foreign keys written inline. Foreign-key indexes may follow each table.
 * CreateScript collects these statements, and both CreateDatabase and CreateDatabaseScript use it.
 * Deletion and existence checks look at the connection's data source to tell a file database from
 * an in-memory one. Scalar and AllObjects open the connection only for their own query and close
 * it again only if they opened it. The two-argument constructor leaves the connection null, which
 * is enough for the two script-text methods alone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Linq;
using Devart.Common.Entity;
using Devart.Data.SQLite.Entity.Configuration;
using Devart.Data.SQLite.Entity.Migrations;
using Microsoft.Data.Sqlite;

namespace Devart.Data.SQLite.Entity
{
  /// <summary>
  /// Creates, checks and deletes the database of a store model, and writes the scripts for it.
  /// Each entity set is a table; keys and foreign keys stand in its CREATE TABLE, since SQLite
  /// cannot add them later.
  /// </summary>
  internal class SQLiteDatabaseCreator
  {
    /// <summary>
    /// Source of the entity containers whose entity sets become tables and whose association sets
    /// become foreign keys.
    /// </summary>
    private readonly StoreItemCollection storeItems;
    /// <summary>
    /// Null when built with the two-argument constructor. Every method that runs SQL, reads the
    /// data source or deletes the file goes through this field and casts it to SqliteConnection.
    /// </summary>
    private readonly DbConnection connection;
    /// <summary>
    /// Passed unchanged to each script execution, including when it is null.
    /// </summary>
    private readonly int? commandTimeout;
    private readonly SQLiteEntityProviderManifest manifest;
    /// <summary>
    /// Turns a schema and table name into the quoted table name used in CREATE TABLE, DROP TABLE
    /// and the history-table entry.
    /// </summary>
    private readonly SQLiteDbExpressionBuilder names;

    public SQLiteDatabaseCreator(StoreItemCollection storeItems, DbConnection connection, int? commandTimeout, DbProviderManifestAdapter manifest)
      : this(storeItems, manifest)
    {
      this.connection = connection;
      this.commandTimeout = commandTimeout;
    }

    public SQLiteDatabaseCreator(StoreItemCollection storeItems, DbProviderManifestAdapter manifest)
    {
      this.storeItems = storeItems;
      // Any adapter that is not the SQLite manifest fails this cast. The version info read from it
      // feeds the name builder and every script generator.
      this.manifest = (SQLiteEntityProviderManifest)manifest;
      names = new SQLiteDbExpressionBuilder(this.manifest.GetVersionInfo());
    }

    /// <summary>
    /// Creates the database: opening a file database creates its file, then the model's tables are
    /// created.
    /// </summary>
    internal void CreateDatabase()
    {
      CreateScript().Execute(connection, commandTimeout);
      if (connection.State != ConnectionState.Open)
      {
        connection.Open();
        connection.Close();
      }
    }

    internal string CreateDatabaseScript()
    {
      SQLiteScriptGenerator script = CreateScript();
      // Only text is produced here: nothing runs and the connection is not touched.
      return script.GetHeader() + script.BuildScript;
    }

    /// <summary>
    /// Deletes as the database script configuration says: the model's tables and the migrations
    /// history table, every object of the database, or the database file, which an in-memory
    /// database does not have.
    /// </summary>
    internal void DeleteDatabase()
    {
      // The behaviour is read from the shared configuration on each call, so a change to it takes
      // effect on the next delete.
      switch (SQLiteEntityProviderConfig.Instance.DatabaseScript.Schema.DeleteDatabaseBehaviour)
      {
        case Configuration.DeleteDatabaseBehaviour.Database:
          // An in-memory database has no file, so the Database behaviour falls back to dropping
          // every table and view, as AllObjects does.
          if (!IsMemory)
          {
            // Pooled connections may still hold the file. All pools are cleared, not only this
            // connection's, before File.Delete runs.
            SqliteConnection.ClearAllPools();
            File.Delete(FileName);
            return;
          }
          DropScript(AllObjects()).Execute(connection, commandTimeout);
          return;
        case Configuration.DeleteDatabaseBehaviour.AllObjects:
          DropScript(AllObjects()).Execute(connection, commandTimeout);
          return;
        default:
          // Any other behaviour drops only the model's tables and the migrations history table, so
          // other objects stay in the database.
          DropScript(ModelTables()).Execute(connection, commandTimeout);
          return;
      }
    }

    /// <summary>
    /// A file database exists when its file does, and, for a model with tables, when one of them is
    /// there; an in-memory database when one of the model's tables is.
    /// </summary>
    internal bool DatabaseExists()
    {
      // For a file database, a missing file answers false without the connection ever being
      // opened.
      if (!IsMemory && !File.Exists(FileName))
        return false;
      List<EntitySet> tables = Tables().ToList();
      // With no entity sets there is no table to look for, so an existing file, or any in-memory
      // database, counts as existing.
      if (tables.Count == 0)
        return true;
      SQLiteSchemaFilter filter = new SQLiteSchemaFilter();
      foreach (EntitySet table in tables)
        filter.AddSchemaFilter(string.Empty, table.Table ?? table.Name);
      // Names are compared without regard to case, and finding any one model table is enough. For
      // example, with sets Orders and Customers, the result is true if only Orders exists. Scalar
      // opens and closes the connection itself when it is closed.
      return Convert.ToInt64(Scalar("SELECT count(*) FROM sqlite_master WHERE type = 'table' AND " + filter.BuildSchemaFilter("name COLLATE NOCASE"))) > 0;
    }

    internal string DeleteDatabaseScript()
    {
      // This drops the model tables whatever delete behaviour is configured, and it carries no
      // header, unlike CreateDatabaseScript.
      return DropScript(ModelTables()).BuildScript;
    }

    /// <summary>
    /// The model's tables, children first, and the migrations history table that Create() makes
    /// with them.
    /// </summary>
    private IEnumerable<string> ModelTables()
    {
      // Reverse turns create order into drop order; for example, sets Customers then Orders are
      // dropped as Orders then Customers. The history table name is built with the same name
      // builder, so it is quoted the same way.
      return Tables().Select(Name).Reverse().Concat(new[] { names.GetTableName(new ScanExpression(MigrationHistoryConfig.DefaultSchema, MigrationHistoryConfig.HistoryTableName)) });
    }

    private bool IsMemory
    {
      get
      {
        // An empty data source, the memory database name, a URI-style memory name (compared
        // without regard to case) or Mode=Memory in the connection string each mean there is no
        // file.
        string dataSource = ((SqliteConnection)connection).DataSource;
        return string.IsNullOrEmpty(dataSource) || dataSource == SQLiteUtils.MemoryDatabaseName
          || dataSource.StartsWith(SQLiteUtils.URIMemoryDatabaseName, StringComparison.OrdinalIgnoreCase)
          || new SqliteConnectionStringBuilder(((SqliteConnection)connection).ConnectionString).Mode == SqliteOpenMode.Memory;
      }
    }

    private string FileName
    {
      // The data source is passed through SQLiteUtils.ExpandFileName before it is checked or
      // deleted.
      get { return SQLiteUtils.ExpandFileName(((SqliteConnection)connection).DataSource); }
    }

    private IEnumerable<EntitySet> Tables()
    {
      // Only entity sets are taken here. Association sets share BaseEntitySets and are read
      // separately by CreateScript for foreign keys.
      return storeItems.GetItems<EntityContainer>().SelectMany(container => container.BaseEntitySets.OfType<EntitySet>());
    }

    private string Name(EntitySet set)
    {
      // The store table name wins over the set name, and the model's schema goes to the builder
      // along with it.
      return names.GetTableName(new ScanExpression(set.Schema, set.Table ?? set.Name));
    }

    private SQLiteScriptGenerator CreateScript()
    {
      SQLiteScriptGenerator script = new SQLiteScriptGenerator(manifest.GetVersionInfo());
      // Association sets are listed once here, and CreateTable then scans this list for each
      // entity set.
      List<AssociationSet> associations = storeItems.GetItems<EntityContainer>().SelectMany(container => container.BaseEntitySets.OfType<AssociationSet>()).ToList();
      foreach (EntitySet set in Tables())
      {
        SQLiteTableInfo table = CreateTable(set, associations);
        script.AddStatement(new ScriptStatement { Text = SQLiteScriptBuilder.CreateTableSql(table) });
        // Foreign key columns get an index when the database script configuration asks for it.
        if (table.ForeignKeys != null && SQLiteEntityProviderConfig.Instance.DatabaseScript.ForeignKey.IndexCreation)
          foreach (ForeignKey2 foreignKey in table.ForeignKeys)
            script.AddStatement(new ScriptStatement
            {
              Text = "CREATE INDEX " + SQLiteNames.QuoteName("IX_" + (set.Table ?? set.Name) + "_" + string.Join("_", foreignKey.Columns.Select(SQLiteNames.UnquoteName)))
                + " ON " + table.Name + " (" + string.Join(", ", foreignKey.Columns) + ")"
            });
      }
      return script;
    }

    private SQLiteTableInfo CreateTable(EntitySet set, List<AssociationSet> associations)
    {
      SQLiteTableInfo table = new SQLiteTableInfo();
      table.SetName(Name(set));
      EntityType type = set.ElementType;
      bool integerRowId = false;
      foreach (EdmProperty property in type.Properties)
      {
        // An identity column needs Identity generation, must be the only key member and must be
        // Int32 or Int64. For example, a single int Id with Identity qualifies, but a composite
        // key (Id, Line) does not.
        bool identity = property.StoreGeneratedPattern == StoreGeneratedPattern.Identity && type.KeyMembers.Count == 1 && type.KeyMembers[0] == property
          && (property.PrimitiveType.PrimitiveTypeKind == System.Data.Entity.Core.Metadata.Edm.PrimitiveTypeKind.Int32
            || property.PrimitiveType.PrimitiveTypeKind == System.Data.Entity.Core.Metadata.Edm.PrimitiveTypeKind.Int64);
        // Once any column qualifies, no table-level PRIMARY KEY is added below.
        integerRowId |= identity;
        SQLiteColumn column = new SQLiteColumn();
        column.SetName(SQLiteNames.QuoteName(property.Name));
        // The EDM type is derived from the property's type usage and then mapped to a column type.
        // With identity set and an integer kind, the manifest returns integer; a null store type
        // lets it choose from the facets.
        column.DataType = manifest.GetColumnType(manifest.GetEdmType(property.TypeUsage), identity, null);
        column.IsPrimaryKey = property.Nullable;
        column.IsUnique = identity;
        // Only string columns take the configured collation and the custom collation name.
        if (property.PrimitiveType.PrimitiveTypeKind == System.Data.Entity.Core.Metadata.Edm.PrimitiveTypeKind.String)
        {
          column.StringCollation = SQLiteEntityProviderConfig.Instance.DatabaseScript.Column.StringColumnCollation;
          column.CustomCollationName = SQLiteEntityProviderConfig.Instance.DatabaseScript.Column.StringColumnCustomCollationName;
        }
        table.Columns.Add(column);
      }
      // A keyless entity type gets no primary key. Key columns are quoted in key-member order, so
      // (OrderId, Line) becomes a two-column key.
      if (!integerRowId && type.KeyMembers.Count > 0)
      {
        PrimaryKeyDefinition primaryKey = PrimaryKeyDefinition.Create();
        primaryKey.SetColumns(type.KeyMembers.Select(member => SQLiteNames.QuoteName(member.Name)).ToList());
        table.PrimaryKey = primaryKey;
      }
      if (SQLiteEntityProviderConfig.Instance.DatabaseScript.ForeignKey.Enabled)
      {
        foreach (AssociationSet association in associations)
        {
          // SingleOrDefault throws when an association has more than one constraint; an
          // association with none is skipped.
          ReferentialConstraint constraint = association.ElementType.ReferentialConstraints.SingleOrDefault();
          // A table gets a foreign key only when it is the dependent (ToRole) end. The principal's
          // table is reached through FromRole.
          if (constraint == null || association.AssociationSetEnds[constraint.ToRole.Name].EntitySet != set)
            continue;
          ForeignKey2 foreignKey = ForeignKey2.CreateInstance();
          // The association name becomes the constraint name; the dependent columns reference the
          // principal's columns in constraint order.
          foreignKey.SetName(SQLiteNames.QuoteName(association.Name));
          foreignKey.SetColumns(constraint.ToProperties.Select(property => SQLiteNames.QuoteName(property.Name)).ToList());
          foreignKey.ReferencedTableName = Name(association.AssociationSetEnds[constraint.FromRole.Name].EntitySet);
          foreignKey.ReferencedColumns = constraint.FromProperties.Select(property => SQLiteNames.QuoteName(property.Name)).ToList();
          // Cascade on the principal end becomes ON DELETE CASCADE; every other delete behaviour
          // becomes NO ACTION.
          foreignKey.OnDeleteAction = ((AssociationEndMember)constraint.FromRole).DeleteBehavior == OperationAction.Cascade ? ReferentialAction.Cascade : ReferentialAction.NoAction;
          // ForeignKeys stays null for a table without foreign keys, and CreateScript checks for
          // null before it writes indexes.
          if (table.ForeignKeys == null)
            table.ForeignKeys = new List<ForeignKey2>();
          table.ForeignKeys.Add(foreignKey);
        }
      }
      return table;
    }

    private List<string> AllObjects()
    {
      List<string> objects = new List<string>();
      // The connection is opened here only when it was closed, and closed in finally only in that
      // case, so a caller's open connection stays open.
      bool close = connection.State != ConnectionState.Open;
      if (close)
        connection.Open();
      try
      {
        using (DbCommand command = connection.CreateCommand())
        {
          // Internal objects named sqlite_... are skipped. The '!' escape makes the underscore
          // match literally instead of as the single-character LIKE wildcard.
          command.CommandText = "SELECT type, name FROM sqlite_master WHERE type IN ('table', 'view') AND name NOT LIKE 'sqlite!_%' ESCAPE '!'";
          using (DbDataReader reader = command.ExecuteReader())
            while (reader.Read())
              objects.Add(reader.GetString(0).ToUpperInvariant() + " " + SQLiteUtils.QuoteName(reader.GetString(1)));
        }
      }
      finally
      {
        if (close)
          connection.Close();
      }
      return objects;
    }

    private SQLiteScriptGenerator DropScript(IEnumerable<string> objects)
    {
      SQLiteScriptGenerator script = new SQLiteScriptGenerator(manifest.GetVersionInfo());
      // VIEW entries become DROP VIEW plus the name. TABLE entries lose their six-character
      // prefix. Bare names from ModelTables are used whole and dropped with IF EXISTS, so a table
      // that is missing is no error.
      foreach (string item in objects)
        script.AddStatement(new ScriptStatement { Text = item.StartsWith("VIEW ") ? "DROP " + item : "DROP TABLE IF EXISTS " + (item.StartsWith("TABLE ") ? item.Substring(6) : item) });
      return script;
    }

    private object Scalar(string sql)
    {
      // This follows the same open-only-if-closed pattern as AllObjects.
      bool close = connection.State != ConnectionState.Open;
      if (close)
        connection.Open();
      try
      {
        using (DbCommand command = connection.CreateCommand())
        {
          command.CommandText = sql;
          return command.ExecuteScalar();
        }
      }
      finally
      {
        if (close)
          connection.Close();
      }
    }
  }
}
