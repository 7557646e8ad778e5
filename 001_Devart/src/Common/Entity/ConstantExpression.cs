/*
 * Holds a literal value of the provider's command tree with its primitive type kind and a type
 * modifier; the constructor fixes all three and the getters only read them back.
 */
namespace Devart.Common.Entity
{
  internal class ConstantExpression : SqlExpression
  {
    private readonly int typeModifier;

    public ConstantExpression(object value, PrimitiveTypeKind kind, int typeModifier)
    {
      Value = value;
      PrimitiveTypeKind = kind;
      this.typeModifier = typeModifier;
    }

    public object Value { get; private set; }

    public PrimitiveTypeKind GetPrimitiveTypeKind()
    {
      return PrimitiveTypeKind;
    }

    public int GetTypeModifier()
    {
      return typeModifier;
    }
  }
}
