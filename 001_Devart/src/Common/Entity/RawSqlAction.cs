/*
 * A sealed, publicly constructible action of kind Sql that carries SQL text; Execute hands it to
 * the visitor's RawSqlAction overload.
 */
namespace Devart.Common.Entity
{
  internal sealed class RawSqlAction : DbActionBase
  {
    private string _sql;

    public RawSqlAction()
      : base(ActionKind.Sql)
    {
    }

    public string Sql
    {
      get { return this._sql; }
      set { this._sql = value; }
    }

    public override void Execute(ActionVisitor visitor)
    {
      visitor.Visit(this);
    }
  }
}
