using System;

namespace Devart.Common.Entity
{
  /// <summary>
  /// Table definition with its owned columns; IsUnique defaults to false.
  /// </summary>
  internal class TableDefinition : ColumnOwnedObject
  {
    private bool _isUnique;

    protected TableDefinition()
    {
    }

    /// <summary>
    /// Obsolete attribute warns direct callers so creation goes through the factory.
    /// </summary>
    [Obsolete("Do not use this constructor explicitly. Use DbObjectFactory for creating an instance of this class.")]
    public static TableDefinition Create()
    {
      return new TableDefinition();
    }

    public bool IsUnique
    {
      get { return this._isUnique; }
      set { this._isUnique = value; }
    }
  }
}
