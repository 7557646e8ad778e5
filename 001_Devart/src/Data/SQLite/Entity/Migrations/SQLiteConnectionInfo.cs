/*
 * Describes a connection for SQLite migrations and ties it to one fixed provider name, which both
 * the instance override and the static property return.
 */
using Devart.Common.Entity.Migrations;
using System.Data.Common;
using Devart.Data.SQLite;

namespace Devart.Data.SQLite.Entity.Migrations
{
  public sealed class SQLiteConnectionInfo : DbConnectionInfoBase
  {
    /// <summary>
    /// One constant feeds the factory, the override and the static property, so the provider name
    /// they give cannot differ.
    /// </summary>
    const string InvariantProviderName = "Devart.Data.SQLite";

    private SQLiteConnectionInfo(string connectionName, string providerName)
      : base(connectionName, providerName)
    {
    }

    private SQLiteConnectionInfo(string connectionString)
      : base(connectionString)
    {
    }

    public static SQLiteConnectionInfo GetConnection(string connectionName)
    {
      return new SQLiteConnectionInfo(connectionName);
    }

    public static SQLiteConnectionInfo CreateConnection(string connectionString)
    {
      return new SQLiteConnectionInfo(connectionString, InvariantProviderName);
    }

    public override string GetInvariantName()
    {
      return InvariantProviderName;
    }

    /// <summary>
    /// Static, so callers can read the provider name without first creating an instance.
    /// </summary>
    public static string InvariantName
    {
      get
      {
        return InvariantProviderName;
      }
    }
  }
}
