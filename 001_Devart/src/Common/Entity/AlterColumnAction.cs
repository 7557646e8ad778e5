using System;

namespace Devart.Common.Entity
{
  /// <summary>
  /// Drops the column named by ActionName from the table named by TableName.
  /// </summary>
  internal class AlterColumnAction : ColumnAction
  {
    protected AlterColumnAction()
      : base(ActionKind.AlterColumn)
    {
    }

    [Obsolete("Do not use this constructor explicitly. Use DbActionFactory for creating an instance of this class.")]
    public static AlterColumnAction Create()
    {
      return new AlterColumnAction();
    }

    public override void Execute(ActionVisitor visitor)
    {
      visitor.Visit(this);
    }
  }
}
