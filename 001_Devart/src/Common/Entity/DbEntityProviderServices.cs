/*
 * Adapts EF's DbProviderServices for the provider. Manifests are fetched as
 * DbProviderManifestAdapter, either from a token or from the token of a connection. Connection
 * cloning prefers the connection's own Clone.
 */
using System;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Infrastructure;

namespace Devart.Common.Entity
{
  public abstract class DbEntityProviderServices
    : DbProviderServices
  {
    protected DbEntityProviderServices() : base()
    {
    }

    /// <summary>
    /// The cast requires the derived GetDbProviderManifest to return a DbProviderManifestAdapter;
    /// any other manifest type throws InvalidCastException.
    /// </summary>
    internal DbProviderManifestAdapter GetManifest(string versionHint)
    {
      return (DbProviderManifestAdapter)this.GetDbProviderManifest(versionHint);
    }

    internal DbProviderManifestAdapter GetManifestForConnection(DbConnection connection)
    {
      return GetManifest(this.GetDbProviderManifestToken(connection));
    }

    /// <summary>
    /// A connection that implements ICloneable clones itself; only other connections fall back to
    /// EF's default cloning.
    /// </summary>
    public override DbConnection CloneDbConnection(DbConnection connection)
    {
      ICloneable cloneable = connection as ICloneable;
      if (cloneable != null)
      {
        return (DbConnection)cloneable.Clone();
      }
      return base.CloneDbConnection(connection);
    }

    /// <summary>
    /// The factory is used only on the fallback path; ICloneable connections never pass it on.
    /// </summary>
    public override DbConnection CloneDbConnection(DbConnection connection, DbProviderFactory factory)
    {
      ICloneable cloneable = connection as ICloneable;
      if (cloneable != null)
      {
        return (DbConnection)cloneable.Clone();
      }

      return base.CloneDbConnection(connection, factory);
    }
  }
}
