using System;

namespace Devart.Common.Entity
{
  /// <summary>
  /// Drops the index named by ActionName of the table named by TableName.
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
