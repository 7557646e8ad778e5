using System;

namespace Devart.Common.Entity
{
  /// <summary>
  /// Drops the primary key named by ActionName from the table named by TableName.
  /// </summary>
  internal class DropIndexAction2 : ColumnAction, IDbNamedObject
  {
    protected DropIndexAction2()
      : base(ActionKind.DropIndex)
    {
    }

    [Obsolete("Do not use this constructor explicitly. Use DbActionFactory for creating an instance of this class.")]
    public static DropIndexAction2 Create()
    {
      return new DropIndexAction2();
    }

    public string SchemaName { get; set; }

    public string UnquotedSchemaName { get; set; }

    public string UnquotedObjectName { get; set; }

    public override void Execute(ActionVisitor visitor)
    {
      visitor.VisitDropPrimaryKey(this);
    }
  }
}
