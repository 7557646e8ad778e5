namespace Devart.Data.SQLite {
  using System;
  using System.Data.Common;
  using Microsoft.Data.Sqlite;

  /// <summary>
  /// A connection to a SQLite database; the engine's connection does the work. The connection string
  /// may hold the provider's own keywords (BinaryGUID), which the engine is not given.
  /// </summary>
  public class SQLiteConnection : SqliteConnection, ICloneable {
    private string connectionString;
    private bool binaryGuid = true;

    public SQLiteConnection() {
    }

    public SQLiteConnection(string connectionString) {
      ConnectionString = connectionString;
    }

    public override string ConnectionString {
      get { return connectionString ?? string.Empty; }
      set {
        SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder(value);
        binaryGuid = builder.BinaryGUID;
        builder.Remove(SQLiteConnectionStringBuilder.BinaryGUIDKey);
        base.ConnectionString = builder.ConnectionString;
        connectionString = value;
      }
    }

    internal bool BinaryGuid {
      get { return binaryGuid; }
    }

    protected override DbProviderFactory DbProviderFactory {
      get { return SQLiteProviderFactory.Instance; }
    }

    public new SQLiteCommand CreateCommand() {
      return new SQLiteCommand { Connection = this, Transaction = Transaction };
    }

    protected override DbCommand CreateDbCommand() {
      return CreateCommand();
    }

    public object Clone() {
      return new SQLiteConnection(ConnectionString);
    }
  }
}
