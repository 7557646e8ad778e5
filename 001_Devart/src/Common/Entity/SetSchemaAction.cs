using System;

namespace Devart.Common.Entity
{
  /// <summary>
  /// Moves a named object to SchemaName; SchemaName is null until assigned.
  /// </summary>
  internal class SetSchemaAction : NamedObjectAction
  {
    private string _schemaName;

    protected SetSchemaAction()
      : base(ActionKind.SetSchema)
    {
    }

    [Obsolete("Do not use this constructor explicitly. Use DbActionFactory for creating an instance of this class.")]
    public static SetSchemaAction Create()
    {
      return new SetSchemaAction();
    }

    public string ColumnName { get; set; }

    public string NewColumnName { get; set; }

    // Properties

    public string SchemaName
    {
      get { return this._schemaName; }
      set { this._schemaName = value; }
    }

    public override void Execute(ActionVisitor visitor)
    {
      visitor.Visit(this);
    }
  }
}
