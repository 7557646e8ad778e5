/*
 * A RenameIndex action with two pairs of names: the inherited Name with NewName, stored in fields,
 * and the auto-properties IndexName with NewIndexName. Nothing here links the pairs, so each
 * visitor reads the pair that the caller filled.
 */
using System;

namespace Devart.Common.Entity
{
  internal class RenameIndexAction : NamedObjectAction
  {
    private string _newName;

    protected RenameIndexAction()
      : base(ActionKind.RenameIndex)
    {
    }

    [Obsolete("Do not use this constructor explicitly. Use DbActionFactory for creating an instance of this class.")]
    public static RenameIndexAction Create()
    {
      return new RenameIndexAction();
    }

    public string IndexName { get; set; }

    public string NewIndexName { get; set; }

    // Properties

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
