namespace Devart.Common.Entity
{
  /// <summary>
  /// How an INSERT treats a null value: insert it, or omit the column so its default applies.
  /// </summary>
  public enum InsertNullBehaviour
  {
    InsertNull,
    Omit
  }
}
