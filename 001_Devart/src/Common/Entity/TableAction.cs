using System;

namespace Devart.Common.Entity
{
  /// <summary>
  /// Creates the index that Table describes; its kind is CreateTable. Table is null until assigned,
  /// which visitors must expect or avoid.
  /// </summary>
  internal class TableAction : DbActionBase
  {
    private TableDefinition _table;

    protected TableAction()
      : base(ActionKind.CreateTable)
    {
    }

    /// <summary>
    /// Obsolete attribute warns direct callers so creation goes through the factory.
    /// </summary>
    [Obsolete("Do not use this constructor explicitly. Use DbActionFactory for creating an instance of this class.")]
    public static TableAction Create()
    {
      return new TableAction();
    }

    // Properties

    public TableDefinition Table
    {
      get { return this._table; }
      set { this._table = value; }
    }

    public override void Execute(ActionVisitor visitor)
    {
      visitor.Visit(this);
    }
  }
}
