/*
 * Groups the SQLite script settings for schemas, columns and foreign keys; each sub-object is
 * created once in the constructor, and its property has a private setter.
 */
namespace Devart.Data.SQLite.Entity.Configuration
{
  public class SQLiteEntityProviderDatabaseScriptConfig
  {
    internal SQLiteEntityProviderDatabaseScriptConfig()
    {
      Schema = new SQLiteEntityProviderSchemaConfig();
      Column = new SQLiteEntityProviderColumnConfig();
      ForeignKey = new SQLiteEntityProviderForeignKeyConfig();
    }

    public SQLiteEntityProviderSchemaConfig Schema { get; private set; }

    public SQLiteEntityProviderColumnConfig Column { get; private set; }

    public SQLiteEntityProviderForeignKeyConfig ForeignKey { get; private set; }
  }
}
