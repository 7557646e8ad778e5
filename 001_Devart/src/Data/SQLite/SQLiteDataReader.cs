/*
 * Wraps an engine data reader and returns each value as a CLR type chosen per column, rather than
 * as the engine's own storage type. TypeOf makes that choice. A column listed in the types array
 * with anything other than object uses the listed type, while a column beyond the array or listed
 * as object uses the engine's field type. GetValue, the indexers, GetValues, GetBoolean and
 * GetByte go through that choice. The other typed getters, navigation and metadata members forward
 * straight to the wrapped reader. Disposing this reader disposes the wrapped one.
 */
namespace Devart.Data.SQLite {
  using System;
  using System.Collections;
  using System.Data.Common;
  using Microsoft.Data.Sqlite;

  /// <summary>
  /// Reads a result whose column types the provider knows: SQLite stores few types, so each value
  /// is read as the type its column stands for (an INTEGER as Int32 or Boolean, a TEXT as a date,
  /// a BLOB as a GUID, ...).
  /// </summary>
  internal class SQLiteDataReader : DbDataReader {
    /// <summary>
    /// Owned by this wrapper: Read, NextResult and every getter run against it, and Dispose passes
    /// disposal on to it.
    /// </summary>
    private readonly SqliteDataReader reader;
    /// <summary>
    /// May be shorter than the result's column count; its entries follow the column ordinals.
    /// </summary>
    private readonly Type[] types;

    internal SQLiteDataReader(SqliteDataReader reader, Type[] types) {
      this.reader = reader;
      this.types = types;
    }

    private Type TypeOf(int ordinal) {
      // For example, with types {int, object}, column 0 reads as Int32, while column 1 and any
      // column 2 fall back to the engine's type.
      return ordinal < types.Length && types[ordinal] != typeof(object) ? types[ordinal] : reader.GetFieldType(ordinal);
    }

    public override object GetValue(int ordinal) {
      // A NULL becomes DBNull.Value whatever type the column is given.
      if (reader.IsDBNull(ordinal))
        return DBNull.Value;
      Type type = TypeOf(ordinal);
      if (type == typeof(bool)) return reader.GetBoolean(ordinal);
      if (type == typeof(byte)) return reader.GetByte(ordinal);
      // sbyte has no getter of its own, so the 64-bit value is read and then narrowed by a cast.
      if (type == typeof(sbyte)) return (sbyte)reader.GetInt64(ordinal);
      if (type == typeof(short)) return reader.GetInt16(ordinal);
      if (type == typeof(int)) return reader.GetInt32(ordinal);
      if (type == typeof(long)) return reader.GetInt64(ordinal);
      if (type == typeof(float)) return reader.GetFloat(ordinal);
      if (type == typeof(double)) return reader.GetDouble(ordinal);
      if (type == typeof(decimal)) return reader.GetDecimal(ordinal);
      if (type == typeof(string)) return reader.GetString(ordinal);
      if (type == typeof(DateTime)) return reader.GetDateTime(ordinal);
      if (type == typeof(DateTimeOffset)) return reader.GetDateTimeOffset(ordinal);
      if (type == typeof(TimeSpan)) return reader.GetTimeSpan(ordinal);
      if (type == typeof(Guid)) return reader.GetGuid(ordinal);
      // Byte arrays are read whole through GetFieldValue.
      if (type == typeof(byte[])) return reader.GetFieldValue<byte[]>(ordinal);
      // Any other type, including the engine's own type for an unlisted column, falls to the
      // engine's GetValue.
      return reader.GetValue(ordinal);
    }

    public override int GetValues(object[] values) {
      // Fills only as many slots as both the array and the row have. For example, a 3-slot array
      // on a 5-column row gets columns 0 to 2, and 3 is returned.
      int count = Math.Min(values.Length, FieldCount);
      for (int i = 0; i < count; i++)
        values[i] = GetValue(i);
      return count;
    }

    public override Type GetFieldType(int ordinal) { return TypeOf(ordinal); }
    /// <summary>
    /// These two go through GetValue, so the column's chosen type applies. GetBoolean needs that
    /// type to be bool, while GetByte converts whatever value comes back.
    /// </summary>
    public override bool GetBoolean(int ordinal) { return (bool)GetValue(ordinal); }
    public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
    /// <summary>
    /// From here on, the getters forward to the wrapped reader without the type mapping.
    /// </summary>
    public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
    public override char GetChar(int ordinal) { return reader.GetChar(ordinal); }
    public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
    public override string GetDataTypeName(int ordinal) { return reader.GetDataTypeName(ordinal); }
    public override DateTime GetDateTime(int ordinal) { return reader.GetDateTime(ordinal); }
    public override decimal GetDecimal(int ordinal) { return reader.GetDecimal(ordinal); }
    public override double GetDouble(int ordinal) { return reader.GetDouble(ordinal); }
    public override float GetFloat(int ordinal) { return reader.GetFloat(ordinal); }
    public override Guid GetGuid(int ordinal) { return reader.GetGuid(ordinal); }
    public override short GetInt16(int ordinal) { return reader.GetInt16(ordinal); }
    public override int GetInt32(int ordinal) { return reader.GetInt32(ordinal); }
    public override long GetInt64(int ordinal) { return reader.GetInt64(ordinal); }
    public override string GetName(int ordinal) { return reader.GetName(ordinal); }
    public override int GetOrdinal(string name) { return reader.GetOrdinal(name); }
    public override string GetString(int ordinal) { return reader.GetString(ordinal); }
    public override bool IsDBNull(int ordinal) { return reader.IsDBNull(ordinal); }
    public override int FieldCount { get { return reader.FieldCount; } }
    public override object this[int ordinal] { get { return GetValue(ordinal); } }
    public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
    public override int RecordsAffected { get { return reader.RecordsAffected; } }
    public override bool HasRows { get { return reader.HasRows; } }
    public override bool IsClosed { get { return reader.IsClosed; } }
    public override int Depth { get { return reader.Depth; } }
    public override bool NextResult() { return reader.NextResult(); }
    public override bool Read() { return reader.Read(); }
    /// <summary>
    /// Enumeration goes through this wrapper, so each record sees the mapped values.
    /// </summary>
    public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }

    /// <summary>
    /// The wrapped reader is disposed only on explicit disposal, not on the finalizer path.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing)
        reader.Dispose();
      base.Dispose(disposing);
    }
  }
}
