using System;

namespace Devart.Common.Entity
{
  /// <summary>
  /// Derives from IndexAction but has kind RenameColumn; OldColumn holds the column before
  /// renaming.
  /// </summary>
  internal class RenameColumnAction : IndexAction
  {
    protected RenameColumnAction()
      : base(ActionKind.RenameColumn)
    {
    }

    [Obsolete("Do not use this constructor explicitly. Use DbActionFactory for creating an instance of this class.")]
    public static RenameColumnAction Create()
    {
      return new RenameColumnAction();
    }

    public override void Execute(ActionVisitor visitor)
    {
      visitor.Visit(this);
    }

    /// <summary>
    /// Null until assigned.
    /// </summary>
    private DbColumn _oldColumn;

    public DbColumn OldColumn
    {
      get { return this._oldColumn; }
      set { this._oldColumn = value; }
    }
  }
}
