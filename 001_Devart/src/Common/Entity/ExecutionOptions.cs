/*
 * Two switches, Enabled and IndexCreation, both set to true by the constructor, so a new instance
 * has each on until a caller clears it.
 */
namespace Devart.Common.Entity
{
  internal class ExecutionOptions
  {
    private bool _enabled;
    private bool _indexCreation;

    public ExecutionOptions()
    {
      Enabled = true;
      IndexCreation = true;
    }

    public bool Enabled
    {
      get { return this._enabled; }
      set { this._enabled = value; }
    }

    public bool IndexCreation
    {
      get { return this._indexCreation; }
      set { this._indexCreation = value; }
    }
  }
}
