/*
 * A DropForeignKey action with no fields of its own; built through Create because the constructor
 * is protected, and Execute dispatches to the DropForeignKeyAction overload.
 */
using System;

namespace Devart.Common.Entity
{
  internal class DropForeignKeyAction : ConstraintAction
  {
    protected DropForeignKeyAction()
      : base(ActionKind.DropForeignKey)
    {
    }

    [Obsolete("Do not use this constructor explicitly. Use DbActionFactory for creating an instance of this class.")]
    public static DropForeignKeyAction Create()
    {
      return new DropForeignKeyAction();
    }

    public override void Execute(ActionVisitor visitor)
    {
      visitor.Visit(this);
    }
  }
}
