/*
 * Builds the NotSupportedException for a primitive type kind the provider cannot handle; the
 * TypeUsage overload reports the kind that the usage carries.
 */
using System;

namespace Devart.Common.Entity
{
  internal static class ExceptionFactory
  {
    internal static NotSupportedException UnsupportedType(PrimitiveTypeKind kind)
    {
      return new NotSupportedException(string.Format("The primitive type kind '{0}' is not supported.", kind));
    }

    internal static NotSupportedException UnsupportedType(TypeUsage typeUsage)
    {
      return UnsupportedType(typeUsage.PrimitiveTypeKind);
    }
  }
}
