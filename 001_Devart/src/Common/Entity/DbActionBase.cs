/*
 * Base types for database actions: each action records its kind once at construction and runs
 * itself against an ActionVisitor passed to Execute, while NamedAction2 adds a settable name.
 */
using Devart.Common.Entity;

namespace Devart.Common.Entity
{
  internal abstract class DbActionBase
  {
    public DbActionBase(ActionKind aActionType)
    {
      ActionType = aActionType;
    }

    public ActionKind ActionType { get; private set; }
    public abstract void Execute(ActionVisitor visitor);
  }

  internal abstract class NamedAction2 : DbActionBase
  {
    private string _actionName;

    protected NamedAction2(ActionKind aActionType) : base(aActionType)
    {
    }

    public string ActionName
    {
      get
      {
        return _actionName;
      }
      set
      {
        _actionName = value;
      }
    }
  }
}
