/*
 * A primary-key definition with no members of its own; instances come from Create because the
 * constructor is protected.
 */
using System;

namespace Devart.Common.Entity
{
  internal class PrimaryKeyDefinition : ColumnOwnedObject
  {
    protected PrimaryKeyDefinition()
    {
    }

    [Obsolete("Do not use this constructor explicitly. Use DbObjectFactory for creating an instance of this class.")]
    public static PrimaryKeyDefinition Create()
    {
      return new PrimaryKeyDefinition();
    }
  }
}
