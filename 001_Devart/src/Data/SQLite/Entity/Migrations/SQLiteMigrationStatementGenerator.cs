/*
 * Supplies the SQLite parts of the base migration statement generator: an operation generator that
 * builds on the LastGenerated value it is given, and a script builder that writes SQLite DDL.
 */
using System;
using Devart.Common.Entity;
using Devart.Common.Entity.Migrations;

namespace Devart.Data.SQLite.Entity.Migrations
{
  /// <summary>
  /// Turns migration operations into SQLite statements.
  /// </summary>
  internal class SQLiteMigrationStatementGenerator : MigrationStatementGenerator
  {
    internal SQLiteMigrationStatementGenerator(DateTime migrationId)
      : base(migrationId)
    {
    }

    protected override MigrationOperationGenerator CreateOperationGenerator(ProviderVersionInfo providerVersion)
    {
      // The last three constructor arguments come from LastGenerated and three nulls, passed as
      // they are.
      return new SQLiteMigrationOperationGenerator(providerVersion, null, null, null, LastGenerated);
    }

    protected override ScriptBuilder CreateScriptBuilder(ProviderVersionInfo providerVersion)
    {
      // The cast needs providerVersion to be a SQLiteVersionInfo; any other type throws
      // InvalidCastException.
      return new SQLiteScriptBuilder((SQLiteVersionInfo)providerVersion);
    }
  }
}
