namespace Devart.Common.Entity
{
  /// <summary>
  /// What a foreign key does when its referenced row goes: a is unset, b is no action, c cascades.
  /// </summary>
  internal enum ReferentialAction
  {
    a,
    b,
    c
  }
}
