/*
 * Hides the standard object members from editor completion on provider configuration objects:
 * every override here only calls the object implementation, so equality, hashing, text and type
 * behave exactly as for a plain object.
 */
using System;
using System.ComponentModel;

namespace Devart.Common.Entity
{
  /// <summary>
  /// Base class for the provider configuration objects.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public abstract class DbEntityProviderConfig
  {
    protected DbEntityProviderConfig()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public override bool Equals(object obj)
    {
      return base.Equals(obj);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public override string ToString()
    {
      return base.ToString();
    }

    /// <summary>
    /// Declared with new rather than override, so a call through an object-typed reference still
    /// binds to object.GetType; both give the same result.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public new Type GetType()
    {
      return base.GetType();
    }
  }
}
