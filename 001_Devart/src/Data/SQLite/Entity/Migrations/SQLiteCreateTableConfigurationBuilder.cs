/*
 * Builds table options for a CreateTable migration operation from its anonymous arguments
 * "TableType" and "FtsTokenizer", each left at the new configuration's own value when absent.
 * Unlike the AddColumn builder, no provider-wide defaults are applied. A stored value of another
 * type makes the cast throw InvalidCastException.
 */
using System.Data.Entity.Migrations.Model;
using Devart.Common.Entity.Migrations;

namespace Devart.Data.SQLite.Entity.Migrations
{
	internal static class SQLiteCreateTableConfigurationBuilder
	{
		internal static SQLiteCreateTableConfiguration BuildConfiguration(MigrationOperation operation)
		{
			var config = new SQLiteCreateTableConfiguration();

      // An operation with no arguments gets a configuration with both properties at their default
      // values.
      if (!operation.HasAnonymousArguments())
        return config;

      config.TableType = GetTableType(operation, config.TableType);
			config.FtsTokenizer = GetFtsTokenizer(operation, config.FtsTokenizer);

			return config;
		}

		private static SQLiteTableType GetTableType(MigrationOperation operation, SQLiteTableType defaultValue)
		{
      if (!operation.HasAnonymousArgument("TableType"))
				return defaultValue;

			return (SQLiteTableType)operation.GetArgument("TableType");
		}

    private static SQLiteFtsTokenizer GetFtsTokenizer(MigrationOperation operation, SQLiteFtsTokenizer defaultValue)
    {
      if (!operation.HasAnonymousArgument("FtsTokenizer"))
        return defaultValue;

      return (SQLiteFtsTokenizer)operation.GetArgument("FtsTokenizer");
    }
  }
}
