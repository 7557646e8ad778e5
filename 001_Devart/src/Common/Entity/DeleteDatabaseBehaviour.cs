namespace Devart.Common.Entity
{
  /// <summary>
  /// What deleting a database removes: the model's tables, every object of the database, or the
  /// database itself.
  /// </summary>
  public enum DeleteDatabaseBehaviour
  {
    ModelObjectsOnly,
    AllObjects,
    Database
  }
}
