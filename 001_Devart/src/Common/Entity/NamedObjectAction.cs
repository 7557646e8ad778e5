/*
 * Adds a settable Name to the base action; the constructor passes the subclass's kind through
 * unchanged.
 */
namespace Devart.Common.Entity
{
  internal abstract class NamedObjectAction : DbActionBase
  {
    private string _name;

    public NamedObjectAction(ActionKind actionId)
      : base(actionId)
    {
    }

    public string Name
    {
      get { return this._name; }
      set { this._name = value; }
    }
  }
}
