/*
 * An AlterNullable action carrying the requested nullability; instances come from Create because
 * the constructor is protected, and Execute dispatches to the AlterNullableAction overload.
 */
using System;

namespace Devart.Common.Entity
{
  internal class AlterNullableAction : NamedAction2
  {
    /// <summary>
    /// Starts false until IsNullable is set.
    /// </summary>
    private bool _isNullable;

    protected AlterNullableAction()
      : base(ActionKind.AlterNullable)
    {
    }

    [Obsolete("Do not use this constructor explicitly. Use DbActionFactory for creating an instance of this class.")]
    public static AlterNullableAction Create()
    {
      return new AlterNullableAction();
    }

    public bool IsNullable
    {
      get { return this._isNullable; }
      set { this._isNullable = value; }
    }

    public override void Execute(ActionVisitor visitor)
    {
      visitor.Visit(this);
    }
  }
}
