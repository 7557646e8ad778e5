namespace Devart.Data.SQLite {
  using System;
  using System.Data;
  using Microsoft.Data.Sqlite;

  /// <summary>
  /// A command of the provider; the engine's command runs it once the provider's parameters are bound.
  /// </summary>
  public class SQLiteCommand : SqliteCommand, ICloneable {

    public SQLiteCommand() {
    }

    public override SqliteDataReader ExecuteReader(CommandBehavior behavior) {
      SQLiteConnection connection = Connection as SQLiteConnection;
      bool binaryGuid = connection == null || connection.BinaryGuid;
      foreach (SqliteParameter parameter in Parameters) {
        SQLiteParameter own = parameter as SQLiteParameter;
        if (own != null)
          own.Bind(binaryGuid);
      }
      return base.ExecuteReader(behavior);
    }

    public object Clone() {
      SQLiteCommand clone = new SQLiteCommand {
        CommandText = CommandText,
        CommandType = CommandType,
        CommandTimeout = CommandTimeout,
        Connection = Connection,
        Transaction = Transaction,
        UpdatedRowSource = UpdatedRowSource
      };
      foreach (SqliteParameter parameter in Parameters)
        clone.Parameters.Add((SqliteParameter)((ICloneable)parameter).Clone());
      return clone;
    }
  }
}
