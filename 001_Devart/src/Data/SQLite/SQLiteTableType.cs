namespace Devart.Data.SQLite {

  /// <summary>
  /// Ordinary (0) is a plain table; the others are full-text virtual tables.
  /// </summary>
  public enum SQLiteTableType {
    Ordinary,
    Fts3,
    Fts4
  }
}
