namespace Devart.Data.SQLite {

  /// <summary>
  /// The collating sequences built into SQLite; Default leaves the column without a COLLATE clause.
  /// </summary>
  public enum SQLiteCollation {
    Default,
    Binary,
    NoCase,
    RTrim
  }
}
