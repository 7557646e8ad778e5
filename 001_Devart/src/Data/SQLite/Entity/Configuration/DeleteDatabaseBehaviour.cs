namespace Devart.Data.SQLite.Entity.Configuration
{
  /// <summary>
  /// What deleting a database removes. The values are those of the common enum, which it is cast to.
  /// </summary>
  public enum DeleteDatabaseBehaviour
  {
    ModelObjectsOnly,
    AllObjects,
    Database
  }
}
