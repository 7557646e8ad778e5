namespace Devart.Data.SQLite {

  /// <summary>
  /// The tokenizer of a full-text table; Default leaves it to SQLite.
  /// </summary>
  public enum SQLiteFtsTokenizer {
    Default,
    Simple,
    Porter,
    Unicode61
  }
}
