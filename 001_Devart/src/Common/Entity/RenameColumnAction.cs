using System;

namespace Devart.Common.Entity
{
  /// <summary>
  /// Alters the column Column of the table TableName; its kind is RenameColumn, and OldColumn holds
  /// the column before the change.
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
