using System;

namespace Devart.Common.Entity
{
  /// <summary>
  /// Drops the foreign key named by ActionName from the table named by TableName.
  /// </summary>
  internal class DropColumnAction : ColumnAction
  {
    protected DropColumnAction()
      : base(ActionKind.DropColumn)
    {
    }

    [Obsolete("Do not use this constructor explicitly. Use DbActionFactory for creating an instance of this class.")]
    public static DropColumnAction Create()
    {
      return new DropColumnAction();
    }

    public override void Execute(ActionVisitor visitor)
    {
      visitor.Visit(this);
    }
  }
}
