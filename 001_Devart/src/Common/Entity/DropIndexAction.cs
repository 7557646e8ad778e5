/*
 * A DropIndex action with no fields of its own; Create builds it because the constructor is
 * protected, and Execute calls the DropIndexAction overload.
 */
using System;

namespace Devart.Common.Entity
{
  internal class DropIndexAction : NamedAction2
  {
    protected DropIndexAction()
      : base(ActionKind.DropIndex)
    {
    }

    [Obsolete("Do not use this constructor explicitly. Use DbActionFactory for creating an instance of this class.")]
    public static DropIndexAction Create()
    {
      return new DropIndexAction();
    }

    public override void Execute(ActionVisitor visitor)
    {
      visitor.Visit(this);
    }
  }
}
