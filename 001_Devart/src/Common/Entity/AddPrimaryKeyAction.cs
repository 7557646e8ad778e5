/*
 * Carries the primary key definition to add, tagged AddPrimaryKey; instances come from Create
 * since the constructor is protected, and Execute dispatches to the matching visitor overload.
 */
using System;

namespace Devart.Common.Entity
{
  internal class AddPrimaryKeyAction : DbActionBase
  {
    /// <summary>
    /// Null until PrimaryKey is assigned; nothing here checks it before Execute.
    /// </summary>
    private PrimaryKeyDefinition _primaryKey;

    protected AddPrimaryKeyAction()
      : base(ActionKind.AddPrimaryKey)
    {
    }

    [Obsolete("Do not use this constructor explicitly. Use DbActionFactory for creating an instance of this class.")]
    public static AddPrimaryKeyAction Create()
    {
      return new AddPrimaryKeyAction();
    }

    // Properties

    public PrimaryKeyDefinition PrimaryKey
    {
      get { return this._primaryKey; }
      set { this._primaryKey = value; }
    }

    public override void Execute(ActionVisitor visitor)
    {
      visitor.Visit(this);
    }
  }
}
