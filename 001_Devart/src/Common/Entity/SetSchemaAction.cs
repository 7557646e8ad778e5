/*
 * A SetSchema-kind action with the string properties TableName, ColumnName and NewColumnName
 * besides the inherited Name, each null until set. TableName is kept in a field and the column
 * pair in auto-properties. Execute dispatches to the visitor's SetSchemaAction overload.
 */
using System;

namespace Devart.Common.Entity
{
  /// <summary>
  /// Renames the column ColumnName of the table TableName to NewColumnName.
  /// </summary>
  internal class SetSchemaAction : NamedObjectAction
  {
    private string _tableName;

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

    public string TableName
    {
      get { return this._tableName; }
      set { this._tableName = value; }
    }

    public override void Execute(ActionVisitor visitor)
    {
      visitor.Visit(this);
    }
  }
}
