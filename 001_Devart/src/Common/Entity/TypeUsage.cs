namespace Devart.Common.Entity
{
  /// <summary>
  /// A typed node of the provider's command tree: its primitive type kind and, where a provider
  /// needs one, a provider-specific type code.
  /// </summary>
  internal class TypeUsage
  {
    public PrimitiveTypeKind PrimitiveTypeKind { get; set; }

    public int DatabaseSpecificType { get; set; }
  }
}
