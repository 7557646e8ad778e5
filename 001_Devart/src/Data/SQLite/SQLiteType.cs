/*
 * Types a parameter binds as; Int16 to Int64 become engine integers.
 */
namespace Devart.Data.SQLite {

  public enum SQLiteType {
    Null,
    Blob,
    Int16,
    Int32,
    Int64,
    Double,
    DateTime,
    Text,
    Time,
    Guid
  }
}
