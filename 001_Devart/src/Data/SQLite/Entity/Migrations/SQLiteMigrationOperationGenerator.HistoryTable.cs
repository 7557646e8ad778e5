using System.Linq;
using Devart.Common.Entity;

namespace Devart.Data.SQLite.Entity.Migrations
{
  internal partial class SQLiteMigrationOperationGenerator
  {
    /// <summary>
    /// Entity Framework upgrades an old migration history table by altering MigrationId, dropping
    /// CreatedOn and replacing the primary key, none of which SQLite can do. Those actions are
    /// replaced by a rebuild of the table in its new form, where the first of them stood.
    /// </summary>
    private void RemoveRenameColumnStatement()
    {
      int index = -1;
      string tableName = null;
      if (!PostprocessRenameColumnInsert(ref index, ref tableName))
        return;
      int otherIndex = -1;
      string otherTable = null;
      PostprocessRenameColumnCondition(ref otherIndex, ref otherTable);
      if (PostprocessDropColumn(ref otherIndex, ref otherTable) && otherIndex < index)
        index = otherIndex;

      string newTable = QuoteIdentifier(QuoteIdentifierPart(tableName) + "_new");
      string columns = string.Join(", ", new[] { MigrationHistoryConfig.MigrationIdColumn, MigrationHistoryConfig.ContextKeyColumn,
        MigrationHistoryConfig.ModelColumn, MigrationHistoryConfig.ProductVersionColumn }.Select(QuoteIdentifier));
      string[] statements =
      {
        "CREATE TABLE " + newTable + " (" + QuoteIdentifier(MigrationHistoryConfig.MigrationIdColumn) + " varchar(150) NOT NULL, "
          + QuoteIdentifier(MigrationHistoryConfig.ContextKeyColumn) + " varchar(300) NOT NULL, "
          + QuoteIdentifier(MigrationHistoryConfig.ModelColumn) + " blob NOT NULL, "
          + QuoteIdentifier(MigrationHistoryConfig.ProductVersionColumn) + " varchar(32) NOT NULL, PRIMARY KEY ("
          + QuoteIdentifier(MigrationHistoryConfig.MigrationIdColumn) + ", " + QuoteIdentifier(MigrationHistoryConfig.ContextKeyColumn) + "))",
        "INSERT INTO " + newTable + " (" + columns + ") SELECT " + columns + " FROM " + tableName,
        "DROP TABLE " + tableName,
        "ALTER TABLE " + newTable + " RENAME TO " + tableName
      };
      foreach (string statement in statements)
      {
        ParameterAction rebuild = OperationFactory.GetParameterAction();
        rebuild.Sql = statement;
        Statements.Insert(index++, rebuild);
      }
    }
  }
}
