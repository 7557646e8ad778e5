namespace Devart.Common {

  /// <summary>
  /// The common base of the providers' parameters; it is the engine's own parameter type, the only
  /// one that the engine's parameter collection takes.
  /// </summary>
  public abstract class DbParameterBase : Microsoft.Data.Sqlite.SqliteParameter {

    /// <summary>
    /// A provider-specific type code, such as the marks of a null spatial value.
    /// </summary>
    internal int DatabaseSpecificType { get; set; }
  }
}
