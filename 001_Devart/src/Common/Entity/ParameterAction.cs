namespace Devart.Common.Entity
{
  /// <summary>
  /// A SQL statement given as text, and whether it must run outside the migration's transaction.
  /// </summary>
  internal class ParameterAction : DbActionBase
  {
    public ParameterAction()
      : base(ActionKind.Sql)
    {
    }

    public string Sql { get; set; }

    public bool SuppressTransaction { get; set; }

    public override void Execute(ActionVisitor visitor)
    {
      visitor.VisitCommitAction(this);
    }
  }
}
