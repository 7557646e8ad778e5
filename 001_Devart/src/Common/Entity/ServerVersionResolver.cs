/*
 * Reads a server version from a live connection for derived resolvers, opening and closing it only
 * if it arrived closed. GetServerVersion wraps the read in the connection's EF execution strategy
 * when one exists. The version string goes through the overridable ParseVersion, and an unparsable
 * result becomes an InvalidOperationException. Static helpers supply the fallback version and the
 * errors that derived classes throw.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Resources;
using System.Data.Entity.Core.Metadata;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Migrations.Utilities;
using System.Data.Entity.Infrastructure.Annotations;

namespace Devart.Common.Entity
{
  abstract class ServerVersionResolver
  {

    protected ServerVersionResolver()
    {
    }

    protected System.Version GetServerVersion(DbConnection conn)
    {
      // Running through the strategy lets any retry policy it carries cover the open and the read
      // as one unit.
      IDbExecutionStrategy strategy = DbProviderServices.GetExecutionStrategy(conn);
      if (strategy != null)
      {
        return strategy.Execute(() => GetServerVersionImpl(conn));
      }
      else
      {
        return GetServerVersionImpl(conn);
      }
    }

    private System.Version GetServerVersionImpl(DbConnection conn)
    {
      bool closed = conn.State == System.Data.ConnectionState.Closed;
      if (closed)
      {
        try
        {
          conn.Open();
        }
        catch
        {
          // When the configured delete-database behaviour is Database, a failed open returns the
          // fallback 999.0 instead of rethrowing.
          if (DbConfiguration2.DatabaseScript.DeleteDatabase.Behaviour == DeleteDatabaseBehaviour.Database)
            return GetDefaultVersion();
          throw;
        }
      }

      string serverVersionString = null;
      try
      {
        serverVersionString = conn.ServerVersion;
      }
      finally
      {
        // Closes only a connection this method opened itself, so a connection the caller opened
        // stays open.
        if (closed)
          conn.Close();
      }

      System.Version serverVersion = ParseVersion(serverVersionString);
      if (serverVersion == null)
      {
        throw UnexpectedServerVersionError(serverVersionString);
      }

      return serverVersion;
    }

    /// <summary>
    /// A null string gives the fallback version, and "3.8" parses to 3.8. A single component such
    /// as "3" fails TryParse and returns null, which GetServerVersionImpl turns into an error.
    /// </summary>
    protected virtual System.Version ParseVersion(string serverVersionString)
    {
      if (serverVersionString == null)
      {
        return GetDefaultVersion();
      }
      System.Version version;
      if (System.Version.TryParse(serverVersionString, out version))
      {
        return version;
      }

      return null;
    }

    protected static System.Version GetDefaultVersion()
    {
      return new System.Version(999, 0);
    }

    protected static Exception UnexpectedServerVersionError(string versionString)
    {
      return new InvalidOperationException(string.Format(
          "Unexpected server version '{0}'. Could not determine storage version; a valid storage connection is required.", versionString));
    }

    protected static Exception UnexpectedManifestTokenError(string versionHint)
    {
      return new InvalidOperationException(string.Format(
          "Unexpected provider manifest token '{0}'. Could not determine storage version; a valid version hint is required.", versionHint));
    }

  }
}
