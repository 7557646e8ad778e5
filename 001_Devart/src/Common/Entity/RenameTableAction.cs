/*
 * A RenameTable action pairing the inherited Name with NewName, both null until set. Instances
 * come from Create because the constructor is protected, and Execute dispatches to the visitor's
 * RenameTableAction overload.
 */
using System;

namespace Devart.Common.Entity
{
  internal class RenameTableAction : NamedObjectAction
  {
    private string _newName;

    protected RenameTableAction()
      : base(ActionKind.RenameTable)
    {
    }

    [Obsolete("Do not use this constructor explicitly. Use DbActionFactory for creating an instance of this class.")]
    public static RenameTableAction Create()
    {
      return new RenameTableAction();
    }

    public string NewName
    {
      get { return this._newName; }
      set { this._newName = value; }
    }

    public override void Execute(ActionVisitor visitor)
    {
      visitor.Visit(this);
    }
  }
}
