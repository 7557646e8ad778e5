/*
 * A CreateColumn action with no fields of its own; instances come from Create because the
 * constructor is protected, and Execute dispatches to the CreateColumnAction overload.
 */
using System;

namespace Devart.Common.Entity
{
  internal class CreateColumnAction : NamedAction2
  {
    protected CreateColumnAction()
      : base(ActionKind.CreateColumn)
    {
    }

    [Obsolete("Do not use this constructor explicitly. Use DbActionFactory for creating an instance of this class.")]
    public static CreateColumnAction Create()
    {
      return new CreateColumnAction();
    }

    public override void Execute(ActionVisitor visitor)
    {
      visitor.Visit(this);
    }
  }
}
