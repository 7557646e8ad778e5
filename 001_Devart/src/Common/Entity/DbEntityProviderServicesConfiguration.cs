/*
 * Base DbConfiguration that registers a derived provider's services under the derived
 * InvariantName, plus its migration SQL generator when IsMigrationSupported is true.
 */
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Migrations.Sql;

namespace Devart.Common.Entity
{
  public abstract class DbEntityProviderServicesConfiguration
    : DbConfiguration
  {
    /// <summary>
    /// These virtual members run inside the base constructor, before any derived constructor body,
    /// so overrides must not rely on derived instance state.
    /// </summary>
    protected DbEntityProviderServicesConfiguration()
    {
      SetProviderServices(this.InvariantName, this.CreateProviderServices());
      // The method group is passed as a factory, so EF creates a generator when it needs one, not
      // here.
      if (this.IsMigrationSupported)
        SetMigrationSqlGenerator(this.InvariantName, CreateMigrationSqlGenerator);
    }

    public virtual bool IsMigrationSupported
    {
      get { return true; }
    }

    public abstract string InvariantName { get; }

    public abstract DbProviderServices CreateProviderServices();

    public abstract MigrationSqlGenerator CreateMigrationSqlGenerator();
  }
}
