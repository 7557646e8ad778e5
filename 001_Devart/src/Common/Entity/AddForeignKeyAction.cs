/*
 * A schema action of kind AddForeignKey, built through the static Create factory because the
 * constructor is protected; Execute hands it to the visitor's AddForeignKeyAction overload.
 */
using System;

namespace Devart.Common.Entity
{
  internal class AddForeignKeyAction : ConstraintAction
  {
    protected AddForeignKeyAction()
      : base(ActionKind.AddForeignKey)
    {
    }

    [Obsolete("Do not use this constructor explicitly. Use DbActionFactory for creating an instance of this class.")]
    public static AddForeignKeyAction Create()
    {
      return new AddForeignKeyAction();
    }

    public override void Execute(ActionVisitor visitor)
    {
      visitor.Visit(this);
    }
  }
}
