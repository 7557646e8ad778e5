/*
 * Each Visit override handles one kind of action. It either adds one SQL statement through
 * AddStatement or throws NotSupportedException, for changes SQLite cannot make to an existing
 * table and for action kinds this builder does not write. CREATE TABLE text comes from the static
 * CreateTableSql, which builds each column with ColumnSql and then appends table-level keys.
 * ReferencesSql is shared by column-level and table-level foreign keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Devart.Common.Entity;
using Devart.Data.SQLite.Entity.Configuration;

namespace Devart.Data.SQLite.Entity.Migrations
{
  /// <summary>
  /// Writes migration actions as SQLite DDL. The actions carry their values as the operation
  /// generator stores them: a column's type text in DefaultValue, its default SQL in DataType and
  /// its nullability in IsPrimaryKey; the table of a dropped column, index, primary or foreign key
  /// in ColumnName. SQLite cannot add or drop a constraint of an existing table, so keys stand in
  /// CREATE TABLE.
  /// </summary>
  internal class SQLiteScriptBuilder : ScriptBuilder
  {
    /// <summary>
    /// Used only to create the script generator.
    /// </summary>
    private readonly SQLiteVersionInfo versionInfo;

    public SQLiteScriptBuilder(SQLiteVersionInfo versionInfo)
    {
      this.versionInfo = versionInfo;
    }

    protected override ScriptGenerator CreateScriptGenerator()
    {
      return new SQLiteScriptGenerator(versionInfo);
    }

    public override void Visit(TableAction2 action)
    {
      // The cast needs the action's table to be a SQLiteTableInfo.
      AddStatement(CreateTableSql((SQLiteTableInfo)action.Table));
    }

    internal static string CreateTableSql(SQLiteTableInfo table)
    {
      StringBuilder sql = new StringBuilder();
      // A virtual table gets only its column names, with no types or constraints. The module name
      // is the table type's enum name in lowercase, so columns a and b with a non-default
      // tokenizer give "USING <type>(a, b, tokenize=<tokenizer>)".
      if (table.TableType != SQLiteTableType.Ordinary)
      {
        sql.Append("CREATE VIRTUAL TABLE ").Append(table.Name).Append(" USING ").Append(table.TableType.ToString().ToLowerInvariant()).Append("(");
        sql.Append(string.Join(", ", table.Columns.Select(column => column.Name)));
        if (table.FtsTokenizer != SQLiteFtsTokenizer.Default)
          sql.Append(", tokenize=").Append(table.FtsTokenizer.ToString().ToLowerInvariant());
        // The early return means keys and foreign keys are never written for a virtual table.
        return sql.Append(")").ToString();
      }
      List<string> parts = new List<string>();
      foreach (DbColumn column in table.Columns)
      {
        // ColumnSql also adds the column's own REFERENCES clause, if it has one.
        string definition = ColumnSql((SQLiteColumn)column);
        // A table without a key of its own has an integer identity key, which is its rowid.
        if (table.PrimaryKey == null && column.IsUnique && column.DataType == "integer")
          definition += " PRIMARY KEY AUTOINCREMENT";
        parts.Add(definition);
      }
      // Example: a key named PK_t over Id gives "CONSTRAINT PK_t PRIMARY KEY (Id)"; an unnamed key
      // gives "PRIMARY KEY (Id)".
      if (table.PrimaryKey != null)
        parts.Add(ConstraintName(table.PrimaryKey.Name) + "PRIMARY KEY (" + string.Join(", ", table.PrimaryKey.Columns) + ")");
      if (table.ForeignKeys != null)
        parts.AddRange(table.ForeignKeys.Select(foreignKey => ConstraintName(foreignKey.Name) + "FOREIGN KEY (" + string.Join(", ", foreignKey.Columns) + ")" + ReferencesSql(foreignKey)));
      // Parts are joined in this order: columns, then the primary key, then the foreign keys.
      return sql.Append("CREATE TABLE ").Append(table.Name).Append(" (").Append(string.Join(", ", parts)).Append(")").ToString();
    }

    private static string ColumnSql(SQLiteColumn column)
    {
      StringBuilder sql = new StringBuilder(column.Name);
      // The DataType text is written as it is, with no mapping or checking.
      sql.Append(' ').Append(column.DataType);
      // NOT NULL is added only when IsPrimaryKey is false, so a column flagged as a primary key
      // here is written as nullable.
      if (!column.IsPrimaryKey)
        sql.Append(" NOT NULL");
      // The default is appended as raw SQL text, without quoting.
      if (column.DefaultValue != null)
        sql.Append(" DEFAULT ").Append(column.DefaultValue);
      // A custom collation name takes precedence over the enum. The enum's Default value adds no
      // COLLATE, and any other value is written as its name in uppercase.
      if (!string.IsNullOrEmpty(column.CustomCollationName))
        sql.Append(" COLLATE ").Append(column.CustomCollationName);
      else if (column.StringCollation != SQLiteCollation.Default)
        sql.Append(" COLLATE ").Append(column.StringCollation.ToString().ToUpperInvariant());
      if (column.ForeignKey != null)
        sql.Append(ReferencesSql(column.ForeignKey));
      return sql.ToString();
    }

    private static string ConstraintName(string name)
    {
      // Example: "FK_a" gives "CONSTRAINT FK_a ", and null or empty gives "". The trailing space
      // lets callers append the key clause directly.
      return string.IsNullOrEmpty(name) ? string.Empty : "CONSTRAINT " + name + " ";
    }

    private static string ReferencesSql(ForeignKey2 foreignKey)
    {
      string sql = " REFERENCES " + foreignKey.ReferencedTableName + " (" + string.Join(", ", foreignKey.ReferencedColumns) + ")";
      // Only Cascade produces an ON DELETE clause. Every other action writes none.
      return foreignKey.OnDeleteAction == ReferentialAction.Cascade ? sql + " ON DELETE CASCADE" : sql;
    }

    public override void VisitDropTable(DropTableAction action)
    {
      // The table name is taken from ActionName.
      AddStatement("DROP TABLE " + action.ActionName);
    }

    /// <summary>
    /// Renames a table.
    /// </summary>
    public override void Visit(DropTableAction2 action)
    {
      // TableName is the current name and RelatedTableName is the new one.
      AddStatement("ALTER TABLE " + action.TableName + " RENAME TO " + action.RelatedTableName);
    }

    /// <summary>
    /// Adds a column.
    /// </summary>
    public override void Visit(CreateIndexAction action)
    {
      // Uses the same column text as CREATE TABLE, including any REFERENCES clause.
      AddStatement("ALTER TABLE " + action.TableName + " ADD COLUMN " + ColumnSql((SQLiteColumn)action.Column));
    }

    /// <summary>
    /// Alters a column, which SQLite cannot do.
    /// </summary>
    public override void Visit(RenameColumnAction action)
    {
      throw new NotSupportedException(string.Format("SQLite cannot alter the column {0} of the table {1}.", action.Column.Name, action.TableName));
    }

    /// <summary>
    /// Drops a column.
    /// </summary>
    public override void Visit(AlterColumnAction action)
    {
      // The column name is taken from ActionName.
      AddStatement("ALTER TABLE " + action.TableName + " DROP COLUMN " + action.ActionName);
    }

    /// <summary>
    /// Renames a column.
    /// </summary>
    public override void Visit(SetSchemaAction action)
    {
      // ColumnName is the old name and NewColumnName the new one.
      AddStatement("ALTER TABLE " + action.TableName + " RENAME COLUMN " + action.ColumnName + " TO " + action.NewColumnName);
    }

    /// <summary>
    /// Creates an index.
    /// </summary>
    public override void Visit(TableAction action)
    {
      TableDefinition index = action.Table;
      // Example: a unique index IX_a on t over a and b gives "CREATE UNIQUE INDEX IX_a ON t (a,
      // b)".
      AddStatement("CREATE " + (index.IsUnique ? "UNIQUE " : string.Empty) + "INDEX " + index.Name + " ON " + index.TableName + " (" + string.Join(", ", index.Columns) + ")");
    }

    /// <summary>
    /// Drops an index.
    /// </summary>
    public override void Visit(AddCheckAction action)
    {
      // The index name is taken from ActionName. SQLite's DROP INDEX takes no table name.
      AddStatement("DROP INDEX " + action.ActionName);
    }

    public override void Visit(RenameIndexAction action)
    {
      throw new NotSupportedException(string.Format("SQLite cannot rename the index {0}.", action.IndexName));
    }

    public override void Visit(AddPrimaryKeyAction action)
    {
      // These overrides throw instead of emitting SQL, so an action of this kind ends script
      // building with the exception.
      throw new NotSupportedException(string.Format("SQLite cannot add a primary key to the existing table {0}.", action.PrimaryKey.TableName));
    }

    public override void VisitDropPrimaryKey(DropIndexAction2 action)
    {
      throw new NotSupportedException(string.Format("SQLite cannot drop the primary key of the table {0}.", action.TableName));
    }

    public override void Visit(AddForeignKeyAction2 action)
    {
      throw new NotSupportedException(string.Format("SQLite cannot add the foreign key {0} to the existing table {1}.", action.ForeignKey.Name, action.ForeignKey.TableName));
    }

    /// <summary>
    /// Drops a foreign key, which SQLite cannot do.
    /// </summary>
    public override void Visit(DropColumnAction action)
    {
      throw new NotSupportedException(string.Format("SQLite cannot drop the foreign key {0} of the existing table {1}.", action.ActionName, action.TableName));
    }

    public override void VisitCommitAction(ParameterAction action)
    {
      // Unlike the other statements, this one passes its own SuppressTransaction flag through to
      // AddStatement.
      AddStatement(action.Sql, action.SuppressTransaction);
    }

    public override void Visit(RawSqlAction action)
    {
      // Raw SQL is added exactly as it was written.
      AddStatement(action.Sql);
    }

    public override void Visit(CreateColumnAction action)
    {
      // This and the overrides below handle action kinds that are not written for SQLite; each one
      // throws the exception built by NotGenerated.
      throw NotGenerated(action);
    }

    public override void Visit(AddForeignKeyAction action)
    {
      throw NotGenerated(action);
    }

    public override void Visit(AddUniqueAction action)
    {
      throw NotGenerated(action);
    }

    public override void Visit(DropForeignKeyAction action)
    {
      throw NotGenerated(action);
    }

    public override void Visit(AlterNullableAction action)
    {
      throw NotGenerated(action);
    }

    public override void Visit(SequenceAction action)
    {
      throw NotGenerated(action);
    }

    public override void Visit(DropIndexAction action)
    {
      throw NotGenerated(action);
    }

    public override void Visit(RenameTableAction action)
    {
      throw NotGenerated(action);
    }

    private static Exception NotGenerated(DbActionBase action)
    {
      // The message names the action by its ActionType.
      return new NotSupportedException(string.Format("SQLite does not support the action '{0}'.", action.ActionType));
    }
  }
}
