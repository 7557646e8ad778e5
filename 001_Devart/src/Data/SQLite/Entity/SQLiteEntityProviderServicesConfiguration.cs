/*
 * Registers the SQLite provider with EF under "Devart.Data.SQLite". The base constructor first
 * registers a new SQLiteEntityProviderServices and the migration generator, and then this
 * constructor adds the provider factory.
 */
using System.Data.Entity;
using Devart.Common.Entity;
using Devart.Data.SQLite.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Migrations.Sql;

namespace Devart.Data.SQLite.Entity
{
  public class SQLiteEntityProviderServicesConfiguration : DbEntityProviderServicesConfiguration
  {
    public SQLiteEntityProviderServicesConfiguration()
      : base()
    {
      // EF finds the provider of a connection through its factory.
      SetProviderFactory(InvariantName, SQLiteProviderFactory.Instance);
    }

    public override string InvariantName
    {
      get { return "Devart.Data.SQLite"; }
    }

    /// <summary>
    /// Returns a fresh instance, not SQLiteEntityProviderServices.Instance.
    /// </summary>
    public override DbProviderServices CreateProviderServices()
    {
      return new SQLiteEntityProviderServices();
    }

    public override MigrationSqlGenerator CreateMigrationSqlGenerator()
    {
      return new Devart.Data.SQLite.Entity.Migrations.SQLiteEntityMigrationSqlGenerator();
    }
  } // SQLiteEntityProviderServicesConfiguration
}
