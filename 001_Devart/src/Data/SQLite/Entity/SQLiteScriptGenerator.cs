/*
 * Specializes the common script generator for SQLite: it passes the version info to the base and
 * supplies fixed product name and version strings.
 */
using System.Data.Entity.Migrations.Sql;

namespace Devart.Data.SQLite.Entity
{
  internal class SQLiteScriptGenerator : Devart.Common.Entity.ScriptGenerator
  {
    internal SQLiteScriptGenerator(SQLiteVersionInfo schema)
      : base(schema)
    {
    }

    protected override string ProductName
    {
      get
      {
        return "SQLite";
      }
    }

    protected override string ProductVersion
    {
      get
      {
        return "5.15.1541";
      }
    }
  }
}
