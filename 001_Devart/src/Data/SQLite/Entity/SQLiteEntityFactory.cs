/*
 * Shared SQLite entity factory that returns SQLite-specific table and column definitions and
 * inherits every other definition method from the base.
 */
using Devart.Common.Entity;

namespace Devart.Data.SQLite.Entity
{
  internal class SQLiteEntityFactory : EntityFactoryBase
  {
    private SQLiteEntityFactory()
    {
    }

    internal override DbObject CreateTableDefinition()
    {
      return new SQLiteTableInfo();
    }

    internal override DbColumn CreateColumnDefinition()
    {
      return new SQLiteColumn();
    }

    public static SQLiteEntityFactory Instance = new SQLiteEntityFactory();
  }
}
