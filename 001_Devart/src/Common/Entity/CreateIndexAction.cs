using System;

namespace Devart.Common.Entity
{
  /// <summary>
  /// Adds the column Column to the table TableName; its kind is CreateIndex.
  /// </summary>
  internal class CreateIndexAction : IndexAction
  {
    protected CreateIndexAction()
      : base(ActionKind.CreateIndex)
    {
    }

    [Obsolete("Do not use this constructor explicitly. Use DbActionFactory for creating an instance of this class.")]
    public static CreateIndexAction Create()
    {
      return new CreateIndexAction();
    }

    public override void Execute(ActionVisitor visitor)
    {
      visitor.Visit(this);
    }
  }
}
