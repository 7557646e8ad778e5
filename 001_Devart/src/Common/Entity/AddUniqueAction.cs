/*
 * A schema action of kind AddUnique, created only through Create since the constructor is
 * protected; Execute dispatches to the visitor's AddUniqueAction overload.
 */
using System;

namespace Devart.Common.Entity
{
  internal class AddUniqueAction : ConstraintAction
  {
    protected AddUniqueAction()
      : base(ActionKind.AddUnique)
    {
    }

    [Obsolete("Do not use this constructor explicitly. Use DbActionFactory for creating an instance of this class.")]
    public static AddUniqueAction Create()
    {
      return new AddUniqueAction();
    }

    public override void Execute(ActionVisitor visitor)
    {
      visitor.Visit(this);
    }
  }
}
