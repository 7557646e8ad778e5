namespace Devart.Common.Entity
{
  /// <summary>
  /// An expression of the provider's command tree.
  /// </summary>
  internal abstract class SqlExpression : TypeUsage
  {
  }
}
