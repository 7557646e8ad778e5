using System;

namespace Devart.Common.Entity
{
  /// <summary>
  /// Check constraint action that reuses ColumnAction's column name and nullability.
  /// </summary>
  internal class AddCheckAction : ColumnAction
  {
    protected AddCheckAction()
      : base(ActionKind.AddCheck)
    {
    }

    [Obsolete("Do not use this constructor explicitly. Use DbActionFactory for creating an instance of this class.")]
    public static AddCheckAction Create()
    {
      return new AddCheckAction();
    }

    public override void Execute(ActionVisitor visitor)
    {
      visitor.Visit(this);
    }
  }
}
