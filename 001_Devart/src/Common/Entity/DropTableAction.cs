/*
 * Represents a migration action that drops a table, with its schema and unquoted name parts
 * recorded through IDbNamedObject.
 */
using System;

namespace Devart.Common.Entity
{
  /// <summary>
  /// Drops the table named by ActionName.
  /// </summary>
  internal class DropTableAction : NamedAction2, IDbNamedObject
  {
    protected DropTableAction()
      : base(ActionKind.DropTable)
    {
    }

    [Obsolete("Do not use this constructor explicitly. Use DbActionFactory for creating an instance of this class.")]
    public static DropTableAction Create()
    {
      return new DropTableAction();
    }

    public string SchemaName { get; set; }

    public string UnquotedSchemaName { get; set; }

    public string UnquotedObjectName { get; set; }

    /// <summary>
    /// The visitor picks the handler by this call, so a DropTableAction always reaches
    /// VisitDropTable.
    /// </summary>
    public override void Execute(ActionVisitor visitor)
    {
      visitor.VisitDropTable(this);
    }
  }
}
