namespace Devart.Data.SQLite.Entity.Configuration
{
  /// <summary>
  /// How an INSERT treats a null value. The values are those of the common enum, which it is cast to.
  /// </summary>
  public enum InsertNullBehaviour
  {
    InsertNull,
    Omit
  }
}
