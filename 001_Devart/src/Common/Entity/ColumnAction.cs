/*
 * Base for column-level actions: adds a table name and a nullability flag to the named action, and
 * passes the kind chosen by each subclass up to the base.
 */
namespace Devart.Common.Entity
{
  internal abstract class ColumnAction : NamedAction2
  {
    private string _tableName;
    private bool _isNullable;

    protected ColumnAction(ActionKind actionId)
      : base(actionId)
    {
    }

    public string TableName
    {
      get { return this._tableName; }
      set { this._tableName = value; }
    }

    public bool IsNullable
    {
      get { return this._isNullable; }
      set { this._isNullable = value; }
    }
  }
}
