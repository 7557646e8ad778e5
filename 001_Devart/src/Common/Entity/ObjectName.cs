/*
 * Holds one settable name; the internal constructor limits creation to this assembly.
 */
namespace Devart.Common.Entity
{
  internal class ObjectName
  {
    private string _name;

    internal ObjectName()
    {
    }

    public string Name
    {
      get { return this._name; }
      set { this._name = value; }
    }
  }
}
