namespace Devart.Common.Entity
{
  /// <summary>
  /// What a foreign key does when its referenced row goes: unset, no action, or cascade.
  /// </summary>
  internal enum ReferentialAction
  {
    None,
    NoAction,
    Cascade
  }
}
