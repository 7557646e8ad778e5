namespace Devart.Data.SQLite {
  using System;
  using System.Data.Common;

  public class SQLiteConnectionStringBuilder : DbConnectionStringBuilder {
    internal const string BinaryGUIDKey = "BinaryGUID";

    public SQLiteConnectionStringBuilder() {
    }

    public SQLiteConnectionStringBuilder(string connectionString) {
      ConnectionString = connectionString;
    }

    /// <summary>
    /// True (the default) when GUIDs are stored as 16-byte blobs, false when they are stored as text.
    /// </summary>
    public bool BinaryGUID {
      get {
        object value;
        return !TryGetValue(BinaryGUIDKey, out value) || Convert.ToBoolean(value);
      }
      set { this[BinaryGUIDKey] = value; }
    }
  }
}
