/*
 * Column options for SQLite string columns: the collation starts at SQLiteCollation.Default and
 * the custom collation name starts empty, and both can be set afterwards.
 */
using System.Configuration;
using Devart.Common.Entity;

namespace Devart.Data.SQLite.Entity.Configuration
{
  public class SQLiteEntityProviderColumnConfig : DbEntityProviderConfig
  {
    internal SQLiteEntityProviderColumnConfig()
    {
      StringColumnCollation = SQLiteCollation.Default;
      StringColumnCustomCollationName = string.Empty;
    }

    public SQLiteCollation StringColumnCollation { get; set; }
    public string StringColumnCustomCollationName { get; set; }
  }
}
