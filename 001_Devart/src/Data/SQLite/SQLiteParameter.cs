namespace Devart.Data.SQLite {
  using System;
  using System.Data;
  using System.Globalization;
  using Microsoft.Data.Sqlite;

  public class SQLiteParameter : Devart.Common.DbParameterBase, ICloneable {
    private SQLiteType? sqliteType;
    private bool sizeSet;

    public SQLiteParameter() {
    }

    public SQLiteParameter(string parameterName, object value) {
      ParameterName = parameterName;
      Value = value;
    }

    /// <summary>
    /// The size that text and blob values are cut to; unless set, the size of the value.
    /// </summary>
    public override int Size {
      get { return base.Size; }
      set {
        base.Size = value;
        sizeSet = true;
      }
    }

    /// <summary>
    /// The type the value binds as; unless set, it follows DbType.
    /// </summary>
    public SQLiteType SQLiteType {
      get { return sqliteType ?? SQLiteUtils.DbTypeToSQLiteType(DbType); }
      set { sqliteType = value; }
    }

    /// <summary>
    /// Hands the value to the engine in the provider's storage: GUIDs as blobs unless the connection
    /// stores them as text, SQLiteDateTime as a date and time with its offset, DateTime as the text of
    /// the provider's literal (milliseconds only when there are any), so both compare alike.
    /// </summary>
    internal void Bind(bool binaryGuid) {
      object value = Value;
      if (value is SQLiteDateTime)
        Value = ((SQLiteDateTime)value).ToDateTimeOffset();
      if (value is DateTime)
        Value = ((DateTime)value).ToString(((DateTime)value).Millisecond == 0 ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
      if (value is Guid || SQLiteType == SQLiteType.Guid)
        base.SqliteType = binaryGuid ? Microsoft.Data.Sqlite.SqliteType.Blob : Microsoft.Data.Sqlite.SqliteType.Text;
      else if (sqliteType != null)
        base.SqliteType = ToEngineType(sqliteType.Value);
    }

    private static SqliteType ToEngineType(SQLiteType type) {
      switch (type) {
        case SQLiteType.Int16:
        case SQLiteType.Int32:
        case SQLiteType.Int64:
          return Microsoft.Data.Sqlite.SqliteType.Integer;
        case SQLiteType.Double:
          return Microsoft.Data.Sqlite.SqliteType.Real;
        case SQLiteType.Blob:
          return Microsoft.Data.Sqlite.SqliteType.Blob;
        default:
          return Microsoft.Data.Sqlite.SqliteType.Text;
      }
    }

    public object Clone() {
      SQLiteParameter clone = new SQLiteParameter(ParameterName, Value);
      clone.DbType = DbType;
      clone.sqliteType = sqliteType;
      clone.Direction = Direction;
      if (sizeSet)
        clone.Size = Size;
      clone.Precision = Precision;
      clone.Scale = Scale;
      clone.IsNullable = IsNullable;
      clone.SourceColumn = SourceColumn;
      return clone;
    }
  }
}
