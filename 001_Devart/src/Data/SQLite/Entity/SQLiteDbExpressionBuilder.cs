using Devart.Common.Entity;

namespace Devart.Data.SQLite.Entity
{
  /// <summary>
  /// Writes the names of the command tree as SQLite quotes them.
  /// </summary>
  internal class SQLiteDbExpressionBuilder : ExpressionTranslator
  {
    private readonly SQLiteVersionInfo versionInfo;

    public SQLiteDbExpressionBuilder(SQLiteVersionInfo versionInfo)
    {
      this.versionInfo = versionInfo;
    }

    protected override string QuoteIdentifier(string name)
    {
      return SQLiteNames.QuoteName(name);
    }
  }
}
