/*
 * Supplies this provider's connection, command, parameter and connection string builder objects to
 * code that asks a DbProviderFactory for them by the provider's name.
 */
namespace Devart.Data.SQLite {
  using System.Data.Common;

  /// <summary>
  /// The provider's factory, registered for the invariant name Devart.Data.SQLite.
  /// </summary>
  public sealed class SQLiteProviderFactory : DbProviderFactory {
    /// <summary>
    /// DbProviderFactories finds a provider's factory through a public static field named Instance,
    /// and the private constructor keeps this the only instance.
    /// </summary>
    public static readonly SQLiteProviderFactory Instance = new SQLiteProviderFactory();

    private SQLiteProviderFactory() {
    }

    public override DbConnection CreateConnection() {
      return new SQLiteConnection();
    }

    public override DbCommand CreateCommand() {
      return new SQLiteCommand();
    }

    public override DbParameter CreateParameter() {
      return new SQLiteParameter();
    }

    public override DbConnectionStringBuilder CreateConnectionStringBuilder() {
      return new SQLiteConnectionStringBuilder();
    }
  }
}
