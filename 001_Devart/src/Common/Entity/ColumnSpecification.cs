/*
 * Holds a column's size and identity settings: maximum length, precision, an identity flag and an
 * optional seed and increment. The constructor is protected, so instances come from Create.
 */
using System;

namespace Devart.Common.Entity
{
  internal class ColumnSpecification : NamedObject
  {
    protected ColumnSpecification()
    {
    }

    // Create
    [Obsolete("Do not use this constructor explicitly. Use DbObjectFactory for creating an instance of this class.")]
    public static ColumnSpecification Create()
    {
      return new ColumnSpecification();
    }

    // Properties

    private long _maxLength;

    public long MaxLength
    {
      get { return this._maxLength; }
      set { this._maxLength = value; }
    }

    private int _precision;

    public int Precision
    {
      get { return this._precision; }
      set { this._precision = value; }
    }

    private bool _isIdentity;

    public bool IsIdentity
    {
      get { return this._isIdentity; }
      set { this._isIdentity = value; }
    }

    /// <summary>
    /// Nullable so that an unset seed stays distinct from a seed of zero.
    /// </summary>
    private long? _seedValue;

    public long? SeedValue
    {
      get { return this._seedValue; }
      set { this._seedValue = value; }
    }

    /// <summary>
    /// Null until set, kept apart from an explicit increment of zero in the same way as the seed.
    /// </summary>
    private long? _incrementValue;

    public long? IncrementValue
    {
      get { return this._incrementValue; }
      set { this._incrementValue = value; }
    }
  }
}
