/*
 * SQLite table metadata that adds a table type and a full-text tokenizer to DbObject; both keep
 * their default values until set.
 */
namespace Devart.Data.SQLite.Entity
{
  internal class SQLiteTableInfo : Devart.Common.Entity.DbObject
  {
    private SQLiteTableType _tableType;
    private SQLiteFtsTokenizer _ftsTokenizer;

    public SQLiteTableInfo()
    {
    }

    public SQLiteTableType TableType
    {
      get { return this._tableType; }
      set { this._tableType = value; }
    }

    public SQLiteFtsTokenizer FtsTokenizer
    {
      get { return this._ftsTokenizer; }
      set { this._ftsTokenizer = value; }
    }
  }
}
