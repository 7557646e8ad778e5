namespace Devart.Common.Entity
{
  /// <summary>
  /// Base for column-level actions; IsNullable defaults to false.
  /// </summary>
  internal abstract class ColumnAction : NamedAction2
  {
    private string _columnName;
    private bool _isNullable;

    protected ColumnAction(ActionKind actionId)
      : base(actionId)
    {
    }

    public string ColumnName
    {
      get { return this._columnName; }
      set { this._columnName = value; }
    }

    public bool IsNullable
    {
      get { return this._isNullable; }
      set { this._isNullable = value; }
    }
  }
}
