namespace Devart.Common {

  /// <summary>
  /// The common base of the providers' parameters; it is the engine's own parameter type, the only
  /// one that the engine's parameter collection takes.
  /// </summary>
  public abstract class DbParameterBase : Microsoft.Data.Sqlite.SqliteParameter {
  }
}
