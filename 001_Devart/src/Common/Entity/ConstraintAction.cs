/*
 * Serves as the base for constraint actions, passing the action kind to DbActionBase.
 */
namespace Devart.Common.Entity
{
  internal abstract class ConstraintAction : DbActionBase
  {
    protected ConstraintAction(ActionKind actionId)
      : base(actionId)
    {
    }
  }
}
