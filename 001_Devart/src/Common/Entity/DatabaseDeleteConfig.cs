/*
 * Holds one database deletion behaviour setting, set to ModelObjectsOnly when created and freely
 * changeable afterwards through its property.
 */
namespace Devart.Common.Entity
{
  internal class DatabaseDeleteConfig
  {
    private DeleteDatabaseBehaviour _behaviour;

    internal DatabaseDeleteConfig()
    {
      Behaviour = DeleteDatabaseBehaviour.ModelObjectsOnly;
    }

    public DeleteDatabaseBehaviour Behaviour
    {
      get
      {
        return _behaviour;
      }
      set
      {
        _behaviour = value;
      }
    }
  }
}
