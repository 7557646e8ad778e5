/*
 * A DropTable-kind action that stores a TableName and a RelatedTableName besides the inherited
 * Name. Execute dispatches to the Visit(DropTableAction2) overload, not to VisitDropTable.
 */
using System;

namespace Devart.Common.Entity
{
  /// <summary>
  /// Renames the table TableName to RelatedTableName; its kind is DropTable.
  /// </summary>
  internal class DropTableAction2 : NamedObjectAction
  {
    protected DropTableAction2()
      : base(ActionKind.DropTable)
    {
    }

    [Obsolete("Do not use this constructor explicitly. Use DbActionFactory for creating an instance of this class.")]
    public static DropTableAction2 Create()
    {
      return new DropTableAction2();
    }

    public string TableName { get; set; }

    public string RelatedTableName { get; set; }

    public override void Execute(ActionVisitor visitor)
    {
      visitor.Visit(this);
    }
  }
}
