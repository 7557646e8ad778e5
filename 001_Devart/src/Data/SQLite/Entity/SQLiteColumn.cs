/*
 * Extends the shared column model with SQLite-only data: a collation choice, a custom collation
 * name and a foreign key reference. All three start at their type defaults and are plain get and
 * set storage.
 */
using Devart.Common.Entity;

namespace Devart.Data.SQLite.Entity
{
  internal class SQLiteColumn : DbColumn
  {
    private SQLiteCollation _stringCollation;
    private string _customCollationName;
    private ForeignKey2 _foreignKey;

    public SQLiteColumn()
    {
    }

    public SQLiteCollation StringCollation
    {
      get
      {
        return _stringCollation;
      }
      set
      {
        _stringCollation = value;
      }
    }

    public string CustomCollationName
    {
      get
      {
        return _customCollationName;
      }
      set
      {
        _customCollationName = value;
      }
    }

    public ForeignKey2 ForeignKey
    {
      get
      {
        return _foreignKey;
      }
      set
      {
        _foreignKey = value;
      }
    }
  }
}
