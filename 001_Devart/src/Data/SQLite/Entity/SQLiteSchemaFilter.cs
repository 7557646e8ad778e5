/*
 * Schema filter for SQLite that leaves out the schema comparison, so the clause it builds tests
 * only table names.
 */
using Devart.Common.Entity;

namespace Devart.Data.SQLite.Entity
{
  internal class SQLiteSchemaFilter : SchemaFilterBuilder
  {
    public SQLiteSchemaFilter() : base()
    {
      qualifySchema = false;
    }

    internal override string SchemaPrefix
    {
      get { return ""; }
    }

    public string BuildSchemaFilter(string tableColumnName)
    {
      return BuildWhereClause(string.Empty, tableColumnName);
    }
  }
}
