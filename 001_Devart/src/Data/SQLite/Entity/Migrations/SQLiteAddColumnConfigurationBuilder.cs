/*
 * Builds the collation options for an AddColumn migration operation. String columns of an
 * AddColumnOperation first take the collation and custom collation name from
 * SQLiteEntityProviderConfig.Instance; other columns and operation kinds keep the class defaults.
 * Anonymous arguments named "Collation" and "CustomCollationName" then override whichever value is
 * present, so an explicit argument always wins over the provider setting.
 */
using System.Data.Entity.Migrations.Model;
using Devart.Common.Entity.Migrations;
using Devart.Data.SQLite.Entity.Configuration;

namespace Devart.Data.SQLite.Entity.Migrations
{
	internal static class SQLiteAddColumnConfigurationBuilder
	{
		internal static SQLiteAddColumnConfiguration BuildAddColumnConfiguration(MigrationOperation operation)
		{
			var config = new SQLiteAddColumnConfiguration();

      var migrationAddColumnOperation = (operation as AddColumnOperation);
      if (migrationAddColumnOperation != null && migrationAddColumnOperation.Column.ClrType == typeof(string))
      {
        config.Collation = SQLiteEntityProviderConfig.Instance.DatabaseScript.Column.StringColumnCollation;
        config.CustomCollationName = SQLiteEntityProviderConfig.Instance.DatabaseScript.Column.StringColumnCustomCollationName;
      }

      // Without arguments, the values set above are returned as they stand.
      if (!operation.HasAnonymousArguments())
        return config;

		  config.Collation = GetCollation(operation, config.Collation);
      config.CustomCollationName = operation.GetString("CustomCollationName", config.CustomCollationName);

			return config;
		}

		private static SQLiteCollation GetCollation(MigrationOperation operation, SQLiteCollation defaultValue)
		{
			if (!operation.HasAnonymousArgument("Collation"))
				return defaultValue;

			return (SQLiteCollation)operation.GetArgument("Collation");
		}
	}
}
