namespace Devart.Data.SQLite {

  /// <summary>
  /// A blob value of the provider; parameters of this type bind as SQLite blobs.
  /// </summary>
  public class SQLiteBlob {
  }
}
