using System;

namespace Devart.Common.Entity
{
  /// <summary>
  /// Column alteration action with ColumnAction's name and nullability.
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
