/*
 * Generates SQLite migration SQL. Each Generate call resolves the storage version from the
 * manifest token and builds a statement generator seeded with MinDateTime. It then stores that
 * generator's LastGenerated back into MinDateTime, so later calls on the same instance carry the
 * value forward.
 */
using System;
using Devart.Common.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Model;
using System.Data.Entity.Migrations.Sql;
using System.Data.Entity.Migrations.Utilities;
using System.Collections.Generic;

namespace Devart.Data.SQLite.Entity.Migrations
{
  public class SQLiteEntityMigrationSqlGenerator : MigrationSqlGenerator
  {
    private DateTime MinDateTime;

    public SQLiteEntityMigrationSqlGenerator()
    {
      MinDateTime = DateTime.MinValue;
    }

    public override IEnumerable<MigrationStatement> Generate(IEnumerable<MigrationOperation> migrationOperations, string providerManifestToken)
    {
      // The storage version comes only from the token.
      SQLiteVersionInfo manifest = GetStorage(providerManifestToken);
      SQLiteMigrationStatementGenerator generator = CreateSqlGenerator(null);
      IEnumerable<MigrationStatement> result = generator.GenerateStatements(migrationOperations, manifest);
      // The next Generate call seeds its new generator with this value. MinDateTime starts at
      // DateTime.MinValue.
      MinDateTime = generator.LastGenerated;
      return result;
    }

    private SQLiteVersionInfo GetStorage(string providerManifestToken)
    {
      return SQLiteManifestResolver.Instance.GetStorageForManifestToken(providerManifestToken);
    }

    private SQLiteMigrationStatementGenerator CreateSqlGenerator(object version)
    {
      return new SQLiteMigrationStatementGenerator(MinDateTime);
    }
  }
}
