using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations.Model;
using System.Data.Entity.Migrations.Sql;
using Devart.Common.Entity;
using Devart.Common.Entity.Migrations;

namespace Devart.Data.SQLite.Entity.Migrations
{
  /// <summary>
  /// Turns migration operations into SQLite statements.
  /// </summary>
  internal class d : MigrationStatementGenerator
  {
    internal d(DateTime migrationId)
      : base(migrationId)
    {
    }

    internal IEnumerable<MigrationStatement> a(IEnumerable<MigrationOperation> migrationOperations, ProviderVersionInfo providerVersion)
    {
      return GenerateStatements(migrationOperations, providerVersion);
    }

    internal DateTime a()
    {
      return LastGenerated;
    }

    protected override MigrationSqlGenerator2 CreateOperationGenerator(ProviderVersionInfo providerVersion)
    {
      return new SQLiteMigrationOperationGenerator(providerVersion, null, null, null, LastGenerated);
    }

    protected override ScriptBuilder CreateScriptBuilder(ProviderVersionInfo providerVersion)
    {
      return new SQLiteScriptBuilder((SQLiteVersionInfo)providerVersion);
    }
  }
}
