namespace Devart.Common.Entity
{
  /// <summary>
  /// An action on one column of a table.
  /// </summary>
  internal abstract class IndexAction : DbActionBase
  {
    protected IndexAction(ActionKind actionId)
      : base(actionId)
    {
    }

    public string TableName { get; set; }

    public DbColumn Column { get; set; }
  }
}
