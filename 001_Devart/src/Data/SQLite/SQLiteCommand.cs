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

    /// <summary>
    /// The types the provider reads the result's columns as, when it knows them.
    /// </summary>
    internal Type[] ResultTypes { get; set; }

    protected override System.Data.Common.DbDataReader ExecuteDbDataReader(CommandBehavior behavior) {
      SqliteDataReader reader = ExecuteReader(behavior);
      return ResultTypes == null ? (System.Data.Common.DbDataReader)reader : new SQLiteDataReader(reader, ResultTypes);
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
        UpdatedRowSource = UpdatedRowSource,
        ResultTypes = ResultTypes
      };
      foreach (SqliteParameter parameter in Parameters)
        clone.Parameters.Add((SqliteParameter)((ICloneable)parameter).Clone());
      return clone;
    }
  }
}
